/*
 * Contract for the clock part of a BoxDev. Date, time, CLOCK_ALL, time zone, NTP IP and NTP name
 * are all held as strings rather than parsed values, and daylight saving is a Byte, alongside an
 * ID and SPayload conversion.
 */
using System;

namespace DorbeMex
{
    public interface IBoxDevCLOCK
    {
        string CLOCK_DATE { get; set; }

        string CLOCK_TIME { get; set; }

        string CLOCK_ALL { get; set; }

        string CLOCK_TIME_ZONE { get; set; }

        Byte CLOCK_DAYLIGHT_SAVING { get; set; }

        string CLOCK_NTP_IP { get; set; }

        string CLOCK_NTP_NAME { get; set; }

        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(DorbeMex.CBoxDevCLOCK boxdevclock);
    }
}
