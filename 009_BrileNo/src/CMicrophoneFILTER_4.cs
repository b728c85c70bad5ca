using System;
using System.Text;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace BrileNo
{
    #region class CMicrophoneFILTER_4
	/// <summary>
	/// Field order matches the byte order GetPayloadData writes and SetPayloadData reads: TYPE,
	/// FCY, GAIN, BW, BYPASS, ALL, ID.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto, Pack=1)]
	struct SMicrophoneFILTER_4
	{
        public byte FILTER_4_TYPE;
        public decimal FILTER_4_FCY;
        public decimal FILTER_4_GAIN;
        public decimal FILTER_4_BW;
        public byte FILTER_4_BYPASS;
        public string FILTER_4_ALL;
		public uint ID;
	}
	
	/// <summary>
	/// Settings of one filter band. Each public setter validates its value, and a value that fails
	/// is dropped without an exception, so the previous value stays.
	/// </summary>
	public class CMicrophoneFILTER_4: IMicrophoneFILTER_4, INotifyPropertyChanged
	{
		#region Definitions

        private SMicrophoneFILTER_4 _MicrophoneFILTER_4;
        
        #endregion
        
		#region Constructors, Destructor
		public CMicrophoneFILTER_4()
		{
            // The struct default for a string is null. Setting it here keeps FILTER_4_ALL non-null
            // even if an override of the virtual SetDefaultValues skips it.
            _MicrophoneFILTER_4.FILTER_4_ALL = string.Empty;
			SetDefaultValues();
		}
		
		/// <summary>
		/// Defaults are applied first and then the source is copied through the validating setters.
		/// A null source throws NullReferenceException.
		/// </summary>
		public CMicrophoneFILTER_4(CMicrophoneFILTER_4 microphonefilter_4):this()
		{
			SetValues(microphonefilter_4);
		}
		
		~CMicrophoneFILTER_4()
		{
		}
		#endregion
		
		#region Properties
		
        public byte FILTER_4_TYPE
        {
            get
            {
                return _MicrophoneFILTER_4.FILTER_4_TYPE;
            }

            // Any rejected value is ignored silently. PropertyChanged fires on every accepted set,
            // even when the value is unchanged. Every setter below follows this pattern.
            set
			{
                if (IsValidFILTER_4_TYPE(value))
				{
                    _MicrophoneFILTER_4.FILTER_4_TYPE = value;
                    OnPropertyChanged("FILTER_4_TYPE");
                }
            }
        }
        
        /// <summary>
        /// IsValidFILTER_4_TYPE hard-codes the same 0..11 range, so change both together.
        /// </summary>
        public static byte FILTER_4_TYPE_Max
        {
            get
            {
                return Constants.FILTER_4_TYPE_Max;
            }
        }
                
        public static byte FILTER_4_TYPE_Min
        {
            get
            {
                return Constants.FILTER_4_TYPE_Min;
            }
        }
        
        public static byte FILTER_4_TYPE_Default
        {
            get
            {
                return Constants.FILTER_4_TYPE_Default;
            }
        }
        
        public static byte FILTER_4_TYPE_Increment
        {
            get
            {
                return Constants.FILTER_4_TYPE_Increment;
            }
        }
        
        public static byte FILTER_4_TYPE_Precision
        {
            get
            {
                return 1;
            }
        }
        
        public static bool FILTER_4_TYPE_ReadOnly
        {
            get
            {
                return false;
            }
        }
        
        public static uint FILTER_4_TYPE_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        
        public static string FILTER_4_TYPE_Description
        {
            get
            {
                return "TYPE";
            }
        }
        
        public static uint FILTER_4_TYPE_ParameterNumber
        {
            get
            {
                // ParameterNumber 1..6 selects the matching case in GetEPAMacroString.
                return Constants.FILTER_4_TYPE_ParameterNumber;
            }
        }
        
        /// <summary>
        /// MaxParameterSize is the field width in the fixed-width command string. TYPE, FCY, GAIN,
        /// BW, BYPASS and ALL take 3, 10, 7, 6, 6 and 3 characters.
        /// </summary>
        public static uint FILTER_4_TYPE_MaxParameterSize
        {
            get
            {
                return Constants.FILTER_4_TYPE_MaxParameterSize;
            }
        }
        
        public static uint FILTER_4_TYPE_PropertyID
        {
            get
            {
                return Constants.FILTER_4_TYPE_PropertyID;
            }
        }
        
        public decimal FILTER_4_FCY
        {
            get
            {
                return _MicrophoneFILTER_4.FILTER_4_FCY;
            }

            set
			{
                if (IsValidFILTER_4_FCY(value))
				{
                    _MicrophoneFILTER_4.FILTER_4_FCY = value;
                    OnPropertyChanged("FILTER_4_FCY");
                }
            }
        }
        
        /// <summary>
        /// IsValidFILTER_4_FCY repeats these bounds in thousandths (20000..20000000), so keep both
        /// in step.
        /// </summary>
        public static decimal FILTER_4_FCY_Max
        {
            get
            {
                return Constants.FILTER_4_FCY_Max;
            }
        }
                
        public static decimal FILTER_4_FCY_Min
        {
            get
            {
                return Constants.FILTER_4_FCY_Min;
            }
        }
        
        public static decimal FILTER_4_FCY_Default
        {
            get
            {
                return Constants.FILTER_4_FCY_Default;
            }
        }
        
        /// <summary>
        /// The validator enforces this step by requiring whole hundredths.
        /// </summary>
        public static decimal FILTER_4_FCY_Increment
        {
            get
            {
                return Constants.FILTER_4_FCY_Increment;
            }
        }
        
        public static byte FILTER_4_FCY_Precision
        {
            get
            {
                return 2;
            }
        }
        
        public static bool FILTER_4_FCY_ReadOnly
        {
            get
            {
                return false;
            }
        }
        
        public static uint FILTER_4_FCY_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        
        public static string FILTER_4_FCY_Description
        {
            get
            {
                return "FCY";
            }
        }
        
        public static uint FILTER_4_FCY_ParameterNumber
        {
            get
            {
                return Constants.FILTER_4_FCY_ParameterNumber;
            }
        }
        
        public static uint FILTER_4_FCY_MaxParameterSize
        {
            get
            {
                return Constants.FILTER_4_FCY_MaxParameterSize;
            }
        }
        
        public static uint FILTER_4_FCY_PropertyID
        {
            get
            {
                return Constants.FILTER_4_FCY_PropertyID;
            }
        }
        
        public decimal FILTER_4_GAIN
        {
            get
            {
                return _MicrophoneFILTER_4.FILTER_4_GAIN;
            }

            set
			{
                if (IsValidFILTER_4_GAIN(value))
				{
                    _MicrophoneFILTER_4.FILTER_4_GAIN = value;
                    OnPropertyChanged("FILTER_4_GAIN");
                }
            }
        }
        
        public static decimal FILTER_4_GAIN_Max
        {
            get
            {
                return Constants.FILTER_4_GAIN_Max;
            }
        }
                
        public static decimal FILTER_4_GAIN_Min
        {
            get
            {
                return Constants.FILTER_4_GAIN_Min;
            }
        }
        
        public static decimal FILTER_4_GAIN_Default
        {
            get
            {
                return Constants.FILTER_4_GAIN_Default;
            }
        }
        
        public static decimal FILTER_4_GAIN_Increment
        {
            get
            {
                return Constants.FILTER_4_GAIN_Increment;
            }
        }
        
        public static byte FILTER_4_GAIN_Precision
        {
            get
            {
                return 2;
            }
        }
        
        public static bool FILTER_4_GAIN_ReadOnly
        {
            get
            {
                return false;
            }
        }
        
        public static uint FILTER_4_GAIN_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        
        public static string FILTER_4_GAIN_Description
        {
            get
            {
                return "GAIN";
            }
        }
        
        public static uint FILTER_4_GAIN_ParameterNumber
        {
            get
            {
                return Constants.FILTER_4_GAIN_ParameterNumber;
            }
        }
        
        public static uint FILTER_4_GAIN_MaxParameterSize
        {
            get
            {
                return Constants.FILTER_4_GAIN_MaxParameterSize;
            }
        }
        
        public static uint FILTER_4_GAIN_PropertyID
        {
            get
            {
                return Constants.FILTER_4_GAIN_PropertyID;
            }
        }
        
        public decimal FILTER_4_BW
        {
            get
            {
                return _MicrophoneFILTER_4.FILTER_4_BW;
            }

            set
			{
                if (IsValidFILTER_4_BW(value))
				{
                    _MicrophoneFILTER_4.FILTER_4_BW = value;
                    OnPropertyChanged("FILTER_4_BW");
                }
            }
        }
        
        public static decimal FILTER_4_BW_Max
        {
            get
            {
                return Constants.FILTER_4_BW_Max;
            }
        }
                
        public static decimal FILTER_4_BW_Min
        {
            get
            {
                return Constants.FILTER_4_BW_Min;
            }
        }
        
        public static decimal FILTER_4_BW_Default
        {
            get
            {
                return Constants.FILTER_4_BW_Default;
            }
        }
        
        public static decimal FILTER_4_BW_Increment
        {
            get
            {
                return Constants.FILTER_4_BW_Increment;
            }
        }
        
        public static byte FILTER_4_BW_Precision
        {
            get
            {
                return 2;
            }
        }
        
        public static bool FILTER_4_BW_ReadOnly
        {
            get
            {
                return false;
            }
        }
        
        public static uint FILTER_4_BW_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        
        public static string FILTER_4_BW_Description
        {
            get
            {
                return "BW";
            }
        }
        
        public static uint FILTER_4_BW_ParameterNumber
        {
            get
            {
                return Constants.FILTER_4_BW_ParameterNumber;
            }
        }
        
        public static uint FILTER_4_BW_MaxParameterSize
        {
            get
            {
                return Constants.FILTER_4_BW_MaxParameterSize;
            }
        }
        
        public static uint FILTER_4_BW_PropertyID
        {
            get
            {
                return Constants.FILTER_4_BW_PropertyID;
            }
        }
        
        public byte FILTER_4_BYPASS
        {
            get
            {
                return _MicrophoneFILTER_4.FILTER_4_BYPASS;
            }

            set
			{
                if (IsValidFILTER_4_BYPASS(value))
				{
                    _MicrophoneFILTER_4.FILTER_4_BYPASS = value;
                    OnPropertyChanged("FILTER_4_BYPASS");
                }
            }
        }
        
        public static byte FILTER_4_BYPASS_Max
        {
            get
            {
                return Constants.FILTER_4_BYPASS_Max;
            }
        }
                
        public static byte FILTER_4_BYPASS_Min
        {
            get
            {
                return Constants.FILTER_4_BYPASS_Min;
            }
        }
        
        public static byte FILTER_4_BYPASS_Default
        {
            get
            {
                return Constants.FILTER_4_BYPASS_Default;
            }
        }
        
        public static byte FILTER_4_BYPASS_Increment
        {
            get
            {
                return Constants.FILTER_4_BYPASS_Increment;
            }
        }
        
        public static byte FILTER_4_BYPASS_Precision
        {
            get
            {
                return 1;
            }
        }
        
        public static bool FILTER_4_BYPASS_ReadOnly
        {
            get
            {
                return false;
            }
        }
        
        public static uint FILTER_4_BYPASS_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        
        public static string FILTER_4_BYPASS_Description
        {
            get
            {
                return "BYPASS";
            }
        }
        
        public static uint FILTER_4_BYPASS_ParameterNumber
        {
            get
            {
                return Constants.FILTER_4_BYPASS_ParameterNumber;
            }
        }
        
        public static uint FILTER_4_BYPASS_MaxParameterSize
        {
            get
            {
                return Constants.FILTER_4_BYPASS_MaxParameterSize;
            }
        }
        
        public static uint FILTER_4_BYPASS_PropertyID
        {
            get
            {
                return Constants.FILTER_4_BYPASS_PropertyID;
            }
        }
        
        public string FILTER_4_ALL
        {
            get
            {
                return _MicrophoneFILTER_4.FILTER_4_ALL;
            }

            set
			{
                if (IsValidFILTER_4_ALL(value))
				{
                    _MicrophoneFILTER_4.FILTER_4_ALL = value;
                    OnPropertyChanged("FILTER_4_ALL");
                }
            }
        }
        
        /// <summary>
        /// For ALL, Min and Max are string lengths in characters, not values.
        /// </summary>
        public static uint FILTER_4_ALL_Max
        {
            get
            {
                return Constants.FILTER_4_ALL_Max;
            }
        }
                
        public static uint FILTER_4_ALL_Min
        {
            get
            {
                return Constants.FILTER_4_ALL_Min;
            }
        }
        
        public static uint FILTER_4_ALL_Default
        {
            get
            {
                return Constants.FILTER_4_ALL_Default;
            }
        }
        
        public static uint FILTER_4_ALL_Increment
        {
            get
            {
                return Constants.FILTER_4_ALL_Increment;
            }
        }
        
        public static byte FILTER_4_ALL_Precision
        {
            get
            {
                return 1;
            }
        }
        
        public static bool FILTER_4_ALL_ReadOnly
        {
            get
            {
                return false;
            }
        }
        
        public static uint FILTER_4_ALL_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        
        public static string FILTER_4_ALL_Description
        {
            get
            {
                return "ALL";
            }
        }
        
        public static uint FILTER_4_ALL_ParameterNumber
        {
            get
            {
                return Constants.FILTER_4_ALL_ParameterNumber;
            }
        }
        
        public static uint FILTER_4_ALL_MaxParameterSize
        {
            get
            {
                return Constants.FILTER_4_ALL_MaxParameterSize;
            }
        }
        
        public static uint FILTER_4_ALL_PropertyID
        {
            get
            {
                return Constants.FILTER_4_ALL_PropertyID;
            }
        }
        
        public uint ID
        {
            get
            {
                return _MicrophoneFILTER_4.ID;
            }

            set
			{
                if (IsValidID(value))
				{
                    _MicrophoneFILTER_4.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }
        
        /// <summary>
        /// IsValidID refuses anything above this, which is the last 255 values of the uint range.
        /// </summary>
        public static uint ID_Max
        {
            get
            {
                return Constants.ID_Max;
            }
        }
                
        public static uint ID_Min
        {
            get
            {
                return Constants.ID_Min;
            }
        }
        
        public static uint ID_Default
        {
            get
            {
                return Constants.ID_Default;
            }
        }
        
        public static uint ID_Increment
        {
            get
            {
                return Constants.ID_Increment;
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
                return Constants.ID_ParameterNumber;
            }
        }
        
        /// <summary>
        /// ID has no place in the command string, so it adds nothing to GetEPAPayloadLength.
        /// </summary>
        public static uint ID_MaxParameterSize
        {
            get
            {
                return Constants.ID_MaxParameterSize;
            }
        }
        
        public static uint ID_PropertyID
        {
            get
            {
                return Constants.ID_PropertyID;
            }
        }
        
		#endregion
				
		#region Methods
		
        /// <summary>
        /// These values go through the validating setters. TYPE, FCY, GAIN, BW, BYPASS and ID
        /// repeat the matching *_Default properties and must stay in step with them.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            FILTER_4_TYPE = 3;
            FILTER_4_FCY = 1000;
            FILTER_4_GAIN = 0;
            FILTER_4_BW = 3;
            FILTER_4_BYPASS = 1;
            FILTER_4_ALL = "";
            ID = 0;
        }
        
        /// <summary>
        /// Unlike SetPayloadData with isCopy, this also copies ID. Each value is validated again
        /// and raises PropertyChanged.
        /// </summary>
        public void SetValues(CMicrophoneFILTER_4 microphonefilter_4)
        {
            FILTER_4_TYPE = microphonefilter_4.FILTER_4_TYPE;
            FILTER_4_FCY = microphonefilter_4.FILTER_4_FCY;
            FILTER_4_GAIN = microphonefilter_4.FILTER_4_GAIN;
            FILTER_4_BW = microphonefilter_4.FILTER_4_BW;
            FILTER_4_BYPASS = microphonefilter_4.FILTER_4_BYPASS;
            FILTER_4_ALL = microphonefilter_4.FILTER_4_ALL;
			ID = microphonefilter_4.ID;
		}
		
		/// <summary>
		/// The floats are compared exactly, so values that differ only in their last bits are
		/// unequal.
		/// </summary>
		public override bool Equals(Object other)
		{
            return other is CMicrophoneFILTER_4 && _MicrophoneFILTER_4.FILTER_4_TYPE == ((CMicrophoneFILTER_4)other)._MicrophoneFILTER_4.FILTER_4_TYPE && _MicrophoneFILTER_4.FILTER_4_FCY == ((CMicrophoneFILTER_4)other)._MicrophoneFILTER_4.FILTER_4_FCY && _MicrophoneFILTER_4.FILTER_4_GAIN == ((CMicrophoneFILTER_4)other)._MicrophoneFILTER_4.FILTER_4_GAIN && _MicrophoneFILTER_4.FILTER_4_BW == ((CMicrophoneFILTER_4)other)._MicrophoneFILTER_4.FILTER_4_BW && _MicrophoneFILTER_4.FILTER_4_BYPASS == ((CMicrophoneFILTER_4)other)._MicrophoneFILTER_4.FILTER_4_BYPASS && _MicrophoneFILTER_4.FILTER_4_ALL == ((CMicrophoneFILTER_4)other)._MicrophoneFILTER_4.FILTER_4_ALL && _MicrophoneFILTER_4.ID == ((CMicrophoneFILTER_4)other)._MicrophoneFILTER_4.ID;
        }
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
        public virtual bool IsValid()
        {
            return IsValidFILTER_4_TYPE(_MicrophoneFILTER_4.FILTER_4_TYPE) || IsValidFILTER_4_FCY(_MicrophoneFILTER_4.FILTER_4_FCY) || IsValidFILTER_4_GAIN(_MicrophoneFILTER_4.FILTER_4_GAIN) || IsValidFILTER_4_BW(_MicrophoneFILTER_4.FILTER_4_BW) || IsValidFILTER_4_BYPASS(_MicrophoneFILTER_4.FILTER_4_BYPASS) || IsValidFILTER_4_ALL(_MicrophoneFILTER_4.FILTER_4_ALL) || IsValidID(_MicrophoneFILTER_4.ID);
        }

        /// <summary>
        /// Builds a type-33 packet: 14 fixed bytes, then the ALL string block, then a 4-byte ID. It
        /// returns false if any step throws.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool status = true;
            uint offset;
            uint count;
            C1Packet.SPayload tmp;
            
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.MicrophoneFILTER_4,2);
            
            try
            {
                tmp = C1Packet.CreateStringPayload(_MicrophoneFILTER_4.FILTER_4_ALL, 0);

                offset = 0;
                // 14 is 1 (TYPE) + 4 (FCY) + 4 (GAIN) + 4 (BW) + 1 (BYPASS). With a string block
                // of length 5 the buffer is 14 + 5 + 4 = 23 bytes.
                count = (14 + tmp.Header.PayloadLength + 4);

                payload.Payload = new byte[count];
                payload.Payload[offset++] = _MicrophoneFILTER_4.FILTER_4_TYPE;
// BitConverter writes in the host's byte order, and SetPayloadData reads it back the same way.
BitConverter.GetBytes((float)_MicrophoneFILTER_4.FILTER_4_FCY).CopyTo(payload.Payload, offset);
                offset += 4;
BitConverter.GetBytes((float)_MicrophoneFILTER_4.FILTER_4_GAIN).CopyTo(payload.Payload, offset);
                offset += 4;
BitConverter.GetBytes((float)_MicrophoneFILTER_4.FILTER_4_BW).CopyTo(payload.Payload, offset);
                offset += 4;
                payload.Payload[offset++] = _MicrophoneFILTER_4.FILTER_4_BYPASS;
// The string block is copied whole, and offset moves on by its PayloadLength so ID lands right
// after it.
C1Packet.PayloadToByteArray(tmp).CopyTo(payload.Payload, offset);
                offset += tmp.Header.PayloadLength;
BitConverter.GetBytes(_MicrophoneFILTER_4.ID).CopyTo(payload.Payload, offset);
                offset += 4;

                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {

                // The payload keeps its initialised header, but its byte array may be missing or
                // only partly filled.
                status = false;
            }
            return status;
        }
        
        /// <summary>
        /// Reads the layout written by GetPayloadData. The fields are assigned in order, so an
        /// exception partway through leaves the earlier fields already updated.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool status = true;
            uint offset;
            
            // Any other payload type is refused and nothing is changed.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.MicrophoneFILTER_4)
            {
                try
                {
                    offset = 0;
                    // Each value passes through its setter, so an out-of-range byte leaves that
                    // field unchanged and reading carries on.
                    FILTER_4_TYPE = payload.Payload[offset++];
FILTER_4_FCY = (decimal)BitConverter.ToSingle(payload.Payload, (int)offset);
                    offset += 4;
FILTER_4_GAIN = (decimal)BitConverter.ToSingle(payload.Payload, (int)offset);
                    offset += 4;
FILTER_4_BW = (decimal)BitConverter.ToSingle(payload.Payload, (int)offset);
                    offset += 4;
                    FILTER_4_BYPASS = payload.Payload[offset++];
// ByteArrayToPayload advances offset by ref past the string block, which is what makes the
// following ID read line up.
C1Packet.SPayload tmp = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
// The text is decoded as UTF-8. A result longer than 3 characters is refused by the setter.
FILTER_4_ALL = Encoding.UTF8.GetString(tmp.Payload);
                    
                    // With isCopy set, the settings are taken but this object keeps its own ID.
                    if (!isCopy)
                        ID = BitConverter.ToUInt32(payload.Payload, (int)offset);
                    offset += 4;
                }
                catch
                {

                    status = false;
                }
            }
            else
            {

                status = false; 
            }
            return status;  
        }
        
        /// <summary>
        /// Prefix is "blockId,ID,". The lines are appended, so the caller decides whether
        /// configString starts empty.
        /// </summary>
        public virtual void GetEPAConfigString(ref string configString)
        {
            string configBeginning = string.Format("{0},{1},", Constants.MicrophoneFILTER_4_BlockNumber, ID);
           GetEPAConfigString(configBeginning, ref configString);
        }
        
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{	
            // Each line reads prefix, sub-block 10, parameter id, value and CRLF, for example
            // "B,5,10,P,1000\r\n". Values are formatted with the current culture.
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MicrophoneFILTER_4_BlockNumber, Constants.FILTER_4_TYPE_ParameterNumber, FILTER_4_TYPE);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MicrophoneFILTER_4_BlockNumber, Constants.FILTER_4_FCY_ParameterNumber, FILTER_4_FCY);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MicrophoneFILTER_4_BlockNumber, Constants.FILTER_4_GAIN_ParameterNumber, FILTER_4_GAIN);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MicrophoneFILTER_4_BlockNumber, Constants.FILTER_4_BW_ParameterNumber, FILTER_4_BW);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MicrophoneFILTER_4_BlockNumber, Constants.FILTER_4_BYPASS_ParameterNumber, FILTER_4_BYPASS);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MicrophoneFILTER_4_BlockNumber, Constants.FILTER_4_ALL_ParameterNumber, FILTER_4_ALL);
        }
        
        /// <summary>
        /// This assigns rather than appends, with no trailing comma or line break.
        /// </summary>
        public virtual void GetEPAGroupConfigString(ref string configString)
		{
            configString = string.Format("{0},{1}", Constants.MicrophoneFILTER_4_BlockNumber, ID);	
		}
		
		/// <summary>
		/// Only sub-block 10 and parameters 1..6 are handled. Any other pair leaves macrostring as
		/// it was. The output is "prefix,value".
		/// </summary>
		public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
		{
            string suffix = String.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
            switch (subBlockNumber)
            {
                
                case 10:
                    switch (parameterNumber)
                    {
                        case 1: macrostring = String.Format("{0},{1}", prefix, FILTER_4_TYPE); break;
                        case 2: macrostring = String.Format("{0},{1}", prefix, FILTER_4_FCY); break;
                        case 3: macrostring = String.Format("{0},{1}", prefix, FILTER_4_GAIN); break;
                        case 4: macrostring = String.Format("{0},{1}", prefix, FILTER_4_BW); break;
                        case 5: macrostring = String.Format("{0},{1}", prefix, FILTER_4_BYPASS); break;
                        case 6: macrostring = String.Format("{0},{1}", prefix, FILTER_4_ALL); break;
                        default: break;
                    }
                    break;
            }
		}
		
        /// <summary>
        /// The result is 3 + 10 + 7 + 6 + 6 + 3 + 0 = 35.
        /// </summary>
        public virtual void GetEPAPayloadLength(ref string payloadLength)
		{	    
            uint length = FILTER_4_TYPE_MaxParameterSize + FILTER_4_FCY_MaxParameterSize + FILTER_4_GAIN_MaxParameterSize + FILTER_4_BW_MaxParameterSize + FILTER_4_BYPASS_MaxParameterSize + FILTER_4_ALL_MaxParameterSize + ID_MaxParameterSize;
		    payloadLength = string.Format("{0}", length);
		}
		
        /// <summary>
        /// The numeric fields take fixed widths 3, 10, 7, 6 and 6, so ALL starts at character 32.
        /// </summary>
        public virtual void GetEPACommandPayload(ref string payload)
		{
                payload += (C1Packet.ConvertNumberToString(FILTER_4_TYPE, FILTER_4_TYPE_MaxParameterSize, FILTER_4_TYPE.ToString().Length));
                payload += (C1Packet.ConvertNumberToString((double)FILTER_4_FCY, FILTER_4_FCY_MaxParameterSize, FILTER_4_FCY.ToString().Length));
                payload += (C1Packet.ConvertNumberToString((double)FILTER_4_GAIN, FILTER_4_GAIN_MaxParameterSize, FILTER_4_GAIN.ToString().Length));
                payload += (C1Packet.ConvertNumberToString((double)FILTER_4_BW, FILTER_4_BW_MaxParameterSize, FILTER_4_BW.ToString().Length));
                payload += (C1Packet.ConvertNumberToString(FILTER_4_BYPASS, FILTER_4_BYPASS_MaxParameterSize, FILTER_4_BYPASS.ToString().Length));
                // ALL is appended unpadded, so the string is 32 characters plus the length of ALL
                // (0..3).
                payload += (FILTER_4_ALL);
        }
        
        /// <summary>
        /// The fields are read at offsets 0, 3, 13, 20 and 26, then ALL at 32. Values that parse
        /// but fail validation are dropped by the setters.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
		{
            int offset = 0;
            FILTER_4_TYPE = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref offset, FILTER_4_TYPE_MaxParameterSize));
            FILTER_4_FCY = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref offset, FILTER_4_FCY_MaxParameterSize));
            FILTER_4_GAIN = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref offset, FILTER_4_GAIN_MaxParameterSize));
            FILTER_4_BW = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref offset, FILTER_4_BW_MaxParameterSize));
            FILTER_4_BYPASS = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref offset, FILTER_4_BYPASS_MaxParameterSize));
            // At least 35 characters are needed here, otherwise Substring throws
            // ArgumentOutOfRangeException.
            FILTER_4_ALL = payload.Substring(offset, 3);
            offset += 3;
		}
		
        /// <summary>
        /// The step test can never fail for a byte with step 1, so only the 0..11 range decides.
        /// </summary>
        protected bool IsValidFILTER_4_TYPE(byte filter_4_type)
        {
            bool status = true;
            if (filter_4_type < 0 || filter_4_type > 11)
                status = false;
            else if ((filter_4_type - 0) % 1 != 0 && filter_4_type != 11)
                status = false;
            return status;
        }

        protected bool IsValidFILTER_4_FCY(decimal filter_4_fcy)
        {
            bool status = true;
            // The value is scaled to thousandths and rounded to a long, then must be a multiple of
            // 10, meaning whole hundredths. 1000.25 gives 1000250, which is accepted. 1000.255
            // gives 1000255, which is refused. NaN or infinity make Convert.ToInt64 throw
            // OverflowException rather than return false.
            if (Convert.ToInt64(filter_4_fcy * 1000) < Convert.ToInt64(20000) || Convert.ToInt64(filter_4_fcy * 1000) > Convert.ToInt64(20000*1000))
                status = false;
            else if (Convert.ToInt64(filter_4_fcy * 1000) % Convert.ToInt64(10) != 0 && filter_4_fcy != 20000) 
                status = false;
            return status;
        }

        protected bool IsValidFILTER_4_GAIN(decimal filter_4_gain)
        {
            bool status = true;
            // C# keeps the sign on %, so -3.505 gives -3505 % 10 = -5 and is refused, while -3.5
            // gives -3500 and passes.
            if (Convert.ToInt64(filter_4_gain * 1000) < Convert.ToInt64(-15000) || Convert.ToInt64(filter_4_gain * 1000) > Convert.ToInt64(15000))
                status = false;
            else if (Convert.ToInt64(filter_4_gain * 1000) % Convert.ToInt64(10) != 0 && filter_4_gain != 15) 
                status = false;
            return status;
        }

        protected bool IsValidFILTER_4_BW(decimal filter_4_bw)
        {
            bool status = true;
            // The scale is the same as FCY. 0 to 5000 thousandths means 0..5 in steps of 0.01.
            if (Convert.ToInt64(filter_4_bw * 1000) < Convert.ToInt64(0) || Convert.ToInt64(filter_4_bw * 1000) > Convert.ToInt64(5000))
                status = false;
            else if (Convert.ToInt64(filter_4_bw * 1000) % Convert.ToInt64(10) != 0 && filter_4_bw != 5) 
                status = false;
            return status;
        }

        protected bool IsValidFILTER_4_BYPASS(byte filter_4_bypass)
        {
            bool status = true;
            if (filter_4_bypass < 0 || filter_4_bypass > 1)
                status = false;
            else if ((filter_4_bypass - 0) % 1 != 0 && filter_4_bypass != 1)
                status = false;
            return status;
        }

        protected bool IsValidFILTER_4_ALL(string filter_4_all)
        {
            bool status = true;
            // Null is refused and empty is allowed. Only the upper bound of 3 characters can fail
            // on length.
            if (filter_4_all == null || filter_4_all.Length < 0 || filter_4_all.Length > 3)
                status = false;
            return status;
        }

        protected bool IsValidID(uint id)
        {
            bool status = true;
            // This accepts 0..4294967040. The step test never fails for a uint with step 1.
            if (id < 0 || id > 4294967040)
                status = false;
            else if ((id - 0) % 1 != 0 && id != 4294967040)
                status = false;
            return status;
        }
        
		#endregion

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // The local copy keeps an unsubscribe on another thread from nulling the handler
            // between the check and the call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(name));
        }
    }
    #endregion
}
