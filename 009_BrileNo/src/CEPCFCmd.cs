using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BrileNo
{
    /// <summary>
    /// Command wrapper for one CEPCF, sent as packet type 3 whose body is the CEPCF payload of type
    /// 19.
    /// </summary>
    public class CEPCFCmd : IEPCFCmd,
                            INotifyPropertyChanged
    {
        #region PARAMETER_VARIABLES

        private CEPCF _EPCF = new CEPCF();

        #endregion

        #region CONSTRUCTORS

        public CEPCFCmd()
        {
            SetDefaultValues();
        }

        public CEPCFCmd(CEPCFCmd epcfcmd)
            : this()
        {
            SetValues(epcfcmd);
        }

        // Destructor.
        ~CEPCFCmd()
        {
        }

        #endregion

        #region PROPERTIES

        public CEPCF EPCF
        {
            get { return _EPCF; }
            // No copy is made; the command uses the object passed in.
            set { _EPCF = value; }
        }

        #endregion

        #region PUBLIC_METHODS

        public virtual void SetDefaultValues()
        {
            EPCF.SetDefaultValues();

            // The command's default ID is 1, overriding CEPCF's default of 0.
            EPCF.ID = 1;
        }

        public void SetValues(CEPCFCmd epcfcmd)
        {
            // Both commands share the same CEPCF object afterwards, so changes made through either
            // show in both.
            EPCF = epcfcmd.EPCF;
        }

        public override bool Equals(object other)
        {
            return ((other is CEPCFCmd) && (this._EPCF.Equals(((CEPCFCmd)other)._EPCF)));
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
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.EPCFCmd, 1);
            C1Packet.SPayload payload;
            _EPCF.GetPayloadData(out payload);
            UInt32 index = 0;
            UInt32 totalPayloadLength = payload.Header.PayloadLength;
            packet.Payload.Payload = new Byte[totalPayloadLength];
            // The packet body is exactly the nested CEPCF payload bytes, header included.
            C1Packet.PayloadToByteArray(payload).CopyTo(packet.Payload.Payload, index);
            index += payload.Header.PayloadLength;
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.EPCFCmd)
            {
                try
                {
                    UInt32 index = 0;
                    // Unwraps the nested payload; SetPayloadData then rejects it unless its type
                    // is 19.
                    C1Packet.SPayload epcfPayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
                    // isCopy is false, so the ID is taken from the packet. A false return does not
                    // change success; only an exception yields false here.
                    EPCF.SetPayloadData(epcfPayload, false);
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
            commandType = 3.ToString();
        }

        public virtual void GetEPACommandPayloadLength(ref string payloadLength)
        {
            EPCF.GetEPAPayloadLength(ref payloadLength);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
            // Cleared first because CEPCF.GetEPACommandPayload appends.
            payload = string.Empty;
            EPCF.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            EPCF.SetEPACommandPayload(payload);
        }

        public bool EPCFEquals(CEPCF other)
        {
            return this._EPCF.Equals(other);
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
