/*
 * Contract for a device record keyed by a UInt32 ObjectID and a CLocationID instead of the ID
 * property the other records use, with validity, defaults, equality and SPayload conversion.
 */
using System;

namespace DorbeMex
{
    public interface IDevice
    {
        UInt32 ObjectID { get; set; }
        CLocationID LocationID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(DorbeMex.CDevice device);
    }
}
