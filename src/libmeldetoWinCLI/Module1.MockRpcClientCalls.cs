/*
 * Manages raw memory for native containers used by a mock RPC client. It covers growable arrays of
 * 60-byte public-document and 36-byte discovery-document call records, self-linked nodes whose
 * value lives at offset 16, arrays of 48-byte delayed callbacks, and pairs of object and
 * reference-count pointers. Requests of 4096 bytes or more go through dfs and smaller ones through
 * @new. The count-taking release helpers recompute the same byte size, so they can find the real
 * start of a large block from the word stored just below it. Guards record begin and current
 * pointers so a partly built range can be destroyed, and every pointer is read and written as a
 * 32-bit int word.
 */
using MeldeTo;

internal unsafe partial class Module1
{
	/// <summary>
	/// Multiplies the 64-bit count in _Dur by 1,000,000, stores it in s and returns s; for example,
	/// a count of 5 becomes 5,000,000.
	/// </summary>
	internal static std.chrono.ve* jnu(std.chrono.ve* s, std.chrono.vm* _Dur)
	{
		*(long*)s = *(long*)_Dur * 1000000L;
		return s;
	}

	/// <summary>
	/// Stores the 32-bit word from _New_val into _Val and returns the word that was there before,
	/// so a caller can take the old pointer while installing the new one. jor, joz, jph, jpp, jqc,
	/// jqe, jqg and jqi have the same shape for their slot types.
	/// </summary>
	internal static void* jnw(void** _Val, void** _New_val)
	{
		int _Ret_val = *(int*)_Val;
		*(int*)_Val = *(int*)_New_val;
		return (void*)_Ret_val;
	}

	internal static std._Container_proxy* joc(std._Container_proxy* _Val)
	{
		return _Val;
	}

	internal static std._Container_base12** jod(std._Container_base12** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Forwards to irk to build the record at _Ptr from s; the allocator argument is not used.
	/// </summary>
	internal static void joe(std.bpk* __unnamed000, MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall* _Ptr, MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall* s)
	{
		irk(_Ptr, s);
	}

	internal static MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall* jof(std.bpk* _Al, uint* _Count)
	{
		uint count = (uint)(*(int*)_Count);
		if (count > 71582788u)
		{
			dcf();
		}

		uint num = count * 60u;
		void* result;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = dfs(num);
		}
		else
		{
			result = @new(num);
		}

		return (MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall*)result;
	}

	/// <summary>
	/// Treats the 32-bit word at _It as a record pointer and returns it.
	/// </summary>
	internal static MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall* joh(MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall** _It)
	{
		return (MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall*)(*(int*)_It);
	}

	internal static MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall** joi(MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Builds one record from t at the guard's current position (offset 4), then moves that
	/// position 60 bytes forward. The position only advances after irk returns, so it always marks
	/// the end of the fully built records that jsc would destroy.
	/// </summary>
	internal static void joj(std.bsm* s, MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall* t)
	{
		irk((MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall*)(*(int*)((nint)s + 4)), t);
		*(int*)((nint)s + 4) = *(int*)((nint)s + 4) + 60;
	}

	internal static MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall* jol(std.bpm* _Al, uint* _Count)
	{
		uint count = (uint)(*(int*)_Count);
		if (count > 119304647u)
		{
			dcf();
		}

		uint num = count * 36u;
		void* result;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = dfs(num);
		}
		else
		{
			result = @new(num);
		}

		return (MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall*)result;
	}

	internal static MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall* jon(MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall** _It)
	{
		return (MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall*)(*(int*)_It);
	}

	internal static MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall** joo(MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall** _Arg)
	{
		return _Arg;
	}

	internal static std.fn* joq(std.bof* _Val)
	{
		return (std.fn*)_Val;
	}

	internal static std.boz* jor(std.boz** _Val, std.boz** _New_val)
	{
		int _Ret_val = *(int*)_Val;
		*(int*)_Val = *(int*)_New_val;
		return (std.boz*)_Ret_val;
	}

	/// <summary>
	/// Destroys the value at offset 16 of node _Ptr with jup before returning the node memory
	/// through jgj; the value must be torn down while the node is still allocated. jpa, jpi and jpq
	/// repeat this with juo, jun and jum.
	/// </summary>
	internal static void jos(std.bpo* _Al, std.boz* _Ptr)
	{
		jup((std.bof*)((nint)_Ptr + 16));
		jgj(_Al, _Ptr);
	}

	/// <summary>
	/// Does nothing; a raw pointer slot needs no destruction.
	/// </summary>
	internal static void jot(std.boz** _Obj)
	{
	}

