/*
 * Holds one block of seven decimal parameters, a text message and a numeric ID. It writes the
 * block out in three forms: a binary packet payload built with C1Packet, comma-separated config
 * lines, and a fixed-width command string. It reads the block back from the binary and command
 * forms. Each public setter clamps a number to its static Min and Max, stores it only if it lands
 * on a 0.01 step, and raises PropertyChanged whenever a value is stored. The static members for
 * each field supply the limits, widths and parameter numbers that the validators, the command
 * string and the macro lookup use. Both readers assign through the same setters, so incoming
 * values are clamped and checked like values set in code.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;

namespace BrileNo
{
    // CBCEP - Message Block Current Event Parameter
    // Configuration and Control Message
    // Data Style: Free formed data in a text string.
    // The MSG will be stringified in the config and control files.
    public class CBCEP : IBCEP, INotifyPropertyChanged
    {
        /// <summary>
        /// Starts with every field at zero or empty through SetDefaultValues. That method is
        /// virtual and is called here, so an override in a derived class runs before the derived
        /// constructor body and cannot rely on anything that body sets.
        /// </summary>
        public CBCEP()
        {
            // Writes the struct directly so the message is an empty string rather than null before
            // any setter runs. This holds even if an override of SetDefaultValues does not assign
            // the message.
            _BCEP.BCEP_MSG = string.Empty;
            SetDefaultValues();
        }


        /// <summary>
        /// Copies another instance by chaining to the default constructor and then calling
        /// SetValues, so every copied value passes through the setters again. A null argument makes
        /// SetValues throw a NullReferenceException on its first read.
        /// </summary>
        public CBCEP(CBCEP bcep)
            : this()
        {
            this.SetValues(bcep);
        }


        ~CBCEP()
        {
        }


        /// <summary>
        /// Keeps all nine values in one struct. The properties read and write its members, and
        /// Equals and IsValid read them directly. The layout attribute only affects marshaling to
        /// unmanaged code, because the packet methods below write each field by hand.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SBCEP
        {
            public decimal BCEP_BXN;
            public decimal BCEP_EPT;
            public decimal BCEP_EPN;
            public decimal BCEP_BN;
            public decimal BCEP_PN;
            public decimal BCEP_PV;
            public decimal BCEP_MSGL;
            public string BCEP_MSG;
            public uint ID;
        }


        /// <summary>
        /// This is a field and not a property, so an assignment such as _BCEP.BCEP_BXN = x changes
        /// the stored struct in place rather than a temporary copy.
        /// </summary>
        private SBCEP _BCEP = new SBCEP();


        /// <summary>
        /// All seven decimal properties follow this pattern: clamp to Min and Max, then check the
        /// step. A value of 10000 becomes 9999.00 and is stored. A value of 12.345 stays in range
        /// but fails the 0.01 step in IsValidBCEP_BXN, so it is dropped without an exception, the
        /// old value stays and no event is raised. PropertyChanged fires on every stored
        /// assignment, even when the new value equals the old one.
        /// </summary>
        public decimal BCEP_BXN
        {
            get
            {
                return _BCEP.BCEP_BXN;
            }
            set
            {
                decimal newValue = value;
                if (newValue > BCEP_BXN_Max)
                {
                    newValue = BCEP_BXN_Max;
                }
                else if (newValue < BCEP_BXN_Min)
                {
                    newValue = BCEP_BXN_Min;
                }

                // The value has already been clamped, so this check can only fail on the step
                // rule.
                if (IsValidBCEP_BXN(newValue))
                {
                    _BCEP.BCEP_BXN = newValue;
                    OnPropertyChanged("BCEP_BXN");
                }
            }
        }

        /// <summary>
        /// Same clamp-then-check pattern as BCEP_BXN, with the narrower range -9.00 to 99.00. For
        /// example, 150 is stored as 99.00 and -20 as -9.00.
        /// </summary>
        public decimal BCEP_EPT
        {
            get
            {
                return _BCEP.BCEP_EPT;
            }
            set
            {
                decimal newValue = value;
                if (newValue > BCEP_EPT_Max)
                {
                    newValue = BCEP_EPT_Max;
                }
                else if (newValue < BCEP_EPT_Min)
                {
                    newValue = BCEP_EPT_Min;
                }

                if (IsValidBCEP_EPT(newValue))
                {
                    _BCEP.BCEP_EPT = newValue;
                    OnPropertyChanged("BCEP_EPT");
                }
            }
        }

        /// <summary>
        /// Same clamp-then-check pattern, with the range -999.00 to 9999.00.
        /// </summary>
        public decimal BCEP_EPN
        {
            get
            {
                return _BCEP.BCEP_EPN;
            }
            set
            {
                decimal newValue = value;
                if (newValue > BCEP_EPN_Max)
                {
                    newValue = BCEP_EPN_Max;
                }
                else if (newValue < BCEP_EPN_Min)
                {
                    newValue = BCEP_EPN_Min;
                }

                if (IsValidBCEP_EPN(newValue))
                {
                    _BCEP.BCEP_EPN = newValue;
                    OnPropertyChanged("BCEP_EPN");
                }
            }
        }

        /// <summary>
        /// Same clamp-then-check pattern, with the range -999.00 to 9999.00.
        /// </summary>
        public decimal BCEP_BN
        {
            get
            {
                return _BCEP.BCEP_BN;
            }
            set
            {
                decimal newValue = value;
                if (newValue > BCEP_BN_Max)
                {
                    newValue = BCEP_BN_Max;
                }
                else if (newValue < BCEP_BN_Min)
                {
                    newValue = BCEP_BN_Min;
                }

                if (IsValidBCEP_BN(newValue))
                {
                    _BCEP.BCEP_BN = newValue;
                    OnPropertyChanged("BCEP_BN");
                }
            }
        }

        /// <summary>
        /// Same clamp-then-check pattern, with the range -9.00 to 99.00.
        /// </summary>
        public decimal BCEP_PN
        {
            get
            {
                return _BCEP.BCEP_PN;
            }
            set
            {
                decimal newValue = value;
                if (newValue > BCEP_PN_Max)
                {
                    newValue = BCEP_PN_Max;
                }
                else if (newValue < BCEP_PN_Min)
                {
                    newValue = BCEP_PN_Min;
                }

                if (IsValidBCEP_PN(newValue))
                {
                    _BCEP.BCEP_PN = newValue;
                    OnPropertyChanged("BCEP_PN");
                }
            }
        }

        /// <summary>
        /// Same clamp-then-check pattern, with the widest range, -9999999.00 to 9999999.00. Its
        /// command field is also the widest, at 10 characters.
        /// </summary>
        public decimal BCEP_PV
        {
            get
            {
                return _BCEP.BCEP_PV;
            }
            set
            {
                decimal newValue = value;
                if (newValue > BCEP_PV_Max)
                {
                    newValue = BCEP_PV_Max;
                }
                else if (newValue < BCEP_PV_Min)
                {
                    newValue = BCEP_PV_Min;
                }

                if (IsValidBCEP_PV(newValue))
                {
                    _BCEP.BCEP_PV = newValue;
                    OnPropertyChanged("BCEP_PV");
                }
            }
        }

        /// <summary>
        /// Same clamp-then-check pattern, with the range -999.00 to 9999.00. This number is stored
        /// independently of BCEP_MSG, and neither setter updates the other.
        /// </summary>
        public decimal BCEP_MSGL
        {
            get
            {
                return _BCEP.BCEP_MSGL;
            }
            set
            {
                decimal newValue = value;
                if (newValue > BCEP_MSGL_Max)
                {
                    newValue = BCEP_MSGL_Max;
                }
                else if (newValue < BCEP_MSGL_Min)
                {
                    newValue = BCEP_MSGL_Min;
                }

                if (IsValidBCEP_MSGL(newValue))
                {
                    _BCEP.BCEP_MSGL = newValue;
                    OnPropertyChanged("BCEP_MSGL");
                }
            }
        }

        /// <summary>
        /// There is no clamping here. A null, or a string longer than 8192 characters, is rejected
        /// by IsValidBCEP_MSG and silently ignored, leaving the previous message in place. Length
        /// counts UTF-16 characters, not encoded bytes.
        /// </summary>
        public string BCEP_MSG
        {
            get
            {
                return _BCEP.BCEP_MSG;
            }
            set
            {
                string newValue = value;

                if (IsValidBCEP_MSG(newValue))
                {
                    _BCEP.BCEP_MSG = newValue;
                    OnPropertyChanged("BCEP_MSG");
                }
            }
        }

        /// <summary>
        /// Clamps to at most 0xffffff00, so any larger value is stored as that maximum. With ID_Min
        /// at 0 and an increment of 1, IsValidID then accepts every clamped value, so each
        /// assignment is stored and raises PropertyChanged.
        /// </summary>
        public uint ID
        {
            get
            {
                return _BCEP.ID;
            }
            set
            {
                uint newValue = value;
                if (newValue > ID_Max)
                {
                    newValue = ID_Max;
                }
                else if (newValue < ID_Min)
                {
                    newValue = ID_Min;
                }

                if (IsValidID(newValue))
                {
                    _BCEP.ID = newValue;
                    OnPropertyChanged("ID");
                }
            }
        }


        /// <summary>
        /// Static limits and metadata for BCEP_BXN. Max and Min drive the setter clamp and
        /// IsValidBCEP_BXN, and Increment is the step the validator checks after scaling by 1000.
        /// MaxParameterSize is this field's character width in the command string and its share of
        /// GetEPAPayloadLength. ParameterNumber matches its case in GetEPAMacroString.
        /// SetDefaultValues assigns 0.00 as a literal, so editing Default alone does not change the
        /// reset value.
        /// </summary>
        public static decimal BCEP_BXN_Max
        {
            get
            {
                return 9999.00M;
            }
        }
        public static decimal BCEP_BXN_Min
        {
            get
            {
                return -999.00M;
            }
        }
        public static decimal BCEP_BXN_Default
        {
            get
            {
                return 0.00M;
            }
        }
        public static decimal BCEP_BXN_Increment
        {
            get
            {
                return 0.01M;
            }
        }
        public static byte BCEP_BXN_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool BCEP_BXN_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint BCEP_BXN_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string BCEP_BXN_Description
        {
            get
            {
                return "Box Number";
            }
        }
        public static uint BCEP_BXN_ParameterNumber
        {
            get
            {
                return 0;
            }
        }
        public static uint BCEP_BXN_MaxParameterSize
        {
            get
            {
                return 4;
            }
        }
        public static uint BCEP_BXN_PropertyID
        {
            get
            {
                return 223;
            }
        }

        /// <summary>
        /// Metadata for BCEP_EPT, with the same roles as the BCEP_BXN group. Its command width is 2
        /// characters.
        /// </summary>
        public static decimal BCEP_EPT_Max
        {
            get
            {
                return 99.00M;
            }
        }
        public static decimal BCEP_EPT_Min
        {
            get
            {
                return -9.00M;
            }
        }
        public static decimal BCEP_EPT_Default
        {
            get
            {
                return 0.00M;
            }
        }
        public static decimal BCEP_EPT_Increment
        {
            get
            {
                return 0.01M;
            }
        }
        public static byte BCEP_EPT_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool BCEP_EPT_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint BCEP_EPT_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string BCEP_EPT_Description
        {
            get
            {
                return "End Point Type";
            }
        }
        public static uint BCEP_EPT_ParameterNumber
        {
            get
            {
                return 1;
            }
        }
        public static uint BCEP_EPT_MaxParameterSize
        {
            get
            {
                return 2;
            }
        }
        public static uint BCEP_EPT_PropertyID
        {
            get
            {
                return 224;
            }
        }

        /// <summary>
        /// Metadata for BCEP_EPN, with the same roles as the BCEP_BXN group. Its command width is 4
        /// characters.
        /// </summary>
        public static decimal BCEP_EPN_Max
        {
            get
            {
                return 9999.00M;
            }
        }
        public static decimal BCEP_EPN_Min
        {
            get
            {
                return -999.00M;
            }
        }
        public static decimal BCEP_EPN_Default
        {
            get
            {
                return 0.00M;
            }
        }
        public static decimal BCEP_EPN_Increment
        {
            get
            {
                return 0.01M;
            }
        }
        public static byte BCEP_EPN_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool BCEP_EPN_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint BCEP_EPN_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string BCEP_EPN_Description
        {
            get
            {
                return "End Point Number";
            }
        }
        public static uint BCEP_EPN_ParameterNumber
        {
            get
            {
                return 2;
            }
        }
        public static uint BCEP_EPN_MaxParameterSize
        {
            get
            {
                return 4;
            }
        }
        public static uint BCEP_EPN_PropertyID
        {
            get
            {
                return 225;
            }
        }

        /// <summary>
        /// Metadata for BCEP_BN, with the same roles as the BCEP_BXN group. Its command width is 4
        /// characters.
        /// </summary>
        public static decimal BCEP_BN_Max
        {
            get
            {
                return 9999.00M;
            }
        }
        public static decimal BCEP_BN_Min
        {
            get
            {
                return -999.00M;
            }
        }
        public static decimal BCEP_BN_Default
        {
            get
            {
                return 0.00M;
            }
        }
        public static decimal BCEP_BN_Increment
        {
            get
            {
                return 0.01M;
            }
        }
        public static byte BCEP_BN_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool BCEP_BN_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint BCEP_BN_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string BCEP_BN_Description
        {
            get
            {
                return "Block Number";
            }
        }
        public static uint BCEP_BN_ParameterNumber
        {
            get
            {
                return 3;
            }
        }
        public static uint BCEP_BN_MaxParameterSize
        {
            get
            {
                return 4;
            }
        }
        public static uint BCEP_BN_PropertyID
        {
            get
            {
                return 226;
            }
        }

        /// <summary>
        /// Metadata for BCEP_PN, with the same roles as the BCEP_BXN group. Its command width is 2
        /// characters.
        /// </summary>
        public static decimal BCEP_PN_Max
        {
            get
            {
                return 99.00M;
            }
        }
        public static decimal BCEP_PN_Min
        {
            get
            {
                return -9.00M;
            }
        }
        public static decimal BCEP_PN_Default
        {
            get
            {
                return 0.00M;
            }
        }
        public static decimal BCEP_PN_Increment
        {
            get
            {
                return 0.01M;
            }
        }
        public static byte BCEP_PN_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool BCEP_PN_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint BCEP_PN_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string BCEP_PN_Description
        {
            get
            {
                return "Parameter Number";
            }
        }
        public static uint BCEP_PN_ParameterNumber
        {
            get
            {
                return 4;
            }
        }
        public static uint BCEP_PN_MaxParameterSize
        {
            get
            {
                return 2;
            }
        }
        public static uint BCEP_PN_PropertyID
        {
            get
            {
                return 227;
            }
        }

        /// <summary>
        /// Metadata for BCEP_PV. Its command width of 10 is the largest. Once the validator
        /// multiplies by 1000, the limits of plus or minus 9999999.00 still fit in an Int64.
        /// </summary>
        public static decimal BCEP_PV_Max
        {
            get
            {
                return 9999999.00M;
            }
        }
        public static decimal BCEP_PV_Min
        {
            get
            {
                return -9999999.00M;
            }
        }
        public static decimal BCEP_PV_Default
        {
            get
            {
                return 0.00M;
            }
        }
        public static decimal BCEP_PV_Increment
        {
            get
            {
                return 0.01M;
            }
        }
        public static byte BCEP_PV_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool BCEP_PV_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint BCEP_PV_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string BCEP_PV_Description
        {
            get
            {
                return "Parameter Value";
            }
        }
        public static uint BCEP_PV_ParameterNumber
        {
            get
            {
                return 5;
            }
        }
        public static uint BCEP_PV_MaxParameterSize
        {
            get
            {
                return 10;
            }
        }
        public static uint BCEP_PV_PropertyID
        {
            get
            {
                return 228;
            }
        }

        /// <summary>
        /// Metadata for BCEP_MSGL, with the same roles as the BCEP_BXN group. Its command width is
        /// 4 characters.
        /// </summary>
        public static decimal BCEP_MSGL_Max
        {
            get
            {
                return 9999.00M;
            }
        }
        public static decimal BCEP_MSGL_Min
        {
            get
            {
                return -999.00M;
            }
        }
        public static decimal BCEP_MSGL_Default
        {
            get
            {
                return 0.00M;
            }
        }
        public static decimal BCEP_MSGL_Increment
        {
            get
            {
                return 0.01M;
            }
        }
        public static byte BCEP_MSGL_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool BCEP_MSGL_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint BCEP_MSGL_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string BCEP_MSGL_Description
        {
            get
            {
                return "Message Length";
            }
        }
        public static uint BCEP_MSGL_ParameterNumber
        {
            get
            {
                return 6;
            }
        }
        public static uint BCEP_MSGL_MaxParameterSize
        {
            get
            {
                return 4;
            }
        }
        public static uint BCEP_MSGL_PropertyID
        {
            get
            {
                return 229;
            }
        }

        /// <summary>
        /// Of the members in this group, only Max is read by a validator: IsValidBCEP_MSG uses it
        /// as the character limit. MaxParameterSize is 0, so the message adds nothing to
        /// GetEPAPayloadLength, and the command string appends it with no fixed width.
        /// </summary>
        public static uint BCEP_MSG_Max
        {
            get
            {
                return 8192;
            }
        }
        public static uint BCEP_MSG_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint BCEP_MSG_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint BCEP_MSG_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte BCEP_MSG_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool BCEP_MSG_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint BCEP_MSG_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string BCEP_MSG_Description
        {
            get
            {
                return "Message";
            }
        }
        public static uint BCEP_MSG_ParameterNumber
        {
            get
            {
                return 7;
            }
        }
        public static uint BCEP_MSG_MaxParameterSize
        {
            get
            {
                return 0;
            }
        }
        public static uint BCEP_MSG_PropertyID
        {
            get
            {
                return 230;
            }
        }

        /// <summary>
        /// Values above 0xffffff00 are clamped down to it. MaxParameterSize is 0, so the ID adds
        /// nothing to GetEPAPayloadLength. The ID travels in the binary payload and the config
        /// prefix rather than in the command string.
        /// </summary>
        public static uint ID_Max
        {
            get
            {
                return 0xffffff00;
            }
        }
        public static uint ID_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint ID_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint ID_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte ID_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool ID_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint ID_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string ID_Description
        {
            get
            {
                return "";
            }
        }
        public static uint ID_ParameterNumber
        {
            get
            {
                return 0;
            }
        }
        public static uint ID_MaxParameterSize
        {
            get
            {
                return 0;
            }
        }
        public static uint ID_PropertyID
        {
            get
            {
                return 286;
            }
        }

        /// <summary>
        /// Assigns through the setters, so each value is checked and PropertyChanged fires nine
        /// times. During construction no handler is attached yet. Every default lies inside its
        /// range and on its step, so all nine values are stored.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            BCEP_BXN = 0.00M;
            BCEP_EPT = 0.00M;
            BCEP_EPN = 0.00M;
            BCEP_BN = 0.00M;
            BCEP_PN = 0.00M;
            BCEP_PV = 0.00M;
            BCEP_MSGL = 0.00M;
            BCEP_MSG = "";
            ID = 0;
        }

        /// <summary>
        /// Copies through the setters rather than the struct, so values are clamped and checked
        /// again and each stored one raises an event. Unlike SetPayloadData with isCopy set, this
        /// always copies the ID as well.
        /// </summary>
        public void SetValues(CBCEP bcep)
        {
            BCEP_BXN = bcep.BCEP_BXN;
            BCEP_EPT = bcep.BCEP_EPT;
            BCEP_EPN = bcep.BCEP_EPN;
            BCEP_BN = bcep.BCEP_BN;
            BCEP_PN = bcep.BCEP_PN;
            BCEP_PV = bcep.BCEP_PV;
            BCEP_MSGL = bcep.BCEP_MSGL;
            BCEP_MSG = bcep.BCEP_MSG;
            ID = bcep.ID;
        }

        /// <summary>
        /// Returns true only when the other object is a CBCEP, including a derived type, and all
        /// nine stored fields match. Decimals compare by value, so 1.0 equals 1.00. Messages
        /// compare with ordinal string equality.
        /// </summary>
        public override bool Equals(System.Object other)
        {
            return other is CBCEP && (_BCEP.BCEP_BXN == ((CBCEP)other)._BCEP.BCEP_BXN) && (_BCEP.BCEP_EPT == ((CBCEP)other)._BCEP.BCEP_EPT) && (_BCEP.BCEP_EPN == ((CBCEP)other)._BCEP.BCEP_EPN) && (_BCEP.BCEP_BN == ((CBCEP)other)._BCEP.BCEP_BN) && (_BCEP.BCEP_PN == ((CBCEP)other)._BCEP.BCEP_PN) && (_BCEP.BCEP_PV == ((CBCEP)other)._BCEP.BCEP_PV) && (_BCEP.BCEP_MSGL == ((CBCEP)other)._BCEP.BCEP_MSGL) && (_BCEP.BCEP_MSG == ((CBCEP)other)._BCEP.BCEP_MSG) && (_BCEP.ID == ((CBCEP)other)._BCEP.ID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


        /// <summary>
        /// Re-runs every field validator on the stored values and stops at the first failure. It is
        /// virtual, so a derived class can add its own checks.
        /// </summary>
        public virtual bool IsValid()
        {
            return IsValidBCEP_BXN(_BCEP.BCEP_BXN) && IsValidBCEP_EPT(_BCEP.BCEP_EPT) && IsValidBCEP_EPN(_BCEP.BCEP_EPN) && IsValidBCEP_BN(_BCEP.BCEP_BN) && IsValidBCEP_PN(_BCEP.BCEP_PN) && IsValidBCEP_PV(_BCEP.BCEP_PV) && IsValidBCEP_MSGL(_BCEP.BCEP_MSGL) && IsValidBCEP_MSG(_BCEP.BCEP_MSG) && IsValidID(_BCEP.ID);
        }


        // Encapsulate the BCEP data structure.
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            // Initializes the output header with the BCEP data type first. This ensures payload is
            // assigned even when a later step throws and the method returns false.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.BCEP, 2);

            try
            {
                // Serializes the message as a nested string payload before the buffer is
                // allocated, because its length is needed to size the buffer.
                C1Packet.SPayload MSG = C1Packet.CreateStringPayload(_BCEP.BCEP_MSG, 0);
                uint j = 0;


                // SBCEP
                uint byteCount = 112 + MSG.Header.PayloadLength + 4;  // 112 Bytes for the BCEP, Data Size Bytes for the MSG, 4 Bytes for the BCEP_ID
                // The buffer holds seven 16-byte slots at offsets 0, 16 and so on up to 96, then
                // the nested message from offset 112, then the 4-byte ID. For a nested length of
                // 20, the buffer is 112 + 20 + 4 = 136 bytes.
                payload.Payload = new byte[byteCount];


                // Each decimal is narrowed to a 4-byte float in machine byte order and written at
                // the start of its 16-byte slot, leaving the other 12 bytes zero. A float keeps
                // about seven significant digits. So 12.34 survives the round trip, but a BCEP_PV
                // of 1234567.89 reads back as 1234568.
                BitConverter.GetBytes((float)(_BCEP.BCEP_BXN)).CopyTo(payload.Payload, j);
                j += 16;
                BitConverter.GetBytes((float)(_BCEP.BCEP_EPT)).CopyTo(payload.Payload, j);
                j += 16;
                BitConverter.GetBytes((float)(_BCEP.BCEP_EPN)).CopyTo(payload.Payload, j);
                j += 16;
                BitConverter.GetBytes((float)(_BCEP.BCEP_BN)).CopyTo(payload.Payload, j);
                j += 16;
                BitConverter.GetBytes((float)(_BCEP.BCEP_PN)).CopyTo(payload.Payload, j);
                j += 16;
                BitConverter.GetBytes((float)(_BCEP.BCEP_PV)).CopyTo(payload.Payload, j);
                j += 16;
                BitConverter.GetBytes((float)(_BCEP.BCEP_MSGL)).CopyTo(payload.Payload, j);
                j += 16;

                // MSG String
                C1Packet.PayloadToByteArray(MSG).CopyTo(payload.Payload, j);
                // The ID offset follows from this length. SetPayloadData reaches the same offset
                // by letting ByteArrayToPayload advance its index.
                j += MSG.Header.PayloadLength;

                // BCEP ID
                BitConverter.GetBytes(_BCEP.ID).CopyTo(payload.Payload, j); // 4 bytes + 0 pad <- 4 bytes
                j += 4;

                // Set the Payload Length
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception from the packet helpers or the byte copies is swallowed. The
                // caller sees only false, and payload keeps whatever was written before the
                // failure.
                success = false;
            }

            return success;
        }


        /// <summary>
        /// Reads the layout that GetPayloadData writes: a float from the start of each 16-byte
        /// slot, the nested message from offset 112, then the ID. Values pass through the setters,
        /// so a decoded 120 for BCEP_EPT is stored as 99.00. When isCopy is true, the incoming ID
        /// is skipped and the current one is kept.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool success = true;


            // Only a payload typed as BCEP is read. Any other type returns false without touching
            // a field.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.BCEP)
            {
                try
                {
                    uint i = 0;

                    // Fields are assigned one at a time. If a later read throws, the fields
                    // already assigned keep their new values and the rest stay as they were.
                    BCEP_BXN = (decimal)BitConverter.ToSingle(payload.Payload, (int)i);
                    i += 16;
                    BCEP_EPT = (decimal)BitConverter.ToSingle(payload.Payload, (int)i);
                    i += 16;
                    BCEP_EPN = (decimal)BitConverter.ToSingle(payload.Payload, (int)i);
                    i += 16;
                    BCEP_BN = (decimal)BitConverter.ToSingle(payload.Payload, (int)i);
                    i += 16;
                    BCEP_PN = (decimal)BitConverter.ToSingle(payload.Payload, (int)i);
                    i += 16;
                    BCEP_PV = (decimal)BitConverter.ToSingle(payload.Payload, (int)i);
                    i += 16;
                    BCEP_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)i);
                    i += 16;

                    // Parses the nested message starting at offset 112 and moves i past it, which
                    // leaves i on the ID.
                    C1Packet.SPayload MSG = C1Packet.ByteArrayToPayload(payload.Payload, ref i);

                    // The bytes are decoded as UTF-8. A result longer than 8192 characters fails
                    // the setter check, and the old message stays.
                    BCEP_MSG = System.Text.Encoding.UTF8.GetString(MSG.Payload);


                    if (!isCopy)
                    {
                        this.ID = BitConverter.ToUInt32(payload.Payload, (int)i); // 4 bytes + 0 pad <- 4 bytes
                    }

                    i += 4;
                }
                catch
                {
                    // Any failure, such as a buffer too short for one of the reads, returns false,
                    // possibly after some fields were already updated.
                    success = false;
                }
            }
            else
            {
                success = false;
            }

            return success;
        }


        /// <summary>
        /// Builds the line prefix from the block number and this ID, then appends the eight
        /// parameter lines. The text is appended to configString, so a caller that wants only this
        /// block must pass an empty string.
        /// </summary>
        public virtual void GetEPAConfigString(ref string configString)
        {
            string configBeginning = string.Format("{0},{1},",
                Constants.BCEP_BlockNumber, this.ID);

            GetEPAConfigString(configBeginning, ref configString);
        }


        /// <summary>
        /// The caller supplies the prefix, so a container can provide its own leading columns. The
        /// ID appears only inside the prefix and never as its own line.
        /// </summary>
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            // Each line holds the prefix, 0, the parameter number and the value. With the default
            // prefix and ID 5, a BXN of 12.50 gives "0,5,0,0,12.50" followed by CR LF. The value
            // always uses a period as the decimal separator. The third column matches the
            // *_ParameterNumber values.
            configString += string.Format(CultureInfo.InvariantCulture, "{0}{1},{2},{3}\r\n", configBeginning, Constants.BCEP_BlockNumber, Constants.BCEP_BXN_ParameterNumber, this.BCEP_BXN);
            configString += string.Format(CultureInfo.InvariantCulture, "{0}{1},{2},{3}\r\n", configBeginning, Constants.BCEP_BlockNumber, Constants.BCEP_EPT_ParameterNumber, this.BCEP_EPT);
            configString += string.Format(CultureInfo.InvariantCulture, "{0}{1},{2},{3}\r\n", configBeginning, Constants.BCEP_BlockNumber, Constants.BCEP_EPN_ParameterNumber, this.BCEP_EPN);
            configString += string.Format(CultureInfo.InvariantCulture, "{0}{1},{2},{3}\r\n", configBeginning, Constants.BCEP_BlockNumber, Constants.BCEP_BN_ParameterNumber, this.BCEP_BN);
            configString += string.Format(CultureInfo.InvariantCulture, "{0}{1},{2},{3}\r\n", configBeginning, Constants.BCEP_BlockNumber, Constants.BCEP_PN_ParameterNumber, this.BCEP_PN);
            configString += string.Format(CultureInfo.InvariantCulture, "{0}{1},{2},{3}\r\n", configBeginning, Constants.BCEP_BlockNumber, Constants.BCEP_PV_ParameterNumber, this.BCEP_PV);
            configString += string.Format(CultureInfo.InvariantCulture, "{0}{1},{2},{3}\r\n", configBeginning, Constants.BCEP_BlockNumber, Constants.BCEP_MSGL_ParameterNumber, this.BCEP_MSGL);
            // The message is written as stored, with no quoting, so any comma or line break inside
            // it becomes part of the line. Culture does not affect a string argument.
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BCEP_BlockNumber, Constants.BCEP_MSG_ParameterNumber, this.BCEP_MSG);
        }

        // Used for structure config.
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Replaces configString instead of appending to it. It writes only the block number
            // and ID, with no trailing separator or line break.
            configString = string.Format("{0},{1}", Constants.BCEP_BlockNumber, this.ID);
        }


        /// <summary>
        /// Sets macrostring to the prefix, a comma and one value chosen by parameterNumber 0 to 7,
        /// in the same order as the *_ParameterNumber properties. A subBlockNumber other than 0, or
        /// a parameterNumber above 7, leaves macrostring unchanged, and the ID cannot be selected.
        /// Numbers use the current culture, unlike the config lines. For example, prefix "M",
        /// parameterNumber 4 and BCEP_PN 3.5 give "M,3.5" when the culture uses a period.
        /// </summary>
        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            if (0 == subBlockNumber)
            {
                switch (parameterNumber)
                {
                    case 0:
                        macrostring = string.Format("{0},{1}", prefix, this.BCEP_BXN);
                        break;
                    case 1:
                        macrostring = string.Format("{0},{1}", prefix, this.BCEP_EPT);
                        break;
                    case 2:
                        macrostring = string.Format("{0},{1}", prefix, this.BCEP_EPN);
                        break;
                    case 3:
                        macrostring = string.Format("{0},{1}", prefix, this.BCEP_BN);
                        break;
                    case 4:
                        macrostring = string.Format("{0},{1}", prefix, this.BCEP_PN);
                        break;
                    case 5:
                        macrostring = string.Format("{0},{1}", prefix, this.BCEP_PV);
                        break;
                    case 6:
                        macrostring = string.Format("{0},{1}", prefix, this.BCEP_MSGL);
                        break;
                    case 7:
                        macrostring = string.Format("{0},{1}", prefix, this.BCEP_MSG);
                        break;
                    default:
                        break;
                }
            }
        }


        // Used for structure control.
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // Adds the fixed command widths: 4 + 2 + 4 + 4 + 2 + 10 + 4 + 0 + 0 = 30, written out
            // as "30". The message and ID each contribute 0, so the total covers only the seven
            // numeric fields.
            uint pl = BCEP_BXN_MaxParameterSize + BCEP_EPT_MaxParameterSize + BCEP_EPN_MaxParameterSize + BCEP_BN_MaxParameterSize +
                       BCEP_PN_MaxParameterSize + BCEP_PV_MaxParameterSize + BCEP_MSGL_MaxParameterSize + BCEP_MSG_MaxParameterSize +
                       ID_MaxParameterSize;

            payloadLength = string.Format("{0}", pl);
        }


        public virtual void GetEPACommandPayload(ref string payload)
        {
            // Appends each numeric field in parameter order at its MaxParameterSize width. The
            // third argument is the length of the value's current-culture text, such as 6 for
            // 123.45. The result is appended to payload, and SetEPACommandPayload reads the fields
            // in this same order.
            payload += C1Packet.ConvertNumberToString((double)this.BCEP_BXN, BCEP_BXN_MaxParameterSize, this.BCEP_BXN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)this.BCEP_EPT, BCEP_EPT_MaxParameterSize, this.BCEP_EPT.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)this.BCEP_EPN, BCEP_EPN_MaxParameterSize, this.BCEP_EPN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)this.BCEP_BN, BCEP_BN_MaxParameterSize, this.BCEP_BN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)this.BCEP_PN, BCEP_PN_MaxParameterSize, this.BCEP_PN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)this.BCEP_PV, BCEP_PV_MaxParameterSize, this.BCEP_PV.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)this.BCEP_MSGL, BCEP_MSGL_MaxParameterSize, this.BCEP_MSGL.ToString().Length);
            // The message goes last with no width or length marker, so the reader treats
            // everything left after the numeric fields as the message.
            payload += this.BCEP_MSG;
        }


        /// <summary>
        /// Reads the fields in the order GetEPACommandPayload writes them, with
        /// ConvertStringToNumber advancing i past each one. Each number passes through its setter,
        /// so out-of-range values are clamped. There is no try or catch here, so any exception
        /// reaches the caller, unlike SetPayloadData.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int i = 0;

            this.BCEP_BXN = (decimal)C1Packet.ConvertStringToNumber(payload, ref i, BCEP_BXN_MaxParameterSize);
            this.BCEP_EPT = (decimal)C1Packet.ConvertStringToNumber(payload, ref i, BCEP_EPT_MaxParameterSize);
            this.BCEP_EPN = (decimal)C1Packet.ConvertStringToNumber(payload, ref i, BCEP_EPN_MaxParameterSize);
            this.BCEP_BN = (decimal)C1Packet.ConvertStringToNumber(payload, ref i, BCEP_BN_MaxParameterSize);
            this.BCEP_PN = (decimal)C1Packet.ConvertStringToNumber(payload, ref i, BCEP_PN_MaxParameterSize);
            this.BCEP_PV = (decimal)C1Packet.ConvertStringToNumber(payload, ref i, BCEP_PV_MaxParameterSize);
            this.BCEP_MSGL = (decimal)C1Packet.ConvertStringToNumber(payload, ref i, BCEP_MSGL_MaxParameterSize);
            // Everything from i to the end becomes the message, and i equal to the length gives an
            // empty message. If i has moved beyond the end, Substring throws
            // ArgumentOutOfRangeException.
            this.BCEP_MSG = payload.Substring(i);
        }


        /// <summary>
        /// Scales the value by 1000 and rounds it to a whole number with Convert.ToInt64, which
        /// turns the 0.01 step into 10. For 12.34 the scaled value is 12340, and 12340 % 10 = 0, so
        /// it passes. 12.345 gives 12345 with remainder 5 and fails, and -0.005 gives -5, whose
        /// remainder -5 is also nonzero. Rounding happens before the check, so 12.3404 becomes
        /// 12340 and passes. A value equal to Max passes even when it is off the step.
        /// </summary>
        protected bool IsValidBCEP_BXN(decimal bcep_bxn)
        {
            bool valid = true;

            if ((Convert.ToInt64(bcep_bxn * 1000.0M) < Convert.ToInt64(BCEP_BXN_Min * 1000.0M)) || (Convert.ToInt64(bcep_bxn * 1000.0M) > Convert.ToInt64(BCEP_BXN_Max * 1000.0M)))
            {
                valid = false;
            }
            else if (((Convert.ToInt64(bcep_bxn * 1000.0M) % Convert.ToInt64(BCEP_BXN_Increment * 1000.0M)) != 0))
            {
                if (bcep_bxn != BCEP_BXN_Max)
                {
                    valid = false;
                }
            }

            return valid;
        }


        /// <summary>
        /// Same scaled check as IsValidBCEP_BXN, with limits of -9000 and 99000 after scaling and a
        /// step of 10.
        /// </summary>
        protected bool IsValidBCEP_EPT(decimal bcep_ept)
        {
            bool valid = true;

            if ((Convert.ToInt64(bcep_ept * 1000.0M) < Convert.ToInt64(BCEP_EPT_Min * 1000.0M)) || (Convert.ToInt64(bcep_ept * 1000.0M) > Convert.ToInt64(BCEP_EPT_Max * 1000.0M)))
            {
                valid = false;
            }
            else if (((Convert.ToInt64(bcep_ept * 1000.0M) % Convert.ToInt64(BCEP_EPT_Increment * 1000.0M)) != 0))
            {
                if (bcep_ept != BCEP_EPT_Max)
                {
                    valid = false;
                }
            }

            return valid;
        }


        /// <summary>
        /// Same scaled check as IsValidBCEP_BXN, with limits of -999000 and 9999000 after scaling.
        /// </summary>
        protected bool IsValidBCEP_EPN(decimal bcep_epn)
        {
            bool valid = true;

            if ((Convert.ToInt64(bcep_epn * 1000.0M) < Convert.ToInt64(BCEP_EPN_Min * 1000.0M)) || (Convert.ToInt64(bcep_epn * 1000.0M) > Convert.ToInt64(BCEP_EPN_Max * 1000.0M)))
            {
                valid = false;
            }
            else if (((Convert.ToInt64(bcep_epn * 1000.0M) % Convert.ToInt64(BCEP_EPN_Increment * 1000.0M)) != 0))
            {
                if (bcep_epn != BCEP_EPN_Max)
                {
                    valid = false;
                }
            }

            return valid;
        }


        /// <summary>
        /// Same scaled check as IsValidBCEP_BXN, with limits of -999000 and 9999000 after scaling.
        /// </summary>
        protected bool IsValidBCEP_BN(decimal bcep_bn)
        {
            bool valid = true;

            if ((Convert.ToInt64(bcep_bn * 1000.0M) < Convert.ToInt64(BCEP_BN_Min * 1000.0M)) || (Convert.ToInt64(bcep_bn * 1000.0M) > Convert.ToInt64(BCEP_BN_Max * 1000.0M)))
            {
                valid = false;
            }
            else if (((Convert.ToInt64(bcep_bn * 1000.0M) % Convert.ToInt64(BCEP_BN_Increment * 1000.0M)) != 0))
            {
                if (bcep_bn != BCEP_BN_Max)
                {
                    valid = false;
                }
            }

            return valid;
        }


        /// <summary>
        /// Same scaled check as IsValidBCEP_BXN, with limits of -9000 and 99000 after scaling.
        /// </summary>
        protected bool IsValidBCEP_PN(decimal bcep_pn)
        {
            bool valid = true;

            if ((Convert.ToInt64(bcep_pn * 1000.0M) < Convert.ToInt64(BCEP_PN_Min * 1000.0M)) || (Convert.ToInt64(bcep_pn * 1000.0M) > Convert.ToInt64(BCEP_PN_Max * 1000.0M)))
            {
                valid = false;
            }
            else if (((Convert.ToInt64(bcep_pn * 1000.0M) % Convert.ToInt64(BCEP_PN_Increment * 1000.0M)) != 0))
            {
                if (bcep_pn != BCEP_PN_Max)
                {
                    valid = false;
                }
            }

            return valid;
        }


        /// <summary>
        /// Same scaled check as IsValidBCEP_BXN. The scaled limits of plus or minus 9999999000
        /// exceed the Int32 range but fit in the Int64 that Convert.ToInt64 returns.
        /// </summary>
        protected bool IsValidBCEP_PV(decimal bcep_pv)
        {
            bool valid = true;

            if ((Convert.ToInt64(bcep_pv * 1000.0M) < Convert.ToInt64(BCEP_PV_Min * 1000.0M)) || (Convert.ToInt64(bcep_pv * 1000.0M) > Convert.ToInt64(BCEP_PV_Max * 1000.0M)))
            {
                valid = false;
            }
            else if (((Convert.ToInt64(bcep_pv * 1000.0M) % Convert.ToInt64(BCEP_PV_Increment * 1000.0M)) != 0))
            {
                if (bcep_pv != BCEP_PV_Max)
                {
                    valid = false;
                }
            }

            return valid;
        }


        /// <summary>
        /// Same scaled check as IsValidBCEP_BXN, with limits of -999000 and 9999000 after scaling.
        /// </summary>
        protected bool IsValidBCEP_MSGL(decimal bcep_msgl)
        {
            bool valid = true;

            if ((Convert.ToInt64(bcep_msgl * 1000.0M) < Convert.ToInt64(BCEP_MSGL_Min * 1000.0M)) || (Convert.ToInt64(bcep_msgl * 1000.0M) > Convert.ToInt64(BCEP_MSGL_Max * 1000.0M)))
            {
                valid = false;
            }
            else if (((Convert.ToInt64(bcep_msgl * 1000.0M) % Convert.ToInt64(BCEP_MSGL_Increment * 1000.0M)) != 0))
            {
                if (bcep_msgl != BCEP_MSGL_Max)
                {
                    valid = false;
                }
            }

            return valid;
        }


        /// <summary>
        /// Accepts any non-null string of at most 8192 characters. No encoding or content check is
        /// made.
        /// </summary>
        protected bool IsValidBCEP_MSG(string bcep_msg)
        {
            bool valid = true;

            if ((bcep_msg == null) || (bcep_msg.Length < 0) || (bcep_msg.Length > BCEP_MSG_Max))
            {
                valid = false;
            }

            return valid;
        }


        /// <summary>
        /// With ID_Min at 0 and ID_Increment at 1, the remainder is always 0, so only the range
        /// decides. A value of 0xffffff01 fails here, but the ID setter clamps it to 0xffffff00
        /// before this is called.
        /// </summary>
        protected bool IsValidID(uint id)
        {
            bool valid = true;

            if ((id < ID_Min) || (id > ID_Max))
            {
                valid = false;
            }
            else if (((id - ID_Min) % ID_Increment) != 0)
            {
                if (id != ID_Max)
                {
                    valid = false;
                }
            }

            return valid;
        }


        /// <summary>
        /// Raised by every setter that stores a value, with the property name as the argument.
        /// SetDefaultValues, SetValues and both readers assign through the setters, so each of them
        /// can raise up to nine events in a row.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
} // namespace
