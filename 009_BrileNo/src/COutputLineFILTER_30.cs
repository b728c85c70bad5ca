#region Using Directives


using System;

#endregion // Using Directives

namespace BrileNo
{
    /// <summary>
    /// Output Line Datatype : FILTER_30
    /// </summary>
    public class COutputLineFILTER_30 : IOutputLineFILTER_30, System.ComponentModel.INotifyPropertyChanged
    {
        #region Constructors/Destructors

        public COutputLineFILTER_30()
        {

            SetDefaultValues();
        }
        /// <summary>
        /// this() applies the default before the copy.
        /// </summary>
        public COutputLineFILTER_30(COutputLineFILTER_30 outputlinefilter_30) : this()
        {
            SetValues(outputlinefilter_30);
        }
        ~COutputLineFILTER_30()
        {
        }
        #endregion //Constructors/Destructors

        #region Publics
        /// <summary>
        /// The current ID of the datatype.
        /// </summary>
        public UInt32 ID
        {
            get { return _OutputLineFILTER_30.ID; }
            set 
            {
                UInt32 newValue = value;
                // IDs above 0xFFFFFF00 (4294967040) are stored as that maximum. Every stored ID
                // raises PropertyChanged, even when unchanged.
                if (newValue > BrileNo.COutputLineFILTER_30.ID_Max)
                    newValue = BrileNo.COutputLineFILTER_30.ID_Max;
                else if (newValue < BrileNo.COutputLineFILTER_30.ID_Min)
                    newValue = BrileNo.COutputLineFILTER_30.ID_Min;
                if (IsValidID(newValue))
                {
                    _OutputLineFILTER_30.ID = newValue;
                    OnPropertyChanged("ID");
                }
            }
        }

        public static UInt32 ID_Max { get { return 0xFFFFFF00; } }
        public static UInt32 ID_Min { get { return 0; } }
        public static UInt32 ID_Default { get { return 0; } }
        public static UInt32 ID_Increment { get { return 1; } }
        public static Byte   ID_Precision { get { return 1; } }
        public static bool   ID_ReadOnly { get { return false; } }
        public static UInt32 ID_ArrayCount { get { return 0; } }
        public static string ID_Description { get { return ""; } }
        public static UInt32 ID_ParameterNumber { get { return 0; } }
        public static UInt32 ID_MaxParameterSize { get { return 0; } }
        public static UInt32 ID_PropertyID { get { return 286; } }

        /// <summary>
        /// Sets default values
        /// </summary>
        public virtual void SetDefaultValues()
        {
            // Goes through the setter, so PropertyChanged is raised for ID 0.
            ID = BrileNo.COutputLineFILTER_30.ID_Default;
        }
        /// <summary>
        /// Sets the values to the ones in the outputline passed in
        /// </summary>
        /// <param name="outputlinefilter_30">The outputline to get the values from</param>
        public void SetValues(BrileNo.COutputLineFILTER_30 outputlinefilter_30)
        {
            // The argument must not be null. The ID is copied through the setter.
            ID = outputlinefilter_30.ID;
        }

        /// <summary>
        /// Determines whether the specified Object is equal to the current Object.
        /// </summary>
        /// <param name="other">The Object to compare with the current Object.</param>
        /// <returns>true if the specified Object is equal to the current
        /// Object; otherwise, false.</returns>
        public override bool Equals(object other)
        {
            // Equality rests on the ID alone.
            return other is COutputLineFILTER_30
                   && _OutputLineFILTER_30.ID == ((COutputLineFILTER_30)other)._OutputLineFILTER_30.ID;
        }
        /// <summary>
        /// Gets the hashcode of the datatype
        /// </summary>
        /// <returns>The Hashcode</returns>
        public override int GetHashCode()
        {
            return _OutputLineFILTER_30.ID.GetHashCode();
        }
        /// <summary>
        /// Checks this datatype's values and determines if at least one of the values is valid
        /// </summary>
        /// <returns>Whether or not any of the values are valid</returns>
        public virtual bool IsValid()
        {
            // True whenever the stored ID is within range, which the setter already enforces.
            return IsValidID(_OutputLineFILTER_30.ID);
        }
        /// <summary>
        /// Gets the payload data for the current datatype as a payload object
        /// </summary>
        /// <param name="payload">out parameter; The payload</param>
        /// <returns>Whether or not the data was converted into a payload object with no errors</returns>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;

