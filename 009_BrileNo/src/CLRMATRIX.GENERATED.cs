using System;

namespace BrileNo
{
    /// <summary>
    /// Holds one message, its length and an id. Every setter runs the matching IsValid check and
    /// keeps the old value when the check fails, so a bad value raises no exception.
    /// </summary>
    public class CCLRMATRIX : ICLRMATRIX, System.ComponentModel.INotifyPropertyChanged
    {
        #region Private Members

        #region Structures

        /// <summary>
        /// Backing store for the three properties, in the same order GetPayloadData writes them:
        /// length, message, id.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
        private struct SCLRMATRIX
        {
            public decimal		CLRMATRIX_MSGL;	
            public string		CLRMATRIX_MSG;				
            public uint		 ID;	
            
        }

        #endregion

        #region Variables

        private SCLRMATRIX					_CLRMATRIX;



        #endregion


        #endregion

        #region Construction / Destruction

        public CCLRMATRIX()
        {
            // Set first so the message field is never null, even if an override of
            // SetDefaultValues leaves it unset.
            this._CLRMATRIX.CLRMATRIX_MSG = string.Empty;
            this.SetDefaultValues();
        }

        /// <summary>
        /// Copies through the setters, so each value is checked again and PropertyChanged fires for
        /// each one.
        /// </summary>
        public CCLRMATRIX(CCLRMATRIX clrmatrix) : this()
        {
            this.SetValues(clrmatrix);
        }

        ~CCLRMATRIX()
        {
        }

        #endregion

        #region Public Properties

		/// <summary>
		/// Message length.
		/// </summary>
        public decimal CLRMATRIX_MSGL
        {
            get
            {
                return (_CLRMATRIX.CLRMATRIX_MSGL);
            }
            // A rejected value raises no event. An accepted one raises it even when it equals the
            // current value.
            set
            {
                if (IsValidCLRMATRIX_MSGL(value))
                {
                    _CLRMATRIX.CLRMATRIX_MSGL = value;
                    OnPropertyChanged("CLRMATRIX_MSGL");
                }
            }
        }

		/// <summary>
		/// Message.
		/// </summary>
        public string CLRMATRIX_MSG
        {
            get
            {
                return (_CLRMATRIX.CLRMATRIX_MSG);
            }
            set
            {
                if (IsValidCLRMATRIX_MSG(value))
                {
                    _CLRMATRIX.CLRMATRIX_MSG = value;
                    OnPropertyChanged("CLRMATRIX_MSG");
                }
            }
        }

