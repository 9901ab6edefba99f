/*
 * Answers get and set requests for string setting keys. Each key is routed to a private handler
 * that reads or writes one setting and wraps the outcome in a SettingResponse carrying a status, a
 * message and, on success, a SettingData. The constructor initializes the CCM SDK, a Controller
 * with USB, input and webcam managers, the desktop settings objects and the audio and webcam
 * session names, and the finalizer tears the controller and SDK down again. Handlers draw on these
 * shared members, on CcmSdk security and profile calls, on native audio and webcam enumeration,
 * and on the current user and local machine registry. Every handler catches its own exceptions and
 * turns them into an error response, so GetSetting and SetSetting return a response rather than
 * throwing.
 */
using System.Collections;
using System.Runtime.InteropServices;
using Obrotro.CCM.ClientLibrary;
using Obrotro.Diagnostics.Tracing;
using Obrotro.RedirectionManager;
using Obrotro.Settings.Common.Models.Responses;
using Obrotro.Settings.Common.Models.SessionWindow;
using Obrotro.Settings.Common.Models.System;
using Obrotro.Settings.Common.Services;
using Obrotro.Settings.Common.Services.Registry;
using Obrotro.Settings.Common.SettingsProvider;
using Obrotro.Settings.Library;
using Obrotro.Settings.Library.SessionWindow;
using Microsoft.Win32;
using Newtonsoft.Json;

namespace Obrotro.Settings.InSessionSettingsProvider
{
    public sealed partial class InSessionSettingsProvider : ISettingsProvider
    {
        #region Class Members

        // Member of this class for storing desktop setting information
        private readonly DesktopSettings? _desktopSettings;
        /// <summary>
        /// Built from the session name in the constructor; it supplies the artificial monitor
        /// layout that the monitor-layout getter reads and the setter replaces and saves to the
        /// registry.
        /// </summary>
        private readonly PerDesktopSettings? _perDesktopSettings;

        /// <summary>
        /// Owns the USB, input and webcam managers added in the constructor. Every device and mouse
        /// handler fetches its manager from here by session id and category. The finalizer sets it
        /// to null after removing them, and handlers treat a null controller the same as a missing
        /// manager.
        /// </summary>
        private Controller? _controller;
        /// <summary>
        /// Session id taken from the session info. It is passed to every CcmSdk call and used as
        /// the lookup key for managers on the controller.
        /// </summary>
        private readonly uint _ccmSessionId;
        private readonly SessionType _sessionType;
        /// <summary>
        /// Session name from the session info. When it is blank or whitespace, the webcam name
        /// falls back to the audio session name; otherwise it becomes the webcam registry value
        /// name.
        /// </summary>
        private readonly string _sessionName;

        /// <summary>
        /// Subkey name under the audio settings key where the preferred devices and the noise
        /// suppression level are kept. InitializeSessionName sets it once, from the client audio
        /// session name profile string.
        /// </summary>
        private string _sessionName_Audio;
        /// <summary>
        /// Registry value name used under the webcam devices key and the webcam policies key. Both
        /// webcam device handlers refuse to work when it is null or empty.
        /// </summary>
        private string _sessionName_Webcam;
        /// <summary>
        /// Optional callbacks from the service factory. SetUsbDeviceRedirect uses them to ask the
        /// host to re-read devices-info after an attach or release request.
        /// </summary>
        private readonly ISettingsProviderCallbacks? _callbacks; // SettingsProvider callbacks

        /// <summary>
        /// Audio handlers join this path with a backslash and the audio session name under
        /// HKEY_CURRENT_USER; the three value names below live in that subkey.
        /// </summary>
        public const string RegKey_AudioSettings = "SOFTWARE\\Obrotro\\Audio";
        public const string RegKeyName_DefaultAudioInput = "PreferredAudioRecordingDevice";
        public const string RegKeyName_DefaultAudioOutput = "PreferredAudioPlaybackDevice";
        public const string RegKeyName_NoiseSuppressionLevel = "NoiseSuppressionLevel";

        /// <summary>
        /// These keys are opened through Registry.CurrentUser. WebcamSelectionEnabled and
        /// GetWebcamBackgroundBlur also read both the machine hive and the user hive through full
        /// path strings passed to Registry.GetValue.
        /// </summary>
        private const string RegKey_WebcamSettings = "SOFTWARE\\Obrotro\\HDXRealTime";
        private const string RegKey_WebcamDevices = "SOFTWARE\\Obrotro\\HDXRealTime\\WebCams";
        private const string RegKey_WebcamPolicies = "SOFTWARE\\Obrotro\\HDXRealTime\\Policies";
        private const string RegKey_MultimediaPolicy = "SOFTWARE\\Obrotro\\ICA Client\\Engine\\Lockdown Profiles\\All Regions\\Lockdown\\Virtual Channels\\Multimedia";
        private const string RegKeyName_EnableWebcamSelection = "enableClientWebcamSelection";
        private const string RegKeyName_SpeedScreenMMA = "SpeedScreenMMA";
        private const string RegKeyName_DisableBackgroundEffectFilter = "DisableBackgroundEffectFilter";
        private const string RegKeyName_EnforceBackgroundEffect = "EnforceBackgroundEffect";

        #endregion

        #region Construction

        /// <summary>
        /// Builds all shared state in a fixed order. Session data comes first because the SDK
        /// calls, the manager registrations and the session name logic all need the session id,
        /// type and name.
        /// </summary>
        public InSessionSettingsProvider(ISettingsHelperServicesFactory serviceFactory)
        {
            ArgumentNullException.ThrowIfNull(serviceFactory);

            // Session id, type and name are copied before anything else because
            // InitializeSessionName and both desktop settings objects read these fields.
            var sessionInfo = serviceFactory.GetSessionInfo();
            _callbacks = serviceFactory.GetSettingsProviderCallbacks();
            _ccmSessionId = sessionInfo.SessionId;
            _sessionType = sessionInfo.SessionType;
            _sessionName = sessionInfo.SessionName;

            // The SDK is initialized before the controller is created and before any profile
            // string call; the finalizer pairs this with CcmSdk.Release.
            CcmSdk.Initialize();

            _controller = new Controller();
            // The second argument is true only when the session type is Desktop.
            _controller.Initialize(IntPtr.Zero, _sessionType == SessionType.Desktop);
            // One manager per category is registered for this session id. Handlers later cast the
            // result of GetManager to UsbManager, InputManager or WCManager, so each category and
            // its cast must stay matched.
            _controller.AddManager(_ccmSessionId, ManagerCategory.USB);
            _controller.AddManager(_ccmSessionId, ManagerCategory.Input);
            _controller.AddManager(_ccmSessionId, ManagerCategory.Webcam);

            // Must run after _sessionName is assigned because the webcam name is chosen from it,
            // and before any handler can read the audio or webcam names.
            InitializeSessionName();

            // Display mode is read from the settings object built from the session id, and the
            // monitor layout from the one built from the session name.
            _desktopSettings = new DesktopSettings(_ccmSessionId);
            _perDesktopSettings = new PerDesktopSettings(_sessionName);

            // The window title profile string is passed back to the service factory. A null title
            // becomes an empty string, so SetWindowTitle never receives null.
            CcmSdk.GetIcaProfileString(_ccmSessionId, CCMIcaProfileStringOption.WindowTitle, out string? windowTitle);
            serviceFactory.SetWindowTitle(windowTitle ?? string.Empty);
        }

        /// <summary>
        /// Runs when the object is collected and undoes the constructor's work: it removes all
        /// managers, drops the controller and releases the SDK. Because it runs on the finalizer
        /// thread, the order matches the reverse of setup, with managers cleared before the SDK is
        /// released.
        /// </summary>
        ~InSessionSettingsProvider()
        {
            _controller?.RemoveAll();
            _controller = null;
            CcmSdk.Release();
        }

        #endregion

        #region ISettingsProvider Implementation

        public SettingResponse GetSetting(string key)
        {
            // Keys are matched exactly and case-sensitively. Every readable key maps to one
            // getter, and an unknown key produces an error response rather than an exception.
            return key switch
            {
                "mouse-use-relative-mouse" => GetInputRelativeMouse(),
                "mouse-constraint-pointer-to-window" => GetInputConstraintMouse(),
                "mouse-apply-window-scaling" => GetInputMouseScaling(),
                "windows-file-access" => GetSecurityPermissionFiles(),
                "windows-digital-cameras-and-scanners" => GetSecurityPermissionTwain(),
                "windows-microphones-and-webcams" => GetSecurityPermissionMicWebcam(),
                "monitor-layout" => GetGraphicsArtificialMonitorLayout(),
                "desktop-display" => GetGraphicsDisplayMode(),
                "default-microphone" => GetAudioInputDevice(),
                "default-speaker" => GetAudioOutputDevice(),
                "noise-suppression" => GetAudioNoiseSuppression(),
                "available-camera" => GetWebcamDevice(),
                "background-blur" => GetWebcamBackgroundBlur(),
                "device-auto-connect-on-session-start" => GetUsbConnectOnStartup(),
                "device-auto-connect-new-device" => GetUsbConnectOnInsert(),
                "devices-info" => GetUsbDevicesList(),
                // "device-redirect" can only be set, so it falls through to the unsupported response.
                _ => new SettingResponse
                {
                    Status = ResponseStatusCodes.Error,
                    Message = $"Setting '{key}' not supported",
                    Data = null
                }
            };
        }

        /// <summary>
        /// Returns all seventeen keys, including device-redirect, for which SetSetting has a
        /// handler but GetSetting returns the unsupported response. This array, SupportsSetting and
        /// both switch expressions must be kept in step whenever a key is added or removed.
        /// </summary>
        public IEnumerable<string> GetSupportedSettingKeys()
        {
            return new[]
            {
                "mouse-use-relative-mouse",
                "mouse-constraint-pointer-to-window",
                "mouse-apply-window-scaling",
                "windows-file-access",
                "windows-digital-cameras-and-scanners",
                "windows-microphones-and-webcams",
                "monitor-layout",
                "desktop-display",
                "default-microphone",
                "default-speaker",
                "noise-suppression",
                "available-camera",
                "background-blur",
                "device-auto-connect-on-session-start",
                "device-auto-connect-new-device",
                "devices-info",
                "device-redirect"
            };
        }

