using LibGacsClientService.Net;
using Microsoft.Win32;
using Obrotro.Settings.EndpointSettingsProvider.Logging;

namespace Obrotro.Settings.EndpointSettingsProvider.SettingHandlers
{
    /// <summary>
    /// Specialized handler for CEIP (Customer Experience Improvement Program) settings that manages both policy and user registry locations.
    /// </summary>
    public class CEIPSettingsHandler : GenericSettingsHandler<bool>, ICEIPSettingsHandler
    {
        /// <summary>
        /// Uses CEIPConfig, whose registry kind is DWord, and otherwise relies entirely on base
        /// behaviour.
        /// </summary>
        public CEIPSettingsHandler(IGacsClientService gacsClientService) 
            : base(gacsClientService, SettingsHandlerFactory.CEIPConfig)
        {
        }


        public void RequestCEIPChange(bool enabled)
        {
            RequestSettingChange(enabled);
        }

        /// <summary>
        /// Returns the base-resolved value and its modifiability unchanged.
        /// </summary>
        public (bool Enabled, bool IsModifiable) GetCEIPSetting()
        {
            return GetSetting();
        }
    }
}
