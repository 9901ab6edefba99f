/*
 * Manipulates raw 4-byte-word layouts of native containers and mock RPC client data by offset.
 * Ownership pairs are moved by copying two words and zeroing the source. Vector-like triples hold
 * begin, last and end words and are sized with fixed element strides of 32, 160, 60 or 36 bytes.
 * Tagged unions keep a discriminator byte at offset 32 or 8, which the checked accessors test
 * before returning the storage. The mock RPC client entry points shown here all return false.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal unsafe partial class Module1
{
    internal static std.blg* ijy(std.blg* _Arg) => _Arg;

    /// <summary>
    /// Moves the two-word pair at offsets 0 and 4 from _Right into s, then zeroes both words of
    /// _Right so that only s holds them. The old contents of s are overwritten without being
    /// released, so callers pass an s that is empty or already released.
    /// </summary>
    internal static void ijz(std.blh* s, std.blh* _Right)
    {
        *(int*)s = *(int*)_Right;
        *(int*)((nint)s + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    internal static std.gp* ika(std.gp* _Val) => _Val;

    internal static void ikb(std.hv* _Left, std.hv* _Right)
    {
    }

    /// <summary>
    /// Frees the buffer whose start is at offset 4, sized from the count at offset 8 in 160-byte
    /// units. This uses the same 160-byte unit and 4096-byte threshold as imk.
    /// </summary>
    internal static void ikc(std.blk* s)
    {
        // A zero start word means no buffer, so nothing is freed.
        if (*(int*)((nint)s + 4) != 0)
        {
            void* t;
            // Byte size is count times 160; for example, 3 elements give 480 bytes and 30 give
            // 4800.
            uint uInt = (uint)(*(int*)((nint)s + 8) * 0xa0);
            t = (void*)*(int*)((nint)s + 4);
            // For blocks of 4096 bytes or more, the real block start is the word stored just below
            // t, and the freed size grows by 35 bytes. For example, 4800 becomes 4835.
            if (uInt >= 0x1000)
            {
                uInt += 35U;
                uint num = (uint)(*(int*)((nint)t - 4));
                // The gap between t and the stored start, minus 4, must be at most 31. For
                // example, t = 0x1040 and a stored 0x1020 give 28, so 0x1020 is freed. A larger
                // gap calls _invoke_watson instead.
                if ((ulong)((nint)t - (nint)num - 4) <= 0x1fuL)
                {
                    t = (void*)num;
                }
                else
                {
                    _invoke_watson(null, null, null, 0U, 0U);
                }
            }
            // Releases either the original pointer (small blocks) or the recovered block start,
            // together with the matching size.
            delete(t, uInt);
        }
    }

    /// <summary>
    /// Forwards both ServiceURL pointers to ihc; the allocator argument _0 is not used.
    /// </summary>
    internal static void ike(std.aph* _0, MeldeTo.ServiceURL* _Ptr, MeldeTo.ServiceURL* s) => ihc(_Ptr, s);
}

internal unsafe partial class Module1
{
    /// <summary>
    /// Placement form: returns _Where unchanged and allocates nothing.
    /// </summary>
    internal static void* @new(uint _0, void* _Where, ac.__clr_placement_new_t _2)
    {
        return _Where;
    }

    /// <summary>
    /// Matching placement delete; it frees nothing.
    /// </summary>
    internal static void delete(void* _0, void* _1, ac.__clr_placement_new_t _2)
    {
    }

    /// <summary>
    /// Runs ikt on the object first, then frees its 8 bytes only when bit 0 of _0 is set. For
    /// example, flag 1 destroys and frees, while flag 0 only destroys. The returned s must not be
    /// used after a call with an odd flag.
    /// </summary>
    internal static void* ikf(std.bls* s, uint _0)
    {
        ikt((std.blt*)s);
        if ((_0 & 1) != 0)
        {
            delete((void*)s, 8U);
        }
        return (void*)s;
    }

    internal static void iki(std.bls* s) => ikt((std.blt*)s);

    /// <summary>
    /// Sets both words to zero, giving an empty pair.
    /// </summary>
    internal static std.bls* ikj(std.bls* s)
    {
        *(int*)s = 0;
        *(int*)((nint)s + 4) = 0;
        return s;
    }

    /// <summary>
    /// Same empty-pair initialisation as ikj, for the blt layout.
    /// </summary>
    internal static std.blt* ikk(std.blt* s)
    {
        *(int*)s = 0;
        *(int*)((nint)s + 4) = 0;
        return s;
    }

    internal static MeldeTo.GacsUrlInfo* ikl(MeldeTo.GacsUrlInfo* _Arg)
    {
        return _Arg;
    }

    internal static MeldeTo.MockNativeGacsPublicDocumentResponse* ikn(MeldeTo.MockNativeGacsPublicDocumentResponse* _Val) => _Val;

    /// <summary>
    /// Stores the response pointer at offset 0 and the reference-count block at offset 4, each
    /// narrowed to a 4-byte word.
    /// </summary>
    internal static void iko(std.bls* s, MeldeTo.MockNativeGacsPublicDocumentResponse* _Px, std._Ref_count_base* _Rx)
    {
        *(int*)s = (int)_Px;
        *(int*)((nint)s + 4) = (int)_Rx;
    }

    /// <summary>
    /// Reads back the object pointer from the first word; the count block at offset 4 is ignored.
    /// </summary>
    internal static MeldeTo.MockNativeGacsPublicDocumentResponse* iku(std.blt* s) => (MeldeTo.MockNativeGacsPublicDocumentResponse*)*(int*)s;

    /// <summary>
    /// Constructs s by taking both words from _Right and then zeroing _Right, leaving _Right as an
    /// empty pair.
    /// </summary>
    internal static std.bls* ikj(std.bls* s, std.bls* _Right)
    {
        *(int*)((nint)s + 4) = 0;
        *(int*)s = *(int*)_Right;
        *(int*)((nint)s + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        return s;
    }

    internal static std.bls* ikz(std.bls* _Arg) => _Arg;

    /// <summary>
    /// Same two-word move as ijz, for the blt layout.
    /// </summary>
    internal static void ila(std.blt* s, std.blt* _Right)
    {
        *(int*)s = *(int*)_Right;
        *(int*)((nint)s + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }
}

internal unsafe partial class Module1
{
    /// <summary>
    /// Copy-constructs a MigrationUrl vector. All three words are zeroed so that s starts empty
    /// before ild fills it from _Right's range.
    /// </summary>
    [SpecialName]
    internal static std.aqd* iel(std.aqd* s, std.aqd* _Right)
    {
        *(int*)s = 0;
        *(int*)((nint)s + 4) = 0;
        *(int*)((nint)s + 8) = 0;
        // The element count is the byte span shifted right by 5, that is divided by 32. For
        // example, a 96-byte span gives 3 elements.
        ild(s, (uint)(*(int*)((nint)_Right + 4) - *(int*)_Right >> 5), (MeldeTo.MigrationUrl**)_Right, (MeldeTo.MigrationUrl**)((nint)_Right + 4));
        return s;
    }

    /// <summary>
    /// Zeroes the begin, last and end words; the tag and allocator arguments are ignored.
    /// </summary>
    internal static std.aqn* ilc(std.aqn* s, std._One_then_variadic_args_t _0, std.aqf* _Val1)
    {
        *(int*)s = 0;
        *(int*)((nint)s + 4) = 0;
        *(int*)((nint)s + 8) = 0;
        return s;
    }

    internal static std.aqf* ile(std.aqf* s, std.aqf* _Al) => s;

    internal static MeldeTo.MigrationUrl** ilf(MeldeTo.MigrationUrl** _Arg) => _Arg;

    /// <summary>
    /// Dereferences the iterator by reading the MigrationUrl pointer stored in its first word.
    /// </summary>
    internal static MeldeTo.MigrationUrl* ilh(MeldeTo.MigrationUrl** _It) => (MeldeTo.MigrationUrl*)*(int*)_It;

    /// <summary>
    /// Calls hac with the stored word only when that word is nonzero.
    /// </summary>
    internal static void ili(std.bmd* s)
    {
        if (*(int*)s != 0)
        {
            hac(*(int*)s);
        }
    }

    /// <summary>
    /// 134217727 is 2^27 − 1; times 32 it gives 2^32 − 32, the largest byte size that still fits in
    /// 32 bits. Larger requests call iev before ilm runs.
    /// </summary>
    internal static void ilj(std.aqd* s, uint _Newcapacity)
    {
        if (_Newcapacity > 134217727U)
        {
            iev();
        }
        ilm(s, _Newcapacity);
    }

    internal static MeldeTo.MigrationUrl** ilk(MeldeTo.MigrationUrl** _Arg) => _Arg;

    /// <summary>
    /// Reserves raw storage for _Newcapacity 32-byte elements. It sets begin and last to the block
    /// start and end to start plus size, so the vector has capacity but no elements.
    /// </summary>
    internal static void ilm(std.aqd* s, uint _Newcapacity)
    {
        void* t;
        uint num;
        MeldeTo.MigrationUrl** last = (MeldeTo.MigrationUrl**)((nint)s + 4);
        nint end = (nint)s + 8;
        // ilm repeats the bound itself, calling dcf, because it can be reached without ilj.
        if (_Newcapacity > 134217727U)
        {
            dcf();
        }
        // Multiplies in 64 bits and then truncates; the bound above keeps the product within 32
        // bits. For example, 10 gives 320 bytes.
        num = (uint)((ulong)_Newcapacity * 32UL);
        // Zero capacity allocates nothing, so all three words become null.
        if (num == 0)
        {
            t = null;
        }
        else if (num >= 4096)
        {
            // Requests of 4096 bytes or more go through dfs, while smaller ones go through @new.
            t = dfs(num);
        }
        else
        {
            t = @new(num);
        }
        *(int*)s = (int)t;
        *(int*)last = (int)t;
        *(int*)end = (int)((int)_Newcapacity * 32 + (nint)t);
    }

    internal static MeldeTo.MigrationUrl* iln(MeldeTo.MigrationUrl* _Arg) => _Arg;

    internal static void* @new(uint _0, void* _Where, q.__clr_placement_new_t _2) { return _Where; }

    internal static void ilt(MeldeTo.IGacsDiscoveryDocumentResponse* s)
    {
    }

    /// <summary>
    /// Reads the flag byte at offset 412 of the discovery response; any nonzero byte counts as
    /// true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool imc(MeldeTo.MockNativeGacsDiscoveryDocumentResponse* s) => *(byte*)((nint)s + 412) != 0;
}

internal unsafe partial class Module1
{
    /// <summary>
    /// Copy-constructs a ServiceURL vector. The span is divided by 160 (0xa0) rather than shifted,
    /// because 160 is not a power of two. For example, 480 bytes give 3 elements.
    /// </summary>
    [SpecialName]
    internal static std.yy* ihh(std.yy* s, std.yy* _Right)
    {
        *(int*)s = 0;
        *(int*)((nint)s + 4) = 0;
        *(int*)((nint)s + 8) = 0;
        imf(s, (uint)((*(int*)((nint)_Right + 4) - *(int*)_Right) / 0xa0), (MeldeTo.ServiceURL**)_Right, (MeldeTo.ServiceURL**)((nint)_Right + 4));
        return s;
    }

    internal static std.apj* ime(std.apj* s, std._One_then_variadic_args_t _0, std.aph* _Val1)
    {
        *(int*)s = 0;
        *(int*)((nint)s + 4) = 0;
        *(int*)((nint)s + 8) = 0;
        return s;
    }

    internal static std.aph* img(std.aph* s, std.aph* _Al) => s;

    internal static MeldeTo.ServiceURL** imh(MeldeTo.ServiceURL** _Arg) => _Arg;

    /// <summary>
    /// Calls gwz with the stored word only when it is nonzero.
    /// </summary>
    internal static void imi(std.bml* s)
    {
        if (*(int*)s != 0)
        {
            gwz(*(int*)s);
        }
    }

    /// <summary>
    /// 26843545 is the largest count whose product with 160 (4294967200) fits in 32 bits. Larger
    /// counts call iif.
    /// </summary>
    internal static void imj(std.yy* s, uint _Newcapacity)
    {
        if (_Newcapacity > 26843545U)
        {
            iif();
        }
        imk(s, _Newcapacity);
    }

    internal static void imk(std.yy* s, uint _Newcapacity)
    {
        void* t;
        uint num;
        MeldeTo.ServiceURL** last = (MeldeTo.ServiceURL**)((nint)s + 4);
        nint end = (nint)s + 8;
        if (_Newcapacity > 26843545U)
        {
            dcf();
        }
        num = (uint)((ulong)_Newcapacity * 0xa0uL);
        if (num == 0)
        {
            t = null;
        }
        else if (num >= 4096)
        {
            t = dfs(num);
        }
        else
        {
            t = @new(num);
        }
        *(int*)s = (int)t;
        *(int*)last = (int)t;
        *(int*)end = (int)((int)_Newcapacity * 0xa0 + (nint)t);
    }

    internal static void* @new(uint _0, void* _Where, n.__clr_placement_new_t _2) { return _Where; }

    internal static void imp(MeldeTo.IGacsPublicDocumentResponse* s) { }

    /// <summary>
    /// Flag byte at offset 152 of the public-document response.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool imu(MeldeTo.MockNativeGacsPublicDocumentResponse* s) => *(byte*)((nint)s + 152) != 0;

    /// <summary>
    /// Second flag byte, at offset 276 of the same response.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ina(MeldeTo.MockNativeGacsPublicDocumentResponse* s) => *(byte*)((nint)s + 276) != 0;

    internal static void* @new(uint _0, void* _Where, ae.__clr_placement_new_t _2) => _Where;

    /// <summary>
    /// Links the proxy to its container in the first word and clears the second word.
    /// </summary>
    internal static std._Container_proxy* inb(std._Container_proxy* s, std._Container_base12* _Mycont_)
    {
        *(int*)s = (int)_Mycont_;
        *(int*)((nint)s + 4) = 0;
        return s;
    }

    internal static void inc(std._Container_base12* s)
    {
    }

    /// <summary>
    /// Reports failure without reading handle or writing error; inf, ing, inh, ink and inl behave
    /// the same way.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ine(MeldeTo.IGacsRpcClient* s, MeldeTo.IGacsClientHandle* handle, std.mk* error) => false;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool inf(MeldeTo.IGacsRpcClient* s, MeldeTo.IGacsClientHandle* handle, std.mk* error) => false;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ing(MeldeTo.IGacsRpcClient* s, MeldeTo.IGacsClientHandle* handle, std.mk* error) => false;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool inh(MeldeTo.IGacsRpcClient* s, MeldeTo.IGacsClientHandle* handle, std.mk* error) => false;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ink(MeldeTo.MockNativeGacsRpcClient* s, MeldeTo.IGacsConfiguration* configuration) => false;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool inl(MeldeTo.MockNativeGacsRpcClient* s, MeldeTo.IGacsClientHandle* handle, std.mk* error) => false;

    /// <summary>
    /// Passes _1, reinterpreted as ahg, to foy and then reports failure. iob is identical.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ioa(MeldeTo.MockNativeGacsRpcClient* s, MeldeTo.IGacsClientHandle* _0, std.yz* _1, std.mk* _2)
    {
        foy((std.ahg*)_1);
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool iob(MeldeTo.MockNativeGacsRpcClient* s, MeldeTo.IGacsClientHandle* _0, std.yz* _1, std.mk* _2)
    {
        foy((std.ahg*)_1);
        return false;
    }

    internal static void ioi(MeldeTo.IGacsRpcClient* s) { }

    /// <summary>
    /// Copy-constructs the mock data by delegating to jde. iot does the same for the aco layout, so
    /// both share one copy routine.
    /// </summary>
    internal static MeldeTo.MockNativeGacsRpcClient.DiscoveryMockData* ios(MeldeTo.MockNativeGacsRpcClient.DiscoveryMockData* s, MeldeTo.MockNativeGacsRpcClient.DiscoveryMockData* _0)
    {
        jde((std.acs*)s, (std.acs*)_0);
        return s;
    }

    internal static std.aco* iot(std.aco* s, std.aco* _0)
    {
        jde((std.acs*)s, (std.acs*)_0);
        return s;
    }

    /// <summary>
    /// Default-constructs through ixj with the cjr tag; isa does the same for acz.
    /// </summary>
    internal static MeldeTo.MockNativeGacsRpcClient.PublicDocMockData* iow(MeldeTo.MockNativeGacsRpcClient.PublicDocMockData* s)
    {
        ixj((std.ade*)s, cjr);
        return s;
    }

    /// <summary>
    /// Copy-constructs through jcx; ioz and iwb share the same routine.
    /// </summary>
    internal static MeldeTo.MockNativeGacsRpcClient.PublicDocMockData* ioy(MeldeTo.MockNativeGacsRpcClient.PublicDocMockData* s, MeldeTo.MockNativeGacsRpcClient.PublicDocMockData* _0)
    {
        jcx((std.adc*)s, (std.adc*)_0);
        return s;
    }

    internal static std.acz* ioz(std.acz* s, std.acz* _0)
    {
        jcx((std.adc*)s, (std.adc*)_0);
        return s;
    }

    /// <summary>
    /// Construction goes through fjx with the cjr tag, and the copy form ipe goes through fpm.
    /// </summary>
    internal static MeldeTo.MockNativeGacsRpcClient.FinalizeConfigMockData* ipc(MeldeTo.MockNativeGacsRpcClient.FinalizeConfigMockData* s)
    {
        fjx((std.ado*)s, cjr);
        return s;
    }

    internal static MeldeTo.MockNativeGacsRpcClient.FinalizeConfigMockData* ipe(MeldeTo.MockNativeGacsRpcClient.FinalizeConfigMockData* s, MeldeTo.MockNativeGacsRpcClient.FinalizeConfigMockData* _0)
    {
        fpm((std.adn*)s, (std.adn*)_0);
        return s;
    }

    internal static MeldeTo.MockNativeGacsRpcClient.SettingMockData* ipj(MeldeTo.MockNativeGacsRpcClient.SettingMockData* s)
    {
        isb((std.bnk*)s);
        return s;
    }

    internal static MeldeTo.tl* hjw(MeldeTo.tl* s)
    {
        ddv((std.fn*)s);
        return s;
    }

    /// <summary>
    /// The byte at offset 32 of bnk records which alternative is live: 0 for tn, 1 for to, 2 for tl
    /// and 3 for mk. Each checked accessor returns the storage start only on a matching tag;
    /// otherwise it calls ewu and returns null.
    /// </summary>
    internal static MeldeTo.tn* iqa(std.bnk* _Var)
    {
        if (*(sbyte*)((nint)_Var + 32) == 0)
        {
            return (MeldeTo.tn*)_Var;
        }
        ewu();
        return null;
    }

    internal static MeldeTo.tn* iqb(std.bnk* _Var)
    {
        if (*(sbyte*)((nint)_Var + 32) == 0)
        {
            return (MeldeTo.tn*)_Var;
        }
        ewu();
        return null;
    }

    /// <summary>
    /// Unchecked cast with no tag test, so callers must already know tn is live. iqg, iqk, iqo and
    /// ivj follow the same rule.
    /// </summary>
    internal static MeldeTo.tn* iqc(std.bnp* _Obj) => (MeldeTo.tn*)_Obj;

    /// <summary>
    /// The tag is read as a signed byte and widened, so a tag byte of −1 would come back as
    /// 4294967295.
    /// </summary>
    internal static uint iqd(std.bnr* s) => (uint)*(sbyte*)((nint)s + 32);

    internal static std.mk* iqe(std.bnk* _Var)
    {
        if (*(sbyte*)((nint)_Var + 32) == 3)
        {
            return (std.mk*)_Var;
        }
        ewu();
        return null;
    }

    internal static std.mk* iqf(std.bnk* _Var)
    {
        if (*(sbyte*)((nint)_Var + 32) == 3)
        {
            return (std.mk*)_Var;
        }
        ewu();
        return null;
    }

    internal static std.mk* iqg(std.bnp* _Obj) => (std.mk*)_Obj;

    internal static MeldeTo.to* iqi(std.bnk* _Var)
    {
        if (*(sbyte*)((nint)_Var + 32) == 1)
        {
            return (MeldeTo.to*)_Var;
        }
        ewu();
        return null;
    }

    internal static MeldeTo.to* iqj(std.bnk* _Var)
    {
        if (*(sbyte*)((nint)_Var + 32) == 1)
        {
            return (MeldeTo.to*)_Var;
        }
        ewu();
        return null;
    }

    internal static MeldeTo.to* iqk(std.bnp* _Obj) => (MeldeTo.to*)_Obj;

    internal static MeldeTo.tl* iqm(std.bnk* _Var)
    {
        if (*(sbyte*)((nint)_Var + 32) == 2)
        {
            return (MeldeTo.tl*)_Var;
        }
        ewu();
        return null;
    }

    internal static MeldeTo.tl* iqn(std.bnk* _Var)
    {
        if (*(sbyte*)((nint)_Var + 32) == 2)
        {
            return (MeldeTo.tl*)_Var;
        }
        ewu();
        return null;
    }

    internal static MeldeTo.tl* iqo(std.bnp* _Obj) => (MeldeTo.tl*)_Obj;

    /// <summary>
    /// Runs hpg on the member 8 bytes into the callback.
    /// </summary>
    internal static void ira(MeldeTo.MockNativeGacsRpcClient.DelayedCallback* s)
    {
        std.awa* t = (std.awa*)((nint)s + 8);
        hpg((std.axu*)t);
    }
}

internal unsafe partial class Module1
{
    /// <summary>
    /// In adk the tag byte sits at offset 8: 0 selects zt and 1 selects mk. A mismatch calls ewu
    /// and returns null.
    /// </summary>
    internal static std.zt* kts(std.adk* _Var)
    {
        if (*(sbyte*)((nint)_Var + 8) == 0)
        {
            return (std.zt*)_Var;
        }
        ewu();
        return null;
    }

    /// <summary>
    /// Unchecked reinterpretation; the caller must already know zt is live.
    /// </summary>
    internal static std.zt* kuq(std.adl* s) => (std.zt*)s;

    internal static std.zt* ktr(std.adk* _Var)
    {
        if (*(sbyte*)((nint)_Var + 8) == 0)
        {
            return (std.zt*)_Var;
        }
        ewu();
        return null;
    }

    internal static std.zt* irq(std.adl* _Obj) => (std.zt*)_Obj;

    internal static std.mk* ktu(std.adk* _Var)
    {
        if (*(sbyte*)((nint)_Var + 8) == 1)
        {
            return (std.mk*)_Var;
        }
        ewu();
        return null;
    }

    internal static std.mk* irr(std.adl* _Obj) => (std.mk*)_Obj;

    internal static std.mk* ktt(std.adk* _Var)
    {
        if (*(sbyte*)((nint)_Var + 8) == 1)
        {
            return (std.mk*)_Var;
        }
        ewu();
        return null;
    }

    internal static std.adl* kus(std.adn* s) => (std.adl*)s;

    /// <summary>
    /// Empties the discovery call list at offset 56 first, then the public-document call list at
    /// offset 68. Both keep their storage.
    /// </summary>
    internal static void irx(MeldeTo.MockNativeGacsRpcClient* s)
    {
        iux((std.bob*)((nint)s + 56));
        iut((std.boc*)((nint)s + 68));
    }

    /// <summary>
    /// Copies the 64-bit count from _Val into s.
    /// </summary>
    internal static std.chrono.ve* iry(std.chrono.ve* s, long* _Val)
    {
        *(long*)s = *_Val;
        return s;
    }

    internal static std.acz* isa(std.acz* s)
    {
        ixj((std.ade*)s, cjr);
        return s;
    }

    /// <summary>
    /// Passes a local copy of the cqi tag and the object to kbd. The isi, isk, isn, iso, isq, isx,
    /// itb, itf, ito, its and itv constructors differ only in layout and callee.
    /// </summary>
    internal static std.adk* isd(std.adk* s, std.pl* _Obj)
    {
        std.atw t = cqi;
        kbd((std.adn*)s, t, _Obj);
        return s;
    }

    internal static std.adt* isi(std.adt* s, std.pl* _Obj)
    {
        std.atw t = cqi;
        kbe((std.adw*)s, t, _Obj);
        return s;
    }

    internal static std.acz* isk(std.acz* s, std.pl* _Obj)
    {
        std.atw t = cqi;
        kbf((std.adc*)s, t, _Obj);
        return s;
    }

    internal static std.aar* isn(std.aar* s, std.pl* _Obj)
    {
        std.atw t = cqi;
        kbg((std.aex*)s, t, _Obj);
        return s;
    }

    internal static std.aas* iso(std.aas* s, std.pl* _Obj)
    {
        std.atw t = cqi;
        kbh((std.afk*)s, t, _Obj);
        return s;
    }

    internal static std.aat* isq(std.aat* s, std.pl* _Obj)
    {
        std.atw t = cqi;
        kbi((std.afn*)s, t, _Obj);
        return s;
    }

    internal static MeldeTo.MockNativeGacsRpcClient.DiscoveryMockData* isv(MeldeTo.MockNativeGacsRpcClient.DiscoveryMockData* _Arg) => _Arg;

    internal static std.aco* isx(std.aco* s, std.mk* _Obj)
    {
        std.atw t = cqi;
        kbj((std.acs*)s, t, _Obj);
        return s;
    }

    internal static MeldeTo.MockNativeGacsRpcClient.PublicDocMockData* isz(MeldeTo.MockNativeGacsRpcClient.PublicDocMockData* _Arg) => _Arg;

    internal static std.acz* itb(std.acz* s, std.mk* _Obj)
    {
        std.atw t = cqi;
        kbk((std.adc*)s, t, _Obj);
        return s;
    }

    internal static MeldeTo.MockNativeGacsRpcClient.FinalizeConfigMockData* itd(MeldeTo.MockNativeGacsRpcClient.FinalizeConfigMockData* _Arg) => _Arg;

    internal static std.adk* itf(std.adk* s, std.mk* _Obj)
    {
        std.atw t = cqi;
        kbl((std.adn*)s, t, _Obj);
        return s;
    }

    internal static MeldeTo.MockNativeGacsRpcClient.SettingMockData* ith(MeldeTo.MockNativeGacsRpcClient.SettingMockData* _Arg) => _Arg;

    /// <summary>
    /// Assigns an mk value. If mk is already live (tag 3), gjk assigns in place. Otherwise jcf runs
    /// on the current contents before iyp places _Obj, and that order must be kept.
    /// </summary>
    internal static std.bnk* iti(std.bnk* s, std.mk* _Obj)
    {
        if (*(sbyte*)((nint)s + 32) == 3)
        {
            gjk((std.mk*)s, _Obj);
        }
        else
        {
            jcf((std.bnr*)s);
            iyp(s, _Obj);
        }
        return s;
    }

    /// <summary>
    /// Tag predicates: itl tests 0, itq tests 1, itt tests 2 and itn tests 3.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool itl(std.bnk* _Var) => *(sbyte*)((nint)_Var + 32) == 0;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool itn(std.bnk* _Var) => *(sbyte*)((nint)_Var + 32) == 3;

    internal static std.aar* ito(std.aar* s, std.mk* _Obj)
    {
        std.atw t = cqi;
        kbn((std.aex*)s, t, _Obj);
        return s;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool itq(std.bnk* _Var) => *(sbyte*)((nint)_Var + 32) == 1;

    internal static std.aas* its(std.aas* s, std.mk* _Obj)
    {
        std.atw t = cqi;
        kbp((std.afk*)s, t, _Obj);
        return s;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool itt(std.bnk* _Var) => *(sbyte*)((nint)_Var + 32) == 2;

    /// <summary>
    /// Uses the cjr tag rather than cqi when constructing from a tl; iue and iuh do the same.
    /// </summary>
    internal static std.aat* itu(std.aat* s, MeldeTo.tl* _Obj)
    {
        std.abt t = cjr;
        jmz((std.aeo*)s, t, _Obj);
        return s;
    }

    internal static std.aat* itv(std.aat* s, std.mk* _Obj)
    {
        std.atw t = cqi;
        kbr((std.afn*)s, t, _Obj);
        return s;
    }

    internal static std.aco* itx(std.aco* _Arg) => _Arg;

    internal static std.acz* iuc(std.acz* _Arg) => _Arg;

    internal static std.acz* iue(std.acz* s, std.tt* _Obj)
    {
        std.abt t = cjr;
        kac((std.ags*)s, t, _Obj);
        return s;
    }

    internal static std.adk* iuh(std.adk* s, std.zt* _Obj)
    {
        std.abt t = cjr;
        kad((std.agp*)s, t, _Obj);
        return s;
    }

    /// <summary>
    /// True only when zt is not live and mk is, that is when the tag is 1.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool iui(std.adk* _Var) => *(sbyte*)((nint)_Var + 8) == 1;
}

internal unsafe partial class Module1
{
    internal static void ium(std.bnf* s) => jbl((std.bod*)s);

    internal static void iun(std.bnf* s, MeldeTo.MockNativeGacsRpcClient.DelayedCallback* _Val) => jho((std.bod*)s, _Val);

    /// <summary>
    /// Empty test: true when the word at offset 16 is zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool iup(std.bnf* s) => *(int*)((nint)s + 16) == 0;

    /// <summary>
    /// Destroys each 60-byte public-document call from begin to last through irl, then sets last
    /// back to begin. The end word is left alone, so the capacity remains.
    /// </summary>
    internal static void iut(std.boc* s)
    {
        // Equal begin and last words mean an empty list, so there is nothing to destroy.
        if (*(int*)s != *(int*)((nint)s + 4))
        {
            MeldeTo.MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall* t;
            int num = *(int*)((nint)s + 4);
            t = (MeldeTo.MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall*)*(int*)s;
            if ((int)t != num)
            {
                // For example, begin 0x1000 and last 0x1078 visit elements at 0x1000 and 0x103C,
                // because 0x78 is 120 bytes, or two 60-byte elements.
                do
                {
                    irl(t);
                    t = (MeldeTo.MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall*)((nint)t + 60);
                }
                while ((nint)t != (nint)(uint)num);
            }
            *(int*)((nint)s + 4) = *(int*)s;
        }
    }

    /// <summary>
    /// With spare capacity (last differs from end), jfr places _Val directly. A full vector is
    /// handed to jfs with last as the insertion position.
    /// </summary>
    internal static void iuu(std.boc* s, MeldeTo.MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall* _Val)
    {
        if (*(int*)((nint)s + 4) != *(int*)((nint)s + 8))
        {
            jfr(s, _Val);
        }
        else
        {
            jfs(s, *(int*)((nint)s + 4), _Val);
        }
    }

    internal static void iuv(std.boc* s) => jbq(s);

    [SpecialName]
    internal static std.boc* iuw(std.boc* s, std.boc* _Right)
    {
        *(int*)s = 0;
        *(int*)((nint)s + 4) = 0;
        *(int*)((nint)s + 8) = 0;
        // The element count divides the span by 0x3c, which is 60 bytes, the same stride that iut
        // steps by.
        jaa(s, (uint)((*(int*)((nint)_Right + 4) - *(int*)_Right) / 0x3c), (MeldeTo.MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall**)_Right, (MeldeTo.MockNativeGacsRpcClient.AsyncFetchPublicDocumentCall**)((nint)_Right + 4));
        return s;
    }

    /// <summary>
    /// Default constructor: begin, last and end all zero.
    /// </summary>
    internal static std.boc* iuw(std.boc* s)
    {
        *(int*)s = 0;
        *(int*)((nint)s + 4) = 0;
        *(int*)((nint)s + 8) = 0;
        return s;
    }

    /// <summary>
    /// Same clearing loop as iut, but the elements are 36-byte discovery calls released through
    /// iqy.
    /// </summary>
    internal static void iux(std.bob* s)
    {
        if (*(int*)s != *(int*)((nint)s + 4))
        {
            MeldeTo.MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall* t;
            int num = *(int*)((nint)s + 4);
            t = (MeldeTo.MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall*)*(int*)s;
            if ((int)t != num)
            {
                do
                {
                    iqy(t);
                    t = (MeldeTo.MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall*)((nint)t + 36);
                }
                while ((nint)t != (nint)(uint)num);
            }
            *(int*)((nint)s + 4) = *(int*)s;
        }
    }

    /// <summary>
    /// Same append split as iuu, using jga when there is room and jgb when the vector is full.
    /// </summary>
    internal static void iuy(std.bob* s, MeldeTo.MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall* _Val)
    {
        if (*(int*)((nint)s + 4) != *(int*)((nint)s + 8))
        {
            jga(s, _Val);
        }
        else
        {
            jgb(s, *(int*)((nint)s + 4), _Val);
        }
    }

    internal static void iuz(std.bob* s) => jbs(s);

    [SpecialName]
    internal static std.bob* iva(std.bob* s, std.bob* _Right)
    {
        *(int*)s = 0;
        *(int*)((nint)s + 4) = 0;
        *(int*)((nint)s + 8) = 0;
        // Divides the span by 0x24 (36), matching iux's stride.
        jag(s, (uint)((*(int*)((nint)_Right + 4) - *(int*)_Right) / 0x24), (MeldeTo.MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall**)_Right, (MeldeTo.MockNativeGacsRpcClient.AsyncFetchDiscoveryDocumentCall**)((nint)_Right + 4));
        return s;
    }

    internal static std.bob* iva(std.bob* s)
    {
        *(int*)s = 0;
        *(int*)((nint)s + 4) = 0;
        *(int*)((nint)s + 8) = 0;
        return s;
    }

    /// <summary>
    /// Follows the node pointer in s and returns the address 16 bytes into that node. ivn, ivu and
    /// iwc use the same offset.
    /// </summary>
    internal static std.bof* ivb(std.boe* s) => (std.bof*)(*(int*)s + 16);

    /// <summary>
    /// Iterators compare by their single stored word; ivo is also an inequality, while ivv tests
    /// equality.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ivc(std.bog* s, std.bog* _Right) => *(int*)s != *(int*)_Right;

    /// <summary>
    /// Stores the node word returned by jaj for _Keyval into t and returns t.
    /// </summary>
    internal static std.boe* ivd(std.boh* s, std.boe* t, std.fn* _Keyval)
    {
        *(int*)t = jaj(s, _Keyval);
        return t;
    }

    /// <summary>
    /// Copies s's first word into t, giving an iterator at that node.
    /// </summary>
    internal static std.boe* ive(std.boh* s, std.boe* t)
    {
        *(int*)t = *(int*)s;
        return t;
    }

    internal static MeldeTo.to* ivi(std.boj* s) => (MeldeTo.to*)s;

    internal static MeldeTo.tn* ivj(std.bnp* s) => (MeldeTo.tn*)s;

    internal static std.bnp* ivm(std.bnr* s) => (std.bnp*)s;

    internal static std.bon* ivn(std.bom* s) => (std.bon*)(*(int*)s + 16);

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ivo(std.boo* s, std.boo* _Right) => *(int*)s != *(int*)_Right;

    /// <summary>
    /// Same lookup pattern as ivd, using jam.
    /// </summary>
    internal static std.bom* ivp(std.bop* s, std.bom* t, std.fn* _Keyval)
    {
        *(int*)t = jam(s, _Keyval);
        return t;
    }

    internal static std.bom* ivq(std.bop* s, std.bom* t)
    {
        *(int*)t = *(int*)s;
        return t;
    }

    internal static std.bor* ivu(std.boq* s) => (std.bor*)(*(int*)s + 16);

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ivv(std.bos* s, std.bos* _Right) => *(int*)s == *(int*)_Right;

    /// <summary>
    /// Same lookup pattern as ivd, using jap.
    /// </summary>
    internal static std.boq* ivw(std.bot* s, std.boq* t, std.fn* _Keyval)
    {
        *(int*)t = jap(s, _Keyval);
        return t;
    }

    internal static std.boq* ivx(std.bot* s, std.boq* t)
    {
        *(int*)t = *(int*)s;
        return t;
    }

    internal static std.ade* iwb(std.ade* s, std.ade* _That)
    {
        jcx((std.adc*)s, (std.adc*)_That);
        return s;
    }

    internal static std.bov* iwc(std.bou* s) => (std.bov*)(*(int*)s + 16);
}
