/*
 * Drives an external DiagnosticTool.exe to record, stop and gather logs, and tracks each session
 * in a three-state machine. StartCollecting empties the output folder and launches a tracing run
 * without waiting on it. StopCollecting and CollectExisting each launch the tool again with the
 * output folder, block until that run exits, and then pick up the zip it wrote. CancelCollecting
 * asks the tool to exit and kills the tracing process if it is still alive. _state,
 * _currentLogFilePath and _diagnosticToolProcess carry over between calls, and GetStatusJson
 * reports the first two. Saving and deleting a finished zip go through the dialog service and the
 * file system.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Versioning;
using System.Threading;
using Newtonsoft.Json;
using Obrotro.Settings.Common.Services;
using Obrotro.Settings.SupportSettingsProvider.Logging;
using Obrotro.Settings.SupportSettingsProvider.Models;

namespace Obrotro.Settings.SupportSettingsProvider.Services
{
    [SupportedOSPlatform("windows")]
    public class LogCollectionService
    {
        /// <summary>
        /// volatile, so a read on any thread sees the last value written.
        /// </summary>
        private volatile LogCollectionState _state = LogCollectionState.Idle;
        /// <summary>
        /// Cleared on start and on cancel, and by DeleteLog when that same file is deleted.
        /// </summary>
        private string? _currentLogFilePath;
        /// <summary>
        /// Set only by StartCollecting. CancelCollecting waits on it and may kill it, while
        /// StopCollecting only drops the reference.
        /// </summary>
        private Process? _diagnosticToolProcess; // tracks the running tracing process

        private readonly IUIDialogService _uiDialogService;

        public LogCollectionService(IUIDialogService uiDialogService)
        {
            _uiDialogService = uiDialogService;
        }

        /// <summary>
        /// Looks next to the app base directory first, then beside the assembly file. The fallback
        /// path is returned even if it is missing, and LaunchDiagnosticTool then throws.
        /// </summary>
        private static string DiagnosticToolPath
        {
            get
            {
                var primary = Path.Combine(AppContext.BaseDirectory, "DiagnosticTool.exe");
                if (File.Exists(primary)) return primary;

                var assemblyDir = Path.GetDirectoryName(typeof(LogCollectionService).Assembly.Location)!;
                return Path.Combine(assemblyDir, "DiagnosticTool.exe");
            }
        }

        /// <summary>Gets the log collection status as JSON.</summary>
        public string GetStatusJson()
        {
            // JSON names come from the model's attributes, e.g.
            // {"state":"Idle","logFileName":null}.
            var status = new LogCollectionStatus
            {
                State = _state.ToString(),
                LogFileName = _currentLogFilePath
            };
            return JsonConvert.SerializeObject(status);
        }

        // Logs are written to the DiagnosticTool's local app data folder.
        private static readonly string LogOutputDir = Constants.DiagnosticToolLocalAppData;

        /// <summary>Start Log Collection.</summary>
        public void StartCollecting(string? logLevel = null)
        {
            // Only Idle may start; a call during Collecting or Stopping is logged and ignored.
            if (_state != LogCollectionState.Idle)
            {
                Logger.Instance?.Warning("LogCollectionService: StartCollecting called while not idle — ignoring");
                return;
            }

            _currentLogFilePath = null;
            // State moves to Collecting before the launch, so a second start is turned away, and
            // the catch rolls it back to Idle if the wipe or the launch throws.
            _state = LogCollectionState.Collecting;

            try
            {
                // Empties LogOutputDir so that the zip GetSingleLogFile later finds belongs to
                // this session.
                ClearDiagnosticToolLocalAppData();
                int tracingLevel = MapLogLevel(logLevel);
                // The tracing run keeps going after this call, so it is stored rather than
                // awaited.
                _diagnosticToolProcess = LaunchDiagnosticTool($"-starttracing -loglevel={tracingLevel} -showoutput");
                Logger.Instance?.Info($"LogCollectionService: log collection started via DiagnosticTool (loglevel={tracingLevel})");
            }
            catch (Exception ex)
            {
                Logger.Instance?.Error($"LogCollectionService: failed to start tracing — {ex.Message}");
                _state = LogCollectionState.Idle;
            }
        }

        /// <summary>
        /// Case-insensitive: "Verbose" gives 2 and "LOW" gives 0. Null or any other text, e.g.
        /// "debug", falls back to 1.
        /// </summary>
        private static int MapLogLevel(string? logLevel)
        {
            return logLevel?.ToLowerInvariant() switch
            {
                "low" => 0,
                "medium" => 1,
                "verbose" => 2,
                _ => 1
            };
        }

        // Builds the JSON description of a log file: full name, size and creation time.
        public static string? BuildLogFileInfoJson(string? filePath)
        {
            // Returns null for an empty path or a missing file.
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath)) return null;

            var fi = new FileInfo(filePath);
            // Bytes to MB rounded to two places, e.g. 5,242,880 bytes gives "5 MB".
            var sizeMb = Math.Round((decimal)fi.Length / (1024 * 1024), 2);

            var logData = new
            {
                fullName     = fi.FullName,
                size         = $"{sizeMb} MB",
                creationTime = fi.CreationTime.ToString("o")
            };

            return JsonConvert.SerializeObject(logData);
        }

        /// <summary>Collect Existing.</summary>
        public string? CollectExisting()
        {
            // Neither reads nor changes _state. It empties the same LogOutputDir that tracing
            // stops into, then blocks until the tool exits.
            Logger.Instance?.Info("LogCollectionService: collecting existing logs via DiagnosticTool");

            try
            {
                ClearDiagnosticToolLocalAppData();
                var proc = LaunchDiagnosticTool($"-collectexisting -dir=\"{LogOutputDir}\" -showoutput");
                proc.WaitForExit();

                // Stored even when null, e.g. when no zip appears within the wait.
                var existingLog = GetSingleLogFile();
                _currentLogFilePath = existingLog;
                Logger.Instance?.Info($"LogCollectionService: existing logs collected — '{existingLog}'");
                return existingLog;
            }
            catch (Exception ex)
            {
                // A failure before the assignment above leaves _currentLogFilePath as it was.
                Logger.Instance?.Error($"LogCollectionService: failed to collect existing logs — {ex.Message}");
                return null;
            }
        }

        /// <summary>Stop log Collection.</summary>
        public string? StopCollecting()
        {
            // Only Collecting may stop. Stopping covers the time spent waiting for the tool and
            // the zip.
            if (_state != LogCollectionState.Collecting)
            {
                Logger.Instance?.Warning("LogCollectionService: StopCollecting called while not collecting — ignoring");
                return null;
            }

            _state = LogCollectionState.Stopping;
            Logger.Instance?.Info("LogCollectionService: stopping log collection via DiagnosticTool");

            try
            {
                // Blocks until the stop run exits, then GetSingleLogFile may wait up to 60 seconds
                // more.
                var proc = LaunchDiagnosticTool($"-stoptracing -dir=\"{LogOutputDir}\" -showoutput");
                proc.WaitForExit();

                var logFile = GetSingleLogFile();
                _currentLogFilePath = logFile;
                // Returns to Idle here on success and in the catch on failure, so a stop never
                // leaves the service in Stopping.
                _state = LogCollectionState.Idle;

                Logger.Instance?.Info($"LogCollectionService: log collection saved — '{logFile}'");
                return logFile;
            }
            catch (Exception ex)
            {
                Logger.Instance?.Error($"LogCollectionService: failed to stop tracing — {ex.Message}");
                _state = LogCollectionState.Idle;
                return null;
            }
            finally
            {
                _diagnosticToolProcess = null;
            }
        }

        /// <summary>cancel log Collection.</summary>
        public void CancelCollecting()
        {
            // Only Collecting may be cancelled.
            if (_state != LogCollectionState.Collecting)
            {
                Logger.Instance?.Warning("LogCollectionService: CancelCollecting called while not collecting — ignoring");
                return;
            }

            Logger.Instance?.Info("LogCollectionService: cancelling log collection — sending -exit to DiagnosticTool");
            try
            {
                // A separate "-exit" run is launched and awaited, then the original tracing
                // process gets up to 10,000 ms to end.
                LaunchDiagnosticTool("-exit")?.WaitForExit();
                _diagnosticToolProcess?.WaitForExit(10000);
            }
            catch (Exception ex)
            {
                Logger.Instance?.Warning($"LogCollectionService: error sending -exit to DiagnosticTool — {ex.Message}");
            }
            finally
            {
                // Ensure the tracing process is killed in case -exit did not terminate it
                try
                {
                    // The pattern is false for null as well as for an exited process, so only a
                    // live process is killed.
                    if (_diagnosticToolProcess is { HasExited: false })
                    {
                        _diagnosticToolProcess.Kill();
                        Logger.Instance?.Warning("LogCollectionService: DiagnosticTool did not exit gracefully — killed");
                    }
                }
                catch (Exception ex)
                {
                    Logger.Instance?.Warning($"LogCollectionService: error killing DiagnosticTool process — {ex.Message}");
                }

                // Always back to Idle with no path, whether or not exit or kill worked; no zip is
                // collected.
                _diagnosticToolProcess = null;
                _currentLogFilePath = null;
                _state = LogCollectionState.Idle;
            }
        }

        /// <summary>download Log.</summary>
        public void DownloadLog(string? logFilePath)
        {
            // Blank paths and missing files only log a warning.
            if (string.IsNullOrWhiteSpace(logFilePath))
            {
                Logger.Instance?.Warning("LogCollectionService: DownloadLog called with null/empty path — ignoring");
                return;
            }
            if (!File.Exists(logFilePath))
            {
                Logger.Instance?.Warning($"LogCollectionService: log file not found — '{logFilePath}'");
                return;
            }

            var defaultFileName = Path.GetFileName(logFilePath);
            // Save dialog opens on the Desktop, offering the log's own file name with a .zip
            // filter; the bool is the dialog result.
            var (result, filePath) = _uiDialogService.ShowSaveFileDialog(defaultFileName, Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "Zip archives|*.zip", ".zip");
            if (result && !string.IsNullOrWhiteSpace(filePath))
            {
                // Replaces any existing file at the chosen path; copy errors are not caught here.
                File.Copy(logFilePath, filePath, overwrite: true);
                Logger.Instance?.Info($"LogCollectionService: log saved to '{filePath}'");
            }
        }

        /// <summary>delete Log.</summary>
        public void DeleteLog(string? logFilePath)
        {
            if (string.IsNullOrWhiteSpace(logFilePath))
            {
                Logger.Instance?.Warning("LogCollectionService: DeleteLog called with null/empty path — ignoring");
                return;
            }

            try
            {
                if (File.Exists(logFilePath))
                {
                    File.Delete(logFilePath);
                    Logger.Instance?.Info($"LogCollectionService: deleted log — '{logFilePath}'");
                    // Exact string match only, so GetStatusJson stops reporting a file it just
                    // deleted.
                    if (_currentLogFilePath == logFilePath)
                        _currentLogFilePath = null;
                }
                else
                {
                    Logger.Instance?.Warning($"LogCollectionService: log file not found — '{logFilePath}'");
                }
            }
            catch (Exception ex)
            {
                // Failures are logged, not rethrown.
                Logger.Instance?.Error($"LogCollectionService: failed to delete log — {ex.Message}");
            }
        }

        /// <summary>
        /// Throws FileNotFoundException when the exe is absent, and the callers' catch blocks turn
        /// that into logged errors. Runs without a shell or a window and returns without waiting.
        /// </summary>
        private static Process LaunchDiagnosticTool(string arguments)
        {
            var diagnosticToolExe = DiagnosticToolPath;
            if (!File.Exists(diagnosticToolExe))
                throw new FileNotFoundException("DiagnosticTool.exe not found at: " + diagnosticToolExe);

            var psi = new ProcessStartInfo
            {
                FileName = diagnosticToolExe,
                Arguments = arguments,
                UseShellExecute = false,
                CreateNoWindow = true
            };

            Logger.Instance?.Info($"LogCollectionService: launching '{diagnosticToolExe} {arguments}'");
            return Process.Start(psi)!;
        }

        /// <summary>Gets single Log File.</summary>
        private static string? GetSingleLogFile()
        {
            // Returns null when the folder is absent.
            if (!Directory.Exists(LogOutputDir))
                return null;

            using var zipReady = new ManualResetEventSlim(false);
            string? foundPath = null;

            using var fsWatcher = new FileSystemWatcher(LogOutputDir, "*.zip");
            fsWatcher.NotifyFilter = NotifyFilters.FileName;

            fsWatcher.Created += (_, e) =>
            {
                foundPath = e.FullPath;
                zipReady.Set();
            };

            // The watcher is enabled before the scan below, so a zip created between the scan and
            // the wait still signals zipReady.
            fsWatcher.EnableRaisingEvents = true;

            // use the zip directly if it was already written before the watcher started
            var latestZip = new DirectoryInfo(LogOutputDir)
                .GetFiles("*.zip")
                .OrderByDescending(f => f.CreationTime)
                .FirstOrDefault();
            // An existing zip is returned at once, the newest by creation time when there are
            // several.
            if (latestZip != null)
                return latestZip.FullName;

            // if DiagnosticTool is still running, we can wait a bit for the zip to appear before giving up
            if (!zipReady.Wait(60000))
            {
                // After 60,000 ms with no new zip, gives up with null.
                Logger.Instance?.Warning("LogCollectionService: timed out waiting for log file to appear");
                return null;
            }
            // Holds the path from the Created event that released the wait.
            return foundPath;
        }

        /// <summary>
        /// Deletes LogOutputDir with all its contents and recreates it empty; exceptions go to the
        /// callers' catch blocks.
        /// </summary>
        private static void ClearDiagnosticToolLocalAppData()
        {
            if (Directory.Exists(LogOutputDir))
                Directory.Delete(LogOutputDir, recursive: true);
            Directory.CreateDirectory(LogOutputDir);
        }
    }
}
