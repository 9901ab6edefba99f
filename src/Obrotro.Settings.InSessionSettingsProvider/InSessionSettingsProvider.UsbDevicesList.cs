using Obrotro.Diagnostics.Tracing;
using Obrotro.Settings.Common.Models.Responses;

namespace Obrotro.Settings.InSessionSettingsProvider
{
    public sealed partial class InSessionSettingsProvider
    {
        /// <summary>
        /// The devices list is what the session engine reports: it can only be read. A device is redirected through "device-redirect".
        /// </summary>
        private SettingResponse SetUsbDevicesList(object value)
        {
            // Always fails and never touches the USB manager. The key stays in the supported list
            // so a caller gets this message instead of "not supported".
            var response = new SettingResponse
            {
                Status = ResponseStatusCodes.Error,
                Message = "Setting 'devices-info' is read-only: a device is redirected through 'device-redirect'.",
                Data = null
            };
            TraceModule<MyTraceModuleInstaller>.TraceError(TC._L(), response.Message);

            return response;
        }
    }
}
