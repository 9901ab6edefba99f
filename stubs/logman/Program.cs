// Stand-in for Windows' logman.exe, the event trace session tool, with just the commands CdfCollector gives:
//   create trace -n autosession\NAME ... -pf PROVIDERS -o FILE   keeps an autologger session in the registry
//                                                               (SYSTEM\CurrentControlSet\Control\WMI\Autologger\NAME)
//   create trace -ets -n NAME ... -pf PROVIDERS -o FILE          starts a session: writes FILE with its providers and levels
//   stop NAME -ets | delete NAME -ets                            stops a running session
//   delete autosession\NAME                                      deletes an autologger session
// Running sessions are kept in the registry under Software\logman\Sessions. Placed as %SYSTEMROOT%\system32\logman.exe.
using Microsoft.Win32;

const string AutoSessionPrefix = @"autosession\";
const string AutologgerKey = @"SYSTEM\CurrentControlSet\Control\WMI\Autologger";
const string RunningKey = @"Software\logman\Sessions";

var options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
var words = new List<string>();
for (int i = 0; i < args.Length; i++)
{
    if (args[i].StartsWith('-'))
        options[args[i].TrimStart('-')] = i + 1 < args.Length && !args[i + 1].StartsWith('-') ? args[++i] : "";
    else
        words.Add(args[i]);
}
string verb = words.FirstOrDefault()?.ToLowerInvariant() ?? "";
string name = verb == "create" ? options.GetValueOrDefault("n", "") : words.ElementAtOrDefault(1) ?? "";
bool ets = options.ContainsKey("ets");
bool autoSession = name.StartsWith(AutoSessionPrefix, StringComparison.OrdinalIgnoreCase);
string sessionName = autoSession ? name.Substring(AutoSessionPrefix.Length) : name;
using RegistryKey sessions = Registry.LocalMachine.CreateSubKey(autoSession ? AutologgerKey : RunningKey);
bool exists = sessions.OpenSubKey(sessionName) != null;

if (sessionName.Length == 0 || (verb == "create" && (words.ElementAtOrDefault(1) != "trace" || !options.ContainsKey("o"))))
    return Fail("The syntax of the command is incorrect.");
if (verb == "create" && (autoSession || ets))
{
    if (exists)
        return Fail("Data Collector Set already exists.");
    var providers = File.ReadAllLines(options.GetValueOrDefault("pf", ""))
        .Select(line => line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        .Where(parts => parts.Length > 0).ToList();
    using RegistryKey session = sessions.CreateSubKey(sessionName);
    session.SetValue("FileName", options["o"]);
    session.SetValue("MaxFileSize", int.Parse(options.GetValueOrDefault("max", "0")));
    foreach (string[] provider in providers)
    {
        using RegistryKey providerKey = session.CreateSubKey(provider[0]);
        providerKey.SetValue("EnableFlags", provider.ElementAtOrDefault(1) ?? "0xFFFFFFFF");
        providerKey.SetValue("EnableLevel", int.Parse(provider.ElementAtOrDefault(2) ?? "5"));
    }
    if (ets)
        File.WriteAllLines(options["o"], providers.Select(p => $"provider {p[0]} flags {p.ElementAtOrDefault(1)} level {p.ElementAtOrDefault(2)}")
            .Prepend($"trace session {sessionName}"));
}
else if ((verb == "stop" && ets) || (verb == "delete" && (ets || autoSession)))
{
    if (!exists)
        return Fail("Data Collector Set was not found.");
    sessions.DeleteSubKeyTree(sessionName);
}
else
    return Fail("The syntax of the command is incorrect.");
Console.WriteLine("The command completed successfully.");
return 0;

static int Fail(string message)
{
    Console.WriteLine("Error:");
    Console.WriteLine(message);
    return 1;
}
