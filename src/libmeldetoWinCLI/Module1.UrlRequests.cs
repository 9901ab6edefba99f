/*
 * Low-level helpers that manage raw memory for URL request objects: 80-byte node blocks, a
 * growable byte buffer for the request body, shared-pointer pairs and optional URL slots. Every
 * pointer is read and written as a 4-byte int at a fixed offset, so each helper depends on the
 * exact layout of the structure it touches. A body buffer is three pointers: start, end of data
 * and end of capacity. BuyBodyRaw, ResizeBody, CalculateBodyGrowth, ChangeBodyArray and TidyBody
 * allocate, grow, replace and free that buffer. Shared pointers are an object pointer followed by
 * a control-block pointer, and the move helpers transfer both slots and empty the source.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using SolneNor;
using std;

internal partial class Module1
{
    internal static unsafe void DestroyNodePtr(qa** _Obj)
    {
    }

    /// <summary>
    /// Reinterprets the po pointer as an fn pointer; no memory is read.
    /// </summary>
    internal static unsafe fn* ConvertToFn(po* _Val)
    {
        return (fn*)_Val;
    }

    internal static unsafe qa** ForwardNodePtr(qa** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Stores the fn pointer as a 4-byte int in the tuple's first slot and returns the tuple, so
    /// GetTupleValue reads the same pointer back.
    /// </summary>
    internal static unsafe qc* InitTupleRef(qc* s, fn* _This_arg)
    {
        *(int*)s = (int)_This_arg;
        return s;
    }

    internal static unsafe po* ForwardPo(po* _Val)
    {
        return _Val;
    }

    internal static unsafe qc* ForwardTuple(qc* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the 4-byte pointer value from s into _Obj; s keeps its value.
    /// </summary>
    internal static unsafe void AssignNodePtr(qa** _Obj, qa** s)
    {
        *(int*)_Obj = *(int*)s;
    }

    internal static unsafe qa** ForwardNodePtrAlt(qa** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Swaps in the new pointer and returns the old one: a slot holding node A, given B, ends up
    /// holding B and returns A.
    /// </summary>
    internal static unsafe qa* ExchangeNodePtr(qa** _Val, void** _New_val)
    {
        int s = *(int*)_Val;
        *(int*)_Val = *(int*)_New_val;
        return (qa*)s;
    }

    internal static unsafe qa* AllocateHeadNode(pv* _Al)
    {
        void* s = @new(80u);
        *(int*)s = (int)s;
        *(int*)((nint)s + 4) = (int)s;
        *(int*)((nint)s + 8) = (int)s;
        *(sbyte*)((nint)s + 12) = 1;
        *(sbyte*)((nint)s + 13) = 1;
        return (qa*)s;
    }

    internal static unsafe fn* ForwardFn(fn* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// The holder keeps its node pointer at offset 4. An empty holder (0) frees nothing; otherwise
    /// the node is deleted with its fixed 80-byte size.
    /// </summary>
    internal static unsafe void FreeNodeHolder(qf* s)
    {
        if (*(int*)((nint)s + 4) != 0)
        {
            delete((void*)*(int*)((nint)s + 4), 80u);
        }
    }

    /// <summary>
    /// Frees a block of _Count 80-byte nodes. Below 4096 bytes the pointer is deleted as is, so 2
    /// nodes free 160 bytes.
    /// </summary>
    internal static unsafe void DeallocateNodes(pv* _Al, qa* _Ptr, uint _Count)
    {
        uint num = _Count * 80;
        void* value = _Ptr;
        // For 4096 bytes or more, the uint just before _Ptr holds a base address. That base is
        // freed, with 35 bytes added to the size, once _Ptr is found to lie 0 to 31 bytes past
        // base plus 4; if the check fails, _invoke_watson is called. For example, 60 nodes (4800
        // bytes) are freed as 4835 bytes from the stored base.
        if (num >= 4096)
        {
            num += 35;
            uint num2 = *(uint*)((nint)_Ptr - 4L);
            if ((nuint)((nint)_Ptr - (nint)num2 - 4L) <= (nuint)31L)
            {
                value = (void*)num2;
            }
            else
            {
                _invoke_watson(null, null, null, 0u, 0u);
            }
        }

        delete(value, num);
    }

    internal static unsafe hz* GetTreeVal(pp* s)
    {
        return (hz*)s;
    }

    /// <summary>
    /// Same bound as AllocateNodes: the largest count whose byte size, count times 80, still fits
    /// in a uint (53687091 × 80 = 4294967280).
    /// </summary>
    internal static unsafe uint MaxNodeCount(pp* s)
    {
        return 53687091u;
    }

    internal static unsafe void DestroyFn(fn* _Obj, fn* s)
    {
        ddv(_Obj, s);
    }

    /// <summary>
    /// Same store as InitTupleRef; the tag argument only selects this overload.
    /// </summary>
    internal static unsafe qc* InitExactTuple(qc* s, _Exact_args_t _, fn* _This_arg)
    {
        *(int*)s = (int)_This_arg;
        return s;
    }

    internal static unsafe qa** MoveNodePtr(qa** _Val)
    {
        return _Val;
    }

    internal static unsafe qa** PassNodePtr(qa** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ConstructNodePtr(qa** _Obj, qa** s)
    {
        *(int*)_Obj = *(int*)s;
    }

    /// <summary>
    /// Clears the node slot first, so the holder reads as empty until the 80-byte allocation
    /// returns. The new block is then stored at offset 4.
    /// </summary>
    internal static unsafe void AllocateHolderNode(qf* s)
    {
        *(int*)((nint)s + 4) = 0;
        void* value = @new(80u);
        *(int*)((nint)s + 4) = (int)value;
    }

    /// <summary>
    /// Holder layout: allocator pointer at offset 0, node pointer at offset 4. The node slot starts
    /// at 0, so FreeNodeHolder frees nothing yet.
    /// </summary>
    internal static unsafe qf* InitNodeHolder(qf* s, pv* _Al_)
    {
        *(int*)s = (int)_Al_;
        *(int*)((nint)s + 4) = 0;
        return s;
    }

    internal static unsafe hz* GetTreeValFromCompressed(qe* s)
    {
        return (hz*)s;
    }

    internal static unsafe pu* InitTreeVal(pu* s)
    {
        *(int*)s = 0;
        *(int*)((nint)s + 4) = 0;
        return s;
    }

    internal static unsafe uint MaxNodeCountForAllocator(pv* _)
    {
        return 53687091u;
    }

    internal static unsafe qa* AllocateNodes(pv* s, uint _Count)
    {
        if (_Count > 53687091)
        {
            dcf();
        }

        uint num = _Count * 80;
        void* value = ((num == 0) ? null : ((num >= 4096) ? dfs(num) : @new(num)));
        return (qa*)value;
    }

    /// <summary>
    /// Same freeing path as DeallocateNodes; the allocator pointer is not used.
    /// </summary>
    internal static unsafe void DeallocateNodesForAllocator(pv* s, qa* _Ptr, uint _Count)
    {
        uint num = _Count * 80;
        void* value = _Ptr;
        if (num >= 4096)
        {
            num += 35;
            uint num2 = *(uint*)((nint)_Ptr - 4L);
            if ((nuint)((nint)_Ptr - (nint)num2 - 4L) <= (nuint)31L)
            {
                value = (void*)num2;
            }
            else
            {
                _invoke_watson(null, null, null, 0u, 0u);
            }
        }

        delete(value, num);
    }

    internal static unsafe pv* GetNodeAllocator(pv* s)
    {
        return s;
    }

    internal static unsafe pv* GetAllocatorFromPair(pp* s)
    {
        return (pv*)s;
    }

    internal static unsafe qk* InitNodeArgRef(qk* s, fn* _Arg)
    {
        *(int*)s = (int)_Arg;
        return s;
    }

    internal static unsafe fn* GetTupleValue(qc* _Tuple)
    {
        return (fn*)*(int*)_Tuple;
    }

    /// <summary>
    /// Same bound check as AllocateNodes, then returns the byte size; 3 nodes give 240.
    /// </summary>
    internal static uint NodeBytesForCount(uint _Count)
    {
        if (_Count > 53687091)
        {
            dcf();
        }

        return _Count * 80;
    }

    internal static unsafe pv* GetAllocatorFromQg(qg* s)
    {
        return (pv*)s;
    }

    internal static unsafe qc* ForwardTupleArg(qc* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Placement form: returns _Where unchanged, so construction happens in memory the caller
    /// already holds.
    /// </summary>
    internal static unsafe void* @new(uint _, void* _Where, ah.__clr_placement_new_t __)
    {
        return _Where;
    }

    /// <summary>
    /// Releases the pair's hold through eap. The 8-byte pair itself is deleted only when bit 0 of
    /// the flag is set.
    /// </summary>
    internal static unsafe void* DestroySharedUrl(pg* s, uint _)
    {
        eap((rf*)s);
        if ((_ & 1u) != 0)
        {
            delete(s, 8u);
        }

        return s;
    }

    /// <summary>
    /// The engaged flag sits at byte 92, after the payload at offset 0. dze runs on the payload
    /// only when the flag is nonzero, so an empty optional is left untouched.
    /// </summary>
    internal static unsafe void DestroyOptionalUrl(qw* s)
    {
        if (*((sbyte*)s + 92L) != 0)
        {
            dze((UrlComponents*)s);
        }
    }

    /// <summary>
    /// Same flag test and cleanup as the qw overload, for another optional type with the same
    /// layout.
    /// </summary>
    internal static unsafe void DestroyOptionalUrl(qx* s)
    {
        if (*((sbyte*)s + 92L) != 0)
        {
            dze((UrlComponents*)s);
        }
    }

    internal static unsafe void DestroyOptionalUrl(qy* s)
    {
        if (*((sbyte*)s + 92L) != 0)
        {
            dze((UrlComponents*)s);
        }
    }

    internal static unsafe void DestroyOptionalUrl(qz* s)
    {
        if (*((sbyte*)s + 92L) != 0)
        {
            dze((UrlComponents*)s);
        }
    }

    internal static unsafe void DestroyOptionalUrl(ra* s)
    {
        if (*((sbyte*)s + 92L) != 0)
        {
            dze((UrlComponents*)s);
        }
    }

    internal static unsafe void DestroyOptionalUrl(rb* s)
    {
        if (*((sbyte*)s + 92L) != 0)
        {
            dze((UrlComponents*)s);
        }
    }

    /// <summary>
    /// Runs dze on the URL, treating its start as its UrlComponents part.
    /// </summary>
    internal static unsafe void DestroyUrl(GalretiaUrl* s)
    {
        dze((UrlComponents*)s);
    }

    /// <summary>
    /// Reads the object pointer from the pair's first slot; the control-block slot at offset 4 is
    /// not touched.
    /// </summary>
    internal static unsafe GalretiaUrl* GetSharedUrl(pg* s)
    {
        return (GalretiaUrl*)*(int*)s;
    }

    internal static unsafe GalretiaUrl* GetSharedUrlRaw(pg* s)
    {
        return (GalretiaUrl*)*(int*)s;
    }

    internal static unsafe void DestroyOptionalUrl(rc* s)
    {
        if (*((sbyte*)s + 92L) != 0)
        {
            dze((UrlComponents*)s);
        }
    }

    /// <summary>
    /// The optional int keeps its value at offset 0 and its engaged flag at byte 4. When the flag
    /// is 0, dzd is called before the pointer is returned.
    /// </summary>
    internal static unsafe int* GetOptionalInt(re* s)
    {
        if (*((byte*)s + 4) == 0)
        {
            dzd();
        }

        return (int*)s;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasOptionalInt(re* s)
    {
        return *((byte*)s + 4) != 0;
    }

    /// <summary>
    /// Same access rule for the URL optional, with the flag at byte 92.
    /// </summary>
    internal static unsafe GalretiaUrl* GetOptionalUrl(qw* s)
    {
        if (*((byte*)s + 92) == 0)
        {
            dzd();
        }

        return (GalretiaUrl*)s;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasOptionalUrl(qw* s)
    {
        return *((sbyte*)s + 92L) != 0;
    }

    /// <summary>
    /// Tests only the object pointer, so a pair with a control block but a null object counts as
    /// unset.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSharedUrlSet(pg* s)
    {
        int result;
        if (*(int*)s != 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }

        return (byte)result != 0;
    }

    internal static unsafe void ReleaseSharedUrl(pg* s)
    {
        eap((rf*)s);
    }

    /// <summary>
    /// Both slots are zeroed: no object and no control block.
    /// </summary>
    internal static unsafe pg* InitSharedUrl(pg* s)
    {
        *(int*)s = 0;
        *(int*)((nint)s + 4) = 0;
        return s;
    }

    internal static unsafe rf* InitPtrBaseUrl(rf* s)
    {
        *(int*)s = 0;
        *(int*)((nint)s + 4) = 0;
        return s;
    }

    /// <summary>
    /// Deleting destructor: cleans up the components, then frees the 92-byte URL only if bit 0 of
    /// the flag is set.
    /// </summary>
    internal static unsafe void* DeletingDestroyUrl(GalretiaUrl* s, uint _)
    {
        dze((UrlComponents*)s);
        if ((_ & 1u) != 0)
        {
            delete(s, 92u);
        }

        return s;
    }

    internal static unsafe GalretiaUrl* ForwardUrl(GalretiaUrl* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Overwrites both slots directly: object at offset 0, control block at offset 4. Whatever the
    /// pair held before is not released here.
    /// </summary>
    internal static unsafe void SetSharedUrlPointers(pg* s, GalretiaUrl* _Px, _Ref_count_base* _Rx)
    {
        *(int*)s = (int)_Px;
        *(int*)((nint)s + 4) = (int)_Rx;
    }

    internal static unsafe UrlComponents* ForwardUrlComponents(UrlComponents* _Arg)
    {
        return _Arg;
    }

    internal static unsafe GalretiaUrl* ForwardUrlArg(GalretiaUrl* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The URL components start 12 bytes into the control block. Only they are cleaned up; the
    /// block itself is not freed here.
    /// </summary>
    internal static unsafe void DestroyUrlInControlBlock(rg* s)
    {
        UrlComponents* s2 = (UrlComponents*)((nint)s + 12);
        dze(s2);
    }

    internal static unsafe GalretiaUrl* GetPtrBaseUrl(rf* s)
    {
        return (GalretiaUrl*)*(int*)s;
    }

    /// <summary>
    /// Move: clears the target's control slot, copies both slots from _Right, then zeroes _Right.
    /// No count changes, and the source ends empty.
    /// </summary>
    internal static unsafe pg* MoveSharedUrl(pg* s, pg* _Right)
    {
        *(int*)((nint)s + 4) = 0;
        *(int*)s = *(int*)_Right;
        *(int*)((nint)s + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        return s;
    }

    internal static unsafe void ConstructUrlFromFn(GalretiaUrl* _Obj, fn* s)
    {
        eba(_Obj, s);
    }

    internal static unsafe void ConstructUrlFromComponents(GalretiaUrl* _Obj, UrlComponents* s)
    {
        eba(_Obj, s);
    }

    internal static unsafe void DestroyUrlObject(GalretiaUrl* _Obj)
    {
        dze((UrlComponents*)_Obj);
    }

    internal static unsafe pg* ForwardSharedUrl(pg* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same transfer as MoveSharedUrl, without clearing the target first.
    /// </summary>
    internal static unsafe void MovePtrBaseUrl(rf* s, rf* _Right)
    {
        *(int*)s = *(int*)_Right;
        *(int*)((nint)s + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    internal static unsafe hv* CopyListAllocator(hv* s, hv* _)
    {
        return s;
    }

    internal static unsafe void ResetCount(rj* s)
    {
        *(int*)((nint)s + 4) = 0;
    }

    /// <summary>
    /// Passes the pointer stored at offset 0 of the list to ebq as the insert position and returns
    /// ebq's node.
    /// </summary>
    internal static unsafe il* EmplaceListValue(gp* s, jc* _Val)
    {
        int num = *(int*)s;
        return ebq((hv*)s, num, _Val);
    }

    /// <summary>
    /// Acts only when the slot at offset 0 is set; its three slots are then passed to ebo.
    /// </summary>
    internal static unsafe void ReleaseListRange(hu.ri* s)
    {
        if (*(int*)s != 0)
        {
            ebo(*(int*)s, *(int*)((nint)s + 4), *(int*)((nint)s + 8));
        }
    }

    internal static unsafe il* InsertListValue(gp* s, jc* _)
    {
        int val = *(int*)s;
        return ebq((hv*)s, val, _);
    }

    internal static unsafe jc* ForwardListValue(jc* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void OrphanListPointer(hu* s, il* _Ptr)
    {
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where, u.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    /// <summary>
    /// Request layout used by these accessors: URL components at offset 4, HTTP method as an int at
    /// 92, headers at 96 and the body buffer at 104.
    /// </summary>
    internal static unsafe UrlComponents* GetUrlComponents(GalretiaUrlRequest* s)
    {
        return (UrlComponents*)((nint)s + 4);
    }

    /// <summary>
    /// Casts the stored int straight to HttpMethod, with no range check.
    /// </summary>
    internal static unsafe HttpMethod GetHttpMethod(GalretiaUrlRequest* s)
    {
        return (HttpMethod)(*(int*)((nint)s + 92));
    }

    internal static unsafe fr* GetHeaders(GalretiaUrlRequest* s)
    {
        return (fr*)((nint)s + 96);
    }

    internal static unsafe rt* GetBody(GalretiaUrlRequest* s)
    {
        return (rt*)((nint)s + 104);
    }

    internal static unsafe void DestroyUrlRequestInterface(IGalretiaUrlRequest* s)
    {
    }

    /// <summary>
    /// Deleting destructor for the 8-byte shared request pair: dkt releases the hold, then bit 0 of
    /// the flag decides whether the pair's own storage is freed.
    /// </summary>
    internal static unsafe void* DeletingDestroySharedRequest(lv* s, uint _)
    {
        dkt((ne*)s);
        if ((_ & 1u) != 0)
        {
            delete(s, 8u);
        }

        return s;
    }

    internal static unsafe GalretiaUrlRequest* ForwardUrlRequest(GalretiaUrlRequest* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Moves from a pair of another type with the same two-slot layout; the source ends empty.
    /// </summary>
    internal static unsafe lv* MoveSharedRequestFrom(lv* s, ru* _Right)
    {
        *(int*)((nint)s + 4) = 0;
        *(int*)s = *(int*)_Right;
        *(int*)((nint)s + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        return s;
    }

    internal static unsafe IGalretiaUrlRequest* GetSharedRequest(lv* s)
    {
        return (IGalretiaUrlRequest*)*(int*)s;
    }

    internal static unsafe void ReleaseSharedRequest(ru* s)
    {
        eeg((rx*)s);
    }

    /// <summary>
    /// Size is end of data minus start; start 1000 and end 1024 give 24.
    /// </summary>
    internal static unsafe uint GetBodySize(rt* s)
    {
        return (uint)(*(int*)((nint)s + 4) - *(int*)s);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsBodyEmpty(rt* s)
    {
        // Empty when both pointers are equal, which includes the all-null buffer from InitBody.
        return (byte)((*(int*)s == *(int*)((nint)s + 4)) ? 1 : 0) != 0;
    }

    internal static unsafe byte* GetBodyData(rt* s)
    {
        return (byte*)*(int*)s;
    }

    internal static unsafe void DestroyBody(rt* s)
    {
        TidyBody(s);
    }

    /// <summary>
    /// Reads each of _Right's slots and zeroes it, then writes the three pointers into s. _Right
    /// ends as an empty buffer and s holds the storage; any block s held before is not freed here.
    /// </summary>
    internal static unsafe rt* MoveBody(rt* s, rt* _Right)
    {
        byte* value = (byte*)*(int*)((nint)_Right + 8);
        *(int*)((nint)_Right + 8) = 0;
        byte* value2 = (byte*)*(int*)((nint)_Right + 4);
        *(int*)((nint)_Right + 4) = 0;
        byte* value3 = (byte*)*(int*)_Right;
        *(int*)_Right = 0;
        *(int*)s = (int)value3;
        *(int*)((nint)s + 4) = (int)value2;
        *(int*)((nint)s + 8) = (int)value;
        return s;
    }

    [SpecialName]
    internal static unsafe rt* InitBody(rt* s, rt* _Right)
    {
        *(int*)s = 0;
        *(int*)((nint)s + 4) = 0;
        *(int*)((nint)s + 8) = 0;
        // Starts s empty. edt then receives the source's byte count and the addresses of its start
        // and end-of-data slots.
        edt(s, (uint)(*(int*)((nint)_Right + 4) - *(int*)_Right), (byte**)_Right, (byte**)((nint)_Right + 4));
        return s;
    }

    internal static unsafe rt* InitBody(rt* s)
    {
        *(int*)s = 0;
        *(int*)((nint)s + 4) = 0;
        *(int*)((nint)s + 8) = 0;
        return s;
    }

    internal static unsafe rv* InitListIterator(rv* s)
    {
        eel((rw*)s);
        return s;
    }

    /// <summary>
    /// The stored value starts 16 bytes into the list node the iterator points to.
    /// </summary>
    internal static unsafe jc* GetIteratorValue(rv* s)
    {
        return (jc*)(*(int*)s + 16);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSharedRequestSet(lv* s)
    {
        int result;
        if (*(int*)s != 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }

        return (byte)result != 0;
    }

    internal static unsafe lv* MoveSharedRequest(lv* s, lv* _Right)
    {
        *(int*)((nint)s + 4) = 0;
        *(int*)s = *(int*)_Right;
        *(int*)((nint)s + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        return s;
    }

    /// <summary>
    /// Same two-slot move as MoveSharedRequest, for the shared components pair.
    /// </summary>
    internal static unsafe lu* MoveSharedComponents(lu* s, lu* _Right)
    {
        *(int*)((nint)s + 4) = 0;
        *(int*)s = *(int*)_Right;
        *(int*)((nint)s + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        return s;
    }

    internal static unsafe ru* InitSharedRequestImpl(ru* s)
    {
        *(int*)s = 0;
        *(int*)((nint)s + 4) = 0;
        return s;
    }

    internal static unsafe rx* InitPtrBaseRequestImpl(rx* s)
    {
        *(int*)s = 0;
        *(int*)((nint)s + 4) = 0;
        return s;
    }

    internal static unsafe ne* InitPtrBaseRequest(ne* s)
    {
        *(int*)s = 0;
        *(int*)((nint)s + 4) = 0;
        return s;
    }

    internal static unsafe lu* InitSharedComponents(lu* s)
    {
        *(int*)s = 0;
        *(int*)((nint)s + 4) = 0;
        return s;
    }

    internal static unsafe rv* InitListIteratorFromNode(rv* s, il* _, hu* __)
    {
        *(int*)s = (int)_;
        return s;
    }

    internal static unsafe GalretiaUrlRequest* ForwardUrlRequestArg(GalretiaUrlRequest* _Arg)
    {
        return _Arg;
    }

    internal static unsafe GalretiaUrlRequest* ForwardUrlRequestVal(GalretiaUrlRequest* _Val)
    {
        return _Val;
    }

    internal static unsafe void SetSharedRequestPointers(ru* s, GalretiaUrlRequest* _Px, _Ref_count_base* _Rx)
    {
        *(int*)s = (int)_Px;
        *(int*)((nint)s + 4) = (int)_Rx;
    }

    internal static unsafe ru* ForwardSharedRequest(ru* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void MovePtrBaseRequestFrom(ne* s, rx* _Right)
    {
        *(int*)s = *(int*)_Right;
        *(int*)((nint)s + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    internal static unsafe UrlComponents* ForwardUrlComponentsArg(UrlComponents* _Arg)
    {
        return _Arg;
    }

    internal static unsafe UrlComponents* ForwardUrlComponentsVal(UrlComponents* _Val)
    {
        return _Val;
    }

    internal static unsafe void SetSharedComponentsPointers(lu* s, UrlComponents* _Px, _Ref_count_base* _Rx)
    {
        *(int*)s = (int)_Px;
        *(int*)((nint)s + 4) = (int)_Rx;
    }

    internal static unsafe byte* ForwardBytePtr(byte* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Shrinking only moves the end-of-data pointer back: size 10 to 6 leaves the capacity and the
    /// bytes past 6 in place. An equal size changes nothing.
    /// </summary>
    internal static unsafe void ResizeBody(rt* s, uint _Newsize, _Value_init_tag* _Val)
    {
        uint num = (uint)(*(int*)((nint)s + 4) - *(int*)s);
        if (_Newsize < num)
        {
            *(int*)((nint)s + 4) = *(int*)s + (int)_Newsize;
        }
        else if (_Newsize > num)
        {
            // Growing past capacity is handed to eeu. Within capacity, eev fills the extra bytes
            // from the old end and its result becomes the new end: size 10, capacity 16 and new
            // size 14 ask eev for 4 bytes.
            if (_Newsize > (uint)(*(int*)((nint)s + 8) - *(int*)s))
            {
                eeu(s, _Newsize, _Val);
            }
            else
            {
                byte* value = (byte*)*(int*)((nint)s + 4);
                *(int*)((nint)s + 4) = (int)eev(value, _Newsize - num, (sc*)s);
            }
        }
    }

    internal static unsafe sc* ForwardByteAllocator(sc* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same swap as ExchangeNodePtr, for byte pointers.
    /// </summary>
    internal static unsafe byte* ExchangeBytePtr(byte** _Val, void** _New_val)
    {
        int s = *(int*)_Val;
        *(int*)_Val = *(int*)_New_val;
        return (byte*)s;
    }

    /// <summary>
    /// Copies the values behind _Val2, _Val3 and _Val4 into start, end of data and end of capacity.
    /// The allocator argument takes no space.
    /// </summary>
    internal static unsafe sd* InitBodyPairWithPointers(sd* s, _One_then_variadic_args_t _, sc* _Val1, byte** _Val2, byte** _Val3, byte** _Val4)
    {
        *(int*)s = *(int*)_Val2;
        *(int*)((nint)s + 4) = *(int*)_Val3;
        *(int*)((nint)s + 8) = *(int*)_Val4;
        return s;
    }

    internal static unsafe sd* InitBodyPairWithAllocator(sd* s, _One_then_variadic_args_t _, sc* _Val1)
    {
        *(int*)s = 0;
        *(int*)((nint)s + 4) = 0;
        *(int*)((nint)s + 8) = 0;
        return s;
    }

    internal static unsafe sd* InitBodyPair(sd* s, _Zero_then_variadic_args_t __)
    {
        *(int*)s = 0;
        *(int*)((nint)s + 4) = 0;
        *(int*)((nint)s + 8) = 0;
        return s;
    }

    internal static unsafe lv* ForwardSharedRequestBase(lv* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void MovePtrBaseRequest(ne* s, ne* _Right)
    {
        *(int*)s = *(int*)_Right;
        *(int*)((nint)s + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    internal static unsafe lu* ForwardSharedComponents(lu* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void MovePtrBaseNa(na* s, na* _Right)
    {
        *(int*)s = *(int*)_Right;
        *(int*)((nint)s + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    /// <summary>
    /// As with the URL control block, the components start 12 bytes in.
    /// </summary>
    internal static unsafe void DestroyComponentsInControlBlock(sa* s)
    {
        dze((UrlComponents*)((nint)s + 12));
    }

    /// <summary>
    /// Same steps as MoveSharedRequest, used when building a new pair from _Right.
    /// </summary>
    internal static unsafe ru* InitSharedRequestImpl(ru* s, ru* _Right)
    {
        *(int*)((nint)s + 4) = 0;
        *(int*)s = *(int*)_Right;
        *(int*)((nint)s + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        return s;
    }

    internal static unsafe IGalretiaUrlRequest* GetPtrBaseRequest(ne* s)
    {
        return (IGalretiaUrlRequest*)*(int*)s;
    }

    internal static unsafe sc* CopyByteAllocator(sc* s, sc* _)
    {
        return s;
    }

    internal static unsafe sc* GetBodyAllocator(rt* s)
    {
        return (sc*)s;
    }

    internal static unsafe sc* GetBodyAllocatorConst(rt* s)
    {
        return (sc*)s;
    }

    /// <summary>
    /// Frees the whole capacity (end of capacity minus start), not just the data, using the same
    /// large-block base recovery as DeallocateNodes. All three pointers are then reset, so a later
    /// tidy does nothing. A null start means no storage and skips everything.
    /// </summary>
    internal static unsafe void TidyBody(rt* s)
    {
        if (*(int*)s != 0)
        {
            uint num = (uint)(*(int*)((nint)s + 8) - *(int*)s);
            void* value = (void*)*(int*)s;
            if (num >= 4096)
            {
                num += 35;
                uint num2 = *(uint*)((nint)value - 4L);
                if ((nuint)((nint)value - (nint)num2 - 4L) <= (nuint)31L)
                {
                    value = (void*)num2;
                }
                else
                {
                    _invoke_watson(null, null, null, 0u, 0u);
                }
            }

            delete(value, num);
            *(int*)s = 0;
            *(int*)((nint)s + 4) = 0;
            *(int*)((nint)s + 8) = 0;
        }
    }

    internal static unsafe jc* GetListIteratorValue(rw* s)
    {
        return (jc*)(*(int*)s + 16);
    }

    internal static unsafe rw* InitListIteratorNode(rw* s, il* _Pnode, hu* _Plist)
    {
        *(int*)s = (int)_Pnode;
        return s;
    }

    [SpecialName]
    internal static unsafe sc* InitByteAllocator(sc* s, sc* _)
    {
        return s;
    }

    internal static unsafe void ConstructUrlRequest(GalretiaUrlRequest* _Obj, GalretiaUrlRequest* s)
    {
        efm(_Obj, s);
    }

    internal static unsafe void ConstructUrlComponents(UrlComponents* _Obj, UrlComponents* s)
    {
        ebb(_Obj, s);
    }

    internal static unsafe void DestroyByteRange(byte* _First, byte* _Last, sc* _Al)
    {
    }

    internal static unsafe sc* ForwardByteAllocatorArg(sc* _Arg)
    {
        return _Arg;
    }

    internal static unsafe byte** ForwardBytePtrRef(byte** _Arg)
    {
        return _Arg;
    }

    internal static unsafe byte** ForwardBytePtrRefAlt(byte** _Arg)
    {
        return _Arg;
    }

    internal static unsafe byte* UnwrapIterator(byte** _It)
    {
        return (byte*)*(int*)_It;
    }

    internal static unsafe byte* GetBytePtrValue(byte** _Val)
    {
        return (byte*)*(int*)_Val;
    }

    internal static unsafe void DestroyUrlComponents(UrlComponents* _Obj)
    {
        dze(_Obj);
    }

    internal static unsafe void MovePtrBaseRequestImpl(rx* s, rx* _Right)
    {
        *(int*)s = *(int*)_Right;
        *(int*)((nint)s + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    internal static unsafe sc* GetBodyPairAllocator(sd* s)
    {
        return (sc*)s;
    }

    internal static unsafe sc* GetBodyPairAllocatorConst(sd* s)
    {
        return (sc*)s;
    }

    internal static unsafe sf* InitBodyData(sf* s, byte* _First, byte* _Last, byte* _End)
    {
        *(int*)s = (int)_First;
        *(int*)((nint)s + 4) = (int)_Last;
        *(int*)((nint)s + 8) = (int)_End;
        return s;
    }

    internal static unsafe sf* InitBodyData(sf* s)
    {
        *(int*)s = 0;
        *(int*)((nint)s + 4) = 0;
        *(int*)((nint)s + 8) = 0;
        return s;
    }

    /// <summary>
    /// The guard holds a buffer pointer at offset 0; while it is set, destruction tidies that
    /// buffer. Clearing the slot beforehand leaves the buffer alone.
    /// </summary>
    internal static unsafe void DestroyBodyTidyGuard(sg* s)
    {
        if (*(int*)s != 0)
        {
            TidyBody(*(rt**)s);
        }
    }

    internal static unsafe void OrphanBodyRange(rt* s, byte* _, byte* __)
    {
    }

    /// <summary>
    /// Capacities above int.MaxValue go to ege before any allocation; the rest go to BuyBodyRaw.
    /// </summary>
    internal static unsafe void BuyBody(rt* s, uint _Newcapacity)
    {
        if (_Newcapacity > int.MaxValue)
        {
            ege();
        }

        BuyBodyRaw(s, _Newcapacity);
    }

    /// <summary>
    /// Byte version of the large-block free: sizes under 4096 are freed as is, and larger ones are
    /// freed from the stored base with 35 bytes added (5000 bytes → 5035).
    /// </summary>
    internal static unsafe void DeallocateBytes(sc* s, byte* _Ptr, uint _Count)
    {
        uint num = _Count;
        void* value = _Ptr;
        if (_Count >= 4096)
        {
            num = _Count + 35;
            uint num2 = *(uint*)((nint)_Ptr - 4L);
            if ((nuint)((nint)_Ptr - (nint)num2 - 4L) <= (nuint)31L)
            {
                value = (void*)num2;
            }
            else
            {
                _invoke_watson(null, null, null, 0u, 0u);
            }
        }

        delete(value, num);
    }

    internal static unsafe sc* InitByteAllocator(sc* s)
    {
        return s;
    }

    /// <summary>
    /// Deleting destructor for a standalone 88-byte components object; bit 0 of the flag decides
    /// whether it is freed.
    /// </summary>
    internal static unsafe void* DeletingDestroyComponents(UrlComponents* s, uint _)
    {
        dze(s);
        if ((_ & 1u) != 0)
        {
            delete(s, 88u);
        }

        return s;
    }

    /// <summary>
    /// Allocates exactly *_Count bytes by the same size rule as AllocateBytes; the count is read
    /// but not changed.
    /// </summary>
    internal static unsafe byte* AllocateBytesAtLeast(sc* _Al, uint* _Count)
    {
        uint num = *_Count;
        void* value = ((num == 0) ? null : ((num >= 4096) ? dfs(num) : @new(num)));
        return (byte*)value;
    }

    internal static unsafe byte* UnwrapByteIterator(byte** _It)
    {
        return (byte*)*(int*)_It;
    }

    internal static unsafe byte* ForwardRawBytePtr(byte* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe byte** ForwardBytePtrArg(byte** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Sets the start slot to the current end, so the tracked range becomes empty, and returns that
    /// end.
    /// </summary>
    internal static unsafe byte* ReleaseUninitializedBackout(sh* s)
    {
        *(int*)s = *(int*)((nint)s + 4);
        return (byte*)*(int*)((nint)s + 4);
    }

    internal static unsafe void DestroyUninitializedBackout(sh* s)
    {
    }

    /// <summary>
    /// Start and current end both begin at _Dest; the allocator is kept at offset 8.
    /// </summary>
    internal static unsafe sh* InitUninitializedBackout(sh* s, byte* _Dest, sc* _Al_)
    {
        *(int*)s = (int)_Dest;
        *(int*)((nint)s + 4) = (int)_Dest;
        *(int*)((nint)s + 8) = (int)_Al_;
        return s;
    }

    /// <summary>
    /// Guard layout: block pointer at offset 4, its byte size at 8. A non-null block is freed with
    /// the large-block rule; 0 means there is nothing to free.
    /// </summary>
    internal static unsafe void DestroyReallocationGuard(rt._Reallocation_guard2* s)
    {
        if (*(int*)((nint)s + 4) != 0)
        {
            uint num = *(uint*)((nint)s + 8);
            void* value = (void*)*(int*)((nint)s + 4);
            if (num >= 4096)
            {
                num += 35;
                uint num2 = *(uint*)((nint)value - 4L);
                if ((nuint)((nint)value - (nint)num2 - 4L) <= (nuint)31L)
                {
                    value = (void*)num2;
                }
                else
                {
                    _invoke_watson(null, null, null, 0u, 0u);
                }
            }

            delete(value, num);
        }
    }

    /// <summary>
    /// Frees the old storage, if any, by its capacity. Start is then set to _Newvec, end of data to
    /// _Newvec + _Newsize and end of capacity to _Newvec + _Newcapacity; size 14 and capacity 21
    /// put the two ends 14 and 21 bytes past start.
    /// </summary>
    internal static unsafe void ChangeBodyArray(rt* s, byte* _Newvec, uint _Newsize, uint _Newcapacity)
    {
        if (*(int*)s != 0)
        {
            uint num = (uint)(*(int*)((nint)s + 8) - *(int*)s);
            void* value = (void*)*(int*)s;
            if (num >= 4096)
            {
                num += 35;
                uint num2 = *(uint*)((nint)value - 4L);
                if ((nuint)((nint)value - (nint)num2 - 4L) <= (nuint)31L)
                {
                    value = (void*)num2;
                }
                else
                {
                    _invoke_watson(null, null, null, 0u, 0u);
                }
            }

            delete(value, num);
        }

        *(int*)s = (int)_Newvec;
        *(int*)((nint)s + 4) = (int)(_Newvec + _Newsize);
        *(int*)((nint)s + 8) = (int)(_Newvec + _Newcapacity);
    }

    internal static unsafe void BuyBodyRaw(rt* s, uint _Newcapacity)
    {
        byte** ptr = (byte**)((nint)s + 4);
        nint num = (nint)s + 8;
        void* value;
        if (_Newcapacity == 0)
        {
            value = null;
        }
        else
        {
            value = ((_Newcapacity >= 4096) ? dfs(_Newcapacity) : @new(_Newcapacity));
        }

        *(int*)s = (int)value;
        *(int*)ptr = (int)value;
        *(int*)num = (int)((nint)value + (int)_Newcapacity);
    }

    /// <summary>
    /// Grows capacity by half again, but never below the requested size: capacity 10 with new size
    /// 12 gives 15, and capacity 10 with new size 20 gives 20.
    /// </summary>
    internal static unsafe uint CalculateBodyGrowth(rt* s, uint _Newsize)
    {
        uint num = (uint)(*(int*)((nint)s + 8) - *(int*)s);
        // Overflow guard: if capacity plus half would exceed int.MaxValue, that maximum is
        // returned. For example, capacity 1,500,000,000 is greater than 2147483647 − 750,000,000,
        // so the result is 2147483647.
        if (num > 2147483647 - (num >> 1))
        {
            return 2147483647u;
        }

        uint num2 = (num >> 1) + num;
        uint num3;
        if (num2 < _Newsize)
        {
            num3 = _Newsize;
        }
        else
        {
            num3 = num2;
        }

        return num3;
    }

    internal static unsafe uint MaxBodySize(rt* s)
    {
        return 2147483647u;
    }

    internal static unsafe byte* ForwardByte(byte* _Arg)
    {
        return _Arg;
    }

    internal static unsafe byte* UnfancyBytePtr(byte* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ConstructByte(sc* __, byte* s, byte* _Ptr)
    {
        *s = *_Ptr;
    }

    /// <summary>
    /// The allocator's limit is the full uint range, larger than MaxBodySize's cap of int.MaxValue.
    /// </summary>
    internal static unsafe uint MaxAllocatorBytes(sc* _)
    {
        return uint.MaxValue;
    }

    /// <summary>
    /// Capacity is end of capacity minus start, counted in bytes.
    /// </summary>
    internal static unsafe uint GetBodyCapacity(rt* s)
    {
        return (uint)(*(int*)((nint)s + 8) - *(int*)s);
    }

    internal static unsafe byte* AllocateBytes(sc* _, uint _Count)
    {
        void* value;
        if (_Count == 0)
        {
            value = null;
        }
        else
        {
            value = ((_Count >= 4096) ? dfs(_Count) : @new(_Count));
        }

        return (byte*)value;
    }

    internal static unsafe byte* ToAddressBytePtr(byte* _Arg)
    {
        return _Arg;
    }
}
