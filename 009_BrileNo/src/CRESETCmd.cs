/*
 * Wraps one CRESET as a command. The wrapped record's binary payload is placed in a packet tagged
 * RESETCmd, a packet of that type is parsed back into it, and the EPA command text calls are
 * passed to it. New commands hold default values with ID 1, and copying gives the command its own
 * CRESET.
 */
namespace BrileNo
{
    using System;
    using System.ComponentModel;

    public class CRESETCmd : IRESETCmd, INotifyPropertyChanged
    {
        public CRESETCmd()
        {
            SetDefaultValues();
        }

        public CRESETCmd(CRESETCmd resetcmd) : this()
        {
            SetValues(resetcmd);
        }

        ~CRESETCmd()
        {
        }

        #region IRESETCmd Members
        public CRESET RESET
        {
            get { return _RESET; }
            set { _RESET = value; }
        }

        /// <summary>
        /// The field initializer has run before this, so RESET already exists. ID 1 comes after the
        /// defaults so they do not clear it.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            RESET.SetDefaultValues();
            RESET.ID = 1;
        }

        /// <summary>
        /// A new CRESET copied from the source replaces the current one. Subscribers to the old
        /// object's PropertyChanged are not moved to the new one.
        /// </summary>
        public void SetValues(CRESETCmd resetcmd)
        {
            RESET = new CRESET(resetcmd.RESET);
        }

        public override bool Equals(object other)
        {
            return other is CRESETCmd && (_RESET.Equals(((CRESETCmd)other)._RESET));
        }

        /// <summary>
        /// Uses the wrapped CRESET's hash. This matches Equals, which compares only the wrapped
        /// records.
        /// </summary>
        public override int GetHashCode()
        {
            return _RESET.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return true;
        }

        /// <summary>
        /// The whole CRESET payload, as serialized by PayloadToByteArray, fills the packet payload
        /// from offset 0. The packet length is recalculated last, after the bytes are in place.
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (byte)Constants.EPayloadType.RESETCmd, 1);

            C1Packet.SPayload payload;
            _RESET.GetPayloadData(out payload);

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
        /// A packet of another type returns false and leaves the command untouched. Otherwise the
        /// nested payload at offset 0 is applied with isCopy left false, so the ID in the packet
        /// replaces the current one. An exception while parsing also returns false.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool isValid = true;

            if (packet.Payload.Header.PayloadType == (byte)Constants.EPayloadType.RESETCmd)
            {
                try
                {
					//Packet Parsing to Compounded Payload
					uint byteIndex = 0;
					C1Packet.SPayload payloadCompound = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref byteIndex);

                    RESET.SetPayloadData(payloadCompound);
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
            commandType = ((byte)Constants.EPayloadType.RESETCmd).ToString();
        }

        public virtual void GetEPACommandPayloadLength(ref string payloadLength)
        {
            _RESET.GetEPAPayloadLength(ref payloadLength);
        }

        /// <summary>
        /// Starts from an empty string because CRESET.GetEPACommandPayload appends to whatever it
        /// is given.
        /// </summary>
        public virtual void GetEPACommandPayload(ref string payload)
        {
            payload = string.Empty;
            _RESET.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            _RESET.SetEPACommandPayload(payload);
        }

        public bool RESETEquals(CRESET other)
        {
            return _RESET.Equals(other);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        private CRESET _RESET = new CRESET();
    }
}
