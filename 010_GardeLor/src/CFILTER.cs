using System;
using System.Text;

namespace GardeLor
{
    /// <summary>
    /// Version-3 FILTER payload (IFILTER). In a command frame the numbers travel as fixed-width text
    /// (EPT 4, EPN 2, FN 2, MSGL 4), then the message to the end; in a
    /// packet payload each number is a 4-byte float, the message a nested string payload, then the ID.
    /// </summary>
    public class CFILTER
    {
        public CFILTER()
        {
            SetDefaultValues();
        }

        public CFILTER(CFILTER filter) : this()
        {
            SetValues(filter);
        }

        public decimal FILTER_EPT { get; set; }
        public decimal FILTER_EPN { get; set; }
        public decimal FILTER_FN { get; set; }
        public decimal FILTER_MSGL { get; set; }
        public string FILTER_MSG { get; set; }
        public uint ID { get; set; }

        public void SetDefaultValues()
        {
            FILTER_EPT = 0m;
            FILTER_EPN = 0m;
            FILTER_FN = 0m;
            FILTER_MSGL = 0m;
            FILTER_MSG = string.Empty;
            ID = 0;
        }

        public void SetValues(CFILTER filter)
        {
            FILTER_EPT = filter.FILTER_EPT;
            FILTER_EPN = filter.FILTER_EPN;
            FILTER_FN = filter.FILTER_FN;
            FILTER_MSGL = filter.FILTER_MSGL;
            FILTER_MSG = filter.FILTER_MSG;
            ID = filter.ID;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EObjects.FILTER, 3);
            try
            {
                var data = new System.Collections.Generic.List<byte>();
                data.AddRange(BitConverter.GetBytes((float)FILTER_EPT));
                data.AddRange(BitConverter.GetBytes((float)FILTER_EPN));
                data.AddRange(BitConverter.GetBytes((float)FILTER_FN));
                data.AddRange(BitConverter.GetBytes((float)FILTER_MSGL));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(FILTER_MSG, 0)));
                data.AddRange(BitConverter.GetBytes(ID));
                payload.Payload = data.ToArray();
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Reads the fields in the order GetPayloadData writes them; with isCopy the ID stays.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            if (payload.Header.PayloadType != (ushort)Constants.EObjects.FILTER)
            {
                return false;
            }
            bool success = true;
            try
            {
                uint index = 0;
                FILTER_EPT = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                FILTER_EPN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                FILTER_FN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                FILTER_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                FILTER_MSG = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref index).Payload);
                if (!isCopy)
                {
                    ID = BitConverter.ToUInt32(payload.Payload, (int)index);
                }
            }
            catch
            {
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Appends the fields to payload in their fixed widths; the ID is not sent.
        /// </summary>
        public virtual void GetEPACommandPayload(ref string payload)
        {
            payload += C1Packet.ConvertNumberToString((double)FILTER_EPT, 4u, FILTER_EPT.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)FILTER_EPN, 2u, FILTER_EPN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)FILTER_FN, 2u, FILTER_FN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)FILTER_MSGL, 4u, FILTER_MSGL.ToString().Length);
            payload += FILTER_MSG;
        }

        /// <summary>
        /// Reads the fields back in the widths GetEPACommandPayload writes; the message takes the rest.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            FILTER_EPT = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            FILTER_EPN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 2u));
            FILTER_FN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 2u));
            FILTER_MSGL = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            FILTER_MSG = payload.Substring(index);
        }
    }
}
