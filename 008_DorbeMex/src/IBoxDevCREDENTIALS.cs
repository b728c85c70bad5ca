/*
 * Contract for the credentials part of a BoxDev, holding a string username and a string password
 * plus a UInt32 ID, with validity, defaults, equality and SPayload conversion.
 */
using System;

namespace DorbeMex
{
    public interface IBoxDevCREDENTIALS
    {
        string CREDENTIALS_USERNAME { get; set; }

        string CREDENTIALS_PASSWORD { get; set; }

        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(DorbeMex.CBoxDevCREDENTIALS boxdevcredentials);
    }
}
