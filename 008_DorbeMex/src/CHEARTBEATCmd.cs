/*
 * Wraps one CHEARTBEAT as a heartbeat command. It frames the record's binary payload inside a
 * command packet, unpacks it again, and forwards the text command calls to the record.
 * SetDefaultValues resets the record and sets its ID to 1. SetValues and the HEARTBEAT setter
 * replace the reference, so two commands can share one record.
 */
using System;
using System.ComponentModel;

namespace DorbeMex {
	public class CHEARTBEATCmd : IHEARTBEATCmd, INotifyPropertyChanged {
		private CHEARTBEAT _HEARTBEAT = new CHEARTBEAT();
		
		public CHEARTBEATCmd() {
			SetDefaultValues();
		}

		/// <summary>
		/// Adopts the source's CHEARTBEAT instance by reference, so edits made through either
		/// command show in both.
		/// </summary>
		public CHEARTBEATCmd(CHEARTBEATCmd heartbeatcmd) : this() {
			SetValues(heartbeatcmd);
		}

		~CHEARTBEATCmd() {
		}

		public CHEARTBEAT HEARTBEAT {
			get { return _HEARTBEAT; }
			set { _HEARTBEAT = value; }
		}

		public virtual void SetDefaultValues() {
			HEARTBEAT.SetDefaultValues();
			// Runs after the record's defaults so that ID 1 replaces the 0 set by
			// CHEARTBEAT.SetDefaultValues.
			HEARTBEAT.ID = 1;
		}

		public void SetValues(CHEARTBEATCmd heartbeatcmd) {
			HEARTBEAT = heartbeatcmd.HEARTBEAT;
		}

		public override bool Equals(object other) {
			if(other is CHEARTBEATCmd && _HEARTBEAT.Equals(((CHEARTBEATCmd)other)._HEARTBEAT))
				return true;
			else
				return false;
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		public virtual bool IsValid() {
			return true;
		}

		public virtual C1Packet.SPacket GetPacketData() {
			C1Packet.SPacket Packet;

			C1Packet.InitPacket(out Packet, (ushort)Constants.EPayloadType.HEARTBEATCmd, 1);
			C1Packet.SPayload Payload;
			// The record's serialized payload, header included, becomes the packet body; the
			// buffer is sized from that payload's header length.
			_HEARTBEAT.GetPayloadData(out Payload);
			uint i = 0;
			// Prepare payload buffer
			uint packetLen = Payload.Header.PayloadLength;
			Packet.Payload.Payload = new byte[packetLen];
			// Copy data to payload
			C1Packet.PayloadToByteArray(Payload).CopyTo(Packet.Payload.Payload, i);
			i += Payload.Header.PayloadLength;
			// Computed after the body is filled so the packet header covers it.
			C1Packet.CalculatePacketLength(ref Packet);

			return Packet;
		}

		public virtual bool SetPacketData(C1Packet.SPacket packet) {
			bool Result = true;

			if(packet.Payload.Header.PayloadType == (byte)Constants.EPayloadType.HEARTBEATCmd) {
				try {
					uint i = 0;
					// The body holds one nested payload starting at offset 0. SetPayloadData runs
					// with isCopy false, so the ID is taken from the data.
					C1Packet.SPayload Payload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref i);
					HEARTBEAT.SetPayloadData(Payload);
				} catch {
					Result = false;
				}
			} else {
				Result = false;
			}

			return Result;
		}

		public virtual void GetEPACommandTypeString(ref string commandType) {
			commandType = ((byte)Constants.EPayloadType.HEARTBEATCmd).ToString();
		}

		public virtual void GetEPACommandPayloadLength(ref string payloadLength) {
			_HEARTBEAT.GetEPAPayloadLength(ref payloadLength);
		}

		public virtual void GetEPACommandPayload(ref string payload) {
			// Cleared first because CHEARTBEAT.GetEPACommandPayload appends.
			payload = string.Empty;
			_HEARTBEAT.GetEPACommandPayload(ref payload);
		}

		public virtual void SetEPACommandPayload(string payload) {
			_HEARTBEAT.SetEPACommandPayload(payload);
		}

		public bool HEARTBEATEquals(CHEARTBEAT other) {
			return _HEARTBEAT.Equals(other);
		}

		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name) {
			if(PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(name));
		}
	}
}
