using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace BrileNo
{
	/// <summary>
    /// The Output_Line SOLRORA2 object containing the LEVEL property.
    /// </summary>
    public class COutputLineLEVEL : IOutputLineLEVEL, INotifyPropertyChanged
    {
        #region Structures

        /// <summary>
        /// A structure that holds the LEVEL property.  
        /// The LEVEL property is a ReadWrite property that carries our the following functions:
        ///     It sets the output level of each output line on the device, 
        ///     It sets the mute of each output line on the device,
        ///     It sets the polarity of each output line on the device,
        ///     It sets the microphone line input of each output line on the device
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SOutputLineLEVEL
        {
            /// <summary>
            /// Field order matches the binary packet order in GetPayloadData and SetPayloadData,
            /// but those methods write each field by hand rather than marshalling this struct. The
            /// gain slot in the packet is 16 bytes wide, the size of a decimal.
            /// </summary>
            public decimal LEVEL_GAIN;
            public byte LEVEL_MUTE;
            public byte LEVEL_POLARITY;
            public byte LEVEL_MICLINE;
            public UInt32 ID;
        }
        #endregion

        #region Object Structure
        /// <summary>
        /// The LEVEL object.  
        /// </summary>
        private SOutputLineLEVEL _OutputLineLEVEL;
        #endregion

        #region Constructors/Destructors

        /// <summary>
        /// SetDefaultValues goes through the public setters, so every default is range-checked. No
        /// PropertyChanged handler can be attached yet, so no event is seen.
        /// </summary>
        public COutputLineLEVEL()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// this() applies the defaults first, then SetValues copies each field through the setters,
        /// so every value is clamped and validated again.
        /// </summary>
        public COutputLineLEVEL(COutputLineLEVEL outputlinelevel)
            : this()
        {
            SetValues(outputlinelevel);
        }

        ~COutputLineLEVEL()
        {
        }
        #endregion

        #region LEVEL
        /// <summary>
        /// The Output Line LEVEL LEVEL_GAIN.
        /// </summary>
        public decimal LEVEL_GAIN
        {
            get
            {
                return _OutputLineLEVEL.LEVEL_GAIN;
            }

            set
            {
                // Out-of-range input is clamped rather than rejected, so 25 becomes 20 and -80
                // becomes -65. A value inside the range but off the 0.5 step, such as 1.3, fails
                // IsValidLEVEL_GAIN and is dropped silently. The old gain is kept and no event is
                // raised.
                decimal val_set = value;
                if (val_set > LEVEL_GAIN_Max)
                    val_set = LEVEL_GAIN_Max;
                if (val_set < LEVEL_GAIN_Min)
                    val_set = LEVEL_GAIN_Min;
                if (IsValidLEVEL_GAIN(val_set))
                {
                    _OutputLineLEVEL.LEVEL_GAIN = val_set;
                    // Raised on every accepted write, even when the new value equals the stored
                    // one.
                    OnPropertyChanged("LEVEL_GAIN");
                }
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_MUTE.
        /// </summary>
        public byte LEVEL_MUTE
        {
            get
            {
                return _OutputLineLEVEL.LEVEL_MUTE;
            }

            set
            {
                // Only 0 and 1 can be stored. Any byte above LEVEL_MUTE_Max (1) is clamped to 1,
                // so 5 becomes 1. The Min test never changes anything because Min is 0.
                byte val_set = value;
                if (val_set > LEVEL_MUTE_Max)
                    val_set = LEVEL_MUTE_Max;
                if (val_set < LEVEL_MUTE_Min)
                    val_set = LEVEL_MUTE_Min;
                if (IsValidLEVEL_MUTE(val_set))
                {
                    _OutputLineLEVEL.LEVEL_MUTE = val_set;
                    OnPropertyChanged("LEVEL_MUTE");
                }
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_POLARITY.
        /// </summary>
        public byte LEVEL_POLARITY
        {
            get
            {
                return _OutputLineLEVEL.LEVEL_POLARITY;
            }

            set
            {
                // Same clamping as LEVEL_MUTE: 0 or 1 are kept, and larger bytes become 1.
                byte val_set = value;
                if (val_set > LEVEL_POLARITY_Max)
                    val_set = LEVEL_POLARITY_Max;
                if (val_set < LEVEL_POLARITY_Min)
                    val_set = LEVEL_POLARITY_Min;
                if (IsValidLEVEL_POLARITY(val_set))
                {
                    _OutputLineLEVEL.LEVEL_POLARITY = val_set;
                    OnPropertyChanged("LEVEL_POLARITY");
                }
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_MICLINE.
        /// </summary>
        public byte LEVEL_MICLINE
        {
            get
            {
                return _OutputLineLEVEL.LEVEL_MICLINE;
            }

            set
            {
                // Same clamping as LEVEL_MUTE: 0 or 1 are kept, and larger bytes become 1.
                byte val_set = value;
                if (val_set > LEVEL_MICLINE_Max)
                    val_set = LEVEL_MICLINE_Max;
                if (val_set < LEVEL_MICLINE_Min)
                    val_set = LEVEL_MICLINE_Min;
                if (IsValidLEVEL_MICLINE(val_set))
                {
                    _OutputLineLEVEL.LEVEL_MICLINE = val_set;
                    OnPropertyChanged("LEVEL_MICLINE");
                }
            }
        }

        /// <summary>
        /// The Output Line LEVEL ID.
        /// </summary>
        public uint ID
        {
            get
            {
                return _OutputLineLEVEL.ID;
            }

            set
            {
                // IDs above ID_Max are clamped down to it, so uint.MaxValue is stored as
                // 4294967040. With a step of 1, every value in range is accepted.
                uint val_set = value;
                if (val_set > ID_Max)
                    val_set = ID_Max;
                if (val_set < ID_Min)
                    val_set = ID_Min;
                if (IsValidID(val_set))
                {
                    _OutputLineLEVEL.ID = val_set;
                    OnPropertyChanged("ID");
                }
            }
        }
        #endregion

        #region Parameter Min/Max/Defaults
        /// <summary>
        /// The Output Line LEVEL LEVEL_GAIN LEVEL_GAIN maximum value. 
        /// </summary>
        public static decimal LEVEL_GAIN_Max
        {
            get
            {
                return 20.00m;
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_GAIN LEVEL_GAIN minimum value. 
        /// </summary>
        public static decimal LEVEL_GAIN_Min
        {
            get
            {
                // -65 is a multiple of 0.5. IsValidLEVEL_GAIN measures steps from zero, not from
                // this minimum, so a minimum off the 0.5 grid would make clamped low values fail
                // validation and be dropped.
                return -65.00m;
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_GAIN LEVEL_GAIN default value. 
        /// </summary>
        public static decimal LEVEL_GAIN_Default
        {
            get
            {
                return 0.00m;
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_GAIN increment value. 
        /// </summary>
        public static decimal LEVEL_GAIN_Increment
        {
            get
            {
                // IsValidLEVEL_GAIN scales this by 1000 to 500 and takes a remainder. An increment
                // below 0.0005 would round to 0 and cause a divide by zero.
                return 0.50m;
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_GAIN precision. 
        /// </summary>
        public static byte LEVEL_GAIN_Precision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_GAIN read only. 
        /// </summary>
        public static bool LEVEL_GAIN_ReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_GAIN array count. 
        /// </summary>
        public static uint LEVEL_GAIN_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_GAIN description. 
        /// </summary>
        public static string LEVEL_GAIN_Description
        {
            get
            {
                return "GAIN";
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_GAIN parameter number. 
        /// </summary>
        public static UInt32 LEVEL_GAIN_ParameterNumber
        {
            get
            {
                // Parameter numbers 1 to 4 label each line of GetEPAConfigString.
                // GetEPAMacroString selects its case by the same numbers written as literals, so
                // the two must stay in agreement.
                return 1;
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_GAIN max parameter size. 
        /// </summary>
        public static UInt32 LEVEL_GAIN_MaxParameterSize
        {
            get
            {
                // -65.00
                return 7;
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_GAIN Property ID. 
        /// </summary>
        public static UInt32 LEVEL_GAIN_PropertyID
        {
            get
            {
                return 35; // 0x23
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_MUTE maximum value. 
        /// </summary>
        public static byte LEVEL_MUTE_Max
        {
            get
            {
                // Math.Pow(10, 0) is 1, so the division leaves the value unchanged. Max is 1, and
                // Min and Default are 0.
                return (byte)(1 / Math.Pow(10, 0));
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_MUTE minimum value. 
        /// </summary>
        public static byte LEVEL_MUTE_Min
        {
            get
            {
                return (byte)(0 / Math.Pow(10, 0));
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_MUTE default value. 
        /// </summary>
        public static byte LEVEL_MUTE_Default
        {
            get
            {
                return (byte)(0 / Math.Pow(10, 0));
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_MUTE increment value. 
        /// </summary>
        public static byte LEVEL_MUTE_Increment
        {
            get
            {
                return (byte)(1 / Math.Pow(10, 0)); ;
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_MUTE precision. 
        /// </summary>
        public static byte LEVEL_MUTE_Precision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_MUTE read only. 
        /// </summary>
        public static bool LEVEL_MUTE_ReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_MUTE array count. 
        /// </summary>
        public static uint LEVEL_MUTE_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_MUTE description. 
        /// </summary>
        public static string LEVEL_MUTE_Description
        {
            get
            {
                return "MUTE";
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_MUTE parameter number. 
        /// </summary>
        public static UInt32 LEVEL_MUTE_ParameterNumber
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_MUTE max parameter size. 
        /// </summary>
        public static UInt32 LEVEL_MUTE_MaxParameterSize
        {
            get
            {
                // 0
                return 3;
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_MUTE Property ID. 
        /// </summary>
        public static UInt32 LEVEL_MUTE_PropertyID
        {
            get
            {
                return 2; // 0x2
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_POLARITY maximum value. 
        /// </summary>
        public static byte LEVEL_POLARITY_Max
        {
            get
            {
                return (byte)(1 / Math.Pow(10, 0));
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_POLARITY minimum value. 
        /// </summary>
        public static byte LEVEL_POLARITY_Min
        {
            get
            {
                return (byte)(0 / Math.Pow(10, 0));
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_POLARITY default value. 
        /// </summary>
        public static byte LEVEL_POLARITY_Default
        {
            get
            {
                return (byte)(0 / Math.Pow(10, 0));
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_POLARITY increment value. 
        /// </summary>
        public static byte LEVEL_POLARITY_Increment
        {
            get
            {
                return (byte)(1 / Math.Pow(10, 0)); ;
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_POLARITY precision. 
        /// </summary>
        public static byte LEVEL_POLARITY_Precision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_POLARITY read only. 
        /// </summary>
        public static bool LEVEL_POLARITY_ReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_POLARITY array count. 
        /// </summary>
        public static uint LEVEL_POLARITY_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_POLARITY description. 
        /// </summary>
        public static string LEVEL_POLARITY_Description
        {
            get
            {
                return "POLARITY";
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_POLARITY parameter number. 
        /// </summary>
        public static UInt32 LEVEL_POLARITY_ParameterNumber
        {
            get
            {
                return 3;
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_POLARITY max parameter size. 
        /// </summary>
        public static UInt32 LEVEL_POLARITY_MaxParameterSize
        {
            get
            {
                // 0
                return 3;
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_POLARITY Property ID. 
        /// </summary>
        public static UInt32 LEVEL_POLARITY_PropertyID
        {
            get
            {
                return 36; // 0x24
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_MICLINE maximum value. 
        /// </summary>
        public static byte LEVEL_MICLINE_Max
        {
            get
            {
                return (byte)(1 / Math.Pow(10, 0));
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_MICLINE minimum value. 
        /// </summary>
        public static byte LEVEL_MICLINE_Min
        {
            get
            {
                return (byte)(0 / Math.Pow(10, 0));
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_MICLINE default value. 
        /// </summary>
        public static byte LEVEL_MICLINE_Default
        {
            get
            {
                return (byte)(0 / Math.Pow(10, 0));
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_MICLINE increment value. 
        /// </summary>
        public static byte LEVEL_MICLINE_Increment
        {
            get
            {
                return (byte)(1 / Math.Pow(10, 0)); ;
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_MICLINE precision. 
        /// </summary>
        public static byte LEVEL_MICLINE_Precision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_MICLINE read only. 
        /// </summary>
        public static bool LEVEL_MICLINE_ReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_MICLINE array count. 
        /// </summary>
        public static uint LEVEL_MICLINE_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_MICLINE description. 
        /// </summary>
        public static string LEVEL_MICLINE_Description
        {
            get
            {
                return "MICLINE";
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_MICLINE parameter number. 
        /// </summary>
        public static UInt32 LEVEL_MICLINE_ParameterNumber
        {
            get
            {
                return 4;
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_MICLINE max parameter size. 
        /// </summary>
        public static UInt32 LEVEL_MICLINE_MaxParameterSize
        {
            get
            {
                // 0
                return 3;
            }
        }

        /// <summary>
        /// The Output Line LEVEL LEVEL_MICLINE Property ID. 
        /// </summary>
        public static UInt32 LEVEL_MICLINE_PropertyID
        {
            get
            {
                return 37; // 0x25
            }
        }

        /// <summary>
        /// The Output Line LEVEL ID maximum value. 
        /// </summary>
        public static UInt32 ID_Max
        {
            get
            {
                // Dividing by 1.0 keeps 4294967040 exact, because a double holds it without loss
                // before the cast back to UInt32.
                return (UInt32)(4294967040 / Math.Pow(10, 0));
            }
        }

        /// <summary>
        /// The Output Line LEVEL ID minimum value. 
        /// </summary>
        public static UInt32 ID_Min
        {
            get
            {
                return (UInt32)(0 / Math.Pow(10, 0));
            }
        }

        /// <summary>
        /// The Output Line LEVEL ID default value. 
        /// </summary>
        public static UInt32 ID_Default
        {
            get
            {
                return (UInt32)(0 / Math.Pow(10, 0));
            }
        }

        /// <summary>
        /// The Output Line LEVEL ID increment value. 
        /// </summary>
        public static UInt32 ID_Increment
        {
            get
            {
                return (UInt32)(1 / Math.Pow(10, 0)); ;
            }
        }

        /// <summary>
        /// The Output Line LEVEL ID precision. 
        /// </summary>
        public static byte ID_Precision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// The Output Line LEVEL ID read only. 
        /// </summary>
        public static bool ID_ReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The Output Line LEVEL ID array count. 
        /// </summary>
        public static uint ID_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// The Output Line LEVEL ID description. 
        /// </summary>
        public static string ID_Description
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// The Output Line LEVEL ID parameter number. 
        /// </summary>
        public static UInt32 ID_ParameterNumber
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// The Output Line LEVEL ID max parameter size. 
        /// </summary>
        public static UInt32 ID_MaxParameterSize
        {
            get
            {
                // This is zero, so the ID adds nothing to the GetEPAPayloadLength total. The text
                // command payloads carry no ID.
                return 0;
            }
        }

        /// <summary>
        /// The Output Line LEVEL ID Property ID. 
        /// </summary>
        public static UInt32 ID_PropertyID
        {
            get
            {
                return 286; // 0x11E
            }
        }

        #endregion
        #region Functions

        /// <summary>
        /// The Output Line LEVEL SetDefaultValues function.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            // Each value matches its _Default property: gain 0.00, the three switches 0, and ID 0.
            LEVEL_GAIN = 0.00m;
            LEVEL_MUTE = (byte)(0 / (decimal)Math.Pow(10, 0));
            LEVEL_POLARITY = (byte)(0 / (decimal)Math.Pow(10, 0));
            LEVEL_MICLINE = (byte)(0 / (decimal)Math.Pow(10, 0));
            ID = (uint)(0 / (decimal)Math.Pow(10, 0));
        }

        /// <summary>
        /// The Output Line LEVEL SetValues function.
        /// </summary>
        public void SetValues(COutputLineLEVEL outputlinelevel)
        {
            // A null source throws NullReferenceException here before any field changes. Each
            // value passes through its setter again rather than being copied raw.
            LEVEL_GAIN = outputlinelevel.LEVEL_GAIN;
            LEVEL_MUTE = outputlinelevel.LEVEL_MUTE;
            LEVEL_POLARITY = outputlinelevel.LEVEL_POLARITY;
            LEVEL_MICLINE = outputlinelevel.LEVEL_MICLINE;
            ID = outputlinelevel.ID;
        }

        /// Equals and GetHashCode are overridden here because we are overriding the == operator.  
        /// See http://msdn.microsoft.com/en-us/library/335b3t5w(VS.80).aspx for details.
        public override bool Equals(object other)
        {
            // Compares the stored fields directly. Gains with different decimal scale, such as 1.5
            // and 1.50, still compare equal because decimal equality ignores scale.
            return other is COutputLineLEVEL &&
                _OutputLineLEVEL.LEVEL_GAIN == ((COutputLineLEVEL)other)._OutputLineLEVEL.LEVEL_GAIN &&
                _OutputLineLEVEL.LEVEL_MUTE == ((COutputLineLEVEL)other)._OutputLineLEVEL.LEVEL_MUTE &&
                _OutputLineLEVEL.LEVEL_POLARITY == ((COutputLineLEVEL)other)._OutputLineLEVEL.LEVEL_POLARITY &&
                _OutputLineLEVEL.LEVEL_MICLINE == ((COutputLineLEVEL)other)._OutputLineLEVEL.LEVEL_MICLINE &&
                _OutputLineLEVEL.ID == ((COutputLineLEVEL)other)._OutputLineLEVEL.ID;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// The Output Line LEVEL IsValid function.  Used to check if any of the
        /// Output Line LEVEL parameters are valid. 
        /// </summary>
        public virtual bool IsValid()
        {
            // Uses ||, so this returns true when at least one field passes its check. The setters
            // only ever store valid values, so it is true for any instance of this class.
            return  IsValidLEVEL_GAIN(_OutputLineLEVEL.LEVEL_GAIN) ||
                    IsValidLEVEL_MUTE(_OutputLineLEVEL.LEVEL_MUTE) ||
                    IsValidLEVEL_POLARITY(_OutputLineLEVEL.LEVEL_POLARITY) ||
                    IsValidLEVEL_MICLINE(_OutputLineLEVEL.LEVEL_MICLINE) ||
                    IsValidID(_OutputLineLEVEL.ID);
        }

        /// <summary>
        /// The Output Line LEVEL GetPayloadData function. Used to create an SOLRORA command that gets the values of a property.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool retVal = true;
            // This runs before the try, so payload is initialized even when the method returns
            // false.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineLEVEL /* Payload Type */, 2 /* Negative Acknowledge per Packet Type */);
            try
            {
                UInt32 dataloc = 0;
                // The 23 bytes hold gain in bytes 0 to 15, mute at 16, polarity at 17, mic/line at
                // 18 and the ID in bytes 19 to 22.
                UInt32 payloadsize = 23;
                payload.Payload = new byte[payloadsize];

                // Gain goes out as a 4-byte float in bytes 0 to 3, and bytes 4 to 15 keep the
                // zeros of the new array. Half steps such as -64.5 are exact in float, so the
                // value survives the round trip. BitConverter writes in the host byte order.
                BitConverter.GetBytes((float)_OutputLineLEVEL.LEVEL_GAIN).CopyTo  (payload.Payload, dataloc); dataloc += 16;
                
                payload.Payload[dataloc++] = _OutputLineLEVEL.LEVEL_MUTE;
                payload.Payload[dataloc++] = _OutputLineLEVEL.LEVEL_POLARITY;
                payload.Payload[dataloc++] = _OutputLineLEVEL.LEVEL_MICLINE;

                // This write ends at byte 23 and fills the array exactly, so any added field needs
                // payloadsize raised to match.
                BitConverter.GetBytes(_OutputLineLEVEL.ID).CopyTo            (payload.Payload, dataloc); dataloc += 4;
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                retVal = false;
            }
            return (retVal);
        }

        /// <summary>
        /// The Output Line LEVEL SetPayloadData function.  Used to create an SOLRORA command that sets the property values.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool retVal = true;
            // Only payload type 63, the type GetPayloadData builds, is decoded. Any other type
            // returns false with no field changed.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineLEVEL /* Payload Type */)
            {
                try
                {
                    UInt32 dataloc = 0;

                    // Offsets must match GetPayloadData. A NaN or oversized float throws in the
                    // cast to decimal, which the catch turns into false. A gain off the 0.5 step
                    // is ignored by the setter.
                    LEVEL_GAIN      = (decimal)BitConverter.ToSingle(payload.Payload, (int)dataloc); dataloc += 16;
                    
                    // A payload shorter than 23 bytes throws partway, but fields already assigned
                    // keep their new values while the method returns false. For example, an
                    // 18-byte payload updates gain, mute and polarity, then fails on mic/line.
                    LEVEL_MUTE      = payload.Payload[dataloc++];
                    LEVEL_POLARITY  = payload.Payload[dataloc++];
                    LEVEL_MICLINE   = payload.Payload[dataloc++];
                    // With isCopy set, the ID stays as it is, so settings copied from another line
                    // keep this line's ID. The offset still advances past the ID bytes.
                    if(!isCopy)
                        ID          = BitConverter.ToUInt32(payload.Payload, (int)dataloc);
                    dataloc += 4;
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
            return (retVal);
        }

        public virtual void GetEPAConfigString(ref string configString)
        {
            // Every line starts with "1,<ID>,". For ID 7 and gain 0.00, the first line is
            // "1,7,1,1,0.00" followed by CR LF.
            string configPrepend = String.Format("{0},{1},", Constants.OutputLineLEVEL_BlockNumber, this.ID);
            GetEPAConfigString(configPrepend, ref configString); 
        }

        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            // Appends rather than assigns, so a caller can collect several objects in one string,
            // and a null configString is treated as empty. Gain keeps its stored decimal scale, so
            // 0.00 prints as "0.00", using the current culture's number format.
            configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineLEVEL_BlockNumber, LEVEL_GAIN_ParameterNumber, LEVEL_GAIN);
            configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineLEVEL_BlockNumber, LEVEL_MUTE_ParameterNumber, LEVEL_MUTE);
            configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineLEVEL_BlockNumber, LEVEL_POLARITY_ParameterNumber, LEVEL_POLARITY);
            configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineLEVEL_BlockNumber, LEVEL_MICLINE_ParameterNumber, LEVEL_MICLINE);
        }

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Assigns rather than appends, replacing any earlier content.
            configString = String.Format("{0},{1}", Constants.OutputLineLEVEL_BlockNumber, this.ID);
        }

        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            // Only sub-block 1 is handled. Other sub-blocks, and parameter numbers outside 1 to 4,
            // leave macrostring unchanged.
            if (subBlockNumber == 1)
            {
                switch (parameterNumber)
                {
                    case 1:  macrostring = String.Format("{0},{1}", prefix, LEVEL_GAIN); break;
                    case 2:   macrostring = String.Format("{0},{1}", prefix, LEVEL_MUTE); break;
                    case 3: macrostring = String.Format("{0},{1}", prefix, LEVEL_POLARITY); break;
                    case 4:  macrostring = String.Format("{0},{1}", prefix, LEVEL_MICLINE); break;
                    default:    break;
                }
            }
        }

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // The sizes add up as 7 + 3 + 3 + 3 + 0, giving "16".
            uint maxPropertyLength = LEVEL_GAIN_MaxParameterSize;
            maxPropertyLength += LEVEL_MUTE_MaxParameterSize;
            maxPropertyLength += LEVEL_POLARITY_MaxParameterSize;
            maxPropertyLength += LEVEL_MICLINE_MaxParameterSize;
            maxPropertyLength += ID_MaxParameterSize;
            payloadLength = String.Format("{0}", maxPropertyLength);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
            // Fields are written in the order gain, mute, polarity, mic/line, each padded to its
            // MaxParameterSize width. SetEPACommandPayload reads them back in the same order, so
            // the two must change together. The last argument is the length of the value's own
            // text, for example 5 for -3.50.
            payload += C1Packet.ConvertNumberToString((double)LEVEL_GAIN, LEVEL_GAIN_MaxParameterSize, LEVEL_GAIN.ToString().Length);
            payload += C1Packet.ConvertNumberToString(LEVEL_MUTE, LEVEL_MUTE_MaxParameterSize,LEVEL_MUTE.ToString().Length);
            payload += C1Packet.ConvertNumberToString(LEVEL_POLARITY, LEVEL_POLARITY_MaxParameterSize, LEVEL_POLARITY.ToString().Length);
            payload += C1Packet.ConvertNumberToString(LEVEL_MICLINE, LEVEL_MICLINE_MaxParameterSize, LEVEL_MICLINE.ToString().Length);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            int stringPosition = 0;
            // One shared position moves through the string, so each read must use the same width
            // as the matching write.
            LEVEL_GAIN = (decimal)C1Packet.ConvertStringToNumber(payload, ref stringPosition, LEVEL_GAIN_MaxParameterSize); 
            // Convert.ToByte throws OverflowException for a number outside 0 to 255 before the
            // setter can clamp it, and nothing here catches it. A value inside that range, such as
            // 2, reaches the setter and is clamped to 1.
            LEVEL_MUTE = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref stringPosition, LEVEL_MUTE_MaxParameterSize)); 
            LEVEL_POLARITY = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref stringPosition, LEVEL_POLARITY_MaxParameterSize)); 
            LEVEL_MICLINE = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref stringPosition, LEVEL_MICLINE_MaxParameterSize)); 
        }

        #endregion

        #region Helper Functions
        /// <summary>
        /// The Output Line LEVEL IsValidLEVEL_GAIN function.
        /// </summary>
        protected bool IsValidLEVEL_GAIN(decimal level_gain)
        {
            bool retVal = true;
            // Scaling by 1000 turns the checks into integer arithmetic. -64.5 becomes -64500, and
            // -64500 % 500 is 0, so it passes. 1.3 becomes 1300 with remainder 300, so it fails.
            // Convert.ToInt64 rounds to nearest, so digits past the third decimal are rounded away
            // before the test. A negative nonzero remainder is still nonzero, so negative gains
            // are checked the same way, and the maximum is exempt from the step test.
            if ((Convert.ToInt64(level_gain * 1000) < Convert.ToInt64(LEVEL_GAIN_Min * 1000))
                || (Convert.ToInt64(level_gain * 1000) > Convert.ToInt64(LEVEL_GAIN_Max * 1000)))
            {
                retVal = false;
            }
            else if (((Convert.ToInt64(level_gain * 1000) % Convert.ToInt64(LEVEL_GAIN_Increment * 1000)) != 0)
                && level_gain != LEVEL_GAIN_Max)
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// The Output Line LEVEL IsValidLEVEL_MUTE function.
        /// </summary>
        protected bool IsValidLEVEL_MUTE(byte level_mute)
        {
            bool retVal = true;
            // Min is 0, so the lower test never fails for a byte. With Increment 1, the step test
            // always passes, leaving 0 and 1 as the only valid values.
            if ((level_mute < LEVEL_MUTE_Min)
                || (level_mute > LEVEL_MUTE_Max))
            {
                retVal = false;
            }
            else if (((level_mute - LEVEL_MUTE_Min) % LEVEL_MUTE_Increment != 0)
                && level_mute != LEVEL_MUTE_Max)
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// The Output Line LEVEL IsValidLEVEL_POLARITY function.
        /// </summary>
        protected bool IsValidLEVEL_POLARITY(byte level_polarity)
        {
            bool retVal = true;
            if ((level_polarity < LEVEL_POLARITY_Min)
                || (level_polarity > LEVEL_POLARITY_Max))
            {
                retVal = false;
            }
            else if (((level_polarity - LEVEL_POLARITY_Min) % LEVEL_POLARITY_Increment != 0)
                && level_polarity != LEVEL_POLARITY_Max)
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// The Output Line LEVEL IsValidLEVEL_MICLINE function.
        /// </summary>
        protected bool IsValidLEVEL_MICLINE(byte level_micline)
        {
            bool retVal = true;
            if ((level_micline < LEVEL_MICLINE_Min)
                || (level_micline > LEVEL_MICLINE_Max))
            {
                retVal = false;
            }
            else if (((level_micline - LEVEL_MICLINE_Min) % LEVEL_MICLINE_Increment != 0)
                && level_micline != LEVEL_MICLINE_Max)
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// The Output Line LEVEL IsValidID function.
        /// </summary>
        protected bool IsValidID(UInt32 id)
        {
            bool retVal = true;
            // Any value from 0 to ID_Max passes because the step is 1. id - ID_Min cannot wrap,
            // since the first test has already ensured id >= ID_Min.
            if ((id < ID_Min)
                || (id > ID_Max))
            {
                retVal = false;
            }
            else if (((id - ID_Min) % ID_Increment != 0)
                && id != ID_Max)
            {
                retVal = false;
            }
            return retVal;
        }
        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Checks if anyone is subscribed to the event and calls it if so
        /// </summary>
        /// <param name="name"> name of the item that is changed</param>
        protected void OnPropertyChanged(string name)
        {
            // Handlers run synchronously on the caller's thread. With no subscribers, nothing
            // happens.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
        #endregion
    }
}
