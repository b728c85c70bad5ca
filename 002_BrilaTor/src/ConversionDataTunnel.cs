/*
 * Wraps DataTunnel so callers work in C1Packet.SPacket packets instead of raw bytes. Outgoing
 * packets are encoded by device family. For Converge, Conversion and Interact the packet bytes are
 * sent as they are. For Timpanogos the encoding follows DeviceLanguage, and Epa adds a conversion
 * step chosen by CommandVersion. Incoming bytes that start with 0x01 are split into frames and
 * decoded from Epa, and other bytes are read as a single packet, then raised through
 * DataReceived_S. ConnectToDevice_S also starts a five-second heartbeat timer, which sends through
 * SendCommandToDevice_S until a disconnect or Dispose stops it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Timers;

namespace BrilaTor
{
    public class ConversionDataTunnel : BrilaTor.DataTunnel, IConversionDataTunnel
    {
        public event DataTunnelCommon.DataReceivedDelegate_S DataReceived_S;
        public event DataTunnelCommon.DisconnectedDelegate DeviceDisconnected_S;

        /// <summary>
        /// Set by ConnectToDevice_S. It decides how ConvertDataFromRoomR encodes outgoing packets,
        /// and holds the enum's default value before any connect.
        /// </summary>
        private CalsaFen.C1LocatorCommon.EDeviceType _DeviceFamily;
        /// <summary>
        /// Last connection string used by a connect or send. The heartbeat and the
        /// ConnectionFailure disconnect both target this single string.
        /// </summary>
        private string _ConnectionString = string.Empty;

        /// <summary>
        /// Performs the Epa version step in both directions: version 1 or 2 when sending, version 3
        /// when receiving.
        /// </summary>
        private FileUpConvert.FileConverter _FileConverter = new FileUpConvert.FileConverter();

        //Private implementation of the keepalive signals.
        private System.Timers.Timer _Timer;

        public ConversionDataTunnel()
        {
            // With version 3, the output of ConvertToEPA is sent without a further conversion
            // step.
            CommandVersion = 3;
        }

        ~ConversionDataTunnel()
        {
            // Stops the heartbeat and then disconnects every device held by the base.
            Dispose();
        }

        public override void Dispose()
        {
            // The timer is stopped first so no heartbeat is sent while the base closes the device
            // tunnels.
            KillTimer();
            base.Dispose();
        }

        public ushort CommandVersion
        {
            get;
            set;
        }

        public CalsaFen.ConversionLocator.EDeviceLanguage DeviceLanguage
        {
            get;
            set;
        }

        public uint DeviceID
        {
            get;
            set;
        }

        public ushort DeviceType
        {
            get;
            set;
        }

        public IxteLix.CKernel Kernel
        {
            get;
            set;
        }

        public Dictionary<string, IxteLix.Constants.EObjects> GroupTypes
        {
            get;
            set;
        }

        /// <summary>
        /// Starts the heartbeat and reads the device type and ID from the connect packet. It then
        /// encodes the packet for the family and passes the resulting bytes to the base as its
        /// connect data. When encoding fails the base is not called and ConnectionFailure is
        /// returned.
        /// </summary>
        public DataTunnelCommon.EStatusValue ConnectToDevice_S(CalsaFen.C1LocatorCommon.EDeviceType devType, string connectionString, C1Packet.SPacket data, string userName="", string password="")
        {
            DataTunnelCommon.EStatusValue status = DataTunnelCommon.EStatusValue.ConnectionFailure;
            bool bSuccess = false;
            byte[] bNewData = null;

            //start the keepalive timer.
            StartTimer();

            _DeviceFamily = devType;
            _ConnectionString = connectionString;
            //get the device id/type from the packet.
            GetInfoFromConnectPacket(data);
            ConvertDataFromRoomR(data, ref bSuccess, ref bNewData, true);

            if (bSuccess)
            {
                status = base.ConnectToDevice(devType, connectionString, bNewData, userName, password);
            }

            return status;
        }

        /// <summary>
        /// Returns DataSendFailed when encoding fails. Otherwise it returns the base status:
        /// DeviceNotFound for an unknown connection string, or the device tunnel's own status.
        /// </summary>
        public DataTunnelCommon.EStatusValue SendCommandToDevice_S(string connectionString, BrilaTor.DataTunnelCommon.EDataType dataType, C1Packet.SPacket data)
        {
            DataTunnelCommon.EStatusValue status = DataTunnelCommon.EStatusValue.DataSendFailed;
            bool bSuccess = false;
            byte[] bNewData = null;

            // Remembered for the heartbeat and for disconnecting on ConnectionFailure, as on connect.
            _ConnectionString = connectionString;

            ConvertDataFromRoomR(data, ref bSuccess, ref bNewData, true);

            if (bSuccess)
            {
                status = base.SendCommandToDevice(connectionString, dataType, bNewData);
            }

            return status;
        }

        /// <summary>
        /// Stops the heartbeat before the base removes the device, so no further heartbeats are
        /// attempted.
        /// </summary>
        public override DataTunnelCommon.EStatusValue DisconnectFromDevice(string connectionString)
        {
            KillTimer();

            return base.DisconnectFromDevice(connectionString);
        }

        #region Base Tunnel Events

        /// <summary>
        /// Replaces the base handler, so the base DataReceived event is not raised; data goes out
        /// through DataReceived_S instead. Each call raises at least one packet. A
        /// ConnectionFailure raises only the first packet and then drops the device. When decoding
        /// fails, the first decoded packet or an empty packet is raised.
        /// </summary>
        protected override void DeviceTunnel_DataReceived(string connectionString, CalsaFen.C1LocatorCommon.EDeviceType devType, DataTunnelCommon.EStatusValue status, BrilaTor.DataTunnelCommon.EDataType dataType, byte[] data)
        {
            List<C1Packet.SPacket> packets;

            if (ConvertDataToRoomR(data, out packets))
            {
                if (status == DataTunnelCommon.EStatusValue.ConnectionFailure)
                {
                    DeviceTunnel_DataReceived_S(connectionString, devType, status, dataType, packets[0]);
                }
                else
                {
                    foreach (C1Packet.SPacket packet in packets)
                    {
                        DeviceTunnel_DataReceived_S(connectionString, devType, status, dataType, packet);
                    }
                }
            }
            else if (packets.Count > 0)
            {
                DeviceTunnel_DataReceived_S(connectionString, devType, status, dataType, packets[0]);
            }
            else
            {
                DeviceTunnel_DataReceived_S(connectionString, devType, status, dataType, new C1Packet.SPacket());
            }

            // Runs after the packets are raised, so listeners see the failure before the device is
            // removed.
            if (status == DataTunnelCommon.EStatusValue.ConnectionFailure)
            {
                KillTimer();
                DisconnectFromDevice(_ConnectionString);
            }
        }

        /// <summary>
        /// Replaces the base handler, so only DeviceDisconnected_S carries the device's disconnect
        /// message.
        /// </summary>
        protected override void DeviceTunnel_DeviceDisconnected(string message)
        {
            DeviceTunnel_DeviceDisconnected_S(message);
        }

        #endregion

        /// <summary>
        /// As in the base handler, a DeviceDisconnected status removes the device before listeners
        /// hear about it.
        /// </summary>
        private void DeviceTunnel_DataReceived_S(string connectionString, CalsaFen.C1LocatorCommon.EDeviceType devType, DataTunnelCommon.EStatusValue status, DataTunnelCommon.EDataType dataType, C1Packet.SPacket data)
        {
            //if we received a DeviceDisconnected, then let's disconnect the device.
            if (status == DataTunnelCommon.EStatusValue.DeviceDisconnected)
            {
                DisconnectFromDevice(connectionString);
            }

            //Redirect Packet_S to whoever is listening.
            if (DataReceived_S != null)
            {
                DataReceived_S(connectionString, devType, status, dataType, data);
            }
        }

        private void DeviceTunnel_DeviceDisconnected_S(string message)
        {
            if (DeviceDisconnected_S != null)
            {
                DeviceDisconnected_S(message);
            }
        }

         /// <summary>
         /// Encodes one packet by DeviceLanguage. RoomR sends the packet bytes unchanged, and Epa
         /// runs the shared converter followed by the CommandVersion step. It throws when
         /// DeviceLanguage is None, and any other language leaves the result false.
         /// </summary>
         private bool ConvertDataFromRoomR(C1Packet.SPacket packet, out byte[] newData)
        {
            if (DeviceLanguage == CalsaFen.ConversionLocator.EDeviceLanguage.None)
            {
                throw new Exception(string.Format("ConversionDataTunnel: Device Language not defined."));
            }

            bool bSuccess = false;
            newData = null;

            switch (DeviceLanguage)
            {
                case CalsaFen.ConversionLocator.EDeviceLanguage.RoomR:
                    newData = C1Packet.PacketToByteArray(packet);
                    bSuccess = true;
                    break;
                case CalsaFen.ConversionLocator.EDeviceLanguage.Epa:
                    if (Kernel != null)
                    {
                        // Kernel and GroupTypes are set on QuaneTia.CommandConverter before
                        // converting. A null value leaves the converter's previous setting in
                        // place.
                        QuaneTia.CommandConverter.Kernel = Kernel;
                    }

                    if (GroupTypes != null)
                    {
                        QuaneTia.CommandConverter.GroupTypes = GroupTypes;
                    }

                    // Takes the first device's ID from Kernel, or 0 when there is no Kernel. The
                    // cast to byte keeps only the low eight bits.
                    byte devId = (Kernel == null) ? (byte)0 : (byte)Kernel.Devices[0].DeviceID;

                    bSuccess = QuaneTia.CommandConverter.ConvertToEPA(packet, out newData, devId);

                    // Version 3 keeps the ConvertToEPA output, and any version other than 1, 2 or
                    // 3 fails. For versions 1 and 2 the FileConverter result replaces
                    // ConvertToEPA's success flag.
                    switch (CommandVersion)
                    {
                        case 3:
                            //Nothing needs to be done here.
                            break;
                        case 1:
                        case 2:
                            object converted;
                            bSuccess = _FileConverter.ConvertEPACommand(newData, out converted, CommandVersion);

                            if(bSuccess)
                            {
                                newData = (byte[])converted;
                            }

                            break;
                        default:
                            bSuccess = false;
                            break;
                    }

                    break;
            }

            return bSuccess;
        }

        /// <summary>
        /// HomeAutomation and any family not listed leave success false, so callers send nothing.
        /// </summary>
        private void ConvertDataFromRoomR(C1Packet.SPacket data, ref bool success, ref byte[] newData, bool saveDeviceTypeId = false)
        {
            switch (_DeviceFamily)
            {
                case CalsaFen.C1LocatorCommon.EDeviceType.Converge:
                case CalsaFen.C1LocatorCommon.EDeviceType.Conversion:
                case CalsaFen.C1LocatorCommon.EDeviceType.Interact:
                    newData = C1Packet.PacketToByteArray(data);
                    success = true;
                    break;
                case CalsaFen.C1LocatorCommon.EDeviceType.HomeAutomation:
                    break;
                // Timpanogos is encoded by DeviceLanguage, and each successfully encoded packet is
                // printed.
                case CalsaFen.C1LocatorCommon.EDeviceType.Timpanogos:
                    success = ConvertDataFromRoomR(data, out newData);
                    if (success)
                    {
                        CalsaFen.C1LocatorCommon.PrintEpaPacket(false, newData);
                    }

                    break;
            }
        }

        /// <summary>
        /// Decodes received bytes into packets. A first byte of 0x01 marks Epa data: it is split
        /// into frames, and each frame goes through FileConverter version 3 and then QuaneTia using
        /// DeviceType and DeviceID. Otherwise the bytes are parsed as one RoomR packet if its
        /// header signature matches. The return value reflects only the last Epa frame, while
        /// newData holds every frame that decoded. Data that fits neither form returns false with
        /// an empty list.
        /// </summary>
        private bool ConvertDataToRoomR(byte[] data, out List<C1Packet.SPacket> newData)
        {
            bool bSuccess = false;
            C1Packet.SPacket packet = new C1Packet.SPacket();
            newData = new List<C1Packet.SPacket>();

            if (IsDataEPA(data))
            {
                List<byte[]> packets = BreakUpEpaPackets(data);

                foreach (byte[] p in packets)
                {
                    object converted;

                    bSuccess = _FileConverter.ConvertEPACommand(p, out converted, 3);

                    if (bSuccess)
                    {
                        CalsaFen.C1LocatorCommon.PrintEpaPacket(true, (byte[])converted);
                        bSuccess = QuaneTia.CommandConverter.ConvertFromEpa((byte)DeviceType, (byte)DeviceID, (byte[])converted, out packet);
                    }

                    if (bSuccess)
                    {
                        newData.Add(packet);
                    }

                    if (!bSuccess)
                    {
                        // Logs the whole received buffer in hex, not only the frame that failed.
                        Slf.LoggerService.GetLogger("network.translation.solrora").Warn(string.Format("Found an incoming packet that is malformed. Packet = {0}", ConvertPacketToString(data)));
                    }
                }
            }
            else if (IsDataRoomR(data))
            {
                uint len = 0;
                // Only one packet is read from the data, even if more bytes follow it.
                newData.Add(C1Packet.ByteArrayToPacket(data, ref len));
                bSuccess = true;
            }

            return bSuccess;
        }

        /// <summary>
        /// Splits data into frames that run from a 0x01 byte through the next 0x02 byte, inclusive.
        /// Example: 01 AA 02 01 BB 02 gives 01 AA 02 and 01 BB 02, and the loop stops once end
        /// reaches the last index. A missing start or end byte, including trailing bytes after the
        /// last frame that contain no 0x01, logs an error; the frames already found are still
        /// returned.
        /// </summary>
        private List<byte[]> BreakUpEpaPackets(byte[] data)
        {
            List<byte[]> packets = new List<byte[]>();

            int start = 0;
            int end = 0;

            while (end < (data.Length - 1))
            {
                start = Array.IndexOf(data, (byte)1, end);
                if (start != -1)
                {
                    // The end is searched from start, so a stray end byte before it is skipped.
                    end = Array.IndexOf(data, (byte)2, start);
                }

                if ((start != -1) && (end != -1))
                {
                    int len = end - start + 1;
                    byte[] newData = new byte[len];

                    Array.Copy(data, start, newData, 0, len);
                    packets.Add(newData);
                }
                else
                {
                    Slf.LoggerService.GetLogger("network.translation.solrora").Error(string.Format("Found an incoming packet that is malformed. Packet = {0}", ConvertPacketToString(data)));
                    //malformed packet, so get out of here
                    break;
                }
            }

            return packets;
        }

        /// <summary>
        /// Each byte becomes two uppercase hex digits and a space, so 01 AA 02 gives "01 AA 02 ".
        /// </summary>
        private string ConvertPacketToString(byte[] data)
        {
            string newData = string.Empty;

            for (int cnt = 0; cnt < data.Length; cnt++)
            {
                newData += string.Format("{0:X2} ", data[cnt]);
            }

            return newData;
        }

        /// <summary>
        /// DeviceType and DeviceID are filled only when the packet parses as a connect packet.
        /// </summary>
        private void GetInfoFromConnectPacket(C1Packet.SPacket data)
        {
            IxteLix.CConnect connectPacket = new IxteLix.CConnect();

            if (connectPacket.SetPacketData(data))
            {
                DeviceType = connectPacket.Connection.DeviceType;
                DeviceID = connectPacket.Connection.DeviceID;
            }
        }

        /// <summary>
        /// Only the first byte is checked, and an empty array throws IndexOutOfRangeException.
        /// </summary>
        private bool IsDataEPA(byte[] data)
        {
            bool bIsEPA = false;

            if (data[0] == 0x01)
            {
                bIsEPA = true;
            }

            return bIsEPA;
        }

        /// <summary>
        /// The bytes are parsed as a packet and only the header signature is compared.
        /// </summary>
        private bool IsDataRoomR(byte[] data)
        {
            bool bIsRoomR = false;
            uint uNewCounter = 0;

            C1Packet.SPacket data2 = C1Packet.ByteArrayToPacket(data, ref uNewCounter);
            if(data2.Header.PacketSignature == C1Packet.PacketSignature)
            {
                bIsRoomR = true;
            }

            return bIsRoomR;
        }


        /// <summary>
        /// Unhooks, disposes and clears the timer so StartTimer can create a fresh one on the next
        /// connect. A second call does nothing.
        /// </summary>
        private void KillTimer()
        {
            if (_Timer != null)
            {
                _Timer.Stop();
                _Timer.Enabled = false;
                _Timer.Elapsed -= new ElapsedEventHandler(Timer_Elapsed);
                _Timer.Dispose();
                _Timer = null;
            }
        }

        /// <summary>
        /// The timer is created only once, so a repeated ConnectToDevice_S keeps the running timer.
        /// Its interval is 5000 ms.
        /// </summary>
        private void StartTimer()
        {
            if (_Timer == null)
            {
                _Timer = new System.Timers.Timer(5000);
                _Timer.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
                _Timer.Enabled = true;
                _Timer.Start();
            }
        }

        /// <summary>
        /// The timer is stopped while the heartbeat is sent and restarted afterwards, so each next
        /// heartbeat is timed from the end of the previous send. Any exception is swallowed,
        /// including a null timer after KillTimer has run meanwhile. If the exception comes before
        /// Start, the timer stays stopped.
        /// </summary>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                _Timer.Stop();

                IxteLix.CHeartBeat data = new IxteLix.CHeartBeat();
                SendCommandToDevice_S(_ConnectionString, DataTunnelCommon.EDataType.Command, data.GetPacketData());

                _Timer.Start();
            }
            catch { }
        }
    }
}
