using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace BrileNo
{
    /// <summary>
    /// Holds one level-query message. Each property is validated on set, and the binary payload,
    /// configuration lines and command string all use the same field order: parameters 0 to 7, then
    /// ID where it is included.
    /// </summary>
    public class CLEVELQUERY : ILEVELQUERY, INotifyPropertyChanged
    {
#region Private Variables

        /// <summary>
        /// Payload bytes are built field by field in GetPayloadData rather than from this layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto, Pack=1)]
        private struct SLEVELQUERY
        {
            public decimal LEVELQUERY_NLQ;
            public decimal LEVELQUERY_BXN;
            public decimal LEVELQUERY_EPT;
            public decimal LEVELQUERY_EPN;
            public decimal LEVELQUERY_MT;
            public decimal LEVELQUERY_MV;
            public decimal LEVELQUERY_MSGL;
            public string LEVELQUERY_MSG;
            public uint ID;
        }

        private SLEVELQUERY _LEVELQUERY;	

#endregion


#region Constructor, Destructor Methods

        public CLEVELQUERY()
        {
            // The struct's string starts null, and setting it here keeps it non-null even if an
            // override of SetDefaultValues skips the message. SetDefaultValues is virtual and runs
            // here before any derived constructor body.
            _LEVELQUERY.LEVELQUERY_MSG = String.Empty;

            SetDefaultValues();
        }

        /// <summary>
        /// Starting from defaults and then copying through the setters means every value is
        /// validated again on the way in.
        /// </summary>
        public CLEVELQUERY(CLEVELQUERY levelquery) : this()
        {
            SetValues(levelquery);
        }

        ~CLEVELQUERY() { }

#endregion


#region Public Properties

        public decimal LEVELQUERY_NLQ
        {
            set
            {
                // An out-of-range or off-step value is dropped without an exception. The field
                // keeps its old value and no change event fires. Every setter below, and every
                // decode path that assigns through them, follows this rule.
                if (IsValidLEVELQUERY_NLQ(value))
                {
                    _LEVELQUERY.LEVELQUERY_NLQ = value;
               	   	// This fires on every accepted assignment, even when the new value equals the
               	   	// old one.
               	   	OnPropertyChanged("LEVELQUERY_NLQ");
                }
            }
            get
            {
                return _LEVELQUERY.LEVELQUERY_NLQ;
            }
        }

        public decimal LEVELQUERY_BXN
        {
            set
            {
                if (IsValidLEVELQUERY_BXN(value))
                {
                    _LEVELQUERY.LEVELQUERY_BXN = value;
               	   	OnPropertyChanged("LEVELQUERY_BXN");
                }
            }
            get
            {
                return _LEVELQUERY.LEVELQUERY_BXN;
            }
        }

        public decimal LEVELQUERY_EPT
        {
            set
            {
                if (IsValidLEVELQUERY_EPT(value))
                {
                    _LEVELQUERY.LEVELQUERY_EPT = value;
               	   	OnPropertyChanged("LEVELQUERY_EPT");
                }
            }
            get
            {
                return _LEVELQUERY.LEVELQUERY_EPT;
            }
        }

        public decimal LEVELQUERY_EPN
        {
            set
            {
                if (IsValidLEVELQUERY_EPN(value))
                {
                    _LEVELQUERY.LEVELQUERY_EPN = value;
               	   	OnPropertyChanged("LEVELQUERY_EPN");
                }
            }
            get
            {
                return _LEVELQUERY.LEVELQUERY_EPN;
            }
        }

        public decimal LEVELQUERY_MT
        {
            set
            {
                if (IsValidLEVELQUERY_MT(value))
                {
                    _LEVELQUERY.LEVELQUERY_MT = value;
               	   	OnPropertyChanged("LEVELQUERY_MT");
                }
            }
            get
            {
                return _LEVELQUERY.LEVELQUERY_MT;
            }
        }

        public decimal LEVELQUERY_MV
        {
            set
            {
                if (IsValidLEVELQUERY_MV(value))
                {
                    _LEVELQUERY.LEVELQUERY_MV = value;
               	   	OnPropertyChanged("LEVELQUERY_MV");
                }
            }
            get
            {
                return _LEVELQUERY.LEVELQUERY_MV;
            }
        }

        public decimal LEVELQUERY_MSGL
        {
            set
            {
                if (IsValidLEVELQUERY_MSGL(value))
                {
                    _LEVELQUERY.LEVELQUERY_MSGL = value;
               	   	OnPropertyChanged("LEVELQUERY_MSGL");
                }
            }
            get
            {
                return _LEVELQUERY.LEVELQUERY_MSGL;
            }
        }

        public string LEVELQUERY_MSG
        {
            set
            {
                if (IsValidLEVELQUERY_MSG(value))
                {
                    _LEVELQUERY.LEVELQUERY_MSG = value;
               	   	OnPropertyChanged("LEVELQUERY_MSG");
                }
            }
            get
            {
                return _LEVELQUERY.LEVELQUERY_MSG;
            }
        }

        public uint ID
        {
            set
            {
                if (IsValidID(value))
                {
                    _LEVELQUERY.ID = value;
               	   	OnPropertyChanged("ID");
                }
            }
            get
            {
                return _LEVELQUERY.ID;
            }
        }

#endregion

#region Public Static Constants

        /// <summary>
        /// Ranges are inclusive, and each decimal field accepts steps of 0.01, checked in
        /// thousandths, between Min and Max. Here that is -999 to 9999.
        /// </summary>
        public static decimal LEVELQUERY_NLQ_Max { get { return Constants.LEVELQUERY_NLQ_Max; } }
        public static decimal LEVELQUERY_NLQ_Min { get { return Constants.LEVELQUERY_NLQ_Min; } }
        public static decimal LEVELQUERY_NLQ_Default { get { return Constants.LEVELQUERY_NLQ_Default; } }
        public static decimal LEVELQUERY_NLQ_Increment { get { return Constants.LEVELQUERY_NLQ_Increment; } }
        public static byte LEVELQUERY_NLQ_Precision { get { return 1; } }
        public static bool LEVELQUERY_NLQ_ReadOnly { get { return false; } }
        public static uint LEVELQUERY_NLQ_ArrayCount { get { return 0; } }
        public static string LEVELQUERY_NLQ_Description { get { return "Number Of Level Queries"; } }
        public static uint LEVELQUERY_NLQ_ParameterNumber { get { return Constants.LEVELQUERY_NLQ_ParameterNumber; } }
        public static uint LEVELQUERY_NLQ_MaxParameterSize { get { return Constants.LEVELQUERY_NLQ_MaxParameterSize; } }
        public static uint LEVELQUERY_NLQ_PropertyID { get { return Constants.LEVELQUERY_NLQ_PropertyID; } }

        public static decimal LEVELQUERY_BXN_Max { get { return Constants.LEVELQUERY_BXN_Max; } }
        public static decimal LEVELQUERY_BXN_Min { get { return Constants.LEVELQUERY_BXN_Min; } }
        public static decimal LEVELQUERY_BXN_Default { get { return Constants.LEVELQUERY_BXN_Default; } }
        public static decimal LEVELQUERY_BXN_Increment { get { return Constants.LEVELQUERY_BXN_Increment; } }
        public static byte LEVELQUERY_BXN_Precision { get { return 1; } }
        public static bool LEVELQUERY_BXN_ReadOnly { get { return false; } }
        public static uint LEVELQUERY_BXN_ArrayCount { get { return 0; } }
        public static string LEVELQUERY_BXN_Description { get { return "Box Number"; } }
        public static uint LEVELQUERY_BXN_ParameterNumber { get { return Constants.LEVELQUERY_BXN_ParameterNumber; } }
        public static uint LEVELQUERY_BXN_MaxParameterSize { get { return Constants.LEVELQUERY_BXN_MaxParameterSize; } }
        public static uint LEVELQUERY_BXN_PropertyID { get { return Constants.LEVELQUERY_BXN_PropertyID; } }

        /// <summary>
        /// This field and LEVELQUERY_MT have the narrower range -9 to 99 and a width of 2 in the
        /// command string.
        /// </summary>
        public static decimal LEVELQUERY_EPT_Max { get { return Constants.LEVELQUERY_EPT_Max; } }
        public static decimal LEVELQUERY_EPT_Min { get { return Constants.LEVELQUERY_EPT_Min; } }
        public static decimal LEVELQUERY_EPT_Default { get { return Constants.LEVELQUERY_EPT_Default; } }
        public static decimal LEVELQUERY_EPT_Increment { get { return Constants.LEVELQUERY_EPT_Increment; } }
        public static byte LEVELQUERY_EPT_Precision { get { return 1; } }
        public static bool LEVELQUERY_EPT_ReadOnly { get { return false; } }
        public static uint LEVELQUERY_EPT_ArrayCount { get { return 0; } }
        public static string LEVELQUERY_EPT_Description { get { return "End Point Type"; } }
        public static uint LEVELQUERY_EPT_ParameterNumber { get { return Constants.LEVELQUERY_EPT_ParameterNumber; } }
        public static uint LEVELQUERY_EPT_MaxParameterSize { get { return Constants.LEVELQUERY_EPT_MaxParameterSize; } }
        public static uint LEVELQUERY_EPT_PropertyID { get { return Constants.LEVELQUERY_EPT_PropertyID; } }

        public static decimal LEVELQUERY_EPN_Max { get { return Constants.LEVELQUERY_EPN_Max; } }
        public static decimal LEVELQUERY_EPN_Min { get { return Constants.LEVELQUERY_EPN_Min; } }
        public static decimal LEVELQUERY_EPN_Default { get { return Constants.LEVELQUERY_EPN_Default; } }
        public static decimal LEVELQUERY_EPN_Increment { get { return Constants.LEVELQUERY_EPN_Increment; } }
        public static byte LEVELQUERY_EPN_Precision { get { return 1; } }
        public static bool LEVELQUERY_EPN_ReadOnly { get { return false; } }
        public static uint LEVELQUERY_EPN_ArrayCount { get { return 0; } }
        public static string LEVELQUERY_EPN_Description { get { return "End Point Number"; } }
        public static uint LEVELQUERY_EPN_ParameterNumber { get { return Constants.LEVELQUERY_EPN_ParameterNumber; } }
        public static uint LEVELQUERY_EPN_MaxParameterSize { get { return Constants.LEVELQUERY_EPN_MaxParameterSize; } }
        public static uint LEVELQUERY_EPN_PropertyID { get { return Constants.LEVELQUERY_EPN_PropertyID; } }

        public static decimal LEVELQUERY_MT_Max { get { return Constants.LEVELQUERY_MT_Max; } }
        public static decimal LEVELQUERY_MT_Min { get { return Constants.LEVELQUERY_MT_Min; } }
        public static decimal LEVELQUERY_MT_Default { get { return Constants.LEVELQUERY_MT_Default; } }
        public static decimal LEVELQUERY_MT_Increment { get { return Constants.LEVELQUERY_MT_Increment; } }
        public static byte LEVELQUERY_MT_Precision { get { return 1; } }
        public static bool LEVELQUERY_MT_ReadOnly { get { return false; } }
        public static uint LEVELQUERY_MT_ArrayCount { get { return 0; } }
        public static string LEVELQUERY_MT_Description { get { return "Meter Type"; } }
        public static uint LEVELQUERY_MT_ParameterNumber { get { return Constants.LEVELQUERY_MT_ParameterNumber; } }
        public static uint LEVELQUERY_MT_MaxParameterSize { get { return Constants.LEVELQUERY_MT_MaxParameterSize; } }
        public static uint LEVELQUERY_MT_PropertyID { get { return Constants.LEVELQUERY_MT_PropertyID; } }

        public static decimal LEVELQUERY_MV_Max { get { return Constants.LEVELQUERY_MV_Max; } }
        public static decimal LEVELQUERY_MV_Min { get { return Constants.LEVELQUERY_MV_Min; } }
        public static decimal LEVELQUERY_MV_Default { get { return Constants.LEVELQUERY_MV_Default; } }
        public static decimal LEVELQUERY_MV_Increment { get { return Constants.LEVELQUERY_MV_Increment; } }
        public static byte LEVELQUERY_MV_Precision { get { return 1; } }
        public static bool LEVELQUERY_MV_ReadOnly { get { return false; } }
        public static uint LEVELQUERY_MV_ArrayCount { get { return 0; } }
        public static string LEVELQUERY_MV_Description { get { return "Meter Value"; } }
        public static uint LEVELQUERY_MV_ParameterNumber { get { return Constants.LEVELQUERY_MV_ParameterNumber; } }
        public static uint LEVELQUERY_MV_MaxParameterSize { get { return Constants.LEVELQUERY_MV_MaxParameterSize; } }
        public static uint LEVELQUERY_MV_PropertyID { get { return Constants.LEVELQUERY_MV_PropertyID; } }

        public static decimal LEVELQUERY_MSGL_Max { get { return Constants.LEVELQUERY_MSGL_Max; } }
        public static decimal LEVELQUERY_MSGL_Min { get { return Constants.LEVELQUERY_MSGL_Min; } }
        public static decimal LEVELQUERY_MSGL_Default { get { return Constants.LEVELQUERY_MSGL_Default; } }
        public static decimal LEVELQUERY_MSGL_Increment { get { return Constants.LEVELQUERY_MSGL_Increment; } }
        public static byte LEVELQUERY_MSGL_Precision { get { return 1; } }
        public static bool LEVELQUERY_MSGL_ReadOnly { get { return false; } }
        public static uint LEVELQUERY_MSGL_ArrayCount { get { return 0; } }
        public static string LEVELQUERY_MSGL_Description { get { return "Message Length"; } }
        public static uint LEVELQUERY_MSGL_ParameterNumber { get { return Constants.LEVELQUERY_MSGL_ParameterNumber; } }
        public static uint LEVELQUERY_MSGL_MaxParameterSize { get { return Constants.LEVELQUERY_MSGL_MaxParameterSize; } }
        public static uint LEVELQUERY_MSGL_PropertyID { get { return Constants.LEVELQUERY_MSGL_PropertyID; } }

        /// <summary>
        /// For the message, Min and Max limit the length in characters, not a numeric value. Its
        /// MaxParameterSize of 0 adds nothing to GetEPAPayloadLength.
        /// </summary>
        public static uint LEVELQUERY_MSG_Max { get { return Constants.LEVELQUERY_MSG_Max; } }
        public static uint LEVELQUERY_MSG_Min { get { return Constants.LEVELQUERY_MSG_Min; } }
        public static uint LEVELQUERY_MSG_Default { get { return Constants.LEVELQUERY_MSG_Default; } }
        public static uint LEVELQUERY_MSG_Increment { get { return Constants.LEVELQUERY_MSG_Increment; } }
        public static byte LEVELQUERY_MSG_Precision { get { return 1; } }
        public static bool LEVELQUERY_MSG_ReadOnly { get { return false; } }
        public static uint LEVELQUERY_MSG_ArrayCount { get { return 0; } }
        public static string LEVELQUERY_MSG_Description { get { return "Message"; } }
        public static uint LEVELQUERY_MSG_ParameterNumber { get { return Constants.LEVELQUERY_MSG_ParameterNumber; } }
        public static uint LEVELQUERY_MSG_MaxParameterSize { get { return Constants.LEVELQUERY_MSG_MaxParameterSize; } }
        public static uint LEVELQUERY_MSG_PropertyID { get { return Constants.LEVELQUERY_MSG_PropertyID; } }

        public static uint ID_Max { get { return Constants.ID_Max; } }
        public static uint ID_Min { get { return Constants.ID_Min; } }
        public static uint ID_Default { get { return Constants.ID_Default; } }
        public static uint ID_Increment { get { return Constants.ID_Increment; } }
        public static byte ID_Precision { get { return 1; } }
        public static bool ID_ReadOnly { get { return false; } }
        public static uint ID_ArrayCount { get { return 0; } }
        public static string ID_Description { get { return ""; } }
        public static uint ID_ParameterNumber { get { return Constants.ID_ParameterNumber; } }
        public static uint ID_MaxParameterSize { get { return Constants.ID_MaxParameterSize; } }
        public static uint ID_PropertyID { get { return Constants.ID_PropertyID; } }
#endregion


#region Public Methods

        public virtual void SetDefaultValues()
        {

			LEVELQUERY_NLQ = LEVELQUERY_NLQ_Default; 
			LEVELQUERY_BXN = LEVELQUERY_BXN_Default; 
			LEVELQUERY_EPT = LEVELQUERY_EPT_Default; 
			LEVELQUERY_EPN = LEVELQUERY_EPN_Default; 
			LEVELQUERY_MT = LEVELQUERY_MT_Default; 
			LEVELQUERY_MV = LEVELQUERY_MV_Default; 
			LEVELQUERY_MSGL = LEVELQUERY_MSGL_Default; 
			LEVELQUERY_MSG = String.Empty;
			ID = ID_Default; 

        }

        /// <summary>
        /// The ID is copied too. A null source throws NullReferenceException at the first read,
        /// after which nothing has changed.
        /// </summary>
        public void SetValues(CLEVELQUERY levelquery)
        {    

			LEVELQUERY_NLQ = levelquery.LEVELQUERY_NLQ; 
			LEVELQUERY_BXN = levelquery.LEVELQUERY_BXN; 
			LEVELQUERY_EPT = levelquery.LEVELQUERY_EPT; 
			LEVELQUERY_EPN = levelquery.LEVELQUERY_EPN; 
			LEVELQUERY_MT = levelquery.LEVELQUERY_MT; 
			LEVELQUERY_MV = levelquery.LEVELQUERY_MV; 
			LEVELQUERY_MSGL = levelquery.LEVELQUERY_MSGL; 
			LEVELQUERY_MSG = levelquery.LEVELQUERY_MSG;
			ID = levelquery.ID; 

        }

        /// <summary>
        /// Every field is compared, including ID, with floats compared exactly and strings by
        /// value. Two messages with the same content but different IDs are therefore not equal.
        /// </summary>
        public override bool Equals(object other)
        {	
            return other is CLEVELQUERY
			    && _LEVELQUERY.LEVELQUERY_NLQ  == ((CLEVELQUERY)other)._LEVELQUERY.LEVELQUERY_NLQ
			    && _LEVELQUERY.LEVELQUERY_BXN  == ((CLEVELQUERY)other)._LEVELQUERY.LEVELQUERY_BXN
			    && _LEVELQUERY.LEVELQUERY_EPT  == ((CLEVELQUERY)other)._LEVELQUERY.LEVELQUERY_EPT
			    && _LEVELQUERY.LEVELQUERY_EPN  == ((CLEVELQUERY)other)._LEVELQUERY.LEVELQUERY_EPN
			    && _LEVELQUERY.LEVELQUERY_MT  == ((CLEVELQUERY)other)._LEVELQUERY.LEVELQUERY_MT
			    && _LEVELQUERY.LEVELQUERY_MV  == ((CLEVELQUERY)other)._LEVELQUERY.LEVELQUERY_MV
			    && _LEVELQUERY.LEVELQUERY_MSGL  == ((CLEVELQUERY)other)._LEVELQUERY.LEVELQUERY_MSGL
			    && _LEVELQUERY.LEVELQUERY_MSG  == ((CLEVELQUERY)other)._LEVELQUERY.LEVELQUERY_MSG
			    && _LEVELQUERY.ID  == ((CLEVELQUERY)other)._LEVELQUERY.ID
			    ;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        
        public virtual bool IsValid()
        {
            return (false
				    || IsValidLEVELQUERY_NLQ(_LEVELQUERY.LEVELQUERY_NLQ)
				    || IsValidLEVELQUERY_BXN(_LEVELQUERY.LEVELQUERY_BXN)
				    || IsValidLEVELQUERY_EPT(_LEVELQUERY.LEVELQUERY_EPT)
				    || IsValidLEVELQUERY_EPN(_LEVELQUERY.LEVELQUERY_EPN)
				    || IsValidLEVELQUERY_MT(_LEVELQUERY.LEVELQUERY_MT)
				    || IsValidLEVELQUERY_MV(_LEVELQUERY.LEVELQUERY_MV)
				    || IsValidLEVELQUERY_MSGL(_LEVELQUERY.LEVELQUERY_MSGL)
				    || IsValidLEVELQUERY_MSG(_LEVELQUERY.LEVELQUERY_MSG)
				    || IsValidID(_LEVELQUERY.ID)
                );
        }


        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool retVal = true;
            // Type 163 is the value SetPayloadData checks for.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.LEVELQUERY, 2);
		    uint currentIndex = 0;

		    // Any exception only turns the result false. The payload may already be initialised
		    // and partly filled when that happens.
		    try 
		    {
			    C1Packet.SPayload LEVELQUERY_MSG_Payload = C1Packet.CreateStringPayload(this._LEVELQUERY.LEVELQUERY_MSG, 0);
			    uint dataSize = 0;
			    // The layout is seven 4-byte floats, then the message payload, then a 4-byte ID.
			    // With a message payload length of 10, the array is 28 + 10 + 4 = 42 bytes.
			    // BitConverter uses the machine's byte order, and SetPayloadData reads with
			    // BitConverter in the same field order, so the two must change together.
			    dataSize += (uint)7*4;
			    dataSize += LEVELQUERY_MSG_Payload.Header.PayloadLength;
			    dataSize += 4;
    			
			    // ARRAY - THIS IS THE SIZE OF PAYLOAD DATA NOT INCLUDING HEADER
			    payload.Payload = new byte[dataSize];
    				
			    // LEVELQUERY_NLQ
			    BitConverter.GetBytes((float)_LEVELQUERY.LEVELQUERY_NLQ).CopyTo(payload.Payload, currentIndex);
			    currentIndex += 4;

			    // LEVELQUERY_BXN
			    BitConverter.GetBytes((float)_LEVELQUERY.LEVELQUERY_BXN).CopyTo(payload.Payload, currentIndex);
			    currentIndex += 4;

			    // LEVELQUERY_EPT
			    BitConverter.GetBytes((float)_LEVELQUERY.LEVELQUERY_EPT).CopyTo(payload.Payload, currentIndex);
			    currentIndex += 4;

			    // LEVELQUERY_EPN
			    BitConverter.GetBytes((float)_LEVELQUERY.LEVELQUERY_EPN).CopyTo(payload.Payload, currentIndex);
			    currentIndex += 4;

			    // LEVELQUERY_MT
			    BitConverter.GetBytes((float)_LEVELQUERY.LEVELQUERY_MT).CopyTo(payload.Payload, currentIndex);
			    currentIndex += 4;

			    // LEVELQUERY_MV
			    BitConverter.GetBytes((float)_LEVELQUERY.LEVELQUERY_MV).CopyTo(payload.Payload, currentIndex);
			    currentIndex += 4;

			    // LEVELQUERY_MSGL
			    BitConverter.GetBytes((float)_LEVELQUERY.LEVELQUERY_MSGL).CopyTo(payload.Payload, currentIndex);
			    currentIndex += 4;

			    // LEVELQUERY_MSG
			    C1Packet.PayloadToByteArray(LEVELQUERY_MSG_Payload).CopyTo(payload.Payload, currentIndex);
			    currentIndex += LEVELQUERY_MSG_Payload.Header.PayloadLength;
			    // ID
			    BitConverter.GetBytes(_LEVELQUERY.ID).CopyTo(payload.Payload, currentIndex);
			    currentIndex += 4;

			    // This runs only after every field is in place, and an exception above skips it.
			    C1Packet.CalculatePayloadLength(ref payload);
		    }
		    catch
		    {
			    retVal = false;
		    }

            return retVal;
        }

        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool retVal = true;

            // Only type 163 is accepted, which is the type GetPayloadData writes. Any other type
            // returns false and leaves every field unchanged.
            if(payload.Header.PayloadType == (ushort)Constants.EDataType.LEVELQUERY)
            {
			    // Fields are assigned one at a time. If a later read throws, for example on a
			    // buffer too short for the seven floats, the message and the ID, the fields
			    // already read keep their new values while the method returns false.
			    try 
			    {
				    uint currentIndex = 0;

				    // LEVELQUERY_NLQ
                    LEVELQUERY_NLQ = (decimal)BitConverter.ToSingle(payload.Payload, (int)currentIndex);
				    currentIndex += 4;

				    // LEVELQUERY_BXN
                    LEVELQUERY_BXN = (decimal)BitConverter.ToSingle(payload.Payload, (int)currentIndex);
				    currentIndex += 4;

				    // LEVELQUERY_EPT
                    LEVELQUERY_EPT = (decimal)BitConverter.ToSingle(payload.Payload, (int)currentIndex);
				    currentIndex += 4;

				    // LEVELQUERY_EPN
                    LEVELQUERY_EPN = (decimal)BitConverter.ToSingle(payload.Payload, (int)currentIndex);
				    currentIndex += 4;

				    // LEVELQUERY_MT
                    LEVELQUERY_MT = (decimal)BitConverter.ToSingle(payload.Payload, (int)currentIndex);
				    currentIndex += 4;

				    // LEVELQUERY_MV
                    LEVELQUERY_MV = (decimal)BitConverter.ToSingle(payload.Payload, (int)currentIndex);
				    currentIndex += 4;

				    // LEVELQUERY_MSGL
                    LEVELQUERY_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)currentIndex);
				    currentIndex += 4;

				    // LEVELQUERY_MSG
				    C1Packet.SPayload LEVELQUERY_MSG_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref currentIndex);
				    // The message bytes are decoded as UTF-8.
				    LEVELQUERY_MSG = System.Text.Encoding.UTF8.GetString(LEVELQUERY_MSG_Payload.Payload);

				    // ID
				    if (!isCopy) {
					    ID = BitConverter.ToUInt32(payload.Payload, (int)currentIndex);
				    }
				    currentIndex += 4;

                }
			    catch
			    {
				    retVal = false;
			    }
            }
            else
            {
                retVal = false;
            }

            return retVal; 
        }

        /// <summary>
        /// The prefix is "0,&lt;ID&gt;,". With ID 5 and default values, the first line reads
        /// "0,5,0,0,0\r\n".
        /// </summary>
        public virtual void GetEPAConfigString(ref string configString)
        {
            string configBeginning = String.Format("{0},{1},", Constants.LEVELQUERY_BlockNumber, this.ID);
            GetEPAConfigString(configBeginning, ref configString);
        }
        
        /// <summary>
        /// One line is appended per parameter 0 to 7, as
        /// "&lt;beginning&gt;0,&lt;param&gt;,&lt;value&gt;\r\n", and the ID gets no line of its
        /// own. Values are formatted with the current culture, so a fractional value shows that
        /// culture's decimal separator. Because of +=, a null configString simply starts empty.
        /// </summary>
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.LEVELQUERY_BlockNumber, Constants.LEVELQUERY_NLQ_ParameterNumber, this.LEVELQUERY_NLQ);
            configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.LEVELQUERY_BlockNumber, Constants.LEVELQUERY_BXN_ParameterNumber, this.LEVELQUERY_BXN);
            configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.LEVELQUERY_BlockNumber, Constants.LEVELQUERY_EPT_ParameterNumber, this.LEVELQUERY_EPT);
            configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.LEVELQUERY_BlockNumber, Constants.LEVELQUERY_EPN_ParameterNumber, this.LEVELQUERY_EPN);
            configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.LEVELQUERY_BlockNumber, Constants.LEVELQUERY_MT_ParameterNumber, this.LEVELQUERY_MT);
            configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.LEVELQUERY_BlockNumber, Constants.LEVELQUERY_MV_ParameterNumber, this.LEVELQUERY_MV);
            configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.LEVELQUERY_BlockNumber, Constants.LEVELQUERY_MSGL_ParameterNumber, this.LEVELQUERY_MSGL);
            configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.LEVELQUERY_BlockNumber, Constants.LEVELQUERY_MSG_ParameterNumber, this.LEVELQUERY_MSG);
        }
        
        /// <summary>
        /// This overwrites configString instead of appending to it. With ID 5 the result is "0,5",
        /// with no trailing comma or line break.
        /// </summary>
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            configString = String.Format("{0},{1}", Constants.LEVELQUERY_BlockNumber, this.ID);
        }
        
        /// <summary>
        /// Only sub-block 0 with parameters 0 to 7 produces output, in the form
        /// "&lt;prefix&gt;,&lt;value&gt;" without the parameter number. Any other combination
        /// leaves macrostring unchanged.
        /// </summary>
        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            string leaderStr = String.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);

            if(subBlockNumber == 0)
            {
                switch(parameterNumber)
                {
                    case 0:
                        macrostring = String.Format("{0},{1}", prefix, this.LEVELQUERY_NLQ);
                        break;

                    case 1:
                        macrostring = String.Format("{0},{1}", prefix, this.LEVELQUERY_BXN);
                        break;

                    case 2:
                        macrostring = String.Format("{0},{1}", prefix, this.LEVELQUERY_EPT);
                        break;

                    case 3:
                        macrostring = String.Format("{0},{1}", prefix, this.LEVELQUERY_EPN);
                        break;

                    case 4:
                        macrostring = String.Format("{0},{1}", prefix, this.LEVELQUERY_MT);
                        break;

                    case 5:
                        macrostring = String.Format("{0},{1}", prefix, this.LEVELQUERY_MV);
                        break;

                    case 6:
                        macrostring = String.Format("{0},{1}", prefix, this.LEVELQUERY_MSGL);
                        break;

                    case 7:
                        macrostring = String.Format("{0},{1}", prefix, this.LEVELQUERY_MSG);
                        break;

                    default: 
                        break;
                }
            }
        }		
    
        /// <summary>
        /// This sums the per-field maximum sizes: 4+4+2+4+2+4+4+0+0 = 24. The message and ID add 0,
        /// so the result is the same for every instance and matches the numeric width of the
        /// command string.
        /// </summary>
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            uint currentIndex = 0;
            
            currentIndex += CLEVELQUERY.LEVELQUERY_NLQ_MaxParameterSize;
            currentIndex += CLEVELQUERY.LEVELQUERY_BXN_MaxParameterSize;
            currentIndex += CLEVELQUERY.LEVELQUERY_EPT_MaxParameterSize;
            currentIndex += CLEVELQUERY.LEVELQUERY_EPN_MaxParameterSize;
            currentIndex += CLEVELQUERY.LEVELQUERY_MT_MaxParameterSize;
            currentIndex += CLEVELQUERY.LEVELQUERY_MV_MaxParameterSize;
            currentIndex += CLEVELQUERY.LEVELQUERY_MSGL_MaxParameterSize;
            currentIndex += CLEVELQUERY.LEVELQUERY_MSG_MaxParameterSize;
            currentIndex += CLEVELQUERY.ID_MaxParameterSize;
            
            payloadLength = String.Format("{0}", currentIndex);
        }
        
        /// <summary>
        /// Numbers are appended in parameter order with widths 4, 4, 2, 4, 2, 4, 4, which is 24 in
        /// all. The message follows with no width or terminator, and the ID is not included. The
        /// result is appended to whatever the caller passes in.
        /// </summary>
        public virtual void GetEPACommandPayload(ref string payload)
        {
            // LEVELQUERY_NLQ
            payload += C1Packet.ConvertNumberToString((double)this.LEVELQUERY_NLQ, CLEVELQUERY.LEVELQUERY_NLQ_MaxParameterSize, this.LEVELQUERY_NLQ.ToString().Length);
            // LEVELQUERY_BXN
            payload += C1Packet.ConvertNumberToString((double)this.LEVELQUERY_BXN, CLEVELQUERY.LEVELQUERY_BXN_MaxParameterSize, this.LEVELQUERY_BXN.ToString().Length);
            // LEVELQUERY_EPT
            payload += C1Packet.ConvertNumberToString((double)this.LEVELQUERY_EPT, CLEVELQUERY.LEVELQUERY_EPT_MaxParameterSize, this.LEVELQUERY_EPT.ToString().Length);
            // LEVELQUERY_EPN
            payload += C1Packet.ConvertNumberToString((double)this.LEVELQUERY_EPN, CLEVELQUERY.LEVELQUERY_EPN_MaxParameterSize, this.LEVELQUERY_EPN.ToString().Length);
            // LEVELQUERY_MT
            payload += C1Packet.ConvertNumberToString((double)this.LEVELQUERY_MT, CLEVELQUERY.LEVELQUERY_MT_MaxParameterSize, this.LEVELQUERY_MT.ToString().Length);
            // LEVELQUERY_MV
            payload += C1Packet.ConvertNumberToString((double)this.LEVELQUERY_MV, CLEVELQUERY.LEVELQUERY_MV_MaxParameterSize, this.LEVELQUERY_MV.ToString().Length);
            // LEVELQUERY_MSGL
            payload += C1Packet.ConvertNumberToString((double)this.LEVELQUERY_MSGL, CLEVELQUERY.LEVELQUERY_MSGL_MaxParameterSize, this.LEVELQUERY_MSGL.ToString().Length);
            // LEVELQUERY_MSG
            payload += this.LEVELQUERY_MSG;
        }
        /// <summary>
        /// Fields are read in the same order and widths that GetEPACommandPayload writes them.
        /// Whatever remains after the seven numbers becomes the message, so the message must stay
        /// last. If the index ends beyond the string's length, Substring throws
        /// ArgumentOutOfRangeException. Out-of-range numbers are dropped by the setters as usual.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int currentParameterIndex = 0;

            // LEVELQUERY_NLQ
            this.LEVELQUERY_NLQ = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref currentParameterIndex, CLEVELQUERY.LEVELQUERY_NLQ_MaxParameterSize));
            // LEVELQUERY_BXN
            this.LEVELQUERY_BXN = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref currentParameterIndex, CLEVELQUERY.LEVELQUERY_BXN_MaxParameterSize));
            // LEVELQUERY_EPT
            this.LEVELQUERY_EPT = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref currentParameterIndex, CLEVELQUERY.LEVELQUERY_EPT_MaxParameterSize));
            // LEVELQUERY_EPN
            this.LEVELQUERY_EPN = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref currentParameterIndex, CLEVELQUERY.LEVELQUERY_EPN_MaxParameterSize));
            // LEVELQUERY_MT
            this.LEVELQUERY_MT = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref currentParameterIndex, CLEVELQUERY.LEVELQUERY_MT_MaxParameterSize));
            // LEVELQUERY_MV
            this.LEVELQUERY_MV = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref currentParameterIndex, CLEVELQUERY.LEVELQUERY_MV_MaxParameterSize));
            // LEVELQUERY_MSGL
            this.LEVELQUERY_MSGL = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref currentParameterIndex, CLEVELQUERY.LEVELQUERY_MSGL_MaxParameterSize));
            // LEVELQUERY_MSG
            this.LEVELQUERY_MSG = payload.Substring(currentParameterIndex);
        }

