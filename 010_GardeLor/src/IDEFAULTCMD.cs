/*
 * Payload contract for DEFAULTCMD: two decimal fields (BXN and MSGL) and a string MSG, plus ID,
 * validation, defaults, equality and conversion to and from an SPayload.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface IDEFAULTCMD
    {
        decimal DEFAULTCMD_BXN { get; set; }
        decimal DEFAULTCMD_MSGL { get; set; }
        string DEFAULTCMD_MSG { get; set; }
        uint ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CDEFAULTCMD defaultcmd);
    }
}
