// Stand-in for the third-party Tftp.Net library: a TFTP client (RFC 1350, octet mode) with the
// members GRHandler's TFTPTransfer calls.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Tftp.Net
{
    public enum TftpTransferMode { netascii, octet, mail }

    public delegate void TftpEventHandler(ITftpTransfer transfer);
    public delegate void TftpErrorHandler(ITftpTransfer transfer, TftpTransferError error);

    /// <summary>
    /// Why a transfer failed.
    /// </summary>
    public abstract class TftpTransferError
    {
        public abstract override string ToString();
    }

    /// <summary>
    /// The transfer failed on the network (no answer, socket error).
    /// </summary>
    public class NetworkError : TftpTransferError
    {
        public Exception Exception { get; private set; }

        public NetworkError(Exception exception)
        {
            Exception = exception;
        }

        public override string ToString()
        {
            return Exception.ToString();
        }
    }

    /// <summary>
    /// The server answered with an error packet.
    /// </summary>
    public class TftpErrorPacket : TftpTransferError
    {
        public ushort ErrorCode { get; private set; }
        public string ErrorMessage { get; private set; }

        public TftpErrorPacket(ushort errorCode, string errorMessage)
        {
            ErrorCode = errorCode;
            ErrorMessage = errorMessage;
        }

        public override string ToString()
        {
            return ErrorCode + " - " + ErrorMessage;
        }
    }

    public interface ITftpTransfer : IDisposable
    {
        event TftpEventHandler OnFinished;
        event TftpErrorHandler OnError;
        TftpTransferMode TransferMode { get; set; }
        string Filename { get; }
        TimeSpan RetryTimeout { get; set; }
        int RetryCount { get; set; }
        /// <summary>
        /// Starts the transfer in the background: an upload reads the stream, a download writes it.
        /// </summary>
        void Start(Stream data);
    }

    public class TftpClient
    {
        private readonly IPEndPoint _server;

        public TftpClient(IPEndPoint server)
        {
            _server = server;
        }

        public TftpClient(IPAddress ip, int port) : this(new IPEndPoint(ip, port)) { }

        /// <summary>
        /// The port of the constructors that name none: the standard TFTP port 69 unless set, so
        /// that a run against a device stand-in needs no privileged port.
        /// </summary>
        public static int DefaultPort { get; set; } = 69;

        public TftpClient(IPAddress ip) : this(ip, DefaultPort) { }

        public TftpClient(string host, int port) : this(Dns.GetHostAddresses(host)[0], port) { }

        public TftpClient(string host) : this(host, DefaultPort) { }

        public ITftpTransfer Upload(string filename)
        {
            return new Transfer(_server, filename, true);
        }

        public ITftpTransfer Download(string filename)
        {
            return new Transfer(_server, filename, false);
        }

        private class Transfer : ITftpTransfer
        {
            private const ushort RRQ = 1, WRQ = 2, DATA = 3, ACK = 4, ERROR = 5;
            private const int BlockSize = 512;
            private readonly IPEndPoint _server;
            private readonly bool _upload;
            private UdpClient _socket;

            public Transfer(IPEndPoint server, string filename, bool upload)
            {
                _server = server;
                _upload = upload;
                Filename = filename;
                TransferMode = TftpTransferMode.octet;
                RetryTimeout = TimeSpan.FromSeconds(5);
                RetryCount = 5;
            }

            public event TftpEventHandler OnFinished;
            public event TftpErrorHandler OnError;
            public TftpTransferMode TransferMode { get; set; }
            public string Filename { get; private set; }
            public TimeSpan RetryTimeout { get; set; }
            public int RetryCount { get; set; }

            public void Start(Stream data)
            {
                _socket = new UdpClient(new IPEndPoint(_server.AddressFamily == AddressFamily.InterNetworkV6 ? IPAddress.IPv6Any : IPAddress.Any, 0));
                _socket.Client.ReceiveTimeout = (int)RetryTimeout.TotalMilliseconds;
                Task.Run(() => Run(data));
            }

            private void Run(Stream data)
            {
                TftpTransferError error = null;
                try
                {
                    error = _upload ? Upload(data) : Download(data);
                }
                catch (Exception ex)
                {
                    error = new NetworkError(ex);
                }
                if (error == null)
                {
                    OnFinished?.Invoke(this);
                }
                else
                {
                    OnError?.Invoke(this, error);
                }
            }

            private TftpTransferError Upload(Stream data)
            {
                IPEndPoint peer = _server;
                byte[] request = Request(WRQ);
                byte[] reply = Exchange(request, ref peer, 0, true);
                ushort block = 0;
                byte[] buffer = new byte[BlockSize];
                int read;
                do
                {
                    if (Opcode(reply) == ERROR) return Error(reply);
                    read = Fill(data, buffer);
                    block++;
                    byte[] packet = new byte[4 + read];
                    Put(packet, 0, DATA);
                    Put(packet, 2, block);
                    Array.Copy(buffer, 0, packet, 4, read);
                    reply = Exchange(packet, ref peer, block, true);
                }
                while (read == BlockSize);
                return Opcode(reply) == ERROR ? Error(reply) : null;
            }

            private TftpTransferError Download(Stream data)
            {
                IPEndPoint peer = _server;
                byte[] packet = Request(RRQ);
                ushort block = 1;
                while (true)
                {
                    byte[] reply = Exchange(packet, ref peer, block, false);
                    if (Opcode(reply) == ERROR) return Error(reply);
                    data.Write(reply, 4, reply.Length - 4);
                    packet = new byte[4];
                    Put(packet, 0, ACK);
                    Put(packet, 2, block);
                    if (reply.Length - 4 < BlockSize)
                    {
                        _socket.Send(packet, packet.Length, peer);
                        return null;
                    }
                    block++;
                }
            }

            /// <summary>
            /// Sends the packet and waits for the ACK (upload) or DATA (download) of the given block,
            /// or an error; resends on timeout. The first answer fixes the server's transfer port.
            /// </summary>
            private byte[] Exchange(byte[] packet, ref IPEndPoint peer, ushort block, bool wantAck)
            {
                for (int attempt = 0; ; attempt++)
                {
                    _socket.Send(packet, packet.Length, peer);
                    try
                    {
                        while (true)
                        {
                            IPEndPoint from = null;
                            byte[] reply = _socket.Receive(ref from);
                            if (reply.Length < 4 || !from.Address.Equals(peer.Address)) continue;
                            ushort op = Opcode(reply);
                            if (op == ERROR || (op == (wantAck ? ACK : DATA) && Get(reply, 2) == block))
                            {
                                peer = from;
                                return reply;
                            }
                        }
                    }
                    catch (SocketException) when (attempt < RetryCount)
                    {
                    }
                }
            }

            private byte[] Request(ushort opcode)
            {
                byte[] name = Encoding.ASCII.GetBytes(Filename);
                byte[] mode = Encoding.ASCII.GetBytes(TransferMode.ToString());
                byte[] packet = new byte[2 + name.Length + 1 + mode.Length + 1];
                Put(packet, 0, opcode);
                Array.Copy(name, 0, packet, 2, name.Length);
                Array.Copy(mode, 0, packet, 3 + name.Length, mode.Length);
                return packet;
            }

            private static TftpTransferError Error(byte[] reply)
            {
                return new TftpErrorPacket(Get(reply, 2), Encoding.ASCII.GetString(reply, 4, reply.Length - 4).TrimEnd('\0'));
            }

            private static int Fill(Stream data, byte[] buffer)
            {
                int total = 0, n;
                while (total < buffer.Length && (n = data.Read(buffer, total, buffer.Length - total)) > 0) total += n;
                return total;
            }

            private static ushort Opcode(byte[] packet) { return Get(packet, 0); }
            private static ushort Get(byte[] packet, int at) { return (ushort)((packet[at] << 8) | packet[at + 1]); }
            private static void Put(byte[] packet, int at, ushort value) { packet[at] = (byte)(value >> 8); packet[at + 1] = (byte)value; }

            public void Dispose()
            {
                if (_socket != null) _socket.Dispose();
                _socket = null;
            }
        }
    }
}
