using System.Diagnostics;
using System.IO.Pipes;
using System.Net;
using System.Net.Sockets;
using AOTListenerService.CommonCodeAdapter;
using AOTListenerService.Communication;
using CtxLogFileService.Cli;
using Newtonsoft.Json.Linq;

namespace Program.Tests.AotListener;

/// <summary>
/// The service started as a program, as a service manager starts it, with the log server stand-in.
/// </summary>
public class AotListenerServiceTests : IDisposable
{
    /// <summary>
    /// One folder per test holds the TMPDIR logs, the pipe socket, the events file and the records
    /// received; Dispose deletes it all.
    /// </summary>
    private readonly string _dir = Directory.CreateTempSubdirectory("aot").FullName;
    /// <summary>
    /// A fresh pipe name per test keeps concurrent service runs from reaching each other's pipe.
    /// </summary>
    private readonly string _pipeName = "AotTest" + Guid.NewGuid().ToString("N");
    private readonly List<Process> _processes = new();

    private string LogsDir => Path.Combine(_dir, "Obrotro");
    private string Received => Path.Combine(_dir, "received.jsonl");
    private string EventsFile => Path.Combine(_dir, "etw", "AOTListenerService.events");

    public void Dispose()
    {
        // Kill(true) ends the whole process tree, so a test that fails midway leaves no service or
        // log server running.
        foreach (Process process in _processes)
        {
            if (!process.HasExited)
                process.Kill(true);
            process.Dispose();
        }
        Directory.Delete(_dir, true);
    }

    /// <summary>
    /// The port is only free when checked; the gateway test also uses one as an address that
    /// nothing answers.
    /// </summary>
    internal static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    private Process Start(string dll, StringWriter output, params string[] args)
    {
        return Start(dll, output, new Dictionary<string, string>(), args);
    }

