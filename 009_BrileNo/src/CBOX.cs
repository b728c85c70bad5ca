using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace BrileNo
{
    #region CBOX Command Structure
    //*******************************************************************
    //***************** CBOX parameters property descriptions **********
    //********************************************************************
    //This object class defines the CBOX data.
    //
    //Field(s):
    //   BOX_BXN   : Box Number
    //
    //      Default  : 0
    //      Min      : -999
    //      Max      : 9999
    //      Increment: 0.01
    //
    //   BOX_BN   : Block Number
    //
    //      Default  : 0
    //      Min      : -999
    //      Max      : 9999
    //      Increment: 0.01
    //
    //   BOX_PN   : Parameter Number
    //
    //      Default  : 0
    //      Min      : -9
    //      Max      : 99
    //      Increment: 0.01
    //
    //   BOX_MSGL : Parameter Value Length
    //
    //      Default  : 0
    //      Min      : -999
    //      Max      : 9999
    //      Increment: 0.01
    //
    //   BOX_MSG  : Parameter Value
    //
    //      Default  : empty
    //      Max Length      : 8192
    //
    //*******************************************************************
    //***************** SBOX structure description digram  *************
    //*******************************************************
    // -----------------------
    // CBOX begin
    // -----------------------
    //           | Format  | Default | Min   | Max   
    // BOX_BXN   | float   | 0       | -999  | 9999
    // BOX_BN    | float   | 0       | -999  | 9999
    // BOX_PN    | float   | 0       | -9    | 99
    // BOX_MSGL  | float   | 0       | -999  | 9999
    // BOX_MSG   | UTF_8   |
    // ID        | uint32  |
    // -----------------------
    // CBOX end
    // -----------------------
    //*******************************************************
    // @@TCU_GEN@@
    #endregion CBOX Command Structure

    /// <summary>
    /// This object class defines the CBOX command. It was designed to
    /// pass recipe boxes bewteen host and the NuLMG.
    /// @@TCU_GEN@@
    /// </summary>

    public class CBOX : IBOX, System.ComponentModel.INotifyPropertyChanged
    {

        //******************************************************
        //          Private member variables
        //******************************************************
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SBOX
        {
            /// <summary>
            /// The numbers are held as decimal here but go on the wire as 4-byte singles; see
            /// GetPayloadData.
            /// </summary>
            public decimal BOX_BXN;
            public decimal BOX_BN;
            public decimal BOX_PN;
            public decimal BOX_MSGL;
            public string  BOX_MSG;
            public UInt32  ID;
        };
        private SBOX _BOX;

        //******************************************************
        //          CBOX Constructors
        //******************************************************
        /// <summary>
        /// Constructor for the class given no parameters.
        /// </summary>
        public CBOX()
        {
            // The struct's string starts out null. Setting it here means the field is never null,
            // even before SetDefaultValues runs.
            _BOX.BOX_MSG = string.Empty;
            SetDefaultValues();
        }

        /// <summary>
        /// Constructor for the class given point to an CBOX object.
        /// </summary>
        public CBOX(CBOX box)  : this()
        {
            // this() applies the defaults, ID 0 included, first. SetValues then copies every field
            // through the setters, so the source values are clamped and checked again.
            SetValues(box);
        }

        /// <summary>
        /// Destructor for the class
        /// </summary>
        ~CBOX()
        {
        }

        //******************************************************
        //      Public accessor objects for the member variables
        //******************************************************
        #region GETTERS/SETTERS
        /// <summary>
        /// Gets and sets the BOX_BXN member.
        /// </summary>
        public decimal BOX_BXN
        {
            get
            {
                return _BOX.BOX_BXN;
            }
            set
            {
                decimal val = value;
                // Out-of-range values are clamped rather than rejected: 12000 becomes 9999 and
                // -1500 becomes -999.
                if (val > BOX_BXN_Max)
                    val = BOX_BXN_Max;
                if (val < BOX_BXN_Min)
                    val = BOX_BXN_Min;

                // A value off the 0.01 step is dropped silently. The old value stays and no
                // PropertyChanged is raised.
                if (IsValidBOX_BXN(val))
                {
                    _BOX.BOX_BXN = val;
                    OnPropertyChanged("BOX_BXN");
                }
            }
        }
        /// <summary>
        /// Gets and sets the BOX_BN member.
        /// </summary>
        public decimal BOX_BN
        {
            get
            {
                return _BOX.BOX_BN;
            }
            set
            {
                decimal val = value;
                // This uses the same clamp-then-check as BOX_BXN, over -999 to 9999.
                if (val > BOX_BN_Max)
                    val = BOX_BN_Max;
                if (val < BOX_BN_Min)
                    val = BOX_BN_Min;

                if (IsValidBOX_BN(val))
                {
                    _BOX.BOX_BN = val;
                    OnPropertyChanged("BOX_BN");
                }
            }
        }
        /// <summary>
        /// Gets and sets the BOX_PN member.
        /// </summary>
        public decimal BOX_PN
        {
            get
            {
                return _BOX.BOX_PN;
            }
            set
            {
                decimal val = value;
                // This uses the same clamp-then-check as BOX_BXN, but over the narrower range -9
                // to 99.
                if (val > BOX_PN_Max)
                    val = BOX_PN_Max;
                if (val < BOX_PN_Min)
                    val = BOX_PN_Min;

                if (IsValidBOX_PN(val))
                {
                    _BOX.BOX_PN = val;
                    OnPropertyChanged("BOX_PN");
                }
            }
        }
        /// <summary>
        /// Gets and sets the BOX_MSGL member.
        /// </summary>
        public decimal BOX_MSGL
        {
            get
            {
                return _BOX.BOX_MSGL;
            }
            set
            {
                decimal val = value;
                // This uses the same clamp-then-check as BOX_BXN, over -999 to 9999. It is not
                // tied to the actual length of BOX_MSG.
                if (val > BOX_MSGL_Max)
                    val = BOX_MSGL_Max;
                if (val < BOX_MSGL_Min)
                    val = BOX_MSGL_Min;

                if (IsValidBOX_MSGL(val))
                {
                    _BOX.BOX_MSGL = val;
                    OnPropertyChanged("BOX_MSGL");
                }
            }
        }
        /// <summary>
        /// Gets and sets the BOX_MSG member.
        /// </summary>
        public string BOX_MSG
        {
            get
            {
                return _BOX.BOX_MSG;
            }
            set
            {
                string val = value;


                // The text is not truncated. Null or more than 8192 characters is ignored and the
                // old text stays. Length counts UTF-16 characters, not UTF-8 bytes.
                if (IsValidBOX_MSG(val))
                {
                    _BOX.BOX_MSG = val;
                    OnPropertyChanged("BOX_MSG");
                }
            }
        }

        /// <summary>
        /// Gets and sets the ID member.
        /// </summary>
        public UInt32 ID
        {
            get
            {
                return _BOX.ID;
            }
            set
            {
                UInt32 val = value;
                // Values above ID_Max are clamped down to it.
                if (val > ID_Max)
                    val = ID_Max;
                if (val < ID_Min)
                    val = ID_Min;

                if (IsValidID(val))
                {
                    _BOX.ID = val;
                    OnPropertyChanged("ID");
                }
            }
        }

        #endregion
        #region GETTERS ONLY

        #region BOX_BXN PROPERTIES
        /// <summary>
        /// Gets the Maximum value for the BOX_BXN member.
        /// </summary>
        public static decimal BOX_BXN_Max
        {
            // Max and Min must agree with the literals repeated inside IsValidBOX_BXN, which does
            // not read these properties.
            get { return (decimal)9999.00; }
        }
        /// <summary>
        /// Gets the Minimum value for the BOX_BXN member.
        /// </summary>
        public static decimal BOX_BXN_Min
        {
            get { return (decimal)-999.00; }
        }
        /// <summary>
        /// Gets the Default value for the BOX_BXN member.
        /// </summary>
        public static decimal BOX_BXN_Default
        {
            get { return (decimal)0.00; }
        }
        /// <summary>
        /// Gets the Increment value for the BOX_BXN member.
        /// </summary>
        public static decimal BOX_BXN_Increment
        {
            // The validators hard-code this step as 0.01 * 1000, i.e. 10 thousandths.
            get { return (decimal)0.01; }
        }

        /// <summary>
        /// Gets the Precision for the member.
        /// </summary>
        public static byte BOX_BXN_Precision
        {
            get { return 1; }
        }
        /// <summary>
        /// Gets the ReadOnly property for the BOX_BXN member.
        /// </summary>
        public static bool BOX_BXN_ReadOnly
        {
            get { return false; }
        }
        /// <summary>
        /// Gets the field size for the BOX_BXN member.
        /// </summary>
        public static UInt32 BOX_BXN_ArrayCount
        {
            get { return 0; }
        }
        /// <summary>
        /// Gets the Description for the BOX_BXN member.
        /// </summary>
        public static string BOX_BXN_Description
        {
            get { return ( "Box Number" ); }      
        }
        /// <summary>
        /// Gets the Parameter Number for the BOX_BXN member.
        /// </summary>
        public static UInt32 BOX_BXN_ParameterNumber
        {
            // Parameter numbers 0 to 4 match the parameter column written by GetEPAConfigString
            // and the cases in GetEPAMacroString.
            get { return 0; }
        }
        /// <summary>
        /// Gets the Maximumprotocol parameter size for the BOX_BXN member.
        /// </summary>
        public static UInt32 BOX_BXN_MaxParameterSize
        {
            // This is the field width handed to the EPA text conversion and summed by
            // GetEPAPayloadLength.
            get { return 4; }
        }
        /// <summary>
        /// Gets the property ID for the BOX_BXN data member
        /// </summary>
        public static UInt32 BOX_BXN_PropertyID
        {
            get { return 167; }
        }
        #endregion

        #region BOX_BN PROPERTIES
        /// <summary>
        /// Gets the Maximum value for the BOX_BN member.
        /// </summary>
        public static decimal BOX_BN_Max
        {
            get { return (decimal)9999.00; }
        }
        /// <summary>
        /// Gets the Minimum value for the BOX_BN member.
        /// </summary>
        public static decimal BOX_BN_Min
        {
            get { return (decimal)-999.00; }
        }
        /// <summary>
        /// Gets the Default value for the BOX_BN member.
        /// </summary>
        public static decimal BOX_BN_Default
        {
            get { return (decimal)0.00; }
        }
        /// <summary>
        /// Gets the Increment value for the BOX_BN member.
        /// </summary>
        public static decimal BOX_BN_Increment
        {
            get { return (decimal)0.01; }
        }

        /// <summary>
        /// Gets the Precision for the member.
        /// </summary>
        public static byte BOX_BN_Precision
        {
            get { return 1; }
        }
        /// <summary>
        /// Gets the ReadOnly property for the BOX_BN member.
        /// </summary>
        public static bool BOX_BN_ReadOnly
        {
            get { return false; }
        }
        /// <summary>
        /// Gets the field size for the BOX_BN member.
        /// </summary>
        public static UInt32 BOX_BN_ArrayCount
        {
            get { return 0; }
        }
        /// <summary>
        /// Gets the Description for the BOX_BN member.
        /// </summary>
        public static string BOX_BN_Description
        {
            get { return ( "Block Number" ); }      
        }
        /// <summary>
        /// Gets the Parameter Number for the BOX_BN member.
        /// </summary>
        public static UInt32 BOX_BN_ParameterNumber
        {
            get { return 1; }
        }
        /// <summary>
        /// Gets the Maximumprotocol parameter size for the BOX_BN member.
        /// </summary>
        public static UInt32 BOX_BN_MaxParameterSize
        {
            get { return 4; }
        }
        /// <summary>
        /// Gets the property ID for the BOX_BN data member
        /// </summary>
        public static UInt32 BOX_BN_PropertyID
        {
            get { return 168; }
        }
        #endregion

        #region BOX_PN PROPERTIES
        /// <summary>
        /// Gets the Maximum value for the BOX_PN member.
        /// </summary>
        public static decimal BOX_PN_Max
        {
            get { return (decimal)99.00; }
        }
        /// <summary>
        /// Gets the Minimum value for the BOX_PN member.
        /// </summary>
        public static decimal BOX_PN_Min
        {
            get { return (decimal)-9.00; }
        }
        /// <summary>
        /// Gets the Default value for the BOX_PN member.
        /// </summary>
        public static decimal BOX_PN_Default
        {
            get { return (decimal)0.00; }
        }
        /// <summary>
        /// Gets the Increment value for the BOX_PN member.
        /// </summary>
        public static decimal BOX_PN_Increment
        {
            get { return (decimal)0.01; }
        }

        /// <summary>
        /// Gets the Precision for the member.
        /// </summary>
        public static byte BOX_PN_Precision
        {
            get { return 1; }
        }
        /// <summary>
        /// Gets the ReadOnly property for the BOX_PN member.
        /// </summary>
        public static bool BOX_PN_ReadOnly
        {
            get { return false; }
        }
        /// <summary>
        /// Gets the field size for the BOX_PN member.
        /// </summary>
        public static UInt32 BOX_PN_ArrayCount
        {
            get { return 0; }
        }
        /// <summary>
        /// Gets the Description for the BOX_PN member.
        /// </summary>
        public static string BOX_PN_Description
        {
            get { return ( "Parameter Number" ); }      
        }
        /// <summary>
        /// Gets the Parameter Number for the BOX_PN member.
        /// </summary>
        public static UInt32 BOX_PN_ParameterNumber
        {
            get { return 2; }
        }
        /// <summary>
        /// Gets the Maximumprotocol parameter size for the BOX_PN member.
        /// </summary>
        public static UInt32 BOX_PN_MaxParameterSize
        {
            // BOX_PN is two characters wide in the EPA text, narrower than the other numbers.
            get { return 2; }
        }
        /// <summary>
        /// Gets the property ID for the BOX_PN data member
        /// </summary>
        public static UInt32 BOX_PN_PropertyID
        {
            get { return 169; }
        }
        #endregion

        #region BOX_MSGL PROPERTIES
        /// <summary>
        /// Gets the Maximum value for the BOX_MSGL member.
        /// </summary>
        public static decimal BOX_MSGL_Max
        {
            get { return (decimal)9999.00; }
        }
        /// <summary>
        /// Gets the Minimum value for the BOX_MSGL member.
        /// </summary>
        public static decimal BOX_MSGL_Min
        {
            get { return (decimal)-999.00; }
        }
        /// <summary>
        /// Gets the Default value for the BOX_MSGL member.
        /// </summary>
        public static decimal BOX_MSGL_Default
        {
            get { return (decimal)0.00; }
        }
        /// <summary>
        /// Gets the Increment value for the BOX_MSGL member.
        /// </summary>
        public static decimal BOX_MSGL_Increment
        {
            get { return (decimal)0.01; }
        }

        /// <summary>
        /// Gets the Precision for the member.
        /// </summary>
        public static byte BOX_MSGL_Precision
        {
            get { return 1; }
        }
        /// <summary>
        /// Gets the ReadOnly property for the BOX_MSGL member.
        /// </summary>
        public static bool BOX_MSGL_ReadOnly
        {
            get { return false; }
        }
        /// <summary>
        /// Gets the field size for the BOX_MSGL member.
        /// </summary>
        public static UInt32 BOX_MSGL_ArrayCount
        {
            get { return 0; }
        }
        /// <summary>
        /// Gets the Description for the BOX_MSGL member.
        /// </summary>
        public static string BOX_MSGL_Description
        {
            get { return ( "Parameter Value Length" ); }      
        }
        /// <summary>
        /// Gets the Parameter Number for the BOX_MSGL member.
        /// </summary>
        public static UInt32 BOX_MSGL_ParameterNumber
        {
            get { return 3; }
        }
        /// <summary>
        /// Gets the Maximumprotocol parameter size for the BOX_MSGL member.
        /// </summary>
        public static UInt32 BOX_MSGL_MaxParameterSize
        {
            get { return 4; }
        }
        /// <summary>
        /// Gets the property ID for the BOX_MSGL data member
        /// </summary>
        public static UInt32 BOX_MSGL_PropertyID
        {
            get { return 170; }
        }

        #endregion

        #region BOX_MSG PROPERTIES
        /// <summary>
        /// Gets the Maximum value for the BOX_MSG member.
        /// </summary>
        public static UInt32 BOX_MSG_Max
        {
            get { return 8192; }
        }
        /// <summary>
        /// Gets the Minimum value for the BOX_MSG member.
        /// </summary>
        public static UInt32 BOX_MSG_Min
        {
            get { return 0; }
        }
        /// <summary>
        /// Gets the Default value for the BOX_MSG member.
        /// </summary>
        public static UInt32 BOX_MSG_Default
        {
            get { return 0; }
        }
        /// <summary>
        /// Gets the Increment value for the BOX_MSG member.
        /// </summary>
        public static UInt32 BOX_MSG_Increment
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the Precision for the member.
        /// </summary>
        public static byte BOX_MSG_Precision
        {
            get { return 1; }
        }
        /// <summary>
        /// Gets the ReadOnly property for the BOX_MSG member.
        /// </summary>
        public static bool BOX_MSG_ReadOnly
        {
            get { return false; }
        }
        /// <summary>
        /// Gets the field size for the BOX_MSG member.
        /// </summary>
        public static UInt32 BOX_MSG_ArrayCount
        {
            get { return 0; }
        }
        /// <summary>
        /// Gets the Description for the BOX_MSG member.
        /// </summary>
        public static string BOX_MSG_Description
        {
            get { return ( "Parameter Value" ); }      
        }
        /// <summary>
        /// Gets the Parameter Number for the BOX_MSG member.
        /// </summary>
        public static UInt32 BOX_MSG_ParameterNumber
        {
            get { return 4; }
        }
        /// <summary>
        /// Gets the Maximumprotocol parameter size for the BOX_MSG member.
        /// </summary>
        public static UInt32 BOX_MSG_MaxParameterSize
        {
            // A size of 0 means the text adds nothing to GetEPAPayloadLength.
            get { return 0; }
        }
        /// <summary>
        /// Gets the property ID for the BOX_MSG data member
        /// </summary>
        public static UInt32 BOX_MSG_PropertyID
        {
            get { return 171; }
        }
        #endregion

        #region ID PROPERTIES
        /// <summary>
        /// Gets the Maximum value for the ID member.
        /// </summary>
        public static UInt32 ID_Max
        {
            // The ID setter clamps to this value.
            get { return 4294967040; }
        }
        /// <summary>
        /// Gets the Minimum value for the ID member.
        /// </summary>
        public static UInt32 ID_Min
        {
            get { return 0; }
        }
        /// <summary>
        /// Gets the Default value for the ID member.
        /// </summary>
        public static UInt32 ID_Default
        {
            get { return 0; }
        }
        /// <summary>
        /// Gets the Increment value for the ID member.
        /// </summary>
        public static UInt32 ID_Increment
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the Precision for the member.
        /// </summary>
        public static byte ID_Precision
        {
            get { return 1; }
        }
        /// <summary>
        /// Gets the ReadOnly property for the ID member.
        /// </summary>
        public static bool ID_ReadOnly
        {
            get { return false; }
        }
        /// <summary>
        /// Gets the field size for the ID member.
        /// </summary>
        public static UInt32 ID_ArrayCount
        {
            get { return 0; }
        }
        /// <summary>
        /// Gets the Description for the ID member.
        /// </summary>
        public static string ID_Description
        {
            get { return ( "" ); }      
        }
        /// <summary>
        /// Gets the Parameter Number for the ID member.
        /// </summary>
        public static UInt32 ID_ParameterNumber
        {
            get { return 0; }
        }
        /// <summary>
        /// Gets the Maximumprotocol parameter size for the ID member.
        /// </summary>
        public static UInt32 ID_MaxParameterSize
        {
            // The ID has no width because it is not part of the EPA command payload.
            get { return 0; }
        }
        /// <summary>
        /// Gets the property ID for the ID data member
        /// </summary>
        public static UInt32 ID_PropertyID
        {
            get { return 286; }
        }
        #endregion

        #endregion

        //******************************************************
        //          Public member functions
        //******************************************************
        /// <summary>
        /// Sets the default values of all member variables of the object.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            // Each default goes through its setter and so must itself pass the checks. 0.00 and
            // the empty string do. CBOXCmd sets ID to 1 after this.
            BOX_BXN                                                                         =  0.00M;
            BOX_BN                                                                          =  0.00M;
            BOX_PN                                                                          =  0.00M;
            BOX_MSGL                                                                        =  0.00M;
            BOX_MSG                                                                         =  "";
            ID                                                                              =  0;
        }
        /// <summary>
        /// Sets the value for all member variables of the object.
        /// </summary>
        public void SetValues(CBOX box)
        {
            // Copying goes through the setters, so each value is clamped and checked again on the
            // way in.
            BOX_BXN                                                                         =  box.BOX_BXN;
            BOX_BN                                                                          =  box.BOX_BN;
            BOX_PN                                                                          =  box.BOX_PN;
            BOX_MSGL                                                                        =  box.BOX_MSGL;
            BOX_MSG                                                                         =  box.BOX_MSG;
            ID                                                                              =  box.ID;
        }

        /// <summary>
        /// Determines whether the specified Object is equal to
        /// the member variables of the Object.
        /// </summary>
        /// <param name="other">The Object to compare.</param>
        /// <returns>true if the specified Object is equal to
        /// the Object; otherwise, false.</returns>
        public override bool Equals(object other)
        {
            // Stored fields are compared directly. Decimal equality ignores scale, so 12.5 equals
            // 12.50. Text is compared ordinally by value.
            return other is CBOX &&
                this._BOX.BOX_BXN                                                                == ((CBOX)other)._BOX.BOX_BXN &&
                this._BOX.BOX_BN                                                                 == ((CBOX)other)._BOX.BOX_BN &&
                this._BOX.BOX_PN                                                                 == ((CBOX)other)._BOX.BOX_PN &&
                this._BOX.BOX_MSGL                                                               == ((CBOX)other)._BOX.BOX_MSGL &&
                this._BOX.BOX_MSG                                                                == ((CBOX)other)._BOX.BOX_MSG &&
                this._BOX.ID                                                                     == ((CBOX)other)._BOX.ID;
        }

        /// <summary>
        /// Gets the hash code for the Object.
        /// </summary>
        /// <returns>The hash code for the Object.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Returns whether any member variable of the object is valid.
        /// </summary>
        public virtual bool IsValid()
        {
            return 
                IsValidBOX_BXN(_BOX.BOX_BXN ) ||
                IsValidBOX_BN(_BOX.BOX_BN ) ||
                IsValidBOX_PN(_BOX.BOX_PN ) ||
                IsValidBOX_MSGL(_BOX.BOX_MSGL ) ||
                IsValidBOX_MSG(_BOX.BOX_MSG ) ||
                IsValidID(_BOX.ID );
        }

        /// <summary>
        /// Converts the member data to a payload.
        /// </summary>
        /// <param name="payload">The payload to fill.</param>
        /// <returns>True if converted correctly.</returns>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;

            // Type 14 is the value SetPayloadData requires. The command packet that wraps this
            // payload carries its own type.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.BOX, 2);
            try
            {
                var BOX_MSG_Payload = C1Packet.CreateStringPayload(_BOX.BOX_MSG, 0);
                UInt32 byteArrayStart = 0;
                // The layout is four numeric slots of 16 bytes (64), then the nested text payload,
                // then a 4-byte ID. A 10-byte nested payload gives 64 + 10 + 4 = 78 bytes.
                var payloadLen = ( 64  + BOX_MSG_Payload.Header.PayloadLength + 4  );
                payload.Payload = new byte[payloadLen];
                // Each number is narrowed to a 4-byte single at the start of its 16-byte slot, and
                // the other 12 bytes stay zero. Byte order follows the machine, as BitConverter
                // does.
                BitConverter.GetBytes((Single)_BOX.BOX_BXN).CopyTo(payload.Payload, byteArrayStart);
                // This stride of 16 must match the one in SetPayloadData.
                byteArrayStart += 16;
                BitConverter.GetBytes((Single)_BOX.BOX_BN).CopyTo(payload.Payload, byteArrayStart);
                byteArrayStart += 16;
                BitConverter.GetBytes((Single)_BOX.BOX_PN).CopyTo(payload.Payload, byteArrayStart);
                byteArrayStart += 16;
                BitConverter.GetBytes((Single)_BOX.BOX_MSGL).CopyTo(payload.Payload, byteArrayStart);
                byteArrayStart += 16;
                C1Packet.PayloadToByteArray(BOX_MSG_Payload).CopyTo(payload.Payload, byteArrayStart);
                byteArrayStart += BOX_MSG_Payload.Header.PayloadLength;
                // The ID follows the text, so its offset depends on the text's length.
                BitConverter.GetBytes(_BOX.ID).CopyTo(payload.Payload, byteArrayStart);
                byteArrayStart += 4; 

                // The length is computed only after every byte is written.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception yields false, and the payload may already be partly filled.
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Converts the data in a passed payload to the member data.
        /// </summary>
        /// <param name="payload">The payload to convert.</param>
        /// <param name="isCopy">True to leave the ID unchanged.</param>
        /// <returns>True if converted correctly.</returns>
        public virtual bool SetPayloadData(C1Packet.SPayload payload,bool isCopy =false)
        {
            bool success = true;

            // Any other type is rejected without changing a field.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.BOX)
            {
                try
                {
                    UInt32 byteArrayStart = 0;	
                    // The value goes back through the setter, so it is clamped and step-checked
                    // again. A single converted to decimal keeps about 7 significant digits, e.g.
                    // 12.34 comes back as 12.34.
                    BOX_BXN = (decimal)(BitConverter.ToSingle(payload.Payload, (int)byteArrayStart));	
                    byteArrayStart += 16;	
                    BOX_BN = (decimal)(BitConverter.ToSingle(payload.Payload, (int)byteArrayStart));	
                    byteArrayStart += 16;	
                    BOX_PN = (decimal)(BitConverter.ToSingle(payload.Payload, (int)byteArrayStart));	
                    byteArrayStart += 16;	
                    BOX_MSGL = (decimal)(BitConverter.ToSingle(payload.Payload, (int)byteArrayStart));	
                    byteArrayStart += 16;
                    // ByteArrayToPayload moves byteArrayStart past the nested payload by ref. The
                    // ID is then read from that updated offset.
                    var BOX_MSG_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref byteArrayStart);
                    // The text is decoded as UTF-8, with no comparison against BOX_MSGL.
                    BOX_MSG = System.Text.Encoding.UTF8.GetString(BOX_MSG_Payload.Payload); 
                    // When isCopy is true, the current ID is kept and the ID bytes are skipped.
                    if (!isCopy)
                        ID = BitConverter.ToUInt32(payload.Payload, (int)byteArrayStart);
                    byteArrayStart += 4; 
                }
                catch
                {
                    // Fields assigned before the exception keep their new values; there is no
                    // rollback.
                    success = false;
                }
            }
            else
            {
                success = false;
            }

            return success;
        }
         #region EPA Support Functions
        /// <summary>
        /// Gets the EPA formatted config string.
        /// </summary>
        /// <param name="configString">The EPA config string to return.</param>
        /// <returns>void</returns>
        public virtual void GetEPAConfigString(ref string configString)
        {
            // The prefix is "0,ID,", e.g. "0,1," for ID 1.
            string configBeginning = String.Format("{0},{1},", 
                                                   Constants.BOX_BlockNumber,
                                                   ID);

            GetEPAConfigString(configBeginning, ref configString);
        }

        /// <summary>
        /// Gets the EPA formatted config string.
        /// </summary>
        /// <param name="configBeginning">The beginning of the config string</param>
        /// <param name="configString">The EPA value to return.</param>
        /// <returns>void</returns>
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
// Each line appends "prefix,0,parameter,value\r\n", e.g. "0,1,0,0,12.50\r\n". Decimal keeps its
// scale, so the default prints as 0.00. The numbers use the current culture's format.
configString += string.Format("{0}{1},{2},{3}\r\n", 
                                                    configBeginning,
                                                    Constants.BOX_BlockNumber,
                                                    Constants.BOX_BXN_ParameterNumber,
                                                    BOX_BXN);

configString += string.Format("{0}{1},{2},{3}\r\n", 
                                                    configBeginning,
                                                    Constants.BOX_BlockNumber,
                                                    Constants.BOX_BN_ParameterNumber,
                                                    BOX_BN);

configString += string.Format("{0}{1},{2},{3}\r\n", 
                                                    configBeginning,
                                                    Constants.BOX_BlockNumber,
                                                    Constants.BOX_PN_ParameterNumber,
                                                    BOX_PN);

configString += string.Format("{0}{1},{2},{3}\r\n", 
                                                    configBeginning,
                                                    Constants.BOX_BlockNumber,
                                                    Constants.BOX_MSGL_ParameterNumber,
                                                    BOX_MSGL);

configString += string.Format("{0}{1},{2},{3}\r\n", 
                                                    configBeginning,
                                                    Constants.BOX_BlockNumber,
                                                    Constants.BOX_MSG_ParameterNumber,
                                                    BOX_MSG);

        }

        /// <summary>
        /// Gets the EPA formatted config group string
        /// </summary>
        /// <param name="configString">The EPA config group string to return.</param>
        /// <returns>void</returns>
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // This overwrites rather than appends and has no trailing comma, e.g. "0,1".
            configString = string.Format("{0},{1}", 
                                        Constants.BOX_BlockNumber,
                                        ID);
        }

        /// <summary>
        /// Gets the EPA formatted Macro string for the specified parameter
        /// </summary>
        /// <param name="prefix">A string prefix to used as the beginning 
        /// of the macro command passed to the TCU.</param>
        /// <param name="subBlockNumber">The sub block number to get.</param>
        /// <param name="parameterNumber">The parameter number within the
        /// specified subblock.</param>
        /// <param name="macrostring">The macro string to return.</param>
        /// <returns>void</returns>
        public virtual void GetEPAMacroString(string prefix, 
                                              UInt32 subBlockNumber,
                                              UInt32 parameterNumber,
                                              ref string macrostring)
        {
string tcuMacroString = String.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);



