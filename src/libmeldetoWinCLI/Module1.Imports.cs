/*
 * Declares the static state and the native entry points available to every part of the partial
 * Module1 class; nothing here has a managed body. The static fields carry FixedAddressValueType,
 * so each keeps one address for its whole lifetime and native code can hold a raw pointer to it.
 * The externs fall into four groups: Windows kernel calls, Microsoft C and C++ runtime helpers,
 * exports of libmeldetoWinCLI.dll, and methods marked Unmanaged and PreserveSig with no DllImport,
 * whose bodies are native code inside this same module. Sizes are passed as uint and several
 * imports use ThisCall, both of which assume a 32-bit process.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;

using MeldeTo;

using SolneNor;

using QuaveLio;

using std;

using _ContextCallback = Concurrency.details._ContextCallback;

internal partial class Module1
{
    /// <summary>
    /// Each FixedAddressValueType field stays at one fixed address, so a native pointer taken to it
    /// stays valid, unlike an ordinary static that the runtime may place elsewhere. The four
    /// b.Progress fields dal, dao, dau and dax, and the scalars between them, are only declared
    /// here; their values and meaning come from the code that assigns them.
    /// </summary>
    [FixedAddressValueType]
    internal static b.Progress dal;

    /// <summary>
    /// Plain 32-bit counter or flag slot; the declaration gives it no range or default beyond zero.
    /// </summary>
    [FixedAddressValueType]
    internal static int dan;

    [FixedAddressValueType]
    internal static b.Progress dao;

    [FixedAddressValueType]
    internal static int dat;

    [FixedAddressValueType]
    internal static b.Progress dau;

    /// <summary>
    /// A bool field starts as false until something assigns it.
    /// </summary>
    [FixedAddressValueType]
    internal static bool daw;

    [FixedAddressValueType]
    internal static b.Progress dax;

    /// <summary>
    /// Untyped native pointer; it is null until assigned, so any reader has to allow for null.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* dbj;

    [FixedAddressValueType]
    internal static int dbk;

    /// <summary>
    /// __onexitbegin_app_domain and __onexitend_app_domain point into an array of parameterless
    /// function pointers, and __exit_list_size_app_domain holds a size for that array; code that
    /// changes any one of the three must keep the other two consistent, since nothing here ties
    /// them together.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// EncodePointer and DecodePointer are a pair: a pointer stored after EncodePointer must go
    /// through DecodePointer in the same process before it is called or dereferenced, and decoding
    /// a value that was never encoded yields an unusable address. The ReliabilityContract allows
    /// them inside constrained execution regions. SuppressUnmanagedCodeSecurity skips the per-call
    /// stack walk for unmanaged-code permission.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    public static unsafe extern void* DecodePointer(void* @_Ptr);

    [SuppressUnmanagedCodeSecurity]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    public static unsafe extern void* EncodePointer(void* @_Ptr);

    /// <summary>
    /// Converts UTF-16 text to a multibyte code page. With p3 set to -1 the source is read up to
    /// its terminator and the count includes it; with p5 set to 0 nothing is written and the
    /// required byte count is returned, so converting "abc" that way returns 4. A return of 0 means
    /// failure, and because SetLastError is true the cause can be read with
    /// Marshal.GetLastWin32Error.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "WideCharToMultiByte", SetLastError = true)]
    internal static unsafe extern int WideCharToMultiByte(uint @p0, uint @p1, char* @p2, int @p3, sbyte* @p4, int @p5, sbyte* @p6, int* @p7);

    /// <summary>
    /// Raises the C++ exception object p0 described by throw info p1 and does not return; passing
    /// null for both rethrows the exception currently being handled.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("VCRUNTIME140.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "_CxxThrowException", SetLastError = true)]
    internal static unsafe extern void _CxxThrowException(void* @p0, _s__ThrowInfo* @p1);

    /// <summary>
    /// Native body in this module: takes a 32-bit value and returns an untyped pointer.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern void* kgo(uint @p0);

    /// <summary>
    /// __ExceptionPtrCopy writes a copy of the exception reference p1 into p0, destination first,
    /// and __ExceptionPtrDestroy releases one; every slot that is filled needs exactly one destroy,
    /// or the exception object leaks.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MSVCP140.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__ExceptionPtrDestroy", SetLastError = true)]
    internal static unsafe extern void __ExceptionPtrDestroy(void* @p0);

    /// <summary>
    /// Sized delete: p1 must equal the size that was requested when p0 was allocated, and p0 must
    /// come from the matching operator new.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern void delete(void* @p0, uint @p1);

    /// <summary>
    /// Copies exception message data from p0 into p1, source first; the copy is released later with
    /// __std_exception_destroy, once for each successful copy.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("VCRUNTIME140.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__std_exception_copy", SetLastError = true)]
    internal static unsafe extern void __std_exception_copy(__std_exception_data* @p0, __std_exception_data* @p1);

    /// <summary>
    /// Export of libmeldetoWinCLI.dll taking a null-terminated narrow string.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "kgp", SetLastError = true)]
    internal static unsafe extern void kgp(sbyte* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("MSVCP140.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__ExceptionPtrCopy", SetLastError = true)]
    internal static unsafe extern void __ExceptionPtrCopy(void* @p0, void* @p1);

    /// <summary>
    /// Operator new with a 32-bit size, so a request cannot exceed 4 GB; memory from it is released
    /// through the sized delete above with the same size.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern void* @new(uint @p0);

    /// <summary>
    /// Reports an invalid parameter with expression, function, file, line and a reserved value,
    /// then ends the process; it does not return, so no code after the call runs.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_invoke_watson", SetLastError = true)]
    internal static unsafe extern void _invoke_watson(char* @p0, char* @p1, char* @p2, uint @p3, uint @p4);

    /// <summary>
    /// Two native overloads of kgq, one taking an extra 32-bit value and one without it; callers
    /// pick the overload by whether they have that value.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern void kgq(void* @p0, uint @p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern void kgq(void* @p0);

    /// <summary>
    /// Frees what __std_exception_copy stored; calling it twice on the same data would free the
    /// message twice.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("VCRUNTIME140.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__std_exception_destroy", SetLastError = true)]
    internal static unsafe extern void __std_exception_destroy(__std_exception_data* @p0);

    /// <summary>
    /// These helpers let managed code catch native C++ exceptions: __CxxQueryExceptionSize gives
    /// the storage size that the second argument of __CxxRegisterExceptionObject needs, register
    /// and unregister bracket the handler in that order, and the value from __CxxDetectRethrow is
    /// passed on as the second argument of __CxxUnregisterExceptionObject.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("VCRUNTIME140.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxQueryExceptionSize", SetLastError = true)]
    internal static unsafe extern int __CxxQueryExceptionSize();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("VCRUNTIME140.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxDetectRethrow", SetLastError = true)]
    internal static unsafe extern int __CxxDetectRethrow(void* @p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("VCRUNTIME140.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxUnregisterExceptionObject", SetLastError = true)]
    internal static unsafe extern void __CxxUnregisterExceptionObject(void* @p0, int @p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("VCRUNTIME140.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxExceptionFilter", SetLastError = true)]
    internal static unsafe extern int __CxxExceptionFilter(void* @p0, void* @p1, int @p2, void* @p3);

    /// <summary>
    /// Converts narrow text in code page p0 to UTF-16; as with WideCharToMultiByte, p3 of -1
    /// includes the terminator and p5 of 0 returns the needed character count without writing, and
    /// 0 signals failure with the cause kept for Marshal.GetLastWin32Error.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "MultiByteToWideChar", SetLastError = true)]
    internal static unsafe extern int MultiByteToWideChar(uint @p0, uint @p1, sbyte* @p2, int @p3, char* @p4, int @p5);

    /// <summary>
    /// Compares two runtime type descriptors and returns 0 when they name the same type, in the
    /// manner of strcmp.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("VCRUNTIME140.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__std_type_info_compare", SetLastError = true)]
    internal static unsafe extern int __std_type_info_compare(__std_type_info_data* @p0, __std_type_info_data* @p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("VCRUNTIME140.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxRegisterExceptionObject", SetLastError = true)]
    internal static unsafe extern int __CxxRegisterExceptionObject(void* @p0, void* @p1);

    /// <summary>
    /// Copies p2 bytes from p1 to p0 even when the ranges overlap and returns p0; the count is a
    /// 32-bit byte count, not an element count.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("VCRUNTIME140.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "memmove", SetLastError = true)]
    internal static unsafe extern void* memmove(void* @p0, void* @p1, uint @p2);

    /// <summary>
    /// The kgr overloads build a GalretiaError in the storage p0 from a value of type fn and an
    /// int, with an optional value of type pk, and return a pointer of the same type.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern GalretiaError* kgr(GalretiaError* p0, fn* p1, int p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern GalretiaError* kgr(GalretiaError* p0, fn* p1, int p2, pk* p3);

    /// <summary>
    /// Returns the readable name of a type; the name is cached in the node list p1, so that list
    /// must outlive every use of the returned string.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("VCRUNTIME140.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__std_type_info_name", SetLastError = true)]
    internal static unsafe extern sbyte* __std_type_info_name(__std_type_info_data* @p0, __type_info_node* @p1);

    /// <summary>
    /// Two eba overloads fill a GalretiaUrl from either parsed UrlComponents or a value of type fn;
    /// kgt takes the same inputs as the first overload under a separate entry point.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern GalretiaUrl* eba(GalretiaUrl* @p0, UrlComponents* @p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern GalretiaUrl* eba(GalretiaUrl* @p0, fn* @p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern qw* kgs(qw* p0, fn* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern GalretiaUrl* kgt(GalretiaUrl* p0, UrlComponents* p1);

    /// <summary>
    /// Most Galretia calls from here on take the object to fill as their first argument and return
    /// a pointer of that same type; kgu writes a value of type qw from a GalretiaUrl and a value of
    /// type fn.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern qw* kgu(qw* p0, GalretiaUrl* p1, fn* p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern GalretiaUrl* kgv(GalretiaUrl* p0, fn* p1, fn* p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern GalretiaUrl* kgw(GalretiaUrl* p0, fn* p1, fn* p2);

    /// <summary>
    /// kgx, kgy, kgz, kha and khc each read from a GalretiaUrl into a caller-supplied value of type
    /// fn and return a pointer to that type; khb does the same with type re.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern fn* kgx(GalretiaUrl* p0, fn* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern fn* kgy(GalretiaUrl* p0, fn* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern fn* kgz(GalretiaUrl* p0, fn* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern fn* kha(GalretiaUrl* p0, fn* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern re* khb(GalretiaUrl* p0, re* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern fn* khc(GalretiaUrl* p0, fn* p1);

    /// <summary>
    /// khd, khe and khf combine a source GalretiaUrl p1 with one or two values of type fn into the
    /// target p0.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern GalretiaUrl* khd(GalretiaUrl* p0, GalretiaUrl* p1, fn* p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern GalretiaUrl* khe(GalretiaUrl* p0, GalretiaUrl* p1, fn* p2, fn* p3);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern GalretiaUrl* khf(GalretiaUrl* p0, GalretiaUrl* p1, fn* p2);

    /// <summary>
    /// The native side returns a one-byte C++ bool, so U1 marshalling is required; the default
    /// four-byte mapping would read three extra bytes and could turn false into true.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe extern bool khg(GalretiaUrl* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe extern bool khh(GalretiaUrl* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe extern bool khi(GalretiaUrl* p0);

    /// <summary>
    /// Takes two GalretiaUrl values and returns a one-byte bool, again marshalled as U1.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe extern bool khj(GalretiaUrl* p0, GalretiaUrl* p1);

    /// <summary>
    /// Returns a pointer to the UrlComponents of a GalretiaUrl without a separate output slot.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern UrlComponents* khk(GalretiaUrl* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern fn* khl(UrlComponents* p0, fn* p1);

    /// <summary>
    /// The khm and khn overloads build a GalretiaUrlRequest from either a GalretiaUrl or
    /// UrlComponents, with a value of type fr and, for khn, a value of type rt as well; kho, khp
    /// and khq take only the GalretiaUrl form.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern GalretiaUrlRequest* khm(GalretiaUrlRequest* p0, GalretiaUrl* p1, fr* p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern GalretiaUrlRequest* khm(GalretiaUrlRequest* p0, UrlComponents* p1, fr* p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern GalretiaUrlRequest* khn(GalretiaUrlRequest* p0, GalretiaUrl* p1, fr* p2, rt* p3);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern GalretiaUrlRequest* khn(GalretiaUrlRequest* p0, UrlComponents* p1, fr* p2, rt* p3);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern GalretiaUrlRequest* kho(GalretiaUrlRequest* p0, GalretiaUrl* p1, fr* p2, rt* p3);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern GalretiaUrlRequest* khp(GalretiaUrlRequest* p0, GalretiaUrl* p1, fr* p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern GalretiaUrlRequest* khq(GalretiaUrlRequest* p0, GalretiaUrl* p1, fr* p2, rt* p3);

    /// <summary>
    /// Formats into p0, writing at most p1 bytes including the terminator, and returns the length
    /// the full text would have had; a negative return marks an error. With p1 of 8 and a result of
    /// "hello world", "hello w" is written and 11 is returned, so a return of p1 or more means
    /// truncation.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern int vsnprintf(sbyte* p0, uint p1, sbyte* p2, sbyte* p3);

    /// <summary>
    /// The ThisCall imports pass their first pointer as the object the native method runs on;
    /// ThisCall only differs from other conventions on 32-bit x86. khr reads a one-byte bool from
    /// an ios_base.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U1)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "khr", SetLastError = true)]
    internal static unsafe extern bool khr(ios_base* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "khs", SetLastError = true)]
    internal static unsafe extern int khs(ios_base* p0);

    /// <summary>
    /// Two kht overloads bind to the same export name, one with and one without a 64-bit argument;
    /// both return a 64-bit value.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "kht", SetLastError = true)]
    internal static unsafe extern long kht(ios_base* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "kht", SetLastError = true)]
    internal static unsafe extern long kht(ios_base* p0, long p1);

    /// <summary>
    /// khu, khv and khw act on a value of type he and return a pointer of the same type, with a
    /// 32-bit value, no argument and a narrow character respectively.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "khu", SetLastError = true)]
    internal static unsafe extern he* khu(he* p0, uint p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "khv", SetLastError = true)]
    internal static unsafe extern he* khv(he* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "khw", SetLastError = true)]
    internal static unsafe extern he* khw(he* p0, sbyte p1);

    /// <summary>
    /// khx passes a narrow buffer and a 64-bit length; khy passes one narrow character and returns
    /// an int.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "khx", SetLastError = true)]
    internal static unsafe extern long khx(hg* p0, sbyte* p1, long p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "khy", SetLastError = true)]
    internal static unsafe extern int khy(hg* p0, sbyte p1);

    /// <summary>
    /// khz, kia, kib, kic and kie all act on a value of type hh; kic takes a U1-marshalled bool as
    /// its last argument.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "khz", SetLastError = true)]
    internal static unsafe extern sbyte khz(hh* p0, sbyte p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "kia", SetLastError = true)]
    internal static unsafe extern sbyte kia(hh* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "kib", SetLastError = true)]
    internal static unsafe extern hg* kib(hh* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "kic", SetLastError = true)]
    internal static unsafe extern void kic(hh* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "kid", SetLastError = true)]
    internal static unsafe extern void kid(he* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "kie", SetLastError = true)]
    internal static unsafe extern he* kie(hh* p0);

    /// <summary>
    /// Takes no arguments and returns a one-byte bool.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U1)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "kif", SetLastError = true)]
    internal static extern bool kif();

    /// <summary>
    /// Fills a value of type tx from a device interface, several helper values and a
    /// GacsPeriodicSyncConfiguration.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern tx* kig(tx* p0, IGacsDevice* p1, sq* p2, fn* p3, ma* p4, GacsPeriodicSyncConfiguration* p5);

    /// <summary>
    /// The memory_order argument sets the ordering constraint for the operation, and the result is
    /// a one-byte bool.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe extern bool kih(zx* p0, memory_order p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern zv* kii(zv* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    /// <summary>
    /// Runtime dynamic_cast: p0 is the object, p2 and p3 the source and target type descriptors;
    /// when p4 is 0 a failed cast returns null, otherwise it raises a bad-cast exception instead of
    /// returning.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("VCRUNTIME140.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__RTDynamicCast", SetLastError = true)]
    internal static unsafe extern void* __RTDynamicCast(void* p0, int p1, void* p2, void* p3, int p4);

    /// <summary>
    /// kij builds a GacsConfiguration for one GacsEnvironment; kik combines an environment, store,
    /// user and GacsChannel.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern GacsConfiguration* kij(GacsConfiguration* p0, fn* p1, GacsEnvironment p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern amq* kik(amq* p0, GacsEnvironment p1, IGacsStore* p2, IGacsUser* p3, GacsChannel p4);

    /// <summary>
    /// kil and kim share one parameter list, including a GacsPlatform value; they differ only in
    /// their native body.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern zd* kil(zd* p0, fn* p1, fn* p2, GacsPlatform p3, ann* p4, fn* p5);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern zd* kim(zd* p0, fn* p1, fn* p2, GacsPlatform p3, ann* p4, fn* p5);

    /// <summary>
    /// kin takes a GacsGetFallbackOption and a document type; kio to kir take only the document
    /// type.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern yx* kin(yx* p0, GacsGetFallbackOption p1, GacsGetSettingDocumentType p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern yx* kio(yx* p0, GacsGetSettingDocumentType p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern yx* kip(yx* p0, GacsGetSettingDocumentType p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern yx* kiq(yx* p0, GacsGetSettingDocumentType p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern yx* kir(yx* p0, GacsGetSettingDocumentType p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern aro* kis(aro* p0, sq* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern aro* kit(aro* p0, sq* p1, arm* p2);

    /// <summary>
    /// The third argument is 16 bits wide, so only values 0 to 65535 reach the native side.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern arm* kiu(arm* p0, fn* p1, ushort p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern ty* kiv(ty* p0, fn* p1, fn* p2, sq* p3, aqw* p4, std.chrono.vm* p5, std.chrono.vm* p6);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern ave* kiw(ave* p0, fn* p1, avd* p2, sq* p3);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern zt* kix(zt* p0);

    /// <summary>
    /// kiy and kiz run on a _ContextCallback from the Concurrency runtime; kiz passes one extra
    /// untyped pointer.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "kiy", SetLastError = true)]
    internal static unsafe extern void kiy(_ContextCallback* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "kiz", SetLastError = true)]
    internal static unsafe extern void kiz(_ContextCallback* p0, void* p1);

    /// <summary>
    /// kja and kjf take no arguments and return nothing.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "kja", SetLastError = true)]
    internal static extern void kja();

    /// <summary>
    /// Builds a value of type aax from a GacsStoreType, UrlComponents and two helper values.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern aax* kjb(aax* p0, GacsStoreType p1, UrlComponents* p2, bfq* p3, amt* p4);

    /// <summary>
    /// kjc fills a _Cvtvec from locale information and returns a pointer of that type; kjd and kje
    /// return 16-bit character strings from the same locale information.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "kjc", SetLastError = true)]
    internal static unsafe extern _Cvtvec* kjc(_Locinfo* p0, _Cvtvec* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "kjd", SetLastError = true)]
    internal static unsafe extern ushort* kjd(_Locinfo* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "kje", SetLastError = true)]
    internal static unsafe extern ushort* kje(_Locinfo* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("libmeldetoWinCLI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "kjf", SetLastError = true)]
    internal static extern void kjf();

    /// <summary>
    /// Allocates p0 elements of p1 bytes each, zero-filled, and returns null on failure or when the
    /// product overflows; calloc(4, 8) gives 32 zeroed bytes.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "calloc", SetLastError = true)]
    internal static unsafe extern void* calloc(uint p0, uint p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern aay* kjg(aay* p0, fn* p1);

    /// <summary>
    /// Elapsed seconds are the difference of two _Query_perf_counter readings divided by
    /// _Query_perf_frequency; with a difference of 30,000,000 and a frequency of 10,000,000 that is
    /// 3 seconds, and dividing before subtracting would lose precision.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("MSVCP140.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_Query_perf_counter", SetLastError = true)]
    internal static extern long _Query_perf_counter();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("MSVCP140.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_Query_perf_frequency", SetLastError = true)]
    internal static extern long _Query_perf_frequency();

    /// <summary>
    /// kjh and kji build UrlComponents from text, a value of type fr, an int and further text.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern UrlComponents* kjh(UrlComponents* p0, fn* p1, fn* p2, fr* p3, int p4, fn* p5);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern UrlComponents* kji(UrlComponents* p0, fn* p1, fn* p2, fr* p3, int p4, fn* p5);

    /// <summary>
    /// Parses text p0 into p1 and reports the outcome as a UrlParseStatus, so p1 is only meaningful
    /// after checking that status.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern UrlParseStatus kjj(fn* p0, UrlComponents* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern fn* kjk(fn* p0, fn* p1, fn* p2);

    /// <summary>
    /// Compares two UrlComponents and returns a one-byte bool.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe extern bool kjl(UrlComponents* p0, UrlComponents* p1);

    /// <summary>
    /// __FrameUnwindFilter is the filter run while frames unwind for an exception;
    /// __current_exception and __current_exception_context return per-thread slots as pointers so a
    /// caller can save and restore them around nested handling.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("VCRUNTIME140.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__FrameUnwindFilter", SetLastError = true)]
    internal static unsafe extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("VCRUNTIME140.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__current_exception_context", SetLastError = true)]
    internal static unsafe extern void** __current_exception_context();

    /// <summary>
    /// terminate and abort end the process and do not return.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "terminate", SetLastError = true)]
    internal static extern void terminate();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("VCRUNTIME140.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__current_exception", SetLastError = true)]
    internal static unsafe extern void** __current_exception();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern void* _getFiberPtrId();

    /// <summary>
    /// Runs registered exit handlers and static destructors without ending the process, so code may
    /// still run afterwards.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_cexit", SetLastError = true)]
    internal static extern void _cexit();

    /// <summary>
    /// Suspends the calling thread for p0 milliseconds; 0 gives up the rest of the current time
    /// slice.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "Sleep", SetLastError = true)]
    internal static extern void Sleep(uint p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "abort", SetLastError = true)]
    internal static extern void abort();

    /// <summary>
    /// Sets the stack-protection cookie; it has to run before any function checked against that
    /// cookie returns, or the check fails.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static unsafe extern void __security_init_cookie();
}