		/// <summary>
		/// Command id.
		/// </summary>
        public uint ID
        {
            get
            {
                return (_CLRMATRIX.ID);
            }
            set
            {
                if (IsValidID(value))
                {
                    _CLRMATRIX.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }
        #endregion

        #region Property ParameterInfos

        /// <summary>
        /// Maximum value for the CLRMATRIX_MSGL.
        /// </summary>
        public static decimal CLRMATRIX_MSGL_Max
        {
            get
            {
                // IsValidCLRMATRIX_MSGL repeats these limits as literals, so change both together.
                return (decimal)Constants.CLRMATRIX_MSGL_Max;
            }
        }

        /// <summary>
        /// Minimum value for the CLRMATRIX_MSGL.
        /// </summary>
        public static decimal CLRMATRIX_MSGL_Min
        {
            get
            {
                return (decimal)Constants.CLRMATRIX_MSGL_Min; 
            }
        }

        /// <summary>
        /// Default value for the CLRMATRIX_MSGL.
        /// </summary>
        public static decimal CLRMATRIX_MSGL_Default
        {
            get
            {
                return (decimal)Constants.CLRMATRIX_MSGL_Default;
            }
        }

        /// <summary>
        /// Increment value for the CLRMATRIX_MSGL.
        /// </summary>
        public static decimal CLRMATRIX_MSGL_Increment
        {
            get
            {
                return (decimal)Constants.CLRMATRIX_MSGL_Increment;
            }
        }

        /// <summary>
        /// Precision value for the CLRMATRIX_MSGL.
        /// </summary>
        public static byte CLRMATRIX_MSGL_Precision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// ReadOnly value for the CLRMATRIX_MSGL.
        /// </summary>
        public static bool CLRMATRIX_MSGL_ReadOnly
        {
            get
            {
                return false;
            }
        }

		/// <summary>
		/// Array count value for the CLRMATRIX_MSGL.
		/// </summary>
		public static uint CLRMATRIX_MSGL_ArrayCount
		{
			get
			{
				return 0;
			}
		}

        /// <summary>
        /// Description for the CLRMATRIX_MSGL.
        /// </summary>
        public static string CLRMATRIX_MSGL_Description
        {
            get
            {
                return "Message Length";
            }
        }

		/// <summary>
		/// Addressed Parameter Number value for the CLRMATRIX_MSGL.
		/// </summary>
		public static uint CLRMATRIX_MSGL_ParameterNumber
		{
			get
			{
				return (uint)Constants.CLRMATRIX_MSGL_ParameterNumber;
			}
		}

		/// <summary>
		/// Parameter Data Length value for the CLRMATRIX_MSGL.
		/// </summary>
		public static uint CLRMATRIX_MSGL_MaxParameterSize
		{
			get
			{
				// Four bytes, the size of a decimal. GetEPACommandPayload and SetEPACommandPayload
				// use this as the width of the length field.
				return (uint)Constants.CLRMATRIX_MSGL_MaxParameterSize;
			}
		}

		/// <summary>
		/// Property ID value for the CLRMATRIX_MSGL.
		/// </summary>
		public static uint CLRMATRIX_MSGL_PropertyID
		{
			get
			{
				return (uint)Constants.CLRMATRIX_MSGL_PropertyID;
			}
		}
		/// <summary>
		/// Maximum value for the CLRMATRIX_MSG.
		/// </summary>
		public static uint CLRMATRIX_MSG_Max
		{
			get
			{
				// IsValidCLRMATRIX_MSG repeats 8192 as a literal. The limit counts UTF-16 chars,
				// not bytes.
				return (uint)Constants.CLRMATRIX_MSG_Max;
			}
		}

		/// <summary>
		/// Minimum value for the CLRMATRIX_MSG.
		/// </summary>
		public static uint CLRMATRIX_MSG_Min
		{
			get
			{
				return (uint)Constants.CLRMATRIX_MSG_Min; 
			}
		}

		/// <summary>
		/// Default value for the CLRMATRIX_MSG.
		/// </summary>
		public static uint CLRMATRIX_MSG_Default
		{
			get
			{
				return (uint)Constants.CLRMATRIX_MSG_Default;
			}
		}

		/// <summary>
		/// Increment value for the CLRMATRIX_MSG.
		/// </summary>
		public static uint CLRMATRIX_MSG_Increment
		{
			get
			{
				return (uint)Constants.CLRMATRIX_MSG_Increment;
			}
		}

		/// <summary>
		/// Precision value for the CLRMATRIX_MSG.
		/// </summary>
		public static byte CLRMATRIX_MSG_Precision
		{
			get
			{
				return 1;
			}
		}

		/// <summary>
		/// ReadOnly value for the CLRMATRIX_MSG.
		/// </summary>
		public static bool CLRMATRIX_MSG_ReadOnly
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Array count value for the CLRMATRIX_MSG.
		/// </summary>
		public static uint CLRMATRIX_MSG_ArrayCount
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// Description for the CLRMATRIX_MSG.
		/// </summary>
		public static string CLRMATRIX_MSG_Description
		{
			get
			{
				return "Message";
			}
		}

		/// <summary>
		/// Addressed Parameter Number value for the CLRMATRIX_MSG.
		/// </summary>
		public static uint CLRMATRIX_MSG_ParameterNumber
		{
			get
			{
				return (uint)Constants.CLRMATRIX_MSG_ParameterNumber;
			}
		}

		/// <summary>
		/// Parameter Data Length value for the CLRMATRIX_MSG.
		/// </summary>
		public static uint CLRMATRIX_MSG_MaxParameterSize
		{
			get
			{
				return (uint)Constants.CLRMATRIX_MSG_MaxParameterSize;
			}
		}

		/// <summary>
		/// Property ID value for the CLRMATRIX_MSG.
		/// </summary>
		public static uint CLRMATRIX_MSG_PropertyID
		{
			get
			{
				return (uint)Constants.CLRMATRIX_MSG_PropertyID;
			}
		}
		/// <summary>
		/// Maximum value for the ID.
		/// </summary>
		public static uint ID_Max
		{
			get
			{
				return (uint)Constants.ID_Max;
			}
		}

		/// <summary>
		/// Minimum value for the ID.
		/// </summary>
		public static uint ID_Min
		{
			get
			{
				return (uint)Constants.ID_Min; 
			}
		}

		/// <summary>
		/// Default value for the ID.
		/// </summary>
		public static uint ID_Default
		{
			get
			{
				return (uint)Constants.ID_Default;
			}
		}

		/// <summary>
		/// Increment value for the ID.
		/// </summary>
		public static uint ID_Increment
		{
			get
			{
				return (uint)Constants.ID_Increment;
			}
		}

		/// <summary>
		/// Precision value for the ID.
		/// </summary>
		public static byte ID_Precision
		{
			get
			{
				return 1;
			}
		}

		/// <summary>
		/// ReadOnly value for the ID.
		/// </summary>
		public static bool ID_ReadOnly
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Array count value for the ID.
		/// </summary>
		public static uint ID_ArrayCount
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// Description for the ID.
		/// </summary>
		public static string ID_Description
		{
			get
			{
				return "";
			}
		}

		/// <summary>
		/// Addressed Parameter Number value for the ID.
		/// </summary>
		public static uint ID_ParameterNumber
		{
			get
			{
				return (uint)Constants.ID_ParameterNumber;
			}
		}

		/// <summary>
		/// Parameter Data Length value for the ID.
		/// </summary>
		public static uint ID_MaxParameterSize
		{
			get
			{
				return (uint)Constants.ID_MaxParameterSize;
			}
		}

		/// <summary>
		/// Property ID value for the ID.
		/// </summary>
		public static uint ID_PropertyID
		{
			get
			{
				return (uint)Constants.ID_PropertyID;
			}
		}
		#endregion

        #region Public Methods
		
		/// <summary>
        /// Sets the values of this object to the default values.
        /// </summary>
        public virtual void SetDefaultValues()
        {
		            // Goes through the setters, so each default is validated and raises
		            // PropertyChanged.
		            this.CLRMATRIX_MSGL = 0;
            this.CLRMATRIX_MSG = "";
            this.ID = 0;
            
        }
		/// <summary>
        /// Sets the values of this object to the values of the specified object.
        /// </summary>
        public void SetValues(CCLRMATRIX clrmatrix)
        {
            this.CLRMATRIX_MSGL = clrmatrix.CLRMATRIX_MSGL;
            this.CLRMATRIX_MSG = clrmatrix.CLRMATRIX_MSG;
            this.ID = clrmatrix.ID;
        }

        public override bool Equals(object other)
        {
            return (other is CCLRMATRIX &&
                    _CLRMATRIX.CLRMATRIX_MSGL == ((CCLRMATRIX)other)._CLRMATRIX.CLRMATRIX_MSGL &&
                    _CLRMATRIX.CLRMATRIX_MSG == ((CCLRMATRIX)other)._CLRMATRIX.CLRMATRIX_MSG &&
                    _CLRMATRIX.ID == ((CCLRMATRIX)other)._CLRMATRIX.ID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Determines if this is a valid object.
        /// </summary>
        public virtual bool IsValid()
        {
            return (IsValidCLRMATRIX_MSGL(_CLRMATRIX.CLRMATRIX_MSGL) || 
                    IsValidCLRMATRIX_MSG(_CLRMATRIX.CLRMATRIX_MSG) || 
                    IsValidID(_CLRMATRIX.ID));
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.SPayload pay;
            // Initialised before the try, so the out parameter is assigned even when serialising
            // fails.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.CLRMATRIX,2);

            try
            {
            	// The message travels as its own nested payload, whose serialised size is
            	// pay.Header.PayloadLength.
            	pay = C1Packet.CreateStringPayload(_CLRMATRIX.CLRMATRIX_MSG, (ushort)(UInt32)(0));
			    UInt32 offset = 0;

			    // Layout: 4-byte decimal length, then the nested message payload, then the 4-byte
			    // id. A 20-byte nested payload gives a 28-byte buffer.
			    UInt32 payloadLength = (4 + pay.Header.PayloadLength + 4);
			    payload.Payload = new byte[payloadLength];

						// BitConverter writes in the machine's byte order, which is little-endian
						// on x86 and x64.
						System.BitConverter.GetBytes((float)_CLRMATRIX.CLRMATRIX_MSGL).CopyTo(payload.Payload, offset); 
					offset += 4;
						C1Packet.PayloadToByteArray(pay).CopyTo(payload.Payload, offset); 
			    offset += pay.Header.PayloadLength;
						System.BitConverter.GetBytes(_CLRMATRIX.ID).CopyTo(payload.Payload, offset); 
					offset += 4;
					C1Packet.CalculatePayloadLength(ref payload);
			}
            catch
            {
                // Any exception gives false, and the buffer may then be only partly filled.
                success = false;
            }
            return success;
        }

        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool success = true;
            // Any other payload type leaves every value untouched and returns false.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.CLRMATRIX)
            {
                try
                {
                    UInt32 offset = 0;
                    // Reads in the same order GetPayloadData writes. Values pass through the
                    // setters, so an out-of-range value is dropped while the result stays true.
                    CLRMATRIX_MSGL = (decimal)System.BitConverter.ToSingle(payload.Payload, (int)offset); 
				offset += 4;
				// Moves offset past the nested message payload, so the id is read from just after
				// it.
				C1Packet.SPayload pay = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
				CLRMATRIX_MSG = System.Text.Encoding.UTF8.GetString(pay.Payload);
// With isCopy the id keeps its current value, but the offset still moves past its four bytes.
if (!isCopy) { 
                    ID = System.BitConverter.ToUInt32(payload.Payload, (int)offset); 
}
				offset += 4;

                }
                catch
                {
                    // Fields read before the exception keep their new values.
                    success = false;
                }
            }
            else
            {
                success = false;
            }
            return (success);
        }

        public virtual void GetEPAConfigString(ref string configString)
        {
            UInt16 index = 0;
            
            // Prefix shared by every line: index 0, then the id.
            string configBeginning = string.Format("{0},{1},", index, ID);
            GetEPAConfigString(configBeginning, ref configString);
        }

        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            UInt16 parameter;

            parameter = (0x0000);
            // Appends one line per parameter. Example: id 1 and length 2.5 give "0,1,0,0,2.5" plus
            // CR LF. Numbers are formatted with the current culture.
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.CLRMATRIX_BlockNumber, parameter, CLRMATRIX_MSGL);

            parameter = (0x0001);
            // The message is written as it stands after the last comma.
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.CLRMATRIX_BlockNumber, parameter, CLRMATRIX_MSG);

        }

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            UInt16 index = 0;
            // Overwrites configString instead of appending to it.
            configString = string.Format("{0},{1}", index, ID);
        }

