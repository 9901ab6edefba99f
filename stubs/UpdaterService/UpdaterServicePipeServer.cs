// Stand-in for the Updater Service's named pipe server: see Program.cs.
using System.IO.Pipes;
using Newtonsoft.Json;
using UpdaterServiceUtility.Models;

namespace UpdaterServiceUtility;

public static class UpdaterServicePipeServer
{
    /// <summary>Serves connections one after another until <paramref name="connections"/> are done (0: until cancelled).</summary>
    public static void Run(uint exitCode, int connections, TextWriter log, CancellationToken cancellation)
    {
        for (int served = 0; connections == 0 || served < connections; served++)
        {
            using var server = new NamedPipeServerStream(Constants.UpdaterServicePipeName, PipeDirection.InOut, 1);
            server.WaitForConnectionAsync(cancellation).GetAwaiter().GetResult();
            var reader = new StreamReader(server);
            var writer = new StreamWriter(server) { AutoFlush = true };
            string? line;
            while ((line = reader.ReadLine()) != null)
            {
                log.WriteLine($"received {line}");
                var message = JsonConvert.DeserializeObject<NamedPipeMessage>(line);
                if (message == null || message.MessageType == MessageType.Disconnect)
                    break;
                if (message.MessageType == MessageType.CheckForUpdates)
                    writer.WriteLine(JsonConvert.SerializeObject(new InstallationMessage { MessageType = MessageType.InstallationTriggerStatus, ExitCode = exitCode }));
                else
                    writer.WriteLine(JsonConvert.SerializeObject(new NamedPipeMessage { MessageType = MessageType.Error }));
            }
        }
    }
}
