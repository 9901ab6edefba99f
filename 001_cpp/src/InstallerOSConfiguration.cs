internal class InstallerOSConfiguration
{
    public static void ProcessRestart(bool isDebug, bool isNoReboot, bool m_bUninstall)
    {
    }
};
