internal unsafe partial class Module1
{
    /// <summary>
    /// Resets the three words of the vector to zero and then builds it from the source's begin/end
    /// pair. The element count is the byte distance from the source's word 0 to its word 4, divided
    /// by 24. For example, begin 0x1000 and end 0x1048 give 72 / 24 = 3 elements. Zeroing first
    /// means the vector is in a known empty state before ConstructVectorFromRange writes into it.
    /// </summary>
    internal static unsafe std.NativeBuffer* AssignVectorFromRange(std.NativeBuffer* vector, std.NativeBuffer* source)
    {
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        ConstructVectorFromRange(vector, (uint)((*(int*)((nint)source + 4) - *(int*)source) / 24), (std.CompactStringStorage**)source, (std.CompactStringStorage**)((nint)source + 4));
        return vector;
    }

    /// <summary>
    /// Sets the three words at offsets 0, 4 and 8 to zero, giving an empty vector whose begin, last
    /// and end are all null.
    /// </summary>
    internal static unsafe std.NativeBuffer* InitEmptyVector(std.NativeBuffer* vector)
    {
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        return vector;
    }

    /// <summary>
    /// Returns the address of the last character of a short-buffer string, not one past it.
    /// </summary>
    internal static unsafe char* GetBufferEnd(std.CompactStringStorage* storage)
    {
        char* data = (char*)storage;
        // A value above 7 in the word at offset 20 means the characters live on the heap, and the
        // word at offset 0 holds their address. Otherwise the characters are stored inline,
        // starting at the struct itself.
        if ((uint)*(int*)((nint)storage + 20) > 7u)
        {
            data = (char*)*(int*)storage;
        }

        // The length at offset 16 is counted in 2-byte chars, so the result is data + length*2 -
        // 2. For a length of 5 that is data + 8, the fifth char. With a length of zero the result
        // lies one char before the data.
        return (char*)(*(int*)((nint)storage + 16) * 2 + (nint)data - 2);
    }

    internal static unsafe std.FragmentEntry* MoveAssignResult(std.FragmentEntry* target, std.FragmentEntry* source)
    {
        // Self-assignment returns at once, because ResetString would otherwise clear the very
        // value that AssignResultFrom is about to read.
        if ((nint)target == (nint)source)
        {
            return target;
        }

        ResetString(target);
        AssignResultFrom(target, source);
        return target;
    }

    /// <summary>
    /// Compares the first 32-bit word of each argument as unsigned and returns the pointer whose
    /// word is greater. On a tie it returns left.
    /// </summary>
    internal static unsafe sbyte** SelectLargerBuffer(sbyte** left, sbyte** right)
    {
        sbyte** larger;
        if ((uint)*(int*)left >= (uint)*(int*)right)
        {
            larger = left;
        }
        else
        {
            larger = right;
        }

        return larger;
    }

    /// <summary>
    /// Steps the read position back one byte so that meta is the next character read. It returns
    /// meta, returns 0 when meta is -1, and returns -1 when no step back is possible.
    /// </summary>
    internal static unsafe int TryUngetChar(std.StreamBuffer* buffer, int meta)
    {
        std.StreamState* state = (std.StreamState*)buffer;
        sbyte* next = GetReadPosition(state);
        // The read position must exist and lie past the read base, or there is no earlier byte to
        // step back onto.
        if (next != null && (nuint)next > (nuint)GetReadBase(state))
        {
            // Stepping back is allowed in three cases: meta is -1, meta matches the byte already
            // there, or bit 2 of the flags at offset 60 is clear. Only the last case lets a
            // different byte be written over the buffer.
            if (meta == -1 || (sbyte)meta == *(sbyte*)((nint)next - 1) || (*(int*)((nint)buffer + 60) & 2) == 0)
            {
                AdvanceReadPosition(state, -1);
                // With -1 the existing byte is kept and nothing is stored.
                if (meta != -1)
                {
                    *GetReadPosition(state) = (sbyte)meta;
                }

                int result;
                // A successful put-back of -1 reports 0, so the caller sees success and not the -1
                // failure value.
                if (meta == -1)
                {
                    result = 0;
                }
                else
                {
                    result = meta;
                }

                return result;
            }
        }

        return -1;
    }

