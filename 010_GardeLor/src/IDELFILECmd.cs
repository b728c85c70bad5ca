/*
 * Wraps a single CDELFILE in a settable property and turns the command into, or fills it from, an
 * SPacket.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface IDELFILECmd
    {
        CDELFILE DELFILE { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        SPacket GetPacketData();
        bool SetPacketData(SPacket packet);
        void SetValues(CDELFILECmd delfilecmd);
    }
}
