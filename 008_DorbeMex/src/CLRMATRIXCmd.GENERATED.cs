/*
 * Wraps one CCLRMATRIX record as a command and moves it between that record and two outside forms:
 * a binary packet and a text payload. Building a packet asks the record for its own nested payload
 * and copies it whole into a packet tagged with the command's payload type. Reading a packet
 * checks that tag, unpacks the nested payload and hands it back to the record. The text methods
 * delegate to the record in the same way. The record is held by reference, so copying or assigning
 * a command shares one record rather than duplicating it.
 */
using System;

namespace DorbeMex
{
    public class CCLRMATRIXCmd : ICLRMATRIXCmd, System.ComponentModel.INotifyPropertyChanged
    {
        #region Private Members

        private CCLRMATRIX _CLRMATRIX = new CCLRMATRIX( );


        #endregion

        #region Construction / Destruction

        public CCLRMATRIXCmd()
        {
            this.SetDefaultValues();
        }

        public CCLRMATRIXCmd(CCLRMATRIXCmd clrmatrixcmd) : this()
        {
            this.SetValues(clrmatrixcmd);
        }

        ~CCLRMATRIXCmd()
        {
        }

        #endregion

        #region Public Properties

		/// <summary>
		/// The CLRMATRIX data of this command.
		/// </summary>
        public CCLRMATRIX CLRMATRIX
        {
            get
            {
                return(_CLRMATRIX);
            }
            set
            {
                _CLRMATRIX = value;
            }
        }




        #endregion

		
		#region Public Methods
		
		/// <summary>
        /// Sets the values of this object to the default values.
        /// </summary>
       public virtual void SetDefaultValues()
        {
            _CLRMATRIX.SetDefaultValues();
            // The record's defaults put ID at 0, so a fresh command ends up with ID 1.
            this.CLRMATRIX.ID = 1;
}
		/// <summary>
        /// Sets the values of this object to the values of the specified object.
        /// </summary>
        public void SetValues(CCLRMATRIXCmd clrmatrixcmd)
        {
            // Only the reference is copied: afterwards both commands share one record, and edits
            // through either show in both. In the copy constructor this replaces the record that
            // this() just created.
            this.CLRMATRIX = clrmatrixcmd.CLRMATRIX;
        }

        public override bool Equals(object other)
        {
            return (other is CCLRMATRIXCmd &&
                    _CLRMATRIX.Equals(((CCLRMATRIXCmd)other)._CLRMATRIX));
                    
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Determines if this is a valid object.
        /// </summary>
        public virtual bool IsValid()
        {
            // Always true here; range checks happen in the record's property setters.
            return(true);
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
		    C1Packet.SPayload payload;
		    C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.CLRMATRIXCmd, 0x1);
			
			// The record writes its 4-byte length, its message as a nested string payload, then
			// its 4-byte ID. The packet buffer below is sized from that payload's header length.
			_CLRMATRIX.GetPayloadData(out payload);

		    UInt32 offset = 0;

		    UInt32 payloadLength = payload.Header.PayloadLength;
		    packet.Payload.Payload = new byte[payloadLength];

			C1Packet.PayloadToByteArray(payload).CopyTo(packet.Payload.Payload, offset); 
		    offset += payload.Header.PayloadLength;
		    C1Packet.CalculatePacketLength(ref packet);
		    return (packet);
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.CLRMATRIXCmd)
            {
                try
                {
                    UInt32 offset = 0;
				// The nested header is read from the start of the buffer. SetPayloadData runs with
				// isCopy false, so the ID is also taken from the data.
				C1Packet.SPayload payload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref offset);
				success = this.CLRMATRIX.SetPayloadData(payload);
                }
                catch
                {
                    success = false;
                }
            }
            else
            {
                success = false;
            }
            return (success);
        }

        public virtual void GetEPACommandTypeString(ref string commandType)
        {
            commandType = ((int)(Constants.EPayloadType.CLRMATRIXCmd)).ToString();
        }

		public virtual void GetEPACommandPayloadLength(ref string payloadLength)
        {
			// The record sums its maximum parameter sizes, 4 + 0 + 0, so this yields "4".
			this._CLRMATRIX.GetEPAPayloadLength(ref payloadLength);
		}

			public virtual void GetEPACommandPayload(ref string payload)
        {
			// Cleared first, because the record appends to the string instead of replacing it.
			payload = string.Empty;
            this._CLRMATRIX.GetEPACommandPayload(ref payload);
		}

        public virtual void SetEPACommandPayload(string payload)
        {
			this._CLRMATRIX.SetEPACommandPayload(payload);
		}
			
		public bool CLRMATRIXEquals(CCLRMATRIX other)
		{
			return _CLRMATRIX.Equals(other);
		}
        #endregion

		#region INotifyPropertyChanged
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this,
							new System.ComponentModel.PropertyChangedEventArgs(name));
			}
		}
		#endregion
    }
}