    /// <summary>
    /// Number of 4-byte elements, found as (last - begin) &gt;&gt; 2. For example, 12 bytes gives
    /// 3.
    /// </summary>
    internal static unsafe uint CountIndexedItems(std.IndexedVector* vector)
    {
        return (uint)(*(int*)((nint)vector + 4) - *(int*)vector >> 2);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ListIteratorNotEquals(std.ListIterator2* left, std.ListIterator2* right)
    {
        // Two list iterators are different exactly when their node pointers at offset 0 differ.
        return *(int*)left != *(int*)right;
    }

    /// <summary>
    /// Returns the address of the value field, 8 bytes into the node that the sentinel points to.
    /// </summary>
    internal static unsafe ATL.NativeHandle* GetSentinelEnd(std.ListSentinel* sentinel)
    {
        return (ATL.NativeHandle*)(*(int*)sentinel + 8);
    }

    /// <summary>
    /// Stores the two pointers as a begin/end pair. CountRangeItems, GetRangeBegin and GetRangeEnd
    /// read them back.
    /// </summary>
    internal static unsafe std.RangeView* InitRangeView(std.RangeView* view, ATL.NativeHandle* first, ATL.NativeHandle* last)
    {
        *(int*)view = (int)first;
        *(int*)((nint)view + 4) = (int)last;
        return view;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NodeIteratorEquals(std.IteratorHolder* left, std.IteratorHolder* right)
    {
        return *(int*)left == *(int*)right;
    }

    /// <summary>
    /// Inserting before the head node places the value at the back of the circular list.
    /// </summary>
    internal static unsafe void PushBackListValue(std.AllocTraits* list, ATL.NativeHandle* value)
    {
        InsertListBefore(list, (std.NodeBlock2*)*(int*)list, value);
    }

    /// <summary>
    /// Copies the head node pointer from the list's word 0 into result.
    /// </summary>
    internal static unsafe std.ListSentinel* GetListHead(std.AllocTraits* list, std.ListSentinel* result)
    {
        *(int*)result = *(int*)list;
        return result;
    }

    /// <summary>
    /// Frees every node reached from the head first, then frees the 12-byte head block itself. The
    /// head goes last because the chain call is handed it as its starting point.
    /// </summary>
    internal static unsafe void DestroyListNodes(std.AllocTraits* list)
    {
        FreeListChain((std.AllocBlock*)list, (std.NodeBlock2*)*(int*)list);
        FreeNodeBlock((std.AllocBlock*)list, (std.NodeBlock2*)*(int*)list);
    }

    /// <summary>
    /// Inserting after the head node places the value at the front of the list.
    /// </summary>
    internal static unsafe void PushFrontListValue(std.AllocTraits* list, ATL.NativeHandle* value)
    {
        InsertListAfter(list, (std.NodeBlock2*)*(int*)list, value);
    }

    /// <summary>
    /// Zeroes the head pointer and the word at offset 4, then allocates a fresh self-linked head
    /// node. InitListHeader must run before any insert, since both insert calls start from the head
    /// node.
    /// </summary>
    internal static unsafe std.AllocTraits* InitListHeader(std.AllocTraits* list)
    {
        *(int*)list = 0;
        *(int*)((nint)list + 4) = 0;
        InitListNodeSentinel(list);
        return list;
    }

    internal static unsafe ATL.NativeHandle* GetListLast(std.ListEnds* ends)
    {
        // The second word of the pair holds the last element.
        return (ATL.NativeHandle*)*(int*)((nint)ends + 4);
    }

    internal static unsafe ATL.NativeHandle* GetListFirst(std.ListEnds* ends)
    {
        return (ATL.NativeHandle*)*(int*)ends;
    }

    internal static unsafe std.IteratorHolder* GetListLastIterator(std.ListEnds* ends, std.IteratorHolder* result)
    {
        *(int*)result = *(int*)((nint)ends + 4);
        return result;
    }

    internal static unsafe std.IteratorHolder* GetListFirstIterator(std.ListEnds* ends, std.IteratorHolder* result)
    {
        *(int*)result = *(int*)ends;
        return result;
    }

    /// <summary>
    /// Returns the character pointer stored at offset 0. It may point to the inline buffer or to
    /// heap memory.
    /// </summary>
    internal static unsafe sbyte* GetStringData(ATL.StringBuffer* buffer)
    {
        return (sbyte*)*(int*)buffer;
    }

    internal static unsafe void FreeStringBuffer(ATL.StringBuffer* buffer)
    {
        sbyte* data = (sbyte*)*(int*)buffer;
        // The inline buffer starts 4 bytes into the struct. Memory is freed only when the data
        // pointer was moved to the heap.
        if ((nint)data != (nint)buffer + 4)
        {
            free((void*)data);
        }
    }

    /// <summary>
    /// Points the data at the inline buffer before converting, so ConvertWideToMultiByte can tell
    /// the inline buffer from a heap one. The conversion uses code page 3.
    /// </summary>
    internal static unsafe ATL.StringBuffer* InitStringFromWide(ATL.StringBuffer* buffer, char* psz)
    {
        *(int*)buffer = (int)((nint)buffer + 4);
        ConvertWideToMultiByte(buffer, psz, 3u);
        return buffer;
    }

    /// <summary>
    /// Only the node pointer is stored. The list argument is not read.
    /// </summary>
    internal static unsafe std.TreeIterator* InitTreeIterator(std.TreeIterator* iterator, std.NodeBlock* node, std.ListBase* list)
    {
        *(int*)iterator = (int)node;
        return iterator;
    }

    internal static unsafe std.StoreIterator* InitStoreIterator(std.StoreIterator* iterator, Store* store, std._Container_base0* container)
    {
        *(int*)iterator = (int)store;
        return iterator;
    }

    internal static unsafe std.ListSentinel* InitSentinelNode(std.ListSentinel* sentinel, std.NodeBlock2* node, std.CompressedPairBase* list)
    {
        *(int*)sentinel = (int)node;
        return sentinel;
    }

    internal static unsafe std.ConstTreeIterator* InitConstTreeIterator(std.ConstTreeIterator* iterator, std.NodeBlock* node, std.ListBase* list)
    {
        *(int*)iterator = (int)node;
        return iterator;
    }

    internal static unsafe std.ListIterator2* InitListIterator(std.ListIterator2* iterator, std.NodeBlock2* node, std.CompressedPairBase* list)
    {
        *(int*)iterator = (int)node;
        return iterator;
    }

    internal static unsafe sbyte* DerefCharIterator(sbyte** _It)
    {
        return *_It;
    }

    internal static unsafe d.ArgLu* ReturnLuArg(d.ArgLu* _Arg)
    {
        return _Arg;
    }

    internal static unsafe int* ReturnIntPtrArg(int* _Arg)
    {
        return _Arg;
    }

    internal static unsafe d.ArgLr* ReturnLrArg(d.ArgLr* _Arg)
    {
        return _Arg;
    }

    internal static unsafe d.ArgKy* ReturnKyArg(d.ArgKy* _Arg)
    {
        return _Arg;
    }

    internal static unsafe d.ArgLx* ReturnLxArg(d.ArgLx* _Arg)
    {
        return _Arg;
    }

    internal static unsafe d.ArgCy* ReturnCyArg(d.ArgCy* _Arg)
    {
        return _Arg;
    }

    internal static unsafe d.ArgLd* ReturnLdArg(d.ArgLd* _Arg)
    {
        return _Arg;
    }

    internal static unsafe d.ArgKz* ReturnKzArg(d.ArgKz* _Arg)
    {
        return _Arg;
    }

    internal static unsafe d.ArgLc* ReturnLcArg(d.ArgLc* _Arg)
    {
        return _Arg;
    }

    internal static unsafe d.ArgLf* ReturnLfArg(d.ArgLf* _Arg)
    {
        return _Arg;
    }

    internal static unsafe d.ArgLm* ReturnLmArg(d.ArgLm* _Arg)
    {
        return _Arg;
    }

    internal static unsafe d.ArgLt* ReturnLtArg(d.ArgLt* _Arg)
    {
        return _Arg;
    }

    internal static unsafe d.ArgLw* ReturnLwArg(d.ArgLw* _Arg)
    {
        return _Arg;
    }

    internal static unsafe d.ArgLo* ReturnLoArg(d.ArgLo* _Arg)
    {
        return _Arg;
    }

    internal static unsafe d.ArgLn* ReturnLnArg(d.ArgLn* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void NoOpNodeRange(std.IteratorHolder* _First, std.IteratorHolder* _Last)
    {
    }

    /// <summary>
    /// Linear search over 4-byte slots from _First up to, but not including, _Last. It returns the
    /// first slot whose string compares equal to _Val's character data, or _Last if none does. An
    /// empty range returns _First at once.
    /// </summary>
    internal static unsafe ATL.NativeHandle* FindWideChar(ATL.NativeHandle* _First, ATL.NativeHandle* _Last, ATL.NativeHandle* _Val)
    {
        if ((nint)_First != (nint)_Last)
        {
            // CompareStrings returning 0 means a match. For example, with slots [a, b, c] and _Val
            // equal to b, the loop stops after one advance and returns the second slot.
            while (CompareStrings(_First, GetCharData((ATL.AtlCharUnit*)_Val)) != 0)
            {
                _First = (ATL.NativeHandle*)((nint)_First + 4);
                if ((nint)_First == (nint)_Last)
                {
                    break;
                }
            }
        }

        return _First;
    }

    internal static unsafe void AssignIteratorFromPointer(std.IteratorHolder* _It, ATL.NativeHandle** _UIt)
    {
        *(int*)_It = *(int*)_UIt;
    }

    internal static unsafe d.ArgMb* ReturnMbArg(d.ArgMb* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Fills a 16-byte element. Offset 0 gets the flag reduced to 0 or 1, offset 4 the value
    /// pointer, offset 8 the pointer read from target, and offset 12 _This_arg. This 16-byte size
    /// matches the &gt;&gt; 4 in CountElementVector. exactArgs is not used.
    /// </summary>
    internal static unsafe std.ElementPtr* InitElementFromArgs(std.ElementPtr* element, std._Exact_args_t exactArgs, d.ArgMb* _This_arg, char** target, d.ArgLd* value, int* flag)
    {
        byte flagValue;
        // Any nonzero flag, such as 5, is stored as the byte 1.
        if (*flag == 0)
        {
            flagValue = 0;
        }
        else
        {
            flagValue = 1;
        }

        *(byte*)element = flagValue;
        *(int*)((nint)element + 4) = (int)value;
        *(int*)((nint)element + 8) = *(int*)target;
        *(int*)((nint)element + 12) = (int)_This_arg;
        return element;
    }

    /// <summary>
    /// Same 16-byte layout as InitElementFromArgs, with a different type for _This_arg.
    /// </summary>
    internal static unsafe std.ElementPtr* InitElementFromLwArgs(std.ElementPtr* element, std._Exact_args_t exactArgs, d.ArgLw* _This_arg, char** target, d.ArgLd* value, int* flag)
    {
        byte flagValue;
        if (*flag == 0)
        {
            flagValue = 0;
        }
        else
        {
            flagValue = 1;
        }

        *(byte*)element = flagValue;
        *(int*)((nint)element + 4) = (int)value;
        *(int*)((nint)element + 8) = *(int*)target;
        *(int*)((nint)element + 12) = (int)_This_arg;
        return element;
    }

    /// <summary>
    /// Same 16-byte layout, except that offset 4 gets the handle's character data from GetCharData,
    /// not the handle itself.
    /// </summary>
    internal static unsafe std.ElementPtr* InitElementFromWideArgs(std.ElementPtr* element, std._Exact_args_t exactArgs, d.ArgMb* _This_arg, char** target, ATL.NativeHandle* value, int* flag)
    {
        byte flagValue;
        if (*flag == 0)
        {
            flagValue = 0;
        }
        else
        {
            flagValue = 1;
        }

        *(byte*)element = flagValue;
        *(int*)((nint)element + 4) = (int)GetCharData((ATL.AtlCharUnit*)value);
        *(int*)((nint)element + 8) = *(int*)target;
        *(int*)((nint)element + 12) = (int)_This_arg;
        return element;
    }

    /// <summary>
    /// Same 16-byte layout, except that offset 4 gets the pointer read from value, not the address
    /// of value.
    /// </summary>
    internal static unsafe std.ElementPtr* InitElementFromCharArgs(std.ElementPtr* element, std._Exact_args_t exactArgs, d.ArgMb* _This_arg, char** target, char** value, int* flag)
    {
        byte flagValue;
        if (*flag == 0)
        {
            flagValue = 0;
        }
        else
        {
            flagValue = 1;
        }

        *(byte*)element = flagValue;
        *(int*)((nint)element + 4) = *(int*)value;
        *(int*)((nint)element + 8) = *(int*)target;
        *(int*)((nint)element + 12) = (int)_This_arg;
        return element;
    }

    internal static unsafe std.ElementPtr* ReturnElementPtr(std.ElementPtr* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Zeroes the three words of the view. The tag and allocator arguments are not read.
    /// </summary>
    internal static unsafe std.AllocatorView* InitPairOneArg(std.AllocatorView* view, std._One_then_variadic_args_t tag, std.Allocator* _Val1)
    {
        *(int*)view = 0;
        *(int*)((nint)view + 4) = 0;
        *(int*)((nint)view + 8) = 0;
        return view;
    }

    internal static unsafe AnalyticsProperty* ReturnPropertyArg(AnalyticsProperty* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Zeroes three words. The tag is not read.
    /// </summary>
    internal static unsafe std.InitZeroArg* InitNodeZeroArg(std.InitZeroArg* node, std._Zero_then_variadic_args_t tag)
    {
        *(int*)node = 0;
        *(int*)((nint)node + 4) = 0;
        *(int*)((nint)node + 8) = 0;
        return node;
    }

    internal static unsafe std.NodePtr* ReturnNodePtr(std.NodePtr* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Appends a 24-byte record and returns where it was placed.
    /// </summary>
    internal static unsafe std.CompactStringStorage* PushBackVectorElement(std.NativeBuffer* vector, std.CompactStringStorage* value)
    {
        // When last (offset 4) differs from end of capacity (offset 8), there is room to build in
        // place.
        if (*(int*)((nint)vector + 4) != *(int*)((nint)vector + 8))
        {
            // Copies the value into the free slot at last, then moves last forward by 24 and
            // returns the old last. For example, last 0x2030 becomes 0x2048, and the record sits
            // at 0x2030.
            CopyRecord((std.CompactStringStorage*)*(int*)((nint)vector + 4), value);
            int last = *(int*)((nint)vector + 4);
            *(int*)((nint)vector + 4) = last + 24;
            return (std.CompactStringStorage*)last;
        }

        // With no spare capacity, EmplaceReallocate grows the storage and places the value at the
        // current last position.
        return EmplaceReallocate(vector, (std.CompactStringStorage*)*(int*)((nint)vector + 4), value);
    }

    internal static unsafe std.ForwardRange* ReturnAllocatorArg(std.ForwardRange* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Stores the new pointer into _Val and returns the pointer it held before.
    /// </summary>
    internal static unsafe std.CompactStringStorage* SwapVectorElement(std.CompactStringStorage** _Val, void** _New_val)
    {
        int previous = *(int*)_Val;
        *(int*)_Val = *(int*)_New_val;
        return (std.CompactStringStorage*)previous;
    }

    /// <summary>
    /// Copies the three pointers into the words at offsets 0, 4 and 8 (begin, last and end). The
    /// tag and _Val1 are not read.
    /// </summary>
    internal static unsafe std.ValueAllocatorBase* InitVectorPairFromPointers(std.ValueAllocatorBase* pair, std._One_then_variadic_args_t tag, std.ForwardRange* _Val1, std.CompactStringStorage** first, std.CompactStringStorage** last, std.CompactStringStorage** end)
    {
        *(int*)pair = *(int*)first;
        *(int*)((nint)pair + 4) = *(int*)last;
        *(int*)((nint)pair + 8) = *(int*)end;
        return pair;
    }

    /// <summary>
    /// Zeroes the three words. Neither argument is read.
    /// </summary>
    internal static unsafe std.ValueAllocatorBase* InitVectorPairOneArg(std.ValueAllocatorBase* pair, std._One_then_variadic_args_t tag, std.ForwardRange* _Val1)
    {
        *(int*)pair = 0;
        *(int*)((nint)pair + 4) = 0;
        *(int*)((nint)pair + 8) = 0;
        return pair;
    }

    internal static unsafe std.ValueAllocatorBase* InitVectorPairZeroArg(std.ValueAllocatorBase* pair, std._Zero_then_variadic_args_t tag)
    {
        *(int*)pair = 0;
        *(int*)((nint)pair + 4) = 0;
        *(int*)((nint)pair + 8) = 0;
        return pair;
    }

    internal static unsafe std.FragmentEntry* ReturnResultRef(std.FragmentEntry* _Val)
    {
        return _Val;
    }

    internal static unsafe void NoOpHandleSwap(std.HandleBox* left, std.HandleBox* right)
    {
    }

    internal static unsafe std.StreamBuffer* ReturnStreamBuffer(std.StreamBuffer* _Val)
    {
        return _Val;
    }

    internal static unsafe std.CompressedPairBase* ReturnChainArg(std.CompressedPairBase* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Zeroes two words.
    /// </summary>
    internal static unsafe std.SmallInit* InitSmallZeroArg(std.SmallInit* value, std._Zero_then_variadic_args_t tag)
    {
        *(int*)value = 0;
        *(int*)((nint)value + 4) = 0;
        return value;
    }

    internal static unsafe std.ArrayHolder* ReturnVbArg(std.ArrayHolder* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Zeroes three words. The allocator argument is not read.
    /// </summary>
    internal static unsafe std.InitOneArg* InitOneThenAllocator(std.InitOneArg* value, std._One_then_variadic_args_t tag, std.AllocatorRef* _Val1)
    {
        *(int*)value = 0;
        *(int*)((nint)value + 4) = 0;
        *(int*)((nint)value + 8) = 0;
        return value;
    }

    /// <summary>
    /// Frees pBuff only when it is not the fixed buffer. nFixedBufferLength is not read.
    /// </summary>
    internal static unsafe void FreeIfHeapBuffer(sbyte* pBuff, sbyte* pszFixedBuffer, int nFixedBufferLength)
    {
        if ((nint)pBuff != (nint)pszFixedBuffer)
        {
            free((void*)pBuff);
        }
    }

    internal static unsafe std.NodePointer* ReturnNodeValue(std.NodePointer* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Zeroes the first word of the handle and returns it. The next twelve Reset*Handle methods do
    /// the same for their own handle types.
    /// </summary>
    internal static unsafe ATL.BlvHandle* ResetBlvHandle(ATL.BlvHandle* handle)
    {
        *(int*)handle = 0;
        return handle;
    }

    internal static unsafe ATL.BlwHandle* ResetBlwHandle(ATL.BlwHandle* handle)
    {
        *(int*)handle = 0;
        return handle;
    }

    internal static unsafe ATL.BlyHandle* ResetBlyHandle(ATL.BlyHandle* handle)
    {
        *(int*)handle = 0;
        return handle;
    }

    internal static unsafe ATL.BmaHandle* ResetBmaHandle(ATL.BmaHandle* handle)
    {
        *(int*)handle = 0;
        return handle;
    }

    internal static unsafe ATL.BmcHandle* ResetBmcHandle(ATL.BmcHandle* handle)
    {
        *(int*)handle = 0;
        return handle;
    }

    internal static unsafe ATL.BmeHandle* ResetBmeHandle(ATL.BmeHandle* handle)
    {
        *(int*)handle = 0;
        return handle;
    }

    internal static unsafe ATL.BmgHandle* ResetBmgHandle(ATL.BmgHandle* handle)
    {
        *(int*)handle = 0;
        return handle;
    }

    internal static unsafe ATL.BmiHandle* ResetBmiHandle(ATL.BmiHandle* handle)
    {
        *(int*)handle = 0;
        return handle;
    }

    internal static unsafe ATL.BmkHandle* ResetBmkHandle(ATL.BmkHandle* handle)
    {
        *(int*)handle = 0;
        return handle;
    }

    internal static unsafe ATL.BmmHandle* ResetBmmHandle(ATL.BmmHandle* handle)
    {
        *(int*)handle = 0;
        return handle;
    }

    internal static unsafe ATL.BmoHandle* ResetBmoHandle(ATL.BmoHandle* handle)
    {
        *(int*)handle = 0;
        return handle;
    }

    internal static unsafe ATL.BmqHandle* ResetBmqHandle(ATL.BmqHandle* handle)
    {
        *(int*)handle = 0;
        return handle;
    }

    internal static unsafe ATL.BmsHandle* ResetBmsHandle(ATL.BmsHandle* handle)
    {
        *(int*)handle = 0;
        return handle;
    }

    internal static unsafe uint CountElementVector(std.ElementVector* vector)
    {
        // Number of 16-byte elements, found as (last - begin) >> 4. For example, 48 bytes gives 3.
        return (uint)(*(int*)((nint)vector + 4) - *(int*)vector >> 4);
    }

    internal static unsafe std.ElementPtr* GetElementEnd(std.ElementVector* vector)
    {
        return (std.ElementPtr*)*(int*)((nint)vector + 4);
    }

    internal static unsafe std.ElementPtr* GetElementBegin(std.ElementVector* vector)
    {
        return (std.ElementPtr*)*(int*)vector;
    }

    /// <summary>
    /// Releases the storage of a vector of 16-byte elements and zeroes its begin, last and end
    /// words. An empty buffer, with begin 0, is left as is.
    /// </summary>
    internal static unsafe void FreeElementBuffer(std.ElementBuffer* buffer)
    {
        std.ElementPtr** lastSlot = (std.ElementPtr**)((nint)buffer + 4);
        if (*(int*)buffer != 0)
        {
            // The byte size comes from the capacity end (offset 8), not from last, rounded down to
            // a multiple of 16. For example, 4096 bytes of capacity gives a size of 4096.
            uint size = (uint)((*(int*)((nint)buffer + 8) - *(int*)buffer >> 4) * 16);
            void* block = (void*)*(int*)buffer;
            // For blocks of 4096 bytes or more, the real start of the block is stored in the 4
            // bytes just before it. The size passed to delete is raised by 35, so 4096 becomes
            // 4131.
            if (size >= 4096u)
            {
                size += 35u;
                uint original = (uint)*(int*)((nint)block - 4);
                // The stored start must lie no more than 4 + 31 bytes below the pointer. If it
                // does not, _invoke_watson is called and the block is not freed here.
                if ((nuint)((nint)block - (int)original - 4) <= (nuint)31)
                {
                    block = (void*)original;
                }
                else
                {
                    _invoke_watson(null, null, null, 0u, 0u);
                }
            }

            // Zeroing the three words after delete makes the buffer read as empty. A second call
            // then does nothing.
            delete(block, size);
            *(int*)buffer = 0;
            *(int*)lastSlot = 0;
            *(int*)((nint)buffer + 8) = 0;
        }
    }

    internal static unsafe sbyte* ReturnCharPtr(sbyte* _Val)
    {
        return _Val;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TreeHeaderEquals(std.MoveSource* left, std.MoveSource* right)
    {
        // Two headers are equal when their first words match.
        return *(int*)left == *(int*)right;
    }

    /// <summary>
    /// Moves the pointer forward by one 680-byte Store, the same stride FreeStoreVector uses.
    /// </summary>
    internal static unsafe std.MoveSource* AdvanceTreeHeader(std.MoveSource* header)
    {
        *(int*)header = *(int*)header + 680;
        return header;
    }

    internal static unsafe std.MoveSource* InitTreeHeaderFromStore(std.MoveSource* header, Store* _Parg, std._Container_base0* _Pvector)
    {
        *(int*)header = (int)_Parg;
        return header;
    }

    internal static unsafe std.PropertyAllocator* CastToTreeNodeRef(std.PropertyBuffer* buffer)
    {
        return (std.PropertyAllocator*)buffer;
    }

    /// <summary>
    /// Same release steps as FreeElementBuffer, but for 8-byte elements. The size is (end - begin)
    /// rounded down to a multiple of 8.
    /// </summary>
    internal static unsafe void FreePropertyBuffer(std.PropertyBuffer* buffer)
    {
        AnalyticsProperty** lastSlot = (AnalyticsProperty**)((nint)buffer + 4);
        if (*(int*)buffer != 0)
        {
            uint size = (uint)(*(int*)((nint)buffer + 8) - *(int*)buffer >> 3 << 3);
            void* block = (void*)*(int*)buffer;
            if (size >= 4096u)
            {
                // Blocks of 4096 bytes or more follow the same stored-start check as
                // FreeElementBuffer.
                size += 35u;
                uint original = (uint)*(int*)((nint)block - 4);
                if ((nuint)((nint)block - (int)original - 4) <= (nuint)31)
                {
                    block = (void*)original;
                }
                else
                {
                    _invoke_watson(null, null, null, 0u, 0u);
                }
            }

            delete(block, size);
            *(int*)buffer = 0;
            *(int*)lastSlot = 0;
            *(int*)((nint)buffer + 8) = 0;
        }
    }

    internal static unsafe std.TreeNodeLink* InitTreeNodeLink(std.TreeNodeLink* link, std.NodeBlock* _Pnode, std.ListBase* _Plist)
    {
        *(int*)link = (int)_Pnode;
        return link;
    }

    /// <summary>
    /// A tree node's value starts 16 bytes into the node.
    /// </summary>
    internal static unsafe std.NodePointer* GetTreeIteratorValue(std.TreeIterator* iterator)
    {
        return (std.NodePointer*)(*(int*)iterator + 16);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ConstTreeIteratorEquals(std.ConstTreeIterator* left, std.ConstTreeIterator* right)
    {
        return *(int*)left == *(int*)right;
    }

    internal static unsafe std.ListBase* CastToTreeList(std.TreeBase* tree)
    {
        return (std.ListBase*)tree;
    }

    internal static unsafe std.NodeAllocator2* CastToTreeAllocator(std.TreeBase* tree)
    {
        return (std.NodeAllocator2*)tree;
    }

    /// <summary>
    /// Zeroes the head pointer and the word at offset 4 before CreateNodeHead runs. The new head
    /// then replaces word 0. The comparer argument is not read.
    /// </summary>
    internal static unsafe std.TreeBase* InitTreeBase(std.TreeBase* tree, std.ComparerBase* _Parg)
    {
        *(int*)tree = 0;
        *(int*)((nint)tree + 4) = 0;
        *(int*)tree = (int)CreateNodeHead((std.NodeAllocator2*)tree);
        return tree;
    }

    /// <summary>
    /// Runs DestroyStore on each 680-byte Store from begin up to last, then frees the full capacity
    /// and zeroes begin, last and end. A null begin skips everything.
    /// </summary>
    internal static unsafe void FreeStoreVector(std.StoreHolder* holder)
    {
        if (*(int*)holder != 0)
        {
            Store* last = (Store*)*(int*)((nint)holder + 4);
            Store* current = (Store*)*(int*)holder;
            if ((nint)current != (nint)last)
            {
                do
                {
                    DestroyStore(current);
                    current = (Store*)((nint)current + 680);
                }
                while ((nint)current != (nint)last);
            }

            // Capacity in bytes, rounded down to whole Stores. For example, 2040 bytes is 3 * 680.
            uint size = (uint)((*(int*)((nint)holder + 8) - *(int*)holder) / 680 * 680);
            void* block = (void*)*(int*)holder;
            // Blocks of 4096 bytes or more get the same stored-start check as the other free
            // routines.
            if (size >= 4096u)
            {
                size += 35u;
                uint original = (uint)*(int*)((nint)block - 4);
                if ((nuint)((nint)block - (int)original - 4) <= (nuint)31)
                {
                    block = (void*)original;
                }
                else
                {
                    _invoke_watson(null, null, null, 0u, 0u);
                }
            }

            delete(block, size);
            *(int*)holder = 0;
            *(int*)((nint)holder + 4) = 0;
            *(int*)((nint)holder + 8) = 0;
        }
    }

    internal static unsafe std.ForwardRange* ReturnAllocatorPair(std.ForwardRange* range, std.ForwardRange* _Al)
    {
        return range;
    }

    /// <summary>
    /// The sentry is usable when its byte at offset 4 is nonzero.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsSentryOk(std.StreamGuard.sentry* sentry)
    {
        return *(byte*)((nint)sentry + 4) != 0;
    }

    /// <summary>
    /// -1 is the value that TryUngetChar and ConvertMetaToInt treat as end of stream.
    /// </summary>
    internal static int ReturnEofValue()
    {
        return -1;
    }

    /// <summary>
    /// Maps -1 to 0 and passes every other value through unchanged.
    /// </summary>
    internal static int ConvertMetaToInt(int _Meta)
    {
        int result;
        if (_Meta == -1)
        {
            result = 0;
        }
        else
        {
            result = _Meta;
        }

        return result;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IntEquals(int _Left, int _Right)
    {
        return _Left == _Right;
    }

    /// <summary>
    /// Goes through byte so the value is zero-extended. The char -1 becomes 255, which keeps it
    /// apart from the -1 end-of-stream value.
    /// </summary>
    internal static int CharToInt(sbyte _Ch)
    {
        return (byte)_Ch;
    }

    internal static sbyte IntToChar(int _Meta)
    {
        return (sbyte)_Meta;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool CharEquals(sbyte _Left, sbyte _Right)
    {
        return _Left == _Right;
    }

    /// <summary>
    /// Releases the stream's buffer when it owns one, then clears all read and write pointers.
    /// </summary>
    internal static unsafe void ResetStreamBuffer(std.StreamBuffer* buffer)
    {
        std.StreamState* state = (std.StreamState*)buffer;
        // Bit 1 of the flags at offset 60 marks that the buffer memory belongs to this stream.
        // Without it, nothing is freed.
        if ((*(int*)((nint)buffer + 60) & 1) != 0)
        {
            sbyte* end;
            // The block runs from the read base to the write end if writing is set up, and to the
            // read end otherwise. For example, base 0x3000 with write end 0x3040 gives a size of
            // 64.
            if (GetWritePointer(state) != null)
            {
                end = GetWriteEnd(state);
            }
            else
            {
                end = GetReadEnd(state);
            }

            sbyte* start = GetReadBase(state);
            uint size = (uint)(int)((nint)end - (nint)start);
            void* block = (void*)start;
            // Large blocks are checked and adjusted the same way as in FreeElementBuffer.
            if (size >= 4096u)
            {
                size += 35u;
                uint original = (uint)*(int*)((nint)start - 4);
                if ((nuint)((nint)start - (int)original - 4) <= (nuint)31)
                {
                    block = (void*)original;
                }
                else
                {
                    _invoke_watson(null, null, null, 0u, 0u);
                }
            }

            delete(block, size);
        }

        // The areas are cleared after the free, so no pointer into the released memory is left.
        SetReadArea(state, null, null, null);
        SetWriteArea(state, null, null);
        *(int*)((nint)buffer + 56) = 0;
        *(int*)((nint)buffer + 60) = *(int*)((nint)buffer + 60) & -2;
    }

    internal static unsafe long GetTotalSize(std.SizeInfo* info)
    {
        // Adds the two 64-bit values at offsets 0 and 8.
        return *(long*)((nint)info + 8) + *(long*)info;
    }

    internal static unsafe std.ControlLink* InitControlLink(std.ControlLink* link, std.NodeBlock2* _Pnode, std.CompressedPairBase* _Plist)
    {
        *(int*)link = (int)_Pnode;
        return link;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ListIteratorEquals2(std.ListIterator2* left, std.ListIterator2* right)
    {
        return *(int*)left == *(int*)right;
    }

    /// <summary>
    /// The list node's value starts 8 bytes in, after the two link words.
    /// </summary>
    internal static unsafe ATL.NativeHandle* GetListIteratorValue(std.ListIterator2* iterator)
    {
        return (ATL.NativeHandle*)(*(int*)iterator + 8);
    }

    internal static unsafe uint CountRangeItems(std.RangeView* view)
    {
        // Number of 4-byte entries in the range. For example, begin 0x100 and end 0x110 give 4.
        return (uint)(*(int*)((nint)view + 4) - *(int*)view >> 2);
    }

    internal static unsafe ATL.NativeHandle* GetRangeEnd(std.RangeView* view)
    {
        return (ATL.NativeHandle*)*(int*)((nint)view + 4);
    }

    internal static unsafe ATL.NativeHandle* GetRangeBegin(std.RangeView* view)
    {
        return (ATL.NativeHandle*)*(int*)view;
    }

    internal static unsafe ATL.NativeHandle* GetNodeIteratorValue(std.IteratorHolder* iterator)
    {
        return (ATL.NativeHandle*)*(int*)iterator;
    }

    internal static unsafe void NoOpNodeIteratorSwap(std.IteratorHolder* left, std.IteratorHolder* _Right)
    {
    }

    internal static unsafe std.IteratorHolder* InitNodeIteratorFromValue(std.IteratorHolder* iterator, ATL.NativeHandle* _Parg, std._Container_base0* _Pvector)
    {
        *(int*)iterator = (int)_Parg;
        return iterator;
    }

    /// <summary>
    /// Allocates a 12-byte head node whose first two words point back to itself, so an empty list
    /// is a one-node circle. FreeNodeBlock frees it with the same 12-byte size.
    /// </summary>
    internal static unsafe void InitListNodeSentinel(std.AllocTraits* list)
    {
        void* node = @new(12u);
        *(int*)node = (int)node;
        *(int*)((nint)node + 4) = (int)node;
        *(int*)list = (int)node;
    }

    /// <summary>
    /// Same steps as DestroyListNodes: free the chain, then the head block.
    /// </summary>
    internal static unsafe void DestroyListAll(std.AllocTraits* list)
    {
        FreeListChain((std.AllocBlock*)list, (std.NodeBlock2*)*(int*)list);
        FreeNodeBlock((std.AllocBlock*)list, (std.NodeBlock2*)*(int*)list);
    }

    /// <summary>
    /// Converts a null-terminated wide string with WideCharToMultiByte into the buffer's data
    /// pointer. The fixed 128-byte area at offset 4 is used when it is large enough.
    /// </summary>
    internal static unsafe void ConvertWideToMultiByte(ATL.StringBuffer* buffer, char* psz, uint nConvertCodePage)
    {
        // A null input leaves the data pointer null, and no conversion is attempted.
        if (psz == null)
        {
            *(int*)buffer = 0;
            return;
        }

        char* end = psz;
        while (*end != '\0')
        {
            end++;
        }

        // The terminator is counted, and 4 bytes are reserved per char. For example, "abc" gives 4
        // chars and 16 bytes, which fits the 128-byte fixed area.
        int charCount = (int)(end - psz) + 1;
        int byteCount = charCount << 2;
        sbyte* fixedBuffer = (sbyte*)((nint)buffer + 4);
        ResizeOrUseFixedBuffer((sbyte**)buffer, byteCount, fixedBuffer, 128);
        if (WideCharToMultiByte(nConvertCodePage, 0u, psz, charCount, *(sbyte**)buffer, byteCount, null, null) != 0)
        {
            return;
        }

        // After error 122, a second call with a null buffer and zero length asks for the exact
        // byte count. The buffer is resized to that and the conversion is tried once more.
        if (GetLastError() == 122u)
        {
            byteCount = WideCharToMultiByte(nConvertCodePage, 0u, psz, charCount, null, 0, null, null);
            ResizeOrUseFixedBuffer((sbyte**)buffer, byteCount, fixedBuffer, 128);
            if (WideCharToMultiByte(nConvertCodePage, 0u, psz, charCount, *(sbyte**)buffer, byteCount, null, null) != 0)
            {
                return;
            }
        }

        // Any other failure frees a heap buffer, if one was taken, before ThrowLastWin32Error
        // runs.
        FreeIfHeapBuffer(*(sbyte**)buffer, fixedBuffer, 128);
        ThrowLastWin32Error();
    }

    /// <summary>
    /// Returns the target unchanged. Nothing is copied from other.
    /// </summary>
    internal static unsafe std.Allocator* AssignElementAllocator(std.Allocator* allocator, std.Allocator* other)
    {
        return allocator;
    }

    internal static unsafe std.AllocatorRef* AssignAllocatorRef(std.AllocatorRef* allocator, std.AllocatorRef* other)
    {
        return allocator;
    }

    internal static unsafe ATL.NativeHandle** ReturnWideCharPtr(ATL.NativeHandle** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Fills a 12-byte record: offset 0 gets the flag as 0 or 1, offset 4 the value pointer, and
    /// offset 8 the pointer read from _This_arg.
    /// </summary>
    internal static unsafe std.CharRangeInit* InitCharRangeFromLd(std.CharRangeInit* range, std._Exact_args_t exactArgs, char** _This_arg, d.ArgLd* value, int* flag)
    {
        byte flagValue;
        if (*flag == 0)
        {
            flagValue = 0;
        }
        else
        {
            flagValue = 1;
        }

        *(byte*)range = flagValue;
        *(int*)((nint)range + 4) = (int)value;
        *(int*)((nint)range + 8) = *(int*)_This_arg;
        return range;
    }

    internal static unsafe std.FormatRef* InitFormatFromMb(std.FormatRef* format, d.ArgMb* _Arg)
    {
        *(int*)format = (int)_Arg;
        return format;
    }

    internal static unsafe std.FormatRef* InitFormatFromLw(std.FormatRef* format, d.ArgLw* _Arg)
    {
        *(int*)format = (int)_Arg;
        return format;
    }

    /// <summary>
    /// Same record as InitCharRangeFromLd, but offset 4 holds the handle's character data.
    /// </summary>
    internal static unsafe std.CharRangeInit* InitCharRangeFromWide(std.CharRangeInit* range, std._Exact_args_t exactArgs, char** _This_arg, ATL.NativeHandle* value, int* flag)
    {
        byte flagValue;
        if (*flag == 0)
        {
            flagValue = 0;
        }
        else
        {
            flagValue = 1;
        }

        *(byte*)range = flagValue;
        *(int*)((nint)range + 4) = (int)GetCharData((ATL.AtlCharUnit*)value);
        *(int*)((nint)range + 8) = *(int*)_This_arg;
        return range;
    }

    /// <summary>
    /// Same record, but offset 4 holds the pointer read from value.
    /// </summary>
    internal static unsafe std.CharRangeInit* InitCharRangeFromChars(std.CharRangeInit* range, std._Exact_args_t exactArgs, char** _This_arg, char** value, int* flag)
    {
        byte flagValue;
        if (*flag == 0)
        {
            flagValue = 0;
        }
        else
        {
            flagValue = 1;
        }

        *(byte*)range = flagValue;
        *(int*)((nint)range + 4) = *(int*)value;
        *(int*)((nint)range + 8) = *(int*)_This_arg;
        return range;
    }

    internal static unsafe std.Allocator* ReturnElementAllocator(std.Allocator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ElementPtr** ReturnElementPtrPtr(std.ElementPtr** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ElementPtr* DerefElementIterator(std.ElementPtr** _It)
    {
        return *_It;
    }

    internal static unsafe AnalyticsProperty* ReturnPropertyRef(AnalyticsProperty* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns true when the bound is a real node (byte 13 is zero) and the key compares greater
    /// than or equal to that node's key at offset 16. A node with byte 13 set, such as the head,
    /// gives false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsTreeKeyBelow(std.TreeBase* tree, std.NodeBlock* _Bound, ATL.NativeHandle* _Keyval)
    {
        int result;
        if (*(sbyte*)((nint)_Bound + 13) == 0 && CompareStrings(_Keyval, GetCharData((ATL.AtlCharUnit*)((nint)_Bound + 16))) >= 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }

        return result != 0;
    }

    /// <summary>
    /// Frees a subtree. Each pass recurses into the child at offset 8, then steps to the child at
    /// offset 0. Recursion therefore goes down only one side, and the other side is walked by the
    /// loop. A node whose byte 13 is nonzero ends the walk and is not freed.
    /// </summary>
    internal static unsafe void FreeTreeNodes(std.ListBase* list, std.NodeAllocator2* _Al, std.NodeBlock* _Rootnode)
    {
        while (*(sbyte*)((nint)_Rootnode + 13) == 0)
        {
            FreeTreeNodes(list, _Al, (std.NodeBlock*)*(int*)((nint)_Rootnode + 8));
            std.NodeBlock* node = _Rootnode;
            // The next node is read before the current one is freed, since its link word is gone
            // after FreeTreeNode.
            _Rootnode = (std.NodeBlock*)*(int*)_Rootnode;
            std.NodePointer* value = (std.NodePointer*)((nint)node + 16);
            DestroyNodeValue((ATL.NativeHandle*)value);
            FreeTreeNode(_Al, node);
        }
    }

    internal static unsafe void FreeTreeNode(std.NodeAllocator2* _Al, std.NodeBlock* _Ptr)
    {
        // Tree nodes are 24 bytes: links, flag bytes, and the value at offset 16.
        delete((void*)_Ptr, 24u);
    }

    internal static unsafe std.CompactStringStorage* ReturnVectorElement(std.CompactStringStorage* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Builds a copy at last and moves last forward by 24 without checking capacity. The caller
    /// must make sure a free slot exists, for example through PushBackVectorElement.
    /// </summary>
    internal static unsafe std.CompactStringStorage* PushBackVectorCopy(std.NativeBuffer* vector, std.CompactStringStorage* value)
    {
        ConstructRecordCopy((std.CompactStringStorage*)*(int*)((nint)vector + 4), value);
        int last = *(int*)((nint)vector + 4);
        *(int*)((nint)vector + 4) = last + 24;
        return (std.CompactStringStorage*)last;
    }

    internal static unsafe std.ForwardRange* ReturnAllocatorRef(std.ForwardRange* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.CompactStringStorage** ReturnVectorElementPtr(std.CompactStringStorage** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.CompactStringStorage** ReturnVectorElementPtr2(std.CompactStringStorage** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.CompactStringStorage* DerefVectorIterator(std.CompactStringStorage** _It)
    {
        return *_It;
    }

    internal static unsafe std.AllocatorRef* ReturnAllocatorPtr(std.AllocatorRef* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ATL.NativeHandle* DerefWideIterator(ATL.NativeHandle** _It)
    {
        return *_It;
    }

    internal static unsafe std.NodePointer* ReturnNodeValuePtr(std.NodePointer* _Val)
    {
        return _Val;
    }

    internal static unsafe void NoOpElementDestroy(std.ElementPtr* _First, std.ElementPtr* _Last, std.Allocator* _Al)
    {
    }

    internal static unsafe sbyte* ReturnCharBuffer(sbyte* _Val)
    {
        return _Val;
    }

    internal static unsafe void NoOpPropertyDestroy(AnalyticsProperty* _First, AnalyticsProperty* _Last, std.PropertyAllocator* _Al)
    {
    }

    internal static unsafe std.ListBase* ReturnTreeListRef(std.ListBase* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Inserts each 8-byte value from _First up to _Last, passing the tree head as the position. An
    /// empty range inserts nothing.
    /// </summary>
    internal static unsafe void InsertTreeRange(std.TreeBase* tree, std.NodePointer* _First, std.NodePointer* _Last)
    {
        std.NodeBlock* head = (std.NodeBlock*)*(int*)tree;
        while ((nint)_First != (nint)_Last)
        {
            InsertTreeValue(tree, head, _First);
            _First = (std.NodePointer*)((nint)_First + 8);
        }
    }

    /// <summary>
    /// Zeroes two words. The comparer and argument pack are not read.
    /// </summary>
    internal static unsafe std.SetComparer* InitTreeRootFromArgs(std.SetComparer* root, std._One_then_variadic_args_t tag, std.ComparerBase* _Val1, std._Zero_then_variadic_args_t* args)
    {
        *(int*)root = 0;
        *(int*)((nint)root + 4) = 0;
        return root;
    }

    /// <summary>
    /// Runs DestroyStore on each 680-byte Store in [_First, _Last) and frees no memory. This
    /// matches the first phase of FreeStoreVector.
    /// </summary>
    internal static unsafe void DestroyStoreRange(Store* _First, Store* _Last, std.StoreAllocator* _Al)
    {
        if ((nint)_First != (nint)_Last)
        {
            do
            {
                DestroyStore(_First);
                _First = (Store*)((nint)_First + 680);
            }
            while ((nint)_First != (nint)_Last);
        }
    }

    internal static unsafe std.StreamGuard* ReturnStreamGuard(std.StreamGuard* _Val)
    {
        return _Val;
    }

    internal static unsafe void AssignNodeBlockPtr(std.NodeBlock2** _Obj, std.NodeBlock2** source)
    {
        *(int*)_Obj = *(int*)source;
    }

    /// <summary>
    /// Frees a 12-byte list node, the size that InitListNodeSentinel allocates.
    /// </summary>
    internal static unsafe void FreeNodeBlock(std.AllocBlock* _Al, std.NodeBlock2* _Ptr)
    {
        delete((void*)_Ptr, 12u);
    }
}
