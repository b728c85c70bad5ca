/*
 * Wraps one CMTX record as a command. It carries the record's binary payload inside a packet of
 * the MTXCmd type and forwards the EPA text conversions to the record. A new command starts from
 * the record's defaults with its ID set to 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;


namespace DorbeMex {
//*****************************************************************************


	public class CMTXCmd: IMTXCmd, INotifyPropertyChanged {
		#region Constructor, Destructor
		public CMTXCmd() {
			SetDefaultValues();
		}
		public CMTXCmd(CMTXCmd mtxcmd): this() {
			SetValues(mtxcmd);
		}
		~CMTXCmd() {
		}
		#endregion

		#region Property
		public CMTX MTX { get { return _MTX;  } set { _MTX = value; } }
		/// <summary>
		/// Created with the command, before the constructor body runs SetDefaultValues on it.
		/// </summary>
		CMTX _MTX = new CMTX();
		#endregion

		#region Methods
		public virtual void SetDefaultValues() {
			this.MTX.SetDefaultValues();
			// Replaces the record's default ID of 0 with 1 for commands.
			MTX.ID       = 1;
		}
		public void SetValues(CMTXCmd mtxcmd) {
			// Copies the reference, so both commands then share and modify one CMTX instance.
			this.MTX       = mtxcmd.MTX;
		}
		public override bool Equals(object other) {
			// Equality depends only on the wrapped record's field values.
			return ((other is CMTXCmd) && this._MTX.Equals(((CMTXCmd)other)._MTX));
		}
		public override int GetHashCode() {
			return base.GetHashCode();
		}
		public virtual bool IsValid() {
		   return true;
		}
		#endregion
	   #region ConversionMTXCmd
	   /// <summary>
	   /// Serialises the record's payload, copies its bytes into the body of a new MTXCmd packet
	   /// and lets C1Packet compute the packet length.
	   /// </summary>
	   public virtual C1Packet.SPacket GetPacketData() {
		   C1Packet.SPacket packet;
		   C1Packet.InitPacket (out packet, (Byte)(Constants.EPayloadType.MTXCmd), 1);
		   C1Packet.SPayload payload;
		   MTX.GetPayloadData(out payload);
		   UInt32 payloadIndex = 0;
		   UInt32 payloadLength = payload.Header.PayloadLength;
		   packet.Payload.Payload = new Byte[payloadLength];
		   C1Packet.PayloadToByteArray(payload).CopyTo(packet.Payload.Payload, payloadIndex);
		   payloadIndex += payload.Header.PayloadLength;
		   C1Packet.CalculatePacketLength(ref packet);
		   return packet;
	   }
	   /// <summary>
	   /// Unpacks the nested payload from the start of the packet body and decodes it with isCopy
	   /// false, so the ID is taken from the data; a wrong packet type or an exception yields
	   /// false.
	   /// </summary>
	   public virtual bool SetPacketData(C1Packet.SPacket packet) {
		    bool isConversionOK = true;
		    if (packet.Payload.Header.PayloadType == (Byte)(Constants.EPayloadType.MTXCmd)) {
				try {
					UInt32 payloadIndex = 0;
					C1Packet.SPayload payload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref payloadIndex);
					this.MTX.SetPayloadData(payload, false);
				}
				catch {
					isConversionOK = false;
				}
		    } else {
			    isConversionOK = false;
		    }
		    return isConversionOK;
		}
		#endregion

		#region Conversion Software Protocol EPA

		public virtual void GetEPACommandTypeString(ref string commandType) {
			commandType = ((Byte)Constants.EPayloadType.MTXCmd).ToString();
		}

		public virtual void GetEPACommandPayloadLength(ref string payloadLength) {
			MTX.GetEPAPayloadLength(ref payloadLength);
		}

		public virtual void GetEPACommandPayload(ref string payload) {
			// Clears the string first, because the record's encoder appends to it.
			payload = string.Empty;
			MTX.GetEPACommandPayload(ref payload);
		}
		public virtual void SetEPACommandPayload (string payload) {
			MTX.SetEPACommandPayload(payload);
		}
		#endregion

		public bool MTXEquals(CMTX other) {
			return MTX.Equals(other);
		}

		#region INotifyPropertyChanged Members
		/// <summary>
		/// Declare the event
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Sends an event that a property changed.
		/// </summary>
		/// <param name="name">The property that changed</param>
		protected void OnPropertyChanged(string name) {
		   if (PropertyChanged != null) {
			  PropertyChanged(this, new PropertyChangedEventArgs(name));
		   }
		}
		#endregion
	}
}
