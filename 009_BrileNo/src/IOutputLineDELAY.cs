/*
 * Contract for an output-line delay block holding a byte DELAY_ENABLE and a decimal DELAY_VALUE.
 * It also declares ID, validation, defaults, equality, payload conversion and SetValues from
 * COutputLineDELAY.
 */
using System;

namespace BrileNo
{
    public interface IOutputLineDELAY
    {
        byte DELAY_ENABLE { get; set; }
        decimal DELAY_VALUE { get; set; }
        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(BrileNo.COutputLineDELAY outputlinedelay);
    }
}
