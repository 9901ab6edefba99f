using System.Diagnostics;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using libquavelioWinDotNet;
using SocksGateway;

namespace Program.Tests.SocksHttpClient;

public class SocksHttpClientTests : IDisposable
{
    /// <summary>
    /// Temporary folder for the tickets file and the gateway's PEM; Dispose deletes it with
    /// everything in it.
    /// </summary>
    private readonly string _dir = Directory.CreateTempSubdirectory("socks").FullName;
    /// <summary>
    /// Port 0 lets the OS pick a free port; Port() reads the chosen one after Start.
    /// </summary>
    private readonly TcpListener _http = new(IPAddress.Loopback, 0);
    private readonly TcpListener _https = new(IPAddress.Loopback, 0);
    private readonly Gateway _gateway;
    private readonly X509Certificate2 _echoCertificate = CreateCertificate();
    /// <summary>
    /// Connections accepted by either echo server, incremented from the accept loops on other
    /// threads.
    /// </summary>
    private int _connections;
    private string? _proxy;

    public SocksHttpClientTests()
    {
        _http.Start();
        _https.Start();
        _ = AcceptAsync(_http, null);
        _ = AcceptAsync(_https, _echoCertificate);
        string tickets = Path.Combine(_dir, "tickets.txt");
        // T1 leads to the plain HTTP echo server and T2 to the TLS one; any other ticket is
        // unknown to the gateway.
        File.WriteAllText(tickets, $"T1 127.0.0.1:{Port(_http)}\nT2 127.0.0.1:{Port(_https)}\n");
        _gateway = new Gateway(tickets, Path.Combine(_dir, "gateway.pem"));
    }

    public void Dispose()
    {
        _gateway.Dispose();
        _http.Stop();
        _https.Stop();
        Directory.Delete(_dir, true);
    }

    private static int Port(TcpListener listener) => ((IPEndPoint)listener.LocalEndpoint).Port;

