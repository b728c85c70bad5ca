/*
 * Contract for the SMTP part of a BoxDev, holding string email group and email routing fields and
 * a Byte SMTP_ENABLE, plus an ID, validity, defaults, equality and SPayload conversion.
 */
using System;

namespace DorbeMex
{
    public interface IBoxDevSMTP
    {
        string SMTP_EMAIL_GROUP { get; set; }

        string SMTP_EMAIL_ROUTING { get; set; }

        Byte SMTP_ENABLE { get; set; }

        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(DorbeMex.CBoxDevSMTP boxdevsmtp);
    }
}
