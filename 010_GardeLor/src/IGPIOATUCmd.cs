/*
 * Carries a single CGPIOATU and turns the command into or out of an SPacket; SetPacketData reports
 * success.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface IGPIOATUCmd
    {
        CGPIOATU GPIOATU { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        SPacket GetPacketData();
        bool SetPacketData(SPacket packet);
        void SetValues(CGPIOATUCmd gpioatucmd);
    }
}
