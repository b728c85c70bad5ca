/*
 * Holds a single ID for the FILTER_20 record and follows the same pattern as the other output-line
 * classes. The setter clamps, validates, stores and raises PropertyChanged. The binary payload is
 * only the 4-byte ID, and the EPA config, macro and command methods produce no parameter data.
 * Equals and GetHashCode both rely only on the ID.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace BrileNo
{

	/// <summary>
	/// Bindable wrapper whose only stored value is the ID.
	/// </summary>
	public class COutputLineFILTER_20 : IOutputLineFILTER_20, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SOutputLineFILTER_20
		{
			/// <summary>
			/// The only field, so the binary payload and equality depend on it alone.
			/// </summary>
			public UInt32 ID;
		};
    
        private SOutputLineFILTER_20 _OutputLineFILTER_20;

        // Constructors
        public COutputLineFILTER_20()
        {
		
            // Sets ID to 0 through the setter, which raises PropertyChanged.
            SetDefaultValues();
        }

        public COutputLineFILTER_20(COutputLineFILTER_20 outputlinefilter_20)
            : this()
        {
            SetValues(outputlinefilter_20);
        }

        ~COutputLineFILTER_20()
        {
        }

        // Properties
        public uint ID
        {
			get { return _OutputLineFILTER_20.ID; }
			// Values above ID_Max clamp down to it; the lower clamp never changes a uint because
			// ID_Min is 0.
			set
			{
			    if (value > ID_Max)
		            value = ID_Max;

		        if (value < ID_Min)
		            value = ID_Min;
		
			    if (IsValidID(value))
				{
					_OutputLineFILTER_20.ID = value;
					OnPropertyChanged("ID");
				}
			}
        }

        // Statics
        #region Property metadata strings as static properties
		public static uint ID_Max {get {return 4294967040;}}
		public static uint ID_Min {get {return 0;}}
		public static uint ID_Default {get {return 0;}}
		public static uint ID_Increment {get {return 1;}}
		public static byte ID_Precision {get {return 1;}}
		public static bool ID_ReadOnly {get {return false;}}
		public static uint ID_ArrayCount {get {return 0;}}
		public static string ID_Description {get {return "";}}
		public static uint ID_ParameterNumber {get {return 0;}}
		public static uint ID_MaxParameterSize {get {return 0;}}
		public static uint ID_PropertyID {get {return 286;}}
		#endregion

        // Methods
        #region Utility Methods

        public virtual void SetDefaultValues()
        {
            ID = ID_Default;
        }
        
        public void SetValues( COutputLineFILTER_20 outputlinefilter_20)
        {
            ID = outputlinefilter_20.ID;
        }

        public override bool Equals(object other)
        {
            return other is COutputLineFILTER_20 &&
                this._OutputLineFILTER_20.ID == ((COutputLineFILTER_20)other)._OutputLineFILTER_20.ID;
        }

        /// <summary>
        /// Hashes the ID, the same field Equals compares, so equal objects hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this._OutputLineFILTER_20.ID.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return (IsValidID(_OutputLineFILTER_20.ID));
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            
            // initialize the payload structure
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineFILTER_20, 2);
        
            try
            {
        
                uint offset = 0;
                // The payload is just the ID: 0 bytes of fields plus 4 bytes.
                UInt32 payloadSize = 0 + 4;

                payload.Payload = new Byte[payloadSize];

                BitConverter.GetBytes(this._OutputLineFILTER_20.ID).CopyTo(payload.Payload, offset);
                offset += 4;
            
        
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                success = false;
            }
        
            return success;
        }    
        
        /// <summary>
        /// Checks only the payload type. With isCopy true, nothing is read and the method returns
        /// true.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool success = true;
        
            try
            {
                if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineFILTER_20)
                {
                        uint offset = 0;
        
			        if (isCopy == false)
			        {
                        // A payload shorter than 4 bytes throws here and makes the method return
                        // false.
                        this.ID = System.BitConverter.ToUInt32(payload.Payload, (int)offset);
			        }
                    offset += 4;
                }
                else
                {
                    success = false;
                }
            }
            catch
            {
                success = false;
            }
        
            return success;
        }

        public virtual void GetEPAConfigString(ref string configString)
        {
            string configBeginning = String.Format("{0},{1},",Constants.OutputLineFILTER_20_BlockNumber,ID);
        
			GetEPAConfigString(configBeginning, ref configString);
        }
        /// <summary>
        /// Appends nothing, so the prefix overload adds no lines to configString.
        /// </summary>
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
        }

		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			// Overwrites configString with "block,ID".
			configString = String.Format("{0},{1}",Constants.OutputLineFILTER_20_BlockNumber,ID);
		}

        public virtual void GetEPAMacroString(String prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            String tempMacroString = String.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);

			// No cases, so macrostring is never changed.
			switch (subBlockNumber)
			{
			}
        }

        /// <summary>
        /// ID_MaxParameterSize is 0, so payloadLength becomes "0".
        /// </summary>
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            UInt32 tmpPayloadLength = 0;
            tmpPayloadLength += ID_MaxParameterSize;
            
            payloadLength = String.Format("{0}", tmpPayloadLength);
        }

		/// <summary>
		/// The command payload has no fields, so nothing is appended or parsed.
		/// </summary>
		public virtual void GetEPACommandPayload(ref string payload)
		{
		}
		
		public virtual void SetEPACommandPayload(String payload)
		{
		}
		#endregion

        #region Is Valid Methods
        protected bool IsValidID(uint id)
        {
            bool valid = true;

            if ((id < ID_Min) || (id > ID_Max))
            {
                valid = false;
            }
            else if (!((((id - ID_Min) % ID_Increment) == 0) || (ID_Max == id)))
			{
				valid = false;
			}

            return valid;            
        }
        #endregion
        

        // INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(String name)
        {
             PropertyChangedEventHandler handler = PropertyChanged;
             if (handler != null)
             {
                 handler(this, new PropertyChangedEventArgs(name));
             }
        }
	}
}
