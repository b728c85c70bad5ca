/*
 * Contract for a GPIOI record with the float fields GPIOI_BXN and GPIOI_IC, the float GPIOI_MSGL
 * and string GPIOI_MSG, and a UInt32 ID, plus validity, defaults, equality and SPayload
 * conversion.
 */
using System;

namespace DorbeMex
{
    public interface IGPIOI
    {
        float GPIOI_BXN { get; set; }

        float GPIOI_IC { get; set; }

        float GPIOI_MSGL { get; set; }
        string GPIOI_MSG { get; set; }

        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(DorbeMex.CGPIOI gpioi);
    }
}
