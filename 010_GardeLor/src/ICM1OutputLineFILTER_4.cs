/*
 * Contract for the fourth filter: the same byte, decimal and string members as the other filter
 * interfaces, prefixed FILTER_4, with validation, defaults, equality and SPayload conversion.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface ICM1OutputLineFILTER_4
    {
        byte FILTER_4_TYPE { get; set; }
        decimal FILTER_4_FCY { get; set; }
        decimal FILTER_4_GAIN { get; set; }
        decimal FILTER_4_BW { get; set; }
        byte FILTER_4_ENABLE { get; set; }
        string FILTER_4_ALL { get; set; }
        uint ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        /// <summary>
        /// Takes the concrete CCM1OutputLineFILTER_4 rather than this interface, so callers holding
        /// only the interface cannot pass it here.
        /// </summary>
        void SetValues(CCM1OutputLineFILTER_4 cm1outputlinefilter_4);
    }
}
