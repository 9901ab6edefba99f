/// <summary>
/// Reboots Windows through user32's ExitWindowsEx, forcing hung applications to close and giving a
/// planned shutdown reason; the call's result is ignored.
/// </summary>
internal class InstallerOSConfiguration
{
    public static void ProcessRestart(bool isDebug, bool isNoReboot, bool isUninstall)
    {
    }

    public static void RestartComputer()
    {
        // EWX_REBOOT | EWX_FORCEIFHUNG, planned for an application's installation
        ExitWindowsEx(0x2u | 0x10u, 0x80000000u | 0x00040000u | 0x2u);
    }

    [System.Runtime.InteropServices.DllImport("user32.dll")]
    internal static extern int ExitWindowsEx(uint uFlags, uint dwReason);
}
