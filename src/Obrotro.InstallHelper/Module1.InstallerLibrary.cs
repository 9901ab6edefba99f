internal partial class Module1
{
    internal unsafe static void RegisterExitCleanupA()
    {
        _atexit_m((delegate*<void>)(&pee));
    }

    internal unsafe static void RunExitCleanupA()
    {
        jqh();
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsWindows10OrGreater() => IsWindowsVersionOrGreater(10, 0, 0);

    internal unsafe static void* PlacementNew(uint __unnamed000, void* _Where, aq.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal unsafe static void delete(void* A_0, void* A_1, aq.__clr_placement_new_t A_2)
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

    internal unsafe static char* GetStringPointer(StringPointer* a) => *(char**)a;

    internal unsafe static void ReleaseStringPointer(StringPointer* a)
    {
    }

    internal unsafe static StringPointer* SetStringPointer(StringPointer* a, char* psz)
    {
        *(char**)a = psz;
        return a;
    }

    internal unsafe static void* PlacementNew(uint __unnamed000, void* _Where, bj.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal unsafe static void delete(void* A_0, void* A_1, bj.__clr_placement_new_t A_2)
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

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IsHelperFlagSet(ObrotroUtility.GALRIZOHelper* a) => *(byte*)((nint)a + 49) != 0;

    internal unsafe static char* GetWideBufferData(WideBuffer2* _Array) => (char*)((nint)_Array + 42);

    internal unsafe static void ReleaseCharRange(char** _First, char** _Last)
    {
    }

    internal unsafe static char* GetCharIteratorValue(char** _It) => *(char**)_It;

    internal unsafe static void* PlacementNew(uint __unnamed000, void* _Where, k.__clr_placement_new_t __unnamed002)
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

    internal unsafe static void* PlacementNew(uint __unnamed000, void* _Where, ax.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal unsafe static void delete(void* A_0, void* A_1, ax.__clr_placement_new_t A_2)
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

    internal unsafe static int CompareVersions(GalretiaHLib.CVersion* a, GalretiaHLib.CVersion* version)
    {
        int i = 0;
        do
        {
            if (((int*)a)[1 + i] < ((int*)version)[1 + i])
            {
                return -1 - i < 0 ? 1 : 0;
            }

            if (((int*)a)[1 + i] > ((int*)version)[1 + i])
            {
                break;
            }
        }
        while (++i < 4);

        return 0;
    }

    internal unsafe static VectorRange* InitVectorRange(VectorRange* a, OldClientsHandler._MSIDetail* _First_arg, OldClientsHandler._MSIDetail* _Last_arg)
    {
        *(OldClientsHandler._MSIDetail**)a = _First_arg;
        ((OldClientsHandler._MSIDetail**)a)[1] = _Last_arg;
        return a;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IteratorNotEqual(VectorIterator* a, VectorIterator* _Right) => ((*(OldClientsHandler._MSIDetail**)a == *(OldClientsHandler._MSIDetail**)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;

    internal unsafe static VectorPointer* AdvancePointer(VectorPointer* a)
    {
        *(OldClientsHandler._MSIDetail**)a = (OldClientsHandler._MSIDetail*)((nint)(*(OldClientsHandler._MSIDetail**)a) + 12);
        return a;
    }

    internal unsafe static OldClientsHandler._MSIDetail* GetPointerTarget(VectorPointer* a) => *(OldClientsHandler._MSIDetail**)a;

    internal unsafe static VectorPointer* GetStorageEnd(VectorStorage* a, VectorPointer* b)
    {
        *(OldClientsHandler._MSIDetail**)b = ((OldClientsHandler._MSIDetail**)a)[1];
        return b;
    }

    internal unsafe static VectorPointer* GetStorageBegin(VectorStorage* a, VectorPointer* b)
    {
        *(OldClientsHandler._MSIDetail**)b = *(OldClientsHandler._MSIDetail**)a;
        return b;
    }

    internal unsafe static void DestroyStorage(VectorStorage* a)
    {
        pvm(a);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static VectorStorage* CopyConstructStorage(VectorStorage* a, VectorStorage* _Right)
    {
        *(OldClientsHandler._MSIDetail**)a = null;
        ((OldClientsHandler._MSIDetail**)a)[1] = null;
        ((OldClientsHandler._MSIDetail**)a)[2] = null;
        pvb(a, (uint)((int)((nint)((OldClientsHandler._MSIDetail**)_Right)[1] - (nint)(*(OldClientsHandler._MSIDetail**)_Right)) / 12), (OldClientsHandler._MSIDetail**)_Right, ((OldClientsHandler._MSIDetail**)_Right) + 1);
        return a;
    }

    internal unsafe static AllocatorBase* GetAllocator(AllocatorBase* a) => a;

    internal unsafe static VectorPointer* InitPointer(VectorPointer* a, OldClientsHandler._MSIDetail* A_0, std._Container_base0* A_1)
    {
        *(OldClientsHandler._MSIDetail**)a = A_0;
        return a;
    }

    internal unsafe static ValueHolder* ForwardValueHolder(ValueHolder* _Val) => _Val;

    internal unsafe static VariadicVector* InitVariadicVectorA(VariadicVector* a, std._One_then_variadic_args_t __unnamed000, AllocatorBase* _Val1)
    {
        *(OldClientsHandler._MSIDetail**)a = null;
        ((OldClientsHandler._MSIDetail**)a)[1] = null;
        ((OldClientsHandler._MSIDetail**)a)[2] = null;
        return a;
    }

    internal unsafe static VariadicVector* InitVariadicVectorB(VariadicVector* a, std._One_then_variadic_args_t __unnamed000, AllocatorBase* _Val1)
    {
        *(OldClientsHandler._MSIDetail**)a = null;
        ((OldClientsHandler._MSIDetail**)a)[1] = null;
        ((OldClientsHandler._MSIDetail**)a)[2] = null;
        return a;
    }

    internal unsafe static uint GetRangeCount(VectorRange* a) => (uint)((int)((nint)((OldClientsHandler._MSIDetail**)a)[1] - (nint)(*(OldClientsHandler._MSIDetail**)a)) / 12);

    internal unsafe static OldClientsHandler._MSIDetail* GetRangeEnd(VectorRange* a) => ((OldClientsHandler._MSIDetail**)a)[1];

    internal unsafe static OldClientsHandler._MSIDetail* GetRangeBegin(VectorRange* a) => *(OldClientsHandler._MSIDetail**)a;

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IteratorEquals(VectorIterator* a, VectorIterator* _Right) => (*(OldClientsHandler._MSIDetail**)a == *(OldClientsHandler._MSIDetail**)_Right ? 1 : 0) != 0;

    internal unsafe static VectorIterator* AdvanceIterator(VectorIterator* a)
    {
        *(OldClientsHandler._MSIDetail**)a = (OldClientsHandler._MSIDetail*)((nint)(*(OldClientsHandler._MSIDetail**)a) + 12);
        return a;
    }

    internal unsafe static VectorIterator* InitIterator(VectorIterator* a, OldClientsHandler._MSIDetail* _Parg, std._Container_base0* _Pvector)
    {
        *(OldClientsHandler._MSIDetail**)a = _Parg;
        return a;
    }

    internal unsafe static AllocatorBase* AssignAllocator(AllocatorBase* a, AllocatorBase* _Al) => a;

    internal unsafe static AllocatorBase* StorageAsAllocator(VectorStorage* a) => (AllocatorBase*)a;

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static AllocatorBase* CopyAllocator(AllocatorBase* a, AllocatorBase* A_0) => a;

    internal unsafe static AllocatorBase* ForwardAllocator(AllocatorBase* _Arg) => _Arg;

    internal unsafe static OldClientsHandler._MSIDetail** ForwardPointerRefA(OldClientsHandler._MSIDetail** _Arg) => _Arg;

    internal unsafe static OldClientsHandler._MSIDetail* DereferenceIterator(OldClientsHandler._MSIDetail** _It) => *(OldClientsHandler._MSIDetail**)_It;

    internal unsafe static AllocatorBase* ForwardAllocatorRef(AllocatorBase* _Arg) => _Arg;

    internal unsafe static OldClientsHandler._MSIDetail** ForwardIteratorRef(OldClientsHandler._MSIDetail** _Arg) => _Arg;

    internal unsafe static OldClientsHandler._MSIDetail* DereferenceIteratorRef(OldClientsHandler._MSIDetail** _It) => *(OldClientsHandler._MSIDetail**)_It;

    internal unsafe static AllocatorBase* AsAllocator(VariadicVector* a) => (AllocatorBase*)a;

    internal unsafe static void NoOpIteratorAssign(VectorIterator* a, VectorIterator* _Right)
    {
    }

    internal unsafe static ValueHolder* InitValueHolder(ValueHolder* a)
    {
        *(OldClientsHandler._MSIDetail**)a = null;
        ((OldClientsHandler._MSIDetail**)a)[1] = null;
        ((OldClientsHandler._MSIDetail**)a)[2] = null;
        return a;
    }

    internal unsafe static void ReleaseBufferHolder(PendingBufferHolder* a)
    {
        if (*(OldClientsHandler._MSIDetail**)a != null)
        {
            pvm(*(OldClientsHandler._MSIDetail**)a);
        }
    }

    internal unsafe static AllocatorBase* AsAllocatorView(VectorStorage* a) => (AllocatorBase*)a;

    internal unsafe static void ReserveStorage(VectorStorage* a, uint _Newcapacity)
    {
        if (_Newcapacity > 357913941)
        {
            pwm();
        }

        AllocateStorage(a, _Newcapacity);
    }

    internal unsafe static void DeallocateBlock(AllocatorBase* a, OldClientsHandler._MSIDetail* _Ptr, uint _Count)
    {
        uint _Bytes = _Count * 12;
        uint buf_adjust_pointer;
        void* Memory = _Ptr;
        if (_Bytes >= 4096)
        {
            _Bytes += 35;
            buf_adjust_pointer = *((uint*)_Ptr - 1);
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

    internal unsafe static OldClientsHandler._MSIDetail* AdvanceIteratorPair(IteratorPair* a)
    {
        *(OldClientsHandler._MSIDetail**)a = ((OldClientsHandler._MSIDetail**)a)[1];
        return ((OldClientsHandler._MSIDetail**)a)[1];
    }

    internal unsafe static IteratorPair* InitIteratorPair(IteratorPair* a, OldClientsHandler._MSIDetail* _Dest, AllocatorBase* _Al_)
    {
        *(OldClientsHandler._MSIDetail**)a = _Dest;
        ((OldClientsHandler._MSIDetail**)a)[1] = _Dest;
        ((AllocatorBase**)a)[2] = _Al_;
        return a;
    }

    internal unsafe static AllocatorBase* AsAllocatorView2(VariadicVector* a) => (AllocatorBase*)a;

    internal unsafe static void AllocateStorage(VectorStorage* a, uint _Newcapacity)
    {
        void* _Ptr_container;
        uint _Bytes;
        OldClientsHandler._MSIDetail** _Last_ptr = ((OldClientsHandler._MSIDetail**)a) + 1;
        OldClientsHandler._MSIDetail** _End_ptr = ((OldClientsHandler._MSIDetail**)a) + 2;
        if (_Newcapacity > 357913941)
        {
            jhe();
        }

        _Bytes = _Newcapacity * 12;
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

        *(void**)a = _Ptr_container;
        *_Last_ptr = (OldClientsHandler._MSIDetail*)_Ptr_container;
        *_End_ptr = (OldClientsHandler._MSIDetail*)((int)_Newcapacity * 12 + (nint)_Ptr_container);
    }

    internal unsafe static uint GetMaxStorageSize(VectorStorage* a) => 357913941;

    internal unsafe static OldClientsHandler._MSIDetail* ForwardPointerB(OldClientsHandler._MSIDetail* _Arg) => _Arg;

    internal unsafe static OldClientsHandler._MSIDetail* ForwardPointerC(OldClientsHandler._MSIDetail* _Arg) => _Arg;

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

    internal unsafe static uint GetMaxAllocCount(AllocatorBase* A_0) => 357913941;

    internal unsafe static OldClientsHandler._MSIDetail* AllocateCount(AllocatorBase* a, uint _Count)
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

    internal unsafe static void* PlacementNew(uint __unnamed000, void* _Where, ar.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal unsafe static void delete(void* A_0, void* A_1, ar.__clr_placement_new_t A_2)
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

    internal unsafe static void ReleaseRefCount(std._Ref_count_base* a)
    {
    }

    internal unsafe static void* GetRefCountTarget(std._Ref_count_base* a, type_info* A_0) => null;

    internal unsafe static std._Ref_count_base* InitRefCount(std._Ref_count_base* a)
    {
        *(int*)((nint)a + 4) = 1;
        *(int*)((nint)a + 8) = 1;
        return a;
    }

    internal unsafe static void ReleaseCommunication(UpdateServiceCommunication* a)
    {
        qbz((MoveVectorPairD*)a);
    }

    internal unsafe static MoveVectorA* MoveAssignVectorA(MoveVectorA* a, MoveVectorB* _Right)
    {
        ((CFileOperation**)a)[1] = null;
        *(CFileOperation**)a = *(CFileOperation**)_Right;
        ((std._Ref_count_base**)a)[1] = ((std._Ref_count_base**)_Right)[1];
        *(CFileOperation**)_Right = null;
        ((std._Ref_count_base**)_Right)[1] = null;
        return a;
    }

    internal unsafe static AgzHandle* GetListNodeValue(ListIterator* _It) => *(AgzHandle**)_It;

    internal unsafe static void ReleaseVectorB(MoveVectorB* a)
    {
        qby((MoveVectorPairC*)a);
    }

    internal unsafe static void ReleaseVectorA(MoveVectorA* a)
    {
        qbz((MoveVectorPairD*)a);
    }

    internal unsafe static MoveVectorA* MoveAssignVectorAlt(MoveVectorA* a, MoveVectorA* _Right)
    {
        ((CFileOperation**)a)[1] = null;
        *(CFileOperation**)a = *(CFileOperation**)_Right;
        ((std._Ref_count_base**)a)[1] = ((std._Ref_count_base**)_Right)[1];
        *(CFileOperation**)_Right = null;
        ((std._Ref_count_base**)_Right)[1] = null;
        return a;
    }

    internal unsafe static GcHandleHolder* AllocGcHandle(GcHandleHolder* a, WelmeNex.InstallerInitilizationData t)
    {
        nint ptr = (nint)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(void**)a = ptr.ToPointer();
        return a;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IsFragmentListEmpty(FragmentList* a) => (*(sbyte**)a == *(sbyte**)((nint)a + 4) ? 1 : 0) != 0;

    internal unsafe static void AppendFragment(FragmentList* a, FragmentEntry* _Val)
    {
        PushFragment(a, _Val);
    }

    internal unsafe static FragmentList* InitFragmentList(FragmentList* a)
    {
        *(FragmentEntry**)a = null;
        ((FragmentEntry**)a)[1] = null;
        ((FragmentEntry**)a)[2] = null;
        return a;
    }

    internal unsafe static MoveVectorB* InitVectorPairB(MoveVectorB* a)
    {
        *(CFileOperation**)a = null;
        ((std._Ref_count_base**)a)[1] = null;
        return a;
    }

    internal unsafe static MoveVectorPairC* InitVectorPairC(MoveVectorPairC* a)
    {
        *(BufferHeader**)a = null;
        ((BufferHeader**)a)[1] = null;
        return a;
    }

    internal unsafe static MoveVectorPairD* InitVectorPairD(MoveVectorPairD* a)
    {
        *(ListIterator**)a = null;
        ((ListIterator**)a)[1] = null;
        return a;
    }

    internal unsafe static CFileOperation* ForwardFileOperation(CFileOperation* _Val) => _Val;

    internal unsafe static void InitFileOperationHolder(MoveVectorB* a, CFileOperation* _Px, std._Ref_count_base* _Rx)
    {
        ((CFileOperation**)a)[0] = _Px;
        ((std._Ref_count_base**)a)[1] = _Rx;
    }

    internal unsafe static MoveVectorB* ForwardVectorPair(MoveVectorB* _Arg) => _Arg;

    internal unsafe static void MoveAssignPairC(MoveVectorPairD* a, MoveVectorPairC* _Right)
    {
        *(BufferHeader**)a = *(BufferHeader**)_Right;
        ((BufferHeader**)a)[1] = ((BufferHeader**)_Right)[1];
        *(BufferHeader**)_Right = null;
        ((BufferHeader**)_Right)[1] = null;
    }

    internal unsafe static void ReleaseListRange(ListIterator* _First, ListIterator* _Last)
    {
    }

    internal unsafe static MoveVectorA* ForwardVectorA(MoveVectorA* _Arg) => _Arg;

    internal unsafe static void MoveAssignPairD(MoveVectorPairD* a, MoveVectorPairD* _Right)
    {
        *(ListIterator**)a = *(ListIterator**)_Right;
        ((ListIterator**)a)[1] = ((ListIterator**)_Right)[1];
        *(ListIterator**)_Right = null;
        ((ListIterator**)_Right)[1] = null;
    }

    internal unsafe static FragmentEntry* PushFragment(FragmentList* a, FragmentEntry* b)
    {
        if (*(FragmentEntry**)((nint)a + 4) != ((FragmentEntry**)a)[2])
        {
            MoveFragment(((FragmentEntry**)a)[1], b);
            FragmentEntry* _Result = ((FragmentEntry**)a)[1];
            ((FragmentEntry**)a)[1] = (FragmentEntry*)((nint)((FragmentEntry**)a)[1] + 24);
            return _Result;
        }

        return qce(a, ((FragmentEntry**)a)[1], b);
    }

    internal unsafe static EmptyBufferHolder* InitEmptyBuffer(EmptyBufferHolder* a, std._Zero_then_variadic_args_t A_0)
    {
        *(FragmentEntry**)a = null;
        ((FragmentEntry**)a)[1] = null;
        ((FragmentEntry**)a)[2] = null;
        return a;
    }

    internal unsafe static void ReleaseCbwHolder(CbwHolder* a)
    {
    }

    internal unsafe static AgzHandle* GetListNodeValueB(ListIterator* a) => *(AgzHandle**)a;

    internal unsafe static MoveVectorB* MoveAssignVectorPair(MoveVectorB* a, MoveVectorB* _Right)
    {
        ((CFileOperation**)a)[1] = null;
        *(CFileOperation**)a = *(CFileOperation**)_Right;
        ((std._Ref_count_base**)a)[1] = ((std._Ref_count_base**)_Right)[1];
        *(CFileOperation**)_Right = null;
        ((std._Ref_count_base**)_Right)[1] = null;
        return a;
    }

    internal unsafe static FragmentEntry* ForwardFragment(FragmentEntry* _Arg) => _Arg;

    internal unsafe static FragmentEntry* EmplaceFragment(FragmentList* a, FragmentEntry* b)
    {
        tbs(((FragmentEntry**)a)[1], b);
        FragmentEntry* _Result = ((FragmentEntry**)a)[1];
        ((FragmentEntry**)a)[1] = (FragmentEntry*)((nint)((FragmentEntry**)a)[1] + 24);
        return _Result;
    }

    internal unsafe static void ReleaseFileOperation(CFileOperation* _Obj)
    {
    }

    internal unsafe static AgzHandle* ForwardResourceNode(AgzHandle* _Ptr) => _Ptr;

    internal unsafe static void MoveAssignPairB(MoveVectorPairC* a, MoveVectorPairC* _Right)
    {
        *(BufferHeader**)a = *(BufferHeader**)_Right;
        ((BufferHeader**)a)[1] = ((BufferHeader**)_Right)[1];
        *(BufferHeader**)_Right = null;
        ((BufferHeader**)_Right)[1] = null;
    }

    internal unsafe static BufferHeader* InitBufferHeader(BufferHeader* a)
    {
        *(AgzHandle**)a = null;
        ((AgzHandle**)a)[1] = null;
        ((AgzHandle**)a)[2] = null;
        return a;
    }

    internal unsafe static FragmentAllocator* ForwardFragmentAllocator(FragmentAllocator* a) => a;

    internal unsafe static void MoveFragment(FragmentEntry* _Obj, FragmentEntry* a)
    {
        tbs(_Obj, a);
    }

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

    internal unsafe static void ConstructFragment(FragmentAllocator* __unnamed000, FragmentEntry* _Ptr, FragmentEntry* a)
    {
        tbs(_Ptr, a);
    }

    internal unsafe static FragmentEntry* DereferenceFragmentIter(FragmentEntry** _It) => *(FragmentEntry**)_It;

    internal unsafe static void ReleaseFragmentRange(FragmentList* a, FragmentEntry* A_0, FragmentEntry* A_1)
    {
    }

    internal unsafe static uint ComputeGrowth(FragmentList* a, uint _Newsize)
    {
        uint _Oldcapacity = (uint)((int)((nint)((FragmentEntry**)a)[2] - (nint)(*(FragmentEntry**)a)) / 24);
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

    internal unsafe static uint GetMaxFragmentCount(FragmentList* a) => 178956970;

    internal unsafe static void AppendCursorFragment(FragmentCursor* a, FragmentEntry* b)
    {
        tbs(((FragmentEntry**)a)[1], b);
        ((FragmentEntry**)a)[1] = (FragmentEntry*)((nint)((FragmentEntry**)a)[1] + 24);
    }

    internal unsafe static FragmentEntry* GetCursorBegin(FragmentCursor* a)
    {
        *(FragmentEntry**)a = ((FragmentEntry**)a)[1];
        return ((FragmentEntry**)a)[1];
    }

    internal unsafe static FragmentCursor* InitFragmentCursor(FragmentCursor* a, FragmentEntry* _Dest, FragmentAllocator* _Al_)
    {
        *(FragmentEntry**)a = _Dest;
        ((FragmentEntry**)a)[1] = _Dest;
        ((FragmentAllocator**)a)[2] = _Al_;
        return a;
    }

    internal unsafe static uint GetMaxFragmentAlloc(FragmentAllocator* A_0) => 178956970;

    internal unsafe static FragmentAllocator* AsFragmentAllocatorView(FragmentList* a) => (FragmentAllocator*)a;

    internal unsafe static uint GetFragmentCount(FragmentList* a) => (uint)((int)((nint)((FragmentEntry**)a)[2] - (nint)(*(FragmentEntry**)a)) / 24);

    internal unsafe static FragmentEntry* AllocateFragments(FragmentAllocator* a, uint _Count)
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

    internal unsafe static FragmentAllocator* AsFragmentAllocator(EmptyBufferHolder* a) => (FragmentAllocator*)a;

    internal unsafe static void* PlacementNew(uint __unnamed000, void* _Where, bb.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal unsafe static void delete(void* A_0, void* A_1, bb.__clr_placement_new_t A_2)
    {
    }

    internal unsafe static char* wcsrchr(char* _String, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char _C) => tdy(_String, _C);

    internal unsafe static void RegisterExitCleanupG()
    {
        _atexit_m((delegate*<void>)(&qep));
    }

    internal unsafe static void RunExitCleanupG()
    {
        jqh();
    }

    internal unsafe static int RunProcessExecution(CProcess_Execution_help* a, NativeBuffer* processes, ProcessManager.WorkspaceProcessExitOptions* exit_options)
    {
        return syi((ObrotroUtility.ProcessExecution*)((nint)a + 36), processes, exit_options);
    }

    internal unsafe static CompactStringStorage* GetProcessListEnd(NativeBuffer* a) => *(CompactStringStorage**)((nint)a + 4);

    internal unsafe static CompactStringStorage* GetProcessListBegin(NativeBuffer* a) => *(CompactStringStorage**)a;

    internal unsafe static CompactStringStorage* AssignStringImpl(CompactStringStorage* a, CompactStringStorage* _Right)
    {
        char* _Ptr = (char*)_Right;
        if (((uint*)_Right)[5] > 7)
        {
            _Ptr = *(char**)_Right;
        }

        return kqt(a, _Ptr, (uint)((int*)_Right)[4]);
    }

    internal unsafe static void SetStringLength(CompactStringStorage* a, uint _New_size)
    {
        ((uint*)a)[4] = _New_size;
        char* _Ptr = (char*)a;
        if (((uint*)a)[5] > 7)
        {
            _Ptr = *(char**)a;
        }

        *(ushort*)((sbyte*)_Ptr + (_New_size * 2)) = 0;
    }

    internal unsafe static void* PlacementNew(uint __unnamed000, void* _Where, af.__clr_placement_new_t __unnamed002)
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

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IsRebootPending(RebootManager* a) => ((byte)((!qkn(a) && !qkp(a) ? 0 : 1) != 0 ? 1 : 0)) != 0;

    internal unsafe static CetValue* GetCetValue(CetHolder* a) => *(CetValue**)a;

    internal unsafe static CesHolder* InitCesHolder(CesHolder* a)
    {
        *(CetValue**)a = null;
        return a;
    }

    internal unsafe static CetHolder* InitCetHolder(CetHolder* a)
    {
        *(CetValue**)a = null;
        return a;
    }

    internal unsafe static void* PlacementNew(uint __unnamed000, void* _Where, aj.__clr_placement_new_t __unnamed002)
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

    internal unsafe static CRebrandingHelper* ForwardRebrandingHelper(CRebrandingHelper* a) => a;

    internal unsafe static void ReleaseRebrandingHelper(CRebrandingHelper* a)
    {
    }

    internal unsafe static void* PlacementNew(uint __unnamed000, void* _Where, ab.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal unsafe static void delete(void* A_0, void* A_1, ab.__clr_placement_new_t A_2)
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

    internal unsafe static void* PlacementNew(uint __unnamed000, void* _Where, bh.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal unsafe static void delete(void* A_0, void* A_1, bh.__clr_placement_new_t A_2)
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

    internal unsafe static NativeBlock* AssignGcHandleTarget(NativeBlock* a, NativeBlock* r)
    {
        var data = GetDataContextWrapper(r);
        var handle = (System.Runtime.InteropServices.GCHandle)(nint)(*(int*)a);
        handle.Target = data;
        return a;
    }

    internal unsafe static void* PlacementNew(uint __unnamed000, void* _Where, ay.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal unsafe static void delete(void* A_0, void* A_1, ay.__clr_placement_new_t A_2)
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

    internal unsafe static void* PlacementNew(uint __unnamed000, void* _Where, ak.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal unsafe static void delete(void* A_0, void* A_1, ak.__clr_placement_new_t A_2)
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

    internal unsafe static void* PlacementNew(uint __unnamed000, void* _Where, l.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool signbit(double _X) => ((byte)((_dsign(_X) != 0 ? 1 : 0) != 0 ? 1 : 0)) != 0;

    internal unsafe static void RegisterExitCleanupN()
    {
        _atexit_m((delegate*<void>)(&rek));
    }

    internal unsafe static void RunExitCleanupN()
    {
        jqh();
    }

    internal static uint GetZeroUnsigned() => 0;

    internal unsafe static DiyFloat* InitDiyFloat(DiyFloat* a, ulong f_, int e_)
    {
        *(ulong*)a = f_;
        ((int*)a)[2] = e_;
        return a;
    }

    internal unsafe static DiyFloat* SubtractDiyFloat(DiyFloat* a, DiyFloat* x, DiyFloat* y)
    {
        *(ulong*)a = *(ulong*)x - *(ulong*)y;
        ((int*)a)[2] = ((int*)x)[2];
        return a;
    }

    internal unsafe static DiyFloat* MultiplyDiyFloat(DiyFloat* a, DiyFloat* x, DiyFloat* y)
    {
        ulong crossLowHigh, crossHighLow, yHigh, yLow, xHigh;

        ulong xLow = *(ulong*)x & 4294967295UL;
        xHigh = *(ulong*)x >> 32;
        yLow = *(ulong*)y & 4294967295UL;
        yHigh = *(ulong*)y >> 32;
        crossHighLow = yHigh * xLow;
        crossLowHigh = yLow * xHigh;
        *(ulong*)a = (((yLow * xLow >> 32) + (crossLowHigh & 4294967295UL) + (crossHighLow & 4294967295UL) + 2147483648UL) >> 32) + yHigh * xHigh + (crossLowHigh >> 32) + (crossHighLow >> 32);
        ((int*)a)[2] = ((int*)y)[2] + ((int*)x)[2] + 64;
        return a;
    }

    internal unsafe static DiyFloat* ScaleDiyFloat(DiyFloat* a, DiyFloat* x, int target_exponent)
    {
        *(ulong*)a = *(ulong*)x << (((int*)x)[2] - target_exponent);
        ((int*)a)[2] = target_exponent;
        return a;
    }

    internal unsafe static int CountDecimalDigits(uint n, uint* pow10)
    {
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
