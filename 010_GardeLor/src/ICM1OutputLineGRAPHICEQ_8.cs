/*
 * Declares the eighth graphic EQ band's enable (byte) and gain (decimal) together with ID and the
 * methods for validating, resetting, comparing and converting to and from an SPayload.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface ICM1OutputLineGRAPHICEQ_8
    {
        byte GRAPHICEQ_8_ENABLE { get; set; }
        decimal GRAPHICEQ_8_GAIN { get; set; }
        uint ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CCM1OutputLineGRAPHICEQ_8 cm1outputlinegraphiceq_8);
    }
}
