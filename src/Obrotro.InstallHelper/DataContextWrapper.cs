/*
 * Bundles a component list, a command-line parameter wrapper and a configuration settings wrapper
 * into one object for the installer calls that take a DataContextWrapper, and gives the bundle its
 * own marshal_context. The first constructor adopts the wrappers it is given, while the
 * parameterless one creates empty ones. Getters and setters pass references without copying.
 * Dispose releases only this object's context and leaves the held wrappers undisposed, so whoever
 * created them must dispose them.
 */
using System;
using System.Collections.Generic;
using msclr.interop;

namespace WelmeNex
{
    public class DataContextWrapper : IDisposable
    {
        private List<ComponentWrapper> componentList;
        private marshal_context context;
        private CommandLineParamsWrapper commandLineParams;
        private ConfigurationSettingsWrapper configrationSettings;

        /// <summary>
        /// Always starts with an empty component list, and stores the two wrappers exactly as
        /// passed, including null.
        /// </summary>
        public DataContextWrapper(CommandLineParamsWrapper commandLineParams, ConfigurationSettingsWrapper configSettings)
        {
            context = new marshal_context();
            componentList = new List<ComponentWrapper>();
            this.commandLineParams = commandLineParams;
            this.configrationSettings = configSettings;
        }

        public DataContextWrapper()
        {
            context = new marshal_context();
            componentList = new List<ComponentWrapper>();
            commandLineParams = new CommandLineParamsWrapper();
            configrationSettings = new ConfigurationSettingsWrapper();
        }

        ~DataContextWrapper()
        {
            Dispose(false);
        }

        public List<ComponentWrapper> GetComponentList()
        {
            return componentList;
        }

        public CommandLineParamsWrapper GetCommandLineParams()
        {
            return commandLineParams;
        }

        internal ConfigurationSettingsWrapper GetConfigurationSettings()
        {
            return configrationSettings;
        }

        /// <summary>
        /// Swaps the list reference, so a list obtained earlier from GetComponentList is no longer
        /// the one this object holds.
        /// </summary>
        public void SetComponentList(List<ComponentWrapper> list)
        {
            componentList = list;
        }

        public void SetCommandLineParams(CommandLineParamsWrapper cmdLineParams)
        {
            commandLineParams = cmdLineParams;
        }

        public void SetConfigurationSettings(ConfigurationSettingsWrapper configSettings)
        {
            configrationSettings = configSettings;
        }

        /// <summary>
        /// Disposes only the marshal context, whatever disposing is, so Dispose and the finalizer
        /// do the same work and the held wrappers are left to their owners.
        /// </summary>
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
