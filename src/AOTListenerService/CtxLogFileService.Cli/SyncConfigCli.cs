namespace CtxLogFileService.Cli
{
    /// <summary>
    /// Settings of the sync manager that sends the stored records.
    /// </summary>
    public class SyncConfigCli
    {
        /// <summary>
        /// Whether an idle connection is kept alive with pings to the log server.
        /// </summary>
        public bool KeepalivePingEnabled { get; set; }
    }
}
