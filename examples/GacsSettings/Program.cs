// Reads one GACS setting through GacsClientService from the document given, as 008's settings do:
//   gacs-settings DOCUMENT CATEGORY KEY [string|bool|int]
// The document's folder is the GACS folder (OBROTRO_GACS_DIR), so the user overrides kept there apply too.
using LibGacsClientService.Net;
using MeldeTo.CLI;
using QuaveLio.CLI;

if (args.Length < 3 || !File.Exists(args[0]))
{
    Console.Error.WriteLine("usage: gacs-settings DOCUMENT CATEGORY KEY [string|bool|int]");
    return 2;
}
Environment.SetEnvironmentVariable(GacsClientService.DirectoryVariable, Path.GetDirectoryName(Path.GetFullPath(args[0])));
IGacsClientService service = GacsClientService.SharedService();
string category = args[1], key = args[2];

(bool isSuccess, object? value, IGalretiaErrorCLI error) = (args.Length > 3 ? args[3] : "string") switch
{
    "bool" => Read(service.GetBoolSetting(category, key)),
    "int" => Read(service.GetIntSetting(category, key)),
    _ => Read(service.GetStringSetting(category, key)),
};
if (!isSuccess)
{
    Console.Error.WriteLine("{0} error {1}: {2}", error.Domain, error.Code, error.Description);
    return 1;
}
bool overridable = service.AreSettingsOverridableForCategory(category) is { IsSuccess: true } o && o.SettingValue.Value;
Console.WriteLine("{0}\\{1} = {2}{3}", category, key, value is bool flag ? (flag ? "true" : "false") : value, overridable ? "" : " (not overridable)");
return 0;

static (bool, object?, IGalretiaErrorCLI) Read<T>(GacsGetSettingResultCLI<T> result)
    => (result.IsSuccess, result.SettingValue is null ? null : result.SettingValue.Value, result.Error);
