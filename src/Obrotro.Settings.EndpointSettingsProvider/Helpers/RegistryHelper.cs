using Microsoft.Win32;

namespace Obrotro.Settings.EndpointSettingsProvider.Helpers
{
    /// <summary>
    /// Registry reads and writes of the endpoint settings providers.
    /// </summary>
    public interface IRegistryHelper
    {
        string GetRegistryValue(RegistryKey rootKey, string subKey, string valueName);

        string GetRegistryValueFromBothScopes(string subKey, string valueName);

        void SetRegistryValue(RegistryKey rootKey, string subKey, string valueName, string value);

        void SetRegistryDwordValue(RegistryKey rootKey, string subKey, string valueName, int value);

        string[] GetSubKeyNames(RegistryKey rootKey, string subKey);
    }

    /// <summary>
    /// The troubleshoot provider's registry helper, with DWORD writes and subkey listing.
    /// </summary>
    public class RegistryHelper : TroubleshootSettingsProvider.Helpers.RegistryHelper, IRegistryHelper
    {
        /// <summary>Writes a DWORD value, creating the subkey if it does not exist.</summary>
        public void SetRegistryDwordValue(RegistryKey rootKey, string subKey, string valueName, int value)
        {
            // Opens the subkey writable, or creates it. The value is stored as a 32-bit DWORD and
            // replaces any existing value of that name, whatever its kind.
            using (RegistryKey key = rootKey.CreateSubKey(subKey, true))
                key.SetValue(valueName, value, RegistryValueKind.DWord);
        }

        /// <summary>Lists the subkeys of a key; none when the key does not exist.</summary>
        public string[] GetSubKeyNames(RegistryKey rootKey, string subKey)
        {
            // Any failure, such as denied access, yields an empty array instead of an exception.
            try
            {
                // OpenSubKey returns null for a missing subkey, which also gives an empty array.
                using (RegistryKey key = rootKey.OpenSubKey(subKey))
                    return key?.GetSubKeyNames() ?? Array.Empty<string>();
            }
            catch (Exception)
            {
                return Array.Empty<string>();
            }
        }
    }
}
