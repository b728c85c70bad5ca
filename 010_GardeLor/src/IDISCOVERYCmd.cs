/*
 * Carries one CDISCOVERY and converts it at the packet level: GetPacketData returns an SPacket and
 * SetPacketData reports success.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface IDISCOVERYCmd
    {
        CDISCOVERY DISCOVERY { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        SPacket GetPacketData();
        bool SetPacketData(SPacket packet);
        void SetValues(CDISCOVERYCmd discoverycmd);
    }
}
