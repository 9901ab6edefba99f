using Microsoft.Win32;
using System;

namespace Obrotro.Settings.TroubleshootSettingsProvider.Helpers;

public class RegistryHelper
{
    /// <summary>Reads a single value from the supplied registry hive/subkey.</summary>
    public string GetRegistryValue(RegistryKey rootKey, string subKey, string valueName)
    {
        // Any exception, such as a denied access, yields null, the same as a missing subkey or
        // value.
        try
        {
            using (RegistryKey key = rootKey.OpenSubKey(subKey))
                return key?.GetValue(valueName)?.ToString();
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>Reads from HKLM first; falls back to HKCU when not found.</summary>
    public string GetRegistryValueFromBothScopes(string subKey, string valueName)
    {
        // A value under HKLM wins. HKCU is read only when HKLM gives null, which includes a read
        // error.
        string value = GetRegistryValue(Registry.LocalMachine, subKey, valueName);
        if (value == null)
            value = GetRegistryValue(Registry.CurrentUser, subKey, valueName);
        return value;
    }

    /// <summary>Writes a single string value, creating the subkey if it does not exist.</summary>
    public void SetRegistryValue(RegistryKey rootKey, string subKey, string valueName, string value)
    {
        try
        {
            // Registry.SetValue creates the subkey when it is missing. Any root other than
            // LocalMachine writes under HKEY_CURRENT_USER.
            Registry.SetValue(
                (rootKey == Registry.LocalMachine ? @"HKEY_LOCAL_MACHINE" : @"HKEY_CURRENT_USER") + @"\" + subKey,
                valueName,
                value,
                RegistryValueKind.String);
        }
        catch (Exception)
        {
            throw;
        }
    }
}
