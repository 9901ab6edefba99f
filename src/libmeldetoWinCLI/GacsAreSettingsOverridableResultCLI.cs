/*
 * Carries the outcome of asking whether settings are overridable. It holds either a boolean
 * setting value or an error. The constructor is private, so only the two factories build it, and
 * each fixes IsSuccess to match what it stores.
 */
using QuaveLio.CLI;

namespace MeldeTo.CLI
{
    public class GacsAreSettingsOverridableResultCLI
    {
        private bool m_isSuccess = false;
        private GacsSettingValueCLI<bool> m_settingValue;
        private IGalretiaErrorCLI m_error;

        public bool IsSuccess => m_isSuccess;

        public GacsSettingValueCLI<bool> SettingValue => m_settingValue;

        public IGalretiaErrorCLI Error => m_error;

        public static GacsAreSettingsOverridableResultCLI CreateSuccess(GacsSettingValueCLI<bool> settingValue)
        {
            // A success always stores a null error, so callers check IsSuccess before reading
            // Error.
            return new GacsAreSettingsOverridableResultCLI(true, settingValue, null);
        }

        public static GacsAreSettingsOverridableResultCLI CreateError(IGalretiaErrorCLI error)
        {
            // An error result always stores a null SettingValue, so reading it without checking
            // IsSuccess yields null.
            return new GacsAreSettingsOverridableResultCLI(false, null, error);
        }

        private GacsAreSettingsOverridableResultCLI(bool isSuccess, GacsSettingValueCLI<bool> settingValue, IGalretiaErrorCLI error)
        {
            m_isSuccess = isSuccess;
            m_settingValue = settingValue;
            m_error = error;
        }
    }
}
