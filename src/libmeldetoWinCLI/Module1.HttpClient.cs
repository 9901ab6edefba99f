/*
 * Low-level helpers for Module1 that read, write and hand over pointer-sized words at fixed
 * offsets inside native holder structures for an HTTP client, a proxy configuration, HTTP
 * responses, mock RPC clients, an RPC server and task objects. The handoff helpers copy a pointer
 * into the destination and null the source, so afterwards the pointer sits in one slot. A second
 * group works on an array of 24-byte elements, laid out as first, last-used and capacity-end words
 * at offsets 0, 4 and 8, and on a tree of 52-byte nodes whose head node links to itself.
 * Allocations check a count limit that keeps the byte size within 32 bits, then use @new below
 * 4096 bytes and dfs from 4096 up; DeallocateNodes follows the same split when freeing. Many
 * remaining methods return their argument unchanged or cast it, so a caller can pass the same
 * address on under another type.
 */
using System;
using System.Runtime.InteropServices;
using SolneNor.CLI;
using QuaveLio;
using MeldeTo;

internal partial class Module1
{
	/// <summary>
	/// True when the first word of s, read as a client pointer, is non-null. The result is
	/// marshalled as a single byte.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HttpClientPtrIsSet(std.aro* s)
	{
		return *(SolneNor.IGalretiaAsynchronousHttpClient**)s != null;
	}

	/// <summary>
	/// Writes a two-word pair: the client pointer at offset 0 and _Rx at offset 4. No count is
	/// incremented here, so _Rx is stored exactly as given.
	/// </summary>
	internal static unsafe void SetHttpClientSharedPtr(std.ma* s, SolneNor.IGalretiaAsynchronousHttpClient* _Px, std._Ref_count_base* _Rx)
	{
		*(SolneNor.IGalretiaAsynchronousHttpClient**)s = _Px;
		*(std._Ref_count_base**)((byte*)s + 4) = _Rx;
	}

