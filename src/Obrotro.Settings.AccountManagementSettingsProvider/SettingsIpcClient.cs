/*
 * Sends one settings request through IpcClient and parses the JSON reply into a SettingsResponse.
 * An empty or whitespace reply, or one that deserialises to null, is logged and returned as null,
 * and callers treat null as failure. Exceptions thrown by IpcClient are not caught here;
 * StoreOperations relies on a TimeoutException reaching it so that it can retry.
 */
using Obrotro.Settings.AccountManagementSettingsProvider.Logging;
using Dazzle.BaseClassLibrary.Ipc;
using Newtonsoft.Json;
using Shared.Settings;
using System;
using System.Runtime.Versioning;

namespace Obrotro.Settings.AccountManagementSettingsProvider
{
    /// <summary>
    /// Client-side named-pipe dispatcher that sends JSON requests to the SSP settings IPC server
    /// and deserializes its JSON responses.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public class SettingsIpcClient
    {
        private readonly IpcClient _ipcClient;

        /// <summary>
        /// The pipe name and the connect timeout in milliseconds go straight to IpcClient.
        /// </summary>
        public SettingsIpcClient(string pipeName = SettingsIpcConstants.PipeName, int connectTimeoutMs = 5000)
        {
            _ipcClient = new IpcClient(pipeName, connectTimeoutMs);
        }

        public SettingsResponse? SendRequest(SettingsRequest request)
        {
            ArgumentNullException.ThrowIfNull(request);

            var payload = JsonConvert.SerializeObject(request);
            var responseJson = _ipcClient.SendRequest(payload);

            if (string.IsNullOrWhiteSpace(responseJson))
            {
                Logger.Instance.Error("Received empty response from SSP settings IPC server.");
                return null;
            }

            // A reply of the JSON text "null" lands in the null branch below.
            var response = JsonConvert.DeserializeObject<SettingsResponse>(responseJson);
            if (response == null)
            {
                Logger.Instance.Error($"Failed to deserialise SSP settings IPC response: {responseJson}");
            }

            return response;
        }
    }
}
