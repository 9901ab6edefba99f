/*
 * Exposes static entry points that forward to Module1, InstallerOSConfiguration and
 * InstallerProcessOperations, and turns int results into bool where the callee returns one.
 * Callers pass the same DataContextWrapper and InstallerInitilizationData that the forwarded calls
 * read and update.
 */
namespace WelmeNex
{
    public class GALRIZOInitializationHelper
    {
        public static bool InitializeInstaller(DataContextWrapper DataContext, InstallerInitilizationData InitializationData)
        {
            // Any nonzero result counts as success, so only 0 yields false.
            return Module1.InitializeInstallationData(DataContext, InitializationData) != 0;
        }

        public static bool IsProcessRunning()
        {
            return Module1.IsProcessRunning();
        }

        public static bool ShowAppXPackageInstalledMessage(DataContextWrapper DataContext, InstallerInitilizationData InitializationData)
        {
            return Module1.ShowAppXPackageInstalledMessage(DataContext, InitializationData);
        }

        public static void RebootComputer()
        {
            // The reboot request's result is discarded inside RestartComputer, so a refused reboot
            // is not reported here.
            InstallerOSConfiguration.RestartComputer();
        }

        public static bool KillRunningCtxProcesses(DataContextWrapper DataContext, InstallerInitilizationData InitializationData)
        {
            // KillRunningCtxProcesses returns 0 when some process did not exit in time or part of
            // its tree could not be ended, so false means at least one process may still be
            // running.
            return InstallerProcessOperations.KillRunningCtxProcesses(DataContext, InitializationData) != 0;
        }

        public static void Revert_DisableAutomatic_App_Shutdown_Policy(InstallerInitilizationData InitializationData)
        {
            Module1.Revert_DisableAutomatic_App_Shutdown_Policy(InitializationData);
        }
    }
}
