// Takes the environment snapshot that the installer takes before (pre) and after (post) it installs, into a folder,
// with the registry keys and event log days of a config file or the defaults, and lists the files written.
using EnvInfo;

if (args.Length < 2 || (args[0] != "pre" && args[0] != "post"))
{
    Console.Error.WriteLine("usage: env-snapshot pre|post DIR [CONFIG]");
    return 2;
}

bool isPreInstall = args[0] == "pre";
// A config path that names no file means the defaults.
var envInfo = new GalretiaEnvInfo(args[1], args.Length > 2 ? args[2] : "", isPreInstall);
envInfo.Collect(isPreInstall);

foreach (string file in Directory.GetFiles(args[1], "*", SearchOption.AllDirectories).Order(StringComparer.Ordinal))
    Console.WriteLine(Path.GetRelativePath(args[1], file));
return 0;
