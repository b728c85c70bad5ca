/*
 * Payload contract with a decimal GP_EN, decimal GP_MSGL, string GP_MSG and an ID, plus
 * validation, defaults, equality and SPayload conversion.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface IGP
    {
        decimal GP_EN { get; set; }
        decimal GP_MSGL { get; set; }
        string GP_MSG { get; set; }
        uint ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CGP gp);
    }
}
