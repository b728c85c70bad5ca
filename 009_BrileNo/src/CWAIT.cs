using System;
using System.ComponentModel;
using System.Runtime.InteropServices; 

namespace BrileNo
{
    /// <summary>
    /// Holds one wait step: delay, message length, message and ID. Values enter only through
    /// validating setters. An out-of-range assignment is silently ignored and raises no
    /// PropertyChanged.
    /// </summary>
    public class CWAIT : IWAIT, INotifyPropertyChanged
    { 
        private const byte c_PAYLOAD_TYPE_WAIT = 157;
        private const UInt16 c_PARAMETER_BLOCK_NONE = 0;

        private SWAIT _WAIT;

		public CWAIT() 
		{          			
			// This is set on the field before the virtual SetDefaultValues runs, so WAIT_MSG is
			// non-null even if an override skips it. The setter rejects null afterwards, so the
			// message is never null.
			_WAIT.WAIT_MSG   = String.Empty;
            SetDefaultValues();
		}

        public CWAIT(CWAIT wait)
            : this()
        {
            // Runs after this() has applied defaults. Each value is copied through its setter, so
            // the copy raises change events. A null argument throws.
            SetValues(wait);
        }

        ~CWAIT() 
        {
        }

        public decimal WAIT_DLY
        {
            get { return _WAIT.WAIT_DLY; }
            // An invalid value leaves the old value in place without error.
            set { if (IsValidWAIT_DLY(value)) { _WAIT.WAIT_DLY = value; OnPropertyChanged("WAIT_DLY"); } }
        }        

        public decimal WAIT_MSGL
        {
            get { return _WAIT.WAIT_MSGL; }
            set { if (IsValidWAIT_MSGL(value)) { _WAIT.WAIT_MSGL = value; OnPropertyChanged("WAIT_MSGL"); } }
        }

        public String WAIT_MSG
        {
            get { return _WAIT.WAIT_MSG; }
            set { if (IsValidWAIT_MSG(value)) { _WAIT.WAIT_MSG = value; OnPropertyChanged("WAIT_MSG"); } }
        }

        public UInt32 ID
        {
            get { return _WAIT.ID; }
            set { if (IsValidID(value)) { _WAIT.ID = value; OnPropertyChanged("ID"); } }
        }

        public static decimal WAIT_DLY_Max      { get { return Constants.WAIT_DLY_Max; } } 
        public static decimal WAIT_DLY_Min      { get { return Constants.WAIT_DLY_Min; } } 
        public static decimal WAIT_DLY_Default  { get { return Constants.WAIT_DLY_Default; } } 
        public static decimal WAIT_DLY_Increment{ get { return Constants.WAIT_DLY_Increment; } }
        public static byte  WAIT_DLY_Precision{ get { return 1; } }
        public static bool  WAIT_DLY_ReadOnly { get { return false; } }     
        public static UInt32 WAIT_DLY_ArrayCount { get { return 0; } } 
        public static String WAIT_DLY_Description { get { return "Delay(mS)"; } }
        public static UInt32 WAIT_DLY_ParameterNumber { get { return Constants.WAIT_DLY_ParameterNumber; } }
        public static UInt32 WAIT_DLY_MaxParameterSize { get { return Constants.WAIT_DLY_MaxParameterSize; } }
        public static UInt32 WAIT_DLY_PropertyID { get { return Constants.WAIT_DLY_PropertyID; } }
        
        public static decimal WAIT_MSGL_Max           { get { return Constants.WAIT_MSGL_Max; } } 
        public static decimal WAIT_MSGL_Min           { get { return Constants.WAIT_MSGL_Min; } } 
        public static decimal WAIT_MSGL_Default		{ get { return Constants.WAIT_MSGL_Default; } } 
        public static decimal WAIT_MSGL_Increment     { get { return Constants.WAIT_MSGL_Increment; } }
        public static byte  WAIT_MSGL_Precision     { get { return 1; } }
        public static bool  WAIT_MSGL_ReadOnly      { get { return false; } }     
        public static UInt32 WAIT_MSGL_ArrayCount    { get { return 0; } } 
        public static String WAIT_MSGL_Description    { get { return "Message Length"; } }
        public static UInt32 WAIT_MSGL_ParameterNumber { get { return Constants.WAIT_MSGL_ParameterNumber; } }
        public static UInt32 WAIT_MSGL_MaxParameterSize { get { return Constants.WAIT_MSGL_MaxParameterSize; } }
        public static UInt32 WAIT_MSGL_PropertyID     { get { return Constants.WAIT_MSGL_PropertyID; } }
        
