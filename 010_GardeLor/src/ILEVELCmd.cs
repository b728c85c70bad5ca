/*
 * Holds a CLEVEL and converts the command to and from an SPacket.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface ILEVELCmd
    {
        CLEVEL LEVEL { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        SPacket GetPacketData();
        bool SetPacketData(SPacket packet);
        void SetValues(CLEVELCmd levelcmd);
    }
}