	/// <summary>
	/// Returns its argument unchanged, so the caller can pass the same address on.
	/// </summary>
	internal static unsafe std.arp* ForwardProxyDeleter(std.arp* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Only the proxy configuration pointer read from *_Val2 is stored, at offset 0. The tag A_0
	/// and the deleter _Val1 are not used, and nothing is written for them.
	/// </summary>
	internal static unsafe std.arq* ConstructProxyConfigurationPair(std.arq* s, std._One_then_variadic_args_t A_0, std.arp* _Val1, SolneNor.IProxyConfiguration** _Val2)
	{
		*(SolneNor.IProxyConfiguration**)s = *_Val2;
		return s;
	}

	internal static unsafe std.arn* ForwardClientDeleter(std.arn* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Swaps in *_New_val and returns the pointer that was in *_Val before, so the old value is not
	/// lost.
	/// </summary>
	internal static unsafe SolneNor.IGalretiaAsynchronousHttpClient* ExchangeHttpClient(SolneNor.IGalretiaAsynchronousHttpClient** _Val, void** _New_val)
	{
		SolneNor.IGalretiaAsynchronousHttpClient* num = *_Val;
		*_Val = (SolneNor.IGalretiaAsynchronousHttpClient*)*_New_val;
		return num;
	}

	/// <summary>
	/// The holder is a single word, and it is set to _Ptr_.
	/// </summary>
	internal static unsafe std.art* ConstructHttpClientHolder(std.art* s, SolneNor.IGalretiaAsynchronousHttpClient* _Ptr_)
	{
		*(SolneNor.IGalretiaAsynchronousHttpClient**)s = _Ptr_;
		return s;
	}

	/// <summary>
	/// The deleter is taken at the same address as the pair, offset 0. No fields are read.
	/// </summary>
	internal static unsafe std.arp* GetProxyPairDeleter(std.arq* s)
	{
		return (std.arp*)s;
	}

	internal static unsafe std.arn* GetClientPairDeleter(std.aru* s)
	{
		return (std.arn*)s;
	}

	/// <summary>
	/// Reads the client pointer without clearing it, so the holder keeps it.
	/// </summary>
	internal static unsafe SolneNor.IGalretiaAsynchronousHttpClient* GetHttpClient(std.aro* s)
	{
		return *(SolneNor.IGalretiaAsynchronousHttpClient**)s;
	}

	internal static unsafe std.arn* GetHttpClientDeleter(std.aro* s)
	{
		return (std.arn*)s;
	}

	/// <summary>
	/// Reads the pointer and then nulls the slot. After this call ProxyConfigurationPtrIsSet
	/// returns false for s, and the returned value is the only copy left.
	/// </summary>
	internal static unsafe SolneNor.IProxyConfiguration* ReleaseProxyConfiguration(std.arm* s)
	{
		SolneNor.IProxyConfiguration* num = *(SolneNor.IProxyConfiguration**)s;
		*(SolneNor.IProxyConfiguration**)s = null;
		return num;
	}

	internal static unsafe std.arp* GetProxyConfigurationDeleter(std.arm* s)
	{
		return (std.arp*)s;
	}

	/// <summary>
	/// The body is empty, so destroying this holder frees nothing here.
	/// </summary>
	internal static unsafe void DestroyProxyConfigurationHolder(std.arr* s)
	{
	}

	/// <summary>
	/// The body is empty, in the same way as DestroyProxyConfigurationHolder.
	/// </summary>
	internal static unsafe void DestroyHttpClientHolder(std.ars* s)
	{
	}

	internal static unsafe SolneNor.IProxyConfiguration** ForwardProxyConfiguration(SolneNor.IProxyConfiguration** _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.arn* MoveClientDeleter(std.arn* _Val)
	{
		return _Val;
	}

	internal static unsafe std.arn* ForwardClientDeleterArgument(std.arn* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Works like ConstructProxyConfigurationPair, but for the client pointer. Only *_Val2 is
	/// stored at offset 0.
	/// </summary>
	internal static unsafe std.aru* ConstructHttpClientPair(std.aru* s, std._One_then_variadic_args_t A_0, std.arn* _Val1, SolneNor.IGalretiaAsynchronousHttpClient** _Val2)
	{
		*(SolneNor.IGalretiaAsynchronousHttpClient**)s = *_Val2;
		return s;
	}

	internal static unsafe SolneNor.IProxyConfiguration* ExchangeProxyConfiguration(SolneNor.IProxyConfiguration** _Val, void** _New_val)
	{
		SolneNor.IProxyConfiguration* num = *_Val;
		*_Val = (SolneNor.IProxyConfiguration*)*_New_val;
		return num;
	}

	internal static unsafe std.arn* GetClientPairDeleterConst(std.aru* s)
	{
		return (std.arn*)s;
	}

	internal static unsafe SolneNor.IGalretiaAsynchronousHttpClient** ForwardHttpClient(SolneNor.IGalretiaAsynchronousHttpClient** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Placement form: it allocates nothing, ignores the size and hands back _Where for
	/// construction in place.
	/// </summary>
	internal static unsafe void* @new(uint __unnamed000, void* _Where, aq.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Accepts 1 through 65535. For example, 8080 passes, while 0, any negative value and 65536
	/// throw ArgumentOutOfRangeException naming "port".
	/// </summary>
	internal static void ValidateProxyPort(int port)
	{
		if (port <= 0 || port > 65535)
		{
			throw new ArgumentOutOfRangeException("port", "Proxy port must be between 1 and 65535");
		}
	}

	/// <summary>
	/// True when the proxy configuration pointer at offset 0 of s is non-null.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ProxyConfigurationPtrIsSet(std.arm* s)
	{
		return *(SolneNor.IProxyConfiguration**)s != null;
	}

	internal static unsafe SolneNor.IProxyConfiguration* GetProxyConfiguration(std.arm* s)
	{
		return *(SolneNor.IProxyConfiguration**)s;
	}

	internal static unsafe void* @new(uint __unnamed000, void* _Where, f.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static unsafe void* @new(uint __unnamed000, void* _Where, aa.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// A plain numeric cast with no range check. A native value with no matching CLI member passes
	/// through as an unnamed enum value.
	/// </summary>
	internal static HttpStatusCLI ToHttpStatusCLI(SolneNor.HttpStatus nativeStatus)
	{
		return (HttpStatusCLI)nativeStatus;
	}

	/// <summary>
	/// The reverse cast of ToHttpStatusCLI, which also has no range check.
	/// </summary>
	internal static SolneNor.HttpStatus ToHttpStatus(HttpStatusCLI cliStatus)
	{
		return (SolneNor.HttpStatus)cliStatus;
	}

	/// <summary>
	/// If a response is held, dlz runs on it and then its 36-byte block is freed. The 4-byte holder
	/// itself is freed only when bit 0 of A_0 is set. For example, A_0 = 1 frees both, and A_0 = 0
	/// frees only the response. s is returned in both cases.
	/// </summary>
	internal static unsafe void* DeleteHttpResponseHolder(std.lw* s, uint A_0)
	{
		if (*(SolneNor.HttpResponse**)s != null)
		{
			SolneNor.HttpResponse* ptr = *(SolneNor.HttpResponse**)s;
			if (ptr != null)
			{
				dlz(ptr);
				delete((void*)ptr, 36u);
			}
		}
		if ((A_0 & 1) != 0)
		{
			delete((void*)s, 4u);
		}
		return (void*)s;
	}

	/// <summary>
	/// Reads the held response pointer and leaves it in place.
	/// </summary>
	internal static unsafe SolneNor.HttpResponse* GetHttpResponse(std.lw* s)
	{
		return *(SolneNor.HttpResponse**)s;
	}

	internal static unsafe SolneNor.HttpResponse* GetHttpResponseConst(std.lw* s)
	{
		return *(SolneNor.HttpResponse**)s;
	}

	/// <summary>
	/// Advances the iterator through hem and returns the same s, so calls can be chained.
	/// </summary>
	internal static unsafe std.asu* IncrementMapIterator(std.asu* s)
	{
		hem((std.asv*)s);
		return s;
	}

	/// <summary>
	/// The value stored in a node starts 16 bytes into the node that the iterator's first word
	/// points to. The other iterator value accessors use the same offset.
	/// </summary>
	internal static unsafe std.oh* GetMapIteratorValue(std.asu* s)
	{
		return (std.oh*)(*(byte**)s + 16);
	}

	internal static unsafe std.oh* GetMapConstIteratorValue(std.asw* s)
	{
		return (std.oh*)(*(byte**)s + 16);
	}

	/// <summary>
	/// Iterators are compared only by the node pointer held in their first word.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MapIteratorsDiffer(std.asx* s, std.asx* _Right)
	{
		return *(void**)s != *(void**)_Right;
	}

	/// <summary>
	/// Stores the node returned by heh for _Keyval into t, then returns t.
	/// </summary>
	internal static unsafe std.asw* FindInMap(std.no* s, std.asw* t, std.fn* _Keyval)
	{
		*(std.nz**)t = (std.nz*)heh(s, _Keyval);
		return t;
	}

	/// <summary>
	/// The end position is the node whose pointer sits in the first word of s.
	/// </summary>
	internal static unsafe std.asw* MapEnd(std.no* s, std.asw* t)
	{
		*(std.nz**)t = *(std.nz**)s;
		return t;
	}

	/// <summary>
	/// Element _Pos lies _Pos * 24 bytes after the first element; for example, _Pos 2 is at offset
	/// 48. No bounds check is made.
	/// </summary>
	internal static unsafe std.fn* StringAt(std.oj* s, uint _Pos)
	{
		return (std.fn*)(*(byte**)s + _Pos * 24u);
	}

	/// <summary>
	/// The array is empty when the first and last-used pointers are equal.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool VectorIsEmpty(std.oj* s)
	{
		return *(std.fn**)s == *(std.fn**)((byte*)s + 4);
	}

	internal static unsafe std.fn* VectorEnd(std.oj* s)
	{
		return *(std.fn**)((byte*)s + 4);
	}

	internal static unsafe std.fn* VectorEndConst(std.oj* s)
	{
		return *(std.fn**)((byte*)s + 4);
	}

	internal static unsafe std.fn* VectorBegin(std.oj* s)
	{
		return *(std.fn**)s;
	}

	internal static unsafe std.fn* VectorBeginConst(std.oj* s)
	{
		return *(std.fn**)s;
	}

	/// <summary>
	/// Appends by delegating to EmplaceBackString and ignores the element it returns.
	/// </summary>
	internal static unsafe void VectorPushBack(std.oj* s, std.fn* _Val)
	{
		EmplaceBackString(s, _Val);
	}

	/// <summary>
	/// Only the node pointer is stored. A_1 is not used.
	/// </summary>
	internal static unsafe std.asw* ConstructMapConstIterator(std.asw* s, std.nz* A_0, std.nv* A_1)
	{
		*(std.nz**)s = A_0;
		return s;
	}

	internal static unsafe std.asu* ConstructMapIterator(std.asu* s, std.nz* A_0, std.nv* A_1)
	{
		*(std.nz**)s = A_0;
		return s;
	}

	internal static unsafe std.asx* ConstructUncheckedMapIterator(std.asx* s, std.nz* A_0, std.nv* A_1)
	{
		*(std.nz**)s = A_0;
		return s;
	}

	internal static unsafe std.lw* ConstructHttpResponseHolder(std.lw* s, SolneNor.HttpResponse* _Ptr)
	{
		*(SolneNor.HttpResponse**)s = _Ptr;
		return s;
	}

	internal static unsafe std.fn* UnfancyString(std.fn* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// If there is spare room (the last-used pointer differs from the capacity end), ddv builds the
	/// new element at the last-used slot, the last-used pointer moves forward by 24 and the new
	/// element is returned. When the array is full, hez handles the insert at the old last-used
	/// position.
	/// </summary>
	internal static unsafe std.fn* EmplaceBackString(std.oj* s, std.fn* t)
	{
		if (*(std.fn**)((byte*)s + 4) != *(std.fn**)((byte*)s + 8))
		{
			ddv(*(std.fn**)((byte*)s + 4), t);
			std.fn* result = *(std.fn**)((byte*)s + 4);
			*(std.fn**)((byte*)s + 4) = (std.fn*)((byte*)result + 24);
			return result;
		}
		std.fn* s2 = *(std.fn**)((byte*)s + 4);
		return hez(s, s2, t);
	}

	internal static unsafe std.oh* ForwardMapValue(std.oh* _Val)
	{
		return _Val;
	}

	internal static unsafe std.oh* GetTreeIteratorValue(std.asv* s)
	{
		return (std.oh*)(*(byte**)s + 16);
	}

	internal static unsafe std.asv* ConstructTreeIterator(std.asv* s, std.nz* _Pnode, std.nv* _Plist)
	{
		*(std.nz**)s = _Pnode;
		return s;
	}

	internal static unsafe std.oh* MapConstIteratorArrow(std.asw* s)
	{
		return (std.oh*)(*(byte**)s + 16);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MapIteratorsEqual(std.asx* s, std.asx* _Right)
	{
		return *(void**)s == *(void**)_Right;
	}

	internal static unsafe std.nc* ConstructHttpResponsePair(std.nc* s, std._Zero_then_variadic_args_t __unnamed000, SolneNor.HttpResponse** _Px)
	{
		*(SolneNor.HttpResponse**)s = *_Px;
		return s;
	}

	/// <summary>
	/// The node matches when byte 13 is zero and dsf(_Keyval, key at node offset 16) is at least 0.
	/// AllocateHeadNode sets byte 13 to 1, so the head node never matches.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLowerBoundMatch(std.no* s, std.nz* _Bound, std.fn* _Keyval)
	{
		byte value;
		if (*(sbyte*)((byte*)_Bound + 13) == 0 && dsf(_Keyval, (std.fn*)((byte*)_Bound + 16)) >= 0)
		{
			value = 1;
		}
		else
		{
			value = 0;
		}
		return value != 0;
	}

	/// <summary>
	/// The node pointer is stored at offset 0 and the one-byte flag at offset 4.
	/// </summary>
	internal static unsafe std.asy* ConstructInsertResult(std.asy* s, std.nz** _Val1, bool* _Val2)
	{
		*(std.nz**)s = *_Val1;
		*((byte*)s + 4) = *(byte*)_Val2;
		return s;
	}

	internal static unsafe std.asy* ConstructInsertResultFromMoved(std.asy* s, std.nz** _Val1, bool* _Val2)
	{
		*(std.nz**)s = *_Val1;
		*((byte*)s + 4) = *(byte*)_Val2;
		return s;
	}

	/// <summary>
	/// This is the spare-room path of EmplaceBackString with no capacity check, so the caller must
	/// already have ensured there is room.
	/// </summary>
	internal static unsafe std.fn* EmplaceBackStringInCapacity(std.oj* s, std.fn* t)
	{
		ddv(*(std.fn**)((byte*)s + 4), t);
		std.fn* result = *(std.fn**)((byte*)s + 4);
		*(std.fn**)((byte*)s + 4) = (std.fn*)((byte*)result + 24);
		return result;
	}

	/// <summary>
	/// Takes the node from offset 4 and nulls that slot, so a later FreeHeldNode on the same holder
	/// frees nothing.
	/// </summary>
	internal static unsafe std.nz* ReleaseHeldNode(std.atc* s)
	{
		std.nz* num = *(std.nz**)((byte*)s + 4);
		*(std.nz**)((byte*)s + 4) = null;
		return num;
	}

	internal static unsafe std.oh* GetUncheckedIteratorValue(std.asx* s)
	{
		return (std.oh*)(*(byte**)s + 16);
	}

	internal static unsafe std.nv* GetTreeData(std.no* s)
	{
		return (std.nv*)s;
	}

	/// <summary>
	/// When the count at offset 4 has reached the limit that TreeMaxSize returns, dfz is called.
	/// </summary>
	internal static unsafe void CheckTreeGrowth(std.no* s)
	{
		if (82595524 == *(uint*)((byte*)s + 4))
		{
			dfz();
		}
	}

	/// <summary>
	/// Clears the head pointer and count first, then allocates the head node. _Parg is not used.
	/// </summary>
	internal static unsafe std.no* ConstructTree(std.no* s, std.hz* _Parg)
	{
		*(std.nz**)s = null;
		*(uint*)((byte*)s + 4) = 0;
		*(std.nz**)s = AllocateHeadNode((std.nw*)s);
		return s;
	}

	/// <summary>
	/// Frees the node held at offset 4 through FreeHeldNode, if there is one.
	/// </summary>
	internal static unsafe void DestroyNodeHolder(std.atd* s)
	{
		FreeHeldNode((std.atc*)s);
	}

	internal static unsafe SolneNor.HttpResponse** ForwardHttpResponse(SolneNor.HttpResponse** _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.fn* GetMapValueKey(std.oh* _Val)
	{
		return (std.fn*)_Val;
	}

	internal static unsafe std.nz** ForwardNode(std.nz** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void AssignNode(std.nz** _Obj, std.nz** s)
	{
		*_Obj = *s;
	}

	internal static unsafe std.nz** MoveNode(std.nz** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// ddv builds a copy of s at _Ptr. The first argument is not used.
	/// </summary>
	internal static unsafe void ConstructStringCopy(std.om* __unnamed000, std.fn* _Ptr, std.fn* s)
	{
		ddv(_Ptr, s);
	}

	internal static unsafe std.fn* AllocateStringsFor(std.om* _Al, uint* _Count)
	{
		uint num = *_Count;
		if (num > 178956970)
		{
			dcf();
		}
		uint num2 = num * 24;
		void* result;
		if (num2 == 0)
		{
			result = null;
		}
		else if (num2 >= 4096)
		{
			result = (void*)dfs(num2);
		}
		else
		{
			result = @new(num2);
		}
		return (std.fn*)result;
	}

	internal static unsafe std.fn* DereferenceString(std.fn** _It)
	{
		return *_It;
	}

	internal static unsafe std.nz* ExchangeNode(std.nz** _Val, void** _New_val)
	{
		std.nz* num = *_Val;
		*_Val = (std.nz*)*_New_val;
		return num;
	}

	internal static unsafe std.nv* ForwardTreeData(std.nv* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Zeroes both words. Neither _Val1 nor A_1 is used.
	/// </summary>
	internal static unsafe std.atf* ConstructTreeComparePair(std.atf* s, std._One_then_variadic_args_t A_0, std.hz* _Val1, std._Zero_then_variadic_args_t* A_1)
	{
		*(void**)s = null;
		*(void**)((byte*)s + 4) = null;
		return s;
	}

	/// <summary>
	/// Frees the 52-byte node at offset 4 only when that pointer is non-null. The slot itself is
	/// not cleared.
	/// </summary>
	internal static unsafe void FreeHeldNode(std.atc* s)
	{
		if (*(void**)((byte*)s + 4) != null)
		{
			delete(*(void**)((byte*)s + 4), 52u);
		}
	}

	internal static unsafe std.hz* GetTreeComparer(std.no* s)
	{
		return (std.hz*)s;
	}

	internal static unsafe void AllocateTreeHead(std.no* s)
	{
		*(std.nz**)s = AllocateHeadNode((std.nw*)s);
	}

	internal static unsafe uint TreeMaxSize(std.no* s)
	{
		return 82595524u;
	}

	internal static unsafe void OrphanStringRange(std.oj* s, std.fn* A_0, std.fn* A_1)
	{
	}

	/// <summary>
	/// The current capacity in elements is (capacity end - first) / 24. The result is capacity plus
	/// half of it, or _Newsize if that is larger, clamped to 178956970 when that sum would pass the
	/// limit. For example, capacity 10 and _Newsize 11 give 15, while capacity 0 and _Newsize 1
	/// give 1.
	/// </summary>
	internal static unsafe uint CalculateVectorGrowth(std.oj* s, uint _Newsize)
	{
		uint num = (uint)((*(byte**)((byte*)s + 8) - *(byte**)s) / 24);
		uint num2;
		if (num > 178956970 - (num >> 1))
		{
			num2 = 178956970u;
		}
		else
		{
			uint num3 = (num >> 1) + num;
			num2 = ((num3 >= _Newsize) ? num3 : _Newsize);
		}
		return num2;
	}

	internal static unsafe uint VectorMaxSize(std.oj* s)
	{
		return 178956970u;
	}

	internal static unsafe std.oa* ConstructTreeValue(std.oa* s, std._Zero_then_variadic_args_t A_0)
	{
		*(void**)s = null;
		*(void**)((byte*)s + 4) = null;
		return s;
	}

	internal static unsafe std.nz** ForwardNodeValue(std.nz** _Val)
	{
		return _Val;
	}

	internal static unsafe std.nz** ForwardNodeArgument(std.nz** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// kqy builds the element at the current position (offset 4), and then the position advances by
	/// 24 bytes.
	/// </summary>
	internal static unsafe void ConstructNextString(std.atg* s, std.fn* _Val)
	{
		kqy(*(std.fn**)((byte*)s + 4), _Val);
		*(std.fn**)((byte*)s + 4) = (std.fn*)(*(byte**)((byte*)s + 4) + 24);
	}

	/// <summary>
	/// The 52-byte head node has its three link words pointing at itself, so an empty tree's links
	/// lead back to the head. Bytes 12 and 13 are set to 1, and IsLowerBoundMatch tests byte 13.
	/// </summary>
	internal static unsafe std.nz* AllocateHeadNode(std.nw* _Al)
	{
		void* ptr = @new(52u);
		*(void**)ptr = ptr;
		*(void**)((byte*)ptr + 4) = ptr;
		*(void**)((byte*)ptr + 8) = ptr;
		*((sbyte*)ptr + 12) = 1;
		*((sbyte*)ptr + 13) = 1;
		return (std.nz*)ptr;
	}

	/// <summary>
	/// Copies the current position (offset 4) into the first word and returns it, so both words are
	/// equal afterwards.
	/// </summary>
	internal static unsafe std.fn* ReleaseBackout(std.atg* s)
	{
		std.fn* s2 = *(std.fn**)((byte*)s + 4);
		*(std.fn**)s = s2;
		return s2;
	}

	/// <summary>
	/// Both the start and the current position begin at _Dest, and the allocator is kept at offset
	/// 8.
	/// </summary>
	internal static unsafe std.atg* ConstructBackout(std.atg* s, std.fn* _Dest, std.om* _Al_)
	{
		*(std.fn**)s = _Dest;
		*(std.fn**)((byte*)s + 4) = _Dest;
		*(std.om**)((byte*)s + 8) = _Al_;
		return s;
	}

	/// <summary>
	/// Clears the slot and then stores a new, uninitialized 52-byte block in it.
	/// </summary>
	internal static unsafe void AllocateHeldNode(std.atc* s)
	{
		*(void**)((byte*)s + 4) = null;
		void* ptr = @new(52u);
		*(void**)((byte*)s + 4) = ptr;
	}

	/// <summary>
	/// Stores the allocator at offset 0, with no node held at offset 4.
	/// </summary>
	internal static unsafe std.atc* ConstructNodeHolder(std.atc* s, std.nw* _Al_)
	{
		*(std.nw**)s = _Al_;
		*(void**)((byte*)s + 4) = null;
		return s;
	}

	internal static unsafe uint StringAllocatorMaxSize(std.om* A_0)
	{
		return 178956970u;
	}

	internal static unsafe std.hz* GetPairComparer(std.atf* s)
	{
		return (std.hz*)s;
	}

	internal static unsafe uint NodeAllocatorMaxSize(std.nw* A_0)
	{
		return 82595524u;
	}

	/// <summary>
	/// Blocks under 4096 bytes are freed directly; for example, _Count 1 frees 52 bytes. For larger
	/// blocks the size grows by 35, and the real start is read from the word just before _Ptr. That
	/// start must lie between 4 and 35 bytes below _Ptr, or else _invoke_watson is called. For
	/// example, _Count 100 gives 5200 bytes, which becomes 5235.
	/// </summary>
	internal static unsafe void DeallocateNodes(std.nw* s, std.nz* _Ptr, uint _Count)
	{
		uint num = _Count * 52;
		void* ptr = _Ptr;
		if (num >= 4096)
		{
			num += 35;
			uint num2 = *(uint*)((byte*)_Ptr - 4);
			if ((nuint)((nint)_Ptr - (int)num2 - 4) > 31)
			{
				_invoke_watson(null, null, null, 0u, 0u);
			}
			else
			{
				ptr = (void*)num2;
			}
		}
		delete(ptr, num);
	}

	internal static unsafe std.nw* GetNodeAllocator(std.no* s)
	{
		return (std.nw*)s;
	}

	internal static unsafe std.om* GetStringAllocator(std.oj* s)
	{
		return (std.om*)s;
	}

	/// <summary>
	/// The capacity in elements is the byte span from first to capacity end, divided by 24.
	/// </summary>
	internal static unsafe uint VectorCapacity(std.oj* s)
	{
		return (uint)((*(byte**)((byte*)s + 8) - *(byte**)s) / 24);
	}

	/// <summary>
	/// Follows the same rules as AllocateStringsFor, but takes the count by value.
	/// </summary>
	internal static unsafe std.fn* AllocateStrings(std.om* s, uint _Count)
	{
		if (_Count > 178956970)
		{
			dcf();
		}
		uint num = _Count * 24;
		void* result;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = (void*)dfs(num);
		}
		else
		{
			result = @new(num);
		}
		return (std.fn*)result;
	}

	/// <summary>
	/// kqy builds the element at _Ptr from s. The first argument is not used.
	/// </summary>
	internal static unsafe void ConstructStringMove(std.om* __unnamed000, std.fn* _Ptr, std.fn* s)
	{
		kqy(_Ptr, s);
	}

	internal static unsafe void CopyNode(std.nz** _Obj, std.nz** s)
	{
		*_Obj = *s;
	}

	/// <summary>
	/// Checks the same limit as AllocateStrings and returns the byte size; for example, 3 gives 72.
	/// </summary>
	internal static uint StringBlockSize(uint _Count)
	{
		if (_Count > 178956970)
		{
			dcf();
		}
		return _Count * 24;
	}

	internal static unsafe std.om* GetVectorPairAllocator(std.op* s)
	{
		return (std.om*)s;
	}

	internal static unsafe std.nw* GetTreeValueAllocator(std.oa* s)
	{
		return (std.nw*)s;
	}

	internal static unsafe std.nv* ConstructTreeData(std.nv* s)
	{
		*(void**)s = null;
		*(void**)((byte*)s + 4) = null;
		return s;
	}

	internal static unsafe std.nz* AllocateNodes(std.nw* s, uint _Count)
	{
		if (_Count > 82595524)
		{
			dcf();
		}
		uint num = _Count * 52;
		void* result;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = (void*)dfs(num);
		}
		else
		{
			result = @new(num);
		}
		return (std.nz*)result;
	}

	internal static unsafe std.nw* ForwardNodeAllocator(std.nw* s)
	{
		return s;
	}

	/// <summary>
	/// Checks the same limit as AllocateNodes and returns _Count * 52.
	/// </summary>
	internal static uint NodeBlockSize(uint _Count)
	{
		if (_Count > 82595524)
		{
			dcf();
		}
		return _Count * 52;
	}

	/// <summary>
	/// All three pointers are null, so VectorIsEmpty is true and the capacity is 0.
	/// </summary>
	internal static unsafe std.oj* ConstructStringVector(std.oj* s)
	{
		*(void**)s = null;
		*(void**)((byte*)s + 4) = null;
		*(void**)((byte*)s + 8) = null;
		return s;
	}

	internal static unsafe std.op* ConstructStringVectorPair(std.op* s, std._Zero_then_variadic_args_t A_0)
	{
		*(void**)s = null;
		*(void**)((byte*)s + 4) = null;
		*(void**)((byte*)s + 8) = null;
		return s;
	}

	internal static unsafe std.pe* ConstructVectorData(std.pe* s)
	{
		*(void**)s = null;
		*(void**)((byte*)s + 4) = null;
		*(void**)((byte*)s + 8) = null;
		return s;
	}

	internal static unsafe std.om* ForwardStringAllocator(std.om* s)
	{
		return s;
	}

	internal static unsafe void* @new(uint __unnamed000, void* _Where, r.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// The copy is done by hho on the same two addresses under another type.
	/// </summary>
	internal static unsafe std.aas* ConstructFrom(std.aas* s, std.aas* A_0)
	{
		hho((std.aei*)s, (std.aei*)A_0);
		return s;
	}

	internal static unsafe std.aat* ConstructFrom(std.aat* s, std.aat* A_0)
	{
		hhr((std.aem*)s, (std.aem*)A_0);
		return s;
	}

	/// <summary>
	/// Reads the mock client pointer at offset 0 without clearing it.
	/// </summary>
	internal static unsafe MockNativeGacsRpcClient* GetMockRpcClient(std.atx* s)
	{
		return *(MockNativeGacsRpcClient**)s;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MockRpcClientIsSet(std.atx* s)
	{
		return *(MockNativeGacsRpcClient**)s != null;
	}

	internal static unsafe void DestroyMockRpcClientHolder(std.atx* s)
	{
		hik((std.aty*)s);
	}

	/// <summary>
	/// Clears the second word of the destination, copies both words from _Right, then nulls both
	/// words of _Right, so only s holds them afterwards. No count is changed.
	/// </summary>
	internal static unsafe std.ty* MoveConstructSharedPtr(std.ty* s, std.ty* _Right)
	{
		*(void**)((byte*)s + 4) = null;
		*(void**)s = *(void**)_Right;
		*(void**)((byte*)s + 4) = *(void**)((byte*)_Right + 4);
		*(void**)_Right = null;
		*(void**)((byte*)_Right + 4) = null;
		return s;
	}

	/// <summary>
	/// Both words are null, so MockRpcClientIsSet reports false.
	/// </summary>
	internal static unsafe std.atx* ConstructEmptyMockRpcClientHolder(std.atx* s)
	{
		*(void**)s = null;
		*(void**)((byte*)s + 4) = null;
		return s;
	}

	internal static unsafe std.aty* ConstructEmptyMockRpcClientHolder(std.aty* s)
	{
		*(void**)s = null;
		*(void**)((byte*)s + 4) = null;
		return s;
	}

	internal static unsafe std.ty* MoveSharedPtr(std.ty* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Moves the two words like MoveConstructSharedPtr, but without clearing the destination first.
	/// </summary>
	internal static unsafe void MoveSharedPtrState(std.we* s, std.we* _Right)
	{
		*(void**)s = *(void**)_Right;
		*(void**)((byte*)s + 4) = *(void**)((byte*)_Right + 4);
		*(void**)_Right = null;
		*(void**)((byte*)_Right + 4) = null;
	}

	internal static unsafe MockNativeGacsRpcClient* GetStoredMockRpcClient(std.aty* s)
	{
		return *(MockNativeGacsRpcClient**)s;
	}

	/// <summary>
	/// The value and error alternatives both start at offset 0 of the storage, so these accessors
	/// return the same address. Which one was built is recorded only by the byte that
	/// SetVariantIndex writes.
	/// </summary>
	internal static unsafe MeldeTo.tl* GetValueAlternative(std.afl* _Obj)
	{
		return (MeldeTo.tl*)_Obj;
	}

	internal static unsafe std.mk* GetErrorAlternative(std.afl* _Obj)
	{
		return (std.mk*)_Obj;
	}

	internal static unsafe MeldeTo.to* GetValueAlternative(std.afi* _Obj)
	{
		return (MeldeTo.to*)_Obj;
	}

	internal static unsafe std.mk* GetErrorAlternative(std.afi* _Obj)
	{
		return (std.mk*)_Obj;
	}

	internal static unsafe std.afn* ForwardVariant(std.afn* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// hjd receives _Idx + 1, not _Idx; for example, _Idx 0 is passed as 1.
	/// </summary>
	internal static unsafe void VisitAlternative(uint _Idx, std.afl* _Obj, std.aug* _Func)
	{
		hjd(_Idx + 1, _Func, _Obj);
	}

	internal static unsafe std.afk* ForwardVariant(std.afk* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void VisitAlternative(uint _Idx, std.afi* _Obj, std.auh* _Func)
	{
		hje(_Idx + 1, _Func, _Obj);
	}

	internal static unsafe std.afl* GetVariantStorage(std.afn* s)
	{
		return (std.afl*)s;
	}

	internal static unsafe MeldeTo.to* GetStorageHead(std.afi* s)
	{
		return (MeldeTo.to*)s;
	}

	internal static unsafe std.afi* ForwardStorage(std.afi* s)
	{
		return s;
	}

	internal static unsafe std.afi* GetVariantStorage(std.afk* s)
	{
		return (std.afi*)s;
	}

	internal static unsafe MeldeTo.tl* GetStorageHead(std.afl* s)
	{
		return (MeldeTo.tl*)s;
	}

	internal static unsafe std.afl* ForwardStorage(std.afl* s)
	{
		return s;
	}

	internal static unsafe MeldeTo.to* ForwardValue(MeldeTo.to* _Arg)
	{
		return _Arg;
	}

	internal static unsafe MeldeTo.tl* ForwardValue(MeldeTo.tl* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// The body is empty, so nothing is copied from _Source.
	/// </summary>
	internal static unsafe void ConstructVisitor(std.aug* s, std.auq* _Source)
	{
	}

	internal static unsafe void ConstructVisitor(std.auh* s, std.aus* _Source)
	{
	}

	/// <summary>
	/// Moves the error pointer out of t into _Obj and nulls t, so it ends up in one place. s is not
	/// used.
	/// </summary>
	internal static unsafe void ConstructErrorAlternative(std.afl* _Obj, std.uq* s, std.mk* t)
	{
		QuaveLio.IGalretiaError* num3 = *(QuaveLio.IGalretiaError**)t;
		*(QuaveLio.IGalretiaError**)t = null;
		*(QuaveLio.IGalretiaError**)_Obj = num3;
	}

	internal static unsafe void ConstructErrorAlternative(std.afi* _Obj, std.uq* s, std.mk* t)
	{
		QuaveLio.IGalretiaError* num3 = *(QuaveLio.IGalretiaError**)t;
		*(QuaveLio.IGalretiaError**)t = null;
		*(QuaveLio.IGalretiaError**)_Obj = num3;
	}

	/// <summary>
	/// The index is truncated to a signed byte at offset 32; the other overload writes it at offset
	/// 12.
	/// </summary>
	internal static unsafe void SetVariantIndex(std.afn* s, uint _Idx)
	{
		*(sbyte*)((byte*)s + 32) = (sbyte)_Idx;
	}

	internal static unsafe void SetVariantIndex(std.afk* s, uint _Idx)
	{
		*(sbyte*)((byte*)s + 12) = (sbyte)_Idx;
	}

	/// <summary>
	/// Moves the error pointer out of A_1 in the same way as ConstructErrorAlternative, and returns
	/// s.
	/// </summary>
	internal static unsafe std.afl* ConstructErrorStorage(std.afl* s, std.uq A_0, std.mk* A_1)
	{
		QuaveLio.IGalretiaError* num = *(QuaveLio.IGalretiaError**)A_1;
		*(QuaveLio.IGalretiaError**)A_1 = null;
		*(QuaveLio.IGalretiaError**)s = num;
		return s;
	}

	internal static unsafe std.afi* ConstructErrorStorage(std.afi* s, std.uq A_0, std.mk* A_1)
	{
		QuaveLio.IGalretiaError* num = *(QuaveLio.IGalretiaError**)A_1;
		*(QuaveLio.IGalretiaError**)A_1 = null;
		*(QuaveLio.IGalretiaError**)s = num;
		return s;
	}

	internal static unsafe std.afl* MoveStorage(std.afl* _Val)
	{
		return _Val;
	}

	internal static unsafe MeldeTo.tl* MoveValue(MeldeTo.tl* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.afi* MoveStorage(std.afi* _Val)
	{
		return _Val;
	}

	internal static unsafe MeldeTo.to* MoveValue(MeldeTo.to* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Another placement form that only returns _Where.
	/// </summary>
	internal static unsafe void* @new(uint __unnamed000, void* _Where, g.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// The matching placement delete does nothing.
	/// </summary>
	internal static unsafe void delete(void* A_0, void* A_1, g.__clr_placement_new_t A_2)
	{
	}

	/// <summary>
	/// Reads the first int of the error code.
	/// </summary>
	internal static unsafe int ErrorCodeValue(std.error_code* s)
	{
		return *(int*)s;
	}

	/// <summary>
	/// Both words are null, so the holder starts empty.
	/// </summary>
	internal static unsafe std.avv* ConstructEmptySchedulerHolder(std.avv* s)
	{
		*(void**)s = null;
		*(void**)((byte*)s + 4) = null;
		return s;
	}

	internal static unsafe void DestroySchedulerPtr(Concurrency.scheduler_ptr* s)
	{
		hpb((std.avv*)s);
	}

	/// <summary>
	/// Only the part at offset 4 is passed to hpa. The first word needs no cleanup here.
	/// </summary>
	internal static unsafe void DestroyTaskCreationCallstack(Concurrency.details._TaskCreationCallstack* s)
	{
		hpa((std.axq*)((byte*)s + 4));
	}

	/// <summary>
	/// Copies the first word directly and moves the part at offset 4 with kym.
	/// </summary>
	internal static unsafe Concurrency.details._TaskCreationCallstack* MoveConstructTaskCreationCallstack(Concurrency.details._TaskCreationCallstack* s, Concurrency.details._TaskCreationCallstack* A_0)
	{
		*(void**)s = *(void**)A_0;
		kym((std.axq*)((byte*)s + 4), (std.axq*)((byte*)A_0 + 4));
		return s;
	}

	internal static unsafe void DestroyTaskState(std.awa* s)
	{
		hpg((std.axu*)s);
	}

	internal static unsafe void DestroyContextCallback(Concurrency.details._ContextCallback* s)
	{
		kiy(s);
	}

	/// <summary>
	/// kiz receives the first word of _Src, not _Src itself.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe Concurrency.details._ContextCallback* CopyConstructContextCallback(Concurrency.details._ContextCallback* s, Concurrency.details._ContextCallback* _Src)
	{
		kiz(s, *(void**)_Src);
		return s;
	}

	/// <summary>
	/// Copies the first word, then starts the part at offset 4 as three null words. hnz fills it
	/// from the source range, with count = (last - first) &gt;&gt; 2, which is the number of 4-byte
	/// entries; for example, a 12-byte span gives 3.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe Concurrency.details._TaskCreationCallstack* CopyConstructTaskCreationCallstack(Concurrency.details._TaskCreationCallstack* s, Concurrency.details._TaskCreationCallstack* A_0)
	{
		*(void**)s = *(void**)A_0;
		std.axq* num = (std.axq*)((byte*)s + 4);
		std.axq* num2 = (std.axq*)((byte*)A_0 + 4);
		*(void**)num = null;
		*(void**)((byte*)num + 4) = null;
		*(void**)((byte*)num + 8) = null;
		uint num3 = (uint)((*(byte**)((byte*)num2 + 4) - *(byte**)num2) >> 2);
		hnz(num, num3, (void***)num2, (void***)((byte*)num2 + 4));
		return s;
	}

	internal static unsafe void DestroyTaskContinuationContext(Concurrency.task_continuation_context* s)
	{
		kiy((Concurrency.details._ContextCallback*)s);
	}

	/// <summary>
	/// Reads the flag byte at offset 44 of the options.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasCancellationToken(Concurrency.task_options* s)
	{
		return *((byte*)s + 44) != 0;
	}

	/// <summary>
	/// Reads the flag byte at offset 45 of the options.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasScheduler(Concurrency.task_options* s)
	{
		return *((byte*)s + 45) != 0;
	}

	/// <summary>
	/// Only the part at offset 8 (4 + 4) is passed to hpa.
	/// </summary>
	internal static unsafe void DestroyInternalTaskOptions(Concurrency.details._Internal_task_options* s)
	{
		byte* s2 = (byte*)s + 4;
		hpa((std.axq*)(s2 + 4));
	}

	/// <summary>
	/// Copies the byte at offset 0 and the word at offset 4, then rebuilds the part at offset 8 the
	/// same way CopyConstructTaskCreationCallstack does.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe Concurrency.details._Internal_task_options* CopyConstructInternalTaskOptions(Concurrency.details._Internal_task_options* s, Concurrency.details._Internal_task_options* A_0)
	{
		*(byte*)s = *(byte*)A_0;
		byte* num = (byte*)s + 4;
		byte* num2 = (byte*)A_0 + 4;
		*(void**)num = *(void**)num2;
		std.axq* num3 = (std.axq*)(num + 4);
		std.axq* num4 = (std.axq*)(num2 + 4);
		*(void**)num3 = null;
		*(void**)((byte*)num3 + 4) = null;
		*(void**)((byte*)num3 + 8) = null;
		uint num5 = (uint)((*(byte**)((byte*)num4 + 4) - *(byte**)num4) >> 2);
		hnz(num3, num5, (void***)num4, (void***)((byte*)num4 + 4));
		return s;
	}

	internal static unsafe std.awi* ConstructEmptyTaskHolder(std.awi* s)
	{
		*(void**)s = null;
		*(void**)((byte*)s + 4) = null;
		return s;
	}

	internal static unsafe void DestroyTaskFunction(Concurrency.awp* s)
	{
		hor((std.ayw*)s);
	}

	internal static unsafe void DestroyTaskHandle(Concurrency.awq* s)
	{
		hos((std.ayb*)s);
	}

	/// <summary>
	/// Widens the int to a 64-bit count, so no overflow can occur; for example, 500 stays 500.
	/// </summary>
	internal static unsafe std.chrono.vm* ConstructDuration(std.chrono.vm* s, int* _Val)
	{
		*(long*)s = *_Val;
		return s;
	}

	internal static unsafe std.avu* ForwardCallable(std.avu* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.ave* ForwardRpcServerHolder(std.ave* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Moves the server pointer out of _Right and nulls _Right.
	/// </summary>
	internal static unsafe std.ave* MoveConstructRpcServerHolder(std.ave* s, std.ave* _Right)
	{
		MeldeTo.IGacsRpcServer* num = *(MeldeTo.IGacsRpcServer**)_Right;
		*(MeldeTo.IGacsRpcServer**)_Right = null;
		*(MeldeTo.IGacsRpcServer**)s = num;
		return s;
	}

	/// <summary>
	/// Same as the Concurrency.awq overload: s goes to hos under the std.ayb type.
	/// </summary>
	internal static unsafe void DestroyTaskHandle(std.axh* s)
	{
		hos((std.ayb*)s);
	}

	internal static unsafe void DestroyTaskFunction(std.axc* s)
	{
		hor((std.ayw*)s);
	}

	internal static unsafe void DestroyTaskHolder(std.awc* s)
	{
		hov((std.awi*)s);
	}

	/// <summary>
	/// Moves both words out of _Right in the same way as MoveConstructSharedPtr.
	/// </summary>
	internal static unsafe std.awc* MoveConstructTaskHolder(std.awc* s, std.awc* _Right)
	{
		*(void**)((byte*)s + 4) = null;
		*(void**)s = *(void**)_Right;
		*(void**)((byte*)s + 4) = *(void**)((byte*)_Right + 4);
		*(void**)_Right = null;
		*(void**)((byte*)_Right + 4) = null;
		return s;
	}
}
