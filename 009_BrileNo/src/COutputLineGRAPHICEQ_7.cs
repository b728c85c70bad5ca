/*
 * Holds three settings, ACTION, GAIN and ID, and converts them to and from a 21-byte binary
 * payload, comma-separated config and macro text, and a fixed-width command string. All writes
 * pass through the property setters, which clamp to the static Min/Max, discard values that fail
 * the step check, and raise PropertyChanged only when they store something. The static getters
 * supply the limits that the setters, validators and SetDefaultValues use. The writer and reader
 * pairs must keep the same layout: GetPayloadData with SetPayloadData, and GetEPACommandPayload
 * with SetEPACommandPayload.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;


/* Generated Time: 9/10/2020 8:42:36 PM */

namespace BrileNo
{
    public class COutputLineGRAPHICEQ_7 : IOutputLineGRAPHICEQ_7, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing store read directly by the getters and compared by Equals. Under Pack = 1 its
        /// fields take 1, 16 and 4 bytes, the 1 + 16 + 4 the binary payload uses.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        // ReSharper disable InconsistentNaming
        private struct SOutputLineGRAPHICEQ_7
        {
            public Byte GRAPHICEQ_7_ACTION;
            public decimal GRAPHICEQ_7_GAIN;
            public UInt32 ID;
        }
        // ReSharper restore InconsistentNaming

        private SOutputLineGRAPHICEQ_7 _OutputLineGRAPHICEQ_7;

        public COutputLineGRAPHICEQ_7()
        {
            // Sends each default through its setter, giving ACTION 0, GAIN 0.00 and ID 0.
            SetDefaultValues();
        }

        public COutputLineGRAPHICEQ_7(COutputLineGRAPHICEQ_7 outputlinegraphiceq_7)
            : this()
        {
            // this() applies the defaults first; the source's values are then copied through the
            // setters, so each one is clamped and checked again.
            SetValues(outputlinegraphiceq_7);
        }

        ~COutputLineGRAPHICEQ_7()
        {

        }

        public Byte GRAPHICEQ_7_ACTION
        {
            get { return _OutputLineGRAPHICEQ_7.GRAPHICEQ_7_ACTION; }
            // Clamping comes before validation, so 9 becomes 3. Because every byte from 0 to 3 is
            // on a step of 1, a clamped value always passes, and the event fires on every
            // assignment, even when the value has not changed.
            set
            {
                Byte vVal = value;
                if (vVal > COutputLineGRAPHICEQ_7.GRAPHICEQ_7_ACTION_Max) vVal = COutputLineGRAPHICEQ_7.GRAPHICEQ_7_ACTION_Max;
                if (vVal < COutputLineGRAPHICEQ_7.GRAPHICEQ_7_ACTION_Min) vVal = COutputLineGRAPHICEQ_7.GRAPHICEQ_7_ACTION_Min;

                if (IsValidGRAPHICEQ_7_ACTION(vVal))
                {
                    _OutputLineGRAPHICEQ_7.GRAPHICEQ_7_ACTION = vVal;

                    OnPropertyChanged("GRAPHICEQ_7_ACTION");
                }
            }
        }

        public decimal GRAPHICEQ_7_GAIN
        {
            get { return _OutputLineGRAPHICEQ_7.GRAPHICEQ_7_GAIN; }
            // Input beyond ±12.00 is clamped to the nearest limit and kept. In-range input off the
            // 0.50 grid, such as 1.2, fails IsValidGRAPHICEQ_7_GAIN: the previous gain stays and
            // no event is raised.
            set
            {
                decimal vVal = value;
                if (vVal > COutputLineGRAPHICEQ_7.GRAPHICEQ_7_GAIN_Max) vVal = COutputLineGRAPHICEQ_7.GRAPHICEQ_7_GAIN_Max;
                if (vVal < COutputLineGRAPHICEQ_7.GRAPHICEQ_7_GAIN_Min) vVal = COutputLineGRAPHICEQ_7.GRAPHICEQ_7_GAIN_Min;

                if (IsValidGRAPHICEQ_7_GAIN(vVal))
                {
                    _OutputLineGRAPHICEQ_7.GRAPHICEQ_7_GAIN = vVal;

                    OnPropertyChanged("GRAPHICEQ_7_GAIN");
                }
            }
        }

        public UInt32 ID
        {
            get { return _OutputLineGRAPHICEQ_7.ID; }
            // Anything above ID_Max is clamped down to it; every value from 0 up to ID_Max then
            // passes IsValidID.
            set
            {
                UInt32 vVal = value;
                if (vVal > COutputLineGRAPHICEQ_7.ID_Max) vVal = COutputLineGRAPHICEQ_7.ID_Max;
                if (vVal < COutputLineGRAPHICEQ_7.ID_Min) vVal = COutputLineGRAPHICEQ_7.ID_Min;

                if (IsValidID(vVal))
                {
                    _OutputLineGRAPHICEQ_7.ID = vVal;

                    OnPropertyChanged("ID");
                }
            }
        }


