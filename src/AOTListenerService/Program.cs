using System.Runtime.InteropServices;
using AOTListenerService.CommonCodeAdapter;
using AOTListenerService.Communication;
using AOTListenerService.LogSenderService;
using ETWTraceProcessor;
using ETWTraceProcessor.Models;
using Etw;
using Newtonsoft.Json;

namespace AOTListenerService
{
    /// <summary>
    /// The service: receives log-server info on its pipe, sends the install logs and the trace events.
    /// Settings (environment): AOT_LISTENER_PIPE_NAME, AOT_LISTENER_CLIENT_NAME, AOT_LISTENER_TRACE_SESSION.
    /// </summary>
    internal static class Program
    {
        private static int Main()
        {
            string pipeName = Setting("AOT_LISTENER_PIPE_NAME", "AOTListenerService");
            string clientName = Setting("AOT_LISTENER_CLIENT_NAME", "SelfService");
            string traceSession = Setting("AOT_LISTENER_TRACE_SESSION", "AOTListenerService");

            using var stop = new CancellationTokenSource();
            // Setting Cancel keeps the runtime from ending the process on the signal. The token
            // then ends ReadEvents, so the listener is stopped and the disposals below still run.
            using var sigterm = PosixSignalRegistration.Create(PosixSignal.SIGTERM, context => { context.Cancel = true; stop.Cancel(); });
            using var sigint = PosixSignalRegistration.Create(PosixSignal.SIGINT, context => { context.Cancel = true; stop.Cancel(); });

            NativeDependenciesLoader.Load();
            using var logSender = new LogSender();
            var listener = new IpcMessagesListener(pipeName, clientName);
            // Subscribed before listening starts, so no log-server message can arrive without a
            // handler.
            listener.RegisterLogServerInfoSubscriber(((ILogSender)logSender).OnLogServerInfoReceived);
            listener.StartListeningMessages();

            // Not awaited. It runs alongside the trace loop, and its failures are not observed
            // here.
            _ = new InstallLogsSender.InstallLogsSender(logSender).ProcessAndSendLogFilesAsync();

            using (var session = new RealTimeTraceSession(traceSession))
            {
                Logger.LogInfo($"Service started: pipe {pipeName}, trace events from {session.EventsFile}.");
                foreach (string traceEvent in session.ReadEvents(stop.Token))
                {
                    try
                    {
                        // A payload that deserializes to null, such as the JSON literal null, is
                        // skipped. Malformed JSON throws and is only logged, so one bad event
                        // never ends the loop.
                        if (JsonConvert.DeserializeObject<DecodedEvent>(traceEvent) is { } decodedEvent)
                            logSender.SendLog(decodedEvent);
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError($"Undecodable trace event: {ex.Message}");
                    }
                }
            }

            listener.StopListeningMessages();
            Logger.LogInfo("Service stopped.");
            return 0;
        }

        private static string Setting(string name, string defaultValue)
        {
            // An unset variable and an empty one both fall back to the default.
            return Environment.GetEnvironmentVariable(name) is { Length: > 0 } value ? value : defaultValue;
        }
    }
}
