using System.Collections.Generic;
using Obrotro.Settings.Common.Models.Requests;
using Obrotro.Settings.Common.Models.Responses;

namespace Obrotro.Settings.Common.SettingsProvider;

/// <summary>
/// Interface for platform-specific settings provider implementations.
/// Each platform (Windows, Android) implements this interface with platform-specific logic for reading/writing settings.
/// </summary>
public interface ISettingsProvider
{
    /// <summary>
    /// Get a single setting value
    /// </summary>
    /// <param name="key">Setting key (e.g., "environment.AnalyticsCollectionEnabled")</param>
    /// <returns>SettingResponse containing the setting value and metadata</returns>
    SettingResponse GetSetting(string key);

    /// <summary>
    /// Set a single setting value
    /// </summary>
    /// <param name="key">Setting key</param>
    /// <param name="value">Setting value (type depends on setting)</param>
    /// <returns>SettingResponse containing the updated setting</returns>
    SettingResponse SetSetting(string key, object? value);

    /// <summary>
    /// Check if this provider supports a specific setting
    /// </summary>
    /// <param name="key">Setting key to check</param>
    /// <returns>True if provider supports the setting, false otherwise</returns>
    bool SupportsSetting(string key);

    /// <summary>
    /// Get list of all supported setting keys
    /// </summary>
    /// <returns>Collection of supported setting keys</returns>
    IEnumerable<string> GetSupportedSettingKeys();
}
