/*
 * Describes a delay settings object with a byte enable flag, a decimal value and an ID, and how
 * such an object is validated, reset to defaults, compared, and converted to and from an SPayload.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface ICM1OutputLineDELAY
    {
        byte DELAY_ENABLE { get; set; }
        decimal DELAY_VALUE { get; set; }
        uint ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CCM1OutputLineDELAY cm1outputlinedelay);
    }
}
