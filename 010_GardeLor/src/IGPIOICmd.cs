/*
 * Wraps one CGPIOI and reads or writes the command as an SPacket.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface IGPIOICmd
    {
        CGPIOI GPIOI { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        SPacket GetPacketData();
        bool SetPacketData(SPacket packet);
        void SetValues(CGPIOICmd gpioicmd);
    }
}
