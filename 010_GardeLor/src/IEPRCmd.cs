/*
 * Holds a CEPR and reads or writes the command as an SPacket, with validation and defaults.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface IEPRCmd
    {
        CEPR EPR { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        SPacket GetPacketData();
        bool SetPacketData(SPacket packet);
        void SetValues(CEPRCmd eprcmd);
    }
}
