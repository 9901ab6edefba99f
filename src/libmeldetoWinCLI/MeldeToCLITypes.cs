// The managed types of the GACS client wrapper that the other files use and that are declared nowhere else:
// the native enums and their CLI counterparts, the callbacks, and the wrappers the code creates or casts to.
using System;
using System.Collections.Generic;
using SolneNor.CLI;
using QuaveLio.CLI;

namespace MeldeTo
{
    /// <summary>
    /// Each native enum here has a CLI twin with the same members in the same order. The converters
    /// in Module1 map by member name, so a member added to only one side makes the matching switch
    /// throw ArgumentException.
    /// </summary>
    public enum GacsChannel { Production, Test }

    public enum GacsEnvironment { CommercialProduction, CommercialStaging, USGovProduction, USGovStaging }

    public enum GacsStoreType { StorefrontOnPrem, StorefrontCloud, CustomPortal }

    public enum GacsPlatform { Windows, MacOS, Linux, iOS, Android, ChromeOS }

    public enum GacsDocumentsSyncType { SyncAll, SyncExpired, SyncRefreshDue }

    public enum GacsGetFallbackOption { NoFallback, ReturnExpiredOnExpiry, SyncInteractive, SyncSilent }

    /// <summary>
    /// The GACS_GET_SETTING_DOCUMENT_TYPE_* names are aliases with the same values as Public,
    /// Private and Any (0, 1, 2). A switch cannot list both spellings as separate cases, because
    /// duplicate constant labels do not compile.
    /// </summary>
    public enum GacsGetSettingDocumentType
    {
        Public, Private, Any,
        GACS_GET_SETTING_DOCUMENT_TYPE_PUBLIC = Public,
        GACS_GET_SETTING_DOCUMENT_TYPE_PRIVATE = Private,
        GACS_GET_SETTING_DOCUMENT_TYPE_ANY = Any
    }
}

namespace MeldeTo.CLI
{
    /// <summary>
    /// These are the managed counterparts of the enums in MeldeTo. The CLI enum for setting
    /// document types has no alias names.
    /// </summary>
    public enum GacsChannelCLI { Production, Test }

    public enum GacsEnvironmentCLI { CommercialProduction, CommercialStaging, USGovProduction, USGovStaging }

    public enum GacsStoreTypeCLI { StorefrontOnPrem, StorefrontCloud, CustomPortal }

    public enum GacsPlatformCLI { Windows, MacOS, Linux, iOS, Android, ChromeOS }

    public enum GacsDocumentsSyncTypeCLI { SyncAll, SyncExpired, SyncRefreshDue }

    public enum GacsGetFallbackOptionCLI { NoFallback, ReturnExpiredOnExpiry, SyncInteractive, SyncSilent }

    public enum GacsGetSettingDocumentTypeCLI { Public, Private, Any }

    public delegate void GacsFetchDiscoveryDocumentCallbackCLI(GacsFetchDiscoveryDocumentResultCLI result);

    public delegate void GacsFetchPublicDocumentCallbackCLI(GacsFetchPublicDocumentResultCLI result);

    public delegate void GacsConfigurationCallbackCLI(GacsGetHandleResultCLI result);

    public delegate void GacsSyncDocumentsCallbackCLI(GacsSyncDocumentsResultCLI result);

    public delegate void GacsGetBoolSettingCallbackCLI(GacsGetSettingResultCLI<bool> result);

    public delegate void GacsGetIntSettingCallbackCLI(GacsGetSettingResultCLI<int> result);

    public delegate void GacsGetStringSettingCallbackCLI(GacsGetSettingResultCLI<string> result);

    /// <summary>
    /// The JSON, any-value and all-settings callbacks all receive string results. A handler that
    /// needs structure must read it from the string.
    /// </summary>
    public delegate void GacsGetJsonSettingCallbackCLI(GacsGetSettingResultCLI<string> result);

    public delegate void GacsGetAnySettingCallbackCLI(GacsGetSettingResultCLI<string> result);

    public delegate void GacsGetAllSettingsCallbackCLI(GacsGetSettingResultCLI<string> result);

    public delegate void GacsAreSettingsOverridableCallbackCLI(GacsAreSettingsOverridableResultCLI result);

    public class GacsGetDocumentResultCLI<T>
    {
    }

    public class GacsPluginCLI
    {
    }

    public interface IGalretiaHttpHeaderProviderServiceCLI
    {
    }

    public interface IGalretiaAuthenticatingHttpDelegateCLI
    {
    }

    public class GalretiaHttpHeaderProviderServiceCLI : IGalretiaHttpHeaderProviderServiceCLI
    {
    }