        /// <summary>
        /// Limits and metadata for each property. Max, Min, Default and Increment feed the setters,
        /// validators and SetDefaultValues; MaxParameterSize gives the widths of the command string
        /// and the sum in GetEPAPayloadLength.
        /// </summary>
        public static Byte GRAPHICEQ_7_ACTION_Max { get { return 3; } }
        public static Byte GRAPHICEQ_7_ACTION_Min { get { return 0; } }
        public static Byte GRAPHICEQ_7_ACTION_Default { get { return 0; } }
        public static Byte GRAPHICEQ_7_ACTION_Increment { get { return 1; } }
        public static Byte GRAPHICEQ_7_ACTION_Precision { get { return 1; } }
        public static bool GRAPHICEQ_7_ACTION_ReadOnly { get { return false; } }
        public static UInt32 GRAPHICEQ_7_ACTION_ArrayCount { get { return 0; } }
        public static string GRAPHICEQ_7_ACTION_Description { get { return "ACTION"; } }
        public static UInt32 GRAPHICEQ_7_ACTION_ParameterNumber { get { return 1; } }
        public static UInt32 GRAPHICEQ_7_ACTION_MaxParameterSize { get { return 3; } }
        public static UInt32 GRAPHICEQ_7_ACTION_PropertyID { get { return 50; } }

