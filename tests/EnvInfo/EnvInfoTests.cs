#pragma warning disable CA1416 // GalretiaEnvInfo is marked Windows-only; here it runs over the stand-ins.
using System.Globalization;
using Microsoft.Win32;
using GalretiaEnvInfo = global::EnvInfo.GalretiaEnvInfo;

namespace Program.Tests.EnvInfo;

/// <summary>
/// Each test gets a temp folder of its own, and the update history and event log files are pointed
/// into it. The working directory and XDG_DATA_HOME are process-wide, so Dispose puts both back.
/// </summary>
public class EnvInfoTests : IDisposable
{
    /// <summary>
    /// The "N" format is 32 hex digits without dashes, so runs never share a folder.
    /// </summary>
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "envinfo-" + Guid.NewGuid().ToString("N"));
    private readonly string _cwd = Directory.GetCurrentDirectory();
    /// <summary>
    /// This may be null. Passing null back in Dispose removes the variable, so a variable that was
    /// unset stays unset.
    /// </summary>
    private readonly string? _xdgData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");

    public EnvInfoTests()
    {
        Directory.CreateDirectory(_dir);
        TestSetup.SetEnvironment("OBROTRO_UPDATE_HISTORY", Path.Combine(_dir, "update-history.txt"));
        TestSetup.SetEnvironment("OBROTRO_EVENT_LOG", Path.Combine(_dir, "event-log.jsonl"));
    }

    public void Dispose()
    {
        // This must come before the delete below, so that later tests do not run inside a deleted
        // folder.
        Directory.SetCurrentDirectory(_cwd);
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", _xdgData);
        TestSetup.SetEnvironment("OBROTRO_UPDATE_HISTORY", null);
        TestSetup.SetEnvironment("OBROTRO_EVENT_LOG", null);
        Directory.Delete(_dir, true);
    }

    /// <summary>
    /// Pre and post snapshots go to separate subfolders, so one test can take both from the same
    /// setup.
    /// </summary>
    private string Snapshot(bool isPreInstall, string config = "")
    {
        string outDir = Path.Combine(_dir, isPreInstall ? "pre" : "post");
        new GalretiaEnvInfo(outDir, config, isPreInstall).Collect(isPreInstall);
        return outDir;
    }

    private static string[] Lines(string outDir, string folder, string csv) => File.ReadAllLines(Path.Combine(outDir, folder, csv));

    [Fact]
    public void PreInstall_ListsProductBinariesAndDumpsDefaultRegistryKeys()
    {
        // Program Files has no folder here (its Obrotro folder is taken from the working directory); local app data is XDG_DATA_HOME.
        Directory.CreateDirectory(Path.Combine(_dir, "Obrotro", "ICA"));
        // The file contents only set the sizes checked below: 3, 4 and 1 bytes.
        File.WriteAllText(Path.Combine(_dir, "Obrotro", "ICA", "wfica.dll"), "dll");
        File.WriteAllText(Path.Combine(_dir, "Obrotro", "Receiver.exe"), "exe!");
        // This is neither .exe nor .dll, so it must not be listed.
        File.WriteAllText(Path.Combine(_dir, "Obrotro", "readme.txt"), "txt");
        Directory.CreateDirectory(Path.Combine(_dir, "data", "Obrotro"));
        File.WriteAllText(Path.Combine(_dir, "data", "Obrotro", "SelfService.dll"), "d");
        Directory.SetCurrentDirectory(_dir);
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(_dir, "data"));
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Obrotro\EnvInfoTest"))
            key.SetValue("InstallDir", "/opt/obrotro");
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"System\CurrentControlSet\Control\Terminal Server"))
            key.SetValue("fDenyTSConnections", 1);

        string outDir = Snapshot(true);

        string[] binaries = Lines(outDir, "Obrotro Binary", "Obrotro Binary.csv");
        Assert.Equal("\"Name\",\"Size (Bytes)\",\"Last Modified\",\"Directory\"", binaries[0]);
        // Only Name and Size are compared, because the date differs per run. Program Files files
        // come first (Receiver.exe before the ICA subfolder), then local app data.
        Assert.Equal(new[] { "Receiver.exe,4", "wfica.dll,3", "SelfService.dll,1" }, binaries.Skip(1).Select(l => string.Join(",", l.Split(',').Take(2))));
        // Row 3 is SelfService.dll (row 0 is the header). Its last column is the folder it was
        // found in.
        Assert.EndsWith(",\"" + Path.Combine(_dir, "data", "Obrotro") + "\"", binaries[3]);
        // Key names may differ in case, so the lookup ignores case.
        Assert.Contains(@"HiveKeyLocalMachine,Software\Obrotro\EnvInfoTest,InstallDir,String,/opt/obrotro", Lines(outDir, @"Registry/Obrotro", "Obrotro.csv"), StringComparer.OrdinalIgnoreCase);
        // key names keep the case they were created with (other tests may have made SYSTEM\...)
        Assert.Contains(@"HiveKeyLocalMachine,System\CurrentControlSet\Control\Terminal Server,fDenyTSConnections,DWord,""00000001""",
            Lines(outDir, "Registry/HKLM-System-CurrentControlSet-Control-TS", "HKLM-System-CurrentControlSet-Control-TS.csv"), StringComparer.OrdinalIgnoreCase);
        // 23 default keys, the two Obrotro keys (native and WOW64) into one folder
        Assert.Equal(22, Directory.GetDirectories(Path.Combine(outDir, "Registry")).Length);
        // The pre-install log is left read-only.
        Assert.True(new FileInfo(Path.Combine(outDir, "EnvInfo_PreInstall.log")).IsReadOnly);
        // A pre-install snapshot writes no environment variable dump.
        Assert.False(File.Exists(Path.Combine(outDir, "EnvVariables", "EnvVariables.csv")));
    }

    [Fact]
    public void PostInstall_WritesEnvironmentComponentsHotfixesAndEventLogs()
    {
        // The trailing backslash lets subkey names be appended directly.
        string uninstall = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\";
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(uninstall + "ObrotroWorkspace"))
        {
            key.SetValue("DisplayName", "Obrotro Workspace");
            key.SetValue("DisplayVersion", "24.1.0");
            key.SetValue("Publisher", "Obrotro, Inc.");
        }
        // Its publisher is not Obrotro, so it must be left out of the components list.
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(uninstall + "OtherApp"))
        {
            key.SetValue("DisplayName", "Other App");
            key.SetValue("Publisher", "Someone");
        }
        // 32-bit entries under Wow6432Node are read too. The comma in this name forces quoting,
        // and with no DisplayVersion the second column is empty.
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\ObrotroHdx"))
        {
            key.SetValue("DisplayName", "Obrotro HDX, 32-bit");
            key.SetValue("Publisher", "Obrotro");
        }
        // The comma checks that the value is quoted in the CSV.
        Environment.SetEnvironmentVariable("ENVINFO_TEST_VARIABLE", "a,b");
        // Each line is time, operation, result code, update ID, then the title as the rest of the
        // line. The output reorders these with the title first, and the date loses its 'T'.
        File.WriteAllLines(Path.Combine(_dir, "update-history.txt"), new[]
        {
            "2025-03-11T10:00:00 uoInstallation orcSucceeded 6d2c8a41 2025-03 Cumulative Update, KB5053598",
            "2025-02-01T08:30:00 uoUninstallation orcFailed 0b1d7e52 Defender Update",
        });
        // the default Days (1) keeps today's events: not the one of two days ago
        string now = DateTime.UtcNow.ToString("yyyyMMddHHmmss'.000000+000'"), old = DateTime.UtcNow.AddDays(-2).ToString("yyyyMMddHHmmss'.000000+000'");
        // The file is one JSON object per line. Record 1 is two days old and must be filtered out.
        File.WriteAllLines(Path.Combine(_dir, "event-log.jsonl"), new[]
        {
            "{\"Logfile\": \"Application\", \"RecordNumber\": 1, \"TimeGenerated\": \"" + old + "\", \"EventCode\": 1000}",
            "{\"Logfile\": \"Application\", \"RecordNumber\": 2, \"TimeGenerated\": \"" + now + "\", \"EventCode\": 1001, \"Message\": \"a, b\"}",
            "{\"Logfile\": \"System\", \"RecordNumber\": 3, \"TimeGenerated\": \"" + now + "\", \"EventCode\": 7036}",
        });
        // The variable is removed even when an assertion fails.
        try
        {
            string outDir = Snapshot(false);

            string variable = Assert.Single(Lines(outDir, "EnvVariables", "EnvVariables.csv"), l => l.Contains(",ENVINFO_TEST_VARIABLE,"));
            Assert.Contains(",False,", variable);
            Assert.Contains(",\"a,b\",root\\cimv2,", variable);
            string[] components = Lines(outDir, "Obrotro Installed Components", "Obrotro Installed Components.csv");
            Assert.Equal("\"DisplayName\",\"DisplayVersion\"", components[0]);
            Assert.Contains("Obrotro Workspace,24.1.0", components);
            Assert.Contains("\"Obrotro HDX, 32-bit\",", components);
            Assert.DoesNotContain(components, l => l.StartsWith("Other App"));
            Assert.Equal(new[]
            {
                "\"Title\",\"Date\",\"Operation\",\"ResultCode\",\"UpdateID\"",
                "\"2025-03 Cumulative Update, KB5053598\",2025-03-11 10:00:00,uoInstallation,orcSucceeded,6d2c8a41",
                "Defender Update,2025-02-01 08:30:00,uoUninstallation,orcFailed,0b1d7e52",
            }, Lines(outDir, "Microsoft HotFix", "Microsoft HotFix.csv"));
            string[] application = Lines(outDir, @"Event Logs\\Application Event Log", "Application Event Log.csv");
            Assert.Contains(",\"EventCode\",", application[0]);
            // This is a single row because the older Application record is excluded. The message
            // holds a comma, so it is quoted.
            Assert.Contains(",1001,,,,Application,\"a, b\",2,", Assert.Single(application.Skip(1)));
            Assert.Contains(",7036,", Assert.Single(Lines(outDir, @"Event Logs\\System Event Log", "System Event Log.csv").Skip(1)));
            string log = File.ReadAllText(Path.Combine(outDir, "EnvInfo_PostInstall.log"));
            // Any exception written to the log fails the test.
            Assert.DoesNotContain("Exception", log);
            // A post-install snapshot writes no registry dump.
            Assert.False(Directory.Exists(Path.Combine(outDir, "Registry")));
        }
        finally
        {
            Environment.SetEnvironmentVariable("ENVINFO_TEST_VARIABLE", null);
        }
    }

    [Fact]
    public void Config_NamesTheRegistryKeysAndEventLogDays()
    {
        // A subkey value and a parent value, so a recursive dump yields two rows and a flat one
        // yields one.
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Policies\EnvInfoTest\ICA"))
            key.SetValue("AllowSpeedFlash", 1);
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Policies\EnvInfoTest"))
            key.SetValue("Top", "yes");
        string config = Path.Combine(_dir, "config.xml");
        // Recurse is "true" in lowercase on the Top item, and Top.csv gets only the parent row.
        // Names has no GetValue, and NoKey has no Key.
        File.WriteAllText(config, """
            <EnvInfo>
              <Item CommandType="API" Name="Policies" Text="Recursive" Key="HKEY_LOCAL_MACHINE\Software\Policies\EnvInfoTest" Recurse="True" GetValue="True" />
              <Item CommandType="API" Name="Policies" Text="Top" Key="HKEY_LOCAL_MACHINE\Software\Policies\EnvInfoTest" Recurse="true" GetValue="True" />
              <Item CommandType="API" Name="Policies" Text="Names" Key="HKEY_LOCAL_MACHINE\Software\Policies\EnvInfoTest" Recurse="True" />
              <Item CommandType="API" Name="Policies" Text="NoKey" />
              <Item CommandType="WMI_EVENTLOG" Text="Application Event Log" Days="3" />
              <Item CommandType="WMI_EVENTLOG" Text="System Event Log" Days="x" />
              <Item CommandType="WMI_EVENTLOG" Text="Security Event Log" />
            </EnvInfo>
            """);

        string preDir = Snapshot(true, config);
        // The same config is used for both snapshots: the registry items are checked pre-install
        // and the event log items post-install.
        string postDir = Snapshot(false, config);

        // The files are sorted because the folder order is not fixed. NoKey writes no file.
        Assert.Equal(new[] { "Names.csv", "Recursive.csv", "Top.csv" },
            Directory.GetFiles(Path.Combine(preDir, "Registry", "Policies")).Select(Path.GetFileName).Order());
        // With a config, only its keys are dumped; the default keys are not.
        Assert.Single(Directory.GetDirectories(Path.Combine(preDir, "Registry")));
        // The parent key's value comes before its subkey's.
        Assert.Equal(new[] { @"HiveKeyLocalMachine,Software\Policies\EnvInfoTest,Top,String,yes", @"HiveKeyLocalMachine,Software\Policies\EnvInfoTest\ICA,AllowSpeedFlash,DWord,""00000001""" },
            Lines(preDir, "Registry/Policies", "Recursive.csv").Skip(1), StringComparer.OrdinalIgnoreCase);
        Assert.Equal(new[] { @"HiveKeyLocalMachine,Software\Policies\EnvInfoTest,Top,String,yes" }, Lines(preDir, "Registry/Policies", "Top.csv").Skip(1), StringComparer.OrdinalIgnoreCase);
        // Header only: without GetValue, no values are written.
        Assert.Single(Lines(preDir, "Registry/Policies", "Names.csv"));

        string log = File.ReadAllText(Path.Combine(postDir, "EnvInfo_PostInstall.log"));
        Assert.Contains("Use Config", log);
        // days counts today: 3 days start two days ago at local midnight, as UTC; an unreadable or missing count keeps the default 1
        string since = DateTime.Today.AddDays(-2).ToUniversalTime().ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
        Assert.Contains("LogFile='Application'  And TimeGenerated >='" + since + ".000000-000'", log);
        since = DateTime.Today.ToUniversalTime().ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
        Assert.Contains("LogFile='System'  And TimeGenerated >='" + since + ".000000-000'", log);
        Assert.Contains("SecurityEventLog Days = 1", log);
    }

    [Fact]
    public void NoConfigPath_StillCollectsEnvironmentAndEventLogs()
    {
        Environment.SetEnvironmentVariable("ENVINFO_TEST_VARIABLE", "x");
        File.WriteAllText(Path.Combine(_dir, "event-log.jsonl"),
            "{\"Logfile\": \"Application\", \"RecordNumber\": 1, \"TimeGenerated\": \"" + DateTime.UtcNow.ToString("yyyyMMddHHmmss'.000000+000'") + "\", \"EventCode\": 1000}\n");
        try
        {
            // A null config path must behave like an empty one and still collect.
            string outDir = Snapshot(false, null!);

            Assert.Single(Lines(outDir, "EnvVariables", "EnvVariables.csv"), l => l.Contains(",ENVINFO_TEST_VARIABLE,"));
            Assert.Contains(",1000,", Assert.Single(Lines(outDir, @"Event Logs\\Application Event Log", "Application Event Log.csv").Skip(1)));
            Assert.DoesNotContain("Exception", File.ReadAllText(Path.Combine(outDir, "EnvInfo_PostInstall.log")));
        }
        finally
        {
            Environment.SetEnvironmentVariable("ENVINFO_TEST_VARIABLE", null);
        }
    }

    [Fact]
    public void ConvertToCsv_QuotesOnlyWhatCsvNeeds()
    {
        var envInfo = new GalretiaEnvInfo(_dir, "", true);

        Assert.Equal("plain text", envInfo.ConvertToCsv("plain text"));
        Assert.Equal("\"say \"\"hi\"\"\"", envInfo.ConvertToCsv("say \"hi\""));
        Assert.Equal("\"a,b\"", envInfo.ConvertToCsv("a,b"));
        Assert.Equal("\"one\r\ntwo\"", envInfo.ConvertToCsv("one\r\ntwo"));
        // A lone CR inside the text is dropped, while CRLF and a trailing CR are kept and force
        // quoting.
        Assert.Equal("onetwo", envInfo.ConvertToCsv("one\rtwo"));
        Assert.Equal("\"end\r\"", envInfo.ConvertToCsv("end\r"));
        // Null becomes an empty field.
        Assert.Equal("", envInfo.ConvertToCsv(null!));
    }

    [Fact]
    public void RegistryDump_WritesEachValueKindAndAppends()
    {
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\EnvInfoTest\Kinds"))
        {
            // 255 prints as eight hex digits: "000000FF".
            key.SetValue("Dword", 255);
            // 1L << 40 is 0x10000000000, printed as sixteen digits: "0000010000000000".
            key.SetValue("Qword", 1L << 40);
            key.SetValue("Binary", new byte[] { 1, 2, 0xff });
            // The parts are joined with a comma, and the embedded quote is doubled when the field
            // is quoted.
            key.SetValue("Multi", new[] { "a", "b\"c" });
            key.SetValue("Expand", "%ENVINFO_TEST_HOME%/x", RegistryValueKind.ExpandString);
            // The non-ASCII letter comes out as '?' in the file.
            key.SetValue("Text", "caf\u00e9, bar");
        }
        var envInfo = new GalretiaEnvInfo(_dir, "", true);
        // This is set after the key was written, so the expansion happens when the value is
        // dumped.
        Environment.SetEnvironmentVariable("ENVINFO_TEST_HOME", "/home/t");
        try
        {
            envInfo.GetRegistryDetailInOneCsvFile(@"HKEY_CURRENT_USER\Software\EnvInfoTest\Kinds", true, false, _dir, "kinds.csv", false);
            // The second call writes to the same file for a key that does not exist. The file must
            // still hold one header and the six rows.
            envInfo.GetRegistryDetailInOneCsvFile(@"HKEY_CURRENT_USER\Software\EnvInfoTest\Missing", true, true, _dir, "kinds.csv", true);
            // A path without a known hive prefix writes no file at all.
            envInfo.GetRegistryDetailInOneCsvFile("NoHive", true, true, _dir, "nohive.csv", false);
        }
        finally
        {
            Environment.SetEnvironmentVariable("ENVINFO_TEST_HOME", null);
        }

        string[] lines = File.ReadAllLines(Path.Combine(_dir, "kinds.csv"));
        Assert.Equal("\"RegistryPath\",\"Path\",\"Name\",\"Kind\",\"Value\"", lines[0]);
        // The prefix is cut by length, because its case may differ. The prefix itself is checked
        // case-insensitively below.
        Assert.Equal(new[]
        {
            "Dword,DWord,\"000000FF\"",
            "Qword,QWord,\"0000010000000000\"",
            "Binary,Binary,\"0102FF\"",
            "Multi,MultiString,\"a,b\"\"c\"",
            "Expand,ExpandString,/home/t/x",
            "Text,String,\"caf?, bar\"",
        }, lines.Skip(1).Select(l => l.Substring(@"HiveKeyCurrentUser,Software\EnvInfoTest\Kinds,".Length)));
        Assert.All(lines.Skip(1), l => Assert.StartsWith(@"HiveKeyCurrentUser,Software\EnvInfoTest\Kinds,", l, StringComparison.OrdinalIgnoreCase));
        Assert.False(File.Exists(Path.Combine(_dir, "nohive.csv")));
        // A hive with no mapping gets this fallback name.
        Assert.Equal("HiveKeyUnknow", envInfo.GetKeyHiveString("HKEY_PERFORMANCE_DATA"));
    }
}