    // The example program, with the gateway's certificate trusted through OpenSSL's SSL_CERT_FILE.
    private (int ExitCode, string Output) Run(string ticket, params string[] args)
    {
        var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "socks-request.dll"));
        start.ArgumentList.Add(_gateway.Url);
        start.ArgumentList.Add(ticket);
        foreach (string arg in args)
            start.ArgumentList.Add(arg);
        start.Environment["SSL_CERT_FILE"] = Path.Combine(_dir, "gateway.pem");
        // Proxy variables inherited from the test runner would route the program elsewhere; only
        // the one a test sets stays.
        foreach (string proxy in new[] { "https_proxy", "HTTPS_PROXY", "all_proxy", "ALL_PROXY" })
            start.Environment.Remove(proxy);
        if (_proxy != null)
            start.Environment["https_proxy"] = _proxy;
        using Process process = Process.Start(start)!;
        // Standard error is drained concurrently so neither pipe can fill and stall the child
        // while the other is read.
        Task<string> log = process.StandardError.ReadToEndAsync();
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return (process.ExitCode, output + log.Result);
    }

    [Fact]
    public void GetAndPost_ThroughTheGateway_SecondRequestOnTheSameConnection()
    {
        string url = $"http://127.0.0.1:{Port(_http)}";

        (int exitCode, string output) = Run("T1", "-H", "X-Trace: 7", url + "/a", url + "/b?x=1");
        Assert.Equal(0, exitCode);
        string echo = $"GET /a HTTP/1.1\r\nHost: 127.0.0.1:{Port(_http)}\r\nX-Trace: 7\r\n\r\n";
        Assert.Contains($"200 OK\nX-Echo: yes\nContent-Length: {echo.Length}\n\n{echo}", output);
        Assert.Contains("GET /b?x=1 HTTP/1.1\r\n", output);
        // One accepted connection for two URLs shows the second request reused the first
        // connection.
        Assert.Equal(1, _connections);

        (exitCode, output) = Run("T1", "-X", "POST", "-H", "Content-Type: application/json", "-d", "{\"a\":1}", url + "/logs");
        Assert.Equal(0, exitCode);
        Assert.Contains("POST /logs HTTP/1.1\r\n", output);
        // Content-Length 7 is the byte count of {"a":1}.
        Assert.Contains("Content-Type: application/json\r\nContent-Length: 7\r\n\r\n{\"a\":1}", output);
    }

    [Fact]
    public void HttpsUrl_TlsAgainInsideTheTunnel_WithTheServersCertificateChecked()
    {
        (int exitCode, string output) = Run("T2", $"https://127.0.0.1:{Port(_https)}/s");
        // The echo server's self-signed certificate is not yet in SSL_CERT_FILE, so the inner
        // handshake must fail.
        Assert.Equal(1, exitCode);
        Assert.Contains("TLS error: The remote certificate is invalid", output);

        // The newline keeps the appended PEM block off the last line already in the file; the next
        // run is a new process and reads the file afresh.
        File.AppendAllText(Path.Combine(_dir, "gateway.pem"), "\n" + _echoCertificate.ExportCertificatePem());
        (exitCode, output) = Run("T2", $"https://127.0.0.1:{Port(_https)}/s");
        Assert.Equal(0, exitCode);
        Assert.Contains("GET /s HTTP/1.1\r\n", output);
    }

    [Fact]
    public void UnknownTicket_GivesTheSocksError()
    {
        (int exitCode, string output) = Run("T9", $"http://127.0.0.1:{Port(_http)}/a");

        Assert.Equal(1, exitCode);
        Assert.Contains("SOCKS error: RULESET_PROHIBITS", output);
        // Zero connections means the refused ticket never reached the echo server.
        Assert.Equal(0, _connections);
    }

    [Fact]
    public void ProxyRefusesConnect_ItsConnectionClosedBeforeTheDirectOne()
    {
        var proxy = new TcpListener(IPAddress.Loopback, 0);
        proxy.Start();
        _proxy = $"http://127.0.0.1:{Port(proxy)}";
        // The fake proxy answers CONNECT with 403, reads until the program closes the connection,
        // and records how many echo connections existed at that moment.
        Task<int> connectionsWhenClosed = Task.Run(() =>
        {
            using TcpClient client = proxy.AcceptTcpClient();
            NetworkStream stream = client.GetStream();
            stream.Write("HTTP/1.1 403 Forbidden\r\nContent-Length: 0\r\n\r\n"u8);
            while (stream.Read(new byte[256]) > 0) { }
            return _connections;
        });

        (int exitCode, _) = Run("T1", $"http://127.0.0.1:{Port(_http)}/a");
        proxy.Stop();

        // Exit code 0 means the program went on directly; zero connections at close means the
        // proxy connection ended before the direct one reached the echo server.
        Assert.Equal((0, 0), (exitCode, connectionsWhenClosed.Result));
    }

    private static X509Certificate2 CreateCertificate()
    {
        using RSA key = RSA.Create(2048);
        var request = new CertificateRequest("CN=echo", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        var names = new SubjectAlternativeNameBuilder();
        // The program connects by IP, so hostname checking needs the loopback address among the
        // subject alternative names.
        names.AddIpAddress(IPAddress.Loopback);
        request.CertificateExtensions.Add(names.Build());
        // Valid from a day back to a day ahead, so it is valid whenever the tests run.
        return request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(1));
    }

    // An HTTP server that answers each request on a connection with the request itself.
    private async Task AcceptAsync(TcpListener listener, X509Certificate2? certificate)
    {
        while (true)
        {
            TcpClient client;
            try
            {
                // Stop() in Dispose makes this throw, which ends the loop.
                client = await listener.AcceptTcpClientAsync();
            }
            catch (Exception)
            {
                return;
            }
            Interlocked.Increment(ref _connections);
            // Each connection is served on its own task so the loop can accept the next one
            // meanwhile.
            _ = Task.Run(() => Echo(client, certificate));
        }
    }

    private static void Echo(TcpClient client, X509Certificate2? certificate)
    {
        using (client)
        {
            try
            {
                Stream stream = client.GetStream();
                if (certificate != null)
                {
                    var tls = new SslStream(stream);
                    tls.AuthenticateAsServer(certificate);
                    stream = tls;
                }
                // Latin-1 maps each byte to one char, so char counts here equal byte counts on the
                // wire.
                var reader = new StreamReader(stream, Encoding.Latin1);
                // One request per pass; an empty line, or null once the peer closes, ends the
                // connection.
                for (string? line = reader.ReadLine(); !string.IsNullOrEmpty(line); line = reader.ReadLine())
                {
                    var request = new StringBuilder(line + "\r\n");
                    int length = 0;
                    for (line = reader.ReadLine(); !string.IsNullOrEmpty(line); line = reader.ReadLine())
                    {
                        request.Append(line + "\r\n");
                        if (line.StartsWith("Content-Length:"))
                            length = int.Parse(line.Substring(15));
                    }
                    char[] body = new char[length];
                    reader.ReadBlock(body);
                    string echo = request.Append("\r\n").Append(body).ToString();
                    // Content-Length counts the chars of echo, which equal its bytes under
                    // Latin-1.
                    stream.Write(Encoding.Latin1.GetBytes($"HTTP/1.1 200 OK\r\nX-Echo: yes\r\nContent-Length: {echo.Length}\r\n\r\n{echo}"));
                }
            }
            catch (IOException)
            {
            }
        }
    }
}
