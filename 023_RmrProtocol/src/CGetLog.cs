/*
 * Holds a get-log reply (a name, a success flag, a log byte array with its stated length, and a
 * message) and converts it to and from a C1Packet. The values live in one private struct. Each
 * public setter runs the matching IsValid check and stores the value and raises PropertyChanged
 * only when the check passes, so a rejected value is dropped without an error. GetPacketData
 * writes the fields in a fixed order and SetPacketData reads them back in that same order, so the
 * two must change together. IsValidSystemLog compares the array against the stored
 * SystemLogLength, so the length has to be set before a longer log array.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RmrProtocol
{
    public class CGetLog : IGetLog, INotifyPropertyChanged
    {
        /// <summary>
        /// Field storage only; the packet bytes are built field by field in GetPacketData, not from
        /// this struct's memory layout.
        /// </summary>
        [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SGetLog
        {
            public string Name;
            public bool SuccessStatus;
            public byte[] SystemLog;
            public uint SystemLogLength;
            public string Message;
        };
        private SGetLog _GetLog = new SGetLog();

        public CGetLog()
        {
            // Fields are filled directly first so the validators called by SetDefaultValues see
            // non-null strings and a zero length; the defaults then pass through the setters.
            _GetLog.Name = string.Empty;
            _GetLog.SystemLogLength = 0;
            _GetLog.SystemLog = new byte[_GetLog.SystemLogLength];
            _GetLog.Message = string.Empty;
            SetDefaultValues();
        }

        /// <summary>
        /// Starts from the defaults, then copies every field of getlog; a null getlog throws
        /// NullReferenceException inside SetValues.
        /// </summary>
        public CGetLog(CGetLog getlog) : this()
        {
            SetValues(getlog);
        }

        ~CGetLog()
        {
        }

        public string Name
        {
            get
            {
                return _GetLog.Name;
            }
            set
            {
                // An invalid value is ignored: no exception, no event, and the old value stays.
                if (this.IsValidName(value))
                {
                    _GetLog.Name = value;
                    this.OnPropertyChanged("Name");
                }
            }
        }
        public bool SuccessStatus
        {
            get
            {
                return _GetLog.SuccessStatus;
            }
            set
            {
                if (this.IsValidSuccessStatus(value))
                {
                    _GetLog.SuccessStatus = value;
                    this.OnPropertyChanged("SuccessStatus");
                }
            }
        }
        public byte[] SystemLog
        {
            get
            {
                return _GetLog.SystemLog;
            }
            set
            {
                // Rejected when longer than the current SystemLogLength, so set the length first;
                // a null array throws inside IsValidSystemLog because it reads Length.
                if (this.IsValidSystemLog(value))
                {
                    _GetLog.SystemLog = value;
                    this.OnPropertyChanged("SystemLog");
                }
            }
        }
        public uint SystemLogLength
        {
            get
            {
                return _GetLog.SystemLogLength;
            }
            set
            {
                if (this.IsValidSystemLogLength(value))
                {
                    _GetLog.SystemLogLength = value;
                    this.OnPropertyChanged("SystemLogLength");
                }
            }
        }
        public string Message
        {
            get
            {
                return _GetLog.Message;
            }
            set
            {
                if (this.IsValidMessage(value))
                {
                    _GetLog.Message = value;
                    this.OnPropertyChanged("Message");
                }
            }
        }

        public virtual void SetDefaultValues()
        {
            this.Name = "";
            this.SuccessStatus = false;
            // An empty array passes the length check against any SystemLogLength, so it can be
            // assigned before the length is reset to 0.
            this.SystemLog = new byte[0];
            this.SystemLogLength = 0;
            this.Message = "";
        }

        public void SetValues(CGetLog getlog)
        {
            this.Name = getlog.Name;
            this.SuccessStatus = getlog.SuccessStatus;
            // Writes the field directly, skipping IsValidSystemLog, because the new array may be
            // longer than this object's SystemLogLength, which is only copied afterwards; CopyTo
            // then fills this object's own array.
            _GetLog.SystemLog = new byte[getlog.SystemLog.Length];
            getlog.SystemLog.CopyTo(SystemLog, 0);
            this.SystemLogLength = getlog.SystemLogLength;
            this.Message = getlog.Message;
        }

        /// <summary>
        /// Compares name, status, stored length and message; the log bytes themselves take no part.
        /// </summary>
        public override bool Equals(Object other)
        {
            return ((other != null) &&
                    (other is CGetLog) &&
                    (_GetLog.Name == ((CGetLog)other)._GetLog.Name) &&
                    (_GetLog.SuccessStatus == ((CGetLog)other)._GetLog.SuccessStatus) &&
                    (_GetLog.SystemLogLength == ((CGetLog)other)._GetLog.SystemLogLength) &&
                    (_GetLog.Message == ((CGetLog)other)._GetLog.Message));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Re-checks each stored field with the same rules the setters use; all five must pass.
        /// </summary>
        public virtual bool IsValid()
        {
            return (IsValidName(_GetLog.Name) && IsValidSuccessStatus(_GetLog.SuccessStatus) && IsValidSystemLog(_GetLog.SystemLog) && IsValidSystemLogLength(_GetLog.SystemLogLength) && IsValidMessage(_GetLog.Message));
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (byte)Constants.EPayloadType.GetLog, 0x01);

            C1Packet.SPayload stringpayload1 = C1Packet.CreateStringPayload(_GetLog.Name);
            C1Packet.SPayload bytepayload;
            C1Packet.InitPayload(out bytepayload, (byte)Constants.EPayloadType.VariableLengthByteArray, 0x01);
            bytepayload.Payload = _GetLog.SystemLog;
            C1Packet.CalculatePayloadLength(ref bytepayload);
            C1Packet.SPayload stringpayload2 = C1Packet.CreateStringPayload(_GetLog.Message);

            uint index = 0;
            // Body size: each of the three payloads counts by its Header.PayloadLength, plus 1
            // byte for the bool and 4 for the length. For example, payload lengths 10, 20 and 8
            // give 10 + 1 + 20 + 4 + 8 = 43 bytes.
            uint length = stringpayload1.Header.PayloadLength + 0x01 + bytepayload.Header.PayloadLength + 0x04 + stringpayload2.Header.PayloadLength;
            packet.Payload.Payload = new byte[length];

            // Layout is Name payload, one bool byte, log payload, 4-byte length, Message payload.
            // Each index step uses Header.PayloadLength, which has to equal the size
            // PayloadToByteArray emits, or the pieces overlap or overrun the array.
            C1Packet.PayloadToByteArray(stringpayload1).CopyTo(packet.Payload.Payload, index);
            index = index + stringpayload1.Header.PayloadLength;
            // BitConverter writes in the host's byte order; a bool takes exactly one byte.
            BitConverter.GetBytes(_GetLog.SuccessStatus).CopyTo(packet.Payload.Payload, index);
            index++;
            C1Packet.PayloadToByteArray(bytepayload).CopyTo(packet.Payload.Payload, index);
            index = index + bytepayload.Header.PayloadLength;
            BitConverter.GetBytes(_GetLog.SystemLogLength).CopyTo(packet.Payload.Payload, index);
            index = index + 0x04;
            C1Packet.PayloadToByteArray(stringpayload2).CopyTo(packet.Payload.Payload, index);
            index = index + stringpayload2.Header.PayloadLength;

            // Run after the body is filled so the computed length covers the finished body.
            C1Packet.CalculatePacketLength(ref packet);

            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            // Any other payload type returns false and leaves every field untouched.
            if (packet.Payload.Header.PayloadType == (byte)Constants.EPayloadType.GetLog)
            {
                try
                {
                    uint index = 0;
                    // ByteArrayToPayload reads a payload starting at index and advances index past
                    // it, so each read continues where the previous one ended.
                    C1Packet.SPayload stringpayload1 = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
                    this.Name = System.Text.Encoding.UTF8.GetString(stringpayload1.Payload);
                    this.SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)index);
                    index++;
                    C1Packet.SPayload bytepayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
                    // The length is first set to the received array's size so the SystemLog
                    // setter's check (array not longer than SystemLogLength) passes; the 4-byte
                    // length field on the wire then replaces it.
                    this.SystemLogLength = (uint)(bytepayload.Payload.Length);
                    this.SystemLog = bytepayload.Payload;
                    this.SystemLogLength = BitConverter.ToUInt32(packet.Payload.Payload, (int)index);
                    index = index + 0x04;
                    C1Packet.SPayload stringpayload2 = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
                    this.Message = System.Text.Encoding.UTF8.GetString(stringpayload2.Payload);
                }
                catch
                {
                    // Any exception, such as reading past the end of a short body, yields false;
                    // fields assigned before the failure keep their new values.
                    success = false;
                }
            }
            else
            {
                success = false;
            }
            return success;
        }

        protected bool IsValidName(string name)
        {
            bool valid = true;
            // Null fails; 0 to 256 characters pass and 257 fails. Length counts UTF-16 chars, not
            // encoded bytes.
            if ((name == null) || (name.Length < (0 + 0)) || (name.Length > ((0 + 256) / 1)))
            {
                valid = false;
            }
            return valid;
        }

        protected bool IsValidSuccessStatus(bool successstatus)
        {
            return true;
        }

        protected bool IsValidSystemLog(byte[] systemlog)
        {
            bool valid = true;
            // Example: with SystemLogLength 100, a 100-byte array passes and a 101-byte array
            // fails; more than 20971520 bytes always fails.
            if ((systemlog.Length > _GetLog.SystemLogLength) || (systemlog.Length > ((0 + 20971520) / 1)))
            {
                valid = false;
            }
            return valid;
        }

        protected bool IsValidSystemLogLength(uint systemloglength)
        {
            bool valid = true;
            // For this unsigned value only the upper bound can reject: 0 through 20971520 pass,
            // 20971521 fails.
            if ((systemloglength < (0 + 0)) || systemloglength > (0 + 20971520))
            {
                valid = false;
            }
            else if (((systemloglength - 0) % 1 != 0) && (systemloglength != (0 + 20971520) / 1))
            {
                valid = false;
            }
            return valid;
        }

        protected bool IsValidMessage(string message)
        {
            bool valid = true;
            if ((message == null) || (message.Length < (0 + 0)) || (message.Length > ((0 + 256) / 1)))
            {
                valid = false;
            }
            return valid;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // Raised only when at least one handler is attached.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
