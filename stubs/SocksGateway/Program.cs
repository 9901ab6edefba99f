// Runs the gateway stand-in (Gateway.cs) until it is stopped:
//   socks-gateway [--port N] [--tickets FILE] [--cert FILE]
// The tickets file and the certificate file default to ~/.obrotro/gateway/tickets.txt and gateway.pem.
using SocksGateway;

string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".obrotro", "gateway");
var options = new Dictionary<string, string>
{
    ["--port"] = "0", ["--tickets"] = Path.Combine(dir, "tickets.txt"), ["--cert"] = Path.Combine(dir, "gateway.pem"),
};
for (int i = 0; i + 1 < args.Length; i += 2)
    options[args[i]] = args[i + 1];

using var gateway = new Gateway(options["--tickets"], options["--cert"], int.Parse(options["--port"]));
Console.WriteLine($"gateway on {gateway.Url}, tickets {options["--tickets"]}, certificate {options["--cert"]}");
await Task.Delay(Timeout.Infinite);
