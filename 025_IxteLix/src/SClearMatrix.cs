/*
 * Models a clear-matrix message with a status, an ID, message text and a location, and converts it
 * to and from a byte packet. Setters validate or clamp each value before storing it in the private
 * struct and raising PropertyChanged. GetPacketData writes status, ID, the message block and the
 * location block in that order, and SetPacketData reads them back in the same order through the
 * setters. The location is a separate reference object that is copied, reset or compared alongside
 * the struct fields.
 */
using System;
using System.ComponentModel;
namespace IxteLix
{
    public class CClearMatrix : IClearMatrix
    {
        #region Types
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private struct SClearMatrix
        {
            public bool SuccessStatus;
            public uint ID;
            public string Message;
        }
        #endregion
        #region Attributes
        /// <summary>
        /// Holds the scalar fields that the properties read and write directly.
        /// </summary>
        private SClearMatrix _ClearMatrix = new SClearMatrix();
        /// <summary>
        /// Separate from the struct because the setter and SetValues replace it, while
        /// SetDefaultValues resets the existing instance in place.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        private bool _SendNotification = true;
        #endregion
        #region Constructors
        #region Constructor
        public CClearMatrix()
        {
            // Makes the message non-null before the virtual SetDefaultValues runs, since an
            // override need not set it.
            _ClearMatrix.Message = string.Empty;
            SetDefaultValues();
        }
        #endregion
        #region Copy constructor
        /// <summary>
        /// Defaults first via this(), then copies the source through the setters with a fresh
        /// location copy.
        /// </summary>
        public CClearMatrix(CClearMatrix clearmatrix)
            : this()
        {
            SetValues(clearmatrix);
        }
        #endregion
        #region Destructor
        ~CClearMatrix()
        {
        }
        #endregion
        #endregion
        #region IClearMatrix Interface
        #region Accessors
        #region SuccessStatus
        public bool SuccessStatus
        {
            get
            {
                return _ClearMatrix.SuccessStatus;
            }
            set
            {
                bool tmpValue = value;

                if (IsValidSuccessStatus(tmpValue))
                {
                    _ClearMatrix.SuccessStatus = tmpValue;
                    OnPropertyChanged("SuccessStatus");
                }
            }
        }
        #endregion
        #region ID
        public uint ID
        {
            get
            {
                return _ClearMatrix.ID;
            }
            set
            {
                uint tmpValue = value;
                // Values above 4294967000 are stored as 4294967000, for example 4294967295 becomes
                // 4294967000, so the check after it passes for every input.
                if (tmpValue > 4294967000)
                    tmpValue = 4294967000;
                if (tmpValue < 0)
                    tmpValue = 0;

                if (IsValidID(tmpValue))
                {
                    _ClearMatrix.ID = tmpValue;
                    OnPropertyChanged("ID");
                }
            }
        }
        #endregion
        #region Message
        public string Message
        {
            get
            {
                return _ClearMatrix.Message;
            }
            set
            {
                string tmpValue = value;

                // A null string or one longer than 256 characters is ignored: the old message
                // stays and no event is raised.
                if (IsValidMessage(tmpValue))
                {
                    _ClearMatrix.Message = tmpValue;
                    OnPropertyChanged("Message");
                }
            }
        }
        #endregion
        #region Location ID
        public CLocationID LocationID
        {
            get
            {
                return _LocationID;
            }
            set
            {
                // Stores the reference without copying and raises no event.
                _LocationID = value;
            }
        }
        #endregion
        #endregion
        #region Methods
        public virtual void SetDefaultValues()
        {
            SuccessStatus = false;
            ID = 0;
            Message = "";
            // Resets the current location object in place, so shared references see the change.
            LocationID.SetDefaultValues();
        }

