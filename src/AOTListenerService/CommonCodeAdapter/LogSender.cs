using AOTListenerService.LogSenderService;
using AOTListenerService.Utilities;
using ETWTraceProcessor;
using ETWTraceProcessor.Models;
using CtxLogFileService.Cli;
using libquavelioWinDotNet;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using QuaveLio.CLI;
using SolneNor.CLI;

namespace AOTListenerService.CommonCodeAdapter
{
    /// <summary>
    /// LogSender creates object and function as it falls under AOT windowsadmin project.
    /// It is the entry point from ETW with conversion of DecodedEvent to LogRecord.
    /// Converted LogRecord is sent to Optimized logsending library.
    /// <see cref="CtxLogFileService.Cli.ICtxLogFileServiceCli"/>
    /// Object is created here to have single instance of it passed to all ETW callbacks of messages.
    /// </summary>
    internal class LogSender : ILogSender, IDisposable
    {
        /// <summary>
        /// Storage path for log files.
        /// </summary>
        private readonly string LogStoragePath = Constants.AotServiceLogsPath;

        /// <summary>
        /// CtxLogFileService instance for logging operations.
        /// </summary>
        private readonly CtxLogFileService.Cli.ICtxLogFileServiceCli _logService;

        /// <summary>
        /// Logger instance.
        /// </summary>
        private readonly LoggerAdapter _logger = new LoggerAdapter();

        private const string LogServiceBaseUrl = "http://203.0.113.10:8080";
        private string _logServerUrl = string.Empty;
        private string _gatewayUrl = string.Empty;
        /// <summary>
        /// Socks http client for framework level gateway communication.
        /// </summary>
        private SocksHttpClient? _socksHttpClient = null;
        private bool _disposed = false;
        private bool _machineIdentitySet;

        /// <summary>
        /// The storage directory is created before the log service is built on it.
        /// </summary>
        internal LogSender()
        {
            // Instantiate here since LoggerAdapter falls under aot listener.
            // Create storage directory if it doesn't exist
            if (!Directory.Exists(LogStoragePath))
            {
                Directory.CreateDirectory(LogStoragePath);
            }

            // Get machine identity for logging
            var machineName = GetMachineName();
            var machineIp = GetMachineIP();
            _logService = CtxLogFileServiceFactoryCli.CreateLogService(
                _logger,
                LogStoragePath,
                new MachineIdentityCli(machineName, machineIp));
            // The service is created even when the name or IP is empty. The flag is true only when
            // both are non-blank, and a false flag makes OnLogServerInfoReceived retry.
            _machineIdentitySet = !string.IsNullOrWhiteSpace(machineName) && !string.IsNullOrWhiteSpace(machineIp);

            if (!_machineIdentitySet)
                Logger.LogWarning("Machine identity not available at startup; will retry when log server details are received.");
        }

        /// <summary>
        /// Sends a log to CtxLogFileService.
        /// </summary>
        /// <param name="etwEvent">The log record to send.</param>
        public void SendLog(DecodedEvent etwEvent)
        {
            // Convert DecodedEvent to LogRecordCli
            var logRecord = LogRecordConverter.Convert(etwEvent);

            // Log the message with callback
            _logService.LogMessage(logRecord, (success, errorMessage) =>
            {
                // Success is silent. Only failures are logged.
                if (!success)
                {
                    Logger.LogError("LogMessage failed: " + errorMessage);
                }
            });
        }

        /// <summary>
        /// This is the batch form of SendLog and reports failures the same way.
        /// </summary>
        public void SendLogs(List<LogRecordCli> logRecords)
        {
            _logService.LogMessages(logRecords, (success, errorMessage) =>
            {
                if (!success)
                {
                    Logger.LogError("LogMessages failed: " + errorMessage);
                }
            });
        }

        /// <summary>
        /// Gets the machine's name for logging purposes.
        /// </summary>
        /// <returns>Machine name as a string.</returns>
        private static string GetMachineName()
        {
            // Returns "" when the name cannot be read. Callers treat blank as missing.
            var machineName = "";

            try
            {
                machineName = Environment.MachineName;
            }
            catch(Exception ex)
            {
                Logger.LogError($"Failed to get machine name: {ex}.");
            }

            return machineName;
        }

        /// <summary>
        /// Gets the machine's IP address for logging purposes.
        /// </summary>
        /// <returns>Machine IP address as a string.</returns>
        private static string GetMachineIP()
        {
            // Returns "" when the lookup fails or the host has no non-loopback IPv4 address, for
            // example on an IPv6-only host.
            string machineIp = "";

            try
            {
                // Get the first non-loopback IPv4 address
                machineIp = Dns.GetHostEntry(Dns.GetHostName())
                    .AddressList
                    .FirstOrDefault(ip => ip.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(ip))?
                    .ToString() ?? "";
            }
            catch (Exception ex)
            {
                Logger.LogError($"Failed to get machine IP: {ex}.");
            }
            return machineIp;
        }

