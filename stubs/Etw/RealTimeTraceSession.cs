// Stand-in for Event Tracing for Windows (ETW), which Linux doesn't have: a real-time trace session whose events are
// the lines appended to a file, $OBROTRO_ETW_DIR/<session>.events (default ~/.obrotro/etw), one JSON object a line.
namespace Etw;

/// <summary>
/// A real-time trace session: delivers the events written after it was opened, in order.
/// </summary>
public sealed class RealTimeTraceSession : IDisposable
{
    private static readonly TimeSpan PollInterval = TimeSpan.FromMilliseconds(200);
    private readonly FileStream _events;

    public RealTimeTraceSession(string sessionName)
    {
        string dir = Environment.GetEnvironmentVariable("OBROTRO_ETW_DIR") is { Length: > 0 } value
            ? value
            : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".obrotro", "etw");
        Directory.CreateDirectory(dir);
        EventsFile = Path.Combine(dir, sessionName + ".events");
        _events = new FileStream(EventsFile, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
        _events.Seek(0, SeekOrigin.End);
    }

    /// <summary>
    /// The file that the session's events are written to.
    /// </summary>
    public string EventsFile { get; }

    /// <summary>
    /// The events (JSON lines) as they arrive, until cancelled.
    /// </summary>
    public IEnumerable<string> ReadEvents(CancellationToken cancellationToken)
    {
        var buffer = new byte[4096];
        var pending = new List<byte>();
        while (!cancellationToken.IsCancellationRequested)
        {
            int read = _events.Read(buffer, 0, buffer.Length);
            if (read == 0)
            {
                cancellationToken.WaitHandle.WaitOne(PollInterval);
                continue;
            }
            for (int i = 0; i < read; i++)
            {
                // A line still being written waits in pending until its end arrives.
                if (buffer[i] != (byte)'\n')
                {
                    pending.Add(buffer[i]);
                    continue;
                }
                string line = System.Text.Encoding.UTF8.GetString(pending.ToArray()).Trim();
                pending.Clear();
                if (line.Length > 0)
                    yield return line;
            }
        }
    }

    public void Dispose() => _events.Dispose();
}