        public static UInt32 WAIT_MSG_Max           { get { return Constants.WAIT_MSG_Max; } } 
        public static UInt32 WAIT_MSG_Min           { get { return Constants.WAIT_MSG_Min; } } 
        public static UInt32 WAIT_MSG_Default		{ get { return Constants.WAIT_MSG_Default; } } 
        public static UInt32 WAIT_MSG_Increment     { get { return Constants.WAIT_MSG_Increment; } }
        public static byte  WAIT_MSG_Precision     { get { return 1; } }
        public static bool  WAIT_MSG_ReadOnly      { get { return false; } }     
        public static UInt32 WAIT_MSG_ArrayCount    { get { return 0; } } 
        public static String WAIT_MSG_Description    { get { return "Message"; } }
        public static UInt32 WAIT_MSG_ParameterNumber { get { return Constants.WAIT_MSG_ParameterNumber; } }
        public static UInt32 WAIT_MSG_MaxParameterSize { get { return Constants.WAIT_MSG_MaxParameterSize; } }
        public static UInt32 WAIT_MSG_PropertyID     { get { return Constants.WAIT_MSG_PropertyID; } }
        
        public static UInt32 ID_Max           { get { return Constants.ID_Max; } } 
        public static UInt32 ID_Min           { get { return Constants.ID_Min; } } 
        public static UInt32 ID_Default		{ get { return Constants.ID_Default; } } 
        public static UInt32 ID_Increment     { get { return Constants.ID_Increment; } }
        public static byte  ID_Precision     { get { return 1; } }
        public static bool  ID_ReadOnly      { get { return false; } }     
        public static UInt32 ID_ArrayCount    { get { return 0; } } 
        public static String ID_Description    { get { return ""; } }
        public static UInt32 ID_ParameterNumber { get { return Constants.ID_ParameterNumber; } }
        public static UInt32 ID_MaxParameterSize { get { return Constants.ID_MaxParameterSize; } }
        public static UInt32 ID_PropertyID     { get { return Constants.ID_PropertyID; } }
        
		/// <summary>
		/// This is virtual and called from the constructor, so an override runs before the derived
		/// constructor body.
		/// </summary>
		public virtual void SetDefaultValues()
		{
		    WAIT_DLY   = WAIT_DLY_Default;
            WAIT_MSGL   = WAIT_MSGL_Default;
            WAIT_MSG   = String.Empty;
            ID = 0;
		}

        public void SetValues(CWAIT wait)
        {
            WAIT_DLY = wait.WAIT_DLY;
            WAIT_MSGL = wait.WAIT_MSGL;
            WAIT_MSG = wait.WAIT_MSG;
            ID = wait.ID;
        }

