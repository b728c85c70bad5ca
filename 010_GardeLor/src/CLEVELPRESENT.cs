using System;
using System.Text;

namespace GardeLor
{
    /// <summary>
    /// Version-3 LEVELPRESENT payload (ILEVELPRESENT). In a command frame the numbers travel as fixed-width text
    /// (TOV 4, RN 2, MSGL 4), then the message to the end; in a
    /// packet payload each number is a 4-byte float, the message a nested string payload, then the ID.
    /// </summary>
    public class CLEVELPRESENT
    {
        public CLEVELPRESENT()
        {
            SetDefaultValues();
        }

        public CLEVELPRESENT(CLEVELPRESENT levelpresent) : this()
        {
            SetValues(levelpresent);
        }

        public decimal LEVELPRESENT_TOV { get; set; }
        public decimal LEVELPRESENT_RN { get; set; }
        public decimal LEVELPRESENT_MSGL { get; set; }
        public string LEVELPRESENT_MSG { get; set; }
        public uint ID { get; set; }

        public void SetDefaultValues()
        {
            LEVELPRESENT_TOV = 0m;
            LEVELPRESENT_RN = 0m;
            LEVELPRESENT_MSGL = 0m;
            LEVELPRESENT_MSG = string.Empty;
            ID = 0;
        }

        public void SetValues(CLEVELPRESENT levelpresent)
        {
            LEVELPRESENT_TOV = levelpresent.LEVELPRESENT_TOV;
            LEVELPRESENT_RN = levelpresent.LEVELPRESENT_RN;
            LEVELPRESENT_MSGL = levelpresent.LEVELPRESENT_MSGL;
            LEVELPRESENT_MSG = levelpresent.LEVELPRESENT_MSG;
            ID = levelpresent.ID;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EObjects.LEVELPRESENT, 3);
            try
            {
                var data = new System.Collections.Generic.List<byte>();
                data.AddRange(BitConverter.GetBytes((float)LEVELPRESENT_TOV));
                data.AddRange(BitConverter.GetBytes((float)LEVELPRESENT_RN));
                data.AddRange(BitConverter.GetBytes((float)LEVELPRESENT_MSGL));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(LEVELPRESENT_MSG, 0)));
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
            if (payload.Header.PayloadType != (ushort)Constants.EObjects.LEVELPRESENT)
            {
                return false;
            }
            bool success = true;
            try
            {
                uint index = 0;
                LEVELPRESENT_TOV = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                LEVELPRESENT_RN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                LEVELPRESENT_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                LEVELPRESENT_MSG = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref index).Payload);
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
            payload += C1Packet.ConvertNumberToString((double)LEVELPRESENT_TOV, 4u, LEVELPRESENT_TOV.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)LEVELPRESENT_RN, 2u, LEVELPRESENT_RN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)LEVELPRESENT_MSGL, 4u, LEVELPRESENT_MSGL.ToString().Length);
            payload += LEVELPRESENT_MSG;
        }

        /// <summary>
        /// Reads the fields back in the widths GetEPACommandPayload writes; the message takes the rest.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            LEVELPRESENT_TOV = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            LEVELPRESENT_RN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 2u));
            LEVELPRESENT_MSGL = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            LEVELPRESENT_MSG = payload.Substring(index);
        }
    }
}
