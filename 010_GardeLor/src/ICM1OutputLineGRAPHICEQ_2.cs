/*
 * Second graphic EQ band: a byte enable and a decimal gain. Implementers also provide an ID,
 * validity checking, defaults, equality, and SPayload read and write with optional copy and
 * notification flags.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface ICM1OutputLineGRAPHICEQ_2
    {
        byte GRAPHICEQ_2_ENABLE { get; set; }
        decimal GRAPHICEQ_2_GAIN { get; set; }
        uint ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CCM1OutputLineGRAPHICEQ_2 cm1outputlinegraphiceq_2);
    }
}
