/*
 * Wraps one CMTX value as an MTX command and moves it between that object, a C1Packet packet and
 * EPA string fields. Construction resets the CMTX to defaults with ID 1, and the copy constructor
 * then replaces it with a new CMTX built from the source's. Packets carry the CMTX payload bytes
 * under the MTXCmd payload type, while the string forms are handed to CMTX.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BrileNo
{
    public class CMTXCmd : IMTXCmd, INotifyPropertyChanged
    {       
        private CMTX _MTX = new CMTX();

        public CMTXCmd()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// Runs the default constructor first, so defaults are set before SetValues swaps in a new
        /// CMTX built from the source's.
        /// </summary>
        public CMTXCmd(CMTXCmd mtxcmd)
            : this()
        {
            SetValues(mtxcmd);
        }

        ~CMTXCmd()
        {
        }

        public CMTX MTX
        {
            get { return _MTX; }
            set { _MTX = value; }
        }

        #region EPP command

        public virtual void SetDefaultValues()
        {
            MTX.SetDefaultValues();

            // Always set to 1
            MTX.ID = 1;
        }

        public void SetValues(CMTXCmd mtxcmd)
        {
           // Assigns a newly constructed CMTX rather than the source's instance, so the two
           // commands do not hold the same CMTX object.
           MTX = new CMTX(mtxcmd.MTX);
        }

        public override bool Equals(object other)
        {
            // Equal only when the other object is a CMTXCmd whose CMTX compares equal.
            return other is CMTXCmd && _MTX.Equals(((CMTXCmd)other)._MTX);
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

            // Tagging the packet with the MTXCmd payload type is what lets SetPacketData accept it
            // later.
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.MTXCmd, 1);

            C1Packet.SPayload payload;
            _MTX.GetPayloadData(out payload);

            uint offset = 0;
            uint size = payload.Header.PayloadLength;

            // The buffer is sized from the payload header's PayloadLength, and the serialized
            // payload is copied in starting at offset 0.
            packet.Payload.Payload = new byte[size];
            C1Packet.PayloadToByteArray(payload).CopyTo(packet.Payload.Payload, offset);

            // The packet length is computed only after the payload bytes are in place.
            C1Packet.CalculatePacketLength(ref packet);

            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool bResult = true;
            // Any other payload type, or any exception while parsing or applying the payload,
            // gives false instead of throwing.
            if (packet.Payload.Header.PayloadType == (int)Constants.EPayloadType.MTXCmd)
            {
                try
                {
                    uint offset = 0;
                    C1Packet.SPayload payload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref offset);

                    MTX.SetPayloadData(payload, false);
                }
                catch
                {
                    bResult = false;
                }
            }
            else
            {
                bResult = false;
            }
            return bResult;
        }

        public virtual void GetEPACommandTypeString(ref string commandType)
        {
            commandType = ((int)Constants.EPayloadType.MTXCmd).ToString();
        }

        public virtual void GetEPACommandPayloadLength(ref string payloadLength)
        {
            _MTX.GetEPAPayloadLength(ref payloadLength);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
            // Cleared first, so the caller gets an empty string if CMTX does not assign it.
            payload = string.Empty;

            _MTX.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            _MTX.SetEPACommandPayload(payload);
        }

        #endregion EPP command

        #region Member functions

        public bool MTXEquals(CMTX other)
        {
            return _MTX.Equals(other);
        }

        #endregion Member functions

        #region Property change notify

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged only when a handler is attached.
        /// </summary>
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
