using AOTListenerService.LogSenderService;
using CtxUtility;
using ETWTraceProcessor;
using Shared;
using System;
using System.IO;
using System.IO.Pipes;
using System.Runtime.Versioning;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading.Tasks;

namespace AOTListenerService.Communication
{
    /// <summary>
    /// Listens for IPC messages and publishes events.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public class IpcMessagesListener
    {
        /// <summary>
        /// Each pass of the listening loop creates one server instance, serves one client until it
        /// disconnects, then disposes it, so clients are served one at a time.
        /// </summary>
        private readonly string _pipeName;
        private readonly string _clientName;
        private bool _isListening;
        /// <summary>
        /// Replaced on every start so that a restart after a stop gets an uncancelled token.
        /// </summary>
        private CancellationTokenSource _stopListening = new CancellationTokenSource();
        private readonly ClientValidator _clientValidator;

        /// <summary>
        /// Event declaration for the LogServer info subscribed by log sender service.
        /// </summary>
        public EventHandler<LogServerInfoArgs>? LogServerInfoListener;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="pipeName"> Name of the named pipe to create and instance of.</param>
        /// <param name="clientName">Process name of the client connecting to this named pipe.</param>
        public IpcMessagesListener(string pipeName, string clientName)
        {
            _pipeName = pipeName;
            _clientName = clientName;
            _clientValidator = new ClientValidator();
        }

        /// <summary>
        /// To ingest messages from managed client.
        /// </summary>
        public void StartListeningMessages()
        {
            // The flag is set before the task starts so the loop condition holds on its first
            // check. This method returns at once without waiting for the task.
            _isListening = true;
            _stopListening = new CancellationTokenSource();

            _ = Task.Run(async () =>
            {
                Logger.LogInfo($"Starting continuous IPC message listening for {_clientName}...");

                while (_isListening)
                {
                    try
                    {
                        await HandleClientConnection();
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError($"Exception in continuous listening loop: {ex}.");
                        if (_isListening)
                        {
                            await Task.Delay(1000); // Brief delay before retrying
                        }
                    }
                }

                Logger.LogInfo($"Stopped continuous IPC message listening from {_clientName}.");
            });
        }

        /// <summary>
        /// Stops processing messages that are coming from native clients.
        /// </summary>
        public void StopListeningMessages()
        {
            // The flag is cleared before Cancel so that the OperationCanceledException filter in
            // HandleClientConnection matches and logs a normal stop.
            _isListening = false;
            _stopListening.Cancel();
            Logger.LogInfo($"Requested to stop IPC message listening from {_clientName}.");
        }

        /// <summary>
        /// To register a subscriber for new LogServer info event.
        /// </summary>
        /// <param name="logServerInfoSubscriber">subscriber to the LogServerInfoListener event.</param>
        public void RegisterLogServerInfoSubscriber(EventHandler<LogServerInfoArgs> logServerInfoSubscriber)
        {
            // Uses += so several subscribers can be registered. Each one receives every message.
            LogServerInfoListener += logServerInfoSubscriber;
        }

        /// <summary>
        /// Handle a single client connection with continuous message processing.
        /// </summary>
        private async Task HandleClientConnection()
        {
            NamedPipeServerStream? server = null;

            try
            {
                // Create pipe security and NamedPipeServerStream
                int maxNumberOfServerInstances = NamedPipeServerStream.MaxAllowedServerInstances;
                int inBufferSize = 0;
                int outBufferSize = 0;
                PipeSecurity? pipeSecurity = OperatingSystem.IsWindows() ? CreatePipeSecurity() : null;

                Logger.LogInfo($"Creating named pipe server instance for receiving IPC msgs from {_clientName}.");
                // Only the Windows branch applies the access rules and uses message mode. Messages
                // are read as lines in both modes.
                server = !OperatingSystem.IsWindows() ? new NamedPipeServerStream(_pipeName, PipeDirection.InOut, maxNumberOfServerInstances, PipeTransmissionMode.Byte, PipeOptions.Asynchronous) :
                         NamedPipeServerStreamAcl.Create(_pipeName,
                                                   PipeDirection.InOut,
                                                   maxNumberOfServerInstances,
                                                   PipeTransmissionMode.Message,
                                                   PipeOptions.Asynchronous,
                                                   inBufferSize,
                                                   outBufferSize,
                                                   pipeSecurity);

                // Completes when a client connects, or throws when StopListeningMessages cancels
                // the token.
                await server.WaitForConnectionAsync(_stopListening.Token);

                // Covers a stop that arrives just as a client connects.
                if (!_isListening)
                {
                    Logger.LogInfo("Service stopping, not processing new connection.");
                    return;
                }

                Logger.LogInfo($"{_clientName} connected for sending msgs.");

                // Get client process ID
                int clientProcessId = 0;
                // Without the client's process ID the client cannot be validated, so the
                // connection is closed unread.
                bool pidRetrieved = NativeMethods.GetNamedPipeClientProcessId(server.SafePipeHandle.DangerousGetHandle(), ref clientProcessId);

                if (!pidRetrieved)
                {
                    Logger.LogError("Failed to get client process id for named pipe.");
                    return;
                }

                // Validate client and start processing
                await ValidateClientAndProcessRequest(server, clientProcessId);
            }
            catch (OperationCanceledException) when (!_isListening)
            {
                Logger.LogInfo("Service stopping, stopped waiting for a connection.");
            }
            catch (Exception ex)
            {
                Logger.LogError($"Exception while handling client connection: {ex}.");
            }
            finally
            {
                // Runs on every path, which closes the client connection. The outer loop then
                // creates a fresh instance.
                server?.Dispose();
                Logger.LogInfo("Named pipe server instance disposed successfully.");
            }
        }

        private PipeSecurity CreatePipeSecurity()
        {
            PipeSecurity pipeSecurity = new PipeSecurity();

            // Deny entries come first in canonical order, so a network logon is refused even
            // though it is also an authenticated user.
            SecurityIdentifier networkSid = new SecurityIdentifier(WellKnownSidType.NetworkSid, null);
            PipeAccessRule denyNetworkAccess = new PipeAccessRule(networkSid, PipeAccessRights.FullControl, AccessControlType.Deny);

            SecurityIdentifier authenticatedUserSid = new SecurityIdentifier(WellKnownSidType.AuthenticatedUserSid, null);
            PipeAccessRule allowAuthenticatedUsersReadWrite = new PipeAccessRule(authenticatedUserSid, PipeAccessRights.ReadWrite, AccessControlType.Allow);

            pipeSecurity.AddAccessRule(allowAuthenticatedUsersReadWrite);
            pipeSecurity.AddAccessRule(denyNetworkAccess);

            return pipeSecurity;
        }

        /// <summary>
        /// Validates the connected client and continuously listens for multiple messages from the same connection.
        /// </summary>
        private async Task ValidateClientAndProcessRequest(NamedPipeServerStream server, int clientProcessId)
        {
            StreamReader? connectedClientReader = null;
            try
            {
                connectedClientReader = new StreamReader(server);

                // Initial client validation
                string clientPath = "";
                // An invalid client is disconnected without any of its messages being read.
                if (!_clientValidator.IsClientValid(clientProcessId, out clientPath))
                {
                    Logger.LogInfo($"Invalid client connected (PID: {clientProcessId}, Path: {clientPath ?? "unknown"}), no processing needed.");
                    return;
                }

                Logger.LogInfo($"Valid client connected (PID: {clientProcessId}, Path: {clientPath}), starting message processing loop.");

                // Continuous message processing loop
                while (_isListening && server.IsConnected)
                {
                    try
                    {
                        string messageLine = await connectedClientReader.ReadLineAsync();

                        // ReadLineAsync returns null at end of stream. A blank line from a
                        // connected client also ends the connection.
                        if (string.IsNullOrWhiteSpace(messageLine))
                        {
                            Logger.LogInfo("Received empty message, client may have disconnected.");
                            break; // Exit the loop if we get empty messages (client disconnected)
                        }

                        // Deserialize and process message
                        var logStartServiceRequest = Newtonsoft.Json.JsonConvert.DeserializeObject<LogServerInfoIPCMessage>(messageLine);
                        ProcessNewClientMessage(logStartServiceRequest);
                    }
                    catch (IOException ex)
                    {
                        Logger.LogInfo($"Client disconnected or pipe broken: {ex.Message}");
                        break; // Exit loop on pipe disconnect
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError($"Error processing individual message: {ex}");
                        // Continue listening for more messages despite the error
                    }
                }

                Logger.LogInfo("Finished processing messages for this client connection.");
            }
            catch (Exception ex)
            {
                Logger.LogError($"Error occurred while processing client request: {ex}.");
            }
            finally
            {
                connectedClientReader?.Dispose();
                Logger.LogInfo("Client message processing completed.");
            }
        }

        /// <summary>
        /// Gets invoked when new message is available from managed client.
        /// </summary>
        /// <param name="message">Incoming message from the managed client.</param>
        public void ProcessNewClientMessage(LogServerInfoIPCMessage message)
        {
            try
            {
                Logger.LogInfo($"New client message from {_clientName}");

                // Only these three fields are passed on to subscribers.
                LogServerInfoArgs logServerInfoArgs = new LogServerInfoArgs()
                {
                    LogServerUrl = message.LogServerUrl,
                    StaTicket = message.StaTicket,
                    GatewayUrl = message.GatewayUrl
                };

                Logger.LogInfo($"Log server info received. LogServer Url: {logServerInfoArgs.LogServerUrl}, Gateway Url: {logServerInfoArgs.GatewayUrl}");

                // Handlers run synchronously on the listening task, so the next line is read only
                // after they return. An exception from one handler stops the handlers after it and
                // is logged below.
                this.LogServerInfoListener.Invoke(this, logServerInfoArgs);
            }
            catch (Exception ex)
            {
                Logger.LogError($"Error occurred while processing incoming message from the named pipe. {ex}");
            }
        }
    }
}
