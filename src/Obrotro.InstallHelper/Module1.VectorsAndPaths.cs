internal partial class Module1
{
    /// <summary>
    /// Frees a buffer of _Count 20-byte elements. The byte size picks the release path, so _Count
    /// must equal the count used when the buffer was allocated, because AllocateElements20 uses the
    /// same 4096-byte threshold. Example: 204 elements are 4080 bytes and go straight to delete;
    /// 205 elements are 4100 bytes and take the large-block path.
    /// </summary>
    internal static unsafe void FreeBlock20(std.Allocator20* _Al, std.Element20* _Ptr, uint _Count)
    {
        uint size = _Count * 20u;
        void* block = _Ptr;
        if (size >= 4096u)
        {
            // Large blocks are not freed at _Ptr itself. They are freed from the pointer stored
            // just before _Ptr, with 35 extra bytes counted in the size handed to delete.
            size += 35u;
            void* realBlock = ((void**)_Ptr)[-1];
            // The stored start must lie between 4 and 35 bytes before _Ptr. As an unsigned value,
            // a start at or after _Ptr - 4 wraps to a huge number, so it also falls into the
            // _invoke_watson branch.
            if ((nuint)((byte*)_Ptr - (byte*)realBlock - 4) > 31u)
            {
                _invoke_watson(null, null, null, 0u, 0u);
            }
            else
            {
                block = realBlock;
            }
        }
        delete(block, size);
    }

    /// <summary>
    /// Reinterprets the same address and reads no fields.
    /// </summary>
    internal static unsafe std.Vector20* AsVectorBase(std.ProxyBase20* proxy)
    {
        return (std.Vector20*)proxy;
    }

    internal static unsafe GalretiaHLib.CCompareHelpers.CStringLessNoCase* AsCompareHelper(std.ProxyBase20* proxy)
    {
        return (GalretiaHLib.CCompareHelpers.CStringLessNoCase*)proxy;
    }

    /// <summary>
    /// Returns the largest count whose size in 20-byte elements still fits in 32 bits: 214748364 ×
    /// 20 = 4294967280, while one more element would need 4294967300. The proxy argument is not
    /// read.
    /// </summary>
    internal static unsafe uint MaxCount20(std.ProxyBase20* proxy)
    {
        return 214748364u;
    }

    internal static unsafe ATL.NativeHandle* PassThroughStringData(ATL.NativeHandle* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Increments the 32-bit count at byte offset 8 of data, its third int. Unlike AddRefHandle,
    /// there is no null check, so data must not be null.
    /// </summary>
    internal static unsafe void AddRefCount(GalretiaHLib.SharedDataHandle.CData* data)
    {
        ((int*)data)[2] += 1;
    }

    /// <summary>
    /// Uses the same release logic as FreeBlock20 with 24-byte elements. 170 elements (4080 bytes)
    /// go straight to delete, while 171 elements (4104 bytes) take the large-block path with a size
    /// of 4139.
    /// </summary>
    internal static unsafe void FreeBlock24(std.Allocator24* _Al, std.Element24* _Ptr, uint _Count)
    {
        uint size = _Count * 24u;
        void* block = _Ptr;
        if (size >= 4096u)
        {
            size += 35u;
            void* realBlock = ((void**)_Ptr)[-1];
            if ((nuint)((byte*)_Ptr - (byte*)realBlock - 4) > 31u)
            {
                _invoke_watson(null, null, null, 0u, 0u);
            }
            else
            {
                block = realBlock;
            }
        }
        delete(block, size);
    }

    internal static unsafe GalretiaHLib.CCompareHelpers.CStringLessNoCase* AsCompareHelperW(std.ProxyBase24* proxy)
    {
        return (GalretiaHLib.CCompareHelpers.CStringLessNoCase*)proxy;
    }

    /// <summary>
    /// 178956970 × 24 = 4294967280 fits in 32 bits, and one more element would not. Every 24-byte
    /// allocator and the value vector below use the same limit.
    /// </summary>
    internal static unsafe uint MaxCount24(std.ProxyBase24* proxy)
    {
        return 178956970u;
    }

    /// <summary>
    /// Identical to FreeBlock24 apart from the element and allocator types.
    /// </summary>
    internal static unsafe void FreeBlock24Alt(std.Allocator24Alt* _Al, std.Element24Alt* _Ptr, uint _Count)
    {
        uint size = _Count * 24u;
        void* block = _Ptr;
        if (size >= 4096u)
        {
            size += 35u;
            void* realBlock = ((void**)_Ptr)[-1];
            if ((nuint)((byte*)_Ptr - (byte*)realBlock - 4) > 31u)
            {
                _invoke_watson(null, null, null, 0u, 0u);
            }
            else
            {
                block = realBlock;
            }
        }
        delete(block, size);
    }

    internal static unsafe GalretiaHLib.CCompareHelpers.CStringLessNoCase* AsCompareHelperAlt(std.ProxyBase24Alt* proxy)
    {
        return (GalretiaHLib.CCompareHelpers.CStringLessNoCase*)proxy;
    }

    internal static unsafe uint MaxCount24Alt(std.ProxyBase24Alt* proxy)
    {
        return 178956970u;
    }

    /// <summary>
    /// Reads the data pointer held in the handle's first field and increments its count at byte
    /// offset 8. An empty handle, whose data pointer is null, is left untouched.
    /// </summary>
    internal static unsafe void AddRefHandle(GalretiaHLib.RefCountHandle* handle)
    {
        GalretiaHLib.RefCountHandle.CData* data = *(GalretiaHLib.RefCountHandle.CData**)handle;
        if (data != null)
        {
            ((int*)data)[2] += 1;
        }
    }

    /// <summary>
    /// Does nothing; neither the vector nor the range is read or changed.
    /// </summary>
    internal static unsafe void NoOpNodeLink(std.IndexedVector* vector, GalretiaHLib.AgzHandle* first, GalretiaHLib.AgzHandle* last)
    {
    }

    /// <summary>
    /// Computes the new capacity for a vector of 4-byte node slots. The current capacity is the
    /// byte span from field 0 to field 2 divided by 4; it is grown by half and never returned below
    /// _Newsize. Example: capacity 10 gives 15, so _Newsize 12 yields 15 and _Newsize 20 yields 20.
    /// An empty vector (capacity 0) yields _Newsize.
    /// </summary>
    internal static unsafe uint NodeGrowCapacity(std.IndexedVector* vector, uint _Newsize)
    {
        byte** bounds = (byte**)vector;
        uint capacity = (uint)((bounds[2] - bounds[0]) >> 2);
        // The test is written as a subtraction so that capacity + capacity/2 is never computed
        // when it would pass 1073741823, the largest slot count whose byte size (×4 = 4294967292)
        // fits in 32 bits. In that case the cap itself is returned.
        if (capacity > 1073741823u - (capacity >> 1))
        {
            return 1073741823u;
        }
        uint geometric = (capacity >> 1) + capacity;
        uint result;
        if (geometric >= _Newsize)
        {
            result = geometric;
        }
        else
        {
            result = _Newsize;
        }
        return result;
    }

    /// <summary>
    /// Allocates _Count 4-byte node slots, matching the 4-byte stride used by AppendNodeSlot and
    /// NodeGrowCapacity. Counts above 1073741823 go to ThrowBadArrayNewLength before the shift,
    /// which would otherwise drop high bits.
    /// </summary>
    internal static unsafe GalretiaHLib.AgzHandle* AllocateNodes(std.NodeAllocator* allocator, uint _Count)
    {
        if (_Count > 1073741823u)
        {
            ThrowBadArrayNewLength();
        }
        uint size = _Count << 2;
        void* block;
        // A zero count returns null without allocating. 1024 slots (4096 bytes) go to
        // AllocateAligned and 1023 slots (4092 bytes) go to @new, which is the same 4096-byte
        // split the FreeBlock and FreeElements methods test.
        if (size == 0u)
        {
            block = null;
        }
        else if (size >= 4096u)
        {
            block = AllocateAligned(size);
        }
        else
        {
            block = @new(size);
        }
        return (GalretiaHLib.AgzHandle*)block;
    }

    /// <summary>
    /// Runs DestroyOwnedBlock8 first, then frees the 8-byte block itself only when bit 0 of flags
    /// is set. This lets a caller destroy an object in place without releasing its storage. The
    /// same pointer is returned in both cases.
    /// </summary>
    internal static unsafe void* ReleaseOwnedBlock8(std.OwnedBlock8* block, uint flags)
    {
        DestroyOwnedBlock8(block);
        if ((flags & 1u) != 0u)
        {
            delete(block, 8u);
        }
        return block;
    }

    /// <summary>
    /// Same steps as ReleaseOwnedBlock8 for the alternate block type.
    /// </summary>
    internal static unsafe void* ReleaseOwnedBlock8Alt(std.OwnedBlock8Alt* block, uint flags)
    {
        DestroyOwnedBlock8Alt(block);
        if ((flags & 1u) != 0u)
        {
            delete(block, 8u);
        }
        return block;
    }

    internal static unsafe std.Element24Alt** PassThroughBufferPtr(std.Element24Alt** _Val)
    {
        return _Val;
    }

    internal static unsafe std.Element24** PassThroughBufferPtrAlt(std.Element24** _Val)
    {
        return _Val;
    }

    internal static unsafe std.Element20** PassThroughBufferPtrB(std.Element20** _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Clears the slot's first pointer field before AssignAgzHandle runs, so the slot reads as an
    /// empty handle (what IsNullNode tests) instead of holding leftover bytes. The allocator is not
    /// used.
    /// </summary>
    internal static unsafe void ConstructNode(std.NodeAllocator* allocator, GalretiaHLib.AgzHandle* _Ptr, GalretiaHLib.AgzHandle* source)
    {
        *(void**)_Ptr = null;
        AssignAgzHandle(_Ptr, source);
    }

    internal static unsafe GalretiaHLib.AgzHandle* PassThroughNodePtr(GalretiaHLib.AgzHandle* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Field 1 of the slot is the write position. The handle is built there from source, then the
    /// position moves forward by one 4-byte node slot. No bound is checked here, so the caller must
    /// ensure room remains.
    /// </summary>
    internal static unsafe void AppendNodeSlot(std.NodeSlot* slot, GalretiaHLib.AgzHandle* source)
    {
        byte** cursor = (byte**)slot;
        GalretiaHLib.AgzHandle* target = (GalretiaHLib.AgzHandle*)cursor[1];
        *(void**)target = null;
        AssignAgzHandle(target, source);
        // Advances by 4 bytes, matching the slot size assumed by AllocateNodes and
        // NodeGrowCapacity.
        cursor[1] += 4;
    }

    /// <summary>
    /// Copies the element pointer only; nothing it points to is duplicated.
    /// </summary>
    internal static unsafe void AssignElement20(std.Element20** _Obj, std.Element20** source)
    {
        *_Obj = *source;
    }

    internal static unsafe void AssignElement24(std.Element24** _Obj, std.Element24** source)
    {
        *_Obj = *source;
    }

    internal static unsafe void AssignElement24Alt(std.Element24Alt** _Obj, std.Element24Alt** source)
    {
        *_Obj = *source;
    }

    internal static unsafe std.Vector20* PassThroughVector20(std.Vector20* _Val)
    {
        return _Val;
    }

    internal static unsafe void InitVectorBuffer20(std.VectorBuffer20* buffer)
    {
        ((void**)buffer)[1] = null;
        void* block = @new(20u);
        ((void**)buffer)[1] = block;
    }

    /// <summary>
    /// Stores the allocator in field 0 and leaves field 1 empty; unlike InitVectorBuffer20, nothing
    /// is allocated.
    /// </summary>
    internal static unsafe std.VectorBuffer20* InitVectorBuffer20From(std.VectorBuffer20* buffer, std.Allocator20* _Al_)
    {
        ((std.Allocator20**)buffer)[0] = _Al_;
        ((void**)buffer)[1] = null;
        return buffer;
    }

    /// <summary>
    /// Same two steps as InitVectorBuffer20, with a 24-byte block.
    /// </summary>
    internal static unsafe void InitVectorBuffer24(std.VectorBuffer24* buffer)
    {
        ((void**)buffer)[1] = null;
        void* block = @new(24u);
        ((void**)buffer)[1] = block;
    }

    internal static unsafe std.VectorBuffer24* InitVectorBuffer24From(std.VectorBuffer24* buffer, std.Allocator24* _Al_)
    {
        ((std.Allocator24**)buffer)[0] = _Al_;
        ((void**)buffer)[1] = null;
        return buffer;
    }

    /// <summary>
    /// Same steps as InitVectorBuffer24 for the alternate buffer type.
    /// </summary>
    internal static unsafe void InitVectorBuffer24Alt(std.VectorBuffer24Alt* buffer)
    {
        ((void**)buffer)[1] = null;
        void* block = @new(24u);
        ((void**)buffer)[1] = block;
    }

    internal static unsafe std.VectorBuffer24Alt* InitVectorBuffer24AltFrom(std.VectorBuffer24Alt* buffer, std.Allocator24Alt* _Al_)
    {
        ((std.Allocator24Alt**)buffer)[0] = _Al_;
        ((void**)buffer)[1] = null;
        return buffer;
    }

    internal static unsafe GalretiaHLib.CCompareHelpers.CStringLessNoCase* AsCompareHelperB(std.CompareHandle* handle)
    {
        return (GalretiaHLib.CCompareHelpers.CStringLessNoCase*)handle;
    }

    /// <summary>
    /// Clears only the first two pointer fields and frees nothing they pointed to, so the vector
    /// must not own a buffer at this point.
    /// </summary>
    internal static unsafe std.Vector20* ResetVector20(std.Vector20* vector)
    {
        ((void**)vector)[0] = null;
        ((void**)vector)[1] = null;
        return vector;
    }

    internal static unsafe uint MaxCount20Of(std.Allocator20* allocator)
    {
        return 214748364u;
    }

    /// <summary>
    /// Allocates _Count 20-byte elements with the same routing as AllocateNodes. The count limit
    /// keeps _Count × 20 from wrapping: 214748365 is rejected, while 214748364 (4294967280 bytes)
    /// passes. Release the result with FreeElements20 or FreeBlock20, passing the same count.
    /// </summary>
    internal static unsafe std.Element20* AllocateElements20(std.Allocator20* allocator, uint _Count)
    {
        if (_Count > 214748364u)
        {
            ThrowBadArrayNewLength();
        }
        uint size = _Count * 20u;
        void* block;
        if (size == 0u)
        {
            block = null;
        }
        else if (size >= 4096u)
        {
            block = AllocateAligned(size);
        }
        else
        {
            block = @new(size);
        }
        return (std.Element20*)block;
    }

    /// <summary>
    /// Same release logic as FreeBlock20; the allocator argument is not read.
    /// </summary>
    internal static unsafe void FreeElements20(std.Allocator20* allocator, std.Element20* _Ptr, uint _Count)
    {
        uint size = _Count * 20u;
        void* block = _Ptr;
        if (size >= 4096u)
        {
            size += 35u;
            void* realBlock = ((void**)_Ptr)[-1];
            if ((nuint)((byte*)_Ptr - (byte*)realBlock - 4) > 31u)
            {
                _invoke_watson(null, null, null, 0u, 0u);
            }
            else
            {
                block = realBlock;
            }
        }
        delete(block, size);
    }

    internal static unsafe std.Allocator20* PassThroughAllocator20(std.Allocator20* allocator)
    {
        return allocator;
    }

    internal static unsafe std.Allocator20* AsAllocator20(std.ProxyBase20* proxy)
    {
        return (std.Allocator20*)proxy;
    }

    /// <summary>
    /// Same increment as AddRefCount for the other data type; data must be non-null.
    /// </summary>
    internal static unsafe void AddRefCountAlt(GalretiaHLib.RefCountHandle.CData* data)
    {
        ((int*)data)[2] += 1;
    }

    internal static unsafe GalretiaHLib.CCompareHelpers.CStringLessNoCase* AsCompareHelperC(std.CompareHandleAlt* handle)
    {
        return (GalretiaHLib.CCompareHelpers.CStringLessNoCase*)handle;
    }

    /// <summary>
    /// Clears the first two pointer fields without freeing what they pointed to.
    /// </summary>
    internal static unsafe std.VectorHeader* ResetVectorHeader(std.VectorHeader* header)
    {
        ((void**)header)[0] = null;
        ((void**)header)[1] = null;
        return header;
    }

    internal static unsafe uint MaxCount24Of(std.Allocator24* allocator)
    {
        return 178956970u;
    }

    /// <summary>
    /// Same routing as AllocateElements20, with 24-byte elements and a limit of 178956970.
    /// </summary>
    internal static unsafe std.Element24* AllocateElements24(std.Allocator24* allocator, uint _Count)
    {
        if (_Count > 178956970u)
        {
            ThrowBadArrayNewLength();
        }
        uint size = _Count * 24u;
        void* block;
        if (size == 0u)
        {
            block = null;
        }
        else if (size >= 4096u)
        {
            block = AllocateAligned(size);
        }
        else
        {
            block = @new(size);
        }
        return (std.Element24*)block;
    }

    /// <summary>
    /// Release counterpart of AllocateElements24. It must receive the count used at allocation so
    /// the 4096-byte test picks the same path.
    /// </summary>
    internal static unsafe void FreeElements24(std.Allocator24* allocator, std.Element24* _Ptr, uint _Count)
    {
        uint size = _Count * 24u;
        void* block = _Ptr;
        if (size >= 4096u)
        {
            size += 35u;
            void* realBlock = ((void**)_Ptr)[-1];
            if ((nuint)((byte*)_Ptr - (byte*)realBlock - 4) > 31u)
            {
                _invoke_watson(null, null, null, 0u, 0u);
            }
            else
            {
                block = realBlock;
            }
        }
        delete(block, size);
    }

    internal static unsafe std.Allocator24* PassThroughAllocator24(std.Allocator24* allocator)
    {
        return allocator;
    }

    internal static unsafe std.Allocator24* AsAllocator24(std.ProxyBase24* proxy)
    {
        return (std.Allocator24*)proxy;
    }

    internal static unsafe GalretiaHLib.CCompareHelpers.CStringLessNoCase* AsCompareHelperD(std.CompareHandleBase* handle)
    {
        return (GalretiaHLib.CCompareHelpers.CStringLessNoCase*)handle;
    }

    internal static unsafe std.VectorHeaderAlt* ResetVectorHeaderAlt(std.VectorHeaderAlt* header)
    {
        ((void**)header)[0] = null;
        ((void**)header)[1] = null;
        return header;
    }

    internal static unsafe uint MaxCount24AltOf(std.Allocator24Alt* allocator)
    {
        return 178956970u;
    }

    /// <summary>
    /// Counterpart of AllocateElements24 for the alternate element type, with the identical limit
    /// and routing.
    /// </summary>
    internal static unsafe std.Element24Alt* AllocateElements24Alt(std.Allocator24Alt* allocator, uint _Count)
    {
        if (_Count > 178956970u)
        {
            ThrowBadArrayNewLength();
        }
        uint size = _Count * 24u;
        void* block;
        if (size == 0u)
        {
            block = null;
        }
        else if (size >= 4096u)
        {
            block = AllocateAligned(size);
        }
        else
        {
            block = @new(size);
        }
        return (std.Element24Alt*)block;
    }

    /// <summary>
    /// Release counterpart of AllocateElements24Alt.
    /// </summary>
    internal static unsafe void FreeElements24Alt(std.Allocator24Alt* allocator, std.Element24Alt* _Ptr, uint _Count)
    {
        uint size = _Count * 24u;
        void* block = _Ptr;
        if (size >= 4096u)
        {
            size += 35u;
            void* realBlock = ((void**)_Ptr)[-1];
            if ((nuint)((byte*)_Ptr - (byte*)realBlock - 4) > 31u)
            {
                _invoke_watson(null, null, null, 0u, 0u);
            }
            else
            {
                block = realBlock;
            }
        }
        delete(block, size);
    }

    internal static unsafe std.Allocator24Alt* PassThroughAllocator24Alt(std.Allocator24Alt* allocator)
    {
        return allocator;
    }

    internal static unsafe std.Allocator24Alt* AsAllocator24Alt(std.ProxyBase24Alt* proxy)
    {
        return (std.Allocator24Alt*)proxy;
    }

    internal static unsafe GalretiaHLib.AgzHandle* PassThroughNodePtrAlt(GalretiaHLib.AgzHandle* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same steps as ConstructNode: the slot is nulled first so AssignAgzHandle sees an empty
    /// handle.
    /// </summary>
    internal static unsafe void ConstructNodeAlt(std.NodeAllocator* allocator, GalretiaHLib.AgzHandle* _Ptr, GalretiaHLib.AgzHandle* source)
    {
        *(void**)_Ptr = null;
        AssignAgzHandle(_Ptr, source);
    }

    internal static unsafe std.Element20** PassThroughElementPtr20(std.Element20** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.Element24** PassThroughElementPtr24(std.Element24** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.Element24Alt** PassThroughElementPtr24Alt(std.Element24Alt** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns the byte size of _Count 20-byte elements, rejecting any count whose product would
    /// wrap past 32 bits.
    /// </summary>
    internal static uint ByteSize20(uint _Count)
    {
        if (_Count > 214748364u)
        {
            ThrowBadArrayNewLength();
        }
        return _Count * 20u;
    }

    /// <summary>
    /// The 24-byte version of ByteSize20, with a limit of 178956970.
    /// </summary>
    internal static uint ByteSize24(uint _Count)
    {
        if (_Count > 178956970u)
        {
            ThrowBadArrayNewLength();
        }
        return _Count * 24u;
    }

    internal static unsafe std.Allocator20* AsAllocator20Proxy(std.CompressedAllocator* proxy)
    {
        return (std.Allocator20*)proxy;
    }

    internal static unsafe std.Allocator24* AsAllocator24Proxy(std.CompressedAllocatorBase* proxy)
    {
        return (std.Allocator24*)proxy;
    }

    internal static unsafe std.Allocator24Alt* AsAllocator24AltProxy(std.CompressedAllocatorAlt* proxy)
    {
        return (std.Allocator24Alt*)proxy;
    }

    /// <summary>
    /// Placement form: returns _Where unchanged and allocates nothing; size and tag are ignored.
    /// </summary>
    internal static unsafe void* PlacementNew(uint size, void* _Where, PlacementUnitA.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// Matching placement delete, which releases nothing.
    /// </summary>
    internal static unsafe void delete(void* block, void* _Where, PlacementUnitA.__clr_placement_new_t tag)
    {
    }

    /// <summary>
    /// Registers ExitHandlerA through _atexit_m.
    /// </summary>
    internal static unsafe void RegisterExitHandlerA()
    {
        _atexit_m(&ExitHandlerA);
    }

    /// <summary>
    /// Calls DestroyGlobalObject. The B to G variants below follow the same register/run pairing.
    /// </summary>
    internal static unsafe void RunExitHandlerA()
    {
        DestroyGlobalObject();
    }

    internal static unsafe void* PlacementNew(uint size, void* _Where, PlacementUnitB.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void delete(void* block, void* _Where, PlacementUnitB.__clr_placement_new_t tag)
    {
    }

    internal static unsafe void RegisterExitHandlerB()
    {
        _atexit_m(&ExitHandlerB);
    }

    internal static unsafe void RunExitHandlerB()
    {
        DestroyGlobalObject();
    }

    /// <summary>
    /// Moves the three slot pointers (first, last, end) from _Right into target and leaves _Right
    /// empty. Each field of _Right is read and cleared before target is written, so moving a vector
    /// onto itself leaves its pointers as they were. Target's previous pointers are overwritten
    /// without being freed.
    /// </summary>
    internal static unsafe std.IndexedVector* MoveNodeVector(std.IndexedVector* target, std.IndexedVector* _Right)
    {
        GalretiaHLib.AgzHandle** source = (GalretiaHLib.AgzHandle**)_Right;
        GalretiaHLib.AgzHandle* end = source[2];
        source[2] = null;
        GalretiaHLib.AgzHandle* last = source[1];
        source[1] = null;
        GalretiaHLib.AgzHandle* first = source[0];
        source[0] = null;
        GalretiaHLib.AgzHandle** destination = (GalretiaHLib.AgzHandle**)target;
        destination[0] = first;
        destination[1] = last;
        destination[2] = end;
        return target;
    }

    internal static unsafe std.NodeAllocator* PassThroughNodeAllocator(std.NodeAllocator* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Stores *_New_val into *_Val and returns the value it replaced; _New_val itself is left
    /// unchanged.
    /// </summary>
    internal static unsafe GalretiaHLib.AgzHandle* ExchangeNodePtr(GalretiaHLib.AgzHandle** _Val, void** _New_val)
    {
        GalretiaHLib.AgzHandle* previous = *_Val;
        *_Val = (GalretiaHLib.AgzHandle*)*_New_val;
        return previous;
    }

    /// <summary>
    /// Copies the pointers found through first, last and end into the pair, in that order. The tag
    /// and allocator are not used.
    /// </summary>
    internal static unsafe std.NodePair* AssignNodeRange(std.NodePair* pair, std._One_then_variadic_args_t tag, std.NodeAllocator* _Val1, GalretiaHLib.AgzHandle** first, GalretiaHLib.AgzHandle** last, GalretiaHLib.AgzHandle** end)
    {
        GalretiaHLib.AgzHandle** fields = (GalretiaHLib.AgzHandle**)pair;
        fields[0] = *first;
        fields[1] = *last;
        fields[2] = *end;
        return pair;
    }

    /// <summary>
    /// An allocator copy with no state to copy: source is ignored and allocator is returned as-is.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.NodeAllocator* CopyNodeAllocator(std.NodeAllocator* allocator, std.NodeAllocator* source)
    {
        return allocator;
    }

    internal static unsafe std.NodeAllocator* PassThroughNodeAllocatorAlt(std.NodeAllocator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe GalretiaHLib.AgzHandle** PassThroughNodePtrPtr(GalretiaHLib.AgzHandle** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Uses the same field order as MoveNodeVector: first, last, end.
    /// </summary>
    internal static unsafe std.NodeRange* InitNodeRange(std.NodeRange* range, GalretiaHLib.AgzHandle* _First, GalretiaHLib.AgzHandle* _Last, GalretiaHLib.AgzHandle* _End)
    {
        GalretiaHLib.AgzHandle** fields = (GalretiaHLib.AgzHandle**)range;
        fields[0] = _First;
        fields[1] = _Last;
        fields[2] = _End;
        return range;
    }

    internal static unsafe void* PlacementNew(uint size, void* _Where, PlacementUnitC.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void RegisterExitHandlerC()
    {
        _atexit_m(&ExitHandlerC);
    }

    internal static unsafe void RunExitHandlerC()
    {
        DestroyGlobalObject();
    }

    /// <summary>
    /// Returns true when the handle's first pointer field is null; the second parameter is not
    /// read.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNullNode(GalretiaHLib.AgzHandle* node, int @null)
    {
        return *(void**)node == null;
    }

    internal static unsafe void* PlacementNew(uint size, void* _Where, PlacementUnitD.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void delete(void* block, void* _Where, PlacementUnitD.__clr_placement_new_t tag)
    {
    }

    internal static unsafe void RegisterExitHandlerD()
    {
        _atexit_m(&ExitHandlerD);
    }

    internal static unsafe void RunExitHandlerD()
    {
        DestroyGlobalObject();
    }

    /// <summary>
    /// Field 0 takes the exit type and field 1 the wait. The other overload stores seconds × 1000,
    /// so 10000 here is what that overload would store for 10 seconds.
    /// </summary>
    internal static unsafe ProcessManager.WorkspaceProcessExitOptions* InitWorkspaceProcessExitOptions(ProcessManager.WorkspaceProcessExitOptions* options, ProcessManager.WORKSPACE_PROCESS_EXIT_TYPE workspace_process_exit_type)
    {
        ((int*)options)[0] = (int)workspace_process_exit_type;
        ((int*)options)[1] = 10000;
        return options;
    }

    /// <summary>
    /// Example: wait_timeout_in_seconds 30 stores 30000 in field 1.
    /// </summary>
    internal static unsafe ProcessManager.WorkspaceProcessExitOptions* InitWorkspaceProcessExitOptions(ProcessManager.WorkspaceProcessExitOptions* options, ProcessManager.WORKSPACE_PROCESS_EXIT_TYPE workspace_process_exit_type, uint wait_timeout_in_seconds)
    {
        ((int*)options)[0] = (int)workspace_process_exit_type;
        ((int*)options)[1] = (int)wait_timeout_in_seconds * 1000;
        return options;
    }

    /// <summary>
    /// Sets only the first two fields, begin and end; any third field is left as it was.
    /// </summary>
    internal static unsafe std.ValueVector* InitValueRange(std.ValueVector* vector, std.CompactStringStorage* _First_arg, std.CompactStringStorage* _Last_arg)
    {
        std.CompactStringStorage** bounds = (std.CompactStringStorage**)vector;
        bounds[0] = _First_arg;
        bounds[1] = _Last_arg;
        return vector;
    }

    /// <summary>
    /// Field 1 is the end position; ValueVectorBegin reads field 0.
    /// </summary>
    internal static unsafe std.CompactStringStorage* ValueVectorEnd(std.NativeBuffer* buffer)
    {
        return ((std.CompactStringStorage**)buffer)[1];
    }

    internal static unsafe std.CompactStringStorage* ValueVectorBegin(std.NativeBuffer* buffer)
    {
        return ((std.CompactStringStorage**)buffer)[0];
    }

    internal static unsafe void ReleaseValueVector(std.NativeBuffer* buffer)
    {
        TidyNativeBuffer(buffer);
    }

    internal static unsafe std.ForwardRange* InitForwardRange(std.ForwardRange* range)
    {
        return range;
    }

    internal static unsafe std.CompactStringStorage* PassThroughValueItem(std.CompactStringStorage* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Zeroes three pointer fields; the tag and _Val1 are not read.
    /// </summary>
    internal static unsafe std.ValueAllocatorBase* InitValueAllocator(std.ValueAllocatorBase* allocator, std._One_then_variadic_args_t tag, std.ForwardRange* _Val1)
    {
        void** fields = (void**)allocator;
        fields[0] = null;
        fields[1] = null;
        fields[2] = null;
        return allocator;
    }

    /// <summary>
    /// Derives the item count from the byte span between begin and end, at 24 bytes per item:
    /// fields 72 bytes apart give 3. An empty vector, with both fields null, gives 0.
    /// </summary>
    internal static unsafe uint ValueVectorSize(std.ValueVector* vector)
    {
        byte** bounds = (byte**)vector;
        return (uint)((bounds[1] - bounds[0]) / 24);
    }

    internal static unsafe std.CompactStringStorage* ValueVectorEndAlt(std.ValueVector* vector)
    {
        return ((std.CompactStringStorage**)vector)[1];
    }

    internal static unsafe std.CompactStringStorage* ValueVectorBeginAlt(std.ValueVector* vector)
    {
        return ((std.CompactStringStorage**)vector)[0];
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.ForwardRange* CopyForwardRange(std.ForwardRange* range, std.ForwardRange* source)
    {
        return range;
    }

    internal static unsafe std.ForwardRange* PassThroughValueAllocatorAlt(std.ForwardRange* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.CompactStringStorage** PassThroughValueItemPtr(std.CompactStringStorage** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.CompactStringStorage* DereferenceValueItemPtr(std.CompactStringStorage** _It)
    {
        return *_It;
    }

    /// <summary>
    /// Zeroes all three pointer fields of the range.
    /// </summary>
    internal static unsafe std.IteratorRange* InitValueBuilder(std.IteratorRange* range)
    {
        void** fields = (void**)range;
        fields[0] = null;
        fields[1] = null;
        fields[2] = null;
        return range;
    }

    /// <summary>
    /// Tidies the buffer the guard points to. If the guard's pointer is null, nothing happens and
    /// the buffer is left alone.
    /// </summary>
    internal static unsafe void ReleaseValueGuard(std.ValueGuard* guard)
    {
        std.NativeBuffer* buffer = *(std.NativeBuffer**)guard;
        if (buffer != null)
        {
            TidyNativeBuffer(buffer);
        }
    }

    internal static unsafe std.ForwardRange* AsValueAllocator(std.NativeBuffer* buffer)
    {
        return (std.ForwardRange*)buffer;
    }

    /// <summary>
    /// Checks the capacity against 178956970 first, so an oversized request reaches
    /// ThrowVectorTooLong. Without this check, AllocateValueVector would raise
    /// ThrowBadArrayNewLength for the same value.
    /// </summary>
    internal static unsafe void ReserveValueVector(std.NativeBuffer* buffer, uint _Newcapacity)
    {
        if (_Newcapacity > 178956970u)
        {
            ThrowVectorTooLong();
        }
        AllocateValueVector(buffer, _Newcapacity);
    }

    /// <summary>
    /// Release counterpart of AllocateValueItems and AllocateValueVector for 24-byte items; the
    /// count must match the one used at allocation.
    /// </summary>
    internal static unsafe void FreeValueItems(std.ForwardRange* allocator, std.CompactStringStorage* _Ptr, uint _Count)
    {
        uint size = _Count * 24u;
        void* block = _Ptr;
        if (size >= 4096u)
        {
            size += 35u;
            void* realBlock = ((void**)_Ptr)[-1];
            if ((nuint)((byte*)_Ptr - (byte*)realBlock - 4) > 31u)
            {
                _invoke_watson(null, null, null, 0u, 0u);
            }
            else
            {
                block = realBlock;
            }
        }
        delete(block, size);
    }

    internal static unsafe std.CompactStringStorage** PassThroughValueItemPtrAlt(std.CompactStringStorage** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copy-constructs source at the write position in field 1 and advances that position by one
    /// 24-byte item. No capacity is checked, so the caller must have reserved room.
    /// </summary>
    internal static unsafe void AppendValueItem(std.InsertCursor* cursor, std.CompactStringStorage* source)
    {
        byte** fields = (byte**)cursor;
        CopyConstructStorage((std.CompactStringStorage*)fields[1], source);
        fields[1] += 24;
    }

    internal static unsafe std.CompactStringStorage* PassThroughValueItemAlt(std.CompactStringStorage* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Moves field 0 up to the write position in field 1 and returns that position. The items
    /// between the two fields are those appended since InitValueBuilderRange or the last call here.
    /// </summary>
    internal static unsafe std.CompactStringStorage* AdvanceValueBuilder(std.InsertCursor* cursor)
    {
        std.CompactStringStorage** fields = (std.CompactStringStorage**)cursor;
        fields[0] = fields[1];
        return fields[1];
    }

    /// <summary>
    /// Starts both positions at _Dest, so nothing has been appended yet; field 2 keeps the
    /// allocator.
    /// </summary>
    internal static unsafe std.InsertCursor* InitValueBuilderRange(std.InsertCursor* cursor, std.CompactStringStorage* _Dest, std.ForwardRange* _Al_)
    {
        void** fields = (void**)cursor;
        fields[0] = _Dest;
        fields[1] = _Dest;
        fields[2] = _Al_;
        return cursor;
    }

    internal static unsafe std.ForwardRange* AsValueAllocatorAlt(std.ValueAllocatorBase* allocator)
    {
        return (std.ForwardRange*)allocator;
    }

    internal static unsafe void AllocateValueVector(std.NativeBuffer* buffer, uint _Newcapacity)
    {
        if (_Newcapacity > 178956970u)
        {
            ThrowBadArrayNewLength();
        }
        uint size = _Newcapacity * 24u;
        void* block;
        if (size == 0u)
        {
            block = null;
        }
        else if (size >= 4096u)
        {
            block = AllocateAligned(size);
        }
        else
        {
            block = @new(size);
        }
        byte** bounds = (byte**)buffer;
        bounds[0] = (byte*)block;
        bounds[1] = (byte*)block;
        bounds[2] = (byte*)block + _Newcapacity * 24u;
    }

    internal static unsafe uint ValueVectorMaxCount(std.NativeBuffer* buffer)
    {
        return 178956970u;
    }

    internal static unsafe std.CompactStringStorage* PassThroughValueItemB(std.CompactStringStorage* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copy-constructs into storage at _Ptr; the allocator is ignored.
    /// </summary>
    internal static unsafe void ConstructValueItem(std.ForwardRange* allocator, std.CompactStringStorage* _Ptr, std.CompactStringStorage* source)
    {
        CopyConstructStorage(_Ptr, source);
    }

    /// <summary>
    /// Same steps as AllocateValueItemsAlt, except the count arrives through a pointer and is read
    /// once at the start.
    /// </summary>
    internal static unsafe std.CompactStringStorage* AllocateValueItems(std.ForwardRange* _Al, uint* _Count)
    {
        uint count = *_Count;
        if (count > 178956970u)
        {
            ThrowBadArrayNewLength();
        }
        uint size = count * 24u;
        void* block;
        if (size == 0u)
        {
            block = null;
        }
        else if (size >= 4096u)
        {
            block = AllocateAligned(size);
        }
        else
        {
            block = @new(size);
        }
        return (std.CompactStringStorage*)block;
    }

    internal static unsafe uint ValueAllocatorMaxCount(std.ForwardRange* allocator)
    {
        return 178956970u;
    }

    internal static unsafe std.ForwardRange* AsValueAllocatorB(std.NativeBuffer* buffer)
    {
        return (std.ForwardRange*)buffer;
    }

    internal static unsafe std.ForwardRange* AsValueAllocatorC(std.ValueAllocatorBase* allocator)
    {
        return (std.ForwardRange*)allocator;
    }

    /// <summary>
    /// Uses the same limit and 4096-byte routing as AllocateValueVector without touching any vector
    /// fields.
    /// </summary>
    internal static unsafe std.CompactStringStorage* AllocateValueItemsAlt(std.ForwardRange* allocator, uint _Count)
    {
        if (_Count > 178956970u)
        {
            ThrowBadArrayNewLength();
        }
        uint size = _Count * 24u;
        void* block;
        if (size == 0u)
        {
            block = null;
        }
        else if (size >= 4096u)
        {
            block = AllocateAligned(size);
        }
        else
        {
            block = @new(size);
        }
        return (std.CompactStringStorage*)block;
    }

    internal static unsafe void* PlacementNew(uint size, void* _Where, PlacementUnitE.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void RegisterExitHandlerE()
    {
        _atexit_m(&ExitHandlerE);
    }

    internal static unsafe void RunExitHandlerE()
    {
        DestroyGlobalObject();
    }

    internal static unsafe void* PlacementNew(uint size, void* _Where, PlacementUnitF.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void delete(void* block, void* _Where, PlacementUnitF.__clr_placement_new_t tag)
    {
    }

    internal static unsafe void RegisterExitHandlerF()
    {
        _atexit_m(&ExitHandlerF);
    }

    internal static unsafe void RunExitHandlerF()
    {
        DestroyGlobalObject();
    }

    /// <summary>
    /// Returns AfxGetStringManager's result unchanged.
    /// </summary>
    internal static unsafe ATL.IAtlStringMgr* GetStringManager()
    {
        return AfxGetStringManager();
    }

    internal static unsafe void* PlacementNew(uint size, void* _Where, PlacementUnitG.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// Forwards to CreateDirectoryW and passes its nonzero-on-success result through.
    /// </summary>
    internal static unsafe int CreateDirectory(char* lpPathName, _SECURITY_ATTRIBUTES* lpSecurityAttributes)
    {
        return CreateDirectoryW(lpPathName, lpSecurityAttributes);
    }

    /// <summary>
    /// Writes _Marker into the first 4 bytes of the block and returns the address 8 bytes in, so an
    /// 8-byte header precedes the caller's memory. A null pointer stays null. _freea reads the
    /// marker back from that header.
    /// </summary>
    internal static unsafe void* _MarkAllocaS(void* _Ptr, uint _Marker)
    {
        if (_Ptr != null)
        {
            *(uint*)_Ptr = _Marker;
            _Ptr = (byte*)_Ptr + 8;
        }
        return _Ptr;
    }

    /// <summary>
    /// Adds the 8-byte header used by _MarkAllocaS and returns 0 if the sum wraps. Example: 100
    /// gives 108, while 4294967288 wraps to 0, which is not above the input, so the result is 0.
    /// </summary>
    internal static uint _MallocaComputeSize(uint _Size)
    {
        uint total = _Size + 8u;
        uint result;
        if (total <= _Size)
        {
            result = 0u;
        }
        else
        {
            result = total;
        }
        return result;
    }

    /// <summary>
    /// Steps back over the 8-byte header written by _MarkAllocaS and frees the header address only
    /// when its marker equals the value compared here. Any other marker, or a null pointer, leaves
    /// the memory alone.
    /// </summary>
    internal static unsafe void _freea(void* _Memory)
    {
        if (_Memory != null)
        {
            byte* block = (byte*)_Memory - 8;
            if (*(uint*)block == 0xDDDDu)
            {
                free(block);
            }
        }
    }

    internal static unsafe void RegisterExitHandlerG()
    {
        _atexit_m(&ExitHandlerG);
    }

    internal static unsafe void RunExitHandlerG()
    {
        DestroyGlobalObject();
    }

    /// <summary>
    /// Forwards to PathAppendW, which edits pszPath in place.
    /// </summary>
    internal static unsafe int AppendPath(char* pszPath, char* pszMore)
    {
        return PathAppendW(pszPath, pszMore);
    }

    internal static unsafe char* CombinePath(char* pszDest, char* pszDir, char* pszFile)
    {
        return PathCombineW(pszDest, pszDir, pszFile);
    }

    internal static unsafe int FileExists(char* pszPath)
    {
        return PathFileExistsW(pszPath);
    }

    internal static unsafe int IsDirectory(char* pszPath)
    {
        return PathIsDirectoryW(pszPath);
    }

    internal static unsafe void RemoveExtension(char* pszPath)
    {
        PathRemoveExtensionW(pszPath);
    }

    /// <summary>
    /// The result points into pszPath itself, past its root.
    /// </summary>
    internal static unsafe char* SkipPathRoot(char* pszPath)
    {
        return PathSkipRootW(pszPath);
    }

    internal static unsafe void StripPathToFileName(char* pszPath)
    {
        PathStripPathW(pszPath);
    }

    internal static unsafe int StripPathToRoot(char* pszPath)
    {
        return PathStripToRootW(pszPath);
    }

    /// <summary>
    /// Copies pszSrc into a buffer of cchDest characters. A cchDest of 0 or above 2147483647 gives
    /// the first negative code. For values above the limit pszDest[0] is still set to NUL, while 0
    /// writes nothing.
    /// </summary>
    internal static unsafe int StringCchCopyW(char* pszDest, uint cchDest, char* pszSrc)
    {
        int result = 0;
        if (cchDest == 0u || cchDest > 2147483647u)
        {
            result = -2147024809;
        }
        if (result >= 0)
        {
            uint sourceLeft = 2147483646u;
            char* source = pszSrc;
            uint destinationLeft = cchDest;
            char* destination = pszDest;
            // Copying stops at the source NUL, when the buffer is full, or after 2147483646
            // characters. Example: cchDest 6 with "hello" copies five characters, leaves one slot
            // for the terminator and returns 0.
            while (destinationLeft != 0u && sourceLeft != 0u && *source != '\0')
            {
                *destination = *source;
                destination++;
                source++;
                destinationLeft--;
                sourceLeft--;
            }
            // The buffer filled before the source ended, so the last copied character is replaced
            // by the terminator and the second negative code marks the truncation. Example:
            // cchDest 4 with "hello" leaves "hel".
            if (destinationLeft == 0u)
            {
                destination--;
                result = -2147024774;
            }
            *destination = '\0';
        }
        else if (cchDest > 0u)
        {
            *pszDest = '\0';
        }
        return result;
    }

    /// <summary>
    /// Applies StringCchCopyW's count rule against a caller-supplied maximum; pszDest is not read.
    /// </summary>
    internal static unsafe int ValidateCopyArgs(char* pszDest, uint cchDest, uint cchMax)
    {
        int result = 0;
        if (cchDest == 0u || cchDest > cchMax)
        {
            result = -2147024809;
        }
        return result;
    }

    /// <summary>
    /// Copies up to cchToCopy characters, stopping early at the source NUL, and reports the copied
    /// count through pcchNewDestLength when it is non-null. cchDest must be at least 1 on entry, as
    /// ValidateCopyArgs requires, because a full buffer steps back one character to write the
    /// terminator.
    /// </summary>
    internal static unsafe int CopyStringWithLength(char* pszDest, uint cchDest, uint* pcchNewDestLength, char* pszSrc, uint cchToCopy)
    {
        int result = 0;
        uint copied = 0u;
        while (cchDest != 0u && cchToCopy != 0u && *pszSrc != '\0')
        {
            *pszDest = *pszSrc;
            pszDest++;
            pszSrc++;
            cchDest--;
            cchToCopy--;
            copied++;
        }
        // On truncation, the final character gives way to the terminator and the count drops by
        // one. Example: cchDest 3 with "abcd" yields "ab", a length of 2 and the second negative
        // code. Reaching cchToCopy alone is not an error.
        if (cchDest == 0u)
        {
            pszDest--;
            copied--;
            result = -2147024774;
        }
        *pszDest = '\0';
        if (pcchNewDestLength != null)
        {
            *pcchNewDestLength = copied;
        }
        return result;
    }

    /// <summary>
    /// Counts characters up to the first NUL with no practical limit, then casts the result to int.
    /// </summary>
    internal static unsafe int GetStringLength2(char* inString)
    {
        return (int)wcsnlen(inString, uint.MaxValue);
    }

    /// <summary>
    /// Collapses StringCchCopyW's status to 1 for success and 0 for failure. A negative
    /// destinationSize becomes a count above 2147483647 once cast, so it fails with destination[0]
    /// set to NUL.
    /// </summary>
    internal static unsafe int CopyStringBool(char* destination, int destinationSize, char* source)
    {
        int result;
        if (StringCchCopyW(destination, (uint)destinationSize, source) < 0)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Adds "\n" and a terminator when the text is empty or lacks a final newline, so the buffer
    /// needs room for length + 2 characters; for example, "abc" with length 3 becomes "abc\n". Text
    /// already ending in a newline is sent as-is and must already be NUL-terminated.
    /// </summary>
    internal static unsafe void DebugOutputLine(char* buffer, int length)
    {
        if (length == 0 || buffer[length - 1] != '\n')
        {
            buffer[length] = '\n';
            buffer[length + 1] = '\0';
        }
        OutputDebugStringW(buffer);
    }

    /// <summary>
    /// Returns 1 only when GetFileAttributesW succeeds (its failure value is uint.MaxValue) and the
    /// bit under mask 16 is clear. A missing path returns 0.
    /// </summary>
    internal static unsafe int IsFileNotDirectory(char* path)
    {
        uint attributes = GetFileAttributesW(path);
        if (attributes != uint.MaxValue && (attributes & 16u) == 0u)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Releases the path through its native-handle view of the same address.
    /// </summary>
    internal static unsafe void ReleaseStringData(ATL.PathBuffer* path)
    {
        ReleaseNativeHandle((ATL.NativeHandle*)path);
    }

    /// <summary>
    /// Only the bits under mask 0xF0 matter: 0x10 maps to Error and 0x30 to Warning. Anything else,
    /// such as 0x20 or 0x40, maps to Information. Example: style 0x31 masks to 0x30 and gives
    /// Warning.
    /// </summary>
    internal static GalretiaHLib.LogEntryType.Value MapStyleToLogEntryType(uint style)
    {
        switch (style & 0xF0u)
        {
            case 0x10u:
                return GalretiaHLib.LogEntryType.Value.Error;
            case 0x30u:
                return GalretiaHLib.LogEntryType.Value.Warning;
            default:
                return GalretiaHLib.LogEntryType.Value.Information;
        }
    }

    /// <summary>
    /// Gets path's characters as a writable buffer of its current length and lets PathStripToRootW
    /// shorten the text in place. It then hands the buffer back through ReleaseCharBuffer with -1
    /// before path is used again, and returns the shell call's result.
    /// </summary>
    internal static unsafe int StripToRootAndResize(ATL.PathBuffer* path)
    {
        int result = PathStripToRootW(GetCharBuffer((ATL.AtlCharUnit*)path, GetCharCount((ATL.AtlCharUnit*)path)));
        ReleaseCharBuffer((ATL.AtlCharUnit*)path, -1);
        return result;
    }

    /// <summary>
    /// Same buffer round trip as StripToRootAndResize, around PathStripPathW.
    /// </summary>
    internal static unsafe void StripPathAndResize(ATL.PathBuffer* path)
    {
        PathStripPathW(GetCharBuffer((ATL.AtlCharUnit*)path, GetCharCount((ATL.AtlCharUnit*)path)));
        ReleaseCharBuffer((ATL.AtlCharUnit*)path, -1);
    }

    /// <summary>
    /// Returns the character offset of the text after the root, taken as the distance from the
    /// start to the pointer PathSkipRootW returns into the same data.
    /// </summary>
    internal static unsafe int PathRootOffset(ATL.PathBuffer* path)
    {
        char* text = GetCharData((ATL.AtlCharUnit*)path);
        return (int)(PathSkipRootW(text) - text);
    }

    /// <summary>
    /// Same buffer round trip as StripToRootAndResize, around PathRemoveExtensionW.
    /// </summary>
    internal static unsafe void RemoveExtensionAndResize(ATL.PathBuffer* path)
    {
        PathRemoveExtensionW(GetCharBuffer((ATL.AtlCharUnit*)path, GetCharCount((ATL.AtlCharUnit*)path)));
        ReleaseCharBuffer((ATL.AtlCharUnit*)path, -1);
    }
}
