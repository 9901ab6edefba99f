/*
 * Serves a fixed set of troubleshooting settings to a Windows settings host. These cover running
 * configuration checkers, reading and saving their report, resetting Galrizo, and showing help
 * entries. GetSetting and SetSetting wrap private dispatchers: a null result becomes a "not found"
 * response and any exception becomes an error response, both with Status 1. A run request clears
 * the cached report under a lock, bumps a run counter and runs the checkers on a background task.
 * Only the newest run stores its JSON and calls RefreshSetting for the report key, which the
 * frontend then reads back through GetSetting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Versioning;
using Obrotro.FeatureFlagsWrapper;
using Obrotro.Settings.Common.Models.Responses;
using Obrotro.Settings.Common.Services;
using Obrotro.Settings.Common.SettingsProvider;
using Obrotro.Settings.TroubleshootSettingsProvider.Logging;
using Obrotro.Settings.TroubleshootSettingsProvider.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Obrotro.Settings.TroubleshootSettingsProvider.SettingsProviders
{
    [SupportedOSPlatform("windows")]
    public class TroubleshootSettingsProvider : ISettingsProvider
    {
        private const string WindowTitle = "Obrotro Workspace app support";
        private readonly ConfigCheckerRunner _configCheckerRunner;
        private readonly GalrizoResetService _galrizoResetService;
        private readonly IUIDialogService _uiDialogService;
        private readonly ISettingsProviderCallbacks _callbacks;

        // Holds the JSON produced by the latest RunCheckers run.
        // Set by SetSettingInternal(support-check-configuration-run), read
        // by GetSettingInternal(support-check-configuration-report).
        private volatile string _lastCheckResultsJson;

        // The latest check run; only its results are kept (a run started earlier may finish later).
        private readonly object _runLock = new object();
        /// <summary>
        /// Counts run requests. Each background task captures the value it was given and compares
        /// it to this field under _runLock. Example: run 1 starts, then run 2 sets this to 2; when
        /// run 1 finishes, 1 != 2, so its results are dropped.
        /// </summary>
        private int _runId;

        /// <summary>
        /// SupportsSetting accepts only these keys, and GetSettingInternal rejects everything else
        /// before dispatching.
        /// </summary>
        private static readonly IReadOnlyList<string> _supportedKeys = new[]
        {
            SettingKeys.CheckConfiguration,
            SettingKeys.CheckConfigurationRun,
            SettingKeys.CheckConfigurationReport,
            SettingKeys.CheckConfigurationAvailableCheckers,
            SettingKeys.SaveConfigurationCheckReport,
            SettingKeys.ResetGalrizo,
            SettingKeys.HelpDocumentation,
        };

        /// <summary>
        /// Logger.Instance is static, so every provider instance shares it and the one constructed
        /// last sets it; each logging call uses ?. and does nothing while it is null.
        /// </summary>
        public TroubleshootSettingsProvider(ISettingsHelperServicesFactory settingsHelperServicesFactory)
        {
            Logger.Instance = settingsHelperServicesFactory.GetLogger(nameof(TroubleshootSettingsProvider));
            settingsHelperServicesFactory.SetWindowTitle(WindowTitle);

            _configCheckerRunner = new ConfigCheckerRunner();
            _galrizoResetService = new GalrizoResetService();
            _uiDialogService = settingsHelperServicesFactory.CreateUIDialogService();
            _callbacks = settingsHelperServicesFactory.GetSettingsProviderCallbacks();
        }

        public SettingResponse GetSetting(string key)
        {
            try
            {
                // A non-null SettingData maps to Status 0 and null maps to Status 1 "not found".
                var setting = GetSettingInternal(key);
                if (setting != null)
                {
                    return new SettingResponse { Status = 0, Message = "Setting retrieved successfully", Data = setting };
                }

                return new SettingResponse { Status = 1, Message = $"Setting '{key}' not found", Data = null };
            }
            catch (Exception ex)
            {
                Logger.Instance?.Error($"GetSetting failed for '{key}': {ex.Message}");
                return new SettingResponse { Status = 1, Message = $"Error retrieving setting '{key}': {ex.Message}", Data = null };
            }
        }

        public SettingResponse SetSetting(string key, object value)
        {
            try
            {
                // SetSettingInternal returns non-null data for handled keys even when nothing was
                // saved, such as a cancelled save dialog, so those cases still report Status 0.
                var setting = SetSettingInternal(key, value);
                if (setting == null)
                {
                    return new SettingResponse { Status = 1, Message = $"Setting '{key}' not found", Data = null };
                }

                return new SettingResponse { Status = 0, Message = "Setting saved successfully", Data = setting };
            }
            catch (Exception ex)
            {
                Logger.Instance?.Error($"SetSetting failed for '{key}': {ex.Message}");
                return new SettingResponse { Status = 1, Message = $"Error setting '{key}': {ex.Message}", Data = null };
            }
        }

        public bool SupportsSetting(string key)
        {
            // Uses the default string equality, so the match is case-sensitive.
            return _supportedKeys.Contains(key);
        }

        public IEnumerable<string> GetSupportedSettingKeys()
        {
            return _supportedKeys;
        }

        private SettingData GetSettingInternal(string key)
        {
            if (!SupportsSetting(key))
            {
                return null;
            }

            if (key == SettingKeys.ResetGalrizo)
            {
                // CanReset drives both the value and Enabled, so the control is disabled whenever
                // a reset is not possible.
                var canReset = _galrizoResetService.CanReset();

                return new SettingData
                {
                    SettingKey = key,
                    SettingValue = canReset,
                    Enabled = canReset,
                };
            }

            // Return the check results JSON to the frontend.
            if (key == SettingKeys.CheckConfigurationReport)
            {
                // The volatile field is read once into a local so the logged length and the
                // returned value come from the same snapshot, even if a background run replaces it
                // meanwhile. Null means no run has finished since the last run request.
                var json = _lastCheckResultsJson;
                Logger.Instance?.Info($"TroubleshootSettingsProvider: GetSetting('{key}') — returning {(json != null ? $"{json.Length} chars" : "null")}");
                return new SettingData
                {
                    SettingKey = key,
                    SettingValue = json,
                    Enabled = true,
                };
            }

            if (key == SettingKeys.CheckConfiguration
                || key == SettingKeys.HelpDocumentation)
            {
                // Only CheckConfiguration can be hidden, and only when no config checkers are
                // present; the help entry is never hidden.
                return new SettingData
                {
                    SettingKey = key,
                    SettingValue = null,
                    Enabled = true,
                    Hidden = key == SettingKeys.CheckConfiguration && !_configCheckerRunner.ConfigCheckersPresent(),
                };
            }

            // Frontend calls this to discover which checkers are available.
            if (key == SettingKeys.CheckConfigurationAvailableCheckers)
            {
                // "AppPHealthChecker" is excluded from the list unless the feature flag is on.
                var excludedCheckers = FeatureFlagHelper.isAppProtectionHealthCheckerEnabled()
                    ? Array.Empty<string>()
                    : new[] { "AppPHealthChecker" };
                var names = _configCheckerRunner.EnumerateCheckers(excludedCheckers).ToList();
                Logger.Instance?.Info($"TroubleshootSettingsProvider: GetSetting('{key}') — returning [{string.Join(", ", names)}]");
                // The names go back as a JSON array string, for example ["A","B"].
                return new SettingData
                {
                    SettingKey = key,
                    SettingValue = JsonConvert.SerializeObject(names),
                    Enabled = true,
                };
            }

            // Supported keys with no branch above, such as the run and save-report keys, end here
            // and produce a "not found" response.
            return null;
        }

        private SettingData SetSettingInternal(string key, object value)
        {
            IEnumerable<string> checkerNameList;
            string checkersRequest;

            switch (key)
            {
                case SettingKeys.CheckConfigurationRun:
                    checkerNameList = Enumerable.Empty<string>();
                    // The payload is expected to be a JSON object like {"checkers":["A","B"]}. An
                    // empty payload, a missing "checkers" property or a JsonException leaves the
                    // list empty, and the run still starts.
                    checkersRequest = value?.ToString();
                    if (!string.IsNullOrWhiteSpace(checkersRequest))
                    {
                        try
                        {
                            var checkers = JObject.Parse(checkersRequest);
                            var namesToken = checkers["checkers"];
                            var names = namesToken?.ToObject<List<string>>();
                            checkerNameList = names ?? Enumerable.Empty<string>();

                            Logger.Instance?.Info($"TroubleshootSettingsProvider: checker requested: {checkers}");
                        }
                        catch (JsonException ex)
                        {
                            Logger.Instance?.Error($"TroubleshootSettingsProvider: failed to parse checkers payload: {ex.Message}");
                        }
                    }

                    // Reset results so the frontend knows to wait for fresh data after this run.
                    int runId;
                    lock (_runLock)
                    {
                        // Incrementing the id and clearing the cache in one lock means any older
                        // task that reaches its own lock block afterwards sees a newer id and
                        // cannot restore stale results.
                        runId = ++_runId;
                        _lastCheckResultsJson = null;
                    }

                    // Fire-and-forget: return immediately; the frontend is notified
                    // through RefreshSetting once the checkers of the latest run have finished.
                    var nameList = checkerNameList.ToList();
                    // This task is not awaited, so the response below goes out before the checkers
                    // finish. Any exception is caught and logged inside the task, and in that case
                    // nothing is stored and no refresh is sent.
                    System.Threading.Tasks.Task.Run(() =>
                    {
                        try
                        {
                            var json = ConfigCheckerRunner.RunCheckersAsJson(nameList);
                            lock (_runLock)
                            {
                                // A superseded run exits here without storing its JSON or
                                // notifying the frontend.
                                if (runId != _runId)
                                    return;
                                _lastCheckResultsJson = json;
                            }
                            Logger.Instance?.Info("TroubleshootSettingsProvider: checkers finished, notifying frontend");
                            // The notification is sent outside the lock, after the JSON is stored,
                            // so the frontend's follow-up GetSetting sees the new report.
                            _callbacks.RefreshSetting(SettingKeys.CheckConfigurationReport);
                        }
                        catch (Exception ex)
                        {
                            Logger.Instance?.Error($"TroubleshootSettingsProvider: background checker run failed: {ex.Message}");
                        }
                    });

                    return new SettingData
                    {
                        SettingKey = key,
                        SettingValue = null,
                        Enabled = true,
                    };

                case SettingKeys.SaveConfigurationCheckReport:
                    // Use the results already cached from the last run.
                    var reportText = _lastCheckResultsJson ?? string.Empty;
                    // The timestamp uses local time to the second, so two saves within the same
                    // second propose the same file name.
                    var fileName = $"ObrotroConfigCheckReport_{DateTime.Now:yyyyMMdd_HHmmss}.txt";
                    var (success, filePath) = _uiDialogService.ShowSaveFileDialog(
                        fileName,
                        Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                        "Text files (*.txt)|*.txt|All files (*.*)|*.*",
                        "txt");

                    // Cancellation returns non-null data, so SetSetting reports success with a
                    // null value.
                    if (!success || string.IsNullOrEmpty(filePath))
                    {
                        Logger.Instance?.Info("TroubleshootSettingsProvider: save report cancelled by user");

                        return new SettingData
                        {
                            SettingKey = key,
                            SettingValue = null,
                            Enabled = true,
                        };
                    }

                    // An exception from building or writing the report reaches SetSetting's catch
                    // and becomes a Status 1 error response.
                    ConfigCheckerRunner.SaveReport(ConfigCheckerRunner.BuildReportText(reportText), filePath);
                    Logger.Instance?.Info($"TroubleshootSettingsProvider: report saved to '{filePath}'");

                    return new SettingData
                    {
                        SettingKey = key,
                        SettingValue = filePath,
                        Enabled = true,
                    };

                case SettingKeys.ResetGalrizo:
                    // The reset runs synchronously on the calling thread, so the response is
                    // returned only after Execute completes or throws.
                    _galrizoResetService.Execute(true);

                    return new SettingData
                    {
                        SettingKey = key,
                        SettingValue = null,
                        Enabled = true,
                    };

                default:
                    // Keys that are read-only here, such as CheckConfiguration or the report key,
                    // fall through to a "not found" response.
                    return null;
            }
        }
    }
}
