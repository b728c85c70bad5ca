/*
 * GPIO payload: decimal BXN, OPC, OPN, OPS and MSGL, a string MSG and an ID, along with
 * validation, default reset, equality and two-way SPayload conversion.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface IGPIO
    {
        decimal GPIO_BXN { get; set; }
        decimal GPIO_OPC { get; set; }
        decimal GPIO_OPN { get; set; }
        decimal GPIO_OPS { get; set; }
        decimal GPIO_MSGL { get; set; }
        string GPIO_MSG { get; set; }
        uint ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CGPIO gpio);
    }
}
