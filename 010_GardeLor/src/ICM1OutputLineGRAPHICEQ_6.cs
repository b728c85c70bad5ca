/*
 * Holds the sixth graphic EQ band's byte enable and decimal gain behind an interface that also
 * requires an ID, IsValid, SetDefaultValues, equality members and SPayload get and set.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface ICM1OutputLineGRAPHICEQ_6
    {
        byte GRAPHICEQ_6_ENABLE { get; set; }
        decimal GRAPHICEQ_6_GAIN { get; set; }
        uint ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CCM1OutputLineGRAPHICEQ_6 cm1outputlinegraphiceq_6);
    }
}
