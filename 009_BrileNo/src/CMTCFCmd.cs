/*
 * Wraps a single CMTCF as a command. It places the inner record's binary payload inside a packet
 * of type MTCFCmd and reads it back, and forwards the EPA command-string calls to that record. The
 * inner record is owned by this object; SetValues replaces it with a copy instead of sharing the
 * source's instance.
 */
namespace BrileNo {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using BrileNo;
	
	public class CMTCFCmd : IMTCFCmd, INotifyPropertyChanged {
		private CMTCF _MTCF = new CMTCF();
		
		public CMTCFCmd() {
			SetDefaultValues();
		}
		
		public CMTCFCmd(CMTCFCmd mtcfcmd) : this() {
			SetValues(mtcfcmd);
		}
		
		~CMTCFCmd() {}
		
		public CMTCF MTCF {
			get { return _MTCF; }
			set { _MTCF = value; }
		}
		
		/// <summary>
		/// The inner record's own defaults set ID to 0; a command then overrides it to 1.
		/// </summary>
		public virtual void SetDefaultValues() {
			MTCF.SetDefaultValues();
			MTCF.ID = 1;
		}
		
		public void SetValues( CMTCFCmd mtcfcmd ) {
			MTCF = new CMTCF(mtcfcmd.MTCF);
		}
		
		public override bool Equals( object other ) {
			return other is CMTCFCmd
				&&  this._MTCF.Equals(((CMTCFCmd)other)._MTCF);
		}
		
		public override int GetHashCode() {
			return base.GetHashCode();
		}
		
		
		public virtual bool IsValid() {
			return true;
		}
		
		/// <summary>
		/// The packet body is exactly the serialized inner payload, so TotalSize equals that
		/// payload's length.
		/// </summary>
		public virtual C1Packet.SPacket GetPacketData() {
			C1Packet.SPacket packet;
			C1Packet.InitPacket( out packet, (ushort)Constants.EPayloadType.MTCFCmd, 0x01 );
			
			C1Packet.SPayload MTCFPayload;
			_MTCF.GetPayloadData(out MTCFPayload);
			uint Offset = 0;
			uint TotalSize = (MTCFPayload.Header.PayloadLength);
			packet.Payload.Payload = new byte [TotalSize];
			
			C1Packet.PayloadToByteArray(MTCFPayload).CopyTo(packet.Payload.Payload, Offset);
			Offset += MTCFPayload.Header.PayloadLength;
			
			C1Packet.CalculatePacketLength( ref packet );
			
			return packet;
		}
		
		/// <summary>
		/// A packet of any other payload type returns false and leaves the inner record untouched.
		/// </summary>
		public virtual bool SetPacketData( C1Packet.SPacket packet ) {
			bool success = true;
			
			if( packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.MTCFCmd ) {
				try {
					uint Offset = 0;
					
					// Offset starts at 0 because the nested MTCF payload is the whole packet body.
					C1Packet.SPayload MTCFPayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref Offset);
					MTCF.SetPayloadData(MTCFPayload);
				} catch {
					success = false;
				}
			} else {
				success = false;
			}
			
			return success;
		}
		
		public virtual void GetEPACommandTypeString( ref string commandType ) {
			commandType = 0x05.ToString();
		}
		
		/// <summary>
		/// Reports the inner record's length, which is "4".
		/// </summary>
		public virtual void GetEPACommandPayloadLength( ref string payloadLength ) {
			 _MTCF.GetEPAPayloadLength(ref payloadLength);
		}
		
		/// <summary>
		/// Clears payload first, so the result holds only the inner record's number and message.
		/// </summary>
		public virtual void GetEPACommandPayload( ref string payload ) {
			payload = string.Empty;
			
			_MTCF.GetEPACommandPayload(ref payload);
		}
		
		public virtual void SetEPACommandPayload( string payload ) {
			_MTCF.SetEPACommandPayload(payload);
			
		}
		
		public bool MTCFEquals( CMTCF other ) {
			return _MTCF.Equals( other );
		}
		#region INotifyPropertyChanged Implementation
		public event PropertyChangedEventHandler PropertyChanged;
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
