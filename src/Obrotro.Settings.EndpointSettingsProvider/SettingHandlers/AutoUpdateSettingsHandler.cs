/*
 * Exposes the auto-update on/off setting by binding the generic bool handler to
 * SettingsHandlerFactory.AutoUpdateConfig, which names the policy, user and system registry keys
 * and the shared-settings category. Both public methods pass straight through to the base class,
 * so all reading and writing behaviour comes from there.
 */
using LibGacsClientService.Net;
using Microsoft.Win32;
using Obrotro.Settings.EndpointSettingsProvider.Logging;

namespace Obrotro.Settings.EndpointSettingsProvider.SettingHandlers
{
    /// <summary>
    /// Specialized handler for Auto-Update settings that manages both policy and user registry locations.
    /// </summary>
    public class AutoUpdateSettingsHandler : GenericSettingsHandler<bool>, IAutoUpdateSettingsHandler
    {
        public AutoUpdateSettingsHandler(IGacsClientService gacsClientService) 
            : base(gacsClientService, SettingsHandlerFactory.AutoUpdateConfig)
        {
        }


        public void RequestAutoUpdateChange(bool enabled)
        {
            RequestSettingChange(enabled);
        }

        public (bool Enabled, bool IsModifiable) GetAutoUpdateSetting()
        {
            return GetSetting();
        }
    }
}
