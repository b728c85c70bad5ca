/*
 * Holds one meter command: a success flag, a count, a text message and an array of CMeter entries,
 * and converts it to and from a C1Packet of the Meter payload type. GetPacketData writes the
 * fields in a fixed order: flag, count, message sub-payload, a 32-bit meter count, then one
 * sub-payload per meter. SetPacketData reads them back in the same order. The scalar properties
 * pass through the IsValid* checks and raise PropertyChanged. The meter array and _MeterCount are
 * kept in step by the Meter setter and by a successful SetPacketData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace RmrProtocol
{
    public class CMeterCmd : IMeterCmd, INotifyPropertyChanged
    {
        /// <summary>
        /// Sequential layout with Pack=1 keeps the fields unpadded, and Message is an inline string
        /// of MAX_MESSAGE_LENGTH + 1 characters, one more than the longest message IsValidMessage
        /// lets through.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
        private struct SMeterCmd
        {
            public bool SuccessStatus;
            public byte Count;
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = (int)Constants.EValueRanges.MAX_MESSAGE_LENGTH + 1)]
            public string Message;
        }
        /// <summary>
        /// _MeterCount is the value written as the meter count in GetPacketData, so it must match
        /// _Meter.Length; both the Meter setter and SetPacketData assign them together.
        /// </summary>
        private CMeter[] _Meter;
        private UInt32 _MeterCount;
        private SMeterCmd _MeterCmd = new SMeterCmd();

        //--------------------------
        // Constructor 
        //--------------------------
        public CMeterCmd()
        {
            // Starts Message as empty rather than null before the defaults are applied through the
            // property setters.
            _MeterCmd.Message = String.Empty;
            _MeterCount = 0;
            _Meter = new CMeter[_MeterCount];
            SetDefaultValues();
        }
        /// <summary>
        /// Runs the default constructor first and then copies through the validating setters, so
        /// the new object shares the source's CMeter array rather than holding its own copy.
        /// </summary>
        public CMeterCmd(CMeterCmd metercmd)
            :
            this()
        {
            SetValues(metercmd);
        }
        ~CMeterCmd()
        {

        }

        //--------------------------
        // Properities
        //--------------------------
        public bool SuccessStatus
        {
            get { return _MeterCmd.SuccessStatus; }
            set { if (IsValidSuccessStatus(value)) { _MeterCmd.SuccessStatus = value; OnPropertyChanged("SuccessStatus"); } }
        }
        public byte Count
        {
            get { return _MeterCmd.Count; }
            // A value that IsValidCount rejects, which is zero, is dropped without error and the
            // previous count stays.
            set { if (IsValidCount(value)) { _MeterCmd.Count = value; OnPropertyChanged("Count"); } }
        }
        public string Message
        {
            get { return _MeterCmd.Message; }
            set { if (IsValidMessage(value)) { _MeterCmd.Message = value; OnPropertyChanged("Message"); } }
        }
        public CMeter[]  Meter
        {
            get {return _Meter;}
            // Assigning the array also updates _MeterCount from its length, so a packet built
            // later reports the right number of meters.
            set
            {   _Meter = value;
                _MeterCount = (UInt32)value.Length;
            }

        }

        // Interface Implementation
        public virtual void SetDefaultValues()
        {
            // Goes through the setters, so each default raises PropertyChanged. With a zero-length
            // meter array, the loop below creates no meters.
            SuccessStatus = false;
            Count = 1;
            Message = "";
            _MeterCount =0;
            Meter = new CMeter[_MeterCount];

            for (int i = 0; i < _Meter.Length; i++)
            {
                Meter[i] = new CMeter();
            }
        }
        public void SetValues(CMeterCmd metercmd)
        {
            SuccessStatus = metercmd.SuccessStatus;
            Count = metercmd.Count;
            Message = metercmd.Message;
            // Copies the array reference, not the meters themselves.
            Meter = metercmd.Meter;
        }
        public override bool Equals(object other)
        {
            // Two commands are equal when the flag, count, message and every meter match in order;
            // MeterEquals compares the arrays element by element.
            return other is CMeterCmd &&
                this._MeterCmd.SuccessStatus == ((CMeterCmd)other)._MeterCmd.SuccessStatus &&
                this._MeterCmd.Count == ((CMeterCmd)other)._MeterCmd.Count &&
                this._MeterCmd.Message == ((CMeterCmd)other)._MeterCmd.Message &&
                MeterEquals(((CMeterCmd)other)._Meter);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public virtual bool IsValid()
        {
            return IsValidSuccessStatus(_MeterCmd.SuccessStatus) ||
                   IsValidCount(_MeterCmd.Count) ||
                   IsValidMessage(_MeterCmd.Message);
        }
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            // Builds the header for the Meter payload type, then fills the payload bytes in the
            // same order that SetPacketData reads them.
            C1Packet.InitPacket(out packet, (int)Constants.EPayloadType.Meter, C1Packet.PacketVersion);
            // Message
            C1Packet.SPayload MessagePayload = C1Packet.CreateStringPayload(_MeterCmd.Message, 0);
            // Meter
            UInt32 meterpayloadlength = 0;
            C1Packet.SPayload[] meterpayload = new C1Packet.SPayload[_Meter.Length];
            for (int i = 0; i < _Meter.Length; i++)
            {
                // Every meter payload is built first so that its length can be summed before the
                // buffer is allocated.
                _Meter[i].GetPayloadData(out meterpayload[i]);

                meterpayloadlength += meterpayload[i].Header.PayloadLength;
            }

            // Data
            UInt32 offset = 0;
            // Example: a message sub-payload of 10 bytes and two meters of 20 bytes each give 1 +
            // 1 + 10 + 4 + 40 = 56 bytes.
            UInt32 dataLength = (sizeof(bool) + sizeof(byte) + MessagePayload.Header.PayloadLength + sizeof(UInt32) + meterpayloadlength);
            packet.Payload.Payload = new byte[dataLength];
            BitConverter.GetBytes(_MeterCmd.SuccessStatus).CopyTo(packet.Payload.Payload, offset);
            offset += sizeof(bool);
            packet.Payload.Payload[offset++] = _MeterCmd.Count;

            C1Packet.PayloadToByteArray(MessagePayload).CopyTo(packet.Payload.Payload, offset);
            offset += MessagePayload.Header.PayloadLength;
            
            // The 32-bit count tells the reader how many meter sub-payloads follow.
            BitConverter.GetBytes(_MeterCount).CopyTo(packet.Payload.Payload, offset);
            offset += sizeof(UInt32);

            for (int i = 0; i < meterpayload.Length; i++)
            {
                C1Packet.PayloadToByteArray(meterpayload[i]).CopyTo(packet.Payload.Payload, offset);
                offset+= meterpayload[i].Header.PayloadLength;
            }
            // The packet length is worked out only after the payload buffer is complete.
            C1Packet.CalculatePacketLength(ref packet);

            return packet;
        }
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool ret = true;

            // Packets of any other payload type are refused and leave every field unchanged.
            if (packet.Payload.Header.PayloadType == (UInt16)Constants.EPayloadType.Meter)
            {
                try
                {
                    UInt32 offset = 0;
                    // The flag, count and message go through their setters, so values that fail
                    // validation are dropped while parsing continues.
                    SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)offset);
                    offset += sizeof(bool);
                    Count = packet.Payload.Payload[offset++];
                    // ByteArrayToPayload advances offset past the message sub-payload, placing it
                    // on the meter count.
                    C1Packet.SPayload MessagePayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref offset);
                    Message = System.Text.Encoding.UTF8.GetString(MessagePayload.Payload);

                    // Example: a 30-byte payload with offset 26 after this read leaves 4 bytes, so
                    // a count of 5 is refused before any array is allocated.
                    UInt32 metercount = BitConverter.ToUInt32(packet.Payload.Payload, (int)offset);
                    offset += sizeof(UInt32); 
                    
                    // every meter entry occupies at least one byte of the remaining payload
                    if (metercount > packet.Payload.Payload.Length - offset)
                    {
                        ret = false;
                    }
                    else
                    {
                        // The count and array are replaced only after every meter entry parses.
                        CMeter[] meters = new CMeter[metercount];
                        for (int i = 0; i < metercount; i++)
                        {
                            C1Packet.SPayload meterpayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref offset);
                            meters[i] = new CMeter();
                            // Parsing stops at the first meter that fails. The flag, count and
                            // message read earlier stay applied, but the old meter array is kept.
                            if (!meters[i].SetPayloadData(meterpayload, false))
                            {
                                ret = false;
                                break;
                            }
                        }
                        if (ret)
                        {
                            _MeterCount = metercount;
                            _Meter = meters;
                        }
                    }
                }
                catch
                {
                    // An exception such as a read past the end of the buffer is reported as false.
                    // Fields that were already assigned keep their new values.
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        protected bool IsValidSuccessStatus(bool successstatus)
        {
            bool ret = true;

            return ret;
        }

        protected bool IsValidCount(byte count)
        {
            bool ret = true;
            // For a byte this accepts 1 through 255, so only zero is rejected.
            if(count < 1 || count > 255)
            {
                ret = false;
            }
            else if( ((count-1) % 1) != 0 && count != 255)
            {
                ret = false;
            }
            return ret;
        }
        protected bool IsValidMessage(string message)
        {
            bool ret = true;

            // Rejects null and any message longer than MAX_MESSAGE_LENGTH characters; the empty
            // string passes.
            if (!(message != null && message.Length >= 0) || message.Length > (int)Constants.EValueRanges.MAX_MESSAGE_LENGTH)
            {
                ret = false;
            }
            return ret;
        }

        private void SetMeterArray()
        {
            _Meter = new CMeter[_MeterCount];
            for (int i=0; i < _MeterCount; i++)
            { 
                _Meter[i] = new CMeter(); 
            }
        }

        public bool MeterEquals(CMeter[] other)
        {
            bool isequals = true;

            // A null array or a different length is unequal; two empty arrays are equal.
            if (other == null || other.Length != _Meter.Length)
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++)
            {
                isequals = _Meter[i].Equals(other[i]);
                if (!isequals)
                    break;
            }

            return isequals;
        }

        //--------------------------
        // Event
        //--------------------------
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // Copying the handler to a local means a subscriber that is removed after the null
            // check cannot cause a null call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
