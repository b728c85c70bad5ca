/*
 * Holds a CDNLOAD and moves the command to and from an SPacket, with validation and defaults.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface IDNLOADCmd
    {
        CDNLOAD DNLOAD { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        SPacket GetPacketData();
        bool SetPacketData(SPacket packet);
        void SetValues(CDNLOADCmd dnloadcmd);
    }
}
