/*
 * Contract for the first graphic EQ band: a byte enable flag and a decimal gain, plus an ID,
 * validation, default reset, equality, and reading or writing the values through an SPayload.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface ICM1OutputLineGRAPHICEQ_1
    {
        byte GRAPHICEQ_1_ENABLE { get; set; }
        decimal GRAPHICEQ_1_GAIN { get; set; }
        uint ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CCM1OutputLineGRAPHICEQ_1 cm1outputlinegraphiceq_1);
    }
}
