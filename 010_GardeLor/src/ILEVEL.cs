/*
 * LEVEL payload contract: decimal TOV, EPT, EPN, MT, LV and MSGL, a string MSG and an ID, plus
 * validation, defaults, equality and two-way SPayload conversion.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface ILEVEL
    {
        decimal LEVEL_TOV { get; set; }
        decimal LEVEL_EPT { get; set; }
        decimal LEVEL_EPN { get; set; }
        decimal LEVEL_MT { get; set; }
        decimal LEVEL_LV { get; set; }
        decimal LEVEL_MSGL { get; set; }
        string LEVEL_MSG { get; set; }
        uint ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CLEVEL level);
    }
}
