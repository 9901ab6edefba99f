/*
 * Exposes two setting keys backed by the download path that a DownloadPreferencesHandler reads and
 * writes through the client service. Reading the location turns the stored path into a JSON object
 * with an option and a location, where an empty path or "*" means ask every time. Writing accepts
 * that same JSON shape, or falls back to the raw string, and turns it back into a path. The change
 * key opens a folder browser, saves the chosen folder through the same write path and reports the
 * outcome as JSON. A volatile flag keeps a second dialog from opening while one is shown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Obrotro.Settings.Common.Models.Responses;
using Obrotro.Settings.Common.Services;
using Obrotro.Settings.EndpointSettingsProvider.SettingHandlers;
using LibGacsClientService.Net;
using Newtonsoft.Json;

namespace Obrotro.Settings.EndpointSettingsProvider.SettingsProvider.EndpointSettingsProviders
{
    public class FileDownloadSettingsProvider : IEndpointSettingsProvider
    {
        private readonly IGacsClientService _gacsClientService;
        private readonly IUIDialogService _uiDialogService;
        /// <summary>
        /// True while the folder browser is showing; a repeated change request made during that
        /// time returns the current setting instead of opening another dialog.
        /// </summary>
        private volatile bool _folderDialogOpen = false;

        public FileDownloadSettingsProvider(
            IGacsClientService gacsClientService,
            IUIDialogService uiDialogService)
        {
            _gacsClientService = gacsClientService ?? throw new ArgumentNullException(nameof(gacsClientService));
            _uiDialogService = uiDialogService ?? throw new ArgumentNullException(nameof(uiDialogService));
        }

        /// <summary>
        /// Keep this list in step with GetSupportedKeys.
        /// </summary>
        public bool SupportsKey(string key) => key switch
        {
            "file-download-location" => true,
            "change-file-download-location" => true,
            _ => false
        };
            
        public IEnumerable<string> GetSupportedKeys()
        {
            return new[] { "file-download-location", "change-file-download-location" };
        }

        /// <summary>
        /// Only the location key can be read; "change-file-download-location" is an action key and
        /// yields null here.
        /// </summary>
        public SettingData? GetSetting(string key)
        {
            return key switch
            {
                "file-download-location" => GetDownloadLocationSetting(),
                _ => null
            };
        }

        /// <summary>
        /// Unknown keys are echoed back with Enabled False rather than raising an error.
        /// </summary>
        public SettingData SetSetting(string key, object value)
        {
            switch (key)
            {
                case "file-download-location":
                    SetDownloadLocationSetting(value);
                    // Reading back after the write returns the stored form rather than the input;
                    // for example, {"option":"other"} is stored as "*" and comes back as
                    // ask-every-time with an empty location.
                    return GetDownloadLocationSetting();
                case "change-file-download-location":
                    return LaunchFileExplorerForDownloadLocation();
                default:
                    return new SettingData
                    {
                        SettingKey = key,
                        SettingValue = value,
                        Enabled = EnabledState.False
                    };
            }
        }

        /// <summary>
        /// A new handler is built and initialized on every call, so nothing is cached between
        /// reads.
        /// </summary>
        private SettingData GetDownloadLocationSetting()
        {
            try
            {
                var downloadPreferencesHandler = new DownloadPreferencesHandler(_gacsClientService);
                downloadPreferencesHandler.Initialize();

                var (path, globalEnabled) = downloadPreferencesHandler.GetDownloadPath();
                
                // Example: a stored "*" or "" gives option "ask-every-time" with downloadLocation
                // ""; a stored "D:\Files" gives "same-location" with that path.
                var option = string.IsNullOrEmpty(path) || path == "*" ? "ask-every-time" : "same-location";
                var downloadLocation = path == "*" || string.IsNullOrEmpty(path) ? "" : path;

                var response = new
                {
                    option,
                    downloadLocation
                };

                var serializedResponse = JsonConvert.SerializeObject(response);

                return new SettingData
                {
                    SettingKey = "file-download-location",
                    SettingValue = serializedResponse,
                    Enabled = globalEnabled ? EnabledState.True : EnabledState.False
                };
            }
            catch (Exception)
            {
                // Errors pass to the caller unchanged; LaunchFileExplorerForDownloadLocation
                // catches them and reports failure.
                throw;
            }
        }

        private void SetDownloadLocationSetting(object value)
        {
            // A null value returns early and leaves the stored path untouched.
            if (value == null) return;
            
            try
            {
                // "*" is the result for JSON whose option is missing or not one of the two known
                // values.
                string downloadPath = "*";
                var valueString = value.ToString() ?? "";
                
                try
                {
                    var parsedValue = JsonConvert.DeserializeObject<dynamic>(valueString);
                    if (parsedValue != null)
                    {
                        string option = parsedValue.option?.ToString() ?? "";
                        if (option == "same-location")
                        {
                            // same-location without a downloadLocation still falls back to "*".
                            downloadPath = parsedValue.downloadLocation?.ToString() ?? "*";
                        }
                        else if (option == "ask-every-time")
                        {
                            downloadPath = "*";
                        }
                    }
                }
                catch
                {
                    // A value that fails to parse as JSON, such as a bare folder path, is stored
                    // as the raw string.
                    downloadPath = valueString;
                }

                var downloadPreferencesHandler = new DownloadPreferencesHandler(_gacsClientService);
                downloadPreferencesHandler.Initialize();
                downloadPreferencesHandler.SetDownloadPath(downloadPath);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private SettingData LaunchFileExplorerForDownloadLocation()
        {
            // During an open dialog, the current location value is returned under the change key
            // and no dialog is shown.
            if (_folderDialogOpen)
            {
                var currentSettings = GetDownloadLocationSetting();
                return new SettingData
                {
                    SettingKey = "change-file-download-location",
                    SettingValue = currentSettings.SettingValue,
                    Enabled = currentSettings.Enabled
                };
            }

            // Cleared in the finally block, so a failure inside the dialog flow does not leave
            // further requests blocked.
            _folderDialogOpen = true;
            try
            {
                var currentSettings = GetDownloadLocationSetting();
                string currentLocation = "";
                bool globalEnabled = true;
                
                if (currentSettings != null)
                {
                    try
                    {
                        // The value is the JSON produced by GetDownloadLocationSetting, so
                        // downloadLocation is "" whenever the stored path is "*" or empty.
                        var parsedSettings = JsonConvert.DeserializeObject<dynamic>(currentSettings.SettingValue?.ToString() ?? "");
                        currentLocation = parsedSettings?.downloadLocation?.ToString() ?? "";
                        // globalEnabled starts true and changes only when the stored value parses.
                        globalEnabled = currentSettings.Enabled != EnabledState.False;
                    }
                    catch
                    {
                        currentLocation = currentSettings.SettingValue?.ToString() ?? "";
                    }
                }

                string initialFolder = currentLocation;
                // With no fixed location, the browser starts in the Downloads folder under the
                // user profile; a start folder that does not exist is passed as null.
                if (string.IsNullOrEmpty(currentLocation) || currentLocation == "*")
                {
                    initialFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");
                }
                
                var (result, selectedPath) = _uiDialogService.ShowFolderBrowserDialog(
                    Directory.Exists(initialFolder) ? initialFolder : null,
                    true
                );

                // A cancelled dialog or a blank selection leaves the stored setting unchanged.
                if (result && !string.IsNullOrWhiteSpace(selectedPath))
                {
                    var settingsToPersist = new
                    {
                        option = "same-location",
                        downloadLocation = selectedPath
                    };

                    var serializedToSave = JsonConvert.SerializeObject(settingsToPersist);
                    // Saving goes through the same parser SetSetting uses, so the folder is stored
                    // as a same-location path.
                    SetDownloadLocationSetting(serializedToSave);
                    
                    var responsePayload = new
                    {
                        success = true,
                        selectedPath = selectedPath
                    };

                    return new SettingData
                    {
                        SettingKey = "change-file-download-location",
                        SettingValue = JsonConvert.SerializeObject(responsePayload),
                        Enabled = globalEnabled ? EnabledState.True : EnabledState.False
                    };
                }
                else
                {
                    // The payload reports success false and echoes the location that was in effect
                    // before the dialog.
                    var cancelledPayload = new
                    {
                        success = false,
                        selectedPath = currentLocation
                    };

                    return new SettingData
                    {
                        SettingKey = "change-file-download-location",
                        SettingValue = JsonConvert.SerializeObject(cancelledPayload),
                        Enabled = globalEnabled ? EnabledState.True : EnabledState.False
                    };
                }
            }
            catch (Exception)
            {
                // Any failure, including one from reading the current setting, reports success
                // false with an empty path and Enabled False.
                var exceptionPayload = new
                {
                    success = false,
                    selectedPath = ""
                };
                return new SettingData
                {
                    SettingKey = "change-file-download-location",
                    SettingValue = JsonConvert.SerializeObject(exceptionPayload),
                    Enabled = EnabledState.False
                };
            }
            finally
            {
                _folderDialogOpen = false;
            }
        }
    }
}
