/*
 * Holds one command record of a success flag, a count, a message and an enable byte in a private
 * packed struct, together with an array of meter objects and a separately stored element count.
 * The setters clamp or check values, and the Enable setter treats 2 as a toggle. GetPacketData
 * writes the scalars, the element count and each meter's payload in order, and SetPacketData reads
 * them back the same way, rebuilding the meter array from the count it finds.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using static RmrProtocol.C1Packet;

namespace IxteLix
{
	public interface IMeterCmd
	{
		bool SuccessStatus { get; set; }
		byte Count { get; set; }
		string Message { get; set; }
		byte Enable { get; set; }
	}

	public class CMeterCmd: IMeterCmd, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// Byte-packed storage for the scalars, read directly by Equals and GetPacketData.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
		private struct SMeterCmd {
			public bool SuccessStatus;
			public byte Count;
			public string Message;
			public byte Enable;
		}

		private SMeterCmd _MeterCmd = new SMeterCmd();
		private CMeter[] _Meter;
		/// <summary>
		/// Kept in step with _Meter.Length by the Meter setter and SetPacketData. GetPacketData
		/// writes this value as the element count.
		/// </summary>
		private UInt32 _MeterCount;

		private bool _SendNotification = true;

		public CMeterCmd()
		{
			// Ensures Message is non-null and that an empty meter array exists before the virtual
			// SetDefaultValues runs.
			_MeterCmd.Message = string.Empty;
			_MeterCount = 0;
			_Meter = new CMeter[_MeterCount];
			this.SetDefaultValues();
		}

		public CMeterCmd( CMeterCmd metercmd ): this()
		{
			this.SetValues( metercmd );
		}

		public CMeterCmd( RmrProtocol_V2.CMeterCmd obj ): this()
		{
			// Clones every meter from the source. Enable is not copied, so it stays 0.
			this.Meter = new CMeter[obj.Meter.Length];
			for (int i = 0; i < this.Meter.Length; i++)
			{
				this.Meter[i] = new CMeter( obj.Meter[i] );
			}
			this.Count = obj.Count;
			this.Message = obj.Message;
			this.SuccessStatus = obj.SuccessStatus;
		}

		public CMeterCmd( RmrProtocol.CMeterCmd obj ): this()
		{
			this.Meter = new CMeter[obj.Meter.Length];
			for (int i = 0; i < this.Meter.Length; i++)
			{
				this.Meter[i] = new CMeter( obj.Meter[i] );
			}
			this.Count = obj.Count;
			this.Message = obj.Message;
			this.SuccessStatus = obj.SuccessStatus;
		}

		~CMeterCmd()
		{
		}

		public bool SuccessStatus
		{
			get
			{
				return _MeterCmd.SuccessStatus;
			}
			set
			{
				bool successstatus = value;
				if (IsValidSuccessStatus(successstatus))
				{
					_MeterCmd.SuccessStatus = successstatus;
					OnPropertyChanged( "SuccessStatus" );
				}
			}
		}

		public byte Count
		{
			get
			{
				return _MeterCmd.Count;
			}
			set
			{
				byte count = value;
				if( count > 255 )
				{
					count = 255;
				}
				// Raises values below 1 to 1, e.g. Count = 0 stores 1, keeping IsValidCount's
				// 1..255 range.
				if( count < 1 )
				{
					count = 1;
				}
				if (IsValidCount(count))
				{
					_MeterCmd.Count = count;
					OnPropertyChanged( "Count" );
				}
			}
		}

		public string Message
		{
			get
			{
				return _MeterCmd.Message;
			}
			set
			{
				string message = value;
				if (IsValidMessage(message))
				{
					_MeterCmd.Message = message;
					OnPropertyChanged("Message");
				}
			}
		}

		public byte Enable
		{
			get
			{
				return _MeterCmd.Enable;
			}
			set
			{
				if (IsValidEnable(value))
				{
					// The value 2 toggles instead of being stored: 0 becomes 1 and 1 becomes 0.
					// Values above 2 are dropped with no event, so the stored value is always 0 or
					// 1.
					if( value == 2 )
					{
						if( _MeterCmd.Enable == 0 )
							_MeterCmd.Enable++;
						else
							_MeterCmd.Enable--;
					}
					else
					{
						_MeterCmd.Enable = value;
					}
					OnPropertyChanged("Enable");
				}
			}
		}

		public CMeter[] Meter
		{
			get
			{
				return _Meter;
			}
			set
			{
				_Meter = value;
				// Records the new length so the element count written by GetPacketData matches the
				// array.
				_MeterCount = (UInt32)value.Length;
			}
		}

		public virtual void SetDefaultValues()
		{
			SuccessStatus = false;
			Count = 1;
			Message = "";
			Enable = 0;
			// With a count of 0 the array is empty and the numbering loop runs zero times.
			_MeterCount = 0;
			Meter = new CMeter[_MeterCount];
			for (int i = 0; i < _Meter.Length; i++)
			{
				Meter[i] = new CMeter();
				Meter[i].ID = (uint)i;
			}
		}

		public void SetValues( CMeterCmd metercmd )
		{
			SuccessStatus = metercmd.SuccessStatus;
			Count = metercmd.Count;
			Message = metercmd.Message;
			// The source's Enable is always 0 or 1, so copying it here never triggers the toggle.
			Enable = metercmd.Enable;
			Meter = new CMeter[metercmd.Meter.Length];
			for (int i = 0; i < Meter.Length; i++)
			{
				Meter[i] = new CMeter(metercmd.Meter[i]);
			}
		}

		public override bool Equals( object other )
		{
			// Compares the raw scalars and then the meter arrays element by element through
			// MeterEquals.
			bool returnvalue = ( other is CMeterCmd) &&
				this._MeterCmd.SuccessStatus == ((CMeterCmd)other)._MeterCmd.SuccessStatus &&
				this._MeterCmd.Count == ((CMeterCmd)other)._MeterCmd.Count &&
				this._MeterCmd.Message == ((CMeterCmd)other)._MeterCmd.Message &&
				this._MeterCmd.Enable == ((CMeterCmd)other)._MeterCmd.Enable&&
				this.MeterEquals (((CMeterCmd)other)._Meter );
			return returnvalue;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			bool returnvalue = ((IsValidSuccessStatus( _MeterCmd.SuccessStatus ) ||
				IsValidCount( _MeterCmd.Count ) ||
				IsValidMessage( _MeterCmd.Message ) ||
				IsValidEnable( _MeterCmd.Enable )));
			return returnvalue;
		}

		public virtual SPacket GetPacketData()
		{
			SPacket packet;
			InitPacket( out packet, (ushort)Constants.EPayloadType.MeterCmd, 3 );
			SPayload messagepayload = CreateStringPayload( _MeterCmd.Message, 0 );
			uint meterTotalSize = 0;
			SPayload[] meterpayload = new SPayload[_Meter.Length];
			for (int i = 0; i < _Meter.Length; i++)
			{
				_Meter[i].GetPayloadData( out meterpayload[i] );
				meterTotalSize += meterpayload[i].Header.PayloadLength;
			}uint listsize = 0;
			// Fixed bytes are 1 (flag) + 1 (count) + 1 (enable) + 4 (element count) = 7. For
			// example, a message payload of 10 and two meters of 12 each give 7+10+24 = 41 bytes.
			uint packetsize = 1 + 1 +
				messagepayload.Header.PayloadLength +
				1 +
				4 +
				meterTotalSize;
			packet.Payload.Payload = new byte[packetsize];
			BitConverter.GetBytes( _MeterCmd.SuccessStatus ).CopyTo( packet.Payload.Payload, listsize );
			listsize += 1;
			// Count and Enable are single bytes copied directly; the post-increment advances the
			// offset.
			packet.Payload.Payload[listsize++] = _MeterCmd.Count;
			PayloadToByteArray( messagepayload ).CopyTo( packet.Payload.Payload, listsize );
			listsize += messagepayload.Header.PayloadLength;
			packet.Payload.Payload[listsize++] = _MeterCmd.Enable;
			BitConverter.GetBytes( _MeterCount ).CopyTo( packet.Payload.Payload, listsize );
			listsize += 4;
			for (int i = 0; i < meterpayload.Length; i++)
			{
				PayloadToByteArray( meterpayload[i] ).CopyTo( packet.Payload.Payload, listsize );
				listsize += meterpayload[i].Header.PayloadLength;
			}
			// Runs after all bytes are in place so the packet length reflects the full payload.
			CalculatePacketLength( ref packet );
			return packet;
		}

		public virtual bool SetPacketData( SPacket packet )
		{
			bool returnvalue = true;
			if( packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.MeterCmd )
			{
				try
				{
					uint listsize = 0;
					SuccessStatus = BitConverter.ToBoolean( packet.Payload.Payload, (int)listsize );
					listsize += 1;
					// Read through the setter, so a wire value of 0 is stored as 1.
					Count = packet.Payload.Payload[listsize++];
					SPayload messagepayload = ByteArrayToPayload( packet.Payload.Payload, ref listsize );
					Message = System.Text.Encoding.UTF8.GetString( messagepayload.Payload );
					// A wire value of 2 toggles the current state instead of being stored, and
					// values above 2 are ignored.
					Enable = packet.Payload.Payload[listsize++];
					UInt32 metercount = BitConverter.ToUInt32( packet.Payload.Payload, (int)listsize );
					listsize += 4;
					// Rejects an element count larger than the bytes left, before any array is
					// allocated for it.
					if( metercount > packet.Payload.Payload.Length - listsize )
					{
						returnvalue = false;
					}
					else
					{
						_MeterCount = metercount;
						// Assigns the fields directly, so no PropertyChanged is raised for the
						// meters.
						_Meter = new CMeter[_MeterCount];
						for( int i = 0; i < _MeterCount; i++ )
						{
							SPayload meterpayload = ByteArrayToPayload( packet.Payload.Payload, ref listsize );
							Meter[i] = new CMeter();
							// Stops at the first meter that fails to parse and reports false.
							if (!(Meter[i].SetPayloadData( meterpayload, false, true )))
							{
								returnvalue = false;
								break;
							}
						}
					}
				}
				catch
				{
					returnvalue = false;
				}
			}
			else
			{
				returnvalue = false;
			}
			return returnvalue;
		}

		protected bool IsValidSuccessStatus( bool successstatus )
		{
			return true;
		}

		/// <summary>
		/// Accepts 1 through 255, so only 0 is rejected.
		/// </summary>
		protected bool IsValidCount( System.Byte count )
		{
			bool countvalue = true;
			if( count < 1 || count > 255 )
			{
				countvalue = false;
			}
			else if (((count - 1) % 1 != 0) && (count != 255))
			{
				countvalue = false;
			}
			return countvalue;
		}

		protected bool IsValidMessage( System.String message )
		{
			bool messagevalue = true;
			if (message == null || message.Length < 0 || message.Length > 256)
			{
				messagevalue = false;
			}
			return messagevalue;
		}

		/// <summary>
		/// Accepts 0, 1 and 2, where 2 is the toggle request handled by the setter.
		/// </summary>
		protected bool IsValidEnable( System.Byte enable )
		{
			bool enablevalue = true;
			if( enable < 0 || enable > 2 )
			{
				enablevalue = false;
			}
			else if (((enable - 0) % 1 != 0) && (enable != 2))
			{
				enablevalue = false;
			}
			return enablevalue;
		}

		/// <summary>
		/// Rebuilds _Meter with _MeterCount default meters, without assigning IDs.
		/// </summary>
		private void SetMeterArray()
		{
			_Meter = new CMeter[_MeterCount];
			for (int i = 0; i < (long)(ulong)_MeterCount; i++)
			{
				_Meter[i] = new CMeter();
			}
		}

		public bool MeterEquals( CMeter [] other )
		{
			bool returnvalue = true;
			// Arrays of different lengths are unequal; two empty arrays compare equal.
			if (other.Length != _Meter.Length)
			{
				return false;
			}
			for (int i = 0; i < other.Length; i++)
			{
				// Checks meters in order and stops at the first mismatch.
				returnvalue = _Meter[i].Equals (other[i]);
				if (!returnvalue)
				{
					break;
				}
			}
			return returnvalue;
		}

		#region Property Changed Support

		public virtual event PropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged( string name )
		{
			// Raises the event only when a handler is attached and _SendNotification is true.
			if (PropertyChanged != null && _SendNotification)
			{
				PropertyChanged( this, new PropertyChangedEventArgs( name ) );
			}
		}

		#endregion
	}
}
