/*
 * Command wrapper around one CFACTORYDEFAULT; GetPacketData builds an SPacket and SetPacketData
 * fills the command from one, returning success.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface IFACTORYDEFAULTCmd
    {
        CFACTORYDEFAULT FACTORYDEFAULT { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        SPacket GetPacketData();
        bool SetPacketData(SPacket packet);
        void SetValues(CFACTORYDEFAULTCmd factorydefaultcmd);
    }
}
