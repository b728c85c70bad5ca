using System;

namespace BrileNo
{
    /// <summary>
    /// CMicrophone FILTER_30 Object class
    /// </summary>
    public class CMicrophoneFILTER_30 : IMicrophoneFILTER_30, System.ComponentModel.INotifyPropertyChanged
    {
        #region Local Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public CMicrophoneFILTER_30()
        {
            
            // Runs through the ID setter, so the default is range-checked and raises
            // PropertyChanged. No handler can be attached yet during construction.
            SetDefaultValues();
        }
        
        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="microphonefilter_30">CMicrophoneFILTER_30 object to copy into this new object</param>
        public CMicrophoneFILTER_30(CMicrophoneFILTER_30 microphonefilter_30)
            : this()
        {
            // Defaults are applied first by this(), then replaced by the source ID, which already
            // passed the same check.
            SetValues(microphonefilter_30);
        }
        
        /// <summary>
        /// Destructor
        /// </summary>
        ~CMicrophoneFILTER_30()
        {
        }

        #endregion

        #region Local Properties (Get/Set)

        /// <summary>
        /// Gets/Sets the Microphone FILTER_30 ID value
        /// </summary>
        public uint ID
        {
            get
            {
                return _MicrophoneFILTER_30.ID;
            }
            set
            {
                // IDs from 0xFFFFFF01 upward are ignored silently, with no exception and no event.
                if (IsValidID(value))
                {
                    _MicrophoneFILTER_30.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }

        #endregion

        #region Local Static Properties

        /// <summary>
        /// Gets the Microphone FILTER_30 ID Maximum Value
        /// </summary>
        static public uint ID_Max
        {
            // 0xFFFFFF00 is 4294967040. It is repeated as a literal in IsValidID, and the two must
            // stay equal.
            get { return 0xFFFFFF00; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_30 ID Minimum Value
        /// </summary>
        static public uint ID_Min
        {
            get { return 0; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_30 ID Default Value
        /// </summary>
        static public uint ID_Default
        {
            get { return 0; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_30 ID Increment Value
        /// </summary>
        static public uint ID_Increment
        {
            get { return 1; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_30 ID Precision Value
        /// </summary>
        static public byte ID_Precision
        {
            get { return 1; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_30 ID ReadOnly flag
        /// </summary>
        static public bool ID_ReadOnly
        {
            get { return false; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_30 ID Array Count
        /// </summary>
        static public uint ID_ArrayCount
        {
            get { return 0; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_30 ID Description
        /// </summary>
        static public string ID_Description
        {
            get { return ""; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_30 ID Parameter Number
        /// </summary>
        static public uint ID_ParameterNumber
        {
            get { return 0; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_30 ID Maximum Parameter Size for the EPA Command Payload
        /// </summary>
        static public uint ID_MaxParameterSize
        {
            // With no parameters besides ID, this 0 is the whole result of GetEPAPayloadLength.
            get { return 0; }
        }
        /// <summary>
        /// Gets the Microphone FILTER_30 ID Commonly Known PropertyID
        /// </summary>
        static public uint ID_PropertyID
        {
            get { return 257; }
        }
        #endregion

        #region Local Methods

        /// <summary>
        /// Allows the object to reset all its properties to its default values.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            //Set the CMicrophoneFILTER_30 object to the default values
            ID = 0;
        }
        /// <summary>
        /// Allows the object to set its properties to the values specified.
        /// </summary>
        /// <param name="microphonefilter_30">CMicrophoneFILTER_30 object to copy into this object</param>
        public void SetValues(CMicrophoneFILTER_30 microphonefilter_30)
        {
            // A null argument throws NullReferenceException. ID is the only state copied.
            ID = microphonefilter_30.ID;
        }
        /// <summary>
        /// Equals operator to determine if the value of object compared to this object are equal.
        /// </summary>
        /// <param name="other">Another CMicrophoneFILTER_30 object to compare with this</param>
        /// <returns>true if the objects are equal; otherwise, false if they are not equal</returns>
        public override bool Equals(object other)
        {
            // Two instances are equal when their IDs are equal; no other state exists.
            return ((other is CMicrophoneFILTER_30) && (_MicrophoneFILTER_30.ID == ((CMicrophoneFILTER_30)other)._MicrophoneFILTER_30.ID));
        }
        /// <summary>
        /// Returns a hash code for this CMicrophoneFILTER_30 object.
        /// </summary>
        /// <returns>The hash code for this CMicrophoneFILTER_30 object.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Checks to see if the data on the interface is valid
        /// </summary>
        /// <returns>true if the data is valid</returns>
        public virtual bool IsValid()
        {
            // check each property see if it is valid
            return ((IsValidID(_MicrophoneFILTER_30.ID))
                );
        }
        /// <summary>
        /// Gets the payload data associated with this object to be send to the EPA.
        /// </summary>
        /// <param name="payload">Out parameter representing the payload to send to the EPA</param>
        /// <returns>true if the payload was successfully made; otherwise, false</returns>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            // The binary form is payload type 59 holding only the 4-byte ID. It must match what
            // SetPayloadData accepts.
            bool retVal = true;

            // Initialize the payload
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.MicrophoneFILTER_30, 2);

            try
            {
                
                

                uint index = 0;
                // Fixed at 4 bytes, because ID is the only field.
                uint payloadLength = 4;

                // initialize length based on parameter values
                payload.Payload = new byte[payloadLength];

                

                // Set ID
                BitConverter.GetBytes(_MicrophoneFILTER_30.ID).CopyTo(payload.Payload, index);
                // Written in the machine's byte order by BitConverter, which is little-endian on
                // x86 and x64.
                index += sizeof(UInt32);

                // calculate the new payload length, as metadata may not be the same size as originally calculated.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch 
            {
                // Any exception ends up here. The caller must check the return value before using
                // the payload.
                retVal = false;
            }

            return retVal;
        }
        /// <summary>
        /// Sets the data for this object based on the payload received from interface.
        /// </summary>
        /// <param name="payload">Payload to parse for this object's data</param>
        /// <param name="isCopy">Indicates that we are supposed to copy data and ignore metadata like IDs</param>
        /// <returns>true if the payload was successfully parsed; otherwise, false</returns>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool retVal = true;

            // Only type 59 is parsed. Any other type leaves the ID unchanged.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.MicrophoneFILTER_30)
            {

                try
                {
                    uint index = 0;
                    // With isCopy set, nothing is read, so any type 59 payload returns true, even
                    // one with fewer than 4 bytes.
                    if (!isCopy) {
                        // Get ID
                        ID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    }
                    index += sizeof(UInt32);
                }
                catch 
                {
                    // Fewer than 4 bytes makes BitConverter throw, and the method returns false
                    // with the ID unchanged.
                    retVal = false;
                }
            }
            else
            {
                // The object is not changed on a type mismatch.
                retVal = false;
            }

            return retVal;
        }
        /// <summary>
        /// populate reference parameter with object's epa configuration string
        /// This function only generates the "config add" portion of the config string.
        /// </summary>
        /// <param name="configString">Object's config string (out)</param>
        public virtual void GetEPAConfigString( ref string configString )
        {
            /* Build the beginning of the config string */
            string configBeginning = string.Format("{0},{1},",
                Constants.MicrophoneFILTER_30_BlockNumber, ID);

            // Now handle the parameters of this object
            GetEPAConfigString(configBeginning, ref configString);
        }
        /// <summary>
        /// populate reference parameter with object's epa configuration string
        /// This function only generates the "config add" portion of the config string.
        /// </summary>
        /// <param name="configBeginning">Beginning of config string (to append to)</param>
        /// <param name="configString">Object's config string (out)</param>
        public virtual void GetEPAConfigString( string configBeginning, ref string configString )
        {

        }
        /// <summary>
        /// populate reference parameter with object's epa configuration string
        /// This function only generates the "group" portion of the config string.
        /// </summary>
        /// <param name="configString">Object's group config string (out)</param>
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            /* Build the beginning of the config string */
            configString = string.Format("{0},{1}",
                Constants.MicrophoneFILTER_30_BlockNumber, ID);
        }
        /// <summary>
        /// populate reference parameter with object's epa macro string
        /// </summary>
        /// <param name="prefix">Prefix for the macro command</param>
        /// <param name="subBlockNumber">The sub block number</param>
        /// <param name="parameterNumber">The parameter number to get the macro string for</param>
        /// <param name="macrostring">Output string that contains the macro for the parameter(s)</param>
        public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
        {
            // Build the beginning of the macro string
            string macroBeginning = string.Format("{0},{1},{2},",
                prefix, subBlockNumber, parameterNumber);

        }
        /// <summary>
        /// populate reference parameter with object's epa payload length
        /// </summary>
        /// <param name="payloadLength">Object's payload length</param>
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // this is the maximum size (if a parameter was missing the actual could be smaller)
            UInt32 lPayloadSize = ID_MaxParameterSize;

            // Always "0", because ID_MaxParameterSize is 0.
            payloadLength = string.Format("{0}", lPayloadSize);
        }
        /// <summary>
        /// populate reference parameter with object's EPA command payload
        /// </summary>
        /// <param name="payload">Object's EPA command payload</param>
        public virtual void GetEPACommandPayload(ref string payload)
        {
        }
        /// <summary>
        /// populate object's properties based on parameter value pairs from EPA command payload
        /// </summary>
        /// <param name="payload">Values from parsing the EPA command payload</param>
        public virtual void SetEPACommandPayload(string payload)
        {
        }
        #endregion

        #region Private/Protected Methods

        /// <summary>
        /// Checks to see if the value is in range
        /// </summary>
        /// <param name="id">uint value to check</param>
        /// <returns>true if the data is valid</returns>
        protected bool IsValidID( uint id )
        {
            // A uint is never negative and the step is 1, so only the upper limit of 0xFFFFFF00 is
            // enforced.
            bool retVal = true;

            // check maximum value
            if (id < 0 || id > 0xFFFFFF00)
            {
                retVal = false;
            }
            // check increment
            else if (((id - 0) % 1 != 0) && id != 0xFFFFFF00)
            {
                retVal = false;
            }

            return retVal;
        }

        #endregion
        
        #region Events

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // With no handlers attached, the change is stored without notification.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }

        #endregion

        #region Local Variables

        /// <summary>
        /// Properties values for this object
        /// </summary>
        private SMicrophoneFILTER_30 _MicrophoneFILTER_30;

        /// <summary>
        /// Structure representing the properties values for this object
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto, Pack = 1)]
        private struct SMicrophoneFILTER_30
        {
            /// <summary>
            /// This is the only stored value. It is the same 4 bytes written and read by the
            /// payload methods.
            /// </summary>
            public UInt32 ID;		
        }
        #endregion 
    }
}
