internal partial class Module1
{
    /// <summary>
    /// Registers pee through _atexit_m to run at exit. The other RegisterExitCleanup methods below
    /// have the same shape, and each registers its own routine.
    /// </summary>
    internal unsafe static void RegisterExitCleanupA()
    {
        _atexit_m((delegate*<void>)(&pee));
    }

    /// <summary>
    /// Forwards to jqh and does nothing of its own. Every RunExitCleanup method in this class does
    /// the same.
    /// </summary>
    internal unsafe static void RunExitCleanupA()
    {
        jqh();
    }

    /// <summary>
    /// Asks IsWindowsVersionOrGreater for major 10, minor 0, service pack 0, so the test passes
    /// from version 10.0 upward. The U1 attribute marshals the bool as a single byte to native
    /// callers.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsWindows10OrGreater() => IsWindowsVersionOrGreater(10, 0, 0);

    /// <summary>
    /// Placement form: allocates nothing and returns _Where unchanged, so the object is built in
    /// memory the caller already holds. _Size and the tag only select this overload.
    /// </summary>
    internal unsafe static void* PlacementNew(uint _Size, void* _Where, aq.__clr_placement_new_t _Tag)
    {
        return _Where;
    }

    /// <summary>
    /// The matching placement delete does nothing, because the placement form took no memory to
    /// give back.
    /// </summary>
    internal unsafe static void delete(void* _Ptr, void* _Where, aq.__clr_placement_new_t _Tag)
    {
    }

    internal unsafe static void RegisterExitCleanupB2()
    {
        _atexit_m((delegate*<void>)(&pho));
    }

    internal unsafe static void RunExitCleanupB2()
    {
        jqh();
    }

    /// <summary>
    /// The first word of self is the string pointer itself. SetStringPointer writes that same word.
    /// </summary>
    internal unsafe static char* GetStringPointer(StringPointer* self) => *(char**)self;

    /// <summary>
    /// Does nothing. The stored pointer is not freed here, so whoever supplied it stays responsible
    /// for it.
    /// </summary>
    internal unsafe static void ReleaseStringPointer(StringPointer* self)
    {
    }

    /// <summary>
    /// Overwrites the stored pointer without freeing the old one, and returns self so calls can
    /// chain.
    /// </summary>
    internal unsafe static StringPointer* SetStringPointer(StringPointer* self, char* psz)
    {
        *(char**)self = psz;
        return self;
    }

    internal unsafe static void* PlacementNew(uint _Size, void* _Where, bj.__clr_placement_new_t _Tag)
    {
        return _Where;
    }

    internal unsafe static void delete(void* _Ptr, void* _Where, bj.__clr_placement_new_t _Tag)
    {
    }

    internal unsafe static void RegisterExitCleanupC2()
    {
        _atexit_m((delegate*<void>)(&pla));
    }

    internal unsafe static void RunExitCleanupC2()
    {
        jqh();
    }

    /// <summary>
    /// True when the byte at offset 49 of the helper is nonzero; any nonzero value counts as set.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IsHelperFlagSet(ObrotroUtility.GALRIZOHelper* self) => *(byte*)((nint)self + 49) != 0;

    /// <summary>
    /// Returns the address of offset 42 inside the buffer, not a pointer read from there, so the
    /// result is usable only while _Array itself is.
    /// </summary>
    internal unsafe static char* GetWideBufferData(WideBuffer2* _Array) => (char*)((nint)_Array + 42);

    internal unsafe static void ReleaseCharRange(char** _First, char** _Last)
    {
    }

    /// <summary>
    /// The iterator is just a stored char pointer, so one dereference yields the current position.
    /// </summary>
    internal unsafe static char* GetCharIteratorValue(char** _It) => *(char**)_It;

    internal unsafe static void* PlacementNew(uint _Size, void* _Where, k.__clr_placement_new_t _Tag)
    {
        return _Where;
    }

    internal unsafe static void RegisterExitCleanupD2()
    {
        _atexit_m((delegate*<void>)(&por));
    }

    internal unsafe static void RunExitCleanupD2()
    {
        jqh();
    }

    internal unsafe static void* PlacementNew(uint _Size, void* _Where, ax.__clr_placement_new_t _Tag)
    {
        return _Where;
    }

    internal unsafe static void delete(void* _Ptr, void* _Where, ax.__clr_placement_new_t _Tag)
    {
    }

    internal unsafe static void RegisterExitCleanupE2()
    {
        _atexit_m((delegate*<void>)(&psb));
    }

    internal unsafe static void RunExitCleanupE2()
    {
        jqh();
    }

    internal unsafe static int CompareVersions(GalretiaHLib.CVersion* self, GalretiaHLib.CVersion* version)
    {
        int i = 0;
        do
        {
            if (((int*)self)[1 + i] < ((int*)version)[1 + i])
            {
                // -1 - i is negative for every i from 0 to 3, so this branch yields 1 on each
                // pass.
                return -1 - i < 0 ? 1 : 0;
            }

            if (((int*)self)[1 + i] > ((int*)version)[1 + i])
            {
                // Leaving the loop here sends a higher self to the final return of 0.
                break;
            }
        }
        while (++i < 4);

        return 0;
    }

    /// <summary>
    /// Fills a begin/end pair with the two element pointers. GetRangeBegin, GetRangeEnd and
    /// GetRangeCount read the pair back.
    /// </summary>
    internal unsafe static VectorRange* InitVectorRange(VectorRange* self, OldClientsHandler._MSIDetail* _First_arg, OldClientsHandler._MSIDetail* _Last_arg)
    {
        *(OldClientsHandler._MSIDetail**)self = _First_arg;
        ((OldClientsHandler._MSIDetail**)self)[1] = _Last_arg;
        return self;
    }

    /// <summary>
    /// An iterator is a single element pointer, so inequality is plain pointer inequality.
    /// IteratorEquals is its exact complement.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IteratorNotEqual(VectorIterator* self, VectorIterator* _Right) => *(OldClientsHandler._MSIDetail**)self != *(OldClientsHandler._MSIDetail**)_Right;

