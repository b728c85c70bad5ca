/*
 * Command wrapper holding one CINTERNALHANDLERPING; GetPacketData produces an SPacket and
 * SetPacketData fills the command from one, reporting success.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface IINTERNALHANDLERPINGCmd
    {
        CINTERNALHANDLERPING INTERNALHANDLERPING { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        SPacket GetPacketData();
        bool SetPacketData(SPacket packet);
        void SetValues(CINTERNALHANDLERPINGCmd internalhandlerpingcmd);
    }
}
