// Native types of the C++/CLI code that Module1 names only as pointees, tags and enums: the
// native headers (STL, ATL, the installer's own libraries) are not here, so each stands as an empty declaration.
global using FragmentEntry = std.FragmentEntry;

namespace ATL
{
    /// <summary>
    /// Every type here is an empty struct, so it stays unmanaged and pointers to it compile. Adding
    /// a field of reference type would make it managed and break every pointer use.
    /// </summary>
    struct AtlCharUnit { }
    struct BlvHandle { }
    struct BlwHandle { }
    struct BlyHandle { }
    struct BmaHandle { }
    struct BmcHandle { }
    struct BmeHandle { }
    struct BmgHandle { }
    struct BmiHandle { }
    struct BmkHandle { }
    struct BmmHandle { }
    struct BmoHandle { }
    struct BmqHandle { }
    struct BmsHandle { }
    struct CAtlBaseModule { }
    struct CComBSTR { }
    struct CComCriticalSection { }
    struct CComVariant { }
    struct CFileTimeSpan { }
    struct CNilStringData { }
    struct CWin32Heap { }
    struct IAtlStringMgr { }
    struct NativeHandle { }
    struct PathBuffer { }
    struct StringBuffer { }
}
/// <summary>
/// Global names that repeat names in ATL, GalretiaHLib or std are separate types. Pointers to one
/// do not convert to the other, so they cannot be merged without changing the signatures that use
/// them.
/// </summary>
struct AgzHandle { }
struct AllocatorBase { }
struct AnalyticsProperty { }
struct AtlCharUnit { }
struct BufferHeader { }
struct CArchive { }
struct CCompareHelpers
{
    internal struct CStringLessNoCase { }
}
struct CComponent
{
    /// <summary>
    /// An empty enum still has int as its underlying type, so any int converts to it by cast, and
    /// its default is 0.
    /// </summary>
    internal enum Type { }
}
struct CComponentManager { }
struct CDumpContext { }
struct CFileOperation { }
struct CInstalledClientPkg { }
struct CMsiDataReader { }
struct CMsiDatabase { }
struct CMsiHandle { }
struct CPackage { }
struct CProcess_Execution_help { }
struct CRebrandingHelper { }
struct CVersion { }
struct CbwHolder { }
struct CesHolder { }
struct CetHolder { }
struct CetValue { }
struct CharAllocator { }
struct CompactStringStorage { }
struct ComponentWrapper { }
struct ContextHandleB
{
    internal struct CData { }
}
struct ContextHandleC { }
struct ContextHandleD { }
struct DiyFloat { }
struct ElementHandle { }
struct EmptyBufferHolder { }
struct FormatRef { }
struct FragmentAllocator { }
struct FragmentCursor { }
struct FragmentList { }
struct GalretiaAnalytics { }
namespace GalretiaHLib
{
    struct AgzHandle { }
    struct CCompareHelpers
    {
        internal struct CStringLessNoCase { }
    }
    struct CVersion { }
    struct LogEntryType
    {
        /// <summary>
        /// The values follow declaration order: Error = 0, Warning = 1, Information = 2. Reordering
        /// the members changes every stored or cast value.
        /// </summary>
        internal enum Value { Error, Warning, Information }
    }
    struct RefCountHandle
    {
        internal struct CData { }
    }
    struct SharedDataHandle
    {
        internal struct CData { }
    }
}
namespace GalretiaInstallHelpers
{
}
struct GcHandleHolder { }
struct HINSTANCE__ { }
struct IGalretiaAnalytics { }
struct IndexedVector { }
struct IteratorPair { }
struct ListIterator { }
struct MoveVectorA { }
struct MoveVectorB { }
struct MoveVectorPairC { }
struct MoveVectorPairD { }
struct NativeBlock { }
struct NativeBuffer { }
struct NativeHandle { }
struct ObrotroUtility
{
    internal struct GALRIZOHelper { }
    internal struct ProcessExecution { }
}
struct OldClientsHandler
{
    internal struct _MSIDetail { }
}
struct OwnedBlock8 { }
struct OwnedBlock8Alt { }
struct PendingBufferHolder { }
struct PlacementTags
{
    /// <summary>
    /// Each nested __clr_placement_new_t is its own type, distinct from the same-named tag in every
    /// other struct and from the global one, so they are not interchangeable.
    /// </summary>
    internal struct __clr_placement_new_t { }
}
struct PlacementTagsAlt
{
    internal struct __clr_placement_new_t { }
}
struct PlacementUnitA
{
    internal struct __clr_placement_new_t { }
}
struct PlacementUnitB
{
    internal struct __clr_placement_new_t { }
}
struct PlacementUnitC
{
    internal struct __clr_placement_new_t { }
}
struct PlacementUnitD
{
    internal struct __clr_placement_new_t { }
}
struct PlacementUnitE
{
    internal struct __clr_placement_new_t { }
}
struct PlacementUnitF
{
    internal struct __clr_placement_new_t { }
}
struct PlacementUnitG
{
    internal struct __clr_placement_new_t { }
}
struct ProcessManager
{
    /// <summary>
    /// This enum is empty like Type above, so only casts produce its values.
    /// </summary>
    internal enum WORKSPACE_PROCESS_EXIT_TYPE { }
    internal struct WorkspaceProcessExitOptions { }
}
struct ProxyBase24 { }
struct ProxyBase24Alt { }
struct RebootManager { }
struct SbVector { }
struct ScVector { }
struct Store { }
struct StringAllocator { }
struct StringHeap { }
struct StringPointer { }
struct StringStorage
{
    internal struct _Bxty { }
}
struct UpdateServiceCommunication { }
struct ValueHolder { }
struct VariadicVector { }
struct VectorIterator { }
struct VectorPointer { }
struct VectorRange { }
struct VectorStorage { }
namespace WelmeNex
{
    /// <summary>
    /// This is public, unlike the rest, which default to internal. It is a different type from the
    /// global ComponentWrapper.
    /// </summary>
    public struct ComponentWrapper { }
}
struct WideBuffer2 { }
struct _Exact_args_t { }
struct _One_then_variadic_args_t { }
/// <summary>
/// Named after Windows SDK structs but empty. sizeof here is 1, so nothing may read, copy or step
/// over the native data through these types.
/// </summary>
struct _RTL_CRITICAL_SECTION { }
struct _SECURITY_ATTRIBUTES { }
struct _Zero_then_variadic_args_t { }
struct __clr_placement_new_t { }
struct _variant_t { }
namespace aa
{
}
struct ab
{
    internal struct __clr_placement_new_t { }
}
struct af
{
    internal struct __clr_placement_new_t { }
}
struct aj
{
    internal struct __clr_placement_new_t { }
}
struct ak
{
    internal struct __clr_placement_new_t { }
}
struct ame { }
struct amf { }
struct amg { }
struct amh { }
struct ami { }
struct amj { }
struct aml { }
struct amm { }
struct amn { }
struct amp { }
struct amq { }
struct amr { }
struct aob { }
struct aol { }
struct aom { }
struct aot { }
struct aou { }
struct apb { }
struct apc { }
struct apd { }
struct ape { }
struct aq
{
    internal struct __clr_placement_new_t { }
}
struct ar
{
    internal struct __clr_placement_new_t { }
}
struct ax
{
    internal struct __clr_placement_new_t { }
}
struct ay
{
    internal struct __clr_placement_new_t { }
}
struct bb
{
    internal struct __clr_placement_new_t { }
}
struct bh
{
    internal struct __clr_placement_new_t { }
}
struct bj
{
    internal struct __clr_placement_new_t { }
}
struct configParams { }
namespace d
{
    struct ArgCy { }
    struct ArgKy { }
    struct ArgKz { }
    struct ArgLc { }
    struct ArgLd { }
    struct ArgLf { }
    struct ArgLm { }
    struct ArgLn { }
    struct ArgLo { }
    struct ArgLr { }
    struct ArgLt { }
    struct ArgLu { }
    struct ArgLw { }
    struct ArgLx { }
    struct ArgMb { }
}
struct fe { }
struct k
{
    internal struct __clr_placement_new_t { }
}
struct l
{
    internal struct __clr_placement_new_t { }
}
namespace msclr
{
    namespace interop
    {
        // holds the native strings that marshal_as makes, freed on Dispose; the wrappers make none
        internal class marshal_context : System.IDisposable
        {
            /// <summary>
            /// Dispose does nothing, so a using block around a context costs nothing and disposing
            /// twice is harmless.
            /// </summary>
            public void Dispose() { }
        }
    }
}
namespace std
{
    struct AllocBlock { }
    struct AllocTraits { }
    struct Allocator { }
    struct Allocator20 { }
    struct Allocator24 { }
    struct Allocator24Alt { }
    struct AllocatorRef { }
    struct AllocatorView { }
    struct ArrayHolder { }
    struct CharRangeInit { }
    struct CompactStringStorage { }
    struct CompareHandle { }
    struct CompareHandleAlt { }
    struct CompareHandleBase { }
    struct ComparerBase { }
    struct CompressedAllocator { }
    struct CompressedAllocatorAlt { }
    struct CompressedAllocatorBase { }
    struct CompressedPairBase { }
    struct ConstTreeIterator { }
    struct ControlLink { }
    struct Element20 { }
    struct Element24 { }
    struct Element24Alt { }
    struct ElementBuffer { }
    struct ElementPtr { }
    struct ElementVector { }
    struct FormatRef { }
    struct ForwardRange { }
    /// <summary>
    /// This is the target of the project-wide FragmentEntry alias. Moving or renaming it breaks
    /// every bare FragmentEntry.
    /// </summary>
    struct FragmentEntry { }
    struct HandleBox { }
    struct IndexedVector { }
    struct InitOneArg { }
    struct InitZeroArg { }
    struct InsertCursor { }
    struct IteratorHolder { }
    struct IteratorRange { }
    struct ListBase { }
    struct ListEnds { }
    struct ListIterator2 { }
    struct ListSentinel { }
    struct MoveSource { }
    struct NativeBuffer { }
    struct NodeAllocator { }
    struct NodeAllocator2 { }
    struct NodeBlock { }
    struct NodeBlock2 { }
    struct NodePair { }
    struct NodePointer { }
    struct NodePtr { }
    struct NodeRange { }
    struct NodeSlot { }
    struct OwnedBlock8 { }
    struct OwnedBlock8Alt { }
    struct PropertyAllocator { }
    struct PropertyBuffer { }
    struct ProxyBase20 { }
    struct ProxyBase24 { }
    struct ProxyBase24Alt { }
    struct RangeView { }
    struct SetComparer { }
    struct SizeInfo { }
    struct SmallInit { }
    struct StoreAllocator { }
    struct StoreHolder { }
    struct StoreIterator { }
    struct StreamBuffer { }
    struct StreamGuard
    {
        internal struct sentry { }
    }
    struct StreamState { }
    struct TreeBase { }
    struct TreeIterator { }
    struct TreeNodeLink { }
    struct ValueAllocatorBase { }
    struct ValueGuard { }
    struct ValueVector { }
    struct Vector20 { }
    struct VectorBuffer20 { }
    struct VectorBuffer24 { }
    struct VectorBuffer24Alt { }
    struct VectorHeader { }
    struct VectorHeaderAlt { }
    struct _Container_base0 { }
    struct _Exact_args_t { }
    struct _Fake_allocator { }
    struct _Fake_proxy_ptr_impl { }
    struct _Iterator_base12 { }
    struct _One_then_variadic_args_t { }
    struct _Ref_count_base { }
    struct _Zero_then_variadic_args_t { }
    struct exception_ptr { }
}
struct tagVARIANT { }
struct thread { }
struct type_info { }
struct uu { }
struct uv { }
struct uw { }
struct ux { }
struct wg { }
struct wh { }
