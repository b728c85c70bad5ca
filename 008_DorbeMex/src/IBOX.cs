/*
 * Contract for a BOX record with the float fields BOX_BXN, BOX_BN and BOX_PN, the float BOX_MSGL
 * and string BOX_MSG, and a UInt32 ID, plus validity, defaults, equality and SPayload conversion.
 */
using System;

namespace DorbeMex
{
    public interface IBOX
    {
        float BOX_BXN { get; set; }

        float BOX_BN { get; set; }

        float BOX_PN { get; set; }

        float BOX_MSGL { get; set; }
        string BOX_MSG { get; set; }

        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(DorbeMex.CBOX box);
    }
}
