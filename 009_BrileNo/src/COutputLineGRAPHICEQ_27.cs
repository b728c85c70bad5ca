using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace BrileNo
{
    // payload type 123
    // parameter descriptor 286, ID
    /// <summary>output line graphiceq</summary>
    public class COutputLineGRAPHICEQ_27 : IOutputLineGRAPHICEQ_27, INotifyPropertyChanged
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SOutputLineGRAPHICEQ_27
        {
            /// <summary>ID</summary>
            public UInt32 ID;
        }

        private SOutputLineGRAPHICEQ_27 _OutputLineGRAPHICEQ_27;

        /// <summary>
        /// ID starts at 0 through SetDefaultValues. Because that method is virtual, a derived
        /// override runs here, before the derived constructor body.
        /// </summary>
        public COutputLineGRAPHICEQ_27()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// This() applies defaults first, then the source ID is copied, so PropertyChanged fires
        /// twice before any handler can attach. A null source throws NullReferenceException in
        /// SetValues.
        /// </summary>
        public COutputLineGRAPHICEQ_27(COutputLineGRAPHICEQ_27 outputlinegraphiceq_27)
            : this()
        {
            SetValues(outputlinegraphiceq_27);
        }

        ~COutputLineGRAPHICEQ_27()
        {
        }

        /// <summary>ID (Max:[], Min:[], Increment:[], Precision:[])</summary>
        public UInt32 ID
        {
            get { return _OutputLineGRAPHICEQ_27.ID; }
            set
            {
                // Out-of-range input is clamped, not rejected; 4294967295 is stored as 4294967040.
                UInt32 value2 = value;
                if (value2 > ID_Max) value2 = ID_Max;
                if (value2 < ID_Min) value2 = ID_Min;
                // With ID_Min 0 and ID_Increment 1 every clamped value passes, so the setter
                // always stores and raises PropertyChanged, even for an unchanged value.
                if (IsValidID(value2))
                {
                    _OutputLineGRAPHICEQ_27.ID = value2;
                    OnPropertyChanged("ID");
                }
            }
        }

        /// <summary>output line graphiceq ID_Max</summary>
        static public UInt32 ID_Max { get { return 4294967040; } }

        /// <summary>output line graphiceq ID_Min</summary>
        static public UInt32 ID_Min { get { return 0; } }

        /// <summary>output line graphiceq ID_Default</summary>
        static public UInt32 ID_Default { get { return 0; } }

        /// <summary>output line graphiceq ID_Increment</summary>
        static public UInt32 ID_Increment { get { return 1; } }

        /// <summary>output line graphiceq ID_Precision</summary>
        static public byte ID_Precision { get { return 1; } }

        /// <summary>output line graphiceq ID_ReadOnly</summary>
        static public bool ID_ReadOnly { get { return false; } }

        /// <summary>output line graphiceq ID_ArrayCount</summary>
        static public UInt32 ID_ArrayCount { get { return 0; } }

        /// <summary>output line graphiceq ID_Description</summary>
        static public string ID_Description { get { return ""; } }

        /// <summary>output line graphiceq ID_ParameterNumber</summary>
        static public UInt32 ID_ParameterNumber { get { return 0; } }

        /// <summary>output line graphiceq ID_MaxParameterSize</summary>
        static public UInt32 ID_MaxParameterSize { get { return 0; } }

        /// <summary>output line graphiceq ID_PropertyID</summary>
        static public UInt32 ID_PropertyID { get { return 286; } }

        /// <summary>Set output line graphiceq to default values</summary>
        public virtual void SetDefaultValues()
        {
            ID = 0;
        }

        /// <summary>Copy values from another output line graphiceq</summary>
        /// <param name="outputlinegraphiceq_27">Set of values to copy</param>
        public void SetValues(COutputLineGRAPHICEQ_27 outputlinegraphiceq_27)
        {
            ID = outputlinegraphiceq_27.ID;
        }

        /// <summary>Returns true if output line graphiceq has the same values</summary>
        /// <param name="other">Object being compared</param>
        public override bool Equals(Object other)
        {
            // The is test gives false for null or another type; a derived instance with the same
            // ID compares equal.
            return other is COutputLineGRAPHICEQ_27 && _OutputLineGRAPHICEQ_27.ID == ((COutputLineGRAPHICEQ_27)other)._OutputLineGRAPHICEQ_27.ID;
        }

        /// <summary>Returns a hash code for the output line graphiceq</summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>Returns true if values of output line graphiceq are valid</summary>
        public virtual bool IsValid()
        {
            return IsValidID(_OutputLineGRAPHICEQ_27.ID);
        }

        /// <summary>Creates a payload object with SOutputLineGRAPHICEQ_27</summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool b = true;
            // Runs before the try block so the out parameter is assigned even when false is
            // returned.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineGRAPHICEQ_27, 2);
            try
            {
                UInt32 offset = 0;
                // Must match the bytes written below; one UInt32 takes 4.
                UInt32 Length = 4;
                payload.Payload = new byte[Length];
                // BitConverter uses host byte order; on a little-endian host ID 5 becomes bytes 05
                // 00 00 00.
                BitConverter.GetBytes(_OutputLineGRAPHICEQ_27.ID).CopyTo(payload.Payload, (int)offset); offset += sizeof(UInt32);
                // Runs after the array is filled so the header counts the 4 data bytes.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                b = false;
            }

            return b;
        }

        /// <summary>Accepts a payload object and stores data in SOutputLineGRAPHICEQ_27</summary>
        /// <param name="payload">Payload object containing data for Output Line GRAPHICEQ</param>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool b = true;
            // A payload of another type returns false and leaves ID untouched.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineGRAPHICEQ_27)
            {
                try
                {
                    UInt32 offset = 0;
                    if (!isCopy)
                    {
                        // A null Payload or fewer than 4 bytes throws, the catch returns false and
                        // ID stays unchanged. A read value above ID_Max is clamped by the setter.
                        ID = BitConverter.ToUInt32(payload.Payload, (int)offset); offset += sizeof(UInt32);
                    }
                    else
                    {
                        // Copy mode skips the 4 bytes unread, so ID is kept and the payload length
                        // is never checked.
                        offset += 4;
                    }
                }
                catch
                {
                    b = false;
                }
            }
            else
            {
                b = false;
            }
            return b;
        }

        /// <summary>Writes device SOutputLineGRAPHICEQ_27 Data to EPA Config String</summary>
        /// <param name="configString">Returned string of SOutputLineGRAPHICEQ_27 data</param>
        public virtual void GetEPAConfigString(ref string configString)
        {
            ushort instructionType = 61;
            // For ID 3 the prefix is "61,3,". The overload it goes to leaves configString
            // unchanged here; a derived class may override it.
            string configBeginning = string.Format("{0},{1},", instructionType, ID);
            GetEPAConfigString(configBeginning, ref configString);
        }

        /// <summary>Writes device SOutputLineGRAPHICEQ_27 Data to EPA Config String</summary>
        /// <param name="configBeginning">Starting EPA Config string based on instruction type</param>
        /// <param name="configString">Returned string of SOutputLineGRAPHICEQ_27 data</param>
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
        }

        /// <summary>Writes device SOutputLineGRAPHICEQ_27 Data to EPA Config String</summary>
        /// <param name="configString">Returned string of SOutputLineGRAPHICEQ_27 data</param>
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            ushort instructionType = 61;
            // Replaces configString and has no trailing comma; ID 3 gives "61,3".
            configString = string.Format("{0},{1}", instructionType, ID);
        }

        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            string macroBeginning = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
        }

        /// <summary>Returns the length of the payload</summary>
        /// <param name="payloadLength">Out string of payload length</param>
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // ID_MaxParameterSize is 0, so this always yields "0".
            UInt32 payloadLengthValue = ID_MaxParameterSize;
            payloadLength = string.Format("{0}", payloadLengthValue);
        }

        /// <summary>Writes device SOutputLineGRAPHICEQ_27 Data to EPA Command Payload String</summary>
        /// <param name="payload">Returned string of SOutputLineGRAPHICEQ_27 data</param>
        public virtual void GetEPACommandPayload(ref string payload)
        {
        }

        /// <summary>Reads device SOutputLineGRAPHICEQ_27 Data from EPA Command Payload String</summary>
        /// <param name="payload">String containing SOutputLineGRAPHICEQ_27 data and were to start parsing</param>
        public virtual void SetEPACommandPayload(string payload)
        {
        }

        /// <summary>checks if ID is valid Max:[], Min:[], Increment:[], Precision:[]</summary>
        protected bool IsValidID(UInt32 id)
        {
            // The increment test sits in the else branch, so id - ID_Min runs only once id >=
            // ID_Min and cannot wrap. ID_Max is exempt from the increment rule so the top bound
            // stays reachable.
            bool isValid = true;
            //check against bounds
            if (id < ID_Min || id > ID_Max)
            {
                isValid = false;
            }
            //check against increment
            else if (((id - ID_Min) % ID_Increment) != 0 && (id != ID_Max))
            {
                isValid = false;
            }
            return isValid;
        }

        /// <summary>Notifies system that value on interface has been changed</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Helper method to alert the system that the value on interface has been changed</summary>
        protected void OnPropertyChanged(string name)
        {
            // No handler means nothing is raised; the name must match the property for bindings to
            // refresh.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}