    /// <summary>
    /// Steps forward one _MSIDetail element, which all of these routines size at 12 bytes.
    /// AdvanceIterator does the same for VectorIterator.
    /// </summary>
    internal unsafe static VectorPointer* AdvancePointer(VectorPointer* self)
    {
        *(OldClientsHandler._MSIDetail**)self = (OldClientsHandler._MSIDetail*)((nint)(*(OldClientsHandler._MSIDetail**)self) + 12);
        return self;
    }

    internal unsafe static OldClientsHandler._MSIDetail* GetPointerTarget(VectorPointer* self) => *(OldClientsHandler._MSIDetail**)self;

    /// <summary>
    /// Copies the storage's second word (its last pointer) into b and returns b. GetStorageBegin
    /// does likewise with the first word.
    /// </summary>
    internal unsafe static VectorPointer* GetStorageEnd(VectorStorage* self, VectorPointer* b)
    {
        *(OldClientsHandler._MSIDetail**)b = ((OldClientsHandler._MSIDetail**)self)[1];
        return b;
    }

    internal unsafe static VectorPointer* GetStorageBegin(VectorStorage* self, VectorPointer* b)
    {
        *(OldClientsHandler._MSIDetail**)b = *(OldClientsHandler._MSIDetail**)self;
        return b;
    }

    /// <summary>
    /// Hands the whole storage object, not the element block, to pvm.
    /// </summary>
    internal unsafe static void DestroyStorage(VectorStorage* self)
    {
        pvm(self);
    }

    /// <summary>
    /// The three words (begin, last, end) are nulled first, so self is an empty storage before pvb
    /// runs. pvb receives the source's element count, which is the byte distance between its second
    /// and first words divided by 12. It also receives the addresses of those two source slots.
    /// Example: source pointers 60 bytes apart give a count of 5.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static VectorStorage* CopyConstructStorage(VectorStorage* self, VectorStorage* _Right)
    {
        *(OldClientsHandler._MSIDetail**)self = null;
        ((OldClientsHandler._MSIDetail**)self)[1] = null;
        ((OldClientsHandler._MSIDetail**)self)[2] = null;
        pvb(self, (uint)((int)((nint)((OldClientsHandler._MSIDetail**)_Right)[1] - (nint)(*(OldClientsHandler._MSIDetail**)_Right)) / 12), (OldClientsHandler._MSIDetail**)_Right, ((OldClientsHandler._MSIDetail**)_Right) + 1);
        return self;
    }

    /// <summary>
    /// The allocator carries no state in this layout, so viewing it returns self. AssignAllocator
    /// and CopyAllocator likewise return self and copy nothing.
    /// </summary>
    internal unsafe static AllocatorBase* GetAllocator(AllocatorBase* self) => self;

    /// <summary>
    /// Records only the element pointer; the container argument is not stored.
    /// </summary>
    internal unsafe static VectorPointer* InitPointer(VectorPointer* self, OldClientsHandler._MSIDetail* _Parg, std._Container_base0* _Pvector)
    {
        *(OldClientsHandler._MSIDetail**)self = _Parg;
        return self;
    }

    internal unsafe static ValueHolder* ForwardValueHolder(ValueHolder* _Val) => _Val;

    /// <summary>
    /// Starts an empty vector with begin, last and end all null, and without reading the allocator
    /// argument. InitVariadicVectorB is identical.
    /// </summary>
    internal unsafe static VariadicVector* InitVariadicVectorA(VariadicVector* self, std._One_then_variadic_args_t _Tag, AllocatorBase* _Val1)
    {
        *(OldClientsHandler._MSIDetail**)self = null;
        ((OldClientsHandler._MSIDetail**)self)[1] = null;
        ((OldClientsHandler._MSIDetail**)self)[2] = null;
        return self;
    }

    internal unsafe static VariadicVector* InitVariadicVectorB(VariadicVector* self, std._One_then_variadic_args_t _Tag, AllocatorBase* _Val1)
    {
        *(OldClientsHandler._MSIDetail**)self = null;
        ((OldClientsHandler._MSIDetail**)self)[1] = null;
        ((OldClientsHandler._MSIDetail**)self)[2] = null;
        return self;
    }

    /// <summary>
    /// The count is the byte distance from begin to end divided by 12. Pointers 36 bytes apart give
    /// 3, and equal pointers give 0.
    /// </summary>
    internal unsafe static uint GetRangeCount(VectorRange* self) => (uint)((int)((nint)((OldClientsHandler._MSIDetail**)self)[1] - (nint)(*(OldClientsHandler._MSIDetail**)self)) / 12);

    internal unsafe static OldClientsHandler._MSIDetail* GetRangeEnd(VectorRange* self) => ((OldClientsHandler._MSIDetail**)self)[1];

    internal unsafe static OldClientsHandler._MSIDetail* GetRangeBegin(VectorRange* self) => *(OldClientsHandler._MSIDetail**)self;

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IteratorEquals(VectorIterator* self, VectorIterator* _Right) => *(OldClientsHandler._MSIDetail**)self == *(OldClientsHandler._MSIDetail**)_Right;

    internal unsafe static VectorIterator* AdvanceIterator(VectorIterator* self)
    {
        *(OldClientsHandler._MSIDetail**)self = (OldClientsHandler._MSIDetail*)((nint)(*(OldClientsHandler._MSIDetail**)self) + 12);
        return self;
    }

    internal unsafe static VectorIterator* InitIterator(VectorIterator* self, OldClientsHandler._MSIDetail* _Parg, std._Container_base0* _Pvector)
    {
        *(OldClientsHandler._MSIDetail**)self = _Parg;
        return self;
    }

    internal unsafe static AllocatorBase* AssignAllocator(AllocatorBase* self, AllocatorBase* _Al) => self;

    /// <summary>
    /// The allocator view is the storage's own address, as in AsAllocatorView and AsAllocator.
    /// </summary>
    internal unsafe static AllocatorBase* StorageAsAllocator(VectorStorage* self) => (AllocatorBase*)self;

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static AllocatorBase* CopyAllocator(AllocatorBase* self, AllocatorBase* _Right) => self;

    internal unsafe static AllocatorBase* ForwardAllocator(AllocatorBase* _Arg) => _Arg;

