// Device stand-in for tests: a host on loopback that answers what the program sends to a device (UDP discovery probes, a TCP session with or without the text login, TFTP file transfers); address, ports and answers come from StandInSettings.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace DeviceStandIn
{
    /// <summary>
    /// What the stand-in listens on and how it answers. A port of 0 leaves that side closed.
    /// </summary>
    public class StandInSettings
    {
        /// <summary>Address both sides bind to; 0.0.0.0 also hears broadcasts.</summary>
        public string Address { get; set; } = "127.0.0.1";

        /// <summary>UDP port on which discovery probes are answered with DiscoveryReply.</summary>
        public int DiscoveryPort { get; set; }
        public byte[] DiscoveryReply { get; set; }

        /// <summary>TCP port on which sessions are accepted.</summary>
        public int SessionPort { get; set; }

        /// <summary>
        /// When set, a session starts with the text login (user:, pass:, Level: Administrator,
        /// then BinaryMode is answered with Binary Mode Engaged) before binary data.
        /// </summary>
        public bool Login { get; set; }
        public string UserName { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;

        /// <summary>
        /// Answer to each chunk of binary session data; null or empty sends nothing. When not set,
        /// the chunk is echoed.
        /// </summary>
        public Func<byte[], byte[]> Answer { get; set; }

        /// <summary>
        /// UDP port on which TFTP read and write requests are served (RFC 1350, octet mode).
        /// </summary>
        public int TftpPort { get; set; }

        /// <summary>
        /// Folder the TFTP side keeps the files it receives in and serves read requests from.
        /// </summary>
        public string TftpFolder { get; set; }
    }

    /// <summary>
    /// Answers on the settings' address until disposed. Everything it receives is kept in
    /// Probes and SessionData for the caller to look at.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        private readonly StandInSettings _settings;
        private readonly CancellationTokenSource _stop = new CancellationTokenSource();
        private UdpClient _udp;
        private UdpClient _tftp;
        private TcpListener _listener;
        private IPEndPoint _lastProber;

        public StandIn(StandInSettings settings)
        {
            _settings = settings;
            IPAddress address = IPAddress.Parse(settings.Address);

            if (settings.DiscoveryPort != 0)
            {
                _udp = new UdpClient(new IPEndPoint(address, settings.DiscoveryPort));
                Task.Run(DiscoveryLoop);
            }
            if (settings.SessionPort != 0)
            {
                _listener = new TcpListener(address, settings.SessionPort);
                _listener.Start();
                Task.Run(AcceptLoop);
            }
            if (settings.TftpPort != 0)
            {
                _tftp = new UdpClient(new IPEndPoint(address, settings.TftpPort));
                Task.Run(TftpLoop);
            }
        }

        /// <summary>Discovery probes received, with the address each came from.</summary>
        public BlockingCollection<(IPEndPoint From, byte[] Data)> Probes { get; } = new BlockingCollection<(IPEndPoint, byte[])>();

        /// <summary>Binary session data received, one item per read.</summary>
        public BlockingCollection<byte[]> SessionData { get; } = new BlockingCollection<byte[]>();

        /// <summary>Text lines the client sent during the login.</summary>
        public BlockingCollection<string> LoginLines { get; } = new BlockingCollection<string>();

        public void Dispose()
        {
            _stop.Cancel();
            _udp?.Dispose();
            _tftp?.Dispose();
            _listener?.Stop();
        }

        /// <summary>
        /// Sends a datagram of the device's own (a heartbeat, say) from the discovery port to the
        /// host whose probe came last.
        /// </summary>
        public void SendToProber(byte[] data)
        {
            _udp.Send(data, data.Length, _lastProber);
        }

        private async Task DiscoveryLoop()
        {
            while (!_stop.IsCancellationRequested)
            {
                UdpReceiveResult probe;
                try
                {
                    probe = await _udp.ReceiveAsync(_stop.Token);
                }
                catch (Exception)
                {
                    return;
                }

                _lastProber = probe.RemoteEndPoint;
                Probes.Add((probe.RemoteEndPoint, probe.Buffer));
                if (_settings.DiscoveryReply != null)
                {
                    await _udp.SendAsync(_settings.DiscoveryReply, _settings.DiscoveryReply.Length, probe.RemoteEndPoint);
                }
            }
        }

        private async Task TftpLoop()
        {
            while (!_stop.IsCancellationRequested)
            {
                UdpReceiveResult request;
                try
                {
                    request = await _tftp.ReceiveAsync(_stop.Token);
                }
                catch (Exception)
                {
                    return;
                }

                _ = Task.Run(() => TftpTransfer(request.Buffer, request.RemoteEndPoint));
            }
        }

        private const ushort RRQ = 1, WRQ = 2, DATA = 3, ACK = 4, ERROR = 5;
        private const int BlockSize = 512;

        /// <summary>
        /// Serves one read or write request from a port of its own, as RFC 1350 has it. A file
        /// that can't be read or written is answered with an error packet.
        /// </summary>
        private void TftpTransfer(byte[] request, IPEndPoint client)
        {
            using (UdpClient socket = new UdpClient(new IPEndPoint(IPAddress.Parse(_settings.Address), 0)))
            {
                socket.Client.ReceiveTimeout = 1000;
                try
                {
                    string name = Encoding.ASCII.GetString(request, 2, request.Length - 2).Split('\0')[0];
                    string path = Path.Combine(_settings.TftpFolder, Path.GetFileName(name));
                    if (Get(request, 0) == WRQ)
                    {
                        FileStream file = File.Create(path);
                        ushort block = 0;
                        int length;
                        using (file)
                        {
                            do
                            {
                                byte[] data = Exchange(socket, client, Packet(ACK, block, 0), DATA, ++block);
                                length = data.Length - 4;
                                file.Write(data, 4, length);
                            }
                            while (length == BlockSize);
                        }
                        byte[] last = Packet(ACK, block, 0);
                        socket.Send(last, last.Length, client);
                    }
                    else if (Get(request, 0) == RRQ)
                    {
                        byte[] content = File.ReadAllBytes(path);
                        int offset = 0, length;
                        for (ushort block = 1; ; block++)
                        {
                            length = Math.Min(BlockSize, content.Length - offset);
                            byte[] data = Packet(DATA, block, length);
                            Array.Copy(content, offset, data, 4, length);
                            Exchange(socket, client, data, ACK, block);
                            offset += length;
                            if (length < BlockSize) break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    byte[] message = Encoding.ASCII.GetBytes(ex.Message);
                    byte[] error = Packet(ERROR, ex is FileNotFoundException ? (ushort)1 : (ushort)0, message.Length + 1);
                    Array.Copy(message, 0, error, 4, message.Length);
                    socket.Send(error, error.Length, client);
                }
            }
        }

        /// <summary>
        /// Sends the packet and waits for the client's packet of the given kind and block,
        /// sending again on each timeout, five times at most.
        /// </summary>
        private static byte[] Exchange(UdpClient socket, IPEndPoint client, byte[] packet, ushort opcode, ushort block)
        {
            for (int attempt = 0; ; attempt++)
            {
                socket.Send(packet, packet.Length, client);
                try
                {
                    while (true)
                    {
                        IPEndPoint from = null;
                        byte[] reply = socket.Receive(ref from);
                        if (from.Equals(client) && reply.Length >= 4 && Get(reply, 0) == opcode && Get(reply, 2) == block)
                        {
                            return reply;
                        }
                    }
                }
                catch (SocketException) when (attempt < 5)
                {
                }
            }
        }

        private static byte[] Packet(ushort opcode, ushort number, int length)
        {
            byte[] packet = new byte[4 + length];
            packet[0] = (byte)(opcode >> 8);
            packet[1] = (byte)opcode;
            packet[2] = (byte)(number >> 8);
            packet[3] = (byte)number;
            return packet;
        }

        private static ushort Get(byte[] packet, int at)
        {
            return (ushort)((packet[at] << 8) | packet[at + 1]);
        }

        private async Task AcceptLoop()
        {
            while (!_stop.IsCancellationRequested)
            {
                TcpClient client;
                try
                {
                    client = await _listener.AcceptTcpClientAsync(_stop.Token);
                }
                catch (Exception)
                {
                    return;
                }

                _ = Task.Run(() => Session(client));
            }
        }

        private async Task Session(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    if (_settings.Login && !await LoginAsync(stream))
                    {
                        return;
                    }

                    byte[] buffer = new byte[8192];
                    while (!_stop.IsCancellationRequested)
                    {
                        int read = await stream.ReadAsync(buffer, 0, buffer.Length, _stop.Token);
                        if (read == 0)
                        {
                            return;
                        }

                        byte[] chunk = new byte[read];
                        Array.Copy(buffer, chunk, read);
                        SessionData.Add(chunk);

                        byte[] answer = _settings.Answer == null ? chunk : _settings.Answer(chunk);
                        if (answer != null && answer.Length > 0)
                        {
                            await stream.WriteAsync(answer, 0, answer.Length, _stop.Token);
                        }
                    }
                }
                catch (Exception)
                {
                    // the client went away or the stand-in stopped
                }
            }
        }

        private async Task<bool> LoginAsync(NetworkStream stream)
        {
            StringBuilder pending = new StringBuilder();

            await SendTextAsync(stream, "user:");
            string user = await ReadLineAsync(stream, pending);
            await SendTextAsync(stream, "pass:");
            string password = await ReadLineAsync(stream, pending);

            if (user != _settings.UserName || password != _settings.Password)
            {
                await SendTextAsync(stream, "Invalid user or password\r\n");
                return false;
            }

            await SendTextAsync(stream, "Level: Administrator\r\n");
            while (await ReadLineAsync(stream, pending) != "BinaryMode")
            {
            }
            await SendTextAsync(stream, "Binary Mode Engaged\r\n");
            return true;
        }

        private Task SendTextAsync(NetworkStream stream, string text)
        {
            byte[] data = Encoding.ASCII.GetBytes(text);
            return stream.WriteAsync(data, 0, data.Length, _stop.Token);
        }

        /// <summary>
        /// Returns the next non-empty line; bytes past it stay in pending for the next call.
        /// </summary>
        private async Task<string> ReadLineAsync(NetworkStream stream, StringBuilder pending)
        {
            byte[] buffer = new byte[256];
            while (true)
            {
                string text = pending.ToString();
                int end = text.IndexOf('\n');
                if (end >= 0)
                {
                    pending.Remove(0, end + 1);
                    string line = text.Substring(0, end).Trim('\r', '\n');
                    if (line.Length > 0)
                    {
                        LoginLines.Add(line);
                        return line;
                    }
                    continue;
                }

                int read = await stream.ReadAsync(buffer, 0, buffer.Length, _stop.Token);
                if (read == 0)
                {
                    throw new SocketException((int)SocketError.ConnectionReset);
                }
                pending.Append(Encoding.ASCII.GetString(buffer, 0, read));
            }
        }
    }
}
