using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BrileNo
{
    /// <summary>
    /// Command wrapper that sends a CLEVELQUERY as packet type 0x0018 and passes the text-command
    /// calls on to it.
    /// </summary>
    public class CLEVELQUERYCmd : ILEVELQUERYCmd, INotifyPropertyChanged
    {
        #region Member Variables
        private CLEVELQUERY _LEVELQUERY = new CLEVELQUERY();
        #endregion

        #region Constructors
        public CLEVELQUERYCmd()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// Copy constructor. The copy ends up sharing the source's CLEVELQUERY instance instead of
        /// holding its own.
        /// </summary>
        public CLEVELQUERYCmd(CLEVELQUERYCmd levelquerycmd)
            : this()
        {
            SetValues(levelquerycmd);
        }

        ~CLEVELQUERYCmd()
        {

        }

        #endregion // End of Constructors

        #region Accessors

        public CLEVELQUERY LEVELQUERY
        {
            get { return _LEVELQUERY; }
            set { _LEVELQUERY = value; }
        }

        #endregion // End of Accessors

        #region Methods

        public virtual void SetDefaultValues()
        {
            LEVELQUERY.SetDefaultValues();

            // Runs after the inner defaults, so the ID of 1 replaces whatever ID they set.
            LEVELQUERY.ID = 1;
        }

        // SetValues method
        public void SetValues(CLEVELQUERYCmd levelquerycmd)
        {
            // Assigns the reference, so both commands then read and change the same object.
            LEVELQUERY = levelquerycmd.LEVELQUERY;
        }

        // Equal method
        public override bool Equals(object other)
        {
            return other is CLEVELQUERYCmd
                && _LEVELQUERY.Equals(((CLEVELQUERYCmd)other)._LEVELQUERY);
        }

        // GetHashCode method
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        // IsValid method
        public virtual bool IsValid()
        {
            return true;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            // 0x0018 is the packet type SetPacketData checks for, so the two must stay equal.
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.LEVELQUERYCmd, 1);
            C1Packet.SPayload payload;
            _LEVELQUERY.GetPayloadData(out payload);
            uint i = 0;
            // The buffer is sized from the header length that the inner GetPayloadData fills in,
            // so the whole serialized inner payload fits.
            uint packetLength = payload.Header.PayloadLength;
            packet.Payload.Payload = new byte[packetLength];
            C1Packet.PayloadToByteArray(payload).CopyTo(packet.Payload.Payload, i);
            i += payload.Header.PayloadLength;
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool rt = true;

            // Make sure it's the correct command
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.LEVELQUERYCmd)
            {
                try
                {
                    uint i = 0;
                    // The packet bytes hold one serialized inner payload starting at offset 0.
                    C1Packet.SPayload payload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref i);
                    // Passing false means the ID carried in the packet replaces the current one.
                    LEVELQUERY.SetPayloadData(payload, false);
                }
                catch
                {
                    // Any exception while decoding gives false, and inner fields set before the
                    // exception stay changed.
                    rt = false;
                }
            }
            else
            {
                rt = false;
            }

            return rt;
        }

        public virtual void GetEPACommandTypeString(ref string commandType)
        {
            // Decimal text of the type, so 0x0018 gives "24".
            commandType = ((ushort)0x0018).ToString();
        }

        public virtual void GetEPACommandPayloadLength(ref string payloadLength)
        {
            LEVELQUERY.GetEPAPayloadLength(ref payloadLength);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
            // Cleared first because the inner method appends to the string it is given.
            payload = String.Empty;
            LEVELQUERY.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            LEVELQUERY.SetEPACommandPayload(payload);
        }

        public bool LEVELQUERYEquals(CLEVELQUERY other)
        {
            return (_LEVELQUERY.Equals(other));
        }

        #endregion // End of Methods

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion // End of Events
    }
}
