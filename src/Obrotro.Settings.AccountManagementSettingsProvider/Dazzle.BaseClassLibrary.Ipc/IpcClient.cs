using System;
using System.IO;
using System.IO.Pipes;
using System.Text;

namespace Dazzle.BaseClassLibrary.Ipc
{
    /// <summary>
    /// Named-pipe client that sends one request message and reads its reply. A message is one line of UTF-8 text.
    /// </summary>
    public class IpcClient
    {
        private readonly string _pipeName;
        private readonly int _connectTimeoutMs;

        public IpcClient(string pipeName, int connectTimeoutMs)
        {
            _pipeName = pipeName;
            _connectTimeoutMs = connectTimeoutMs;
        }

        /// <summary>
        /// Sends <paramref name="request"/> and returns the server's reply (null when the server closed without one).
        /// Throws <see cref="TimeoutException"/> when the server's pipe can't be connected to in time.
        /// </summary>
        public string? SendRequest(string request)
        {
            using var pipe = new NamedPipeClientStream(".", _pipeName, PipeDirection.InOut);
            // This throws TimeoutException if no server instance accepts within the timeout. Each
            // request opens its own connection.
            pipe.Connect(_connectTimeoutMs);

            // Without a BOM, the server's first line does not start with a byte-order mark.
            var encoding = new UTF8Encoding(false);
            // AutoFlush sends the line before ReadLine blocks; otherwise both ends would wait. A
            // request containing a newline would arrive as two messages.
            using var writer = new StreamWriter(pipe, encoding, leaveOpen: true) { AutoFlush = true };
            using var reader = new StreamReader(pipe, encoding, false, leaveOpen: true);
            writer.WriteLine(request);
            // This read has no timeout and blocks until the server replies or closes.
            return reader.ReadLine();
        }
    }
}
