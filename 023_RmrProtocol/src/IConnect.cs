using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace RmrProtocol
{
	#region Connect
	/// <summary>
	/// IConnect will interface an instance of the CConnect class.
	/// </summary>
	public partial interface IConnect : INotifyPropertyChanged
	{
		/// <summary>
		/// SuccessStatus will state the success status for a given operation.
		///
		/// </summary>
       bool SuccessStatus { get; set; }

		/// <summary>
		/// Message will specfify an error message if an error occurs.
		///
		/// </summary>
       string Message { get; set; }
	}

	/// <summary>
	/// CConnect defines a class that represents the Connect object model.
	/// </summary>
	public class CConnect : IConnect
	{
		#region Fields

		/// <summary>
		/// Holds the fields this class writes itself. The nested connection lives in _Connection
		/// and goes into the packet as its own payload.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SConnect 
		{
			public bool SuccessStatus;
			public string Message;
		}
		private SConnect _Connect;

		/// <summary>
		/// Every CConnect starts with its own CConnection, so Connection is only null if a caller
		/// assigns null.
		/// </summary>
		private CConnection _Connection = new CConnection();


		#endregion

		#region Accessors


		/// <summary>
		/// SuccessStatus will state the success status for a given operation.
		///
		/// </summary>
		public bool SuccessStatus
		{
			get { return _Connect.SuccessStatus;  } 
			set 
			{
				if( IsValidSuccessStatus(value) == true )
				{
					_Connect.SuccessStatus = value; 
					OnPropertyChanged("SuccessStatus"); 
				}
			}
		}

		/// <summary>
		/// Message will specfify an error message if an error occurs.
		///
		/// </summary>
		public string Message
		{
			get { return _Connect.Message;  } 
			set 
			{
				if( IsValidMessage(value) == true )
				{
					_Connect.Message = value; 
					OnPropertyChanged("Message"); 
				}
			}
		}


        public CConnection Connection 
        {
            get { return _Connection; }
            set { _Connection = value; }
        }

		#endregion

		#region Construction
        public CConnect()
		{
            // Message is set before SetDefaultValues so the struct field is never left null.
            _Connect.Message = string.Empty;
			SetDefaultValues();
		}

		public CConnect(CConnect connect)
            : this()
		{
			SetValues(connect );
		}

		~CConnect()
		{
		}
		#endregion

		#region Methods
		/// <summary>
		/// SetDefaultValues will reset all values to their default value.
		/// </summary>
		public virtual void SetDefaultValues()
		{
			SuccessStatus = false;

			Message = "";

            Connection.SetDefaultValues();
            // This runs after the reset because Connection.SetDefaultValues sets DeviceID to 0.
            Connection.DeviceID = 1;
		}

		/// <summary>
		/// SetValues will set the values of this class equal to the values of the passed in class.
		/// </summary>
		/// <param name="connect">instance of a class with specified values to set.</param>
        public void SetValues( CConnect connect )
		{
				SuccessStatus = connect.SuccessStatus;
				Message = connect.Message;
				// This copies the values into a new CConnection, so the two objects do not share one.
				if( connect.Connection == null )
				{
					Connection = null;
				}
				else
				{
					C1Packet.SPayload sConnection;
					connect.Connection.GetPayloadData(out sConnection);
					Connection = new CConnection();
					Connection.SetPayloadData(sConnection);
				}
		}

		/// <summary>
		/// Boolean equivalence comparison between two instances of this class [CConnect].
		/// </summary>
		public override bool Equals(System.Object other)
		{
			return (
				(other is CConnect ) &&
				(_Connect.SuccessStatus == ((CConnect)other)._Connect.SuccessStatus)	&&
				(_Connect.Message == ((CConnect)other)._Connect.Message)	&& 
				_Connection.Equals(((CConnect)other)._Connection) 
				);
		}

		/// <summary>
		/// HashCode for an instance of this class [CConnect].
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// IsValid will state whether an instance of this class represents a valid configuration.
		/// </summary>
		public virtual bool IsValid()
		{
			return !(
				(IsValidSuccessStatus(_Connect.SuccessStatus) == false)	||
				(IsValidMessage(_Connect.Message) == false)	);
		}


		/// <summary>
		/// GetPacketData will convert an instance of this object to its byte array representation.
		/// </summary>
		public virtual C1Packet.SPacket GetPacketData() 
		{
			C1Packet.SPacket data;
			// Payload type 2 is the value SetPacketData checks for.
			C1Packet.InitPacket(out data, (ushort)Constants.EPayloadType.Connect, 1);

			C1Packet.SPayload sMessage = C1Packet.CreateStringPayload(_Connect.Message, 0);
            C1Packet.SPayload sConnection;
            _Connection.GetPayloadData(out sConnection);

			uint offset = 0; // byte index to start writing data into packet buffer

			// The size is one byte for the bool plus both encoded payloads. For example, a 20-byte
			// message payload and a 40-byte connection payload give 1 + 20 + 40 = 61 bytes.
			uint nSz = sizeof( bool ) + 
                       sMessage.Header.PayloadLength +
                       sConnection.Header.PayloadLength;
			
			data.Payload.Payload = new byte[ nSz ];


			// write data to payload
			byte[] twoByteArray;
			// SuccessStatus
			twoByteArray = System.BitConverter.GetBytes(_Connect.SuccessStatus);
			// Fields are written as bool, message, connection. SetPacketData reads them back in
			// that same order.
			twoByteArray.CopyTo( data.Payload.Payload, offset );
			offset += sizeof(bool);

            // Message String
            C1Packet.PayloadToByteArray(sMessage).CopyTo(data.Payload.Payload, offset );
            offset += sMessage.Header.PayloadLength;

            // Connection Object
            C1Packet.PayloadToByteArray(sConnection).CopyTo(data.Payload.Payload, offset);
            offset += sConnection.Header.PayloadLength;


			// This runs last, once the payload buffer is filled.
			C1Packet.CalculatePacketLength(ref data);
			return data;
		}


		/// <summary>
		/// SetPacketData will convert the passed in packet to it's object representation.
		/// </summary>
		public virtual bool SetPacketData( C1Packet.SPacket packet ) 
		{
			bool bRet = true;

            // A packet of any other type is not read, and the call returns false with no field
            // changed.
            if( packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.Connect )
			{
				try
				{
					uint offset = 0;
					// read in payload data
					SuccessStatus = System.BitConverter.ToBoolean(packet.Payload.Payload, (int)offset);
					offset += sizeof(bool);

					C1Packet.SPayload sString = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref offset);
					Message = System.Text.Encoding.UTF8.GetString(sString.Payload);

                    C1Packet.SPayload sConnection = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref offset);
                    Connection.SetPayloadData(sConnection);

				}
				catch
				{
					// Any exception, such as a buffer too short for the next field, returns false.
					// Fields read before the failure keep their new values.
					bRet = false;
				}
			}
			else
			{
				bRet = false;
			}

			return bRet;
		}

		#region Validity
		/// <summary>
		/// Valid will determine whether the specified value is an acceptable value for this property.
		/// </summary>
		protected bool IsValidSuccessStatus(bool successstatus) 
		{
			// Every bool is accepted.
			return true;
		}

		/// <summary>
		/// Valid will determine whether the specified value is an acceptable value for this property.
		/// </summary>
		protected bool IsValidMessage(string message) 
		{
			bool bRet = true;

			// Length is never negative, so only null and strings over 256 characters fail. The
			// empty string passes.
			if ((message == null) || ( (message.Length < 0) || 
				(message.Length > 256 )))
			{
				bRet = false;
			} 

			return bRet;
		}

       #endregion


         /// <summary>
        /// ConnectionEquals checks to see if the other is equal to all other parameters.
        /// </summary>
        public bool ConnectionEquals(CConnection other)
        {
            bool bRet = true;

            
                bRet = _Connection.Equals(other);
            return bRet;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // if anything has subscribed to OnPropertyChanged, raise propertychanged event
            if( PropertyChanged != null )
                PropertyChanged( this, new PropertyChangedEventArgs( name ) );
        }

        #endregion
		#endregion
	}
	#endregion

}
