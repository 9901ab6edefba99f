using LibGacsClientService.Net;
using QuaveLio.CLI;

namespace Obrotro.Settings.Common.GACS
{
    /// <summary>Outcome of a GACS user override change: the error's description, empty on success.</summary>
    public class GacsOpenSettingsResult
    {
        public string ErrorMessage { get; set; } = string.Empty;
    }

    /// <summary>
    /// User overrides of GACS settings.
    /// </summary>
    public static class GacsSettingHelper
    {
        /// <summary>
        /// Sets a bool user override. ErrorMessage is empty when error stays null or has no
        /// Description, so callers test success with IsNullOrEmpty.
        /// </summary>
        public static GacsOpenSettingsResult SetUserOverride(IGacsClientService gacsClientService, string category, string name, bool value, out ICtxErrorCLI error)
        {
            error = null;
            gacsClientService.SetUserOverrideBool(category, name, value, null, ref error);
            return new GacsOpenSettingsResult { ErrorMessage = error?.Description ?? string.Empty };
        }

        /// <summary>
        /// Same result contract as SetUserOverride, but removes the override instead of setting it.
        /// </summary>
        public static GacsOpenSettingsResult RemoveUserOverride(IGacsClientService gacsClientService, string category, string name, out ICtxErrorCLI error)
        {
            error = null;
            gacsClientService.RemoveUserOverride(category, name, ref error);
            return new GacsOpenSettingsResult { ErrorMessage = error?.Description ?? string.Empty };
        }
    }
}
