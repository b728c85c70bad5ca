/*
 * Payload contract for GPIOATU with a decimal MSGL, a string MSG and an ID, plus validation,
 * defaults, equality and SPayload conversion.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface IGPIOATU
    {
        decimal GPIOATU_MSGL { get; set; }
        string GPIOATU_MSG { get; set; }
        uint ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CGPIOATU gpioatu);
    }
}
