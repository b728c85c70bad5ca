namespace DorbeMex
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// Interface for advcmdtu
    /// </summary>
    public interface IADVCMDTU : INotifyPropertyChanged
    {
        /// <summary>
        /// Setting a value above ID_Max is ignored without error; the property keeps its previous
        /// value and raises no change event.
        /// </summary>
        uint ID { get; set; }

        void SetDefaultValues();

        bool IsValid();

        bool GetPayloadData(out C1Packet.SPayload payload);

        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

        void GetEPAConfigString(ref string configString);

        void GetEPAConfigString(string configBeginning, ref string configString);

        void GetEPAGroupConfigString(ref string configString);

        void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring);

        void GetEPAPayloadLength(ref string payloadLength);

        void GetEPACommandPayload(ref string payload);

        void SetEPACommandPayload(string payload);
    }

    /// <summary>
    /// Class for advcmdtu
    /// </summary>
    public class CADVCMDTU : IADVCMDTU
    {
        /// <summary>
        /// Structure of payload parameters
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SADVCMDTU
        {
            /// <summary>
            /// ID is the identifier for this DTU event.
            /// It can be used to uniquely identify this DTU event to allow correlation with response
            /// events received from the field device.
            /// </summary>
            public uint ID;
        };

        /// <summary>
        /// Variables
        /// </summary>
        private SADVCMDTU _ADVCMDTU;

        /// <summary>
        /// Constructor that initializes advcmdtu to default values.
        /// </summary>
        public CADVCMDTU()
        {
            // Runs the validating setter, so a new instance starts with ID_Default (0).
            SetDefaultValues();
        }

        /// <summary>
        /// Constructor that initializes advcmdtu to the given values.
        /// </summary>
        /// <param name="advcmdtu">Class containing advcmdtu</param>
        public CADVCMDTU(CADVCMDTU advcmdtu)
            : this()
        {
            // this() applies the defaults first; the copied ID then replaces them through the
            // setter.
            SetValues(advcmdtu);
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~CADVCMDTU()
        {
        }

        #region Interface Implementation - IADVCMDTU

        /// <summary>
        /// Sets or gets the property ID.
        /// ID is the identifier for this DTU event.
        /// It can be used to uniquely identify this DTU event to allow correlation with response
        /// events received from the field device.
        /// </summary>
        public uint ID
        {
            set
            {
                // Out-of-range values are dropped silently. For example, uint.MaxValue is above
                // ID_Max and leaves the old ID in place.
                if (IsValidID(value))
                {
                    _ADVCMDTU.ID = value;
                    // Raised whenever a value is accepted, even if it equals the current one.
                    OnPropertyChanged("ID");
                }
            }
            get
            {
                return _ADVCMDTU.ID;
            }
        }


        /// <summary>
        /// Returns the range of ID.
        /// </summary>
        public static uint ID_Max
        {
            get
            {
                // Upper bound also written as a literal in IsValidID; the two must stay the same.
                return 4294967040;
            }
        }

        public static uint ID_Min
        {
            get
            {
                return 0;
            }
        }

        public static uint ID_Default
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns increment of ID.
        /// </summary>
        public static uint ID_Increment
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Returns precision of ID.
        /// </summary>
        public static byte ID_Precision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Returns if ID is read only.
        /// </summary>
        public static bool ID_ReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the array count of ID.
        /// </summary>
        public static uint ID_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the description of ID.
        /// </summary>
        public static string ID_Description
        {
            get
            {
                return "";
            }
        }

        public static uint ID_ParameterNumber
        {
            get
            {
                return 0;
            }
        }

        public static uint ID_MaxParameterSize
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// CAUTHENTICATION.ID_PropertyID reports the same number.
        /// </summary>
        public static uint ID_PropertyID
        {
            get
            {
                return 257;
            }
        }

        /// <summary>
        /// Set parameters defaults values.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            // Goes through the setter, so PropertyChanged fires for "ID".
            ID = 0;
        }

        /// <summary>
        /// Set parameters values from the given class.
        /// </summary>
        /// <param name="advcmdtu">Class containing advcmdtu</param>
        public void SetValues(CADVCMDTU advcmdtu)
        {
            ID = advcmdtu.ID;
        }

        /// <summary>
        /// Check equality of objects.
        /// </summary>
        /// <param name="other">Other object to check equality.</param>
        public override bool Equals(System.Object other)
        {
            bool isEqual = false;
            if (other is CADVCMDTU)
            {
                // Only the ID is compared, so two instances with the same ID are equal.
                isEqual = (_ADVCMDTU.ID == ((CADVCMDTU)other)._ADVCMDTU.ID);
            }
            return isEqual;
        }

        /// <summary>
        /// Returns the hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Check validity of values.
        /// </summary>
        public virtual bool IsValid()
        {
            bool isValid = true;

            if (!IsValidID(_ADVCMDTU.ID))
            {
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// Get payload from advcmdtu parameters.
        /// </summary>
        /// <param name="payload">Payload containing advcmdtu parameters.</param>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            // Returns false if building the bytes throws. InitPayload has already run by then, so
            // the out value is always assigned.
            bool isSuccess = true;

            // SetPayloadData checks for the payload type 163; both places must change together.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.ADVCMDTU, 1);

            try
            {
                uint offset = 0;

                // The payload body is exactly the 4-byte ID.
                uint payloadLength = 4;

                payload.Payload = new byte[payloadLength];

                // BitConverter writes in the machine's byte order, and SetPayloadData reads with
                // BitConverter as well.
                BitConverter.GetBytes(_ADVCMDTU.ID).CopyTo(payload.Payload, offset);
                offset += 4;

                // Must run after Payload is filled, because the header length is derived from it.
                C1Packet.CalculatePayloadLength(ref payload);
            }

            catch
            {
                isSuccess = false;
            }
            return isSuccess;
        }

        /// <summary>
        /// Set advcmdtu parameters from the given payload.
        /// </summary>
        /// <param name="payload">Payload containing advcmdtu parameters.</param>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool isSuccess = true;

            // Any other payload type returns false and leaves the ID unchanged.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.ADVCMDTU)
            {
                try
                {
                    uint offset = 0;
                    // With isCopy the local ID is kept and only the offset moves past it.
                    if (!isCopy)
                    {
                        // A null array or fewer than 4 bytes makes BitConverter throw, and the
                        // catch returns false with the ID unchanged. A decoded value above ID_Max
                        // is ignored by the setter, yet the method still returns true.
                        ID = BitConverter.ToUInt32(payload.Payload, (int)offset);
                    }
                    offset += 4;
                }
                catch
                {
                    isSuccess = false;
                }
            }
            else
            {
                isSuccess = false;
            }
            return isSuccess;
        }

        /// <summary>
        /// Returns config string for database 
        /// </summary>
        public virtual void GetEPAConfigString(ref string configString)
        {
            // The prefix is "0,<ID>,"; for example, ID 7 gives "0,7,".
            string configBeginning = string.Format("{0},{1},", Constants.ADVCMDTU_BlockNumber, ID);
            GetEPAConfigString(configBeginning, ref configString);
        }

        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {

        }

        /// <summary>
        /// Returns config string for database 
        /// </summary>
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Overwrites configString rather than appending; for example, ID 7 yields "0,7".
            configString = string.Format("{0},{1}", Constants.ADVCMDTU_BlockNumber, ID);
        }

        /// <summary>
        /// Returns macro string 
        /// </summary>
        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            string parameter = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);

        }

        /// <summary>
        /// Returns payload length for database 
        /// </summary>
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // ID_MaxParameterSize is 0, so this reports "0".
            uint fieldLength = ID_MaxParameterSize;

            payloadLength = string.Format("{0}", fieldLength);
        }

        /// <summary>
        /// Returns payload string for database 
        /// </summary>
        public virtual void GetEPACommandPayload(ref string payload)
        {

        }

        /// <summary>
        /// Sets command from string 
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {

        }

        /// <summary>
        /// Check if given value is valid. 
        /// </summary>
        /// <param name="id">id to be checked.</param>
        protected bool IsValidID(uint id)
        {
            bool isValid = true;

            if ((id < 0) || (id > 4294967040))
            {
                isValid = false;
            }
            else
            {
                if ((((id - 0) % 1) != 0) && (id != 4294967040))
                {
                    isValid = false;
                }
            }
            return isValid;
        }
        #endregion

        #region Interface Implementation - INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // Copying the handler first means an unsubscribe between the null check and the call
            // cannot cause a null dereference.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }

    /// <summary>
    /// Interface for advcmdtucmd
    /// </summary>
    public interface IADVCMDTUCmd : INotifyPropertyChanged
    {
        CADVCMDTU ADVCMDTU { get; set; }

        void SetDefaultValues();

        bool IsValid();

        C1Packet.SPacket GetPacketData();

        bool SetPacketData(C1Packet.SPacket packet);

        void GetEPACommandTypeString(ref string commandType);

        void GetEPACommandPayloadLength(ref string payloadLength);

        void GetEPACommandPayload(ref string payload);

        void SetEPACommandPayload(string payload);
    }

    public class CADVCMDTUCmd : IADVCMDTUCmd
    {
        /// <summary>
        /// Variables
        /// </summary>
        private CADVCMDTU _ADVCMDTU = new CADVCMDTU();

        /// <summary>
        /// Constructor that initializes CADVCMDTUCmd to default values.
        /// </summary>
        public CADVCMDTUCmd()
        {
            // A new command starts with ID 1, not ID_Default.
            SetDefaultValues();
        }

        /// <summary>
        /// Constructor that initializes CADVCMDTUCmd to the given values.
        /// </summary>
        /// <param name="advcmdtucmd">Class containing CADVCMDTUCmd.</param>
        public CADVCMDTUCmd(CADVCMDTUCmd advcmdtucmd)
            : this()
        {
            // The copy holds the same CADVCMDTU instance as the source, so changing the ID through
            // either command changes it for both.
            SetValues(advcmdtucmd);
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~CADVCMDTUCmd()
        {
        }

        /// <summary>
        /// Properties
        /// </summary>
        public CADVCMDTU ADVCMDTU
        {
            set
            {
                // Stores the reference as given; no copy is made and null is not rejected.
                _ADVCMDTU = value;
            }
            get
            {
                return _ADVCMDTU;
            }
        }

        #region Interface Implementation - IADVCMDTUCmd

        /// <summary>
        /// Set parameters defaults values.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            ADVCMDTU.SetDefaultValues();
            // Overrides the 0 set just above, so the order of these two lines matters.
            ADVCMDTU.ID = 1;
        }

        /// <summary>
        /// Set parameters values from the given class.
        /// </summary>
        /// <param name="advcmdtucmd">Class containing CADVCMDTUCmd</param>
        public void SetValues(CADVCMDTUCmd advcmdtucmd)
        {
            // Reference assignment, not a value copy.
            ADVCMDTU = advcmdtucmd.ADVCMDTU;
        }

        /// <summary>
        /// Check equality of objects.
        /// </summary>
        /// <param name="other">Other object to check equality.</param>
        public override bool Equals(object other)
        {
            bool isEqual = false;
            if (other is CADVCMDTUCmd)
            {
                // Equality comes down to the inner IDs.
                isEqual = _ADVCMDTU.Equals(((CADVCMDTUCmd)other)._ADVCMDTU);
            }
            return isEqual;
        }

        /// <summary>
        /// Returns the hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Check validity of values.
        /// </summary>
        public virtual bool IsValid()
        {
            return true;
        }

        /// <summary>
        /// Get packet of advcmdtucmd parameters.
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;

            // init values
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.ADVCMDTUCmd, 1);

            C1Packet.SPayload payload;

            // The inner payload is built with its own header, and all of it, header included,
            // becomes this packet's payload data.
            _ADVCMDTU.GetPayloadData(out payload);

            uint offset = 0;

            uint payloadLength = payload.Header.PayloadLength;

            // Sized from the inner PayloadLength that CalculatePayloadLength set inside
            // GetPayloadData.
            packet.Payload.Payload = new byte[payloadLength];

            C1Packet.PayloadToByteArray(payload).CopyTo(packet.Payload.Payload, offset);
            offset += payload.Header.PayloadLength;

            // Must run after the payload bytes are in place.
            C1Packet.CalculatePacketLength(ref packet);

            return packet;
        }

        /// <summary>
        /// Set advcmdtu parameters from the given packet.
        /// </summary>
        /// <param name="packet">Packet containing advcmdtucmd parameters.</param>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool isSuccess = true;
            // Only the outer type is checked here; CADVCMDTU.SetPayloadData checks the inner type
            // 163.
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.ADVCMDTUCmd)
            {
                try
                {
                    uint offset = 0;

                    // Parses the nested payload, header and data, starting at byte 0 of the packet
                    // payload.
                    C1Packet.SPayload payload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref offset);

                    // isCopy stays false, so the received ID replaces the local one.
                    ADVCMDTU.SetPayloadData(payload);
                }
                catch
                {
                    isSuccess = false;
                }
            }
            else
            {
                isSuccess = false;
            }
            return isSuccess;
        }

        /// <summary>
        /// Return command type string.
        /// </summary>
        /// <returns>Command type string containing the command type number.</returns>
        public virtual void GetEPACommandTypeString(ref string commandType)
        {
            commandType = 28.ToString();
        }

        /// <summary>
        /// Return payload length string.
        /// </summary>
        /// <returns>Payload length string containing payload length.</returns>
        public virtual void GetEPACommandPayloadLength(ref string payloadLength)
        {
            // Reports the inner length, which is "0" for this command.
            _ADVCMDTU.GetEPAPayloadLength(ref payloadLength);
        }

        /// <summary>
        /// Return payload string.
        /// </summary>
        /// <returns>Payload string containing payload.</returns>
        public virtual void GetEPACommandPayload(ref string payload)
        {
            // Cleared first because the inner method would otherwise add to whatever the caller
            // passed.
            payload = string.Empty;

            _ADVCMDTU.GetEPACommandPayload(ref payload);
        }

        /// <summary>
        /// Set advcmdtucmd's parameters from given payload string.
        /// </summary>
        /// <param name="payload">Payload string containing advcmdtucmd parameters.</param>
        public virtual void SetEPACommandPayload(string payload)
        {
            _ADVCMDTU.SetEPACommandPayload(payload);
        }

        public bool ADVCMDTUEquals(CADVCMDTU other)
        {
            return _ADVCMDTU.Equals(other);
        }

        #endregion

        #region Interface Implementation - INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