    private Process Start(string dll, StringWriter output, Dictionary<string, string> environment, params string[] args)
    {
        var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, dll));
        foreach (string arg in args)
            start.ArgumentList.Add(arg);
        // With TMPDIR here, .NET places the service's pipe socket at _dir/CoreFxPipe_<name>, and
        // the service finds its Obrotro logs under _dir.
        start.Environment["TMPDIR"] = _dir;
        start.Environment["OBROTRO_ETW_DIR"] = Path.Combine(_dir, "etw");
        start.Environment["AOT_LISTENER_PIPE_NAME"] = _pipeName;
        foreach (var variable in environment)
            start.Environment[variable.Key] = variable.Value;
        Process process = Process.Start(start)!;
        // Output and error events come on different threads, and Contains reads meanwhile, so
        // every access locks the writer.
        process.OutputDataReceived += (_, e) => { lock (output) output.WriteLine(e.Data); };
        process.ErrorDataReceived += (_, e) => { lock (output) output.WriteLine(e.Data); };
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        _processes.Add(process);
        return process;
    }

    private int StartLogServer()
    {
        int port = FreePort();
        var output = new StringWriter();
        Start("LogServer.dll", output, port.ToString(), Received);
        // The log server must listen before any service starts sending.
        WaitFor(() => Contains(output, "Listening on"), "the log server to listen");
        return port;
    }

    private (Process Process, StringWriter Output) StartService(Dictionary<string, string>? environment = null)
    {
        var output = new StringWriter();
        Process process = Start("AOTListenerService.dll", output, environment ?? new Dictionary<string, string>());
        // Both the startup line and the socket file are awaited, since WriteToPipe connects at
        // once and would fail before the socket exists.
        WaitFor(() => Contains(output, "Service started") && File.Exists(Path.Combine(_dir, "CoreFxPipe_" + _pipeName)), "the service to start");
        return (process, output);
    }

    private static bool Contains(StringWriter output, string text)
    {
        lock (output)
            return output.ToString().Contains(text);
    }

    internal static void WaitFor(Func<bool> condition, string what, int seconds = 20)
    {
        var watch = Stopwatch.StartNew();
        while (!condition())
        {
            if (watch.Elapsed > TimeSpan.FromSeconds(seconds))
                throw new TimeoutException("Timed out waiting for " + what);
            Thread.Sleep(100);
        }
    }

    /// <summary>
    /// Writes lines to the service's pipe as its client does.
    /// </summary>
    private void WriteToPipe(params string[] lines)
    {
        // A rooted pipe name is taken as the socket path itself, so this reaches the file the
        // service created.
        using var client = new NamedPipeClientStream(".", Path.Combine(_dir, "CoreFxPipe_" + _pipeName), PipeDirection.InOut);
        client.Connect(10000);
        using var writer = new StreamWriter(client);
        foreach (string line in lines)
            writer.WriteLine(line);
        writer.Flush();
        // No reply comes back, so the pause gives the service time to act on the lines before the
        // test goes on.
        Thread.Sleep(500);
    }

    /// <summary>
    /// An empty gateway URL and ticket mean sending straight to LogServerUrl.
    /// </summary>
    private static string LogServerInfo(string logServerUrl, string gatewayUrl = "", string staTicket = "") =>
        new JObject { ["LogServerUrl"] = logServerUrl, ["StaTicket"] = staTicket, ["GatewayUrl"] = gatewayUrl }.ToString(Newtonsoft.Json.Formatting.None);

    /// <summary>
    /// The records that the log server stand-in received, in order.
    /// </summary>
    private List<JObject> ReceivedRecords()
    {
        if (!File.Exists(Received))
            return new List<JObject>();
        return File.ReadAllLines(Received)
            .Select(line => JObject.Parse(line))
            .Where(request => (string?)request["Path"] == "/logs")
            .SelectMany(request => (JArray)JObject.Parse((string)request["Body"]!)["Records"]!)
            .Cast<JObject>()
            .ToList();
    }

    private void InstallLogFolder(string folder, string file, params string[] lines)
    {
        string path = Directory.CreateDirectory(Path.Combine(LogsDir, folder)).FullName;
        File.WriteAllLines(Path.Combine(path, file), lines);
    }

    private static void Stop(Process process, StringWriter output)
    {
        // SIGTERM, as a service manager stops it; exit code 0 and the stop line show a clean
        // shutdown.
        Process.Start("kill", ["-TERM", process.Id.ToString()]).WaitForExit();
        Assert.True(process.WaitForExit(10000));
        Assert.Equal(0, process.ExitCode);
        Assert.True(Contains(output, "Service stopped."));
    }

    [Fact]
    public void InstallLogs_FirstStartSendsTheNewestFolderOfEachPrefix_ASecondStartOnlyNewerOnes()
    {
        // Older than the other workspace folder, so never sent; the Error line below lacks
        // "Supportability::" and is dropped.
        InstallLogFolder("CTXWorkspaceInstallLogs-20261120-090000", "GALRIZOInstaller-20261120-1.log",
            "09:00:01 : Info - Installer::Run(12) - Supportability::old install");
        InstallLogFolder("CTXWorkspaceInstallLogs-20261201-101010", "GALRIZOInstaller-20261201-1.log",
            "10:10:11 : Info - Installer::Run(12) - Supportability::install started",
            "10:10:12 : Error - Installer::Copy(40) - not for support");
        InstallLogFolder("CTXPreRequisiteInstallLogs-20261201-100000", "PreRequisiteInstaller-20261201-1.log",
            "10:00:05 : Warning - PreReq::Check(3) - Supportability::prerequisites checked");
        int port = StartLogServer();

        var (service, output) = StartService();
        WriteToPipe(LogServerInfo($"http://127.0.0.1:{port}"));
        WaitFor(() => ReceivedRecords().Count >= 2, "the install records");
        // The pause lets any surplus record arrive, so the exact list below would catch it.
        Thread.Sleep(1500);
        Assert.Equal(new[] { "Supportability::install started", "Supportability::prerequisites checked" },
            ReceivedRecords().Select(r => (string)r["Message"]!).Order());
        Stop(service, output);

        InstallLogFolder("CTXWorkspaceInstallLogs-20261205-080000", "GALRIZOInstaller-20261205-1.log",
            "08:00:00 : Info - Installer::Run(12) - Supportability::upgrade");
        (service, output) = StartService();
        WriteToPipe(LogServerInfo($"http://127.0.0.1:{port}"));
        WaitFor(() => ReceivedRecords().Count >= 3, "the newer install records");
        Thread.Sleep(1500);
        // Three in all: the folders sent on the first run are remembered across restarts and not
        // sent again.
        Assert.Equal("Supportability::upgrade", ReceivedRecords().Last()["Message"]);
        Assert.Equal(3, ReceivedRecords().Count);
        Stop(service, output);
    }

    [Fact]
    public void TraceEvents_ArriveAtTheLogServer_OnceLogServerInfoComes_AndTheServiceStopsCleanly()
    {
        int port = StartLogServer();
        var (service, output) = StartService();

        // Sent before any LogServerInfo, this event is held, not lost: it arrives first once the
        // info comes.
        File.AppendAllText(EventsFile, "{\"Time\":\"2026-12-10T10:00:00Z\",\"Message\":\"before info\",\"TraceClass\":\"Information\",\"ModName\":\"Mod\",\"ProcessName\":\"wfica\",\"ProcessID\":5,\"ThreadID\":6,\"CPU\":1,\"SessionID\":2}\n");
        Thread.Sleep(1500);
        Assert.Empty(ReceivedRecords());

        // A line that isn't a message is skipped; the connection goes on with the next one.
        WriteToPipe("not json", LogServerInfo($"http://127.0.0.1:{port}"));
        // An event that can't be decoded is skipped too.
        File.AppendAllText(EventsFile, "not an event\nnull\n{\"Time\":\"2026-12-10T10:00:01Z\",\"Message\":\"after info\",\"TraceClass\":\"Error\",\"ModName\":\"Mod\",\"ProcessName\":\"wfica\",\"ProcessID\":5,\"ThreadID\":6,\"CPU\":1,\"SessionID\":2}\n");
        WaitFor(() => ReceivedRecords().Count >= 2, "the trace events");

        List<JObject> records = ReceivedRecords();
        Assert.Equal(new[] { "before info", "after info" }, records.Select(r => (string)r["Message"]!));
        // 2026-12-10T10:00:01Z in Unix seconds: 1796896800 + 1.
        Assert.Equal(1796896801L, (long)records[1]["TimeStampUnix"]!);
        Assert.Equal("Error", records[1]["Level"]);
        // The numeric SessionID comes out as the string "2".
        Assert.Equal("2", records[1]["SessionId"]);
        Stop(service, output);
    }

    [Fact]
    public void EmptyLogServerUrl_StopsSending_RecordsWaitForTheNextLogServerInfo()
    {
        int port = StartLogServer();
        var (service, output) = StartService();
        // The second info, with an empty URL, stops sending; records wait instead of being
        // dropped.
        WriteToPipe(LogServerInfo($"http://127.0.0.1:{port}"), LogServerInfo(""));

        // An event with only Time and Message still makes a record.
        File.AppendAllText(EventsFile, "{\"Time\":\"2026-12-10T10:00:01Z\",\"Message\":\"kept\"}\n");
        Thread.Sleep(2000);
        Assert.Empty(ReceivedRecords());

        WriteToPipe(LogServerInfo($"http://127.0.0.1:{port}"));
        WaitFor(() => ReceivedRecords().Count == 1, "the kept record");
        Stop(service, output);
    }

    [Fact]
    public void GatewayInfo_SendsThroughTheGateway_ToTheLogServerItsTicketNames()
    {
        int port = StartLogServer();
        string tickets = Path.Combine(_dir, "tickets.txt");
        // A ticket line names the address the gateway connects on for that ticket.
        File.WriteAllText(tickets, $"TICKET-1 127.0.0.1:{port}\n");
        using var gateway = new SocksGateway.Gateway(tickets, Path.Combine(_dir, "gateway.pem"));
        // SSL_CERT_FILE, read by OpenSSL, makes the service trust the certificate file handed to
        // the gateway.
        var (service, output) = StartService(new Dictionary<string, string> { ["SSL_CERT_FILE"] = Path.Combine(_dir, "gateway.pem") });

        // The log server can't be reached directly: only the gateway leads there.
        WriteToPipe(LogServerInfo($"http://127.0.0.1:{FreePort()}", $"127.0.0.1:{gateway.Port}", "TICKET-1"));
        File.AppendAllText(EventsFile, "{\"Time\":\"2026-12-10T10:00:01Z\",\"Message\":\"through the gateway\"}\n");
        WaitFor(() => ReceivedRecords().Count == 1, "the record through the gateway");
        Assert.Equal("through the gateway", ReceivedRecords()[0]["Message"]);
        Stop(service, output);
    }

    [Fact]
    public void Listener_StoppedWhileNoClientIsConnected_ClosesItsPipe()
    {
        string pipe = Path.Combine(_dir, "pipe");
        // Stopping while the listener waits for a client must still remove the socket file, within
        // 5 seconds.
        var listener = new IpcMessagesListener(pipe, "SelfService");
        listener.StartListeningMessages();
        WaitFor(() => File.Exists(pipe), "the pipe");
        listener.StopListeningMessages();
        WaitFor(() => !File.Exists(pipe), "the pipe to close", 5);
    }

    [Fact]
    public void LogRecord_StringForm_KeepsLevelAndModuleApart()
    {
        var record = new LogRecordCli { TimeStampUnix = 5, Level = "Error", Module = "Net", ProcessName = "wfica", ProcessId = 1, Thread = 2, Cpu = 3, SessionId = "4", Message = "failed" };
        // Fields are joined by single spaces in this order, Level and Module as separate words.
        Assert.Equal("5 Error Net wfica 1 2 3 4 failed", record.ConvertToString());
    }
}
