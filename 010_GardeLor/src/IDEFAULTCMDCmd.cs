/*
 * Command wrapper that holds one CDEFAULTCMD and converts the whole command to and from an
 * SPacket, with validation, defaults and equality.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface IDEFAULTCMDCmd
    {
        CDEFAULTCMD DEFAULTCMD { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        /// <summary>
        /// Returns the packet directly, while SetPacketData reports success as a bool.
        /// </summary>
        SPacket GetPacketData();
        bool SetPacketData(SPacket packet);
        void SetValues(CDEFAULTCMDCmd defaultcmdcmd);
    }
}
