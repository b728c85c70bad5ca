/*
 * Declares the third filter's settings as typed fields (byte type and enable, decimal frequency,
 * gain and bandwidth) beside a string FILTER_3_ALL, together with validation, defaults and
 * SPayload conversion.
 */
using System;
using static RmrProtocol.C1Packet;
using Common;

namespace GardeLor
{
    public interface ICM1OutputLineFILTER_3
    {
        byte FILTER_3_TYPE { get; set; }
        decimal FILTER_3_FCY { get; set; }
        decimal FILTER_3_GAIN { get; set; }
        decimal FILTER_3_BW { get; set; }
        byte FILTER_3_ENABLE { get; set; }
        string FILTER_3_ALL { get; set; }
        uint ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        /// <summary>
        /// Equals and GetHashCode are redeclared System.Object members, so any implementing class
        /// meets them through its inherited or overridden versions.
        /// </summary>
        bool Equals(Object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CCM1OutputLineFILTER_3 cm1outputlinefilter_3);
    }
}
