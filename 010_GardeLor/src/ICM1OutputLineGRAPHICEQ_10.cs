/*
 * Declares the tenth graphic EQ band's byte enable and decimal gain, with the shared ID, IsValid,
 * SetDefaultValues and SPayload conversion methods, and SetValues taking a
 * CCM1OutputLineGRAPHICEQ_10.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface ICM1OutputLineGRAPHICEQ_10
    {
        byte GRAPHICEQ_10_ENABLE { get; set; }
        decimal GRAPHICEQ_10_GAIN { get; set; }
        uint ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CCM1OutputLineGRAPHICEQ_10 cm1outputlinegraphiceq_10);
    }
}
