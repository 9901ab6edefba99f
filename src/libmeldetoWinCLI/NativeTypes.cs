// Native C++ types of the GACS client library that Module1 only points at or names.

namespace Concurrency
{
    /// <summary>
    /// Every type in this file is an empty struct with no fields, so its C# size says nothing about
    /// the native layout. Use these types only as pointer targets or as names in signatures. Never
    /// allocate, copy or index them: stepping a pointer to one moves by the empty struct's size,
    /// not the native object's.
    /// </summary>
    public struct awp { }
    public struct awq { }
    namespace details
    {
        /// <summary>
        /// The namespace nesting mirrors the qualified native names, so each type is reached by the
        /// same path as its native counterpart. Moving a struct to another namespace changes its
        /// full name and every signature that names it.
        /// </summary>
        public struct _ContextCallback { }
        public struct _Internal_task_options { }
        public struct _TaskCreationCallstack { }
        namespace bq
        {
            namespace __l34
            {
                /// <summary>
                /// Structs in different nested namespaces are distinct types even when they look
                /// alike, and they must stay apart.
                /// </summary>
                public struct axj { }
            }
        }
        namespace bu
        {
            namespace __l2
            {
                public struct awm { }
            }
        }
        namespace bv
        {
            namespace __l2
            {
                public struct awk { }
            }
        }
        namespace bz
        {
            namespace __l5
            {
                public struct awf { }
            }
        }
    }
    public struct scheduler_ptr { }
    public struct task_continuation_context { }
    public struct task_options { }
}
namespace GalretiaIPC
{
    public struct ConnectionInfo { }
}
namespace MeldeTo
{
    namespace CLI
    {
        /// <summary>
        /// These adapter types are native, so managed code holds only pointers to them and never
        /// their contents.
        /// </summary>
        public struct NativeAuthenticatedHttpDelegateAdapter { }
        public struct NativeServerDelegateAdapter { }
        public struct ahi { }
        public struct ahk { }
        public struct ahn { }
        public struct ahp { }
        public struct ahr { }
    }
    /// <summary>
    /// Interface-like names such as IGacsClientHandle are declared as structs, the same as their
    /// counterparts. A pointer to one cannot stand for a pointer to another without an explicit
    /// cast.
    /// </summary>
    public struct GacsClientHandle { }
    public struct GacsConfiguration { }
    public struct GacsDevice { }
    public struct GacsJsonValue { }
    public struct GacsPeriodicSyncConfiguration { }
    public struct GacsPlugin { }
    public struct GacsUrlInfo { }
    public struct IGacsClient { }
    public struct IGacsClientHandle { }
    public struct IGacsConfiguration { }
    public struct IGacsDevice { }
    public struct IGacsDiscoveryDocumentResponse { }
    public struct IGacsGetSettingOptions { }
    public struct IGacsPublicDocumentResponse { }
    public struct IGacsRpcClient { }
    public struct IGacsRpcServer { }
    public struct IGacsRpcServerDelegate { }
    public struct IGacsStore { }
    public struct IGacsUser { }
    public struct MigrationUrl { }
    public struct MockNativeGacsDiscoveryDocumentResponse { }
    public struct MockNativeGacsPublicDocumentResponse { }
    /// <summary>
    /// The helper types are nested, so their full names are MockNativeGacsRpcClient.DelayedCallback
    /// and so on. Lifting them out of the struct changes those names.
    /// </summary>
    public struct MockNativeGacsRpcClient
    {
        public struct AsyncFetchDiscoveryDocumentCall { }
        public struct AsyncFetchPublicDocumentCall { }
        public struct DelayedCallback { }
        public struct DiscoveryMockData { }
        public struct FinalizeConfigMockData { }
        public struct PublicDocMockData { }
        public struct SettingMockData { }
    }
    public struct NativeBoolSettingValue { }
    public struct NativeIntSettingValue { }
    public struct NativeStringSettingValue { }
    public struct ServiceURL { }
    namespace ca
    {
        namespace __l10
        {
            /// <summary>
            /// ca and cb each spread their structs over three nested namespaces. Keep each struct
            /// in the namespace it is declared in.
            /// </summary>
            public struct bnv { }
        }
        namespace __l5
        {
            public struct bns { }
        }
        namespace __l8
        {
            public struct bnu { }
        }
    }
    namespace cb
    {
        namespace __l10
        {
            public struct bnz { }
        }
        namespace __l5
        {
            public struct bnw { }
        }
        namespace __l8
        {
            public struct bny { }
        }
    }
    public struct tl { }
    public struct tn { }
    public struct to { }
}
namespace QuaveLio
{
    namespace CLI
    {
        public struct NativeLoggerAdapter { }
    }
    public struct GalretiaError { }
    public struct IGalretiaError { }
    public struct IQuaveLioLoggerDelegate { }
}
namespace SolneNor
{
    public struct GalretiaUrl { }
    public struct GalretiaUrlRequest { }
    /// <summary>
    /// HttpMethod and HttpStatus have no named members. Every value must come in by a cast from an
    /// integer, and no value is rejected at compile time or at run time. ToString on one of them
    /// yields only the number.
    /// </summary>
    public enum HttpMethod {  }
    public struct HttpRequestResult { }
    public struct HttpResponse { }
    public enum HttpStatus {  }
    public struct IGalretiaAsynchronousHttpClient { }
    public struct IGalretiaAsynchronousTransaction { }
    public struct IGalretiaAuthenticatingHttpDelegate { }
    public struct IGalretiaUrlRequest { }
    public struct IProxyConfiguration { }
    public struct UrlComponents { }
    public struct UrlParseStatus { }
}
/// <summary>
/// These types sit in the global namespace. Where a namespace in this file declares a type of the
/// same name, reach the global one through global::.
/// </summary>
public struct _Cvtvec { }
public struct _EXCEPTION_POINTERS { }
public struct __std_exception_data { }
public struct __std_type_info_data { }
public struct __type_info_node { }
public struct _s__ThrowInfo { }
namespace a
{
    public struct avp { }
    public struct bef { }
    public struct beg { }
}
namespace aa
{
    /// <summary>
    /// __clr_placement_new_t is declared once in each of many namespaces, and each declaration is
    /// its own type. A pointer to one cannot be used for another, and merging them would change
    /// every signature that names them through their namespace.
    /// </summary>
    public struct __clr_placement_new_t { }
}
namespace ac
{
    public struct __clr_placement_new_t { }
}
namespace ad
{
    public struct __clr_placement_new_t { }
}
namespace ae
{
    public struct __clr_placement_new_t { }
}
namespace ah
{
    public struct __clr_placement_new_t { }
}
namespace ak
{
    public struct __clr_placement_new_t { }
}
namespace an
{
    public struct __clr_placement_new_t { }
}
public struct any { }
namespace aq
{
    public struct __clr_placement_new_t { }
}
namespace ar
{
    public struct __clr_placement_new_t { }
}
namespace at
{
    public struct __clr_placement_new_t { }
}
namespace au
{
    public struct __clr_placement_new_t { }
}
namespace ay
{
    public struct __clr_placement_new_t { }
}
namespace b
{
    public struct Progress { }
}
namespace bb
{
    public struct __clr_placement_new_t { }
}
public struct bdj { }
public struct bdk { }
public struct bdl { }
public struct bfq { }
namespace bi
{
    public struct __clr_placement_new_t { }
}
namespace f
{
    public struct __clr_placement_new_t { }
}
public struct fr { }
namespace g
{
    public struct __clr_placement_new_t { }
}
public struct hg { }
public struct hh { }
/// <summary>
/// ri is nested, so its full name is hu.ri and not a top-level ri.
/// </summary>
public struct hu
{
    public struct ri { }
}
public struct hw { }
namespace i
{
    public struct __clr_placement_new_t { }
}
public struct il { }
public struct io { }
public struct iu { }
public struct iv { }
public struct ix { }
public struct ja { }
public struct jc { }
public struct ji { }
namespace l
{
    public struct __clr_placement_new_t { }
}
public struct lu { }
public struct lv { }
public struct lx { }
public struct mc { }
public struct mh { }
public struct mj { }
public struct ml { }
public struct mn { }
public struct mo { }
public struct mp { }
public struct mq { }
public struct mr { }
public struct ms { }
namespace msclr
{
    public struct bei { }
}
public struct mt { }
public struct mw { }
public struct mx { }
public struct my { }
namespace n
{
    public struct __clr_placement_new_t { }
}
public struct na { }
public struct ne { }
public struct nm { }
public struct nn { }
public struct np { }
public struct nq { }
public struct nr { }
public struct ns { }
public struct nt { }
public struct nu { }
public struct nx { }
public struct ny { }
namespace o
{
    public struct __clr_placement_new_t { }
}
public struct ob { }
public struct oc { }
public struct od { }
public struct of { }
public struct og { }
public struct oi { }
public struct ok { }
public struct ol { }
public struct pg { }
public struct pk { }
public struct pm { }
public struct pn { }
public struct po { }
public struct pp { }
public struct pq { }
public struct pu { }
public struct pv { }
public struct pw { }
public struct px { }
public struct py { }
namespace q
{
    public struct __clr_placement_new_t { }
}
public struct qa { }
public struct qc { }
public struct qe { }
public struct qf { }
public struct qg { }
public struct qh { }
public struct qk { }
public struct qw { }
public struct qx { }
public struct qy { }
public struct qz { }
namespace r
{
    public struct __clr_placement_new_t { }
}
public struct ra { }
public struct rb { }
public struct rc { }
public struct re { }
public struct rf { }
public struct rg { }
public struct rj { }
/// <summary>
/// rt, bob and boc each declare their own _Reallocation_guard2, and the three are separate types.
/// </summary>
public struct rt
{
    public struct _Reallocation_guard2 { }
}
public struct ru { }
public struct rv { }
public struct rw { }
public struct rx { }
public struct sa { }
public struct sd { }
public struct sf { }
public struct sg { }
public struct sh { }
namespace std
{
    /// <summary>
    /// LoggerAdapterPtrBase is the type that QuaveLioLoggerDelegateCLI casts its adapter pointer to
    /// when it releases that pointer.
    /// </summary>
    public struct DiscoveryDocumentResponsePtrBase { }
    public struct DiscoveryDocumentResponseSharedPtr { }
    public struct LoggerAdapterPtrBase { }
    public struct NativeString { }
    public struct PublicDocumentResponsePtrBase { }
    public struct PublicDocumentResponseSharedPtr { }
    public struct ServiceURLVector { }
    public struct _Container_base12 { }
    public struct _Container_proxy { }
    public struct _Exact_args_t { }
    public struct _Iterator_base0 { }
    public struct _Locinfo { }
    public struct _Nontrivial_dummy_type { }
    public struct _One_then_variadic_args_t { }
    public struct _Ref_count_base { }
    public struct _Value_init_tag { }
    public struct _Zero_then_variadic_args_t { }
    public struct aaa { }
    public struct aab { }
    public struct aaf { }
    public struct aar { }
    public struct aas { }
    public struct aat { }
    public struct aav { }
    public struct aaw { }
    public struct aax { }
    public struct aay { }
    public struct abt { }
    public struct aco { }
    public struct acp { }
    public struct acq { }
    public struct acs { }
    public struct acz { }
    public struct ada { }
    public struct adc { }
    public struct ade { }
    public struct adk { }
    public struct adl { }
    public struct adn { }
    public struct ado { }
    public struct adt { }
    public struct adu { }
    public struct adw { }
    public struct aed { }
    public struct aei { }
    public struct aem { }
    public struct aeo { }
    public struct aev { }
    public struct aex { }
    public struct afb { }
    public struct afd { }
    public struct afi { }
    public struct afk { }
    public struct afl { }
    public struct afn { }
    public struct age { }
    public struct agj { }
    public struct agp { }
    public struct ags { }
    public struct agv { }
    public struct ahb { }
    public struct ahc { }
    public struct ahd { }
    public struct ahe { }
    public struct ahg { }
    public struct aij { }
    public struct aik { }
    public struct ail { }
    public struct akf { }
    public struct aki { }
    public struct akr { }
    public struct aks { }
    public struct akt { }
    public struct aku { }
    public struct akv { }
    public struct akw { }
    public struct akx { }
    public struct aky { }
    public struct akz { }
    public struct alb { }
    public struct ald { }
    public struct amn { }
    public struct amo { }
    public struct amp { }
    public struct amq { }
    public struct amr { }
    public struct ams { }
    public struct amt { }
    public struct amu { }
    public struct amv { }
    public struct amw { }
    public struct amx { }
    public struct anm { }
    public struct ann { }
    public struct ano { }
    public struct anp { }
    public struct anq { }
    public struct anr { }
    public struct ans { }
    public struct ant { }
    public struct anu { }
    public struct anv { }
    public struct anw { }
    public struct anx { }
    public struct anz { }
    public struct aoa { }
    public struct aob { }
    public struct aoe { }
    public struct aog { }
    public struct aoh { }
    public struct aoi { }
    public struct aom { }
    public struct aph { }
    public struct apj { }
    public struct aqd { }
    public struct aqf { }
    public struct aqn { }
    public struct aqw { }
    public struct aqz { }
    public struct arm { }
    public struct arn { }
    public struct aro { }
    public struct arp { }
    public struct arq { }
    public struct arr { }
    public struct ars { }
    public struct art { }
    public struct aru { }
    public struct asu { }
    public struct asv { }
    public struct asw { }
    public struct asx { }
    public struct asy { }
    public struct atc { }
    public struct atd { }
    public struct atf { }
    public struct atg { }
    public struct atw { }
    public struct atx { }
    public struct aty { }
    public struct aug { }
    public struct auh { }
    public struct auq { }
    public struct aus { }
    public struct avd { }
    public struct ave { }
    public struct avu { }
    public struct avv { }
    public struct awa { }
    public struct awc { }
    public struct awd { }
    public struct awh { }
    public struct awi { }
    public struct axc { }
    public struct axh { }
    public struct axq { }
    public struct axu { }
    public struct ayb { }
    public struct ayc { }
    public struct ayd { }
    public struct aye { }
    public struct ayf { }
    public struct ayo { }
    public struct ayp { }
    public struct ayr { }
    public struct ays { }
    public struct ayw { }
    public struct azn { }
    public struct bab { }
    public struct bai { }
    public struct baj { }
    public struct bat { }
    public struct bdm { }
    public struct bdn { }
    public struct bee { }
    public struct beh { }
    public struct bej { }
    public struct bek { }
    public struct ben { }
    public struct blg { }
    public struct blh { }
    public struct blk { }
    public struct bls { }
    public struct blt { }
    public struct bmd { }
    public struct bml { }
    public struct bnf { }
    public struct bnk { }
    public struct bnp { }
    public struct bnr { }
    public struct bob
    {
        public struct _Reallocation_guard2 { }
    }
    public struct boc
    {
        public struct _Reallocation_guard2 { }
    }
    public struct bod { }
    public struct boe { }
    public struct bof { }
    public struct bog { }
    public struct boh { }
    public struct boj { }
    public struct bom { }
    public struct bon { }
    public struct boo { }
    public struct bop { }
    public struct boq { }
    public struct bor { }
    public struct bos { }
    public struct bot { }
    public struct bou { }
    public struct bov { }
    public struct box { }
    public struct boz { }
    public struct bpa { }
    public struct bpb { }
    public struct bpc { }
    public struct bpd { }
    public struct bpe { }
    public struct bpf { }
    public struct bpg { }
    public struct bph { }
    public struct bpi { }
    public struct bpk { }
    public struct bpm { }
    public struct bpo { }
    public struct bpq { }
    public struct bps { }
    public struct bpu { }
    public struct bqh { }
    public struct brq { }
    public struct brr { }
    public struct brs { }
    public struct brt { }
    public struct bsm { }
    public struct bsn { }
    public struct bsw { }
    public struct bsx { }
    public struct bsy { }
    public struct bsz { }
    public struct bta { }
    public struct btb { }
    public struct btc { }
    namespace chrono
    {
        public struct SystemTimePoint { }
        public struct ve { }
        public struct vm { }
    }
    namespace cj
    {
        namespace __l3
        {
            public struct wp { }
        }
    }
    public struct error_code { }
    public struct fm { }
    public struct fn { }
    public struct gp { }
    public struct he
    {
        public struct sentry { }
    }
    public struct hv { }
    public struct hz { }
    public struct ios_base { }
    public struct lw { }
    public struct ma { }
    /// <summary>
    /// memory_order declares only memory_order_seq_cst. Any other ordering has to be cast in, and a
    /// switch over this enum has only that one name to match.
    /// </summary>
    public enum memory_order { memory_order_seq_cst }
    public struct mk { }
    public struct mz { }
    public struct nb { }
    public struct nc { }
    public struct nf { }
    public struct no { }
    public struct nv { }
    public struct nw { }
    public struct nz { }
    public struct oa { }
    public struct oh { }
    public struct oj { }
    public struct om { }
    public struct op { }
    public struct pe { }
    public struct piecewise_construct_t { }
    public struct pl { }
    public struct pr { }
    public struct pz { }
    public struct sc { }
    public struct sq { }
    public struct st { }
    public struct su { }
    public struct sv { }
    public struct tq { }
    public struct tt { }
    public struct tu { }
    public struct tv { }
    public struct tw { }
    public struct tx { }
    public struct ty { }
    public struct tz { }
    public struct uh { }
    public struct ui { }
    public struct uk { }
    public struct ul { }
    public struct um { }
    public struct up { }
    public struct uq { }
    public struct ur { }
    public struct us { }
    public struct ut { }
    public struct uu { }
    public struct uv { }
    public struct vd { }
    public struct vr { }
    public struct vs { }
    public struct vt { }
    public struct vu { }
    public struct vv { }
    public struct vw { }
    public struct vx { }
    public struct vy { }
    public struct we { }
    public struct wf { }
    public struct wg { }
    public struct wi { }
    public struct wj { }
    public struct wl { }
    public struct wn { }
    public struct wo { }
    public struct wq { }
    public struct wu { }
    public struct wx { }
    public struct wy { }
    public struct xa { }
    public struct xc { }
    public struct xe { }
    public struct xg { }
    public struct xi { }
    public struct xk { }
    public struct xn
    {
        public struct xo { }
    }
    public struct xp { }
    public struct xy { }
    public struct xz { }
    public struct ya { }
    public struct yd { }
    public struct ye { }
    public struct yf { }
    public struct yg { }
    public struct yh { }
    public struct yi { }
    public struct yj { }
    public struct yk { }
    public struct yl { }
    public struct yq { }
    public struct yr { }
    public struct yv { }
    public struct yw { }
    public struct yx { }
    public struct yy { }
    public struct yz { }
    public struct zd { }
    public struct ze { }
    public struct zt { }
    public struct zu { }
    public struct zv { }
    public struct zw { }
    public struct zx { }
    public struct zy { }
    public struct zz { }
}
/// <summary>
/// This type_info is in the global namespace and is separate from every type declared inside std.
/// </summary>
public struct type_info { }
namespace u
{
    public struct __clr_placement_new_t { }
}
namespace x
{
    public struct __clr_placement_new_t { }
}
