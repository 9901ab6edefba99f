/*
 * Low-level helpers for the native side of a managed wrapper. They allocate, construct, move and
 * release raw blocks addressed by fixed byte offsets, mostly 32-byte value elements and 72-byte
 * tree nodes. Other helpers check which alternative a tagged storage holds, compare length-counted
 * byte strings, and map managed channel, sync and environment enums onto native ones. Buffer sizes
 * come from a count times the element size: the count is checked against a cap first, and a
 * 4096-byte threshold picks between two allocators. Construction helpers track a start and a
 * current pointer, so the elements built so far can be destroyed together or kept. The two-word
 * move helpers copy both words and then zero the source, so only one holder owns the pair
 * afterwards.
 */
using global::System;
using global::System.Collections.Generic;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using global::System.Security;

internal partial class Module1
{
	/// <summary>
	/// Builds one 32-byte element at the current pointer (offset 4) by passing it and t to esu,
	/// then advances that pointer by 32. The start pointer at offset 0 stays put, so ese can later
	/// walk every element built since esf.
	/// </summary>
	internal unsafe static void erv(std.yh* s, MeldeTo.GacsJsonValue* t)
	{
		esu((MeldeTo.GacsJsonValue*)(*(int*)((nint)s + 4)), t);
		*(int*)((nint)s + 4) = *(int*)((nint)s + 4) + 32;
	}

