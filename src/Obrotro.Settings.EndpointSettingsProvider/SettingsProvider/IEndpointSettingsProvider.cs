using Obrotro.Settings.Common.Models.Responses;

namespace Obrotro.Settings.EndpointSettingsProvider.SettingsProvider
{
    /// <summary>
    /// A section of the endpoint settings: the keys it supports, and their get and set.
    /// </summary>
    public interface IEndpointSettingsProvider
    {
        bool SupportsKey(string key);

        IEnumerable<string> GetSupportedKeys();

        /// <summary>
        /// The result is nullable, so callers must handle a missing setting. The result of
        /// SetSetting is declared non-null.
        /// </summary>
        SettingData? GetSetting(string key);

        SettingData SetSetting(string key, object value);
    }
}
