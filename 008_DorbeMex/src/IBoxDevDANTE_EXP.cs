/*
 * Contract for the DANTE_EXP part of a BoxDev. It holds two MAC addresses and two IP addresses,
 * all as strings, plus a UInt32 ID, validity, defaults, equality and SPayload conversion.
 */
using System;

namespace DorbeMex
{
    public interface IBoxDevDANTE_EXP
    {
        string DANTE_EXP_MAC_ADDRESS1 { get; set; }

        string DANTE_EXP_MAC_ADDRESS2 { get; set; }

        string DANTE_EXP_IP_ADDRESS1 { get; set; }

        string DANTE_EXP_IP_ADDRESS2 { get; set; }

        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(DorbeMex.CBoxDevDANTE_EXP boxdevdante_exp);
    }
}