#endregion


#region Protected Methods

        protected bool IsValidLEVELQUERY_NLQ(decimal levelquery_nlq)
        {
            bool retVal = true;

            // IsValidRange()
            if( (System.Convert.ToInt64(levelquery_nlq * 1000) < System.Convert.ToInt64(CLEVELQUERY.LEVELQUERY_NLQ_Min * 1000)) ||
                (System.Convert.ToInt64(levelquery_nlq * 1000) > System.Convert.ToInt64(CLEVELQUERY.LEVELQUERY_NLQ_Max * 1000))) 
            { 
                retVal = false; 
            } 
            // IsValidIncrement()
            else if((System.Convert.ToInt64(levelquery_nlq * 1000) % System.Convert.ToInt64(CLEVELQUERY.LEVELQUERY_NLQ_Increment * 1000) != 0) && (levelquery_nlq != CLEVELQUERY.LEVELQUERY_NLQ_Max)) 
            { 
                retVal = false; 
            } 
            
            return retVal;
        }

        protected bool IsValidLEVELQUERY_BXN(decimal levelquery_bxn)
        {
            bool retVal = true;

            // IsValidRange()
            if( (System.Convert.ToInt64(levelquery_bxn * 1000) < System.Convert.ToInt64(CLEVELQUERY.LEVELQUERY_BXN_Min * 1000)) ||
                (System.Convert.ToInt64(levelquery_bxn * 1000) > System.Convert.ToInt64(CLEVELQUERY.LEVELQUERY_BXN_Max * 1000))) 
            { 
                retVal = false; 
            } 
            // IsValidIncrement()
            else if((System.Convert.ToInt64(levelquery_bxn * 1000) % System.Convert.ToInt64(CLEVELQUERY.LEVELQUERY_BXN_Increment * 1000) != 0) && (levelquery_bxn != CLEVELQUERY.LEVELQUERY_BXN_Max)) 
            { 
                retVal = false; 
            } 
            
            return retVal;
        }

        protected bool IsValidLEVELQUERY_EPT(decimal levelquery_ept)
        {
            bool retVal = true;

            // IsValidRange()
            if( (System.Convert.ToInt64(levelquery_ept * 1000) < System.Convert.ToInt64(CLEVELQUERY.LEVELQUERY_EPT_Min * 1000)) ||
                (System.Convert.ToInt64(levelquery_ept * 1000) > System.Convert.ToInt64(CLEVELQUERY.LEVELQUERY_EPT_Max * 1000))) 
            { 
                retVal = false; 
            } 
            // IsValidIncrement()
            else if((System.Convert.ToInt64(levelquery_ept * 1000) % System.Convert.ToInt64(CLEVELQUERY.LEVELQUERY_EPT_Increment * 1000) != 0) && (levelquery_ept != CLEVELQUERY.LEVELQUERY_EPT_Max)) 
            { 
                retVal = false; 
            } 
            
            return retVal;
        }

        protected bool IsValidLEVELQUERY_EPN(decimal levelquery_epn)
        {
            bool retVal = true;

            // IsValidRange()
            if( (System.Convert.ToInt64(levelquery_epn * 1000) < System.Convert.ToInt64(CLEVELQUERY.LEVELQUERY_EPN_Min * 1000)) ||
                (System.Convert.ToInt64(levelquery_epn * 1000) > System.Convert.ToInt64(CLEVELQUERY.LEVELQUERY_EPN_Max * 1000))) 
            { 
                retVal = false; 
            } 
            // IsValidIncrement()
            else if((System.Convert.ToInt64(levelquery_epn * 1000) % System.Convert.ToInt64(CLEVELQUERY.LEVELQUERY_EPN_Increment * 1000) != 0) && (levelquery_epn != CLEVELQUERY.LEVELQUERY_EPN_Max)) 
            { 
                retVal = false; 
            } 
            
            return retVal;
        }

        protected bool IsValidLEVELQUERY_MT(decimal levelquery_mt)
        {
            bool retVal = true;

            // IsValidRange()
            if( (System.Convert.ToInt64(levelquery_mt * 1000) < System.Convert.ToInt64(CLEVELQUERY.LEVELQUERY_MT_Min * 1000)) ||
                (System.Convert.ToInt64(levelquery_mt * 1000) > System.Convert.ToInt64(CLEVELQUERY.LEVELQUERY_MT_Max * 1000))) 
            { 
                retVal = false; 
            } 
            // IsValidIncrement()
            else if((System.Convert.ToInt64(levelquery_mt * 1000) % System.Convert.ToInt64(CLEVELQUERY.LEVELQUERY_MT_Increment * 1000) != 0) && (levelquery_mt != CLEVELQUERY.LEVELQUERY_MT_Max)) 
            { 
                retVal = false; 
            } 
            
            return retVal;
        }

        protected bool IsValidLEVELQUERY_MV(decimal levelquery_mv)
        {
            bool retVal = true;

            // IsValidRange()
            if( (System.Convert.ToInt64(levelquery_mv * 1000) < System.Convert.ToInt64(CLEVELQUERY.LEVELQUERY_MV_Min * 1000)) ||
                (System.Convert.ToInt64(levelquery_mv * 1000) > System.Convert.ToInt64(CLEVELQUERY.LEVELQUERY_MV_Max * 1000))) 
            { 
                retVal = false; 
            } 
            // IsValidIncrement()
            else if((System.Convert.ToInt64(levelquery_mv * 1000) % System.Convert.ToInt64(CLEVELQUERY.LEVELQUERY_MV_Increment * 1000) != 0) && (levelquery_mv != CLEVELQUERY.LEVELQUERY_MV_Max)) 
            { 
                retVal = false; 
            } 
            
            return retVal;
        }

        protected bool IsValidLEVELQUERY_MSGL(decimal levelquery_msgl)
        {
            bool retVal = true;

            // IsValidRange()
            if( (System.Convert.ToInt64(levelquery_msgl * 1000) < System.Convert.ToInt64(CLEVELQUERY.LEVELQUERY_MSGL_Min * 1000)) ||
                (System.Convert.ToInt64(levelquery_msgl * 1000) > System.Convert.ToInt64(CLEVELQUERY.LEVELQUERY_MSGL_Max * 1000))) 
            { 
                retVal = false; 
            } 
            // IsValidIncrement()
            else if((System.Convert.ToInt64(levelquery_msgl * 1000) % System.Convert.ToInt64(CLEVELQUERY.LEVELQUERY_MSGL_Increment * 1000) != 0) && (levelquery_msgl != CLEVELQUERY.LEVELQUERY_MSGL_Max)) 
            { 
                retVal = false; 
            } 
            
            return retVal;
        }

        /// <summary>
        /// Null is rejected. The length limit counts UTF-16 characters from 0 to 8192, so an empty
        /// message is valid.
        /// </summary>
        protected bool IsValidLEVELQUERY_MSG(string levelquery_msg)
        {
            bool retVal = true;

            // IsValidLength()
            if (levelquery_msg == null || levelquery_msg.Length < CLEVELQUERY.LEVELQUERY_MSG_Min || levelquery_msg.Length > CLEVELQUERY.LEVELQUERY_MSG_Max) 
            { 
                retVal = false; 
            } 

            return retVal;
        }

        /// <summary>
        /// With a minimum of 0 and a step of 1, only the upper limit can reject an unsigned ID.
        /// </summary>
        protected bool IsValidID(uint id)
        {
            bool retVal = true;

            // IsValidRange()
            if( (id < CLEVELQUERY.ID_Min) ||
                (id > CLEVELQUERY.ID_Max)) 
            { 
                retVal = false; 
            } 
            // IsValidIncrement()
            else if(((id - CLEVELQUERY.ID_Min) % CLEVELQUERY.ID_Increment != 0) && (id != CLEVELQUERY.ID_Max)) 
            { 
                retVal = false; 
            } 

            return retVal;
        }

#endregion


#region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Handlers run synchronously on the thread that called the setter.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(name));
            }
        }


#endregion

    }
}
