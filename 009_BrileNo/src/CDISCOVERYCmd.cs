using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel;

namespace BrileNo
{
    /// <summary>
    /// Command type 15 wraps one discovery data object.
    /// </summary>
    public class CDISCOVERYCmd : IDISCOVERYCmd,INotifyPropertyChanged
    {
        #region Constructors and Destructors
        /// <summary>
        /// The field initializer has already created the data object, so SetDefaultValues can reach
        /// it.
        /// </summary>
        public CDISCOVERYCmd()
        {
            SetDefaultValues();
        }
        public CDISCOVERYCmd(CDISCOVERYCmd discoverycmd)
            : this()
        {
            SetValues(discoverycmd);
        }
        ~CDISCOVERYCmd()
        {
        }
        #endregion

        #region Properties
        public CDISCOVERY DISCOVERY
        {
            get { return _DISCOVERY; }
            set { _DISCOVERY = value; }
        }
        #endregion

        #region Operations
        public virtual void SetDefaultValues()
        {
            DISCOVERY.SetDefaultValues();
            // Command objects default to ID 1, while a bare data object defaults to 0.
            DISCOVERY.ID = 1;

        }
        public void SetValues(CDISCOVERYCmd discoverycmd)
        {
            // The source's data object is shared, not copied, so later changes through either
            // command show in both.
            DISCOVERY = discoverycmd.DISCOVERY;

        }
        public override bool Equals(object other)
        {
            return (other is CDISCOVERYCmd &&
                    _DISCOVERY.Equals(((CDISCOVERYCmd)other)._DISCOVERY));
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
        /// The packet is typed 15, and its payload is the whole type-154 discovery payload nested
        /// as a sub-payload.
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.SPayload pDISCOVERY;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.DISCOVERYCmd, 1);
            _DISCOVERY.GetPayloadData(out pDISCOVERY);
            UInt32 payloadOffset = 0;
            UInt32 payloadLength = pDISCOVERY.Header.PayloadLength;
            packet.Payload.Payload = new byte[payloadLength];
            C1Packet.PayloadToByteArray(pDISCOVERY).CopyTo(packet.Payload.Payload, payloadOffset);
            payloadOffset += pDISCOVERY.Header.PayloadLength;
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        /// <summary>
        /// Unwraps the nested payload and hands it on with isCopy false, so the ID from the packet
        /// replaces the current one.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.DISCOVERYCmd)
            {
                try
                {
                    UInt32 payloadOffset = 0;
                    C1Packet.SPayload aDISCOVERY = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref payloadOffset);
                    DISCOVERY.SetPayloadData(aDISCOVERY);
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

        public virtual void GetEPACommandTypeString(ref string commandType)
        {
            commandType = String.Format("{0}",15);
        }
        public virtual void GetEPACommandPayloadLength(ref string payloadLength)
        {
            _DISCOVERY.GetEPAPayloadLength(ref payloadLength);
        }
        /// <summary>
        /// Cleared first, because the data object's method appends.
        /// </summary>
        public virtual void GetEPACommandPayload(ref string payload)
        {
            payload = String.Empty;
            _DISCOVERY.GetEPACommandPayload(ref payload);
        }
        public virtual void SetEPACommandPayload(String payload)
        {
            _DISCOVERY.SetEPACommandPayload(payload);
        }
        #endregion

        #region Member Variables
        private CDISCOVERY _DISCOVERY = new CDISCOVERY();
        #endregion

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(String name)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
        public bool DISCOVERYEquals(CDISCOVERY other)
        {
            return _DISCOVERY.Equals(other);
        }
        #endregion
    }
}
