/*
 * Wraps one CGPIOI record as the GPIOICmd command and moves it into and out of a C1Packet and the
 * command-type, length and payload strings. Every conversion delegates to the held record.
 * GetPacketData nests the record's binary payload inside the packet payload. SetPacketData unwraps
 * it and hands it back with isCopy false, so the ID is read as well.
 */
namespace BrileNo
{
    using System;
    using System.ComponentModel;

    public class CGPIOICmd : IGPIOICmd, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The record every conversion uses. The public setter accepts any instance, including
        /// null, and later calls dereference it.
        /// </summary>
        private CGPIOI _GPIOI;

        public CGPIOICmd()
        {
            this._GPIOI = new CGPIOI();
            this.SetDefaultValues();
        }

        public CGPIOICmd(CGPIOICmd gpioicmd) : this()
        {
            this.SetValues(gpioicmd);
        }

        ~CGPIOICmd()
        {
        }

        public CGPIOI GPIOI {
            get {
                return this._GPIOI;
            }
            set {
                this._GPIOI = value;
            }
        }

        public virtual void SetDefaultValues()
        {
            this.GPIOI.SetDefaultValues();
            // ID is set to 1 after the defaults, so a new command's record differs from a bare
            // CGPIOI, whose default ID is 0.
            this.GPIOI.ID = 1;
        }

        public void SetValues(CGPIOICmd gpioicmd)
        {
            // Replaces the held record with a new copy instead of writing into it, so the two
            // commands share no instance. Handlers on the old record's PropertyChanged stop seeing
            // changes.
            this.GPIOI = new CGPIOI(gpioicmd.GPIOI);
        }

        public override bool Equals(object other)
        {
            return ((other is CGPIOICmd) && this._GPIOI.Equals(((CGPIOICmd) other)._GPIOI));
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
            C1Packet.SPayload payload;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.GPIOICmd, 1);
            // The bool result is not checked; the packet is built from whatever the payload holds.
            this._GPIOI.GetPayloadData(out payload);
            uint offset = 0;
            uint payloadLength = payload.Header.PayloadLength;
            // The packet payload is sized to the nested payload's PayloadLength and filled with
            // its byte form.
            packet.Payload.Payload = new byte[payloadLength];
            C1Packet.PayloadToByteArray(payload).CopyTo(packet.Payload.Payload, offset);
            offset += payload.Header.PayloadLength;
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool returnValue = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.GPIOICmd)
            {
                try
                {
                    uint offset = 0;
                    C1Packet.SPayload payload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref offset);
                    // SetPayloadData's own false result is ignored. Only an exception or a wrong
                    // packet type makes this method return false.
                    this.GPIOI.SetPayloadData(payload, false);
                }
                catch
                {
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
            // 0x1d is sent as its decimal text, "29".
            commandType = ((ushort) 0x1d).ToString();
        }

        public virtual void GetEPACommandPayloadLength(ref string payloadLength)
        {
            this._GPIOI.GetEPAPayloadLength(ref payloadLength);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
            // Cleared first because the record's GetEPACommandPayload appends rather than
            // replaces.
            payload = string.Empty;
            this._GPIOI.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            this._GPIOI.SetEPACommandPayload(payload);
        }



        public bool GPIOIEquals(CGPIOI other)
        {
            return this._GPIOI.Equals(other);
        }



        protected void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