        /// <summary>
        /// The identity is set only when both values are present. Otherwise _machineIdentitySet
        /// stays false, so the next server-info message tries again.
        /// </summary>
        private void TrySetMachineIdentity()
        {
            try
            {
                var machineName = GetMachineName();
                var machineIp = GetMachineIP();

                if (!string.IsNullOrWhiteSpace(machineName) && !string.IsNullOrWhiteSpace(machineIp))
                {
                    _logService?.SetSyncMachineIdentity(new MachineIdentityCli(machineName, machineIp));
                    _machineIdentitySet = true;
                    Logger.LogInfo("Machine identity successfully set.");
                }
                else
                {
                    Logger.LogError("Failed to retrieve machine identity; will retry on next log server update.");
                }
            }
            catch (Exception ex)
            {
                Logger.LogError($"Failed to set machine identity: {ex}");
            }
        }

        /// <summary>
        /// The machine identity retry runs before networking is configured. An empty LogServerUrl
        /// drops all networking. Otherwise networking is rebuilt only when the server URL or
        /// gateway URL changed (ignoring case), so a new StaTicket with the same URLs changes
        /// nothing.
        /// </summary>
        void ILogSender.OnLogServerInfoReceived(object sender, LogServerInfoArgs e)
        {
            if (!_machineIdentitySet)
            {
                Logger.LogInfo("Log server details received; retrying machine identity fetch...");
                TrySetMachineIdentity();
            }

            if (string.IsNullOrEmpty(e.LogServerUrl))
            {
                _logService.ClearNetworkingConfiguration();
                DisposeSocksHttpClient();
            }
            else if (!string.Equals(e.LogServerUrl, _logServerUrl, StringComparison.OrdinalIgnoreCase) || !string.Equals(e.GatewayUrl, _gatewayUrl, StringComparison.OrdinalIgnoreCase))
            {
                ConfigureGatewayOrDirectConnection(e);
            }

            // The URLs are stored after any reconfiguration, including when LogServerUrl is empty,
            // so the next message is compared against this one.
            _gatewayUrl = e.GatewayUrl;
            _logServerUrl = e.LogServerUrl;
        }

        private void ConfigureGatewayOrDirectConnection(LogServerInfoArgs e)
        {
            if (!string.IsNullOrWhiteSpace(e.GatewayUrl))
            {
                var gatewayUrl = e.GatewayUrl;
                if (!gatewayUrl.StartsWith("http", StringComparison.OrdinalIgnoreCase))
                    gatewayUrl = $"https://{gatewayUrl}";

                // The old client is released first, so only one client at a time is subscribed to
                // the reset event.
                DisposeSocksHttpClient();
                _socksHttpClient = new SocksHttpClient(_logger, e.StaTicket, gatewayUrl);
                // The reset handler clears the stored gateway, so the next server-info message
                // counts as changed and builds a new client even if the URLs are unchanged.
                _socksHttpClient.OnConnectionResetRequired += OnSocksConnectionResetRequired;

                // A hack for the first release of FR, remote gateway should always be https but the node is still running http.
                // In ideal case, the status report should inform the log sender, the "EndPointScheme" to be used to connect the node.
                if (new Uri(e.LogServerUrl).Scheme == Uri.UriSchemeHttp)
                {
                    var uriBuilder = new UriBuilder(new Uri(gatewayUrl))
                    {
                        Scheme = Uri.UriSchemeHttp,
                    };
                    gatewayUrl = uriBuilder.ToString();
                }

                _logService.ConfigureNetworking(_socksHttpClient, _logger, gatewayUrl);
                // Keepalive pings are enabled only on the gateway path and are turned off for
                // direct connections.
                _logService.ConfigureSyncManager(new SyncConfigCli { KeepalivePingEnabled = true });
            }
            else
            {
                if (!string.IsNullOrEmpty(_gatewayUrl))
                    _gatewayUrl = string.Empty;

                _logService.ConfigureNetworking(_logger, e.LogServerUrl);
                DisposeSocksHttpClient();
                _logService.ConfigureSyncManager(new SyncConfigCli { KeepalivePingEnabled = false });
            }
        }

        private void OnSocksConnectionResetRequired(object? sender, EventArgs e)
        {
            _gatewayUrl = string.Empty;
        }

        /// <summary>
        /// The handler is removed before disposal so the released client can no longer clear
        /// _gatewayUrl. Disposal errors are logged, and the field is nulled either way, so repeated
        /// calls do nothing.
        /// </summary>
        private void DisposeSocksHttpClient()
        {
            if (_socksHttpClient != null)
            {
                _socksHttpClient.OnConnectionResetRequired -= OnSocksConnectionResetRequired;
                try
                {
                    _socksHttpClient.Dispose();
                }
                catch (Exception ex)
                {
                    Logger.LogError("Error disposing SocksHttpClient: " + ex.Message);
                }
                _socksHttpClient = null;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the SOCKS client is released here. Calls after the first do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    DisposeSocksHttpClient();
                }

                _disposed = true;
            }
        }
    }
}
