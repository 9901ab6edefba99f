// Stand-in for the log server that the AOT listener service sends its records to: an HTTP endpoint on 127.0.0.1
// that answers every request with 200 and stores it (method, path, body) as one JSON line in a file.
// Usage: LogServer PORT FILE
using System.Net;
using Newtonsoft.Json;

if (args.Length != 2 || !int.TryParse(args[0], out int port))
{
    Console.Error.WriteLine("Usage: LogServer PORT FILE");
    return 2;
}

string store = Path.GetFullPath(args[1]);
Directory.CreateDirectory(Path.GetDirectoryName(store)!);
using var listener = new HttpListener();
listener.Prefixes.Add($"http://127.0.0.1:{port}/");
listener.Start();
Console.WriteLine($"Listening on http://127.0.0.1:{port}/, storing to {store}");

while (true)
{
    HttpListenerContext context = listener.GetContext();
    string body;
    using (var reader = new StreamReader(context.Request.InputStream, context.Request.ContentEncoding))
        body = reader.ReadToEnd();
    string line = JsonConvert.SerializeObject(new { Method = context.Request.HttpMethod, Path = context.Request.Url?.AbsolutePath, Body = body });
    File.AppendAllText(store, line + "\n");
    Console.WriteLine($"{context.Request.HttpMethod} {context.Request.Url?.AbsolutePath} ({body.Length} bytes)");
    context.Response.StatusCode = 200;
    context.Response.Close();
}