    /// <summary>
    /// Every Forward method in this class returns its argument unchanged, with no copy and no
    /// check.
    /// </summary>
    internal unsafe static OldClientsHandler._MSIDetail** ForwardPointerRefA(OldClientsHandler._MSIDetail** _Arg) => _Arg;

    internal unsafe static OldClientsHandler._MSIDetail* DereferenceIterator(OldClientsHandler._MSIDetail** _It) => *(OldClientsHandler._MSIDetail**)_It;

    internal unsafe static AllocatorBase* ForwardAllocatorRef(AllocatorBase* _Arg) => _Arg;

    internal unsafe static OldClientsHandler._MSIDetail** ForwardIteratorRef(OldClientsHandler._MSIDetail** _Arg) => _Arg;

    internal unsafe static OldClientsHandler._MSIDetail* DereferenceIteratorRef(OldClientsHandler._MSIDetail** _It) => *(OldClientsHandler._MSIDetail**)_It;

    internal unsafe static AllocatorBase* AsAllocator(VariadicVector* self) => (AllocatorBase*)self;

    /// <summary>
    /// Does nothing; the target iterator keeps its old pointer.
    /// </summary>
    internal unsafe static void NoOpIteratorAssign(VectorIterator* self, VectorIterator* _Right)
    {
    }

    /// <summary>
    /// Nulls the three words so the holder starts out empty.
    /// </summary>
    internal unsafe static ValueHolder* InitValueHolder(ValueHolder* self)
    {
        *(OldClientsHandler._MSIDetail**)self = null;
        ((OldClientsHandler._MSIDetail**)self)[1] = null;
        ((OldClientsHandler._MSIDetail**)self)[2] = null;
        return self;
    }

    /// <summary>
    /// Only a non-null stored pointer is handed to pvm, so an empty holder makes no call.
    /// </summary>
    internal unsafe static void ReleaseBufferHolder(PendingBufferHolder* self)
    {
        if (*(OldClientsHandler._MSIDetail**)self != null)
        {
            pvm(*(OldClientsHandler._MSIDetail**)self);
        }
    }

    internal unsafe static AllocatorBase* AsAllocatorView(VectorStorage* self) => (AllocatorBase*)self;

    /// <summary>
    /// Counts above 357913941 are first sent to pwm. That limit is the largest element count whose
    /// size at 12 bytes per element fits in a 32-bit unsigned value (357913941 × 12 = 4294967292).
    /// AllocateStorage then checks the same limit again.
    /// </summary>
    internal unsafe static void ReserveStorage(VectorStorage* self, uint _Newcapacity)
    {
        if (_Newcapacity > 357913941)
        {
            pwm();
        }

        AllocateStorage(self, _Newcapacity);
    }

    /// <summary>
    /// Frees a block of _Count elements of 12 bytes each. For blocks of 4096 bytes or more, it
    /// reads the word just before _Ptr as the address originally obtained, and it widens the size
    /// by 35 bytes. Smaller blocks go straight to delete with their exact size. The count passed
    /// here must therefore match the count used when allocating, or the wrong path is taken.
    /// </summary>
    internal unsafe static void DeallocateBlock(AllocatorBase* self, OldClientsHandler._MSIDetail* _Ptr, uint _Count)
    {
        uint _Bytes = _Count * 12;
        uint buf_adjust_pointer;
        void* Memory = _Ptr;
        // Example: 400 elements make 4800 bytes and take this branch; 100 elements make 1200 bytes
        // and skip it.
        if (_Bytes >= 4096)
        {
            _Bytes += 35;
            buf_adjust_pointer = *((uint*)_Ptr - 1);
            // The recovered address must lie between 4 and 35 bytes before _Ptr. Any other value
            // leads to _invoke_watson instead of that address being used.
            if ((nuint)((nint)_Ptr - (int)buf_adjust_pointer - 4) <= 31u)
            {
                Memory = (void*)buf_adjust_pointer;
            }
            else
            {
                _invoke_watson(null, null, null, 0, 0);
            }
        }

        delete(Memory, _Bytes);
    }

    internal unsafe static OldClientsHandler._MSIDetail** ForwardPointerRefB(OldClientsHandler._MSIDetail** _Arg) => _Arg;

    internal unsafe static OldClientsHandler._MSIDetail** ForwardPointerRefC(OldClientsHandler._MSIDetail** _Arg) => _Arg;

    internal unsafe static OldClientsHandler._MSIDetail* ForwardPointer(OldClientsHandler._MSIDetail* _Ptr) => _Ptr;

    /// <summary>
    /// Moves the first word up to the second and returns that pointer, so both positions again
    /// point at the same place.
    /// </summary>
    internal unsafe static OldClientsHandler._MSIDetail* AdvanceIteratorPair(IteratorPair* self)
    {
        *(OldClientsHandler._MSIDetail**)self = ((OldClientsHandler._MSIDetail**)self)[1];
        return ((OldClientsHandler._MSIDetail**)self)[1];
    }

    /// <summary>
    /// Both positions start at _Dest and the third word holds the allocator. AdvanceIteratorPair
    /// later brings the first position up to the second.
    /// </summary>
    internal unsafe static IteratorPair* InitIteratorPair(IteratorPair* self, OldClientsHandler._MSIDetail* _Dest, AllocatorBase* _Al_)
    {
        *(OldClientsHandler._MSIDetail**)self = _Dest;
        ((OldClientsHandler._MSIDetail**)self)[1] = _Dest;
        ((AllocatorBase**)self)[2] = _Al_;
        return self;
    }

    internal unsafe static AllocatorBase* AsAllocatorView2(VariadicVector* self) => (AllocatorBase*)self;

