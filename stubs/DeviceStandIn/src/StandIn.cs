// Device stand-in for tests: a host on loopback that answers what the program sends to a device (UDP discovery probes, a TCP session with or without the text login); address, ports and answers come from StandInSettings.
using System;
using System.Collections.Concurrent;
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
        private TcpListener _listener;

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
            _listener?.Stop();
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

                Probes.Add((probe.RemoteEndPoint, probe.Buffer));
                if (_settings.DiscoveryReply != null)
                {
                    await _udp.SendAsync(_settings.DiscoveryReply, _settings.DiscoveryReply.Length, probe.RemoteEndPoint);
                }
            }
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
