/*
 * Holds three settings, ACTION, GAIN and ID, and converts them to and from three forms: a 21-byte
 * binary payload, comma-separated config and macro text, and a fixed-width command string. Every
 * write goes through the property setters. Each setter clamps the value into the static Min/Max
 * range, drops it if it fails the step check, and raises PropertyChanged only when it stores the
 * value. The static getters hold the limits that the setters, validators and SetDefaultValues all
 * use. Each writer has a matching reader, and the two must keep the same layout: GetPayloadData
 * with SetPayloadData, and GetEPACommandPayload with SetEPACommandPayload.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;


/* Generated Time: 9/10/2020 8:42:36 PM */

namespace BrileNo
{
    public class COutputLineGRAPHICEQ_6 : IOutputLineGRAPHICEQ_6, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing store for all three properties; the getters read it directly and Equals compares
        /// it field by field. Under Pack = 1 its field sizes are 1, 16 and 4 bytes, the same 1 + 16
        /// + 4 used for the binary payload.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        // ReSharper disable InconsistentNaming
        private struct SOutputLineGRAPHICEQ_6
        {
            public Byte GRAPHICEQ_6_ACTION;
            public decimal GRAPHICEQ_6_GAIN;
            public UInt32 ID;
        }
        // ReSharper restore InconsistentNaming

        private SOutputLineGRAPHICEQ_6 _OutputLineGRAPHICEQ_6;

        public COutputLineGRAPHICEQ_6()
        {
            // Runs every setter with its default, so a new instance starts at ACTION 0, GAIN 0.00
            // and ID 0.
            SetDefaultValues();
        }

        public COutputLineGRAPHICEQ_6(COutputLineGRAPHICEQ_6 outputlinegraphiceq_6)
            : this()
        {
            // The chained this() sets the defaults first; each value is then copied through the
            // setters, so it is clamped and checked again against this class's limits.
            SetValues(outputlinegraphiceq_6);
        }

        ~COutputLineGRAPHICEQ_6()
        {

        }

        public Byte GRAPHICEQ_6_ACTION
        {
            get { return _OutputLineGRAPHICEQ_6.GRAPHICEQ_6_ACTION; }
            // Clamps first, then validates, so an input of 7 becomes 3 and is stored. With range
            // 0..3 and step 1, every clamped byte passes, so this setter always stores and raises
            // PropertyChanged, even when the value has not changed.
            set
            {
                Byte vVal = value;
                if (vVal > COutputLineGRAPHICEQ_6.GRAPHICEQ_6_ACTION_Max) vVal = COutputLineGRAPHICEQ_6.GRAPHICEQ_6_ACTION_Max;
                if (vVal < COutputLineGRAPHICEQ_6.GRAPHICEQ_6_ACTION_Min) vVal = COutputLineGRAPHICEQ_6.GRAPHICEQ_6_ACTION_Min;

                if (IsValidGRAPHICEQ_6_ACTION(vVal))
                {
                    _OutputLineGRAPHICEQ_6.GRAPHICEQ_6_ACTION = vVal;

                    OnPropertyChanged("GRAPHICEQ_6_ACTION");
                }
            }
        }

        public decimal GRAPHICEQ_6_GAIN
        {
            get { return _OutputLineGRAPHICEQ_6.GRAPHICEQ_6_GAIN; }
            // An out-of-range value is clamped, so 15.0 becomes 12.00 and is stored. An in-range
            // value that is not a multiple of 0.50, such as 0.3, fails IsValidGRAPHICEQ_6_GAIN and
            // is dropped silently: the old gain stays and no event fires.
            set
            {
                decimal vVal = value;
                if (vVal > COutputLineGRAPHICEQ_6.GRAPHICEQ_6_GAIN_Max) vVal = COutputLineGRAPHICEQ_6.GRAPHICEQ_6_GAIN_Max;
                if (vVal < COutputLineGRAPHICEQ_6.GRAPHICEQ_6_GAIN_Min) vVal = COutputLineGRAPHICEQ_6.GRAPHICEQ_6_GAIN_Min;

                if (IsValidGRAPHICEQ_6_GAIN(vVal))
                {
                    _OutputLineGRAPHICEQ_6.GRAPHICEQ_6_GAIN = vVal;

                    OnPropertyChanged("GRAPHICEQ_6_GAIN");
                }
            }
        }