    /// <summary>
    /// Reserves room for _Newcapacity 12-byte elements. Begin and last both point at the new block,
    /// and end is begin plus capacity × 12, so the storage starts with no elements but that
    /// capacity. A capacity above 357913941 goes to jhe before any size is computed.
    /// </summary>
    internal unsafe static void AllocateStorage(VectorStorage* self, uint _Newcapacity)
    {
        void* _Ptr_container;
        uint _Bytes;
        OldClientsHandler._MSIDetail** _Last_ptr = ((OldClientsHandler._MSIDetail**)self) + 1;
        OldClientsHandler._MSIDetail** _End_ptr = ((OldClientsHandler._MSIDetail**)self) + 2;
        if (_Newcapacity > 357913941)
        {
            jhe();
        }

        _Bytes = _Newcapacity * 12;
        // A zero capacity yields a null block, so begin, last and end all come out null.
        if (_Bytes == 0)
        {
            _Ptr_container = null;
        }
        else
        {
            // 4096 bytes is the same threshold at which DeallocateBlock looks for the original
            // address before the block. The boundary must stay equal in both places, or frees
            // would take the wrong path.
            if (_Bytes >= 4096)
            {
                _Ptr_container = AllocateAligned(_Bytes);
            }
            else
            {
                _Ptr_container = @new(_Bytes);
            }
        }

        *(void**)self = _Ptr_container;
        *_Last_ptr = (OldClientsHandler._MSIDetail*)_Ptr_container;
        *_End_ptr = (OldClientsHandler._MSIDetail*)((int)_Newcapacity * 12 + (nint)_Ptr_container);
    }

    /// <summary>
    /// The same limit ReserveStorage and AllocateStorage enforce: 357913941 elements of 12 bytes.
    /// </summary>
    internal unsafe static uint GetMaxStorageSize(VectorStorage* self) => 357913941;

    internal unsafe static OldClientsHandler._MSIDetail* ForwardPointerB(OldClientsHandler._MSIDetail* _Arg) => _Arg;

    internal unsafe static OldClientsHandler._MSIDetail* ForwardPointerC(OldClientsHandler._MSIDetail* _Arg) => _Arg;

    /// <summary>
    /// Sized like AllocateCount, except that the count is read through a pointer. The block is
    /// recorded nowhere, so its matching free is DeallocateBlock with that same count.
    /// </summary>
    internal unsafe static OldClientsHandler._MSIDetail* AllocateFromCountRef(AllocatorBase* _Al, uint* _Count)
    {
        uint _Bytes;
        void* _Ptr_container;
        uint _Count_x = *_Count;
        if (_Count_x > 357913941)
        {
            jhe();
        }

        _Bytes = _Count_x * 12;
        if (_Bytes == 0)
        {
            _Ptr_container = null;
        }
        else
        {
            if (_Bytes >= 4096)
            {
                _Ptr_container = AllocateAligned(_Bytes);
            }
            else
            {
                _Ptr_container = @new(_Bytes);
            }
        }

        return (OldClientsHandler._MSIDetail*)_Ptr_container;
    }

    internal unsafe static uint GetMaxAllocCount(AllocatorBase* _Al) => 357913941;

    internal unsafe static OldClientsHandler._MSIDetail* AllocateCount(AllocatorBase* self, uint _Count)
    {
        if (_Count > 357913941)
        {
            jhe();
        }

        uint _Bytes = _Count * 12;
        void* _Ptr_container;
        if (_Bytes == 0)
        {
            _Ptr_container = null;
        }
        else
        {
            if (_Bytes >= 4096)
            {
                _Ptr_container = AllocateAligned(_Bytes);
            }
            else
            {
                _Ptr_container = @new(_Bytes);
            }
        }

        return (OldClientsHandler._MSIDetail*)_Ptr_container;
    }

    internal unsafe static void* PlacementNew(uint _Size, void* _Where, ar.__clr_placement_new_t _Tag)
    {
        return _Where;
    }

    internal unsafe static void delete(void* _Ptr, void* _Where, ar.__clr_placement_new_t _Tag)
    {
    }

    internal unsafe static void RegisterExitCleanupF2()
    {
        _atexit_m((delegate*<void>)(&pyj));
    }

    internal unsafe static void RunExitCleanupF()
    {
        jqh();
    }

    /// <summary>
    /// Does nothing; no counter is changed.
    /// </summary>
    internal unsafe static void ReleaseRefCount(std._Ref_count_base* self)
    {
    }

    /// <summary>
    /// Returns null for any type_info passed in.
    /// </summary>
    internal unsafe static void* GetRefCountTarget(std._Ref_count_base* self, type_info* _Typeid) => null;

    /// <summary>
    /// Sets the ints at offsets 4 and 8 to 1, so both counters of a new block start at one. The
    /// first word is left untouched.
    /// </summary>
    internal unsafe static std._Ref_count_base* InitRefCount(std._Ref_count_base* self)
    {
        *(int*)((nint)self + 4) = 1;
        *(int*)((nint)self + 8) = 1;
        return self;
    }

    /// <summary>
    /// Treats the communication object as a MoveVectorPairD and passes it to qbz, the same call
    /// ReleaseVectorA makes.
    /// </summary>
    internal unsafe static void ReleaseCommunication(UpdateServiceCommunication* self)
    {
        qbz((MoveVectorPairD*)self);
    }

    /// <summary>
    /// Move-assign: self takes both words (the object pointer and the ref-count pointer) from
    /// _Right, and _Right is left holding two nulls. Self's old words are simply overwritten, so
    /// anything it held must be released beforehand. MoveAssignVectorAlt and MoveAssignVectorPair
    /// behave the same way.
    /// </summary>
    internal unsafe static MoveVectorA* MoveAssignVectorA(MoveVectorA* self, MoveVectorB* _Right)
    {
        ((CFileOperation**)self)[1] = null;
        *(CFileOperation**)self = *(CFileOperation**)_Right;
        ((std._Ref_count_base**)self)[1] = ((std._Ref_count_base**)_Right)[1];
        *(CFileOperation**)_Right = null;
        ((std._Ref_count_base**)_Right)[1] = null;
        return self;
    }

    internal unsafe static AgzHandle* GetListNodeValue(ListIterator* _It) => *(AgzHandle**)_It;

    internal unsafe static void ReleaseVectorB(MoveVectorB* self)
    {
        qby((MoveVectorPairC*)self);
    }

    internal unsafe static void ReleaseVectorA(MoveVectorA* self)
    {
        qbz((MoveVectorPairD*)self);
    }

    internal unsafe static MoveVectorA* MoveAssignVectorAlt(MoveVectorA* self, MoveVectorA* _Right)
    {
        ((CFileOperation**)self)[1] = null;
        *(CFileOperation**)self = *(CFileOperation**)_Right;
        ((std._Ref_count_base**)self)[1] = ((std._Ref_count_base**)_Right)[1];
        *(CFileOperation**)_Right = null;
        ((std._Ref_count_base**)_Right)[1] = null;
        return self;
    }

