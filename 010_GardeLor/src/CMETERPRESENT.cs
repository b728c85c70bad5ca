using System;
using System.Text;

namespace GardeLor
{
    /// <summary>
    /// Version-3 METERPRESENT payload (IMETERPRESENT). In a command frame the numbers travel as fixed-width text
    /// (TOV 4, RN 2, MSGL 4), then the message to the end; in a
    /// packet payload each number is a 4-byte float, the message a nested string payload, then the ID.
    /// </summary>
    public class CMETERPRESENT
    {
        public CMETERPRESENT()
        {
            SetDefaultValues();
        }

        public CMETERPRESENT(CMETERPRESENT meterpresent) : this()
        {
            SetValues(meterpresent);
        }

        public decimal METERPRESENT_TOV { get; set; }
        public decimal METERPRESENT_RN { get; set; }
        public decimal METERPRESENT_MSGL { get; set; }
        public string METERPRESENT_MSG { get; set; }
        public uint ID { get; set; }

        public void SetDefaultValues()
        {
            METERPRESENT_TOV = 0m;
            METERPRESENT_RN = 0m;
            METERPRESENT_MSGL = 0m;
            METERPRESENT_MSG = string.Empty;
            ID = 0;
        }

        public void SetValues(CMETERPRESENT meterpresent)
        {
            METERPRESENT_TOV = meterpresent.METERPRESENT_TOV;
            METERPRESENT_RN = meterpresent.METERPRESENT_RN;
            METERPRESENT_MSGL = meterpresent.METERPRESENT_MSGL;
            METERPRESENT_MSG = meterpresent.METERPRESENT_MSG;
            ID = meterpresent.ID;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EObjects.METERPRESENT, 3);
            try
            {
                var data = new System.Collections.Generic.List<byte>();
                data.AddRange(BitConverter.GetBytes((float)METERPRESENT_TOV));
                data.AddRange(BitConverter.GetBytes((float)METERPRESENT_RN));
                data.AddRange(BitConverter.GetBytes((float)METERPRESENT_MSGL));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(METERPRESENT_MSG, 0)));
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
            if (payload.Header.PayloadType != (ushort)Constants.EObjects.METERPRESENT)
            {
                return false;
            }
            bool success = true;
            try
            {
                uint index = 0;
                METERPRESENT_TOV = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                METERPRESENT_RN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                METERPRESENT_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                METERPRESENT_MSG = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref index).Payload);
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
            payload += C1Packet.ConvertNumberToString((double)METERPRESENT_TOV, 4u, METERPRESENT_TOV.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)METERPRESENT_RN, 2u, METERPRESENT_RN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)METERPRESENT_MSGL, 4u, METERPRESENT_MSGL.ToString().Length);
            payload += METERPRESENT_MSG;
        }

        /// <summary>
        /// Reads the fields back in the widths GetEPACommandPayload writes; the message takes the rest.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            METERPRESENT_TOV = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            METERPRESENT_RN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 2u));
            METERPRESENT_MSGL = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            METERPRESENT_MSG = payload.Substring(index);
        }
    }
}
