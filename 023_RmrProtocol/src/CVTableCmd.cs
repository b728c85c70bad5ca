/*
 * Wraps a CVTable together with a success flag and a message, and turns them into a whole C1Packet
 * of type VTableCmd. GetPacketData writes one byte for the flag, the message as a string
 * sub-payload, and then the table's payload from CVTable.GetPayloadData. SetPacketData reads the
 * same three parts back in order and hands the table part to CVTable.SetPayloadData. SuccessStatus
 * and Message validate and raise PropertyChanged, while VTable simply swaps the reference.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace RmrProtocol
{
	/// <summary>
	/// The VTableCmd object that is used to Get VTable.
	/// </summary>
	public class CVTableCmd : IVTableCmd, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SVTableCmd
		{
			public bool SuccessStatus;
			public string Message;
		}
		private SVTableCmd _VTableCmd = new SVTableCmd();
		/// <summary>
		/// Created here so the constructor's SetDefaultValues call can reset it; the VTable setter
		/// and SetValues can later replace it with an instance shared with another object.
		/// </summary>
		private CVTable _VTable = new CVTable();
		public CVTableCmd()
		{
			_VTableCmd.Message = String.Empty;

			SetDefaultValues();
		}
		public CVTableCmd(CVTableCmd vtablecmd)
			: this()
		{
			SetValues(vtablecmd);
		}
		~CVTableCmd()
		{
		}
		/// <summary>
		/// True is success.
		/// </summary>
		public Boolean SuccessStatus
		{
			get { return (_VTableCmd.SuccessStatus); }
			set
			{
				if (IsValidSuccessStatus(value))
				{
					_VTableCmd.SuccessStatus = value;
					this.OnPropertyChanged("SuccessStatus");
				}
			}
		}
		/// <summary>
		/// Message to be sent if there are issues.
		/// </summary>
		public String Message
		{
			get { return (_VTableCmd.Message); }
			set
			{
				if (IsValidMessage(value))
				{
					_VTableCmd.Message = value;
					this.OnPropertyChanged("Message");
				}
			}
		}
		/// <summary>
		/// VTable that is returned.
		/// </summary>
		public CVTable VTable
		{
			get { return (_VTable); }
			set { _VTable = value; }
		}

		public virtual void SetDefaultValues()
		{
			this.SuccessStatus = false;
			this.Message = "";
			this.VTable.SetDefaultValues();
		}
		/// <summary>
		/// The flag and message are copied, but VTable is assigned by reference, so afterwards both
		/// commands share one CVTable.
		/// </summary>
		public void SetValues(CVTableCmd vtablecmd)
		{
			this.SuccessStatus = vtablecmd.SuccessStatus;
			this.Message = vtablecmd.Message;
			this.VTable = vtablecmd.VTable;
		}
		public override bool Equals(object other)
		{
			return ((other is CVTableCmd)
				&& (_VTableCmd.SuccessStatus == ((CVTableCmd)other)._VTableCmd.SuccessStatus)
				&& (_VTableCmd.Message == ((CVTableCmd)other)._VTableCmd.Message)
				&& (_VTable.Equals(((CVTableCmd)other)._VTable)));
		}
		public override int GetHashCode()
		{
			return (base.GetHashCode());
		}
		public virtual bool IsValid()
		{
			return (IsValidSuccessStatus(_VTableCmd.SuccessStatus)
				|| IsValidMessage(_VTableCmd.Message));
		}
		/// <summary>
		/// The packet layout is a 1-byte flag, the message sub-payload and the table sub-payload; a
		/// 6-byte message payload and a 39-byte table payload give 1+6+39 = 46 bytes.
		/// </summary>
		public virtual C1Packet.SPacket GetPacketData()
		{
			C1Packet.SPacket packet;
			C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.VTableCmd, 1);

			C1Packet.SPayload MessageString = C1Packet.CreateStringPayload(_VTableCmd.Message, 0);
			C1Packet.SPayload VTablePayload;
			this.VTable.GetPayloadData(out VTablePayload);

			uint iPayloadLoc = 0;
			uint payloadLength = sizeof(byte) + MessageString.Header.PayloadLength + VTablePayload.Header.PayloadLength;
			packet.Payload.Payload = new byte[payloadLength];
#pragma warning disable
			// BitConverter.GetBytes for a bool returns one byte, which fills the single byte
			// reserved for the flag.
			BitConverter.GetBytes(_VTableCmd.SuccessStatus).CopyTo(packet.Payload.Payload, iPayloadLoc);
#pragma warning restore
			iPayloadLoc += sizeof(byte);
#pragma warning disable
			C1Packet.PayloadToByteArray(MessageString).CopyTo(packet.Payload.Payload, iPayloadLoc);
#pragma warning restore
			iPayloadLoc += MessageString.Header.PayloadLength;
#pragma warning disable
			C1Packet.PayloadToByteArray(VTablePayload).CopyTo(packet.Payload.Payload, iPayloadLoc);
#pragma warning restore
			iPayloadLoc += VTablePayload.Header.PayloadLength;

			C1Packet.CalculatePacketLength(ref packet);

			return (packet);
		}
		/// <summary>
		/// Only the VTableCmd payload type is handled, and other types return false. An exception
		/// while reading also returns false, and any fields set before it keep their new values.
		/// </summary>
		public virtual bool SetPacketData(C1Packet.SPacket packet)
		{
			Boolean status = true;

			switch (packet.Payload.Header.PayloadType)
			{
				case ((ushort)Constants.EPayloadType.VTableCmd):
					{
						try
						{
							uint swap_bytes = 0;
#pragma warning disable
                            this.SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)swap_bytes);
#pragma warning restore
							swap_bytes += sizeof(byte);
							// Each ByteArrayToPayload call reads one sub-payload at swap_bytes and
							// moves swap_bytes past it, so the table is read starting right after
							// the message.
							C1Packet.SPayload MessagePayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref swap_bytes);
#pragma warning disable
                            this.Message = Encoding.UTF8.GetString(MessagePayload.Payload);
#pragma warning restore
							C1Packet.SPayload VTablePayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref swap_bytes);
							// isCopy is left at its default of false, so the table's Name is taken
							// from the packet.
							this.VTable.SetPayloadData(VTablePayload);
						}
						catch
						{
							status = false;
						}
					}
					break;
				default:
					status = false;
					break;
			}

			return (status);
		}

		protected Boolean IsValidSuccessStatus(Boolean successstatus)
		{
			return true;
		}
		/// <summary>
		/// Same limits as CVTable names, non-null and at most 256 characters; the Message setter
		/// ignores a longer string.
		/// </summary>
		protected Boolean IsValidMessage(String message)
		{
			Boolean isValid = true;
			if ((message == null) || (message.Length < 0) || (message.Length > 256))
			{
				isValid = false;
			}
			return (isValid);
		}

		/// <summary>
		/// Delegates to CVTable.Equals, so a null argument gives false.
		/// </summary>
		public Boolean VTableEquals(CVTable other)
		{
			Boolean equal = true;
			equal = _VTable.Equals(other);
			return (equal);
		}

		/// <summary>
		/// This property changed event is called any time the value changes locally.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// This function is called when the value of an object has changed locally.
		/// </summary>
		/// <param name="name">The name of the property that has changed.</param>
		protected void OnPropertyChanged(string name)
		{
			if (null != PropertyChanged)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
	}
}
