using AOTListenerService.Utilities;
using ETWTraceProcessor;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace AOTListenerService.CommonCodeAdapter
{
    /// <summary>
    /// Native dependency loader for dotnet ijwhost.dll.
    /// </summary>
    internal class NativeDependenciesLoader
    {
        private const string IjwhostDllName = "ijwhost.dll";

        internal static void Load()
        {
            // The DLL is looked for in the Receiver folder under the install path, or else in the
            // folder above this assembly's folder.
            var path = Path.Combine(GetReceiverPath(), IjwhostDllName);
            TryLoadLibrary(path);
        }

        private static string GetReceiverPath()
        {
            string ctxInstallPath = RegistryHelper.GetCtxInstallPath();
            // An empty registry value falls back to the assembly-relative folder.
            return !string.IsNullOrEmpty(ctxInstallPath)
                ? Path.Combine(ctxInstallPath, "Receiver")
                : GetParentFolder();
        }

        private static string GetParentFolder()
        {
            try
            {
                // Location is empty for single-file apps. All failures here return "", which
                // leaves only the bare DLL name in the combined path.
                string executingAssemblyPath = Assembly.GetExecutingAssembly().Location;
                if (!string.IsNullOrEmpty(executingAssemblyPath))
                {
                    string? assemblyDirectory = Path.GetDirectoryName(executingAssemblyPath);
                    if (!string.IsNullOrEmpty(assemblyDirectory))
                    {
                        DirectoryInfo? parentDirectory = Directory.GetParent(assemblyDirectory);
                        // For an assembly at ...\Root\Bin\x.dll this returns ...\Root.
                        return parentDirectory?.FullName ?? "";
                    }
                }
                return "";
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// A missing file is logged, but loading is still attempted. Load failures are logged, not
        /// thrown.
        /// </summary>
        private static void TryLoadLibrary(string path)
        {
            if (!File.Exists(path))
            {
                Logger.LogError(path + " not found");
            }

            try
            {
                NativeLibrary.Load(path);
            }
            catch (Exception ex)
            {
                Logger.LogError("Failed to load " + path + ": " + ex.Message);
            }
        }
    }
}
