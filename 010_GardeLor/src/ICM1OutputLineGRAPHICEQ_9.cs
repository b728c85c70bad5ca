/*
 * Ninth graphic EQ band contract: byte enable, decimal gain, an ID, and members for validity,
 * defaults, equality and SPayload reading and writing, matching the other band interfaces.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface ICM1OutputLineGRAPHICEQ_9
    {
        byte GRAPHICEQ_9_ENABLE { get; set; }
        decimal GRAPHICEQ_9_GAIN { get; set; }
        uint ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CCM1OutputLineGRAPHICEQ_9 cm1outputlinegraphiceq_9);
    }
}