// Only sub-block 0 with parameters 0 to 4 is handled. Any other pair leaves macrostring as passed
// in. The result is "prefix,value".
switch ( subBlockNumber ) 
{
    case 0:
                {
        switch ( parameterNumber ) 
        {
                case 0:
                   macrostring = System.String.Format("{0},{1}",
                                                      prefix, BOX_BXN);
                   break;    
                case 1:
                   macrostring = System.String.Format("{0},{1}",
                                                      prefix, BOX_BN);
                   break;    
                case 2:
                   macrostring = System.String.Format("{0},{1}",
                                                      prefix, BOX_PN);
                   break;    
                case 3:
                   macrostring = System.String.Format("{0},{1}",
                                                      prefix, BOX_MSGL);
                   break;    
                case 4:
                   macrostring = System.String.Format("{0},{1}",
                                                      prefix, BOX_MSG);
                   break;    
        }
    }
    break;
}

        }

        /// <summary>
        /// Gets the EPA Command Payload Length
        /// </summary>
        /// <param name="payloadLength">The payload length to return.</param>
        /// <returns>void</returns>
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // 4 + 4 + 2 + 4 + 0 + 0 = 14, whatever the values or the text length.
            UInt32 tmp = BOX_BXN_MaxParameterSize 
                        + BOX_BN_MaxParameterSize 
                        + BOX_PN_MaxParameterSize 
                        + BOX_MSGL_MaxParameterSize 
                        + BOX_MSG_MaxParameterSize 
                        + ID_MaxParameterSize;
            payloadLength = string.Format("{0}", tmp);
        }

        /// <summary>
        /// returns the Command Payload.
        /// </summary>
        /// <returns>void</returns>
        public virtual void GetEPACommandPayload(ref string payload)
        {
            
            // This appends to payload. The order BXN, BN, PN, MSGL, text must match
            // SetEPACommandPayload. The current length is passed as well, e.g. 5 for 12.50M and 4
            // for 0.00M.
            payload += C1Packet.ConvertNumberToString((double)BOX_BXN, 
                                                BOX_BXN_MaxParameterSize, 
                                                BOX_BXN.ToString().Length);
            
            payload += C1Packet.ConvertNumberToString((double)BOX_BN, 
                                                BOX_BN_MaxParameterSize, 
                                                BOX_BN.ToString().Length);
            
            payload += C1Packet.ConvertNumberToString((double)BOX_PN, 
                                                BOX_PN_MaxParameterSize, 
                                                BOX_PN.ToString().Length);
            
            payload += C1Packet.ConvertNumberToString((double)BOX_MSGL, 
                                                BOX_MSGL_MaxParameterSize, 
                                                BOX_MSGL.ToString().Length);
            
            // The text goes last and unpadded, so a reader takes it as everything after the
            // numbers. The ID is not written.
            payload += BOX_MSG;

        }

        /// <summary>
        /// sets the command Payload.
        /// </summary>
        /// <returns>void</returns>
        public virtual void SetEPACommandPayload(string payload)
        {
            // Each ConvertStringToNumber call advances lenProcessed by ref, so the fields must be
            // read in the order and widths used when writing.
            int  lenProcessed = 0;
            
            BOX_BXN = (decimal)C1Packet.ConvertStringToNumber(payload, ref lenProcessed, BOX_BXN_MaxParameterSize);

            
            BOX_BN = (decimal)C1Packet.ConvertStringToNumber(payload, ref lenProcessed, BOX_BN_MaxParameterSize);

            
            BOX_PN = (decimal)C1Packet.ConvertStringToNumber(payload, ref lenProcessed, BOX_PN_MaxParameterSize);

            
            BOX_MSGL = (decimal)C1Packet.ConvertStringToNumber(payload, ref lenProcessed, BOX_MSGL_MaxParameterSize);

            
            // Whatever remains becomes the text. If lenProcessed is past the end, Substring
            // throws. If it is exactly at the end, the text is empty.
            BOX_MSG = payload.Substring(lenProcessed);

        }
        #endregion
        //******************************************************
        //      Protected object constraint support functions
        //******************************************************
        protected bool IsValidBOX_BXN(decimal box_bxn )
        {
            bool valid = true;
            // The check works in thousandths rounded to whole numbers, with Convert.ToInt64
            // rounding halves to even. The step is 0.01 * 1000 = 10.
            if ((System.Convert.ToInt64(box_bxn * 1000) < System.Convert.ToInt64(( -999.0 * 1000) )) ||
                (System.Convert.ToInt64(box_bxn * 1000) > System.Convert.ToInt64(( 9999.0 * 1000) )))
            {
                valid = false;
            }
            else if (System.Convert.ToInt64(( box_bxn * 1000 ))
                      % System.Convert.ToInt64(( 0.01 * 1000) ) != 0 &&
                     ( box_bxn != 9999.00M ))
            {
                // Off-grid values fail: 12.345 gives 12345, remainder 5. Digits past the third
                // decimal are rounded off first, so 12.3401 gives 12340, passes, and is kept as
                // given. The maximum 9999 is exempt.
                valid = false;
            }

            return valid;
        }
        /// <summary>
        /// This is the same thousandths check as IsValidBOX_BXN, over -999 to 9999.
        /// </summary>
        protected bool IsValidBOX_BN(decimal box_bn )
        {
            bool valid = true;
            if ((System.Convert.ToInt64(box_bn * 1000) < System.Convert.ToInt64(( -999.0 * 1000) )) ||
                (System.Convert.ToInt64(box_bn * 1000) > System.Convert.ToInt64(( 9999.0 * 1000) )))
            {
                valid = false;
            }
            else if (System.Convert.ToInt64(( box_bn * 1000 ))
                      % System.Convert.ToInt64(( 0.01 * 1000) ) != 0 &&
                     ( box_bn != 9999.00M ))
            {
                valid = false;
            }

            return valid;
        }
        /// <summary>
        /// This is the same thousandths check, over -9 to 99, with 99 exempt from the step.
        /// </summary>
        protected bool IsValidBOX_PN(decimal box_pn )
        {
            bool valid = true;
            if ((System.Convert.ToInt64(box_pn * 1000) < System.Convert.ToInt64(( -9.0 * 1000) )) ||
                (System.Convert.ToInt64(box_pn * 1000) > System.Convert.ToInt64(( 99.0 * 1000) )))
            {
                valid = false;
            }
            else if (System.Convert.ToInt64(( box_pn * 1000 ))
                      % System.Convert.ToInt64(( 0.01 * 1000) ) != 0 &&
                     ( box_pn != 99.0M ))
            {
                valid = false;
            }

            return valid;
        }
        /// <summary>
        /// This is the same thousandths check as IsValidBOX_BXN, over -999 to 9999.
        /// </summary>
        protected bool IsValidBOX_MSGL(decimal box_msgl )
        {
            bool valid = true;
            if ((System.Convert.ToInt64(box_msgl * 1000) < System.Convert.ToInt64(( -999.0 * 1000) )) ||
                (System.Convert.ToInt64(box_msgl * 1000) > System.Convert.ToInt64(( 9999.0 * 1000) )))
            {
                valid = false;
            }
            else if (System.Convert.ToInt64(( box_msgl * 1000 ))
                      % System.Convert.ToInt64(( 0.01 * 1000) ) != 0 &&
                     ( box_msgl != 9999.00M ))
            {
                valid = false;
            }

            return valid;
        }
        protected bool IsValidBOX_MSG(string box_msg )
        {
            bool valid = true;

                // Null and more than 8192 characters are rejected. The empty string passes.
                if( ( box_msg == null) || 
                    ( box_msg.Length < 0) || 
                    ( box_msg.Length > 8192))
                {
                    valid = false;
                }

            return valid;
        }
        protected bool IsValidID(UInt32 id )
        {
            bool valid = true;

                if( (id < 0) ||
                   (id > ID_Max))
                {
                    valid = false;
                }
                else if ((id - 0) % 1 != 0 &&
                         (id != ID_Max))
                {
                    valid = false;
                }

            return valid;
        }
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // The handler is copied to a local, so an unsubscribe between the check and the call
            // cannot leave a null delegate to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
