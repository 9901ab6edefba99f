/// <summary>
/// Ends running processes whose names appear in a fixed list, ending each process's whole tree, and
/// reports through an int whether every one ended.
/// </summary>
internal class InstallerProcessOperations
{
    /// <summary>
    /// Names without an extension, as GetProcessesByName expects; a name with no running process
    /// yields an empty array and is skipped.
    /// </summary>
    internal static readonly string[] ProductProcessNames = { "SelfService", "SelfServicePlugin", "WebHelper", "concentr", "PrefPanel", "wfica32", "Receiver", "AuthManSvr" };

    // Ends the product's running processes, waiting for each as WorkspaceProcessExitOptions does (10 seconds);
    // 0 when one of them could not be ended.
    public static int KillRunningCtxProcesses(WelmeNex.DataContextWrapper DataContext, WelmeNex.InstallerInitilizationData InitializationData)
    {
        int result = 1;
        foreach (string name in ProductProcessNames)
        {
            foreach (System.Diagnostics.Process process in System.Diagnostics.Process.GetProcessesByName(name))
            {
                using (process)
                {
                    try
                    {
                        // Kill(true) ends the whole process tree. An AggregateException, which it
                        // raises when part of the tree cannot be ended, sets the result to 0,
                        // while an InvalidOperationException is swallowed and leaves the result as
                        // it was.
                        process.Kill(true);
                        // WaitForExit returns false once 10000 ms pass without the process
                        // exiting; the loop still goes on to the remaining processes.
                        if (!process.WaitForExit(10000))
                            result = 0;
                    }
                    catch (System.AggregateException)
                    {
                        result = 0;
                    }
                    catch (System.InvalidOperationException)
                    {
                    }
                }
            }
        }
        return result;
    }
}
