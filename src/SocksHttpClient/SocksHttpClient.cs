using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using SolneNor.CLI;
using QuaveLio.CLI;

namespace libquavelioWinDotNet
{
    /// <summary>
    /// HTTP client with SOCKS5 proxy support and STA ticket authentication.
    /// </summary>
    public class SocksHttpClient : ISocksHttpClientCli, IHttpClientCli, IDisposable
    {
        private readonly IQuaveLioLoggerDelegateCLI _logger;
        private string? _staTicket;
        private Uri? _socksServerUrl;
        private Uri? _requestUri;

        private SslStream? _sslStream;
        private Socks5? _socks5;
        private NetworkStream? _networkStream;

        private bool _disposed;

        #region Events

        /// <summary>
        /// Event raised when connection needs to be reset due to error or security requirement.
        /// </summary>
        public event EventHandler? OnConnectionResetRequired;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the SocksHttpClient class.
        /// </summary>
        /// <param name="logger">The logger instance</param>
        /// <param name="staTicket">The STA authentication ticket</param>
        /// <param name="socksServerUrl">The SOCKS proxy server URL</param>
        public SocksHttpClient(IQuaveLioLoggerDelegateCLI logger, string staTicket, string socksServerUrl)
        {
            _logger = logger;
            _staTicket = staTicket;
            // A malformed URL throws UriFormatException here.
            _socksServerUrl = new Uri(socksServerUrl);
            _logger.LogInfo($"Created SocksHttpClient with socksServerUrl: {socksServerUrl}");
        }

        #endregion

        #region Configuration

        /// <summary>
        /// Sets authentication and proxy parameters for the client.
        /// </summary>
        /// <param name="staTicket">STA authentication ticket</param>
        /// <param name="socksServerUrl">SOCKS proxy server URL</param>
        public void SetSocksParameters(string staTicket, string socksServerUrl)
        {
            ObjectDisposedException.ThrowIf(_disposed, this);

            // The comparison uses Uri.ToString, which normalises text, e.g. adds a trailing slash.
            // The same URL passed in another form therefore counts as changed and drops the
            // connection.
            bool parametersChanged = _staTicket != staTicket || _socksServerUrl?.ToString() != socksServerUrl;

            _staTicket = staTicket;
            _socksServerUrl = new Uri(socksServerUrl);

            if (parametersChanged)
            {
                CloseExistingConnections();
            }
        }

        #endregion

        #region HTTP Methods

        /// <summary>
        /// Sends an HTTP request through the SOCKS proxy and returns the response.
        /// </summary>
        /// <param name="method">HTTP method (GET, POST, PUT, DELETE, etc.)</param>
        /// <param name="requestUrl">Target URL</param>
        /// <param name="headers">HTTP headers</param>
        /// <param name="postData">Request body data</param>
        /// <returns>HTTP response containing status code and headers</returns>
        public HttpResponseCLI SendAndGetResponse(string method,
            string requestUrl,
            Dictionary<string, string> headers,
            string postData)
        {
            ObjectDisposedException.ThrowIf(_disposed, this);

            try
            {
                _requestUri = new Uri(requestUrl);

                // Establish connection through SOCKS proxy
                if (_sslStream == null || _socks5 == null)
                {
                    InitializeConnection();
                }

                // Build and send the HTTP request
                string request = HttpClientHelper.BuildRequest(method, _requestUri, headers, postData);
                byte[] data = Encoding.UTF8.GetBytes(request);

                try
                {
                    // InitializeConnection either sets _sslStream or throws, so it is not null
                    // here.
                    _sslStream!.Write(data, 0, data.Length);
                    _sslStream.Flush();
                }
                catch (IOException ex)
                {
                    _logger.LogError($"IOException when sending request: {ex.Message}");
                    OnConnectionResetRequired?.Invoke(this, EventArgs.Empty);
                    throw;
                }

                _logger.LogInfo($"Sending {method} request: {_requestUri}");

                // Parse the HTTP response
                var res = HttpClientHelper.ReadHttpResponse(_sslStream, false);
                _logger.LogInfo($"Received response with status code: {res.HttpStatusCode}");

                // Force a connection reset on error responses
                if ((int)res.HttpStatusCode >= 400)
                {
                    OnConnectionResetRequired?.Invoke(this, EventArgs.Empty);
                }

                return new HttpResponseCLI()
                {
                    HttpCode = res.HttpStatusCode,
                    Headers = new List<string>(res.Headers),
                    Body = res.Body
                };
            }
            catch (Exception ex)
            {
                _logger.LogError($"Exception in SendAndGetResponse: {ex}");
                // Any failure, including one while connecting, is logged, signalled and rethrown.
                // The stream fields are left as they are.
                OnConnectionResetRequired?.Invoke(this, EventArgs.Empty);
                throw;
            }
        }

