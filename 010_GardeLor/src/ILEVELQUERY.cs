/*
 * LEVELQUERY payload contract: decimal NLQ, BXN, EPT, EPN, MT, MV and MSGL, a string MSG and an
 * ID, plus validation, defaults, equality and SPayload conversion.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface ILEVELQUERY
    {
        decimal LEVELQUERY_NLQ { get; set; }
        decimal LEVELQUERY_BXN { get; set; }
        decimal LEVELQUERY_EPT { get; set; }
        decimal LEVELQUERY_EPN { get; set; }
        decimal LEVELQUERY_MT { get; set; }
        decimal LEVELQUERY_MV { get; set; }
        decimal LEVELQUERY_MSGL { get; set; }
        string LEVELQUERY_MSG { get; set; }
        uint ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        /// <summary>
        /// Called with only the payload, this runs with isCopy false and sendNotifications true,
        /// which are the declared defaults.
        /// </summary>
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CLEVELQUERY levelquery);
    }
}
