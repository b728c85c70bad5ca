/*
 * Wraps a single CLEVELPRESENT and reads or writes the whole command as an SPacket.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface ILEVELPRESENTCmd
    {
        CLEVELPRESENT LEVELPRESENT { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        SPacket GetPacketData();
        bool SetPacketData(SPacket packet);
        void SetValues(CLEVELPRESENTCmd levelpresentcmd);
    }
}