        #endregion

        #region TLS Configuration

        /// <summary>
        /// Configures the SSL stream with appropriate TLS protocols.
        /// </summary>
        /// <param name="sslStream">SSL stream to configure</param>
        /// <param name="host">Target host name</param>
        private void AuthenticateSslStream(SslStream sslStream, string host)
        {
            // Default SslProtocol
            var overrideProtocols = SslProtocols.None;

            // Add the optional protocols known to the runtime
            foreach (var level in GetAllowedProtocols<SslProtocols>())
            {
                // Holds only Tls12 and Tls13, and only those the runtime's SslProtocols defines.
                // If none are found it stays None, which leaves the choice to the OS.
                overrideProtocols |= level;
            }

            // An empty collection means no client certificate is presented.
            sslStream.AuthenticateAsClient(
                host,
                new X509Certificate2Collection(),
                overrideProtocols,
                false); // Disable certificate revocation checks
        }

        /// <summary>
        /// Gets the list of optional TLS protocols that the given enum defines.
        /// </summary>
        private List<TEnum> GetAllowedProtocols<TEnum>()
        {
            // Names are matched case-insensitively against the enum's names, and undefined ones
            // are skipped, e.g. "tls12" parses to Tls12.
            string protocolNames = "tls12,tls13";

            var enumValues = new HashSet<string>(Enum.GetNames(typeof(TEnum)).Select(p => p.ToLowerInvariant()));

            var protocols = (from p in (protocolNames ?? "").Split( [','], StringSplitOptions.RemoveEmptyEntries)
                            from s in enumValues
                            where p.ToLowerInvariant() == s
                            select(TEnum) Enum.Parse(typeof(TEnum), p, true)).ToList();

            var availableProtocols = (from s in protocols
                                        where s != null
                                        select s.ToString()).ToArray();

            _logger.LogInfo($"Available TLS protocols: {string.Join(", ", availableProtocols)}");

            return protocols;
        }

        #endregion

        #region Connection Management

        /// <summary>
        /// Initializes the SOCKS proxy connection for the next request.
        /// </summary>
        private void InitializeConnection()
        {
            ObjectDisposedException.ThrowIf(_disposed, this);

            if (_requestUri == null)
            {
                throw new InvalidOperationException("Request URL must be set before initializing connection");
            }

            // The proxy is looked up for the SOCKS server's URL, since both the TCP connection and
            // the outer TLS go to that server.
            Uri? proxyUrl = HttpClientHelper.GetProxyUrl(_socksServerUrl!);

            // Establish connection to the web proxy
            _networkStream = SetupStreamWithProxy(_socksServerUrl!, proxyUrl);

            // Create an SSL stream over the network stream
            _sslStream = new SslStream(_networkStream, false);

            // The outer TLS is authenticated against the SOCKS server's host name.
            AuthenticateSslStream(_sslStream, _socksServerUrl!.Host);

            _logger.LogInfo("Make SOCKS5 connection and present STA ticket to connect to Web Proxy server.");

            // Create a new SOCKS5 client and connect
            _socks5 = new Socks5(_sslStream, _logger);
            // The SOCKS5 exchange runs inside the outer TLS. The ticket is sent as the destination
            // name, with port 0.
            _socks5.Connect(_staTicket!, 0);
            // For https targets a second TLS session is layered on the tunnel and authenticated
            // against the request host. http targets travel inside the outer TLS only.
            if (_requestUri.Scheme.ToLowerInvariant() == "https")
            {
                _logger.LogInfo("Inner https handshake"); // TLS HANDSHAKE
                // Wraps the outer SslStream, and _sslStream now refers to the inner one. With
                // leaveInnerStreamOpen false, closing it also closes the outer one.
                _sslStream = new SslStream(_sslStream, false);
                AuthenticateSslStream(_sslStream, _requestUri.Host);
            }
        }