        public void SetValues(CClearMatrix clearmatrix)
        {
            SuccessStatus = clearmatrix.SuccessStatus;
            ID = clearmatrix.ID;
            Message = clearmatrix.Message;
            // A new location object keeps the copy independent of the source.
            LocationID = new CLocationID(clearmatrix.LocationID);
        }
        #endregion
        #region Operators
        /// <summary>
        /// True only for another CClearMatrix with equal status, ID, message content and an equal
        /// location.
        /// </summary>
        public override bool Equals(object other)
        {
            return ((other is CClearMatrix) &&
                (_ClearMatrix.SuccessStatus == ((CClearMatrix)other)._ClearMatrix.SuccessStatus) &&
                (_ClearMatrix.ID == ((CClearMatrix)other)._ClearMatrix.ID) &&
                (_ClearMatrix.Message == ((CClearMatrix)other)._ClearMatrix.Message) &&
                (_LocationID.Equals(((CClearMatrix)other)._LocationID)));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion
        #region Methods
        /// <summary>
        /// Because IsValidSuccessStatus returns true for any input and the checks are joined with
        /// ||, the result is true for every state.
        /// </summary>
        public virtual bool IsValid()
        {
            return (IsValidSuccessStatus(_ClearMatrix.SuccessStatus) ||
                IsValidID(_ClearMatrix.ID) ||
                IsValidMessage(_ClearMatrix.Message));
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packetData;
            // The payload type is what SetPacketData checks before it decodes anything.
            C1Packet.InitPacket(out packetData, (ushort)Constants.EPayloadType.ClearMatrix, 3);

            C1Packet.SPayload messagedata = C1Packet.CreateStringPayload(_ClearMatrix.Message, 0);
            C1Packet.SPayload locationiddata;
            _LocationID.GetPayloadData(out locationiddata);

            uint offset = 0;
            // 1 byte status plus 4 bytes ID gives the fixed 5. Example: a 12-byte message block
            // puts the location block at offset 17, and the total is 17 plus the location length.
            uint datasize = 5 + messagedata.Header.PayloadLength + locationiddata.Header.PayloadLength;

            packetData.Payload.Payload = new byte[datasize];

            // One byte for the bool and 4 bytes for the ID, in machine byte order, as read back by
            // BitConverter in SetPacketData.
            BitConverter.GetBytes(_ClearMatrix.SuccessStatus).CopyTo(packetData.Payload.Payload, offset);
            offset += 1;

            BitConverter.GetBytes(_ClearMatrix.ID).CopyTo(packetData.Payload.Payload, offset);
            offset += 4;

            C1Packet.PayloadToByteArray(messagedata).CopyTo(packetData.Payload.Payload, offset);
            offset += messagedata.Header.PayloadLength;

            C1Packet.PayloadToByteArray(locationiddata).CopyTo(packetData.Payload.Payload, offset);
            offset += locationiddata.Header.PayloadLength;

            C1Packet.CalculatePacketLength(ref packetData);

            return packetData;
        }

        /// <summary>
        /// False on a payload type other than ClearMatrix (state untouched) or on any decoding
        /// exception.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool status = true;

            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.ClearMatrix)
            {
                try
                {
                    uint offset = 0;
                    // Values go through the setters, so clamping and the message length check
                    // apply to decoded data and each field raises its own event.
                    SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)offset);
                    offset += 1;

                    ID = BitConverter.ToUInt32(packet.Payload.Payload, (int)offset);
                    offset += 4;

                    // The offset advances by reference past the message block, so the location
                    // block is read from where it was written.
                    C1Packet.SPayload messagedata = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref offset);
                    Message = System.Text.Encoding.UTF8.GetString(messagedata.Payload);

                    C1Packet.SPayload locationiddata = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref offset);
                    LocationID.SetPayloadData(locationiddata, false, true);
                }
                catch
                {
                    // Fields assigned before the exception keep their new values.
                    status = false;
                }
            }
            else
            {
                status = false;
            }
            return status;
        }

        protected bool IsValidSuccessStatus(bool successstatus)
        {
            return true;
        }

        protected bool IsValidID(uint id)
        {
            bool status = true;
            if (id < 0 || id > 4294967000 /*LngMax*/)
            {
                status = false;
            }
            else if ((id - 0) % 1 != 0 /*LngInc*/ && ((long)id != 4294967000 /*LngMax*/))
            {
                status = false;
            }
            return status;
        }

        protected bool IsValidMessage(string message)
        {
            bool status = true;
            // Length is in UTF-16 characters; null fails.
            if (message != null && message.Length >= 0 && message.Length <= 256 /*NumPlacesMessage*/)
            {
            }
            else
            {
                status = false;
            }
            return status;
        }

        public bool LocationIDEquals(CLocationID other)
        {
            bool status = true;
            status = _LocationID.Equals(other);

            return status;
        }
        #endregion
        #endregion
        #region INotifyPropertyChanged Interface
        #region Events
        public virtual event PropertyChangedEventHandler PropertyChanged;
        #endregion
        #region Methods
        protected virtual void OnPropertyChanged(string name)
        {
            // Requires both a subscriber and the notification flag.
            if (PropertyChanged != null && _SendNotification == true)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
        #endregion
        #region Conversion
        /// <summary>
        /// Defaults first, then copies the values through the setters and makes a new copy of the
        /// location.
        /// </summary>
        public CClearMatrix(RmrProtocol_V2.CClearMatrix obj)
            : this()
        {
            this.ID = obj.ID;
            this.Message = obj.Message;
            this.SuccessStatus = obj.SuccessStatus;
            this.LocationID = new CLocationID(obj.LocationID);
        }
        /// <summary>
        /// This source has no ID assignment here, so ID keeps the default 0 set by this().
        /// </summary>
        public CClearMatrix(RmrProtocol.CClearMatrix obj)
            : this()
        {
            this.Message = obj.Message;
            this.SuccessStatus = obj.SuccessStatus;
            this.LocationID = new CLocationID(obj.LocationID);
        }

        #endregion
    }
}
