/*
 * Holds one default-command record (box number, message length, message text and an ID) and
 * converts it between property values, a binary packet payload and comma-separated text strings.
 * Every property setter runs a validator and quietly ignores values it rejects; accepted values
 * raise PropertyChanged. GetPayloadData and SetPayloadData use one fixed order: BXN, MSGL, the
 * message as a nested string payload, then ID. The text methods build per-parameter config lines,
 * macro strings and a command payload string from the same fields. SetEPACommandPayload reads back
 * what GetEPACommandPayload writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace DorbeMex
{
	public class CDEFAULTCMD : IDEFAULTCMD, INotifyPropertyChanged
	{
        /// <summary>
        /// Backing storage for the four public properties; the methods below read and write its
        /// fields directly, skipping the validators.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SDEFAULTCMD
        {
            public float DEFAULTCMD_BXN;
            public float DEFAULTCMD_MSGL;
            public string DEFAULTCMD_MSG;
            public UInt32 ID;
        };

		/// <summary>
		/// Being a struct field, this starts zeroed, so DEFAULTCMD_MSG is null until the
		/// constructor sets it.
		/// </summary>
		private SDEFAULTCMD _DEFAULTCMD;

		public CDEFAULTCMD()
		{		
            // SetDefaultValues is virtual and could be overridden, so the message is made non-null
            // first; Equals calls DEFAULTCMD_MSG.Equals and would throw a NullReferenceException
            // on a null message.
            _DEFAULTCMD.DEFAULTCMD_MSG = string.Empty;

			this.SetDefaultValues();
		}
	
		/// <summary>
		/// this() sets the defaults first, then SetValues copies through the setters, so any source
		/// value the validators reject leaves the default in place.
		/// </summary>
		public CDEFAULTCMD(CDEFAULTCMD defaultcmd) : this()
		{
			this.SetValues(defaultcmd);
		}

		~CDEFAULTCMD()
		{
		}

        public float DEFAULTCMD_BXN
		{
            get
            {
                return _DEFAULTCMD.DEFAULTCMD_BXN;
            }

            set
            {
                // A rejected value changes nothing and raises no event. NaN or a huge value makes
                // Convert.ToInt64 in the validator throw OverflowException, which escapes this
                // setter.
                if (IsValidDEFAULTCMD_BXN(value))
                {
                    _DEFAULTCMD.DEFAULTCMD_BXN = value;
                    OnPropertyChanged("DEFAULTCMD_BXN");
                }
            }
		}

        public float DEFAULTCMD_MSGL
		{
            get
            {
                return _DEFAULTCMD.DEFAULTCMD_MSGL;
            }

            set
            {
                if (IsValidDEFAULTCMD_MSGL(value))
                {
                    _DEFAULTCMD.DEFAULTCMD_MSGL = value;
                    OnPropertyChanged("DEFAULTCMD_MSGL");
                }
            }
		}

        public string DEFAULTCMD_MSG
		{
            get
            {
                return _DEFAULTCMD.DEFAULTCMD_MSG;
            }

            set
            {
                // A null string fails IsValidDEFAULTCMD_MSG, so null is never stored through this
                // setter.
                if (IsValidDEFAULTCMD_MSG(value))
                {
                    _DEFAULTCMD.DEFAULTCMD_MSG = value;
                    OnPropertyChanged("DEFAULTCMD_MSG");
                }
            }
		}

        public UInt32 ID
		{
            get
            {
                return _DEFAULTCMD.ID;
            }

            set
            {
                // Only values above ID_Max are rejected, because the increment check passes for
                // every ID.
                if (IsValidID(value))
                {
                    _DEFAULTCMD.ID = value;
                    OnPropertyChanged("ID");
                }
            }
		}


		// Property Max
		static public float DEFAULTCMD_BXN_Max
		{
			get
			{
               // Together with the Min and Increment below, this bound feeds
               // IsValidDEFAULTCMD_BXN; changing it changes which values the setter accepts.
               return(9999);
			}
		}

		// Property Min
		static public float DEFAULTCMD_BXN_Min
		{
			get
			{
				return(-999);
			}
		}

		// Property Default
		static public float DEFAULTCMD_BXN_Default
		{
			get
			{
                return(0);
			}
		}

		// Property Increment
		static public float DEFAULTCMD_BXN_Increment
		{
			get
			{
                // The validator scales this by 1000 to 10, so an accepted value must be a whole
                // multiple of 0.01.
                return(0.01F);
			}
		}

		// Property Precision
		static public byte DEFAULTCMD_BXN_Precision
		{
			get
			{
			    return(1);
			}
		}

		// Property ReadOnly
		static public bool DEFAULTCMD_BXN_ReadOnly
		{
			get
			{
                return(false);
 			}
		}

		// Property ArrayCount
		static public UInt32 DEFAULTCMD_BXN_ArrayCount
		{
			get
			{
				return(0);
			} 
		}

		// Property Description
		static public string DEFAULTCMD_BXN_Description
		{
			get
			{
                return("Box Number");
 			}
		}

		// Property ParameterNumber
		static public UInt32 DEFAULTCMD_BXN_ParameterNumber
		{
			get
			{
                return(0);
 			}
		}

		// Property MaxParameterSize
		static public UInt32 DEFAULTCMD_BXN_MaxParameterSize
		{
			get
			{
				// GetEPAPayloadLength adds up these sizes, and GetEPACommandPayload uses them as
				// the field width for BXN and MSGL.
				return(4);
			}
		}

		// Property ProperyID
		static public UInt32 DEFAULTCMD_BXN_PropertyID
		{
			get
			{
				return(246);
			}
		}
		// Property Max
		static public float DEFAULTCMD_MSGL_Max
		{
			get
			{
               return(9999);
			}
		}

		// Property Min
		static public float DEFAULTCMD_MSGL_Min
		{
			get
			{
				return(-999);
			}
		}

		// Property Default
		static public float DEFAULTCMD_MSGL_Default
		{
			get
			{
                return(0);
			}
		}

		// Property Increment
		static public float DEFAULTCMD_MSGL_Increment
		{
			get
			{
                return(0.01F);
			}
		}

		// Property Precision
		static public byte DEFAULTCMD_MSGL_Precision
		{
			get
			{
			    return(1);
			}
		}

		// Property ReadOnly
		static public bool DEFAULTCMD_MSGL_ReadOnly
		{
			get
			{
                return(false);
 			}
		}

		// Property ArrayCount
		static public UInt32 DEFAULTCMD_MSGL_ArrayCount
		{
			get
			{
				return(0);
			} 
		}

		// Property Description
		static public string DEFAULTCMD_MSGL_Description
		{
			get
			{
                return("Message Length");
 			}
		}

		// Property ParameterNumber
		static public UInt32 DEFAULTCMD_MSGL_ParameterNumber
		{
			get
			{
                return(1);
 			}
		}

		// Property MaxParameterSize
		static public UInt32 DEFAULTCMD_MSGL_MaxParameterSize
		{
			get
			{
				return(4);
			}
		}

		// Property ProperyID
		static public UInt32 DEFAULTCMD_MSGL_PropertyID
		{
			get
			{
				return(247);
			}
		}
		// Property Max
		static public UInt32 DEFAULTCMD_MSG_Max
		{
			get
			{
               // The limit is on string Length (UTF-16 chars), not on encoded bytes.
               return(8192);
			}
		}

		// Property Min
		static public UInt32 DEFAULTCMD_MSG_Min
		{
			get
			{
				return(0);
			}
		}

		// Property Default
		static public UInt32 DEFAULTCMD_MSG_Default
		{
			get
			{
                return(0);
			}
		}

		// Property Increment
		static public UInt32 DEFAULTCMD_MSG_Increment
		{
			get
			{
                return(1);
			}
		}

		// Property Precision
		static public byte DEFAULTCMD_MSG_Precision
		{
			get
			{
			    return(1);
			}
		}

		// Property ReadOnly
		static public bool DEFAULTCMD_MSG_ReadOnly
		{
			get
			{
                return(false);
 			}
		}

		// Property ArrayCount
		static public UInt32 DEFAULTCMD_MSG_ArrayCount
		{
			get
			{
				return(0);
			} 
		}

		// Property Description
		static public string DEFAULTCMD_MSG_Description
		{
			get
			{
                return("Message");
 			}
		}

		// Property ParameterNumber
		static public UInt32 DEFAULTCMD_MSG_ParameterNumber
		{
			get
			{
                return(2);
 			}
		}

		// Property MaxParameterSize
		static public UInt32 DEFAULTCMD_MSG_MaxParameterSize
		{
			get
			{
				// Because this is 0, the message adds nothing to the length GetEPAPayloadLength
				// reports.
				return(0);
			}
		}

		// Property ProperyID
		static public UInt32 DEFAULTCMD_MSG_PropertyID
		{
			get
			{
				return(248);
			}
		}
		// Property Max
		static public UInt32 ID_Max
		{
			get
			{
               // Upper bound checked by IsValidID.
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
            // Each assignment goes through its setter, so it is validated and raises
            // PropertyChanged for each property.
            DEFAULTCMD_BXN = 0;

            DEFAULTCMD_MSGL = 0;

            DEFAULTCMD_MSG = "";

            ID = 0;
	
		}

		// Method Set values
		public void SetValues(CDEFAULTCMD defaultcmd)
		{
            // Reads the source's public getters; a null defaultcmd throws NullReferenceException
            // before anything is copied.
            this.DEFAULTCMD_BXN = defaultcmd.DEFAULTCMD_BXN;
			this.DEFAULTCMD_MSGL = defaultcmd.DEFAULTCMD_MSGL;
			this.DEFAULTCMD_MSG = defaultcmd.DEFAULTCMD_MSG;
            this.ID = defaultcmd.ID;
		}
	
		public override bool Equals(object other)
		{
			bool isEqual = false;
		
			if (other is CDEFAULTCMD)
            {
                // Compares the backing fields directly. The message comparison is ordinal and
                // case-sensitive, and a null or non-CDEFAULTCMD argument gives false.
                if (this._DEFAULTCMD.DEFAULTCMD_BXN.Equals(((CDEFAULTCMD)other)._DEFAULTCMD.DEFAULTCMD_BXN)
                    && this._DEFAULTCMD.DEFAULTCMD_MSGL.Equals(((CDEFAULTCMD)other)._DEFAULTCMD.DEFAULTCMD_MSGL)
                    && this._DEFAULTCMD.DEFAULTCMD_MSG.Equals(((CDEFAULTCMD)other)._DEFAULTCMD.DEFAULTCMD_MSG)
                    && this._DEFAULTCMD.ID.Equals(((CDEFAULTCMD)other)._DEFAULTCMD.ID))
				{
					isEqual = true;
				}
			}
			
			return isEqual;
		}

		public override int GetHashCode()
		{
			unchecked
			{
				int hash = 17;
				// 0F and -0F compare equal but can hash differently, so any zero is mapped to 0F
				// to keep equal objects on equal hash codes; unchecked lets the multiply-by-31
				// chain wrap on overflow.
				hash = hash * 31 + (_DEFAULTCMD.DEFAULTCMD_BXN == 0 ? 0F : _DEFAULTCMD.DEFAULTCMD_BXN).GetHashCode();
				hash = hash * 31 + (_DEFAULTCMD.DEFAULTCMD_MSGL == 0 ? 0F : _DEFAULTCMD.DEFAULTCMD_MSGL).GetHashCode();
				hash = hash * 31 + (_DEFAULTCMD.DEFAULTCMD_MSG == null ? 0 : _DEFAULTCMD.DEFAULTCMD_MSG.GetHashCode());
				hash = hash * 31 + _DEFAULTCMD.ID.GetHashCode();
				return(hash);
			}
		}
		
		// Method Check for Valid data
		public virtual bool IsValid()
		{
            return (IsValidDEFAULTCMD_BXN(_DEFAULTCMD.DEFAULTCMD_BXN)
                || IsValidDEFAULTCMD_MSGL(_DEFAULTCMD.DEFAULTCMD_MSGL)
                || IsValidDEFAULTCMD_MSG(_DEFAULTCMD.DEFAULTCMD_MSG)
                || IsValidID(_DEFAULTCMD.ID));
		}

		// Method Get Packet Payload Data
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool Result = true;
			// The type tag set here is the one SetPayloadData checks before it parses anything.
			C1Packet.InitPayload(out payload, (UInt16)Constants.EDataType.DEFAULTCMD, 1);

			try
			{

                // Create payload from this string
                C1Packet.SPayload DEFAULTCMD_MSGPayload = C1Packet.CreateStringPayload(this._DEFAULTCMD.DEFAULTCMD_MSG);
                
                UInt32 Offset = 0;
                byte[] byteArray;
                // Two 4-byte floats, the whole nested message payload, and 4 bytes for ID; for
                // example, a nested payload of length 20 gives 8 + 20 + 4 = 32 bytes.
                UInt32 payloadDataLength = ((2 * (UInt32)4) +  // BXN,MSGL
                                            DEFAULTCMD_MSGPayload.Header.PayloadLength)
                                            + 4;         // ID

				// Create byte array to hold all parameters payloads
				payload.Payload = new byte[payloadDataLength];

                //Add DEFAULTCMD_BXN to payload
                // Convert value to byte array
                byteArray = System.BitConverter.GetBytes(this._DEFAULTCMD.DEFAULTCMD_BXN);
                // BitConverter writes the float in the machine's byte order, and SetPayloadData
                // reads it back the same way.
                byteArray.CopyTo(payload.Payload, Offset); // Save byte array into payload array
                Offset += 4; // All integers and floats will use 4 bytes

                //Add DEFAULTCMD_MSGL to payload
                // Convert value to byte array
                byteArray = System.BitConverter.GetBytes(this._DEFAULTCMD.DEFAULTCMD_MSGL);
                byteArray.CopyTo(payload.Payload, Offset); // Save byte array into payload array
                Offset += 4; // All integers and floats will use 4 bytes
                                
                //Add DEFAULTCMD_MSG to payload
                C1Packet.PayloadToByteArray(DEFAULTCMD_MSGPayload).CopyTo(payload.Payload, Offset);
                // The nested payload's own length moves the offset, so the ID is placed right
                // after the message bytes.
                Offset += DEFAULTCMD_MSGPayload.Header.PayloadLength;

                //Add ID to payload
                // Convert value to byte array
                byteArray = System.BitConverter.GetBytes(this._DEFAULTCMD.ID);
                byteArray.CopyTo(payload.Payload, Offset); // Save byte array into payload array
                Offset += 4;
	
                // Calculate length of payload and return it as method output
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				// Any failure while building, such as a copy that does not fit the array, is
				// turned into a false result. The caller still gets the payload that InitPayload
				// started.
				Result = false;
			}
			
			return(Result);
		}
		
		// Method Set parameter data from Packet Payload 
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool Result = true;

			// A payload with another type tag is refused without touching any field.
			if(payload.Header.PayloadType == (UInt16)Constants.EDataType.DEFAULTCMD)
			{
				try
				{
                    UInt32 Offset = 0;
        
                    DEFAULTCMD_BXN = BitConverter.ToSingle(payload.Payload, (int)Offset);
                    Offset += 4;

                    DEFAULTCMD_MSGL = BitConverter.ToSingle(payload.Payload, (int)Offset);
                    // Offset is now 8. ByteArrayToPayload takes it by ref, so after that call it
                    // points past the nested message and the ID read starts in the right place.
                    Offset += 4;

                    // Take remaining data and extract DEFAULTCMD_MSG payload
                    C1Packet.SPayload DEFAULTCMD_MSGPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref Offset);
                   // The nested payload's bytes are decoded as UTF-8 and then pass through the
                   // message setter and its length check.
                   DEFAULTCMD_MSG = Encoding.UTF8.GetString(DEFAULTCMD_MSGPayload.Payload);


					//Extract ID from payload
					if(!isCopy)	// Do not set a read only parameter otherwise an exception will fly
					{
					    // With isCopy the ID is not read, but Offset still moves past its 4 bytes.
					    ID = BitConverter.ToUInt32(payload.Payload, (int)Offset);
					}
					Offset += 4;

				}
				catch
				{
					// Fields set before the failure keep their new values, so a false result can
					// still leave the object partly updated. Values the setters reject are dropped
					// without making the result false.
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
            // Builds the "block,ID," prefix that starts every line the overload below appends.
            string configBeginning = string.Format("{0},{1},",
                                                Constants.DEFAULTCMD_BlockNumber,
                                                this.ID);
            GetEPAConfigString(configBeginning, ref configString);
        }

		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            // Appends one line per parameter (BXN, MSGL and MSG; ID gets no line of its own). Each
            // line is prefix, block number, parameter number and value, ending in CRLF. The string
            // is added to, not replaced.
            configString += string.Format ("{0}{1},{2},{3}\r\n",
                    configBeginning,
                    Constants.DEFAULTCMD_BlockNumber,
                    Constants.DEFAULTCMD_BXN_ParameterNumber,
                    DEFAULTCMD_BXN);
              configString += string.Format ("{0}{1},{2},{3}\r\n",
                    configBeginning,
                    Constants.DEFAULTCMD_BlockNumber,
                    Constants.DEFAULTCMD_MSGL_ParameterNumber,
                    DEFAULTCMD_MSGL);
              configString += string.Format ("{0}{1},{2},{3}\r\n",
                    configBeginning,
                    Constants.DEFAULTCMD_BlockNumber,
                    Constants.DEFAULTCMD_MSG_ParameterNumber,
                    DEFAULTCMD_MSG);
		}

		public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Unlike the config methods, this replaces configString with just "block,ID".
            configString = string.Format("{0},{1}",
                        Constants.DEFAULTCMD_BlockNumber,
                        this.ID);
		}

		public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
        {
			string macroBeginning = string.Format("{0},{1},{2},",
											prefix,
											subBlockNumber,
											parameterNumber);
			
            
            // Only a request for this block gives a result; for an unknown parameter number
            // macrostring stays as it was passed in. A match sets it to "prefix,value".
            if (subBlockNumber == Constants.DEFAULTCMD_BlockNumber)
            {
                switch (parameterNumber)
                {
                    case Constants.DEFAULTCMD_BXN_ParameterNumber:
                        macrostring = string.Format("{0},{1}", prefix, DEFAULTCMD_BXN);
                        break;
                    case Constants.DEFAULTCMD_MSGL_ParameterNumber:
                        macrostring = string.Format("{0},{1}", prefix, DEFAULTCMD_MSGL);
                        break;
                    case Constants.DEFAULTCMD_MSG_ParameterNumber:
                        macrostring = string.Format("{0},{1}", prefix, DEFAULTCMD_MSG);
                        break;
                    default:
                        break;
                }
            }

		}



		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			// With the sizes defined above this adds up to 4 + 4 + 0 + 0, so the result is "8".
			UInt32 payloadBytes = DEFAULTCMD_BXN_MaxParameterSize 
                                + DEFAULTCMD_MSGL_MaxParameterSize 
                                + DEFAULTCMD_MSG_MaxParameterSize
                                + ID_MaxParameterSize;

			payloadLength = String.Format("{0}", payloadBytes);
		}
		public virtual void GetEPACommandPayload(ref string payload)
		{
            // The output is added to what the caller passed in. BXN and MSGL are written as
            // fixed-width numbers and the message goes on the end; ID is not included.
            payload = payload + C1Packet.ConvertNumberToString(DEFAULTCMD_BXN, DEFAULTCMD_BXN_MaxParameterSize, DEFAULTCMD_BXN.ToString().Length);

            payload = payload + C1Packet.ConvertNumberToString(DEFAULTCMD_MSGL, DEFAULTCMD_MSGL_MaxParameterSize, DEFAULTCMD_MSGL.ToString().Length);

            // The message comes last because SetEPACommandPayload takes everything after the two
            // numbers as the message.
            payload = payload + DEFAULTCMD_MSG;
		}

		public virtual void SetEPACommandPayload(string payload)
		{
			int position=0;

			// position moves past each number field by ref, so the two numbers must be read in the
			// same order GetEPACommandPayload writes them.
			DEFAULTCMD_BXN = Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref position, DEFAULTCMD_BXN_MaxParameterSize));

            DEFAULTCMD_MSGL = Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref position, DEFAULTCMD_MSGL_MaxParameterSize));

            // The rest of the string, from the current position, becomes the message.
            DEFAULTCMD_MSG = payload.Substring(position);
		}


		// Parameter validators
        protected bool IsValidDEFAULTCMD_BXN(float defaultcmd_bxn)
        {
            bool Result = true;

            // Values are scaled by 1000 and rounded to whole numbers, so the range is -999000 to
            // 9999000. The remainder by the scaled increment (10) must be zero: 12.34 gives 12340
            // and is accepted, while 12.345 gives 12345 and is rejected. A value equal to Max
            // skips the increment check.
            if (Convert.ToInt64(defaultcmd_bxn*1000) < Convert.ToInt64(DEFAULTCMD_BXN_Min*1000) || Convert.ToInt64(defaultcmd_bxn*1000) > Convert.ToInt64(DEFAULTCMD_BXN_Max*1000))
	        {
		        Result = false;
	        }
			// Make sure the number is a valid precision number by dividing by the increment and precision
			else if(Convert.ToInt64(defaultcmd_bxn*1000)%Convert.ToInt64(DEFAULTCMD_BXN_Increment*1000) != 0 && (defaultcmd_bxn != DEFAULTCMD_BXN_Max))
	        {
	            Result = false;
	        }
			
			return(Result);
		}
		
        protected bool IsValidDEFAULTCMD_MSGL(float defaultcmd_msgl)
        {
            bool Result = true;

            // Same scaled range and 0.01 step as BXN, using the MSGL limits.
            if (Convert.ToInt64(defaultcmd_msgl*1000) < Convert.ToInt64(DEFAULTCMD_MSGL_Min*1000) || Convert.ToInt64(defaultcmd_msgl*1000) > Convert.ToInt64(DEFAULTCMD_MSGL_Max*1000))
	        {
		        Result = false;
	        }
			// Make sure the number is a valid precision number by dividing by the increment and precision
			else if(Convert.ToInt64(defaultcmd_msgl*1000)%Convert.ToInt64(DEFAULTCMD_MSGL_Increment*1000) != 0 && (defaultcmd_msgl != DEFAULTCMD_MSGL_Max))
	        {
	            Result = false;
	        }
			
			return(Result);
		}
		
        protected bool IsValidDEFAULTCMD_MSG(string defaultcmd_msg)        {
            bool Result = true;

			// Null fails first, which keeps the Length reads from throwing; the empty string
			// passes, since the minimum is 0.
			if(defaultcmd_msg == null || defaultcmd_msg.Length < DEFAULTCMD_MSG_Min || defaultcmd_msg.Length > DEFAULTCMD_MSG_Max)
			{
				Result = false; 
			}
		  
            return(Result);
        }
		
		
        protected bool IsValidID(UInt32 id)
        {
            bool Result = true;

	        // With ID_Min 0 and ID_Increment 1 the remainder is always 0, so only values above
	        // ID_Max fail.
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
           // Handlers run synchronously inside the setter that made the change.
           if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
		}
    }

}
