/*
 * Two classes each hold one unsigned ID, for the OutputLineFILTER_31 and OutputLineFILTER_32 data
 * types, and move it between a property, a 4-byte packet payload and comma-separated config
 * strings. Each class keeps the ID in a private one-field struct. Writes through the property and
 * the copy, default and payload paths go through the ID setter, which clamps to ID_Min..ID_Max,
 * checks IsValidID and raises PropertyChanged. GetPayloadData writes the struct into a C1Packet
 * payload tagged with the class's data type, and SetPayloadData reads it back only when the
 * payload's type tag matches.
 */
using System;

namespace BrileNo
{
	///////////////////////////////////////////////////////////
	// COutputLineFILTER_31
	public class COutputLineFILTER_31 : IOutputLineFILTER_31, System.ComponentModel.INotifyPropertyChanged
	{
		#region Construction and Destruction

		/// <summary>
		/// Builds the default state through SetDefaultValues, so ID starts at ID_Default (0) via
		/// the setter; no handler can be attached yet, so the PropertyChanged it raises reaches
		/// nobody.
		/// </summary>
		public COutputLineFILTER_31()
		{
			SetDefaultValues();
		}
		/// <summary>
		/// Chains to the default constructor first, then copies the source's ID through the setter;
		/// a null source throws when its ID is read.
		/// </summary>
		public COutputLineFILTER_31(COutputLineFILTER_31 outputlinefilter_31)
			: this()
		{
			SetValues(outputlinefilter_31);
		}

		~COutputLineFILTER_31() {}
		#endregion Construction and Destruction

		#region Public Methods
		/////////////////////////////////////////////////////
		// Property: ID
		public uint ID
		{
			get { return _OutputLineFILTER_31.ID; }
			// Clamps before validating, so out-of-range input is pulled to a bound rather than
			// rejected: setting 4294967295 stores ID_Max (4294967040). After the clamp only the
			// increment test in IsValidID could refuse a value, and with ID_Increment 1 none is
			// refused; a refused value would keep the old ID and raise no event.
			set 
			{
				uint val = value;
				if (val > ID_Max)
					val = ID_Max;
				if (val < ID_Min)
					val = ID_Min;
				if (IsValidID(val))
				{
					_OutputLineFILTER_31.ID = val;
					OnPropertyChanged("ID");
				}
			}
		}
		/// <summary>
		/// The ID_* members are fixed metadata read by the setter, IsValidID, SetDefaultValues and
		/// GetEPAPayloadLength; changing ID_Min, ID_Max or ID_Increment changes which IDs the
		/// setter stores.
		/// </summary>
		public static uint ID_Max { get { return 4294967040; } }
		public static uint ID_Min { get { return 0; } }
		public static uint ID_Default { get { return 0; } }
		public static uint ID_Increment { get { return 1; } }
		public static byte ID_Precision { get { return 1; } }
		public static bool ID_ReadOnly { get { return false; } }
		public static uint ID_ArrayCount { get { return 0; } }
		public static string ID_Description { get { return ""; } }
		public static uint ID_ParameterNumber { get { return 0;} }
		public static uint ID_MaxParameterSize { get { return 0; } }
		public static uint ID_PropertyID { get { return 286; } }

		// initialize data to default values
		public virtual void SetDefaultValues()
		{
			ID = ID_Default;
		}

		public void SetValues(COutputLineFILTER_31 outputlinefilter_31)
		{
			ID = outputlinefilter_31.ID;
		}

		public override bool Equals(object other)
		{
			// Compares the wrapped structs by value, so two distinct instances with the same ID
			// are equal.
			return other is COutputLineFILTER_31 && _OutputLineFILTER_31.Equals(((COutputLineFILTER_31)other)._OutputLineFILTER_31);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		#endregion Public Methods

		#region IPayloadEP Interface
		// check all data for valid values
		public virtual bool IsValid()
		{
			// Runs the same range and increment check the setter applies, on the stored value
			// directly.
			if (!IsValidID(_OutputLineFILTER_31.ID))
				return false;
			return true;
		}

		// get the payload data for the current configuration
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			// Allocates a fresh 4-byte array matching the single uint field; BitConverter writes
			// the ID in host byte order, so ID 5 becomes 05 00 00 00 on a little-endian machine.
			// An exception is logged to debug output and makes the result false instead of
			// propagating.
			bool retVal = true;
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineFILTER_31, 2);

            try
            {
                uint payloadIndex = 0;
                uint payloadSize = 4;
                payload.Payload = new byte[payloadSize];

                BitConverter.GetBytes(_OutputLineFILTER_31.ID).CopyTo(payload.Payload, payloadIndex); payloadIndex += 4;

                // Runs last, after Payload has been assigned and all 4 bytes written.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch (Exception ex)
            {
               	System.Diagnostics.Debug.WriteLine(ex.Message);
				retVal = false;
            }

			return retVal;
		}