    /// <summary>
    /// Allocates a GCHandle for t, which keeps t reachable for the garbage collector until the
    /// handle is freed. The handle value is stored as the first word of self.
    /// </summary>
    internal unsafe static GcHandleHolder* AllocGcHandle(GcHandleHolder* self, WelmeNex.InstallerInitilizationData t)
    {
        nint ptr = (nint)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(void**)self = ptr.ToPointer();
        return self;
    }

    /// <summary>
    /// The list counts as empty when the pointer at offset 0 equals the pointer at offset 4.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IsFragmentListEmpty(FragmentList* self) => *(sbyte**)self == *(sbyte**)((nint)self + 4);

    internal unsafe static void AppendFragment(FragmentList* self, FragmentEntry* _Val)
    {
        PushFragment(self, _Val);
    }

    /// <summary>
    /// Three null words make a list with no entries and no capacity, so the first PushFragment goes
    /// to qce.
    /// </summary>
    internal unsafe static FragmentList* InitFragmentList(FragmentList* self)
    {
        *(FragmentEntry**)self = null;
        ((FragmentEntry**)self)[1] = null;
        ((FragmentEntry**)self)[2] = null;
        return self;
    }

    /// <summary>
    /// Nulls the object pointer and the ref-count pointer. InitVectorPairC and InitVectorPairD do
    /// the same for their own pairs.
    /// </summary>
    internal unsafe static MoveVectorB* InitVectorPairB(MoveVectorB* self)
    {
        *(CFileOperation**)self = null;
        ((std._Ref_count_base**)self)[1] = null;
        return self;
    }

    internal unsafe static MoveVectorPairC* InitVectorPairC(MoveVectorPairC* self)
    {
        *(BufferHeader**)self = null;
        ((BufferHeader**)self)[1] = null;
        return self;
    }

    internal unsafe static MoveVectorPairD* InitVectorPairD(MoveVectorPairD* self)
    {
        *(ListIterator**)self = null;
        ((ListIterator**)self)[1] = null;
        return self;
    }

    internal unsafe static CFileOperation* ForwardFileOperation(CFileOperation* _Val) => _Val;

    /// <summary>
    /// Stores the object pointer and its ref-count pointer as a pair; no counter is incremented
    /// here.
    /// </summary>
    internal unsafe static void InitFileOperationHolder(MoveVectorB* self, CFileOperation* _Px, std._Ref_count_base* _Rx)
    {
        ((CFileOperation**)self)[0] = _Px;
        ((std._Ref_count_base**)self)[1] = _Rx;
    }

    internal unsafe static MoveVectorB* ForwardVectorPair(MoveVectorB* _Arg) => _Arg;

    /// <summary>
    /// Moves two words from _Right into self and nulls them in _Right. MoveAssignPairB and
    /// MoveAssignPairD do the same for their types.
    /// </summary>
    internal unsafe static void MoveAssignPairC(MoveVectorPairD* self, MoveVectorPairC* _Right)
    {
        *(BufferHeader**)self = *(BufferHeader**)_Right;
        ((BufferHeader**)self)[1] = ((BufferHeader**)_Right)[1];
        *(BufferHeader**)_Right = null;
        ((BufferHeader**)_Right)[1] = null;
    }

    internal unsafe static void ReleaseListRange(ListIterator* _First, ListIterator* _Last)
    {
    }

    internal unsafe static MoveVectorA* ForwardVectorA(MoveVectorA* _Arg) => _Arg;

    internal unsafe static void MoveAssignPairD(MoveVectorPairD* self, MoveVectorPairD* _Right)
    {
        *(ListIterator**)self = *(ListIterator**)_Right;
        ((ListIterator**)self)[1] = ((ListIterator**)_Right)[1];
        *(ListIterator**)_Right = null;
        ((ListIterator**)_Right)[1] = null;
    }

    /// <summary>
    /// When end differs from the capacity end there is room. The entry is then built at end through
    /// MoveFragment, end moves 24 bytes (one FragmentEntry), and the new slot is returned. When the
    /// list is full, the work goes to qce together with the current end.
    /// </summary>
    internal unsafe static FragmentEntry* PushFragment(FragmentList* self, FragmentEntry* b)
    {
        if (*(FragmentEntry**)((nint)self + 4) != ((FragmentEntry**)self)[2])
        {
            MoveFragment(((FragmentEntry**)self)[1], b);
            FragmentEntry* _Result = ((FragmentEntry**)self)[1];
            ((FragmentEntry**)self)[1] = (FragmentEntry*)((nint)((FragmentEntry**)self)[1] + 24);
            return _Result;
        }

        return qce(self, ((FragmentEntry**)self)[1], b);
    }

    /// <summary>
    /// Zero-argument form: three nulls, giving an empty holder without capacity.
    /// </summary>
    internal unsafe static EmptyBufferHolder* InitEmptyBuffer(EmptyBufferHolder* self, std._Zero_then_variadic_args_t _Tag)
    {
        *(FragmentEntry**)self = null;
        ((FragmentEntry**)self)[1] = null;
        ((FragmentEntry**)self)[2] = null;
        return self;
    }

    internal unsafe static void ReleaseCbwHolder(CbwHolder* self)
    {
    }

    internal unsafe static AgzHandle* GetListNodeValueB(ListIterator* self) => *(AgzHandle**)self;

    internal unsafe static MoveVectorB* MoveAssignVectorPair(MoveVectorB* self, MoveVectorB* _Right)
    {
        ((CFileOperation**)self)[1] = null;
        *(CFileOperation**)self = *(CFileOperation**)_Right;
        ((std._Ref_count_base**)self)[1] = ((std._Ref_count_base**)_Right)[1];
        *(CFileOperation**)_Right = null;
        ((std._Ref_count_base**)_Right)[1] = null;
        return self;
    }

    internal unsafe static FragmentEntry* ForwardFragment(FragmentEntry* _Arg) => _Arg;