            // Payload type 94 carries only the 4-byte ID.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineFILTER_30, 2);
            try
            {
                UInt32 byteCounter = 0;
                byte[] arrayOfData;
                // The buffer is exactly the 4 bytes of the ID.
                UInt32 arrayLen = sizeof(UInt32); // data size in bytes
                payload.Payload = new byte[arrayLen];

                arrayOfData = BitConverter.GetBytes(_OutputLineFILTER_30.ID);
                arrayOfData.CopyTo(payload.Payload, byteCounter);
                byteCounter += (uint)arrayOfData.Length;

                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                success = false;
            }
            return success;
        }
        /// <summary>
        /// Sets the current object values from the payload object
        /// </summary>
        /// <param name="payload">The payload object containing the information to be set to the current object</param>
        /// <param name="isCopy">Incase of OutputLine copy we wouldn't assign ID of the paylod. Useful function for buddy payload stuff.</param>
        /// <returns>Whether or not the payload object was read without any errors</returns>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool success = true;
            // Any other type returns false and leaves the ID alone.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineFILTER_30)
            {
                try
                {
                    UInt32 arrayOffset = 0;

					// With isCopy nothing is read, and a matching type still returns true.
					if (!isCopy)
					{
		                // Needs at least 4 bytes. A shorter array throws, and the method returns
		                // false.
		                ID = BitConverter.ToUInt32(payload.Payload, (int)arrayOffset);
					}
                    arrayOffset += 4;
                }
                catch
                {
                    success = false;
                }
            }
            else
            {
                success = false;
            }
            return success;
        }
        /// <summary>
        /// Gets the information for this datatype in EPA Config format
        /// </summary>
        /// <param name="configString">out parameter; the EPA string associated with this datatype</param>
        public virtual void GetEPAConfigString(ref string configString)
        {
            // Sub-block 32 goes into the beginning, but the overload it calls writes no lines, so
            // configString comes back unchanged.
            UInt16 subBlockNumber = 32;
            string configBeginning = (string.Format("{0},{1},", subBlockNumber, ID));
            GetEPAConfigString(configBeginning, ref configString);
        }
        /// <summary>
        /// Gets the information for this datatype in EPA Config format
        /// </summary>
        /// <param name="configBeginning">The beginning of the EPA string (usually the subblock number and ID)</param>
        /// <param name="configString">out parameter; the EPA string associated with this datatype</param>
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
        }
        /// <summary>
        /// Gets the information for this datatype in group EPA Config format
        /// </summary>
        /// <param name="configString">out parameter; the EPA string associated with this datatype</param>
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Replaces configString, so ID 7 gives "32,7".
            UInt16 subBlockNumber = 32;
            configString = string.Format("{0},{1}",subBlockNumber, ID);
        }
        /// <summary>
        /// Gets the information for this datatype in EPA Macro string format
        /// </summary>
        /// <param name="prefix">prefix in EPA string, usually command name</param>
        /// <param name="subBlockNumber">sub block number in EPA string</param>
        /// <param name="parameterNumber">parameter number in EPA string</param>
        /// <param name="macrostring">out parameter; the macro EPA string associated with this datatype</param>
        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            // This type has no parameters beyond its ID, so macrostring is never assigned here.
            string begin = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
        }
        /// <summary>
        /// Gets the maximum payload size in EPA format
        /// </summary>
        /// <param name="payloadLength">out parameter; the payload size in EPA format</param>
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // ID_MaxParameterSize is 0, so the result is "0".
            uint maxLength = BrileNo.COutputLineFILTER_30.ID_MaxParameterSize;
            payloadLength = string.Format("{0}", maxLength);
        }
        /// <summary>
        /// Gets the payload of this datatype in EPA payload format
        /// </summary>
        /// <param name="payload">out parameter; the EPA string associated with this datatype</param>
        public virtual void GetEPACommandPayload(ref string payload)
        {
        }
        /// <summary>
        /// Sets the value of this datatype from an EPA payload string
        /// </summary>
        /// <param name="payload">The EPA string to get the information from</param>
        public virtual void SetEPACommandPayload(string payload)
        {
        }
        #endregion //Publics

        #region Protected Methods
        /// <param name="id">ID value to check for withing bounds</param>
        protected bool IsValidID(UInt32 id)
        {
            bool isValid = true;
                 if (id < BrileNo.COutputLineFILTER_30.ID_Min) isValid = false;
                 else if (id > BrileNo.COutputLineFILTER_30.ID_Max) isValid = false;
            else if (((id - BrileNo.COutputLineFILTER_30.ID_Min) % BrileNo.COutputLineFILTER_30.ID_Increment) != 0) 
            {
                if (id != BrileNo.COutputLineFILTER_30.ID_Max) isValid = false; // special case
            }
            return isValid;
        }

        #endregion //Protected Methods

        #region Private Methods

        /// <summary>
        /// GetPayloadData writes the ID itself with BitConverter, so this layout does not define
        /// the packet.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private struct SOutputLineFILTER_30
        {
            public UInt32 ID;
        }
        private COutputLineFILTER_30.SOutputLineFILTER_30 _OutputLineFILTER_30;
        #endregion //Private Methods

        #region Events
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
        #endregion //Events
    }
}
