namespace Obrotro.Settings.Common.Models.Requests;

/// <summary>
/// Parameters for setting multiple settings on the provider.
/// Contains a collection of setting key-value pairs.
/// </summary>
public class SetSettingsParams
{
    /// <summary>
    /// Collection of setting key-value pairs to be set.
    /// Keys follow the pattern: category.setting_name
    /// </summary>
    public SetSettingParams[]? Settings { get; set; }
}