        public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
        {
            
            string address = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
            // Only sub-block 0 with parameter 0 or 1 writes anything. Any other address leaves
            // macrostring unchanged.
            if (subBlockNumber == 0)
            {
                switch (parameterNumber)
                {
                    case 0x00:
						macrostring = string.Format("{0},{1}", prefix, CLRMATRIX_MSGL);
                        break;
                    case 0x01:
						macrostring = string.Format("{0},{1}", prefix, CLRMATRIX_MSG);
                        break;
                }
            }
        }

		public virtual void GetEPAPayloadLength(ref string payloadLength)
	    {
			
			// 4 + 0 + 0 = 4, because only the length field has a fixed size.
			UInt32 value = CLRMATRIX_MSGL_MaxParameterSize + CLRMATRIX_MSG_MaxParameterSize + ID_MaxParameterSize;
			payloadLength = string.Format("{0}",value);
		}

		public virtual void GetEPACommandPayload(ref string payload)
	    {
			// Appends the length field at the fixed width of CLRMATRIX_MSGL_MaxParameterSize, then
			// the message with no separator. SetEPACommandPayload relies on this order.
			payload += C1Packet.ConvertNumberToString((double)CLRMATRIX_MSGL, CLRMATRIX_MSGL_MaxParameterSize, CLRMATRIX_MSGL.ToString().Length);
			payload += CLRMATRIX_MSG;
		}

