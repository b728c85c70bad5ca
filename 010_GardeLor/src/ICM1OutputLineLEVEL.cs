/*
 * Level settings contract with a decimal gain and three byte flags for mute, polarity and
 * mic/line, plus an ID and members for validation, defaults, equality and SPayload conversion.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface ICM1OutputLineLEVEL
    {
        decimal LEVEL_GAIN { get; set; }
        byte LEVEL_MUTE { get; set; }
        byte LEVEL_POLARITY { get; set; }
        byte LEVEL_MICLINE { get; set; }
        uint ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        /// <summary>
        /// With the optional flags omitted, this runs as isCopy false and sendNotifications true.
        /// </summary>
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CCM1OutputLineLEVEL cm1outputlinelevel);
    }
}
