/*
 * Describes band three of the graphic EQ with a byte enable flag and a decimal gain, alongside ID,
 * validation, default values, equality and conversion to and from an SPayload.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface ICM1OutputLineGRAPHICEQ_3
    {
        byte GRAPHICEQ_3_ENABLE { get; set; }
        decimal GRAPHICEQ_3_GAIN { get; set; }
        uint ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CCM1OutputLineGRAPHICEQ_3 cm1outputlinegraphiceq_3);
    }
}