        /// <summary>
        /// Compares all four fields, ID included, using exact decimal equality.
        /// </summary>
        public override bool Equals(object other)
        {
            return (other is CWAIT &&
                this._WAIT.WAIT_DLY   == ((CWAIT)other)._WAIT.WAIT_DLY &&
                this._WAIT.WAIT_MSGL   == ((CWAIT)other)._WAIT.WAIT_MSGL &&
                this._WAIT.WAIT_MSG   == ((CWAIT)other)._WAIT.WAIT_MSG &&
                this._WAIT.ID   == ((CWAIT)other)._WAIT.ID );
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return IsValidWAIT_DLY(_WAIT.WAIT_DLY) ||
                IsValidWAIT_MSGL(_WAIT.WAIT_MSGL) ||
                IsValidWAIT_MSG(_WAIT.WAIT_MSG) ||
                IsValidID(_WAIT.ID);
        }
        /// <summary>
        /// Layout written: delay as a 4-byte decimal, message length as a 4-byte decimal, the message
        /// as a nested string payload, then ID as a 4-byte UInt32. With a nested payload length of
        /// 20 the buffer is 4 + 4 + 20 + 4 = 32 bytes. Any exception is caught and reported as
        /// false.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            Boolean success = true;
            C1Packet.InitPayload(out payload,c_PAYLOAD_TYPE_WAIT ,2);            
            try
            {
                C1Packet.SPayload temp = C1Packet.CreateStringPayload(_WAIT.WAIT_MSG, 0);
                UInt32 offset = 0;
                UInt32 size = sizeof(decimal) + sizeof(decimal) + temp.Header.PayloadLength + sizeof(UInt32);
                payload.Payload = new byte[size];
                BitConverter.GetBytes((float)_WAIT.WAIT_DLY).CopyTo(payload.Payload, (Int32)offset);
                offset += sizeof(decimal);
                BitConverter.GetBytes((float)_WAIT.WAIT_MSGL).CopyTo(payload.Payload, (Int32)offset);
                offset += sizeof(decimal);
                C1Packet.PayloadToByteArray(temp).CopyTo(payload.Payload, (Int32)offset);
                offset += temp.Header.PayloadLength;
                BitConverter.GetBytes(_WAIT.ID).CopyTo(payload.Payload, (Int32)offset);
                offset += sizeof(UInt32);
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Reads fields in the same order GetPayloadData writes them. Values pass through the
        /// setters, so an out-of-range value keeps the current one and the call still returns true.
        /// A wrong payload type returns false, and so does a read past the end of the buffer.
        /// Fields read before a failure stay changed.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            Boolean success = true;
            if (payload.Header.PayloadType == c_PAYLOAD_TYPE_WAIT)
            {
                try
                {
                    UInt32 offset = 0;                    
                    WAIT_DLY = (decimal)BitConverter.ToSingle(payload.Payload, (Int32)offset);
                    offset += sizeof(decimal);
                    WAIT_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (Int32)offset);
                    offset += sizeof(decimal);
                    // The ID below is read at the offset left by ByteArrayToPayload, i.e. after
                    // the nested message payload.
                    C1Packet.SPayload temp = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    WAIT_MSG = System.Text.Encoding.UTF8.GetString(temp.Payload);
                    // With isCopy the current ID is kept, so a copied step does not take the
                    // source's ID.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (Int32)offset);
                    }
                    offset += sizeof(UInt32);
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
		
        ///<summary>
        ///Gets the EPAN configuration for the carrier property. Macro token is 
        ///the configuration property name.
        ///</summary>
        ///<param name="configString"> The string in which to append the EPAN property configuration. </param> 
		public virtual void GetEPAConfigString(ref String configString)
		{
			// This is the prefix for each line: block 0 and this step's ID, e.g. "0,5," for ID 5.
			String configBeginning = String.Format("{0},{1},", c_PARAMETER_BLOCK_NONE, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}       

        ///<summary>
        ///Gets the EPAN configuration for the carrier property. Macro token is 
        ///the configuration property name.
        ///</summary>
        ///<param name="configBeginning"> String in the configuration string that preceeds the actual configuration. </param>
        ///<param name="configString"> The string in which to append the EPAN property configuration. </param> 
        public virtual void GetEPAConfigString(String configBeginning, ref String configString)
        {
            // Each line is the prefix, block 0, the parameter number and the value. With ID 5 and
            // a delay of 250 the first line is "0,5,0,0,250\r\n". ID gets no line of its own.
            configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, c_PARAMETER_BLOCK_NONE, WAIT_DLY_ParameterNumber, WAIT_DLY);
            configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, c_PARAMETER_BLOCK_NONE, WAIT_MSGL_ParameterNumber, WAIT_MSGL);
            configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, c_PARAMETER_BLOCK_NONE, WAIT_MSG_ParameterNumber, WAIT_MSG);
        }

        ///<summary>
        ///Gets the EPAN configuration for the carrier group. Macro token is 
        ///the configuration property group name.
        ///</summary>
        ///<param name="configString"> The string in which to append the EPAN property configuration. </param> 
        public virtual void GetEPAGroupConfigString(ref String configString)
        {
            // Assigns rather than appends, discarding anything already in configString.
            configString = String.Format("{0},{1}", c_PARAMETER_BLOCK_NONE, ID);
        }

        ///<summary>
        ///Gets the EPAN macro string for the property. The macro string is token
        ///to be used in the recipe.
        ///<param name="prefix"> String in the configuration string that preceeds the actual configuration,such as /command/. </param>
        ///<param name="subBlockNumber"> Subblock number the property is in. </param>
        ///<param name="parameterNumber"> Parameter number the property is in. </param>
        ///<param name="macrostring"> The string in which to append the EPAN property configuration. </param> 
        ///</summary>
        public virtual void GetEPAMacroString(String prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref String macrostring)
        {
            // Only block 0 is handled, and cases 0 to 2 match the ParameterNumber values. Any
            // other block or parameter leaves macrostring unchanged.
            if (subBlockNumber == c_PARAMETER_BLOCK_NONE)
            {
                switch (parameterNumber)
                {
                    case 0:
                        macrostring = String.Format("{0},{1}",prefix, WAIT_DLY);
                        break;
                    case 1:
                        macrostring = String.Format("{0},{1}", prefix, WAIT_MSGL);
                        break;
                    case 2:
                        macrostring = String.Format("{0},{1}", prefix, WAIT_MSG);
                        break;
                }
            }
        }

