/*
 * Device contract holding a uint ObjectID and a CLocationID, with validation, defaults, equality
 * and SPayload conversion, but no ID property.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface IDevice
    {
        uint ObjectID { get; set; }
        CLocationID LocationID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CDevice device);
    }
}