	internal unsafe static std.xp* erw(std.xp* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Ignores the tag, _Val1 and alloc apart from copying the tag argument, and zeroes both words
	/// of s so it starts with no held pointer.
	/// </summary>
	internal unsafe static std.yi* erx(std.yi* s, std._One_then_variadic_args_t tag, std.hz* _Val1, std._One_then_variadic_args_t* t, std.xp* alloc)
	{
		std._One_then_variadic_args_t args = *t;
		*(int*)s = 0;
		*(int*)((nint)s + 4) = 0;
		return s;
	}

	internal unsafe static void esb(std.yj* s)
	{
		*(int*)((nint)s + 4) = 0;
	}

	/// <summary>
	/// Moves the start pointer up to the current one, so a later ese finds an empty range and
	/// destroys nothing. Returns the current pointer, the end of the elements built so far.
	/// </summary>
	internal unsafe static MeldeTo.GacsJsonValue* esd(std.yh* s)
	{
		*(int*)s = *(int*)((nint)s + 4);
		return (MeldeTo.GacsJsonValue*)(*(int*)((nint)s + 4));
	}

	/// <summary>
	/// Walks from the start pointer (offset 0) to the current pointer (offset 4) in 32-byte steps
	/// and calls epb on each element with 0u. If the two pointers are equal, nothing is touched. If
	/// the distance is not a multiple of 32, the loop would step past the current pointer, so erv's
	/// 32-byte steps must be the only thing that advances it.
	/// </summary>
	internal unsafe static void ese(std.yh* s)
	{
		MeldeTo.GacsJsonValue* ptr2;
		MeldeTo.GacsJsonValue* ptr = (MeldeTo.GacsJsonValue*)(*(int*)((nint)s + 4));
		ptr2 = (MeldeTo.GacsJsonValue*)(*(int*)s);
		if (ptr2 != ptr)
		{
			do
			{
				epb(ptr2, 0u);
				ptr2 = (MeldeTo.GacsJsonValue*)((nint)ptr2 + 32);
			}
			while (ptr2 != ptr);
		}
	}

	/// <summary>
	/// Sets the start and current pointers to _Dest and stores the allocator at offset 8, which is
	/// the state erv, esd and ese expect.
	/// </summary>
	internal unsafe static std.yh* esf(std.yh* s, MeldeTo.GacsJsonValue* _Dest, std.xz* _Al_)
	{
		*(int*)s = (int)_Dest;
		*(int*)((nint)s + 4) = (int)_Dest;
		*(int*)((nint)s + 8) = (int)_Al_;
		return s;
	}

	internal unsafe static std.xp* ktl(std.ya* s)
	{
		return (std.xp*)(int)s;
	}

	internal unsafe static std.hz* esg(std.xk* s, std.hz* t)
	{
		return t;
	}

	internal unsafe static void esi(std.wn* s, uint _Newcapacity)
	{
		void* ptr;
		// 134217727 is the largest count whose product with 32 still fits in 32 bits (134217727 *
		// 32 = 4294967264), so the multiplication below cannot wrap.
		if (_Newcapacity > 134217727)
		{
			dcf();
		}
		uint num = _Newcapacity * 32;
		// A zero count stores null pointers instead of allocating. Blocks of 4096 bytes or more go
		// through dfs, and smaller ones through @new; etv, when freeing, has to follow the same
		// split.
		if (num == 0)
		{
			ptr = null;
		}
		else if (num >= 4096)
		{
			ptr = dfs(num);
		}
		else
		{
			ptr = @new(num);
		}
		*(int*)s = (int)ptr;
		*(int*)((nint)s + 4) = (int)ptr;
		*(int*)((nint)s + 8) = (int)_Newcapacity * 32 + (int)ptr;
	}

	internal unsafe static uint esj(std.wn* s)
	{
		return 134217727u;
	}

	internal unsafe static std.ya* esk(std.ya* s, std._One_then_variadic_args_t _, std.xp* _Val1)
	{
		*(int*)s = 0;
		*(int*)((nint)s + 4) = 0;
		return s;
	}

	internal unsafe static MeldeTo.GacsJsonValue* esl(MeldeTo.GacsJsonValue* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void esm(std.xz* _, MeldeTo.GacsJsonValue* _Ptr, MeldeTo.GacsJsonValue* s)
	{
		esu(_Ptr, s);
	}

	/// <summary>
	/// Allocates a 72-byte node whose first three link words point to itself and whose bytes at
	/// offsets 12 and 13 are set to 1. etg stops recursing at any node whose byte 13 is nonzero, so
	/// a node made here acts as its end marker.
	/// </summary>
	internal unsafe static std.xy* eso(std.xp* _Al)
	{
		void* ptr = @new(72u);
		*(int*)ptr = (int)ptr;
		*(int*)((nint)ptr + 4) = (int)ptr;
		*(int*)((nint)ptr + 8) = (int)ptr;
		*(sbyte*)((nint)ptr + 12) = 1;
		*(sbyte*)((nint)ptr + 13) = 1;
		return (std.xy*)ptr;
	}

	/// <summary>
	/// Same size rules as esi, but it reads the element count through a pointer and returns the raw
	/// block without filling in start, current or end pointers.
	/// </summary>
	internal unsafe static MeldeTo.GacsJsonValue* esp(std.xz* _Al, uint* _Count)
	{
		uint num = (uint)(*(int*)_Count);
		if (num > 134217727)
		{
			dcf();
		}
		uint num2 = num * 32;
		void* ptr;
		if (num2 == 0)
		{
			ptr = null;
		}
		else if (num2 >= 4096)
		{
			ptr = dfs(num2);
		}
		else
		{
			ptr = @new(num2);
		}
		return (MeldeTo.GacsJsonValue*)ptr;
	}

	internal unsafe static std.xn* ktj(std.xk* s)
	{
		return (std.xn*)(int)s;
	}

	internal unsafe static std.hz* ess(std.xk* s)
	{
		return (std.hz*)(int)s;
	}

	internal unsafe static uint est(std.xz* _)
	{
		return 134217727u;
	}

	/// <summary>
	/// Passes the first word of s, together with s and _Val, to etk, and returns the node pointer
	/// etk produces.
	/// </summary>
	internal unsafe static std.xy* esv(std.xk* s, std.ye* _Val)
	{
		int num = *(int*)s;
		return etk((std.xp*)(int)s, num, _Val);
	}

	internal unsafe static void esw(std.xy** _Obj, std.xy** s)
	{
		*(int*)_Obj = *(int*)s;
	}

	internal unsafe static std.xn* esx(std.xn* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Calls etg only when the first word is nonzero, passing the words at offsets 4 and 8 as the
	/// allocator and the root. A zeroed holder is therefore a no-op.
	/// </summary>
	internal unsafe static void esy(std.xn.xo* s)
	{
		if (*(int*)s != 0)
		{
			etg((std.xn*)(*(int*)s), (std.xp*)(*(int*)((nint)s + 4)), (std.xy*)(*(int*)((nint)s + 8)));
		}
	}

	internal unsafe static std.hz* esz(std.yi* s)
	{
		return (std.hz*)s;
	}

	internal unsafe static std.xn* eta(std.xn* s)
	{
		*(int*)s = 0;
		*(int*)((nint)s + 4) = 0;
		return s;
	}

	/// <summary>
	/// Node version of the size check: 59652323 * 72 = 4294967256 still fits in 32 bits, so larger
	/// counts go to dcf before multiplying.
	/// </summary>
	internal unsafe static std.xy* etb(std.xp* s, uint _Count)
	{
		if (_Count > 59652323)
		{
			dcf();
		}
		uint num = _Count * 72;
		void* ptr;
		if (num == 0)
		{
			ptr = null;
		}
		else if (num >= 4096)
		{
			ptr = dfs(num);
		}
		else
		{
			ptr = @new(num);
		}
		return (std.xy*)ptr;
	}

	internal unsafe static MeldeTo.GacsJsonValue* etc(std.xz* s, uint _Count)
	{
		if (_Count > 134217727)
		{
			dcf();
		}
		uint num = _Count * 32;
		void* ptr;
		if (num == 0)
		{
			ptr = null;
		}
		else if (num >= 4096)
		{
			ptr = dfs(num);
		}
		else
		{
			ptr = @new(num);
		}
		return (MeldeTo.GacsJsonValue*)ptr;
	}

	internal unsafe static std.xy* etd(std.xk* s, std.ye* t)
	{
		int num = *(int*)s;
		return etk((std.xp*)(int)s, num, t);
	}

	internal unsafe static std.xy** ete(std.xy** _Val)
	{
		return _Val;
	}

	internal unsafe static std.xy** etf(std.xy** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Frees a subtree. It recurses into the link at offset 8, then loops along the link at offset
	/// 0, so recursion depth follows only one side. Before each node is freed with eog, eqb is run
	/// on the payload stored from offset 16. The loop ends at the first node whose byte 13 is
	/// nonzero, as set by eso, and that node is never freed here.
	/// </summary>
	internal unsafe static void etg(std.xn* s, std.xp* _Al, std.xy* _Rootnode)
	{
		if (*(sbyte*)((nint)_Rootnode + 13) == 0)
		{
			do
			{
				etg(s, _Al, (std.xy*)(*(int*)((nint)_Rootnode + 8)));
				std.xy* ptr = _Rootnode;
				// The next link is read before eog releases the node, because the node's memory
				// cannot be read after it is freed.
				_Rootnode = (std.xy*)(*(int*)_Rootnode);
				eqb((std.ye*)((nint)ptr + 16));
				eog(_Al, ptr);
			}
			while (*(sbyte*)((nint)_Rootnode + 13) == 0);
		}
	}

	/// <summary>
	/// Returns the byte size for _Count 72-byte nodes after the same overflow cap etb uses. For
	/// example, 3 gives 216.
	/// </summary>
	internal static uint eth(uint _Count)
	{
		if (_Count > 59652323)
		{
			dcf();
		}
		return _Count * 72;
	}

	/// <summary>
	/// Returns the byte size for _Count 32-byte elements after the overflow cap. For example, 5
	/// gives 160.
	/// </summary>
	internal static uint eti(uint _Count)
	{
		if (_Count > 134217727)
		{
			dcf();
		}
		return _Count * 32;
	}

	internal unsafe static std.ye* etj(std.ye* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void etl(std.xn* _, std.xy* _Ptr)
	{
	}

	internal unsafe static void etn(std.xy** _Obj, std.xy** s)
	{
		*(int*)_Obj = *(int*)s;
	}

	/// <summary>
	/// Deletes the 72-byte block at offset 4 if one is still held. Calling etq first clears that
	/// word, which hands ownership to the caller so nothing is freed here.
	/// </summary>
	internal unsafe static void eto(std.yk* s)
	{
		if (*(int*)((nint)s + 4) != 0)
		{
			delete((void*)(*(int*)((nint)s + 4)), 72u);
		}
	}

	internal unsafe static void etp(std.yk* s)
	{
		*(int*)((nint)s + 4) = 0;
		void* ptr = @new(72u);
		*(int*)((nint)s + 4) = (int)ptr;
	}

	internal unsafe static std.xy* etq(std.yk* s)
	{
		int num = *(int*)((nint)s + 4);
		*(int*)((nint)s + 4) = 0;
		return (std.xy*)num;
	}

	/// <summary>
	/// Stores the allocator at offset 0 and starts with no node held at offset 4.
	/// </summary>
	internal unsafe static std.yk* etr(std.yk* s, std.xp* _Al_)
	{
		*(int*)s = (int)_Al_;
		*(int*)((nint)s + 4) = 0;
		return s;
	}

	internal unsafe static std.xy** ett(std.xy** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Swaps in the value read through _New_val and returns the pointer that was held before.
	/// </summary>
	internal unsafe static std.xy* etu(std.xy** _Val, void** _New_val)
	{
		int num = *(int*)_Val;
		*(int*)_Val = (int)(*_New_val);
		return (std.xy*)num;
	}

	/// <summary>
	/// Frees a node block sized _Count * 72. For blocks of 4096 bytes or more, the block's real
	/// start is read from the 4 bytes just before _Ptr. That start must lie at most 31 bytes before
	/// that slot, or _invoke_watson is called. In that case the size passed to delete is also grown
	/// by 35.
	/// </summary>
	internal unsafe static void etv(std.xp* s, std.xy* _Ptr, uint _Count)
	{
		uint num = _Count * 72;
		void* ptr = _Ptr;
		if (num >= 4096)
		{
			num += 35;
			uint num2 = (uint)(*(int*)((nint)_Ptr - 4));
			if ((nuint)((nint)_Ptr - (int)num2 - 4) <= 31)
			{
				ptr = (void*)(int)num2;
			}
			else
			{
				_invoke_watson(null, null, null, 0u, 0u);
			}
		}
		delete(ptr, num);
	}

	internal unsafe static void* @new(uint _, void* _Where, at.__clr_placement_new_t __)
	{
		return _Where;
	}

	internal unsafe static MeldeTo.IGacsDevice* etw(std.zd* s)
	{
		return (MeldeTo.IGacsDevice*)(*(int*)s);
	}

	/// <summary>
	/// Takes both words from _Right and zeroes them there, so _Right no longer refers to the object
	/// after the move.
	/// </summary>
	internal unsafe static std.ma* krd(std.ma* s, std.ma* _Right)
	{
		*(int*)((nint)s + 4) = 0;
		*(int*)s = *(int*)_Right;
		*(int*)((nint)s + 4) = *(int*)((nint)_Right + 4);
		*(int*)_Right = 0;
		*(int*)((nint)_Right + 4) = 0;
		return s;
	}

	internal unsafe static void etx(std.zd* s)
	{
		eud((std.ze*)s);
	}

	internal unsafe static std.ze* etz(std.ze* s)
	{
		*(int*)s = 0;
		*(int*)((nint)s + 4) = 0;
		return s;
	}

	internal unsafe static std.ma* eua(std.ma* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void eub(std.mz* s, std.mz* _Right)
	{
		*(int*)s = *(int*)_Right;
		*(int*)((nint)s + 4) = *(int*)((nint)_Right + 4);
		*(int*)_Right = 0;
		*(int*)((nint)_Right + 4) = 0;
	}

	internal unsafe static MeldeTo.IGacsDevice* eue(std.ze* s)
	{
		return (MeldeTo.IGacsDevice*)(*(int*)s);
	}

	internal unsafe static void* @new(uint _, void* _Where, ar.__clr_placement_new_t __)
	{
		return _Where;
	}

	internal static void eug(std.memory_order _Order)
	{
	}

	/// <summary>
	/// True only when the word at offset 20 is nonzero and kih, given the pointer at offset 28 and
	/// a sequentially consistent ordering, returns false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool euj(MeldeTo.GacsClientHandle* s)
	{
		return *(int*)((nint)s + 20) != 0 && !kih((std.zx*)(*(int*)((nint)s + 28)), std.memory_order.memory_order_seq_cst);
	}

	internal unsafe static void euo(MeldeTo.IGacsClientHandle* _)
	{
	}

	/// <summary>
	/// Runs ewb on s. If bit 0 of A_0 is set, it also frees the 8-byte object itself. It returns s
	/// either way, even after s has been freed.
	/// </summary>
	internal unsafe static void* euq(std.zt* s, uint A_0)
	{
		ewb((std.aaa*)s);
		if ((A_0 & 1u) != 0)
		{
			delete(s, 8u);
		}
		return s;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool eus(std.fn* _Left, std.fn* _Right)
	{
		return ewg(_Left, _Right);
	}

	internal unsafe static std.zv* eut(std.zu* s)
	{
		return (std.zv*)(*(int*)s);
	}

	internal unsafe static MeldeTo.IGacsClientHandle* eux(std.zt* s)
	{
		return (MeldeTo.IGacsClientHandle*)(*(int*)s);
	}

	internal unsafe static MeldeTo.IGacsClientHandle* euy(std.zt* s)
	{
		return (MeldeTo.IGacsClientHandle*)(*(int*)s);
	}

	internal unsafe static void euz(std.zw* s)
	{
		ewd((std.zz*)s);
	}

	internal unsafe static void eva(std.zu* s)
	{
		ewe((std.zy*)s);
	}

	/// <summary>
	/// True when the first word, the held pointer, is nonzero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool evb(std.zt* s)
	{
		return checked((byte)((*(int*)s != 0) ? 1 : 0)) != 0;
	}

	internal unsafe static void evc(std.zt* s)
	{
		ewb((std.aaa*)s);
	}

	internal unsafe static std.zt* ktq(std.zt* s, std.zt* _Right)
	{
		*(int*)((nint)s + 4) = 0;
		*(int*)s = *(int*)_Right;
		*(int*)((nint)s + 4) = *(int*)((nint)_Right + 4);
		*(int*)_Right = 0;
		*(int*)((nint)_Right + 4) = 0;
		return s;
	}

	/// <summary>
	/// True when the length word at offset 16 is zero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool eve(std.fn* s)
	{
		return checked((byte)((*(int*)((nint)s + 16) == 0) ? 1 : 0)) != 0;
	}

	internal unsafe static std.zu* evf(std.zu* s)
	{
		*(int*)s = 0;
		*(int*)((nint)s + 4) = 0;
		return s;
	}

	internal unsafe static std.zy* evg(std.zy* s)
	{
		*(int*)s = 0;
		*(int*)((nint)s + 4) = 0;
		return s;
	}

	internal unsafe static std.zw* evh(std.zw* s)
	{
		*(int*)s = 0;
		*(int*)((nint)s + 4) = 0;
		return s;
	}

	internal unsafe static std.zz* evi(std.zz* s)
	{
		*(int*)s = 0;
		*(int*)((nint)s + 4) = 0;
		return s;
	}

	internal unsafe static std.aaa* evj(std.aaa* s)
	{
		*(int*)s = 0;
		*(int*)((nint)s + 4) = 0;
		return s;
	}

	internal unsafe static std.zv* evl(std.zv* _Val)
	{
		return _Val;
	}

	internal unsafe static void evm(std.zu* s, std.zv* _Px, std._Ref_count_base* _Rx)
	{
		*(int*)s = (int)_Px;
		*(int*)((nint)s + 4) = (int)_Rx;
	}

	internal unsafe static MeldeTo.GacsClientHandle* evo(MeldeTo.GacsClientHandle* _Val)
	{
		return _Val;
	}

	internal unsafe static void evp(std.zw* s, MeldeTo.GacsClientHandle* _Px, std._Ref_count_base* _Rx)
	{
		*(int*)s = (int)_Px;
		*(int*)((nint)s + 4) = (int)_Rx;
	}

	internal unsafe static sbyte* evr(std.aaf* _Source)
	{
		return (sbyte*)(int)_Source;
	}

	internal unsafe static std.zt* evs(std.zt* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void evt(std.aaa* s, std.aaa* _Right)
	{
		*(int*)s = *(int*)_Right;
		*(int*)((nint)s + 4) = *(int*)((nint)_Right + 4);
		*(int*)_Right = 0;
		*(int*)((nint)_Right + 4) = 0;
	}

	internal unsafe static void evz(std.aab* _)
	{
	}

	internal unsafe static MeldeTo.IGacsClientHandle* ewc(std.aaa* s)
	{
		return (MeldeTo.IGacsClientHandle*)(*(int*)s);
	}

	internal unsafe static std.zw* evh(std.zw* s, std.zw* _Right)
	{
		*(int*)((nint)s + 4) = 0;
		*(int*)s = *(int*)_Right;
		*(int*)((nint)s + 4) = *(int*)((nint)_Right + 4);
		*(int*)_Right = 0;
		*(int*)((nint)_Right + 4) = 0;
		return s;
	}

	internal unsafe static std.zv* ewf(std.zy* s)
	{
		return (std.zv*)(*(int*)s);
	}

	internal unsafe static std.zu* evf(std.zu* s, std.zu* _Right)
	{
		*(int*)((nint)s + 4) = 0;
		*(int*)s = *(int*)_Right;
		*(int*)((nint)s + 4) = *(int*)((nint)_Right + 4);
		*(int*)_Right = 0;
		*(int*)((nint)_Right + 4) = 0;
		return s;
	}

	/// <summary>
	/// Compares the byte contents of two strings for equality. Each string's length sits at offset
	/// 16. Its data is stored inline from offset 0 when the word at offset 20 is below 16, and
	/// otherwise through the pointer at offset 0. Different lengths give false at once, and two
	/// empty strings give true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ewg(std.fn* s, std.fn* _Right)
	{
		uint num = (uint)(*(int*)((nint)_Right + 16));
		sbyte* ptr = (sbyte*)(int)_Right;
		if ((uint)(*(int*)((nint)_Right + 20)) >= 16)
		{
			ptr = (sbyte*)(*(int*)_Right);
		}
		uint num2 = (uint)(*(int*)((nint)s + 16));
		sbyte* ptr2 = (sbyte*)(int)s;
		if ((uint)(*(int*)((nint)s + 20)) >= 16)
		{
			ptr2 = (sbyte*)(*(int*)s);
		}
		byte result;
		if (num2 == num)
		{
			if (num2 == 0)
			{
				result = 1;
				return result != 0;
			}
			uint num3 = num2;
			sbyte* ptr3 = ptr;
			sbyte* ptr4 = ptr2;
			// Each step checks b >= b2 and then b <= b2, so only equal bytes continue. For
			// example, "abc" against "abd" matches twice and fails at 'c' < 'd'.
			byte b = *(byte*)ptr2;
			byte b2 = *(byte*)ptr;
			if ((uint)b >= (uint)b2)
			{
				do
				{
					if ((uint)b <= (uint)b2)
					{
						// When the last remaining byte has matched, every byte has matched, so the
						// result is true.
						if (num3 == 1)
						{
							result = 1;
						}
						else
						{
							num3--;
							ptr4++;
							ptr3++;
							b = *(byte*)ptr4;
							b2 = *(byte*)ptr3;
							if ((uint)b >= (uint)b2)
							{
								continue;
							}
							result = 0;
						}
						return result != 0;
					}
					result = 0;
					return result != 0;
				}
				while (true);
			}
			result = 0;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	internal unsafe static void ewj(std.zv* _Obj, bool* s)
	{
		kii(_Obj, *(byte*)s != 0);
	}

	internal unsafe static void ewm(std.zv* _)
	{
	}

	internal unsafe static std.zw* ewn(std.zw* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void ewo(std.zz* s, std.zz* _Right)
	{
		*(int*)s = *(int*)_Right;
		*(int*)((nint)s + 4) = *(int*)((nint)_Right + 4);
		*(int*)_Right = 0;
		*(int*)((nint)_Right + 4) = 0;
	}

	internal unsafe static std.zu* ewp(std.zu* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void ewq(std.zy* s, std.zy* _Right)
	{
		*(int*)s = *(int*)_Right;
		*(int*)((nint)s + 4) = *(int*)((nint)_Right + 4);
		*(int*)_Right = 0;
		*(int*)((nint)_Right + 4) = 0;
	}

	/// <summary>
	/// The same byte-wise equality test as ewg, but on raw pointers with explicit sizes. Unequal
	/// sizes return false without reading any bytes, and size 0 returns true without dereferencing
	/// either pointer.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ewr(sbyte* _Left, uint _Left_size, sbyte* _Right, uint _Right_size)
	{
		if (_Left_size != _Right_size)
		{
			return false;
		}
		if (_Left_size == 0)
		{
			return true;
		}
		uint num = _Left_size;
		sbyte* ptr = _Right;
		sbyte* ptr2 = _Left;
		byte b = *(byte*)_Left;
		byte b2 = *(byte*)_Right;
		if ((uint)b >= (uint)b2)
		{
			do
			{
				if ((uint)b <= (uint)b2)
				{
					if (num == 1)
					{
						return true;
					}
					num--;
					ptr2++;
					ptr++;
					b = *(byte*)ptr2;
					b2 = *(byte*)ptr;
					if ((uint)b >= (uint)b2)
					{
						continue;
					}
					return false;
				}
				return false;
			}
			while (true);
		}
		return false;
	}

	internal unsafe static void* @new(uint _, void* _Where, au.__clr_placement_new_t __)
	{
		return _Where;
	}

	internal unsafe static void delete(void* _, void* __, au.__clr_placement_new_t ___)
	{
	}

	internal unsafe static void eww(std.yl* s)
	{
		frk((std.vw*)s);
	}

	internal unsafe static void ewx(std.yv* s)
	{
		frg((std.vv*)s);
	}

	/// <summary>
	/// Maps the managed channel enum value by value, and throws ArgumentException for any value
	/// outside the two known members.
	/// </summary>
	internal static MeldeTo.GacsChannel ToNativeChannel(MeldeTo.CLI.GacsChannelCLI managedType)
	{
		return managedType switch
		{
			MeldeTo.CLI.GacsChannelCLI.Production => MeldeTo.GacsChannel.Production, 
			MeldeTo.CLI.GacsChannelCLI.Test => MeldeTo.GacsChannel.Test, 
			_ => throw new ArgumentException("Unknown managed channel type"),
		};
	}

	/// <summary>
	/// Any sync type other than the three listed throws ArgumentOutOfRangeException naming the
	/// parameter.
	/// </summary>
	internal static MeldeTo.GacsDocumentsSyncType ToNativeDocumentsSyncType(MeldeTo.CLI.GacsDocumentsSyncTypeCLI syncType)
	{
		switch (syncType)
		{
		case MeldeTo.CLI.GacsDocumentsSyncTypeCLI.SyncAll:
			return MeldeTo.GacsDocumentsSyncType.SyncAll;
		case MeldeTo.CLI.GacsDocumentsSyncTypeCLI.SyncExpired:
			return MeldeTo.GacsDocumentsSyncType.SyncExpired;
		case MeldeTo.CLI.GacsDocumentsSyncTypeCLI.SyncRefreshDue:
			return MeldeTo.GacsDocumentsSyncType.SyncRefreshDue;
		default:
			throw new ArgumentOutOfRangeException("syncType");
		}
	}

	/// <summary>
	/// Maps the four managed environment values one to one, and throws ArgumentException for
	/// anything else.
	/// </summary>
	internal static MeldeTo.GacsEnvironment ToNativeEnvironment(MeldeTo.CLI.GacsEnvironmentCLI managedType)
	{
		return managedType switch
		{
			MeldeTo.CLI.GacsEnvironmentCLI.CommercialProduction => MeldeTo.GacsEnvironment.CommercialProduction, 
			MeldeTo.CLI.GacsEnvironmentCLI.CommercialStaging => MeldeTo.GacsEnvironment.CommercialStaging, 
			MeldeTo.CLI.GacsEnvironmentCLI.USGovProduction => MeldeTo.GacsEnvironment.USGovProduction, 
			MeldeTo.CLI.GacsEnvironmentCLI.USGovStaging => MeldeTo.GacsEnvironment.USGovStaging, 
			_ => throw new ArgumentException("Unknown managed environment type"),
		};
	}

	internal unsafe static void exb(std.yr* s)
	{
		frc((std.vt*)s);
	}

	internal unsafe static void exc(std.yw* s)
	{
		fqy((std.vs*)s);
	}

	internal unsafe static void exd(std.yq* s)
	{
		fqu((std.vr*)s);
	}

	/// <summary>
	/// Works like euq: it runs ekw, frees the 8-byte object only when bit 0 of A_0 is set, and
	/// returns s.
	/// </summary>
	internal unsafe static void* exe(std.ty* s, uint A_0)
	{
		ekw((std.we*)s);
		if ((A_0 & 1u) != 0)
		{
			delete(s, 8u);
		}
		return s;
	}

	/// <summary>
	/// Wraps any exception's message in an error object with source "CLI", code 8001, and a single
	/// "Exception" entry holding the message.
	/// </summary>
	internal static QuaveLio.CLI.GalretiaErrorCLI exg(Exception ex)
	{
		Dictionary<string, string> dictionary = new Dictionary<string, string>(0);
		string message = ex.Message;
		dictionary.Add("Exception", message);
		return new QuaveLio.CLI.GalretiaErrorCLI("CLI", 8001, dictionary);
	}

	/// <summary>
	/// The tag byte at offset 16 must be 0 for the storage to be read as the first alternative. Any
	/// other tag calls ewu, and null is returned only if ewu returns.
	/// </summary>
	internal unsafe static std.acp* exj(std.aco* _Var)
	{
		if (*(sbyte*)((nint)_Var + 16) == 0)
		{
			return (std.acp*)(int)_Var;
		}
		ewu();
		return null;
	}

	internal unsafe static std.acp* exk(std.aco* _Var)
	{
		if (*(sbyte*)((nint)_Var + 16) == 0)
		{
			return (std.acp*)(int)_Var;
		}
		ewu();
		return null;
	}

	internal unsafe static std.acp* exl(std.acq* _Obj)
	{
		return (std.acp*)(int)_Obj;
	}

	internal unsafe static uint exm(std.acs* s)
	{
		return (uint)(*(sbyte*)((nint)s + 16));
	}

	/// <summary>
	/// Tag 1 at offset 16 selects the second alternative. Every other tag goes to ewu.
	/// </summary>
	internal unsafe static std.mk* exn(std.aco* _Var)
	{
		if (*(sbyte*)((nint)_Var + 16) == 1)
		{
			return (std.mk*)(int)_Var;
		}
		ewu();
		return null;
	}

	internal unsafe static std.mk* exo(std.aco* _Var)
	{
		if (*(sbyte*)((nint)_Var + 16) == 1)
		{
			return (std.mk*)(int)_Var;
		}
		ewu();
		return null;
	}

	internal unsafe static std.mk* exp(std.acq* _Obj)
	{
		return (std.mk*)(int)_Obj;
	}

	/// <summary>
	/// Same check as exj, but these storages keep their tag byte at offset 8, and 0 selects the
	/// first alternative.
	/// </summary>
	internal unsafe static std.tt* exy(std.acz* _Var)
	{
		if (*(sbyte*)((nint)_Var + 8) == 0)
		{
			return (std.tt*)(int)_Var;
		}
		ewu();
		return null;
	}

	internal unsafe static std.tt* exz(std.acz* _Var)
	{
		if (*(sbyte*)((nint)_Var + 8) == 0)
		{
			return (std.tt*)(int)_Var;
		}
		ewu();
		return null;
	}

	internal unsafe static std.tt* eya(std.ada* _Obj)
	{
		return (std.tt*)(int)_Obj;
	}

	internal unsafe static uint eyb(std.adc* s)
	{
		return (uint)(*(sbyte*)((nint)s + 8));
	}

	/// <summary>
	/// Tag 1 at offset 8 selects the second alternative, and anything else reaches ewu.
	/// </summary>
	internal unsafe static std.mk* eyc(std.acz* _Var)
	{
		if (*(sbyte*)((nint)_Var + 8) == 1)
		{
			return (std.mk*)(int)_Var;
		}
		ewu();
		return null;
	}

	internal unsafe static std.mk* eyd(std.acz* _Var)
	{
		if (*(sbyte*)((nint)_Var + 8) == 1)
		{
			return (std.mk*)(int)_Var;
		}
		ewu();
		return null;
	}

	internal unsafe static std.mk* eye(std.ada* _Obj)
	{
		return (std.mk*)(int)_Obj;
	}

	/// <summary>
	/// Tag 0 at offset 8 allows the storage to be read as the first alternative. Other tags call
	/// ewu.
	/// </summary>
	internal unsafe static std.zt* eyn(std.adk* _Var)
	{
		if (*(sbyte*)((nint)_Var + 8) == 0)
		{
			return (std.zt*)(int)_Var;
		}
		ewu();
		return null;
	}

	internal unsafe static std.zt* eyo(std.adk* _Var)
	{
		if (*(sbyte*)((nint)_Var + 8) == 0)
		{
			return (std.zt*)(int)_Var;
		}
		ewu();
		return null;
	}

	internal unsafe static std.zt* eyp(std.adl* _Obj)
	{
		return (std.zt*)(int)_Obj;
	}

	internal unsafe static uint eyq(std.adn* s)
	{
		return (uint)(*(sbyte*)((nint)s + 8));
	}

	internal unsafe static std.mk* eyr(std.adk* _Var)
	{
		if (*(sbyte*)((nint)_Var + 8) == 1)
		{
			return (std.mk*)(int)_Var;
		}
		ewu();
		return null;
	}

	internal unsafe static std.mk* eys(std.adk* _Var)
	{
		if (*(sbyte*)((nint)_Var + 8) == 1)
		{
			return (std.mk*)(int)_Var;
		}
		ewu();
		return null;
	}

	internal unsafe static std.mk* eyt(std.adl* _Obj)
	{
		return (std.mk*)(int)_Obj;
	}

	/// <summary>
	/// Delegates the assignment to fpm on the same memory and returns s, so calls can be chained.
	/// </summary>
	internal unsafe static std.adk* ezb(std.adk* s, std.adk* A_0)
	{
		fpm((std.adn*)s, (std.adn*)A_0);
		return s;
	}

	/// <summary>
	/// Tag 0 at offset 8 selects the first alternative. Other values call ewu and then return null.
	/// </summary>
	internal unsafe static std.tq* ezc(std.adt* _Var)
	{
		if (*(sbyte*)((nint)_Var + 8) == 0)
		{
			return (std.tq*)(int)_Var;
		}
		ewu();
		return null;
	}

	internal unsafe static std.tq* ezd(std.adt* _Var)
	{
		if (*(sbyte*)((nint)_Var + 8) == 0)
		{
			return (std.tq*)(int)_Var;
		}
		ewu();
		return null;
	}

	internal unsafe static std.tq* eze(std.adu* _Obj)
	{
		return (std.tq*)(int)_Obj;
	}

	internal unsafe static uint ezf(std.adw* s)
	{
		sbyte* ptr = (sbyte*)((nint)s + 8);
		return (uint)(*ptr);
	}

	internal unsafe static std.mk* ezg(std.adt* _Var)
	{
		if (*(sbyte*)((nint)_Var + 8) == 1)
		{
			return (std.mk*)(int)_Var;
		}
		ewu();
		return null;
	}

	internal unsafe static std.mk* ezh(std.adt* _Var)
	{
		if (*(sbyte*)((nint)_Var + 8) == 1)
		{
			return (std.mk*)(int)_Var;
		}
		ewu();
		return null;
	}

	internal unsafe static std.mk* ezi(std.adu* _Obj)
	{
		return (std.mk*)(int)_Obj;
	}

	internal unsafe static void ezr(std.aed* s)
	{
		foq((std.agj*)s);
	}

	internal unsafe static void faw(std.aav* s)
	{
		fnj((std.age*)s);
	}

	/// <summary>
	/// Tag 0 at offset 8 selects the first alternative. Any other tag calls ewu.
	/// </summary>
	internal unsafe static MeldeTo.tn* fay(std.aar* _Var)
	{
		if (*(sbyte*)((nint)_Var + 8) == 0)
		{
			return (MeldeTo.tn*)(int)_Var;
		}
		ewu();
		return null;
	}

	internal unsafe static MeldeTo.tn* faz(std.aar* _Var)
	{
		if (*(sbyte*)((nint)_Var + 8) == 0)
		{
			return (MeldeTo.tn*)(int)_Var;
		}
		ewu();
		return null;
	}

	internal unsafe static MeldeTo.tn* fba(std.aev* _Obj)
	{
		return (MeldeTo.tn*)(int)_Obj;
	}

	internal unsafe static uint fbb(std.aex* s)
	{
		return (uint)(*(sbyte*)((nint)s + 8));
	}

	internal unsafe static std.mk* fbc(std.aar* _Var)
	{
		if (*(sbyte*)((nint)_Var + 8) == 1)
		{
			return (std.mk*)(int)_Var;
		}
		ewu();
		return null;
	}

	internal unsafe static std.mk* fbd(std.aar* _Var)
	{
		if (*(sbyte*)((nint)_Var + 8) == 1)
		{
			return (std.mk*)(int)_Var;
		}
		ewu();
		return null;
	}

	internal unsafe static std.mk* fbe(std.aev* _Obj)
	{
		return (std.mk*)(int)_Obj;
	}

	/// <summary>
	/// Delegates to foj and returns s, following the same pattern as ezb.
	/// </summary>
	internal unsafe static std.aar* fbf(std.aar* s, std.aar* A_0)
	{
		foj((std.aex*)s, (std.aex*)A_0);
		return s;
	}

	internal unsafe static std.yx* fbj(std.yx* s, void* A_0)
	{
		*(int*)s = 0;
		return s;
	}

	/// <summary>
	/// Moves the single held pointer out of _Right and leaves null there, so only s owns it.
	/// </summary>
	internal unsafe static std.yx* fbj(std.yx* s, std.yx* _Right)
	{
		MeldeTo.IGacsGetSettingOptions* ptr = (MeldeTo.IGacsGetSettingOptions*)(*(int*)_Right);
		*(int*)_Right = 0;
		*(int*)s = (int)ptr;
		return s;
	}

	/// <summary>
	/// True when the tag at offset 16 is 0, the same condition under which exj returns a pointer.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool fbk(std.aco* _Var)
	{
		return checked((byte)((*(sbyte*)((nint)_Var + 16) == 0) ? 1 : 0)) != 0;
	}

	/// <summary>
	/// The second element of the pair starts 8 bytes into the storage, and the first starts at
	/// offset 0.
	/// </summary>
	internal unsafe static std.tq* fbl(std.acp* _Tuple)
	{
		return (std.tq*)((nint)_Tuple + 8);
	}

	internal unsafe static std.zt* fbm(std.acp* _Tuple)
	{
		return (std.zt*)(int)_Tuple;
	}

	internal unsafe static std.aco* fbp(std.aco* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.afb* fbq(std.afb* s, std.aco* t)
	{
		*(int*)s = (int)t;
		return s;
	}

	internal unsafe static MeldeTo.IGacsRpcClient* fbs(std.ty* s)
	{
		return (MeldeTo.IGacsRpcClient*)(*(int*)s);
	}

	internal unsafe static MeldeTo.IGacsClient* fbt(std.tx* s)
	{
		return (MeldeTo.IGacsClient*)(*(int*)s);
	}

	/// <summary>
	/// True when the tag at offset 8 is 0, the same condition exy checks.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool fbu(std.acz* _Var)
	{
		return checked((byte)((*(sbyte*)((nint)_Var + 8) == 0) ? 1 : 0)) != 0;
	}

	internal unsafe static std.acz* fbx(std.acz* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.afd* fby(std.afd* s, std.acz* t)
	{
		*(int*)s = (int)t;
		return s;
	}

	internal unsafe static MeldeTo.IGacsStore* fca(std.aax* s)
	{
		return (MeldeTo.IGacsStore*)(*(int*)s);
	}

	/// <summary>
	/// True when the tag at offset 8 is 0, matching the check in eyn.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool fcb(std.adk* _Var)
	{
		return checked((byte)((*(sbyte*)((nint)_Var + 8) == 0) ? 1 : 0)) != 0;
	}

	internal unsafe static std.adk* fce(std.adk* _Arg)
	{
		return _Arg;
	}
}