	internal static std.boz** jou(std.boz** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies only the pointer word from s into _Obj; the node it points to is not touched.
	/// </summary>
	internal static void jow(std.boz** _Obj, std.boz** s)
	{
		*(int*)_Obj = *(int*)s;
	}

	internal static std.boz** jox(std.boz** _Arg)
	{
		return _Arg;
	}

	internal static std.fn* joy(std.bon* _Val)
	{
		return (std.fn*)_Val;
	}

	internal static std.bpb* joz(std.bpb** _Val, std.bpb** _New_val)
	{
		int _Ret_val = *(int*)_Val;
		*(int*)_Val = *(int*)_New_val;
		return (std.bpb*)_Ret_val;
	}

	internal static void jpa(std.bpq* _Al, std.bpb* _Ptr)
	{
		juo((std.bon*)((nint)_Ptr + 16));
		jgq(_Al, _Ptr);
	}

	internal static void jpb(std.bpb** _Obj)
	{
	}

	internal static std.bpb** jpc(std.bpb** _Arg)
	{
		return _Arg;
	}

	internal static void jpe(std.bpb** _Obj, std.bpb** s)
	{
		*(int*)_Obj = *(int*)s;
	}

	internal static std.bpb** jpf(std.bpb** _Arg)
	{
		return _Arg;
	}

	internal static std.fn* jpg(std.bor* _Val)
	{
		return (std.fn*)_Val;
	}

	internal static std.bpd* jph(std.bpd** _Val, std.bpd** _New_val)
	{
		int _Ret_val = *(int*)_Val;
		*(int*)_Val = *(int*)_New_val;
		return (std.bpd*)_Ret_val;
	}

	internal static void jpi(std.bps* _Al, std.bpd* _Ptr)
	{
		jun((std.bor*)((nint)_Ptr + 16));
		jgx(_Al, _Ptr);
	}

	internal static void jpj(std.bpd** _Obj)
	{
	}

	internal static std.bpd** jpk(std.bpd** _Arg)
	{
		return _Arg;
	}

	internal static void jpm(std.bpd** _Obj, std.bpd** s)
	{
		*(int*)_Obj = *(int*)s;
	}

	internal static std.bpd** jpn(std.bpd** _Arg)
	{
		return _Arg;
	}

	internal static std.fn* jpo(std.bov* _Val)
	{
		return (std.fn*)_Val;
	}

	internal static std.bpf* jpp(std.bpf** _Val, std.bpf** _New_val)
	{
		int _Ret_val = *(int*)_Val;
		*(int*)_Val = *(int*)_New_val;
		return (std.bpf*)_Ret_val;
	}

	internal static void jpq(std.bpu* _Al, std.bpf* _Ptr)
	{
		jum((std.bov*)((nint)_Ptr + 16));
		jhe(_Al, _Ptr);
	}

	internal static void jpr(std.bpf** _Obj)
	{
	}

	internal static std.bpf** jps(std.bpf** _Arg)
	{
		return _Arg;
	}

	internal static void jpu(std.bpf** _Obj, std.bpf** s)
	{
		*(int*)_Obj = *(int*)s;
	}

	internal static std.bpf** jpv(std.bpf** _Arg)
	{
		return _Arg;
	}

	internal static MockNativeGacsRpcClient.DelayedCallback* jpw(MockNativeGacsRpcClient.DelayedCallback* _Arg)
	{
		return _Arg;
	}

	internal static std.bpf* jqc(std.bpf** _Val, void** _New_val)
	{
		int _Ret_val = *(int*)_Val;
		*(int*)_Val = *(int*)_New_val;
		return (std.bpf*)_Ret_val;
	}

	/// <summary>
	/// Destroys the value through jum without freeing any memory; the allocator argument is not
	/// used.
	/// </summary>
	internal static void jqd(std.bpu* __unnamed000, std.bov* _Ptr)
	{
		jum(_Ptr);
	}

	internal static std.bpd* jqe(std.bpd** _Val, void** _New_val)
	{
		int _Ret_val = *(int*)_Val;
		*(int*)_Val = *(int*)_New_val;
		return (std.bpd*)_Ret_val;
	}

	internal static void jqf(std.bps* __unnamed000, std.bor* _Ptr)
	{
		jun(_Ptr);
	}

	internal static std.bpb* jqg(std.bpb** _Val, void** _New_val)
	{
		int _Ret_val = *(int*)_Val;
		*(int*)_Val = *(int*)_New_val;
		return (std.bpb*)_Ret_val;
	}

	internal static void jqh(std.bpq* __unnamed000, std.bon* _Ptr)
	{
		juo(_Ptr);
	}

	internal static std.boz* jqi(std.boz** _Val, void** _New_val)
	{
		int _Ret_val = *(int*)_Val;
		*(int*)_Val = *(int*)_New_val;
		return (std.boz*)_Ret_val;
	}

	internal static void jqj(std.bpo* __unnamed000, std.bof* _Ptr)
	{
		jup(_Ptr);
	}

	internal static MeldeTo.cb.__l10.bnz* jqk(MeldeTo.cb.__l10.bnz* _Val)
	{
		return _Val;
	}

	internal static void jql(MeldeTo.cb.__l10.bnz* _Obj)
	{
		iri(_Obj);
	}

	/// <summary>
	/// Frees a single 56-byte block whose address is the first word of s, and does nothing when
	/// that word is zero. jqr, jqv, jqz and jrh behave the same, and jrd uses 64 bytes.
	/// </summary>
	internal static void jqn(std.bsw* s)
	{
		if (*(int*)s != 0)
		{
			delete((void*)(*(int*)s), 56u);
		}
	}

	internal static MeldeTo.cb.__l8.bny* jqo(MeldeTo.cb.__l8.bny* _Val)
	{
		return _Val;
	}

	internal static void jqr(std.bsx* s)
	{
		if (*(int*)s != 0)
		{
			delete((void*)(*(int*)s), 56u);
		}
	}

	internal static MeldeTo.cb.__l5.bnw* jqs(MeldeTo.cb.__l5.bnw* _Val)
	{
		return _Val;
	}

	internal static void jqt(MeldeTo.cb.__l5.bnw* _Obj)
	{
		ire(_Obj);
	}

	internal static void jqv(std.bsy* s)
	{
		if (*(int*)s != 0)
		{
			delete((void*)(*(int*)s), 56u);
		}
	}

	internal static MeldeTo.ca.__l10.bnv* jqw(MeldeTo.ca.__l10.bnv* _Val)
	{
		return _Val;
	}

	internal static void jqx(MeldeTo.ca.__l10.bnv* _Obj)
	{
		iqv(_Obj);
	}

	internal static void jqz(std.bsz* s)
	{
		if (*(int*)s != 0)
		{
			delete((void*)(*(int*)s), 56u);
		}
	}

	internal static MeldeTo.ca.__l8.bnu* jra(MeldeTo.ca.__l8.bnu* _Val)
	{
		return _Val;
	}

	internal static void jrb(MeldeTo.ca.__l8.bnu* _Obj)
	{
		iqt(_Obj);
	}

	internal static void jrd(std.bta* s)
	{
		if (*(int*)s != 0)
		{
			delete((void*)(*(int*)s), 64u);
		}
	}

	internal static MeldeTo.ca.__l5.bns* jre(MeldeTo.ca.__l5.bns* _Val)
	{
		return _Val;
	}

	internal static void jrf(MeldeTo.ca.__l5.bns* _Obj)
	{
		iqr(_Obj);
	}

	internal static void jrh(std.btb* s)
	{
		if (*(int*)s != 0)
		{
			delete((void*)(*(int*)s), 56u);
		}
	}

	internal static MockNativeGacsRpcClient.DelayedCallback* jri(MockNativeGacsRpcClient.DelayedCallback* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Returns the byte size of _Count 8-byte entries, for example 10 becomes 80. 536870911 is the
	/// largest count whose product with 8 fits in 32 unsigned bits, so larger counts reach dcf
	/// before the multiply.
	/// </summary>
	internal static uint jrj(uint _Count)
	{
		if (_Count > 536870911u)
		{
			dcf();
		}

		return _Count * 8;
	}

	internal static void jrk(MockNativeGacsRpcClient.DelayedCallback** _Obj)
	{
	}

	internal static std.btc* jrl(std.btc* s, std.bpi* A_0)
	{
		return s;
	}

	internal static std.bpa* jrm(std.bpa* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Allocates a 76-byte node and makes it self-linked. The words at offsets 0, 4 and 8 all hold
	/// the node's own address, and the bytes at 12 and 13 are set to 1. The value area from offset
	/// 16 is left unconstructed. jrr and jru build the same shape in 52 bytes, and jrx in 60.
	/// </summary>
	internal static std.boz* jro(std.bpo* _Al)
	{
		void* ptr = @new(76u);
		*(int*)ptr = (int)ptr;
		*(int*)((nint)ptr + 4) = (int)ptr;
		*(int*)((nint)ptr + 8) = (int)ptr;
		*(sbyte*)((nint)ptr + 12) = 1;
		*(sbyte*)((nint)ptr + 13) = 1;
		return (std.boz*)ptr;
	}

	internal static std.bpc* jrp(std.bpc* _Val)
	{
		return _Val;
	}

	internal static std.bpb* jrr(std.bpq* _Al)
	{
		void* ptr = @new(52u);
		*(int*)ptr = (int)ptr;
		*(int*)((nint)ptr + 4) = (int)ptr;
		*(int*)((nint)ptr + 8) = (int)ptr;
		*(sbyte*)((nint)ptr + 12) = 1;
		*(sbyte*)((nint)ptr + 13) = 1;
		return (std.bpb*)ptr;
	}

	internal static std.bpe* jrs(std.bpe* _Val)
	{
		return _Val;
	}

	internal static std.bpd* jru(std.bps* _Al)
	{
		void* ptr = @new(52u);
		*(int*)ptr = (int)ptr;
		*(int*)((nint)ptr + 4) = (int)ptr;
		*(int*)((nint)ptr + 8) = (int)ptr;
		*(sbyte*)((nint)ptr + 12) = 1;
		*(sbyte*)((nint)ptr + 13) = 1;
		return (std.bpd*)ptr;
	}

	internal static std.bpg* jrv(std.bpg* _Val)
	{
		return _Val;
	}

	internal static std.bpf* jrx(std.bpu* _Al)
	{
		void* ptr = @new(60u);
		*(int*)ptr = (int)ptr;
		*(int*)((nint)ptr + 4) = (int)ptr;
		*(int*)((nint)ptr + 8) = (int)ptr;
		*(sbyte*)((nint)ptr + 12) = 1;
		*(sbyte*)((nint)ptr + 13) = 1;
		return (std.bpf*)ptr;
	}

	/// <summary>
	/// Commits the construction guard by copying current (offset 4) into start (offset 0). A later
	/// jrz then sees an empty range and destroys nothing. Returns the end of the built range.
	/// </summary>
	internal static MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall* jry(std.bsn* s)
	{
		*(int*)s = *(int*)((nint)s + 4);
		return (MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall*)(*(int*)((nint)s + 4));
	}

	/// <summary>
	/// Destroys each 36-byte record with iqy, from start (offset 0) up to current (offset 4). Only
	/// fully built records are destroyed, and equal pointers mean none were built.
	/// </summary>
	internal static void jrz(std.bsn* s)
	{
		MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall* ptr = (MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall*)(*(int*)((nint)s + 4));
		MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall* ptr2 = (MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall*)(*(int*)s);
		if ((nint)ptr2 != (nint)ptr)
		{
			do
			{
				iqy(ptr2);
				ptr2 = (MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall*)((nint)ptr2 + 36);
			}
			while ((nint)ptr2 != (nint)ptr);
		}
	}

	/// <summary>
	/// Sets up a guard whose start and current both point at _Dest and which keeps the allocator at
	/// offset 8. Records are then built while current advances; jry commits the range, and jrz
	/// destroys what an abandoned build left.
	/// </summary>
	internal static std.bsn* jsa(std.bsn* s, MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall* _Dest, std.bpm* _Al_)
	{
		*(int*)s = (int)_Dest;
		*(int*)((nint)s + 4) = (int)_Dest;
		*(int*)((nint)s + 8) = (int)_Al_;
		return s;
	}

	/// <summary>
	/// 60-byte counterpart of jry.
	/// </summary>
	internal static MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall* jsb(std.bsm* s)
	{
		*(int*)s = *(int*)((nint)s + 4);
		return (MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall*)(*(int*)((nint)s + 4));
	}

	/// <summary>
	/// 60-byte counterpart of jrz, destroying with irl.
	/// </summary>
	internal static void jsc(std.bsm* s)
	{
		MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall* ptr = (MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall*)(*(int*)((nint)s + 4));
		MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall* ptr2 = (MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall*)(*(int*)s);
		if ((nint)ptr2 != (nint)ptr)
		{
			do
			{
				irl(ptr2);
				ptr2 = (MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall*)((nint)ptr2 + 60);
			}
			while ((nint)ptr2 != (nint)ptr);
		}
	}

	internal static std.bsm* jsd(std.bsm* s, MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall* _Dest, std.bpk* _Al_)
	{
		*(int*)s = (int)_Dest;
		*(int*)((nint)s + 4) = (int)_Dest;
		*(int*)((nint)s + 8) = (int)_Al_;
		return s;
	}

	/// <summary>
	/// Frees _Count 8-byte entries. At 4096 bytes or more, the size grows by 35 and the word just
	/// below _Ptr is taken as the real block start. If that start lies more than 35 bytes below
	/// _Ptr (4 for the stored word plus up to 31 of padding), _invoke_watson is called. For
	/// example, 600 entries make 4800 bytes, so 4835 bytes are passed to delete along with the
	/// stored start.
	/// </summary>
	internal static void jse(std.bph* _Al, std._Container_proxy* _Ptr, uint _Count)
	{
		uint num = _Count << 3;
		void* ptr = _Ptr;
		if (num >= 4096)
		{
			num = num + 35u;
			uint num2 = (uint)(*(int*)((nint)_Ptr - 4));
			if (!((nuint)((nint)_Ptr - (int)num2 - 4) > unchecked((nuint)31)))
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

	/// <summary>
	/// Frees the 60-byte node recorded at offset 4 of s, and skips it when that word is zero
	/// because no node is held. jsh and jsj use 52 bytes, and jsl uses 76.
	/// </summary>
	internal static void jsf(std.brq* s)
	{
		if (*(int*)((nint)s + 4) != 0)
		{
			delete((void*)(*(int*)((nint)s + 4)), 60u);
		}
	}

	internal static void jsh(std.brr* s)
	{
		if (*(int*)((nint)s + 4) != 0)
		{
			delete((void*)(*(int*)((nint)s + 4)), 52u);
		}
	}

	internal static void jsj(std.brs* s)
	{
		if (*(int*)((nint)s + 4) != 0)
		{
			delete((void*)(*(int*)((nint)s + 4)), 52u);
		}
	}

	internal static void jsl(std.brt* s)
	{
		if (*(int*)((nint)s + 4) != 0)
		{
			delete((void*)(*(int*)((nint)s + 4)), 76u);
		}
	}

	/// <summary>
	/// Runs only while a new buffer is still recorded at offset 4. It destroys the records from
	/// offset 12 up to offset 16 with jlp, then frees the buffer using the capacity at offset 8
	/// times 60. Large buffers use the same start lookup as jse. A zero word at offset 4 means
	/// there is nothing to release.
	/// </summary>
	internal static void jsn(std.boc._Reallocation_guard2* s)
	{
		if (*(int*)((nint)s + 4) != 0)
		{
			MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall* val = (MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall*)(*(int*)((nint)s + 16));
			MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall* ptr = (MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall*)(*(int*)((nint)s + 12));
			if ((nint)ptr != (nint)val)
			{
				do
				{
					jlp(ptr, 0u);
					ptr = (MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall*)((nint)ptr + 60);
				}
				while ((nint)ptr != (nint)val);
			}

			uint num = (uint)(*(int*)((nint)s + 8) * 60);
			void* ptr2 = (void*)(*(int*)((nint)s + 4));
			if (num >= 4096)
			{
				num = num + 35u;
				uint num2 = (uint)(*(int*)((nint)ptr2 - 4));
				if (!((nuint)((nint)ptr2 - (int)num2 - 4) > unchecked((nuint)31)))
				{
					ptr2 = (void*)num2;
				}
				else
				{
					_invoke_watson(null, null, null, 0u, 0u);
				}
			}

			delete(ptr2, num);
		}
	}

	/// <summary>
	/// 36-byte counterpart of jsn, destroying with iqy.
	/// </summary>
	internal static void jso(std.bob._Reallocation_guard2* s)
	{
		if (*(int*)((nint)s + 4) != 0)
		{
			MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall* ptr2 = (MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall*)(*(int*)((nint)s + 16));
			MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall* ptr = (MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall*)(*(int*)((nint)s + 12));
			if ((nint)ptr != (nint)ptr2)
			{
				do
				{
					iqy(ptr);
					ptr = (MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall*)((nint)ptr + 36);
				}
				while ((nint)ptr != (nint)ptr2);
			}

			uint num = (uint)(*(int*)((nint)s + 8) * 36);
			void* ptr3 = (void*)(*(int*)((nint)s + 4));
			if (num >= 4096)
			{
				num = num + 35u;
				uint num2 = (uint)(*(int*)((nint)ptr3 - 4));
				if (!((nuint)((nint)ptr3 - (int)num2 - 4) > unchecked((nuint)31)))
				{
					ptr3 = (void*)num2;
				}
				else
				{
					_invoke_watson(null, null, null, 0u, 0u);
				}
			}

			delete(ptr3, num);
		}
	}

	/// <summary>
	/// Masks _Off with the word at offset 8 minus 1. This equals _Off modulo that word only when
	/// the word is a power of two; for example, 8 and 13 give 13 &amp; 7 = 5. jsu does the same
	/// through a bod pointer.
	/// </summary>
	internal static int jsq(std.bqh* s, uint _Off)
	{
		return *(int*)((nint)s + 8) - 1 & (int)_Off;
	}

	/// <summary>
	/// Frees _Count 4-byte pointers using the same large-block rule as jse.
	/// </summary>
	internal static void jsr(std.btc* s, MockNativeGacsRpcClient.DelayedCallback** _Ptr, uint _Count)
	{
		uint num = _Count << 2;
		void* ptr = _Ptr;
		if (num >= 4096)
		{
			num = num + 35u;
			uint num2 = (uint)(*(int*)((nint)_Ptr - 4));
			if (!((nuint)((nint)_Ptr - (int)num2 - 4) > unchecked((nuint)31)))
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

	/// <summary>
	/// Returns the word at offset 8 of s; jst returns its address so callers can change it in
	/// place.
	/// </summary>
	internal static int jss(std.bod* s)
	{
		return *(int*)((nint)s + 8);
	}

	internal static uint* jst(std.bod* s)
	{
		return (uint*)((nint)s + 8);
	}

	internal static std.bqh* kzn(std.bod* s)
	{
		return (std.bqh*)s;
	}

	internal static int jsu(std.bod* s, uint _Off)
	{
		return *(int*)((nint)s + 8) - 1 & (int)_Off;
	}

	/// <summary>
	/// Allocates room for _Count 48-byte callbacks; 89478485 is the largest count whose byte size
	/// fits in 32 bits. Sizes are routed as in jof, and jsx must be given the same count to compute
	/// a matching size when freeing.
	/// </summary>
	internal static MockNativeGacsRpcClient.DelayedCallback* jsw(std.bpi* s, uint _Count)
	{
		if (_Count > 89478485u)
		{
			dcf();
		}

		uint num = _Count * 48u;
		void* result;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = dfs(num);
		}
		else
		{
			result = @new(num);
		}

		return (MockNativeGacsRpcClient.DelayedCallback*)result;
	}

	internal static void jsx(std.bpi* s, MockNativeGacsRpcClient.DelayedCallback* _Ptr, uint _Count)
	{
		uint num = _Count * 48u;
		void* ptr = _Ptr;
		if (num >= 4096)
		{
			num = num + 35u;
			uint num2 = (uint)(*(int*)((nint)_Ptr - 4));
			if (!((nuint)((nint)_Ptr - (int)num2 - 4) > unchecked((nuint)31)))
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

	/// <summary>
	/// Takes a record range and does no work.
	/// </summary>
	internal static void jsy(std.boc* s, MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall* A_0, MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall* A_1)
	{
	}

	/// <summary>
	/// Replaces the array held in s (begin at offset 0, last at 4, end of storage at 8). An old
	/// buffer first has the records from begin to last destroyed with jlp. It is then freed using
	/// end minus begin rounded down to whole 60-byte records. Finally the new pointers are
	/// installed; for example, a buffer at 1000 with size 3 and capacity 5 gives last 1180 and end
	/// 1300.
	/// </summary>
	internal static void jta(std.boc* s, MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall* _Newvec, uint _Newsize, uint _Newcapacity)
	{
		if (*(int*)s != 0)
		{
			MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall* ptr2 = (MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall*)(*(int*)((nint)s + 4));
			MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall* ptr = (MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall*)(*(int*)s);
			if ((nint)ptr != (nint)ptr2)
			{
				do
				{
					jlp(ptr, 0u);
					ptr = (MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall*)((nint)ptr + 60);
				}
				while ((nint)ptr != (nint)ptr2);
			}

			uint num = (uint)((*(int*)((nint)s + 8) - *(int*)s) / 60 * 60);
			void* ptr3 = (void*)(*(int*)s);
			if (num >= 4096)
			{
				num = num + 35u;
				uint num2 = (uint)(*(int*)((nint)ptr3 - 4));
				if (!((nuint)((nint)ptr3 - (int)num2 - 4) > unchecked((nuint)31)))
				{
					ptr3 = (void*)num2;
				}
				else
				{
					_invoke_watson(null, null, null, 0u, 0u);
				}
			}

			delete(ptr3, num);
		}

		*(int*)s = (int)_Newvec;
		*(int*)((nint)s + 4) = (int)((int)_Newsize * 60 + (nint)_Newvec);
		*(int*)((nint)s + 8) = (int)((int)_Newcapacity * 60 + (nint)_Newvec);
	}

	/// <summary>
	/// Allocates storage for _Newcapacity records and leaves the array empty, with begin and last
	/// at the start and end at start plus capacity times 60. Whatever buffer s held before is
	/// overwritten without being freed, so s must hold none when this is called. Zero capacity
	/// leaves all three words null.
	/// </summary>
	internal static void jtb(std.boc* s, uint _Newcapacity)
	{
		void* ptr;
		MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall** num = (MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall**)((nint)s + 4);
		nint num2 = (nint)s + 8;
		if (_Newcapacity > 71582788u)
		{
			dcf();
		}

		uint num3 = _Newcapacity * 60u;
		if (num3 == 0)
		{
			ptr = null;
		}
		else if (num3 >= 4096)
		{
			ptr = dfs(num3);
		}
		else
		{
			ptr = @new(num3);
		}

		*(int*)s = (int)ptr;
		*(int*)num = (int)ptr;
		*(int*)num2 = (int)((int)_Newcapacity * 60 + (nint)ptr);
	}

	/// <summary>
	/// Picks a new capacity from the current one (end minus begin, in 60-byte records). It grows by
	/// half, or uses _Newsize if that is larger, and returns 71582788 when growing by half would
	/// pass that limit. For example, capacity 10 with _Newsize 11 gives 15, and capacity 10 with
	/// _Newsize 20 gives 20.
	/// </summary>
	internal static uint jtc(std.boc* s, uint _Newsize)
	{
		uint oldCapacity = (uint)((*(int*)((nint)s + 8) - *(int*)s) / 60);
		if (oldCapacity > 71582788u - (oldCapacity >> 1))
		{
			return 71582788u;
		}

		uint geometric = (oldCapacity >> 1) + oldCapacity;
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
	/// Returns the same 60-byte record limit that jof and jtb check.
	/// </summary>
	internal static uint jtd(std.boc* s)
	{
		return 71582788u;
	}

	internal static void jte(std.bob* s, MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall* A_0, MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall* A_1)
	{
	}

	/// <summary>
	/// 36-byte counterpart of jta, destroying with iqy.
	/// </summary>
	internal static void jtg(std.bob* s, MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall* _Newvec, uint _Newsize, uint _Newcapacity)
	{
		if (*(int*)s != 0)
		{
			MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall* ptr2 = (MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall*)(*(int*)((nint)s + 4));
			MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall* ptr = (MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall*)(*(int*)s);
			if ((nint)ptr != (nint)ptr2)
			{
				do
				{
					iqy(ptr);
					ptr = (MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall*)((nint)ptr + 36);
				}
				while ((nint)ptr != (nint)ptr2);
			}

			uint num = (uint)((*(int*)((nint)s + 8) - *(int*)s) / 36 * 36);
			void* ptr3 = (void*)(*(int*)s);
			if (num >= 4096)
			{
				num = num + 35u;
				uint num2 = (uint)(*(int*)((nint)ptr3 - 4));
				if (!((nuint)((nint)ptr3 - (int)num2 - 4) > unchecked((nuint)31)))
				{
					ptr3 = (void*)num2;
				}
				else
				{
					_invoke_watson(null, null, null, 0u, 0u);
				}
			}

			delete(ptr3, num);
		}

		*(int*)s = (int)_Newvec;
		*(int*)((nint)s + 4) = (int)((int)_Newsize * 36 + (nint)_Newvec);
		*(int*)((nint)s + 8) = (int)((int)_Newcapacity * 36 + (nint)_Newvec);
	}

	/// <summary>
	/// 36-byte counterpart of jtb; the same rule applies that s must hold no buffer beforehand.
	/// </summary>
	internal static void jth(std.bob* s, uint _Newcapacity)
	{
		void* ptr;
		MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall** num = (MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall**)((nint)s + 4);
		nint num2 = (nint)s + 8;
		if (_Newcapacity > 119304647u)
		{
			dcf();
		}

		uint num3 = _Newcapacity * 36u;
		if (num3 == 0)
		{
			ptr = null;
		}
		else if (num3 >= 4096)
		{
			ptr = dfs(num3);
		}
		else
		{
			ptr = @new(num3);
		}

		*(int*)s = (int)ptr;
		*(int*)num = (int)ptr;
		*(int*)num2 = (int)((int)_Newcapacity * 36 + (nint)ptr);
	}

	/// <summary>
	/// 36-byte counterpart of jtc; for example, capacity 4 with _Newsize 5 gives 6.
	/// </summary>
	internal static uint jti(std.bob* s, uint _Newsize)
	{
		uint oldCapacity = (uint)((*(int*)((nint)s + 8) - *(int*)s) / 36);
		if (oldCapacity > 119304647u - (oldCapacity >> 1))
		{
			return 119304647u;
		}

		uint geometric = (oldCapacity >> 1) + oldCapacity;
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

	internal static uint jtj(std.bob* s)
	{
		return 119304647u;
	}

	/// <summary>
	/// Frees _Count 76-byte nodes using the same large-block rule as jse.
	/// </summary>
	internal static void jtm(std.bpo* _Al, std.boz* _Ptr, uint _Count)
	{
		uint num = _Count * 76u;
		void* ptr = _Ptr;
		if (num >= 4096)
		{
			num = num + 35u;
			uint num2 = (uint)(*(int*)((nint)_Ptr - 4));
			if (!((nuint)((nint)_Ptr - (int)num2 - 4) > unchecked((nuint)31)))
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

	internal static std.hz* jtn(std.boh* s)
	{
		return (std.hz*)s;
	}

	/// <summary>
	/// Returns 56512727, the largest count whose 76-byte size fits in 32 bits.
	/// </summary>
	internal static uint jto(std.boh* s)
	{
		return 56512727u;
	}

	/// <summary>
	/// Frees _Count 52-byte nodes; jtw does the same, and juc does it for 60-byte nodes.
	/// </summary>
	internal static void jtr(std.bpq* _Al, std.bpb* _Ptr, uint _Count)
	{
		uint num = _Count * 52u;
		void* ptr = _Ptr;
		if (num >= 4096)
		{
			num = num + 35u;
			uint num2 = (uint)(*(int*)((nint)_Ptr - 4));
			if (!((nuint)((nint)_Ptr - (int)num2 - 4) > unchecked((nuint)31)))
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

	internal static std.hz* jts(std.bop* s)
	{
		return (std.hz*)s;
	}

	/// <summary>
	/// Returns 82595524, the largest count whose 52-byte size fits in 32 bits; jty returns the
	/// same, and jue gives the 60-byte limit.
	/// </summary>
	internal static uint jtt(std.bop* s)
	{
		return 82595524u;
	}

	internal static void jtw(std.bps* _Al, std.bpd* _Ptr, uint _Count)
	{
		uint num = _Count * 52u;
		void* ptr = _Ptr;
		if (num >= 4096)
		{
			num = num + 35u;
			uint num2 = (uint)(*(int*)((nint)_Ptr - 4));
			if (!((nuint)((nint)_Ptr - (int)num2 - 4) > unchecked((nuint)31)))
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

	internal static std.hz* jtx(std.bot* s)
	{
		return (std.hz*)s;
	}

	internal static uint jty(std.bot* s)
	{
		return 82595524u;
	}

	/// <summary>
	/// Swaps two pointer pairs word by word: the response pointer at offset 0 and the
	/// reference-count block at offset 4. The owners are exchanged without changing any reference
	/// count.
	/// </summary>
	internal static void jtz(std.ahe* s, std.ahe* _Right)
	{
		IGacsPublicDocumentResponse* ptr = (IGacsPublicDocumentResponse*)(*(int*)s);
		*(int*)s = *(int*)_Right;
		*(int*)_Right = (int)ptr;
		std._Ref_count_base* rep = (std._Ref_count_base*)(*(int*)((nint)s + 4));
		*(int*)((nint)s + 4) = *(int*)((nint)_Right + 4);
		*(int*)((nint)_Right + 4) = (int)rep;
	}

	internal static void juc(std.bpu* _Al, std.bpf* _Ptr, uint _Count)
	{
		uint num = _Count * 60u;
		void* ptr = _Ptr;
		if (num >= 4096)
		{
			num = num + 35u;
			uint num2 = (uint)(*(int*)((nint)_Ptr - 4));
			if (!((nuint)((nint)_Ptr - (int)num2 - 4) > unchecked((nuint)31)))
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

	internal static std.hz* jud(std.box* s)
	{
		return (std.hz*)s;
	}

	internal static uint jue(std.box* s)
	{
		return 71582788u;
	}

	internal static std.fm* juf(std.aij* s)
	{
		return (std.fm*)s;
	}

	/// <summary>
	/// Performs the same two-word swap for discovery-document responses.
	/// </summary>
	internal static void jug(std.tq* s, std.tq* _Other)
	{
		IGacsDiscoveryDocumentResponse* ptr = (IGacsDiscoveryDocumentResponse*)(*(int*)s);
		*(int*)s = *(int*)_Other;
		*(int*)_Other = (int)ptr;
		std._Ref_count_base* rep = (std._Ref_count_base*)(*(int*)((nint)s + 4));
		*(int*)((nint)s + 4) = *(int*)((nint)_Other + 4);
		*(int*)((nint)_Other + 4) = (int)rep;
	}

	internal static std.azn* juh(std.azn* s)
	{
		return s;
	}
}
