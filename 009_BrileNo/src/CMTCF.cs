/*
 * Holds one record made of a decimal message length, a message string and an unsigned ID. It
 * checks each value as it is set and converts the record to and from a binary payload and
 * comma-separated EPA text. Each property setter clamps or checks its input with the matching
 * IsValid method. Only a value that passes is stored in the private struct and raises
 * PropertyChanged; a rejected value leaves the old one in place and raises no event. The static
 * _Max, _Min, _Default and related properties publish the same limits the setters enforce.
 * GetPayloadData must match SetPayloadData byte for byte, and GetEPACommandPayload must match
 * SetEPACommandPayload.
 */
namespace BrileNo {
	using System;
	using System.Runtime.InteropServices;
	using System.Collections.Generic;
	using System.ComponentModel;
	using BrileNo;
	
	public class CMTCF : IMTCF, INotifyPropertyChanged {
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
		private struct SMTCF {
			public decimal MTCF_MSGL;
			public string MTCF_MSG;
			public uint ID;
		}
		
		private SMTCF _MTCF;
		
		public CMTCF() {
			// Gives the string a non-null value before SetDefaultValues runs its setters.
			_MTCF.MTCF_MSG = string.Empty;
			SetDefaultValues();
		}
		
		/// <summary>
		/// Copy constructor: defaults are applied first, then each property is copied through its
		/// setter, so the copied values are checked again.
		/// </summary>
		public CMTCF(CMTCF mtcf) : this() {
			SetValues(mtcf);
		}
		
		~CMTCF() {}
		
		public decimal MTCF_MSGL {
			get {
				return _MTCF.MTCF_MSGL;
			}
			// Out-of-range input is clamped before validation, so 12345 is stored as 9999.00. An
			// in-range value with a third decimal place, such as 1.234, fails the step check and
			// is dropped.
			set {
				decimal tempValue = value;
				if (tempValue > 9999.00M) {
					tempValue = 9999.00M;
				}
				if (tempValue < -999.00M) {
					tempValue = -999.00M;
				}
				if (IsValidMTCF_MSGL(tempValue)) 
				{
					_MTCF.MTCF_MSGL = tempValue;
					this.OnPropertyChanged("MTCF_MSGL");
				}
			}
		}
		
		public string MTCF_MSG {
			get {
				return _MTCF.MTCF_MSG;
			}
			// A null string, or one longer than 8192 characters, is rejected and the current
			// message is kept.
			set {
				string tempValue = value;
				if (IsValidMTCF_MSG(tempValue)) 
				{
					_MTCF.MTCF_MSG = tempValue;
					this.OnPropertyChanged("MTCF_MSG");
				}
			}
		}
		
		public uint ID {
			get {
				return _MTCF.ID;
			}
			set {
				uint tempValue = value;
				if (tempValue > 4294967040) {
					tempValue = 4294967040;
				}
				if (tempValue < 0) {
					tempValue = 0;
				}
				if (IsValidID(tempValue)) 
				{
					_MTCF.ID = tempValue;
					this.OnPropertyChanged("ID");
				}
			}
		}
		
		public static decimal MTCF_MSGL_Max {
			get {
				return 9999.00M;
			}
		}
		
		public static decimal MTCF_MSGL_Min {
			get {
				return -999.00M;
			}
		}
		
		public static decimal MTCF_MSGL_Default {
			get {
				return 0.00M;
			}
		}
		
		public static decimal MTCF_MSGL_Increment {
			get {
				return 0.01M;
			}
		}
		
		public static byte MTCF_MSGL_Precision {
			get {
				return 1;
			}
		}
		
		public static bool MTCF_MSGL_ReadOnly {
			get {
				return false;
			}
		}
		
		public static uint MTCF_MSGL_ArrayCount {
			get {
				return 0;
			}
		}
		
		public static string MTCF_MSGL_Description {
			get {
				return "Message Length";
			}
		}
		
		public static uint MTCF_MSGL_ParameterNumber {
			get {
				return 0;
			}
		}
		
		public static uint MTCF_MSGL_MaxParameterSize {
			get {
				return 4;
			}
		}
		
		public static uint MTCF_MSGL_PropertyID {
			get {
				return 163;
			}
		}
		
		public static uint MTCF_MSG_Max {
			get {
				return 8192;
			}
		}
		
		public static uint MTCF_MSG_Min {
			get {
				return 0;
			}
		}
		
		public static uint MTCF_MSG_Default {
			get {
				return 0;
			}
		}
		
		public static uint MTCF_MSG_Increment {
			get {
				return 1;
			}
		}
		
		public static byte MTCF_MSG_Precision {
			get {
				return 1;
			}
		}
		
		public static bool MTCF_MSG_ReadOnly {
			get {
				return false;
			}
		}
		
