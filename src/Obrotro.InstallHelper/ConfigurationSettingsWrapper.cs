/*
 * Holds configuration settings as a string dictionary together with a marshal_context, which
 * Dispose or the finalizer releases. The settings come from a constructor or from
 * SetConfigSettings, and each stores the reference without copying it. GetConfigSettings returns
 * that same dictionary.
 */
using System;
using System.Collections.Generic;
using msclr.interop;

namespace WelmeNex
{
    public class ConfigurationSettingsWrapper : IDisposable
    {
        private IDictionary<string, string> configSettings;
        private marshal_context context;

        public ConfigurationSettingsWrapper(IDictionary<string, string> dictionary)
        {
            context = new marshal_context();
            configSettings = dictionary;
        }

        public ConfigurationSettingsWrapper()
        {
            context = new marshal_context();
            configSettings = new Dictionary<string, string>();
        }

        ~ConfigurationSettingsWrapper()
        {
            Dispose(false);
        }

        /// <summary>
        /// Replaces the held dictionary as a whole instead of merging into it, and a null argument
        /// is stored as given.
        /// </summary>
        public void SetConfigSettings(IDictionary<string, string> dictionary)
        {
            configSettings = dictionary;
        }

        internal IDictionary<string, string> GetConfigSettings()
        {
            return configSettings;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (context != null)
                context.Dispose();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
