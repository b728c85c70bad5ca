/*
 * HEARTBEAT payload contract: decimal BXN and MSGL, a string MSG and an ID, plus validation,
 * defaults, equality and two-way SPayload conversion.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface IHEARTBEAT
    {
        decimal HEARTBEAT_BXN { get; set; }
        decimal HEARTBEAT_MSGL { get; set; }
        string HEARTBEAT_MSG { get; set; }
        uint ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CHEARTBEAT heartbeat);
    }
}