		public virtual void SetEPACommandPayload(string payload)
        {
			int index = 0; 
			// index ends past the length field, and everything after it is taken as the message.
			CLRMATRIX_MSGL = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref index, CLRMATRIX_MSGL_MaxParameterSize));
			CLRMATRIX_MSG = payload.Substring(index );		
		}



        #endregion

        #region Protected Methods

		protected bool IsValidCLRMATRIX_MSGL(decimal clrmatrix_msgl)
        {
            bool valid = true;
			// Compares whole numbers in thousandths. Convert.ToInt64 rounds to nearest, which
			// absorbs decimal error: 12.34m * 1000 becomes 12340. The 0.01 step becomes 10, so 12340
			// % 10 == 0 passes and 12345 fails.
			if((System.Convert.ToInt64(clrmatrix_msgl * 1000) < (System.Convert.ToInt64(-999.0m * 1000)) || System.Convert.ToInt64(clrmatrix_msgl * 1000) > (System.Convert.ToInt64(9999.0m * 1000))))
			{
				valid = false;
			}
            else if ((System.Convert.ToInt64(clrmatrix_msgl * 1000)) % (System.Convert.ToInt64(0.01m * 1000)) != 0)
            {
                if (clrmatrix_msgl != 9999.0m)
                   valid = false;
            }
            
			return valid;
        }

		protected bool IsValidCLRMATRIX_MSG(string clrmatrix_msg)
        {
            bool valid = true;
			// null is rejected. An empty string is accepted.
			if((clrmatrix_msg == null) || (clrmatrix_msg.Length < 0) || (clrmatrix_msg.Length > 8192))
			{
				valid = false;
			}
            
			return valid;
        }

		protected bool IsValidID(UInt32 id)
        {
            bool valid = true;
			if((id < 0) || id > 0xFFFFFF00)
			{
				valid = false;
			}
            else if ((id - 0x00000000) % 0x00000001 != 0)
            {
                if (id != 0xFFFFFF00)
                   valid = false;
            }
            
			return valid;
        }
        #endregion

		#region INotifyPropertyChanged
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised only when something is subscribed.
		/// </summary>
		protected void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this,
							new System.ComponentModel.PropertyChangedEventArgs(name));
			}
		}
		#endregion
    }
}
