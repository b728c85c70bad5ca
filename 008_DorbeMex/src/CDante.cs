/*
 * Holds a Dante block: its own ID and one nested CDanteLEVEL child. The binary payload is the
 * 4-byte ID followed by the child's full payload, and parsing reads them back in that order,
 * passing the child bytes on to CDanteLEVEL. The config and macro methods add the Dante prefix and
 * then hand the work to the child. The command-payload methods do nothing here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace DorbeMex
{
	public class CDante : IDante, INotifyPropertyChanged
	{
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SDante
        {
            public uint ID;
        };

		private SDante _Dante;
        /// <summary>
        /// The initializer runs before the constructor body, so SetDefaultValues can reset the
        /// child right away.
        /// </summary>
        private CDanteLEVEL _DanteLEVEL = new CDanteLEVEL();

		public CDante()
		{
			this.SetDefaultValues();
		}
	
		public CDante(CDante dante) : this()
		{
			this.SetValues(dante);
		}

		~CDante()
		{
		}

        public UInt32 ID
		{
            get
            {
                return _Dante.ID;
            }

            set
            {
                if (IsValidID(value))
                {
                    _Dante.ID = value;
                    OnPropertyChanged("ID");
                }
            }
		}

        public CDanteLEVEL DanteLEVEL
		{
			get
			{
				return _DanteLEVEL;
			}
			
			// No validation and no PropertyChanged here; a null assigned here makes later child
			// calls throw NullReferenceException.
			set
			{
				_DanteLEVEL = value;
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
	
            // The child is reset first and then given ID 1, so a fresh CDante has ID 0 and a child
            // with ID 1.
            DanteLEVEL.SetDefaultValues();
            DanteLEVEL.ID = 1;
			
		}

		// Method Set values
		public void SetValues(CDante dante)
		{
            this.ID = dante.ID;
			// The reference is copied, so both CDante objects then share one CDanteLEVEL, and a
			// change made through one shows in the other.
			this.DanteLEVEL = dante.DanteLEVEL;
		}
	
		public override bool Equals(object other)
		{
			bool isEqual = false;
		
			if (other is CDante)
            {
                // Child equality is left to CDanteLEVEL.Equals, which compares only the child's
                // ID.
                if (this._Dante.ID.Equals(((CDante)other)._Dante.ID)
                    && this._DanteLEVEL.Equals(((CDante)other)._DanteLEVEL))
				{
					isEqual = true;
				}
			}
			
			return isEqual;
		}

		public override int GetHashCode()
		{
			return(base.GetHashCode());
		}
		
		// Method Check for Valid data
		public virtual bool IsValid()
		{
            return (IsValidID(_Dante.ID));
		}

		// Method Get Packet Payload Data
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool Result = true;
			C1Packet.InitPayload(out payload, (UInt16)Constants.EDataType.Dante, 1);

			try
			{
				C1Packet.SPayload DANTELEVELpayload;
				this._DanteLEVEL.GetPayloadData(out DANTELEVELpayload);
				UInt32 Offset = 0;

				// Create byte array to hold all parameters payloads
				UInt32 payloadDataLength = 4 + 
										DANTELEVELpayload.Header.PayloadLength;
				payload.Payload = new byte[payloadDataLength];
				byte[] byteArray;
				
				//Add ID to payload
				// Convert value to byte array
				byteArray = System.BitConverter.GetBytes(this._Dante.ID);
				byteArray.CopyTo(payload.Payload, Offset); // Save byte array into payload array
				Offset += 4;

				//Add DANTELEVEL to payload
				C1Packet.PayloadToByteArray(DANTELEVELpayload).CopyTo(payload.Payload, Offset);
				Offset += DANTELEVELpayload.Header.PayloadLength;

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

			if(payload.Header.PayloadType == (UInt16)Constants.EDataType.Dante)
			{
				try
				{
					UInt32 Offset = 0;
					
					//Extract ID from payload
					if(!isCopy)	// Do not set a read only parameter otherwise an exception will fly
					{
					    // With isCopy the ID stays as it was, but Offset still moves past its 4
					    // bytes so the child payload is found.
					    ID = BitConverter.ToUInt32(payload.Payload, (int)Offset);
					}
					Offset += 4;

					// Take remaining data and extract DANTELEVEL payload
					C1Packet.SPayload DANTELEVELPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref Offset);
					// isCopy is passed down, so the child also skips its ID; the child's own false
					// result is not checked here.
					DanteLEVEL.SetPayloadData(DANTELEVELPayload, isCopy);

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
            string configBeginning = string.Format("{0},{1},",
                                                Constants.Dante_BlockNumber,
                                                this.ID);
            // Both shown overloads with a prefix have empty bodies, so as written configString
            // comes back unchanged.
            GetEPAConfigString(configBeginning, ref configString);

            // Recurse to sub levels
            _DanteLEVEL.GetEPAConfigString(configBeginning, ref configString);
        }

		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
		}

		public virtual void GetEPAGroupConfigString(ref string configString)
        {
            configString = string.Format("{0},{1}",
                        Constants.Dante_BlockNumber,
                        this.ID);
		}

		public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
        {
			string macroBeginning = string.Format("{0},{1},{2},",
											prefix,
											subBlockNumber,
											parameterNumber);
			
            
            if (subBlockNumber == Constants.Dante_BlockNumber)
            {
                // No macros for subBlockNumber from Dante
            }

			// The child gets "prefix,sub,param," as its prefix. The Dante block itself produces no
			// macros.
			if (subBlockNumber == Constants.DanteLEVEL_BlockNumber)
            {
				_DanteLEVEL.GetEPAMacroString(macroBeginning, subBlockNumber, parameterNumber, ref macrostring);
			}
		}

		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			// ID_MaxParameterSize is 0, so the result is "0".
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

	        // Only values above ID_Max fail; with increment 1 the remainder check always passes.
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
		

		public bool DanteLEVELEquals(CDanteLEVEL other)
		{
			return(_DanteLEVEL.Equals(other));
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
