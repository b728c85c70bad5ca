/*
 * Wraps one CRAMPINFORMATION as a command. It turns the wrapped object's payload into a packet
 * tagged with the RAMPINFORMATIONCmd payload type, reads a packet of that type back into the
 * wrapped object, and passes the EPA text calls (length, payload, parse) straight through to it.
 * Construction sets defaults on the wrapped object and then gives it ID 1. The copy constructor
 * then replaces the wrapped object with a fresh copy of the source's one.
 */
namespace BrileNo
{
    using System;
    using System.ComponentModel;

    public class CRAMPINFORMATIONCmd : IRAMPINFORMATIONCmd, INotifyPropertyChanged
    {
        public CRAMPINFORMATIONCmd()
        {
            SetDefaultValues();
        }

        public CRAMPINFORMATIONCmd(CRAMPINFORMATIONCmd rampinformationcmd) : this()
        {
            SetValues(rampinformationcmd);
        }

        ~CRAMPINFORMATIONCmd()
        {
        }

        #region IRAMPINFORMATIONCmd Members
        public CRAMPINFORMATION RAMPINFORMATION
        {
            get { return _RAMPINFORMATION; }
            set { _RAMPINFORMATION = value; }
        }

        /// <summary>
        /// The field initializer has already run before any constructor body, so RAMPINFORMATION is
        /// non-null here. ID 1 is set after the defaults so they do not reset it.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            RAMPINFORMATION.SetDefaultValues();
            RAMPINFORMATION.ID = 1;
        }

        /// <summary>
        /// Builds a new CRAMPINFORMATION from the source's object instead of sharing it, so later
        /// changes to one command do not reach the other. The swap raises no PropertyChanged.
        /// </summary>
        public void SetValues(CRAMPINFORMATIONCmd rampinformationcmd)
        {
            RAMPINFORMATION = new CRAMPINFORMATION(rampinformationcmd.RAMPINFORMATION);
        }

        public override bool Equals(object other)
        {
            return other is CRAMPINFORMATIONCmd && (_RAMPINFORMATION.Equals(((CRAMPINFORMATIONCmd)other)._RAMPINFORMATION));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return true;
        }

        /// <summary>
        /// The wrapped payload, as produced by PayloadToByteArray, fills the packet payload from
        /// offset 0. CalculatePacketLength runs after the bytes are in place so the packet header
        /// matches them.
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (byte)Constants.EPayloadType.RAMPINFORMATIONCmd, 1);

            C1Packet.SPayload payload;
            _RAMPINFORMATION.GetPayloadData(out payload);

			/*Packet Payload Creation*/
			uint index = 0;
			uint payloadAllocationSize = payload.Header.PayloadLength;
			packet.Payload.Payload = new byte[payloadAllocationSize];
			C1Packet.PayloadToByteArray(payload).CopyTo(packet.Payload.Payload, index);
			index += payload.Header.PayloadLength;
			/*Update Packet Header*/
			C1Packet.CalculatePacketLength(ref packet);

            return packet;
        }

        /// <summary>
        /// Returns false when the type tag is not RAMPINFORMATIONCmd or when parsing or applying
        /// the nested payload throws. The nested payload is read from offset 0, mirroring
        /// GetPacketData.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool isValid = true;

            if (packet.Payload.Header.PayloadType == (byte)Constants.EPayloadType.RAMPINFORMATIONCmd)
            {
                try
                {
					//Packet Parsing to Compounded Payload
					uint byteIndex = 0;
					C1Packet.SPayload payloadCompound = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref byteIndex);

                    RAMPINFORMATION.SetPayloadData(payloadCompound);
                }
                catch
                {
                    isValid = false;
                }
            }
            else
            {
                isValid = false;
            }

            return isValid;
        }

        public virtual void GetEPACommandTypeString(ref string commandType)
        {
            commandType = ((byte)Constants.EPayloadType.RAMPINFORMATIONCmd).ToString();
        }

        public virtual void GetEPACommandPayloadLength(ref string payloadLength)
        {
            _RAMPINFORMATION.GetEPAPayloadLength(ref payloadLength);
        }

        /// <summary>
        /// Clears the caller's string first, so the result holds only the wrapped object's text and
        /// nothing that was passed in.
        /// </summary>
        public virtual void GetEPACommandPayload(ref string payload)
        {
            payload = string.Empty;
            _RAMPINFORMATION.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            _RAMPINFORMATION.SetEPACommandPayload(payload);
        }

        public bool RAMPINFORMATIONEquals(CRAMPINFORMATION other)
        {
            return _RAMPINFORMATION.Equals(other);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        private CRAMPINFORMATION _RAMPINFORMATION = new CRAMPINFORMATION();
    }
}
