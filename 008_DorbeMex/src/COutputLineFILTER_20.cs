/*
 * Keeps a single UInt32 ID that is range-checked on every assignment and announced through
 * PropertyChanged when it is accepted. The ID lives in one private packed struct that every member
 * shares. GetPayloadData and SetPayloadData convert it to and from a four-byte C1Packet payload
 * with the OutputLineFILTER_20 header type. The EPA methods prefix it with the block number in
 * comma-separated form. Constructors apply the default first and copy from a source only after
 * that.
 */
using System;
using System.Collections.Generic;
using System.Text;


namespace DorbeMex
{
	public class COutputLineFILTER_20 : IOutputLineFILTER_20, System.ComponentModel.INotifyPropertyChanged
	{
		#region CONSTRUCTORS/DESTRUCTOR
        /// <summary>
        /// Runs SetDefaultValues, so every new instance starts with ID 0.
        /// </summary>
        public COutputLineFILTER_20()
        {
            SetDefaultValues();
        }
        /// <summary>
        /// Chains to the default constructor so the defaults are in place before SetValues copies;
        /// a null source throws NullReferenceException there.
        /// </summary>
        public COutputLineFILTER_20(COutputLineFILTER_20 outputlinefilter_20)
            : this()
        {
            SetValues(outputlinefilter_20);
        }
		~COutputLineFILTER_20() {}
		#endregion

		#region PROPERTIES

		/// <summary>
		/// The setter discards any value IsValidID rejects: the previous ID stays and no event
		/// fires. For example, 4294967041 is above ID_Max and is ignored.
		/// </summary>
		public UInt32 ID
		{
			get { return _OutputLineFILTER_20.ID;}
			set 
			{
			    if (IsValidID(value))
			    {
				    _OutputLineFILTER_20.ID = value;
				    OnPropertyChanged("ID");
				}
			}
		}

        /// <summary>
        /// IsValidID reads ID_Min, ID_Max and ID_Increment, and GetEPAPayloadLength reads
        /// ID_MaxParameterSize.
        /// </summary>
        public static UInt32 ID_Max 
        { 
            get { return 4294967040;} 
        }
        
        public static UInt32 ID_Min 
        { 
            get { return 0;} 
        }
        
        public static UInt32 ID_Default 
        { 
            get { return 0;} 
        }
        
        public static UInt32 ID_Increment 
        { 
            get { return 1;} 
        }
	    
        public static Byte ID_Precision 
        { 
            get { return 1;} 
        }
        
        public static Boolean ID_ReadOnly 
        { 
            get { return false;} 
        }

        public static UInt32 ID_ArrayCount 
        { 
            get { return 0;} 
        }

        public static String ID_Description 
        { 
            get { return "";} 
        }

        public static UInt32 ID_ParameterNumber 
        { 
            get { return 0;} 
        }

        public static UInt32 ID_MaxParameterSize 
        { 
            get { return 0;} 
        }
        
        public static UInt32 ID_PropertyID 
        { 
            get { return 0x0101;} 
        }

		#endregion

		#region METHODS
        /// <summary>
        /// Virtual and called from the constructor. Assigning through the setter validates 0 and
        /// raises PropertyChanged, although no handler can be attached yet during construction.
        /// </summary>
        public virtual void SetDefaultValues()
		{
			ID = 0;
		}
        /// <summary>
        /// Uses the setter, so the copied ID is revalidated and subscribers are told about the
        /// change.
        /// </summary>
        public void SetValues(COutputLineFILTER_20 outputlinefilter_20)
		{
		    ID = outputlinefilter_20.ID;
		}				
		
		/// <summary>
		/// Equal only when both IDs match; null or an object of another type gives false.
		/// </summary>
		public override bool Equals (Object other)
		{
            return other is COutputLineFILTER_20 && _OutputLineFILTER_20.ID == ((COutputLineFILTER_20)other)._OutputLineFILTER_20.ID;
		}
			
		/// <summary>
		/// Derives the hash from the ID alone, matching what Equals compares.
		/// </summary>
		public override int GetHashCode()
		{
			return _OutputLineFILTER_20.ID.GetHashCode();
		}

        public virtual Boolean IsValid()
		{
		    return (IsValidID(_OutputLineFILTER_20.ID));
        }
		
