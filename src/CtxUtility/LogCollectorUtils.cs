namespace CtxUtility
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using Microsoft.Win32;

    /// <summary>
    /// Paths and trace provider files of the log collector.
    /// </summary>
    public static class LogCollectorUtils
    {
        private const string InstallRegistryKey = @"Software\Obrotro\Install\ICA Client";
        private const string InstallFolderValue = "InstallFolder";
        private const string ModuleDefFileName = "CdfCollectorProviders.txt";

        /// <summary>
        /// Folder that CdfCollector writes its traces to.
        /// </summary>
        public static string GetCdfCollectorOutputDir()
        {
            // DoNotVerify returns the path even when the folder does not exist yet, e.g.
            // "...\AppData\Local\Obrotro\CdfCollector".
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "Obrotro", "CdfCollector");
        }

        /// <summary>
        /// Path of the module definition (provider) file that logman reads.
        /// </summary>
        public static string GetCdfCollectorCtlOutputPath()
        {
            return Path.Combine(GetCdfCollectorOutputDir(), ModuleDefFileName);
        }

        /// <summary>
        /// Reads a ctl file: one trace provider a line, its GUID (commas allowed for dashes) then its name.
        /// </summary>
        /// <returns>provider name to GUID</returns>
        public static Dictionary<string, Guid> ReadCtxCtlFile(string ctlFilePath)
        {
            // Names are case-insensitive. For a repeated name, the later line wins.
            Dictionary<string, Guid> providers = new Dictionary<string, Guid>(StringComparer.OrdinalIgnoreCase);
            foreach (string line in File.ReadAllLines(ctlFilePath))
            {
                // The line is split at the first whitespace only, so the provider name keeps its
                // inner spaces. Lines without a name or with a bad GUID are skipped.
                string[] parts = line.Trim().Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 2 && Guid.TryParse(parts[0].Replace(',', '-'), out Guid guid))
                {
                    providers[parts[1].Trim()] = guid;
                }
            }
            return providers;
        }

        /// <summary>
        /// Reads and merges the providers of every ctl file in the product's install folder.
        /// </summary>
        public static Dictionary<string, Guid> ReadAllCtlProviders()
        {
            Dictionary<string, Guid> providers = new Dictionary<string, Guid>(StringComparer.OrdinalIgnoreCase);
            // A missing install value or folder gives an empty set, which Start treats as failure.
            string installFolder = Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + InstallRegistryKey, InstallFolderValue, null) as string;
            if (string.IsNullOrEmpty(installFolder) || !Directory.Exists(installFolder))
            {
                return providers;
            }
            // File order from GetFiles is not defined, so which file wins for a shared provider
            // name is not fixed.
            foreach (string ctlFile in Directory.GetFiles(installFolder, "*.ctl"))
            {
                foreach (KeyValuePair<string, Guid> provider in ReadCtxCtlFile(ctlFile))
                {
                    providers[provider.Key] = provider.Value;
                }
            }
            return providers;
        }

        /// <summary>
        /// Writes the providers in logman's provider file format: GUID, keywords and level, one provider a line.
        /// </summary>
        /// <returns>the path of the file written</returns>
        public static string CreateModuleDefFile(Dictionary<string, Guid> providers, short level, string moduleDefFile)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(moduleDefFile));
            StringBuilder content = new StringBuilder();
            foreach (Guid guid in providers.Values)
            {
                // The GUID is written in braces, with all keyword bits set and the given level,
                // e.g. "{...} 0xFFFFFFFF 5". One GUID under two names is written twice.
                content.AppendLine(string.Format("{0:B} 0xFFFFFFFF {1}", guid, level));
            }
            File.WriteAllText(moduleDefFile, content.ToString());
            return moduleDefFile;
        }
    }
}
