using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Versioning;
using Obrotro.Settings.Common.Models.Responses;
using Obrotro.Settings.Common.Services;
using Obrotro.Settings.Common.SettingsProvider;
using Obrotro.Settings.SupportSettingsProvider.Logging;
using Obrotro.Settings.SupportSettingsProvider.Models;
using Obrotro.Settings.SupportSettingsProvider.Services;

namespace Obrotro.Settings.SupportSettingsProvider
{
    /// <summary>
    /// SupportSettingsProvider: collect logs and send feedback.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public class SupportSettingsProvider : ISettingsProvider
    {
        private const string WindowTitle = "Obrotro Workspace app support";
        private readonly LogCollectionService _logCollectionService;
        private readonly SendFeedbackService _sendFeedbackService;
        private readonly IEmailService _emailService;

        /// <summary>
        /// SupportsSetting and GetSupportedSettingKeys read this list. Only CollectLogs,
        /// LogCollection and SendFeedback are handled by GetSetting, and the rest only by
        /// SetSetting. A listed key sent to the other method gets the "not found" response.
        /// </summary>
        private static readonly IReadOnlyList<string> _supportedKeys = new[]
        {
            SettingKeys.CollectLogs,
            SettingKeys.LogCollection,
            SettingKeys.StartCollectingLogs,
            SettingKeys.CollectExistingLogs,
            SettingKeys.StopCollectingLogs,
            SettingKeys.CancelCollectingLogs,
            SettingKeys.DownloadLog,
            SettingKeys.DeleteLog,
            SettingKeys.SendFeedback,
            SettingKeys.FeedbackChooseAttachment,
            SettingKeys.FeedbackDeleteAttachment,
            SettingKeys.FeedbackCreateReport,
            SettingKeys.FeedbackOpenReport,
            SettingKeys.FeedbackOpenEmailClient,
        };

        public SupportSettingsProvider(ISettingsHelperServicesFactory settingsHelperServicesFactory)
        {
            // This is assigned before the services are built, so their log calls go through this
            // provider's logger.
            Logger.Instance = settingsHelperServicesFactory.GetLogger(nameof(SupportSettingsProvider));
            settingsHelperServicesFactory.SetWindowTitle(WindowTitle);

            // Both services share one dialog service instance.
            var uiDialogService = settingsHelperServicesFactory.CreateUIDialogService();
            _logCollectionService = new LogCollectionService(uiDialogService);
            _sendFeedbackService = new SendFeedbackService(uiDialogService);
            _emailService = new EmailService();
        }

        /// <summary>
        /// Status 0 means success and 1 covers both an unknown key and an exception. Exceptions
        /// never leave this method.
        /// </summary>
        public SettingResponse GetSetting(string key)
        {
            try
            {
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

        /// <summary>
        /// A null from SetSettingInternal means only that the key is unknown. Action keys with a
        /// null result still return a SettingData, so they count as success.
        /// </summary>
        public SettingResponse SetSetting(string key, object? value)
        {
            try
            {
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
            return _supportedKeys.Contains(key);
        }

        public IEnumerable<string> GetSupportedSettingKeys()
        {
            return _supportedKeys;
        }

        private SettingData? GetSettingInternal(string key)
        {
            switch (key)
            {
                // These keys carry no value. They only report the section as enabled.
                case SettingKeys.CollectLogs:
                case SettingKeys.SendFeedback:
                    return new SettingData { SettingKey = key, SettingValue = null, Enabled = true };

                case SettingKeys.LogCollection:
                    return new SettingData { SettingKey = key, SettingValue = _logCollectionService.GetStatusJson(), Enabled = true };

                default:
                    return null;
            }
        }

        private SettingData? SetSettingInternal(string key, object? value)
        {
            // A null result is valid for keys that only perform an action, for example
            // DownloadLog, FeedbackOpenReport and FeedbackOpenEmailClient.
            object? result;

            switch (key)
            {
                case SettingKeys.StartCollectingLogs:
                    // The value is passed as its ToString text, and a null value passes null.
                    _logCollectionService.StartCollecting(value?.ToString());
                    result = _logCollectionService.GetStatusJson();
                    break;

                case SettingKeys.StopCollectingLogs:
                    result = LogCollectionService.BuildLogFileInfoJson(_logCollectionService.StopCollecting());
                    break;

                case SettingKeys.CancelCollectingLogs:
                    _logCollectionService.CancelCollecting();
                    result = _logCollectionService.GetStatusJson();
                    break;

                case SettingKeys.CollectExistingLogs:
                    result = LogCollectionService.BuildLogFileInfoJson(_logCollectionService.CollectExisting());
                    break;

                case SettingKeys.DownloadLog:
                    _logCollectionService.DownloadLog(value?.ToString());
                    result = null;
                    break;

                case SettingKeys.DeleteLog:
                    _logCollectionService.DeleteLog(value?.ToString());
                    result = _logCollectionService.GetStatusJson();
                    break;

                case SettingKeys.FeedbackChooseAttachment:
                    // A cancelled dialog gives a null result, and the response still has Status 0.
                    result = _sendFeedbackService.SelectAttachments();
                    break;

                case SettingKeys.FeedbackDeleteAttachment:
                    result = _sendFeedbackService.DeleteAttachment(value?.ToString());
                    break;

                case SettingKeys.FeedbackCreateReport:
                    // The thrown exception is caught in SetSetting and becomes a Status 1 response
                    // carrying this message.
                    result = _sendFeedbackService.CreateReport(value?.ToString() ?? "{}")
                        ?? throw new InvalidOperationException("the feedback report could not be created");
                    break;

                case SettingKeys.FeedbackOpenReport:
                    _sendFeedbackService.OpenReport(value?.ToString());
                    result = null;
                    break;

                case SettingKeys.FeedbackOpenEmailClient:
                    // The incoming value is ignored, because the address always comes from
                    // Constants.
                    _emailService.OpenEmailClient(Constants.FeedbackEmailAddress);
                    result = null;
                    break;

                default:
                    // Returning null here rather than a SettingData is what SetSetting reads as
                    // "not found".
                    return null;
            }

            return new SettingData { SettingKey = key, SettingValue = result, Enabled = true };
        }
    }
}
