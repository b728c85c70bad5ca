/*
 * Limiter settings: byte enable and soft-clip flags and a decimal threshold, with an ID and the
 * shared validation, default, equality and SPayload conversion members.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface ICM1OutputLineLIMITER
    {
        byte LIMITER_ENABLE { get; set; }
        byte LIMITER_SOFT_CLIP { get; set; }
        decimal LIMITER_THRESHOLD { get; set; }
        uint ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        /// <summary>
        /// Takes a CCM1OutputLineLIMITER, the concrete type, rather than this interface.
        /// </summary>
        void SetValues(CCM1OutputLineLIMITER cm1outputlinelimiter);
    }
}