        /// <summary>
        /// Closes any existing streams and connections.
        /// </summary>
        private void CloseExistingConnections()
        {
            try
            {
                // The SslStream chain closes down to the network stream, which is then closed
                // again explicitly. Errors are logged, and the fields are cleared either way so
                // the next request reconnects.
                _sslStream?.Close();
                _sslStream?.Dispose();
                _networkStream?.Close();
                _networkStream?.Dispose();
            }
            catch (Exception ex)
            {
                _logger.LogWarning($"Error closing existing connections: {ex.Message}");
            }
            finally
            {
                _sslStream = null;
                _networkStream = null;
                _socks5 = null;
            }
        }

        /// <summary>
        /// Sets up a stream connection for a target URL.
        /// </summary>
        /// <param name="url">Target destination URL</param>
        /// <returns>Network stream for communication</returns>
        private NetworkStream SetupStreamWithNoProxy(Uri url)
        {
            _logger.LogInfo($"Contacting {url.Host}:{url.Port} (NO proxy)");

            // Connects synchronously. A failure throws SocketException to the caller.
            var tcpClient = new TcpClient(url.Host, url.Port);
            return tcpClient.GetStream();
        }

        /// <summary>
        /// Sets up a stream connection for a target URL through a proxy.
        /// </summary>
        /// <param name="url">Target destination URL</param>
        /// <param name="proxyUrl">Proxy URL (if any)</param>
        /// <returns>Network stream for communication</returns>
        private NetworkStream SetupStreamWithProxy(Uri url, Uri? proxyUrl)
        {
            if (proxyUrl == null)
            {
                return SetupStreamWithNoProxy(url);
            }

            TcpClient? proxyClient = null;
            try
            {
                _logger.LogInfo($"Contacting {url.Host}:{url.Port} (using proxy {proxyUrl.Host}:{proxyUrl.Port})");

                // Establish a TCP connection to the proxy server
                proxyClient = new TcpClient(proxyUrl.Host, proxyUrl.Port);
                var networkStream = proxyClient.GetStream();

                // Prepare and send the HTTP CONNECT request
                string connectRequest = $"CONNECT {url.Host}:{url.Port} HTTP/1.1\r\nHost: {url.Host}:{url.Port}\r\n\r\n";
                _logger.LogInfo("Sending HTTP CONNECT:\n" + connectRequest);

                byte[] connectBytes = System.Text.Encoding.UTF8.GetBytes(connectRequest);
                // The CONNECT target is the SOCKS server's host and port. Only a 200 reply counts
                // as an open tunnel.
                networkStream.Write(connectBytes, 0, connectBytes.Length);
                networkStream.Flush();

                // Wait for and process the proxy's response
                var proxyResponse = HttpClientHelper.ReadHttpResponse(networkStream, false);
                // ReadHttpResponse treats a 200 with no length, chunking or close header as having
                // no body, so no tunnelled bytes are consumed.
                _logger.LogInfo($"Proxy response:\n{proxyResponse}");

                // Check if the proxy accepted our CONNECT request
                if (proxyResponse.HttpStatusCode != System.Net.HttpStatusCode.OK)
                {
                    throw new Exception($"Could not establish SOCKS5 connection. HTTP status: {proxyResponse.HttpStatusCode}");
                }

                return networkStream;
            }
            catch (Exception ex)
            {
                _logger.LogError($"Failed to set up CONNECT proxy: {ex}");
                // Any failure here, including a non-200 reply, disposes the proxy socket before
                // the direct attempt. If the direct attempt also fails, its exception goes to the
                // caller.
                proxyClient?.Dispose();
                // Fall back to direct connection if HTTPS+proxy fails
                return SetupStreamWithNoProxy(url);
            }
        }

        #endregion

        #region IDisposable Implementation

        /// <summary>
        /// Disposes all resources used by the client.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the unmanaged resources and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">True if disposing managed resources, false if called from finalizer</param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeat calls do nothing. With disposing false, no connection is closed.
            if (!_disposed)
            {
                if (disposing)
                {
                    CloseExistingConnections();
                }

                _disposed = true;
            }
        }

        #endregion
    }
}
