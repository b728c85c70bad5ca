/*
 * Seventh graphic EQ band: a byte enable flag and decimal gain, with ID, validation, defaults,
 * equality, SPayload conversion, and SetValues accepting a CCM1OutputLineGRAPHICEQ_7.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface ICM1OutputLineGRAPHICEQ_7
    {
        byte GRAPHICEQ_7_ENABLE { get; set; }
        decimal GRAPHICEQ_7_GAIN { get; set; }
        uint ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CCM1OutputLineGRAPHICEQ_7 cm1outputlinegraphiceq_7);
    }
}
