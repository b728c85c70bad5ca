/*
 * Contract for a GPIO record with the float fields GPIO_BXN, GPIO_OPC, GPIO_OPN and GPIO_OPS, the
 * float GPIO_MSGL and string GPIO_MSG, and a UInt32 ID, plus validity, defaults, equality and
 * SPayload conversion.
 */
using System;

namespace DorbeMex
{
    public interface IGPIO
    {
        float GPIO_BXN { get; set; }

        float GPIO_OPC { get; set; }

        float GPIO_OPN { get; set; }

        float GPIO_OPS { get; set; }

        float GPIO_MSGL { get; set; }
        string GPIO_MSG { get; set; }

        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(DorbeMex.CGPIO gpio);
    }
}
