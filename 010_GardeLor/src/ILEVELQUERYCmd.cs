/*
 * Holds one CLEVELQUERY and converts the command to and from an SPacket; SetPacketData returns
 * success.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface ILEVELQUERYCmd
    {
        CLEVELQUERY LEVELQUERY { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        SPacket GetPacketData();
        bool SetPacketData(SPacket packet);
        void SetValues(CLEVELQUERYCmd levelquerycmd);
    }
}
