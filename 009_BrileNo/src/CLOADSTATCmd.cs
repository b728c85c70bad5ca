using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BrileNo
{
    /// <summary>
    /// Command wrapper that sends a CLOADSTAT as packet type 0x000A and passes the text-command
    /// calls on to it.
    /// </summary>
    public class CLOADSTATCmd : ILOADSTATCmd, INotifyPropertyChanged
    {
        #region Member Variables
        private CLOADSTAT _LOADSTAT = new CLOADSTAT();
        #endregion

        #region Constructors
        public CLOADSTATCmd()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// Copy constructor. The copy ends up sharing the source's CLOADSTAT instance instead of
        /// holding its own.
        /// </summary>
        public CLOADSTATCmd(CLOADSTATCmd loadstatcmd)
            : this()
        {
            SetValues(loadstatcmd);
        }

        ~CLOADSTATCmd()
        {

        }

        #endregion // End of Constructors

        #region Accessors

        public CLOADSTAT LOADSTAT
        {
            get { return _LOADSTAT; }
            set { _LOADSTAT = value; }
        }

        #endregion // End of Accessors

        #region Methods

        public virtual void SetDefaultValues()
        {
            LOADSTAT.SetDefaultValues();

            // Runs after the inner defaults, which set the ID to 0, so the command starts with ID
            // 1.
            LOADSTAT.ID = 1;
        }

        // SetValues method
        public void SetValues(CLOADSTATCmd loadstatcmd)
        {
            // Assigns the reference, so both commands then read and change the same object.
            LOADSTAT = loadstatcmd.LOADSTAT;
        }

        // Equal method
        public override bool Equals(object other)
        {
            return other is CLOADSTATCmd
                && _LOADSTAT.Equals(((CLOADSTATCmd)other)._LOADSTAT);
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
            // 0x000A is the packet type SetPacketData checks for, so the two must stay equal.
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.LOADSTATCmd, 1);
            C1Packet.SPayload payload;
            _LOADSTAT.GetPayloadData(out payload);
            uint i = 0;
            // The buffer is sized from the header length computed at the end of
            // CLOADSTAT.GetPayloadData, so the whole inner payload fits.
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
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.LOADSTATCmd)
            {
                try
                {
                    uint i = 0;
                    // The packet bytes hold one serialized payload of type 0x0091 starting at
                    // offset 0.
                    C1Packet.SPayload payload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref i);
                    // Passing false means the ID carried in the packet replaces the current one.
                    LOADSTAT.SetPayloadData(payload, false);
                }
                catch
                {
                    // Any exception gives false, and fields set before it stay changed.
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
            // Decimal text of the type, so 0x000A gives "10".
            commandType = ((ushort)0x000A).ToString();
        }

        public virtual void GetEPACommandPayloadLength(ref string payloadLength)
        {
            LOADSTAT.GetEPAPayloadLength(ref payloadLength);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
            // Cleared first because CLOADSTAT.GetEPACommandPayload appends to the string it is
            // given.
            payload = String.Empty;
            LOADSTAT.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            LOADSTAT.SetEPACommandPayload(payload);
        }

        public bool LOADSTATEquals(CLOADSTAT other)
        {
            return (_LOADSTAT.Equals(other));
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
