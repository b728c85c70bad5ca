/*
 * Contract for a node identified by a UInt32 ObjectID and a UInt16 Type, with validity, defaults,
 * equality and conversion with C1Packet.SPayload.
 */
using System;

namespace DorbeMex
{
    public interface IIDNode
    {
        UInt32 ObjectID { get; set; }
        UInt16 Type { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(DorbeMex.CIDNode idnode);
    }
}
