/*
 * Holds one file-transfer record (name, success flag, direction flag, file type byte, message) and
 * converts it to and from a TransferFile packet. Property setters validate each value, store it in
 * a private struct, and raise PropertyChanged only when the value is accepted. GetPacketData
 * writes the fields in a fixed order: name string payload, two bool bytes, one type byte, then the
 * message string payload. SetPacketData reads them back in that same order through the setters.
 * Equals and GetHashCode compare the same five stored fields.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace RmrProtocol
{
    public class CTransferFile : ITransferFile , INotifyPropertyChanged
    {
        /// <summary>
        /// Backing store for the properties. Equals, GetHashCode and GetPacketData read it directly
        /// and do not go through validation.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct STransferFile   {
            public string Name;
            public bool SuccessStatus;
            public bool ToDevice;
            public byte FileType;
            public string Message;
        }

        private STransferFile _TransferFile = new STransferFile();

        /// <summary>
        /// The strings are set to empty before the virtual SetDefaultValues, so they are non-null
        /// even if an override leaves them untouched.
        /// </summary>
        public CTransferFile()
        {
            _TransferFile.Name = String.Empty;
            _TransferFile.Message = String.Empty;
            SetDefaultValues();
        }

        /// <summary>
        /// this() runs first, so defaults are set before copying; no handler can be attached yet,
        /// so no PropertyChanged event reaches anyone during construction.
        /// </summary>
        public CTransferFile(CTransferFile transferfile)
            : this()
        {
            SetValues(transferfile);
        }

        ~CTransferFile()
        {
        }

        /// <summary>
        /// A null name or one longer than 256 characters fails IsValidName and is dropped silently,
        /// so the old value stays and no event fires.
        /// </summary>
        public string Name
        {
            get { return _TransferFile.Name; }
            set
            {
                if (IsValidName(value))
                {
                    _TransferFile.Name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        public bool SuccessStatus
        {
            get { return _TransferFile.SuccessStatus; }
            set
            {
                if (IsValidSuccessStatus(value))
                {
                    _TransferFile.SuccessStatus = value;
                    OnPropertyChanged("SuccessStatus");
                }
            }
        }

        public bool ToDevice
        {
            get { return _TransferFile.ToDevice; }
            set
            {
                if (IsValidToDevice(value))
                {
                    _TransferFile.ToDevice = value;
                    OnPropertyChanged("ToDevice");
                }
            }
        }

        /// <summary>
        /// IsValidFileType accepts every byte, so each assignment is stored and raises
        /// PropertyChanged.
        /// </summary>
        public byte FileType
        {
            get { return _TransferFile.FileType; }
            set
            {
                if (IsValidFileType(value))
                {
                    _TransferFile.FileType = value;
                    OnPropertyChanged("FileType");
                }
            }
        }

        /// <summary>
        /// Same 256-character and non-null limit as Name; rejected values leave Message unchanged.
        /// </summary>
        public string Message
        {
            get { return _TransferFile.Message; }
            set
            {
                if (IsValidMessage(value))
                {
                    _TransferFile.Message = value;
                    OnPropertyChanged("Message");
                }
            }
        }

        /// <summary>
        /// Each assignment goes through its setter, so attached handlers receive one
        /// PropertyChanged event per property.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            Name = "";
            SuccessStatus = false;
            ToDevice = true;
            FileType = 0;
            Message = "";
        }

        /// <summary>
        /// Copies through the setters, so values are validated again and events are raised; a null
        /// argument throws when its Name is read.
        /// </summary>
        public void SetValues(CTransferFile transferfile)
        {
                    Name = transferfile.Name;
                    SuccessStatus = transferfile.SuccessStatus;
                    ToDevice = transferfile.ToDevice;
                    FileType = transferfile.FileType;
                    Message = transferfile.Message;
                }
        
        /// <summary>
        /// Compares all five stored fields, with string == being an ordinal comparison; a null or
        /// non-CTransferFile argument gives false.
        /// </summary>
        public override bool Equals(object other)
        {
            return (other is CTransferFile &&
                _TransferFile.Name == ((CTransferFile)other)._TransferFile.Name &&
                _TransferFile.SuccessStatus == ((CTransferFile)other)._TransferFile.SuccessStatus &&
                _TransferFile.ToDevice == ((CTransferFile)other)._TransferFile.ToDevice &&
                _TransferFile.FileType == ((CTransferFile)other)._TransferFile.FileType &&
                _TransferFile.Message == ((CTransferFile)other)._TransferFile.Message );
        }

        /// <summary>
        /// Hashes the same five fields as Equals, so equal objects hash alike; unchecked lets the
        /// multiply wrap, and a null string contributes 0.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + (_TransferFile.Name == null ? 0 : _TransferFile.Name.GetHashCode());
                hash = hash * 31 + _TransferFile.SuccessStatus.GetHashCode();
                hash = hash * 31 + _TransferFile.ToDevice.GetHashCode();
                hash = hash * 31 + _TransferFile.FileType.GetHashCode();
                hash = hash * 31 + (_TransferFile.Message == null ? 0 : _TransferFile.Message.GetHashCode());
                return hash;
            }
        }

        /// <summary>
        /// The checks are joined with ||, so the result is true as soon as any single check passes.
        /// </summary>
        public virtual bool IsValid()
        {
            return (IsValidName(_TransferFile.Name) ||
                IsValidSuccessStatus(_TransferFile.SuccessStatus) ||
                IsValidToDevice(_TransferFile.ToDevice) ||
                IsValidFileType(_TransferFile.FileType) ||
                IsValidMessage(_TransferFile.Message) );
        }

        /// <summary>
        /// Example layout: with a name payload of length 10 and a message payload of length 6,
        /// structsize is 10+1+1+1+6 = 19. The name sits at offset 0, SuccessStatus at 10, ToDevice
        /// at 11, FileType at 12 and the message at 13.
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;           
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.TransferFile, 1);
            C1Packet.SPayload nameheaderpayload = C1Packet.CreateStringPayload( _TransferFile.Name, 0);
            C1Packet.SPayload messageheaderpayload = C1Packet.CreateStringPayload(_TransferFile.Message, 0);
            uint orgindex = 0;
            UInt32 structsize = nameheaderpayload.Header.PayloadLength + sizeof(bool) +
                sizeof(bool) + sizeof(byte) + messageheaderpayload.Header.PayloadLength;
            packet.Payload.Payload = new byte[structsize];
            C1Packet.PayloadToByteArray(nameheaderpayload).CopyTo(packet.Payload.Payload, orgindex);
            orgindex += nameheaderpayload.Header.PayloadLength;
            BitConverter.GetBytes(_TransferFile.SuccessStatus).CopyTo(packet.Payload.Payload, orgindex);
            orgindex += sizeof(bool);
            BitConverter.GetBytes(_TransferFile.ToDevice).CopyTo(packet.Payload.Payload, orgindex);
            orgindex += sizeof(bool);

            packet.Payload.Payload[orgindex++] = _TransferFile.FileType;
            C1Packet.PayloadToByteArray(messageheaderpayload).CopyTo(packet.Payload.Payload, orgindex);
            orgindex += messageheaderpayload.Header.PayloadLength;
            // Called only after the payload array is filled.
            C1Packet.CalculatePacketLength(ref packet);
                    return packet;
                }

        /// <summary>
        /// Returns false without changing anything when the payload type is not TransferFile;
        /// otherwise it decodes in the same order GetPacketData wrote.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool result = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.TransferFile)
            {
                try
                {
                    uint orgindex = 0;

                    // orgindex is passed by ref, and the next read starts from it, so it points
                    // just past the name payload.
                    C1Packet.SPayload namepayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref orgindex);
                    // Assigned through the setter, so a decoded name longer than 256 characters is
                    // ignored and the previous Name remains.
                    Name = Encoding.UTF8.GetString(namepayload.Payload);
                    SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)orgindex);
                    orgindex += sizeof(bool);
                    ToDevice = BitConverter.ToBoolean(packet.Payload.Payload, (int)orgindex);
                    orgindex += sizeof(bool);
                    FileType = packet.Payload.Payload[orgindex++];
                    
                    
                    C1Packet.SPayload messagepayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref orgindex);
                    Message = Encoding.UTF8.GetString(messagepayload.Payload);
                }
                catch
                {
                    // Any exception, such as a truncated buffer making BitConverter read past the
                    // end, returns false; properties assigned before the failure keep their new
                    // values.
                    result = false;
                }
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Rejects null and strings over 256 characters; the empty string passes.
        /// </summary>
        protected bool IsValidName(string name)
        {
            bool result = true;
            if (null == name || name.Length < 0 || name.Length > 256) 
                { result = false; }
            return result;
        }

        protected bool IsValidSuccessStatus(bool successstatus)
        {
            return true;
        }

        protected bool IsValidToDevice(bool todevice)
        {
            return true;
        }

        /// <summary>
        /// Every byte value passes these tests, so the full range 0 to 255 is accepted.
        /// </summary>
        protected bool IsValidFileType(byte filetype)
        {
            bool result = true;
            if (filetype < 0 || filetype > 255) { result = false; }
            else if ((filetype - 0) % 1 != 0 &&
                     filetype != 255) { result = false; }
            return result;
        }

        protected bool IsValidMessage(string message)
        {
            bool result = true;
            if (null == message || message.Length < 0 || message.Length > 256)
                { result = false; }
            return result;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (null != PropertyChanged)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}
