using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace BrileNo
{
    /// <summary>
    /// CGPIOATU
    /// </summary>
    public class CGPIOATU : IGPIOATU, INotifyPropertyChanged
    {
        //***************************************************************************************************************
        #region "--------------------DECLARATIONS--------------------"

        #region "Structures"

        /// <summary>
        /// SGPIOATU
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SGPIOATU
        {
#pragma warning disable 1591
            public decimal GPIOATU_MSGL;
            public string GPIOATU_MSG;
            public uint ID;
#pragma warning restore 1591
        };

        #endregion

        #region "Variables"

        /// <summary>
        /// Variable to hold a SGPIOATU
        /// </summary>
        private SGPIOATU _GPIOATU;

        #endregion

        #region "PropertyChanged Event"

        /// <summary>
        /// Occurs when a Property on an instance of this class is chanded.  It passes the connection.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged; // Have to implement manually.

        /// <summary>
        /// Function to execute when the PropertyChangedEvent is raised.  This is a helper function to raise the
        /// event on a connection.  It raises only if there is a function pointer to execute.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            // Make sure a function is assigned before trying to raise event on that function.
            if (PropertyChanged != null)
            {
                // Raise the sender(this) and send the event handler delegate
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion

        #endregion

        //***************************************************************************************************************
        #region "--------------------CONSTRUCTION/DESTRUCTION--------------------"

        /// <summary>
        /// Constructor
        /// </summary>
        public CGPIOATU()
        {
            // SetDefaultValues is virtual and can be overridden, so the message is set here first
            // to keep it non-null whatever an override does.
            _GPIOATU.GPIOATU_MSG = string.Empty;
            SetDefaultValues();
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="gpioatu">GPIOATU</param>
        public CGPIOATU(CGPIOATU gpioatu)
            : this()
        {
            // The defaults from this() run first and are then overwritten through the setters, so
            // every copied value is checked again and raises PropertyChanged. A null argument
            // throws.
            SetValues(gpioatu);
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~CGPIOATU()
        {
        }

        #endregion

        //***************************************************************************************************************
        #region "--------------------PROPERTIES--------------------"

        /// <summary>
        /// Gets and Sets the value of the GPIOATU (Message Length)
        /// </summary>
        public decimal GPIOATU_MSGL
        {
            get { return _GPIOATU.GPIOATU_MSGL; }
            set
            {
                // Out-of-range values are clamped rather than rejected, so 10000 is stored as
                // 9999. A value off the 0.01 step is then rejected, which keeps the old value and
                // raises no event.
                decimal NewValue = value;
                if (NewValue > 9999.00m)
                {
                    NewValue = 9999.00m;
                }
                if (NewValue < -999.00m)
                {
                    NewValue = -999.00m;
                }
                if (IsValidGPIOATU_MSGL(NewValue) == true)
                {
                    _GPIOATU.GPIOATU_MSGL = NewValue;
                    // Raised on every accepted set, even when the value is unchanged.
                    OnPropertyChanged("GPIOATU_MSGL");
                }
            }
        }

        /// <summary>
        /// Gets and Sets the value of the GPIOATU (Message)
        /// </summary>
        public string GPIOATU_MSG
        {
            get { return _GPIOATU.GPIOATU_MSG; }
            set
            {
                string NewValue = value;
                // A null or over-long message is ignored and the previous text is kept. The empty
                // string is accepted.
                if (IsValidGPIOATU_MSG(NewValue) == true)
                {
                    _GPIOATU.GPIOATU_MSG = NewValue;
                    OnPropertyChanged("GPIOATU_MSG");
                }
            }
        }

        /// <summary>
        /// Gets and Sets the value of the GPIOATU (ID)
        /// </summary>
        public uint ID
        {
            get { return _GPIOATU.ID; }
            set
            {
                uint NewValue = value;
                // The clamp uses the same limit as ID_Max and IsValidID.
                if (NewValue > 4294967040)
                {
                    NewValue = 4294967040;
                }
                if (NewValue < 0)
                {
                    NewValue = 0;
                }
                // After the clamp above, this check always passes.
                if (IsValidID(NewValue) == true)
                {
                    _GPIOATU.ID = NewValue;
                    OnPropertyChanged("ID");
                }
            }
        }

        #region "STATIC Properties"

        /// <summary>
        /// Gets the maximum value of the GPIOATU_MSGL (Message Length)
        /// </summary>
        public static decimal GPIOATU_MSGL_Max
        {
            // The setter and IsValidGPIOATU_MSGL repeat these limits as literals, so a change here
            // must be made there too.
            get { return 9999.00m; }
        }

        /// <summary>
        /// Gets the minimum value of the GPIOATU_MSGL (Message Length)
        /// </summary>
        public static decimal GPIOATU_MSGL_Min
        {
            get { return -999.00m; }
        }

        /// <summary>
        /// Gets the default value of the GPIOATU_MSGL (Message Length)
        /// </summary>
        public static decimal GPIOATU_MSGL_Default
        {
            get { return 0.00m; }
        }

        /// <summary>
        /// Gets the increment value of the GPIOATU_MSGL (Message Length)
        /// </summary>
        public static decimal GPIOATU_MSGL_Increment
        {
            // Matches the multiple-of-10 test on thousandths in IsValidGPIOATU_MSGL.
            get { return 0.01m; }
        }

        /// <summary>
        /// Gets the precision of the GPIOATU_MSGL (Message Length)
        /// </summary>
        public static byte GPIOATU_MSGL_Precision
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets if the property is read only GPIOATU_MSGL (Message Length)
        /// </summary>
        public static bool GPIOATU_MSGL_ReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the array count of the GPIOATU_MSGL (Message Length)
        /// </summary>
        public static uint GPIOATU_MSGL_ArrayCount
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the description of the GPIOATU_MSGL (Message Length)
        /// </summary>
        public static string GPIOATU_MSGL_Description
        {
            get { return "Message Length"; }
        }

        /// <summary>
        /// Gets the parameter number of the GPIOATU_MSGL (Message Length)
        /// </summary>
        public static uint GPIOATU_MSGL_ParameterNumber
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the maximum parameter size of the GPIOATU_MSGL (Message Length)
        /// </summary>
        public static uint GPIOATU_MSGL_MaxParameterSize
        {
            // Passed as the field size when the message length is written to and read from the EPA
            // command payload.
            get { return 4; }
        }

        /// <summary>
        /// Gets the property ID of the GPIOATU_MSGL (Message Length)
        /// </summary>
        public static uint GPIOATU_MSGL_PropertyID
        {
            get { return 256; }
        }
        /// <summary>
        /// Gets the maximum value of the GPIOATU_MSG (Message)
        /// </summary>
        public static uint GPIOATU_MSG_Max
        {
            // IsValidGPIOATU_MSG uses the same 8192 as a literal.
            get { return 8192; }
        }

        /// <summary>
        /// Gets the minimum value of the GPIOATU_MSG (Message)
        /// </summary>
        public static uint GPIOATU_MSG_Min
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the default value of the GPIOATU_MSG (Message)
        /// </summary>
        public static uint GPIOATU_MSG_Default
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the increment value of the GPIOATU_MSG (Message)
        /// </summary>
        public static uint GPIOATU_MSG_Increment
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the precision of the GPIOATU_MSG (Message)
        /// </summary>
        public static byte GPIOATU_MSG_Precision
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets if the property is read only GPIOATU_MSG (Message)
        /// </summary>
        public static bool GPIOATU_MSG_ReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the array count of the GPIOATU_MSG (Message)
        /// </summary>
        public static uint GPIOATU_MSG_ArrayCount
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the description of the GPIOATU_MSG (Message)
        /// </summary>
        public static string GPIOATU_MSG_Description
        {
            get { return "Message"; }
        }

        /// <summary>
        /// Gets the parameter number of the GPIOATU_MSG (Message)
        /// </summary>
        public static uint GPIOATU_MSG_ParameterNumber
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the maximum parameter size of the GPIOATU_MSG (Message)
        /// </summary>
        public static uint GPIOATU_MSG_MaxParameterSize
        {
            // Zero because the message has no fixed size; it is the remainder of the command
            // payload.
            get { return 0; }
        }

        /// <summary>
        /// Gets the property ID of the GPIOATU_MSG (Message)
        /// </summary>
        public static uint GPIOATU_MSG_PropertyID
        {
            get { return 257; }
        }
        /// <summary>
        /// Gets the maximum value of the ID
        /// </summary>
        public static uint ID_Max
        {
            get { return 4294967040; }
        }

        /// <summary>
        /// Gets the minimum value of the ID
        /// </summary>
        public static uint ID_Min
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the default value of the ID
        /// </summary>
        public static uint ID_Default
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the increment value of the ID
        /// </summary>
        public static uint ID_Increment
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the precision of the ID
        /// </summary>
        public static byte ID_Precision
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets if the property is read only ID
        /// </summary>
        public static bool ID_ReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the array count of the ID
        /// </summary>
        public static uint ID_ArrayCount
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the description of the ID
        /// </summary>
        public static string ID_Description
        {
            get { return ""; }
        }

        /// <summary>
        /// Gets the parameter number of the ID
        /// </summary>
        public static uint ID_ParameterNumber
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the maximum parameter size of the ID
        /// </summary>
        public static uint ID_MaxParameterSize
        {
            // Zero because the ID is not written to the EPA command payload.
            get { return 0; }
        }

        /// <summary>
        /// Gets the property ID of the ID
        /// </summary>
        public static uint ID_PropertyID
        {
            get { return 286; }
        }
        #endregion

        #endregion

        //***************************************************************************************************************
        #region "--------------------PUBLIC FUNCTIONS--------------------"

        /// <summary>
        /// Sets all default values for the class.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            // Goes through the setters, so each default is validated and raises PropertyChanged.
            GPIOATU_MSGL = 0.00m;
            GPIOATU_MSG = "";
            ID = 0;
        }

        /// <summary>
        /// Sets all values for the class with the parameter passed in.
        /// </summary>
        /// <param name="gpioatu">IGPIOATU</param>
        public void SetValues(CGPIOATU gpioatu)
        {
            // A null argument throws. The ID is copied too, unlike SetPayloadData with isCopy.
            GPIOATU_MSGL = gpioatu.GPIOATU_MSGL;
            GPIOATU_MSG = gpioatu.GPIOATU_MSG;
            ID = gpioatu.ID;
        }

        /// <summary>
        /// Function to determine if an object is equal
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool Equals(object other)
        {
            return other is CGPIOATU &&
                _GPIOATU.GPIOATU_MSGL == ((CGPIOATU)other)._GPIOATU.GPIOATU_MSGL &&
                _GPIOATU.GPIOATU_MSG == ((CGPIOATU)other)._GPIOATU.GPIOATU_MSG &&
                _GPIOATU.ID == ((CGPIOATU)other)._GPIOATU.ID;
        }

#pragma warning disable 1591
        /// <summary>
        /// The hash comes from the fields compared in Equals, so two equal objects hash the same.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int Hash = _GPIOATU.GPIOATU_MSGL.GetHashCode();
                Hash = (Hash * 397) ^ (_GPIOATU.GPIOATU_MSG == null ? 0 : _GPIOATU.GPIOATU_MSG.GetHashCode());
                Hash = (Hash * 397) ^ _GPIOATU.ID.GetHashCode();
                return Hash;
            }
        }
#pragma warning restore 1591

        /// <summary>
        /// Determines if any parameters that have ranges or defaults are valid.
        /// </summary>
        /// <returns>False if all the required parameters are the default value.</returns>
        public virtual bool IsValid()
        {
            // True as soon as any one field passes. The setters only store passing values, so an
            // object filled through them returns true.
            return (IsValidGPIOATU_MSGL(_GPIOATU.GPIOATU_MSGL)
                || IsValidGPIOATU_MSG(_GPIOATU.GPIOATU_MSG) || IsValidID(_GPIOATU.ID)
            );
        }

        /// <summary>
        /// Creates payload data from this object.
        /// </summary>
        /// <param name="payload">The payload for the object.</param>
        /// <returns>If success.</returns>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool Success = true;
            // Payload type 166 is the value SetPayloadData checks for.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.GPIOATU, 2);
            try
            {
                C1Packet.SPayload Payload0 = C1Packet.CreateStringPayload(_GPIOATU.GPIOATU_MSG, 0);
                uint CurrentIndex = 0;
                // The first 16 bytes hold the message length as a 4-byte Single, and the other 12
                // stay zero from the new array. Example: a 30-byte nested string payload gives 16
                // + 30 + 4 = 50 bytes in total.
                uint PayloadLength = 16;
                PayloadLength += Payload0.Header.PayloadLength;
                PayloadLength += 4;
                payload.Payload = new byte[PayloadLength];
                /* Populate the payload with the GPIOATU_MSGL */
                BitConverter.GetBytes((Single)_GPIOATU.GPIOATU_MSGL).CopyTo(payload.Payload, CurrentIndex);
                // Skips the whole 16-byte slot. SetPayloadData skips the same 16 bytes, so the two
                // offsets must change together.
                CurrentIndex += 16;
                /* Populate the payload with the GPIOATU_MSG */
                C1Packet.PayloadToByteArray(Payload0).CopyTo(payload.Payload, CurrentIndex);
                CurrentIndex += Payload0.Header.PayloadLength;
                /* Populate the payload with the ID */
                BitConverter.GetBytes(_GPIOATU.ID).CopyTo(payload.Payload, CurrentIndex);
                CurrentIndex += 4;
                // Runs only after all bytes are in place.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception is swallowed, so callers must check the return value.
                Success = false;
            }

            return Success;
        }

        /// <summary>
        /// Sets the values of the object based on the payload data.
        /// </summary>
        /// <param name="payload">The payload for the object.</param>
        /// <param name="isCopy">Indicates that we want a copy (this disregards any fields that
        /// would not be copied, such as ID).</param>
        /// <returns>If success.</returns>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool Success = true;
            // Any other payload type returns false without touching the fields.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.GPIOATU)
            {
                try
                {
                    uint CurrentIndex = 0;
                    // The Single converts back to decimal with about seven significant digits, so
                    // 12.34 comes back as 12.34 and passes the 0.01 step check. A NaN or infinite
                    // value throws and is reported as a failed read.
                    GPIOATU_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)CurrentIndex);
                    CurrentIndex += 16;
                    // ByteArrayToPayload advances CurrentIndex past the nested string payload, so
                    // the ID is read right after it.
                    C1Packet.SPayload Payload0 = C1Packet.ByteArrayToPayload(payload.Payload, ref CurrentIndex);
                    // Bytes are read as UTF-8. Text over 8192 characters is dropped by the setter
                    // without an error.
                    GPIOATU_MSG = Encoding.UTF8.GetString(Payload0.Payload);
                    // With isCopy the ID in the payload is skipped and the current ID is kept.
                    // Fields are set in order, so a failure here leaves the message length and
                    // message already changed.
                    if (isCopy == false) { ID = BitConverter.ToUInt32(payload.Payload, (int)CurrentIndex); }
                    CurrentIndex += 4;
                }
                catch
                {
                    Success = false;
                }
            }
            else
            {
                Success = false;
            }
            return Success;
        }

        /// <summary>
        /// Interface for getting a comma deliminated string that represents the EPA config.
        /// </summary>
        /// <param name="configString">The comma deliminated string that represents the EPA config.</param>
        public virtual void GetEPAConfigString(ref string configString)
        {
            // Every line starts with "0,<ID>,". Example: ID 5, length 12.34 and message "abc" give
            // "0,5,0,0,12.34" and "0,5,0,1,abc", each ending in CRLF.
            string ConfigBeginning = string.Format("{0},{1},", Constants.GPIOATU_BlockNumber, ID);
            GetEPAConfigString(ConfigBeginning, ref configString);
        }

        /// <summary>
        /// Interface for getting a comma deliminated string that represents the EPA config.
        /// </summary>
        /// <param name="configBeginning">The beggining of the config string that represents the EPA config.</param>
        /// <param name="configString">The comma deliminated string that represents the EPA config.</param>
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            // Appends to configString rather than replacing it. Values are formatted with the
            // current culture, and the message is written as is, including any commas or line
            // breaks.
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.GPIOATU_BlockNumber,
                Constants.GPIOATU_MSGL_ParameterNumber, GPIOATU_MSGL);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.GPIOATU_BlockNumber,
                Constants.GPIOATU_MSG_ParameterNumber, GPIOATU_MSG);
        }

	    /// <summary>
        /// Interface for getting a comma deliminated string that represents the EPA config for combining into a group.
        /// </summary>
        /// <param name="configString">The comma deliminated string that represents the EPA config for combining into a group.</param>
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Overwrites configString, unlike GetEPAConfigString, which appends.
            configString = string.Format("{0},{1}", Constants.GPIOATU_BlockNumber, ID);
        }

        /// <summary>
        /// Interface for getting the macrostring based on the prefix and sub-block and parameter numbers.
        /// </summary>
        /// <param name="prefix">The prefix for the capability.</param>
        /// <param name="subBlockNumber">The EPA sub-block number.</param>
        /// <param name="parameterNumber">The EPA parameter number.</param>
        /// <param name="macrostring">The macrostring based on the prefix and sub-block and parameter numbers.</param>
        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            string ConfigBeginning = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
            // Only sub-block 0 with parameter 0 or 1 sets macrostring; any other pair leaves it
            // unchanged. These numbers match the ParameterNumber properties.
            if (subBlockNumber == 0)
            {
                switch (parameterNumber)
                {
                    case 0:
                    {
                        macrostring = string.Format("{0},{1}", prefix, GPIOATU_MSGL);
                        break;
                    }
                    case 1:
                    {
                        macrostring = string.Format("{0},{1}", prefix, GPIOATU_MSG);
                        break;
                    }
				}
            }
        }

        /// <summary>
        /// Interface for getting the payload length.
        /// </summary>
        /// <param name="payloadLength">The payload length.</param>
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // 4 + 0 + 0 = 4, since only the message length has a fixed size.
            uint Length = GPIOATU_MSGL_MaxParameterSize + GPIOATU_MSG_MaxParameterSize + ID_MaxParameterSize;
            payloadLength = string.Format("{0}", Length);
        }

        /// <summary>
        /// Interface for getting the payload.
        /// </summary>
        /// <param name="payload">The payload string.</param>
        public virtual void GetEPACommandPayload(ref string payload)
        {
            // The number goes first, in a field of GPIOATU_MSGL_MaxParameterSize, and the message
            // follows as raw text. SetEPACommandPayload reads them in this order.
            payload += C1Packet.ConvertNumberToString((double)GPIOATU_MSGL, GPIOATU_MSGL_MaxParameterSize, GPIOATU_MSGL.ToString().Length);
            payload += GPIOATU_MSG;
        }

        /// <summary>
        /// Interface for setting the command payload.
        /// </summary>
        /// <param name="payload">The payload string.</param>
        public virtual void SetEPACommandPayload(string payload)
        {
            int Index = 0;
            GPIOATU_MSGL = (decimal)C1Packet.ConvertStringToNumber(payload, ref Index, GPIOATU_MSGL_MaxParameterSize);
            // Everything after the number is the message, so the message must stay last. An index
            // past the end of the string throws.
            GPIOATU_MSG = payload.Substring(Index);
        }

        #endregion

        //***************************************************************************************************************
        #region "--------------------PROTECTED FUNCTIONS--------------------"

        /// <summary>
        /// This function validates 
        /// </summary>
        /// <param name="gpioatu_msgl">GPIOATU_MSGL</param>
        /// <returns></returns>
        protected bool IsValidGPIOATU_MSGL(decimal gpioatu_msgl)
        {
            bool Result = true;
            
			// Works in thousandths as whole numbers. The range is -999000 to 9999000, and the
			// value must be a multiple of 10, which is a step of 0.01. Example: 12.34 becomes
			// 12340 and passes, while 12.345 becomes 12345 and fails. The setter clamps first, so
			// the multiplication stays well within Int64.
			if ((Convert.ToInt64(gpioatu_msgl * 1000) < Convert.ToInt64(-999000.00m)) || (Convert.ToInt64(gpioatu_msgl * 1000) > Convert.ToInt64(9999000.00m)))
		    {
			    Result = false;
            }
		    else
		    {
			    if ((Convert.ToInt64(gpioatu_msgl * 1000) % Convert.ToInt64(10.00m)) != 0 && (gpioatu_msgl != 9999.00m))
			    {
				    Result = false;
			    }
            }
            return Result;
        }
        /// <summary>
        /// This function validates 
        /// </summary>
        /// <param name="gpioatu_msg">GPIOATU_MSG</param>
        /// <returns></returns>
        protected bool IsValidGPIOATU_MSG(string gpioatu_msg)
        {
            bool Result = true;
            if (gpioatu_msg == null)
            {
                Result = false;
            }
            else if ((gpioatu_msg.Length < 0) || (gpioatu_msg.Length > 8192))
            {
                Result = false;
            }
            return Result;
        }
        /// <summary>
        /// This function validates 
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns></returns>
        protected bool IsValidID(uint id)
        {
            bool Result = true;
            // Only IDs above 4294967040 fail here.
            if (((id < 0) || (id > 4294967040)))
            {
                Result = false;
            }
            else
            {
                if ((id - 0) % 1u != 0u && id != 4294967040)
                {
                    Result = false;
                }
            }
            return Result;
        }

        #endregion
    }
}