	    public virtual Boolean GetPayloadData(out C1Packet.SPayload payload)
		{
			Boolean result = true;
			
			// Placed before the try, so the out payload is assigned even when false is returned.
			C1Packet.InitPayload(out payload, (int)Constants.EDataType.OutputLineFILTER_20, 1);

			// Any exception here, including one from CalculatePayloadLength, is caught and
			// reported as false.
			try
			{
				UInt32 index = 0;
				UInt32 payload_length = sizeof(UInt32);
                payload.Payload = new Byte[payload_length];

				// BitConverter follows host byte order; on a little-endian host ID 258 becomes the
				// bytes 02 01 00 00.
				BitConverter.GetBytes(_OutputLineFILTER_20.ID)	            .CopyTo(payload.Payload,index);		        index += sizeof(UInt32);

                C1Packet.CalculatePayloadLength(ref payload);
			}
			catch	
			{result = false;}

			return result;
		}

 		/// <summary>
 		/// Returns false without changing ID if the header type is not OutputLineFILTER_20.
 		/// </summary>
 		public virtual Boolean SetPayloadData(C1Packet.SPayload payload, Boolean isCopy = false)
		{
			Boolean result = true;
			
			if (payload.Header.PayloadType == (int)Constants.EDataType.OutputLineFILTER_20)
			{
				try
				{
					UInt32 index = 0;	
                    // With isCopy set, nothing is read and ID is unchanged, but the method still
                    // reports true.
                    if (!isCopy)
                    {
					    // A null payload or one shorter than four bytes throws and yields false. A
					    // value above ID_Max is ignored by the setter even though true is
					    // returned.
					    ID = BitConverter.ToUInt32(payload.Payload, (int)index);							    index += sizeof(UInt32);
                    }
                    else
                    {
					    index += sizeof(UInt32);
                    }
				}
				catch
				{result = false;}
			}
			else 
			    result = false;
			
			return result;
		}
		
        public virtual void GetEPAConfigString(ref String configString)
        {
            // The trailing comma lets the overload append fields. ID 7 gives "22,7,", the FILTER_20
            // block number and the ID.
            String configBeginning = String.Format("{0},{1},", Constants.OutputLineFILTER_20_BlockNumber, ID);
            // The receiving overload has an empty body, so configString comes back as it went in
            // unless a subclass overrides that overload.
            GetEPAConfigString(configBeginning, ref configString);
        }
        
        public virtual void GetEPAConfigString(String configBeginning, ref String configString)
        {
        }

        public virtual void GetEPAGroupConfigString(ref String configString)
        {
            // Replaces configString with the block number and ID, with no trailing comma.
            configString = String.Format("{0},{1}", Constants.OutputLineFILTER_20_BlockNumber, ID);
        }

        public virtual void GetEPAMacroString(String prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref String macrostring)
        {
            String paramString = String.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
        }

        public virtual void GetEPAPayloadLength(ref String payloadLength)
        {
            // ID_MaxParameterSize is 0, so payloadLength is always "0".
            UInt32 total_size = COutputLineFILTER_20.ID_MaxParameterSize;
            payloadLength = String.Format("{0}", total_size);
        }

        public virtual void GetEPACommandPayload(ref String payload)
        {
        }

        public virtual void SetEPACommandPayload(String payload)
        {
        }

        protected Boolean IsValidID(UInt32 id)
        {
            Boolean result = true;
			
            // Since ID_Min is 0 and ID_Increment is 1, the remainder test always gives 0 and every
            // id up to ID_Max is accepted. The id != ID_Max clause would keep the maximum valid
            // even if it fell off the step grid.
            if (id < ID_Min || id > ID_Max)
                result = false;
            else if ((((id - ID_Min) % ID_Increment) != 0) && (id != ID_Max))
                result = false;
		
            return result;                
        }
		#endregion

        #region INotify

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null check avoids invoking the event when there are no subscribers.
        /// </summary>
        protected void OnPropertyChanged(String name)
        {                
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }

        #endregion

        /// <summary>
        /// Sequential layout with Pack = 1 keeps the struct to its four-byte UInt32 field and
        /// nothing more.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(
		System.Runtime.InteropServices.LayoutKind.Sequential,
		Pack = 1,
		CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		private struct SOutputLineFILTER_20
		{	
                public UInt32	        ID;
        };
        
        /// <summary>
        /// Zeroed by default, so ID is 0 before the constructor's SetDefaultValues call.
        /// </summary>
        private SOutputLineFILTER_20 _OutputLineFILTER_20;
    }
}
