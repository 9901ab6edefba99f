using System.Diagnostics;
using AOTListenerService.CommonCodeAdapter;
using CtxLogFileService.Cli;

namespace Program.Tests.AotListener;

public class LogFileServiceTests : IDisposable
{
    private readonly string _dir = Directory.CreateTempSubdirectory("aotstore").FullName;
    private Process? _logServer;

    public void Dispose()
    {
        if (_logServer is { HasExited: false })
            _logServer.Kill();
        _logServer?.Dispose();
        Directory.Delete(_dir, true);
    }

    [Fact]
    public void RecordsTheLogServerDidNotTake_StayInTheStore_AndAreSentLater()
    {
        int port = AotListenerServiceTests.FreePort();
        string storage = Path.Combine(_dir, "store");
        string received = Path.Combine(_dir, "received.jsonl");
        var service = CtxLogFileServiceFactoryCli.CreateLogService(new LoggerAdapter(), storage, new MachineIdentityCli("host1", "10.0.0.5"));
        service.ConfigureNetworking(new LoggerAdapter(), $"http://127.0.0.1:{port}/");
        var stored = new List<bool>();
        try
        {
            service.LogMessage(new LogRecordCli { Message = "first" }, (success, _) => stored.Add(success));
            service.LogMessages([new LogRecordCli { Message = "second" }], (success, _) => stored.Add(success));
            Assert.Equal(new[] { true, true }, stored);

            // No server yet: the records wait in a batch file.
            AotListenerServiceTests.WaitFor(() => Directory.GetFiles(storage, "*.batch").Length == 1, "a batch");
            Thread.Sleep(1500);
            Assert.Single(Directory.GetFiles(storage, "*.batch"));

            var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "LogServer.dll"));
            start.ArgumentList.Add(port.ToString());
            start.ArgumentList.Add(received);
            _logServer = Process.Start(start)!;
            AotListenerServiceTests.WaitFor(() => Directory.GetFiles(storage).Length == 0, "the batch to be sent");

            string body = (string)Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllLines(received).Single())["Body"]!;
            var sent = Newtonsoft.Json.Linq.JObject.Parse(body);
            Assert.Equal("host1", sent["MachineName"]);
            Assert.Equal("10.0.0.5", sent["MachineIp"]);
            Assert.Equal(new[] { "first", "second" }, sent["Records"]!.Select(r => (string)r["Message"]!));
        }
        finally
        {
            service.ClearNetworkingConfiguration();
        }
    }
}
