/*
 * Exposes the download-location preference as a string setting bound to DownloadPreferencesConfig,
 * whose default value is "*". Get and set go straight to the generic base handler. Base
 * SettingChanged notifications are re-raised as DownloadPathChanged with old and new paths, and
 * the subscription is removed on dispose.
 */
using System;
using System.Linq;
using LibGacsClientService.Net;
using Microsoft.Win32;
using Obrotro.Settings.EndpointSettingsProvider.Logging;
using Obrotro.Settings.EndpointSettingsProvider.Helpers;

namespace Obrotro.Settings.EndpointSettingsProvider.SettingHandlers
{
    public class DownloadPreferencesHandler : GenericSettingsHandler<string>, IDownloadPreferencesHandler
    {
        public event EventHandler<DownloadPathChangedEventArgs> DownloadPathChanged;

        public DownloadPreferencesHandler(IGacsClientService gacsClientService) 
            : base(gacsClientService, SettingsHandlerFactory.DownloadPreferencesConfig)
        {
            // Bubble up notifications from the base class
            this.SettingChanged += OnBaseSettingChanged;
        }


        /// <summary>
        /// Sets the download path.
        /// </summary>
        /// <param name="path">The download path to set.</param>
        /// <returns>True if the setting was applied successfully.</returns>
        public bool SetDownloadPath(string path)
        {
            // Returns the base SetSetting result unchanged.
            return SetSetting(path);
        }

        public (string Path, bool IsModifiable) GetDownloadPath()
        {
            return GetSetting();
        }

        private void OnBaseSettingChanged(object sender, SettingChangedEventArgs e)
        {
            // "as string" yields null for a null or non-string value, so subscribers can receive
            // null paths.
            var oldPath = e.OldValue as string;
            var newPath = e.NewValue as string;

            var eventArgs = new DownloadPathChangedEventArgs 
            { 
                OldPath = oldPath, 
                NewPath = newPath, 
                IsModifiable = e.IsUserModifiable 
            };
            DownloadPathChanged?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// Removes the constructor's subscription before the base class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribe from base class events to prevent memory leaks
                this.SettingChanged -= OnBaseSettingChanged;
            }
            base.Dispose(disposing);
        }
    }
}
