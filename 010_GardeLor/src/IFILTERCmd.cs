/*
 * Holds one CFILTER and converts the command to and from an SPacket.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface IFILTERCmd
    {
        CFILTER FILTER { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        SPacket GetPacketData();
        bool SetPacketData(SPacket packet);
        void SetValues(CFILTERCmd filtercmd);
    }
}
