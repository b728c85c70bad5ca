/*
 * Wraps one CWAIT as a command of packet type 18. The binary packet form holds the wait's complete
 * serialized payload of type 153, and the EPA string calls are passed to the wrapped wait. Copying
 * between commands goes through the binary payload, so the copy gets its own CWAIT. In contrast,
 * assigning the WAIT property shares the object that was passed in.
 */
using System;
using System.ComponentModel;

namespace DorbeMex
{
    public class CWAITCmd : IWAITCmd, INotifyPropertyChanged
    {
        /// <summary>
        /// Outer packet type; the wrapped wait keeps its own payload type inside the packet.
        /// </summary>
        private const byte c_PAYLOAD_TYPE_COMMAND_WAIT = 18;

        private CWAIT _WAIT = new CWAIT();
		public CWAITCmd() 
		{ 
			SetDefaultValues();
		}
        
        public CWAITCmd(CWAITCmd waitcmd)
            : this()
		{
			SetValues(waitcmd);
		}        
        
		~CWAITCmd() {}
				
		public CWAIT WAIT
		{
            get { return _WAIT; }
			// Stores the given reference as is, without copying or raising a change event, so two
			// commands can end up sharing and editing one wait.
			set { _WAIT = value; }
		}
		
		public virtual void SetDefaultValues()
		{
			WAIT.SetDefaultValues();
			// After the wait's defaults are set, the command's ID is set to 1 rather than the
			// wait's default of 0.
			WAIT.ID = 1;
		}

        public void SetValues(CWAITCmd waitcmd)
        {
            // Copies the wait's data into this command's own CWAIT, so later changes made
            // through either command stay in that command.
            C1Packet.SPayload waitPayload;
            // SetPayloadData is called with isCopy left false, so the ID is copied along with the
            // other fields.
            waitcmd.WAIT.GetPayloadData(out waitPayload);
            WAIT.SetPayloadData(waitPayload);
        }
		
        public override bool Equals(object other)
        {
            // Two commands are equal when their wrapped waits match on all four fields.
            return (other is CWAITCmd &&
                    this._WAIT.Equals(((CWAITCmd)other)._WAIT));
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
			// Every command packet carries the wait type regardless of the wrapped values.
			C1Packet.InitPacket(out packet,c_PAYLOAD_TYPE_COMMAND_WAIT , 1);
			C1Packet.SPayload waitPayload;
			_WAIT.GetPayloadData(out waitPayload);
			UInt32 offset = 0;
			// The buffer is sized by the inner payload's header length, so the serialized wait,
			// header included, must fit within that length.
			UInt32 size = waitPayload.Header.PayloadLength;
			packet.Payload.Payload = new byte[size];
			C1Packet.PayloadToByteArray(waitPayload).CopyTo(packet.Payload.Payload, offset);
			offset += waitPayload.Header.PayloadLength;
			C1Packet.CalculatePacketLength(ref packet);
			return packet;
		}
		
        public virtual Boolean SetPacketData(C1Packet.SPacket packet) 
        {
            Boolean success = true;
            if (packet.Payload.Header.PayloadType == c_PAYLOAD_TYPE_COMMAND_WAIT )
            {
                try
                {
                    UInt32 offset = 0;
                    // The packet body is expected to start with one complete wait payload; CWAIT
                    // checks its type 153 before it changes any field.
                    C1Packet.SPayload payload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref offset);
                    WAIT.SetPayloadData(payload);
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
            return success;
        }
		
        ///<summary>
        ///Gets the command type information.
        ///</summary> 
        ///<param name="commandType">String indicating the command type.</param> 
		public virtual void GetEPACommandTypeString(ref String commandType)
		{
            commandType = c_PAYLOAD_TYPE_COMMAND_WAIT.ToString();
		}
		
		public virtual void GetEPACommandPayloadLength(ref String payloadLength)
		{
			_WAIT.GetEPAPayloadLength(ref payloadLength);
		}
		
		public virtual void GetEPACommandPayload(ref String payload)
		{
			// Cleared first because CWAIT's version appends to what it is given.
			payload = String.Empty;
			_WAIT.GetEPACommandPayload(ref payload);
		}
		
		public virtual void SetEPACommandPayload(String payload)
		{
			_WAIT.SetEPACommandPayload(payload);
		}

        public bool WAITEquals(CWAIT other)
        {
            return (_WAIT.Equals(other));
        }


        #region - Propety Changed -
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(String name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