    /// <summary>
    /// Builds at end and advances 24 bytes without checking capacity. It may only be called when
    /// end is still below the capacity end, the condition PushFragment tests before its own
    /// in-place path.
    /// </summary>
    internal unsafe static FragmentEntry* EmplaceFragment(FragmentList* self, FragmentEntry* b)
    {
        tbs(((FragmentEntry**)self)[1], b);
        FragmentEntry* _Result = ((FragmentEntry**)self)[1];
        ((FragmentEntry**)self)[1] = (FragmentEntry*)((nint)((FragmentEntry**)self)[1] + 24);
        return _Result;
    }

    internal unsafe static void ReleaseFileOperation(CFileOperation* _Obj)
    {
    }

    internal unsafe static AgzHandle* ForwardResourceNode(AgzHandle* _Ptr) => _Ptr;

    internal unsafe static void MoveAssignPairB(MoveVectorPairC* self, MoveVectorPairC* _Right)
    {
        *(BufferHeader**)self = *(BufferHeader**)_Right;
        ((BufferHeader**)self)[1] = ((BufferHeader**)_Right)[1];
        *(BufferHeader**)_Right = null;
        ((BufferHeader**)_Right)[1] = null;
    }

    /// <summary>
    /// Three null words make an empty header.
    /// </summary>
    internal unsafe static BufferHeader* InitBufferHeader(BufferHeader* self)
    {
        *(AgzHandle**)self = null;
        ((AgzHandle**)self)[1] = null;
        ((AgzHandle**)self)[2] = null;
        return self;
    }

    internal unsafe static FragmentAllocator* ForwardFragmentAllocator(FragmentAllocator* self) => self;

    internal unsafe static void MoveFragment(FragmentEntry* _Obj, FragmentEntry* source)
    {
        tbs(_Obj, source);
    }

    /// <summary>
    /// The same shape as AllocateCount, but for 24-byte entries and with the limit 178956970. That
    /// is the largest count whose size at 24 bytes fits in 32 bits (178956970 × 24 = 4294967280).
    /// </summary>
    internal unsafe static FragmentEntry* AllocateFragmentsFromRef(FragmentAllocator* _Al, uint* _Count)
    {
        uint _Bytes;
        void* _Ptr_container;
        uint _Count_x = *_Count;
        if (_Count_x > 178956970)
        {
            jhe();
        }

        _Bytes = _Count_x * 24;
        if (_Bytes == 0)
        {
            _Ptr_container = null;
        }
        else
        {
            if (_Bytes >= 4096)
            {
                _Ptr_container = AllocateAligned(_Bytes);
            }
            else
            {
                _Ptr_container = @new(_Bytes);
            }
        }

        return (FragmentEntry*)_Ptr_container;
    }

    internal unsafe static void ConstructFragment(FragmentAllocator* _Al, FragmentEntry* _Ptr, FragmentEntry* source)
    {
        tbs(_Ptr, source);
    }

    internal unsafe static FragmentEntry* DereferenceFragmentIter(FragmentEntry** _It) => *(FragmentEntry**)_It;

    internal unsafe static void ReleaseFragmentRange(FragmentList* self, FragmentEntry* _First, FragmentEntry* _Last)
    {
    }

    /// <summary>
    /// Capacity grows by half. The old capacity is the third word minus the first, divided by 24.
    /// The candidate is old + old/2, and the larger of that candidate and _Newsize wins. Example:
    /// old 10 with new size 11 gives 15, and old 10 with new size 20 gives 20.
    /// </summary>
    internal unsafe static uint ComputeGrowth(FragmentList* self, uint _Newsize)
    {
        uint _Oldcapacity = (uint)((int)((nint)((FragmentEntry**)self)[2] - (nint)(*(FragmentEntry**)self)) / 24);
        // Comparing old against the limit minus old/2 keeps the 1.5× sum from overflowing; near
        // the limit the result is capped at 178956970.
        if (_Oldcapacity > 178956970 - (_Oldcapacity >> 1))
        {
            return 178956970;
        }

        uint _Masscapacity = (_Oldcapacity >> 1) + _Oldcapacity;
        uint _Ideal;
        if (_Masscapacity >= _Newsize)
        {
            _Ideal = _Masscapacity;
        }
        else
        {
            _Ideal = _Newsize;
        }

        return _Ideal;
    }

    internal unsafe static uint GetMaxFragmentCount(FragmentList* self) => 178956970;

    /// <summary>
    /// Builds the entry at the cursor's write position and moves that position on 24 bytes. The
    /// first word stays where it is until GetCursorBegin.
    /// </summary>
    internal unsafe static void AppendCursorFragment(FragmentCursor* self, FragmentEntry* b)
    {
        tbs(((FragmentEntry**)self)[1], b);
        ((FragmentEntry**)self)[1] = (FragmentEntry*)((nint)((FragmentEntry**)self)[1] + 24);
    }

    /// <summary>
    /// Brings the first word up to the write position and returns it.
    /// </summary>
    internal unsafe static FragmentEntry* GetCursorBegin(FragmentCursor* self)
    {
        *(FragmentEntry**)self = ((FragmentEntry**)self)[1];
        return ((FragmentEntry**)self)[1];
    }

    /// <summary>
    /// Same three-word layout as InitIteratorPair: both positions at _Dest, with the allocator
    /// third.
    /// </summary>
    internal unsafe static FragmentCursor* InitFragmentCursor(FragmentCursor* self, FragmentEntry* _Dest, FragmentAllocator* _Al_)
    {
        *(FragmentEntry**)self = _Dest;
        ((FragmentEntry**)self)[1] = _Dest;
        ((FragmentAllocator**)self)[2] = _Al_;
        return self;
    }

    internal unsafe static uint GetMaxFragmentAlloc(FragmentAllocator* _Al) => 178956970;

    internal unsafe static FragmentAllocator* AsFragmentAllocatorView(FragmentList* self) => (FragmentAllocator*)self;

    /// <summary>
    /// Divides the distance from the first word to the third by 24, the same capacity span
    /// ComputeGrowth measures.
    /// </summary>
    internal unsafe static uint GetFragmentCount(FragmentList* self) => (uint)((int)((nint)((FragmentEntry**)self)[2] - (nint)(*(FragmentEntry**)self)) / 24);

