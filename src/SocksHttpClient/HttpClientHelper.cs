using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;

namespace libquavelioWinDotNet
{
    /// <summary>
    /// An HTTP response read from a stream.
    /// </summary>
    public class HttpResponse
    {
        public HttpStatusCode HttpStatusCode { get; set; }

        public List<string> Headers { get; } = new List<string>();

        public string Body { get; set; } = "";

        /// <summary>
        /// Status line and headers only. The body is left out.
        /// </summary>
        public override string ToString() => $"{(int)HttpStatusCode} {HttpStatusCode}\n{string.Join("\n", Headers)}";
    }

    /// <summary>
    /// HTTP/1.1 over a raw stream: writing a request, reading a response, and the web proxy to use.
    /// </summary>
    public static class HttpClientHelper
    {
        /// <summary>
        /// Builds the request text: request line, Host, the given headers, Content-Length and the body.
        /// </summary>
        public static string BuildRequest(string method, Uri uri, Dictionary<string, string> headers, string postData)
        {
            postData ??= "";
            // The request line carries only path and query. The authority goes in Host.
            var request = new StringBuilder($"{method} {uri.PathAndQuery} HTTP/1.1\r\n");
            // A caller-supplied Host header, in any letter case, replaces the generated one.
            if (!headers.Keys.Any(k => k.Equals("Host", StringComparison.OrdinalIgnoreCase)))
            {
                request.Append($"Host: {uri.Authority}\r\n");
            }
            foreach (var header in headers)
            {
                request.Append($"{header.Key}: {header.Value}\r\n");
            }
            // GET and HEAD send Content-Length only when they carry data. Other methods always
            // send it, so an empty POST sends "Content-Length: 0". The count is in UTF-8 bytes,
            // e.g. "é" counts 2.
            bool hasBody = postData.Length > 0 || !(method.Equals("GET", StringComparison.OrdinalIgnoreCase) || method.Equals("HEAD", StringComparison.OrdinalIgnoreCase));
            if (hasBody && !headers.Keys.Any(k => k.Equals("Content-Length", StringComparison.OrdinalIgnoreCase)))
            {
                request.Append($"Content-Length: {Encoding.UTF8.GetByteCount(postData)}\r\n");
            }
            return request.Append("\r\n").Append(postData).ToString();
        }

        /// <summary>
        /// Reads one response: status line, headers, and the body by Content-Length, chunks, or up to the end of a
        /// "Connection: close" stream. Nothing more is read, so that the connection can carry the next request.
        /// </summary>
        public static HttpResponse ReadHttpResponse(Stream stream, bool isHeadRequest)
        {
            string statusLine = ReadLine(stream) ?? throw new IOException("Connection closed before the response");
            string[] status = statusLine.Split(' ', 3);
            // Splitting into at most 3 parts keeps a reason phrase with spaces in status[2]. A
            // missing or non-numeric code throws.
            var response = new HttpResponse { HttpStatusCode = (HttpStatusCode)int.Parse(status[1]) };
            for (string? line = ReadLine(stream); !string.IsNullOrEmpty(line); line = ReadLine(stream))
            {
                response.Headers.Add(line);
            }

            int code = (int)response.HttpStatusCode;
            // HEAD, 1xx, 204 and 304 responses have no body. Reading one would block or consume
            // the next response.
            if (isHeadRequest || code < 200 || code == 204 || code == 304)
            {
                return response;
            }
            var body = new MemoryStream();
            // Chunked is checked before Content-Length, so it wins when both are present.
            if (HeaderValue(response, "Transfer-Encoding")?.Contains("chunked", StringComparison.OrdinalIgnoreCase) == true)
            {
                // The size line is hex with optional ";extensions", e.g. "1a;x=y" is 26 bytes. The
                // ReadLine in the loop step consumes the CRLF after each chunk. Size 0 ends the
                // loop.
                for (int size; (size = Convert.ToInt32(ReadLine(stream)!.Split(';')[0].Trim(), 16)) > 0; ReadLine(stream))
                {
                    CopyExactly(stream, body, size);
                }
                // Trailer lines after the last chunk are read and dropped, up to the blank line.
                while (!string.IsNullOrEmpty(ReadLine(stream)))
                {
                    // trailer
                }
            }
            else if (HeaderValue(response, "Content-Length") is string length)
            {
                CopyExactly(stream, body, int.Parse(length));
            }
            else if (HeaderValue(response, "Connection")?.Equals("close", StringComparison.OrdinalIgnoreCase) == true)
            {
                // Only this branch reads to the end of the stream. With none of the three
                // framings, the body stays empty.
                stream.CopyTo(body);
            }
            response.Body = Encoding.UTF8.GetString(body.ToArray());
            return response;
        }

        /// <summary>
        /// The web proxy that the system settings (the environment's https_proxy, http_proxy, no_proxy) give for a URL,
        /// or null for a direct connection.
        /// </summary>
        public static Uri? GetProxyUrl(Uri url)
        {
            IWebProxy proxy = HttpClient.DefaultProxy;
            Uri? proxyUrl = proxy.IsBypassed(url) ? null : proxy.GetProxy(url);
            // GetProxy returns the URL itself when no proxy applies, so that result also means a
            // direct connection.
            return proxyUrl == url ? null : proxyUrl;
        }

        /// <summary>
        /// The last matching header wins. The name matches case-insensitively and must be followed
        /// directly by a colon.
        /// </summary>
        private static string? HeaderValue(HttpResponse response, string name) =>
            response.Headers.Where(h => h.StartsWith(name + ":", StringComparison.OrdinalIgnoreCase))
                .Select(h => h.Substring(name.Length + 1).Trim()).LastOrDefault();

        private static string? ReadLine(Stream stream)
        {
            var line = new List<byte>();
            // Reads one byte at a time so nothing past the line is taken from the stream. Latin-1
            // maps each byte to one char.
            for (int b = stream.ReadByte(); b != '\n'; b = stream.ReadByte())
            {
                if (b < 0)
                {
                    // EOF before any byte means no more lines and returns null. EOF in the middle
                    // of a line throws.
                    return line.Count == 0 ? null : throw new EndOfStreamException();
                }
                line.Add((byte)b);
            }
            return Encoding.Latin1.GetString(line.ToArray()).TrimEnd('\r');
        }

        private static void CopyExactly(Stream from, Stream to, int count)
        {
            byte[] buffer = new byte[count];
            from.ReadExactly(buffer);
            to.Write(buffer, 0, count);
        }
    }
}
