/*
 * Wraps one CRESET record as a command that travels in packets of payload type RESETCmd.
 * GetPacketData serializes the record's payload into the packet body, and SetPacketData reads one
 * nested payload from the body's start back into the record. Equality and hashing both defer to
 * the record, so equal commands also hash the same. The EPA command string methods pass straight
 * through to the record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DorbeMex
{
    public class CRESETCmd : IRESETCmd, INotifyPropertyChanged
    {
        #region Member Variables

        CRESET _RESET = new CRESET();

        #endregion

        #region Constructor/Destructor

        public CRESETCmd()
            : base()
        {
            SetDefaultValues();
        }

        public CRESETCmd(CRESETCmd resetcmd)
            : this()
        {
            // this() has already set defaults. SetValues then replaces the record with a fresh
            // copy of the source's record.
            SetValues( resetcmd );
        }

        ~CRESETCmd() { }

        #endregion

        #region Properties

        public CRESET  RESET
        {
            get { return _RESET; }
            set { _RESET = value; }
        }

        #endregion

        #region Methods

        public virtual void SetDefaultValues()
        {
            // The record's defaults set ID 0, and the command then overrides the ID with 1.
            RESET.SetDefaultValues();


            RESET.ID = 1;

        }

        public void SetValues(CRESETCmd resetcmd)
        {
            // The source's values are copied through a payload into a new CRESET, so the two
            // commands do not share one object.
            C1Packet.SPayload payload;
            resetcmd.RESET.GetPayloadData(out payload);
            RESET = new CRESET();
            // isCopy is left false, so the source's ID is copied along with the other fields.
            RESET.SetPayloadData(payload);
        }

        public override bool Equals(object other)
        {
            bool isEqual = false;

            if (other is CRESETCmd)
            {
                // Two commands are equal only when their records match in every field; null or
                // another type gives false.
                if (_RESET.Equals( ((CRESETCmd)other)._RESET ))
                {

                    isEqual = true;
                }
            }

            return isEqual;
        }

        public override int GetHashCode()
        {
            // The hash comes from the record's hash, matching Equals, which compares records.
            return _RESET.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return true;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;

            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.RESETCmd, 1);

            C1Packet.SPayload payload;

            _RESET.GetPayloadData(out payload);

            uint index = 0;
            // The body is exactly as long as the payload header reports: 12 bytes plus the nested
            // message payload's length.
            uint size = payload.Header.PayloadLength;
            packet.Payload.Payload = new byte[size];

            C1Packet.PayloadToByteArray(payload).CopyTo(packet.Payload.Payload, index);
            index = index + payload.Header.PayloadLength;
            

            // The packet length is set only after the body is filled, so it matches the bytes just
            // copied.
            C1Packet.CalculatePacketLength(ref packet);

            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool fieldSuccess = true;

            // A packet of another payload type returns false, and the record is untouched.
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.RESETCmd)
            {
                try
                {
                    uint index = 0;

                    // The body holds one nested payload starting at offset 0, which is what
                    // GetPacketData writes.
                    C1Packet.SPayload resetPayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);

                    // The record validates each field, so out-of-range values in the packet leave
                    // the earlier values in place.
                    RESET.SetPayloadData(resetPayload);

                }
                catch
                {
                    // An exception while unpacking a malformed body is reported as false instead
                    // of propagating.
                    fieldSuccess = false;
                }
            }
            else
            {
                fieldSuccess = false;
            }

            return fieldSuccess;
        }

        public virtual void GetEPACommandTypeString(ref string commandType)
        {
            // The command type is the enum's numeric value written as decimal text.
            commandType = ((int)Constants.EPayloadType.RESETCmd).ToString();
        }

        public virtual void GetEPACommandPayloadLength(ref string payloadLength)
        {
            // The record reports 8, counting only its two numeric fields.
            _RESET.GetEPAPayloadLength(ref payloadLength);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
            // The string is cleared first because the record appends to it, so any old content
            // would otherwise remain in front.
            payload = string.Empty;

            _RESET.GetEPACommandPayload(ref payload);
            
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            _RESET.SetEPACommandPayload(payload);
        }

        #endregion

        #region Event Handlers

        public bool RESETEquals(CRESET other)
        {
            return _RESET.Equals(other);
        }

        #endregion
        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
