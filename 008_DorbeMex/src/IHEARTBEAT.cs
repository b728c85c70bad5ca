/*
 * Contract for a HEARTBEAT record with a float HEARTBEAT_BXN, the float HEARTBEAT_MSGL and string
 * HEARTBEAT_MSG, and a UInt32 ID, plus validity, defaults, equality and SPayload conversion.
 */
using System;

namespace DorbeMex
{
    public interface IHEARTBEAT
    {
        float HEARTBEAT_BXN { get; set; }

        float HEARTBEAT_MSGL { get; set; }
        string HEARTBEAT_MSG { get; set; }

        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(DorbeMex.CHEARTBEAT heartbeat);
    }
}
