using System;
using System.Text;

namespace GardeLor
{
    /// <summary>
    /// Version-3 METER payload (IMETER). In a command frame the numbers travel as fixed-width text
    /// (TOV 4, EPT 2, EPN 4, MT 2, MSGL 4), then the message to the end; in a
    /// packet payload each number is a 4-byte float, the message a nested string payload, then the ID.
    /// </summary>
    public class CMETER
    {
        public CMETER()
        {
            SetDefaultValues();
        }

        public CMETER(CMETER meter) : this()
        {
            SetValues(meter);
        }

        public decimal METER_TOV { get; set; }
        public decimal METER_EPT { get; set; }
        public decimal METER_EPN { get; set; }
        public decimal METER_MT { get; set; }
        public decimal METER_MSGL { get; set; }
        public string METER_MSG { get; set; }
        public uint ID { get; set; }

        public void SetDefaultValues()
        {
            METER_TOV = 0m;
            METER_EPT = 0m;
            METER_EPN = 0m;
            METER_MT = 0m;
            METER_MSGL = 0m;
            METER_MSG = string.Empty;
            ID = 0;
        }

        public void SetValues(CMETER meter)
        {
            METER_TOV = meter.METER_TOV;
            METER_EPT = meter.METER_EPT;
            METER_EPN = meter.METER_EPN;
            METER_MT = meter.METER_MT;
            METER_MSGL = meter.METER_MSGL;
            METER_MSG = meter.METER_MSG;
            ID = meter.ID;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EObjects.METER, 3);
            try
            {
                var data = new System.Collections.Generic.List<byte>();
                data.AddRange(BitConverter.GetBytes((float)METER_TOV));
                data.AddRange(BitConverter.GetBytes((float)METER_EPT));
                data.AddRange(BitConverter.GetBytes((float)METER_EPN));
                data.AddRange(BitConverter.GetBytes((float)METER_MT));
                data.AddRange(BitConverter.GetBytes((float)METER_MSGL));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(METER_MSG, 0)));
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
            if (payload.Header.PayloadType != (ushort)Constants.EObjects.METER)
            {
                return false;
            }
            bool success = true;
            try
            {
                uint index = 0;
                METER_TOV = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                METER_EPT = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                METER_EPN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                METER_MT = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                METER_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                METER_MSG = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref index).Payload);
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
            payload += C1Packet.ConvertNumberToString((double)METER_TOV, 4u, METER_TOV.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)METER_EPT, 2u, METER_EPT.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)METER_EPN, 4u, METER_EPN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)METER_MT, 2u, METER_MT.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)METER_MSGL, 4u, METER_MSGL.ToString().Length);
            payload += METER_MSG;
        }

        /// <summary>
        /// Reads the fields back in the widths GetEPACommandPayload writes; the message takes the rest.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            METER_TOV = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            METER_EPT = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 2u));
            METER_EPN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            METER_MT = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 2u));
            METER_MSGL = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            METER_MSG = payload.Substring(index);
        }
    }
}
