/*
 * Declares the managed contracts for a settings client built around configuration handles.
 * Configuration calls yield an IGacsClientHandleCLI, either inside GacsGetHandleResultCLI or
 * through a GacsConfigurationCallbackCLI, and the setting, document, sync, observer and removal
 * calls take that handle as their first argument. Configuration, store, user and device objects
 * carry the inputs and offer Clone and a typed Equals, while the discovery and public document
 * interfaces expose what was fetched. IGacsRpcClientCLI repeats most client operations without
 * HTTP header and authentication parameters, and the RPC server delegate creates those objects per
 * store and unique client id. Bool results and flags are marshalled as one byte.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using GalretiaIPC.CLI;
using QuaveLio.CLI;
using MeldeTo.CLI;

namespace MeldeTo.CLI {
/// <summary>
/// Async methods report only through their callback parameter and return void, while the
/// synchronous forms of adding a configuration, reading a setting and checking overridability
/// return result wrapper types.
/// </summary>
public interface IGacsClientCLI  {

/// <summary>
/// Takes raw user input and an environment but no handle, so it can be called before any
/// configuration exists; httpHeaders is a plain string-to-string map.
/// </summary>
void AsyncFetchDiscoveryDocument(string userInput, GacsEnvironmentCLI gacsEnvironment, Dictionary<string, string> httpHeaders, GacsFetchDiscoveryDocumentCallbackCLI callback) ;

/// <summary>
/// Needs a handle obtained earlier, plus store and channel, and delivers the document through
/// GacsFetchPublicDocumentCallbackCLI.
/// </summary>
void AsyncFetchPublicDocument(IGacsClientHandleCLI handle, IGacsStoreCLI store, GacsChannelCLI gacsChannel, Dictionary<string, string> httpHeaders, GacsFetchPublicDocumentCallbackCLI callback) ;

/// <summary>
/// First of two overloads: this one has no header provider or authenticating delegate, and the next
/// one takes both explicitly.
/// </summary>
void AsyncFinalizeConfigurationAndGetHandle(IGacsClientHandleCLI handle, IGacsStoreCLI storeDetails, IGacsUserCLI user, GacsConfigurationCallbackCLI callback) ;

void AsyncFinalizeConfigurationAndGetHandle(IGacsClientHandleCLI handle, IGacsStoreCLI storeDetails, IGacsUserCLI user, IGalretiaHttpHeaderProviderServiceCLI headerProvider, IGalretiaAuthenticatingHttpDelegateCLI authHTTPDelegate, GacsConfigurationCallbackCLI callback) ;

/// <summary>
/// Builds a handle from a whole IGacsConfigurationCLI rather than from an earlier handle; the
/// header provider and authenticating delegate go alongside it because the configuration interface
/// has no setter for either.
/// </summary>
void AsyncAddConfigurationAndGetHandle(IGacsConfigurationCLI gacsConfiguration, IGalretiaHttpHeaderProviderServiceCLI headerProvider, IGalretiaAuthenticatingHttpDelegateCLI authHTTPDelegate, GacsConfigurationCallbackCLI callback) ;

/// <summary>
/// Hybrid variant that adds a private configuration endpoint, given as
/// SolneNor.CLI.UrlComponentsCLI, on top of the configuration.
/// </summary>
void AsyncAddHybridConfigurationAndGetHandle(IGacsConfigurationCLI gacsConfiguration, SolneNor.CLI.UrlComponentsCLI privateConfigEndpointUrl, IGalretiaHttpHeaderProviderServiceCLI headerProvider, IGalretiaAuthenticatingHttpDelegateCLI authHTTPDelegate, GacsConfigurationCallbackCLI callback) ;

/// <summary>
/// Takes the configuration as a JSON string instead of an IGacsConfigurationCLI, so user, channel,
/// environment and headers come as separate arguments; the parameter named userDisambiguationId is
/// an IGacsUserCLI, not a string.
/// </summary>
void AsyncAddHybridConfigurationFromJsonAndGetHandle(string jsonPayload, IGacsUserCLI userDisambiguationId, GacsChannelCLI gacsChannel, GacsEnvironmentCLI gacsEnvironment, Dictionary<string, string> httpHeaders, GacsConfigurationCallbackCLI callback) ;

/// <summary>
/// Blocking counterpart of AsyncAddConfigurationAndGetHandle; the handle and any failure come back
/// together in GacsGetHandleResultCLI.
/// </summary>
GacsGetHandleResultCLI AddConfigurationAndGetHandle(IGacsConfigurationCLI gacsConfiguration, IGalretiaHttpHeaderProviderServiceCLI headerProvider, IGalretiaAuthenticatingHttpDelegateCLI authHTTPDelegate) ;

/// <summary>
/// Takes only the configuration, without the header provider or authenticating delegate the add
/// methods need.
/// </summary>
GacsGetHandleResultCLI GetHandleForConfiguration(IGacsConfigurationCLI gacsConfiguration) ;

[return: MarshalAs(UnmanagedType.U1)] bool HasValidDocumentsForConfiguration(IGacsConfigurationCLI gacsConfiguration) ;

/// <summary>
/// Returns a bool and passes the error by ref so the callee can replace the caller's error object;
/// C# requires a ref argument to be definitely assigned, so callers must initialise the variable
/// first, even to null.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)] bool RemoveGacsConfiguration(IGacsClientHandleCLI handle, ref IGalretiaErrorCLI error) ;

/// <summary>
/// Same handle-plus-ref-error shape as RemoveGacsConfiguration.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)] bool RemoveAndDeleteGacsConfiguration(IGacsClientHandleCLI handle, ref IGalretiaErrorCLI error) ;

/// <summary>
/// Document getters wrap the typed response in GacsGetDocumentResultCLI&lt;T&gt;, with T the
/// discovery or public document interface.
/// </summary>
GacsGetDocumentResultCLI<IGacsDiscoveryDocumentResponseCLI> GetDiscoveryDocument(IGacsClientHandleCLI handle) ;

GacsGetDocumentResultCLI<IGacsPublicDocumentResponseCLI> GetPublicDocument(IGacsClientHandleCLI handle) ;

/// <summary>
/// The four settings checks split along two axes, public versus private and configured versus
/// available, and each reports errors through the ref parameter like the removal calls.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)] bool IsPublicSettingsConfigured(IGacsClientHandleCLI handle, ref IGalretiaErrorCLI error) ;

[return: MarshalAs(UnmanagedType.U1)] bool IsPrivateSettingsConfigured(IGacsClientHandleCLI handle, ref IGalretiaErrorCLI error) ;

[return: MarshalAs(UnmanagedType.U1)] bool IsPublicSettingsAvailable(IGacsClientHandleCLI handle, ref IGalretiaErrorCLI error) ;

[return: MarshalAs(UnmanagedType.U1)] bool IsPrivateSettingsAvailable(IGacsClientHandleCLI handle, ref IGalretiaErrorCLI error) ;

/// <summary>
/// Observers are registered per handle; OnSyncComplete receives the handle, so one observer
/// registered on several handles can tell them apart.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)] bool AddSyncObserver(IGacsClientHandleCLI handle, IGacsSyncObserverCLI observer, ref IGalretiaErrorCLI error) ;

[return: MarshalAs(UnmanagedType.U1)] bool RemoveSyncObserver(IGacsClientHandleCLI handle, IGacsSyncObserverCLI observer, ref IGalretiaErrorCLI error) ;

void AsyncSyncDocuments(IGacsClientHandleCLI handle, GacsDocumentsSyncTypeCLI syncType, GacsSyncDocumentsCallbackCLI callback) ;

/// <summary>
/// Typed getters share the handle, category, key and options shape; GetJsonSetting returns string
/// just like GetStringSetting, so the two differ only in which method is called, not in the C#
/// result type.
/// </summary>
GacsGetSettingResultCLI<bool> GetBoolSetting(IGacsClientHandleCLI handle, string category, string key, IGacsGetSettingOptionsCLI options) ;

GacsGetSettingResultCLI<int> GetIntSetting(IGacsClientHandleCLI handle, string category, string key, IGacsGetSettingOptionsCLI options) ;

GacsGetSettingResultCLI<string> GetStringSetting(IGacsClientHandleCLI handle, string category, string key, IGacsGetSettingOptionsCLI options) ;

GacsGetSettingResultCLI<string> GetJsonSetting(IGacsClientHandleCLI handle, string category, string key, IGacsGetSettingOptionsCLI options) ;

/// <summary>
/// Each async getter has its own callback delegate type matching the value type of its synchronous
/// twin.
/// </summary>
void AsyncGetBoolSetting(IGacsClientHandleCLI handle, string category, string key, IGacsGetSettingOptionsCLI options, GacsGetBoolSettingCallbackCLI callback) ;

void AsyncGetIntSetting(IGacsClientHandleCLI handle, string category, string key, IGacsGetSettingOptionsCLI options, GacsGetIntSettingCallbackCLI callback) ;

void AsyncGetStringSetting(IGacsClientHandleCLI handle, string category, string key, IGacsGetSettingOptionsCLI options, GacsGetStringSettingCallbackCLI callback) ;

void AsyncGetJsonSetting(IGacsClientHandleCLI handle, string category, string key, IGacsGetSettingOptionsCLI options, GacsGetJsonSettingCallbackCLI callback) ;

/// <summary>
/// Takes neither category nor key, only options, and has no synchronous counterpart in this
/// interface.
/// </summary>
void AsyncGetAllSettingsAsJson(IGacsClientHandleCLI handle, IGacsGetSettingOptionsCLI options, GacsGetAllSettingsCallbackCLI callback) ;

/// <summary>
/// Works on a whole category, so unlike the getters it takes no key.
/// </summary>
GacsAreSettingsOverridableResultCLI AreSettingsOverridableForCategory(IGacsClientHandleCLI handle, string category, IGacsGetSettingOptionsCLI options) ;

void AsyncAreSettingsOverridableForCategory(IGacsClientHandleCLI handle, string category, IGacsGetSettingOptionsCLI options, GacsAreSettingsOverridableCallbackCLI callback) ;
}


/// <summary>
/// HandleString gives a text form of the handle, and IsValid lets callers test a handle before
/// passing it to the calls above.
/// </summary>
public interface IGacsClientHandleCLI {
string HandleString {
    get;
        }
bool IsValid {
    [return: MarshalAs(UnmanagedType.U1)] get;
        }
string ToString() ;

/// <summary>
/// This typed Equals is an overload, not an override of object.Equals, so hash-based collections
/// still use the implementer's object.Equals and GetHashCode.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)] bool Equals(IGacsClientHandleCLI other) ;
}


/// <summary>
/// Mutable configuration: four setters fill environment, store, user and channel, and each optional
/// part has a Has flag paired with its getter, so check HasStoreDetails before reading
/// StoreDetails.
/// </summary>
public interface IGacsConfigurationCLI {
void SetEnvironment(GacsEnvironmentCLI env) ;

void SetStoreDetails(IGacsStoreCLI details) ;

void SetUser(IGacsUserCLI user) ;

void SetGacsChannel(GacsChannelCLI channel) ;

bool IsValid {
    [return: MarshalAs(UnmanagedType.U1)] get;
        }

GacsEnvironmentCLI Environment {
get;
        }

bool HasUserInput {
    [return: MarshalAs(UnmanagedType.U1)] get;
        }

/// <summary>
/// UserInput has only a getter and the HasUserInput flag; no setter in this interface writes it.
/// </summary>
string UserInput {
get;
        }

bool HasStoreDetails {
    [return: MarshalAs(UnmanagedType.U1)] get;
        }

IGacsStoreCLI StoreDetails {
get;
        }

bool HasUser {
    [return: MarshalAs(UnmanagedType.U1)] get;
        }

IGacsUserCLI User {
get;
        }

GacsChannelCLI GacsChannel {
get;
        }

string ToString() ;

[return: MarshalAs(UnmanagedType.U1)] bool Equals(IGacsConfigurationCLI other) ;

/// <summary>
/// Clone returns the same interface type, as it does on store, user and device.
/// </summary>
IGacsConfigurationCLI Clone() ;
}


/// <summary>
/// Read-only device description: getters only, plus Clone and a typed Equals.
/// </summary>
public interface IGacsDeviceCLI {
bool IsValid {
    [return: MarshalAs(UnmanagedType.U1)] get;
        }

string DeviceId {
get;
        }

string OsVersion {
get;
        }

GacsPlatformCLI Platform {
get;
        }

/// <summary>
/// Plugins is exposed as a List of GacsPluginCLI rather than a read-only collection type.
/// </summary>
List<GacsPluginCLI> Plugins {
get;
        }

string ProductName {
get;
        }

string SubProductName {
get;
        }

string ProductVersion {
get;
        }

string PlatformString {
get;
        }

string ToString() ;

[return: MarshalAs(UnmanagedType.U1)] bool Equals(IGacsDeviceCLI other) ;

IGacsDeviceCLI Clone() ;
}


/// <summary>
/// Read-only view of a fetched discovery document: PreferredServiceUrl is a single ServiceURLCLI,
/// while ServiceURLs and AllowedWebStoreURLs are lists.
/// </summary>
public interface IGacsDiscoveryDocumentResponseCLI {
ServiceURLCLI PreferredServiceUrl {
    get;
        }

List<ServiceURLCLI> ServiceURLs {
    get;
        }

List<ServiceURLCLI> AllowedWebStoreURLs {
    get;
        }

string ClientInput {
    get;
        }

string StoreAdditionAllowType {
    get;
        }

/// <summary>
/// Both endpoints use SolneNor.CLI.UrlComponentsCLI, the same type
/// AsyncAddHybridConfigurationAndGetHandle takes as its private endpoint.
/// </summary>
SolneNor.CLI.UrlComponentsCLI PrivateEndpointUrl {
    get;
        }

SolneNor.CLI.UrlComponentsCLI PublicEndpointUrl {
    get;
        }

bool IsSettingAvailable {
    [return: MarshalAs(UnmanagedType.U1)] get;
        }

string DiscoveryPayloadString {
get;
        }
}


public interface IGacsGetOptionsCLI {
GacsGetFallbackOptionCLI FallbackOption {
get;
        }
}


/// <summary>
/// Extends IGacsGetOptionsCLI, so every setting options object carries both FallbackOption and
/// DocumentType.
/// </summary>
public interface IGacsGetSettingOptionsCLI : IGacsGetOptionsCLI {
GacsGetSettingDocumentTypeCLI DocumentType {
get;
        }
}


/// <summary>
/// Read-only view of a fetched public document; RequiresClientAuthentication and UseForAppConfig
/// are one-byte marshalled flags.
/// </summary>
public interface IGacsPublicDocumentResponseCLI {
string ObrotroCloudCustomerId {
    get;
        }

GacsUrlInfoCLI MigrationUrlInfo {
    get;
        }

SolneNor.CLI.UrlComponentsCLI Url {
    get;
        }

bool RequiresClientAuthentication {
    [return: MarshalAs(UnmanagedType.U1)] get;
        }

string SettingType {
    get;
        }

string SettingsPayloadString {
    get;
        }

string Name {
    get;
        }

string Description {
    get;
        }

bool UseForAppConfig {
    [return: MarshalAs(UnmanagedType.U1)] get;
        }
}


/// <summary>
/// Extends the sync observer, so an implementer must handle OnSyncComplete as well as
/// default-configuration changes, which deliver the new handle.
/// </summary>
public interface IGacsRpcChangeObserverCLI : IGacsSyncObserverCLI {
void OnDefaultConfigurationDidChange(IGacsClientHandleCLI newHandle) ;
}


/// <summary>
/// Repeats most IGacsClientCLI operations, but its add and finalize methods take no header provider
/// or authenticating delegate, and it adds GetAnySetting and AsyncGetAnySetting.
/// </summary>
public interface IGacsRpcClientCLI {
void AsyncFetchDiscoveryDocument(string userInput, GacsEnvironmentCLI gacsEnvironment, Dictionary<string, string> httpHeaders, GacsFetchDiscoveryDocumentCallbackCLI callback) ;

void AsyncFetchPublicDocument(IGacsClientHandleCLI handle, IGacsStoreCLI store, GacsChannelCLI gacsChannel, Dictionary<string, string> httpHeaders, GacsFetchPublicDocumentCallbackCLI callback) ;

void AsyncFinalizeConfigurationAndGetHandle(IGacsClientHandleCLI handle, IGacsStoreCLI storeDetails, IGacsUserCLI user, GacsConfigurationCallbackCLI callback) ;

void AsyncAddConfigurationAndGetHandle(IGacsConfigurationCLI gacsConfiguration, GacsConfigurationCallbackCLI callback) ;

void AsyncAddHybridConfigurationAndGetHandle(IGacsConfigurationCLI gacsConfiguration, SolneNor.CLI.UrlComponentsCLI privateConfigEndpointUrl, GacsConfigurationCallbackCLI callback) ;

void AsyncAddHybridConfigurationFromJsonAndGetHandle(string jsonPayload, IGacsUserCLI userDisambiguationId, GacsChannelCLI gacsChannel, GacsEnvironmentCLI gacsEnvironment, Dictionary<string, string> httpHeaders, GacsConfigurationCallbackCLI callback) ;

GacsGetHandleResultCLI AddConfigurationAndGetHandle(IGacsConfigurationCLI gacsConfiguration) ;

GacsGetHandleResultCLI GetHandleForConfiguration(IGacsConfigurationCLI gacsConfiguration) ;

[return: MarshalAs(UnmanagedType.U1)] bool HasValidDocumentsForConfiguration(IGacsConfigurationCLI gacsConfiguration) ;

[return: MarshalAs(UnmanagedType.U1)] bool RemoveGacsConfiguration(IGacsClientHandleCLI handle, ref IGalretiaErrorCLI errorCLI) ;

[return: MarshalAs(UnmanagedType.U1)] bool RemoveAndDeleteGacsConfiguration(IGacsClientHandleCLI handle, ref IGalretiaErrorCLI errorCLI) ;

GacsGetDocumentResultCLI<IGacsDiscoveryDocumentResponseCLI> GetDiscoveryDocument(IGacsClientHandleCLI handle) ;

GacsGetDocumentResultCLI<IGacsPublicDocumentResponseCLI> GetPublicDocument(IGacsClientHandleCLI handle) ;

[return: MarshalAs(UnmanagedType.U1)] bool IsPublicSettingsConfigured(IGacsClientHandleCLI handle, ref IGalretiaErrorCLI errorCLI) ;

[return: MarshalAs(UnmanagedType.U1)] bool IsPrivateSettingsConfigured(IGacsClientHandleCLI handle, ref IGalretiaErrorCLI errorCLI) ;

[return: MarshalAs(UnmanagedType.U1)] bool IsPublicSettingsAvailable(IGacsClientHandleCLI handle, ref IGalretiaErrorCLI errorCLI) ;

[return: MarshalAs(UnmanagedType.U1)] bool IsPrivateSettingsAvailable(IGacsClientHandleCLI handle, ref IGalretiaErrorCLI errorCLI) ;

void AsyncSyncDocuments(IGacsClientHandleCLI handle, GacsDocumentsSyncTypeCLI syncType, GacsSyncDocumentsCallbackCLI callback) ;

[return: MarshalAs(UnmanagedType.U1)] bool AddSyncObserver(IGacsClientHandleCLI handle, IGacsSyncObserverCLI observer, ref IGalretiaErrorCLI errorCLI) ;

[return: MarshalAs(UnmanagedType.U1)] bool RemoveSyncObserver(IGacsClientHandleCLI handle, IGacsSyncObserverCLI observer, ref IGalretiaErrorCLI errorCLI) ;

GacsGetSettingResultCLI<bool> GetBoolSetting(IGacsClientHandleCLI handle, string category, string key, IGacsGetSettingOptionsCLI options) ;

GacsGetSettingResultCLI<int> GetIntSetting(IGacsClientHandleCLI handle, string category, string key, IGacsGetSettingOptionsCLI options) ;

GacsGetSettingResultCLI<string> GetStringSetting(IGacsClientHandleCLI handle, string category, string key, IGacsGetSettingOptionsCLI options) ;

GacsGetSettingResultCLI<string> GetJsonSetting(IGacsClientHandleCLI handle, string category, string key, IGacsGetSettingOptionsCLI options) ;

/// <summary>
/// The only getter with an untyped object value; its third parameter is named settingName where the
/// others, AsyncGetAnySetting included, use key.
/// </summary>
GacsGetSettingResultCLI<object> GetAnySetting(IGacsClientHandleCLI handle, string category, string settingName, IGacsGetSettingOptionsCLI options) ;

void AsyncGetBoolSetting(IGacsClientHandleCLI handle, string category, string key, IGacsGetSettingOptionsCLI options, GacsGetBoolSettingCallbackCLI callback) ;

void AsyncGetIntSetting(IGacsClientHandleCLI handle, string category, string key, IGacsGetSettingOptionsCLI options, GacsGetIntSettingCallbackCLI callback) ;

void AsyncGetStringSetting(IGacsClientHandleCLI handle, string category, string key, IGacsGetSettingOptionsCLI options, GacsGetStringSettingCallbackCLI callback) ;

void AsyncGetJsonSetting(IGacsClientHandleCLI handle, string category, string key, IGacsGetSettingOptionsCLI options, GacsGetJsonSettingCallbackCLI callback) ;

void AsyncGetAnySetting(IGacsClientHandleCLI handle, string category, string key, IGacsGetSettingOptionsCLI options, GacsGetAnySettingCallbackCLI callback) ;

void AsyncGetAllSettingsAsJson(IGacsClientHandleCLI handle, IGacsGetSettingOptionsCLI options, GacsGetAllSettingsCallbackCLI callback) ;

GacsAreSettingsOverridableResultCLI AreSettingsOverridableForCategory(IGacsClientHandleCLI handle, string category, IGacsGetSettingOptionsCLI options) ;

void AsyncAreSettingsOverridableForCategory(IGacsClientHandleCLI handle, string category, IGacsGetSettingOptionsCLI options, GacsAreSettingsOverridableCallbackCLI callback) ;
}


/// <summary>
/// Connection delegate on the client side: shouldConnectToServer returns a one-byte bool for a
/// ConnectionInfoCLI, and onDisconnected receives a reason string; these two names are lower camel
/// case, unlike the rest of the file.
/// </summary>
public interface IGacsRpcClientDelegateCLI {
[return: MarshalAs(UnmanagedType.U1)] bool shouldConnectToServer(ConnectionInfoCLI connectionInfo) ;

void onDisconnected(string reason) ;
}


/// <summary>
/// Per-client state is keyed by uniqueClientId in OnClientWillBeDestroyed and
/// SetDefaultConfigurationHandle, the same id the server delegate methods take.
/// </summary>
public interface IGacsRpcServerCLI {
[return: MarshalAs(UnmanagedType.U1)] bool Start() ;

void Stop() ;

void Wait() ;

void OnClientWillBeDestroyed(string uniqueClientId, IGacsClientCLI client) ;

void SetDefaultConfigurationHandle(string uniqueClientId, IGacsClientHandleCLI handle) ;
}


/// <summary>
/// Supplies, per store and unique client id, the authenticating delegate and header provider that
/// the IGacsClientCLI add methods take as parameters, and looks up a client and its default
/// configuration handle by that id.
/// </summary>
public interface IGacsRpcServerDelegateCLI {
[return: MarshalAs(UnmanagedType.U1)] bool shouldConnectToClient(ConnectionInfoCLI connectionInfo) ;

IGalretiaAuthenticatingHttpDelegateCLI CreateAuthenticatedHttpDelegate(IGacsStoreCLI storeDetails, string uniqueClientId) ;

IGalretiaHttpHeaderProviderServiceCLI CreateHttpHeaderProviderService(IGacsStoreCLI storeDetails, string uniqueClientId) ;

IGacsClientCLI ClientForClientUniqueId(string uniqueClientId) ;

IGacsClientHandleCLI DefaultConfigurationHandleForClientUniqueId(string uniqueClientId) ;
}


/// <summary>
/// Store description with type, store and gateway URLs and an auth domain, plus IsValid, a typed
/// Equals and Clone.
/// </summary>
public interface IGacsStoreCLI {
GacsStoreTypeCLI StoreType {
    get;
        }

SolneNor.CLI.UrlComponentsCLI StoreUrlComponents {
    get;
        }

SolneNor.CLI.UrlComponentsCLI GatewayUrlComponents {
    get;
        }

string AuthDomain {
    get;
        }

string ToString() ;

bool IsValid {
    [return: MarshalAs(UnmanagedType.U1)] get;
        }

[return: MarshalAs(UnmanagedType.U1)] bool Equals(IGacsStoreCLI other) ;

IGacsStoreCLI Clone() ;
}


/// <summary>
/// OnSyncComplete receives a GalretiaErrorCLI value, not the IGalretiaErrorCLI interface that the
/// ref parameters use.
/// </summary>
public interface IGacsSyncObserverCLI {
void OnSyncComplete(IGacsClientHandleCLI handle, GalretiaErrorCLI error) ;
}


/// <summary>
/// User identity reduced to one disambiguation string, with IsValid, a typed Equals and Clone.
/// </summary>
public interface IGacsUserCLI {
string UserDisambiguationId {
    get;
        }

string ToString() ;

bool IsValid {
    [return: MarshalAs(UnmanagedType.U1)] get;
        }

[return: MarshalAs(UnmanagedType.U1)] bool Equals(IGacsUserCLI other) ;

IGacsUserCLI Clone() ;
}
}
