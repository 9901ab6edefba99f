internal partial class Module1 {
    /// <summary>
    /// Placement form of new: it allocates nothing and returns _Where unchanged, so the caller must
    /// supply storage of at least _Size bytes. The tag only selects this overload.
    /// </summary>
    internal static unsafe void* PlacementNew(uint _Size, void* _Where, PlacementTags.__clr_placement_new_t _Tag) {
        return _Where;
    }
    internal static unsafe void* PlacementNew(uint _Size, void* _Where) {
        return _Where;
    }
    /// <summary>
    /// Returns a constant false, marshalled as a one-byte boolean.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool AlwaysFalse() {
        return false;
    }
    internal static unsafe void DestroyExceptionPtr(std.exception_ptr* self) {
        __ExceptionPtrDestroy((void*)self);
    }
    /// <summary>
    /// Both 32-bit words of the destination are zeroed first, so it holds no earlier pointer when
    /// __ExceptionPtrCopy fills it from _Rhs. Returns self so calls can be chained like an
    /// assignment.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.exception_ptr* CopyExceptionPtr(std.exception_ptr* self, std.exception_ptr* _Rhs) {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        __ExceptionPtrCopy((void*)self, (void*)_Rhs);
        return self;
    }
    internal static unsafe void* Allocate(uint _Bytes) {
        return @new(_Bytes);
    }
    internal static unsafe void ResetContainerBase(std._Container_base0* self) {
    }
    internal static unsafe void CopyContainerBase(std._Container_base0* self, std._Container_base0* _Right) {
    }
    internal static unsafe void BindContainerAllocator(std._Container_base0* self, std._Fake_allocator* _Al) {
    }
    /// <summary>
    /// Copies only the first word from _Right and clears the word at offset 4 of self, so the copy
    /// starts with that second field empty rather than sharing _Right's value.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std._Iterator_base12* CopyIteratorBase(std._Iterator_base12* self, std._Iterator_base12* _Right) {
        *(int*)((nint)self + 4) = 0;
        *(int*)self = *(int*)_Right;
        return self;
    }
    /// <summary>
    /// Unlike CopyIteratorBase, the word at offset 4 of self is left as it was; only the first word
    /// is taken from _Right.
    /// </summary>
    internal static unsafe std._Iterator_base12* MoveIteratorBase(std._Iterator_base12* self, std._Iterator_base12* _Right) {
        *(int*)self = *(int*)_Right;
        return self;
    }
    internal static unsafe std._Fake_proxy_ptr_impl* InitFakeProxyPtr(std._Fake_proxy_ptr_impl* self, std._Fake_allocator* _Al, std._Container_base0* _Container) {
        return self;
    }
    internal static unsafe void ResetFakeProxyPtr(std._Fake_proxy_ptr_impl* self) {
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ElementHandle* AssignFeHandle(ElementHandle* self, ElementHandle* _Right) {
        return self;
    }
    /// <summary>
    /// Any negative HRESULT counts as failure and goes to _com_issue_error. Zero and positive
    /// values, including success codes other than zero, return normally.
    /// </summary>
    internal static void ThrowIfFailed(int hr) {
        if (hr < 0) {
            _com_issue_error(hr);
        }
    }
    /// <summary>
    /// VariantInit must run first, because VariantCopy clears the destination before copying and
    /// would otherwise act on whatever bytes self held. A failed copy is raised through
    /// _com_issue_error, the same path ThrowIfFailed uses.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe _variant_t* CopyVariant(_variant_t* self, _variant_t* varSrc) {
        VariantInit((tagVARIANT*)self);
        int hr = VariantCopy((tagVARIANT*)self, (tagVARIANT*)varSrc);
        if (hr < 0) {
            _com_issue_error(hr);
        }
        return self;
    }
    /// <summary>
    /// Clears only the 32-bit field at offset 52. LoadConfigParams reads that field and copies it
    /// to offset 100 of the analytics object; the other fields are left untouched.
    /// </summary>
    internal static unsafe configParams* ResetConfigParams(configParams* self) {
        *(int*)((nint)self + 52) = 0;
        return self;
    }
    /// <summary>
    /// Releases the library handle, then frees the owned fields and clears them.
    /// FreeAnalyticsFields runs before ClearAnalyticsFields so the stored pointers are still
    /// present when they are freed.
    /// </summary>
    internal static unsafe void ReleaseAnalytics(GalretiaAnalytics* self) {
        // The handle at offset 4 is zeroed after FreeLibrary, so a second call skips the release
        // instead of freeing the same module twice.
        if (*(int*)((nint)self + 4) != 0) {
            FreeLibrary((HINSTANCE__*)*(int*)((nint)self + 4));
            *(int*)((nint)self + 4) = 0;
        }
        FreeAnalyticsFields(self);
        ClearAnalyticsFields(self);
    }
    /// <summary>
    /// Only bit 0 of the flags word at offset 36 is tested. For example, a value of 3 creates the
    /// object, while 2 returns null without calling CreateAnalytics.
    /// </summary>
    internal static unsafe IGalretiaAnalytics* GetAnalyticsInterface(configParams* config) {
        if ((*(int*)((nint)config + 36) & 1) != 0) {
            return (IGalretiaAnalytics*)CreateAnalytics(config);
        }
        return null;
    }
    /// <summary>
    /// Nine consecutive 32-bit fields of the config, at offsets 0 to 32, are passed through
    /// allocateAndCopy into offsets 48 to 80 of self. The field at offset 52 is copied as is to
    /// offset 100.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool LoadConfigParams(GalretiaAnalytics* self, configParams* configParams) {
        *(int*)((nint)self + 48) = allocateAndCopy(*(int*)configParams);
        *(int*)((nint)self + 52) = allocateAndCopy(*(int*)((nint)configParams + 4));
        *(int*)((nint)self + 56) = allocateAndCopy(*(int*)((nint)configParams + 8));
        *(int*)((nint)self + 60) = allocateAndCopy(*(int*)((nint)configParams + 12));
        *(int*)((nint)self + 64) = allocateAndCopy(*(int*)((nint)configParams + 16));
        *(int*)((nint)self + 68) = allocateAndCopy(*(int*)((nint)configParams + 20));
        *(int*)((nint)self + 72) = allocateAndCopy(*(int*)((nint)configParams + 24));
        *(int*)((nint)self + 76) = allocateAndCopy(*(int*)((nint)configParams + 28));
        *(int*)((nint)self + 80) = allocateAndCopy(*(int*)((nint)configParams + 32));
        // Both branches give the same result as copying the value directly; zero stays zero.
        if (*(int*)((nint)configParams + 52) != 0) {
            *(int*)((nint)self + 100) = *(int*)((nint)configParams + 52);
        } else {
            *(int*)((nint)self + 100) = 0;
        }
        int valid;
        // Only the first eight copies, at offsets 48 to 76, must be non-zero. The ninth copy at
        // offset 80 is stored but has no effect on the result, which mirrors the eight fields that
        // isValidConfig checks.
        if (*(int*)((nint)self + 48) != 0 && *(int*)((nint)self + 48 + 4) != 0 && *(int*)((nint)self + 48 + 8) != 0 && *(int*)((nint)self + 48 + 12) != 0 && *(int*)((nint)self + 48 + 16) != 0 && *(int*)((nint)self + 48 + 20) != 0 && *(int*)((nint)self + 48 + 24) != 0 && *(int*)((nint)self + 48 + 28) != 0) {
            valid = 1;
        } else {
            valid = 0;
        }
        return valid != 0;
    }
    /// <summary>
    /// Checks the same eight source fields, at offsets 0 to 28, that LoadConfigParams requires. Any
    /// zero field makes the config invalid; offset 32 is not examined.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool isValidConfig(configParams* config) {
        int valid;
        if (*(int*)config != 0 && *(int*)((nint)config + 4) != 0 && *(int*)((nint)config + 8) != 0 && *(int*)((nint)config + 12) != 0 && *(int*)((nint)config + 16) != 0 && *(int*)((nint)config + 20) != 0 && *(int*)((nint)config + 24) != 0 && *(int*)((nint)config + 28) != 0) {
            valid = 1;
        } else {
            valid = 0;
        }
        return valid != 0;
    }
    /// <summary>
    /// Elements are 24 bytes apart, starting at the pointer held in the first word of self. For
    /// example, with a base of 1000, _Pos 2 gives 1048. No bounds check is made against the count.
    /// </summary>
    internal static unsafe FragmentEntry* GetElementAt(FragmentList* self, uint _Pos) {
        return (FragmentEntry*)((int)(_Pos * 24u) + *(int*)self);
    }
    /// <summary>
    /// Count is the end pointer (offset 4) minus the begin pointer (offset 0), divided by the
    /// 24-byte stride. For example, begin 1000 and end 1072 give 3.
    /// </summary>
    internal static unsafe uint GetElementCount(FragmentList* self) {
        return (uint)((*(int*)((nint)self + 4) - *(int*)self) / 24);
    }
    /// <summary>
    /// Tests the length word at offset 16, not the first character.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsEmptyString(FragmentEntry* self) {
        return *(int*)((nint)self + 16) == 0;
    }
    /// <summary>
    /// Finds the terminating zero byte to get the length and hands the bytes to AppendBuffer; the
    /// terminator is not counted. For example, "abc" gives a length of 3, and an empty string gives
    /// 0.
    /// </summary>
    internal static unsafe FragmentEntry* AppendCString(FragmentEntry* self, sbyte* _Ptr) {
        sbyte* end = _Ptr;
        if (*_Ptr != 0) {
            do {
                end = (sbyte*)((nint)end + 1);
            } while (*end != 0);
        }
        int length = (int)((nint)end - (nint)_Ptr);
        return AppendBuffer(self, _Ptr, (uint)length);
    }
    internal static unsafe FragmentEntry* AppendString(FragmentEntry* self, FragmentEntry* _Right) {
        sbyte* data = (sbyte*)_Right;
        // A capacity word (offset 20) above 15 means the characters live in a separate block whose
        // pointer is the first word. Otherwise they sit inline at the start of the entry.
        if ((uint)(*(int*)((nint)_Right + 20)) > 15u) {
            data = (sbyte*)*(int*)_Right;
        }
        return AppendBuffer(self, data, (uint)(*(int*)((nint)_Right + 16)));
    }
    /// <summary>
    /// Measures the C string the same way as AppendCString but replaces the contents through
    /// AssignChars instead of appending.
    /// </summary>
    internal static unsafe FragmentEntry* AssignCString(FragmentEntry* self, sbyte* _Ptr) {
        sbyte* end = _Ptr;
        if (*_Ptr != 0) {
            do {
                end = (sbyte*)((nint)end + 1);
            } while (*end != 0);
        }
        int length = (int)((nint)end - (nint)_Ptr);
        return AssignChars(self, _Ptr, (uint)length);
    }
    /// <summary>
    /// Picks the inline or separate buffer of _Right by the same capacity-above-15 rule, then
    /// replaces self with _Right's length-word count of bytes.
    /// </summary>
    internal static unsafe FragmentEntry* AssignString(FragmentEntry* self, FragmentEntry* _Right) {
        sbyte* data = (sbyte*)_Right;
        if ((uint)(*(int*)((nint)_Right + 20)) > 15u) {
            data = (sbyte*)*(int*)_Right;
        }
        return AssignChars(self, data, (uint)(*(int*)((nint)_Right + 16)));
    }
    /// <summary>
    /// The length scan and the call to AssignChars are the same as in AssignCString, so the result
    /// is a replacement of self's contents.
    /// </summary>
    internal static unsafe FragmentEntry* InsertCString(FragmentEntry* self, sbyte* _Ptr) {
        sbyte* end = _Ptr;
        if (*_Ptr != 0) {
            do {
                end = (sbyte*)((nint)end + 1);
            } while (*end != 0);
        }
        int length = (int)((nint)end - (nint)_Ptr);
        return AssignChars(self, _Ptr, (uint)length);
    }
    internal static unsafe void ReleaseStringHeap(StringHeap* self) {
    }
    internal static unsafe void ReleaseAllocatorBase(StringStorage* self) {
    }
    /// <summary>
    /// Returns the pointer to the smaller of the two values, and _Left when they are equal. For
    /// example, *_Left = 3 and *_Right = 7 return _Left.
    /// </summary>
    internal static unsafe uint* MaxUintPointer(uint* _Left, uint* _Right) {
        uint* result;
        if ((uint)(*(int*)_Right) >= (uint)(*(int*)_Left)) {
            result = _Left;
        } else {
            result = _Right;
        }
        return result;
    }
    internal static unsafe FragmentEntry* IdentityString(FragmentEntry* _Arg) {
        return _Arg;
    }
    internal static uint IdentityCount(uint _Len) {
        return _Len;
    }
    /// <summary>
    /// Returns the offset of the first match of _Needle at or after _Start_at, or uint.MaxValue
    /// when there is none.
    /// </summary>
    internal static unsafe uint FindSubsequence(sbyte* _Haystack, uint _Hay_size, uint _Start_at, sbyte* _Needle, uint _Needle_size) {
        // Rejects a needle longer than the haystack and a start position that leaves too little
        // room. Checking _Needle_size first keeps _Hay_size - _Needle_size from wrapping below
        // zero.
        if (_Needle_size <= _Hay_size && _Start_at <= _Hay_size - _Needle_size) {
            // An empty needle matches at the start position itself, even when _Start_at equals
            // _Hay_size.
            if (_Needle_size == 0u) {
                return _Start_at;
            }
            sbyte* found;
            sbyte* end = (sbyte*)((nint)_Haystack + (int)_Hay_size);
            found = (sbyte*)__std_search_1((void*)((nint)_Haystack + (int)_Start_at), (void*)end, (void*)_Needle, _Needle_size);
            // The search reports no match by returning end. Otherwise the pointer is turned back
            // into an offset from the haystack start. For example, haystack "abcabc" from 1 with
            // needle "ca" returns 2.
            if ((nint)found != (nint)end) {
                return (uint)(int)((nint)found - (nint)_Haystack);
            }
            return uint.MaxValue;
        }
        return uint.MaxValue;
    }
    internal static unsafe StringAllocator* IdentityAllocatorRef(StringAllocator* _Arg) {
        return _Arg;
    }
    internal static unsafe void ReleaseBxty(StringStorage._Bxty* self) {
    }
    internal static unsafe StringAllocator* CopyAllocatorRef(StringAllocator* self, StringAllocator* _Al) {
        return self;
    }
    internal static unsafe StringAllocator* CastToAllocator(FragmentEntry* self) {
        return (StringAllocator*)self;
    }
    internal static unsafe StringAllocator* CastStringToAllocator(FragmentEntry* self) {
        return (StringAllocator*)self;
    }
    /// <summary>
    /// Frees a separate buffer if the entry has one, then leaves the entry as an empty inline
    /// string: length 0, capacity 15, first byte zero.
    /// </summary>
    internal static unsafe void ResetString(FragmentEntry* self) {
        if ((uint)(*(int*)((nint)self + 20)) > 15u) {
            void* block;
            uint size = (uint)(*(int*)((nint)self + 20) + 1);
            block = (void*)*(int*)self;
            // Blocks of 4096 bytes or more were allocated through AllocateAligned with 35 extra
            // bytes. The real start is read from the word just before the aligned pointer, and the
            // size passed to delete grows by those 35 bytes.
            if (size >= 4096u) {
                size = size + 35u;
                uint original = (uint)(*(int*)((nint)block - 4));
                // The stored start must lie between 4 and 35 bytes before the aligned pointer; any
                // other distance ends the process through _invoke_watson instead of freeing.
                if (!((nuint)((nint)block - (int)original - 4) > unchecked((nuint)(nint)31))) {
                    block = (void*)original;
                } else {
                    _invoke_watson(null, null, null, 0u, 0u);
                }
            }
            delete(block, size);
        }
        *(int*)((nint)self + 16) = 0;
        *(int*)((nint)self + 20) = 15;
        *(sbyte*)self = 0;
    }
    internal static unsafe uint MaxStringSize(FragmentEntry* self) {
        return 2147483647u;
    }
    /// <summary>
    /// Returns the pointer to the larger of the two values, and _Left when they are equal. For
    /// example, 3 and 7 return _Right.
    /// </summary>
    internal static unsafe uint* MaxUintPointerCopy(uint* _Left, uint* _Right) {
        uint* result;
        if ((uint)(*(int*)_Left) >= (uint)(*(int*)_Right)) {
            result = _Left;
        } else {
            result = _Right;
        }
        return result;
    }
    internal static unsafe uint GetStringSize(FragmentEntry* self) {
        return (uint)(*(int*)((nint)self + 16));
    }
    internal static unsafe FragmentEntry* AssignCStringView(FragmentEntry* self, sbyte* _Ptr) {
        sbyte* end = _Ptr;
        if (*_Ptr != 0) {
            do {
                end = (sbyte*)((nint)end + 1);
            } while (*end != 0);
        }
        int length = (int)((nint)end - (nint)_Ptr);
        return AssignChars(self, _Ptr, (uint)length);
    }
    /// <summary>
    /// Counts bytes up to the terminating zero; an empty string gives 0. The subtraction is
    /// truncated to 32 bits.
    /// </summary>
    internal static unsafe uint CStringLength(sbyte* _First) {
        sbyte* end = _First;
        if (*_First != 0) {
            do {
                end = (sbyte*)((nint)end + 1);
            } while (*end != 0);
        }
        return (uint)(int)((nint)end - (nint)_First);
    }
    internal static unsafe StringAllocator* IdentityAllocatorPtr(StringAllocator* self) {
        return self;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe CharAllocator* AssignIteratorHandle(CharAllocator* self, CharAllocator* _Right) {
        return self;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe StringAllocator* AssignAllocatorPtr(StringAllocator* self, StringAllocator* _Right) {
        return self;
    }
    internal static unsafe sbyte* SearchBuffer(sbyte* _First1, sbyte* _Last1, sbyte* _First2, uint _Count2) {
        return (sbyte*)__std_search_1((void*)_First1, (void*)_Last1, (void*)_First2, _Count2);
    }
    /// <summary>
    /// memmove is used, so the two ranges may overlap.
    /// </summary>
    internal static unsafe void MoveChars(sbyte* _First1, sbyte* _First2, uint _Count) {
        memmove((void*)_First1, (void*)_First2, _Count);
    }
    internal static unsafe StringAllocator* IdentityAllocatorBase(StringAllocator* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Allocates _Capacity plus one bytes, leaving room for a terminator, then restores *_Capacity
    /// to its original value. Sizes from 4096 up go through AllocateAligned. If *_Capacity is
    /// uint.MaxValue, the increment wraps to 0 and null is returned.
    /// </summary>
    internal static unsafe sbyte* AllocateCharBuffer(StringAllocator* _Al, uint* _Capacity) {
        *(int*)_Capacity = *(int*)_Capacity + 1;
        uint size = (uint)(*(int*)_Capacity);
        void* block;
        if (size == 0u) {
            block = null;
        } else if (size >= 4096u) {
            block = AllocateAligned(size);
        } else {
            block = @new(size);
        }
        *(int*)_Capacity = *(int*)_Capacity + -1;
        return (sbyte*)block;
    }
    internal static unsafe void AssignPointer(sbyte** _Obj, sbyte** _Val) {
        *(int*)_Obj = *(int*)_Val;
    }
    internal static unsafe sbyte* IdentityPointer(sbyte* _Ptr) {
        return _Ptr;
    }
    internal static int MaxPosition() {
        return int.MaxValue;
    }
    internal static unsafe StringStorage* IdentityAllocatorHandle(StringStorage* _Val) {
        return _Val;
    }
    internal static unsafe void AssignBufferPointer(sbyte** _Obj, sbyte** _Val) {
        *(int*)_Obj = *(int*)_Val;
    }
    internal static unsafe StringAllocator* CastToAllocatorBase(StringHeap* self) {
        return (StringAllocator*)self;
    }
    internal static unsafe StringAllocator* CastGwToAllocator(StringHeap* self) {
        return (StringAllocator*)self;
    }
    internal static unsafe void ReleaseBxtyRef(StringStorage._Bxty* self) {
    }
    internal static unsafe void ReleaseAllocatorHandle(StringStorage* self) {
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsLongString(StringStorage* self) {
        return (uint)(*(int*)((nint)self + 20)) > 15u;
    }
    internal static unsafe uint MaxAllocationSize(StringAllocator* _Al) {
        return uint.MaxValue;
    }
    internal static unsafe void SwapStrings(FragmentEntry* self, FragmentEntry* _Right) {
    }
    /// <summary>
    /// Mirror of AllocateCharBuffer: adds one to the capacity so the size matches what was
    /// allocated. That size also decides whether the aligned-block header is followed.
    /// </summary>
    internal static unsafe void DeallocateChars(StringAllocator* _Al, sbyte* _Old_ptr, uint _Capacity) {
        uint size = _Capacity + 1u;
        uint original;
        void* block = (void*)_Old_ptr;
        if (size >= 4096u) {
            size = size + 35u;
            original = (uint)(*(int*)((nint)_Old_ptr - 4));
            // The same header check as ResetString. The raw pointer must sit 4 to 35 bytes before
            // _Old_ptr, or the process is ended.
            if (!((nuint)((nint)_Old_ptr - (int)original - 4) > unchecked((nuint)(nint)31))) {
                block = (void*)original;
            } else {
                _invoke_watson(null, null, null, 0u, 0u);
            }
        }
        delete(block, size);
    }
    internal static unsafe void AssignChar(sbyte* _Left, sbyte* _Right) {
        *_Left = *_Right;
    }
    /// <summary>
    /// Linear scan of exactly _Count bytes, without stopping at a zero byte. Returns the first
    /// matching position, or null when none matches or _Count is 0.
    /// </summary>
    internal static unsafe sbyte* FindChar(sbyte* _First, uint _Count, sbyte* _Ch) {
        sbyte* current = _First;
        uint remaining = _Count;
        sbyte ch = *_Ch;
        while (remaining != 0u) {
            if (*current == ch) {
                return current;
            }
            remaining = remaining - 1u;
            current = (sbyte*)((nint)current + 1);
        }
        return null;
    }
    /// <summary>
    /// Returns -1, 0 or 1 from the first differing byte within _Count bytes; zero bytes do not end
    /// the comparison.
    /// </summary>
    internal static unsafe int CompareChars(sbyte* _First1, sbyte* _First2, uint _Count) {
        byte left, right;
        sbyte* first = _First1;
        sbyte* second = _First2;
        uint remaining = _Count;
        while (remaining != 0u) {
            // Bytes are compared as unsigned, so 200 sorts after 100 even though both are negative
            // as sbyte.
            left = *(byte*)first;
            right = *(byte*)second;
            if (left < right) {
                return -1;
            }
            if (left > right) {
                return 1;
            }
            remaining = remaining - 1u;
            first = (sbyte*)((nint)first + 1);
            second = (sbyte*)((nint)second + 1);
        }
        return 0;
    }
    internal static unsafe sbyte* AllocateBuffer(StringAllocator* _Al, uint* _Count) {
        uint size = (uint)(*(int*)_Count);
        void* block;
        if (size == 0u) {
            block = null;
        } else if (size >= 4096u) {
            block = AllocateAligned(size);
        } else {
            block = @new(size);
        }
        return (sbyte*)block;
    }
    internal static unsafe sbyte** IdentityPointerRef(sbyte** _Val) {
        return _Val;
    }
    internal static unsafe sbyte** IdentityPointerArg(sbyte** _Arg) {
        return _Arg;
    }
    internal static unsafe sbyte** IdentityPointerTarget(sbyte** _Arg) {
        return _Arg;
    }
    internal static unsafe void ResetPointer(sbyte** _Obj) {
    }
    /// <summary>
    /// Same overlap-tolerant memmove as MoveChars, but returns the destination.
    /// </summary>
    internal static unsafe sbyte* CopyChars(sbyte* _First1, sbyte* _First2, uint _Count) {
        memmove((void*)_First1, (void*)_First2, _Count);
        return _First1;
    }
    /// <summary>
    /// _Count must equal the size originally allocated, because the 4096 threshold alone decides
    /// whether the pointer is unwrapped through the aligned header.
    /// </summary>
    internal static unsafe void DeallocateBuffer(StringAllocator* self, sbyte* _Ptr, uint _Count) {
        uint original;
        void* block;
        uint size = _Count;
        block = (void*)_Ptr;
        if (_Count >= 4096u) {
            size = _Count + 35u;
            original = (uint)(*(int*)((nint)_Ptr - 4));
            if (!((nuint)((nint)_Ptr - (int)original - 4) > unchecked((nuint)(nint)31))) {
                block = (void*)original;
            } else {
                _invoke_watson(null, null, null, 0u, 0u);
            }
        }
        delete(block, size);
    }
    /// <summary>
    /// General free that pairs with AllocateBytes. Given the same byte count, it takes the same
    /// aligned or plain path that was used for the allocation.
    /// </summary>
    internal static unsafe void FreeBlock(void* _Ptr, uint _Bytes) {
        if (_Bytes >= 4096u) {
            _Bytes = _Bytes + 35u;
            uint original = (uint)(*(int*)((nint)_Ptr - 4));
            if (!((nuint)((nint)_Ptr - (int)original - 4) > unchecked((nuint)(nint)31))) {
                _Ptr = (void*)original;
            } else {
                _invoke_watson(null, null, null, 0u, 0u);
            }
        }
        delete(_Ptr, _Bytes);
    }
    internal static unsafe sbyte* AllocateCharArray(StringAllocator* self, uint _Count) {
        void* block;
        if (_Count == 0u) {
            block = null;
        } else if (_Count >= 4096u) {
            block = AllocateAligned(_Count);
        } else {
            block = @new(_Count);
        }
        return (sbyte*)block;
    }
    /// <summary>
    /// Zero bytes returns null without allocating, so the matching free must not be given a
    /// zero-size block from here.
    /// </summary>
    internal static unsafe void* AllocateBytes(uint _Bytes) {
        if (_Bytes == 0u) {
            return null;
        }
        if (_Bytes >= 4096u) {
            return AllocateAligned(_Bytes);
        }
        return @new(_Bytes);
    }
    internal static uint IdentityCountValue(uint _Count) {
        return _Count;
    }
    /// <summary>
    /// Over-allocates by 35 bytes so that a 32-byte aligned address with a 4-byte slot before it
    /// always fits. The raw pointer is stored in that slot for the free paths to recover.
    /// </summary>
    internal static unsafe void* AllocateAligned(uint _Bytes) {
        uint raw;
        void* aligned;
        uint size = _Bytes + 35u;
        // If _Bytes + 35 wraps past uint.MaxValue, the sum is no larger than _Bytes, and
        // ThrowBadArrayLength reports it.
        if (size <= _Bytes) {
            ThrowBadArrayLength();
        }
        raw = (uint)@new(size);
        if (raw == 0u) {
            _invoke_watson(null, null, null, 0u, 0u);
        }
        // Adding 35 and clearing the low five bits gives the first 32-byte boundary at least 4
        // bytes past raw. For example, raw 1000 gives 1024, with 1000 stored at 1020.
        aligned = (void*)(raw + 35u & 4294967264u);
        *(int*)((nint)aligned - 4) = (int)raw;
        return aligned;
    }
    internal static unsafe void* PlacementNew(uint _Size, void* _Where, PlacementTagsAlt.__clr_placement_new_t _Tag) {
        return _Where;
    }
    internal static unsafe void delete(void* _Ptr, void* _Where, PlacementTagsAlt.__clr_placement_new_t _Tag) {
    }
    /// <summary>
    /// Converts a Win32 error to an HRESULT: positive values keep their low 16 bits ORed into
    /// 0x80070000. For example, 5 becomes 0x80070005.
    /// </summary>
    internal static int HRESULT_FROM_WIN32(uint x) {
        uint result;
        // Zero and values with the top bit set, which already read as HRESULTs, pass through
        // unchanged.
        if ((int)x <= 0) {
            result = x;
        } else {
            result = x & 65535u | 2147942400u;
        }
        return (int)result;
    }
    /// <summary>
    /// 0 and 80 are returned as success. 12 raises a memory exception, while 22, 34 and every other
    /// code raise an invalid-argument exception.
    /// </summary>
    internal static int AfxCrtErrorCheck(int error) {
        switch (error) {
        case 0:
        case 80:
            return error;
        case 12:
            AfxThrowMemoryException();
            AfxThrowInvalidArgException();
            return error;
        case 22:
        case 34:
            AfxThrowInvalidArgException();
            return error;
        default:
            AfxThrowInvalidArgException();
            return 0;
        }
    }
    /// <summary>
    /// Multiplies in 64 bits so overflow can be detected. For example, 65535 × 65537 = 4294967295
    /// fits, but 65536 × 65536 does not. On overflow, *piResult is left untouched and the error
    /// code is returned.
    /// </summary>
    internal static unsafe int TryMultiplyUint(uint* piResult, uint iLeft, uint iRight) {
        ulong product = (ulong)iLeft * (ulong)iRight;
        if (product > 4294967295ul) {
            return -2147024362;
        }
        *piResult = (uint)product;
        return 0;
    }
    /// <summary>
    /// Same result and overflow handling as TryMultiplyUint.
    /// </summary>
    internal static unsafe int TryMultiplyUintChecked(uint* piResult, uint iLeft, uint iRight) {
        ulong product = (ulong)iLeft * (ulong)iRight;
        if (product > 4294967295ul) {
            return -2147024362;
        }
        *piResult = (uint)product;
        return 0;
    }
    /// <summary>
    /// This one code is raised as a memory exception; every other hr goes to AfxThrowOleException.
    /// </summary>
    internal static void ThrowOleError(int hr) {
        if (hr == -2147024882) {
            AfxThrowMemoryException();
        }
        AfxThrowOleException(hr);
    }
    /// <summary>
    /// Copies at most _Count characters through wcsncpy_s, then maps its return code with the same
    /// table as AfxCrtErrorCheck.
    /// </summary>
    internal static unsafe int CopyWideChars(char* _Dest, uint _SizeInChars, char* _Source, uint _Count) {
        int result = wcsncpy_s(_Dest, _SizeInChars, _Source, _Count);
        switch (result) {
        case 0:
        case 80:
            return result;
        case 12:
            AfxThrowMemoryException();
            AfxThrowInvalidArgException();
            return result;
        case 22:
        case 34:
            AfxThrowInvalidArgException();
            return result;
        default:
            AfxThrowInvalidArgException();
            return 0;
        }
    }
    /// <summary>
    /// FNV-1a step: each byte is XORed into the hash, which is then multiplied by 16777619 modulo
    /// 2^32. For example, _Val 0 with the single byte 1 gives 16777619. _Count 0 returns _Val
    /// unchanged.
    /// </summary>
    internal static unsafe uint HashFnv1a(uint _Val, byte* _First, uint _Count) {
        uint index = 0u;
        if (0u < _Count) {
            do {
                _Val = (*(byte*)((int)index + (nint)_First) ^ _Val) * 16777619u;
                index = index + 1u;
            } while (index < _Count);
        }
        return _Val;
    }
    internal static unsafe void ResetCriticalSection(ATL.CComCriticalSection* self) {
    }
    /// <summary>
    /// Returns 0 on success. On failure, the last Win32 error is converted with the same rule as
    /// HRESULT_FROM_WIN32 and returned rather than thrown.
    /// </summary>
    internal static unsafe int InitializeCriticalSection(ATL.CComCriticalSection* self) {
        uint lastError;
        int hr = 0;
        if (InitializeCriticalSectionEx((_RTL_CRITICAL_SECTION*)self, 0u, 0u) == 0) {
            lastError = GetLastError();
            uint code;
            if ((int)lastError <= 0) {
                code = lastError;
            } else {
                code = lastError & 65535u | 2147942400u;
            }
            hr = (int)code;
        }
        return hr;
    }
    /// <summary>
    /// Always reports success; DeleteCriticalSection has no return value to check.
    /// </summary>
    internal static unsafe int DestroyCriticalSection(ATL.CComCriticalSection* self) {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)self);
        return 0;
    }
    internal static unsafe HINSTANCE__* GetModuleInstance(ATL.CAtlBaseModule* self) {
        return (HINSTANCE__*)*(int*)((nint)self + 4);
    }
    /// <summary>
    /// The heap handle is read from offset 4. The flags are 0, so failure gives null rather than an
    /// exception.
    /// </summary>
    internal static unsafe void* HeapAllocate(ATL.CWin32Heap* self, uint nBytes) {
        return HeapAlloc((void*)*(int*)((nint)self + 4), 0u, nBytes);
    }
    /// <summary>
    /// Null is ignored, so callers may release an unset pointer.
    /// </summary>
    internal static unsafe void HeapRelease(ATL.CWin32Heap* self, void* p) {
        if (p != null) {
            HeapFree((void*)*(int*)((nint)self + 4), 0u, p);
        }
    }
    internal static unsafe uint HeapGetSize(ATL.CWin32Heap* self, void* p) {
        return HeapSize((void*)*(int*)((nint)self + 4), 0u, p);
    }
    /// <summary>
    /// Copies by byte length, so embedded zero characters and odd byte counts are kept. A null
    /// source gives a null result without allocating.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CComBSTR* AssignBstr(ATL.CComBSTR* self, ATL.CComBSTR* src) {
        char* copy;
        if (*(int*)src == 0) {
            copy = null;
        } else if (*(int*)src != 0) {
            copy = SysAllocStringByteLen((sbyte*)*(int*)src, SysStringByteLen((char*)*(int*)src));
        } else {
            copy = SysAllocStringByteLen(null, 0u);
        }
        *(int*)self = (int)copy;
        // Only a failed allocation for a non-null source is an error. It is reported through
        // ThrowOleError with the code that maps to a memory exception.
        if (*(int*)src != 0 && (nint)copy == 0) {
            ThrowOleError(-2147024882);
        }
        return self;
    }
    /// <summary>
    /// Returns a fresh copy that the caller owns and must free; null stays null. A failed
    /// allocation is not reported here.
    /// </summary>
    internal static unsafe char* CopyBstr(ATL.CComBSTR* self) {
        if (*(int*)self == 0) {
            return null;
        }
        if (*(int*)self != 0) {
            return SysAllocStringByteLen((sbyte*)*(int*)self, SysStringByteLen((char*)*(int*)self));
        }
        return SysAllocStringByteLen(null, 0u);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNullBstr(ATL.CComBSTR* self) {
        return *(int*)self == 0;
    }
    internal static unsafe void FreeBstr(ATL.CComBSTR* self) {
        SysFreeString((char*)*(int*)self);
    }
    /// <summary>
    /// The type tag is set to empty before VariantCopy, so the copy does not try to clear old
    /// contents.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CComVariant* AssignComVariant(ATL.CComVariant* self, ATL.CComVariant* varSrc) {
        *(short*)self = 0;
        int hr = VariantCopy((tagVARIANT*)self, (tagVARIANT*)varSrc);
        // On failure, the variant is marked with tag 10 and hr is stored at offset 8, so it
        // records the failure before ThrowOleError raises it.
        if (hr < 0) {
            *(short*)self = 10;
            *(int*)((nint)self + 8) = hr;
            ThrowOleError(hr);
        }
        return self;
    }
    /// <summary>
    /// Returns the VariantCopy result without throwing; the caller must check it.
    /// </summary>
    internal static unsafe int CopyComVariant(ATL.CComVariant* self, tagVARIANT* pSrc) {
        return VariantCopy((tagVARIANT*)self, pSrc);
    }
    /// <summary>
    /// Throws on failure like AssignComVariant, but does not reset the type tag first, so self's
    /// existing contents are cleared by VariantCopy.
    /// </summary>
    internal static unsafe void SetComVariantCopy(ATL.CComVariant* self, tagVARIANT* pSrc) {
        int hr = VariantCopy((tagVARIANT*)self, pSrc);
        if (hr < 0) {
            *(short*)self = 10;
            *(int*)((nint)self + 8) = hr;
            ThrowOleError(hr);
        }
    }
    /// <summary>
    /// Zeroes the manager pointer and both length words, sets the word at offset 12 to 2, and
    /// writes two zero characters at offsets 16 and 18.
    /// </summary>
    internal static unsafe ATL.CNilStringData* InitNilStringData(ATL.CNilStringData* self) {
        *(int*)self = 0;
        *(int*)((nint)self + 12) = 2;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(short*)((nint)self + 16) = 0;
        *(short*)((nint)self + 18) = 0;
        return self;
    }
    internal static unsafe void SetStringMgr(ATL.CNilStringData* self, ATL.IAtlStringMgr* pMgr) {
        *(int*)self = (int)pMgr;
    }
    /// <summary>
    /// Copies the single 64-bit span value.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CFileTimeSpan* AssignFileTimeSpan(ATL.CFileTimeSpan* self, ATL.CFileTimeSpan* span) {
        *(long*)self = *(long*)span;
        return self;
    }
    internal static int _AfxInitManaged() {
        return 0;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe CArchive* AssignArchive(CArchive* self, CArchive* arSrc) {
        ResetNativeHandle((NativeHandle*)((nint)self + 20));
        return self;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe CDumpContext* AssignDumpContext(CDumpContext* self, CDumpContext* dcSrc) {
        return self;
    }
    /// <summary>
    /// Rounds toward positive infinity through double. For example, 1.2 gives 2 and -1.5 gives -1.
    /// </summary>
    internal static float ceilf(float _X) {
        return (float)System.Math.Ceiling((double)_X);
    }
}
