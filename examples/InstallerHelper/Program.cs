// Plays the installer's part for the installer helper (WelmeNex): builds the wrappers from its arguments and calls
// the jobs of GALRIZOInitializationHelper in the order given.
//   installer-helper [/Param[=Value] ...] [Setting=Value ...] init|running|appx|reboot|kill|revert ...
// "/Name=Value" is an installer command-line parameter, "Name=Value" a configuration setting.
using WelmeNex;

// Names compare without regard to case, so "/Foo=1 /foo=2" keeps a single entry and the later
// value wins.
var commandLine = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
var config = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
var jobs = new List<string>();
foreach (string arg in args)
{
    // The split is at the first '=' only, so "/Path=a=b" gives name "Path" and value "a=b".
    string[] pair = arg.TrimStart('/').Split('=', 2);
    // A leading slash always makes a command-line parameter, even without '=', in which case its
    // value is "". A bare word becomes a setting only if it contains '='; otherwise it is a job,
    // so "init=1" is a setting, not a job.
    if (arg.StartsWith('/'))
        commandLine[pair[0]] = pair.Length > 1 ? pair[1] : "";
    else if (pair.Length > 1)
        config[pair[0]] = pair[1];
    else
        jobs.Add(arg);
}
if (jobs.Count == 0)
{
    Console.Error.WriteLine("usage: installer-helper [/Param[=Value] ...] [Setting=Value ...] init|running|appx|reboot|kill|revert ...");
    return 2;
}

// These are created once and shared by every job, which run in the order given on the command
// line.
using var data = new InstallerInitilizationData();
using var dataContext = new DataContextWrapper(new CommandLineParamsWrapper(commandLine), new ConfigurationSettingsWrapper(config));
foreach (string job in jobs)
{
    switch (job)
    {
        case "init":
            Console.WriteLine($"init: {GALRIZOInitializationHelper.InitializeInstaller(dataContext, data)}");
            Console.WriteLine($"  installed version: {data.GetInstalledGalrizoVersion()}, upgrade: {data.IsUpgrade()}, old product: {data.GetOldInstallProductNameString()}");
            Console.WriteLine($"  admin: {data.IsUserAdmin()}, domain: {data.IsSystemInDomain()}, reboot pending: {data.IsPreInstallRebootRequired()}");
            Console.WriteLine($"  clean install: {data.IsCleanBeforeInstall()}, embedded browser: {data.IsInstallCEFBinary()}, EPA client: {data.IsInstallEPAClient()}, SSON: {data.IsSsonInstallCheckBoxSelected()}, App Protection: {data.IsAppPActiveInstallCheckBoxSelected()}");
            Console.WriteLine($"  app-shutdown policy changed: {data.IsAutoAppShutdownPolicyChanged()}, was set: {data.GetDisabledAppKey() != 0}, was: {data.GetInitialDisableAutoRestartValue()}");
            break;
        case "running":
            Console.WriteLine($"another installer running: {GALRIZOInitializationHelper.IsProcessRunning()}");
            break;
        case "appx":
            Console.WriteLine($"AppX message shown: {GALRIZOInitializationHelper.ShowAppXPackageInstalledMessage(dataContext, data)}");
            break;
        case "reboot":
            GALRIZOInitializationHelper.RebootComputer();
            Console.WriteLine("reboot requested");
            break;
        case "kill":
            Console.WriteLine($"product processes ended: {GALRIZOInitializationHelper.KillRunningCtxProcesses(dataContext, data)}");
            break;
        case "revert":
            GALRIZOInitializationHelper.Revert_DisableAutomatic_App_Shutdown_Policy(data);
            Console.WriteLine($"app-shutdown policy reverted, changed: {data.IsAutoAppShutdownPolicyChanged()}");
            break;
        // An unknown job stops the run with exit code 2, but the jobs before it have already run.
        default:
            Console.Error.WriteLine($"unknown job: {job}");
            return 2;
    }
}
return 0;
