/*
 * Describes the first filter's settings: a byte type, decimal frequency, gain and bandwidth, a
 * byte enable, and a string FILTER_1_ALL, plus validation, defaults, equality and SPayload
 * conversion.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface ICM1OutputLineFILTER_1
    {
        byte FILTER_1_TYPE { get; set; }
        decimal FILTER_1_FCY { get; set; }
        decimal FILTER_1_GAIN { get; set; }
        decimal FILTER_1_BW { get; set; }
        byte FILTER_1_ENABLE { get; set; }
        string FILTER_1_ALL { get; set; }
        uint ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        /// <summary>
        /// The bool result reports success and the payload comes back through the out parameter, so
        /// callers should check the result before using it.
        /// </summary>
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CCM1OutputLineFILTER_1 cm1outputlinefilter_1);
    }
}
