// Stand-in for the Windows service controller (System.ServiceProcess.ServiceController, whose NuGet package is used on
// Windows) on systems without Windows services. The services of this machine and their states are the lines of the file
// that OBROTRO_SERVICES names (default ~/.obrotro/services.txt), "NAME STATUS" a line (e.g. "ctxapsvc Running", a
// ServiceControllerStatus name); a service not listed does not exist. Only the members that the parts call.
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus { Stopped = 1, StartPending = 2, StopPending = 3, Running = 4, ContinuePending = 5, PausePending = 6, Paused = 7 }

    public class ServiceController : Component
    {
        private readonly string _name;

        public ServiceController(string name)
        {
            _name = name;
        }

        public ServiceControllerStatus Status
        {
            get
            {
                string file = Environment.GetEnvironmentVariable("OBROTRO_SERVICES") is { Length: > 0 } path
                    ? path
                    : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".obrotro", "services.txt");
                string[]? service = (File.Exists(file) ? File.ReadLines(file) : Enumerable.Empty<string>())
                    .Select(line => line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
                    .FirstOrDefault(fields => fields.Length == 2 && string.Equals(fields[0], _name, StringComparison.OrdinalIgnoreCase));
                if (service == null)
                {
                    throw new InvalidOperationException(string.Format("Service '{0}' was not found on computer '.'.", _name));
                }
                return Enum.Parse<ServiceControllerStatus>(service[1], true);
            }
        }
    }
}
