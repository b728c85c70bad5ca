using System;
using System.Text;

namespace GardeLor
{
    /// <summary>
    /// Version-3 LEVEL payload (ILEVEL). In a command frame the numbers travel as fixed-width text
    /// (TOV 4, EPT 2, EPN 4, MT 2, LV 4, MSGL 4), then the message to the end; in a
    /// packet payload each number is a 4-byte float, the message a nested string payload, then the ID.
    /// </summary>
    public class CLEVEL
    {
        public CLEVEL()
        {
            SetDefaultValues();
        }

        public CLEVEL(CLEVEL level) : this()
        {
            SetValues(level);
        }

        public decimal LEVEL_TOV { get; set; }
        public decimal LEVEL_EPT { get; set; }
        public decimal LEVEL_EPN { get; set; }
        public decimal LEVEL_MT { get; set; }
        public decimal LEVEL_LV { get; set; }
        public decimal LEVEL_MSGL { get; set; }
        public string LEVEL_MSG { get; set; }
        public uint ID { get; set; }

        public void SetDefaultValues()
        {
            LEVEL_TOV = 0m;
            LEVEL_EPT = 0m;
            LEVEL_EPN = 0m;
            LEVEL_MT = 0m;
            LEVEL_LV = 0m;
            LEVEL_MSGL = 0m;
            LEVEL_MSG = string.Empty;
            ID = 0;
        }

        public void SetValues(CLEVEL level)
        {
            LEVEL_TOV = level.LEVEL_TOV;
            LEVEL_EPT = level.LEVEL_EPT;
            LEVEL_EPN = level.LEVEL_EPN;
            LEVEL_MT = level.LEVEL_MT;
            LEVEL_LV = level.LEVEL_LV;
            LEVEL_MSGL = level.LEVEL_MSGL;
            LEVEL_MSG = level.LEVEL_MSG;
            ID = level.ID;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EObjects.LEVEL, 3);
            try
            {
                var data = new System.Collections.Generic.List<byte>();
                data.AddRange(BitConverter.GetBytes((float)LEVEL_TOV));
                data.AddRange(BitConverter.GetBytes((float)LEVEL_EPT));
                data.AddRange(BitConverter.GetBytes((float)LEVEL_EPN));
                data.AddRange(BitConverter.GetBytes((float)LEVEL_MT));
                data.AddRange(BitConverter.GetBytes((float)LEVEL_LV));
                data.AddRange(BitConverter.GetBytes((float)LEVEL_MSGL));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(LEVEL_MSG, 0)));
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
            if (payload.Header.PayloadType != (ushort)Constants.EObjects.LEVEL)
            {
                return false;
            }
            bool success = true;
            try
            {
                uint index = 0;
                LEVEL_TOV = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                LEVEL_EPT = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                LEVEL_EPN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                LEVEL_MT = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                LEVEL_LV = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                LEVEL_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                LEVEL_MSG = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref index).Payload);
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
            payload += C1Packet.ConvertNumberToString((double)LEVEL_TOV, 4u, LEVEL_TOV.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)LEVEL_EPT, 2u, LEVEL_EPT.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)LEVEL_EPN, 4u, LEVEL_EPN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)LEVEL_MT, 2u, LEVEL_MT.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)LEVEL_LV, 4u, LEVEL_LV.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)LEVEL_MSGL, 4u, LEVEL_MSGL.ToString().Length);
            payload += LEVEL_MSG;
        }

        /// <summary>
        /// Reads the fields back in the widths GetEPACommandPayload writes; the message takes the rest.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            LEVEL_TOV = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            LEVEL_EPT = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 2u));
            LEVEL_EPN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            LEVEL_MT = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 2u));
            LEVEL_LV = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            LEVEL_MSGL = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            LEVEL_MSG = payload.Substring(index);
        }
    }
}
