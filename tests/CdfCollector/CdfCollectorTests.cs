using System.Diagnostics;
using Microsoft.Win32;

namespace Program.Tests.CdfCollector;

public class CdfCollectorTests : IDisposable
{
    private const string AutologgerKey = @"SYSTEM\CurrentControlSet\Control\WMI\Autologger";
    private readonly string _dir = Directory.CreateTempSubdirectory("cdf").FullName;
    private readonly string _ctl;
    private string _dataHome;

    public CdfCollectorTests()
    {
        // logman.exe stand-in where CdfCollector builds its path: %SYSTEMROOT%\system32\logman.exe
        string logman = Path.Combine(_dir, "system32\\logman.exe");
        // On Unix the backslash stays part of one file name in _dir, the name
        // %SYSTEMROOT%\system32\logman.exe gives; the script forwards to logman.dll and needs the
        // execute bit to start.
        File.WriteAllText(logman, $"#!/bin/sh\nexec dotnet \"{Path.Combine(AppContext.BaseDirectory, "logman.dll")}\" \"$@\"\n");
        File.SetUnixFileMode(logman, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        _ctl = Path.Combine(_dir, "ctx.ctl");
        _dataHome = Path.Combine(_dir, "data");
        // Comma-separated and braced GUIDs are both read; the blank line and "not-a-guid" are
        // skipped, leaving two providers.
        File.WriteAllText(_ctl, "11111111,2222,3333,4444,555555555555 ctxProviderA\n\n{aaaaaaaa-bbbb-cccc-dddd-eeeeeeeeeeee} ProviderB\nnot-a-guid Bad\n");
    }

    public void Dispose() => Directory.Delete(_dir, true);

    private (int ExitCode, string Output) Run(params string[] args)
    {
        var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "CdfCollector.dll"));
        foreach (string arg in args)
            start.ArgumentList.Add(arg);
        start.Environment["SYSTEMROOT"] = _dir;
        // .NET on Unix takes the local application data folder from XDG_DATA_HOME, where the
        // default output goes.
        start.Environment["XDG_DATA_HOME"] = _dataHome;
        using Process process = Process.Start(start)!;
        string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
        process.WaitForExit();
        return (process.ExitCode, output);
    }

    private static string? SessionFile(string session) =>
        Registry.LocalMachine.OpenSubKey(AutologgerKey + "\\" + session)?.GetValue("FileName") as string;

    [Fact]
    public void StartWithEveryOption_ThenStop()
    {
        string output = Path.Combine(_dir, "out", "s1.etl");

        Assert.Equal(0, Run("/start", "/session", "S1", "/output", output, "/ctl", _ctl, "/level", "4", "/size", "10").ExitCode);
        Assert.Equal(output, SessionFile("S1"));
        Assert.Equal(new[]
        {
            "trace session S1",
            "provider {11111111-2222-3333-4444-555555555555} flags 0xFFFFFFFF level 4",
            "provider {aaaaaaaa-bbbb-cccc-dddd-eeeeeeeeeeee} flags 0xFFFFFFFF level 4",
        }, File.ReadAllLines(output));

        Assert.Equal(0, Run("/stop", "/session:S1").ExitCode);
        Assert.Null(SessionFile("S1"));
        (int exitCode, string message) = Run("/stop", "/session", "S1");
        // Every failure here exits with 255.
        Assert.Equal(255, exitCode);
        Assert.Contains("Trace session S1 doesn't exist", message);
    }

    [Fact]
    public void StartWithDefaults_ReadsInstalledCtlFiles_AndRefusesASecondSessionOnItsFile()
    {
        string install = Directory.CreateDirectory(Path.Combine(_dir, "install")).FullName;
        File.Copy(_ctl, Path.Combine(install, "a.ctl"));
        File.WriteAllText(Path.Combine(install, "b.ctl"), "{cccccccc-bbbb-cccc-dddd-eeeeeeeeeeee} ProviderC\n");
        Registry.SetValue(@"HKEY_LOCAL_MACHINE\Software\Obrotro\Install\ICA Client", "InstallFolder", install);
        string output = Path.Combine(_dir, "data", "Obrotro", "CdfCollector", "RcvrLogs.etl");
        try
        {
            Assert.Equal(0, Run("/start").ExitCode);
            Assert.Equal(output, SessionFile("Obrotro-Receiver-Log"));
            // A header plus three providers, two from a.ctl and one from b.ctl, at the default
            // level 16.
            Assert.Equal(4, File.ReadAllLines(output).Length);
            Assert.All(File.ReadAllLines(output).Skip(1), line => Assert.EndsWith("level 16", line));

            (int exitCode, string message) = Run("/start", "/session", "Second", "/output", output, "/ctl", _ctl);
            Assert.Equal(255, exitCode);
            // The refused session leaves no registry entry.
            Assert.Contains($"Trace File name {output} is already in use by Obrotro-Receiver-Log", message);
            Assert.Null(SessionFile("Second"));
        }
        finally
        {
            // In finally, so the default session and the InstallFolder value never outlive the
            // test.
            Assert.Equal(0, Run("/stop").ExitCode);
            Registry.LocalMachine.OpenSubKey(@"Software\Obrotro\Install\ICA Client")!.DeleteValue("InstallFolder");
        }
    }

    [Theory]
    [InlineData("/level", "high")]
    [InlineData("/size", "99999999999")]
    public void StartWithABadNumber_ReportsInvalidParameters(params string[] args)
    {
        (int exitCode, string message) = Run(["/start", "/session", "S1", "/ctl", _ctl, .. args]);
        Assert.Equal(255, exitCode);
        Assert.Contains("Invalid parameters", message);
        Assert.Null(SessionFile("S1"));
    }

    [Fact]
    public void StartWithoutOutput_WhenItsFolderCannotBeMade_SaysWhy()
    {
        // Run reads _dataHome on each call, so this applies to the next run only.
        _dataHome = _ctl; // a file where the local application data folder should be
        (int exitCode, string message) = Run("/start", "/ctl", _ctl);
        Assert.Equal(255, exitCode);
        Assert.Contains($"GetCDFLogFilePath: Could not find a part of the path '{Path.Combine(_ctl, "Obrotro", "CdfCollector")}'", message);
    }

    [Fact]
    public void LaunchProcess_ReturnsTheErrorOfAProgramThatFillsItsErrorPipe()
    {
        // 200000 bytes are more than a pipe buffer holds, so a launcher that reads the error
        // stream only after exit would block; the 30-second wait turns that hang into a failure.
        var launch = Task.Run(() => CtxUtility.QuaveLio.LaunchProcess("/bin/sh", "-c \"head -c 200000 /dev/zero | tr '\\0' x >&2; exit 3\"", true, false));
        Assert.True(launch.Wait(TimeSpan.FromSeconds(30)), "LaunchProcess hangs");
        Assert.Equal(new string('x', 200000), launch.Result);
    }

    [Theory]
    [InlineData]
    [InlineData("/bogus")]
    public void NoOrBadArguments_PrintHelp(params string[] args)
    {
        (int exitCode, string output) = Run(args);
        Assert.Equal(255, exitCode);
        Assert.StartsWith("Usage:", output);
    }
}
