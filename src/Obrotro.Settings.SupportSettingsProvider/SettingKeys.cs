namespace Obrotro.Settings.SupportSettingsProvider
{
    /// <summary>
    /// SettingKeys.
    /// </summary>
    public static class SettingKeys
    {
        /// <summary>
        /// CollectLogs.
        /// </summary>
        public const string CollectLogs = "support-collect-logs";

        /// <summary>
        /// LogCollection.
        /// </summary>
        public const string LogCollection = "log-collection";

        /// <summary>
        /// StartCollectingLogs.
        /// </summary>
        public const string StartCollectingLogs = "support-start-collecting-logs";

        /// <summary>
        /// CollectExistingLogs.
        /// </summary>
        public const string CollectExistingLogs = "support-collect-existing-logs";

        /// <summary>
        /// StopCollectingLogs.
        /// </summary>
        public const string StopCollectingLogs = "support-stop-collecting-logs";

        /// <summary>
        /// CancelCollectingLogs.
        /// </summary>
        public const string CancelCollectingLogs = "support-cancel-collecting-logs";

        /// <summary>
        /// DownloadLog.
        /// </summary>
        public const string DownloadLog = "support-download-log";

        /// <summary>
        /// DeleteLog.
        /// </summary>
        public const string DeleteLog = "support-delete-log";

        /// <summary>
        /// SendFeedback.
        /// </summary>
        public const string SendFeedback = "support-send-feedback";

        /// <summary>
        /// FeedbackChooseAttachment.
        /// </summary>
        public const string FeedbackChooseAttachment = "support-feedback-choose-attachment";

        /// <summary>
        /// FeedbackDeleteAttachment.
        /// </summary>
        public const string FeedbackDeleteAttachment = "support-feedback-delete-attachment";

        /// <summary>
        /// FeedbackCreateReport.
        /// </summary>
        public const string FeedbackCreateReport = "support-feedback-create-report";

        /// <summary>
        /// FeedbackOpenReport.
        /// </summary>
        public const string FeedbackOpenReport = "support-feedback-open-report";

        /// <summary>
        /// FeedbackOpenEmailClient.
        /// </summary>
        public const string FeedbackOpenEmailClient = "support-feedback-open-email-client";
    }
}
