using System;
using System.Text;

namespace GardeLor
{
    /// <summary>
    /// Version-3 METERTABLE payload (IMETERTABLE). In a command frame the numbers travel as fixed-width text
    /// (TOV 4, TN 2, MSGL 4), then the message to the end; in a
    /// packet payload each number is a 4-byte float, the message a nested string payload, then the ID.
    /// </summary>
    public class CMETERTABLE
    {
        public CMETERTABLE()
        {
            SetDefaultValues();
        }

        public CMETERTABLE(CMETERTABLE metertable) : this()
        {
            SetValues(metertable);
        }

        public decimal METERTABLE_TOV { get; set; }
        public decimal METERTABLE_TN { get; set; }
        public decimal METERTABLE_MSGL { get; set; }
        public string METERTABLE_MSG { get; set; }
        public uint ID { get; set; }

        public void SetDefaultValues()
        {
            METERTABLE_TOV = 0m;
            METERTABLE_TN = 0m;
            METERTABLE_MSGL = 0m;
            METERTABLE_MSG = string.Empty;
            ID = 0;
        }

        public void SetValues(CMETERTABLE metertable)
        {
            METERTABLE_TOV = metertable.METERTABLE_TOV;
            METERTABLE_TN = metertable.METERTABLE_TN;
            METERTABLE_MSGL = metertable.METERTABLE_MSGL;
            METERTABLE_MSG = metertable.METERTABLE_MSG;
            ID = metertable.ID;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EObjects.METERTABLE, 3);
            try
            {
                var data = new System.Collections.Generic.List<byte>();
                data.AddRange(BitConverter.GetBytes((float)METERTABLE_TOV));
                data.AddRange(BitConverter.GetBytes((float)METERTABLE_TN));
                data.AddRange(BitConverter.GetBytes((float)METERTABLE_MSGL));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(METERTABLE_MSG, 0)));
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
            if (payload.Header.PayloadType != (ushort)Constants.EObjects.METERTABLE)
            {
                return false;
            }
            bool success = true;
            try
            {
                uint index = 0;
                METERTABLE_TOV = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                METERTABLE_TN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                METERTABLE_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                METERTABLE_MSG = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref index).Payload);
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
            payload += C1Packet.ConvertNumberToString((double)METERTABLE_TOV, 4u, METERTABLE_TOV.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)METERTABLE_TN, 2u, METERTABLE_TN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)METERTABLE_MSGL, 4u, METERTABLE_MSGL.ToString().Length);
            payload += METERTABLE_MSG;
        }

        /// <summary>
        /// Reads the fields back in the widths GetEPACommandPayload writes; the message takes the rest.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            METERTABLE_TOV = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            METERTABLE_TN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 2u));
            METERTABLE_MSGL = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            METERTABLE_MSG = payload.Substring(index);
        }
    }
}
