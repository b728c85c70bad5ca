/*
 * Contract for a DELFILE record with the float fields DELFILE_BXN and DELFILE_FT, the float
 * DELFILE_MSGL and string DELFILE_MSG, and a UInt32 ID, plus validity, defaults, equality and
 * SPayload conversion.
 */
using System;

namespace DorbeMex
{
    public interface IDELFILE
    {
        float DELFILE_BXN { get; set; }

        float DELFILE_FT { get; set; }

        float DELFILE_MSGL { get; set; }
        string DELFILE_MSG { get; set; }

        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(DorbeMex.CDELFILE delfile);
    }
}
