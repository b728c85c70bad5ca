/*
 * Band four of the graphic EQ exposes a byte enable and a decimal gain; the remaining members
 * cover ID, validation, defaults, equality, SPayload conversion and SetValues from the concrete
 * class.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface ICM1OutputLineGRAPHICEQ_4
    {
        byte GRAPHICEQ_4_ENABLE { get; set; }
        decimal GRAPHICEQ_4_GAIN { get; set; }
        uint ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CCM1OutputLineGRAPHICEQ_4 cm1outputlinegraphiceq_4);
    }
}
