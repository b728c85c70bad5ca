using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace BrileNo
{
    public class COutputLineFILTER_5 : IOutputLineFILTER_5, INotifyPropertyChanged
    {
        #region public data members

        COutputLineFILTER_5.SOutputLineFILTER_5 _OutputLineFILTER_5;

        #endregion

        #region constructor/destructor

        public COutputLineFILTER_5()
        {
            
            // ID is set through its setter, so PropertyChanged fires before any handler can be
            // attached.
            SetDefaultValues();
        }
        
        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="outputlinefilter_5">Object to copy</param>
        public COutputLineFILTER_5(COutputLineFILTER_5 outputlinefilter_5) : this()
        {
            // Defaults are applied first, then ID is copied through the setter. A null argument
            // throws NullReferenceException.
            SetValues(outputlinefilter_5);
        }
        ~COutputLineFILTER_5()
        {
			          
        }
        #endregion required properties

        #region public properties

        
        public uint ID
        {
            get { return _OutputLineFILTER_5.ID; }
            set
            {
                uint IDtemp = value;
                // IDs above 4294967040 are clamped to it. Every accepted assignment raises
                // PropertyChanged, even when the value is unchanged.
                if (IDtemp > ID_Max)
                    IDtemp = ID_Max;
                if (IDtemp < ID_Min)
                    IDtemp = ID_Min;
                if (IsValidID(IDtemp))
                {
                    _OutputLineFILTER_5.ID = IDtemp;
                    OnPropertyChanged("ID");
                }
            }
        }
        
        public static uint ID_Max {
            get {return 4294967040;}
        }
        public static uint ID_Min {
            get {return 0;}
        }
        public static uint ID_Default {
            get {return 0;}
        }
        public static uint ID_Increment {
            get {return 1;}
        }
        public static byte ID_Precision {
            get {return 1;}
        }
        public static bool ID_ReadOnly {
            get {return false;}
        }
        public static uint ID_ArrayCount {
            get {return 0;}
        }
        public static string ID_Description {
            get {return "";}
        }
        public static uint ID_ParameterNumber {
            get {return 0;}
        }
        public static uint ID_MaxParameterSize {
            get {return 0;}
        }
        public static uint ID_PropertyID {
            get {return 286;}
        }
        #endregion

        #region public methods

        /// <summary>
        /// Set the object and all the encapsulated objects default values
        /// </summary>
        public virtual void SetDefaultValues()
        {
            ID = ID_Default;
        }
        

        /// <summary>
        /// Set the value of all the object exposed parameters and ecapsulated objects user parameters
        /// </summary>
        /// <param name="outputlinefilter_5"></param>
        public void SetValues(COutputLineFILTER_5 outputlinefilter_5)
        {
            ID = outputlinefilter_5.ID;
        }
        
        /// <summary>
        /// Checks if two COutputLineFILTER_5 objects are equal
        /// </summary>
        /// <param name="other">Object being tested for equality</param>
        /// <returns>True if Equals, otherwise false</returns>
        public override bool Equals(Object other)
        {
            // Equality rests on ID alone, so any two instances with the same ID are equal.
            return other is COutputLineFILTER_5 &&
                this._OutputLineFILTER_5.ID == ((COutputLineFILTER_5)other)._OutputLineFILTER_5.ID;
        }

         public override int GetHashCode()
        {
            return _OutputLineFILTER_5.ID.GetHashCode();
        }        
        
        /// <summary>
        /// Determines if COutputLineFILTER_5 object is valid
        /// </summary>
        /// <returns>True if valid, otherwise false</returns>
        public virtual bool IsValid()
        {
            return 
            IsValidID(_OutputLineFILTER_5.ID);
        }

        #region public methods

        /// <summary>
        /// Populates TCP Payload with class data
        /// </summary>
        /// <param name="payload">TCP Payload object instance to populate</param>
        /// <returns>True if populated, otherwise false</returns>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool ret = true;
            // Payload type 69 carries only the ID, as 4 bytes at offset 0 in host byte order.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineFILTER_5, 2);

            try
            {
                uint byteCount = 0;
                uint maxLength = 4;
                payload.Payload = new byte[maxLength];
                System.BitConverter.GetBytes(_OutputLineFILTER_5.ID).CopyTo(payload.Payload, byteCount);
                byteCount += 4;
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Assigns the TCP Payload data to the class data
        /// </summary>
        /// <param name="payload">The populated object containing data to assign to class data</param>
        /// <param name="isCopy">A flag to indicate only copy a portion of the payload from a device.  Instance id is not copied if flag is true.</param>
        /// <returns>True if paraeters set, otherwise false</returns>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool ret = true;
            // Only type 69 is accepted. Anything else returns false and leaves ID unchanged.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineFILTER_5)
            {
                try
                {
                    uint byteCount = 0;
                    // With isCopy nothing is assigned, yet the call still returns true for a type
                    // 69 payload.
                    if (!isCopy)
                     {
                        // A payload shorter than 4 bytes makes BitConverter throw. The exception
                        // is caught and reported as false, and ID stays as it was.
                        ID = System.BitConverter.ToUInt32(payload.Payload, (Int32)byteCount);
                    }
                    byteCount += 4;
                }
                catch
                {
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        public virtual void GetEPAConfigString(ref string configString)
        {
            // The overload below adds nothing, so configString comes back as it was passed in.
            string configBeginning = string.Format("{0},{1},",Constants.OutputLineFILTER_5_BlockNumber,ID);
            GetEPAConfigString(configBeginning, ref configString);
        }

        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
        }

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // This overwrites configString. For example, ID 12 gives "7,12".
            configString = string.Format("{0},{1}",Constants.OutputLineFILTER_5_BlockNumber,ID);
        }

        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            string paramBeginning = string.Format("{0},{1},{2},",prefix, subBlockNumber, parameterNumber);
        }
        
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
           uint payloadLengthNum = 0;
        // ID_MaxParameterSize is 0, so the result is always "0".
        payloadLengthNum += ID_MaxParameterSize;
            payloadLength = string.Format("{0}",payloadLengthNum);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
        }

        public virtual void SetEPACommandPayload(string payload)
        {
        }
        #endregion

        #region protected methods

        /// <summary>
        /// Determines if ID is valid
        /// </summary>
        /// <param name="id">Value to test validity</param>
        /// <returns></returns>
       protected bool IsValidID(uint id)
        {
            bool ret = true;
            // Accepts 0 through 4294967040, the same bound as ID_Max.
            if (id < 0|| id > 4294967040)
            {
                ret = false;
            }
            else if ((id - 0) % 1 != 0 && id != 4294967040)
            {
                ret = false;
            }
            return ret;
        }

        #endregion

        #region INotifyPropertyChanged members

      
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
           if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
        #endregion

        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SOutputLineFILTER_5
        {
            public uint ID;
        }

   } // End of class
} // End of namespace
