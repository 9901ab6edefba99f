// Stands in for the product's DiagnosticTool.exe, the log collector that the Support settings run from beside the host:
//   -starttracing -loglevel=N   traces what happens in the product's log folder until -stoptracing or -exit;
//   -collectexisting -dir=D     zips the product's log folder into D;
//   -stoptracing -dir=D         ends the trace and zips the log folder with the trace into D;
//   -exit                       ends the trace without collecting.
// The product's log folder is <local app data>/Obrotro/Logs; the trace is kept in <local app data>/Obrotro/DiagnosticTool.
using System.IO.Compression;

string localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
string logDir = Path.Combine(localAppData, "Obrotro", "Logs");
string sessionDir = Path.Combine(localAppData, "Obrotro", "DiagnosticTool");
string traceFile = Path.Combine(sessionDir, "trace.log");
string stopFlag = Path.Combine(sessionDir, "stop");
Directory.CreateDirectory(logDir);
Directory.CreateDirectory(sessionDir);

if (args.Contains("-starttracing"))
{
    var gate = new object();
    void Trace(string line) { lock (gate) File.AppendAllText(traceFile, $"{DateTime.Now:o} {line}{Environment.NewLine}"); }

    File.WriteAllText(traceFile, string.Empty);
    using var watcher = new FileSystemWatcher(logDir) { IncludeSubdirectories = true };
    watcher.Created += (_, e) => Trace($"created {e.Name}");
    watcher.Changed += (_, e) => Trace($"changed {e.Name}");
    watcher.Deleted += (_, e) => Trace($"deleted {e.Name}");
    watcher.Renamed += (_, e) => Trace($"renamed {e.OldName} to {e.Name}");
    watcher.EnableRaisingEvents = true;
    Trace($"tracing started, log level {Option("loglevel")}");
    while (!File.Exists(stopFlag))
        Thread.Sleep(100);
    watcher.EnableRaisingEvents = false;
    Trace("tracing stopped");
    File.Delete(stopFlag);
    return 0;
}

if (args.Contains("-stoptracing") || args.Contains("-exit"))
{
    // the tracer takes the flag away once its trace is complete; a flag nobody takes is withdrawn
    File.WriteAllText(stopFlag, string.Empty);
    for (int i = 0; i < 50 && File.Exists(stopFlag); i++)
        Thread.Sleep(100);
    File.Delete(stopFlag);
    if (args.Contains("-exit"))
    {
        File.Delete(traceFile);
        return 0;
    }
}
else if (!args.Contains("-collectexisting"))
{
    Console.Error.WriteLine("usage: DiagnosticTool -starttracing -loglevel=N | -collectexisting -dir=D | -stoptracing -dir=D | -exit");
    return 2;
}

string dir = Option("dir");
Directory.CreateDirectory(dir);
string zipPath = Path.Combine(dir, $"ObrotroLogs_{DateTime.Now:yyyyMMdd_HHmmss_fff}.zip");
using (ZipArchive zip = ZipFile.Open(zipPath, ZipArchiveMode.Create))
{
    foreach (string file in Directory.EnumerateFiles(logDir, "*", SearchOption.AllDirectories))
        zip.CreateEntryFromFile(file, Path.Combine("Logs", Path.GetRelativePath(logDir, file)));
    if (args.Contains("-stoptracing") && File.Exists(traceFile))
        zip.CreateEntryFromFile(traceFile, "trace.log");
}
if (args.Contains("-stoptracing"))
    File.Delete(traceFile);
return 0;

string Option(string name) =>
    args.FirstOrDefault(a => a.StartsWith($"-{name}="))?[(name.Length + 2)..].Trim('"') ?? string.Empty;
