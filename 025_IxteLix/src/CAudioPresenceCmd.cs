// Needed as IxteLix.CAudioPresenceCmd by 026 RoomRSmartQ, 004 CommMgr, 010 QuaneTia, 013, 015, 020, 014.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace IxteLix
{
    /// <summary>
    /// Audio-presence command: turns presence reporting on or off for a list of CAudioPresence
    /// objects, and carries their values back. Laid out as the meter command (CMeterCmd) with
    /// presence objects in place of meters, sent as a whole packet of type AUDIO_PRESENCE_CMD.
    /// </summary>
    public class CAudioPresenceCmd : INotifyPropertyChanged
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SAudioPresenceCmd
        {
            public bool SuccessStatus;
            public string Message;
            public byte Enable;
        }

        private SAudioPresenceCmd _AudioPresenceCmd = new SAudioPresenceCmd();
        private CAudioPresence[] _AudioPresence = new CAudioPresence[0];
        private bool _SendNotification = true;

        public CAudioPresenceCmd()
        {
            _AudioPresenceCmd.Message = String.Empty;
            SetDefaultValues();
        }

        public CAudioPresenceCmd(CAudioPresenceCmd audiopresencecmd) : this()
        {
            SetValues(audiopresencecmd);
        }

        public bool SuccessStatus
        {
            get { return _AudioPresenceCmd.SuccessStatus; }
            set { _AudioPresenceCmd.SuccessStatus = value; OnPropertyChanged("SuccessStatus"); }
        }

        /// <summary>
        /// Null and more than 256 characters are rejected, and the old message stays.
        /// </summary>
        public string Message
        {
            get { return _AudioPresenceCmd.Message; }
            set { if (value != null && value.Length <= 256) { _AudioPresenceCmd.Message = value; OnPropertyChanged("Message"); } }
        }

        /// <summary>
        /// 1 turns presence reporting on, 0 turns it off.
        /// </summary>
        public byte Enable
        {
            get { return _AudioPresenceCmd.Enable; }
            set { _AudioPresenceCmd.Enable = value; OnPropertyChanged("Enable"); }
        }

        /// <summary>
        /// Every element must be set before GetPacketData runs.
        /// </summary>
        public CAudioPresence[] AudioPresence
        {
            get { return _AudioPresence; }
            set { _AudioPresence = value; OnPropertyChanged("AudioPresence"); }
        }

        public virtual void SetDefaultValues()
        {
            SuccessStatus = false;
            Message = "";
            Enable = 0;
            AudioPresence = new CAudioPresence[0];
        }

        /// <summary>
        /// Each presence object is built from the source's instead of sharing instances.
        /// </summary>
        public void SetValues(CAudioPresenceCmd audiopresencecmd)
        {
            SuccessStatus = audiopresencecmd.SuccessStatus;
            Message = audiopresencecmd.Message;
            Enable = audiopresencecmd.Enable;
            AudioPresence = new CAudioPresence[audiopresencecmd.AudioPresence.Length];
            for (int i = 0; i < AudioPresence.Length; i++)
            {
                AudioPresence[i] = new CAudioPresence(audiopresencecmd.AudioPresence[i]);
            }
        }

        public override bool Equals(object other)
        {
            CAudioPresenceCmd cmd = other as CAudioPresenceCmd;
            bool same = cmd != null &&
                _AudioPresenceCmd.SuccessStatus == cmd._AudioPresenceCmd.SuccessStatus &&
                _AudioPresenceCmd.Message == cmd._AudioPresenceCmd.Message &&
                _AudioPresenceCmd.Enable == cmd._AudioPresenceCmd.Enable &&
                _AudioPresence.Length == cmd._AudioPresence.Length;
            for (int i = 0; same && i < _AudioPresence.Length; i++)
            {
                same = _AudioPresence[i].Equals(cmd._AudioPresence[i]);
            }
            return same;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Status (1), the message payload, enable (1), the number of presence objects (4) and
        /// their payloads. SetPacketData reads them in this order.
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.AudioPresenceCmd, 3);
            C1Packet.SPayload messagePayload = C1Packet.CreateStringPayload(_AudioPresenceCmd.Message, 0);
            C1Packet.SPayload[] presencePayload = new C1Packet.SPayload[_AudioPresence.Length];
            uint presenceSize = 0;
            for (int i = 0; i < _AudioPresence.Length; i++)
            {
                _AudioPresence[i].GetPayloadData(out presencePayload[i]);
                presenceSize += presencePayload[i].Header.PayloadLength;
            }
            uint offset = 0;
            packet.Payload.Payload = new byte[1 + messagePayload.Header.PayloadLength + 1 + 4 + presenceSize];
            BitConverter.GetBytes(_AudioPresenceCmd.SuccessStatus).CopyTo(packet.Payload.Payload, offset);
            offset += 1;
            C1Packet.PayloadToByteArray(messagePayload).CopyTo(packet.Payload.Payload, offset);
            offset += messagePayload.Header.PayloadLength;
            packet.Payload.Payload[offset++] = _AudioPresenceCmd.Enable;
            BitConverter.GetBytes((UInt32)_AudioPresence.Length).CopyTo(packet.Payload.Payload, offset);
            offset += 4;
            for (int i = 0; i < presencePayload.Length; i++)
            {
                C1Packet.PayloadToByteArray(presencePayload[i]).CopyTo(packet.Payload.Payload, offset);
                offset += presencePayload[i].Header.PayloadLength;
            }
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        /// <summary>
        /// A packet of another type returns false with no field changed. A count larger than the
        /// bytes left, a short buffer or a presence object that fails to decode returns false.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.AudioPresenceCmd)
            {
                try
                {
                    uint offset = 0;
                    SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)offset);
                    offset += 1;
                    Message = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref offset).Payload);
                    Enable = packet.Payload.Payload[offset++];
                    UInt32 count = BitConverter.ToUInt32(packet.Payload.Payload, (int)offset);
                    offset += 4;
                    if (count > packet.Payload.Payload.Length - offset)
                    {
                        success = false;
                    }
                    else
                    {
                        CAudioPresence[] presence = new CAudioPresence[count];
                        for (int i = 0; success && i < presence.Length; i++)
                        {
                            presence[i] = new CAudioPresence();
                            success = presence[i].SetPayloadData(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref offset), false, true);
                        }
                        AudioPresence = presence;
                    }
                }
                catch
                {
                    success = false;
                }
            }
            else
            {
                success = false;
            }
            return success;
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
