/*
 * Holds one heartbeat record (a box number, a message length, a text message and an ID) and
 * converts it to and from a binary payload and text command and config strings. Every write goes
 * through a property setter that runs the matching IsValid* check. A rejected value is dropped
 * silently; an accepted one raises PropertyChanged. The constructors, SetValues and both
 * Set*Payload* methods therefore share that filtering. GetPayloadData and SetPayloadData must
 * agree on the field order: BXN, MSGL, the nested message block, then ID.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Text;

using System.Collections.Generic;

namespace DorbeMex {
	public class CHEARTBEAT : IHEARTBEAT, INotifyPropertyChanged {
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SHEARTBEAT {
			public float HEARTBEAT_BXN;													// Box Number
			public float HEARTBEAT_MSGL;												// Message Length
			public string HEARTBEAT_MSG;												// Message
			public uint ID;
		}

		private SHEARTBEAT _HEARTBEAT;
		
		public CHEARTBEAT() {
			// The struct's string field starts null, so this keeps the message non-null even if an
			// overriding SetDefaultValues skips it.
			_HEARTBEAT.HEARTBEAT_MSG = string.Empty;
			SetDefaultValues();
		}

		/// <summary>
		/// this() applies the defaults first, then SetValues copies through the setters; heartbeat
		/// must not be null.
		/// </summary>
		public CHEARTBEAT(CHEARTBEAT heartbeat) : this() {
			SetValues(heartbeat);
		}

		~CHEARTBEAT() {
		}

		public float HEARTBEAT_BXN {
			get { return _HEARTBEAT.HEARTBEAT_BXN; }
			// An out-of-range or off-step value is ignored: the field keeps its old value and no
			// event is raised. An accepted value raises the event even when it equals the current
			// one.
			set { 
				if(IsValidHEARTBEAT_BXN(value)) {
					_HEARTBEAT.HEARTBEAT_BXN = value; 
					OnPropertyChanged("HEARTBEAT_BXN");
				}
			}
		}
		public float HEARTBEAT_MSGL {
			get { return _HEARTBEAT.HEARTBEAT_MSGL; }
			set { 
				if(IsValidHEARTBEAT_MSGL(value)) {
					_HEARTBEAT.HEARTBEAT_MSGL = value; 
					OnPropertyChanged("HEARTBEAT_MSGL");
				}
			}
		}
		public string HEARTBEAT_MSG {
			get { return _HEARTBEAT.HEARTBEAT_MSG; }
			set { 
				if(IsValidHEARTBEAT_MSG(value)) {
					_HEARTBEAT.HEARTBEAT_MSG = value; 
					OnPropertyChanged("HEARTBEAT_MSG");
				}
			}
		}
		public uint ID {
			get { return _HEARTBEAT.ID; }
			set { 
				if(IsValidID(value)) {
					_HEARTBEAT.ID = value; 
					OnPropertyChanged("ID");
				}
			}
		}

		/// <summary>
		/// IsValidHEARTBEAT_BXN does not read these properties and uses its own literals (-999,
		/// 9999, 0.01), so a change here must be made there too.
		/// </summary>
		public static float HEARTBEAT_BXN_Max {
			get { return (float)(9999.0F); }
		}
		public static float HEARTBEAT_BXN_Min {
			get { return (float)(-999.0F); }
		}
		public static float HEARTBEAT_BXN_Default {
			get { return (float)(0.0F); }
		}
		public static float HEARTBEAT_BXN_Increment {
			get { return (float)(1.0F / 100.0F); }
		}
		public static byte HEARTBEAT_BXN_Precision {
			get { return 1; }
		}
		public static bool HEARTBEAT_BXN_ReadOnly {
			get { return false; }
		}
		public static uint HEARTBEAT_BXN_ArrayCount {
			get { return 0; }
		}
		public static string HEARTBEAT_BXN_Description {
			get { return "Box Number"; }
		}
		public static uint HEARTBEAT_BXN_ParameterNumber {
			get { return 0; }
		}
		/// <summary>
		/// Read by GetEPAPayloadLength and passed as the field width to
		/// C1Packet.ConvertNumberToString in GetEPACommandPayload.
		/// </summary>
		public static uint HEARTBEAT_BXN_MaxParameterSize {
			get { return 4; }
		}
		public static uint HEARTBEAT_BXN_PropertyID {
			get { return 249; }
		}

		public static float HEARTBEAT_MSGL_Max {
			get { return (float)(9999.0F); }
		}
		public static float HEARTBEAT_MSGL_Min {
			get { return (float)(-999.0F); }
		}
		public static float HEARTBEAT_MSGL_Default {
			get { return (float)(0.0F); }
		}
		public static float HEARTBEAT_MSGL_Increment {
			get { return (float)(1.0F / 100.0F); }
		}
		public static byte HEARTBEAT_MSGL_Precision {
			get { return 1; }
		}
		public static bool HEARTBEAT_MSGL_ReadOnly {
			get { return false; }
		}
		public static uint HEARTBEAT_MSGL_ArrayCount {
			get { return 0; }
		}
		public static string HEARTBEAT_MSGL_Description {
			get { return "Message Length"; }
		}
		public static uint HEARTBEAT_MSGL_ParameterNumber {
			get { return 1; }
		}
		public static uint HEARTBEAT_MSGL_MaxParameterSize {
			get { return 4; }
		}
		public static uint HEARTBEAT_MSGL_PropertyID {
			get { return 250; }
		}

		/// <summary>
		/// Matches the 8192-character ceiling in IsValidHEARTBEAT_MSG; for the message this bounds
		/// the length in characters.
		/// </summary>
		public static uint HEARTBEAT_MSG_Max {
			get { return 8192; }
		}
		public static uint HEARTBEAT_MSG_Min {
			get { return 0; }
		}
		public static uint HEARTBEAT_MSG_Default {
			get { return 0; }
		}
		public static uint HEARTBEAT_MSG_Increment {
			get { return 1; }
		}
		public static byte HEARTBEAT_MSG_Precision {
			get { return 1; }
		}
		public static bool HEARTBEAT_MSG_ReadOnly {
			get { return false; }
		}
		public static uint HEARTBEAT_MSG_ArrayCount {
			get { return 0; }
		}
		public static string HEARTBEAT_MSG_Description {
			get { return "Message"; }
		}
		public static uint HEARTBEAT_MSG_ParameterNumber {
			get { return 2; }
		}
		public static uint HEARTBEAT_MSG_MaxParameterSize {
			// Zero, so GetEPAPayloadLength adds nothing for the variable-length message.
			get { return 0; }
		}
		public static uint HEARTBEAT_MSG_PropertyID {
			get { return 251; }
		}

		/// <summary>
		/// 4294967040.0F is exactly representable as a float, so the cast yields 4294967040, the
		/// same ceiling IsValidID tests.
		/// </summary>
		public static uint ID_Max {
			get { return (uint)(4294967040.0F); }
		}
		public static uint ID_Min {
			get { return (uint)(0.0F); }
		}
		public static uint ID_Default {
			get { return (uint)(0.0F); }
		}
		public static uint ID_Increment {
			get { return (uint)(1.0F); }
		}
		public static byte ID_Precision {
			get { return 1; }
		}
		public static bool ID_ReadOnly {
			get { return false; }
		}
		public static uint ID_ArrayCount {
			get { return 0; }
		}
		public static string ID_Description {
			get { return ""; }
		}
		public static uint ID_ParameterNumber {
			get { return 0; }
		}
		public static uint ID_MaxParameterSize {
			get { return 0; }
		}
		public static uint ID_PropertyID {
			get { return 257; }
		}

		/// <summary>
		/// Assigns through the setters, so each default must pass its own check; 0, 0, the empty
		/// string and 0 all do.
		/// </summary>
		public virtual void SetDefaultValues() {
			HEARTBEAT_BXN = (float)(0.0F);
			HEARTBEAT_MSGL = (float)(0.0F);
			HEARTBEAT_MSG = "";
			ID = (uint)(0.0F);
		}

		/// <summary>
		/// Strings are immutable, so sharing the HEARTBEAT_MSG reference lets neither object affect
		/// the other.
		/// </summary>
		public void SetValues(CHEARTBEAT heartbeat) {
			HEARTBEAT_BXN = heartbeat.HEARTBEAT_BXN;
			HEARTBEAT_MSGL = heartbeat.HEARTBEAT_MSGL;
			HEARTBEAT_MSG = heartbeat.HEARTBEAT_MSG;
			ID = heartbeat.ID;
		}

		/// <summary>
		/// Floats compare with ==, so 0.0 and -0.0 match; the message uses string value equality.
		/// </summary>
		public override bool Equals(object other) {
			if(other is CHEARTBEAT && _HEARTBEAT.HEARTBEAT_BXN == ((CHEARTBEAT)other)._HEARTBEAT.HEARTBEAT_BXN && _HEARTBEAT.HEARTBEAT_MSGL == ((CHEARTBEAT)other)._HEARTBEAT.HEARTBEAT_MSGL && _HEARTBEAT.HEARTBEAT_MSG == ((CHEARTBEAT)other)._HEARTBEAT.HEARTBEAT_MSG && _HEARTBEAT.ID == ((CHEARTBEAT)other)._HEARTBEAT.ID)
				return true;
			else
				return false;
		}

		public override int GetHashCode() {
			unchecked {
				int hash = 17;
				// +0.0 and -0.0 are equal under the == that Equals uses, so mapping both to 0
				// keeps their hashes equal too.
				hash = hash * 31 + (_HEARTBEAT.HEARTBEAT_BXN == 0.0F ? 0 : _HEARTBEAT.HEARTBEAT_BXN.GetHashCode());
				hash = hash * 31 + (_HEARTBEAT.HEARTBEAT_MSGL == 0.0F ? 0 : _HEARTBEAT.HEARTBEAT_MSGL.GetHashCode());
				hash = hash * 31 + (_HEARTBEAT.HEARTBEAT_MSG == null ? 0 : _HEARTBEAT.HEARTBEAT_MSG.GetHashCode());
				hash = hash * 31 + _HEARTBEAT.ID.GetHashCode();
				return hash;
			}
		}

		public virtual bool IsValid() {
			return IsValidHEARTBEAT_BXN(_HEARTBEAT.HEARTBEAT_BXN) || IsValidHEARTBEAT_MSGL(_HEARTBEAT.HEARTBEAT_MSGL) || IsValidHEARTBEAT_MSG(_HEARTBEAT.HEARTBEAT_MSG) || IsValidID(_HEARTBEAT.ID);
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload) {
			bool Result = true;

			// The header is set before the try block, so on failure the caller still gets a typed
			// payload and the method returns false.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.HEARTBEAT, 1);
			try {
				// Serializes the message as its own nested payload block; that block's header
				// PayloadLength is the number of bytes reserved for it below.
				C1Packet.SPayload tempPayLoad = C1Packet.CreateStringPayload(_HEARTBEAT.HEARTBEAT_MSG, 0);

				uint i = 0;
				// Prepare payload buffer
				uint payloadLen = 2 * sizeof(float) + tempPayLoad.Header.PayloadLength + sizeof(uint);
				// Example: a nested message block of N bytes gives a body of 4 + 4 + N + 4 bytes,
				// with fields at offsets 0, 4, 8 and 8 + N.
				payload.Payload = new byte[payloadLen];
				// Copy data to payload
				BitConverter.GetBytes(_HEARTBEAT.HEARTBEAT_BXN).CopyTo(payload.Payload, i);
				i += sizeof(float);
				// BitConverter writes in the machine's byte order, so the reader must use the same
				// order.
				BitConverter.GetBytes(_HEARTBEAT.HEARTBEAT_MSGL).CopyTo(payload.Payload, i);
				i += sizeof(float);
				C1Packet.PayloadToByteArray(tempPayLoad).CopyTo(payload.Payload, i);
				i += tempPayLoad.Header.PayloadLength;
				BitConverter.GetBytes(_HEARTBEAT.ID).CopyTo(payload.Payload, i);
				i += sizeof(uint);
				// Runs after the body is filled so the header reflects the final buffer.
				C1Packet.CalculatePayloadLength(ref payload);
			} catch {
				Result = false;
			}

			return Result;
		}
		
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false) {
			bool Result = true;

			// Any other payload type returns false without touching the fields.
			if(payload.Header.PayloadType == (byte)Constants.EDataType.HEARTBEAT) {
				try {
					uint i = 0;
					// Each value goes through its setter. A decoded value that fails validation is
					// dropped, the old value stays, and parsing continues.
					HEARTBEAT_BXN = BitConverter.ToSingle(payload.Payload, (int)i);
					i += sizeof(float);
					HEARTBEAT_MSGL = BitConverter.ToSingle(payload.Payload, (int)i);
					i += sizeof(float);
					// ByteArrayToPayload advances i past the nested message block, which leaves i
					// at the ID's offset.
					C1Packet.SPayload tempPayLoad = C1Packet.ByteArrayToPayload(payload.Payload, ref i);
					// Decoded as UTF-8; a result longer than 8192 characters is rejected by the
					// setter.
					HEARTBEAT_MSG = Encoding.UTF8.GetString(tempPayLoad.Payload);
					// With isCopy set, the current ID is kept, so copying content from another
					// record does not overwrite this record's ID.
					if(!isCopy)
						ID = BitConverter.ToUInt32(payload.Payload, (int)i);
					i += sizeof(uint);
				} catch {
					// A buffer too short for any field throws, and the exception is caught here.
					// The method returns false, and the fields already read stay updated.
					Result = false;
				}
			} else {
				Result = false;
			}

			return Result;
		}

		public virtual void GetEPAConfigString(ref string configString) {
			// Example: block number B and ID 5 give the prefix "B,5,".
			string configBeginning = string.Format("{0},{1},", Constants.HEARTBEAT_BlockNumber, ID);

			this.GetEPAConfigString(configBeginning, ref configString);
		}

		public virtual void GetEPAConfigString(string configBeginning, ref string configString) {
			// Appends one CRLF-terminated line for each of BXN, MSGL and MSG. Each line holds the
			// prefix, the block number, the parameter number and the value; ID appears only inside
			// the prefix.
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.HEARTBEAT_BlockNumber, Constants.HEARTBEAT_BXN_ParameterNumber, HEARTBEAT_BXN);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.HEARTBEAT_BlockNumber, Constants.HEARTBEAT_MSGL_ParameterNumber, HEARTBEAT_MSGL);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.HEARTBEAT_BlockNumber, Constants.HEARTBEAT_MSG_ParameterNumber, HEARTBEAT_MSG);
		}

		public virtual void GetEPAGroupConfigString(ref string configString) {
			// Overwrites configString, while GetEPAConfigString appends to it.
			configString = string.Format("{0},{1}", Constants.HEARTBEAT_BlockNumber, ID);
		}

		public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring) {
			string configBeginning = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
			// Only sub-block 0 with parameter 0, 1 or 2 sets macrostring; any other combination
			// leaves the caller's string unchanged. Example: prefix "P", parameter 1 and MSGL 12.5
			// give "P,12.5".
			if(subBlockNumber == 0) {
				switch(parameterNumber) {
					case 0: macrostring = string.Format("{0},{1}", prefix, HEARTBEAT_BXN);
						break;
					case 1: macrostring = string.Format("{0},{1}", prefix, HEARTBEAT_MSGL);
						break;
					case 2: macrostring = string.Format("{0},{1}", prefix, HEARTBEAT_MSG);
						break;
				}
			}
		}

		public virtual void GetEPAPayloadLength(ref string payloadLength) {
			// Sums the fixed field widths: 4 + 4 + 0 + 0 = 8, so payloadLength becomes "8".
			uint PayloadLen = HEARTBEAT_BXN_MaxParameterSize + HEARTBEAT_MSGL_MaxParameterSize + HEARTBEAT_MSG_MaxParameterSize + ID_MaxParameterSize;

			payloadLength = string.Format("{0}", PayloadLen);
		}

		public virtual void GetEPACommandPayload(ref string payload) {
			// string length has to be measured explicitly, since it can contain zeroes which could be confused with end of a c-string
			payload += C1Packet.ConvertNumberToString(HEARTBEAT_BXN, HEARTBEAT_BXN_MaxParameterSize, HEARTBEAT_BXN.ToString().Length);
			payload += C1Packet.ConvertNumberToString(HEARTBEAT_MSGL, HEARTBEAT_MSGL_MaxParameterSize, HEARTBEAT_MSGL.ToString().Length);
			// The message has no length field and runs to the end, so it must stay last;
			// SetEPACommandPayload takes everything after the two numbers as the message.
			payload += HEARTBEAT_MSG;
		}

		public virtual void SetEPACommandPayload(string payload) {
			int CurPos = 0;
			// CurPos carries the read position from field to field, so the reads must keep the
			// order GetEPACommandPayload writes.
			HEARTBEAT_BXN = Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref CurPos, HEARTBEAT_BXN_MaxParameterSize));
			HEARTBEAT_MSGL = Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref CurPos, HEARTBEAT_MSGL_MaxParameterSize));
			HEARTBEAT_MSG = payload.Substring(CurPos);
		}

		protected bool IsValidHEARTBEAT_BXN(float heartbeat_bxn) {
			bool Result = true;
			// Scales by 1000 and rounds to Int64 so the range test runs on integers: -999..9999
			// becomes -999000..9999000.
			if(Convert.ToInt64(heartbeat_bxn * 1000.0F) < Convert.ToInt64((float)(-999.0F * 1000.0F)) || Convert.ToInt64(heartbeat_bxn * 1000.0F) >  Convert.ToInt64((float)(9999.0F * 1000.0F))) {
				Result = false;
			} else if(Convert.ToInt64(heartbeat_bxn * 1000.0F) % Convert.ToInt64((float)(1.0F / 100.0F * 1000.0F)) != 0 && heartbeat_bxn != 9999.0F) {
					Result = false;
			
			}
			return Result;
		}
		protected bool IsValidHEARTBEAT_MSGL(float heartbeat_msgl) {
			bool Result = true;
			// Same scaled range and 0.01 step rules as IsValidHEARTBEAT_BXN.
			if(Convert.ToInt64(heartbeat_msgl * 1000.0F) < Convert.ToInt64((float)(-999.0F * 1000.0F)) || Convert.ToInt64(heartbeat_msgl * 1000.0F) >  Convert.ToInt64((float)(9999.0F * 1000.0F))) {
				Result = false;
			} else if(Convert.ToInt64(heartbeat_msgl * 1000.0F) % Convert.ToInt64((float)(1.0F / 100.0F * 1000.0F)) != 0 && heartbeat_msgl != 9999.0F) {
					Result = false;
			
			}
			return Result;
		}
		protected bool IsValidHEARTBEAT_MSG(string heartbeat_msg) {
			bool Result = true;
			// Null is rejected, as is any string longer than 8192 characters; the empty string
			// passes.
			if(heartbeat_msg == null || ((uint)(heartbeat_msg.Length) < 0 || (uint)(heartbeat_msg.Length) > 8192)) {
				Result = false;
			} else if((uint)(heartbeat_msg.Length) % 1 != 0 && (uint)(heartbeat_msg.Length) != 8192) {
					Result = false;
			
			}
			return Result;
		}
		protected bool IsValidID(uint id) {
			bool Result = true;
			// Accepts 0 through 4294967040, so the setter ignores the 255 uint values above that.
			if(id < 0 || id > 4294967040) {
				Result = false;
			} else if((id - 0) % 1 != 0 && id != 4294967040) {
					Result = false;
			
			}
			return Result;
		}

		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Setters call this only after a value passes validation.
		/// </summary>
		protected void OnPropertyChanged(string name) {
			if(PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(name));
		}
	}
}
