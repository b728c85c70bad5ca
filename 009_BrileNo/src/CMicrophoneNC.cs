/*
 * Holds a single unsigned ID and converts it to a 4-byte binary payload of type MicrophoneNC and
 * back. The ID setter clamps the value, checks it and raises a change notification, as the other
 * records do. The static ID_ properties publish the limits the setter enforces. Only the ID takes
 * part in Equals, in the payload and in the group config string.
 */
namespace BrileNo {
	using System;
	using System.Runtime.InteropServices;
	using System.Collections.Generic;
	using System.ComponentModel;
	using BrileNo;
	
	public class CMicrophoneNC : IMicrophoneNC, INotifyPropertyChanged {
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
		private struct SMicrophoneNC {
			public uint ID;
		}
		
		private SMicrophoneNC _MicrophoneNC;
		
		public CMicrophoneNC() {
			SetDefaultValues();
		}
		
		public CMicrophoneNC(CMicrophoneNC microphonenc) : this() {
			SetValues(microphonenc);
		}
		
		~CMicrophoneNC() {}
		
		public uint ID {
			get {
				return _MicrophoneNC.ID;
			}
			// Values above 4294967040 are clamped to it, so 4294967295 is stored as 4294967040.
			// Anything at or below that limit passes IsValidID and raises PropertyChanged.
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
					_MicrophoneNC.ID = tempValue;
					this.OnPropertyChanged("ID");
				}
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
			ID = 0;
		}
		
		/// <summary>
		/// Copies through the setter, so the value is checked and a PropertyChanged event is
		/// raised.
		/// </summary>
		public void SetValues( CMicrophoneNC microphonenc ) {
			ID = microphonenc.ID;
		}
		
		public override bool Equals( object other ) {
			return other is CMicrophoneNC
				&&  _MicrophoneNC.ID == ((CMicrophoneNC)other)._MicrophoneNC.ID;
		}
		
		public override int GetHashCode() {
			return base.GetHashCode();
		}
		
		
		public virtual bool IsValid() {
			return  IsValidID( _MicrophoneNC.ID );
		}
		
		/// <summary>
		/// The payload body is just the ID's four bytes from BitConverter in the machine's byte
		/// order, which SetPayloadData reads back from offset 0.
		/// </summary>
		public virtual bool GetPayloadData( out C1Packet.SPayload payload ) {
			bool success = true;
			
			C1Packet.InitPayload( out payload, (ushort)Constants.EDataType.MicrophoneNC, 0x02 );
			
			try {
				uint Offset = 0;
				uint TotalSize = 0 + 4;
				payload.Payload = new byte [TotalSize];
				
				BitConverter.GetBytes( _MicrophoneNC.ID ).CopyTo( payload.Payload, Offset );
				Offset += 4;
				
				C1Packet.CalculatePayloadLength( ref payload );
			} catch {
				success = false;
			}
			
			return success;
		}
		
		/// <summary>
		/// A wrong payload type returns false. With isCopy true the ID is left as it is and the
		/// call still reports success.
		/// </summary>
		public virtual bool SetPayloadData( C1Packet.SPayload payload, bool isCopy=false ) {
			bool success = true;
			
			if( payload.Header.PayloadType == (ushort)Constants.EDataType.MicrophoneNC ) {
				try {
					uint Offset = 0;
					
					if(! isCopy) {
						// Throws if the body is shorter than four bytes, and the catch turns that
						// into a false result.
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
		/// Builds a "block,ID," prefix and passes it to the overload that takes configBeginning.
		/// </summary>
		public virtual void GetEPAConfigString( ref string configString ) {
			string ConfigString = string.Format("{0},{1},", Constants.MicrophoneNC_BlockNumber, ID);
			GetEPAConfigString( ConfigString, ref configString );
		}
		
		public virtual void GetEPAConfigString( string configBeginning, ref string configString ) {
			
		}
		
		/// <summary>
		/// Overwrites configString instead of appending; for example, block 7 and ID 3 give "7,3".
		/// </summary>
		public virtual void GetEPAGroupConfigString( ref string configString ) {
			configString = string.Format("{0},{1}", Constants.MicrophoneNC_BlockNumber, ID);
		}
		
		public virtual void GetEPAMacroString( string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring ) {
			String.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
		}
		
		public virtual void GetEPAPayloadLength( ref string payloadLength ) {
			// ID_MaxParameterSize is 0, so the reported length is "0".
			uint Length = ID_MaxParameterSize;
			payloadLength = string.Format("{0}", Length);
		}
		
		public virtual void GetEPACommandPayload( ref string payload ) {
			
		}
		
		public virtual void SetEPACommandPayload( string payload ) {
			
		}
		
		#region Property Validation Methods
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
		/// Raises PropertyChanged only when at least one handler is attached.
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
