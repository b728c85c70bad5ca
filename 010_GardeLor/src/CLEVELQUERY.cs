using System;
using System.Text;

namespace GardeLor
{
    /// <summary>
    /// Version-3 LEVELQUERY payload (ILEVELQUERY). In a command frame the numbers travel as fixed-width text
    /// (NLQ 4, BXN 4, EPT 2, EPN 4, MT 2, MV 4, MSGL 4), then the message to the end; in a
    /// packet payload each number is a 4-byte float, the message a nested string payload, then the ID.
    /// </summary>
    public class CLEVELQUERY
    {
        public CLEVELQUERY()
        {
            SetDefaultValues();
        }

        public CLEVELQUERY(CLEVELQUERY levelquery) : this()
        {
            SetValues(levelquery);
        }

        public decimal LEVELQUERY_NLQ { get; set; }
        public decimal LEVELQUERY_BXN { get; set; }
        public decimal LEVELQUERY_EPT { get; set; }
        public decimal LEVELQUERY_EPN { get; set; }
        public decimal LEVELQUERY_MT { get; set; }
        public decimal LEVELQUERY_MV { get; set; }
        public decimal LEVELQUERY_MSGL { get; set; }
        public string LEVELQUERY_MSG { get; set; }
        public uint ID { get; set; }

        public void SetDefaultValues()
        {
            LEVELQUERY_NLQ = 0m;
            LEVELQUERY_BXN = 0m;
            LEVELQUERY_EPT = 0m;
            LEVELQUERY_EPN = 0m;
            LEVELQUERY_MT = 0m;
            LEVELQUERY_MV = 0m;
            LEVELQUERY_MSGL = 0m;
            LEVELQUERY_MSG = string.Empty;
            ID = 0;
        }

        public void SetValues(CLEVELQUERY levelquery)
        {
            LEVELQUERY_NLQ = levelquery.LEVELQUERY_NLQ;
            LEVELQUERY_BXN = levelquery.LEVELQUERY_BXN;
            LEVELQUERY_EPT = levelquery.LEVELQUERY_EPT;
            LEVELQUERY_EPN = levelquery.LEVELQUERY_EPN;
            LEVELQUERY_MT = levelquery.LEVELQUERY_MT;
            LEVELQUERY_MV = levelquery.LEVELQUERY_MV;
            LEVELQUERY_MSGL = levelquery.LEVELQUERY_MSGL;
            LEVELQUERY_MSG = levelquery.LEVELQUERY_MSG;
            ID = levelquery.ID;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EObjects.LEVELQUERY, 3);
            try
            {
                var data = new System.Collections.Generic.List<byte>();
                data.AddRange(BitConverter.GetBytes((float)LEVELQUERY_NLQ));
                data.AddRange(BitConverter.GetBytes((float)LEVELQUERY_BXN));
                data.AddRange(BitConverter.GetBytes((float)LEVELQUERY_EPT));
                data.AddRange(BitConverter.GetBytes((float)LEVELQUERY_EPN));
                data.AddRange(BitConverter.GetBytes((float)LEVELQUERY_MT));
                data.AddRange(BitConverter.GetBytes((float)LEVELQUERY_MV));
                data.AddRange(BitConverter.GetBytes((float)LEVELQUERY_MSGL));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(LEVELQUERY_MSG, 0)));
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
            if (payload.Header.PayloadType != (ushort)Constants.EObjects.LEVELQUERY)
            {
                return false;
            }
            bool success = true;
            try
            {
                uint index = 0;
                LEVELQUERY_NLQ = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                LEVELQUERY_BXN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                LEVELQUERY_EPT = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                LEVELQUERY_EPN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                LEVELQUERY_MT = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                LEVELQUERY_MV = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                LEVELQUERY_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                LEVELQUERY_MSG = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref index).Payload);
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
            payload += C1Packet.ConvertNumberToString((double)LEVELQUERY_NLQ, 4u, LEVELQUERY_NLQ.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)LEVELQUERY_BXN, 4u, LEVELQUERY_BXN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)LEVELQUERY_EPT, 2u, LEVELQUERY_EPT.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)LEVELQUERY_EPN, 4u, LEVELQUERY_EPN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)LEVELQUERY_MT, 2u, LEVELQUERY_MT.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)LEVELQUERY_MV, 4u, LEVELQUERY_MV.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)LEVELQUERY_MSGL, 4u, LEVELQUERY_MSGL.ToString().Length);
            payload += LEVELQUERY_MSG;
        }

        /// <summary>
        /// Reads the fields back in the widths GetEPACommandPayload writes; the message takes the rest.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            LEVELQUERY_NLQ = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            LEVELQUERY_BXN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            LEVELQUERY_EPT = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 2u));
            LEVELQUERY_EPN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            LEVELQUERY_MT = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 2u));
            LEVELQUERY_MV = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            LEVELQUERY_MSGL = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            LEVELQUERY_MSG = payload.Substring(index);
        }
    }
}
