using AOTListenerService.InstallLogsSender;
using AOTListenerService.LogSenderService;
using CtxLogFileService.Cli;
using ETWTraceProcessor.Models;

namespace Program.Tests.AotListener;

public class InstallLogRulesTests : IDisposable
{
    private readonly string _dir = Directory.CreateTempSubdirectory("aotrules").FullName;
    /// <summary>
    /// The environment is process-wide, so the old TMPDIR is kept and put back in Dispose.
    /// </summary>
    private readonly string? _tmpdir = Environment.GetEnvironmentVariable("TMPDIR");

    public InstallLogRulesTests()
    {
        // The service finds the Obrotro logs under the temp folder.
        Environment.SetEnvironmentVariable("TMPDIR", _dir);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("TMPDIR", _tmpdir);
        Directory.Delete(_dir, true);
    }

    [Fact]
    public void FolderNames_GiveDateAndTime_OrDateOnly_OthersAreSkipped_AndOnlyFoldersNewerThanTheSentOneAreTaken()
    {
        // Date with time, date only, and a too-short time part read as date only; non-digits and
        // another prefix are skipped.
        foreach (string name in new[] { "Ws-20261201-101010", "Ws-20261202", "Ws-20261203-1", "Ws-bad", "Ws-2026120x-101010", "Other-20261209" })
            Directory.CreateDirectory(Path.Combine(_dir, "Obrotro", name));

        var folders = FolderNameParser.GetFoldersWithPrefix("Ws-");

        Assert.Equal(new Dictionary<string, DateTime>
        {
            ["Ws-20261201-101010"] = new DateTime(2026, 12, 1, 10, 10, 10),
            ["Ws-20261202"] = new DateTime(2026, 12, 2),
            ["Ws-20261203-1"] = new DateTime(2026, 12, 3),
        }, folders.ToDictionary(f => f.FolderName, f => f.Timestamp));
        Assert.All(folders, f => Assert.Equal("Ws-", f.FolderPrefix));

        // With nothing sent, only the newest folder is taken; an unparsable sent name counts as
        // nothing sent.
        Assert.Equal(new[] { "Ws-20261203-1" }, FolderNameParser.GetFoldersNewerThanSent(folders, []).Select(f => f.FolderName));
        Assert.Equal(new[] { "Ws-20261202", "Ws-20261203-1" },
            FolderNameParser.GetFoldersNewerThanSent(folders, ["Ws-20261201-101010"]).Select(f => f.FolderName).Order());
        Assert.Empty(FolderNameParser.GetFoldersNewerThanSent(folders, ["Ws-20261203-1"]));
        Assert.Equal(new[] { "Ws-20261203-1" }, FolderNameParser.GetFoldersNewerThanSent(folders, ["Ws-unparsable"]).Select(f => f.FolderName));
    }

    [Fact]
    public async Task LogLines_AreParsed_AndOnlySupportabilityMessagesKept()
    {
        string file = Path.Combine(_dir, "GALRIZOInstaller-20261201-3.log");
        File.WriteAllLines(file, new[]
        {
            "10:10:11 : Info - Installer::Sub::Run(12) - Supportability::started",
            "10:10:12 : Error - Installer::Copy(40) - not for support",
            "garbage Supportability::line",
            "",
            "10:10:13:5 : warn - Setup(7) - SUPPORTABILITY::disk low",
            "10:10:14 : Critical - Net::Send(9) -   Supportability::failed  ",
        });

        var records = await InstallLogFileParser.GetRecordsAsync(file);

        // Times carry the date from the file name and are read as local time, hence the local
        // DateTime here.
        long Unix(int h, int m, int s) => new DateTimeOffset(new DateTime(2026, 12, 1, h, m, s)).ToUnixTimeSeconds();
        // Info becomes Information, "warn" Warning and Critical Fatal; the module is the text
        // before the first "::", empty without one; "13:5" gives 13 seconds; messages are trimmed
        // and "Supportability::" matches in any case; malformed and empty lines are skipped.
        Assert.Equal(new[]
        {
            ("Supportability::started", "Information", "Installer", Unix(10, 10, 11)),
            ("SUPPORTABILITY::disk low", "Warning", "", Unix(10, 10, 13)),
            ("Supportability::failed", "Fatal", "Net", Unix(10, 10, 14)),
        }, records.Select(r => (r.Message, r.Level, r.Module, r.TimeStampUnix)));
        // The process name is the file name up to its first '-'.
        Assert.All(records, r => Assert.Equal("GALRIZOInstaller", r.ProcessName));
        await Assert.ThrowsAsync<FileNotFoundException>(() => InstallLogFileParser.GetRecordsAsync(file + ".missing"));
        await Assert.ThrowsAnyAsync<OperationCanceledException>(() => InstallLogFileParser.GetRecordsAsync(file, new CancellationToken(true)));
        // A log locked by another handle fails the read with IOException instead of giving no
        // records.
        using (File.Open(file, FileMode.Open, FileAccess.Read, FileShare.None))
            await Assert.ThrowsAsync<IOException>(() => InstallLogFileParser.GetRecordsAsync(file));
    }

    [Fact]
    public async Task InstallLogs_AFolderWhoseLogCantBeRead_IsNotRecordedAsSent_AndIsSentOnTheNextRun()
    {
        string folder = Directory.CreateDirectory(Path.Combine(_dir, "Obrotro", "CTXWorkspaceInstallLogs-20261201-101010")).FullName;
        Directory.CreateDirectory(Path.Combine(_dir, "Obrotro", "AOTListenerService"));
        string file = Path.Combine(folder, "GALRIZOInstaller-20261201-1.log");
        File.WriteAllText(file, "10:10:11 : Info - Installer::Run(12) - Supportability::install started\n");
        string preReq = Directory.CreateDirectory(Path.Combine(_dir, "Obrotro", "CTXPreRequisiteInstallLogs-20261201-100000")).FullName;
        File.WriteAllText(Path.Combine(preReq, "PreRequisiteInstaller-20261201-1.log"), "10:00:05 : Info - PreReq::Check(3) - Supportability::checked\n");
        var sender = new RecordingLogSender();

        // The installer still holds its log: the other folder is sent all the same.
        using (File.Open(file, FileMode.Open, FileAccess.Read, FileShare.None))
            await new InstallLogsSender(sender).ProcessAndSendLogFilesAsync();
        Assert.Equal(new[] { "Supportability::checked" }, sender.Records.Select(r => r.Message));

        await new InstallLogsSender(sender).ProcessAndSendLogFilesAsync();
        Assert.Equal(new[] { "Supportability::checked", "Supportability::install started" }, sender.Records.Select(r => r.Message));
    }

    /// <summary>
    /// Keeps only what SendLogs receives; server info and single events are ignored.
    /// </summary>
    private sealed class RecordingLogSender : ILogSender
    {
        public List<LogRecordCli> Records { get; } = new();
        public void OnLogServerInfoReceived(object sender, LogServerInfoArgs e) { }
        public void SendLog(DecodedEvent etwEvent) { }
        public void SendLogs(List<LogRecordCli> logRecords) => Records.AddRange(logRecords);
    }
}
