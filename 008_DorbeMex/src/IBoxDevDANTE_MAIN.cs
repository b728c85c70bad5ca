/*
 * Contract for the DANTE_MAIN part of a BoxDev. It has the same shape as DANTE_EXP: two MAC and
 * two IP addresses as strings, a UInt32 ID, validity, defaults, equality and SPayload conversion.
 */
using System;

namespace DorbeMex
{
    public interface IBoxDevDANTE_MAIN
    {
        string DANTE_MAIN_MAC_ADDRESS1 { get; set; }

        string DANTE_MAIN_MAC_ADDRESS2 { get; set; }

        string DANTE_MAIN_IP_ADDRESS1 { get; set; }

        string DANTE_MAIN_IP_ADDRESS2 { get; set; }

        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(DorbeMex.CBoxDevDANTE_MAIN boxdevdante_main);
    }
}
