/*
 * DELFILE payload contract: decimal BXN, FT and MSGL, a string MSG and an ID, with validation,
 * default reset, equality and two-way SPayload conversion.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface IDELFILE
    {
        decimal DELFILE_BXN { get; set; }
        decimal DELFILE_FT { get; set; }
        decimal DELFILE_MSGL { get; set; }
        string DELFILE_MSG { get; set; }
        uint ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CDELFILE delfile);
    }
}
