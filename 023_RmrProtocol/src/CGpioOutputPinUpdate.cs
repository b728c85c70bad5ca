/*
 * Holds the result of an update to one GPIO output pin: a success flag, connector, pin number, pin
 * state and a message. It converts these values to and from a protocol packet. The values live in
 * a private struct, and each property setter checks the value against its IsValid rule, silently
 * drops it if the check fails, and otherwise stores it and raises PropertyChanged. GetPacketData
 * and SetPacketData share one byte layout, so they must change together.
 */
namespace RmrProtocol {
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	public class CGpioOutputPinUpdate : IGpioOutputPinUpdate, INotifyPropertyChanged {
		#region Constructors
		public CGpioOutputPinUpdate() {
			// The struct starts with a null string; setting it first makes Message non-null before
			// any setter runs.
			_GpioOutputPinUpdate.Message = String.Empty;
			SetDefaultValues();
		}
		
		public CGpioOutputPinUpdate(CGpioOutputPinUpdate gpiooutputpinupdate)
			: this() {
			// Copies through the setters after the defaults, so each copied value raises its own
			// PropertyChanged.
			SetValues(gpiooutputpinupdate);
		}
		
		~CGpioOutputPinUpdate() {
		}
		#endregion
		
		#region Properties
		public Boolean SuccessStatus {
			get {
				return _GpioOutputPinUpdate.SuccessStatus;
			}
			set {
				if(IsValidSuccessStatus(value)) {
					_GpioOutputPinUpdate.SuccessStatus = value;
					OnPropertyChanged("SuccessStatus");
				}
			}
		}
		
		public Byte OutputConnector {
			get {
				return _GpioOutputPinUpdate.OutputConnector;
			}
			set {
				if(IsValidOutputConnector(value)) {
					_GpioOutputPinUpdate.OutputConnector = value;
					OnPropertyChanged("OutputConnector");
				}
			}
		}
		
		public Byte OutputPinNumber {
			get {
				return _GpioOutputPinUpdate.OutputPinNumber;
			}
			set {
				// A rejected value raises no event and the previous value stays; for example,
				// setting 120 keeps the old pin number.
				if(IsValidOutputPinNumber(value)) {
					_GpioOutputPinUpdate.OutputPinNumber = value;
					OnPropertyChanged("OutputPinNumber");
				}
			}
		}
		
		public Byte OutputPinState {
			get {
				return _GpioOutputPinUpdate.OutputPinState;
			}
			set {
				if(IsValidOutputPinState(value)) {
					_GpioOutputPinUpdate.OutputPinState = value;
					OnPropertyChanged("OutputPinState");
				}
			}
		}
		
		public String Message {
			get {
				return _GpioOutputPinUpdate.Message;
			}
			set {
				if(IsValidMessage(value)) {
					_GpioOutputPinUpdate.Message = value;
					OnPropertyChanged("Message");
				}
			}
		}
		#endregion
		
		#region Functions
		/// <summary>
		/// Every default passes validation, so this raises PropertyChanged five times.
		/// </summary>
		public virtual void SetDefaultValues() {
			SuccessStatus = false;
			OutputConnector = 0;
			OutputPinNumber = 0;
			OutputPinState = 0;
			Message = "";
		}
		
		/// <summary>
		/// Throws if the argument is null.
		/// </summary>
		public void SetValues(CGpioOutputPinUpdate gpiooutputpinupdate) {
			SuccessStatus = gpiooutputpinupdate.SuccessStatus;
			OutputConnector = gpiooutputpinupdate.OutputConnector;
			OutputPinNumber = gpiooutputpinupdate.OutputPinNumber;
			OutputPinState = gpiooutputpinupdate.OutputPinState;
			Message = gpiooutputpinupdate.Message;
		}
		
		public override Boolean Equals(Object other) {
			// Message is compared with string ==, an ordinal value comparison. Null or any other
			// type gives false.
			return (other is CGpioOutputPinUpdate) && (_GpioOutputPinUpdate.SuccessStatus == ((CGpioOutputPinUpdate)other)._GpioOutputPinUpdate.SuccessStatus)
				&& (_GpioOutputPinUpdate.OutputConnector == ((CGpioOutputPinUpdate)other)._GpioOutputPinUpdate.OutputConnector)
				&& (_GpioOutputPinUpdate.OutputPinNumber == ((CGpioOutputPinUpdate)other)._GpioOutputPinUpdate.OutputPinNumber)
				&& (_GpioOutputPinUpdate.OutputPinState == ((CGpioOutputPinUpdate)other)._GpioOutputPinUpdate.OutputPinState)
				&& (_GpioOutputPinUpdate.Message == ((CGpioOutputPinUpdate)other)._GpioOutputPinUpdate.Message);
		}
		
		public override Int32 GetHashCode() {
			unchecked {
				// Folds the fields with a multiplier of 31 and wraps on overflow. For example,
				// false, connector 2, pin 5 and state 1 give 0, 2, 67 and 2078, and the result is
				// then 2078 * 31 plus the message hash.
				Int32 hash = _GpioOutputPinUpdate.SuccessStatus.GetHashCode();
				hash = hash * 31 + _GpioOutputPinUpdate.OutputConnector;
				hash = hash * 31 + _GpioOutputPinUpdate.OutputPinNumber;
				hash = hash * 31 + _GpioOutputPinUpdate.OutputPinState;
				hash = hash * 31 + (_GpioOutputPinUpdate.Message == null ? 0 : _GpioOutputPinUpdate.Message.GetHashCode());
				return hash;
			}
		}
		
		/// <summary>
		/// Rechecks the stored values with the same rules the setters apply.
		/// </summary>
		public virtual Boolean IsValid() {
			return IsValidSuccessStatus(_GpioOutputPinUpdate.SuccessStatus)
				&& IsValidOutputConnector(_GpioOutputPinUpdate.OutputConnector)
				&& IsValidOutputPinNumber(_GpioOutputPinUpdate.OutputPinNumber)
				&& IsValidOutputPinState(_GpioOutputPinUpdate.OutputPinState)
				&& IsValidMessage(_GpioOutputPinUpdate.Message);
		}
		
		public virtual C1Packet.SPacket GetPacketData() {
			C1Packet.SPacket packet;
			C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.GpioOutputPinUpdate, 1);
			C1Packet.SPayload messagePayload = C1Packet.CreateStringPayload(_GpioOutputPinUpdate.Message, 0);
			UInt32 offset = 0;
			// Four bytes for the flag and the three byte fields, plus the string payload's length.
			UInt32 dataLen = 4 + messagePayload.Header.PayloadLength;
			
			packet.Payload.Payload = new byte[dataLen];
			
			// Offset 0 holds the flag, since BitConverter writes one byte for a Boolean. Offsets 1
			// to 3 hold the connector, pin number and state, and the string payload starts at
			// offset 4.
			BitConverter.GetBytes(_GpioOutputPinUpdate.SuccessStatus).CopyTo(packet.Payload.Payload, offset);
			offset += sizeof(Boolean);
			packet.Payload.Payload[offset++] = _GpioOutputPinUpdate.OutputConnector;
			packet.Payload.Payload[offset++] = _GpioOutputPinUpdate.OutputPinNumber;
			packet.Payload.Payload[offset++] = _GpioOutputPinUpdate.OutputPinState;
			C1Packet.PayloadToByteArray(messagePayload).CopyTo(packet.Payload.Payload, offset);
			offset += messagePayload.Header.PayloadLength;
			
			// Runs last so that the computed lengths reflect the filled payload.
			C1Packet.CalculatePacketLength(ref packet);
			
			return packet;
		}
		