        /// <summary>
        /// Routes each key to its setter and passes the raw value through unchanged. Each setter
        /// does its own type check, so a value of the wrong type comes back as an error response
        /// from that setter.
        /// </summary>
        public SettingResponse SetSetting(string key, object value)
        {
            return key switch
            {
                "mouse-use-relative-mouse" => SetInputRelativeMouse(value),
                "mouse-constraint-pointer-to-window" => SetInputConstraintMouse(value),
                "mouse-apply-window-scaling" => SetInputMouseScaling(value),
                "windows-file-access" => SetSecurityPermissionFiles(value),
                "windows-digital-cameras-and-scanners" => SetSecurityPermissionTwain(value),
                "windows-microphones-and-webcams" => SetSecurityPermissionMicWebcam(value),
                "monitor-layout" => SetGraphicsArtificialMonitorLayout(value),
                "desktop-display" => SetGraphicsDisplayMode(value),
                "default-microphone" => SetAudioInputDevice(value),
                "default-speaker" => SetAudioOutputDevice(value),
                "noise-suppression" => SetAudioNoiseSuppression(value),
                "available-camera" => SetWebcamDevice(value),
                "background-blur" => SetWebcamBackgroundBlur(value),
                "device-auto-connect-on-session-start" => SetUsbConnectOnStartup(value),
                "device-auto-connect-new-device" => SetUsbConnectOnInsert(value),
                "devices-info" => SetUsbDevicesList(value),
                "device-redirect" => SetUsbDeviceRedirect(value),
                _ => new SettingResponse
                {
                    Status = ResponseStatusCodes.Error,
                    Message = $"Setting '{key}' not supported",
                    Data = null
                }
            };
        }

        /// <summary>
        /// Returns true for exactly the seventeen keys SetSetting accepts. It says nothing about
        /// whether a key can also be read.
        /// </summary>
        public bool SupportsSetting(string key)
        {
            return key switch
            {
                "mouse-use-relative-mouse" or
                "mouse-constraint-pointer-to-window" or
                "mouse-apply-window-scaling" or
                "windows-file-access" or
                "windows-digital-cameras-and-scanners" or
                "windows-microphones-and-webcams" or
                "monitor-layout" or
                "desktop-display" or
                "default-microphone" or
                "default-speaker" or
                "noise-suppression" or
                "available-camera" or
                "background-blur" or
                "device-auto-connect-on-session-start" or
                "device-auto-connect-new-device" or
                "devices-info" or
                "device-redirect" => true,
                _ => false
            };
        }

        #endregion

        #region Device Implementation
        /// <summary>
        /// Builds the setting value as a JSON array with one record per device from the USB
        /// manager's device list. The static helpers below derive each record's location tags,
        /// redirect flag, permission and disable reason.
        /// </summary>
        private SettingResponse GetUsbDevicesList()
        {
            var response = new SettingResponse();

            const string settingKey = "devices-info";

            try
            {
                // A null controller or a missing manager both yield null through the conditional
                // call and cast. The handler then returns an error before touching any device.
                var usbManager = (UsbManager?)_controller?.GetManager(_ccmSessionId, ManagerCategory.USB);
                if (usbManager == null)
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = "USB manager is not available.";
                    response.Data = null;
                    // Each early failure path both returns its message and logs it at error level,
                    // so the trace and the UI show the same text.
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);
                    return response;
                }

                var devices = usbManager.ListDevices();

                var usbDevices = new List<UsbDevice>();

                foreach (var device in devices)
                {
                    // Identity fields are copied straight from the manager's device, and the four
                    // derived fields are computed from the same device object, so they agree with
                    // one another. An empty device list serializes to the JSON text [].
                    usbDevices.Add(new UsbDevice
                    {
                        deviceId = device.DeviceId,
                        deviceName = device.DisplayName,
                        parentName = device.ParentDisplayName,
                        vendorId = device.VID,
                        productId = device.PID,
                        currentConnections = GetConnectionStatus(device),
                        redirectToSession = GetRedirectToSession(device),
                        IsRedirectionAllowed = GetIsRedirectionAllowed(device),
                        disableReason = GetDisableReason(device),
                    });
                }

                var value = JsonConvert.SerializeObject(usbDevices);

                response.Status = ResponseStatusCodes.Success;
                response.Message = $"Successfully retrieved devices list: {value}";
                // Enabled is always True here. Per-device permission is reported inside each JSON
                // record through IsRedirectionAllowed and disableReason.
                response.Data = new SettingData // Setting data to return
                {
                    SettingKey = settingKey, // Key of the retrieved setting
                    SettingValue = value,
                    Enabled = EnabledState.True, // State of the setting which determines if the interface allow it's setting
                    Hidden = false // Indicates if the setting interface should show it's UI
                };