    internal unsafe static FragmentEntry* AllocateFragments(FragmentAllocator* self, uint _Count)
    {
        if (_Count > 178956970)
        {
            jhe();
        }

        uint _Bytes = _Count * 24;
        void* _Ptr_container;
        if (_Bytes == 0)
        {
            _Ptr_container = null;
        }
        else
        {
            if (_Bytes >= 4096)
            {
                _Ptr_container = AllocateAligned(_Bytes);
            }
            else
            {
                _Ptr_container = @new(_Bytes);
            }
        }

        return (FragmentEntry*)_Ptr_container;
    }

    internal unsafe static FragmentAllocator* AsFragmentAllocator(EmptyBufferHolder* self) => (FragmentAllocator*)self;

    internal unsafe static void* PlacementNew(uint _Size, void* _Where, bb.__clr_placement_new_t _Tag)
    {
        return _Where;
    }

    internal unsafe static void delete(void* _Ptr, void* _Where, bb.__clr_placement_new_t _Tag)
    {
    }

    /// <summary>
    /// Hands the search to tdy with the same string and character.
    /// </summary>
    internal unsafe static char* wcsrchr(char* _String, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char _C) => tdy(_String, _C);

    internal unsafe static void RegisterExitCleanupG()
    {
        _atexit_m((delegate*<void>)(&qep));
    }

    internal unsafe static void RunExitCleanupG()
    {
        jqh();
    }

    /// <summary>
    /// Uses the ProcessExecution object embedded at offset 36 of self, and returns whatever syi
    /// returns for it.
    /// </summary>
    internal unsafe static int RunProcessExecution(CProcess_Execution_help* self, NativeBuffer* processes, ProcessManager.WorkspaceProcessExitOptions* exit_options)
    {
        return syi((ObrotroUtility.ProcessExecution*)((nint)self + 36), processes, exit_options);
    }

    /// <summary>
    /// The end pointer is the word at offset 4, and GetProcessListBegin reads the word at offset 0.
    /// </summary>
    internal unsafe static CompactStringStorage* GetProcessListEnd(NativeBuffer* self) => *(CompactStringStorage**)((nint)self + 4);

    internal unsafe static CompactStringStorage* GetProcessListBegin(NativeBuffer* self) => *(CompactStringStorage**)self;

    /// <summary>
    /// A capacity above 7 (uint index 5) means the characters live in a separate block whose
    /// pointer is the first word. Otherwise they sit inline at the start of the object. The chosen
    /// pointer goes to kqt with the length from int index 4.
    /// </summary>
    internal unsafe static CompactStringStorage* AssignStringImpl(CompactStringStorage* self, CompactStringStorage* _Right)
    {
        char* _Ptr = (char*)_Right;
        if (((uint*)_Right)[5] > 7)
        {
            _Ptr = *(char**)_Right;
        }

        return kqt(self, _Ptr, (uint)((int*)_Right)[4]);
    }

    /// <summary>
    /// Stores the new length at offset 16 and writes a zero char at that index, so the text stays
    /// terminated. Example: a length of 3 puts the zero at byte offset 6 of the character data.
    /// Nothing compares the length with the capacity, so it must not exceed it.
    /// </summary>
    internal unsafe static void SetStringLength(CompactStringStorage* self, uint _New_size)
    {
        ((uint*)self)[4] = _New_size;
        char* _Ptr = (char*)self;
        if (((uint*)self)[5] > 7)
        {
            _Ptr = *(char**)self;
        }

        *(ushort*)((sbyte*)_Ptr + (_New_size * 2)) = 0;
    }

    internal unsafe static void* PlacementNew(uint _Size, void* _Where, af.__clr_placement_new_t _Tag)
    {
        return _Where;
    }

    internal unsafe static void RegisterExitCleanupH()
    {
        _atexit_m((delegate*<void>)(&qip));
    }

    internal unsafe static void RunExitCleanupH()
    {
        jqh();
    }

    /// <summary>
    /// Short-circuits: qkp is called only when qkn returns false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IsRebootPending(RebootManager* self) => qkn(self) || qkp(self);

    /// <summary>
    /// Reads the stored pointer, which InitCesHolder and InitCetHolder both leave null.
    /// </summary>
    internal unsafe static CetValue* GetCetValue(CetHolder* self) => *(CetValue**)self;

    internal unsafe static CesHolder* InitCesHolder(CesHolder* self)
    {
        *(CetValue**)self = null;
        return self;
    }

    internal unsafe static CetHolder* InitCetHolder(CetHolder* self)
    {
        *(CetValue**)self = null;
        return self;
    }

    internal unsafe static void* PlacementNew(uint _Size, void* _Where, aj.__clr_placement_new_t _Tag)
    {
        return _Where;
    }

    internal unsafe static void RegisterExitCleanupI()
    {
        _atexit_m((delegate*<void>)(&qmi));
    }

    internal unsafe static void RunExitCleanupI()
    {
        jqh();
    }

    internal unsafe static CRebrandingHelper* ForwardRebrandingHelper(CRebrandingHelper* self) => self;

    internal unsafe static void ReleaseRebrandingHelper(CRebrandingHelper* self)
    {
    }

    internal unsafe static void* PlacementNew(uint _Size, void* _Where, ab.__clr_placement_new_t _Tag)
    {
        return _Where;
    }

    internal unsafe static void delete(void* _Ptr, void* _Where, ab.__clr_placement_new_t _Tag)
    {
    }

    internal unsafe static void RegisterExitCleanupJ()
    {
        _atexit_m((delegate*<void>)(&qpz));
    }

    internal unsafe static void RunExitCleanupJ()
    {
        jqh();
    }

    internal unsafe static void* PlacementNew(uint _Size, void* _Where, bh.__clr_placement_new_t _Tag)
    {
        return _Where;
    }

    internal unsafe static void delete(void* _Ptr, void* _Where, bh.__clr_placement_new_t _Tag)
    {
    }

    internal unsafe static void RegisterExitCleanupK()
    {
        _atexit_m((delegate*<void>)(&qtj));
    }

    internal unsafe static void RunExitCleanupK()
    {
        jqh();
    }

