/*
 * Keeps a running list of attachment paths for the feedback form and turns a JSON payload into a
 * report through FeedbackReportBuilder. SelectAttachments and DeleteAttachment change the list and
 * return it as JSON with readable sizes. CreateReport adds the payload's attachments to the same
 * list, builds the report and then empties the list. OpenReport hands the resulting path to the
 * shell.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Versioning;
using Newtonsoft.Json;
using Obrotro.Settings.Common.Services;
using Obrotro.Settings.SupportSettingsProvider.Logging;
using Obrotro.Settings.SupportSettingsProvider.Models;

namespace Obrotro.Settings.SupportSettingsProvider.Services
{
    [SupportedOSPlatform("windows")]
    public class SendFeedbackService
    {
        private readonly IUIDialogService _uiDialogService;

        /// <summary>
        /// Kept between calls. It is emptied by CreateReport when the builder returns without
        /// throwing.
        /// </summary>
        private readonly List<string> _attachments = [];

        public SendFeedbackService(IUIDialogService uiDialogService)
        {
            _uiDialogService = uiDialogService;
        }

        /// <summary>Select Attachments.</summary>
        public string? SelectAttachments()
        {
            // Multi-select open dialog starting on the Desktop; the filter lists common image,
            // text, document and video types, plus All Files.
            var (result, fileNames) = _uiDialogService.ShowOpenFileDialog(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "Select Files | *.jpg;*.png;*.jpeg;*.gif; *.txt;*.log;*.pdf;*.doc;*.docx;*.mp4;*.mov;*.avi | All Files | *.*;", true);

            // Cancel or an empty selection returns null rather than "[]" and leaves the list
            // unchanged.
            if (!result || fileNames == null || fileNames.Length == 0)
            {
                Logger.Instance?.Info("SendFeedbackService: attachment selection cancelled by user");
                return null;
            }

            foreach (var fileName in fileNames)
            {
                // Exact string match, so a path picked twice is kept once.
                if (!_attachments.Contains(fileName))
                    _attachments.Add(fileName);
            }

            // The count covers every selected file, including ones already in the list.
            Logger.Instance?.Info($"SendFeedbackService: {fileNames.Length} attachment(s) added");
            return AttachmentsJson();
        }

        /// <summary>Delete Attachment.</summary>
        public string DeleteAttachment(string? fileName)
        {
            // Null becomes an empty string, which matches nothing in practice. Remove drops only
            // the first exact match, and the JSON is returned either way.
            _attachments.Remove(fileName ?? string.Empty);
            return AttachmentsJson();
        }

        private string AttachmentsJson()
        {
            // Files that no longer exist are left out of the JSON but stay in the list, e.g.
            // [{"name":"C:\\a.png","size":"2.0 KB"}].
            var files = _attachments
                .Where(File.Exists)
                .Select(path => new
                {
                    name = path,
                    size = FormatFileSize(new FileInfo(path).Length)
                })
                .ToList();

            return JsonConvert.SerializeObject(files);
        }

        /// <summary>
        /// 512 gives "512 B", 2048 gives "2.0 KB" and 1,572,864 gives "1.5 MB"; F1 uses the current
        /// culture's decimal separator.
        /// </summary>
        private static string FormatFileSize(long bytes)
        {
            if (bytes < 1024)
                return $"{bytes} B";
            if (bytes < 1024 * 1024)
                return $"{bytes / 1024.0:F1} KB";
            return $"{bytes / (1024.0 * 1024.0):F1} MB";
        }

        /// <summary>Create Report.</summary>
        public FeedbackReportResponse? CreateReport(string payload)
        {
            Logger.Instance?.Info("SendFeedbackService: creating feedback report");

            try
            {
                // A null payload is read as "{}", so every field is null; malformed JSON throws
                // and is caught below, returning null.
                var request = JsonConvert.DeserializeObject<FeedbackReportPayload>(payload ?? "{}");

                var feedbackRequest = new FeedbackReportRequest
                {
                    Title = request?.Title,
                    Description = request?.Description,
                    LogFile = request?.LogFile,
                    Attachments = request?.Attachments
                };

                // The builder gets only the payload's own list in the request; this line also adds
                // those paths to _attachments.
                _attachments.AddRange(feedbackRequest.Attachments ?? []);

                var reportResult = FeedbackReportBuilder.CreateReport(feedbackRequest);

                _attachments.Clear();

                if (reportResult != null)
                    Logger.Instance?.Info($"SendFeedbackService: report created at '{reportResult.ReportPath}'");
                else
                    Logger.Instance?.Error("SendFeedbackService: FeedbackReportBuilder returned null");

                return reportResult;
            }
            catch (Exception ex)
            {
                Logger.Instance?.Error($"SendFeedbackService: failed to create report: {ex.Message}");
                return null;
            }
        }

        /// <summary>Open Report.</summary>
        public void OpenReport(string? reportPath)
        {
            Logger.Instance?.Info($"SendFeedbackService: opening report '{reportPath}'");
            // UseShellExecute opens the path with its associated program. A null path becomes an
            // empty string, and exceptions are not caught here.
            Process.Start(new ProcessStartInfo(reportPath ?? string.Empty) { UseShellExecute = true });
        }
    }
}
