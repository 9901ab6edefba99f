using MeldeTo.CLI;
using QuaveLio.CLI;

namespace LibGacsClientService.Net
{
    // The GACS settings that the client keeps on this machine, read and overridden by the user.
    public interface IGacsClientService
    {
        /// <summary>
        /// The category is a backslash-separated path of nested objects; the key names the value at
        /// its end.
        /// </summary>
        GacsGetSettingResultCLI<bool> GetBoolSetting(string category, string key, IGacsGetSettingOptionsCLI? options = null);

        GacsGetSettingResultCLI<int> GetIntSetting(string category, string key, IGacsGetSettingOptionsCLI? options = null);

        GacsGetSettingResultCLI<string> GetStringSetting(string category, string key, IGacsGetSettingOptionsCLI? options = null);

        GacsGetSettingResultCLI<bool> GetBoolSettingAttribute(string hive, string category, string attribute, IGacsGetSettingOptionsCLI? options = null);

        GacsGetSettingResultCLI<string> GetStringSettingAttribute(string hive, string category, string attribute, IGacsGetSettingOptionsCLI? options = null);

        GacsAreSettingsOverridableResultCLI AreSettingsOverridableForCategory(string category, IGacsGetSettingOptionsCLI? options = null);

        bool SetUserOverrideBool(string category, string key, bool value, IGacsGetSettingOptionsCLI? options, ref IGalretiaErrorCLI? error);

        bool SetUserOverrideString(string category, string key, string value, IGacsGetSettingOptionsCLI? options, ref IGalretiaErrorCLI? error);

        /// <summary>
        /// Unlike the other setters, this one reports a failure only through its false return.
        /// </summary>
        bool SetUserOverrideInt(string category, string key, int value);

        bool RemoveUserOverride(string category, string key, ref IGalretiaErrorCLI? error);
    }
}
