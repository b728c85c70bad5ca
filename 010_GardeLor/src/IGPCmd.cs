/*
 * Wraps a CGP in a settable property and converts the command to and from an SPacket.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface IGPCmd
    {
        CGP GP { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        SPacket GetPacketData();
        bool SetPacketData(SPacket packet);
        void SetValues(CGPCmd gpcmd);
    }
}