    /// <summary>
    /// Reads the int at offset 0 of self as a GCHandle value and points that handle at the object
    /// GetDataContextWrapper returns for r. Self's own memory is unchanged. Setting Target on a
    /// handle that is not allocated throws.
    /// </summary>
    internal unsafe static NativeBlock* AssignGcHandleTarget(NativeBlock* self, NativeBlock* r)
    {
        var data = GetDataContextWrapper(r);
        var handle = (System.Runtime.InteropServices.GCHandle)(nint)(*(int*)self);
        handle.Target = data;
        return self;
    }

    internal unsafe static void* PlacementNew(uint _Size, void* _Where, ay.__clr_placement_new_t _Tag)
    {
        return _Where;
    }

    internal unsafe static void delete(void* _Ptr, void* _Where, ay.__clr_placement_new_t _Tag)
    {
    }

    internal unsafe static void RegisterExitCleanupL()
    {
        _atexit_m((delegate*<void>)(&qwz));
    }

    internal unsafe static void RunExitCleanupL()
    {
        jqh();
    }

    internal unsafe static void* PlacementNew(uint _Size, void* _Where, ak.__clr_placement_new_t _Tag)
    {
        return _Where;
    }

    internal unsafe static void delete(void* _Ptr, void* _Where, ak.__clr_placement_new_t _Tag)
    {
    }

    internal unsafe static void RegisterExitCleanupM()
    {
        _atexit_m((delegate*<void>)(&ras));
    }

    internal unsafe static void RunExitCleanupM()
    {
        jqh();
    }

    internal unsafe static void* PlacementNew(uint _Size, void* _Where, l.__clr_placement_new_t _Tag)
    {
        return _Where;
    }

    /// <summary>
    /// _dsign reports the sign bit itself, so -0.0 also counts as negative here.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool signbit(double _X) => _dsign(_X) != 0;

    internal unsafe static void RegisterExitCleanupN()
    {
        _atexit_m((delegate*<void>)(&rek));
    }

    internal unsafe static void RunExitCleanupN()
    {
        jqh();
    }

    internal static uint GetZeroUnsigned() => 0;

    /// <summary>
    /// The value is f_ × 2^e_: a 64-bit significand at offset 0 and an int exponent at int index 2
    /// (offset 8).
    /// </summary>
    internal unsafe static DiyFloat* InitDiyFloat(DiyFloat* self, ulong f_, int e_)
    {
        *(ulong*)self = f_;
        ((int*)self)[2] = e_;
        return self;
    }

    /// <summary>
    /// Subtracts the significands and keeps x's exponent. The result means x − y only when both
    /// share an exponent and x's significand is not the smaller one; otherwise the unsigned
    /// subtraction wraps.
    /// </summary>
    internal unsafe static DiyFloat* SubtractDiyFloat(DiyFloat* self, DiyFloat* x, DiyFloat* y)
    {
        *(ulong*)self = *(ulong*)x - *(ulong*)y;
        ((int*)self)[2] = ((int*)x)[2];
        return self;
    }

    /// <summary>
    /// Keeps the upper 64 bits of the 128-bit product of the two significands, built from four
    /// 32-bit partial products. The exponents are summed plus 64 to account for the dropped lower
    /// half.
    /// </summary>
    internal unsafe static DiyFloat* MultiplyDiyFloat(DiyFloat* self, DiyFloat* x, DiyFloat* y)
    {
        ulong crossLowHigh, crossHighLow, yHigh, yLow, xHigh;

        ulong xLow = *(ulong*)x & 4294967295UL;
        xHigh = *(ulong*)x >> 32;
        yLow = *(ulong*)y & 4294967295UL;
        yHigh = *(ulong*)y >> 32;
        // Adding 2^31 to the sum of the low carries before the final shift rounds the dropped half
        // to nearest instead of truncating it. Example: x and y both 2^63 give yHigh × xHigh =
        // 2^62 with no carries, so the result is 2^62 with exponent ex + ey + 64.
        crossHighLow = yHigh * xLow;
        crossLowHigh = yLow * xHigh;
        *(ulong*)self = (((yLow * xLow >> 32) + (crossLowHigh & 4294967295UL) + (crossHighLow & 4294967295UL) + 2147483648UL) >> 32) + yHigh * xHigh + (crossLowHigh >> 32) + (crossHighLow >> 32);
        ((int*)self)[2] = ((int*)y)[2] + ((int*)x)[2] + 64;
        return self;
    }

    /// <summary>
    /// Shifts the significand left by x's exponent minus target_exponent and stores the target. The
    /// shift count has to lie between 0 and 63, so target_exponent may not exceed x's exponent.
    /// Example: f 1, e 5, target 2 gives f 8, e 2.
    /// </summary>
    internal unsafe static DiyFloat* ScaleDiyFloat(DiyFloat* self, DiyFloat* x, int target_exponent)
    {
        *(ulong*)self = *(ulong*)x << (((int*)x)[2] - target_exponent);
        ((int*)self)[2] = target_exponent;
        return self;
    }

    /// <summary>
    /// Returns how many decimal digits n has and stores the largest power of ten not above n into
    /// pow10. Example: n 4567 gives 4 with pow10 1000, and both n 0 and n 1 give 1 with pow10 1.
    /// </summary>
    internal unsafe static int CountDecimalDigits(uint n, uint* pow10)
    {
        // The tests run from the largest power down, so the first match is the digit count; a
        // 32-bit value has at most 10 digits.
        if (n >= 1000000000)
        {
            *(int*)pow10 = 1000000000;
            return 10;
        }

        if (n >= 100000000)
        {
            *(int*)pow10 = 100000000;
            return 9;
        }

        if (n >= 10000000)
        {
            *(int*)pow10 = 10000000;
            return 8;
        }

        if (n >= 1000000)
        {
            *(int*)pow10 = 1000000;
            return 7;
        }

        if (n >= 100000)
        {
            *(int*)pow10 = 100000;
            return 6;
        }

        if (n >= 10000)
        {
            *(int*)pow10 = 10000;
            return 5;
        }

        if (n >= 1000)
        {
            *(int*)pow10 = 1000;
            return 4;
        }

        if (n >= 100)
        {
            *(int*)pow10 = 100;
            return 3;
        }

        if (n >= 10)
        {
            *(int*)pow10 = 10;
            return 2;
        }

        *(int*)pow10 = 1;
        return 1;
    }
}