		public virtual Boolean SetPacketData(C1Packet.SPacket packet) {
			Boolean done = true;
			
			// A packet of any other payload type is rejected without touching the fields.
			if(packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.GpioOutputPinUpdate) {
				try {
					UInt32 offset = 0;
					SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (Int32)offset);
					offset += sizeof(Boolean);
					OutputConnector = packet.Payload.Payload[offset++];
					OutputPinNumber = packet.Payload.Payload[offset++];
					OutputPinState = packet.Payload.Payload[offset++];
					// ByteArrayToPayload moves offset past the string payload by ref, and the
					// payload bytes are decoded as UTF-8.
					C1Packet.SPayload messagePayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref offset);
					Message = System.Text.Encoding.UTF8.GetString(messagePayload.Payload);
				}
				catch {
					done = false;
				}
			}
			else {
				done = false;
			}
			
			return done;
		}
		
		protected Boolean IsValidSuccessStatus(Boolean successstatus) {
			Boolean valid = true;
			
			return valid;
		}
		
		/// <summary>
		/// Accepts 0 to 9. OutputPinState uses the same range, and OutputPinNumber accepts 0 to 99.
		/// </summary>
		protected Boolean IsValidOutputConnector(Byte outputconnector) {
			Boolean valid = true;
			
			if(outputconnector < 0 || outputconnector > 9) {
				valid = false;
			}
			else if((outputconnector - 0) % 1 != 0 && outputconnector != 9) {
				valid = false;
			}
			
			return valid;
		}
		
		protected Boolean IsValidOutputPinNumber(Byte outputpinnumber) {
			Boolean valid = true;
			
			if(outputpinnumber < 0 || outputpinnumber > 99) {
				valid = false;
			}
			else if((outputpinnumber - 0) % 1 != 0 && outputpinnumber != 99) {
				valid = false;
			}
			
			return valid;
		}
		
		protected Boolean IsValidOutputPinState(Byte outputpinstate) {
			Boolean valid = true;
			
			if(outputpinstate < 0 || outputpinstate > 9) {
				valid = false;
			}
			else if((outputpinstate - 0) % 1 != 0 && outputpinstate != 9) {
				valid = false;
			}
			
			return valid;
		}
		
		/// <summary>
		/// Accepts any non-null string of up to 256 characters, including the empty string.
		/// </summary>
		protected Boolean IsValidMessage(String message) {
			Boolean valid = true;
			
			if(message == null || message.Length < 0 || message.Length > 256) {
				valid = false;
			}
			
			return valid;
		}
		#endregion
		
		#region Private Members
		/// <summary>
		/// Sequential layout in field order, packed to one byte.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
		private struct SGpioOutputPinUpdate {
			public Boolean SuccessStatus;
			public Byte OutputConnector;
			public Byte OutputPinNumber;
			public Byte OutputPinState;
			public String Message;
		};
		private SGpioOutputPinUpdate _GpioOutputPinUpdate = new SGpioOutputPinUpdate();
		#endregion

		#region INotifyPropertyChanged
		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name) {
			if(PropertyChanged != null) {
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
		#endregion
	}
}
