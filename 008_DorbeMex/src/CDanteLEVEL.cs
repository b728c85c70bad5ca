using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace DorbeMex
{
	/// <summary>
	/// This is a level block holding only an ID. Its payload is exactly the 4 bytes of that ID
	/// under the DANTELEVEL_COMMANDS_DANTELEVEL type.
	/// </summary>
	public class CDanteLEVEL : IDanteLEVEL, INotifyPropertyChanged
	{
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SDanteLEVEL
        {
            public UInt32 ID;
        };

		private SDanteLEVEL _DanteLEVEL;

		public CDanteLEVEL()
		{
			// The default ID is 0. CDante sets its own nested level to 1 after calling this.
			this.SetDefaultValues();
		}
	
		public CDanteLEVEL(CDanteLEVEL dantelevel) : this()
		{
			this.SetValues(dantelevel);
		}

		~CDanteLEVEL()
		{
		}

        public UInt32 ID
		{
            get
            {
                return _DanteLEVEL.ID;
            }

            // Values above 4294967040 are dropped silently, leaving the previous ID.
            set
            {
                if (IsValidID(value))
                {
                    _DanteLEVEL.ID = value;
                    OnPropertyChanged("ID");
                }
            }
		}


		// Property Max
		static public UInt32 ID_Max
		{
			get
			{
               return(4294967040);
			}
		}

		// Property Min
		static public UInt32 ID_Min
		{
			get
			{
				return(0);
			}
		}

		// Property Default
		static public UInt32 ID_Default
		{
			get
			{
                return(0);
			}
		}

		// Property Increment
		static public UInt32 ID_Increment
		{
			get
			{
                return(1);
			}
		}

		// Property Precision
		static public byte ID_Precision
		{
			get
			{
			    return(1);
			}
		}

		// Property ReadOnly
		static public bool ID_ReadOnly
		{
			get
			{
                return(false);
 			}
		}

		// Property ArrayCount
		static public UInt32 ID_ArrayCount
		{
			get
			{
				return(0);
			} 
		}

		// Property Description
		static public string ID_Description
		{
			get
			{
                return("");
 			}
		}

		// Property ParameterNumber
		static public UInt32 ID_ParameterNumber
		{
			get
			{
                return(0);
 			}
		}

		// Property MaxParameterSize
		static public UInt32 ID_MaxParameterSize
		{
			get
			{
				return(0);
			}
		}

		// Property ProperyID
		static public UInt32 ID_PropertyID
		{
			get
			{
				return(257);
			}
		}


	
		// Method Set default values
		public virtual void SetDefaultValues()
		{
            ID = 0;
	
		}

		// Method Set values
		public void SetValues(CDanteLEVEL dantelevel)
		{
            // The value is copied through the setter, so an invalid source ID leaves this one
            // unchanged.
            this.ID = dantelevel.ID;
		}
	
		public override bool Equals(object other)
		{
			bool isEqual = false;
		
			if (other is CDanteLEVEL)
            {
                // Equality rests on the ID alone.
                if (this._DanteLEVEL.ID.Equals(((CDanteLEVEL)other)._DanteLEVEL.ID))
				{
					isEqual = true;
				}
			}
			
			return isEqual;
		}

		public override int GetHashCode()
		{
			return(this._DanteLEVEL.ID.GetHashCode());
		}
		
		// Method Check for Valid data
		public virtual bool IsValid()
		{
            return (IsValidID(_DanteLEVEL.ID));
		}

		// Method Get Packet Payload Data
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool Result = true;
			C1Packet.InitPayload(out payload, (UInt16)Constants.EDataType.DanteLEVEL, 1);

			try
			{
				UInt32 Offset = 0;
				byte[] byteArray;
				// 4 bytes matches the output of BitConverter.GetBytes for a UInt32.
				UInt32 payloadDataLength = 4;
				
				// Create byte array to hold all parameters payloads
				payload.Payload = new byte[payloadDataLength];

				//Add ID to payload
				// Convert value to byte array
				byteArray = System.BitConverter.GetBytes(this._DanteLEVEL.ID);
				byteArray.CopyTo(payload.Payload, Offset); // Save byte array into payload array
				Offset += 4;
	
				// Calculate length of payload and return it as method output
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				Result = false;
			}
			
			return(Result);
		}
		
		// Method Set parameter data from Packet Payload 
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool Result = true;

			// A payload of any other type returns false without touching the ID.
			if(payload.Header.PayloadType == (UInt16)Constants.EDataType.DanteLEVEL)
			{
				try
				{
					UInt32 Offset = 0;
					
					//Extract ID from payload
					if(!isCopy)	// Do not set a read only parameter otherwise an exception will fly
					{
					    ID = BitConverter.ToUInt32(payload.Payload, (int)Offset);
					}
					Offset += 4;

				}
				catch
				{
					Result = false;
			    }
			}
			else
			{
				Result = false;
			}
			
			return(Result);
		}

		public virtual void GetEPAConfigString(ref string configString)
        {
            // The Level block number plus the ID form the prefix. The overload it is passed to is
            // empty unless overridden.
            string configBeginning = string.Format("{0},{1},",
                                                Constants.DanteLEVEL_BlockNumber,
                                                this.ID);
            GetEPAConfigString(configBeginning, ref configString);
        }

		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
		}

		public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // This overwrites configString with "block,ID".
            configString = string.Format("{0},{1}",
                        Constants.DanteLEVEL_BlockNumber,
                        this.ID);
		}

		public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
        {
			string macroBeginning = string.Format("{0},{1},{2},",
											prefix,
											subBlockNumber,
											parameterNumber);
			
		}

		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			// This is always "0", because ID_MaxParameterSize is 0.
			UInt32 payloadBytes =  ID_MaxParameterSize;

			payloadLength = String.Format("{0}", payloadBytes);
		}

		public virtual void GetEPACommandPayload(ref string payload)
		{
            // No payload for this command
		}

		public virtual void SetEPACommandPayload(string payload)
		{	
		}


		// Parameter validators
        protected bool IsValidID(UInt32 id)
        {
            bool Result = true;

	        if(id < ID_Min || id > ID_Max)
	        {
		        Result = false;
	        }
			// Make sure the number is a valid precision number by dividing by the increment and precision
	        else if((id-ID_Min)%ID_Increment != 0 && id != ID_Max)
	        {
	            Result = false;
	        }
			
			return(Result);
		}
		

		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string name)
		{
           if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
		}
    }

}
