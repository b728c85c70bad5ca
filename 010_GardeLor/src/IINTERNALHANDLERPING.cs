/*
 * Payload contract for INTERNALHANDLERPING: decimal TN and MSGL, a string MSG and an ID, with
 * validation, defaults, equality and conversion to and from an SPayload.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface IINTERNALHANDLERPING
    {
        decimal INTERNALHANDLERPING_TN { get; set; }
        decimal INTERNALHANDLERPING_MSGL { get; set; }
        string INTERNALHANDLERPING_MSG { get; set; }
        uint ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CINTERNALHANDLERPING internalhandlerping);
    }
}
