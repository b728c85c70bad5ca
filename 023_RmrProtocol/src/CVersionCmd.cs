/*
 * Carries a version-command record (a success flag, device ID, type and type number, plus two
 * strings) with validating, change-notifying properties. GetPacketData serializes it into a
 * C1Packet of the VersionCmd type: 8 fixed bytes, then the version string and the message, each as
 * a nested string payload. SetPacketData reads the same layout back through the setters and
 * returns false on a wrong payload type or any exception. Equals and GetHashCode use the same six
 * fields.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RmrProtocol
{
    public class CVersionCmd : IVersionCmd, System.ComponentModel.INotifyPropertyChanged
    {
        #region Constructors
        /**
         * Name: CVersionCmd
         * Desc: Constructor, creates an instance.
         * Note: IF THE CLASS HAS ANY CHILDREN YOU MUST CREATE THE CHILD INSTANCES HERE!
         * Input: nothing
         * Output: instance
         */
        public CVersionCmd()
        {
            // default(SVersionCmd) leaves both strings null; these assignments make them empty
            // before any setter or getter is used.
            this._VersionCmd.VersionString = string.Empty;
            this._VersionCmd.Message = string.Empty;           
            
            SetDefaultValues();
        }
        
        /**
         * Name: CVersionCmd
         * Desc: Copy constructor, creates an instance.
         * Input: CVersionCmd versioncmd
         * Output: instance
         */
        public CVersionCmd(CVersionCmd versioncmd) : this()
        {
            // The chained this() call resets defaults before the fields are copied from the
            // source.
            SetValues(versioncmd);
        }

        /**
         * Name: ~CVersionCmd
         * Desc: Destructor, destroys an instance and cleans up any memory. 
         * IF THE CLASS HAS ANY CHILDREN, DELETE THEM!
         * Input: nothing
         * Output: nothing
         */
        ~CVersionCmd()
        {
        }
        #endregion

        #region Variable Members
        public bool SuccessStatus
        {
            get { return this._VersionCmd.SuccessStatus; }
            set
            {
                // IsValidSuccessStatus accepts both values, so the flag is always stored and
                // always notifies.
                if (IsValidSuccessStatus(value))
                {
                    this._VersionCmd.SuccessStatus = value;
                    this.OnPropertyChanged("SuccessStatus");
                }
            }
        } 
        public uint DeviceID
        {
            get { return this._VersionCmd.DeviceID; }
            set
            {
                // IDs above 4294967040 are dropped without error, and no notification is raised.
                if (IsValidDeviceID(value))
                {
                    this._VersionCmd.DeviceID = value;
                    this.OnPropertyChanged("DeviceID");
                }
            }
        } 
        public ushort DeviceType
        {
            get { return this._VersionCmd.DeviceType; }
            set
            {
                if (IsValidDeviceType(value))
                {
                    this._VersionCmd.DeviceType = value;
                    this.OnPropertyChanged("DeviceType");
                }
            }
        } 
        public byte DeviceTypeNumber
        {
            get { return this._VersionCmd.DeviceTypeNumber; }
            set
            {
                if (IsValidDeviceTypeNumber(value))
                {
                    this._VersionCmd.DeviceTypeNumber = value;
                    this.OnPropertyChanged("DeviceTypeNumber");
                }
            }
        } 
        public string VersionString
        {
            get { return this._VersionCmd.VersionString; }
            set
            {
                // A null string or one longer than 256 characters is ignored, so the previous
                // value stays in place. The Message setter follows the same rule.
                if (IsValidVersionString(value))
                {
                    this._VersionCmd.VersionString = value;
                    this.OnPropertyChanged("VersionString");
                }
            }
        } 
        public string Message
        {
            get { return this._VersionCmd.Message; }
            set
            {
                if (IsValidMessage(value))
                {
                    this._VersionCmd.Message = value;
                    this.OnPropertyChanged("Message");
                }
            }
        }
        #endregion

        #region Static Members
        #endregion

        #region Operators
        #pragma warning disable 660, 661
        #region Structure
        /// <summary>
        /// The trailing comments give the serialized sizes of the value fields, which add up to 8
        /// bytes. The two strings are references, so the struct itself does not hold their text.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        struct SVersionCmd
        {
            public bool SuccessStatus; //1 byte
            public uint DeviceID; //4 bytes
            public ushort DeviceType; //2 bytes
            public byte DeviceTypeNumber; //1 byte
            public string VersionString;
            public string Message;
        };
        #endregion
        #endregion

        #region Member Functions
        public virtual void SetDefaultValues()
        {
            // Goes through the setters, so each field raises PropertyChanged. The empty strings
            // pass IsValidVersionString and IsValidMessage.
            SuccessStatus = false; DeviceID = 0; DeviceType = 0; DeviceTypeNumber = 0; VersionString = ""; Message = ""; 
        }
        
        public void SetValues(CVersionCmd versioncmd)
        {
            // A source string that fails validation leaves this instance's string unchanged.
            SuccessStatus = versioncmd.SuccessStatus; DeviceID = versioncmd.DeviceID; DeviceType = versioncmd.DeviceType; DeviceTypeNumber = versioncmd.DeviceTypeNumber; VersionString = versioncmd.VersionString; Message = versioncmd.Message; 
        }

        public override bool Equals(object other)
        {
            return (other is CVersionCmd) && 
                (this._VersionCmd.SuccessStatus == ((CVersionCmd)other)._VersionCmd.SuccessStatus) && 
                (this._VersionCmd.DeviceID == ((CVersionCmd)other)._VersionCmd.DeviceID) && 
                (this._VersionCmd.DeviceType == ((CVersionCmd)other)._VersionCmd.DeviceType) && 
                (this._VersionCmd.DeviceTypeNumber == ((CVersionCmd)other)._VersionCmd.DeviceTypeNumber) && 
                (this._VersionCmd.VersionString == ((CVersionCmd)other)._VersionCmd.VersionString) && 
                (this._VersionCmd.Message == ((CVersionCmd)other)._VersionCmd.Message);
        }
        /// <summary>
        /// Combines the same six fields that Equals compares, using the 17/31 multiply-add. For
        /// example, with every value field zero or false, the hash is 17 × 31⁴ = 15699857 before
        /// the strings are added. A null string adds 0. The unchecked block lets the arithmetic
        /// wrap instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + this._VersionCmd.SuccessStatus.GetHashCode();
                hash = hash * 31 + this._VersionCmd.DeviceID.GetHashCode();
                hash = hash * 31 + this._VersionCmd.DeviceType.GetHashCode();
                hash = hash * 31 + this._VersionCmd.DeviceTypeNumber.GetHashCode();
                hash = hash * 31 + (this._VersionCmd.VersionString == null ? 0 : this._VersionCmd.VersionString.GetHashCode());
                hash = hash * 31 + (this._VersionCmd.Message == null ? 0 : this._VersionCmd.Message.GetHashCode());
                return hash;
            }
        }
        public virtual bool IsValid()
        {
            return (IsValidSuccessStatus(this._VersionCmd.SuccessStatus) || IsValidDeviceID(this._VersionCmd.DeviceID) || IsValidDeviceType(this._VersionCmd.DeviceType) || IsValidDeviceTypeNumber(this._VersionCmd.DeviceTypeNumber) || IsValidVersionString(this._VersionCmd.VersionString) || IsValidMessage(this._VersionCmd.Message));
        }
        /// <summary>
        /// Builds a VersionCmd packet. The fixed part is 1 + 4 + 2 + 1 = 8 bytes (flag, DeviceID,
        /// DeviceType, DeviceTypeNumber), followed by the version-string payload and then the
        /// message payload. Nothing here is caught, so a failure in a C1Packet helper reaches the
        /// caller.
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData() 
        {
            C1Packet.SPacket packet;
            uint index;

            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.VersionCmd, 1);
            // Both string payloads are created first because their lengths decide the buffer size
            // on the next lines.
            C1Packet.SPayload tempVersionString = C1Packet.CreateStringPayload(this._VersionCmd.VersionString, 0);
            C1Packet.SPayload tempMessage = C1Packet.CreateStringPayload(this._VersionCmd.Message, 0);

            index = 0;
            uint packetsize = 8 + tempVersionString.Header.PayloadLength+ tempMessage.Header.PayloadLength;
            packet.Payload.Payload = new byte[packetsize];
            // BitConverter.GetBytes(bool) gives one byte, which matches sizeof(bool). The
            // multi-byte fields use the machine's byte order, the same order SetPacketData reads.
            System.BitConverter.GetBytes(this._VersionCmd.SuccessStatus).CopyTo(packet.Payload.Payload, index); index += sizeof(bool);
            System.BitConverter.GetBytes(this._VersionCmd.DeviceID).CopyTo(packet.Payload.Payload, index); index += sizeof(uint);
            System.BitConverter.GetBytes(this._VersionCmd.DeviceType).CopyTo(packet.Payload.Payload, index); index += sizeof(ushort);
            packet.Payload.Payload[index++] = this._VersionCmd.DeviceTypeNumber;
            
            // The version string starts at offset 8, and the message follows immediately after it.
            C1Packet.PayloadToByteArray(tempVersionString).CopyTo(packet.Payload.Payload, index);
            index += tempVersionString.Header.PayloadLength;

            C1Packet.PayloadToByteArray(tempMessage).CopyTo(packet.Payload.Payload, index);
            index += tempMessage.Header.PayloadLength;
            
            // Updates the packet's length fields from the finished body.
            C1Packet.CalculatePacketLength(ref packet);
                        
            return packet;
        }

        /// <summary>
        /// Reads the layout written by GetPacketData and assigns each field through its setter, so
        /// out-of-range values are dropped while the rest are kept. The strings are decoded as
        /// UTF-8.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet) 
        {
            bool status = true;
            uint index;

            // A packet of any other payload type returns false and changes nothing.
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.VersionCmd)
            {
                try
                {
                    index = 0;
                    this.SuccessStatus = System.BitConverter.ToBoolean(packet.Payload.Payload, (int)index); index += sizeof(bool);
                    this.DeviceID = System.BitConverter.ToUInt32(packet.Payload.Payload, (int)index); index += sizeof(uint);
                    this.DeviceType = System.BitConverter.ToUInt16(packet.Payload.Payload, (int)index); index += sizeof(ushort);
                    this.DeviceTypeNumber = packet.Payload.Payload[index++];
                    
                    // ByteArrayToPayload advances index by ref, so the second call starts where
                    // the version-string payload ends.
                    C1Packet.SPayload tempVersionString = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
                    this.VersionString = System.Text.Encoding.UTF8.GetString(tempVersionString.Payload);

                    C1Packet.SPayload tempMessage = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
                    this.Message = System.Text.Encoding.UTF8.GetString(tempMessage.Payload);

                }
                catch
                {
                    // An exception, such as a body too short for a read, returns false; fields
                    // assigned before the failure keep their new values.
                    status = false;
                }
            }
            else
            {
                status = false;
            }
            
            return status;
        }
        #endregion

        #region Protected Members
         protected bool IsValidSuccessStatus(bool successstatus)
        {
            bool result = true;

            return result;
        }

         protected bool IsValidDeviceID(uint deviceid)
        {
            bool result = true;
            // The only DeviceID rule is this upper bound; 4294967040 passes and 4294967041 fails.
            if (deviceid > 4294967040u)
            {
                result = false;
            }
            return result;
        }

         protected bool IsValidDeviceType(ushort devicetype)
        {
            bool result = true;

            return result;
        }

         protected bool IsValidDeviceTypeNumber(byte devicetypenumber)
        {
            bool result = true;

            return result;
        }

         protected bool IsValidVersionString(string versionstring)
        {
            bool result = true;
            // The limit counts UTF-16 characters, not encoded bytes, so 256 characters of
            // multi-byte text pass this check.
            if (versionstring == null || versionstring.Length > 256)
            {
                result = false;
            }
            return result;
        }

         protected bool IsValidMessage(string message)
        {
            bool result = true;
            if (message == null || message.Length > 256)
            {
                result = false;
            }
            return result;
        }
        #endregion

        #region Functions
        #endregion

        #region Variables
        /// <summary>
        /// Backing storage for every property; all fields are zero, false or null until the
        /// constructor runs.
        /// </summary>
        private SVersionCmd _VersionCmd = default(SVersionCmd);
        #endregion

        #region Events
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Delegates
        #endregion

        #region Helper Functions
        protected void OnPropertyChanged(string name)
        {
            // Checks for subscribers first, so raising the event with none attached does not
            // throw.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
