/*
 * Plain data shapes for the feedback form and for log-collection status. FeedbackReportPayload
 * maps camelCase JSON names so Newtonsoft.Json can read the form's payload, and
 * SendFeedbackService copies it field by field into FeedbackReportRequest, which has no JSON
 * attributes. LogCollectionStatus is what LogCollectionService.GetStatusJson serializes.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Obrotro.Settings.SupportSettingsProvider.Models
{
    /// <summary>
    /// Attachments starts as an empty list rather than null.
    /// </summary>
    public class FeedbackFormState
    {
        [JsonProperty("attachments") ]
        public List<string> Attachments { get; set; } = new List<string>();
    }

    /// <summary>
    /// FeedbackReportPayload.
    /// </summary>
    public class FeedbackReportPayload
    {
        [JsonProperty("title") ]
        public string? Title { get; set; }
        [JsonProperty("description") ]
        public string? Description { get; set; }
        [JsonProperty("logFile") ]
        public string? LogFile { get; set; }
        [JsonProperty("attachments") ]
        public List<string>? Attachments { get; set; }
    }

    /// <summary>
    /// FeedbackReportRequest.
    /// </summary>
    public class FeedbackReportRequest
    {
        public string? Title { get; set; }
        public string? Description { get; set; }
        public string? LogFile { get; set; }
        public List<string>? Attachments { get; set; }
    }

    /// <summary>
    /// LogCollectionStatus.
    /// </summary>
    public class LogCollectionStatus
    {
        /// <summary>
        /// Holds the LogCollectionState name as text, e.g. "Collecting", not its number.
        /// </summary>
        [JsonProperty("state") ]
        public string? State { get; set; }
        /// <summary>
        /// Null until a stop or an existing-logs run finds a zip.
        /// </summary>
        [JsonProperty("logFileName") ]
        public string? LogFileName { get; set; }
    }

    /// <summary>
    /// FeedbackReportResponse.
    /// </summary>
    public class FeedbackReportResponse
    {
        public string? ReportPath { get; set; }
        public string? EmailAddress { get; set; }
    }
}
