/*
 * Keeps one unsigned 32-bit ID for a microphone filter block and converts it among a clamped,
 * change-notifying property, a four-byte packet payload tagged with this block's data type, and
 * comma-separated EPA strings starting with the block number. Construction, SetValues and
 * SetPayloadData all assign through the ID setter, so values are clamped to 0..0xFFFFFF00 and a
 * notification is raised on every write. The static ID_ properties describe the parameter's limits
 * and metadata; the setter clamps against ID_Max and ID_Min.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Collections.Generic;


namespace BrileNo
{
    public class CMicrophoneFILTER_18 : IMicrophoneFILTER_18, INotifyPropertyChanged
    {
        #region Member Data Declarations
        #region Structs
        /// <summary>
        /// Sequential layout packed to one byte keeps this one-field struct at four bytes with no
        /// padding, the same length as the payload produced for it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SMicrophoneFILTER_18
        {
            public UInt32 ID;
        }
        #endregion

        /// <summary>
        /// Storage for ID; it begins zeroed and only the ID setter assigns it.
        /// </summary>
        private SMicrophoneFILTER_18 _MicrophoneFILTER_18;
        #endregion


        #region Constructors
        public CMicrophoneFILTER_18()
        {
            // SetDefaultValues is virtual, so a derived class's override runs from here, before
            // that class's constructor body.
            SetDefaultValues();
        }


        public CMicrophoneFILTER_18(CMicrophoneFILTER_18 microphonefilter_18)
            : this()
        {
            // Defaults are set through this() first, and then the source ID is copied through the
            // setter; a null argument throws NullReferenceException in SetValues.
            SetValues(microphonefilter_18);
        }

        ~CMicrophoneFILTER_18()
        {
        }
        #endregion

        #region Member Property Accessors

        public UInt32 ID
        {
            get
            {
                return _MicrophoneFILTER_18.ID;
            }
            set
            {
                // Input beyond the limits is clamped instead of refused, so 0xFFFFFFFF ends up as
                // 0xFFFFFF00.
                UInt32 tempvalue = value;
                if (tempvalue > ID_Max)
                {
                    tempvalue = ID_Max;
                }
                if (tempvalue < ID_Min)
                {
                    tempvalue = ID_Min;
                }
                // Every clamped value passes IsValidID, so each write stores the value and raises
                // ID, even when nothing changed.
                if (IsValidID(tempvalue))
                {
                    _MicrophoneFILTER_18.ID = tempvalue;
                    OnPropertyChanged("ID");
                }
            }
        }

        #endregion

        //Static Methods
        #region Static methods

        static public UInt32 ID_Max
        {
            get
            {
                // IsValidID uses the same literal, so the two must change together; a higher limit
                // here alone causes writes above 0xFFFFFF00 to be silently dropped.
                return 0xFFFFFF00;
            }
        }
        static public UInt32 ID_Min
        {
            get
            {
                return 0x00000000;
            }
        }
        static public UInt32 ID_Default
        {
            get
            {
                // Assigned through the setter by SetDefaultValues, so a fresh object holds 0 and
                // has already raised one notification before subscription is possible.
                return 0x00000000;
            }
        }
        static public UInt32 ID_Increment
        {
            get
            {
                // This is the step checked by IsValidID's modulo test; at 1, all in-range values
                // lie on the grid.
                return 0x0000000001;
            }
        }
        static public Byte ID_Precision
        {
            get
            {
                return 1;
            }
        }

        static public bool ID_ReadOnly
        {
            get
            {
                return false;
            }
        }
        static public UInt32 ID_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        static public string ID_Description
        {
            get
            {
                return "";
            }
        }
        static public UInt32 ID_ParameterNumber
        {
            get
            {
                return 0x00000000;
            }
        }
        static public UInt32 ID_MaxParameterSize
        {
            get
            {
                // GetEPAPayloadLength formats this value, giving "0".
                return 0;
            }
        }
        static public UInt32 ID_PropertyID
        {
            get
            {
                return 0x011E;
            }
        }


        public virtual void SetDefaultValues()
        {
            ID = ID_Default;
        }


        public void SetValues(CMicrophoneFILTER_18 microphonefilter_18)
        {
            // Assigning through the setter re-clamps the copied value and raises a notification on
            // this object.
            ID = microphonefilter_18.ID;
        }


        public override bool Equals(object other)
        {
            bool returnValue = false;

            // Only ID is compared; an instance of a derived class passes the is test and is equal
            // when its ID matches.
            returnValue = other is CMicrophoneFILTER_18 && _MicrophoneFILTER_18.ID == ((CMicrophoneFILTER_18)other)._MicrophoneFILTER_18.ID;
            return returnValue;
        }

        // Getting around compiler warning.
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        // Interface Methods
        public virtual bool IsValid()
        {
            // Runs the stored value through the same range and step checks the setter depends on.
            return IsValidID(_MicrophoneFILTER_18.ID);
        }
        
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool returnValue = true;
            Int16 payloadLength;
            // Because InitPayload is called before the try, the out parameter holds this block's
            // data type even when the method later returns false.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.MicrophoneFILTER_18, 2);
            UInt32 offset = 0;
            UInt32 dataLength;


            try
            {
                // Loop.
                // For each entry.
                offset = 0;
                // The ID is written as four bytes at offset 0 in the machine's byte order; for
                // example, 0x0000012C gives 2C 01 00 00 on little-endian hardware.
                dataLength = 4;
                payloadLength = (Int16)(dataLength);
                payload.Payload = new Byte[payloadLength];
                BitConverter.GetBytes(_MicrophoneFILTER_18.ID).CopyTo(payload.Payload, offset);
                offset += 4;              
                // End of Loop for each entry.

                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any failure while building the array or computing the length is swallowed, and
                // only false is returned.
                returnValue = false;
            }

            return returnValue;
        }


        public virtual  bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool returnValue = true;
            // A mismatched payload type is refused without changing ID.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.MicrophoneFILTER_18)
            {
                try
                {
                    UInt32 offset = 0;
                    // isCopy true skips reading, leaves ID as it was, and still returns true.
                    if (!isCopy)
                    {
                        // Reads four bytes from offset 0 and assigns them through the setter, so
                        // 0xFFFFFFFF is stored as 0xFFFFFF00; a null or too-short array throws,
                        // and the method returns false.
                        ID = BitConverter.ToUInt32(payload.Payload, (int)offset);
                    }
                    offset += 4;
                    
                }
                catch
                {
                    returnValue = false;
                }
            }
            else
            {
                returnValue = false;
            }

            return returnValue;
        }


        // Convert functions to EPA config strings.
        // Pass in a string that is built by group/array count functions.
        public virtual  void GetEPAConfigString(ref string configString)
        {
            // Prepares "<block number>,<ID>," (ID 5 gives "...,5,") and forwards it to the
            // two-argument overload, which determines configString.
            string configBeginning = string.Format("{0},{1},", Constants.MicrophoneFILTER_18_BlockNumber, ID);
            GetEPAConfigString(configBeginning, ref configString);
        }

        /// <summary>
        /// In this class the overload makes no change to configString; filling it is left to an
        /// override.
        /// </summary>
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {

        }
        

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Sets configString to the block number and ID with no trailing comma; for example, ID
            // 5 gives "<block>,5".
            configString = string.Format("{0},{1}", Constants.MicrophoneFILTER_18_BlockNumber, ID);
        }

        //Used by subblockmacrocommands and groups.
        public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
        {
            string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
        }

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // ID_MaxParameterSize is 0, so payloadLength is set to "0".
            UInt32 length = ID_MaxParameterSize;
            payloadLength = string.Format("{0}", length);
        }
        
        // Used by the macrocommand button. (We don't have macro commands, but i am leaving in the CPP incase a parameter needs a button in the future).
        // The function gets the command and parameters for the button. This function shouldn't be needed in most cases.
        public virtual  void GetEPACommandPayload(ref string payload)
        {         
        }

        
        // Sets the command and parameters for the button. This probably shouldn't be needed in most cases.
        public virtual void SetEPACommandPayload(string payload)
        {            
        }

        // End EPA interface methods.
        #endregion

        #region Helper Methods


        protected bool IsValidID(
            UInt32    id
            )
        {
            bool returnValue = true;

            // Values from 0 to 0xFFFFFF00 pass the range test. The step test rejects off-grid
            // values except the maximum. With a step of 1, nothing in range fails.
            if (id < 0x00000000 || id > 0xFFFFFF00)
            {
                returnValue = false;
            }
            else if ((id - 0x00000000) % 0x0001 != 0 && id != 0xFFFFFF00)
            {
                returnValue = false;
            }
            
            return returnValue;
        }
                

        #endregion

        #region Implementation of INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // The event is raised only when at least one handler is attached.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion


        #region Array & Subscription Support
        #endregion //Array & Subscription Support


    }


}
