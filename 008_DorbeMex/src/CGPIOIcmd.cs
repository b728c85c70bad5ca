using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace DorbeMex
{
	/// <summary>
	/// Command of type 29 whose only payload is one CGPIOI.
	/// </summary>
	public class CGPIOICmd : IGPIOICmd, INotifyPropertyChanged
	{
		private const ushort GPIOICommandType = 29;
		private CGPIOI	_GPIOI = new CGPIOI();
		public CGPIOICmd()
		{
			/// Create default type
			SetDefaultValues();
		}
		public CGPIOICmd(CGPIOICmd gpioicmd) : this()
		{
			/// Copy values from gpioicmd
			SetValues(gpioicmd);
		}
		~CGPIOICmd()
		{
			/// Destruction of any allocated classes is handled automatically by the garbage collector
		}
		public CGPIOI	GPIOI
		{
			get
			{
				return _GPIOI;
			}
			set
			{
				/// The dependent class should handle the validity checking
				_GPIOI = value;
			}
		}
		/// <summary>
		/// A fresh command's message has ID 1, whereas a fresh CGPIOI has ID 0.
		/// </summary>
		public virtual void SetDefaultValues()
		{
			this.GPIOI.SetDefaultValues();
			GPIOI.ID = 1;
			return;
		}
		/// <summary>
		/// Copies the reference, so both commands then share one CGPIOI and later edits show in
		/// both.
		/// </summary>
		public void SetValues(CGPIOICmd gpioicmd)
		{
			GPIOI = gpioicmd.GPIOI;
			return;
		}
		public override bool Equals(object other)
		{
			return other != null && other is CGPIOICmd &&
				this._GPIOI.Equals(((CGPIOICmd)other)._GPIOI);
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		public virtual bool IsValid()
		{
			return true;
		}
		public virtual C1Packet.SPacket GetPacketData()
		{
			C1Packet.SPacket packet;
			C1Packet.SPayload payload;
			uint sizeIndex = 0;

			/// Get this object parameter data
			C1Packet.InitPacket(out packet, GPIOICommandType, 1 );
			this._GPIOI.GetPayloadData(out payload);
			sizeIndex = 0;
			uint payloadLength = payload.Header.PayloadLength;
			packet.Payload.Payload = new Byte[payloadLength];
			C1Packet.PayloadToByteArray(payload).CopyTo(packet.Payload.Payload, sizeIndex);
			sizeIndex += payload.Header.PayloadLength;

			/// Calculate the packet length based on the header and the payload
			C1Packet.CalculatePacketLength(ref packet);
			return packet;
		}
		/// <summary>
		/// Rejects any payload type other than 29. The nested payload is then read from offset 0.
		/// </summary>
		public virtual bool SetPacketData(C1Packet.SPacket packet)
		{
			bool retValue = true;
			/// Check the payload type 
			if (packet.Payload.Header.PayloadType != GPIOICommandType) { return false; }
			/// Gather this objects parameter data
			try
			{
				uint	sizeIndex=0;
				/// Get first parameter, GPIOI
				/// Result: This should create a CPayload contains the GPIOI parameter data
				C1Packet.SPayload gpioi = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref sizeIndex);
				this.GPIOI.SetPayloadData(gpioi);
			}
			catch ( Exception )
			{
				retValue = false;
			}
			return retValue;
		}
		public virtual void GetEPACommandTypeString(ref string commandType)
		{
			commandType = GPIOICommandType.ToString();
		}
		public virtual void GetEPACommandPayloadLength(ref string payloadLength)
		{
			this._GPIOI.GetEPAPayloadLength(ref payloadLength);
		}
		public virtual void GetEPACommandPayload(ref string payload)
		{
			// Cleared first, because CGPIOI.GetEPACommandPayload appends to what it is given.
			payload = string.Empty;
			_GPIOI.GetEPACommandPayload(ref payload);
		}
		public virtual void SetEPACommandPayload(string payload)
		{
			_GPIOI.SetEPACommandPayload(payload);
		}
		public bool GPIOIEquals(CGPIOI other)
		{
			return _GPIOI.Equals(other);
		}
		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
	};/// CGPIOICmd
	/// /////////////////////////////////////////////////
}