		public static uint MTCF_MSG_ArrayCount {
			get {
				return 0;
			}
		}
		
		public static string MTCF_MSG_Description {
			get {
				return "Message";
			}
		}
		
		public static uint MTCF_MSG_ParameterNumber {
			get {
				return 1;
			}
		}
		
		public static uint MTCF_MSG_MaxParameterSize {
			get {
				return 0;
			}
		}
		
		public static uint MTCF_MSG_PropertyID {
			get {
				return 164;
			}
		}
		
		public static uint ID_Max {
			get {
				return 4294967040;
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
		
		
		public virtual void SetDefaultValues() {
			MTCF_MSGL = 0.00M;
			MTCF_MSG = "";
			ID = 0;
		}
		
		/// <summary>
		/// Assigns through the setters, so each value is validated and raises its own
		/// PropertyChanged.
		/// </summary>
		public void SetValues( CMTCF mtcf ) {
			MTCF_MSGL = mtcf.MTCF_MSGL;
			MTCF_MSG = mtcf.MTCF_MSG;
			ID = mtcf.ID;
		}
		
		public override bool Equals( object other ) {
			return other is CMTCF
				&&  _MTCF.MTCF_MSGL == ((CMTCF)other)._MTCF.MTCF_MSGL
				&&  _MTCF.MTCF_MSG == ((CMTCF)other)._MTCF.MTCF_MSG
				&&  _MTCF.ID == ((CMTCF)other)._MTCF.ID;
		}
		
		public override int GetHashCode() {
			return base.GetHashCode();
		}
		
		
		public virtual bool IsValid() {
			return  IsValidMTCF_MSGL( _MTCF.MTCF_MSGL ) 
				||  IsValidMTCF_MSG( _MTCF.MTCF_MSG ) 
				||  IsValidID( _MTCF.ID );
		}
		
		/// <summary>
		/// Builds the layout that SetPayloadData reads back: a 16-byte slot for MTCF_MSGL with its
		/// float bytes at the start, then the message as a nested string payload, then the 4-byte
		/// ID. Any exception sets the result to false instead of propagating.
		/// </summary>
		public virtual bool GetPayloadData( out C1Packet.SPayload payload ) {
			bool success = true;
			
			C1Packet.InitPayload( out payload, (ushort)Constants.EDataType.MTCF, 0x02 );
			
			try {
				C1Packet.SPayload MTCF_MSGPayload = C1Packet.CreateStringPayload(_MTCF.MTCF_MSG, 0);
				
				uint Offset = 0;
				// If the nested message payload reports a PayloadLength of 10, the buffer is 16 +
				// 10 + 4 = 30 bytes.
				uint TotalSize = (16 	// MTCF_MSGL
					+ MTCF_MSGPayload.Header.PayloadLength
					+ 4);
				payload.Payload = new byte [TotalSize];
				
				BitConverter.GetBytes( (float)_MTCF.MTCF_MSGL ).CopyTo( payload.Payload, Offset );
				Offset += 16;
				
				C1Packet.PayloadToByteArray(MTCF_MSGPayload).CopyTo(payload.Payload, Offset);
				Offset += MTCF_MSGPayload.Header.PayloadLength;
				
				BitConverter.GetBytes( _MTCF.ID ).CopyTo( payload.Payload, Offset );
				Offset += 4;
				
				C1Packet.CalculatePayloadLength( ref payload );
			} catch {
				success = false;
			}
			
			return success;
		}
		
		/// <summary>
		/// Returns false without changing anything when the payload type is not MTCF. Fields are
		/// assigned in order, so an exception partway through can leave MTCF_MSGL or MTCF_MSG
		/// already updated.
		/// </summary>
		public virtual bool SetPayloadData( C1Packet.SPayload payload, bool isCopy=false ) {
			bool success = true;
			
			if( payload.Header.PayloadType == (ushort)Constants.EDataType.MTCF ) {
				try {
					uint Offset = 0;
					// The float is converted to decimal and then goes through the MTCF_MSGL
					// setter, so a value off the 0.01 step can be ignored.
					MTCF_MSGL = Convert.ToDecimal(BitConverter.ToSingle(payload.Payload, (int)Offset));
					Offset += 16;
					
					
					// ByteArrayToPayload advances Offset past the nested payload by ref, which is
					// how the ID position is found.
					C1Packet.SPayload MTCF_MSGPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref Offset);
					MTCF_MSG = System.Text.Encoding.UTF8.GetString(MTCF_MSGPayload.Payload);
					
					
					// When isCopy is true the current ID is kept, while Offset still advances so
					// the layout stays aligned.
					if(! isCopy) {
						ID = BitConverter.ToUInt32(payload.Payload, (int)Offset);
					}
					Offset += 4;
					
				} catch {
					success = false;
				}
				
			} else {
				success = false;
			}
			
			
			return success;
		}
		
		/// <summary>
		/// Prefixes each line with the block number and this record's ID; for example, block 7 and
		/// ID 3 give "7,3,".
		/// </summary>
		public virtual void GetEPAConfigString( ref string configString ) {
			string ConfigString = string.Format("{0},{1},", Constants.MTCF_BlockNumber, ID);
			GetEPAConfigString( ConfigString, ref configString );
		}
		
		public virtual void GetEPAConfigString( string configBeginning, ref string configString ) {
			// Writes one CRLF-terminated line per parameter, appended to whatever configString
			// already holds.
			configString = configString + string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MTCF_BlockNumber, Constants.MTCF_MSGL_ParameterNumber, MTCF_MSGL);
			configString = configString + string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MTCF_BlockNumber, Constants.MTCF_MSG_ParameterNumber, MTCF_MSG);
			
		}
		
