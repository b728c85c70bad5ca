using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BrileNo
{
    /// <summary>
    /// Command wrapper for one CEP, sent as packet type 1 whose body is the CEP payload.
    /// </summary>
    public class CEPCmd : IEPCmd,
                          INotifyPropertyChanged
    {
        #region PARAMETER_VARIABLES

        private CEP _EP = new CEP();

        #endregion

        #region CONSTRUCTORS

        public CEPCmd()
        {
            SetDefaultValues();
        }

        public CEPCmd(CEPCmd epcmd)
            : this()
        {
            SetValues(epcmd);
        }

        // Destructor.
        ~CEPCmd()
        {
        }

        #endregion

        #region PROPERTIES

        public CEP EP
        {
            get { return _EP; }
            // No copy is made; the command uses the object passed in.
            set { _EP = value; }
        }

        #endregion

        #region PUBLIC_METHODS

        public virtual void SetDefaultValues()
        {
            EP.SetDefaultValues();

            // The command's default ID is 1.
            EP.ID = 1;
        }

        public void SetValues(CEPCmd epcmd)
        {
            // Both commands share the same CEP object afterwards, so changes made through either
            // show in both.
            EP = epcmd.EP;
        }

        public override bool Equals(object other)
        {
            return ((other is CEPCmd) && (this._EP.Equals(((CEPCmd)other)._EP)));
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
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.EPCmd, 1);
            C1Packet.SPayload payload;
            _EP.GetPayloadData(out payload);
            UInt32 index = 0;
            UInt32 totalPayloadLength = payload.Header.PayloadLength;
            packet.Payload.Payload = new Byte[totalPayloadLength];
            // The packet body is exactly the nested CEP payload bytes, header included.
            C1Packet.PayloadToByteArray(payload).CopyTo(packet.Payload.Payload, index);
            index += payload.Header.PayloadLength;
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.EPCmd)
            {
                try
                {
                    UInt32 index = 0;
                    C1Packet.SPayload epPayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
                    // isCopy is false, so the ID is taken from the packet. A false return does not
                    // change success; only an exception yields false here.
                    EP.SetPayloadData(epPayload, false);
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
            // Must match the packet type used in GetPacketData and SetPacketData.
            commandType = 1.ToString();
        }

        public virtual void GetEPACommandPayloadLength(ref string payloadLength)
        {
            EP.GetEPAPayloadLength(ref payloadLength);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
            // Cleared first so the result holds only this command's payload.
            payload = string.Empty;
            EP.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            EP.SetEPACommandPayload(payload);
        }

        public bool EPEquals(CEP other)
        {
            return this._EP.Equals(other);
        }

        #endregion

        #region PROPERTY_CHANGED_EVENT
        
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
