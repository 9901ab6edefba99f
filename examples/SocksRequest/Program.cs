// Sends HTTP requests through the SOCKS gateway with one SocksHttpClient, which keeps its connection between them,
// and prints each response's status, headers and body (the client's log goes to stderr):
//   socks-request GATEWAY_URL TICKET [-X METHOD] [-H "Name: value"]... [-d BODY] URL [URL...]
using libquavelioWinDotNet;
using QuaveLio.CLI;
using SolneNor.CLI;

string method = "GET", body = "";
var headers = new Dictionary<string, string>();
var urls = new List<string>();
// args[0] is the gateway URL and args[1] the ticket, so options start at index 2. Each option
// consumes the argument after it.
for (int i = 2; i < args.Length; i++)
{
    switch (args[i])
    {
        case "-X": method = args[++i]; break;
        // Only the first colon splits, so "X-Ref: a:b" keeps "a:b" as the value. A repeated header
        // name replaces the earlier value.
        case "-H": string[] header = args[++i].Split(':', 2); headers[header[0].Trim()] = header[1].Trim(); break;
        case "-d": body = args[++i]; break;
        // All arguments are parsed before any request is sent, so the method, headers and body
        // apply to every URL wherever they appear.
        default: urls.Add(args[i]); break;
    }
}
if (urls.Count == 0)
{
    Console.Error.WriteLine("usage: socks-request GATEWAY_URL TICKET [-X METHOD] [-H \"Name: value\"]... [-d BODY] URL [URL...]");
    return 2;
}

// The constructor takes the ticket before the gateway URL, which is the reverse of their order on
// the command line.
using var client = new SocksHttpClient(new ConsoleLogger(), args[1], args[0]);
try
{
    // The first SOCKS or TLS failure ends the run with exit code 1, and the remaining URLs are not
    // sent.
    foreach (string url in urls)
    {
        HttpResponseCLI response = client.SendAndGetResponse(method, url, headers, body);
        Console.WriteLine($"{(int)response.HttpCode} {response.HttpCode}");
        response.Headers.ForEach(Console.WriteLine);
        Console.WriteLine();
        Console.WriteLine(response.Body);
    }
}
catch (Socks5Exception e)
{
    Console.WriteLine($"SOCKS error: {e.Error}");
    return 1;
}
catch (System.Security.Authentication.AuthenticationException e)
{
    Console.WriteLine($"TLS error: {e.Message}");
    return 1;
}
return 0;

internal class ConsoleLogger : IQuaveLioLoggerDelegateCLI
{
    public void LogFatal(string fileName, string functionName, string message, uint lineNumber) => Write("fatal", functionName, message);
    public void LogError(string fileName, string functionName, string message, uint lineNumber) => Write("error", functionName, message);
    public void LogWarning(string fileName, string functionName, string message, uint lineNumber) => Write("warning", functionName, message);
    public void LogInfo(string fileName, string functionName, string message, uint lineNumber) => Write("info", functionName, message);
    public void LogVerbose(string fileName, string functionName, string message, uint lineNumber) => Write("verbose", functionName, message);
    public void LogAOL(string fileName, string functionName, string message, uint lineNumber) => Write("aol", functionName, message);

    /// <summary>
    /// The log goes to stderr so stdout holds only the responses. File names and line numbers are
    /// dropped.
    /// </summary>
    private static void Write(string level, string functionName, string message) => Console.Error.WriteLine($"[{level}] {functionName}: {message}");
}
