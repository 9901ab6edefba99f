// Native functions of the GACS client library and the C++ runtime that Module1 calls.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

using MeldeTo;
using SolneNor;
using QuaveLio;
using std;

internal partial class Module1
{
    /// <summary>
    /// Has the same type as the by-value std.abt parameter of fjx, ixj, jmz, kac and kad. As a
    /// static struct field, it starts zero-filled until something assigns it.
    /// </summary>
    internal static std.abt cjr;

    /// <summary>
    /// Has the same type as the by-value std.atw parameter taken by kbd through kbr. As a static
    /// struct field, it starts zero-filled until something assigns it.
    /// </summary>
    internal static std.atw cqi;

    /// <summary>
    /// Every declaration below shares this attribute set. Cdecl means the caller removes the
    /// arguments from the stack after the call. Each managed parameter list must therefore match
    /// its export exactly, or the stack is misaligned on return. SetLastError makes the marshaller
    /// save the thread's last error right after the call, where Marshal.GetLastWin32Error can read
    /// it. That value only means something if the export itself sets it.
    /// SuppressUnmanagedCodeSecurity skips the per-call permission stack walk wherever code access
    /// security is enforced. MethodImplOptions.Unmanaged marks the body as native code. Binding is
    /// lazy: a missing DLL raises DllNotFoundException, and a missing export raises
    /// EntryPointNotFoundException, on the first call to that method rather than when Module1
    /// loads.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dcf", SetLastError = true)]
    internal static unsafe extern void dcf();

    /// <summary>
    /// The entry point is named explicitly so the overload further down can bind to the same export
    /// under a different managed signature.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ddv", SetLastError = true)]
    internal static unsafe extern void* ddv(void* @p0, void* @p1);

