using System.Collections.Generic;

namespace SolneNor.CLI
{
    /// <summary>
    /// Sends an HTTP request and returns its response.
    /// </summary>
    public interface IHttpClientCli
    {
        HttpResponseCLI SendAndGetResponse(string method, string requestUrl, Dictionary<string, string> headers, string postData);
    }

    /// <summary>
    /// An HTTP client that reaches its server through a SOCKS gateway with an STA ticket.
    /// </summary>
    public interface ISocksHttpClientCli
    {
        /// <summary>
        /// Takes the STA ticket first and the SOCKS server URL second, both as plain strings.
        /// </summary>
        void SetSocksParameters(string staTicket, string socksServerUrl);
    }
}
