/*
 * Implements the store operations as request/response exchanges with SelfService.exe. Each method
 * builds a SettingsRequest with a command and an optional string payload (a store ID or JSON),
 * sends it through Send, and lets ThrowIfFailed turn a null or unsuccessful reply into an
 * InvalidOperationException. Send retries once after a connection timeout, first starting the
 * process and waiting for its pipe; a second timeout propagates. Reply Data is read per command as
 * a JSON list, an enum name or boolean text.
 */
using Obrotro.Settings.AccountManagementSettingsProvider.Logging;
using Newtonsoft.Json;
using Shared.Settings;
using System;
using System.Collections.Generic;
using System.Runtime.Versioning;

namespace Obrotro.Settings.AccountManagementSettingsProvider
{
    /// <summary>
    /// Store and subscribed-resource operations delegated to SelfService.exe (SSP) over named-pipe IPC.
    ///
    /// If the SSP pipe times out (SSP not yet running), <see cref="SspStarter.EnsureRunning"/>
    /// is called and the request is sent again.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public class StoreOperations : IStoreOperations
    {
        private readonly SettingsIpcClient _client;

        public StoreOperations()
        {
            // The pipe name is fixed, and the client's default connect timeout of 5000 ms applies.
            _client = new SettingsIpcClient(SettingsIpcConstants.PipeName);
        }


        public IReadOnlyList<StoreInfo> GetStores()
        {
            var response = Send(new SettingsRequest { Command = SettingsCommand.GetStores });
            ThrowIfFailed(response);
            // A null Data value, or the JSON text "null", gives an empty list rather than an
            // error.
            return (JsonConvert.DeserializeObject<List<StoreInfo>>(response!.Data ?? "[]") ?? new List<StoreInfo>())
                .AsReadOnly();
        }


        public void AddStore()
        {
            var response = Send(new SettingsRequest { Command = SettingsCommand.AddStore });
            ThrowIfFailed(response);
        }

        public void RemoveStore(string storeId)
        {
            ArgumentNullException.ThrowIfNull(storeId);
            var response = Send(new SettingsRequest { Command = SettingsCommand.RemoveStore, Payload = storeId });
            ThrowIfFailed(response);
        }

        public StoreUpdateResult UpdateStore(StoreInfo storeInfo)
        {
            ArgumentNullException.ThrowIfNull(storeInfo);
            var response = Send(new SettingsRequest
            {
                Command = SettingsCommand.UpdateStore,
                Payload = JsonConvert.SerializeObject(storeInfo)
            });
            ThrowIfFailed(response);
            // TryParse accepts a name or a number, so "DuplicateName" and "4" both give
            // DuplicateName, and an undefined number such as "9" also parses. Null Data fails the
            // parse and throws.
            if (!Enum.TryParse<StoreUpdateResult>(response!.Data, out var result))
            {
                throw new InvalidOperationException(
                    $"UpdateStore: unable to parse result from SSP response Data: '{response.Data}'");
            }
            return result;
        }

        public IReadOnlyList<ResourceInfo> GetSubscribedResources(string storeId)
        {
            ArgumentNullException.ThrowIfNull(storeId);
            var response = Send(new SettingsRequest
            {
                Command = SettingsCommand.GetSubscribedResources,
                Payload = storeId
            });
            ThrowIfFailed(response);
            return (JsonConvert.DeserializeObject<List<ResourceInfo>>(response!.Data ?? "[]") ?? new List<ResourceInfo>())
                .AsReadOnly();
        }

        public void SetStoreEnabled(string storeId, bool enabled)
        {
            ArgumentNullException.ThrowIfNull(storeId);
            // The store ID and the enabled flag travel together as one JSON payload.
            var payload = new EnableStorePayload { StoreId = storeId, Enabled = enabled };
            var response = Send(new SettingsRequest
            {
                Command = SettingsCommand.EnableStore,
                Payload = JsonConvert.SerializeObject(payload)
            });
            ThrowIfFailed(response);
        }

        /// <summary>Asks SSP whether adding another store is currently allowed.</summary>
        public bool CanAddStore()
        {
            var response = Send(new SettingsRequest { Command = SettingsCommand.CanAddStore });
            ThrowIfFailed(response);
            // Only "true" in any letter case gives true; null or unparsable Data gives false.
            return bool.TryParse(response!.Data, out var result) && result;
        }


        private SettingsResponse? Send(SettingsRequest request)
        {
            try
            {
                return _client.SendRequest(request);
            }
            catch (TimeoutException)
            {
                // SSP pipe not ready — ensure it's running, wait for the pipe, then retry.
                Logger.Instance.Info("[AccountMgmt] SSP IPC timed out — ensuring SSP is running and retrying.");
                SspStarter.EnsureRunning();
                // The retry sits outside the try block, so any exception from it, including a
                // second timeout, goes to the caller.
                return _client.SendRequest(request);
            }
        }

        /// <summary>
        /// When the reply itself is null, the message has an empty error part.
        /// </summary>
        private static void ThrowIfFailed(SettingsResponse? response)
        {
            if (response == null || !response.Success)
            {
                throw new InvalidOperationException(
                    $"SSP settings IPC operation failed: {response?.ErrorMessage}");
            }
        }
    }
}