        public UInt32 ID
        {
            get { return _OutputLineGRAPHICEQ_6.ID; }
            // Values above ID_Max are clamped down to it; with Min 0 and step 1, every clamped
            // value then passes IsValidID.
            set
            {
                UInt32 vVal = value;
                if (vVal > COutputLineGRAPHICEQ_6.ID_Max) vVal = COutputLineGRAPHICEQ_6.ID_Max;
                if (vVal < COutputLineGRAPHICEQ_6.ID_Min) vVal = COutputLineGRAPHICEQ_6.ID_Min;

                if (IsValidID(vVal))
                {
                    _OutputLineGRAPHICEQ_6.ID = vVal;

                    OnPropertyChanged("ID");
                }
            }
        }


        /// <summary>
        /// Static limits and metadata for each property. Max, Min, Default and Increment drive the
        /// setters, validators and SetDefaultValues; MaxParameterSize sets the widths of the
        /// command string and the total in GetEPAPayloadLength.
        /// </summary>
        public static Byte GRAPHICEQ_6_ACTION_Max { get { return 3; } }
        public static Byte GRAPHICEQ_6_ACTION_Min { get { return 0; } }
        public static Byte GRAPHICEQ_6_ACTION_Default { get { return 0; } }
        public static Byte GRAPHICEQ_6_ACTION_Increment { get { return 1; } }
        public static Byte GRAPHICEQ_6_ACTION_Precision { get { return 1; } }
        public static bool GRAPHICEQ_6_ACTION_ReadOnly { get { return false; } }
        public static UInt32 GRAPHICEQ_6_ACTION_ArrayCount { get { return 0; } }
        public static string GRAPHICEQ_6_ACTION_Description { get { return "ACTION"; } }
        public static UInt32 GRAPHICEQ_6_ACTION_ParameterNumber { get { return 1; } }
        public static UInt32 GRAPHICEQ_6_ACTION_MaxParameterSize { get { return 3; } }
        public static UInt32 GRAPHICEQ_6_ACTION_PropertyID { get { return 48; } }

        public static decimal GRAPHICEQ_6_GAIN_Max { get { return 12.00m; } }
        public static decimal GRAPHICEQ_6_GAIN_Min { get { return -12.00m; } }
        public static decimal GRAPHICEQ_6_GAIN_Default { get { return 0.00m; } }
        public static decimal GRAPHICEQ_6_GAIN_Increment { get { return 0.50m; } }
        public static Byte GRAPHICEQ_6_GAIN_Precision { get { return 1; } }
        public static bool GRAPHICEQ_6_GAIN_ReadOnly { get { return false; } }
        public static UInt32 GRAPHICEQ_6_GAIN_ArrayCount { get { return 0; } }
        public static string GRAPHICEQ_6_GAIN_Description { get { return "GAIN"; } }
        public static UInt32 GRAPHICEQ_6_GAIN_ParameterNumber { get { return 2; } }
        public static UInt32 GRAPHICEQ_6_GAIN_MaxParameterSize { get { return 6; } }
        public static UInt32 GRAPHICEQ_6_GAIN_PropertyID { get { return 49; } }

        public static UInt32 ID_Max { get { return 4294967040; } }
        public static UInt32 ID_Min { get { return 0; } }
        public static UInt32 ID_Default { get { return 0; } }
        public static UInt32 ID_Increment { get { return 1; } }
        public static Byte ID_Precision { get { return 1; } }
        public static bool ID_ReadOnly { get { return false; } }
        public static UInt32 ID_ArrayCount { get { return 0; } }
        public static string ID_Description { get { return ""; } }
        public static UInt32 ID_ParameterNumber { get { return 0; } }
        public static UInt32 ID_MaxParameterSize { get { return 0; } }
        public static UInt32 ID_PropertyID { get { return 286; } }