		// set the configuration with the payload data
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			// Returns false without touching ID when the payload's type tag belongs to another
			// data type. The value is stored through the ID setter, so it is clamped, validated
			// and announced like any other write. A null payload array or one shorter than 4 bytes
			// makes BitConverter.ToUInt32 throw, which is caught and reported as false.
			bool retVal = true;

			if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineFILTER_31)
			{
                try
                {
                    uint payloadIndex = 0;

                    // With isCopy set, the value is skipped but the index still advances past its
                    // 4 bytes, keeping the read offset in step with the layout GetPayloadData
                    // writes.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)payloadIndex); 
                    }
                    payloadIndex += 4;
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine(ex.Message);
                    retVal = false;
                }
			}
			else
				retVal = false;
			
			return retVal;
		}

        // get the configuration string for this payload
        public virtual void GetEPAConfigString(ref string configString)
        {
            // Builds "block,ID," with a trailing comma, e.g. ID 7 gives "<block>,7,", and passes
            // it to the two-argument overload as the string's beginning; configString changes only
            // by what that overload does.
            string config = string.Format("{0},{1},", Constants.OutputLineFILTER_31_BlockNumber, ID);
            GetEPAConfigString(config, ref configString);
        }
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
        }
        // get the configuration string for this payload as part of a group
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Writes straight into configString and leaves no trailing comma: ID 7 gives
            // "<block>,7".
            configString = string.Format("{0},{1}", Constants.OutputLineFILTER_31_BlockNumber, ID);
        }
        // get the macro string for this payload
        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
        }
        // get the payloadLength string for this payload
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // Reports ID_MaxParameterSize as text, which is "0" for this class.
            uint maxParamSize = ID_MaxParameterSize;
            payloadLength = string.Format("{0}", maxParamSize);
        }
        // get the command payload string for this payload
        public virtual void GetEPACommandPayload(ref string payload)
        {
            // Do nothing
        }
        public virtual void SetEPACommandPayload(string payload)
        {
            // Do nothing
        }
        #endregion IPayloadEP Interface

        #region Protected Methods
        /////////////////////////////////////////////////////
        // Validate members
        protected bool IsValidID(uint id)
        {
            // Rejects values outside ID_Min..ID_Max, then requires the offset from ID_Min to be a
            // multiple of ID_Increment, while accepting ID_Max even when it is off that grid. With
            // ID_Increment 1 every in-range value passes, so 0 and 4294967040 both return true.
            bool retVal = true;
            if (id < ID_Min || id > ID_Max)
                retVal = false;
            else if ((id - ID_Min) % ID_Increment != 0)
            {
                if (id != ID_Max)
                    retVal = false;
            }

            return retVal;
        }
        #endregion Protected Methods

        #region Data Members
        /// <summary>
        /// Sequential layout with Pack 1 keeps the struct to its one 4-byte uint, the same size the
        /// payload uses.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto, Pack = 1)]
        private struct SOutputLineFILTER_31
        {
            public uint ID;
        }
        private SOutputLineFILTER_31 _OutputLineFILTER_31;

        #region INotifyPropertyChanged Members
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(String name)
		{
			// Raises the event only when at least one handler is attached; with none, property
			// changes go unreported.
			if (PropertyChanged != null)
				PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
		}
        #endregion INotifyPropertyChanged Members
        #endregion Data Members
	}


	///////////////////////////////////////////////////////////
	// COutputLineFILTER_32
	public class COutputLineFILTER_32 : IOutputLineFILTER_32, System.ComponentModel.INotifyPropertyChanged
	{
		#region Construction and Destruction

		/// <summary>
		/// Same initialization as COutputLineFILTER_31: ID starts at 0 through the setter.
		/// </summary>
		public COutputLineFILTER_32()
		{
			SetDefaultValues();
		}
		public COutputLineFILTER_32(COutputLineFILTER_32 outputlinefilter_32)
			: this()
		{
			SetValues(outputlinefilter_32);
		}

		~COutputLineFILTER_32() {}
		#endregion Construction and Destruction

		#region Public Methods
		/////////////////////////////////////////////////////
		// Property: ID
		public uint ID
		{
			get { return _OutputLineFILTER_32.ID; }
			// Clamps into ID_Min..ID_Max before IsValidID, so setting 4294967295 stores 4294967040
			// and raises PropertyChanged for "ID".
			set 
			{
				uint val = value;
				if (val > ID_Max)
					val = ID_Max;
				if (val < ID_Min)
					val = ID_Min;
				if (IsValidID(val))
				{
					_OutputLineFILTER_32.ID = val;
					OnPropertyChanged("ID");
				}
			}
		}
		public static uint ID_Max { get { return 4294967040; } }
		public static uint ID_Min { get { return 0; } }
		public static uint ID_Default { get { return 0; } }
		public static uint ID_Increment { get { return 1; } }
		public static byte ID_Precision { get { return 1; } }
		public static bool ID_ReadOnly { get { return false; } }
		public static uint ID_ArrayCount { get { return 0; } }
		public static string ID_Description { get { return ""; } }
		public static uint ID_ParameterNumber { get { return 0;} }
		public static uint ID_MaxParameterSize { get { return 0; } }
		public static uint ID_PropertyID { get { return 286; } }

		// initialize data to default values
		public virtual void SetDefaultValues()
		{
			ID = ID_Default;
		}

		public void SetValues(COutputLineFILTER_32 outputlinefilter_32)
		{
			ID = outputlinefilter_32.ID;
		}

		public override bool Equals(object other)
		{
			// Equality is by stored ID value, not by object identity.
			return other is COutputLineFILTER_32 && _OutputLineFILTER_32.Equals(((COutputLineFILTER_32)other)._OutputLineFILTER_32);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		#endregion Public Methods

		#region IPayloadEP Interface
		// check all data for valid values
		public virtual bool IsValid()
		{
			if (!IsValidID(_OutputLineFILTER_32.ID))
				return false;
			return true;
		}

		// get the payload data for the current configuration
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			// Packs ID into a new 4-byte array under the OutputLineFILTER_32 type tag; exceptions
			// are logged and give false.
			bool retVal = true;
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineFILTER_32, 2);

            try
            {
                uint payloadIndex = 0;
                uint payloadSize = 4;
                payload.Payload = new byte[payloadSize];

                BitConverter.GetBytes(_OutputLineFILTER_32.ID).CopyTo(payload.Payload, payloadIndex); payloadIndex += 4;

                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch (Exception ex)
            {
               	System.Diagnostics.Debug.WriteLine(ex.Message);
				retVal = false;
            }

			return retVal;
		}

		// set the configuration with the payload data
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool retVal = true;

			// A payload tagged with any other type, including OutputLineFILTER_31, is refused with
			// false and ID left unchanged.
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineFILTER_32)
			{
                try
                {
                    uint payloadIndex = 0;

                    // isCopy leaves ID untouched while still stepping the index past its 4 bytes.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)payloadIndex); 
                    }
                    payloadIndex += 4;
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine(ex.Message);
                    retVal = false;
                }
			}
			else
				retVal = false;
			
			return retVal;
		}

        // get the configuration string for this payload
        public virtual void GetEPAConfigString(ref string configString)
        {
            // Produces "block,ID," for this type's block number and passes it on as the string's
            // beginning.
            string config = string.Format("{0},{1},", Constants.OutputLineFILTER_32_BlockNumber, ID);
            GetEPAConfigString(config, ref configString);
        }
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
        }
        // get the configuration string for this payload as part of a group
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Group form without trailing comma, e.g. ID 12 gives "<block>,12".
            configString = string.Format("{0},{1}", Constants.OutputLineFILTER_32_BlockNumber, ID);
        }
        // get the macro string for this payload
        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
        }
        // get the payloadLength string for this payload
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            uint maxParamSize = ID_MaxParameterSize;
            payloadLength = string.Format("{0}", maxParamSize);
        }
        // get the command payload string for this payload
        public virtual void GetEPACommandPayload(ref string payload)
        {
            // Do nothing
        }
        public virtual void SetEPACommandPayload(string payload)
        {
            // Do nothing
        }
        #endregion IPayloadEP Interface

        #region Protected Methods
        /////////////////////////////////////////////////////
        // Validate members
        protected bool IsValidID(uint id)
        {
            // Same check as in COutputLineFILTER_31: in range, and either on the ID_Increment grid
            // or equal to ID_Max.
            bool retVal = true;
            if (id < ID_Min || id > ID_Max)
                retVal = false;
            else if ((id - ID_Min) % ID_Increment != 0)
            {
                if (id != ID_Max)
                    retVal = false;
            }

            return retVal;
        }
        #endregion Protected Methods

        #region Data Members
        /// <summary>
        /// One uint at Pack 1 keeps the struct at 4 bytes, matching payloadSize in GetPayloadData.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto, Pack = 1)]
        private struct SOutputLineFILTER_32
        {
            public uint ID;
        }
        private SOutputLineFILTER_32 _OutputLineFILTER_32;

        #region INotifyPropertyChanged Members
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(String name)
		{
			// With no attached handler the change is not reported.
			if (PropertyChanged != null)
				PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
		}
        #endregion INotifyPropertyChanged Members
        #endregion Data Members
	}

}