    /// <summary>
    /// This overload binds to the same export "ddv" as the two-argument overload above. The two
    /// differ only in their managed signatures. C# overload resolution, not the native side, picks
    /// which argument list gets pushed. Any change to the export's parameters must be checked
    /// against both declarations.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ddv", SetLastError = true)]
    internal static unsafe extern void* ddv(std.fn* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "deh", SetLastError = true)]
    internal static unsafe extern void* deh(std.fn* @p0);

    /// <summary>
    /// Only the first argument is typed. Any pointer converts to void* for the second.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dei", SetLastError = true)]
    internal static unsafe extern void* dei(std.fn* @p0, void* @p1);

    /// <summary>
    /// The parameter is an unsigned 32-bit value, so a C# int argument needs an explicit cast.
    /// Under an unchecked cast, negative values wrap to large ones: for example, -1 becomes
    /// 4294967295.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dfs", SetLastError = true)]
    internal static unsafe extern void* dfs(uint @p0);

    /// <summary>
    /// This takes no arguments and returns an untyped pointer, so callers must cast it to use it.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dfz", SetLastError = true)]
    internal static unsafe extern void* dfz();

    /// <summary>
    /// Any pointer type converts implicitly to void*, so the four untyped parameters accept any
    /// pointer without complaint. Only the ml* argument is type-checked.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dgv", SetLastError = true)]
    internal static unsafe extern void* dgv(ml* @p0, void* @p1, void* @p2, void* @p3, void* @p4);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dkt", SetLastError = true)]
    internal static unsafe extern void* dkt(ne* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dkw", SetLastError = true)]
    internal static unsafe extern void* dkw(mx* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dld", SetLastError = true)]
    internal static unsafe extern void* dld(my* @p0);

    /// <summary>
    /// The std.nb* argument is type-checked. The second one is not.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dlo", SetLastError = true)]
    internal static unsafe extern void* dlo(std.nb* @p0, void* @p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dlz", SetLastError = true)]
    internal static unsafe extern void* dlz(void* @p0);

    /// <summary>
    /// The int result comes back exactly as the export returns it. Nothing here turns it into an
    /// exception.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dsf", SetLastError = true)]
    internal static unsafe extern int dsf(void* @p0, std.fn* @p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dsv", SetLastError = true)]
    internal static unsafe extern void* dsv(void* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dtl", SetLastError = true)]
    internal static unsafe extern void* dtl(void* @p0);

    /// <summary>
    /// Both parameters are void*, so any pair of pointers compiles here whatever the export
    /// expects.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dto", SetLastError = true)]
    internal static unsafe extern void* dto(void* @p0, void* @p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dvp", SetLastError = true)]
    internal static unsafe extern void* dvp(pq* @p0);

    /// <summary>
    /// The result is a raw qa* that the garbage collector does not track. Its lifetime is whatever
    /// the native side gives it.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dxx", SetLastError = true)]
    internal static unsafe extern qa* dxx(pv* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dxz", SetLastError = true)]
    internal static unsafe extern void* dxz(qf* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dzd", SetLastError = true)]
    internal static unsafe extern void* dzd();

    /// <summary>
    /// UrlComponents is passed as a raw pointer with no marshalling. Its managed layout must match
    /// the native structure field for field.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dze", SetLastError = true)]
    internal static unsafe extern void* dze(UrlComponents* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eap", SetLastError = true)]
    internal static unsafe extern void* eap(rf* @p0);

    /// <summary>
    /// Untyped pointers on both sides: argument order and pointee types are not checked at compile
    /// time.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ebb", SetLastError = true)]
    internal static unsafe extern void* ebb(void* @p0, void* @p1);

    /// <summary>
    /// Three signed 32-bit values are passed straight through. Negative values reach the export
    /// unchanged.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ebo", SetLastError = true)]
    internal static unsafe extern void* ebo(int @p0, int @p1, int @p2);

    /// <summary>
    /// The result is a raw il* outside the garbage collector's view. The int argument is passed
    /// through as a signed 32-bit value.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ebq", SetLastError = true)]
    internal static unsafe extern il* ebq(hv* @p0, int @p1, void* @p2);

    /// <summary>
    /// The two byte** arguments are locations the export can write pointer values into. Callers
    /// must pass addresses that stay fixed for the whole call, such as stack locals or pinned
    /// memory. The same shape, a handle, a uint and two pointer-to-pointer arguments, recurs in
    /// hnz, ild, imf, jaa and jag.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "edt", SetLastError = true)]
    internal static unsafe extern void* edt(void* @p0, uint @p1, byte** @p2, byte** @p3);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eeg", SetLastError = true)]
    internal static unsafe extern void* eeg(rx* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eel", SetLastError = true)]
    internal static unsafe extern void* eel(rw* @p0);

    /// <summary>
    /// The uint in the middle does not accept negative values without a cast. eev below has the
    /// same shape but types its last argument as sc*.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eeu", SetLastError = true)]
    internal static unsafe extern void* eeu(void* @p0, uint @p1, void* @p2);

    /// <summary>
    /// Only the last parameter is typed, so the handle and the count are not checked against each
    /// other.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eev", SetLastError = true)]
    internal static unsafe extern void* eev(void* @p0, uint @p1, sc* @p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "efm", SetLastError = true)]
    internal static unsafe extern void* efm(void* @p0, void* @p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ege", SetLastError = true)]
    internal static unsafe extern void* ege();

    /// <summary>
    /// An interface-typed parameter without MarshalAs is marshalled as a COM interface pointer. The
    /// runtime wraps the managed object in a COM callable wrapper for the call. Under COM rules,
    /// the native side must take its own reference if it keeps the pointer after returning.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ehc", SetLastError = true)]
    internal static unsafe extern void* ehc(void* @p0, QuaveLio.CLI.IQuaveLioLoggerDelegateCLI @p1);

    /// <summary>
    /// The result is a raw std.he* that the garbage collector does not track. The uint argument
    /// does not accept negative values without a cast.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ehy", SetLastError = true)]
    internal static unsafe extern std.he* ehy(void* @p0, void* @p1, uint @p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eii", SetLastError = true)]
    internal static unsafe extern void* eii(void* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eij", SetLastError = true)]
    internal static unsafe extern void* eij(void* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ekw", SetLastError = true)]
    internal static unsafe extern void* ekw(void* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ekx", SetLastError = true)]
    internal static unsafe extern void* ekx(void* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ekz", SetLastError = true)]
    internal static unsafe extern void* ekz(void* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ela", SetLastError = true)]
    internal static unsafe extern void* ela(void* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "elb", SetLastError = true)]
    internal static unsafe extern void* elb(void* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "elg", SetLastError = true)]
    internal static unsafe extern void* elg(void* @p0);

    /// <summary>
    /// eno and enp have identical signatures, so only the entry point name distinguishes the two
    /// exports. Swapping the names compiles and silently calls the other one.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eno", SetLastError = true)]
    internal static unsafe extern void* eno(uint @p0, void* @p1, void* @p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "enp", SetLastError = true)]
    internal static unsafe extern void* enp(uint @p0, void* @p1, void* @p2);

    /// <summary>
    /// As in jlp, the uint parameter wraps negative int arguments under an unchecked cast rather
    /// than rejecting them.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "epb", SetLastError = true)]
    internal static unsafe extern void* epb(void* @p0, uint @p1);

    /// <summary>
    /// std.uv is passed by value. Its managed layout must match the native type exactly, because
    /// with Cdecl a size mismatch also shifts the third argument.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "epj", SetLastError = true)]
    internal static unsafe extern void* epj(void* @p0, std.uv @p1, void* @p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eqb", SetLastError = true)]
    internal static unsafe extern void* eqb(void* @p0);

    /// <summary>
    /// The uint parameter does not accept negative values without a cast. The two trailing void*
    /// arguments are not type-checked.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "erg", SetLastError = true)]
    internal static unsafe extern void* erg(void* @p0, uint @p1, void* @p2, void* @p3);

    /// <summary>
    /// Takes no arguments. The returned pointer is untyped and is not tracked by the garbage
    /// collector.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "esh", SetLastError = true)]
    internal static unsafe extern void* esh();

    /// <summary>
    /// GacsJsonValue is used through a pointer, so it must remain an unmanaged struct. The export
    /// reads or writes its memory directly with no marshalling step.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "esu", SetLastError = true)]
    internal static unsafe extern void* esu(MeldeTo.GacsJsonValue* @p0, void* @p1);

    /// <summary>
    /// The result is a raw std.xy* that the garbage collector does not track. The int argument is
    /// passed as a signed 32-bit value.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "etk", SetLastError = true)]
    internal static unsafe extern std.xy* etk(std.xp* @p0, int @p1, void* @p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eud", SetLastError = true)]
    internal static unsafe extern void* eud(std.ze* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ewb", SetLastError = true)]
    internal static unsafe extern void* ewb(std.aaa* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ewd", SetLastError = true)]
    internal static unsafe extern void* ewd(std.zz* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ewe", SetLastError = true)]
    internal static unsafe extern void* ewe(std.zy* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ewu", SetLastError = true)]
    internal static unsafe extern void* ewu();

    /// <summary>
    /// std.abt is passed by value, so the whole struct is copied onto the native stack. Its managed
    /// layout must match the native type byte for byte. A field that is added, removed or reordered
    /// on either side shifts every later argument. The same rule holds for ixj, jmz, kac and kad.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fjx", SetLastError = true)]
    internal static unsafe extern void* fjx(std.ado* @p0, std.abt @p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fnj", SetLastError = true)]
    internal static unsafe extern void* fnj(std.age* @p0);

    /// <summary>
    /// Both parameters have the same pointer type, so the compiler cannot catch swapped arguments.
    /// The same applies to fpm, gre, gvo, hho, hhr, hne, jcx, jde, kxr, kxs and kym.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "foj", SetLastError = true)]
    internal static unsafe extern void* foj(std.aex* @p0, std.aex* @p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "foq", SetLastError = true)]
    internal static unsafe extern void* foq(std.agj* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "foy", SetLastError = true)]
    internal static unsafe extern void* foy(std.ahg* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fpe", SetLastError = true)]
    internal static unsafe extern void* fpe(std.ahd* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fpm", SetLastError = true)]
    internal static unsafe extern void* fpm(std.adn* @p0, std.adn* @p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fqu", SetLastError = true)]
    internal static unsafe extern void* fqu(std.vr* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fqy", SetLastError = true)]
    internal static unsafe extern void* fqy(std.vs* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "frc", SetLastError = true)]
    internal static unsafe extern void* frc(std.vt* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "frg", SetLastError = true)]
    internal static unsafe extern void* frg(std.vv* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "frk", SetLastError = true)]
    internal static unsafe extern void* frk(std.vw* @p0);

    /// <summary>
    /// The std.mk* argument is type-checked. Any pointer converts to void* for the second.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "gjk", SetLastError = true)]
    internal static unsafe extern void* gjk(std.mk* @p0, void* @p1);

    /// <summary>
    /// A bool return without MarshalAs is read as a 4-byte Win32 BOOL: zero becomes false and any
    /// nonzero value becomes true. The native return width must match that form, or the upper bytes
    /// feed into the result.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "gqq", SetLastError = true)]
    internal static unsafe extern bool gqq(void* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "gre", SetLastError = true)]
    internal static unsafe extern void* gre(std.anu* @p0, std.anu* @p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "gtz", SetLastError = true)]
    internal static unsafe extern void* gtz(std.aog* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "gvl", SetLastError = true)]
    internal static unsafe extern void* gvl(std.tu* @p0, void* @p1);

    /// <summary>
    /// Both arguments are std.tu*, so their order is not type-checked. gvl above takes one std.tu*
    /// plus an untyped pointer.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "gvo", SetLastError = true)]
    internal static unsafe extern void* gvo(std.tu* @p0, std.tu* @p1);

    /// <summary>
    /// The int parameter is signed, so negative values reach the export unchanged.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "gwz", SetLastError = true)]
    internal static unsafe extern void* gwz(int @p0);

    /// <summary>
    /// The int parameter is signed, like the one in gwz, and negative values pass through
    /// unchanged.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "hac", SetLastError = true)]
    internal static unsafe extern void* hac(int @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "heh", SetLastError = true)]
    internal static unsafe extern void* heh(void* @p0, void* @p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "hem", SetLastError = true)]
    internal static unsafe extern void* hem(std.asv* @p0);

    /// <summary>
    /// Returns a std.fn*, the same type that ddv, deh, dei and dsf accept. A pointer from here can
    /// be handed to those exports without a cast.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "hez", SetLastError = true)]
    internal static unsafe extern std.fn* hez(void* @p0, void* @p1, void* @p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "hho", SetLastError = true)]
    internal static unsafe extern void* hho(std.aei* @p0, std.aei* @p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "hhr", SetLastError = true)]
    internal static unsafe extern void* hhr(std.aem* @p0, std.aem* @p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "hik", SetLastError = true)]
    internal static unsafe extern void* hik(std.aty* @p0);

    /// <summary>
    /// hjd and hje have identical signatures and differ only by entry point, so the compiler cannot
    /// catch a call to the wrong one.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "hjd", SetLastError = true)]
    internal static unsafe extern void* hjd(uint @p0, void* @p1, void* @p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "hje", SetLastError = true)]
    internal static unsafe extern void* hje(uint @p0, void* @p1, void* @p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "hne", SetLastError = true)]
    internal static unsafe extern void* hne(std.awa* @p0, std.awa* @p1);

    /// <summary>
    /// The void*** arguments are addresses of pointer-to-pointer slots. The caller owns those
    /// slots, and they must stay at a fixed address for the whole call.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "hnz", SetLastError = true)]
    internal static unsafe extern void* hnz(void* @p0, uint @p1, void*** @p2, void*** @p3);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "hoo", SetLastError = true)]
    internal static unsafe extern void* hoo(std.ayd* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "hor", SetLastError = true)]
    internal static unsafe extern void* hor(std.ayw* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "hos", SetLastError = true)]
    internal static unsafe extern void* hos(std.ayb* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "hov", SetLastError = true)]
    internal static unsafe extern void* hov(std.awi* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "hox", SetLastError = true)]
    internal static unsafe extern void* hox(std.ayc* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "hpa", SetLastError = true)]
    internal static unsafe extern void* hpa(std.axq* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "hpb", SetLastError = true)]
    internal static unsafe extern void* hpb(std.avv* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "hpg", SetLastError = true)]
    internal static unsafe extern void* hpg(std.axu* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "hqz", SetLastError = true)]
    internal static unsafe extern void* hqz();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "huy", SetLastError = true)]
    internal static unsafe extern void* huy(std.bek* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "hva", SetLastError = true)]
    internal static unsafe extern void* hva(std.bej* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "iev", SetLastError = true)]
    internal static unsafe extern void* iev();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ihc", SetLastError = true)]
    internal static unsafe extern void* ihc(void* @p0, void* @p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "iif", SetLastError = true)]
    internal static unsafe extern void* iif();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ikt", SetLastError = true)]
    internal static unsafe extern void* ikt(std.blt* @p0);

    /// <summary>
    /// MigrationUrl** only compiles because C# allows pointers to unmanaged types alone.
    /// MigrationUrl must stay a struct with no managed references in it.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ild", SetLastError = true)]
    internal static unsafe extern void* ild(void* @p0, uint @p1, MeldeTo.MigrationUrl** @p2, MeldeTo.MigrationUrl** @p3);

    /// <summary>
    /// ServiceURL** relies on the same C# rule: ServiceURL must stay an unmanaged struct for this
    /// declaration to compile.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "imf", SetLastError = true)]
    internal static unsafe extern void* imf(void* @p0, uint @p1, MeldeTo.ServiceURL** @p2, MeldeTo.ServiceURL** @p3);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "iqr", SetLastError = true)]
    internal static unsafe extern void* iqr(void* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "iqt", SetLastError = true)]
    internal static unsafe extern void* iqt(void* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "iqv", SetLastError = true)]
    internal static unsafe extern void* iqv(void* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "iqy", SetLastError = true)]
    internal static unsafe extern void* iqy(void* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ire", SetLastError = true)]
    internal static unsafe extern void* ire(void* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "iri", SetLastError = true)]
    internal static unsafe extern void* iri(void* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "irk", SetLastError = true)]
    internal static unsafe extern void* irk(void* @p0, void* @p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "irl", SetLastError = true)]
    internal static unsafe extern void* irl(void* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "isb", SetLastError = true)]
    internal static unsafe extern void* isb(std.bnk* @p0);

    /// <summary>
    /// std.abt is passed by value and must match the native layout exactly. The std.ade* argument
    /// is a raw pointer with no marshalling.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ixj", SetLastError = true)]
    internal static unsafe extern void* ixj(std.ade* @p0, std.abt @p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "iyp", SetLastError = true)]
    internal static unsafe extern void* iyp(void* @p0, void* @p1);

    /// <summary>
    /// Pointers to the nested call types of MockNativeGacsRpcClient compile only if those types are
    /// unmanaged structs. Adding a managed field to either one breaks this declaration and the one
    /// below.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "jaa", SetLastError = true)]
    internal static unsafe extern void* jaa(void* @p0, uint @p1, MeldeTo.MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall** @p2, MeldeTo.MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall** @p3);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "jag", SetLastError = true)]
    internal static unsafe extern void* jag(void* @p0, uint @p1, MeldeTo.MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall** @p2, MeldeTo.MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall** @p3);

    /// <summary>
    /// jaj, jam and jap share one signature and differ only by export. The int result is passed
    /// back unchanged, with no translation into an exception.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "jaj", SetLastError = true)]
    internal static unsafe extern int jaj(void* @p0, void* @p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "jam", SetLastError = true)]
    internal static unsafe extern int jam(void* @p0, void* @p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "jap", SetLastError = true)]
    internal static unsafe extern int jap(void* @p0, void* @p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "jbl", SetLastError = true)]
    internal static unsafe extern void* jbl(std.bod* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "jbq", SetLastError = true)]
    internal static unsafe extern void* jbq(void* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "jbs", SetLastError = true)]
    internal static unsafe extern void* jbs(void* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "jcf", SetLastError = true)]
    internal static unsafe extern void* jcf(std.bnr* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "jcx", SetLastError = true)]
    internal static unsafe extern void* jcx(std.adc* @p0, std.adc* @p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "jde", SetLastError = true)]
    internal static unsafe extern void* jde(std.acs* @p0, std.acs* @p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "jfr", SetLastError = true)]
    internal static unsafe extern void* jfr(void* @p0, void* @p1);

    /// <summary>
    /// The int in the middle is signed, and negative values pass through unchanged. jgb below has
    /// the same shape under a different export.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "jfs", SetLastError = true)]
    internal static unsafe extern void* jfs(void* @p0, int @p1, void* @p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "jga", SetLastError = true)]
    internal static unsafe extern void* jga(void* @p0, void* @p1);

    /// <summary>
    /// This has the same signature as jfs, and only the entry point name separates the two exports.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "jgb", SetLastError = true)]
    internal static unsafe extern void* jgb(void* @p0, int @p1, void* @p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "jgj", SetLastError = true)]
    internal static unsafe extern void* jgj(void* @p0, void* @p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "jgq", SetLastError = true)]
    internal static unsafe extern void* jgq(void* @p0, void* @p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "jgx", SetLastError = true)]
    internal static unsafe extern void* jgx(void* @p0, void* @p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "jhe", SetLastError = true)]
    internal static unsafe extern void* jhe(void* @p0, void* @p1);

    /// <summary>
    /// jho takes the same std.bod* as jbl, plus one untyped pointer argument.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "jho", SetLastError = true)]
    internal static unsafe extern void* jho(std.bod* @p0, void* @p1);

    /// <summary>
    /// The uint parameter accepts only non-negative values without a cast. An unchecked cast from a
    /// negative int wraps, so -1 arrives as 4294967295.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "jlp", SetLastError = true)]
    internal static unsafe extern void* jlp(void* @p0, uint @p1);

    /// <summary>
    /// std.aeo* is a raw pointer, std.abt is copied by value, and the trailing void* is untyped.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "jmz", SetLastError = true)]
    internal static unsafe extern void* jmz(std.aeo* @p0, std.abt @p1, void* @p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "jum", SetLastError = true)]
    internal static unsafe extern void* jum(std.bov* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "jun", SetLastError = true)]
    internal static unsafe extern void* jun(std.bor* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "juo", SetLastError = true)]
    internal static unsafe extern void* juo(std.bon* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "jup", SetLastError = true)]
    internal static unsafe extern void* jup(std.bof* @p0);

    /// <summary>
    /// kac and kad differ only in the first pointer type, ags versus agp. Both copy a std.abt by
    /// value, so its layout must match the native type.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "kac", SetLastError = true)]
    internal static unsafe extern void* kac(std.ags* @p0, std.abt @p1, void* @p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "kad", SetLastError = true)]
    internal static unsafe extern void* kad(std.agp* @p0, std.abt @p1, void* @p2);

    /// <summary>
    /// kbd through kbr all take a std.atw by value, so its layout must match the native type
    /// exactly. They come in pairs with identical signatures: kbd/kbl on adn, kbf/kbk on adc,
    /// kbg/kbn on aex, kbh/kbp on afk, kbi/kbr on afn. Within a pair, only the entry point tells
    /// the exports apart. Calling the wrong name still compiles.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "kbd", SetLastError = true)]
    internal static unsafe extern void* kbd(std.adn* @p0, std.atw @p1, void* @p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "kbe", SetLastError = true)]
    internal static unsafe extern void* kbe(std.adw* @p0, std.atw @p1, void* @p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "kbf", SetLastError = true)]
    internal static unsafe extern void* kbf(std.adc* @p0, std.atw @p1, void* @p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "kbg", SetLastError = true)]
    internal static unsafe extern void* kbg(std.aex* @p0, std.atw @p1, void* @p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "kbh", SetLastError = true)]
    internal static unsafe extern void* kbh(std.afk* @p0, std.atw @p1, void* @p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "kbi", SetLastError = true)]
    internal static unsafe extern void* kbi(std.afn* @p0, std.atw @p1, void* @p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "kbj", SetLastError = true)]
    internal static unsafe extern void* kbj(std.acs* @p0, std.atw @p1, void* @p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "kbk", SetLastError = true)]
    internal static unsafe extern void* kbk(std.adc* @p0, std.atw @p1, void* @p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "kbl", SetLastError = true)]
    internal static unsafe extern void* kbl(std.adn* @p0, std.atw @p1, void* @p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "kbn", SetLastError = true)]
    internal static unsafe extern void* kbn(std.aex* @p0, std.atw @p1, void* @p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "kbp", SetLastError = true)]
    internal static unsafe extern void* kbp(std.afk* @p0, std.atw @p1, void* @p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "kbr", SetLastError = true)]
    internal static unsafe extern void* kbr(std.afn* @p0, std.atw @p1, void* @p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "kqy", SetLastError = true)]
    internal static unsafe extern void* kqy(void* @p0, void* @p1);

    /// <summary>
    /// The std.acp* argument is type-checked. Any pointer converts to void* for the second.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "kxf", SetLastError = true)]
    internal static unsafe extern void* kxf(std.acp* @p0, void* @p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "kxr", SetLastError = true)]
    internal static unsafe extern void* kxr(std.ant* @p0, std.ant* @p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "kxs", SetLastError = true)]
    internal static unsafe extern void* kxs(std.anu* @p0, std.anu* @p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "kym", SetLastError = true)]
    internal static unsafe extern void* kym(std.axq* @p0, std.axq* @p1);
}
