// Needed as IxteLix.CRunCommand by 026 RoomRSmartQ, 004 CommMgr, 006 ControlViewModel, 007 AppFramework, 010 QuaneTia, 013, 015, 018, 027, 014 (upgrade).
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace IxteLix
{
    /// <summary>
    /// Version-3 run-command request or reply (run a macro, preset, ...), sent as a whole packet of
    /// type RUN_COMMAND (20), laid out as version 1's.
    /// </summary>
    public class CRunCommand : INotifyPropertyChanged
    {
        /// <summary>
        /// What CommandName names; the numbers are those of Common's RunCmdType.
        /// </summary>
        public enum COMMAND_TYPE : byte
        {
            MACRO = 0,
            PRESET = 1,
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SRunCommand
        {
            public bool SuccessStatus;
            public uint ID;
            public byte CommandType;
            public string CommandName;
            public string Message;
        }

        private SRunCommand _RunCommand = new SRunCommand();
        private bool _SendNotification = true;

        public CRunCommand()
        {
            _RunCommand.CommandName = String.Empty;
            _RunCommand.Message = String.Empty;
            SetDefaultValues();
        }

        public CRunCommand(CRunCommand runcommand) : this()
        {
            SetValues(runcommand);
        }

        /// <summary>
        /// Upgrades a version-1 command (014 FileUpConvert); the values go through this version's
        /// setters.
        /// </summary>
        public CRunCommand(RmrProtocol.CRunCommand obj) : this()
        {
            SuccessStatus = obj.SuccessStatus;
            ID = obj.ID;
            CommandType = obj.CommandType;
            CommandName = obj.CommandName;
            Message = obj.Message;
        }

        /// <summary>
        /// Upgrades a version-2 command (014 FileUpConvert).
        /// </summary>
        public CRunCommand(RmrProtocol_V2.CRunCommand obj) : this()
        {
            SuccessStatus = obj.SuccessStatus;
            ID = obj.ID;
            CommandType = obj.CommandType;
            CommandName = obj.CommandName;
            Message = obj.Message;
        }

        public bool SuccessStatus
        {
            get { return _RunCommand.SuccessStatus; }
            set { _RunCommand.SuccessStatus = value; OnPropertyChanged("SuccessStatus"); }
        }

        /// <summary>
        /// Values above 4294967040 are ignored.
        /// </summary>
        public uint ID
        {
            get { return _RunCommand.ID; }
            set { if (value <= 4294967040) { _RunCommand.ID = value; OnPropertyChanged("ID"); } }
        }

        public byte CommandType
        {
            get { return _RunCommand.CommandType; }
            set { _RunCommand.CommandType = value; OnPropertyChanged("CommandType"); }
        }

        public string CommandName
        {
            get { return _RunCommand.CommandName; }
            set { if (IsValidString(value)) { _RunCommand.CommandName = value; OnPropertyChanged("CommandName"); } }
        }

        public string Message
        {
            get { return _RunCommand.Message; }
            set { if (IsValidString(value)) { _RunCommand.Message = value; OnPropertyChanged("Message"); } }
        }

        public virtual void SetDefaultValues()
        {
            SuccessStatus = false;
            ID = 0;
            CommandType = 0;
            CommandName = "";
            Message = "";
        }

        public void SetValues(CRunCommand runcommand)
        {
            SuccessStatus = runcommand.SuccessStatus;
            ID = runcommand.ID;
            CommandType = runcommand.CommandType;
            CommandName = runcommand.CommandName;
            Message = runcommand.Message;
        }

        public override bool Equals(object other)
        {
            return other is CRunCommand &&
                _RunCommand.SuccessStatus == ((CRunCommand)other)._RunCommand.SuccessStatus &&
                _RunCommand.ID == ((CRunCommand)other)._RunCommand.ID &&
                _RunCommand.CommandType == ((CRunCommand)other)._RunCommand.CommandType &&
                _RunCommand.CommandName == ((CRunCommand)other)._RunCommand.CommandName &&
                _RunCommand.Message == ((CRunCommand)other)._RunCommand.Message;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Status (1), ID (4) and command type (1), then the name and message string payloads.
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.RunCommand, 3);
            C1Packet.SPayload namePayload = C1Packet.CreateStringPayload(_RunCommand.CommandName, 0);
            C1Packet.SPayload messagePayload = C1Packet.CreateStringPayload(_RunCommand.Message, 0);
            uint offset = 0;
            packet.Payload.Payload = new byte[6 + namePayload.Header.PayloadLength + messagePayload.Header.PayloadLength];
            BitConverter.GetBytes(_RunCommand.SuccessStatus).CopyTo(packet.Payload.Payload, offset);
            offset += 1;
            BitConverter.GetBytes(_RunCommand.ID).CopyTo(packet.Payload.Payload, offset);
            offset += 4;
            packet.Payload.Payload[offset++] = _RunCommand.CommandType;
            C1Packet.PayloadToByteArray(namePayload).CopyTo(packet.Payload.Payload, offset);
            offset += namePayload.Header.PayloadLength;
            C1Packet.PayloadToByteArray(messagePayload).CopyTo(packet.Payload.Payload, offset);
            offset += messagePayload.Header.PayloadLength;
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        /// <summary>
        /// A packet of another type returns false with no field changed. A short buffer returns
        /// false; fields read before it keep their new values.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool retVal = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.RunCommand)
            {
                try
                {
                    uint offset = 0;
                    SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)offset);
                    offset += 1;
                    ID = BitConverter.ToUInt32(packet.Payload.Payload, (int)offset);
                    offset += 4;
                    CommandType = packet.Payload.Payload[offset++];
                    CommandName = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref offset).Payload);
                    Message = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref offset).Payload);
                }
                catch
                {
                    retVal = false;
                }
            }
            else
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Null and more than 256 characters are rejected, and the old value stays.
        /// </summary>
        protected bool IsValidString(string value)
        {
            return value != null && value.Length <= 256;
        }

        public virtual event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null && _SendNotification)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
