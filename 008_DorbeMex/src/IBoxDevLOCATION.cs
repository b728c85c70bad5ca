/*
 * Contract for the location part of a BoxDev. It holds nine strings: country, state, city,
 * company, building, room, region, site name and discovery ID. Beside them sit a UInt32 ID, a
 * validity test, a default reset, equality and SPayload conversion.
 */
using System;

namespace DorbeMex
{
    public interface IBoxDevLOCATION
    {
        string LOCATION_COUNTRY { get; set; }

        string LOCATION_STATE { get; set; }

        string LOCATION_CITY { get; set; }

        string LOCATION_COMPANY { get; set; }

        string LOCATION_BUILDING { get; set; }

        string LOCATION_ROOM { get; set; }

        string LOCATION_REGION { get; set; }

        string LOCATION_SITE_NAME { get; set; }

        string LOCATION_DISCOVERY_ID { get; set; }

        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(DorbeMex.CBoxDevLOCATION boxdevlocation);
    }
}
