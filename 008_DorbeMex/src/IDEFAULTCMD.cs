/*
 * Contract for a DEFAULTCMD record with a float DEFAULTCMD_BXN, the float DEFAULTCMD_MSGL and
 * string DEFAULTCMD_MSG, and a UInt32 ID, plus validity, defaults, equality and SPayload
 * conversion.
 */
using System;

namespace DorbeMex
{
    public interface IDEFAULTCMD
    {
        float DEFAULTCMD_BXN { get; set; }

        float DEFAULTCMD_MSGL { get; set; }
        string DEFAULTCMD_MSG { get; set; }

        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(DorbeMex.CDEFAULTCMD defaultcmd);
    }
}
