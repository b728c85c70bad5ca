/*
 * Models a heartbeat record (box number, message length, message text and an ID) and an ID node
 * (object ID and type), and converts each to and from C1Packet payload bytes; the heartbeat also
 * converts to and from comma-separated EPA text. Each keeps its values in a private struct behind
 * range-checked properties that raise PropertyChanged. Every setter clamps its input to the
 * field's bounds and stores it only if the matching IsValid check passes, so a rejected value
 * leaves the old one in place. CHEARTBEATCmd wraps one CHEARTBEAT and nests its payload inside a
 * command packet; receiving a packet unwraps it and hands the inner payload back to the heartbeat.
 * The byte offsets written by each GetPayloadData must stay in step with those read by the
 * matching SetPayloadData, and the EPA command text must be read in the order it is written.
 */
using static RmrProtocol.C1Packet;
namespace BrileNo
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Text;
    
    /// <summary>
    /// Holds one heartbeat record; the static properties describe each field's bounds and
    /// numbering, and the instance methods convert the record to payload bytes, EPA config lines
    /// and EPA command text.
    /// </summary>
    public class CHEARTBEAT : IHEARTBEAT, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing store for all four fields; public setters write here only after clamping and
        /// validation, while Equals, IsValid and GetPayloadData read it directly.
        /// </summary>
        private CHEARTBEAT.SHEARTBEAT _HEARTBEAT;

        public CHEARTBEAT()
        {
            // The struct's string field starts as null; setting it here keeps it non-null even if
            // an override of the virtual SetDefaultValues leaves the message untouched.
            this._HEARTBEAT.HEARTBEAT_MSG = string.Empty;
            this.SetDefaultValues();
        }

        public CHEARTBEAT(CHEARTBEAT heartbeat) : 
                this()
        {
            // Runs after this() has applied defaults and copies through the public setters, so
            // each value is checked again and raises PropertyChanged on this instance.
            this.SetValues(heartbeat);
        }

        ~CHEARTBEAT()
        {
        }

        public decimal HEARTBEAT_BXN
        {
            get
            {
                return this._HEARTBEAT.HEARTBEAT_BXN;
            }
            set
            {
                // Clamp first, then validate: clamping keeps the value in range, so only the 0.01
                // step can still fail. Example: 12345 becomes 9999.00 and is stored; 1.234 stays
                // in range but fails the step check and the old value is kept.
                decimal heartbeat_bxn = value;
                if (heartbeat_bxn > 9999.00m)
                {
                    heartbeat_bxn = 9999.00m;
                }
                if (heartbeat_bxn < -999.00m)
                {
                    heartbeat_bxn = -999.00m;
                }
                if (this.IsValidHEARTBEAT_BXN(heartbeat_bxn))
                {
                    this._HEARTBEAT.HEARTBEAT_BXN = heartbeat_bxn;
                    // Raised on every accepted assignment, also when the new value equals the old
                    // one.
                    this.OnPropertyChanged("HEARTBEAT_BXN");
                }
            }
        }

        public decimal HEARTBEAT_MSGL
        {
            get
            {
                return this._HEARTBEAT.HEARTBEAT_MSGL;
            }
            set
            {
                // Same clamp-then-check as HEARTBEAT_BXN, with bounds -999.00 to 9999.00 and a
                // 0.01 step.
                decimal heartbeat_msgl = value;
                if (heartbeat_msgl > 9999.00m)
                {
                    heartbeat_msgl = 9999.00m;
                }
                if (heartbeat_msgl < -999.00m)
                {
                    heartbeat_msgl = -999.00m;
                }
                if (this.IsValidHEARTBEAT_MSGL(heartbeat_msgl))
                {
                    this._HEARTBEAT.HEARTBEAT_MSGL = heartbeat_msgl;
                    this.OnPropertyChanged("HEARTBEAT_MSGL");
                }
            }
        }

        public string HEARTBEAT_MSG
        {
            get
            {
                return this._HEARTBEAT.HEARTBEAT_MSG;
            }
            set
            {
                string heartbeat_msg = value;
                // A null message or one longer than 8192 characters is rejected and the previous
                // text is kept; the empty string is accepted.
                if (this.IsValidHEARTBEAT_MSG(heartbeat_msg))
                {
                    this._HEARTBEAT.HEARTBEAT_MSG = heartbeat_msg;
                    this.OnPropertyChanged("HEARTBEAT_MSG");
                }
            }
        }

        public uint ID
        {
            get
            {
                return this._HEARTBEAT.ID;
            }
            set
            {
                // After clamping to 0xffffff00 every value passes IsValidID, so the setter always
                // stores and raises PropertyChanged. Example: 0xffffffff is stored as 0xffffff00.
                uint id = value;
                if (id > 0xffffff00)
                {
                    id = 0xffffff00;
                }
                if (id < 0)
                {
                    id = 0;
                }
                if (this.IsValidID(id))
                {
                    this._HEARTBEAT.ID = id;
                    this.OnPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// These static values mirror the literals in the setter and IsValidHEARTBEAT_BXN but are
        /// not read by that code, so a change to the range has to be made in all three places.
        /// </summary>
        public static decimal HEARTBEAT_BXN_Max
        {
            get
            {
                return 9999.00m;
            }
        }

        public static decimal HEARTBEAT_BXN_Min
        {
            get
            {
                return -999.00m;
            }
        }

        public static decimal HEARTBEAT_BXN_Default
        {
            get
            {
                return 0.00m;
            }
        }

        /// <summary>
        /// The 0.01 increment is the step IsValidHEARTBEAT_BXN enforces by requiring the value
        /// times 1000 to be a multiple of 10.
        /// </summary>
        public static decimal HEARTBEAT_BXN_Increment
        {
            get
            {
                return 0.01m;
            }
        }

        public static byte HEARTBEAT_BXN_Precision
        {
            get
            {
                return 1;
            }
        }

        public static bool HEARTBEAT_BXN_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static uint HEARTBEAT_BXN_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string HEARTBEAT_BXN_Description
        {
            get
            {
                return "Box Number";
            }
        }

        /// <summary>
        /// Parameter numbers 0, 1 and 2 for the three HEARTBEAT fields are the same indices
        /// GetEPAConfigString writes and GetEPAMacroString switches on.
        /// </summary>
        public static uint HEARTBEAT_BXN_ParameterNumber
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// MaxParameterSize values are summed by GetEPAPayloadLength and passed as field sizes to
        /// the number conversions in GetEPACommandPayload and SetEPACommandPayload.
        /// </summary>
        public static uint HEARTBEAT_BXN_MaxParameterSize
        {
            get
            {
                return 4;
            }
        }

        public static uint HEARTBEAT_BXN_PropertyID
        {
            get
            {
                return 278;
            }
        }

        public static decimal HEARTBEAT_MSGL_Max
        {
            get
            {
                return 9999.00m;
            }
        }

        public static decimal HEARTBEAT_MSGL_Min
        {
            get
            {
                return -999.00m;
            }
        }

        public static decimal HEARTBEAT_MSGL_Default
        {
            get
            {
                return 0.00m;
            }
        }

        public static decimal HEARTBEAT_MSGL_Increment
        {
            get
            {
                return 0.01m;
            }
        }

        public static byte HEARTBEAT_MSGL_Precision
        {
            get
            {
                return 1;
            }
        }

        public static bool HEARTBEAT_MSGL_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static uint HEARTBEAT_MSGL_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string HEARTBEAT_MSGL_Description
        {
            get
            {
                return "Message Length";
            }
        }

        public static uint HEARTBEAT_MSGL_ParameterNumber
        {
            get
            {
                return 1;
            }
        }

        public static uint HEARTBEAT_MSGL_MaxParameterSize
        {
            get
            {
                return 4;
            }
        }

        public static uint HEARTBEAT_MSGL_PropertyID
        {
            get
            {
                return 279;
            }
        }

        /// <summary>
        /// For the message, Max and Min are character counts; 8192 equals the 0x2000 limit in
        /// IsValidHEARTBEAT_MSG.
        /// </summary>
        public static uint HEARTBEAT_MSG_Max
        {
            get
            {
                return 8192;
            }
        }

        public static uint HEARTBEAT_MSG_Min
        {
            get
            {
                return 0;
            }
        }

        public static uint HEARTBEAT_MSG_Default
        {
            get
            {
                return 0;
            }
        }

        public static uint HEARTBEAT_MSG_Increment
        {
            get
            {
                return 1;
            }
        }

        public static byte HEARTBEAT_MSG_Precision
        {
            get
            {
                return 1;
            }
        }

        public static bool HEARTBEAT_MSG_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static uint HEARTBEAT_MSG_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string HEARTBEAT_MSG_Description
        {
            get
            {
                return "Message";
            }
        }

        public static uint HEARTBEAT_MSG_ParameterNumber
        {
            get
            {
                return 2;
            }
        }

        public static uint HEARTBEAT_MSG_MaxParameterSize
        {
            get
            {
                return 0;
            }
        }

        public static uint HEARTBEAT_MSG_PropertyID
        {
            get
            {
                return 280;
            }
        }

        /// <summary>
        /// Mirrors the clamp bound used by the ID setter and IsValidID.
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
        /// Goes through the public setters, so each default is validated and raises
        /// PropertyChanged; ID starts at 0 here, and CHEARTBEATCmd then sets it to 1.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            this.HEARTBEAT_BXN = 0.00m;
            this.HEARTBEAT_MSGL = 0.00m;
            this.HEARTBEAT_MSG = "";
            this.ID = 0;
        }

        /// <summary>
        /// Reads the source through its getters and writes through this instance's setters, so each
        /// value is validated on the way in; a null argument throws NullReferenceException.
        /// </summary>
        public void SetValues(CHEARTBEAT heartbeat)
        {
            this.HEARTBEAT_BXN = heartbeat.HEARTBEAT_BXN;
            this.HEARTBEAT_MSGL = heartbeat.HEARTBEAT_MSGL;
            this.HEARTBEAT_MSG = heartbeat.HEARTBEAT_MSG;
            this.ID = heartbeat.ID;
        }

        /// <summary>
        /// Compares all four stored fields by value, the message by string content; the type test
        /// admits subclasses, so a derived instance can compare equal.
        /// </summary>
        public override bool Equals(object other)
        {
            return other is CHEARTBEAT 
                    && (this._HEARTBEAT.HEARTBEAT_BXN == ((CHEARTBEAT)other)._HEARTBEAT.HEARTBEAT_BXN)
                    && (this._HEARTBEAT.HEARTBEAT_MSGL == ((CHEARTBEAT)other)._HEARTBEAT.HEARTBEAT_MSGL)
                    && (this._HEARTBEAT.HEARTBEAT_MSG == ((CHEARTBEAT)other)._HEARTBEAT.HEARTBEAT_MSG)
                    && (this._HEARTBEAT.ID == ((CHEARTBEAT)other)._HEARTBEAT.ID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Returns true as soon as any one field passes its own check.
        /// </summary>
        public virtual bool IsValid()
        {
            return IsValidHEARTBEAT_BXN(this._HEARTBEAT.HEARTBEAT_BXN)
                    || IsValidHEARTBEAT_MSGL(this._HEARTBEAT.HEARTBEAT_MSGL)
                    || IsValidHEARTBEAT_MSG(this._HEARTBEAT.HEARTBEAT_MSG)
                    || IsValidID(this._HEARTBEAT.ID);
        }

        /// <summary>
        /// Body layout: BXN as a 4-byte float in a 16-byte slot at offset 0, MSGL likewise at 16,
        /// the message as a nested string payload at 32, then the 4-byte ID. Returns false if any
        /// step throws, leaving payload as InitPayload set it or partly filled.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool flag = true;
            uint num;
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.HEARTBEAT, 2);
            try
            {
                // The message travels as its own nested payload so its length goes with it; the
                // reader uses ByteArrayToPayload to find where it ends.
                C1Packet.SPayload payload2 = C1Packet.CreateStringPayload(this._HEARTBEAT.HEARTBEAT_MSG, 0);
                num = 0;
                // 32 bytes for the two float slots, plus the nested block, plus 4 for the ID.
                // Example: a nested block length of 10 gives a 46-byte body with the ID at offset
                // 42.
                uint num2 = (32 + payload2.Header.PayloadLength) + 4;
                payload.Payload = new byte[(int)num2];
                // Decimal is narrowed to float, so the wire value has single precision; bytes 4 to
                // 15 of each slot stay zero from the array allocation.
                BitConverter.GetBytes((float)(this._HEARTBEAT.HEARTBEAT_BXN)).CopyTo(payload.Payload, num);
                num += 0x10;
                BitConverter.GetBytes((float)(this._HEARTBEAT.HEARTBEAT_MSGL)).CopyTo(payload.Payload, num);
                num += 0x10;
                C1Packet.PayloadToByteArray(payload2).CopyTo(payload.Payload, num);
                num += payload2.Header.PayloadLength;
                BitConverter.GetBytes(this._HEARTBEAT.ID).CopyTo(payload.Payload, num);
                num += 4;
                // Called last so the header length reflects the filled body.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Reads the layout GetPayloadData writes, at the same 0, 16 and 32 offsets; values pass
        /// through the public setters, so one that fails a check is dropped and the old value kept.
        /// A payload of another type returns false without touching any field.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool flag = true;
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.HEARTBEAT)
            {
                try
                {
                    uint startIndex = 0;
                    // The float is widened back to decimal before the setter's clamp and step
                    // check run on it.
                    this.HEARTBEAT_BXN = (decimal)BitConverter.ToSingle(payload.Payload, (int)startIndex);
                    startIndex += 0x10;
                    this.HEARTBEAT_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)startIndex);
                    startIndex += 0x10;
                    // Advances startIndex past the nested block so the following ID is read from
                    // the right offset.
                    C1Packet.SPayload payload2 = C1Packet.ByteArrayToPayload(payload.Payload, ref startIndex);
                    this.HEARTBEAT_MSG = Encoding.UTF8.GetString(payload2.Payload);
                    // With isCopy set, every field except the ID is taken, so the receiver keeps
                    // its own ID.
                    if (!isCopy)
                    {
                        this.ID = BitConverter.ToUInt32(payload.Payload, (int)startIndex);
                    }
                    startIndex += 4;
                }
                catch
                {
                    // If the body is too short, fields read before the failing one stay updated;
                    // nothing is rolled back.
                    flag = false;
                }
            }
            else
            {
                flag = false;
            }
            return flag;
        }

        public virtual void GetEPAConfigString(ref string configString)
        {
            // The prefix is the block number and this instance's ID, each followed by a comma.
            string configBeginning = string.Format("{0},{1},", Constants.HEARTBEAT_BlockNumber, this.ID);
            this.GetEPAConfigString(configBeginning, ref configString);
        }

        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            // Appends one line per HEARTBEAT field as prefix, sub-block 0, parameter number,
            // value, ending in CRLF. Example: with prefix "B,7," and BXN 1.50 the first line is
            // "B,7,0,0,1.50". Numbers follow the current culture's format, and the ID gets no
            // parameter line.
            configString = configString + string.Format("{0}{1},{2},{3}\r\n", new object[] { configBeginning, 0, 0, this.HEARTBEAT_BXN });
            configString = configString + string.Format("{0}{1},{2},{3}\r\n", new object[] { configBeginning, 0, 1, this.HEARTBEAT_MSGL });
            configString = configString + string.Format("{0}{1},{2},{3}\r\n", new object[] { configBeginning, 0, 2, this.HEARTBEAT_MSG });
        }

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Unlike GetEPAConfigString, this replaces configString instead of appending to it.
            configString = string.Format("{0},{1}", Constants.HEARTBEAT_BlockNumber, this.ID);
        }

        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
            // Produces "prefix,value" only for sub-block 0 with parameters 0 to 2; any other
            // combination leaves macrostring as it was.
            if (subBlockNumber == 0)
            {
                switch (parameterNumber)
                {
                    case 0:
                        macrostring = string.Format("{0},{1}", prefix, this.HEARTBEAT_BXN);
                        break;

                    case 1:
                        macrostring = string.Format("{0},{1}", prefix, this.HEARTBEAT_MSGL);
                        break;

                    case 2:
                        macrostring = string.Format("{0},{1}", prefix, this.HEARTBEAT_MSG);
                        break;
                }
            }
        }

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // Sums the fixed MaxParameterSize values: 4 + 4 + 0 + 0 = 8, whatever the message
            // length.
            uint num = ((HEARTBEAT_BXN_MaxParameterSize + HEARTBEAT_MSGL_MaxParameterSize) + HEARTBEAT_MSG_MaxParameterSize) + ID_MaxParameterSize;
            payloadLength = string.Format("{0}", num);
        }

        /// <summary>
        /// Appends BXN and MSGL as numbers sized by their MaxParameterSize, then the raw message
        /// with no length or delimiter; SetEPACommandPayload relies on the message coming last.
        /// </summary>
        public virtual void GetEPACommandPayload(ref string payload)
        {
            payload = payload + C1Packet.ConvertNumberToString((double)this.HEARTBEAT_BXN, HEARTBEAT_BXN_MaxParameterSize, this.HEARTBEAT_BXN.ToString().Length);
            payload = payload + C1Packet.ConvertNumberToString((double)this.HEARTBEAT_MSGL, HEARTBEAT_MSGL_MaxParameterSize, this.HEARTBEAT_MSGL.ToString().Length);
            payload = payload + this.HEARTBEAT_MSG;
        }

        /// <summary>
        /// Reads in the order GetEPACommandPayload writes: two numbers that advance currentIndex,
        /// then the remainder of the string as the message. Decoded values still go through the
        /// setters' checks.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int currentIndex = 0;
            this.HEARTBEAT_BXN = (decimal)C1Packet.ConvertStringToNumber(payload, ref currentIndex, HEARTBEAT_BXN_MaxParameterSize);
            this.HEARTBEAT_MSGL = (decimal)C1Packet.ConvertStringToNumber(payload, ref currentIndex, HEARTBEAT_MSGL_MaxParameterSize);
            this.HEARTBEAT_MSG = payload.Substring(currentIndex);
        }

        protected bool IsValidHEARTBEAT_BXN(decimal heartbeat_bxn)
        {
            bool flag = true;
            // Scales to thousandths and tests range and step as whole numbers. Convert.ToInt64
            // rounds to the nearest integer with ties to even, so 1.2345 gives 1234, not a
            // multiple of 10, and fails; 1.23 gives 1230 and passes.
            if ((Convert.ToInt64((heartbeat_bxn * 1000m)) < Convert.ToInt64(-999000.00m)) || (Convert.ToInt64((heartbeat_bxn * 1000m)) > Convert.ToInt64(9999000.00m)))
            {
                flag = false;
            }
            else if ((Convert.ToInt64((heartbeat_bxn * 1000m)) % Convert.ToInt64(10.00m)) != 0L)
            {
                if (heartbeat_bxn != 9999.00m)
                {
                    flag = false;
                }
            }
            return flag;
        }

        /// <summary>
        /// Same rules as IsValidHEARTBEAT_BXN: -999.00 to 9999.00 in 0.01 steps; -999.00 itself
        /// passes because -999000 is not below the bound.
        /// </summary>
        protected bool IsValidHEARTBEAT_MSGL(decimal heartbeat_msgl)
        {
            bool flag = true;
            if ((Convert.ToInt64((heartbeat_msgl * 1000m)) < Convert.ToInt64(-999000.00m)) || (Convert.ToInt64((heartbeat_msgl * 1000m)) > Convert.ToInt64(9999000.00m)))
            {
                flag = false;
            }
            else if ((Convert.ToInt64((heartbeat_msgl * 1000m)) % Convert.ToInt64(10.00m)) != 0L)
            {
                if (heartbeat_msgl != 9999.00m)
                {
                    flag = false;
                }
            }
            return flag;
        }

        /// <summary>
        /// Only null and lengths above 0x2000 characters fail; Length counts UTF-16 code units, not
        /// bytes.
        /// </summary>
        protected bool IsValidHEARTBEAT_MSG(string heartbeat_msg)
        {
            bool flag = true;
            if (((heartbeat_msg == null) || (heartbeat_msg.Length < 0)) || (heartbeat_msg.Length > 0x2000))
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// For a uint, every value from 0 to 0xffffff00 passes and every value above fails.
        /// </summary>
        protected bool IsValidID(uint id)
        {
            bool flag = true;
            if ((id < 0) || (id > 0xffffff00))
            {
                flag = false;
            }
            else if (((id - 0) % 1) != 0)
            {
                if (id != 0xffffff00)
                {
                    flag = false;
                }
            }
            return flag;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // Raised synchronously on the caller's thread, and skipped when there are no
            // subscribers.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Private storage only; GetPayloadData writes the bytes field by field, so this layout
        /// attribute does not define the wire format.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
        private struct SHEARTBEAT
        {
            public decimal HEARTBEAT_BXN;
            public decimal HEARTBEAT_MSGL;
            public string HEARTBEAT_MSG;
            public uint ID;
        }
    }

    /// <summary>
    /// Command wrapper around a single CHEARTBEAT: it nests the heartbeat's payload inside a
    /// HEARTBEATCmd packet and forwards the EPA text calls to it.
    /// </summary>
    public class CHEARTBEATCmd : IHEARTBEATCmd, INotifyPropertyChanged
    {
        /// <summary>
        /// Created per instance; the HEARTBEAT setter and SetValues replace it.
        /// </summary>
        private CHEARTBEAT _HEARTBEAT = new CHEARTBEAT();

        public CHEARTBEATCmd()
        {
            this.SetDefaultValues();
        }

        public CHEARTBEATCmd(CHEARTBEATCmd heartbeatcmd) : 
                this()
        {
            // SetValues swaps in a new CHEARTBEAT built from the source's, so the two commands do
            // not share one heartbeat object.
            this.SetValues(heartbeatcmd);
        }

        ~CHEARTBEATCmd()
        {
        }

        public CHEARTBEAT HEARTBEAT
        {
            get
            {
                return this._HEARTBEAT;
            }
            set
            {
                // Stores the reference as given, with no copy, null check or PropertyChanged; a
                // null here makes later calls that use the heartbeat throw.
                this._HEARTBEAT = value;
            }
        }

        public virtual void SetDefaultValues()
        {
            this.HEARTBEAT.SetDefaultValues();
            // Set after SetDefaultValues so it replaces the ID of 0 that the heartbeat defaults
            // use.
            this.HEARTBEAT.ID = 1;
        }

        public void SetValues(CHEARTBEATCmd heartbeatcmd)
        {
            // Subscribers to the old heartbeat's PropertyChanged are not moved to the new object.
            this.HEARTBEAT = new CHEARTBEAT(heartbeatcmd.HEARTBEAT);
        }

        public override bool Equals(object other)
        {
            // Delegates to CHEARTBEAT.Equals, so two commands are equal when their heartbeats hold
            // the same four values.
            return other is CHEARTBEATCmd 
                    && (this._HEARTBEAT.Equals(((CHEARTBEATCmd)other)._HEARTBEAT));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            // No check is made on the wrapped heartbeat.
            return true;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.SPayload payload;
            uint num;
            // Wraps the heartbeat payload as the packet's only content: the body is sized to the
            // inner payload's PayloadLength, filled from PayloadToByteArray, and then the packet
            // length is computed.
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.HEARTBEATCmd, 1);
            this._HEARTBEAT.GetPayloadData(out payload);
            num = 0;
            uint payloadLength = payload.Header.PayloadLength;
            packet.Payload.Payload = new byte[(int)payloadLength];
            C1Packet.PayloadToByteArray(payload).CopyTo(packet.Payload.Payload, num);
            num += payload.Header.PayloadLength;
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool flag = true;
            // Checks the packet type, unwraps the nested payload starting at offset 0, and passes
            // it on with isCopy false so the ID is taken from the packet too. A packet of another
            // type returns false and changes nothing.
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.HEARTBEATCmd)
            {
                try
                {
                    uint num = 0;
                    C1Packet.SPayload payload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref num);
                    this.HEARTBEAT.SetPayloadData(payload, false);
                }
                catch
                {
                    flag = false;
                }
            }
            else
            {
                flag = false;
            }
            return flag;
        }

        public virtual void GetEPACommandTypeString(ref string commandType)
        {
            // Yields "35", the decimal text of 0x23.
            commandType = 0x23.ToString();
        }

        public virtual void GetEPACommandPayloadLength(ref string payloadLength)
        {
            // Forwards to the heartbeat, which reports the fixed total of 8.
            this._HEARTBEAT.GetEPAPayloadLength(ref payloadLength);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
            // Cleared first because the heartbeat's method appends to what it is given.
            payload = string.Empty;
            this._HEARTBEAT.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            this._HEARTBEAT.SetEPACommandPayload(payload);
        }

        public bool HEARTBEATEquals(CHEARTBEAT other)
        {
            // Compares the wrapped heartbeat with a bare CHEARTBEAT, not with another command.
            return this._HEARTBEAT.Equals(other);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }

    /// <summary>
    /// Holds an ID node made of an object ID and a 16-bit type, with the same clamp-then-check
    /// properties as CHEARTBEAT and a fixed six-byte payload.
    /// </summary>
    public class CIDNode : IIDNode, INotifyPropertyChanged
    {
        private CIDNode.SIDNode _IDNode;

        /// <summary>
        /// Node types. A device node is type 5, as CGR128/256/512 write it for the device's own
        /// location.
        /// </summary>
        public enum ETYPE : ushort
        {
            OT_ECPDEVICE = 5
        }

        public CIDNode()
        {
            this.SetDefaultValues();
        }

        public CIDNode(CIDNode idnode) : 
                this()
        {
            this.SetValues(idnode);
        }

        ~CIDNode()
        {
        }

        public uint ObjectID
        {
            get
            {
                return this._IDNode.ObjectID;
            }
            set
            {
                // Clamped to 0xffffff00, after which IsValidObjectID accepts every value, so the
                // setter always stores. Example: 0xffffffff is stored as 0xffffff00.
                uint objectID = value;
                if (objectID > 0xffffff00)
                {
                    objectID = 0xffffff00;
                }
                if (objectID < 0)
                {
                    objectID = 0;
                }
                if (this.IsValidObjectID(objectID))
                {
                    this._IDNode.ObjectID = objectID;
                    this.OnPropertyChanged("ObjectID");
                }
            }
        }

        public ushort Type
        {
            get
            {
                return this._IDNode.Type;
            }
            set
            {
                // A ushort cannot exceed 0xffff or fall below 0, so every value is stored and
                // raises PropertyChanged.
                ushort type = value;
                if (type > 0xffff)
                {
                    type = 0xffff;
                }
                if (type < 0)
                {
                    type = 0;
                }
                if (this.IsValidType(type))
                {
                    this._IDNode.Type = type;
                    this.OnPropertyChanged("Type");
                }
            }
        }

        /// <summary>
        /// Mirrors the ObjectID literals in the setter and IsValidObjectID; it is not read by them.
        /// </summary>
        public static uint ObjectID_Max
        {
            get
            {
                return 0xffffff00;
            }
        }

        public static uint ObjectID_Min
        {
            get
            {
                return 0;
            }
        }

        public static uint ObjectID_Default
        {
            get
            {
                return 0;
            }
        }

        public static uint ObjectID_Increment
        {
            get
            {
                return 1;
            }
        }

        public static byte ObjectID_Precision
        {
            get
            {
                return 1;
            }
        }

        public static bool ObjectID_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static uint ObjectID_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string ObjectID_Description
        {
            get
            {
                return "";
            }
        }

        public static uint ObjectID_ParameterNumber
        {
            get
            {
                return 0;
            }
        }

        public static uint ObjectID_MaxParameterSize
        {
            get
            {
                return 0;
            }
        }

        public static uint ObjectID_PropertyID
        {
            get
            {
                return 287;
            }
        }

        /// <summary>
        /// Type covers the full ushort range.
        /// </summary>
        public static ushort Type_Max
        {
            get
            {
                return 0xffff;
            }
        }

        public static ushort Type_Min
        {
            get
            {
                return 0;
            }
        }

        public static ushort Type_Default
        {
            get
            {
                return 0;
            }
        }

        public static ushort Type_Increment
        {
            get
            {
                return 1;
            }
        }

        public static byte Type_Precision
        {
            get
            {
                return 1;
            }
        }

        public static bool Type_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static uint Type_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string Type_Description
        {
            get
            {
                return "";
            }
        }

        public static uint Type_ParameterNumber
        {
            get
            {
                return 0;
            }
        }

        public static uint Type_MaxParameterSize
        {
            get
            {
                return 0;
            }
        }

        public static uint Type_PropertyID
        {
            get
            {
                return 288;
            }
        }

        public virtual void SetDefaultValues()
        {
            // Goes through the setters, so both fields raise PropertyChanged.
            this.ObjectID = 0;
            this.Type = 0;
        }

        public void SetValues(CIDNode idnode)
        {
            // Copies through the setters; a null argument throws NullReferenceException.
            this.ObjectID = idnode.ObjectID;
            this.Type = idnode.Type;
        }

        public override bool Equals(object other)
        {
            // Value comparison of both stored fields; subclasses pass the type test.
            return other is CIDNode
                    && (this._IDNode.ObjectID == ((CIDNode)other)._IDNode.ObjectID)
                    && (this._IDNode.Type == ((CIDNode)other)._IDNode.Type);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            // Since both checks accept every value the setters can store, this returns true for
            // any state the setters can produce.
            return IsValidObjectID(this._IDNode.ObjectID) || IsValidType(this._IDNode.Type);
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool flag = true;
            uint num;
            // Body is six bytes: ObjectID at 0 (4 bytes), then Type at 4 (2 bytes), both in the
            // host's byte order as BitConverter writes them.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.IDNode, 2);
            try
            {
                num = 0;
                uint num2 = 6;
                payload.Payload = new byte[(int)num2];
                BitConverter.GetBytes(this._IDNode.ObjectID).CopyTo(payload.Payload, num);
                num += 4;
                BitConverter.GetBytes(this._IDNode.Type).CopyTo(payload.Payload, num);
                num += 2;
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                flag = false;
            }
            return flag;
        }

        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool flag = true;
            // Reads ObjectID then Type from offsets 0 and 4; a payload of another type returns
            // false with no change.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.IDNode)
            {
                try
                {
                    uint startIndex = 0;
                    this.ObjectID = BitConverter.ToUInt32(payload.Payload, (int)startIndex);
                    startIndex += 4;
                    // A body of 4 or 5 bytes throws here after ObjectID has already been updated;
                    // the catch returns false but keeps that change.
                    this.Type = BitConverter.ToUInt16(payload.Payload, (int)startIndex);
                    startIndex += 2;
                }
                catch
                {
                    flag = false;
                }
            }
            else
            {
                flag = false;
            }
            return flag;
        }

        protected bool IsValidObjectID(uint objectid)
        {
            bool flag = true;
            // Every uint up to 0xffffff00 passes.
            if ((objectid < 0) || (objectid > 0xffffff00))
            {
                flag = false;
            }
            else if (((objectid - 0) % 1) != 0)
            {
                if (objectid != 0xffffff00)
                {
                    flag = false;
                }
            }
            return flag;
        }

        protected bool IsValidType(ushort type)
        {
            bool flag = true;
            // Every ushort passes.
            if ((type < 0) || (type > 0xffff))
            {
                flag = false;
            }
            else if (((type - 0) % 1) != 0)
            {
                if (type != 0xffff)
                {
                    flag = false;
                }
            }
            return flag;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Private storage; GetPayloadData serialises the fields by hand, so this layout does not
        /// set the byte order or offsets.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
        private struct SIDNode
        {
            public uint ObjectID;
            public ushort Type;
        }
    }
}
