/*
 * Serializes the global system settings into one GlobalSystem payload by building sub-payloads for
 * six location and company strings, SNMP settings, 255 commands and a location ID, then packing
 * them behind a 4-byte ID. It works in two passes: first it sums the sub-payload lengths to size
 * the buffer, then it copies each part at a running offset in the same order. Any sub-object that
 * reports failure, or any exception, makes the method return false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace RmrProtocol
{
    /// <summary>
    /// Contains information about global settings.
    /// </summary>
    public partial class CGlobalSystem : IGlobalSystem, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the payload data in a byte[] format.
        /// </summary>
        /// <param name="payload">The byte[] data.</param>
        /// <returns>True if successful else false.</returns>
        public virtual Boolean GetPayloadData(out C1Packet.SPayload payload)
        {
            const Int32 commandCount = 255;
            Boolean ret = true;
            // The out parameter is assigned before the try block, so the early failure returns and
            // the catch path still leave payload initialized.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.GlobalSystem, 1);
            try
            {
                C1Packet.SPayload countryStringPayload = C1Packet.CreateStringPayload(_GlobalSystem.CountryString, 0);
                C1Packet.SPayload stateStringPayload = C1Packet.CreateStringPayload(_GlobalSystem.StateString, 0);
                C1Packet.SPayload cityStringPayload = C1Packet.CreateStringPayload(_GlobalSystem.CityString, 0);
                C1Packet.SPayload companyStringPayload = C1Packet.CreateStringPayload(_GlobalSystem.CompanyString, 0);
                C1Packet.SPayload buildingStringPayload = C1Packet.CreateStringPayload(_GlobalSystem.BuildingString, 0);
                C1Packet.SPayload regionStringPayload = C1Packet.CreateStringPayload(_GlobalSystem.RegionString, 0);
                C1Packet.SPayload snmpPayload;
                // Each nested GetPayloadData call reports failure through its return value, and
                // the method stops at the first failure without building the byte array.
                if (!_SNMP.GetPayloadData(out snmpPayload))
                {
                    return false;
                }
                C1Packet.SPayload[] commandPayloads = new C1Packet.SPayload[commandCount];
                for (Int32 commandIndex = 0; commandIndex < commandCount; commandIndex++)
                {
                    // Entries 0 to 254 are read, so a _CommandList shorter than 255 throws, and
                    // the catch turns that into false.
                    if (!_CommandList[commandIndex].GetPayloadData(out commandPayloads[commandIndex]))
                    {
                        return false;
                    }
                }
                C1Packet.SPayload locationIDPayload;
                if (!_LocationID.GetPayloadData(out locationIDPayload))
                {
                    return false;
                }

                UInt32 index = 0;
                // The 4 bytes hold the ID written below. For example, six 10-byte strings, a
                // 20-byte SNMP payload, 255 commands of 8 bytes and a 6-byte location ID give 4 +
                // 60 + 20 + 2040 + 6 = 2130 bytes.
                UInt32 byteArrayLength = 4 + countryStringPayload.Header.PayloadLength +
                   stateStringPayload.Header.PayloadLength +
                   cityStringPayload.Header.PayloadLength +
                   companyStringPayload.Header.PayloadLength +
                   buildingStringPayload.Header.PayloadLength +
                   regionStringPayload.Header.PayloadLength +
                   snmpPayload.Header.PayloadLength;
                foreach (C1Packet.SPayload commandPayload in commandPayloads)
                {
                    byteArrayLength += commandPayload.Header.PayloadLength;
                }
                byteArrayLength += locationIDPayload.Header.PayloadLength;

                payload.Payload = new Byte[byteArrayLength];

                // This packing order must match the order of the summation above. Each offset
                // advances by that part's header PayloadLength, so the two passes stay consistent
                // only while they list the same parts.
                BitConverter.GetBytes(_GlobalSystem.ID).CopyTo(payload.Payload, index);
                index += 4;

                C1Packet.PayloadToByteArray(countryStringPayload).CopyTo(payload.Payload, index);
                index += countryStringPayload.Header.PayloadLength;

                C1Packet.PayloadToByteArray(stateStringPayload).CopyTo(payload.Payload, index);
                index += stateStringPayload.Header.PayloadLength;

                C1Packet.PayloadToByteArray(cityStringPayload).CopyTo(payload.Payload, index);
                index += cityStringPayload.Header.PayloadLength;

                C1Packet.PayloadToByteArray(companyStringPayload).CopyTo(payload.Payload, index);
                index += companyStringPayload.Header.PayloadLength;

                C1Packet.PayloadToByteArray(buildingStringPayload).CopyTo(payload.Payload, index);
                index += buildingStringPayload.Header.PayloadLength;

                C1Packet.PayloadToByteArray(regionStringPayload).CopyTo(payload.Payload, index);
                index += regionStringPayload.Header.PayloadLength;

                C1Packet.PayloadToByteArray(snmpPayload).CopyTo(payload.Payload, index);
                index += snmpPayload.Header.PayloadLength;

                foreach (C1Packet.SPayload commandPayload in commandPayloads)
                {
                    C1Packet.PayloadToByteArray(commandPayload).CopyTo(payload.Payload, index);
                    index += commandPayload.Header.PayloadLength;
                }

                C1Packet.PayloadToByteArray(locationIDPayload).CopyTo(payload.Payload, index);
                index += locationIDPayload.Header.PayloadLength;

                // This call runs only after every part has been copied, so it sees the fully
                // filled buffer.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception during building or copying, such as an index past the end of the
                // buffer, is swallowed here and reported only as false.
                ret = false;
            }
            return ret;
        }
    }
}
