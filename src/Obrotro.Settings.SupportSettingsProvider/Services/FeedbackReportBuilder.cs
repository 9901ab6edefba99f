using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Versioning;
using System.Text;
using Microsoft.Win32;
using Obrotro.Settings.SupportSettingsProvider.Logging;
using Obrotro.Settings.SupportSettingsProvider.Models;

namespace Obrotro.Settings.SupportSettingsProvider.Services
{
    /// <summary>
    /// Writes the feedback report with its log and attachments into the staging folder and packages them.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public static class FeedbackReportBuilder
    {
        /// <summary>Create Report.</summary>
        public static FeedbackReportResponse? CreateReport(FeedbackReportRequest request)
        {
            // Starting from an empty staging folder keeps files from an earlier report out of this
            // package.
            if (Directory.Exists(Constants.FeedbackStagingLocalAppData))
                Directory.Delete(Constants.FeedbackStagingLocalAppData, recursive: true);
            Directory.CreateDirectory(Constants.FeedbackStagingLocalAppData);

            var report = new StringBuilder()
                .AppendLine($"Title: {request.Title}")
                .AppendLine($"Description: {request.Description}")
                .AppendLine($"App version: {GetAppVersion()}")
                .AppendLine($"Created: {DateTime.Now:o}");

            if (!string.IsNullOrWhiteSpace(request.LogFile))
            {
                report.AppendLine($"Log file: {Stage(request.LogFile)}");
            }

            // A null attachment list is treated as empty.
            foreach (var attachment in request.Attachments ?? [])
            {
                report.AppendLine($"Attachment: {Stage(attachment)}");
            }

            // FeedbackFileName's {0} takes the local time as yyyyMMdd_HHmmss. This is a second
            // read of DateTime.Now, so it can differ from the Created line.
            var reportFile = string.Format(Constants.FeedbackFileName, DateTime.Now.ToString("yyyyMMdd_HHmmss"));
            File.WriteAllText(Path.Combine(Constants.FeedbackStagingLocalAppData, reportFile), report.ToString());

            Directory.CreateDirectory(Constants.FeedbackLocalAppData);
            var packagePath = Path.Combine(Constants.FeedbackLocalAppData, Constants.FeedbackPackageFileName + ".zip");
            // CreateFromDirectory throws if the package already exists. File.Delete does nothing
            // when it is absent.
            File.Delete(packagePath);
            ZipFile.CreateFromDirectory(Constants.FeedbackStagingLocalAppData, packagePath);
            // Staging is removed only after packaging succeeds. Anything left by an exception is
            // cleared by the next call.
            Directory.Delete(Constants.FeedbackStagingLocalAppData, recursive: true);
            Logger.Instance?.Info($"FeedbackReportBuilder: '{reportFile}' packaged into '{packagePath}'");

            return new FeedbackReportResponse { ReportPath = packagePath, EmailAddress = Constants.FeedbackEmailAddress };
        }

        // Copies a file into the staging folder under its name, or "name (n).ext" where an earlier file has that name.
        private static string Stage(string file)
        {
            var name = Path.GetFileName(file);
            // The log file is staged first. For example, two attachments named log.txt become
            // "log.txt" and "log (1).txt".
            for (var n = 1; File.Exists(Path.Combine(Constants.FeedbackStagingLocalAppData, name)); n++)
                name = $"{Path.GetFileNameWithoutExtension(file)} ({n}){Path.GetExtension(file)}";
            File.Copy(file, Path.Combine(Constants.FeedbackStagingLocalAppData, name));
            return name;
        }

        private static string? GetAppVersion()
        {
            // Null when the key or value is missing, which the report shows as an empty version.
            using var key = Registry.LocalMachine.OpenSubKey(Constants.GALRIZOVersionRegistryKey);
            return key?.GetValue(Constants.GALRIZOVersionRegistryValue)?.ToString();
        }
    }
}
