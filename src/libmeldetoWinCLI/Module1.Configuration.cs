internal partial class Module1 {
    /// <summary>
    /// All layouts in this file use 4-byte slots: a pointer at offset 0 and, for shared handles, a
    /// control pointer at offset 4. These overloads copy only the first word into self.
    /// </summary>
    internal static unsafe std.akv* ConstructFromPointer(std.akv* self, MeldeTo.CLI.ahr** _Arg) {
        *(int*)self = *(int*)_Arg;
        return self;
    }
    internal static unsafe std.akw* ConstructFromPointer(std.akw* self, MeldeTo.CLI.ahp** _Arg) {
        *(int*)self = *(int*)_Arg;
        return self;
    }
    internal static unsafe std.akx* ConstructFromPointer(std.akx* self, MeldeTo.CLI.ahn** _Arg) {
        *(int*)self = *(int*)_Arg;
        return self;
    }
    internal static unsafe std.aky* ConstructFromPointer(std.aky* self, MeldeTo.CLI.ahk** _Arg) {
        *(int*)self = *(int*)_Arg;
        return self;
    }
    internal static unsafe std.akz* ConstructFromPointer(std.akz* self, MeldeTo.CLI.ahi** _Arg) {
        *(int*)self = *(int*)_Arg;
        return self;
    }
    internal static unsafe std.acp* Forward(std.acp* _Arg) => _Arg;
    /// <summary>
    /// The object pointer at offset 0 and the control pointer at offset 4 are swapped together.
    /// Swapping only one would pair each object with the other's reference count.
    /// </summary>
    internal static unsafe void Swap(std.zt* self, std.zt* _Other) {
        std._Ref_count_base* refCount;
        MeldeTo.IGacsClientHandle* handle = (MeldeTo.IGacsClientHandle*)*(int*)self;
        *(int*)self = *(int*)_Other;
        *(int*)_Other = (int)handle;
        refCount = (std._Ref_count_base*)*(int*)((nint)self + 4);
        *(int*)((nint)self + 4) = *(int*)((nint)_Other + 4);
        *(int*)((nint)_Other + 4) = (int)refCount;
    }
    /// <summary>
    /// Ownership of the error pointer moves to self. The source is cleared so that only one holder
    /// keeps it, and the value is held in a local before the clear.
    /// </summary>
    internal static unsafe std.agv* ConstructInPlace(std.agv* self, std.up tag, std.mk* source) {
        QuaveLio.IGalretiaError* error = (QuaveLio.IGalretiaError*)*(int*)source;
        *(int*)source = 0;
        *(int*)self = (int)error;
        return self;
    }
    /// <summary>
    /// These copy constructors write nothing, so the target keeps whatever bytes it already held.
    /// </summary>
    internal static unsafe void CopyConstruct(std.akr* self, std.akf* _Source) { }
    internal static unsafe void CopyConstruct(std.aks* self, std.aki* _Source) { }
    internal static unsafe void CopyConstruct(std.akt* self, std.alb* _Source) { }
    internal static unsafe void CopyConstruct(std.aku* self, std.ald* _Source) { }
    /// <summary>
    /// Both words zero is the empty state that IsSet and the move routines test for.
    /// </summary>
    internal static unsafe std.zt* ConstructEmpty(std.zt* self) {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }
    /// <summary>
    /// The old pointer is returned and not released. The caller becomes responsible for it.
    /// </summary>
    internal static unsafe QuaveLio.IGalretiaError* Exchange(QuaveLio.IGalretiaError** _Val, QuaveLio.IGalretiaError** _New_val) {
        int old = *(int*)_Val;
        *(int*)_Val = *(int*)_New_val;
        return (QuaveLio.IGalretiaError*)old;
    }
    internal static unsafe void Destroy(std.agv* self) { }
    internal static unsafe void Swap(std.aaa* self, std.aaa* _Right) {
        std._Ref_count_base* refCount;
        MeldeTo.IGacsClientHandle* handle = (MeldeTo.IGacsClientHandle*)*(int*)self;
        *(int*)self = *(int*)_Right;
        *(int*)_Right = (int)handle;
        refCount = (std._Ref_count_base*)*(int*)((nint)self + 4);
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)((nint)_Right + 4) = (int)refCount;
    }
    /// <summary>
    /// The target is zeroed, both words are copied, and then the source is zeroed. Afterwards only
    /// the target holds the object and its count.
    /// </summary>
    internal static unsafe void ConstructAt(std.ada* _Obj, std.up* tag, std.tt* source) {
        *(int*)_Obj = 0;
        *(int*)((nint)_Obj + 4) = 0;
        *(int*)_Obj = *(int*)source;
        *(int*)((nint)_Obj + 4) = *(int*)((nint)source + 4);
        *(int*)source = 0;
        *(int*)((nint)source + 4) = 0;
    }
    /// <summary>
    /// This moves a single error pointer and leaves the source null.
    /// </summary>
    internal static unsafe void ConstructAt(std.ada* _Obj, std.uq* tag, std.mk* source) {
        QuaveLio.IGalretiaError* error;
        error = (QuaveLio.IGalretiaError*)*(int*)source;
        *(int*)source = 0;
        *(int*)_Obj = (int)error;
    }
    internal static unsafe void ConstructAt(std.acq* _Obj, std.up* tag, std.acp* source) {
        kxf((std.acp*)_Obj, source);
    }
    internal static unsafe void ConstructAt(std.acq* _Obj, std.uq* tag, std.mk* source) {
        QuaveLio.IGalretiaError* error;
        error = (QuaveLio.IGalretiaError*)*(int*)source;
        *(int*)source = 0;
        *(int*)_Obj = (int)error;
    }
    /// <summary>
    /// This swaps the two raw pointers only. No reference counts are involved.
    /// </summary>
    internal static unsafe void Swap(MeldeTo.IGacsClientHandle** _Left, MeldeTo.IGacsClientHandle** _Right) {
        MeldeTo.IGacsClientHandle* handle = *_Left;
        *_Left = *_Right;
        *_Right = handle;
    }
    /// <summary>
    /// The active alternative index is stored as one signed byte at offset 8, so it must fit in
    /// -128..127. For example, 200 would be stored as -56.
    /// </summary>
    internal static unsafe void SetIndex(std.adc* self, uint _Idx) {
        *(sbyte*)((nint)self + 8) = (sbyte)_Idx;
    }
    /// <summary>
    /// In this type the index byte sits at offset 16, after a larger stored alternative.
    /// </summary>
    internal static unsafe void SetIndex(std.acs* self, uint _Idx) {
        *(sbyte*)((nint)self + 16) = (sbyte)_Idx;
    }
    /// <summary>
    /// This has the same move steps as the ConstructAt overload for std.ada, but it returns self so
    /// calls can be chained.
    /// </summary>
    internal static unsafe std.ada* ConstructInPlace(std.ada* self, std.up tag, std.tt* source) {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)self = *(int*)source;
        *(int*)((nint)self + 4) = *(int*)((nint)source + 4);
        *(int*)source = 0;
        *(int*)((nint)source + 4) = 0;
        return self;
    }
    internal static unsafe std.ada* ConstructInPlace(std.ada* self, std.uq tag, std.mk* source) {
        QuaveLio.IGalretiaError* error = (QuaveLio.IGalretiaError*)*(int*)source;
        *(int*)source = 0;
        *(int*)self = (int)error;
        return self;
    }
    internal static unsafe std.acq* ConstructInPlace(std.acq* self, std.up tag, std.acp* source) {
        kxf((std.acp*)self, source);
        return self;
    }
    /// <summary>
    /// This is a two-word move. The source is left as the all-zero empty pair, which its destroy
    /// must accept.
    /// </summary>
    internal static unsafe std.aij* MoveConstruct(std.aij* self, std.aij* other) {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)self = *(int*)other;
        *(int*)((nint)self + 4) = *(int*)((nint)other + 4);
        *(int*)other = 0;
        *(int*)((nint)other + 4) = 0;
        return self;
    }
    internal static unsafe std.ail* MoveConstruct(std.ail* self, std.ail* other) {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)self = *(int*)other;
        *(int*)((nint)self + 4) = *(int*)((nint)other + 4);
        *(int*)other = 0;
        *(int*)((nint)other + 4) = 0;
        return self;
    }
    internal static unsafe std.aik* MoveConstruct(std.aik* self, std.aik* other) {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)self = *(int*)other;
        *(int*)((nint)self + 4) = *(int*)((nint)other + 4);
        *(int*)other = 0;
        *(int*)((nint)other + 4) = 0;
        return self;
    }
    internal static unsafe std.acq* ConstructInPlace(std.acq* self, std.uq tag, std.mk* source) {
        QuaveLio.IGalretiaError* error = (QuaveLio.IGalretiaError*)*(int*)source;
        *(int*)source = 0;
        *(int*)self = (int)error;
        return self;
    }
    internal static unsafe std.ada* AddressOf(std.ada* _Val) => _Val;
    internal static unsafe std.tt* Forward(std.tt* _Arg) => _Arg;
    internal static unsafe std.acq* AddressOf(std.acq* _Val) => _Val;
    internal static unsafe std.acp* Move(std.acp* _Arg) => _Arg;
    internal static unsafe MeldeTo.IGacsClientHandle** Forward(MeldeTo.IGacsClientHandle** _Arg) => _Arg;
    /// <summary>
    /// This is placement form: no memory is allocated, and the object is built at _Where.
    /// </summary>
    internal static unsafe void* @new(uint size, void* _Where, ak.__clr_placement_new_t tag) => _Where;
    /// <summary>
    /// Values outside the named members, such as (GacsChannel)5, throw ArgumentException instead of
    /// mapping to a default.
    /// </summary>
    internal static MeldeTo.CLI.GacsChannelCLI ToChannelCLI(MeldeTo.GacsChannel nativeType) => nativeType switch {
        MeldeTo.GacsChannel.Production => MeldeTo.CLI.GacsChannelCLI.Production,
        MeldeTo.GacsChannel.Test => MeldeTo.CLI.GacsChannelCLI.Test,
        _ => throw new System.ArgumentException("Unknown native channel type"),
    };
    internal static MeldeTo.CLI.GacsEnvironmentCLI ToEnvironmentCLI(MeldeTo.GacsEnvironment nativeType) => nativeType switch {
        MeldeTo.GacsEnvironment.CommercialProduction => MeldeTo.CLI.GacsEnvironmentCLI.CommercialProduction,
        MeldeTo.GacsEnvironment.CommercialStaging => MeldeTo.CLI.GacsEnvironmentCLI.CommercialStaging,
        MeldeTo.GacsEnvironment.USGovProduction => MeldeTo.CLI.GacsEnvironmentCLI.USGovProduction,
        MeldeTo.GacsEnvironment.USGovStaging => MeldeTo.CLI.GacsEnvironmentCLI.USGovStaging,
        _ => throw new System.ArgumentException("Unknown native environment type"),
    };
    /// <summary>
    /// The destructor body always runs. Bit 0 of flags also frees the 8 bytes of self, and the
    /// returned pointer must not be used after that.
    /// </summary>
    internal static unsafe void* DeletingDestructor(std.aaw* self, uint flags) {
        fpe((std.ahd*)self);
        if ((flags & 1u) != 0u) {
            delete((void*)self, 8u);
        }
        return (void*)self;
    }
    internal static unsafe std.amp* Forward(std.amp* _Arg) => _Arg;
    internal static unsafe std.amq* Forward(std.amq* _Arg) => _Arg;
    internal static unsafe MeldeTo.IGacsConfiguration* Get(std.aaw* self) => (MeldeTo.IGacsConfiguration*)*(int*)self;
    internal static unsafe std.aaw* Forward(std.aaw* _Arg) => _Arg;
    /// <summary>
    /// After the move, _Right is the empty pair, so its later destruction releases nothing.
    /// </summary>
    internal static unsafe std.aay* MoveConstruct(std.aay* self, std.aay* _Right) {
        *(int*)((nint)self + 4) = 0;
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        return self;
    }
    internal static unsafe std.aax* MoveConstruct(std.aax* self, std.aax* _Right) {
        *(int*)((nint)self + 4) = 0;
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        return self;
    }
    /// <summary>
    /// The bool is marshalled as one byte. A handle counts as set when its object pointer is
    /// non-zero, whatever the count word holds.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsSet(std.aaw* self) => *(int*)self != 0;
    internal static unsafe std.aaw* MoveConstruct(std.aaw* self, std.aaw* _Right) {
        *(int*)((nint)self + 4) = 0;
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        return self;
    }
    internal static unsafe MeldeTo.IGacsUser* Get(std.amr* self) => (MeldeTo.IGacsUser*)*(int*)self;
    internal static unsafe MeldeTo.IGacsStore* Get(std.ams* self) => (MeldeTo.IGacsStore*)*(int*)self;
    internal static unsafe std.amp* ConstructFromPointer(std.amp* self, MeldeTo.GacsConfiguration* _Ptr) {
        *(int*)self = (int)_Ptr;
        return self;
    }
    internal static unsafe std.amn* Forward(std.amn* _Arg) => _Arg;
    internal static unsafe MeldeTo.GacsEnvironment* Forward(MeldeTo.GacsEnvironment* _Arg) => _Arg;
    /// <summary>
    /// Both words are overwritten without releasing earlier values, so self must be empty before
    /// this call.
    /// </summary>
    internal static unsafe void SetPointers(std.aaw* self, MeldeTo.GacsConfiguration* _Px, std._Ref_count_base* _Rx) {
        *(int*)self = (int)_Px;
        *(int*)((nint)self + 4) = (int)_Rx;
    }
    internal static unsafe std.amo* Forward(std.amo* _Arg) => _Arg;
    internal static unsafe void SetPointers(std.aaw* self, MeldeTo.IGacsConfiguration* _Px, std._Ref_count_base* _Rx) {
        *(int*)self = (int)_Px;
        *(int*)((nint)self + 4) = (int)_Rx;
    }
    internal static unsafe std.aay* Forward(std.aay* _Arg) => _Arg;
    internal static unsafe void MoveFrom(std.ahb* self, std.ahb* _Right) {
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }
    internal static unsafe std.aax* Forward(std.aax* _Arg) => _Arg;
    internal static unsafe void MoveFrom(std.ahc* self, std.ahc* _Right) {
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }
    internal static unsafe void MoveFrom(std.ahd* self, std.ahd* _Right) {
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }
    internal static unsafe std.amn* GetDeleter(std.amx* self) => (std.amn*)self;
    /// <summary>
    /// This hands out the pointer and clears the slot. The caller now owns the configuration, and a
    /// later destroy of self sees null.
    /// </summary>
    internal static unsafe MeldeTo.GacsConfiguration* Release(std.amp* self) {
        int pointer = *(int*)self;
        *(int*)self = 0;
        return (MeldeTo.GacsConfiguration*)pointer;
    }
    internal static unsafe MeldeTo.GacsConfiguration* Get(std.amp* self) => (MeldeTo.GacsConfiguration*)*(int*)self;
    internal static unsafe std.amn* GetDeleter(std.amp* self) => (std.amn*)self;
    internal static unsafe std.amo* GetDeleter(std.amu* self) => (std.amo*)self;
    internal static unsafe MeldeTo.IGacsConfiguration* Release(std.amq* self) {
        int pointer = *(int*)self;
        *(int*)self = 0;
        return (MeldeTo.IGacsConfiguration*)pointer;
    }
    internal static unsafe MeldeTo.IGacsConfiguration* Get(std.amq* self) => (MeldeTo.IGacsConfiguration*)*(int*)self;
    internal static unsafe std.amo* GetDeleter(std.amq* self) => (std.amo*)self;
    internal static unsafe void Destroy(std.amv* self) { }
    internal static unsafe void Destroy(std.amw* self) { }
    /// <summary>
    /// Only the pointer is stored. The tag and deleter arguments occupy no bytes in the pair.
    /// </summary>
    internal static unsafe std.amx* ConstructPair(std.amx* self, std._Zero_then_variadic_args_t tag, MeldeTo.GacsConfiguration** value) {
        *(int*)self = *(int*)value;
        return self;
    }
    internal static unsafe std.amo* AddressOf(std.amo* _Val) => _Val;
    internal static unsafe std.amo* Move(std.amo* _Arg) => _Arg;
    internal static unsafe std.amu* ConstructPair(std.amu* self, std._One_then_variadic_args_t tag, std.amo* _Val1, MeldeTo.IGacsConfiguration** value) {
        *(int*)self = *(int*)value;
        return self;
    }
    internal static unsafe std.amn* AddressOf(std.amn* _Val) => _Val;
    internal static unsafe std.amn* Move(std.amn* _Arg) => _Arg;
    internal static unsafe std.amx* ConstructPair(std.amx* self, std._One_then_variadic_args_t tag, std.amn* _Val1, MeldeTo.GacsConfiguration** value) {
        *(int*)self = *(int*)value;
        return self;
    }
    /// <summary>
    /// This returns the previous pointer without freeing it. The caller decides its fate.
    /// </summary>
    internal static unsafe MeldeTo.GacsConfiguration* Exchange(MeldeTo.GacsConfiguration** _Val, void** _New_val) {
        int old = *(int*)_Val;
        *(int*)_Val = *(int*)_New_val;
        return (MeldeTo.GacsConfiguration*)old;
    }
    internal static unsafe MeldeTo.IGacsConfiguration* Exchange(MeldeTo.IGacsConfiguration** _Val, void** _New_val) {
        int old = *(int*)_Val;
        *(int*)_Val = *(int*)_New_val;
        return (MeldeTo.IGacsConfiguration*)old;
    }
    internal static unsafe std.amn* GetFirst(std.amx* self) => (std.amn*)self;
    internal static unsafe std.amo* GetFirst(std.amu* self) => (std.amo*)self;
    internal static unsafe MeldeTo.GacsConfiguration** Forward(MeldeTo.GacsConfiguration** _Arg) => _Arg;
    internal static unsafe MeldeTo.IGacsConfiguration** Forward(MeldeTo.IGacsConfiguration** _Arg) => _Arg;
    internal static unsafe void* @new(uint size, void* _Where, bi.__clr_placement_new_t tag) => _Where;
    internal static unsafe void* @new(uint size, void* _Where, an.__clr_placement_new_t tag) => _Where;
    internal static unsafe std._Nontrivial_dummy_type* ConstructDummy(std._Nontrivial_dummy_type* self) => self;
    internal static MeldeTo.CLI.GacsPlatformCLI ToPlatformCLI(MeldeTo.GacsPlatform nativeType) => nativeType switch {
        MeldeTo.GacsPlatform.Windows => MeldeTo.CLI.GacsPlatformCLI.Windows,
        MeldeTo.GacsPlatform.MacOS => MeldeTo.CLI.GacsPlatformCLI.MacOS,
        MeldeTo.GacsPlatform.Linux => MeldeTo.CLI.GacsPlatformCLI.Linux,
        MeldeTo.GacsPlatform.iOS => MeldeTo.CLI.GacsPlatformCLI.iOS,
        MeldeTo.GacsPlatform.Android => MeldeTo.CLI.GacsPlatformCLI.Android,
        MeldeTo.GacsPlatform.ChromeOS => MeldeTo.CLI.GacsPlatformCLI.ChromeOS,
        _ => throw new System.ArgumentException("Unknown native platform type"),
    };
    /// <summary>
    /// This is the inverse of ToPlatformCLI, so a round trip returns the same value for every named
    /// member.
    /// </summary>
    internal static MeldeTo.GacsPlatform ToNativePlatform(MeldeTo.CLI.GacsPlatformCLI managedType) => managedType switch {
        MeldeTo.CLI.GacsPlatformCLI.Windows => MeldeTo.GacsPlatform.Windows,
        MeldeTo.CLI.GacsPlatformCLI.MacOS => MeldeTo.GacsPlatform.MacOS,
        MeldeTo.CLI.GacsPlatformCLI.Linux => MeldeTo.GacsPlatform.Linux,
        MeldeTo.CLI.GacsPlatformCLI.iOS => MeldeTo.GacsPlatform.iOS,
        MeldeTo.CLI.GacsPlatformCLI.Android => MeldeTo.GacsPlatform.Android,
        MeldeTo.CLI.GacsPlatformCLI.ChromeOS => MeldeTo.GacsPlatform.ChromeOS,
        _ => throw new System.ArgumentException("Unknown managed platform type"),
    };
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CheckDevice(MeldeTo.GacsDevice* self) {
        return gqq(self);
    }
    /// <summary>
    /// The platform is read as a 32-bit value at byte offset 52 of GacsDevice. That offset must
    /// match the native layout.
    /// </summary>
    internal static unsafe MeldeTo.GacsPlatform GetPlatform(MeldeTo.GacsDevice* self) => (MeldeTo.GacsPlatform)(*(int*)((nint)self + 52));
    /// <summary>
    /// The byte at offset 12 is the has-value flag. elg is called only when it is set, so an empty
    /// optional is never touched.
    /// </summary>
    internal static unsafe void Destroy(std.ann* self) {
        if (*(byte*)((nint)self + 12) != 0) {
            elg((std.tu*)self);
        }
    }
    internal static unsafe void Destroy(MeldeTo.IGacsDevice* self) { }
    /// <summary>
    /// These copy overloads delegate to the same routine through the shared layout of std.ant.
    /// </summary>
    internal static unsafe std.ann* CopyConstruct(std.ann* self, std.ann* other) {
        kxr((std.ant*)self, (std.ant*)other);
        return self;
    }
    internal static unsafe std.anp* CopyConstruct(std.anp* self, std.anp* other) {
        kxr((std.ant*)self, (std.ant*)other);
        return self;
    }
    internal static unsafe std.anq* CopyConstruct(std.anq* self, std.anq* other) {
        kxr((std.ant*)self, (std.ant*)other);
        return self;
    }
    internal static unsafe std.amt* CopyConstruct(std.amt* self, std.amt* other) {
        kxs((std.anu*)self, (std.anu*)other);
        return self;
    }
    internal static unsafe std.anr* CopyConstruct(std.anr* self, std.anr* other) {
        kxs((std.anu*)self, (std.anu*)other);
        return self;
    }
    internal static unsafe std.ans* CopyConstruct(std.ans* self, std.ans* other) {
        kxs((std.anu*)self, (std.anu*)other);
        return self;
    }
    /// <summary>
    /// The moves for these three optional types go through one routine by reinterpreting them as
    /// std.anu.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.amt* MoveConstruct(std.amt* self, std.amt* other) {
        gre((std.anu*)self, (std.anu*)other);
        return self;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.anr* MoveConstruct(std.anr* self, std.anr* other) {
        gre((std.anu*)self, (std.anu*)other);
        return self;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.ans* MoveConstruct(std.ans* self, std.ans* other) {
        gre((std.anu*)self, (std.anu*)other);
        return self;
    }
    internal static unsafe void Destroy(std.anp* self) {
        if (*(byte*)((nint)self + 12) != 0) {
            elg((std.tu*)self);
        }
    }
    internal static unsafe void Destroy(std.anq* self) {
        if (*(byte*)((nint)self + 12) != 0) {
            elg((std.tu*)self);
        }
    }
    internal static unsafe void Destroy(std.ant* self) {
        if (*(byte*)((nint)self + 12) != 0) {
            elg((std.tu*)self);
        }
    }
    internal static unsafe void Destroy(std.anv* self) {
        if (*(byte*)((nint)self + 12) != 0) {
            elg((std.tu*)self);
        }
    }
    internal static unsafe void Destroy(std.anx* self) {
        if (*(byte*)((nint)self + 12) != 0) {
            elg((std.tu*)self);
        }
    }
    internal static unsafe void* DeletingDestructor(std.zd* self, uint flags) {
        eud((std.ze*)self);
        if ((flags & 1u) != 0u) {
            delete((void*)self, 8u);
        }
        return (void*)self;
    }
    internal static unsafe std.ann* Forward(std.ann* _Arg) => _Arg;
    internal static unsafe std.amt* Forward(std.amt* _Arg) => _Arg;
    /// <summary>
    /// Two empty values compare equal, and one empty and one present compare unequal. Only when
    /// both are present are the contents compared by ewg.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreEqual(std.amt* _Left, std.amt* _Right) {
        bool rightHasValue;
        bool leftHasValue = (*(byte*)((nint)_Left + 24) != 0);
        rightHasValue = (*(byte*)((nint)_Right + 24) != 0);
        if (leftHasValue && rightHasValue) {
            return ewg((std.fn*)_Left, (std.fn*)_Right);
        }
        return leftHasValue == rightHasValue;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasValue(std.amt* self) => *(byte*)((nint)self + 24) != 0;
    /// <summary>
    /// This takes the device pointer from the unique holder and clears it there, so ownership is
    /// not duplicated.
    /// </summary>
    internal static unsafe std.ano* ConstructFromUnique(std.ano* self, std.aoa* _Right) {
        MeldeTo.GacsDevice* device = (MeldeTo.GacsDevice*)*(int*)_Right;
        *(int*)_Right = 0;
        *(int*)self = (int)device;
        return self;
    }
    internal static unsafe std.ann* Assign(std.ann* self, std.tu* _Right) {
        AssignValue((std.anx*)self, _Right);
        return self;
    }
    internal static unsafe std.amt* Assign(std.amt* self, std.fn* _Right) {
        AssignValue((std.anz*)self, _Right);
        return self;
    }
    /// <summary>
    /// The object pointer is read from offset 0. The count word at offset 4 is not consulted.
    /// </summary>
    internal static unsafe MeldeTo.IGacsDevice* Get(std.zd* self) => (MeldeTo.IGacsDevice*)*(int*)self;
    internal static unsafe std.ano* Forward(std.ano* _Arg) => _Arg;
    internal static unsafe std.zd* Forward(std.zd* _Arg) => _Arg;
    /// <summary>
    /// This type has no has-value flag. Its cleanup is delegated after a cast to std.aog.
    /// </summary>
    internal static unsafe void Destroy(std.aob* self) {
        gtz((std.aog*)self);
    }
    internal static unsafe void Destroy(std.aoe* self) {
        if (*(byte*)((nint)self + 12) != 0) {
            elg((std.tu*)self);
        }
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsSet(std.zd* self) => *(int*)self != 0;
    internal static unsafe std.zd* MoveConstruct(std.zd* self, std.zd* _Right) {
        *(int*)((nint)self + 4) = 0;
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        return self;
    }
    /// <summary>
    /// The flag at offset 24 is checked before the payload address is returned. When it is clear,
    /// dzd is called first.
    /// </summary>
    internal static unsafe std.fn* Value(std.amt* self) {
        if ((*(byte*)((nint)self + 24)) == 0) {
            dzd();
        }
        return (std.fn*)self;
    }
    /// <summary>
    /// Only the flag byte is cleared. The 24 payload bytes stay as they were, so every reader must
    /// check the flag first.
    /// </summary>
    internal static unsafe std.amt* ConstructEmpty(std.amt* self) {
        *(byte*)((nint)self + 24) = 0;
        return self;
    }
    internal static unsafe std.anr* ConstructEmpty(std.anr* self) {
        *(byte*)((nint)self + 24) = 0;
        return self;
    }
    internal static unsafe std.ans* ConstructEmpty(std.ans* self) {
        *(byte*)((nint)self + 24) = 0;
        return self;
    }
    internal static unsafe std.anu* ConstructEmpty(std.anu* self) {
        *(byte*)((nint)self + 24) = 0;
        return self;
    }
    internal static unsafe std.anw* ConstructEmpty(std.anw* self) {
        *(byte*)((nint)self + 24) = 0;
        return self;
    }
    internal static unsafe std.anz* ConstructEmpty(std.anz* self) {
        *(byte*)((nint)self + 24) = 0;
        return self;
    }
    /// <summary>
    /// This has the same rule as the other Value: the flag at offset 12 is checked, and dzd is
    /// called when it is clear.
    /// </summary>
    internal static unsafe std.tu* Value(std.ann* self) {
        if ((*(byte*)((nint)self + 12)) == 0) {
            dzd();
        }
        return (std.tu*)self;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasValue(std.ann* self) => *(byte*)((nint)self + 12) != 0;
    internal static unsafe std.ann* ConstructEmpty(std.ann* self) {
        *(byte*)((nint)self + 12) = 0;
        return self;
    }
    internal static unsafe std.anp* ConstructEmpty(std.anp* self) {
        *(byte*)((nint)self + 12) = 0;
        return self;
    }
    internal static unsafe std.anq* ConstructEmpty(std.anq* self) {
        *(byte*)((nint)self + 12) = 0;
        return self;
    }
    internal static unsafe std.ant* ConstructEmpty(std.ant* self) {
        *(byte*)((nint)self + 12) = 0;
        return self;
    }
    internal static unsafe std.anv* ConstructEmpty(std.anv* self) {
        *(byte*)((nint)self + 12) = 0;
        return self;
    }
    internal static unsafe std.anx* ConstructEmpty(std.anx* self) {
        *(byte*)((nint)self + 12) = 0;
        return self;
    }
    /// <summary>
    /// For these two-word types, empty means both words are zero, not a flag.
    /// </summary>
    internal static unsafe std.aob* ConstructEmpty(std.aob* self) {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }
    internal static unsafe std.aog* ConstructEmpty(std.aog* self) {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }
    /// <summary>
    /// Bit 0 of flags frees the 12 bytes of self after elg runs.
    /// </summary>
    internal static unsafe void* DeletingDestructor(std.tu* self, uint flags) {
        elg(self);
        if ((flags & 1u) != 0u) {
            delete((void*)self, 12u);
        }
        return (void*)self;
    }
    /// <summary>
    /// This copies only when _Right holds a value, and it never destroys anything in self. Self
    /// must therefore be empty, or its old value is overwritten without cleanup.
    /// </summary>
    internal static unsafe void CopyFromOptional(std.anx* self, std.anx* _Right) {
        if (((*(byte*)((nint)_Right + 12)) != 0)) {
            ksy((std.tu*)self, (std.tu*)_Right);
            *(byte*)((nint)self + 12) = 1;
        }
    }
    internal static unsafe void CopyFromOptional(std.anz* self, std.anz* _Right) {
        if (((*(byte*)((nint)_Right + 24)) != 0)) {
            kqy((std.fn*)self, (std.fn*)_Right);
            *(byte*)((nint)self + 24) = 1;
        }
    }
    /// <summary>
    /// This moves only when _Right holds a value. _Right's flag is left set, so the source still
    /// counts as holding a value afterwards.
    /// </summary>
    internal static unsafe void MoveFromOptional(std.anx* self, std.anx* _Right) {
        if (((*(byte*)((nint)_Right + 12)) != 0)) {
            gvo((std.tu*)self, (std.tu*)_Right);
            *(byte*)((nint)self + 12) = 1;
        }
    }
    internal static unsafe void MoveFromOptional(std.anz* self, std.anz* _Right) {
        if (((*(byte*)((nint)_Right + 24)) != 0)) {
            ddv((std.fn*)self, (std.fn*)_Right);
            *(byte*)((nint)self + 24) = 1;
        }
    }
    internal static unsafe MeldeTo.GacsPlatform* Forward(MeldeTo.GacsPlatform* _Arg) => _Arg;
    internal static unsafe std.ann* Move(std.ann* _Arg) => _Arg;
    internal static unsafe std.amt* Move(std.amt* _Arg) => _Arg;
    internal static unsafe std.aoa* ConstructFromPointer(std.aoa* self, MeldeTo.GacsDevice* _Ptr) {
        *(int*)self = (int)_Ptr;
        return self;
    }
    internal static unsafe std.aoh* Forward(std.aoh* _Arg) => _Arg;
    internal static unsafe std.aoi* ConstructPair(std.aoi* self, std._One_then_variadic_args_t tag, std.aoh* _Val1, MeldeTo.GacsDevice** value) {
        *(int*)self = *(int*)value;
        return self;
    }
    internal static unsafe std.tu* Forward(std.tu* _Arg) => _Arg;
    /// <summary>
    /// An engaged target is assigned over in place. An empty one is constructed first and flagged
    /// afterwards, so a failed construction leaves the flag clear.
    /// </summary>
    internal static unsafe void AssignValue(std.anx* self, std.tu* _Right) {
        if ((*(byte*)((nint)self + 12)) != 0) {
            gvl((std.tu*)self, _Right);
        }
        else {
            ksy((std.tu*)self, _Right);
            *(byte*)((nint)self + 12) = 1;
        }
    }
    /// <summary>
    /// Self-assignment is skipped, so deh and dei never receive the same object as both target and
    /// source.
    /// </summary>
    internal static unsafe void AssignValue(std.anz* self, std.fn* _Right) {
        if ((*(byte*)((nint)self + 24)) != 0) {
            if ((nint)self != (nint)_Right) {
                deh((std.fn*)self);
                dei((std.fn*)self, _Right);
            }
        }
        else {
            kqy((std.fn*)self, _Right);
            *(byte*)((nint)self + 24) = 1;
        }
    }
    internal static unsafe MeldeTo.GacsPlatform* Move(MeldeTo.GacsPlatform* _Arg) => _Arg;
    internal static unsafe std.ann* PassThrough(std.ann* _Arg) => _Arg;
    internal static unsafe std.amt* PassThrough(std.amt* _Arg) => _Arg;
    internal static unsafe MeldeTo.GacsDevice* AddressOf(MeldeTo.GacsDevice* _Val) => _Val;
    internal static unsafe void SetPointers(std.aob* self, MeldeTo.GacsDevice* _Px, std._Ref_count_base* _Rx) {
        *(int*)self = (int)_Px;
        *(int*)((nint)self + 4) = (int)_Rx;
    }
    internal static unsafe std.anm* Forward(std.anm* _Arg) => _Arg;
    /// <summary>
    /// This overwrites both words without releasing earlier ones. It is meant for an empty target.
    /// </summary>
    internal static unsafe void SetPointers(std.zd* self, MeldeTo.IGacsDevice* _Px, std._Ref_count_base* _Rx) {
        *(int*)self = (int)_Px;
        *(int*)((nint)self + 4) = (int)_Rx;
    }
    internal static unsafe void MoveFrom(std.ze* self, std.ze* _Right) {
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }
    internal static unsafe std.aob* MoveConstruct(std.aob* self, std.aob* _Right) {
        *(int*)((nint)self + 4) = 0;
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        return self;
    }
    internal static unsafe std.aoh* GetDeleter(std.aom* self) => (std.aoh*)self;
    /// <summary>
    /// The pointer is returned, and the holder is cleared so a later destroy frees nothing.
    /// </summary>
    internal static unsafe MeldeTo.GacsDevice* Release(std.aoa* self) {
        int pointer = *(int*)self;
        *(int*)self = 0;
        return (MeldeTo.GacsDevice*)pointer;
    }
}
