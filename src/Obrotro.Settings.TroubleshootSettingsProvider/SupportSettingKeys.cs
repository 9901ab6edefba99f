/*
 * Holds the string identifiers for the feedback and log-collection settings, covering starting,
 * stopping, cancelling and collecting existing logs, downloading and deleting a log, sending
 * feedback, and managing its attachment and report. Every value except LogCollection starts with
 * "support-".
 */
namespace Obrotro.Settings.TroubleshootSettingsProvider;

public static class SupportSettingKeys
{
    // Group: Send feedback
    public const string CollectLogs = "support-collect-logs";
    public const string LogCollection = "log-collection";
    public const string StartCollectingLogs = "support-start-collecting-logs";
    public const string CollectExistingLogs = "support-collect-existing-logs";
    public const string StopCollectingLogs = "support-stop-collecting-logs";
    public const string CancelCollectingLogs = "support-cancel-collecting-logs";
    public const string DownloadLog = "support-download-log";
    public const string DeleteLog = "support-delete-log";
    public const string SendFeedback = "support-send-feedback";
    public const string FeedbackChooseAttachment = "support-feedback-choose-attachment";
    public const string FeedbackDeleteAttachment = "support-feedback-delete-attachment";
    public const string FeedbackCreateReport = "support-feedback-create-report";
}
