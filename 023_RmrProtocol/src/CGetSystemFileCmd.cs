/*
 * Holds a get-system-file command or reply (a success flag, a binary filename, a file length, the
 * file bytes and a message) and converts it to and from a C1Packet. The fields sit in one private
 * struct behind setters that validate, store and raise PropertyChanged, and that keep the old
 * value when validation fails. The wire order here puts the bool first, then the filename payload,
 * the 4-byte length, the file payload and the message payload. SystemFile is accepted only when
 * its size does not exceed the stored SystemFileLength, which fixes the order of assignments in
 * SetDefaultValues, SetValues and SetPacketData.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RmrProtocol
{
    public class CGetSystemFileCmd : IGetSystemFileCmd, INotifyPropertyChanged
    {
        /// <summary>
        /// Field storage only; GetPacketData serializes each field explicitly rather than from this
        /// layout.
        /// </summary>
        [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SGetSystemFileCmd
        {
            public bool SuccessStatus;
            public string BinaryFilename;
            public uint SystemFileLength;
            public byte[] SystemFile;
            public string Message;
        };
        private SGetSystemFileCmd _GetSystemFileCmd = new SGetSystemFileCmd();

        public CGetSystemFileCmd()
        {
            // Direct assignments give the validators non-null strings and a zero length before
            // SetDefaultValues routes the defaults through the setters.
            _GetSystemFileCmd.BinaryFilename = string.Empty;
            _GetSystemFileCmd.SystemFileLength = 0;
            _GetSystemFileCmd.SystemFile = new byte[_GetSystemFileCmd.SystemFileLength];
            _GetSystemFileCmd.Message = string.Empty;
            SetDefaultValues();
        }

        /// <summary>
        /// Starts from the defaults, then copies every field; a null argument throws
        /// NullReferenceException inside SetValues.
        /// </summary>
        public CGetSystemFileCmd(CGetSystemFileCmd getsystemfilecmd) : this()
        {
            SetValues(getsystemfilecmd);
        }

        ~CGetSystemFileCmd()
        {
        }

        public bool SuccessStatus
        {
            get
            {
                return _GetSystemFileCmd.SuccessStatus;
            }
            set
            {
                if (this.IsValidSuccessStatus(value))
                {
                    _GetSystemFileCmd.SuccessStatus = value;
                    this.OnPropertyChanged("SuccessStatus");
                }
            }
        }
        public string BinaryFilename
        {
            get
            {
                return _GetSystemFileCmd.BinaryFilename;
            }
            set
            {
                // A rejected value is ignored without an exception or event, and the previous
                // value stays.
                if (this.IsValidBinaryFilename(value))
                {
                    _GetSystemFileCmd.BinaryFilename = value;
                    this.OnPropertyChanged("BinaryFilename");
                }
            }
        }
        public uint SystemFileLength
        {
            get
            {
                return _GetSystemFileCmd.SystemFileLength;
            }
            set
            {
                if (this.IsValidSystemFileLength(value))
                {
                    _GetSystemFileCmd.SystemFileLength = value;
                    this.OnPropertyChanged("SystemFileLength");
                }
            }
        }
        public byte[] SystemFile
        {
            get
            {
                return _GetSystemFileCmd.SystemFile;
            }
            set
            {
                // Needs a SystemFileLength at least as large as the array, so assign the length
                // first; a null array throws in IsValidSystemFile when it reads Length.
                if (this.IsValidSystemFile(value))
                {
                    _GetSystemFileCmd.SystemFile = value;
                    this.OnPropertyChanged("SystemFile");
                }
            }
        }
        public string Message
        {
            get
            {
                return _GetSystemFileCmd.Message;
            }
            set
            {
                if (this.IsValidMessage(value))
                {
                    _GetSystemFileCmd.Message = value;
                    this.OnPropertyChanged("Message");
                }
            }
        }

        public virtual void SetDefaultValues()
        {
            this.SuccessStatus = false;
            this.BinaryFilename = "";
            // The length is reset to 0 before the empty array is assigned; an empty array passes
            // against any length.
            this.SystemFileLength = 0;
            this.SystemFile = new byte[0];
            this.Message = "";
        }

        public void SetValues(CGetSystemFileCmd getsystemfilecmd)
        {
            this.SuccessStatus = getsystemfilecmd.SuccessStatus;
            this.BinaryFilename = getsystemfilecmd.BinaryFilename;
            // Length is copied first, then the array field is written directly rather than through
            // the setter; CopyTo fills that fresh array so the two objects do not share bytes.
            this.SystemFileLength = getsystemfilecmd.SystemFileLength;
            _GetSystemFileCmd.SystemFile = new byte[getsystemfilecmd.SystemFile.Length];
            getsystemfilecmd.SystemFile.CopyTo(SystemFile, 0);
            this.Message = getsystemfilecmd.Message;
        }

        /// <summary>
        /// Compares status, filename, stored length and message; the file bytes take no part.
        /// </summary>
        public override bool Equals(Object other)
        {
            return ((other != null) &&
                    (other is CGetSystemFileCmd) &&
                    (_GetSystemFileCmd.SuccessStatus == ((CGetSystemFileCmd)other)._GetSystemFileCmd.SuccessStatus) &&
                    (_GetSystemFileCmd.BinaryFilename == ((CGetSystemFileCmd)other)._GetSystemFileCmd.BinaryFilename) &&
                    (_GetSystemFileCmd.SystemFileLength == ((CGetSystemFileCmd)other)._GetSystemFileCmd.SystemFileLength) &&
                    (_GetSystemFileCmd.Message == ((CGetSystemFileCmd)other)._GetSystemFileCmd.Message));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Re-applies every field's validator to the stored values; all must pass.
        /// </summary>
        public virtual bool IsValid()
        {
            return (IsValidSuccessStatus(_GetSystemFileCmd.SuccessStatus) && IsValidBinaryFilename(_GetSystemFileCmd.BinaryFilename) && IsValidSystemFileLength(_GetSystemFileCmd.SystemFileLength) && IsValidSystemFile(_GetSystemFileCmd.SystemFile) && IsValidMessage(_GetSystemFileCmd.Message));
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (byte)Constants.EPayloadType.GetSystemFileCmd, 0x01);

            C1Packet.SPayload stringpayload1 = C1Packet.CreateStringPayload(_GetSystemFileCmd.BinaryFilename);
            C1Packet.SPayload bytepayload;
            C1Packet.InitPayload(out bytepayload, (byte)Constants.EPayloadType.VariableLengthByteArray, 0x01);
            bytepayload.Payload = _GetSystemFileCmd.SystemFile;
            C1Packet.CalculatePayloadLength(ref bytepayload);
            C1Packet.SPayload stringpayload2 = C1Packet.CreateStringPayload(_GetSystemFileCmd.Message);

            uint index = 0;
            // Example: a 12-byte filename payload, a 40-byte file payload and a 6-byte message
            // payload give 1 + 12 + 4 + 40 + 6 = 63 bytes.
            uint length = 0x01 + stringpayload1.Header.PayloadLength + 0x04 + bytepayload.Header.PayloadLength + stringpayload2.Header.PayloadLength;
            packet.Payload.Payload = new byte[length];

            // The bool sits at offset 0 and the filename payload starts at offset 1; each later
            // index step must match what PayloadToByteArray writes.
            BitConverter.GetBytes(_GetSystemFileCmd.SuccessStatus).CopyTo(packet.Payload.Payload, index);
            index++;
            C1Packet.PayloadToByteArray(stringpayload1).CopyTo(packet.Payload.Payload, index);
            index = index + stringpayload1.Header.PayloadLength;
            // The length field carries the stored SystemFileLength, which can exceed the file
            // array's size because the setter bounds the array only from above.
            BitConverter.GetBytes(_GetSystemFileCmd.SystemFileLength).CopyTo(packet.Payload.Payload, index);
            index = index + 0x04;
            C1Packet.PayloadToByteArray(bytepayload).CopyTo(packet.Payload.Payload, index);
            index = index + bytepayload.Header.PayloadLength;
            C1Packet.PayloadToByteArray(stringpayload2).CopyTo(packet.Payload.Payload, index);
            index = index + stringpayload2.Header.PayloadLength;

            // Computed after the body is complete so it reflects the full payload.
            C1Packet.CalculatePacketLength(ref packet);

            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            // A packet of any other payload type returns false and changes nothing.
            if (packet.Payload.Header.PayloadType == (byte)Constants.EPayloadType.GetSystemFileCmd)
            {
                try
                {
                    uint index = 0;
                    // The bool is read from offset 0, matching the write order in GetPacketData.
                    this.SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)index);
                    index++;
                    C1Packet.SPayload stringpayload1 = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
                    this.BinaryFilename = System.Text.Encoding.UTF8.GetString(stringpayload1.Payload);
                    // The wire length is stored first and then replaced by the received array's
                    // size before the array is assigned, so the SystemFile setter's size check
                    // passes even when the wire length is smaller.
                    this.SystemFileLength = BitConverter.ToUInt32(packet.Payload.Payload, (int)index);
                    index = index + 0x04;
                    C1Packet.SPayload bytepayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
                    this.SystemFileLength = (uint)(bytepayload.Payload.Length);
                    this.SystemFile = bytepayload.Payload;
                    // Index has already advanced past the file payload, so the message payload is
                    // read right after it.
                    C1Packet.SPayload stringpayload2 = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
                    this.Message = System.Text.Encoding.UTF8.GetString(stringpayload2.Payload);
                }
                catch
                {
                    // Any parsing exception yields false; fields set before the failure keep their
                    // new values.
                    success = false;
                }
            }
            else
            {
                success = false;
            }
            return success;
        }
        protected bool IsValidSuccessStatus(bool successstatus)
        {
            return true;
        }

        protected bool IsValidBinaryFilename(string binaryfilename)
        {
            bool valid = true;
            // Null fails; 0 to 256 UTF-16 characters pass and 257 fail.
            if ((binaryfilename == null) || (binaryfilename.Length < (0 + 0)) || (binaryfilename.Length > ((0 + 256) / 1)))
            {
                valid = false;
            }
            return valid;
        }

        protected bool IsValidSystemFileLength(uint systemfilelength)
        {
            bool valid = true;
            // Only the upper bound can reject an unsigned value: 0 through 20971520 pass, 20971521
            // fails.
            if ((systemfilelength < (0 + 0)) || systemfilelength > (0 + 20971520))
            {
                valid = false;
            }
            else if (((systemfilelength - 0) % 1 != 0) && (systemfilelength != (0 + 20971520) / 1))
            {
                valid = false;
            }
            return valid;
        }

        protected bool IsValidSystemFile(byte[] systemfile)
        {
            bool valid = true;
            // Example: with SystemFileLength 64, a 64-byte array passes and a 65-byte array fails;
            // more than 20971520 bytes always fails.
            if ((systemfile.Length > _GetSystemFileCmd.SystemFileLength) || (systemfile.Length > ((0 + 20971520) / 1)))
            {
                valid = false;
            }
            return valid;
        }

        protected bool IsValidMessage(string message)
        {
            bool valid = true;
            // Null fails; 0 to 256 characters pass and 257 fail.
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
