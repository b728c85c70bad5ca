/*
 * Contract for a microphone level block with a decimal LEVEL_GAIN_FINE and byte LEVEL_MUTE,
 * LEVEL_PHAN_PWR and LEVEL_GAIN_COARSE. It also carries the shared ID, validation, defaults,
 * equality, payload and SetValues members.
 */
using System;

namespace BrileNo
{
    public interface IMicrophoneLEVEL
    {
        decimal LEVEL_GAIN_FINE { get; set; }
        byte LEVEL_MUTE { get; set; }
        byte LEVEL_PHAN_PWR { get; set; }
        byte LEVEL_GAIN_COARSE { get; set; }
        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(BrileNo.CMicrophoneLEVEL microphonelevel);
    }
}
