// Stand-in for the gateway that SocksHttpClient reaches: on 127.0.0.1 it terminates TLS with a self-signed certificate,
// made at start and written as PEM to a file that clients are told to trust (SSL_CERT_FILE), speaks SOCKS5 (RFC 1928:
// no authentication, CONNECT to a domain name), takes the domain name as the STA ticket, resolves it to HOST:PORT from
// the tickets file ("TICKET HOST:PORT" a line, read at each request) and relays the connection there.
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace SocksGateway;

public sealed class Gateway : IDisposable
{
    private const byte Succeeded = 0, NotAllowed = 2, HostUnreachable = 4, Refused = 5, BadCommand = 7, BadAddressType = 8;

    private readonly TcpListener _listener;
    private readonly X509Certificate2 _certificate = CreateCertificate();
    private readonly string _ticketsFile;

    /// <summary>Starts listening on 127.0.0.1:<paramref name="port"/> (0: any free port) and writes the certificate.</summary>
    public Gateway(string ticketsFile, string certificateFile, int port = 0)
    {
        _ticketsFile = ticketsFile;
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(certificateFile))!);
        File.WriteAllText(certificateFile, _certificate.ExportCertificatePem());
        _listener = new TcpListener(IPAddress.Loopback, port);
        _listener.Start();
        Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
        _ = AcceptAsync();
    }

    public int Port { get; }

    public string Url => $"https://127.0.0.1:{Port}";

    public void Dispose() => _listener.Stop();

    private static X509Certificate2 CreateCertificate()
    {
        using RSA key = RSA.Create(2048);
        var request = new CertificateRequest("CN=127.0.0.1", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        var names = new SubjectAlternativeNameBuilder();
        names.AddIpAddress(IPAddress.Loopback);
        names.AddDnsName("localhost");
        request.CertificateExtensions.Add(names.Build());
        return request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1));
    }

    private async Task AcceptAsync()
    {
        while (true)
        {
            TcpClient client;
            try
            {
                client = await _listener.AcceptTcpClientAsync();
            }
            catch (Exception e) when (e is SocketException or ObjectDisposedException)
            {
                return; // stopped
            }
            _ = ServeAsync(client);
        }
    }

    private async Task ServeAsync(TcpClient client)
    {
        using (client)
        using (var tls = new SslStream(client.GetStream()))
        {
            try
            {
                await tls.AuthenticateAsServerAsync(_certificate);

                // greeting: VER NMETHODS METHODS; only "no authentication" (0) is offered back
                byte[] greeting = await ReadAsync(tls, 2);
                byte[] methods = await ReadAsync(tls, greeting[1]);
                bool noAuthentication = greeting[0] == 5 && methods.Contains((byte)0);
                await tls.WriteAsync(new byte[] { 5, noAuthentication ? (byte)0 : (byte)0xFF });
                if (!noAuthentication)
                    return;

                // request: VER CMD RSV ATYP DST.ADDR DST.PORT
                byte[] request = await ReadAsync(tls, 4);
                if (request[1] != 1)
                {
                    await ReplyAsync(tls, BadCommand);
                    return;
                }
                if (request[3] != 3)
                {
                    await ReplyAsync(tls, BadAddressType);
                    return;
                }
                string ticket = Encoding.ASCII.GetString(await ReadAsync(tls, (await ReadAsync(tls, 1))[0]));
                await ReadAsync(tls, 2); // the port: the ticket names the whole destination

                string? destination = FindDestination(ticket);
                if (destination == null)
                {
                    await ReplyAsync(tls, NotAllowed);
                    return;
                }
                int colon = destination.LastIndexOf(':');
                using var target = new TcpClient();
                try
                {
                    await target.ConnectAsync(destination[..colon], int.Parse(destination[(colon + 1)..]));
                }
                catch (SocketException e)
                {
                    await ReplyAsync(tls, e.SocketErrorCode == SocketError.ConnectionRefused ? Refused : HostUnreachable);
                    return;
                }
                await ReplyAsync(tls, Succeeded);

                NetworkStream relay = target.GetStream();
                await Task.WhenAny(tls.CopyToAsync(relay), relay.CopyToAsync(tls));
            }
            catch (Exception e) when (e is IOException or SocketException or System.Security.Authentication.AuthenticationException)
            {
                // the client went away
            }
        }
    }

    private string? FindDestination(string ticket) =>
        !File.Exists(_ticketsFile) ? null : File.ReadLines(_ticketsFile)
            .Select(line => line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            .FirstOrDefault(words => words.Length == 2 && words[0] == ticket)?[1];

    // VER REP RSV ATYP(IPv4) BND.ADDR BND.PORT
    private static async Task ReplyAsync(Stream stream, byte reply) =>
        await stream.WriteAsync(new byte[] { 5, reply, 0, 1, 0, 0, 0, 0, 0, 0 });

    private static async Task<byte[]> ReadAsync(Stream stream, int count)
    {
        byte[] buffer = new byte[count];
        await stream.ReadExactlyAsync(buffer);
        return buffer;
    }
}
