internal partial class Module1 {
    /// <summary>
    /// Copies exactly one byte from s to _Ptr; the first parameter is never read.
    /// </summary>
    internal static unsafe void egt(std.sc* __unnamed000, byte* _Ptr, byte* s) {
        *_Ptr = *s;
    }
    /// <summary>
    /// Has no body, so nothing is read or written through either pointer.
    /// </summary>
    internal static unsafe void egu(byte** _Val, int* _Off) {
    }
    /// <summary>
    /// Allocates nothing and ignores the size and tag arguments. It returns _Where unchanged, so
    /// the caller builds the object in storage it already holds.
    /// </summary>
    internal static unsafe void* @new(uint __unnamed000, void* _Where, global::i.__clr_placement_new_t __unnamed002) {
        return _Where;
    }
    /// <summary>
    /// Empty body; nothing is released through s here.
    /// </summary>
    internal static unsafe void ehh(global::QuaveLio.IQuaveLioLoggerDelegate* s) {
    }
    /// <summary>
    /// Runs eii on s first, then frees s with a size of 8 only when bit 0 of A_0 is set. With A_0 =
    /// 1 the returned pointer refers to freed storage. With A_0 = 0 the storage stays with its
    /// owner.
    /// </summary>
    internal static unsafe void* ehj(global::std.sq* s, uint A_0) {
        eii(((global::std.sv*)(s)));
        if (((A_0 & 1) != 0)) {
            delete(((void*)(s)), 8);
        }
        return ((void*)(s));
    }
    /// <summary>
    /// Reads the length at byte offset 16 and the capacity at offset 20. A capacity of 15 or less
    /// means the characters sit inline at the start of the object. Above 15, the first 32-bit field
    /// holds a pointer to them. For example, 10 characters with capacity 15 are read in place,
    /// while 40 characters with capacity 47 are read through the pointer. The chars and length are
    /// then passed to ehy, and its result is returned.
    /// </summary>
    internal static unsafe global::std.he* ehk(global::std.he* _Ostr, global::std.fn* _Str) {
        uint size = ((uint)(*((int*)((nint)(_Str) + 16))));
        sbyte* chars = ((sbyte*)(_Str));
        if ((((uint)(*((int*)((nint)(_Str) + 20)))) > 15)) {
            chars = ((sbyte*)(*((int*)(_Str))));
        }
        return ehy(_Ostr, chars, size);
    }
    /// <summary>
    /// Forwards to eij with the same address seen as std.su.
    /// </summary>
    internal static unsafe void ehp(global::std.st* s) {
        eij(((global::std.su*)(s)));
    }
    /// <summary>
    /// The first 32-bit field of s holds a GCHandle stored as an integer. Turning it back into a
    /// GCHandle and reading Target yields the managed logger object that the native side keeps. A
    /// null target returns null. A target that does not implement IQuaveLioLoggerDelegateCLI makes
    /// the cast throw InvalidCastException. A zero value makes the conversion to GCHandle throw
    /// InvalidOperationException, so s must hold an allocated handle.
    /// </summary>
    [global::System.Security.SecuritySafeCriticalAttribute()]
    internal static unsafe global::QuaveLio.CLI.IQuaveLioLoggerDelegateCLI ehq(global::mw* s) {
        global::System.IntPtr ptr = new global::System.IntPtr(*((int*)(s)));
        global::System.Runtime.InteropServices.GCHandle other = (global::System.Runtime.InteropServices.GCHandle)((global::System.IntPtr)(ptr));
        return (global::QuaveLio.CLI.IQuaveLioLoggerDelegateCLI)(other.Target);
    }
    /// <summary>
    /// Writes through the same handle as ehq. Setting Target changes which managed object the
    /// existing handle refers to, without allocating or freeing a handle, so the integer stored in
    /// s stays the same. Returns s.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Security.SecurityCriticalAttribute()]
    internal static unsafe global::mw* ehr(global::mw* s, global::QuaveLio.CLI.IQuaveLioLoggerDelegateCLI t) {
        global::System.IntPtr ptr = new global::System.IntPtr(*((int*)(s)));
        global::System.Runtime.InteropServices.GCHandle other = (global::System.Runtime.InteropServices.GCHandle)((global::System.IntPtr)(ptr));
        other.Target = ((object)(t));
        return s;
    }
    /// <summary>
    /// Runs eii like ehj does, but never frees s.
    /// </summary>
    internal static unsafe void ehs(global::std.sq* s) {
        eii(((global::std.sv*)(s)));
    }
    /// <summary>
    /// Zeroes the pointer fields at offsets 0 and 4. This is the empty state that the move helpers
    /// in this file also leave in their source. The 4-byte step means this layout assumes 32-bit
    /// pointers.
    /// </summary>
    internal static unsafe global::std.st* ehv(global::std.st* s) {
        (*(((nint*)(s)))) = ((nint)(0));
        (*(((nint*)((nint)(s) + 4u)))) = ((nint)(0));
        return s;
    }
    /// <summary>
    /// Same zeroing as ehv, for std.su.
    /// </summary>
    internal static unsafe global::std.su* ehw(global::std.su* s) {
        (*(((nint*)(s)))) = ((nint)(0));
        (*(((nint*)((nint)(s) + 4u)))) = ((nint)(0));
        return s;
    }
    /// <summary>
    /// Same zeroing, for std.sv.
    /// </summary>
    internal static unsafe global::std.sv* ehx(global::std.sv* s) {
        (*(((nint*)(s)))) = ((nint)(0));
        (*(((nint*)((nint)(s) + 4u)))) = ((nint)(0));
        return s;
    }
    /// <summary>
    /// Returns its argument unchanged. Like the other one-line helpers that return their argument,
    /// it only passes an address through.
    /// </summary>
    internal static unsafe global::QuaveLio.CLI.IQuaveLioLoggerDelegateCLI* ehz(global::QuaveLio.CLI.IQuaveLioLoggerDelegateCLI* _Arg) {
        return _Arg;
    }
    internal static unsafe global::QuaveLio.CLI.NativeLoggerAdapter* eib(global::QuaveLio.CLI.NativeLoggerAdapter* _Val) {
        return _Val;
    }
    /// <summary>
    /// Stores the object pointer at offset 0 and the counter-block pointer right after it. No count
    /// is changed here, so the caller's reference is taken over as it is.
    /// </summary>
    internal static unsafe void eic(global::std.st* s, global::QuaveLio.CLI.NativeLoggerAdapter* _Px, global::std._Ref_count_base* _Rx) {
        (*(((global::QuaveLio.CLI.NativeLoggerAdapter**)(s)))) = _Px;
        (*(((global::std._Ref_count_base**)((nint)(s) + sizeof(global::QuaveLio.CLI.NativeLoggerAdapter*))))) = _Rx;
    }
    /// <summary>
    /// Move: clears the counter slot of s, copies both pointers from _Right, then nulls both in
    /// _Right. Ownership passes to s with no count change. The old contents of s are overwritten
    /// without release, so s should not already own anything.
    /// </summary>
    internal static unsafe global::std.st* ehv(global::std.st* s, global::std.st* _Right) {
        (*(((nint*)((nint)(s) + sizeof(global::QuaveLio.CLI.NativeLoggerAdapter*))))) = ((nint)(0));
        (*(((global::QuaveLio.CLI.NativeLoggerAdapter**)(s)))) = (*(((global::QuaveLio.CLI.NativeLoggerAdapter**)(_Right))));
        (*(((global::std._Ref_count_base**)((nint)(s) + sizeof(global::QuaveLio.CLI.NativeLoggerAdapter*))))) = (*(((global::std._Ref_count_base**)((nint)(_Right) + sizeof(global::QuaveLio.CLI.NativeLoggerAdapter*)))));
        (*(((global::QuaveLio.CLI.NativeLoggerAdapter**)(_Right)))) = ((global::QuaveLio.CLI.NativeLoggerAdapter*)(default));
        (*(((global::std._Ref_count_base**)((nint)(_Right) + sizeof(global::QuaveLio.CLI.NativeLoggerAdapter*))))) = ((global::std._Ref_count_base*)(default));
        return s;
    }
    /// <summary>
    /// Reports whether the flag byte at offset 4 of the object is nonzero.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool eik(global::std.he.sentry* s) {
        return ((*(((byte*)((nint)(s) + 4u)))) != ((byte)(0)));
    }
    /// <summary>
    /// Always returns -1. eip compares such values with plain integer equality.
    /// </summary>
    internal static int eio() {
        return -1;
    }
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool eip(int _Left, int _Right) {
        return (_Left == _Right);
    }
    /// <summary>
    /// Reads the managed object stored at s, casts it to IQuaveLioLoggerDelegateCLI and passes it
    /// with _Obj to ehc. If the object does not implement the interface, the cast throws
    /// InvalidCastException before ehc runs.
    /// </summary>
    internal static unsafe void eir(global::QuaveLio.CLI.NativeLoggerAdapter* _Obj, global::QuaveLio.CLI.IQuaveLioLoggerDelegateCLI* s) {
        ehc(_Obj, ((global::QuaveLio.CLI.IQuaveLioLoggerDelegateCLI)(*(((object*)(s))))));
    }
    internal static unsafe global::std.st* eit(global::std.st* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Copies both fields from _Right to s and zeroes _Right. Unlike the two-argument ehv, it does
    /// not clear s first and returns nothing, so whatever s held is overwritten.
    /// </summary>
    internal static unsafe void eiu(global::std.su* s, global::std.su* _Right) {
        (*(((nint*)(s)))) = (*(((nint*)(_Right))));
        (*(((nint*)((nint)(s) + 4u)))) = (*(((nint*)((nint)(_Right) + 4u))));
        (*(((nint*)(_Right)))) = ((nint)(0));
        (*(((nint*)((nint)(_Right) + 4u)))) = ((nint)(0));
    }
    internal static unsafe global::std.he* eiv(global::std.he* _Val) {
        return _Val;
    }
    internal static unsafe void* @new(uint __unnamed000, void* _Where, global::o.__clr_placement_new_t __unnamed002) {
        return _Where;
    }
    /// <summary>
    /// Maps each of the three native document types to its CLI value. Any other value ends in
    /// ArgumentException, so a new native value needs its own case here.
    /// </summary>
    internal static global::MeldeTo.CLI.GacsGetSettingDocumentTypeCLI GacsCLR(global::MeldeTo.GacsGetSettingDocumentType nativeType) {
        switch (nativeType) {
        case global::MeldeTo.GacsGetSettingDocumentType.GACS_GET_SETTING_DOCUMENT_TYPE_PUBLIC:
            return global::MeldeTo.CLI.GacsGetSettingDocumentTypeCLI.Public;
        case global::MeldeTo.GacsGetSettingDocumentType.GACS_GET_SETTING_DOCUMENT_TYPE_PRIVATE:
            return global::MeldeTo.CLI.GacsGetSettingDocumentTypeCLI.Private;
        case global::MeldeTo.GacsGetSettingDocumentType.GACS_GET_SETTING_DOCUMENT_TYPE_ANY:
            return global::MeldeTo.CLI.GacsGetSettingDocumentTypeCLI.Any;
        }
        throw new global::System.ArgumentException("Unknown native document type");
    }
    /// <summary>
    /// Forwards to elb with the address seen as std.vu.
    /// </summary>
    internal static unsafe void ejk(global::std.vd* s) {
        elb(((global::std.vu*)(s)));
    }
    /// <summary>
    /// Same pattern as ehj: ekx runs first, and s is freed with a size of 8 only when bit 0 of A_0
    /// is set.
    /// </summary>
    internal static unsafe void* ejm(global::std.tx* s, uint A_0) {
        ekx(((global::std.wf*)(s)));
        if (((A_0 & 1) != 0)) {
            delete(((void*)(s)), 8);
        }
        return ((void*)(s));
    }
    internal static unsafe void ejo(global::std.ty* s) {
        ekw(((global::std.we*)(s)));
    }
    /// <summary>
    /// True when the first pointer field is nonzero. A zeroed object, such as the source after ksu,
    /// reports false; the int result is only 0 or 1.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ejq(global::std.tx* s) {
        int result;
        if (((*(((nint*)(s)))) == 0)) {
            result = 0;
        }
        else {
            result = 1;
        }
        return (result != 0);
    }
    internal static unsafe void ejr(global::std.tx* s) {
        ekx(((global::std.wf*)(s)));
    }
    /// <summary>
    /// Move into s: clears the second field of s, copies both fields from _Right, then zeroes both
    /// fields of _Right. Prior contents of s are dropped without release. ksw and ksx repeat this
    /// for their own types.
    /// </summary>
    internal static unsafe global::std.tx* ksu(global::std.tx* s, global::std.tx* _Right) {
        (*(((nint*)((nint)(s) + 4u)))) = ((nint)(0));
        (*(((nint*)(s)))) = (*(((nint*)(_Right))));
        (*(((nint*)((nint)(s) + 4u)))) = (*(((nint*)((nint)(_Right) + 4u))));
        (*(((nint*)(_Right)))) = ((nint)(0));
        (*(((nint*)((nint)(_Right) + 4u)))) = ((nint)(0));
        return s;
    }
    /// <summary>
    /// Forwards to elb unchanged.
    /// </summary>
    internal static unsafe void ejt(global::std.vu* s) {
        elb(s);
    }
    /// <summary>
    /// Forwards to ekz with the address seen as std.vx.
    /// </summary>
    internal static unsafe void ejv(global::std.tw* s) {
        ekz(((global::std.vx*)(s)));
    }
    internal static unsafe global::std.tw* ksw(global::std.tw* s, global::std.tw* _Right) {
        (*(((nint*)((nint)(s) + 4u)))) = ((nint)(0));
        (*(((nint*)(s)))) = (*(((nint*)(_Right))));
        (*(((nint*)((nint)(s) + 4u)))) = (*(((nint*)((nint)(_Right) + 4u))));
        (*(((nint*)(_Right)))) = ((nint)(0));
        (*(((nint*)((nint)(_Right) + 4u)))) = ((nint)(0));
        return s;
    }
    /// <summary>
    /// Zeroes both fields, giving the empty state.
    /// </summary>
    internal static unsafe global::std.vx* ejx(global::std.vx* s) {
        (*(((nint*)(s)))) = ((nint)(0));
        (*(((nint*)((nint)(s) + 4u)))) = ((nint)(0));
        return s;
    }
    /// <summary>
    /// Forwards to ela with the address seen as std.vy.
    /// </summary>
    internal static unsafe void ejy(global::std.tv* s) {
        ela(((global::std.vy*)(s)));
    }
    internal static unsafe global::std.tv* ksx(global::std.tv* s, global::std.tv* _Right) {
        (*(((nint*)((nint)(s) + 4u)))) = ((nint)(0));
        (*(((nint*)(s)))) = (*(((nint*)(_Right))));
        (*(((nint*)((nint)(s) + 4u)))) = (*(((nint*)((nint)(_Right) + 4u))));
        (*(((nint*)(_Right)))) = ((nint)(0));
        (*(((nint*)((nint)(_Right) + 4u)))) = ((nint)(0));
        return s;
    }
    /// <summary>
    /// Zeroes both fields, giving the empty state.
    /// </summary>
    internal static unsafe global::std.vy* eka(global::std.vy* s) {
        (*(((nint*)(s)))) = ((nint)(0));
        (*(((nint*)((nint)(s) + 4u)))) = ((nint)(0));
        return s;
    }
    /// <summary>
    /// Forwards to elg unchanged.
    /// </summary>
    internal static unsafe void ekb(global::std.tu* s) {
        elg(s);
    }
    /// <summary>
    /// Moves the three GacsPlugin pointers (first, last and end) from _Right into s. Each source
    /// field is read and cleared before anything is written to s. So when s and _Right are the same
    /// object, all three values are captured first and written back unchanged.
    /// </summary>
    internal static unsafe global::std.tu* ksy(global::std.tu* s, global::std.tu* _Right) {
        global::MeldeTo.GacsPlugin* _End = ((global::MeldeTo.GacsPlugin*)(*(((nint*)((nint)(_Right) + 8u)))));
        (*(((nint*)((nint)(_Right) + 8u)))) = ((nint)(0));
        global::MeldeTo.GacsPlugin* _Last = ((global::MeldeTo.GacsPlugin*)(*(((nint*)((nint)(_Right) + 4u)))));
        (*(((nint*)((nint)(_Right) + 4u)))) = ((nint)(0));
        global::MeldeTo.GacsPlugin* _First = ((global::MeldeTo.GacsPlugin*)(*(((nint*)(_Right)))));
        (*(((nint*)(_Right)))) = ((nint)(0));
        (*(((nint*)(s)))) = ((nint)(_First));
        (*(((nint*)((nint)(s) + 4u)))) = ((nint)(_Last));
        (*(((nint*)((nint)(s) + 8u)))) = ((nint)(_End));
        return s;
    }
    /// <summary>
    /// Zeroes both fields.
    /// </summary>
    internal static unsafe global::std.we* ekf(global::std.we* s) {
        (*(((nint*)(s)))) = ((nint)(0));
        (*(((nint*)((nint)(s) + 4u)))) = ((nint)(0));
        return s;
    }
    /// <summary>
    /// Zeroes both fields. ejq reads the same first field through std.tx and reports false for this
    /// state.
    /// </summary>
    internal static unsafe global::std.wf* ekg(global::std.wf* s) {
        (*(((nint*)(s)))) = ((nint)(0));
        (*(((nint*)((nint)(s) + 4u)))) = ((nint)(0));
        return s;
    }
    /// <summary>
    /// Empty body.
    /// </summary>
    internal static unsafe void eki(global::std.wg* s) {
    }
    internal static unsafe global::std.tx* ekk(global::std.tx* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Same copy-then-zero move as eiu, for std.wf.
    /// </summary>
    internal static unsafe void ekl(global::std.wf* s, global::std.wf* _Right) {
        (*(((nint*)(s)))) = (*(((nint*)(_Right))));
        (*(((nint*)((nint)(s) + 4u)))) = (*(((nint*)((nint)(_Right) + 4u))));
        (*(((nint*)(_Right)))) = ((nint)(0));
        (*(((nint*)((nint)(_Right) + 4u)))) = ((nint)(0));
    }
    internal static unsafe global::std.vd* ekn(global::std.vd* _Arg) {
        return _Arg;
    }
    internal static unsafe global::std.tw* eko(global::std.tw* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Same move, for std.vx.
    /// </summary>
    internal static unsafe void ekp(global::std.vx* s, global::std.vx* _Right) {
        (*(((nint*)(s)))) = (*(((nint*)(_Right))));
        (*(((nint*)((nint)(s) + 4u)))) = (*(((nint*)((nint)(_Right) + 4u))));
        (*(((nint*)(_Right)))) = ((nint)(0));
        (*(((nint*)((nint)(_Right) + 4u)))) = ((nint)(0));
    }
    internal static unsafe global::std.tv* ekq(global::std.tv* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Same move, for std.vy.
    /// </summary>
    internal static unsafe void ekr(global::std.vy* s, global::std.vy* _Right) {
        (*(((nint*)(s)))) = (*(((nint*)(_Right))));
        (*(((nint*)((nint)(s) + 4u)))) = (*(((nint*)((nint)(_Right) + 4u))));
        (*(((nint*)(_Right)))) = ((nint)(0));
        (*(((nint*)((nint)(_Right) + 4u)))) = ((nint)(0));
    }
    internal static unsafe global::std.wi* eks(global::std.wi* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Exchange: stores *_New_val into *_Val and returns the previous value. For example, *_Val = A
    /// and *_New_val = B leaves *_Val = B and returns A.
    /// </summary>
    internal static unsafe global::MeldeTo.GacsPlugin* ekt(global::MeldeTo.GacsPlugin** _Val, void** _New_val) {
        global::MeldeTo.GacsPlugin* _Old_val = (*(_Val));
        (*(_Val)) = ((global::MeldeTo.GacsPlugin*)(*(_New_val)));
        return _Old_val;
    }
    /// <summary>
    /// Copies three GacsPlugin pointers into consecutive 4-byte fields. Neither the tag argument
    /// nor _Val1 is read.
    /// </summary>
    internal static unsafe global::std.wj* eku(global::std.wj* s, global::std._One_then_variadic_args_t __unnamed000, global::std.wi* _Val1, global::MeldeTo.GacsPlugin** _Val2, global::MeldeTo.GacsPlugin** _Val3, global::MeldeTo.GacsPlugin** _Val4) {
        (*(((nint*)(s)))) = ((nint)(*(_Val2)));
        (*(((nint*)((nint)(s) + 4u)))) = ((nint)(*(_Val3)));
        (*(((nint*)((nint)(s) + 8u)))) = ((nint)(*(_Val4)));
        return s;
    }
    /// <summary>
    /// Returns the first field as an IGacsClient pointer without clearing it, so s still holds it.
    /// </summary>
    internal static unsafe global::MeldeTo.IGacsClient* eky(global::std.wf* s) {
        return ((global::MeldeTo.IGacsClient*)(*(((nint*)(s)))));
    }
    /// <summary>
    /// Clears the pointer at offset 36. emt, emu, emv and emw all work on this same slot.
    /// </summary>
    internal static unsafe global::std.vu* ele(global::std.vu* s) {
        (*(((nint*)((nint)(s) + 36u)))) = ((nint)(0));
        return s;
    }
    /// <summary>
    /// Returns s reinterpreted; the std.wi view starts at the same address.
    /// </summary>
    internal static unsafe global::std.wi* elf(global::std.tu* s) {
        return ((global::std.wi*)(s));
    }
    internal static unsafe void elh(global::std.wl* s) {
    }
    /// <summary>
    /// elj through ely view the same storage of std.wl as each possible type. Nothing is converted,
    /// so the caller must know which type was last stored, for instance from the index that enj
    /// reads.
    /// </summary>
    internal static unsafe void** elj(global::std.wl* _Obj) {
        return ((void**)(_Obj));
    }
    internal static unsafe global::std.fn* elk(global::std.wl* _Obj) {
        return ((global::std.fn*)(_Obj));
    }
    internal static unsafe int* ell(global::std.wl* _Obj) {
        return ((int*)(_Obj));
    }
    internal static unsafe double* elm(global::std.wl* _Obj) {
        return ((double*)(_Obj));
    }
    internal static unsafe bool* eln(global::std.wl* _Obj) {
        return ((bool*)(_Obj));
    }
    internal static unsafe global::std.wn* elo(global::std.wl* _Obj) {
        return ((global::std.wn*)(_Obj));
    }
    internal static unsafe global::std.wo* elp(global::std.wl* _Obj) {
        return ((global::std.wo*)(_Obj));
    }
    internal static unsafe void** elr(global::std.wl* _Obj) {
        return ((void**)(_Obj));
    }
    /// <summary>
    /// els, elz, emb, emc and emd have empty bodies; the argument is taken by value and ignored.
    /// </summary>
    internal static void els(global::std.ui _Ref) {
    }
    internal static unsafe global::std.fn* elt(global::std.wl* _Obj) {
        return ((global::std.fn*)(_Obj));
    }
    internal static unsafe int* elu(global::std.wl* _Obj) {
        return ((int*)(_Obj));
    }
    internal static unsafe double* elv(global::std.wl* _Obj) {
        return ((double*)(_Obj));
    }
    internal static unsafe bool* elw(global::std.wl* _Obj) {
        return ((bool*)(_Obj));
    }
    internal static unsafe global::std.wn* elx(global::std.wl* _Obj) {
        return ((global::std.wn*)(_Obj));
    }
    internal static unsafe global::std.wo* ely(global::std.wl* _Obj) {
        return ((global::std.wo*)(_Obj));
    }
    internal static void elz(global::std.uh _Ref) {
    }
    internal static void emb(global::std.uk _Ref) {
    }
    internal static void emc(global::std.ul _Ref) {
    }
    internal static void emd(global::std.um _Ref) {
    }
    /// <summary>
    /// Assignment form that copies nothing and returns s, ignoring A_0. erj and ert behave the same
    /// way.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
    internal static unsafe global::std.wi* emh(global::std.wi* s, global::std.wi* A_0) {
        return s;
    }
    /// <summary>
    /// Runs ent, which destroys the elements and frees their block. Then frees s itself with a size
    /// of 12 only when bit 0 of A_0 is set.
    /// </summary>
    internal static unsafe void* emi(global::std.wn* s, uint A_0) {
        ent(s);
        if (((A_0 & 1) != 0)) {
            delete(((void*)(s)), 12);
        }
        return ((void*)(s));
    }
    internal static unsafe global::std.wi* emm(global::std.wi* _Arg) {
        return _Arg;
    }
    internal static unsafe global::MeldeTo.GacsPlugin** emn(global::MeldeTo.GacsPlugin** _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Steps to the next index: passes _Idx + 1 to eno with the function and object arguments
    /// swapped. For example, _Idx 0 leads to eno(1, ...). emq does the same through enp.
    /// </summary>
    internal static unsafe void emp(uint _Idx, global::std.wl* _Obj, global::std.wq* _Func) {
        eno((_Idx + 1), _Func, _Obj);
    }
    internal static unsafe void emq(uint _Idx, global::std.wl* _Obj, global::std.cj.__l3.wp* _Func) {
        enp((_Idx + 1), _Func, _Obj);
    }
    /// <summary>
    /// Stores _Ptr in the slot at offset 36.
    /// </summary>
    internal static unsafe void emt(global::std.vu* s, global::std.wu* _Ptr) {
        (*(((nint*)((nint)(s) + 36u)))) = ((nint)(_Ptr));
    }
    /// <summary>
    /// Reads back the slot at offset 36.
    /// </summary>
    internal static unsafe global::std.wu* emu(global::std.vu* s) {
        return ((global::std.wu*)(*(((nint*)((nint)(s) + 36u)))));
    }
    /// <summary>
    /// True when the slot at offset 36 holds the address of s itself. This state is distinct from
    /// null, which emw tests, and from an address elsewhere.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool emv(global::std.vu* s) {
        return ((*(((nint*)((nint)(s) + 36u)))) == ((nint)(s)));
    }
    /// <summary>
    /// True when the slot at offset 36 is null, the state that ele sets.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool emw(global::std.vu* s) {
        return ((*(((nint*)((nint)(s) + 36u)))) == 0);
    }
    internal static unsafe global::std.wi* emx(global::std.wj* s) {
        return ((global::std.wi*)(s));
    }
    /// <summary>
    /// Stores the three pointers at offsets 0, 4 and 8 in the order given.
    /// </summary>
    internal static unsafe global::std.wx* emy(global::std.wx* s, global::MeldeTo.GacsPlugin* _First, global::MeldeTo.GacsPlugin* _Last, global::MeldeTo.GacsPlugin* _End) {
        (*(((nint*)(s)))) = ((nint)(_First));
        (*(((nint*)((nint)(s) + 4u)))) = ((nint)(_Last));
        (*(((nint*)((nint)(s) + 8u)))) = ((nint)(_End));
        return s;
    }
    /// <summary>
    /// Frees storage for _Count elements of 48 bytes each. Below 4096 bytes the pointer is freed as
    /// given. From 4096 bytes up, the 32-bit value just before _Ptr holds the real block start,
    /// which must lie 4 to 35 bytes back; otherwise _invoke_watson is called. In that case 35 is
    /// added to the size passed on. For example, 100 elements give 4800 bytes, freed as 4835 from
    /// the stored start, while 10 elements give 480 bytes freed directly.
    /// </summary>
    internal static unsafe void emz(global::std.wi* s, global::MeldeTo.GacsPlugin* _Ptr, uint _Count) {
        uint _Bytes = (_Count * 48u);
        uint container;
        void* ptr = ((void*)(_Ptr));
        if ((4096 <= _Bytes)) {
            _Bytes = (_Bytes + 35);
            container = ((uint)(*((int*)((nint)(_Ptr) - 4))));
            // The subtraction is unsigned, so a stored start closer than 4 bytes or after _Ptr
            // wraps to a huge value and fails the check.
            if ((((nuint)((nint)(_Ptr) - ((int)(container)) - 4)) <= 31)) {
                ptr = ((void*)(container));
            }
            else {
                _invoke_watson(null, null, null, 0, 0);
            }
        }
        delete(ptr, _Bytes);
    }
    /// <summary>
    /// ena through kti come in pairs that return the same address under another type; both members
    /// of a pair give identical results.
    /// </summary>
    internal static unsafe global::std.wo* ena(global::std.wy* s) {
        return ((global::std.wo*)(s));
    }
    internal static unsafe global::std.wo* ktb(global::std.wy* s) {
        return ((global::std.wo*)(s));
    }
    internal static unsafe global::std.wn* enb(global::std.xa* s) {
        return ((global::std.wn*)(s));
    }
    internal static unsafe global::std.wn* ktc(global::std.xa* s) {
        return ((global::std.wn*)(s));
    }
    internal static unsafe bool* enc(global::std.xc* s) {
        return ((bool*)(s));
    }
    internal static unsafe bool* ktd(global::std.xc* s) {
        return ((bool*)(s));
    }
    internal static unsafe double* end(global::std.xe* s) {
        return ((double*)(s));
    }
    internal static unsafe double* kte(global::std.xe* s) {
        return ((double*)(s));
    }
    internal static unsafe int* ene(global::std.xg* s) {
        return ((int*)(s));
    }
    internal static unsafe int* ktf(global::std.xg* s) {
        return ((int*)(s));
    }
    internal static unsafe global::std.fn* enf(global::std.xi* s) {
        return ((global::std.fn*)(s));
    }
    internal static unsafe global::std.fn* ktg(global::std.xi* s) {
        return ((global::std.fn*)(s));
    }
    internal static unsafe void** eng(global::std.wl* s) {
        return ((void**)(s));
    }
    internal static unsafe void** kth(global::std.wl* s) {
        return ((void**)(s));
    }
    internal static unsafe global::std.wl* enh(global::std.wl* s) {
        return s;
    }
    /// <summary>
    /// Reads the signed byte at offset 24 as the active index. Because of sign extension, a stored
    /// -1 reads back as 4294967295, not 255.
    /// </summary>
    internal static unsafe uint enj(global::std.wg* s) {
        return (uint)((*(((sbyte*)((nint)(s) + 24u)))));
    }
    /// <summary>
    /// Returns the storage part of std.wg, which begins at offset 0, ahead of the index at offset
    /// 24.
    /// </summary>
    internal static unsafe global::std.wl* enk(global::std.wg* s) {
        return ((global::std.wl*)(s));
    }
    internal static unsafe global::std.wl* kti(global::std.wg* s) {
        return ((global::std.wl*)(s));
    }
    /// <summary>
    /// Forwards to ent unchanged.
    /// </summary>
    internal static unsafe void enl(global::std.wn* s) {
        ent(s);
    }
    internal static unsafe global::MeldeTo.GacsPlugin* enm(global::MeldeTo.GacsPlugin* _Ptr) {
        return _Ptr;
    }
    /// <summary>
    /// Views of std.xk at the same address.
    /// </summary>
    internal static unsafe global::std.xn* enr(global::std.xk* s) {
        return ((global::std.xn*)(s));
    }
    internal static unsafe global::std.xp* ens(global::std.xk* s) {
        return ((global::std.xp*)(s));
    }
    /// <summary>
    /// Does nothing when the first pointer is null. Otherwise calls epb with 0 on each 32-byte
    /// element from first up to last, frees the block and zeroes all three fields, so a second call
    /// does nothing.
    /// </summary>
    internal static unsafe void ent(global::std.wn* s) {
        if (((*(((nint*)(s)))) != 0)) {
            global::MeldeTo.GacsJsonValue* _Last = ((global::MeldeTo.GacsJsonValue*)(*(((nint*)((nint)(s) + 4u)))));
            global::MeldeTo.GacsJsonValue* _First = ((global::MeldeTo.GacsJsonValue*)(*(((nint*)(s)))));
            if ((_First != _Last)) {
                do {
                    epb(_First, 0);
                    _First = ((global::MeldeTo.GacsJsonValue*)((nint)(_First) + 32));
                }
                while ((_First != _Last));
            }
            // The size comes from the capacity (end minus first), counted in whole 32-byte
            // elements. For example, a 256-byte gap gives 8 elements and 256 bytes, while 140
            // elements give 4480 bytes and take the large-block path below.
            uint _Bytes = ((uint)((((*(((nint*)((nint)(s) + 8u)))) - (*(((nint*)(s))))) >> 5) * 32));
            void* _Ptr = ((void*)(*(((nint*)(s)))));
            // Same large-block handling as emz: the real start is read from the 4 bytes before the
            // pointer and must lie 4 to 35 bytes back.
            if ((4096 <= _Bytes)) {
                _Bytes = (_Bytes + 35);
                uint container = ((uint)(*((int*)((nint)(_Ptr) - 4))));
                if ((((nuint)((nint)(_Ptr) - ((int)(container)) - 4)) <= 31)) {
                    _Ptr = ((void*)(container));
                }
                else {
                    _invoke_watson(null, null, null, 0, 0);
                }
            }
            delete(_Ptr, _Bytes);
            (*(((nint*)(s)))) = ((nint)(0));
            (*(((nint*)((nint)(s) + 4u)))) = ((nint)(0));
            (*(((nint*)((nint)(s) + 8u)))) = ((nint)(0));
        }
    }
    /// <summary>
    /// Empty; _Source is taken by value and not used.
    /// </summary>
    internal static unsafe void eny(global::std.wq* s, global::std.tz _Source) {
    }
    /// <summary>
    /// Tears down the subtree under _Rootnode. A nonzero byte at offset 13 marks a node where
    /// descent stops, so nothing happens for such a node. For every other node it recurses into the
    /// link at offset 8, then continues along the link at offset 0 in the loop. Recursion depth
    /// therefore follows chains of offset-8 links only.
    /// </summary>
    internal static unsafe void eof(global::std.xn* s, global::std.xp* _Al, global::std.xy* _Rootnode) {
        if (((*(((sbyte*)((nint)(_Rootnode) + 13u)))) == 0)) {
            do {
                eof(s, _Al, ((global::std.xy*)(*(((nint*)((nint)(_Rootnode) + 8u))))));
                global::std.xy* _Node = _Rootnode;
                // The next node is read before eqb and eog run, since _Node's fields cannot be
                // read once it is freed.
                _Rootnode = ((global::std.xy*)(*(((nint*)(_Rootnode)))));
                // The payload starts at offset 16 and is 56 bytes, matching the size eqa frees,
                // and 16 + 56 gives the 72-byte node.
                eqb(((global::std.ye*)((nint)(_Node) + 16u)));
                eog(_Al, _Node);
            }
            while (((*(((sbyte*)((nint)(_Rootnode) + 13u)))) == 0));
        }
    }
    /// <summary>
    /// Frees one node with a fixed size of 72; the allocator argument is not used.
    /// </summary>
    internal static unsafe void eog(global::std.xp* _Al, global::std.xy* _Ptr) {
        delete(((void*)(_Ptr)), 72);
    }
    internal static unsafe global::std.xn* eoh(global::std.xn* _Val) {
        return _Val;
    }
    /// <summary>
    /// Runs epb with 0 on each 32-byte element in the range without freeing the block; an empty
    /// range does nothing.
    /// </summary>
    internal static unsafe void eoi(global::MeldeTo.GacsJsonValue* _First, global::MeldeTo.GacsJsonValue* _Last, global::std.xz* _Al) {
        if ((_First != _Last)) {
            do {
                epb(_First, 0);
                _First = ((global::MeldeTo.GacsJsonValue*)((nint)(_First) + 32));
            }
            while ((_First != _Last));
        }
    }
    internal static unsafe global::std.xp* eoj(global::std.ya* s) {
        return ((global::std.xp*)(s));
    }
    internal static unsafe global::std.xz* eok(global::std.wn* s) {
        return ((global::std.xz*)(s));
    }
    /// <summary>
    /// Same as emz but with 32-byte elements. For example, 128 elements give exactly 4096 bytes and
    /// take the large-block path.
    /// </summary>
    internal static unsafe void eol(global::std.xz* s, global::MeldeTo.GacsJsonValue* _Ptr, uint _Count) {
        uint _Bytes = (_Count * 32u);
        uint container;
        void* ptr = ((void*)(_Ptr));
        if ((4096 <= _Bytes)) {
            _Bytes = (_Bytes + 35);
            container = ((uint)(*((int*)((nint)(_Ptr) - 4))));
            if ((((nuint)((nint)(_Ptr) - ((int)(container)) - 4)) <= 31)) {
                ptr = ((void*)(container));
            }
            else {
                _invoke_watson(null, null, null, 0, 0);
            }
        }
        delete(ptr, _Bytes);
    }
    /// <summary>
    /// eom through eos build one alternative inside std.wl. Pointer, int and double values are
    /// copied directly, text goes through ddv, and the bool and std.wo cases are handed to eph and
    /// epj with the tag copied by value. None of them records which alternative is active.
    /// </summary>
    internal static unsafe void eom(global::std.wl* _Obj, global::std.up* s, void** t) {
        (*(((void**)(_Obj)))) = (*(t));
    }
    internal static unsafe void eon(global::std.wl* _Obj, global::std.uq* s, global::std.fn* t) {
        ddv(((global::std.fn*)(_Obj)), t);
    }
    internal static unsafe void eoo(global::std.wl* _Obj, global::std.ur* s, int* t) {
        (*(((int*)(_Obj)))) = (*(t));
    }
    internal static unsafe void eop(global::std.wl* _Obj, global::std.us* s, double* t) {
        (*(((double*)(_Obj)))) = (*(t));
    }
    internal static unsafe void eoq(global::std.wl* _Obj, global::std.ut* s, bool* t) {
        eph(_Obj, (*(s)), t);
    }
    internal static unsafe void eos(global::std.wl* _Obj, global::std.uv* s, global::std.wo* t) {
        epj(_Obj, (*(s)), t);
    }
    /// <summary>
    /// Same exchange as ekt, for tree node pointers: stores the new value and returns the old one.
    /// </summary>
    internal static unsafe global::std.xy* eot(global::std.xy** _Val, global::std.xy** _New_val) {
        global::std.xy* _Old_val = (*(_Val));
        (*(_Val)) = (*(_New_val));
        return _Old_val;
    }
    /// <summary>
    /// Destroys the payload at offset 16 (8 + 8) with eqb, then frees the node through eog; this is
    /// one step of eof.
    /// </summary>
    internal static unsafe void eou(global::std.xp* _Al, global::std.xy* _Ptr) {
        eqb(((global::std.ye*)((nint)(_Ptr) + 8u + 8u)));
        eog(_Al, _Ptr);
    }
    internal static unsafe void eov(global::std.xy** _Obj) {
    }
    internal static unsafe global::MeldeTo.GacsJsonValue* eow(global::MeldeTo.GacsJsonValue* _Ptr) {
        return _Ptr;
    }
    /// <summary>
    /// Destroys one element; the allocator argument is not used.
    /// </summary>
    internal static unsafe void eox(global::std.xz* __unnamed000, global::MeldeTo.GacsJsonValue* _Ptr) {
        epb(_Ptr, 0);
    }
    /// <summary>
    /// Frees node blocks of 72 bytes each. 56 nodes give 4032 bytes and are freed directly, while
    /// 57 give 4104 bytes and take the large-block path.
    /// </summary>
    internal static unsafe void eoy(global::std.xp* _Al, global::std.xy* _Ptr, uint _Count) {
        uint _Bytes = (_Count * 72u);
        uint container;
        void* ptr = ((void*)(_Ptr));
        if ((4096 <= _Bytes)) {
            _Bytes = (_Bytes + 35);
            container = ((uint)(*((int*)((nint)(_Ptr) - 4))));
            if ((((nuint)((nint)(_Ptr) - ((int)(container)) - 4)) <= 31)) {
                ptr = ((void*)(container));
            }
            else {
                _invoke_watson(null, null, null, 0, 0);
            }
        }
        delete(ptr, _Bytes);
    }
    internal static unsafe global::std.xz* eoz(global::std.yd* s) {
        return ((global::std.xz*)(s));
    }
    /// <summary>
    /// Stores the index as a signed byte at offset 24. Larger values are truncated, so 300 is
    /// stored as 44.
    /// </summary>
    internal static unsafe void epa(global::std.wg* s, uint _Idx) {
        (*(((sbyte*)((nint)(s) + 24u)))) = ((sbyte)(_Idx));
    }
    /// <summary>
    /// epd through eph construct a value in the storage and return s. The first argument only
    /// selects the overload and is never read.
    /// </summary>
    internal static unsafe global::std.wl* epd(global::std.wl* s, global::std.up _0, void** _1) {
        (*(((void**)(s)))) = (*(_1));
        return s;
    }
    internal static unsafe global::std.wl* epe(global::std.wl* s, global::std.uq _0, global::std.fn* _1) {
        ddv(((global::std.fn*)(s)), _1);
        return s;
    }
    internal static unsafe global::std.wl* epf(global::std.wl* s, global::std.ur _0, int* _1) {
        (*(((int*)(s)))) = (*(_1));
        return s;
    }
    internal static unsafe global::std.wl* epg(global::std.wl* s, global::std.us _0, double* _1) {
        (*(((double*)(s)))) = (*(_1));
        return s;
    }
    internal static unsafe global::std.wl* eph(global::std.wl* s, global::std.ut _0, bool* _1) {
        (*(((bool*)(s)))) = (*(_1));
        return s;
    }
    /// <summary>
    /// epk through eru, apart from the constructors below, return their argument unchanged.
    /// </summary>
    internal static unsafe global::std.wl* epk(global::std.wl* _Val) {
        return _Val;
    }
    internal static unsafe global::std.up* epl(global::std.up* _Arg) {
        return _Arg;
    }
    internal static unsafe global::std.uq* epm(global::std.uq* _Arg) {
        return _Arg;
    }
    internal static unsafe global::std.ur* epn(global::std.ur* _Arg) {
        return _Arg;
    }
    internal static unsafe global::std.us* epo(global::std.us* _Arg) {
        return _Arg;
    }
    internal static unsafe global::std.ut* epp(global::std.ut* _Arg) {
        return _Arg;
    }
    internal static unsafe global::std.uu* epq(global::std.uu* _Arg) {
        return _Arg;
    }
    internal static unsafe global::std.uv* epr(global::std.uv* _Arg) {
        return _Arg;
    }
    internal static unsafe void** eps(void** _Arg) {
        return _Arg;
    }
    internal static unsafe int* ept(int* _Arg) {
        return _Arg;
    }
    internal static unsafe double* epu(double* _Arg) {
        return _Arg;
    }
    internal static unsafe bool* epv(bool* _Arg) {
        return _Arg;
    }
    internal static unsafe global::std.wn* epw(global::std.wn* _Arg) {
        return _Arg;
    }
    internal static unsafe global::std.wo* epx(global::std.wo* _Arg) {
        return _Arg;
    }
    internal static unsafe global::std.ye* epy(global::std.ye* _Val) {
        return _Val;
    }
    internal static unsafe void epz(global::std.xp* __unnamed000, global::std.ye* _Ptr) {
        eqb(_Ptr);
    }
    /// <summary>
    /// Runs eqb first, then frees 56 bytes only when bit 0 of A_0 is set.
    /// </summary>
    internal static unsafe void* eqa(global::std.ye* s, uint A_0) {
        eqb(s);
        if (((A_0 & 1) != 0)) {
            delete(((void*)(s)), 56);
        }
        return ((void*)(s));
    }
    /// <summary>
    /// eqc through eqy fill the storage of std.xi, std.xg, std.xe, std.xc and std.xa. The tag
    /// parameter only picks the overload, and the same tag type goes with a different stored type
    /// in each of them.
    /// </summary>
    internal static unsafe global::std.xi* eqc(global::std.xi* s, global::std.up _0, global::std.fn* _1) {
        ddv(((global::std.fn*)(s)), _1);
        return s;
    }
    internal static unsafe global::std.xi* eqd(global::std.xi* s, global::std.uq _0, int* _1) {
        (*(((int*)(s)))) = (*(_1));
        return s;
    }
    internal static unsafe global::std.xi* eqe(global::std.xi* s, global::std.ur _0, double* _1) {
        (*(((double*)(s)))) = (*(_1));
        return s;
    }
    internal static unsafe global::std.xi* eqf(global::std.xi* s, global::std.us _0, bool* _1) {
        (*(((bool*)(s)))) = (*(_1));
        return s;
    }
    /// <summary>
    /// eqi, eqo, eqt, eqx, era and erc have empty bodies.
    /// </summary>
    internal static unsafe void eqi(global::std.xi* s) {
    }
    internal static unsafe global::std.xg* eqj(global::std.xg* s, global::std.up _0, int* _1) {
        (*(((int*)(s)))) = (*(_1));
        return s;
    }
    internal static unsafe global::std.xg* eqk(global::std.xg* s, global::std.uq _0, double* _1) {
        (*(((double*)(s)))) = (*(_1));
        return s;
    }
    internal static unsafe global::std.xg* eql(global::std.xg* s, global::std.ur _0, bool* _1) {
        (*(((bool*)(s)))) = (*(_1));
        return s;
    }
    internal static unsafe void eqo(global::std.xg* s) {
    }
    internal static unsafe global::std.xe* eqp(global::std.xe* s, global::std.up _0, double* _1) {
        (*(((double*)(s)))) = (*(_1));
        return s;
    }
    internal static unsafe global::std.xe* eqq(global::std.xe* s, global::std.uq _0, bool* _1) {
        (*(((bool*)(s)))) = (*(_1));
        return s;
    }
    internal static unsafe void eqt(global::std.xe* s) {
    }
    internal static unsafe global::std.xc* equ(global::std.xc* s, global::std.up _0, bool* _1) {
        (*(((bool*)(s)))) = (*(_1));
        return s;
    }
    /// <summary>
    /// Zeroes the three fields so s starts as a valid empty object. Then counts the 32-byte
    /// elements in _1 as (last - first) &gt;&gt; 5 and has erg fill s from that range. For example,
    /// a 96-byte gap gives 3 elements.
    /// </summary>
    internal static unsafe global::std.xc* eqv(global::std.xc* s, global::std.uq _0, global::std.wn* _1) {
        (*(((nint*)(s)))) = ((nint)(0));
        (*(((nint*)((nint)(s) + 4u)))) = ((nint)(0));
        (*(((nint*)((nint)(s) + 8u)))) = ((nint)(0));
        uint _Count = ((uint)(((*(((nint*)((nint)(_1) + 4u)))) - (*(((nint*)(_1))))) >> 5));
        erg(((global::std.wn*)(s)), _Count, ((global::MeldeTo.GacsJsonValue**)(_1)), ((global::MeldeTo.GacsJsonValue**)((nint)(_1) + 4u)));
        return s;
    }
    internal static unsafe void eqx(global::std.xc* s) {
    }
    /// <summary>
    /// Same copy as eqv, under another tag and target type.
    /// </summary>
    internal static unsafe global::std.xa* eqy(global::std.xa* s, global::std.up _0, global::std.wn* _1) {
        (*(((nint*)(s)))) = ((nint)(0));
        (*(((nint*)((nint)(s) + 4u)))) = ((nint)(0));
        (*(((nint*)((nint)(s) + 8u)))) = ((nint)(0));
        uint _Count = ((uint)(((*(((nint*)((nint)(_1) + 4u)))) - (*(((nint*)(_1))))) >> 5));
        erg(((global::std.wn*)(s)), _Count, ((global::MeldeTo.GacsJsonValue**)(_1)), ((global::MeldeTo.GacsJsonValue**)((nint)(_1) + 4u)));
        return s;
    }
    internal static unsafe void era(global::std.xa* s) {
    }
    internal static unsafe void erc(global::std.wy* s) {
    }
    /// <summary>
    /// Copy construction of std.wn from _Right, using the same steps as eqv.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
    internal static unsafe global::std.wn* erd(global::std.wn* s, global::std.wn* _Right) {
        (*(((nint*)(s)))) = ((nint)(0));
        (*(((nint*)((nint)(s) + 4u)))) = ((nint)(0));
        (*(((nint*)((nint)(s) + 8u)))) = ((nint)(0));
        erg(s, ((uint)(((*(((nint*)((nint)(_Right) + 4u)))) - (*(((nint*)(_Right))))) >> 5)), ((global::MeldeTo.GacsJsonValue**)(_Right)), ((global::MeldeTo.GacsJsonValue**)((nint)(_Right) + 4u)));
        return s;
    }
    /// <summary>
    /// Starts the three fields at zero; the allocator argument is not read or stored.
    /// </summary>
    internal static unsafe global::std.yd* erf(global::std.yd* s, global::std._One_then_variadic_args_t __unnamed000, global::std.xz* _Val1) {
        (*(((nint*)(s)))) = ((nint)(0));
        (*(((nint*)((nint)(s) + 4u)))) = ((nint)(0));
        (*(((nint*)((nint)(s) + 8u)))) = ((nint)(0));
        return s;
    }
    /// <summary>
    /// Returns s; the allocator carries no state to copy.
    /// </summary>
    internal static unsafe global::std.xz* erh(global::std.xz* s, global::std.xz* _Al) {
        return s;
    }
    internal static unsafe global::std.xz* ktm(global::std.wn* s) {
        return ((global::std.xz*)(s));
    }
    [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
    internal static unsafe global::std.xz* erj(global::std.xz* s, global::std.xz* A_0) {
        return s;
    }
    internal static unsafe global::std.xz* erk(global::std.xz* _Arg) {
        return _Arg;
    }
    internal static unsafe global::MeldeTo.GacsJsonValue** erl(global::MeldeTo.GacsJsonValue** _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Dereferences the iterator to its element pointer.
    /// </summary>
    internal static unsafe global::MeldeTo.GacsJsonValue* ern(global::MeldeTo.GacsJsonValue** _It) {
        return (*(_It));
    }
    internal static unsafe global::std.xp* erp(global::std.xp* s, global::std.xp* _Al) {
        return s;
    }
    internal static unsafe global::std.xp* ktk(global::std.xk* s) {
        return ((global::std.xp*)(s));
    }
    internal static unsafe global::std.xz* ktn(global::std.yd* s) {
        return ((global::std.xz*)(s));
    }
    /// <summary>
    /// Zeroes the three fields.
    /// </summary>
    internal static unsafe global::std.yf* erq(global::std.yf* s) {
        (*(((nint*)(s)))) = ((nint)(0));
        (*(((nint*)((nint)(s) + 4u)))) = ((nint)(0));
        (*(((nint*)((nint)(s) + 8u)))) = ((nint)(0));
        return s;
    }
    /// <summary>
    /// Runs ent on the object whose address is held in the first field, and skips it when that
    /// address is null. The field itself is not cleared.
    /// </summary>
    internal static unsafe void err(global::std.yg* s) {
        if (((*(((nint*)(s)))) != 0)) {
            ent(((global::std.wn*)((*(((nint*)(s)))))));
        }
    }
    /// <summary>
    /// 134217727 is the largest element count whose size at 32 bytes each fits in 32 bits.
    /// 134217727 × 32 = 4294967264, while one more element gives 2^32. For larger counts esh is
    /// called before esi.
    /// </summary>
    internal static unsafe void ers(global::std.wn* s, uint _Newcapacity) {
        if ((_Newcapacity > 134217727)) {
            esh();
        }
        esi(s, _Newcapacity);
    }
    [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
    internal static unsafe global::std.xp* ert(global::std.xp* s, global::std.xp* A_0) {
        return s;
    }
    internal static unsafe global::MeldeTo.GacsJsonValue** eru(global::MeldeTo.GacsJsonValue** _Arg) {
        return _Arg;
    }
}