		public virtual void GetEPAGroupConfigString( ref string configString ) {
			configString = string.Format("{0},{1}", Constants.MTCF_BlockNumber, ID);
		}
		
		/// <summary>
		/// Only sub-block 0 with parameter 0 or 1 sets macrostring; any other combination leaves it
		/// unchanged.
		/// </summary>
		public virtual void GetEPAMacroString( string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring ) {
			String.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
			if (subBlockNumber == 0) {
				switch( parameterNumber ) {
					case 0:
						macrostring = string.Format("{0},{1}", prefix, _MTCF.MTCF_MSGL);
						break;
					case 1:
						macrostring = string.Format("{0},{1}", prefix, _MTCF.MTCF_MSG);
						break;
				}
				
			}
			
		}
		
		public virtual void GetEPAPayloadLength( ref string payloadLength ) {
			// 4 + 0 + 0, so the reported length is always "4".
			uint Length = MTCF_MSGL_MaxParameterSize + MTCF_MSG_MaxParameterSize + ID_MaxParameterSize;
			payloadLength = string.Format("{0}", Length);
		}
		
		/// <summary>
		/// The number is written first with width MTCF_MSGL_MaxParameterSize, and the message
		/// follows with no separator; SetEPACommandPayload depends on this order.
		/// </summary>
		public virtual void GetEPACommandPayload( ref string payload ) {
			payload = payload + C1Packet.ConvertNumberToString((double)MTCF_MSGL, MTCF_MSGL_MaxParameterSize, MTCF_MSGL.ToString().Length);
			payload = payload + MTCF_MSG;
		}
		
		/// <summary>
		/// ConvertStringToNumber moves i past the number, and everything after it becomes the
		/// message.
		/// </summary>
		public virtual void SetEPACommandPayload( string payload ) {
			int i = 0;
			MTCF_MSGL = (decimal)C1Packet.ConvertStringToNumber(payload, ref i, MTCF_MSGL_MaxParameterSize);
			MTCF_MSG = payload.Substring(i);
		}
		
		#region Property Validation Methods
		/// <summary>
		/// Works in thousandths. 1.23 becomes 1230, a multiple of 10, and passes; 1.234 becomes
		/// 1234 and fails. The range check allows -999000 to 9999000.
		/// </summary>
		protected bool IsValidMTCF_MSGL(decimal mtcf_msgl) {
			bool result = true;
			
			if ((Convert.ToInt64((mtcf_msgl * 1000)) < Convert.ToInt64(-999000.00M))
				|| (Convert.ToInt64((mtcf_msgl * 1000)) > Convert.ToInt64(9999000.00M)))
			{
				result = false;
			}
			else if ((Convert.ToInt64((mtcf_msgl * 1000)) % Convert.ToInt64(10.00M) != 0)
					 && mtcf_msgl != 9999.00M)
			{
				result = false;
			}
			
			return result;
		}
		
		protected bool IsValidMTCF_MSG(string mtcf_msg) {
			bool result = true;
			
			if (mtcf_msg == null || mtcf_msg.Length < 0 || mtcf_msg.Length > 8192) {
				result = false;
			}
			
			return result;
		}
		
		/// <summary>
		/// Accepts any uint up to 4294967040.
		/// </summary>
		protected bool IsValidID(uint id) {
			bool result = true;
			
			if (id < 0 || id > 4294967040)
			{
				result = false;
			}
			else if (((id - 0) % 1 != 0) && id != 4294967040)
			{
				result = false;
			}
			
			return result;
		}
		#endregion
		#region INotifyPropertyChanged Implementation
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Raises the event only when a handler is attached.
		/// </summary>
		protected void OnPropertyChanged(string name)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
		#endregion
		
	}
}
