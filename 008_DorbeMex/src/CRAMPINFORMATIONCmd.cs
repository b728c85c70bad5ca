/*
 * Wraps one CRAMPINFORMATION record as a command and moves it between that record and packets
 * whose payload type is RAMPINFORMATIONCmd. GetPacketData asks the record for its payload and uses
 * the payload's bytes as the packet body. SetPacketData unpacks that body from offset 0 and hands
 * the result back to the record. Copying between commands also goes through a payload rather than
 * field by field. The EPA string methods pass straight through to the record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DorbeMex
{
    public class CRAMPINFORMATIONCmd : IRAMPINFORMATIONCmd, INotifyPropertyChanged
    {
        #region Member Variables

        CRAMPINFORMATION _RAMPINFORMATION = new CRAMPINFORMATION();

        #endregion

        #region Constructor/Destructor

        public CRAMPINFORMATIONCmd()
            : base()
        {
            SetDefaultValues();
        }

        public CRAMPINFORMATIONCmd(CRAMPINFORMATIONCmd rampinformationcmd)
            : this()
        {
            // this() has already reset the record to defaults, and SetValues then overwrites that
            // same record in place with the source's values.
            SetValues( rampinformationcmd );
        }

        ~CRAMPINFORMATIONCmd() { }

        #endregion

        #region Properties

        public CRAMPINFORMATION  RAMPINFORMATION
        {
            get { return _RAMPINFORMATION; }
            set { _RAMPINFORMATION = value; }
        }

        #endregion

        #region Methods

        public virtual void SetDefaultValues()
        {
            // The record's defaults are applied first, and then its ID is overwritten, so a new
            // command always starts with ID 1 whatever the record's own default is.
            RAMPINFORMATION.SetDefaultValues();


            RAMPINFORMATION.ID = 1;

        }

        public void SetValues(CRAMPINFORMATIONCmd rampinformationcmd)
        {
            C1Packet.SPayload payload;

            // The source record is serialized, and the payload is loaded into this command's
            // existing record instead of sharing the source's record object.
            rampinformationcmd.RAMPINFORMATION.GetPayloadData(out payload);
            RAMPINFORMATION.SetPayloadData(payload);
        }

        public override bool Equals(object other)
        {
            bool isEqual = false;

            // Two commands are equal only when their records compare equal; null or any other type
            // gives false.
            if (other is CRAMPINFORMATIONCmd)
            {
                if (_RAMPINFORMATION.Equals( ((CRAMPINFORMATIONCmd)other)._RAMPINFORMATION ))
                {

                    isEqual = true;
                }
            }

            return isEqual;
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

            // The packet header is initialized with the command's payload type before the body is
            // built.
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.RAMPINFORMATIONCmd, 1);

            C1Packet.SPayload payload;

            _RAMPINFORMATION.GetPayloadData(out payload);

            uint index = 0;
            // The body buffer is exactly the size that the payload header reports, and the
            // serialized payload fills it from offset 0.
            uint size = payload.Header.PayloadLength;
            packet.Payload.Payload = new byte[size];

            C1Packet.PayloadToByteArray(payload).CopyTo(packet.Payload.Payload, index);
            index = index + payload.Header.PayloadLength;
            

            // The packet length is computed only after the body is in place, so it reflects the
            // bytes just copied.
            C1Packet.CalculatePacketLength(ref packet);

            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool fieldSuccess = true;

            // A packet of any other payload type is rejected with false, and the record is left
            // untouched.
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.RAMPINFORMATIONCmd)
            {
                try
                {
                    uint index = 0;

                    // The body holds one nested payload starting at offset 0, which is the layout
                    // GetPacketData writes.
                    C1Packet.SPayload rampinformationPayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);

                    RAMPINFORMATION.SetPayloadData(rampinformationPayload);

                }
                catch
                {
                    // Any exception from unpacking a malformed body becomes a false result instead
                    // of propagating to the caller.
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
            commandType = ((int)Constants.EPayloadType.RAMPINFORMATIONCmd).ToString();
        }

        public virtual void GetEPACommandPayloadLength(ref string payloadLength)
        {
            _RAMPINFORMATION.GetEPAPayloadLength(ref payloadLength);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
            // The string is cleared first because the record appends its fields to it.
            payload = string.Empty;

            _RAMPINFORMATION.GetEPACommandPayload(ref payload);
            
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            _RAMPINFORMATION.SetEPACommandPayload(payload);
        }

        #endregion

        #region Event Handlers

        public bool RAMPINFORMATIONEquals(CRAMPINFORMATION other)
        {
            return _RAMPINFORMATION.Equals(other);
        }

        #endregion
        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
