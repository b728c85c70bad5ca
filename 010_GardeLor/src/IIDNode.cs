/*
 * Node contract with a uint ObjectID and a ushort Type, and the shared validation, default,
 * equality and SPayload conversion members.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface IIDNode
    {
        uint ObjectID { get; set; }
        ushort Type { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CIDNode idnode);
    }
}
