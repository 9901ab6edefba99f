// Stand-in for the Updater Service's named pipe server (UpdaterServicePipe-…): it takes one JSON message a line, as
// AutoUpdateHelper sends them, prints what it received, answers CheckForUpdates with the installation trigger status
// (the exit code it was started with, 0 by default) and ends a connection on Disconnect.
// usage: updater-service [EXIT_CODE] [CONNECTIONS]   (CONNECTIONS: how many to serve before it stops; 0 = no end)
using UpdaterServiceUtility;

uint exitCode = args.Length > 0 ? uint.Parse(args[0]) : 0;
int connections = args.Length > 1 ? int.Parse(args[1]) : 0;
UpdaterServicePipeServer.Run(exitCode, connections, Console.Out, CancellationToken.None);
