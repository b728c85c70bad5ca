/*
 * Holds one GPIOI record (four values plus an ID) and converts it to and from three forms: a
 * binary C1Packet payload, comma-separated configuration and macro text, and a fixed-width command
 * string. Apart from the constructor's first message assignment, every write goes through the
 * property setters, including defaults, copies and all parse paths. Each setter clamps the value
 * to the static Min/Max and keeps it only if the matching IsValid check accepts it; a rejected
 * value leaves the old one in place and raises no event. The binary form orders the fields BXN,
 * IC, MSGL, MSG, ID, and GetPayloadData and SetPayloadData must agree on that order and on the
 * slot sizes. The text forms keep BXN, IC, MSGL, MSG and either omit ID or put it in the line
 * prefix.
 */
namespace BrileNo
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Runtime.InteropServices;
    using System.Text;

    public class CGPIOI : IGPIOI, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing storage for all five values. The setters and converters read it, and Equals
        /// compares its fields directly. Because it is a struct held in a field, its members are
        /// updated in place.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto, Pack=1)]
        private struct SGPIOI
        {
            public decimal GPIOI_BXN;
            public decimal GPIOI_IC;
            public decimal GPIOI_MSGL;
            public string GPIOI_MSG;
            public uint ID;
        }



        /// <summary>
        /// Raised after every accepted set, even when the new value equals the old one, because no
        /// setter compares against the current value.
        /// </summary>
        public event PropertyChangedEventHandler  PropertyChanged;


        private CGPIOI.SGPIOI _GPIOI;

        public CGPIOI()
        {
            // The struct's string field starts out null. Setting it here keeps MSG non-null even
            // if an override of the virtual SetDefaultValues does not assign it.
            this._GPIOI.GPIOI_MSG = string.Empty;
            this.SetDefaultValues();
        }

        /// <summary>
        /// Defaults are applied first, then SetValues copies each value through the setters. A null
        /// argument throws NullReferenceException when its first property is read.
        /// </summary>
        public CGPIOI(CGPIOI gpioi) : this()
        {
            this.SetValues(gpioi);
        }

        ~CGPIOI()
        {
        }

        public decimal GPIOI_BXN {
            get {
                return this._GPIOI.GPIOI_BXN;
            }
            set {
                decimal gpioi_bxn = value;
                // Clamped to [-999, 9999] before validation, so 12000 is stored as 9999.00 rather
                // than rejected. What can still fail is a value with more than two decimals, such
                // as 1.005, which leaves the old value untouched.
                if (gpioi_bxn > 9999.00m)
                {
                    gpioi_bxn = 9999.00m;
                }
                else if (gpioi_bxn < -999.00m)
                {
                    gpioi_bxn = -999.00m;
                }
                if (this.IsValidGPIOI_BXN(gpioi_bxn))
                {
                    this._GPIOI.GPIOI_BXN = gpioi_bxn;
                    this.OnPropertyChanged("GPIOI_BXN");
                }
            }
        }

        public decimal GPIOI_IC {
            get {
                return this._GPIOI.GPIOI_IC;
            }
            set {
                decimal gpioi_ic = value;
                // IC is clamped to [0, 9]: -3 becomes 0.00 and 12 becomes 9.00. It must then still
                // be a multiple of 0.01 to be stored.
                if (gpioi_ic > 9.00m)
                {
                    gpioi_ic = 9.00m;
                }
                else if (gpioi_ic < 0.00m)
                {
                    gpioi_ic = 0.00m;
                }
                if (this.IsValidGPIOI_IC(gpioi_ic))
                {
                    this._GPIOI.GPIOI_IC = gpioi_ic;
                    this.OnPropertyChanged("GPIOI_IC");
                }
            }
        }

        public decimal GPIOI_MSGL {
            get {
                return this._GPIOI.GPIOI_MSGL;
            }
            set {
                decimal gpioi_msgl = value;
                // Same clamp and two-decimal rule as BXN.
                if (gpioi_msgl > 9999.00m)
                {
                    gpioi_msgl = 9999.00m;
                }
                else if (gpioi_msgl < -999.00m)
                {
                    gpioi_msgl = -999.00m;
                }
                if (this.IsValidGPIOI_MSGL(gpioi_msgl))
                {
                    this._GPIOI.GPIOI_MSGL = gpioi_msgl;
                    this.OnPropertyChanged("GPIOI_MSGL");
                }
            }
        }

        public string GPIOI_MSG {
            get {
                return this._GPIOI.GPIOI_MSG;
            }
            set {
                string gpioi_msg = value;
                // The message is not clamped. Null, or more than 8192 characters, is rejected and
                // the previous text stays.
                if (this.IsValidGPIOI_MSG(gpioi_msg))
                {
                    this._GPIOI.GPIOI_MSG = gpioi_msg;
                    this.OnPropertyChanged("GPIOI_MSG");
                }
            }
        }

        public uint ID {
            get {
                return this._GPIOI.ID;
            }
            set {
                uint id = value;
                // Clamped to at most 0xffffff00 (ID_Max). After that, IsValidID accepts every
                // uint, so any value ends up stored.
                if (id > 0xffffff00)
                {
                    id = 0xffffff00;
                }
                else if (id < 0)
                {
                    id = 0;
                }
                if (this.IsValidID(id))
                {
                    this._GPIOI.ID = id;
                    this.OnPropertyChanged("ID");
                }
            }
        }



        /// <summary>
        /// Static metadata for each parameter. Max and Min match the setter clamps and validators,
        /// and MaxParameterSize gives the field widths used by GetEPAPayloadLength and
        /// GetEPACommandPayload.
        /// </summary>
        public static decimal GPIOI_BXN_Max {
            get {
                return 9999.00m;
            }
        }

        public static decimal GPIOI_BXN_Min {
            get {
                return -999.00m;
            }
        }

        public static decimal GPIOI_BXN_Default {
            get {
                return 0.00m;
            }
        }

        public static decimal GPIOI_BXN_Increment {
            get {
                return 0.01m;
            }
        }

        public static byte GPIOI_BXN_Precision {
            get {
                return 1;
            }
        }

        public static bool GPIOI_BXN_ReadOnly {
            get {
                return false;
            }
        }

        public static uint GPIOI_BXN_ArrayCount {
            get {
                return 0;
            }
        }

        public static string GPIOI_BXN_Description {
            get {
                return "Box Number";
            }
        }

        public static uint GPIOI_BXN_ParameterNumber {
            get {
                return 0;
            }
        }

        /// <summary>
        /// BXN is 4 characters wide in the command text and contributes 4 to the total from
        /// GetEPAPayloadLength.
        /// </summary>
        public static uint GPIOI_BXN_MaxParameterSize {
            get {
                return 4;
            }
        }

        public static uint GPIOI_BXN_PropertyID {
            get {
                return 258;
            }
        }

        public static decimal GPIOI_IC_Max {
            get {
                return 9.00m;
            }
        }

        public static decimal GPIOI_IC_Min {
            get {
                return 0.00m;
            }
        }

        public static decimal GPIOI_IC_Default {
            get {
                return 0.00m;
            }
        }

        public static decimal GPIOI_IC_Increment {
            get {
                return 0.01m;
            }
        }

        public static byte GPIOI_IC_Precision {
            get {
                return 1;
            }
        }

        public static bool GPIOI_IC_ReadOnly {
            get {
                return false;
            }
        }

        public static uint GPIOI_IC_ArrayCount {
            get {
                return 0;
            }
        }

        public static string GPIOI_IC_Description {
            get {
                return "Input Connector";
            }
        }

        public static uint GPIOI_IC_ParameterNumber {
            get {
                return 1;
            }
        }

        /// <summary>
        /// IC is a single character in the command text.
        /// </summary>
        public static uint GPIOI_IC_MaxParameterSize {
            get {
                return 1;
            }
        }

        public static uint GPIOI_IC_PropertyID {
            get {
                return 259;
            }
        }

        public static decimal GPIOI_MSGL_Max {
            get {
                return 9999.00m;
            }
        }

        public static decimal GPIOI_MSGL_Min {
            get {
                return -999.00m;
            }
        }

        public static decimal GPIOI_MSGL_Default {
            get {
                return 0.00m;
            }
        }

        public static decimal GPIOI_MSGL_Increment {
            get {
                return 0.01m;
            }
        }

        public static byte GPIOI_MSGL_Precision {
            get {
                return 1;
            }
        }

        public static bool GPIOI_MSGL_ReadOnly {
            get {
                return false;
            }
        }

        public static uint GPIOI_MSGL_ArrayCount {
            get {
                return 0;
            }
        }

        public static string GPIOI_MSGL_Description {
            get {
                return "Message Length";
            }
        }

        public static uint GPIOI_MSGL_ParameterNumber {
            get {
                return 2;
            }
        }

        public static uint GPIOI_MSGL_MaxParameterSize {
            get {
                return 4;
            }
        }

        public static uint GPIOI_MSGL_PropertyID {
            get {
                return 260;
            }
        }

        /// <summary>
        /// For the message, Max and Min are character counts; 8192 equals the 0x2000 limit in
        /// IsValidGPIOI_MSG.
        /// </summary>
        public static uint GPIOI_MSG_Max {
            get {
                return 8192;
            }
        }

        public static uint GPIOI_MSG_Min {
            get {
                return 0;
            }
        }

        public static uint GPIOI_MSG_Default {
            get {
                return 0;
            }
        }

        public static uint GPIOI_MSG_Increment {
            get {
                return 1;
            }
        }

        public static byte GPIOI_MSG_Precision {
            get {
                return 1;
            }
        }

        public static bool GPIOI_MSG_ReadOnly {
            get {
                return false;
            }
        }

        public static uint GPIOI_MSG_ArrayCount {
            get {
                return 0;
            }
        }

        public static string GPIOI_MSG_Description {
            get {
                return "Message";
            }
        }

        public static uint GPIOI_MSG_ParameterNumber {
            get {
                return 3;
            }
        }

        /// <summary>
        /// Zero width, because the message is appended as free text at the end of the command
        /// payload.
        /// </summary>
        public static uint GPIOI_MSG_MaxParameterSize {
            get {
                return 0;
            }
        }

        public static uint GPIOI_MSG_PropertyID {
            get {
                return 261;
            }
        }

        public static uint ID_Max {
            get {
                return 0xffffff00;
            }
        }

        public static uint ID_Min {
            get {
                return 0;
            }
        }

        public static uint ID_Default {
            get {
                return 0;
            }
        }

        public static uint ID_Increment {
            get {
                return 1;
            }
        }

        public static byte ID_Precision {
            get {
                return 1;
            }
        }

        public static bool ID_ReadOnly {
            get {
                return false;
            }
        }

        public static uint ID_ArrayCount {
            get {
                return 0;
            }
        }

        public static string ID_Description {
            get {
                return "";
            }
        }

        public static uint ID_ParameterNumber {
            get {
                return 0;
            }
        }

        /// <summary>
        /// ID adds nothing to GetEPAPayloadLength and is not part of the command text.
        /// </summary>
        public static uint ID_MaxParameterSize {
            get {
                return 0;
            }
        }

        public static uint ID_PropertyID {
            get {
                return 286;
            }
        }



        /// <summary>
        /// Assigns through the setters, so each value is validated and raises PropertyChanged.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            this.GPIOI_BXN = 0.00m;
            this.GPIOI_IC = 0.00m;
            this.GPIOI_MSGL = 0.00m;
            this.GPIOI_MSG = "";
            this.ID = 0;
        }

        /// <summary>
        /// Copies all five values, ID included, through the setters, so the source's values are
        /// clamped and validated again.
        /// </summary>
        public void SetValues(CGPIOI gpioi)
        {
            this.GPIOI_BXN = gpioi.GPIOI_BXN;
            this.GPIOI_IC = gpioi.GPIOI_IC;
            this.GPIOI_MSGL = gpioi.GPIOI_MSGL;
            this.GPIOI_MSG = gpioi.GPIOI_MSG;
            this.ID = gpioi.ID;
        }

        /// <summary>
        /// Compares stored fields rather than properties. The message uses string ==, an ordinal
        /// value comparison.
        /// </summary>
        public override bool Equals(object other)
        {
            return (((((((other is CGPIOI) && (this._GPIOI.GPIOI_BXN == ((CGPIOI) other)._GPIOI.GPIOI_BXN)) && (this._GPIOI.GPIOI_IC == ((CGPIOI) other)._GPIOI.GPIOI_IC)) && (this._GPIOI.GPIOI_MSGL == ((CGPIOI) other)._GPIOI.GPIOI_MSGL)) && (this._GPIOI.GPIOI_MSG == ((CGPIOI) other)._GPIOI.GPIOI_MSG)) && (this._GPIOI.ID == ((CGPIOI) other)._GPIOI.ID)));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return ((((this.IsValidGPIOI_BXN(this._GPIOI.GPIOI_BXN) || this.IsValidGPIOI_IC(this._GPIOI.GPIOI_IC)) || this.IsValidGPIOI_MSGL(this._GPIOI.GPIOI_MSGL)) || this.IsValidGPIOI_MSG(this._GPIOI.GPIOI_MSG)) || this.IsValidID(this._GPIOI.ID));
        }

        /// <summary>
        /// Layout: three 16-byte slots for BXN, IC and MSGL, each with the value as a 4-byte float
        /// at its start, then the message as a nested string payload, then a 4-byte ID.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool returnValue = true;
            // The header is set up before the try, so even on failure the caller gets a payload
            // typed GPIOI.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.GPIOI, 2);
            try
            {
                C1Packet.SPayload payloadSTRING = C1Packet.CreateStringPayload(this._GPIOI.GPIOI_MSG, 0);
                uint offset = 0;
                // 3 slots × 16 bytes + the string payload length + 4 for ID; a 10-byte string
                // payload gives 62. The offset step after the string copy uses the same
                // PayloadLength term, so the ID fills the last 4 bytes.
                uint payloadLength = 48 + payloadSTRING.Header.PayloadLength + 4;
                payload.Payload = new byte[payloadLength];
                // The decimal-to-float conversion may not be exact, and BitConverter writes in the
                // machine's byte order. The 12 bytes after each float stay zero from the array
                // allocation.
                BitConverter.GetBytes((float) ((float) this._GPIOI.GPIOI_BXN)).CopyTo(payload.Payload, offset);
                offset += 16;
                BitConverter.GetBytes((float) ((float) this._GPIOI.GPIOI_IC)).CopyTo(payload.Payload, offset);
                offset += 16;
                BitConverter.GetBytes((float) ((float) this._GPIOI.GPIOI_MSGL)).CopyTo(payload.Payload, offset);
                offset += 16;
                C1Packet.PayloadToByteArray(payloadSTRING).CopyTo(payload.Payload, offset);
                offset += payloadSTRING.Header.PayloadLength;
                BitConverter.GetBytes(this._GPIOI.ID).CopyTo(payload.Payload, offset);
                offset += 4;
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception above is swallowed. The payload may then be partly filled, and the
                // method returns false.
                returnValue = false;
            }
            return returnValue;
        }

        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool returnValue = true;
            // A payload of another data type is refused without changing any value.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.GPIOI)
            {
                try
                {
                    uint offset = 0;
                    // Reads the floats from the same 16-byte slot offsets GetPayloadData writes.
                    // Each goes through its setter: an out-of-range value is clamped, and one with
                    // more than two decimals is dropped while the method still returns true.
                    this.GPIOI_BXN = (decimal) BitConverter.ToSingle(payload.Payload, (int) offset);
                    offset += 16;
                    this.GPIOI_IC = (decimal) BitConverter.ToSingle(payload.Payload, (int) offset);
                    offset += 16;
                    this.GPIOI_MSGL = (decimal) BitConverter.ToSingle(payload.Payload, (int) offset);
                    offset += 16;
                    // ByteArrayToPayload advances offset past the nested string payload, so the ID
                    // read starts right after it.
                    C1Packet.SPayload payloadSTRING = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    this.GPIOI_MSG = Encoding.UTF8.GetString(payloadSTRING.Payload);
                    // With isCopy set, the ID is skipped, so copying data from another record
                    // keeps this instance's ID.
                    if (!isCopy)
                    {
                        this.ID = BitConverter.ToUInt32(payload.Payload, (int) offset);
                    }
                    offset += 4;
                }
                catch
                {
                    // Values set before the failing step stay changed; the method only reports
                    // false.
                    returnValue = false;
                }
            }
            else
            {
                returnValue = false;
            }
            return returnValue;
        }

        public virtual void GetEPAConfigString(ref string configString)
        {
            // The prefix is the GPIOI block number followed by this record's ID, so block number B
            // and ID 3 give "B,3,".
            string configBeginning = string.Format("{0},{1},", Constants.GPIOI_BlockNumber, this.ID);
            this.GetEPAConfigString(configBeginning, ref configString);
        }

        /// <summary>
        /// Writes one line per parameter: prefix, sub-block 0, parameter number, value. ID gets no
        /// line of its own. Numeric values use the invariant culture's number format.
        /// </summary>
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            // With prefix "B,3," and BXN 12.5, this line is "B,3,0,0,12.5" followed by CR LF. Each
            // line is appended to the existing configString.
            configString = configString + string.Format(CultureInfo.InvariantCulture, "{0}{1},{2},{3}\r\n", new object[] { configBeginning, (ushort) 0, (ushort) 0, this.GPIOI_BXN });
            configString = configString + string.Format(CultureInfo.InvariantCulture, "{0}{1},{2},{3}\r\n", new object[] { configBeginning, (ushort) 0, (ushort) 1, this.GPIOI_IC });
            configString = configString + string.Format(CultureInfo.InvariantCulture, "{0}{1},{2},{3}\r\n", new object[] { configBeginning, (ushort) 0, (ushort) 2, this.GPIOI_MSGL });
            configString = configString + string.Format("{0}{1},{2},{3}\r\n", new object[] { configBeginning, (ushort) 0, (ushort) 3, this.GPIOI_MSG });
        }

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Unlike GetEPAConfigString, this overwrites configString with just "block,ID", with
            // no trailing comma.
            configString = string.Format("{0},{1}", Constants.GPIOI_BlockNumber, this.ID);
        }

        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            // Only sub-block 0 and parameter numbers 0–3 produce text; any other input leaves
            // macrostring unchanged. These numbers are formatted with the current culture, unlike
            // the config lines.
            if (0 == subBlockNumber)
            {
                switch (parameterNumber)
                {
                    case 0:
                        macrostring = string.Format("{0},{1}", prefix, this.GPIOI_BXN);
                        break;

                    case 1:
                        macrostring = string.Format("{0},{1}", prefix, this.GPIOI_IC);
                        break;

                    case 2:
                        macrostring = string.Format("{0},{1}", prefix, this.GPIOI_MSGL);
                        break;

                    case 3:
                        macrostring = string.Format("{0},{1}", prefix, this.GPIOI_MSG);
                        break;
                }
            }
        }

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // With the static widths this is 4 + 1 + 4 + 0 + 0 = 9, so the result is "9".
            uint payloadLen = ((((GPIOI_BXN_MaxParameterSize + GPIOI_IC_MaxParameterSize) + GPIOI_MSGL_MaxParameterSize) + GPIOI_MSG_MaxParameterSize) + ID_MaxParameterSize);
            payloadLength = string.Format("{0}", payloadLen);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
            // Appends BXN, IC and MSGL with widths 4, 1 and 4, passing the length of each value's
            // current-culture text, then the raw message. The result is appended to payload, so
            // callers who want only this record must clear it first, as CGPIOICmd does.
            payload = payload + C1Packet.ConvertNumberToString((double)this.GPIOI_BXN, GPIOI_BXN_MaxParameterSize, (ushort) this.GPIOI_BXN.ToString().Length);
            payload = payload + C1Packet.ConvertNumberToString((double)this.GPIOI_IC, GPIOI_IC_MaxParameterSize, (ushort) this.GPIOI_IC.ToString().Length);
            payload = payload + C1Packet.ConvertNumberToString((double)this.GPIOI_MSGL, GPIOI_MSGL_MaxParameterSize, (ushort) this.GPIOI_MSGL.ToString().Length);
            payload = payload + this.GPIOI_MSG;
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            int currentIndex = 0;
            // Reads in the same order and widths as GetEPACommandPayload. currentIndex is passed
            // by ref, so each read and the final Substring continue where the previous one
            // stopped, and whatever remains is the message.
            this.GPIOI_BXN = (decimal)C1Packet.ConvertStringToNumber(payload, ref currentIndex, GPIOI_BXN_MaxParameterSize);
            this.GPIOI_IC = (decimal)C1Packet.ConvertStringToNumber(payload, ref currentIndex, GPIOI_IC_MaxParameterSize);
            this.GPIOI_MSGL = (decimal)C1Packet.ConvertStringToNumber(payload, ref currentIndex, GPIOI_MSGL_MaxParameterSize);
            this.GPIOI_MSG = payload.Substring(currentIndex);
        }



        protected bool IsValidGPIOI_BXN(decimal gpioi_bxn)
        {
            bool returnValue = true;
            // Scales to thousandths as an Int64, with Convert rounding to nearest and ties to
            // even. The value must lie within -999000..9999000 and be a multiple of 10, meaning at
            // most two decimals. So 12.34 → 12340 passes, 12.345 → 12345 fails, and 9999.00 is
            // accepted explicitly.
            if (((Convert.ToInt64((gpioi_bxn * 1000m)) < Convert.ToInt64(-999000.00m)) || (Convert.ToInt64((gpioi_bxn * 1000m)) > Convert.ToInt64(9999000.00m))) || (((Convert.ToInt64((gpioi_bxn * 1000m)) % Convert.ToInt64(10.00m)) != 0) && (gpioi_bxn != 9999.00m)))
            {
                returnValue = false;
            }
            return returnValue;
        }

        protected bool IsValidGPIOI_IC(decimal gpioi_ic)
        {
            bool returnValue = true;
            // Same scheme for IC: 0..9000 thousandths in steps of 10, which is 0.00 to 9.00 in
            // hundredths.
            if (((Convert.ToInt64((gpioi_ic * 1000m)) < Convert.ToInt64(0.00m)) || (Convert.ToInt64((gpioi_ic * 1000m)) > Convert.ToInt64(9000.00m))) || (((Convert.ToInt64((gpioi_ic * 1000m)) % Convert.ToInt64(10.00m)) != 0) && (gpioi_ic != 9.00m)))
            {
                returnValue = false;
            }
            return returnValue;
        }

        protected bool IsValidGPIOI_MSGL(decimal gpioi_msgl)
        {
            bool returnValue = true;
            // Same rule as IsValidGPIOI_BXN.
            if (((Convert.ToInt64((gpioi_msgl * 1000m)) < Convert.ToInt64(-999000.00m)) || (Convert.ToInt64((gpioi_msgl * 1000m)) > Convert.ToInt64(9999000.00m))) || (((Convert.ToInt64((gpioi_msgl * 1000m)) % Convert.ToInt64(10.00m)) != 0) && (gpioi_msgl != 9999.00m)))
            {
                returnValue = false;
            }
            return returnValue;
        }

        protected bool IsValidGPIOI_MSG(string gpioi_msg)
        {
            bool returnValue = true;
            // Null, or more than 8192 characters, fails; the empty string passes.
            if (((gpioi_msg == null) || (gpioi_msg.Length < 0)) || (gpioi_msg.Length > 0x2000))
            {
                returnValue = false;
            }
            return returnValue;
        }

        protected bool IsValidID(uint id)
        {
            bool returnValue = true;
            // Rejects only values above 0xffffff00, which the setter's clamp already excludes.
            if (((id < 0) || (id > 0xffffff00)) || ((id != 0xffffff00) && ((id - 0) % 1) != 0))
            {
                returnValue = false;
            }
            return returnValue;
        }



        protected void OnPropertyChanged(string name)
        {
            // Nothing is raised when there are no subscribers.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
