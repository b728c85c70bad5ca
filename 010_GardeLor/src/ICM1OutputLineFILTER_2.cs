/*
 * Same shape as the first filter's contract: a byte type and enable, decimal frequency, gain and
 * bandwidth, and a string FILTER_2_ALL, with the usual validation, default, equality and SPayload
 * methods.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface ICM1OutputLineFILTER_2
    {
        byte FILTER_2_TYPE { get; set; }
        decimal FILTER_2_FCY { get; set; }
        decimal FILTER_2_GAIN { get; set; }
        decimal FILTER_2_BW { get; set; }
        byte FILTER_2_ENABLE { get; set; }
        string FILTER_2_ALL { get; set; }
        uint ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        /// <summary>
        /// Both trailing parameters are optional, so a call that passes only the payload runs with
        /// isCopy false and sendNotifications true.
        /// </summary>
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CCM1OutputLineFILTER_2 cm1outputlinefilter_2);
    }
}