        /// <summary>
        /// This is virtual and is called from the constructor, so an override runs before a derived
        /// constructor's body.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            GRAPHICEQ_6_ACTION = COutputLineGRAPHICEQ_6.GRAPHICEQ_6_ACTION_Default;
            GRAPHICEQ_6_GAIN = COutputLineGRAPHICEQ_6.GRAPHICEQ_6_GAIN_Default;
            ID = COutputLineGRAPHICEQ_6.ID_Default;
        }

        /// <summary>
        /// Copies through the setters rather than the struct, so each value is clamped and
        /// validated again and PropertyChanged fires once per stored field.
        /// </summary>
        public void SetValues(COutputLineGRAPHICEQ_6 outputlinegraphiceq_6)
        {
            GRAPHICEQ_6_ACTION = outputlinegraphiceq_6.GRAPHICEQ_6_ACTION;
            GRAPHICEQ_6_GAIN = outputlinegraphiceq_6.GRAPHICEQ_6_GAIN;
            ID = outputlinegraphiceq_6.ID;
        }

        /// <summary>
        /// Compares the three stored fields by value; any object that is not this type, including
        /// null, is unequal.
        /// </summary>
        public override bool Equals(Object other)
        {
            return (other is COutputLineGRAPHICEQ_6) &&
                   (_OutputLineGRAPHICEQ_6.GRAPHICEQ_6_ACTION == ((COutputLineGRAPHICEQ_6)other)._OutputLineGRAPHICEQ_6.GRAPHICEQ_6_ACTION) &&
                   (_OutputLineGRAPHICEQ_6.GRAPHICEQ_6_GAIN == ((COutputLineGRAPHICEQ_6)other)._OutputLineGRAPHICEQ_6.GRAPHICEQ_6_GAIN) &&
                   (_OutputLineGRAPHICEQ_6.ID == ((COutputLineGRAPHICEQ_6)other)._OutputLineGRAPHICEQ_6.ID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Checks the fields left to right and returns true as soon as any one of the three passes
        /// its check.
        /// </summary>
        public virtual bool IsValid()
        {
            return IsValidGRAPHICEQ_6_ACTION(_OutputLineGRAPHICEQ_6.GRAPHICEQ_6_ACTION) ||
                   IsValidGRAPHICEQ_6_GAIN(_OutputLineGRAPHICEQ_6.GRAPHICEQ_6_GAIN) ||
                   IsValidID(_OutputLineGRAPHICEQ_6.ID);
        }

        /// <summary>
        /// Builds a payload tagged with the OutputLineGRAPHICEQ_6 data type. Byte 0 holds ACTION,
        /// bytes 1-4 hold GAIN as a 4-byte float, bytes 5-16 stay zero inside the 16-byte slot, and
        /// bytes 17-20 hold ID. Byte order follows BitConverter on the running machine. Any
        /// exception inside the try returns false, but the payload has already been initialized.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;

            C1Packet.InitPayload(out payload, (ushort)(uint)Constants.EDataType.OutputLineGRAPHICEQ_6, 2);

            try
            {
                //size = 1 + 16 + 4 = 21
                UInt32 index = 0;
                UInt32 size = 21;

                payload.Payload = new byte[size]; 
                payload.Payload[index++] = _OutputLineGRAPHICEQ_6.GRAPHICEQ_6_ACTION;
                BitConverter.GetBytes((float)_OutputLineGRAPHICEQ_6.GRAPHICEQ_6_GAIN).CopyTo(payload.Payload, index);
                // Skips the whole 16-byte slot rather than just the 4 float bytes written, so ID
                // lands at offset 17, where SetPayloadData reads it.
                index += 16;
                BitConverter.GetBytes(_OutputLineGRAPHICEQ_6.ID).CopyTo(payload.Payload, index);
                index += 4;

                // Runs last, once all 21 bytes are in place.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Any other payload type returns false and leaves state alone. Fields are assigned one at
        /// a time through the setters, so a gain off the 0.50 grid is dropped while the call still
        /// returns true. If a read fails partway, for example on a buffer shorter than 21 bytes,
        /// the fields already set stay changed and the result is false. When isCopy is true, only
        /// ACTION and GAIN are taken and the current ID is kept.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;

            if (payload.Header.PayloadType == (UInt32)Constants.EDataType.OutputLineGRAPHICEQ_6)
            {
                try
                {
                    UInt32 index = 0;
                    this.GRAPHICEQ_6_ACTION = payload.Payload[index++];
                    // Reads the float at offset 1, so the bytes of -1.5f give -1.5m, which lies on
                    // the grid and is kept. A NaN or infinite float throws on the decimal cast,
                    // and the catch below handles it.
                    this.GRAPHICEQ_6_GAIN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                    // Skips the same 16-byte slot that GetPayloadData reserves.
                    index += 16;
                    if (!isCopy) {
                        this.ID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    } // close if
                    index += 4;
                }
                catch
                {
                    result = false;
                }
            }
            else
                result = false;

            return result;
        }

        /// <summary>
        /// The prefix is the block number and ID followed by commas, and each parameter line
        /// repeats the block number, so with ID 5 a line reads block,5,block,parameter,value.
        /// </summary>
        public virtual void GetEPAConfigString(ref string configString)  
        {
            string configBeginning = String.Format("{0},{1},", Constants.OutputLineGRAPHICEQ_6_BlockNumber, ID);

            GetEPAConfigString(configBeginning, ref configString);
        }

        /// <summary>
        /// Appends rather than replaces, so several blocks can build up in one string. Only ACTION
        /// and GAIN get lines. GAIN is formatted with the decimal's own scale and the current
        /// culture, so the default prints as 0.00, and each line ends in CRLF.
        /// </summary>
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)  
        {
            configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineGRAPHICEQ_6_BlockNumber, Constants.GRAPHICEQ_6_ACTION_ParameterNumber, GRAPHICEQ_6_ACTION);
            configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineGRAPHICEQ_6_BlockNumber, Constants.GRAPHICEQ_6_GAIN_ParameterNumber, GRAPHICEQ_6_GAIN);
        }

        public virtual void GetEPAGroupConfigString(ref string configString)  
        {
            // Unlike the config builders, this overwrites configString instead of appending.
            configString = String.Format("{0},{1}", Constants.OutputLineGRAPHICEQ_6_BlockNumber, ID);
        }

        /// <summary>
        /// Sets macrostring only when subBlockNumber is this block's number and parameterNumber
        /// matches ACTION or GAIN; for any other pair, macrostring is left as passed in. The result
        /// is prefix,value, for example prefix,-1.5.
        /// </summary>
        public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)  
        {
            String tempCmd = String.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
            switch (subBlockNumber)
            {
                case Constants.OutputLineGRAPHICEQ_6_BlockNumber: 
                    switch (parameterNumber)
                    {
                        case Constants.GRAPHICEQ_6_ACTION_ParameterNumber: 
                            macrostring = String.Format("{0},{1}", prefix, GRAPHICEQ_6_ACTION);
                            break;
                        case Constants.GRAPHICEQ_6_GAIN_ParameterNumber: 
                            macrostring = String.Format("{0},{1}", prefix, GRAPHICEQ_6_GAIN);
                            break;
                    }
                    break;
            }
        }

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // Adds the fixed widths, 3 + 6 + 0 = 9, and returns them as the text 9.
            UInt32 length  = COutputLineGRAPHICEQ_6.GRAPHICEQ_6_ACTION_MaxParameterSize +
                             COutputLineGRAPHICEQ_6.GRAPHICEQ_6_GAIN_MaxParameterSize +
                             COutputLineGRAPHICEQ_6.ID_MaxParameterSize;

            payloadLength = String.Format("{0}", length);
        }

        /// <summary>
        /// Appends ACTION and then GAIN. For each, it passes the value, its fixed maximum width and
        /// the length of its current text; a gain of -1.50 passes length 5. SetEPACommandPayload
        /// reads the fields in this same order, so the two methods must change together.
        /// </summary>
        public virtual void GetEPACommandPayload(ref string payload)  
        {
            payload += C1Packet.ConvertNumberToString((double)(decimal)GRAPHICEQ_6_ACTION,
                                                       COutputLineGRAPHICEQ_6.GRAPHICEQ_6_ACTION_MaxParameterSize,
                                                       GRAPHICEQ_6_ACTION.ToString().Length);

            payload += C1Packet.ConvertNumberToString((double)GRAPHICEQ_6_GAIN,
                                                       COutputLineGRAPHICEQ_6.GRAPHICEQ_6_GAIN_MaxParameterSize,
                                                       GRAPHICEQ_6_GAIN.ToString().Length);

        }

        public virtual void SetEPACommandPayload(string payload)  
        {
            // Passed by ref, so the ACTION read and the GAIN read share one position in the
            // string.
            int index = 0;

            // Convert.ToByte throws OverflowException for numbers outside 0..255; numbers inside
            // that range are then clamped to 0..3 by the setter.
            GRAPHICEQ_6_ACTION = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref index, COutputLineGRAPHICEQ_6.GRAPHICEQ_6_ACTION_MaxParameterSize));
            GRAPHICEQ_6_GAIN = (decimal)C1Packet.ConvertStringToNumber(payload, ref index, COutputLineGRAPHICEQ_6.GRAPHICEQ_6_GAIN_MaxParameterSize);
        }

        /// <summary>
        /// Checks the range first, then the step, measured from Min. A value equal to Max is exempt
        /// from the step check, so Max stays reachable even when it is off the grid. For 0..3 with
        /// step 1, every in-range byte passes.
        /// </summary>
        protected bool IsValidGRAPHICEQ_6_ACTION(Byte graphiceq_6_action)
        {
            bool result = true;
            if ((graphiceq_6_action < COutputLineGRAPHICEQ_6.GRAPHICEQ_6_ACTION_Min) ||
                (graphiceq_6_action > COutputLineGRAPHICEQ_6.GRAPHICEQ_6_ACTION_Max))
            {
                result = false;
            }
            else if ((((graphiceq_6_action - COutputLineGRAPHICEQ_6.GRAPHICEQ_6_ACTION_Min) % COutputLineGRAPHICEQ_6.GRAPHICEQ_6_ACTION_Increment) != 0) && 
                     (graphiceq_6_action != COutputLineGRAPHICEQ_6.GRAPHICEQ_6_ACTION_Max) )
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Compares in thousandths as Int64: the range becomes -12000..12000 and the step becomes
        /// 500. Convert.ToInt64 rounds to the nearest integer, ties to even, so 0.5004 becomes 500
        /// and passes, while 0.3 becomes 300, leaves remainder 300, and fails. The step is measured
        /// from zero, not from Min.
        /// </summary>
        protected bool IsValidGRAPHICEQ_6_GAIN(decimal graphiceq_6_gain)
        {
            bool result = true;

            if ((Convert.ToInt64(graphiceq_6_gain * 1000) < Convert.ToInt64(COutputLineGRAPHICEQ_6.GRAPHICEQ_6_GAIN_Min * 1000)) ||
                (Convert.ToInt64(graphiceq_6_gain * 1000) > Convert.ToInt64(COutputLineGRAPHICEQ_6.GRAPHICEQ_6_GAIN_Max * 1000)) )
            {
                result = false;
            }
            else if ((Convert.ToInt64(graphiceq_6_gain * 1000) % Convert.ToInt64(COutputLineGRAPHICEQ_6.GRAPHICEQ_6_GAIN_Increment * 1000) != 0) && 
                     (graphiceq_6_gain != COutputLineGRAPHICEQ_6.GRAPHICEQ_6_GAIN_Max) )
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Same shape as the ACTION check; with step 1, every value from 0 to ID_Max passes.
        /// </summary>
        protected bool IsValidID(UInt32 id)
        {
            bool result = true;
            if ((id < COutputLineGRAPHICEQ_6.ID_Min) ||
                (id > COutputLineGRAPHICEQ_6.ID_Max))
            {
                result = false;
            }
            else if ((((id - COutputLineGRAPHICEQ_6.ID_Min) % COutputLineGRAPHICEQ_6.ID_Increment) != 0) && 
                     (id != COutputLineGRAPHICEQ_6.ID_Max) )
            {
                result = false;
            }

            return result;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the delegate first, so a handler removed on another thread between the null check
        /// and the call cannot cause a NullReferenceException.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