    public class GalretiaAuthenticatingHttpDelegateCLI : IGalretiaAuthenticatingHttpDelegateCLI
    {
    }
}

namespace GalretiaIPC.CLI
{
    public class ConnectionInfoCLI
    {
        internal static unsafe ConnectionInfoCLI CreateFromNative(GalretiaIPC.ConnectionInfo* nativeInfo) => new ConnectionInfoCLI();
    }
}

namespace QuaveLio.CLI
{
    public class GalretiaErrorCLI : IGalretiaErrorCLI
    {
        public string Domain { get; }
        public int Code { get; }
        public string Description { get; }
        public Dictionary<string, string> UserInfo { get; }

        /// <summary>
        /// The description is the UserInfo values joined with "; ", in dictionary enumeration
        /// order. For example, values "x" and "y" give "x; y", and a null or empty dictionary gives
        /// an empty description.
        /// </summary>
        public GalretiaErrorCLI(string domain, int code, Dictionary<string, string> userInfo)
            : this(domain, code, string.Join("; ", userInfo?.Values ?? (IEnumerable<string>)Array.Empty<string>()), userInfo)
        {
        }

        public GalretiaErrorCLI(string domain, int code, string description, Dictionary<string, string> userInfo = null)
        {
            // Null arguments are replaced here, so Domain, Description and UserInfo are never null
            // after construction.
            Domain = domain ?? string.Empty;
            Code = code;
            Description = description ?? string.Empty;
            UserInfo = userInfo ?? new Dictionary<string, string>();
        }

        /// <summary>
        /// Only these four properties are serialized, under their C# names.
        /// </summary>
        public string ToJson() => System.Text.Json.JsonSerializer.Serialize(new { Domain, Code, Description, UserInfo });

        /// <summary>
        /// The dictionary is copied, so adding or removing entries on the clone does not change
        /// this instance.
        /// </summary>
        public IGalretiaErrorCLI Clone() => new GalretiaErrorCLI(Domain, Code, Description, new Dictionary<string, string>(UserInfo));

        /// <summary>
        /// For example, domain "Net", code 404 and description "not found" format as "Net 404: not
        /// found".
        /// </summary>
        public override string ToString() => string.Format("{0} {1}: {2}", Domain, Code, Description);
    }
}

namespace SolneNor.CLI
{
    public class UrlComponentsCLI
    {
        [System.Runtime.InteropServices.DllImport("libmeldetoWinCLI.dll", EntryPoint = "ConvertFromNative")]
        internal static unsafe extern UrlComponentsCLI ConvertFromNative(SolneNor.UrlComponents* nativeUrl);
    }

    public class GalretiaUrlCLI
    {
    }

    public class HttpResponseCLI
    {
        public System.Net.HttpStatusCode HttpCode { get; set; }

        /// <summary>
        /// Headers and Body start empty rather than null. They stay non-null unless a caller
        /// assigns null.
        /// </summary>
        public System.Collections.Generic.List<string> Headers { get; set; } = new System.Collections.Generic.List<string>();

        public string Body { get; set; } = "";
    }
}

// The native helpers of the wrapper library that the managed types call to read and release native objects.
internal static unsafe class NativeModule
{
    /// <summary>
    /// Every entry point below is resolved from this one library.
    /// </summary>
    private const string Library = "libmeldetoWinCLI.dll";

    /// <summary>
    /// The returned native text is marshalled as UTF-8.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(Library, EntryPoint = "ToManagedString")]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)]
    internal static extern string ToManagedString(std.NativeString* s);

    [System.Runtime.InteropServices.DllImport(Library, EntryPoint = "ConvertTimePointToDateTime")]
    internal static extern DateTime ConvertTimePointToDateTime(std.chrono.SystemTimePoint* timePoint);

    [System.Runtime.InteropServices.DllImport(Library, EntryPoint = "ReleaseSharedPtr")]
    internal static extern void ReleaseSharedPtr(std.LoggerAdapterPtrBase* ptr);

    [System.Runtime.InteropServices.DllImport(Library, EntryPoint = "ReleaseDiscoveryDocumentResponsePtr")]
    internal static extern void ReleaseDiscoveryDocumentResponsePtr(std.DiscoveryDocumentResponsePtrBase* ptr);

    [System.Runtime.InteropServices.DllImport(Library, EntryPoint = "ReleasePublicDocumentResponsePtr")]
    internal static extern void ReleasePublicDocumentResponsePtr(std.PublicDocumentResponsePtrBase* ptr);

    /// <summary>
    /// The byte count travels with the pointer. Callers in Module1 pass 8 for two-word handles and
    /// 12 for the 12-byte object.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(Library, EntryPoint = "delete")]
    internal static extern void delete(void* p, uint size);
}
