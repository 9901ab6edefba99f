using Microsoft.Win32;

namespace AOTListenerService.Utilities
{
    /// <summary>
    /// Registry reads of the AOT listener service.
    /// </summary>
    internal static class RegistryHelper
    {
        private const string IcaClientInstallKey = @"HKEY_LOCAL_MACHINE\Software\Obrotro\Install\ICA Client";
        private const string InstallFolderValue = "InstallFolder";

        /// <summary>
        /// The product's install folder (the parent of the ICA Client's install folder); empty when not installed.
        /// </summary>
        internal static string GetCtxInstallPath()
        {
            try
            {
                // Null when the key or value is missing. A value of another type also becomes null
                // through the "as" cast.
                string? icaClientFolder = Registry.GetValue(IcaClientInstallKey, InstallFolderValue, null) as string;
                if (string.IsNullOrEmpty(icaClientFolder))
                    return string.Empty;

                // Trailing separators are trimmed first, because GetParent of a path ending in a
                // separator returns the folder itself. Example: "C:\P\Obrotro\ICA Client\" gives
                // "C:\P\Obrotro". A root folder has no parent and yields empty.
                return Directory.GetParent(icaClientFolder.TrimEnd('\\', '/'))?.FullName ?? string.Empty;
            }
            catch (Exception ex)
            {
                ETWTraceProcessor.Logger.LogError($"Failed to read the install path: {ex.Message}");
                return string.Empty;
            }
        }
    }
}
