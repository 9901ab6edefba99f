/*
 * Performs a SOCKS5 handshake over an already open stream: it offers only the no-authentication
 * method, then sends a CONNECT request that names the ticket as a domain-name destination, then
 * reads and discards the bound address in the reply. Every failure is logged and raised as a
 * Socks5Exception carrying a Socks5Error. Send flushes after each write, and Receive turns an
 * early end of stream into PREMATURE_EOF.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using QuaveLio.CLI;

namespace libquavelioWinDotNet
{
    /// <summary>
    /// Values 1 to 8 line up with the SOCKS5 reply codes, so Connect can cast the REP byte straight
    /// to this enum.
    /// </summary>
    public enum Socks5Error : byte
    {
        UNKNOWN_ERROR = 0,
        GENERAL_SERVER_FAILURE,
        RULESET_PROHIBITS,
        NETWORK_UNREACHABLE,
        HOST_UNREACHABLE,
        CONNECTION_REFUSED,
        TTL_EXPIRED,
        UNSUPPORTED_COMMAND,
        UNSUPPORTED_ADDRESS_TYPE,
        BAD_SOCKET_SUPPLIED,
        PROXY_UNABLE_TO_COMPLY,
        PREMATURE_EOF
    }

    /// <summary>
    /// Raised when a SOCKS5 connection fails; <see cref="Error"/> says why.
    /// </summary>
    public class Socks5Exception : Exception
    {
        public Socks5Exception(Socks5Error error) : base($"SOCKS5 connection failed: {error}")
        {
            Error = error;
        }

        public Socks5Error Error { get; }
    }

    /// <summary>
    /// SOCKS5 client (RFC 1928) over an established stream, presenting the STA ticket as the destination's domain name.
    /// </summary>
    public class Socks5
    {
        private readonly Stream _stream;
        private readonly IQuaveLioLoggerDelegateCLI _logger;

        public Socks5(Stream stream, IQuaveLioLoggerDelegateCLI logger)
        {
            _stream = stream;
            _logger = logger;
        }

        /// <summary>
        /// Greets the server (no authentication) and asks it to CONNECT to the ticket's destination.
        /// </summary>
        public void Connect(string ticket, int port)
        {
            // Greeting: version 5, one method offered, method 0 (no authentication); the server
            // must answer with version 5 and method 0.
            Send([5, 1, 0]);
            byte[] method = Receive(2);
            if (method[0] != 5 || method[1] != 0)
            {
                throw Fail(Socks5Error.PROXY_UNABLE_TO_COMPLY);
            }

            byte[] name = Encoding.ASCII.GetBytes(ticket);
            // Request header: VER 5, CMD 1 (CONNECT), RSV 0, ATYP 3 (domain name), then the name
            // length as a single byte.
            var request = new List<byte> { 5, 1, 0, 3, (byte)name.Length };
            request.AddRange(name);
            // Port is sent big-endian: 443 becomes the bytes 1 and 187.
            request.Add((byte)(port >> 8));
            request.Add((byte)port);
            Send(request.ToArray());

            // VER REP RSV ATYP BND.ADDR BND.PORT
            byte[] reply = Receive(4);
            if (reply[0] != 5)
            {
                throw Fail(Socks5Error.PROXY_UNABLE_TO_COMPLY);
            }
            if (reply[1] != 0)
            {
                // Reply codes 1 to 8 map onto the enum by value; any higher code becomes
                // UNKNOWN_ERROR.
                throw Fail(reply[1] <= (byte)Socks5Error.UNSUPPORTED_ADDRESS_TYPE ? (Socks5Error)reply[1] : Socks5Error.UNKNOWN_ERROR);
            }
            // BND.ADDR is 4 bytes for IPv4, 16 for IPv6, or a length byte then the name; the reads
            // leave the stream just past the reply.
            int addressLength = reply[3] switch
            {
                1 => 4,
                3 => Receive(1)[0],
                4 => 16,
                _ => throw Fail(Socks5Error.UNSUPPORTED_ADDRESS_TYPE)
            };
            Receive(addressLength + 2);
            _logger.LogInfo("SOCKS5 connection established");
        }

        private void Send(byte[] data)
        {
            _stream.Write(data, 0, data.Length);
            _stream.Flush();
        }

        private byte[] Receive(int count)
        {
            byte[] buffer = new byte[count];
            try
            {
                _stream.ReadExactly(buffer);
            }
            catch (EndOfStreamException)
            {
                throw Fail(Socks5Error.PREMATURE_EOF);
            }
            return buffer;
        }

        /// <summary>
        /// Returns rather than throws, so callers write throw Fail(...), which also works inside
        /// the switch expression.
        /// </summary>
        private Socks5Exception Fail(Socks5Error error)
        {
            _logger.LogError($"SOCKS5 connection failed: {error}");
            return new Socks5Exception(error);
        }
    }
}
