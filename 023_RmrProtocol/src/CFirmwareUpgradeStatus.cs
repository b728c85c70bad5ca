/*
 * Holds the status of a firmware upgrade: a success flag, a percent-complete byte and a text
 * message. The property setters drop any value that fails its IsValid check without an error, and
 * raise PropertyChanged only for values they accept. GetPacketData writes the three fields in a
 * fixed order into a packet of payload type FirmwareUpgradeStatus. SetPacketData reads them back
 * in that same order, so the two methods must change together.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Data.Common;
using System.Net.NetworkInformation;
using System.ComponentModel;
using System.Net.Sockets;

namespace RmrProtocol
{
	#region FirmwareUpgradeStatus protocol
	public class CFirmwareUpgradeStatus : IFirmwareUpgradeStatus, System.ComponentModel.INotifyPropertyChanged
	{
		#region field declarations
		private SFirmwareUpgradeStatus _FirmwareUpgradeStatus = new SFirmwareUpgradeStatus();
		#endregion

		#region Construction/Destruction functions
		public CFirmwareUpgradeStatus()
		{
			// The struct's string field starts as null, so this gives it an empty value before
			// SetDefaultValues or any setter runs.
			_FirmwareUpgradeStatus.Message = string.Empty;
			SetDefaultValues();
		}

		/// <summary>
		/// Runs the default constructor first and then copies through the validating setters, so
		/// any field that fails validation keeps its default.
		/// </summary>
		public CFirmwareUpgradeStatus(CFirmwareUpgradeStatus firmwareupgradestatus)
			: this()
		{
			SetValues(firmwareupgradestatus);
		}

		~CFirmwareUpgradeStatus()
		{
		}
		#endregion

		#region FirmwareUpgradeStatus properties
		public bool SuccessStatus
		{
			get { return _FirmwareUpgradeStatus.SuccessStatus; }
			set 
			{
				if (IsValidSuccessStatus(value))
				{
					_FirmwareUpgradeStatus.SuccessStatus = value;
					OnPropertyChanged("SuccessStatus");
				}

			}
		}
		public byte PercentComplete
		{
			get { return _FirmwareUpgradeStatus.PercentComplete; }
			set 
			{
				// Values over 100 fail IsValidPercentComplete and are dropped without error:
				// setting 150 keeps the old value and raises no event.
				if (IsValidPercentComplete(value))
				{
					_FirmwareUpgradeStatus.PercentComplete = value;
					OnPropertyChanged("PercentComplete");
				}

			}
		}
		public string Message
		{
			get { return _FirmwareUpgradeStatus.Message; }
			set 
			{
				// A null message, or one longer than 256 characters, is ignored and the previous
				// text is kept.
				if (IsValidMessage(value))
				{
					_FirmwareUpgradeStatus.Message = value;
					OnPropertyChanged("Message");
				}

			}
		}
		#endregion

		#region FirmwareUpgradeStatus functions
		public virtual void SetDefaultValues()
		{
			SuccessStatus = false;
			PercentComplete = 0;
			Message = "";
		}

		public void SetValues(CFirmwareUpgradeStatus firmwareupgradestatus)
		{
			SuccessStatus = firmwareupgradestatus.SuccessStatus;
			PercentComplete = firmwareupgradestatus.PercentComplete;
			Message = firmwareupgradestatus.Message;
		}


		public override bool Equals(object other)
		{
			return (other is CFirmwareUpgradeStatus && _FirmwareUpgradeStatus.SuccessStatus == ((CFirmwareUpgradeStatus)other)._FirmwareUpgradeStatus.SuccessStatus && _FirmwareUpgradeStatus.PercentComplete == ((CFirmwareUpgradeStatus)other)._FirmwareUpgradeStatus.PercentComplete && _FirmwareUpgradeStatus.Message == ((CFirmwareUpgradeStatus)other)._FirmwareUpgradeStatus.Message);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return (IsValidSuccessStatus(_FirmwareUpgradeStatus.SuccessStatus) ||
				IsValidPercentComplete(_FirmwareUpgradeStatus.PercentComplete) ||
				IsValidMessage(_FirmwareUpgradeStatus.Message));
		}

		public virtual C1Packet.SPacket GetPacketData()
		{
			C1Packet.SPacket packet;
			C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.FirmwareUpgradeStatus, 1);
     		// The message travels as its own nested string payload, which SetPacketData unpacks
     		// again with ByteArrayToPayload.
     		C1Packet.SPayload stringpayload = C1Packet.CreateStringPayload(_FirmwareUpgradeStatus.Message, 0);

			uint offset = 0;
			// Layout is one byte for the flag (sizeof(bool) is 1), one byte for the percentage,
			// then the serialized string payload. For example, true and 42 give bytes 1 and 42,
			// with the string payload starting at offset 2.
			uint payloadsize = sizeof(bool) + sizeof(byte) + stringpayload.Header.PayloadLength;

			packet.Payload.Payload = new byte[payloadsize];
			System.BitConverter.GetBytes(_FirmwareUpgradeStatus.SuccessStatus).CopyTo(packet.Payload.Payload, offset);
			offset += sizeof(bool);
			packet.Payload.Payload[offset++] = _FirmwareUpgradeStatus.PercentComplete;
			C1Packet.PayloadToByteArray(stringpayload).CopyTo(packet.Payload.Payload, offset);
			offset += stringpayload.Header.PayloadLength;

			// Called only after the payload array is filled, so the packet length covers the bytes
			// just written.
			C1Packet.CalculatePacketLength(ref packet);

			return packet;
		}

		public virtual bool SetPacketData(C1Packet.SPacket packet)
		{
			bool valid = true;

     		if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.FirmwareUpgradeStatus)
			{
				try
				{
					uint offset = 0;
					// Fields are read in the order GetPacketData wrote them. A short array throws
					// and the method returns false, but any field assigned before the throw keeps
					// its new value.
					SuccessStatus = System.BitConverter.ToBoolean(packet.Payload.Payload, (int)offset);
					offset += sizeof(bool);
					PercentComplete = packet.Payload.Payload[offset++];

					C1Packet.SPayload stringpayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref offset);
					// The message is decoded as UTF-8. A message that fails IsValidMessage is
					// dropped by the setter, yet the method still returns true.
					Message = System.Text.Encoding.UTF8.GetString(stringpayload.Payload);
				}
				catch
				{
					valid = false;
				}
			}
			else
			{
				valid = false;
			}
			return valid;
		}

		protected bool IsValidSuccessStatus(bool successstatus)
		{
			bool valid = true;

			return valid;
		}

		protected bool IsValidPercentComplete(byte percentcomplete)
		{
			bool valid = true;

			if (percentcomplete < 0 || percentcomplete > 100)
			{
				valid = false;
			}
			else if ((percentcomplete - 0) % 1 != 0 && percentcomplete != 100)
			{
				valid = false;
			}

			return valid;
		}

		protected bool IsValidMessage(string message)
		{
			bool valid = true;

      		// Length is counted in UTF-16 chars, not in encoded bytes.
      		if (message == null ||
				message.Length < 0 ||
				message.Length > 256)
			{
				valid = false;
			}


			return valid;
		}
		/// <summary>
		/// The packet bytes are written field by field in GetPacketData, not taken from this
		/// struct's memory layout.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SFirmwareUpgradeStatus
		{
			public bool SuccessStatus;
			public byte PercentComplete;
			public string Message;
		}

		#region INotifyPropertyChanged members
		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string name)
		{
			// With no subscribers the event is null and nothing is raised.
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
		#endregion

		#endregion
	}
	#endregion
}