        public static decimal GRAPHICEQ_7_GAIN_Max { get { return 12.00m; } }
        public static decimal GRAPHICEQ_7_GAIN_Min { get { return -12.00m; } }
        public static decimal GRAPHICEQ_7_GAIN_Default { get { return 0.00m; } }
        public static decimal GRAPHICEQ_7_GAIN_Increment { get { return 0.50m; } }
        public static Byte GRAPHICEQ_7_GAIN_Precision { get { return 1; } }
        public static bool GRAPHICEQ_7_GAIN_ReadOnly { get { return false; } }
        public static UInt32 GRAPHICEQ_7_GAIN_ArrayCount { get { return 0; } }
        public static string GRAPHICEQ_7_GAIN_Description { get { return "GAIN"; } }
        public static UInt32 GRAPHICEQ_7_GAIN_ParameterNumber { get { return 2; } }
        public static UInt32 GRAPHICEQ_7_GAIN_MaxParameterSize { get { return 6; } }
        public static UInt32 GRAPHICEQ_7_GAIN_PropertyID { get { return 51; } }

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
        /// This is virtual and runs from the constructor, so an override executes before any
        /// derived constructor body.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            GRAPHICEQ_7_ACTION = COutputLineGRAPHICEQ_7.GRAPHICEQ_7_ACTION_Default;
            GRAPHICEQ_7_GAIN = COutputLineGRAPHICEQ_7.GRAPHICEQ_7_GAIN_Default;
            ID = COutputLineGRAPHICEQ_7.ID_Default;
        }

        /// <summary>
        /// Assigning through the setters means each value is clamped and validated again, and
        /// PropertyChanged is raised for each field stored.
        /// </summary>
        public void SetValues(COutputLineGRAPHICEQ_7 outputlinegraphiceq_7)
        {
            GRAPHICEQ_7_ACTION = outputlinegraphiceq_7.GRAPHICEQ_7_ACTION;
            GRAPHICEQ_7_GAIN = outputlinegraphiceq_7.GRAPHICEQ_7_GAIN;
            ID = outputlinegraphiceq_7.ID;
        }

        /// <summary>
        /// Equal only when the other object is this type, not null, and all three stored fields
        /// match.
        /// </summary>
        public override bool Equals(Object other)
        {
            return (other is COutputLineGRAPHICEQ_7) &&
                   (_OutputLineGRAPHICEQ_7.GRAPHICEQ_7_ACTION == ((COutputLineGRAPHICEQ_7)other)._OutputLineGRAPHICEQ_7.GRAPHICEQ_7_ACTION) &&
                   (_OutputLineGRAPHICEQ_7.GRAPHICEQ_7_GAIN == ((COutputLineGRAPHICEQ_7)other)._OutputLineGRAPHICEQ_7.GRAPHICEQ_7_GAIN) &&
                   (_OutputLineGRAPHICEQ_7.ID == ((COutputLineGRAPHICEQ_7)other)._OutputLineGRAPHICEQ_7.ID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Evaluated left to right; the result is true once any one of the three fields passes its
        /// check.
        /// </summary>
        public virtual bool IsValid()
        {
            return IsValidGRAPHICEQ_7_ACTION(_OutputLineGRAPHICEQ_7.GRAPHICEQ_7_ACTION) ||
                   IsValidGRAPHICEQ_7_GAIN(_OutputLineGRAPHICEQ_7.GRAPHICEQ_7_GAIN) ||
                   IsValidID(_OutputLineGRAPHICEQ_7.ID);
        }

        /// <summary>
        /// Produces a payload tagged with the OutputLineGRAPHICEQ_7 data type. Offset 0 holds
        /// ACTION, offsets 1-4 hold GAIN as a float, offsets 5-16 are left zero, and offsets 17-20
        /// hold ID, in BitConverter's byte order. An exception inside the try makes the result
        /// false, though the payload was already initialized.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;

            C1Packet.InitPayload(out payload, (ushort)(uint)Constants.EDataType.OutputLineGRAPHICEQ_7, 2);

            try
            {
                //size = 1 + 16 + 4 = 21
                UInt32 index = 0;
                UInt32 size = 21;

                payload.Payload = new byte[size]; 
                payload.Payload[index++] = _OutputLineGRAPHICEQ_7.GRAPHICEQ_7_ACTION;
                BitConverter.GetBytes((float)_OutputLineGRAPHICEQ_7.GRAPHICEQ_7_GAIN).CopyTo(payload.Payload, index);
                // Moves past the full 16-byte slot, not the 4 bytes written, so ID starts at
                // offset 17, matching SetPayloadData.
                index += 16;
                BitConverter.GetBytes(_OutputLineGRAPHICEQ_7.ID).CopyTo(payload.Payload, index);
                index += 4;

                // Called only once all 21 bytes are written.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// A payload of any other type gives false and changes nothing. Each field goes through its
        /// setter, so a gain off the 0.50 grid is discarded while the result stays true. If a read
        /// throws partway, for example when fewer than 21 bytes are present, earlier fields remain
        /// updated and false is returned. When isCopy is true, the ID is not read and the current
        /// one is kept.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;

            if (payload.Header.PayloadType == (UInt32)Constants.EDataType.OutputLineGRAPHICEQ_7)
            {
                try
                {
                    UInt32 index = 0;
                    this.GRAPHICEQ_7_ACTION = payload.Payload[index++];
                    // Decodes the float at offset 1, so the bytes of 2.5f become 2.5m, which is
                    // kept. NaN or infinity throws on the decimal cast, and the catch handles it.
                    this.GRAPHICEQ_7_GAIN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                    // Skips the 16-byte slot that GetPayloadData leaves for GAIN.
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
        /// Builds the block,ID prefix and hands it to the overload, so each line starts with the
        /// block number and the current ID.
        /// </summary>
        public virtual void GetEPAConfigString(ref string configString)  
        {
            string configBeginning = String.Format("{0},{1},", Constants.OutputLineGRAPHICEQ_7_BlockNumber, ID);

            GetEPAConfigString(configBeginning, ref configString);
        }

        /// <summary>
        /// Appends one CRLF-terminated line each for ACTION and GAIN, in the form prefix
        /// block,parameter,value, so repeated calls build up in one string. GAIN prints with its
        /// decimal scale in the current culture, so the default appears as 0.00.
        /// </summary>
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)  
        {
            configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineGRAPHICEQ_7_BlockNumber, Constants.GRAPHICEQ_7_ACTION_ParameterNumber, GRAPHICEQ_7_ACTION);
            configString += String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineGRAPHICEQ_7_BlockNumber, Constants.GRAPHICEQ_7_GAIN_ParameterNumber, GRAPHICEQ_7_GAIN);
        }

        public virtual void GetEPAGroupConfigString(ref string configString)  
        {
            // Replaces configString with block,ID instead of appending to it.
            configString = String.Format("{0},{1}", Constants.OutputLineGRAPHICEQ_7_BlockNumber, ID);
        }

        /// <summary>
        /// Writes prefix,value only for this block's number combined with the ACTION or GAIN
        /// parameter number; for any other pair, macrostring keeps the value it came in with.
        /// </summary>
        public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)  
        {
            String tempCmd = String.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
            switch (subBlockNumber)
            {
                case Constants.OutputLineGRAPHICEQ_7_BlockNumber: 
                    switch (parameterNumber)
                    {
                        case Constants.GRAPHICEQ_7_ACTION_ParameterNumber: 
                            macrostring = String.Format("{0},{1}", prefix, GRAPHICEQ_7_ACTION);
                            break;
                        case Constants.GRAPHICEQ_7_GAIN_ParameterNumber: 
                            macrostring = String.Format("{0},{1}", prefix, GRAPHICEQ_7_GAIN);
                            break;
                    }
                    break;
            }
        }

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // Total of the fixed widths: 3 + 6 + 0 = 9, returned as the text 9.
            UInt32 length  = COutputLineGRAPHICEQ_7.GRAPHICEQ_7_ACTION_MaxParameterSize +
                             COutputLineGRAPHICEQ_7.GRAPHICEQ_7_GAIN_MaxParameterSize +
                             COutputLineGRAPHICEQ_7.ID_MaxParameterSize;

            payloadLength = String.Format("{0}", length);
        }

        /// <summary>
        /// ACTION is written first and GAIN second, each with its fixed width and the length of its
        /// current text; a gain of 12.00 passes length 5. The order must match
        /// SetEPACommandPayload.
        /// </summary>
        public virtual void GetEPACommandPayload(ref string payload)  
        {
            payload += C1Packet.ConvertNumberToString((double)(decimal)GRAPHICEQ_7_ACTION,
                                                       COutputLineGRAPHICEQ_7.GRAPHICEQ_7_ACTION_MaxParameterSize,
                                                       GRAPHICEQ_7_ACTION.ToString().Length);

            payload += C1Packet.ConvertNumberToString((double)GRAPHICEQ_7_GAIN,
                                                       COutputLineGRAPHICEQ_7.GRAPHICEQ_7_GAIN_MaxParameterSize,
                                                       GRAPHICEQ_7_GAIN.ToString().Length);

        }

        public virtual void SetEPACommandPayload(string payload)  
        {
            // Shared by ref across both reads, so GAIN is read from where ACTION stopped.
            int index = 0;

            // Convert.ToByte throws OverflowException outside 0..255; values within that range are
            // then clamped to 0..3.
            GRAPHICEQ_7_ACTION = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref index, COutputLineGRAPHICEQ_7.GRAPHICEQ_7_ACTION_MaxParameterSize));
            GRAPHICEQ_7_GAIN = (decimal)C1Packet.ConvertStringToNumber(payload, ref index, COutputLineGRAPHICEQ_7.GRAPHICEQ_7_GAIN_MaxParameterSize);
        }

        /// <summary>
        /// Rejects values outside Min..Max, then values off the step grid counted from Min; Max
        /// itself skips the step test. With 0..3 and step 1, every in-range byte is valid.
        /// </summary>
        protected bool IsValidGRAPHICEQ_7_ACTION(Byte graphiceq_7_action)
        {
            bool result = true;
            if ((graphiceq_7_action < COutputLineGRAPHICEQ_7.GRAPHICEQ_7_ACTION_Min) ||
                (graphiceq_7_action > COutputLineGRAPHICEQ_7.GRAPHICEQ_7_ACTION_Max))
            {
                result = false;
            }
            else if ((((graphiceq_7_action - COutputLineGRAPHICEQ_7.GRAPHICEQ_7_ACTION_Min) % COutputLineGRAPHICEQ_7.GRAPHICEQ_7_ACTION_Increment) != 0) && 
                     (graphiceq_7_action != COutputLineGRAPHICEQ_7.GRAPHICEQ_7_ACTION_Max) )
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Works in thousandths as Int64: ±12.00 becomes ±12000 and 0.50 becomes 500.
        /// Convert.ToInt64 rounds half to even, so -2.4996 becomes -2500 and passes, while 1.2
        /// becomes 1200 with remainder 200 and fails. Steps count from zero rather than from Min.
        /// </summary>
        protected bool IsValidGRAPHICEQ_7_GAIN(decimal graphiceq_7_gain)
        {
            bool result = true;

            if ((Convert.ToInt64(graphiceq_7_gain * 1000) < Convert.ToInt64(COutputLineGRAPHICEQ_7.GRAPHICEQ_7_GAIN_Min * 1000)) ||
                (Convert.ToInt64(graphiceq_7_gain * 1000) > Convert.ToInt64(COutputLineGRAPHICEQ_7.GRAPHICEQ_7_GAIN_Max * 1000)) )
            {
                result = false;
            }
            else if ((Convert.ToInt64(graphiceq_7_gain * 1000) % Convert.ToInt64(COutputLineGRAPHICEQ_7.GRAPHICEQ_7_GAIN_Increment * 1000) != 0) && 
                     (graphiceq_7_gain != COutputLineGRAPHICEQ_7.GRAPHICEQ_7_GAIN_Max) )
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Same form as the ACTION check; with step 1, any value from 0 to ID_Max is accepted.
        /// </summary>
        protected bool IsValidID(UInt32 id)
        {
            bool result = true;
            if ((id < COutputLineGRAPHICEQ_7.ID_Min) ||
                (id > COutputLineGRAPHICEQ_7.ID_Max))
            {
                result = false;
            }
            else if ((((id - COutputLineGRAPHICEQ_7.ID_Min) % COutputLineGRAPHICEQ_7.ID_Increment) != 0) && 
                     (id != COutputLineGRAPHICEQ_7.ID_Max) )
            {
                result = false;
            }

            return result;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Reads the event into a local before the null test, so a handler unsubscribed
        /// concurrently cannot leave a null delegate to invoke.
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
