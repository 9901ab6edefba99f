namespace CtxUtility
{
    using Microsoft.Win32;

    /// <summary>
    /// Registry helpers.
    /// </summary>
    public static class CtxRegistry
    {
        /// <summary>
        /// Reads a value of a subkey of an open key; null when the subkey or the value is missing.
        /// </summary>
        public static object GetValue(RegistryKey parentKey, string subKeyName, string valueName)
        {
            // The subkey is opened read-only and disposed before returning; a missing subkey gives
            // null.
            using (RegistryKey subKey = parentKey.OpenSubKey(subKeyName))
            {
                return subKey?.GetValue(valueName);
            }
        }
    }
}
