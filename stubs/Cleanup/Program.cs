// Stand-in for Dazzle's Cleanup.exe, which the troubleshoot settings start from the install folder to reset the app.
// "/silentReset" removes the user's product settings (HKCU\Software\Obrotro) without asking; with no argument it
// says what it would do and leaves them.
using Microsoft.Win32;

const string UserKey = @"Software\Obrotro";

if (!args.Contains("/silentReset", StringComparer.OrdinalIgnoreCase))
{
    Console.WriteLine($"Cleanup: run with /silentReset to remove HKEY_CURRENT_USER\\{UserKey}");
    return 1;
}
Registry.CurrentUser.DeleteSubKeyTree(UserKey, false);
Console.WriteLine($"Cleanup: removed HKEY_CURRENT_USER\\{UserKey}");
return 0;
