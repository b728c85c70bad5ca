/*
 * Wraps one CBXCF record as a command. GetPacketData nests the record's binary payload inside a
 * BXCFCmd packet, and SetPacketData unpacks it into the record. The EPA string methods forward to
 * the record, and the command's defaults differ from a bare record only in setting ID to 1.
 */
namespace BrileNo
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.ComponentModel;

    public class CBXCFCmd : IBXCFCmd, INotifyPropertyChanged
    {
        /// <summary>
        /// Created here so a command never starts without a record; that record's own constructor
        /// already applies its defaults.
        /// </summary>
        private CBXCF _BXCF = new CBXCF();

        public CBXCFCmd()
        {
            SetDefaultValues();
        }

        public CBXCFCmd(CBXCFCmd bxcfcmd)
            : this()
        {
            SetValues(bxcfcmd);
        }
		
        ~CBXCFCmd()
        {
        }

        public CBXCF BXCF
        {
            get
            {
                return _BXCF;
            }
            // Stores the given reference as is, so caller and command share one record and later
            // changes show in both; null is stored too.
            set
            {
                _BXCF = value;
            }
        }

        /// <summary>
        /// Resets the current record in place, then sets ID to 1, which the ID setter accepts, so a
        /// new command's ID is 1 rather than the record's 0.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            BXCF.SetDefaultValues();
            BXCF.ID = 1;
        }

        /// <summary>
        /// Replaces the reference with a new copy, so the two commands do not share one record
        /// afterward.
        /// </summary>
        public void SetValues(CBXCFCmd bxcfcmd)
        {
            BXCF = new CBXCF(bxcfcmd.BXCF);
        }

        public override Boolean Equals(Object other)
        {
            if (other is CBXCFCmd)
            {
                return _BXCF.Equals(((CBXCFCmd)other)._BXCF);
            }
            return false;
        }

        public override Int32 GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual Boolean IsValid()
        {
            return(true);
        }

        /// <summary>
        /// The packet body is sized to exactly the record payload's PayloadLength and holds only
        /// that payload.
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.BXCFCmd, 0x01);
            C1Packet.SPayload BXCFPayload;
            _BXCF.GetPayloadData(out BXCFPayload);

            UInt32 sourcePayloadOffset = 0;
            UInt32 destinationPayloadOffset = BXCFPayload.Header.PayloadLength;
            packet.Payload.Payload = new Byte[destinationPayloadOffset];
            C1Packet.PayloadToByteArray(BXCFPayload).CopyTo(packet.Payload.Payload, sourcePayloadOffset);
            sourcePayloadOffset += BXCFPayload.Header.PayloadLength;
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        /// <summary>
        /// Reads the nested record payload from offset 0 and passes isCopy false, so the ID is also
        /// taken from the packet.
        /// </summary>
        public virtual Boolean SetPacketData(C1Packet.SPacket packet)
        {
            Boolean retVal = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.BXCFCmd)
            {
                try
                {
                    UInt32 destinationPayloadOffset = 0;
                    C1Packet.SPayload BXCFPayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref destinationPayloadOffset);
                    BXCF.SetPayloadData(BXCFPayload, false);
                }
                catch
                {
                    retVal = false;
                }
            }
            else
            {
                retVal = false;
            }
            return(retVal);
        }

        /// <summary>
        /// 0x1E is written as the decimal string "30".
        /// </summary>
        public virtual void GetEPACommandTypeString(ref String commandType)
        {
            commandType = Convert.ToString(Convert.ToUInt16(0x1E));
        }

        public virtual void GetEPACommandPayloadLength(ref String payloadLength)
        {
            _BXCF.GetEPAPayloadLength(ref payloadLength);
        }

        /// <summary>
        /// Cleared first because CBXCF.GetEPACommandPayload appends to whatever the string holds.
        /// </summary>
        public virtual void GetEPACommandPayload(ref String payload)
        {
            payload = String.Empty;
            _BXCF.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(String payload)
        {
            _BXCF.SetEPACommandPayload(payload);
        }

        public Boolean BXCFEquals(CBXCF other)
        {
            return _BXCF.Equals(other); 
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