                TraceModule<MyTraceModuleInstaller>.TraceInformation(TC._L(), response.Message);
            }
            catch (Exception ex)
            {
                // Set error response
                response.Status = ResponseStatusCodes.Error;
                // Any exception from the manager or from serialization ends here. Data is cleared,
                // so callers never receive a partial device list.
                response.Message = $"Error retrieving setting '{settingKey}': {ex.Message}";
                response.Data = null;
                TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);
            }

            return response;
        }

        /// <summary>
        /// Applies one attach or release request, given as a JSON string with deviceId and
        /// redirectToSession. Checks run in this order: manager, value type, deserialization,
        /// device id, device lookup. The first failure returns its own error message.
        /// </summary>
        private SettingResponse SetUsbDeviceRedirect(object value)
        {
            var response = new SettingResponse();

            const string settingKey = "device-redirect";

            try
            {
                var usbManager = (UsbManager?)_controller?.GetManager(_ccmSessionId, ManagerCategory.USB);
                if (usbManager == null)
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = "USB manager is not available.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                if (value is not string stringValue)
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Invalid value type for setting '{settingKey}'.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                // A JSON literal null deserializes to null and is caught by the check below.
                // Malformed JSON throws instead and ends in the catch block's error response.
                var uds = JsonConvert.DeserializeObject<UsbDeviceRedirectSet>(stringValue);
                if (uds == null)
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Failed to deserialize value for setting '{settingKey}'.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                // The lookup below uses exact string equality, so the id must be the same text
                // that devices-info reported, including case.
                if(string.IsNullOrEmpty(uds.deviceId))
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Device ID is null or empty in the value for setting '{settingKey}'.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }
                var devices = usbManager.ListDevices();
                // The device list is read again at request time. A device unplugged since the UI
                // last fetched devices-info is therefore reported as not found.
                var device = devices.FirstOrDefault(d => d.DeviceId == uds.deviceId);
                if (device == null)
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Device with ID='{uds.deviceId}' was not found by the device manager.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                // True asks the manager to attach the device to this session; false asks it to
                // release the device. The success message calls this action initiated, and the
                // list refresh is scheduled afterwards rather than done immediately.
                if (uds.redirectToSession)
                {
                    usbManager.AttachDevice(device);
                }
                else
                {
                    usbManager.ReleaseDevice(device);
                }

                // refresh list
                if ( _callbacks != null )
                {
                    // Fire-and-forget refresh: the task waits, then asks the host to re-read
                    // devices-info so the UI picks up the new connection states. The response
                    // below is returned without waiting for the task, and nothing here observes an
                    // exception raised inside it.
                    _ = Task.Run(async () =>
                    {
                        TraceModule<MyTraceModuleInstaller>.TraceInformation(TC._L(), $"Waiting for 1.5 seconds before refreshing the devices list in the UI.");
                        // Waits 1500 milliseconds. ConfigureAwait(false) lets the continuation
                        // resume on a thread pool thread rather than a captured context.
                        await Task.Delay(1500).ConfigureAwait(false);
                        TraceModule<MyTraceModuleInstaller>.TraceInformation(TC._L(), $"Refreshing the devices list in the UI.");
                        _callbacks?.RefreshSetting(settingKey: "devices-info");
                    });
                }

                response.Status = ResponseStatusCodes.Success;
                response.Message = $"Successfully initiated generic USB redirection action ({(uds.redirectToSession ? "Attach" : "Release")}) for device '{device.DisplayName}' with ID '{device.DeviceId}'."; // Message that is logged an reported to the UI
                // Echoes the submitted JSON string as the value and marks the entry Enabled False,
                // unlike the device list getter, which reports True.
                response.Data = new SettingData // Setting data to return
                {
                    SettingKey = settingKey, // Key of the retrieved setting
                    SettingValue = value,
                    Enabled = EnabledState.False, // State of the setting which determines if the interface allow it's setting
                    Hidden = false // Indicates if the setting interface should show it's UI
                };

                TraceModule<MyTraceModuleInstaller>.TraceInformation(TC._L(), response.Message);
            }
            catch (Exception ex)
            {
                // Set error response
                response.Status = ResponseStatusCodes.Error;
                response.Message = $"Error setting value for setting '{settingKey}': {ex.Message}";
                response.Data = null;
                TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);
            }

            return response;
        }

        /// <summary>
        /// Reports true only when the stored NewDevices action is Auto; every other action reads as
        /// false.
        /// </summary>
        private SettingResponse GetUsbConnectOnInsert()
        {
            var response = new SettingResponse();

            const string settingKey = "device-auto-connect-new-device";

            try
            {
                var usbManager = (UsbManager?)_controller?.GetManager(_ccmSessionId, ManagerCategory.USB);
                if (usbManager == null)
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = "USB manager is not available.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                var settings = usbManager.RetrieveSettings();
                var usbSettingsData = settings.Get();

                bool enabled = usbSettingsData.NewDevices == UsbInsertionAction.Auto;
                // The UI entry is enabled when NewDevicesReadOnly is false. For example, a
                // read-only flag of true yields EnabledState.False, so the UI shows the value but
                // does not allow changing it.
                bool readOnly = !usbSettingsData.NewDevicesReadOnly;

                response.Status = ResponseStatusCodes.Success;
                response.Message = $"Successfully retrieved setting 'connect devices automatically when they are inserted': {enabled}";
                response.Data = new SettingData // Setting data to return
                {
                    SettingKey = settingKey, // Key of the retrieved setting
                    SettingValue = enabled,
                    Enabled = readOnly ? EnabledState.True : EnabledState.False, // State of the setting which determines if the interface allow it's setting
                    Hidden = false // Indicates if the setting interface should show it's UI
                };

                TraceModule<MyTraceModuleInstaller>.TraceInformation(TC._L(), response.Message);
            }
            catch (Exception ex)
            {
                // Set error response
                response.Status = ResponseStatusCodes.Error;
                response.Message = $"Error retrieving setting '{settingKey}': {ex.Message}";
                response.Data = null;
                TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);
            }

            return response;
        }

        /// <summary>
        /// Checks that the value is a bool before fetching the manager, then does a
        /// read-modify-write of the USB settings. Only NewDevices is changed; the other fields keep
        /// their stored values.
        /// </summary>
        private SettingResponse SetUsbConnectOnInsert(object value)
        {
            var response = new SettingResponse();

            const string settingKey = "device-auto-connect-new-device";

            try
            {
                if (value is not bool boolValue)
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Invalid value type for setting '{settingKey}': expected boolean, got {value?.GetType().Name ?? "null"}.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                var usbManager = (UsbManager?)_controller?.GetManager(_ccmSessionId, ManagerCategory.USB);
                if (usbManager == null)
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = "USB manager is not available.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                var settings = usbManager.RetrieveSettings();
                var usbSettingsData = settings.Get();
                // true stores Auto and false stores DoNothing. Any previous action is replaced, so
                // a later get returns the same bool that was set.
                usbSettingsData.NewDevices = boolValue ? UsbInsertionAction.Auto : UsbInsertionAction.DoNothing;
                // The modified data is written back into the settings object first, because that
                // object is what StoreSettings receives.
                settings.Set(usbSettingsData);
                usbManager.StoreSettings(settings);

                response.Status = ResponseStatusCodes.Success;
                response.Message = $"Successfully set setting 'connect devices automatically when they are inserted' to {boolValue}.";
                // On success no SettingData is returned, so the caller gets only the status and
                // message.
                response.Data = null;
                TraceModule<MyTraceModuleInstaller>.TraceInformation(TC._L(), response.Message);
            }
            catch (Exception ex)
            {
                // Set error response
                response.Status = ResponseStatusCodes.Error;
                response.Message = $"Error setting value for setting '{settingKey}': {ex.Message}";
                response.Data = null;
                TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);
            }

            return response;
        }

        /// <summary>
        /// Same pattern as the inserted-device getter, but it reads ExistingDevices and
        /// ExistingDevicesReadOnly. A stored Auto reads as true, and the read-only flag set to true
        /// disables the entry.
        /// </summary>
        private SettingResponse GetUsbConnectOnStartup()
        {
            var response = new SettingResponse();

            const string settingKey = "device-auto-connect-on-session-start";

            try
            {
                var usbManager = (UsbManager?)_controller?.GetManager(_ccmSessionId, ManagerCategory.USB);
                if (usbManager == null)
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = "USB manager is not available.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                var settings = usbManager.RetrieveSettings();
                var usbSettingsData = settings.Get();


                bool enabled = usbSettingsData.ExistingDevices == UsbInsertionAction.Auto;
                bool readOnly = !usbSettingsData.ExistingDevicesReadOnly;

                // Hidden is not assigned here and keeps SettingData's default value.
                var settingData = new SettingData
                {
                    SettingKey = settingKey,
                    SettingValue = enabled,
                    Enabled = readOnly ? EnabledState.True : EnabledState.False
                };

                response.Status = ResponseStatusCodes.Success;
                response.Message = $"Successfully retrieved setting 'connect devices automatically when session starts up': {enabled}";
                response.Data = settingData;

                TraceModule<MyTraceModuleInstaller>.TraceInformation(TC._L(), response.Message);
            }
            catch (Exception ex)
            {
                // Set error response
                response.Status = ResponseStatusCodes.Error;
                response.Message = $"Error retrieving setting '{settingKey}': {ex.Message}";
                response.Data = null;
                TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);
            }

            return response;
        }

        /// <summary>
        /// Mirror of SetUsbConnectOnInsert for ExistingDevices: bool check first, then manager
        /// lookup, then a read-modify-write through Get, Set and StoreSettings, so the other fields
        /// are preserved.
        /// </summary>
        private SettingResponse SetUsbConnectOnStartup(object value)
        {
            var response = new SettingResponse();

            const string settingKey = "device-auto-connect-on-session-start";

            try
            {
                if (value is not bool boolValue)
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Invalid value type for setting '{settingKey}': expected boolean, got {value?.GetType().Name ?? "null"}.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                var usbManager = (UsbManager?)_controller?.GetManager(_ccmSessionId, ManagerCategory.USB);
                if (usbManager == null)
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = "USB manager is not available.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                var settings = usbManager.RetrieveSettings();
                var usbSettingsData = settings.Get();
                usbSettingsData.ExistingDevices = boolValue ? UsbInsertionAction.Auto : UsbInsertionAction.DoNothing;
                settings.Set(usbSettingsData);
                usbManager.StoreSettings(settings);

                response.Status = ResponseStatusCodes.Success;
                response.Message = $"Successfully set setting 'connect devices automatically when session starts up' to {boolValue}.";
                response.Data = null;
                TraceModule<MyTraceModuleInstaller>.TraceInformation(TC._L(), response.Message);
            }
            catch (Exception ex)
            {
                // Set error response
                response.Status = ResponseStatusCodes.Error;
                response.Message = $"Error setting value for setting '{settingKey}': {ex.Message}";
                response.Data = null;
                TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);
            }

            return response;
        }

        /// <summary>
        /// Classifies a device into zero, one or two location tags, using its generic,
        /// optimized-channel and deny-rule flags and its connection status. The branches are tested
        /// in order and the first match wins, so reordering them changes the result.
        /// </summary>
        private static List<string> GetConnectionStatus(Obrotro.RedirectionManager.UsbDevice d)
        {
            List<string> status = [];

            // Example: a generic device with no deny rule and status Online matches here and gets
            // localDevice. A generic device with a deny rule fails this branch and falls to the
            // next one, unless its status is OnlineCapable.
            if ((d.GenericDevice && !d.DenyRule && (d.ConnectionStatus == UsbDeviceConnectionStatus.Online || d.ConnectionStatus == UsbDeviceConnectionStatus.Available || d.ConnectionStatus == UsbDeviceConnectionStatus.OnlineNeedsDriver)) ||
                (!d.GenericDevice && !d.OptiVCEnabled && !d.DenyRule && (d.ConnectionStatus == UsbDeviceConnectionStatus.Online || d.ConnectionStatus == UsbDeviceConnectionStatus.Available || d.ConnectionStatus == UsbDeviceConnectionStatus.OnlineNeedsDriver)))
            {
                // Ordinary device.
                status.Add("localDevice");
            }
            else if ((d.GenericDevice && d.DenyRule && d.ConnectionStatus != UsbDeviceConnectionStatus.OnlineCapable) ||
                     (!d.GenericDevice && !d.OptiVCEnabled && d.DenyRule && d.ConnectionStatus != UsbDeviceConnectionStatus.OnlineCapable))
            {
                // Policy polugin or ACL blocked physical or generic device.
                status.Add("localDevice");
            }
            else if ((d.GenericDevice && d.ConnectionStatus == UsbDeviceConnectionStatus.OnlineCapable) ||
                     (!d.GenericDevice && d.OptiVCEnabled && !d.DenyRule && d.ConnectionStatus == UsbDeviceConnectionStatus.OnlineCapable) ||
                     (!d.GenericDevice && d.OptiVCEnabled && d.DenyRule && d.GUsbMode && d.ConnectionStatus == UsbDeviceConnectionStatus.OnlineCapable) ||
                     (!d.GenericDevice && !d.OptiVCEnabled && d.ConnectionStatus == UsbDeviceConnectionStatus.OnlineCapable))
            {
                // Generic device, physical optimized device capable of being redirected - it can be online or not.
                status.Add("currentSession");
            }
            else if ((d.GenericDevice && !d.DenyRule && d.ConnectionStatus == UsbDeviceConnectionStatus.Redirected) ||
                     (!d.GenericDevice && d.OptiVCEnabled && d.ConnectionStatus == UsbDeviceConnectionStatus.Redirected) ||
                     (!d.GenericDevice && !d.OptiVCEnabled && !d.DenyRule && d.ConnectionStatus == UsbDeviceConnectionStatus.Redirected))
            {
                // Device is being redirected in another session: other session can be discovered or not.
                status.Add("otherSession");
            }
            else if (!d.GenericDevice && d.OptiVCEnabled && d.ConnectionStatus != UsbDeviceConnectionStatus.OnlineCapable && d.ConnectionStatus != UsbDeviceConnectionStatus.Redirected)
            {
                // Physical optimized device, its state is something other than capable or redirected in some other session: local or other session can be discovered or not.
                // Note: we purposefully skip testing if it is in DenyRule state?
                status.Add("localDevice");
                // Only this branch yields two tags. For example, a non-generic optimized device
                // with status Online is excluded by every earlier branch and is reported as both
                // localDevice and currentSession.
                status.Add("currentSession");
            }
            else
            {
                // Reached when no branch matches. Example: a non-generic optimized device that has
                // a deny rule, is not in GUsbMode and has status OnlineCapable. Such a device is
                // returned with an empty tag list.
                TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), $"Unexpected connection status for device '{d.DisplayName}' with ID '{d.DeviceId}'.");
            }

            // Logs the tags joined by commas; an empty list shows as nothing after the colon.
            TraceModule<MyTraceModuleInstaller>.TraceInformation(TC._L(), $"Device '{d.DisplayName}' with ID '{d.DeviceId}' has connection status: {string.Join(", ", status)}");

            return status;
        }

        /// <summary>
        /// True only for status OnlineCapable. Every other status, Redirected included, gives
        /// false.
        /// </summary>
        private static bool GetRedirectToSession(Obrotro.RedirectionManager.UsbDevice d)
        {
            return d.ConnectionStatus == UsbDeviceConnectionStatus.OnlineCapable;
        }

        /// <summary>
        /// Redirection is allowed unless a deny rule applies or the device is already Redirected.
        /// It is therefore true exactly when GetDisableReason returns None.
        /// </summary>
        private static bool GetIsRedirectionAllowed(Obrotro.RedirectionManager.UsbDevice device)
        {
            return (!device.DenyRule && (device.ConnectionStatus != UsbDeviceConnectionStatus.Redirected));
        }

        /// <summary>
        /// DenyRule is checked first. A device that has a deny rule and is also Redirected reports
        /// PolicyRestricted, not DifferentSession.
        /// </summary>
        private static string GetDisableReason(Obrotro.RedirectionManager.UsbDevice device)
        {
            if (device.DenyRule)
            {
                return "PolicyRestricted";
            }
            else if (device.ConnectionStatus == UsbDeviceConnectionStatus.Redirected)
            {
                return "DifferentSession";
            }
            else
            {
                return "None";
            }
        }
        #endregion

        #region General Implementation
        /// <summary>
        /// The three mouse keys share one getter and one setter, which choose the field from the
        /// key string. The key passed here must match a case in those switch statements, or the
        /// shared method ends with an error response.
        /// </summary>
        private SettingResponse GetInputRelativeMouse()
        {
            return GetRelativeMouseSetting(settingKey: "mouse-use-relative-mouse");
        }

        private SettingResponse SetInputRelativeMouse(object value)
        {
            return SetRelativeMouseSetting(settingKey: "mouse-use-relative-mouse", value);
        }

        private SettingResponse GetInputConstraintMouse()
        {
            return GetRelativeMouseSetting(settingKey: "mouse-constraint-pointer-to-window");
        }

        private SettingResponse SetInputConstraintMouse(object value)
        {
            return SetRelativeMouseSetting(settingKey: "mouse-constraint-pointer-to-window", value);
        }

        private SettingResponse GetInputMouseScaling()
        {
            return GetRelativeMouseSetting(settingKey: "mouse-apply-window-scaling");
        }

        private SettingResponse SetInputMouseScaling(object value)
        {
            return SetRelativeMouseSetting(settingKey: "mouse-apply-window-scaling", value);
        }

        /// <summary>  
        /// Retrieves the local files access setting.  
        /// </summary>  
        private SettingResponse GetSecurityPermissionFiles()
        {
            // The three permission keys share GetAccessSetting and SetAccessSetting and differ
            // only in key text and CCMSecurityOption. The key also decides the wording: only
            // windows-file-access uses the file words.
            return GetAccessSetting(settingKey: "windows-file-access", option: CCMSecurityOption.LocalFiles);
        }

        /// <summary>  
        /// Store local files access setting.  
        /// </summary>  
        private SettingResponse SetSecurityPermissionFiles(object value)
        {
            return SetAccessSetting(settingKey: "windows-file-access", option: CCMSecurityOption.LocalFiles, value);
        }

        private SettingResponse GetSecurityPermissionMicWebcam()
        {
            return GetAccessSetting(settingKey: "windows-microphones-and-webcams", option: CCMSecurityOption.WACamMicAudio);
        }

        private SettingResponse SetSecurityPermissionMicWebcam(object value)
        {
            return SetAccessSetting(settingKey: "windows-microphones-and-webcams", option: CCMSecurityOption.WACamMicAudio, value);
        }

        private SettingResponse GetSecurityPermissionTwain()
        {
            return GetAccessSetting(settingKey: "windows-digital-cameras-and-scanners", option: CCMSecurityOption.WTWAIN);
        }

        private SettingResponse SetSecurityPermissionTwain(object value)
        {
            return SetAccessSetting(settingKey: "windows-digital-cameras-and-scanners", option: CCMSecurityOption.WTWAIN, value);
        }

        /// <summary>  
        /// Retrieves the access setting.  
        /// </summary>  
        private SettingResponse GetAccessSetting(string settingKey, CCMSecurityOption option)
        {
            // Reads one integer from CcmSdk and splits it. The low two bits select the access
            // level, the rest of the low byte holds extra flags, and only the Disabled flag among
            // them is checked.
            var response = new SettingResponse();
            try
            {
                CcmSdk.GetSecuritySettings(_ccmSessionId, option, out int settingValue);

                var accessSettingType = (AccessSettingType)(settingValue & 0x3);
                // Both masks drop every bit above the low byte, so those bits affect neither the
                // access level nor the enabled state.
                var extendedAccessSettings = (AccessSettingType)(settingValue & 0xFC);

                // File access maps each level to its own word. For the camera, microphone and
                // scanner keys, Read and ReadWrite both read as connectAutomatically. A level
                // outside the four named members throws and becomes the error response.
                string value = accessSettingType switch
                {
                    AccessSettingType.Prompt => "askMeEveryTime",
                    AccessSettingType.Read => settingKey == "windows-file-access" ? "readOnly" : "connectAutomatically",
                    AccessSettingType.ReadWrite => settingKey == "windows-file-access" ? "readAndWrite" : "connectAutomatically",
                    AccessSettingType.None => settingKey == "windows-file-access" ? "noAccess" : "dontConnect",
                    _ => throw new ArgumentException($"Invalid access setting type: {accessSettingType}.")
                };

                // When the Disabled flag is present, the setting is shown but greyed out; it is
                // never hidden.
                bool enabled = !extendedAccessSettings.HasFlag(AccessSettingType.Disabled);

                response.Status = ResponseStatusCodes.Success;
                response.Message = $"Retrieved '{settingKey}' with a value: {value}.  Setting is enabled: {enabled}.";
                response.Data = new SettingData()
                {
                    SettingKey = settingKey,
                    SettingValue = value,
                    Enabled = enabled ? EnabledState.True : EnabledState.False,
                    Hidden = false
                };

                TraceModule<MyTraceModuleInstaller>.TraceInformation(TC._L(), response.Message);
            }
            catch (Exception ex)
            {
                response.Status = ResponseStatusCodes.Error;
                response.Message = $"Error retrieving setting '{settingKey}': {ex.Message}";
                response.Data = null;

                TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);
            }

            return response;
        }


        /// <summary>  
        /// Stores the local files access setting.  
        /// </summary>  
        private SettingResponse SetAccessSetting(string settingKey, CCMSecurityOption option, object value)
        {
            // Accepts any of the six words for any of the three keys, so a file-access word sent
            // for a device key is stored as well. Only the level from the mapping below is passed
            // to SetSecuritySettings.
            var response = new SettingResponse();
            try
            {
                // Validate the input before proceeding.
                if (value is not string strValue)
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Invalid value type for setting '{settingKey}'.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                // connectAutomatically is written as Read, so a device permission that read back
                // as ReadWrite becomes Read once it is saved again. An unknown word throws and
                // ends as an error response.
                AccessSettingType accessSettingType = strValue switch
                {
                    "askMeEveryTime" => AccessSettingType.Prompt,
                    "readOnly" => AccessSettingType.Read,
                    "readAndWrite" => AccessSettingType.ReadWrite,
                    "noAccess" => AccessSettingType.None,
                    "connectAutomatically" => AccessSettingType.Read,
                    "dontConnect" => AccessSettingType.None,
                    _ => throw new ArgumentException($"Invalid value for setting '{settingKey}': {strValue}.")
                };

                CcmSdk.SetSecuritySettings(_ccmSessionId, option, (int)accessSettingType);

                // The response echoes the original string rather than the stored level, and it
                // reports Enabled True without re-reading the flags.
                var settingData = new SettingData()
                {
                    SettingKey = settingKey,
                    SettingValue = value,
                    Enabled = EnabledState.True,
                    Hidden = false
                };

                response.Status = ResponseStatusCodes.Success;
                response.Message = $"Stored '{settingKey}' with a value: {accessSettingType}.";
                response.Data = settingData;

                TraceModule<MyTraceModuleInstaller>.TraceInformation(TC._L(), response.Message);
            }
            catch (Exception ex)
            {
                response.Status = ResponseStatusCodes.Error;
                response.Message = $"Error setting '{settingKey}': {ex.Message}";
                response.Data = null;

                TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);
            }

            return response;
        }

        /// <summary>
        /// Fetches the input manager's relative mouse data. When either the host or the feature
        /// lacks support, it returns Success with a hidden, disabled false value instead of an
        /// error, so all three mouse options disappear from the UI together.
        /// </summary>
        private SettingResponse GetRelativeMouseSetting(string settingKey)
        {
            var response = new SettingResponse();
            try
            {
                var inputManager = (InputManager?)_controller?.GetManager(_ccmSessionId, ManagerCategory.Input);
                if (inputManager == null)
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Input manager not found for session {_ccmSessionId}.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                var relativeMouseSettings = inputManager.RetrieveSettings().Get();

                // Both support flags must be true; if either is false, the per-key value is never
                // read.
                if (!relativeMouseSettings.RelativeMouseSupportedByHost || !relativeMouseSettings.RelativeMouseSuppportedByFeature)
                {
                    response.Status = ResponseStatusCodes.Success;
                    response.Message = $"Relative mouse is not supported.";
                    response.Data = new SettingData // Setting data to return
                    {
                        SettingKey = settingKey, // Key of the retrieved setting
                        SettingValue = false,   // Current/retrived value
                        Enabled = EnabledState.False, // Stored state? - State of the setting which determines if the interface allow it's setting
                        Hidden = true, // Indicates if the setting interface should show it's UI
                    };

                    TraceModule<MyTraceModuleInstaller>.TraceInformation(TC._L(), response.Message);
                    return response;
                }

                // The key selects which field to read. An unexpected key throws, and the catch
                // below turns that into an error response.
                bool value = settingKey switch
                {
                    "mouse-use-relative-mouse" => relativeMouseSettings.RelativeMouseEnabledByUser,
                    "mouse-constraint-pointer-to-window" => relativeMouseSettings.ConstrainToWindow,
                    "mouse-apply-window-scaling" => relativeMouseSettings.ScaleMouseInput,
                    _ => throw new ArgumentException($"Unknown setting key: {settingKey}.")
                };

                response.Status = ResponseStatusCodes.Success;
                response.Message = $"Retrieved '{settingKey}' with a value: {value}.";
                response.Data = new SettingData // Setting data to return
                {
                    SettingKey = settingKey, // Key of the retrieved setting
                    SettingValue = value,   // Current/retrived value
                    Enabled = EnabledState.True, // Stored state? - State of the setting which determines if the interface allow it's setting
                    Hidden = false, // Indicates if the setting interface should show it's UI
                };
            }
            catch (Exception ex)
            {
                // Set error response
                response.Status = ResponseStatusCodes.Error;
                response.Message = $"Error retrieving setting '{settingKey}': {ex.Message}"; // just use to explain error reason (for security or logic reasons)
                response.Data = null;

                TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);
            }

            return response;
        }

        /// <summary>
        /// Read-modify-write of the input settings: it checks the manager, then the bool type, and
        /// changes only the field named by the key, so the other two mouse fields keep their
        /// current values. It does not consult the support flags the getter checks.
        /// </summary>
        private SettingResponse SetRelativeMouseSetting(string settingKey, object value)
        {
            var response = new SettingResponse();
            try
            {
                var inputManager = (InputManager?)_controller?.GetManager(_ccmSessionId, ManagerCategory.Input);
                if (inputManager == null)
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Input manager not found for session {_ccmSessionId}.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                if (value is not bool boolValue)
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Invalid value type for setting '{settingKey}'. Expected a boolean value.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                var relativeMouseSettings = inputManager.RetrieveSettings().Get();

                switch(settingKey)
                {
                    case "mouse-use-relative-mouse":
                        relativeMouseSettings.RelativeMouseEnabledByUser = boolValue;
                        break;
                    case "mouse-constraint-pointer-to-window":
                        relativeMouseSettings.ConstrainToWindow = boolValue;
                        break;
                    case "mouse-apply-window-scaling":
                        relativeMouseSettings.ScaleMouseInput = boolValue;
                        break;

                    default:
                        throw new ArgumentException($"Unknown setting key: {settingKey}.");
                }

                // A new InputSettings object carries the modified data. Set must run before
                // StoreSettings so the stored object holds the change.
                var settings = new InputSettings();
                settings.Set(relativeMouseSettings);
                inputManager.StoreSettings(settings);

                response.Status = ResponseStatusCodes.Success;
                response.Message = $"Stored '{settingKey}' with value: {boolValue}.";
                response.Data = new SettingData // Setting data to return
                {
                    SettingKey = settingKey, // Key of the retrieved setting
                    SettingValue = boolValue,   // Current/retrived value
                    Enabled = EnabledState.True, // Stored state? - State of the setting which determines if the interface allow it's setting
                    Hidden = false, // Indicates if the setting interface should show it's UI
                };

                TraceModule<MyTraceModuleInstaller>.TraceInformation(TC._L(), response.Message);
            }
            catch (Exception ex)
            {
                // Set error response
                response.Status = ResponseStatusCodes.Error;
                response.Message = $"Error setting value for setting '{settingKey}': {ex.Message}"; // just use to explain error reason (for security or logic reasons)
                response.Data = null;

                TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);
            }

            return response;
        }

        /// <summary>  
        /// Retrieves the artificial monitor layout.  
        /// </summary>  
        private SettingResponse GetGraphicsArtificialMonitorLayout()
        {
            // Converts the library layout into the UI form and returns it as JSON text. Each
            // monitor gets a generated id, its DPI, its rectangle multiplied by 100 and a primary
            // flag. When the per-desktop settings object is null, the library's one-monitor layout
            // is used.
            var response = new SettingResponse();
            const string settingKey = "monitor-layout";
            try
            {
                var artificialMonitorLayout = _perDesktopSettings?.ArtificialMonitorLayout ?? Obrotro.Settings.Library.ArtificialMonitorLayout.OneMonitor;

                // Convert to the appropriate DTO type if needed
                var artificialMonitorLayoutDto = new ArtificialMonitorLayout();

                // The same counter bounds the loop, indexes ArtificialMonitors and is compared
                // with PrimaryMonitor, so the monitor order in the JSON follows the library array.
                for (int i = 0; i < artificialMonitorLayout.ArtificialMonitorCount; i++)
                {
                    // Example: a rectangle with X 0.5 and Width 0.5 becomes x 50 and width 50. The
                    // setter divides by 100 to reverse this.
                    artificialMonitorLayoutDto.monitors.Add(new ArtificialMonitor()
                    {
                        // Assign an arbitrary unique ID for UI purposes only; not used as an index.
                        id = $"monitor-{i}",
                        dpi = (uint)artificialMonitorLayout.ArtificialMonitors[i].DPI,
                        x = artificialMonitorLayout.ArtificialMonitors[i].LayoutRect.X * 100.0f,
                        y = artificialMonitorLayout.ArtificialMonitors[i].LayoutRect.Y * 100.0f,
                        width = artificialMonitorLayout.ArtificialMonitors[i].LayoutRect.Width * 100.0f,
                        height = artificialMonitorLayout.ArtificialMonitors[i].LayoutRect.Height * 100.0f,
                        isPrimary = i == artificialMonitorLayout.PrimaryMonitor // Compare the known index with the true primary index
                    });
                }

                // Serialize to JSON
                var value = JsonConvert.SerializeObject(artificialMonitorLayoutDto);

                response.Status = ResponseStatusCodes.Success;
                response.Message = $"Successfully retrieved artificial monitor layout: {value}";
                response.Data = new SettingData // Setting data to return
                {
                    SettingKey = settingKey, // Key of the retrieved setting
                    SettingValue = value,
                    Enabled = EnabledState.True, // State of the setting which determines if the interface allow it's setting
                    Hidden = false // Indicates if the setting interface should show it's UI
                };
                TraceModule<MyTraceModuleInstaller>.TraceInformation(TC._L(), response.Message);
            }
            catch (Exception ex)
            {
                // Set error response
                response.Status = ResponseStatusCodes.Error;
                response.Message = $"Error retrieving setting '{settingKey}': {ex.Message}";
                response.Data = null;
                TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);
            }

            return response;
        }

        /// <summary>  
        /// Stores the artificial monitor layout setting.  
        /// </summary>  
        private SettingResponse SetGraphicsArtificialMonitorLayout(object value)
        {
            // Parses a JSON layout from the UI and converts each monitor back to library units by
            // dividing by 100. It requires a primary monitor, then replaces the per-desktop layout
            // and saves it to the registry. Ids in the JSON are not read.
            var response = new SettingResponse();
            const string settingKey = "monitor-layout";
            try
            {
                // Checked before the value is parsed, so nothing is deserialized when there is
                // nowhere to store the result.
                if ( _perDesktopSettings == null )
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = "Desktop settings is not initialized.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                if ( value is not string serializedMonitorLayout )
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Error setting '{settingKey}': Value is not a string.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                // Malformed JSON throws and is reported through the catch. A JSON null reaches the
                // null check below.
                var artificialMonitorLayout = JsonConvert.DeserializeObject<ArtificialMonitorLayout>(serializedMonitorLayout);

                if ( artificialMonitorLayout == null )
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Error setting '{settingKey}': Deserialized value is null.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                // One array slot per monitor in the JSON, so an empty monitors list produces an
                // empty array and then fails the primary check.
                var monitors = new Obrotro.Settings.Library.ArtificialMonitor[artificialMonitorLayout.monitors.Count];

                int primaryMonitorIndex = -1;
                for (int i = 0; i < artificialMonitorLayout.monitors.Count; i++)
                {
                    // Example: x 150, y 0, width 100, height 100 becomes a rectangle at 1.5, 0
                    // with size 1 by 1.
                    monitors[i] = new Obrotro.Settings.Library.ArtificialMonitor()
                    {
                        LayoutRect = new System.Drawing.RectangleF(
                            artificialMonitorLayout.monitors[i].x / 100.0f,
                            artificialMonitorLayout.monitors[i].y / 100.0f,
                            artificialMonitorLayout.monitors[i].width / 100.0f,
                            artificialMonitorLayout.monitors[i].height / 100.0f),

                        DPI = (int)artificialMonitorLayout.monitors[i].dpi
                    };

                    // If several monitors are flagged primary, the last one flagged wins, because
                    // later indexes overwrite earlier ones.
                    if ( artificialMonitorLayout.monitors[i].isPrimary)
                    {
                        primaryMonitorIndex = i;
                    }
                }
                // -1 means no monitor was flagged, which also covers an empty list. Nothing has
                // been assigned yet at this point, so the stored layout stays as it was.
                if (primaryMonitorIndex == -1)
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Error setting '{settingKey}': No primary monitor specified.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                var monitorLayout = new Obrotro.Settings.Library.ArtificialMonitorLayout(
                    monitors,
                    primaryMonitorIndex,
                    true
                );

                // Store the new layout
                _perDesktopSettings.ArtificialMonitorLayout = monitorLayout;
                // The in-memory layout is replaced before the save. If the save throws, the catch
                // reports an error while the in-memory layout has already changed.
                _perDesktopSettings.SaveMonitorLayoutToRegistry();

                response.Status = ResponseStatusCodes.Success;
                response.Message = $"Successfully set '{settingKey}' to: {serializedMonitorLayout}";
                response.Data = new SettingData // Setting data to return
                {
                    SettingKey = settingKey, // Key of the retrieved setting
                    SettingValue = value,
                    Enabled = EnabledState.True, // State of the setting which determines if the interface allow it's setting
                    Hidden = false // Indicates if the setting interface should show it's UI
                };
            }
            catch (Exception ex)
            {
                // Set error response
                response.Status = ResponseStatusCodes.Error;
                response.Message = $"Error setting value for '{settingKey}': {ex.Message}";
                response.Data = null;
                TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);
            }
            return response;
        }


        /// <summary>  
        /// Retrieves the graphics display mode setting.  
        /// </summary>  
        private SettingResponse GetGraphicsDisplayMode()
        {
            // Maps the three known display modes to their UI strings. Any other value, Undefined
            // included, produces an error response rather than a fallback string.
            var response = new SettingResponse();
            try
            {
                if ( _desktopSettings == null )
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = "Desktop settings is not initialized.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }



                var displayMode = _desktopSettings.DisplayMode;

                string? value = displayMode switch
                {
                    Obrotro.Settings.Library.DisplayMode.ActualSize => "actual-size",
                    Obrotro.Settings.Library.DisplayMode.ScaleToFit => "scale-to-fit",
                    Obrotro.Settings.Library.DisplayMode.BestResolution => "best-resolution",
                    _ => null
                };

                // Null marks a display mode with no UI string; such a mode is reported as an
                // error.
                if (value == null)
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Unknown display mode value: {displayMode}.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                var settingData = new SettingData
                {
                    SettingKey = "desktop-display",
                    SettingValue = value,
                    Enabled = EnabledState.True
                };

                response.Status = ResponseStatusCodes.Success;
                response.Message = $"Successfully retrieved graphics display mode setting: {displayMode}.";
                response.Data = settingData;

                TraceModule<MyTraceModuleInstaller>.TraceInformation(TC._L(), response.Message);
            }
            catch (Exception ex)
            {
                // Set error response
                response.Status = ResponseStatusCodes.Error;
                response.Message = $"Error retrieving setting 'desktop-display': {ex.Message}";
                response.Data = null;
                TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);
            }

            return response;
        }

        /// <summary>  
        /// Stores the graphics display mode setting.  
        /// </summary>  
        private SettingResponse SetGraphicsDisplayMode(object value)
        {
            // Accepts only actual-size, scale-to-fit or best-resolution. Other strings map to
            // Undefined, which serves as the rejection marker, so Undefined itself can never be
            // stored through this method.
            var response = new SettingResponse();
            try
            {
                if ( _desktopSettings == null )
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = "Desktop settings is not initialized.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                if ( value is not string stringValue )
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Invalid value type for 'desktop-display'. Expected a string.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);
                    return response;
                }

                // Matching is exact and case-sensitive, so for example Actual-Size is rejected.
                var selection = stringValue switch
                {
                    "actual-size" => Obrotro.Settings.Library.DisplayMode.ActualSize,
                    "scale-to-fit" => Obrotro.Settings.Library.DisplayMode.ScaleToFit,
                    "best-resolution" => Obrotro.Settings.Library.DisplayMode.BestResolution,
                    _ => Obrotro.Settings.Library.DisplayMode.Undefined
                };

                if (selection == Obrotro.Settings.Library.DisplayMode.Undefined)
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Unknown display mode value: {stringValue}.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);
                    return response;
                }

                // Assigned directly to the desktop settings object; no separate save call is made
                // here, unlike the monitor layout setter.
                _desktopSettings.DisplayMode = selection;
                var settingData = new SettingData
                {
                    SettingKey = "desktop-display",
                    SettingValue = value,
                    Enabled = EnabledState.True,
                    Hidden = false
                };

                response.Status = ResponseStatusCodes.Success;
                response.Message = $"Successfully set graphics display mode to: {selection}.";
                response.Data = settingData;
                TraceModule<MyTraceModuleInstaller>.TraceInformation(TC._L(), response.Message);
            }
            catch (Exception ex)
            {
                response.Status = ResponseStatusCodes.Error;
                response.Message = $"Error setting value for 'desktop-display': {ex.Message}";
                response.Data = null;
                TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);
            }

            return response;
        }
        #endregion

        #region MultimediaAudio Implementation
        /// <summary>
        /// Retrieves the audio output device (playback device) setting.
        /// </summary>
        private SettingResponse GetAudioOutputDevice()
        {
            // Returns a dropdown as JSON. A localizable default entry comes first, then each
            // enumerated playback device, whose name serves as both value and label, and the
            // selected entry is taken from the registry.
            var response = new SettingResponse();
            const string settingKey = "default-speaker";
            try
            {
                if ( _sessionName_Audio == null )
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Error retrieving setting '{settingKey}': Session name is not available.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                // real list of devices
                var enumeratedAudioDevices = EnumerateOutputAudioDevices();

                // decorate the list with obrotro-system-default
                var obrotroSessionDefault = "obrotro-system-default";
                // The default entry is always first and is the only one flagged for localization,
                // so the UI translates its label and shows device names as they are.
                var dropdownOptions = new DropdownOptions
                {
                    availableOptions =
                    [
                        new DropdownOptionItem { value = obrotroSessionDefault, label = obrotroSessionDefault, requireLocalization = true },
                    ]
                };
                foreach ( var audioDevice in enumeratedAudioDevices )
                {
                    dropdownOptions.availableOptions.Add(new DropdownOptionItem{value = audioDevice, label = audioDevice});
                }

                // retrieve the preferred device from the registry
                string regKey = RegKey_AudioSettings + "\\" + _sessionName_Audio;
                using RegistryKey? key = Registry.CurrentUser.OpenSubKey(regKey, false);
                // A missing key or value falls back to the default entry. A value of another
                // registry type fails the string cast and ends in the error response. If the
                // stored device is not in the current enumeration, the selection shows the default
                // while the stored value stays in place.
                string preferredAudioDevice = (string?)key?.GetValue(RegKeyName_DefaultAudioOutput) ?? obrotroSessionDefault;

                // decorate what the user has already selected
                dropdownOptions.selectedOption = enumeratedAudioDevices.Contains(preferredAudioDevice) ? preferredAudioDevice : obrotroSessionDefault;

                // embed the list of audio devices in the json structure
                string jsonValue = JsonConvert.SerializeObject(dropdownOptions);

                response.Status = ResponseStatusCodes.Success;
                response.Message = $"Retrieved '{settingKey}' with a value: {jsonValue}.";
                response.Data = new SettingData
                {
                    SettingKey = settingKey,
                    SettingValue = jsonValue,
                    Enabled = EnabledState.True,
                    Hidden = false
                };
                TraceModule<MyTraceModuleInstaller>.TraceInformation(TC._L(), response.Message);
            }
            catch (Exception ex)
            {
                response.Status = ResponseStatusCodes.Error;
                response.Message = $"Error retrieving setting '{settingKey}': {ex.Message}";
                response.Data = null;
                TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);
            }

            return response;
        }

        /// <summary>
        /// Sets the audio output device (playback device) setting.
        /// </summary>
        private SettingResponse SetAudioOutputDevice(object value)
        {
            // Writes or clears the preferred playback device under the audio session subkey. The
            // subkey is created before the value type is checked, so a non-string value still
            // leaves the subkey behind. Names are not checked against the enumerated devices.
            var response = new SettingResponse();
            const string settingKey = "default-speaker";
            try
            {
                if (_sessionName_Audio == null)
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Error setting '{settingKey}': Session name is not available.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                string regKey = RegKey_AudioSettings + "\\" + _sessionName_Audio;
                using RegistryKey? key = Registry.CurrentUser.CreateSubKey(regKey, true);
                if (key == null)
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Error setting '{settingKey}': Failed to create or open registry key '{regKey}'.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                if (value is not string stringValue)
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Invalid value type for setting '{settingKey}'.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                var obrotroSessionDefault = "obrotro-system-default";
                // An empty string or the default entry deletes the value, and the delete does not
                // fail when the value is already absent. The default is represented by the absence
                // of the value.
                if (string.IsNullOrEmpty(stringValue) || stringValue == obrotroSessionDefault)
                {
                    key.DeleteValue(RegKeyName_DefaultAudioOutput, false);
                }
                else
                {
                    // Any other string is written as REG_SZ, even if no such device is present
                    // right now. The getter then shows the default until that device is
                    // enumerated.
                    key.SetValue(RegKeyName_DefaultAudioOutput, stringValue, RegistryValueKind.String);
                }

                var settingData = new SettingData
                {
                    SettingKey = settingKey,
                    SettingValue = value,
                    Enabled = EnabledState.True,
                    Hidden = false
                };

                response.Status = ResponseStatusCodes.Success;
                response.Message = $"Set '{settingKey}' to value: '{stringValue}'.";
                response.Data = settingData;

                TraceModule<MyTraceModuleInstaller>.TraceInformation(TC._L(), response.Message);
            }
            catch (Exception ex)
            {
                // Set error response
                response.Status = ResponseStatusCodes.Error;
                response.Message = $"Error setting '{settingKey}': {ex.Message}";
                response.Data = null;
                TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);
            }

            return response;
        }

        /// <summary>
        /// Retrieves the audio input device (microphone) setting.
        /// </summary>
        private SettingResponse GetAudioInputDevice()
        {
            // Same dropdown construction as the output getter, but it uses capture devices and the
            // PreferredAudioRecordingDevice value in the same subkey.
            var response = new SettingResponse();
            const string settingKey = "default-microphone";
            try
            {
                if (_sessionName_Audio == null)
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Error retrieving setting '{settingKey}': Session name is not available.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                // real list of devices
                var enumeratedAudioDevices = EnumerateInputAudioDevices();

                // decorate the list with obrotro-system-default
                var obrotroSessionDefault = "obrotro-system-default";
                var dropdownOptions = new DropdownOptions
                {
                    availableOptions =
                    [
                        new DropdownOptionItem { value = obrotroSessionDefault, label = obrotroSessionDefault, requireLocalization = true },
                    ]
                };
                foreach (var audioDevice in enumeratedAudioDevices)
                {
                    dropdownOptions.availableOptions.Add(new DropdownOptionItem { value = audioDevice, label = audioDevice });
                }

                // retrieve the preferred device from the registry
                string regKey = RegKey_AudioSettings + "\\" + _sessionName_Audio;
                using RegistryKey? key = Registry.CurrentUser.OpenSubKey(regKey, false);
                // A missing key or value means the default. To be selected, the stored name must
                // match an enumerated name exactly, because List.Contains compares strings
                // ordinally.
                string preferredAudioDevice = (string?)key?.GetValue(RegKeyName_DefaultAudioInput) ?? obrotroSessionDefault;

                // decorate what the user has already selected
                dropdownOptions.selectedOption = enumeratedAudioDevices.Contains(preferredAudioDevice) ? preferredAudioDevice : obrotroSessionDefault;

                // embed the list of audio devices in the json structure
                string jsonValue = JsonConvert.SerializeObject(dropdownOptions);


                response.Status = ResponseStatusCodes.Success;
                response.Message = $"Retrieved '{settingKey}' with a value: {jsonValue}.";
                response.Data = new SettingData
                {
                    SettingKey = settingKey,
                    SettingValue = jsonValue,
                    Enabled = EnabledState.True,
                    Hidden = false
                };
            }
            catch (Exception ex)
            {
                response.Status = ResponseStatusCodes.Error;
                response.Message = $"Error retrieving setting '{settingKey}': {ex.Message}";
                response.Data = null;
                TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);
            }

            return response;
        }

        /// <summary>
        /// Sets the audio input device (microphone) setting.
        /// </summary>
        private SettingResponse SetAudioInputDevice(object value)
        {
            // Mirror of the output setter for PreferredAudioRecordingDevice: an empty string or
            // the default entry deletes the value, and anything else is stored as text.
            var response = new SettingResponse();
            const string settingKey = "default-microphone";
            try
            {
                if (_sessionName_Audio == null)
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Error setting '{settingKey}': Session name is not available.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                string regKey = RegKey_AudioSettings + "\\" + _sessionName_Audio;
                using RegistryKey? key = Registry.CurrentUser.CreateSubKey(regKey, true);
                if (key == null)
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Error setting '{settingKey}': Failed to create or open registry key '{regKey}'.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                if (value is not string stringValue)
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Invalid value type for setting '{settingKey}'.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                var obrotroSessionDefault = "obrotro-system-default";
                if (string.IsNullOrEmpty(stringValue) || stringValue == obrotroSessionDefault)
                {
                    key.DeleteValue(RegKeyName_DefaultAudioInput, false);
                }
                else
                {
                    key.SetValue(RegKeyName_DefaultAudioInput, stringValue, RegistryValueKind.String);
                }

                var settingData = new SettingData
                {
                    SettingKey = settingKey,
                    SettingValue = value,
                    Enabled = EnabledState.True,
                    Hidden = false
                };

                response.Status = ResponseStatusCodes.Success;
                response.Message = $"Set '{settingKey}' to value: '{stringValue}'.";
                response.Data = settingData;

                TraceModule<MyTraceModuleInstaller>.TraceInformation(TC._L(), response.Message);
            }
            catch (Exception ex)
            {
                // Set error response
                response.Status = ResponseStatusCodes.Error;
                response.Message = $"Error setting '{settingKey}': {ex.Message}";
                response.Data = null;
                TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);
            }


            return response;
        }

        /// <summary>
        /// Retrieves the noise suppression setting.
        /// </summary>
        private SettingResponse GetAudioNoiseSuppression()
        {
            // Reads the stored level as a DWORD and maps it to none, low or high. With no key or
            // no value, the level stays Off, so the result is none.
            var response = new SettingResponse();
            const string settingKey = "noise-suppression";
            try
            {
                if (_sessionName_Audio == null)
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Error retrieving setting '{settingKey}': Session name is not available.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                // Default to none.
                NoiseSuppressionLevel noiseSuppressionLevel = NoiseSuppressionLevel.Off;

                // Override the default with the value from the registry.
                string regKey = RegKey_AudioSettings + "\\" + _sessionName_Audio;
                using RegistryKey? key = Registry.CurrentUser.OpenSubKey(regKey, true);
                // The key is opened writable because a value of the wrong type is deleted here, so
                // this getter can change the registry.
                if ( key != null )
                {
                    object? regValue = key.GetValue(RegKeyName_NoiseSuppressionLevel);
                    if (regValue != null)
                    {
                        // Example: a level stored as REG_SZ text comes back as a string, not an
                        // Int32, so it is deleted and the result is none.
                        if (regValue is not Int32)
                        {
                            // Invalid type, delete it so that the local app will switch back to the default.
                            key.DeleteValue(RegKeyName_NoiseSuppressionLevel, false);
                        }
                        else
                        {
                            // An Int32 outside the three enum members passes this cast unchanged,
                            // then hits the throwing arm of the switch below. The result is an
                            // error response, and the value stays in the registry.
                            noiseSuppressionLevel = (NoiseSuppressionLevel) regValue;
                        }
                    }
                }


                string result = noiseSuppressionLevel switch
                {
                    NoiseSuppressionLevel.Off => "none",
                    NoiseSuppressionLevel.Low => "low",
                    NoiseSuppressionLevel.High => "high",
                    _ => throw new ArgumentException($"Invalid noise suppression level value in registry: {noiseSuppressionLevel}")
                };

                response.Status = ResponseStatusCodes.Success;
                response.Message = $"Retrieved '{settingKey}' with a value: {result}.";
                response.Data = new SettingData
                {
                    SettingKey = settingKey,
                    SettingValue = result,
                    Enabled = EnabledState.True,
                    Hidden = false
                };
            }
            catch (Exception ex)
            {
                // Set error response
                response.Status = ResponseStatusCodes.Error;
                response.Message = $"Error retrieving setting '{settingKey}': {ex.Message}";
                response.Data = null;
                TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);
            }

            return response;
        }

        /// <summary>
        /// Sets the noise suppression setting.
        /// </summary>
        private SettingResponse SetAudioNoiseSuppression(object value)
        {
            // Checks the session name and value type, opens or creates the subkey, maps none, low
            // or high to a level and writes it as a DWORD. An unknown word throws after the subkey
            // was created, so the subkey can exist without the value.
            var response = new SettingResponse();
            const string settingKey = "noise-suppression";
            try
            {
                if (_sessionName_Audio == null)
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Error setting '{settingKey}': Session name is not available.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                if ( value is not string strValue )
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Error setting '{settingKey}': Value is not a string.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);
                    return response;
                }

                string regKey = RegKey_AudioSettings + "\\" + _sessionName_Audio;
                using RegistryKey? key = Registry.CurrentUser.CreateSubKey(regKey, true);
                if (key == null)
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Error setting '{settingKey}': Failed to create or open registry key '{regKey}'.";
                    response.Data = null;
                    return response;
                }

                NoiseSuppressionLevel noiseSuppressionLevel = strValue switch
                {
                    "none" => NoiseSuppressionLevel.Off,
                    "low" => NoiseSuppressionLevel.Low,
                    "high" => NoiseSuppressionLevel.High,
                    _ => throw new ArgumentException($"Invalid noise suppression level value: {strValue}")
                };

                // Stored as a DWORD holding the enum's integer value, which is the only type the
                // getter accepts.
                key.SetValue(RegKeyName_NoiseSuppressionLevel, (int)noiseSuppressionLevel, RegistryValueKind.DWord);

                response.Status = ResponseStatusCodes.Success;
                response.Message = $"Set '{settingKey}' to value: {noiseSuppressionLevel}.";
                response.Data = new SettingData
                {
                    SettingKey = settingKey,
                    SettingValue = value,
                    Enabled = EnabledState.True,
                    Hidden = false
                };

                TraceModule<MyTraceModuleInstaller>.TraceInformation(TC._L(), response.Message);
            }
            catch (Exception ex)
            {
                // Set error response
                response.Status = ResponseStatusCodes.Error;
                response.Message = $"Error setting '{settingKey}': {ex.Message}";
                response.Data = null;
                TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);
            }

            return response;
        }

        /// <summary>
        /// Sets both session names once, from the constructor. The audio name comes from the client
        /// audio session name profile string and stays empty if the call throws or returns null.
        /// The webcam name is the session name unless that is blank or whitespace, in which case it
        /// is the audio name too. Neither name is ever left null.
        /// </summary>
        private void InitializeSessionName()
        {
            string sessionName = string.Empty; // Empty string = empty regkey name = default audio

            try
            {
                CcmSdk.GetIcaProfileString(_ccmSessionId, CCMIcaProfileStringOption.ClientAudioSessionName, out string? result);

                if (result != null)
                {
                    sessionName = result;
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged; construction continues with the empty audio name.
                TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), "Exception: {0}", ex.Message);
            }

            if ( string.IsNullOrWhiteSpace(_sessionName) )
            {
                // This is presumably an embedded session. For audio, the client expects the same key as for a desktop. For webcam, it expects no value at all.
                _sessionName_Audio = sessionName;
                _sessionName_Webcam = sessionName;
            }
            else
            {
                // Use the session name as read from the lockdowns for webcam, and whatever the client myst have passed on the command line for audio.
                _sessionName_Audio = sessionName;
                _sessionName_Webcam = _sessionName;
            }
        }

        private static List<string> EnumerateInputAudioDevices()
        {
            return EnumerateAudioDevices(true);
        }

        private static List<string> EnumerateOutputAudioDevices()
        {
            return EnumerateAudioDevices(false);
        }

        /// <summary>
        /// Drives the native enumeration: Start returns the count for the chosen direction, each
        /// index is fetched as a native string pointer and converted, and End closes the
        /// enumeration. Blank or whitespace names are skipped. Any exception is logged and the
        /// names gathered so far are returned, so callers can get a partial or empty list.
        /// </summary>
        private static List<string> EnumerateAudioDevices(bool selectInputDevicesOnly)
        {
            var devices = new List<string>();

            try
            {
                int nDevice = NativeMethods.EnumerateAudioDevices_Start(selectInputDevicesOnly);

                // A count of zero or less skips the loop, and End is still called.
                if (nDevice > 0)
                {
                    int index = 0;
                    while ( index < nDevice )
                    {
                        var deviceName = NativeMethods.EnumerateAudioDevices_GetName(index, selectInputDevicesOnly);
                        // PtrToStringAuto reads the pointer using the platform default character
                        // set, which is Unicode on Windows. A null pointer gives null and is
                        // skipped below.
                        var devName = Marshal.PtrToStringAuto(deviceName);

                        if ( string.IsNullOrWhiteSpace(devName))
                        {
                            index++;
                            continue;
                        }

                        devices.Add(devName);

                        index++;
                    }
                }

                NativeMethods.EnumerateAudioDevices_End();
            }
            catch (Exception ex)
            {
                TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), "Exception while enumerating {0} audio devices: {1}", selectInputDevicesOnly ? "input" : "output", ex.Message);
            }

            return devices;
        }

        #endregion

        #region MultimediaWebcam Implementation

        /// <summary>
        /// On a 32-bit operating system, returns a hidden success with no value before touching the
        /// webcam manager. Otherwise, reports the manager's background effect state and greys the
        /// entry out when the user disable flag or the machine enforce flag is set.
        /// </summary>
        private SettingResponse GetWebcamBackgroundBlur()
        {
            var response = new SettingResponse();
            const string settingKey = "background-blur";

            try
            {
                // Policy: ignore this setting on 32-bit OS
                if (Environment.Is64BitOperatingSystem == false)
                {
                    response.Status = ResponseStatusCodes.Success;
                    response.Message = "Webcam background blur setting is not supported on 32-bit operating systems.";
                    response.Data = new SettingData
                    {
                        SettingKey = settingKey,
                        SettingValue = null,
                        Hidden = true
                    };
                    TraceModule<MyTraceModuleInstaller>.TraceInformation(TC._L(), response.Message);

                    return response;
                }

                var webcamManager = (WCManager?)_controller?.GetManager(_ccmSessionId, ManagerCategory.Webcam);
                if (webcamManager == null)
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Webcam manager not found for session {_ccmSessionId}.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                // Check if background effect is enabled
                bool backgroundEffectEnabled = webcamManager.GetBEffectEnable();

                bool settingEnabledState = true;
                const string regKeyHKCU = @"HKEY_CURRENT_USER\SOFTWARE\Obrotro\HDXRealTime";
                // Registry.GetValue returns the default 0 when the value is missing and null when
                // the key is missing, so both cases become 0. A value that is not a DWORD fails
                // the int cast and ends in the error response.
                int disableEffectFilter = (int)(Registry.GetValue(regKeyHKCU, RegKeyName_DisableBackgroundEffectFilter, defaultValue: 0) ?? 0);

                const string regKeyHKLM = @"HKEY_LOCAL_MACHINE\SOFTWARE\Obrotro\HDXRealTime";
                int enforceEffectFilter = (int)(Registry.GetValue(regKeyHKLM, RegKeyName_EnforceBackgroundEffect, defaultValue : 0) ?? 0);

                // Example: EnforceBackgroundEffect set to 1 under the machine key, with no user
                // value, disables the entry while still showing the manager's current on or off
                // state.
                if (disableEffectFilter != 0 || enforceEffectFilter != 0)
                {
                    settingEnabledState = false;
                }

                response.Status = ResponseStatusCodes.Success;
                response.Message = $"Webcam background blur setting retrieved successfully: {backgroundEffectEnabled}";
                response.Data = new SettingData
                {
                    SettingKey = settingKey,
                    SettingValue = backgroundEffectEnabled,
                    Enabled = settingEnabledState ? EnabledState.True : EnabledState.False,
                    Hidden = false
                };
                TraceModule<MyTraceModuleInstaller>.TraceInformation(TC._L(), response.Message);
            }
            catch (Exception ex)
            {
                response.Status = ResponseStatusCodes.Error;
                response.Message = $"Error retrieving setting '{settingKey}': {ex.Message}";
                response.Data = null;
                TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);
            }

            return response;
        }

        /// <summary>
        /// Applies the bool through the webcam manager. It does not consult the disable or enforce
        /// registry flags the getter checks. Like the getter, it returns a hidden success on 32-bit
        /// systems without changing anything.
        /// </summary>
        private SettingResponse SetWebcamBackgroundBlur(object value)
        {
            var response = new SettingResponse();
            const string settingKey = "background-blur";

            try
            {
                // Policy: ignore this setting on 32-bit OS
                if (Environment.Is64BitOperatingSystem == false)
                {
                    response.Status = ResponseStatusCodes.Success;
                    response.Message = "Webcam background blur setting is not supported on 32-bit operating systems.";
                    response.Data = new SettingData
                    {
                        SettingKey = settingKey,
                        SettingValue = null,
                        Hidden = true
                    };
                    TraceModule<MyTraceModuleInstaller>.TraceInformation(TC._L(), response.Message);
                    return response;
                }

                var webcamManager = (WCManager?)_controller?.GetManager(_ccmSessionId, ManagerCategory.Webcam);
                if (webcamManager == null)
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Webcam manager not found for session {_ccmSessionId}.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                if (value is not bool enabled)
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Invalid value for setting '{settingKey}': {value}";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                webcamManager.SetBEffectEnable(enabled);

                response.Status = ResponseStatusCodes.Success;
                response.Message = $"Webcam background blur setting updated successfully to value: {enabled}";
                response.Data = new SettingData
                {
                    SettingKey = settingKey,
                    SettingValue = value,
                    Enabled = EnabledState.True,
                    Hidden = false
                };
                TraceModule<MyTraceModuleInstaller>.TraceInformation(TC._L(), response.Message);
            }
            catch (Exception ex)
            {
                response.Status = ResponseStatusCodes.Error;
                response.Message = $"Error setting '{settingKey}': {ex.Message}";
                response.Data = null;
                TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);
            }

            return response;
        }

        /// <summary>
        /// Retrieves the default webcam setting.
        /// </summary>
        private SettingResponse GetWebcamDevice()
        {
            // Requires a non-empty webcam session name and enabled webcam selection. Both failures
            // return an error status, though disabled selection is logged only at information
            // level. The dropdown is built like the audio ones, from the filtered webcam
            // enumeration.
            var response = new SettingResponse();
            const string settingKey = "available-camera";
            try
            {
                // Unlike the audio handlers, this check also rejects an empty name, because the
                // name is used as a registry value name below.
                if (string.IsNullOrEmpty(_sessionName_Webcam))
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Error retrieving setting '{settingKey}': Session name is not available.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                if (!WebcamSelectionEnabled())
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = "Webcam selection is disabled.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceInformation(TC._L(), response.Message);

                    return response;
                }

                // real list of devices
                var enumeratedCaptureDevices = EnumerateWebcamDevices();

                // decorate the list with obrotro-system-default
                var obrotroSessionDefault = "obrotro-system-default";
                var dropdownOptions = new DropdownOptions
                {
                    availableOptions =
                    [
                        new DropdownOptionItem { value = obrotroSessionDefault, label = obrotroSessionDefault, requireLocalization = true },
                    ]
                };
                foreach (var captureDevice in enumeratedCaptureDevices)
                {
                    dropdownOptions.availableOptions.Add(new DropdownOptionItem { value = captureDevice, label = captureDevice });
                }

                // retrieve the preferred capture device from the registry
                using RegistryKey? key = Registry.CurrentUser.OpenSubKey(RegKey_WebcamDevices);
                // The preferred camera is stored in the value named after the webcam session name
                // under the WebCams key. A missing key or value yields the default, and a stored
                // name that does not match an enumerated camera shows the default while the value
                // stays.
                string preferredCaptureDevice = (string?)key?.GetValue(_sessionName_Webcam, obrotroSessionDefault) ?? obrotroSessionDefault;

                // decorate what the user has already selected
                dropdownOptions.selectedOption = enumeratedCaptureDevices.Contains(preferredCaptureDevice) ? preferredCaptureDevice : obrotroSessionDefault;

                // embed the list of webcam devices in the json structure
                string jsonValue = JsonConvert.SerializeObject(dropdownOptions);

                response.Status = ResponseStatusCodes.Success;
                response.Message = $"Retrieved '{settingKey}' with a value: {jsonValue}.";
                response.Data = new SettingData
                {
                    SettingKey = settingKey,
                    SettingValue = jsonValue,
                    Enabled = EnabledState.True,
                    Hidden = false
                };
                TraceModule<MyTraceModuleInstaller>.TraceInformation(TC._L(), response.Message);
            }
            catch (Exception ex)
            {
                response.Status = ResponseStatusCodes.Error;
                response.Message = $"Error retrieving setting '{settingKey}': {ex.Message}";
                response.Data = null;
                TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);
            }

            return response;
        }


        /// <summary>
        /// Stores the default webcam setting.
        /// </summary>
        private SettingResponse SetWebcamDevice(object value)
        {
            // Runs the same two guards as the getter, then creates the WebCams key and stores or
            // deletes the value named after the webcam session name. An empty string or the
            // default entry deletes it.
            var response = new SettingResponse();
            const string settingKey = "available-camera";
            try
            {
                if (string.IsNullOrEmpty(_sessionName_Webcam))
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Error setting '{settingKey}': Session name is not available.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                if (!WebcamSelectionEnabled())
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = "Webcam selection is disabled.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceInformation(TC._L(), response.Message);

                    return response;
                }

                using RegistryKey? key = Registry.CurrentUser.CreateSubKey(RegKey_WebcamDevices);
                // The key is created before the value type is checked, so a non-string value still
                // leaves the WebCams key in place.
                if (key == null)
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Error setting '{settingKey}': Failed to create or open registry key '{RegKey_WebcamDevices}'.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                if (value is not string stringValue)
                {
                    response.Status = ResponseStatusCodes.Error;
                    response.Message = $"Invalid value type for setting '{settingKey}'.";
                    response.Data = null;
                    TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

                    return response;
                }

                var obrotroSessionDefault = "obrotro-system-default";
                if (string.IsNullOrEmpty(stringValue) || stringValue == obrotroSessionDefault)
                {
                    key.DeleteValue(_sessionName_Webcam, false);
                }
                else
                {
                    // SetValue without a kind infers REG_SZ from the string, the type the getter
                    // casts to.
                    key.SetValue(_sessionName_Webcam, stringValue);
                }

                response.Status = ResponseStatusCodes.Success;
                response.Message = $"Set '{settingKey}' to value: '{stringValue}'.";
                response.Data = new SettingData
                {
                    SettingKey = settingKey,
                    SettingValue = value,
                    Enabled = EnabledState.True,
                    Hidden = false
                };
                TraceModule<MyTraceModuleInstaller>.TraceInformation(TC._L(), response.Message);
            }
            catch (Exception ex)
            {
                // Set error response
                response.Status = ResponseStatusCodes.Error;
                response.Message = $"Error setting '{settingKey}': {ex.Message}";
                response.Data = null;
                TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);
            }

            return response;
        }

        /// <summary>
        /// Starts from the user's enableClientWebcamSelection value, which defaults to 1. Selection
        /// is forced off when the machine SpeedScreenMMA value is the text false, otherwise when
        /// the user one is, and also when the per-session policy value is 0. Example: user flag 1,
        /// no machine value and a user SpeedScreenMMA of false gives disabled.
        /// </summary>
        private bool WebcamSelectionEnabled()
        {
            using (RegistryKey? key = Registry.CurrentUser.OpenSubKey(RegKey_WebcamSettings))
            {
                // A value that is present but not a DWORD fails the cast, and the exception
                // propagates to the calling handler's catch.
                int state = (int?)key?.GetValue(RegKeyName_EnableWebcamSelection) ?? 1;

                var regKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Obrotro\ICA Client\Engine\Lockdown Profiles\All Regions\Lockdown\Virtual Channels\Multimedia";
                // The comparison is ordinal, so only lowercase false disables. A missing key gives
                // null, which becomes true, and a missing value gives the default true.
                string? serviceState = (string?)Registry.GetValue(regKey, RegKeyName_SpeedScreenMMA, "true") ?? "true";

                if (serviceState == "false")
                {
                    state = 0;
                }
                else
                {
                    // The user hive is read only when the machine value has not already disabled
                    // selection; either one being false is enough.
                    regKey = @"HKEY_CURRENT_USER\SOFTWARE\Obrotro\ICA Client\Engine\Lockdown Profiles\All Regions\Lockdown\Virtual Channels\Multimedia";
                    serviceState = (string?)Registry.GetValue(regKey, RegKeyName_SpeedScreenMMA, "true") ?? "true";
                    if (serviceState == "false")
                    {
                        state = 0;
                    }
                }

                using (RegistryKey? policy = Registry.CurrentUser.OpenSubKey(RegKey_WebcamPolicies))
                {
                    // The policy value is named after the webcam session name. A missing key or
                    // value counts as 1, and only exactly 0 disables.
                    int disableEnum = (int?)policy?.GetValue(_sessionName_Webcam, 1) ?? 1;
                    if (disableEnum == 0)
                    {
                        state = 0;
                    }

                    return state == 0 ? false : true;
                }
            }
        }

        /// <summary>
        /// Enumerates capture devices through the native calls. It skips null or empty names and
        /// the virtual camera with the exact listed name, but keeps whitespace-only names, unlike
        /// the audio enumeration. Exceptions are logged and the list gathered so far is returned.
        /// </summary>
        private static List<string> EnumerateWebcamDevices()
        {
            var devices = new List<string>();

            try
            {
                int nDevice = NativeMethods.EnumerateWebCams_Start();

                int index = 0;
                // A count of zero or less leaves the loop unrun and goes straight to End.
                while ( index < nDevice )
                {
                    var deviceName = NativeMethods.EnumerateWebCams_GetName(index);
                    var devName = Marshal.PtrToStringAuto(deviceName);
                    if ( string.IsNullOrEmpty(devName))
                    {
                        index++;
                        continue;
                    }

                    // The Obrotro HDX Web Camera is purposefully filtered away because it is not a real physical camera. It is purposefully added by the stream itself, at the top of the list (for supportability reasons).
                    if (string.Equals(devName, "Obrotro HDX Web Camera", StringComparison.Ordinal))
                    {
                        index++;
                        continue;
                    }

                    devices.Add(devName);

                    index++;
                }

                NativeMethods.EnumerateWebCams_End();
            }
            catch (Exception ex)
            {
                // Only logged; callers then build their dropdown from whatever names were
                // gathered, which can be just the default entry.
                TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), "Exception while enumerating webcam devices: " + ex.Message);
            }

            return devices;
        }
        #endregion
    }
}
