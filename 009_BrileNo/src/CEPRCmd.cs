using System;
using System.ComponentModel;

namespace BrileNo
{
    /// <summary>
    /// A command wrapper that carries one CEPR and packs it into a packet of type EPRCmd.
    /// </summary>
    public class CEPRCmd : IEPRCmd, INotifyPropertyChanged
    {
        #region Data
        private CEPR _EPR = new CEPR();
        #endregion

        #region Constructors
        public CEPRCmd()
        {
            SetDefaultValues();
        }

        public CEPRCmd(CEPRCmd eprcmd)
            : this()
        {
            SetValues(eprcmd);
        }
        #endregion

        #region Destructor
        ~CEPRCmd()
        {
        }
        #endregion

        #region Properties
        public CEPR EPR
        {
            get { return _EPR; }
            set { _EPR = value; }
        }
        #endregion

        #region Methods
        public virtual void SetDefaultValues()
        {
            EPR.SetDefaultValues();
            // A new command starts with ID 1, not the CEPR default of 0.
            EPR.ID = 1;
        }

        public void SetValues(CEPRCmd eprcmd)
        {
            // This shares the source's CEPR object rather than copying it, so later changes
            // through either command are seen by both.
            EPR = eprcmd.EPR;
        }

        public override bool Equals(object other)
        {
            // Equal when the contained CEPR objects compare equal field by field.
            return other is CEPRCmd && (_EPR.Equals(((CEPRCmd)other)._EPR));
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
            // The packet is initialized as type EPRCmd, version 1.
            C1Packet.InitPacket(out packet, (byte)Constants.EPayloadType.EPRCmd, 1);

            C1Packet.SPayload payload;
            _EPR.GetPayloadData(out payload);
            UInt32 startIndex = 0;
            UInt32 payloadSize = payload.Header.PayloadLength;
            packet.Payload.Payload = new byte[payloadSize];
            C1Packet.PayloadToByteArray(payload).CopyTo(packet.Payload.Payload, startIndex);
            startIndex += payload.Header.PayloadLength;

            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool returnValue = true;

            if (packet.Payload.Header.PayloadType == (byte)Constants.EPayloadType.EPRCmd)
            {
                try
                {
                    UInt32 startIndex = 0;

                    C1Packet.SPayload payload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref startIndex);
                    // Passing isCopy false means the ID is taken from the packet.
                    EPR.SetPayloadData(payload, false);
                }
                catch
                {
                    // Yes, there is a catch
                    returnValue = false;
                }
            }
            else
            {
                returnValue = false;
            }

            return returnValue;
        }

        public virtual void GetEPACommandTypeString(ref string commandType)
        {
            commandType = ((int)Constants.EPayloadType.EPRCmd).ToString();
        }

        public virtual void GetEPACommandPayloadLength(ref string payloadLength)
        {
            _EPR.GetEPAPayloadLength(ref payloadLength);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
            // Cleared first because CEPR.GetEPACommandPayload appends.
            payload = string.Empty;
            _EPR.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            _EPR.SetEPACommandPayload(payload);
        }
        #endregion

        #region EPR
        public bool EPREquals(CEPR other)
        {
            return _EPR.Equals(other);
        }
        #endregion

        #region Event Handling
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
