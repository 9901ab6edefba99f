namespace Obrotro.Settings.EndpointSettingsProvider.SettingHandlers
{
    /// <summary>
    /// A setting read from policy, GACS and the registry, and written to the user's registry (and GACS user override).
    /// </summary>
    public interface IGenericSettingsHandler<T> : IDisposable
    {
        event EventHandler<SettingChangedEventArgs> SettingChanged;

        void Initialize();

        (T Value, bool IsModifiable) GetSetting();

        bool SetSetting(T value);

        /// <summary>
        /// In GenericSettingsHandler this is ignored while the setting is not modifiable, unlike
        /// SetSetting.
        /// </summary>
        void RequestSettingChange(T value);
    }

    /// <summary>
    /// Marker interfaces with no members.
    /// </summary>
    public interface IAuthenticationSettingsHandler { }

    public interface ICEIPSettingsHandler { }

    public interface IDPISettingsHandler { }

    public interface IAutoUpdateSettingsHandler { }

    public interface IDownloadPreferencesHandler { }
}
