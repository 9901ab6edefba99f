using System.Text;
using Newtonsoft.Json;
using QuaveLio.CLI;
using SolneNor.CLI;

namespace CtxLogFileService.Cli
{
    /// <summary>
    /// Appends records to a pending file under the storage path; its sync manager moves that file to a batch and
    /// posts each batch, oldest first, to {url}/logs, deleting it once the log server has taken it. Batches that
    /// can't be sent stay for the next sync. With keep-alive on, an idle connection is pinged at {url}/keepalive.
    /// </summary>
    internal sealed class CtxLogFileServiceCli : ICtxLogFileServiceCli
    {
        private const string PendingFileName = "LogRecords.pending";
        private const string BatchFilePrefix = "LogRecords-";
        private const string BatchFileExtension = ".batch";
        private const string LogsPath = "/logs";
        private const string KeepalivePath = "/keepalive";
        private static readonly TimeSpan SyncInterval = TimeSpan.FromSeconds(1);
        private static readonly TimeSpan KeepaliveInterval = TimeSpan.FromSeconds(30);
        private static readonly HttpClient DirectClient = new HttpClient();

        private readonly object _lock = new object();
        private readonly string _storagePath;
        private readonly Timer _syncTimer;
        private IQuaveLioLoggerDelegateCLI _logger;
        private MachineIdentityCli _machineIdentity;
        private IHttpClientCli? _httpClient;
        private string? _url;
        private SyncConfigCli _syncConfig = new SyncConfigCli();
        private DateTime _lastContact = DateTime.UtcNow;
        private int _syncing;

        internal CtxLogFileServiceCli(IQuaveLioLoggerDelegateCLI logger, string storagePath, MachineIdentityCli machineIdentity)
        {
            _logger = logger;
            _storagePath = storagePath;
            _machineIdentity = machineIdentity;
            Directory.CreateDirectory(storagePath);
            _syncTimer = new Timer(_ => Sync(), null, SyncInterval, SyncInterval);
        }

        public void LogMessage(LogRecordCli logRecord, Action<bool, string> callback)
        {
            Store(new[] { logRecord }, callback);
        }

        public void LogMessages(List<LogRecordCli> logRecords, Action<bool, string> callback)
        {
            Store(logRecords, callback);
        }

        public void SetSyncMachineIdentity(MachineIdentityCli machineIdentity)
        {
            lock (_lock)
                _machineIdentity = machineIdentity;
        }

        public void ConfigureNetworking(IQuaveLioLoggerDelegateCLI logger, string logServerUrl)
        {
            SetNetworking(null, logger, logServerUrl);
        }

        public void ConfigureNetworking(IHttpClientCli httpClient, IQuaveLioLoggerDelegateCLI logger, string url)
        {
            SetNetworking(httpClient, logger, url);
        }

        public void ClearNetworkingConfiguration()
        {
            lock (_lock)
            {
                _httpClient = null;
                _url = null;
            }
            _logger.LogInfo(nameof(CtxLogFileServiceCli), nameof(ClearNetworkingConfiguration), "Networking cleared; records are kept until it is configured again.", 0);
        }

        public void ConfigureSyncManager(SyncConfigCli syncConfig)
        {
            lock (_lock)
                _syncConfig = syncConfig;
        }

        private void SetNetworking(IHttpClientCli? httpClient, IQuaveLioLoggerDelegateCLI logger, string url)
        {
            lock (_lock)
            {
                _httpClient = httpClient;
                _logger = logger;
                _url = url.TrimEnd('/');
            }
            _logger.LogInfo(nameof(CtxLogFileServiceCli), nameof(ConfigureNetworking), $"Sending logs to {url}{(httpClient == null ? "" : " through the gateway")}.", 0);
        }

        private void Store(IEnumerable<LogRecordCli> logRecords, Action<bool, string> callback)
        {
            try
            {
                var lines = new StringBuilder();
                foreach (LogRecordCli record in logRecords)
                    lines.Append(JsonConvert.SerializeObject(record)).Append('\n');
                lock (_lock)
                    File.AppendAllText(Path.Combine(_storagePath, PendingFileName), lines.ToString());
                callback(true, string.Empty);
            }
            catch (Exception ex)
            {
                callback(false, ex.Message);
            }
        }

        private void Sync()
        {
            if (Interlocked.Exchange(ref _syncing, 1) == 1)
                return;
            try
            {
                IHttpClientCli? httpClient;
                string? url;
                SyncConfigCli syncConfig;
                MachineIdentityCli machineIdentity;
                lock (_lock)
                {
                    (httpClient, url, syncConfig, machineIdentity) = (_httpClient, _url, _syncConfig, _machineIdentity);
                    if (url == null)
                        return;
                    string pending = Path.Combine(_storagePath, PendingFileName);
                    if (File.Exists(pending))
                        File.Move(pending, Path.Combine(_storagePath, $"{BatchFilePrefix}{DateTime.UtcNow.Ticks:D20}{BatchFileExtension}"));
                }

                foreach (string batch in Directory.GetFiles(_storagePath, BatchFilePrefix + "*" + BatchFileExtension).Order())
                {
                    var records = File.ReadAllLines(batch).Where(line => line.Length > 0).Select(JsonConvert.DeserializeObject<LogRecordCli>);
                    string body = JsonConvert.SerializeObject(new { machineIdentity.MachineName, machineIdentity.MachineIp, Records = records });
                    if (!Send(httpClient, "POST", url + LogsPath, body))
                        return;
                    File.Delete(batch);
                }

                if (syncConfig.KeepalivePingEnabled && DateTime.UtcNow - _lastContact >= KeepaliveInterval)
                    Send(httpClient, "GET", url + KeepalivePath, string.Empty);
            }
            catch (Exception ex)
            {
                _logger.LogError(nameof(CtxLogFileServiceCli), nameof(Sync), $"Sync failed: {ex.Message}", 0);
            }
            finally
            {
                Interlocked.Exchange(ref _syncing, 0);
            }
        }

        private bool Send(IHttpClientCli? httpClient, string method, string url, string body)
        {
            int status;
            if (httpClient != null)
            {
                var headers = new Dictionary<string, string> { { "Content-Type", "application/json" } };
                status = (int)httpClient.SendAndGetResponse(method, url, headers, body).HttpCode;
            }
            else
            {
                using var request = new HttpRequestMessage(new HttpMethod(method), url);
                if (body.Length > 0)
                    request.Content = new StringContent(body, Encoding.UTF8, "application/json");
                using HttpResponseMessage response = DirectClient.Send(request);
                status = (int)response.StatusCode;
            }

            _lastContact = DateTime.UtcNow;
            if (status is < 200 or >= 300)
            {
                _logger.LogError(nameof(CtxLogFileServiceCli), nameof(Send), $"{method} {url} answered {status}.", 0);
                return false;
            }
            return true;
        }
    }
}
