namespace CtxLogFileService.Cli
{
    /// <summary>
    /// The machine that the records come from, sent along with them.
    /// </summary>
    public class MachineIdentityCli
    {
        public MachineIdentityCli(string machineName, string machineIp)
        {
            MachineName = machineName;
            MachineIp = machineIp;
        }

        public string MachineName { get; }
        public string MachineIp { get; }
    }
}
