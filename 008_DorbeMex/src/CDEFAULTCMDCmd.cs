using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DorbeMex
{
	/// <summary>
	/// Wraps one CDEFAULTCMD as the DEFAULTCMD_COMMANDS packet. The packet payload is the inner
	/// payload including its header.
	/// </summary>
	public class CDEFAULTCMDCmd : IDEFAULTCMDCmd, INotifyPropertyChanged
	{
		private CDEFAULTCMD _DEFAULTCMD;

		public CDEFAULTCMDCmd()
		{
			// This must be created before SetDefaultValues, which dereferences it.
			_DEFAULTCMD = new CDEFAULTCMD();

			this.SetDefaultValues();
		}
	
		public CDEFAULTCMDCmd(CDEFAULTCMDCmd defaultcmdcmd) : this()
		{
			this.SetValues(defaultcmdcmd);
		}

		~CDEFAULTCMDCmd()
		{
		}

		public CDEFAULTCMD DEFAULTCMD
		{
			get
			{
				return _DEFAULTCMD;
			}
			
			set
			{
				_DEFAULTCMD = value;
			}
		}

	
		// Method Set default values
		public virtual void SetDefaultValues()
		{
			DEFAULTCMD.SetDefaultValues();
            // The ID is set after the reset, so a new command carries ID 1 rather than 0.
            DEFAULTCMD.ID = 1;
			
		}

		// Method Set values
		public void SetValues(CDEFAULTCMDCmd defaultcmdcmd)
		{
			// The inner object is copied through its payload, so each command keeps its own
			// CDEFAULTCMD.
			C1Packet.SPayload sourcePayload;
			defaultcmdcmd.DEFAULTCMD.GetPayloadData(out sourcePayload);
			this.DEFAULTCMD = new CDEFAULTCMD();
			this.DEFAULTCMD.SetPayloadData(sourcePayload);
		}
	
		public override bool Equals(object other)
		{
			bool isEqual = false;
		
			if (other is CDEFAULTCMDCmd)
            {
                // Equality is delegated to CDEFAULTCMD.Equals, which compares all four fields.
                if (this._DEFAULTCMD.Equals(((CDEFAULTCMDCmd)other)._DEFAULTCMD))
				{
					isEqual = true;
				}
			}
			
			return isEqual;
		}

		public override int GetHashCode()
		{
			return(base.GetHashCode());
		}
		
		// Method Check for Valid data
		public virtual bool IsValid()
		{
			return(true);
		}


        // Method Get Packet Data
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket Packet;
            C1Packet.InitPacket(out Packet, (UInt16)Constants.EPayloadType.DEFAULTCMDCmd, 1);

            C1Packet.SPayload defaultCmdPayload;
            _DEFAULTCMD.GetPayloadData(out defaultCmdPayload);  // Get payload data

            UInt32 Offset = 0;
            // The packet buffer is sized from the inner payload's header length.
            UInt32 payloadDataLength = defaultCmdPayload.Header.PayloadLength;

            // Create byte array to hold all parameters payloads
            Packet.Payload.Payload = new byte[payloadDataLength];

            //Add DEFAULTCMD to payload
            C1Packet.PayloadToByteArray(defaultCmdPayload).CopyTo(Packet.Payload.Payload, Offset);
            Offset += defaultCmdPayload.Header.PayloadLength;
				
            // Calculate length of payload and return it as method output
            C1Packet.CalculatePacketLength(ref Packet);


            return(Packet);
        }

        // Method Set parameter(s) for this command by supplying a Packet. 
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool Result = true;
			
			// The packet's payload type is compared with the command type, not with a payload
			// type.
			if(packet.Payload.Header.PayloadType == (UInt16)Constants.EPayloadType.DEFAULTCMDCmd)
			{
				try
				{
					UInt32 Offset = 0;

					// Extract payload containing this command's parameters
					C1Packet.SPayload commandDefaultCmdPayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref Offset);

					// Send extracted data to the settings struct to parse
                    DEFAULTCMD.SetPayloadData(commandDefaultCmdPayload);
				} 
				catch
				{
					Result = false;
				}
			}
            else
            {
                Result = false;
            }


            return(Result);
        }

        // Method Get this command's type
        public virtual void GetEPACommandTypeString(ref string commandType)
        {
            commandType = ((UInt16)Constants.EPayloadType.DEFAULTCMDCmd).ToString();
        }

		public virtual void GetEPACommandPayloadLength(ref string payloadLength)
		{
			_DEFAULTCMD.GetEPAPayloadLength(ref payloadLength);
		}

		public virtual void GetEPACommandPayload(ref string payload)
		{
			// The payload is reset first because the inner method appends to it.
			payload = string.Empty;
			
			// Get payload
			_DEFAULTCMD.GetEPACommandPayload(ref payload);
		}

		public virtual void SetEPACommandPayload(string payload)
		{
			_DEFAULTCMD.SetEPACommandPayload(payload);
		}
		
		
		public bool DEFAULTCMDEquals(CDEFAULTCMD other)
		{
			return(_DEFAULTCMD.Equals(other));
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string name)
		{
           if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
		}
    }

}
