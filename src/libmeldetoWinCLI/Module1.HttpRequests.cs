/*
 * Low-level helpers for unmanaged containers, error pointers and HttpRequestResult tuples.
 * Constructors write fields at fixed byte offsets. Exchange and move helpers hand a pointer to the
 * caller and clear the source. Other helpers allocate and release tree nodes and compare bytes.
 * Blocks obtained from dro must be released through drp or dqj with the same element count,
 * because blocks of 4096 bytes or more are freed from an adjusted start address. Many members only
 * return or forward their argument.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using SolneNor;
using SolneNor.CLI;
using QuaveLio;
using std;

internal unsafe partial class Module1
{
	/// <summary>
	/// Returns true only for a node whose flag byte at offset 13 is zero and whose key at offset 16
	/// does not order before _Keyval under dsf. The sentinel built by dqb sets that byte to 1, so
	/// it never matches.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool dmo(gp* s, il* _Bound, fn* _Keyval)
	{
		return *(sbyte*)((nint)_Bound + 13) == 0 && dsf(_Keyval, (fn*)((nint)_Bound + 16)) >= 0;
	}

	/// <summary>
	/// Builds a pair-like result: the node pointer goes at offset 0 and a bool at offset 4, both
	/// copied from the referenced values. dmu uses the same layout.
	/// </summary>
	internal static hw* dmp(hw* s, il** _Val1, bool* _Val2)
	{
		*(il**)s = *_Val1;
		*(bool*)((nint)s + 4) = *_Val2;
		return s;
	}

	internal static fn* dmq(fn* _Arg)
	{
		return _Arg;
	}

	internal static io* dmr(io* s, fn* t)
	{
		*(fn**)s = t;
		return s;
	}

	internal static fm* dms(fm* s)
	{
		return s;
	}

	internal static hw* dmu(hw* s, il** _Val1, bool* _Val2)
	{
		*(il**)s = *_Val1;
		*(bool*)((nint)s + 4) = *_Val2;
		return s;
	}

	/// <summary>
	/// memmove is used so that overlapping ranges of _Count bytes are copied correctly.
	/// </summary>
	internal static void dmv(sbyte* _First1, sbyte* _First2, uint _Count)
	{
		memmove(_First1, _First2, _Count);
	}

	internal static mh* dmx(mh* _Val)
	{
		return _Val;
	}

	internal static mh* dmy(mh* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Only the error pointer referenced by t is stored; A_0 and _Val1 are not read.
	/// </summary>
	internal static nf* dmz(nf* s, _One_then_variadic_args_t A_0, mh* _Val1, IGalretiaError** t)
	{
		*(IGalretiaError**)s = *t;
		return s;
	}

	internal static hu* dnb(hu* _Val)
	{
		return _Val;
	}

	internal static hv* dnc(hv* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies the tag argument but does not use it. The object is left empty, with a null pointer
	/// at offset 0 and a zero count at offset 4.
	/// </summary>
	internal static iu* dnd(iu* s, _One_then_variadic_args_t A_0, hz* _Val1, _One_then_variadic_args_t* t, hv* _Unused1)
	{
		_One_then_variadic_args_t a = *t;
		*(il**)s = null;
		*(uint*)((nint)s + 4) = 0u;
		return s;
	}

	internal static iu* dne(iu* s, _One_then_variadic_args_t A_0, hz* _Val1, _Zero_then_variadic_args_t* t)
	{
		_Zero_then_variadic_args_t a = *t;
		*(il**)s = null;
		*(uint*)((nint)s + 4) = 0u;
		return s;
	}

	/// <summary>
	/// Exchange: stores the new pointer and returns the previous one, so the caller takes over
	/// whatever was held before.
	/// </summary>
	internal static IGalretiaError* dnf(IGalretiaError** _Val, void** _New_val)
	{
		IGalretiaError* result = *_Val;
		*(void**)_Val = *_New_val;
		return result;
	}

	internal static HttpResponse* dng(HttpResponse** _Val, void** _New_val)
	{
		HttpResponse* result = *_Val;
		*(void**)_Val = *_New_val;
		return result;
	}

	/// <summary>
	/// Releases ownership: returns the pointer at offset 4 and clears the field, so a later dqf on
	/// the same object will not delete it.
	/// </summary>
	internal static il* dnk(iv* s)
	{
		il* result = *(il**)((nint)s + 4);
		*(il**)((nint)s + 4) = null;
		return result;
	}

	/// <summary>
	/// Frees the 16-byte object only when _Dealloc is true; otherwise nothing happens.
	/// </summary>
	internal static void dnm(nm* s, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete(s, 16u);
		}
	}

	/// <summary>
	/// The contained object sits 4 bytes into nm, and dnp passes that same address to dgv.
	/// </summary>
	internal static void* dnn(nm* s)
	{
		return (void*)((nint)s + 4);
	}

	internal static void dnp(nm* s, HttpRequestResult* t, lw* _Args0, mk* _Args1, mc* _Args2)
	{
		dgv((ml*)((nint)s + 4), t, _Args0, _Args1, _Args2);
	}

	/// <summary>
	/// dnv reports whether this pointer at offset 36 equals the object's own address, and dnw
	/// reports whether it is null.
	/// </summary>
	internal static void dnt(mt* s, nn* _Ptr)
	{
		*(nn**)((nint)s + 36) = _Ptr;
	}

	internal static nn* dnu(mt* s)
	{
		return *(nn**)((nint)s + 36);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool dnv(mt* s)
	{
		return *(nn**)((nint)s + 36) == s;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool dnw(mt* s)
	{
		return *(nn**)((nint)s + 36) == null;
	}

	internal static mh* krk(nf* s)
	{
		return (mh*)s;
	}

	internal static hv* dnz(ix* s)
	{
		return (hv*)s;
	}

	/// <summary>
	/// Replaces the pointer at offset 0 with a fresh sentinel from dqb. Any previous pointer is
	/// overwritten, not freed.
	/// </summary>
	internal static void dob(gp* s)
	{
		*(il**)s = dqb((hv*)s);
	}

	/// <summary>
	/// Calls dfz when the count at offset 4 already equals 67108863, the same ceiling that dql and
	/// drn return.
	/// </summary>
	internal static void doc(gp* s)
	{
		if (67108863u == *(uint*)((nint)s + 4))
		{
			dfz();
		}
	}

	internal static hz* dod(gp* s, hz* t)
	{
		return t;
	}

	/// <summary>
	/// Swaps both the pointer at offset 0 and the count at offset 4 between the two objects.
	/// </summary>
	internal static void doe(gp* s, gp* _Right)
	{
		il* @object = *(il**)s;
		*(il**)s = *(il**)_Right;
		*(il**)_Right = @object;
		uint num = *(uint*)((nint)s + 4);
		*(uint*)((nint)s + 4) = *(uint*)((nint)_Right + 4);
		*(uint*)((nint)_Right + 4) = num;
	}

	internal static nn* dog(nn* s)
	{
		return s;
	}

	internal static void don(ja* s)
	{
		dqf((iv*)s);
	}

	/// <summary>
	/// The four tuple readers use offsets 12, 8, 4 and 0. dow lays out mc at 0, mk at 4 and lw at
	/// 8, which matches dor, doq and dop.
	/// </summary>
	internal static HttpRequestResult* doo(ms* _Tuple)
	{
		return *(HttpRequestResult**)((nint)_Tuple + 12);
	}

	internal static lw* dop(ms* _Tuple)
	{
		return *(lw**)((nint)_Tuple + 8);
	}

	internal static mk* doq(ms* _Tuple)
	{
		return *(mk**)((nint)_Tuple + 4);
	}

	internal static mc* dor(ms* _Tuple)
	{
		return *(mc**)_Tuple;
	}

	/// <summary>
	/// Moves the error pointer: _Right is cleared before s receives the value, and s is returned.
	/// </summary>
	internal static mk* dos(mk* s, mk* _Right)
	{
		IGalretiaError* result = *(IGalretiaError**)_Right;
		*(IGalretiaError**)_Right = null;
		*(IGalretiaError**)s = result;
		return s;
	}

	/// <summary>
	/// Forwards to dqu, which sets up the part at offset 0 via dst and stores *_This_arg at offset
	/// 4.
	/// </summary>
	internal static mr* dot(mr* s, mj** _This_arg, mn* _Args1_0, mo* _Args1_1, mp* _Args1_2, mq* _Args1_3)
	{
		_Exact_args_t A_ = default(_Exact_args_t);
		dqu(s, A_, _This_arg, _Args1_0, _Args1_1, _Args1_2, _Args1_3);
		return s;
	}

	internal static ix* dou(ix* s, _One_then_variadic_args_t A_0, hv* _Val1)
	{
		*(il**)s = null;
		*(uint*)((nint)s + 4) = 0u;
		return s;
	}

	internal static ix* dov(ix* s, _Zero_then_variadic_args_t A_0)
	{
		*(il**)s = null;
		*(uint*)((nint)s + 4) = 0u;
		return s;
	}

	/// <summary>
	/// Fields are stored in reverse argument order: _Args1 at 0, _Args0 at 4, _This_arg at 8.
	/// </summary>
	internal static nt* dow(nt* s, _Exact_args_t A_0, lw* _This_arg, mk* _Args0, mc* _Args1)
	{
		*(mc**)s = _Args1;
		*(mk**)((nint)s + 4) = _Args0;
		*(lw**)((nint)s + 8) = _This_arg;
		return s;
	}

	internal static nu* dox(nu* s, HttpRequestResult* _Arg)
	{
		*(HttpRequestResult**)s = _Arg;
		return s;
	}

	internal static il* doy(il** _Val, il** _New_val)
	{
		il* result = *_Val;
		*(il**)_Val = *_New_val;
		return result;
	}

	internal static void dpa(il** _Obj)
	{
	}

	internal static fn* dpb(jc* _Val)
	{
		return (fn*)_Val;
	}

	internal static il** dpc(il** _Arg)
	{
		return _Arg;
	}

	internal static bool* dpd(bool* _Arg)
	{
		return _Arg;
	}

	internal static io* dpe(io* s, fn* _This_arg)
	{
		*(fn**)s = _This_arg;
		return s;
	}

	internal static jc* dpf(jc* _Val)
	{
		return _Val;
	}

	internal static piecewise_construct_t* dpg(piecewise_construct_t* _Arg)
	{
		return _Arg;
	}

	internal static io* dph(io* _Arg)
	{
		return _Arg;
	}

	internal static fm* dpi(fm* _Arg)
	{
		return _Arg;
	}

	internal static void dpk(il** _Obj, il** _Val)
	{
		*(il**)_Obj = *_Val;
	}

	internal static il** dpl(il** _Arg)
	{
		return _Arg;
	}

	internal static IGalretiaError** dpm(IGalretiaError** _Arg)
	{
		return _Arg;
	}

	internal static hz* dpn(hz* _Arg)
	{
		return _Arg;
	}

	internal static _One_then_variadic_args_t* dpo(_One_then_variadic_args_t* _Arg)
	{
		return _Arg;
	}

	internal static hv* dpp(hv* _Arg)
	{
		return _Arg;
	}

	internal static hz* dpq(hz* _Arg)
	{
		return _Arg;
	}

	internal static _Zero_then_variadic_args_t* dpr(_Zero_then_variadic_args_t* _Arg)
	{
		return _Arg;
	}

	internal static il* dpt(il** _Val, void** _New_val)
	{
		il* result = *_Val;
		*(void**)_Val = *_New_val;
		return result;
	}

	/// <summary>
	/// Blocks of 4096 bytes or more are released from a different start. The size grows by 35, and
	/// the real start is read from the 4 bytes before _Ptr. That start minus 4 must lie at most 31
	/// bytes before _Ptr, otherwise _invoke_watson is called. For example, _Bytes 4096 becomes
	/// 4131. Smaller blocks are deleted directly.
	/// </summary>
	internal static void dpv(void* _Ptr, uint _Bytes)
	{
		if (4096u <= _Bytes)
		{
			_Bytes += 35u;
			uint num = (uint)(*(int*)((nint)_Ptr - 4));
			if ((nuint)((nint)_Ptr - (int)num - 4) <= 31)
			{
				_Ptr = (void*)num;
			}
			else
			{
				_invoke_watson(null, null, null, 0u, 0u);
			}
		}
		delete(_Ptr, _Bytes);
	}

	internal static ml* dpw(ml* _Val)
	{
		return _Val;
	}

	internal static void dpx(ml* _Obj, HttpRequestResult* _Arg1, lw* _Args0, mk* _Args1, mc* _Args2)
	{
		dgv(_Obj, _Arg1, _Args0, _Args1, _Args2);
	}

	internal static ml* dpy(ml* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Allocates a 64-byte sentinel whose three link fields at offsets 0, 4 and 8 point to itself,
	/// with flag bytes 12 and 13 set to 1. dmo tests byte 13 to skip it. _Al is not used.
	/// </summary>
	internal static il* dqb(hv* _Al)
	{
		nint num = (nint)@new(64u);
		*(nint*)num = num;
		*(nint*)(num + 4) = num;
		*(nint*)(num + 8) = num;
		*(sbyte*)(num + 12) = 1;
		*(sbyte*)(num + 13) = 1;
		return (il*)num;
	}

	internal static void dqc(il** _Left, il** _Right)
	{
		il* @object = *(il**)_Left;
		*(il**)_Left = *(il**)_Right;
		*(il**)_Right = @object;
	}

	internal static void dqd(uint* _Left, uint* _Right)
	{
		uint num = *(uint*)_Left;
		*(uint*)_Left = *(uint*)_Right;
		*(uint*)_Right = num;
	}

	/// <summary>
	/// Deletes the 64-byte node held at offset 4 when one is present. The field itself is left
	/// unchanged.
	/// </summary>
	internal static void dqf(iv* s)
	{
		if (*(il**)((nint)s + 4) != null)
		{
			delete(*(il**)((nint)s + 4), 64u);
		}
	}

	/// <summary>
	/// Frees _Count 64-byte nodes using the same large-block rule as dpv. The count must match the
	/// one given to dro, since it decides both the size and the path. For example, _Count 64 gives
	/// 4096 bytes, so the start stored before _Ptr is used.
	/// </summary>
	internal static void dqj(hv* _Al, il* _Ptr, uint _Count)
	{
		uint num = 64u * _Count;
		void* ptr = _Ptr;
		if (num >= 4096u)
		{
			num += 35u;
			uint num2 = (uint)(*(int*)((nint)_Ptr - 4));
			if ((nuint)((nint)_Ptr - (int)num2 - 4) <= 31)
			{
				ptr = (void*)num2;
			}
			else
			{
				_invoke_watson(null, null, null, 0u, 0u);
			}
		}
		delete(ptr, num);
	}

	internal static hu* krl(gp* s)
	{
		return (hu*)s;
	}

	internal static hz* dqk(gp* s)
	{
		return (hz*)s;
	}

	/// <summary>
	/// Fixed maximum element count. 64 * 67108863 = 4294967232 still fits in a uint, which dsd and
	/// dro rely on when they check before multiplying.
	/// </summary>
	internal static uint dql(gp* s)
	{
		return 67108863u;
	}

	internal static nv* dqm(no* s)
	{
		return (nv*)s;
	}

	internal static nw* dqn(no* s)
	{
		return (nw*)s;
	}

	/// <summary>
	/// Strict less-than built on dsf: true only when dsf returns a negative value.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool dqo(hz* s, fn* _Left, fn* _Right)
	{
		return dsf(_Left, _Right) < 0;
	}

	internal static sbyte* dqp(sbyte* _First1, sbyte* _First2, uint _Count)
	{
		memmove(_First1, _First2, _Count);
		return _First1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool dqs(fn* _Left, fn* _Right)
	{
		return dsf(_Left, _Right) < 0;
	}

	internal static nf* dqt(nf* s, _One_then_variadic_args_t A_0, mh* _Val1, IGalretiaError** t)
	{
		*(IGalretiaError**)s = *t;
		return s;
	}

	/// <summary>
	/// The part at offset 0 is set up via dst with _Args1_3. Only *_This_arg is stored, at offset
	/// 4; the other arguments are not read.
	/// </summary>
	internal static mr* dqu(mr* s, _Exact_args_t A_0, mj** _This_arg, mn* _Args1_0, mo* _Args1_1, mp* _Args1_2, mq* _Args1_3)
	{
		_Exact_args_t A_2 = default(_Exact_args_t);
		dst((ns*)s, A_2, _Args1_3);
		*(mj**)((nint)s + 4) = *_This_arg;
		return s;
	}

	internal static nx* dqv(nx* s, _Exact_args_t A_0, mk* _This_arg, mc* _Args0)
	{
		*(mc**)s = _Args0;
		*(mk**)((nint)s + 4) = _This_arg;
		return s;
	}

	internal static ny* dqw(ny* s, lw* _Arg)
	{
		*(lw**)s = _Arg;
		return s;
	}

	internal static io* dqx(io* s, _Exact_args_t A_0, fn* _This_arg)
	{
		*(fn**)s = _This_arg;
		return s;
	}

	internal static il** dqz(il** _Val)
	{
		return _Val;
	}

	internal static il** dra(il** _Arg)
	{
		return _Arg;
	}

	internal static ml* drb(ml* _Arg)
	{
		return _Arg;
	}

	internal static void drc(il** _Obj, il** _Val)
	{
		*(il**)_Obj = *_Val;
	}

	internal static il** drd(il** _Arg)
	{
		return _Arg;
	}

	internal static uint* dre(uint* _Arg)
	{
		return _Arg;
	}

	internal static void drg(nw* _Al, nz* _Ptr)
	{
		delete(_Ptr, 52u);
	}

	internal static hu* drh(hu* _Val)
	{
		return _Val;
	}

	internal static nv* dri(nv* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Clears the field first, then stores a new 64-byte block, which is not initialized here.
	/// </summary>
	internal static void drj(iv* s)
	{
		*(il**)((nint)s + 4) = null;
		void* num = @new(64u);
		*(void**)((nint)s + 4) = num;
	}

	/// <summary>
	/// Stores the allocator pointer at offset 0 and starts with no owned node. dnk later hands that
	/// node off, or dqf deletes it.
	/// </summary>
	internal static iv* drk(iv* s, hv* _Al_)
	{
		*(hv**)s = _Al_;
		*(il**)((nint)s + 4) = null;
		return s;
	}

	internal static hz* drl(iu* s)
	{
		return (hz*)s;
	}

	internal static hu* drm(hu* s)
	{
		*(il**)s = null;
		*(uint*)((nint)s + 4) = 0u;
		return s;
	}

	internal static uint drn(hv* _Unused1)
	{
		return 67108863u;
	}

	/// <summary>
	/// A count above 67108863 calls dcf before any multiplication. Zero bytes yields null, 4096
	/// bytes or more go through dfs, and smaller sizes go through new. For example, _Count 1 gives
	/// 64 bytes via new, and _Count 64 gives 4096 bytes via dfs.
	/// </summary>
	internal static il* dro(hv* s, uint _Count)
	{
		if (_Count > 67108863u)
		{
			dcf();
		}
		uint num = 64u * _Count;
		void* result = null;
		if (num != 0)
		{
			if (num >= 4096u)
			{
				result = dfs(num);
			}
			else
			{
				result = @new(num);
			}
		}
		return (il*)result;
	}

	/// <summary>
	/// Counterpart of dro. The same count must be passed so that the large-block branch matches how
	/// the block was obtained.
	/// </summary>
	internal static void drp(hv* s, il* _Ptr, uint _Count)
	{
		uint num = 64u * _Count;
		void* ptr = _Ptr;
		if (num >= 4096u)
		{
			num += 35u;
			uint num2 = (uint)(*(int*)((nint)_Ptr - 4));
			if ((nuint)((nint)_Ptr - (int)num2 - 4) <= 31)
			{
				ptr = (void*)num2;
			}
			else
			{
				_invoke_watson(null, null, null, 0u, 0u);
			}
		}
		delete(ptr, num);
	}

	internal static hv* dfm(hv* s)
	{
		return s;
	}

	internal static hv* krm(gp* s)
	{
		return (hv*)s;
	}

	internal static nw* drq(oa* s)
	{
		return (nw*)s;
	}

	internal static IGalretiaError** drr(IGalretiaError** _Arg)
	{
		return _Arg;
	}

	internal static np* drs(np* s, _Exact_args_t A_0, mn* _This_arg, mo* _Args0, mp* _Args1, mq* _Args2)
	{
		return s;
	}

	internal static ob* drt(ob* s, mj** _Arg)
	{
		*(mj**)s = *_Arg;
		return s;
	}

	internal static oc* dru(oc* s, _Exact_args_t A_0, mc* _This_arg)
	{
		*(mc**)s = _This_arg;
		return s;
	}

	internal static od* drv(od* s, mk* _Arg)
	{
		*(mk**)s = _Arg;
		return s;
	}

	internal static fm* drw(fm* s, _Exact_args_t A_0)
	{
		return s;
	}

	internal static ji* drx(ji* s, fn* _Arg)
	{
		*(fn**)s = _Arg;
		return s;
	}

	internal static fn* drz(io* _Tuple)
	{
		return *(fn**)_Tuple;
	}

	internal static nz* dsa(nz** _Val, nz** _New_val)
	{
		nz* result = *_Val;
		*(nz**)_Val = *_New_val;
		return result;
	}

	internal static void dsc(nz** _Obj)
	{
	}

	/// <summary>
	/// Checks the count against the same ceiling as dro, calling dcf when it is exceeded, and
	/// returns the byte size for 64-byte elements.
	/// </summary>
	internal static uint dsd(uint _Count)
	{
		if (_Count > 67108863u)
		{
			dcf();
		}
		return 64u * _Count;
	}

	internal static hv* krn(ix* s)
	{
		return (hv*)s;
	}

	/// <summary>
	/// Same release rule as drp, but for 52-byte elements. _Count 79 gives 4108 bytes and takes the
	/// large-block path, while 78 gives 4056 and does not.
	/// </summary>
	internal static void dse(nw* _Al, nz* _Ptr, uint _Count)
	{
		uint num = 52u * _Count;
		void* ptr = _Ptr;
		if (num >= 4096u)
		{
			num += 35u;
			uint num2 = (uint)(*(int*)((nint)_Ptr - 4));
			if ((nuint)((nint)_Ptr - (int)num2 - 4) <= 31)
			{
				ptr = (void*)num2;
			}
			else
			{
				_invoke_watson(null, null, null, 0u, 0u);
			}
		}
		delete(ptr, num);
	}

	internal static nq* dsg(nq* s, _Exact_args_t A_0, mo* _This_arg, mp* _Args0, mq* _Args1)
	{
		return s;
	}

	internal static of* dsh(of* s, mn* _Arg)
	{
		return s;
	}

	internal static og* dsi(og* s, mc* _Arg)
	{
		*(mc**)s = _Arg;
		return s;
	}

	internal static io* dsj(io* _Arg)
	{
		return _Arg;
	}

	internal static oh* dsk(oh* _Val)
	{
		return _Val;
	}

	internal static nr* dsp(nr* s, _Exact_args_t A_0, mp* _This_arg, mq* _Args0)
	{
		return s;
	}

	internal static oi* dsq(oi* s, mo* _Arg)
	{
		return s;
	}

	internal static void dsr(oj* s)
	{
		dsv(s);
	}

	/// <summary>
	/// Compares _Count bytes as unsigned values and returns -1 or 1 at the first difference, or 0
	/// if there is none. For example, "ab" against "ac" with count 2 matches the first byte and
	/// returns -1 on the second. A zero count returns 0 without reading memory.
	/// </summary>
	internal static int dss(sbyte* _First1, sbyte* _First2, uint _Count)
	{
		sbyte* ptr = _First1;
		sbyte* ptr2 = _First2;
		int result = 0;
		if (_Count != 0)
		{
			byte b = *(byte*)ptr;
			byte b2 = *(byte*)ptr2;
			while (true)
			{
				if (b < b2)
				{
					result = -1;
					break;
				}
				if (b > b2)
				{
					result = 1;
					break;
				}
				// Stops after the last byte is compared, so no byte past _Count is read.
				if (_Count == 1)
				{
					break;
				}
				_Count--;
				ptr++;
				ptr2++;
				b = *(byte*)ptr;
				b2 = *(byte*)ptr2;
			}
		}
		return result;
	}

	internal static ns* dst(ns* s, _Exact_args_t A_0, mq* _This_arg)
	{
		return s;
	}

	internal static ok* dsu(ok* s, mp* _Arg)
	{
		return s;
	}

	internal static ol* dsw(ol* s, mq* _Arg)
	{
		return s;
	}

	internal static om* dsy(oj* s)
	{
		return (om*)s;
	}

	/// <summary>
	/// Release for 24-byte elements. _Count 171 gives 4104 bytes and uses the start stored before
	/// _Ptr; 170 gives 4080 and is deleted directly.
	/// </summary>
	internal static void dsz(om* s, fn* _Ptr, uint _Count)
	{
		uint num = 24u * _Count;
		void* ptr = _Ptr;
		if (num >= 4096u)
		{
			num += 35u;
			uint num2 = (uint)(*(int*)((nint)_Ptr - 4));
			if ((nuint)((nint)_Ptr - (int)num2 - 4) <= 31)
			{
				ptr = (void*)num2;
			}
			else
			{
				_invoke_watson(null, null, null, 0u, 0u);
			}
		}
		delete(ptr, num);
	}

	internal static fn* dta(fn* _Ptr)
	{
		return _Ptr;
	}

	internal static om* dtc(op* s)
	{
		return (om*)s;
	}

	/// <summary>
	/// Placement form: returns _Where unchanged and allocates nothing.
	/// </summary>
	internal static void* @new(uint _0, void* _Where, ay.__clr_placement_new_t _2)
	{
		return _Where;
	}

	/// <summary>
	/// Runs dld on the object, then frees its 8 bytes only when bit 0 of _Flags is set. The address
	/// is returned either way.
	/// </summary>
	internal static void* dte(mc* s, uint _Flags)
	{
		dld((my*)s);
		if ((_Flags & 1u) != 0)
		{
			delete(s, 8u);
		}
		return s;
	}

	internal static IGalretiaAsynchronousTransaction* dtf(mc* s)
	{
		return *(IGalretiaAsynchronousTransaction**)s;
	}

	internal static void* @new(uint _0, void* _Where, x.__clr_placement_new_t _2)
	{
		return _Where;
	}

	internal static void dtg(_Iterator_base0* s, void* _0)
	{
	}

	/// <summary>
	/// True when __std_type_info_compare returns nonzero for the data at offset 4 of each
	/// type_info.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool dth(type_info* s, type_info* _Other)
	{
		return __std_type_info_compare((__std_type_info_data*)((nint)s + 4), (__std_type_info_data*)((nint)_Other + 4)) != 0;
	}

	internal static void dtk(any* s)
	{
		dtl(s);
	}

	/// <summary>
	/// The word at offset 36 has its two low bits cleared before it is used as a type_info pointer,
	/// so those bits are not part of the address.
	/// </summary>
	internal static type_info* dtn(any* s)
	{
		return (type_info*)(*(nint*)((nint)s + 36) & -4);
	}

	/// <summary>
	/// dtl runs on s before dto is applied with _That.
	/// </summary>
	internal static void dtp(any* s, any* _That)
	{
		dtl(s);
		dto(s, _That);
	}

	internal static void* dtq(_Ref_count_base* s, type_info* _0)
	{
		return null;
	}

	/// <summary>
	/// Same pattern as dte, with dkw as the cleanup step.
	/// </summary>
	internal static void* dts(lx* s, uint _Flags)
	{
		dkw((mx*)s);
		if ((_Flags & 1u) != 0)
		{
			delete(s, 8u);
		}
		return s;
	}

	internal static IGalretiaError* dtx(lx* s)
	{
		return *(IGalretiaError**)s;
	}

	internal static void duf(pm* s)
	{
		dvp((pq*)s);
	}

	internal static po* dui(pn* s)
	{
		return (po*)(*(nint*)s + 16);
	}

	internal static uint duj(pp* s)
	{
		return *(uint*)((nint)s + 4);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool dun(lx* s)
	{
		return *(IGalretiaError**)s != null;
	}

	/// <summary>
	/// Empty state: both the GalretiaError pointer and the _Ref_count_base pointer are null.
	/// </summary>
	internal static pm* duq(pm* s)
	{
		*(GalretiaError**)s = null;
		*(_Ref_count_base**)((nint)s + 4) = null;
		return s;
	}

	internal static pq* dur(pq* s)
	{
		*(GalretiaError**)s = null;
		*(_Ref_count_base**)((nint)s + 4) = null;
		return s;
	}

	internal static fn* dut(fn* _Arg)
	{
		return _Arg;
	}

	internal static int* duu(int* _Arg)
	{
		return _Arg;
	}

	internal static GalretiaError* duw(GalretiaError* _Val)
	{
		return _Val;
	}

	internal static void dux(pm* s, GalretiaError* _Rhs, _Ref_count_base* _1)
	{
		*(GalretiaError**)s = _Rhs;
		*(_Ref_count_base**)((nint)s + 4) = _1;
	}

	internal static fn* duz(fn* _Arg)
	{
		return _Arg;
	}

	internal static pk* dva(pk* _Arg)
	{
		return _Arg;
	}

	internal static fn* dvc(fn* _Arg)
	{
		return _Arg;
	}

	internal static py* dvk(py* s, IGalretiaError* _Ptr_)
	{
		*(IGalretiaError**)s = _Ptr_;
		return s;
	}

	internal static IGalretiaError* dvo(mx* s)
	{
		return *(IGalretiaError**)s;
	}

	/// <summary>
	/// Move construction: takes both pointers from _Right and nulls them there, so afterwards only
	/// s holds them.
	/// </summary>
	internal static pm* duq(pm* s, pm* _Right)
	{
		*(_Ref_count_base**)((nint)s + 4) = null;
		*(IGalretiaError**)s = *(IGalretiaError**)_Right;
		*(_Ref_count_base**)((nint)s + 4) = *(_Ref_count_base**)((nint)_Right + 4);
		*(IGalretiaError**)_Right = null;
		*(_Ref_count_base**)((nint)_Right + 4) = null;
		return s;
	}

	/// <summary>
	/// Only the node pointer is stored; _Plist is not kept.
	/// </summary>
	internal static pn* dvq(pn* s, qa* _Pnode, pu* _Plist)
	{
		*(qa**)s = _Pnode;
		return s;
	}

	internal static pu* dvs(pp* s)
	{
		return (pu*)s;
	}

	internal static pu* ksh(pp* s)
	{
		return (pu*)s;
	}

	internal static pv* dvt(pp* s)
	{
		return (pv*)s;
	}

	/// <summary>
	/// Starts empty, then installs a head node from dxx at offset 0. The count at offset 4 stays
	/// zero.
	/// </summary>
	internal static pp* dvu(pp* s, hz* _Parg)
	{
		_Zero_then_variadic_args_t a = default(_Zero_then_variadic_args_t);
		_Zero_then_variadic_args_t _Zero_then_variadic_args_t = a;
		*(qa**)s = null;
		*(uint*)((nint)s + 4) = 0u;
		*(qa**)s = dxx((pv*)s);
		return s;
	}

	internal static void dvx(px* s)
	{
	}

	/// <summary>
	/// Passes the int to kgr by value. dwa does the same with an extra pk argument.
	/// </summary>
	internal static void dvz(GalretiaError* _Obj, fn* _1, int* _2)
	{
		kgr(_Obj, _1, *_2);
	}

	internal static void dwa(GalretiaError* _Obj, fn* _1, int* _2, pk* _3)
	{
		kgr(_Obj, _1, *_2, _3);
	}

	internal static void dwi(pv* _Al, qa* _Ptr)
	{
		delete(_Ptr, 80u);
	}

	/// <summary>
	/// Same test as dmo, for qa nodes. It skips any node whose byte at offset 13 is set, then
	/// requires the key at offset 16 not to order before _Keyval.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool dwk(pp* s, qa* _Bound, fn* _Keyval)
	{
		return *(sbyte*)((nint)_Bound + 13) == 0 && dsf(_Keyval, (fn*)((nint)_Bound + 16)) >= 0;
	}

	internal static pw* dwl(pw* s, qa** _Val1, bool* _Val2)
	{
		*(qa**)s = *_Val1;
		*(bool*)((nint)s + 4) = *_Val2;
		return s;
	}

	internal static qc* dwm(qc* s, fn* t)
	{
		*(fn**)s = t;
		return s;
	}

	internal static pw* dwo(pw* s, qa** _Val1, bool* _Val2)
	{
		*(qa**)s = *_Val1;
		*(bool*)((nint)s + 4) = *_Val2;
		return s;
	}

	internal static pm* dwq(pm* _Arg)
	{
		return _Arg;
	}

	internal static void dwr(pq* s, pq* _Right)
	{
		*(GalretiaError**)s = *(GalretiaError**)_Right;
		*(_Ref_count_base**)((nint)s + 4) = *(_Ref_count_base**)((nint)_Right + 4);
		*(GalretiaError**)_Right = null;
		*(_Ref_count_base**)((nint)_Right + 4) = null;
	}

	internal static pu* dws(pu* _Val)
	{
		return _Val;
	}

	internal static pu* dwt(pu* _Val)
	{
		return _Val;
	}

	internal static qe* dwu(qe* s, _One_then_variadic_args_t A_0, hz* _Val1, _Zero_then_variadic_args_t* t)
	{
		_Zero_then_variadic_args_t a = *t;
		*(IGalretiaError**)s = null;
		*(uint*)((nint)s + 4) = 0u;
		return s;
	}

	/// <summary>
	/// Hands over the node at offset 4 and clears the field, like dnk.
	/// </summary>
	internal static qa* dwv(qf* s)
	{
		qa* result = *(qa**)((nint)s + 4);
		*(qa**)((nint)s + 4) = null;
		return result;
	}

	internal static pv* dwz(qg* s)
	{
		return (pv*)s;
	}

	internal static void dxb(pp* s)
	{
		*(qa**)s = dxx((pv*)s);
	}

	/// <summary>
	/// Calls dfz when the count at offset 4 equals 53687091.
	/// </summary>
	internal static void dxc(pp* s)
	{
		if (53687091 == *(uint*)((nint)s + 4))
		{
			dfz();
		}
	}

	internal static void dxd(qh* s)
	{
		dxz((qf*)s);
	}

	internal static qg* dxe(qg* s, _Zero_then_variadic_args_t A_0)
	{
		*(qa**)s = null;
		*(uint*)((nint)s + 4) = 0u;
		return s;
	}

	internal static void dxf(fn* _Obj, fn* _Val)
	{
		kqy(_Obj, _Val);
	}

	/// <summary>
	/// Untyped forms: dxh forwards to ddv and dxi to kqy, with both pointers reinterpreted as fn*.
	/// </summary>
	internal static void dxh(void* _Target, void* _Source)
	{
		ddv((fn*)_Target, (fn*)_Source);
	}

	internal static void dxi(void* _Target, void* _Source)
	{
		kqy((fn*)_Target, (fn*)_Source);
	}

	/// <summary>
	/// Exchange for qa pointers: the old value is returned and the new value stored.
	/// </summary>
	internal static qa* dxj(qa** _Val, qa** _New_val)
	{
		qa* result = *_Val;
		*(qa**)_Val = *_New_val;
		return result;
	}
}