        /// <summary>
        /// Gets the payload length of EPA command message.  (TEMPORARY FUNCTION)
        /// </summary>
        public virtual void GetEPAPayloadLength(ref String payloadLength)
        {
            // Only fixed sizes are summed: 8 + 4 + 0 + 0 = 12. The message and ID add nothing to
            // this count.
            UInt32 payloadLengthInt = WAIT_DLY_MaxParameterSize + 
		        WAIT_MSGL_MaxParameterSize + 
		        WAIT_MSG_MaxParameterSize + 
		        ID_MaxParameterSize; 
            payloadLength = String.Format("{0}",payloadLengthInt);
        }

        /// <summary>
        /// Gets the payload data of EPA command message.  (TEMPORARY FUNCTION)
        /// </summary>
        public virtual void GetEPACommandPayload(ref String payload)
        {
          // Appends to the caller's string. Delay and length use fixed sizes of 8 and 4. The
          // message goes last and unpadded, so the reader takes the rest of the string.
          payload = payload + C1Packet.ConvertNumberToString((double)WAIT_DLY,  WAIT_DLY_MaxParameterSize   ,WAIT_DLY.ToString().Length);
          payload = payload + C1Packet.ConvertNumberToString((double)WAIT_MSGL,  WAIT_MSGL_MaxParameterSize   ,WAIT_MSGL.ToString().Length);
		  payload = payload + WAIT_MSG;
        }
        
        /// <summary>
        /// Sets the payload data of EPA command message.  (TEMPORARY FUNCTION)
        /// </summary>
        public virtual void SetEPACommandPayload(String payload)
        {
          Int32 payloadIndex = 0;
          // Must read in the same order and sizes that GetEPACommandPayload writes. payloadIndex
          // advances past each number, and whatever remains is the message.
          WAIT_DLY    = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref payloadIndex, WAIT_DLY_MaxParameterSize)); 
          WAIT_MSGL    = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref payloadIndex, WAIT_MSGL_MaxParameterSize)); 
          WAIT_MSG = payload.Substring(payloadIndex);
        }

        protected Boolean IsValidWAIT_DLY(decimal wait_dly)
        {
            Boolean valid = true;
            // Values are scaled by 1000 so they compare as whole numbers; a delay of 12.34 becomes
            // 12340. Convert.ToInt64 rounds to the nearest integer, which absorbs small decimal
            // error.
            if (Convert.ToInt64(wait_dly * 1000) < Convert.ToInt64(WAIT_DLY_Min * 1000) ||
                Convert.ToInt64(wait_dly * 1000) > Convert.ToInt64(WAIT_DLY_Max * 1000))
            {
                valid = false;
            }
            else
            {
                // The 0.01 increment scales to 10, so 12.34 (12340) passes and 12.345 (12345)
                // fails. The maximum is exempt from the step check.
                if (Convert.ToInt64(wait_dly * 1000) % Convert.ToInt64(WAIT_DLY_Increment * 1000) != 0 && wait_dly != WAIT_DLY_Max)
                {
                    valid = false;
                }
            }
            return valid;
        }

        protected Boolean IsValidWAIT_MSGL(decimal wait_msgl)
        {
            Boolean valid = true;
            if (Convert.ToInt64(wait_msgl * 1000) < Convert.ToInt64(WAIT_MSGL_Min * 1000) ||
                Convert.ToInt64(wait_msgl * 1000) > Convert.ToInt64(WAIT_MSGL_Max * 1000))
            {
                valid = false;
            }
            else
            {
                // Same rule as the delay: 99.99 scales to 99990 and passes, while 99.995 scales to
                // 99995 and fails.
                if (Convert.ToInt64(wait_msgl * 1000) % Convert.ToInt64(WAIT_MSGL_Increment * 1000) != 0 && wait_msgl != WAIT_MSGL_Max)
                {
                    valid = false;
                }
            }
            return valid;
        }

        protected Boolean IsValidWAIT_MSG(String wait_msg)
        {
            Boolean valid = true;
            if (wait_msg == null || wait_msg.Length < 0 || wait_msg.Length > 8192)
            {
                valid = false;
            }
            return valid;
        }

        protected Boolean IsValidID(UInt32 id)
        {
            Boolean valid = true;
            // With an increment of 1 the step check never rejects, so only the range matters.
            if (id < ID_Min || id > ID_Max)
            {
                valid = false;
            }
            else
            {
                if (((id - ID_Min) % ID_Increment) != 0 &&
                    id != ID_Max)
                {
                    valid = false;
                }
            }
            return valid;
        }

        [StructLayout(LayoutKind.Sequential, Pack=1, CharSet = CharSet.Auto)]
        private struct SWAIT
        {             
            public decimal WAIT_DLY;
            public decimal WAIT_MSGL;
            public String WAIT_MSG;
            public UInt32 ID;
        } 

        #region - Propety Changed -
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(String name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
