using System;
using System.Text;

namespace GardeLor
{
    /// <summary>
    /// Version-3 LEVELTABLE payload (ILEVELTABLE). In a command frame the numbers travel as fixed-width text
    /// (TOV 4, TN 2, MSGL 4), then the message to the end; in a
    /// packet payload each number is a 4-byte float, the message a nested string payload, then the ID.
    /// </summary>
    public class CLEVELTABLE
    {
        public CLEVELTABLE()
        {
            SetDefaultValues();
        }

        public CLEVELTABLE(CLEVELTABLE leveltable) : this()
        {
            SetValues(leveltable);
        }

        public decimal LEVELTABLE_TOV { get; set; }
        public decimal LEVELTABLE_TN { get; set; }
        public decimal LEVELTABLE_MSGL { get; set; }
        public string LEVELTABLE_MSG { get; set; }
        public uint ID { get; set; }

        public void SetDefaultValues()
        {
            LEVELTABLE_TOV = 0m;
            LEVELTABLE_TN = 0m;
            LEVELTABLE_MSGL = 0m;
            LEVELTABLE_MSG = string.Empty;
            ID = 0;
        }

        public void SetValues(CLEVELTABLE leveltable)
        {
            LEVELTABLE_TOV = leveltable.LEVELTABLE_TOV;
            LEVELTABLE_TN = leveltable.LEVELTABLE_TN;
            LEVELTABLE_MSGL = leveltable.LEVELTABLE_MSGL;
            LEVELTABLE_MSG = leveltable.LEVELTABLE_MSG;
            ID = leveltable.ID;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EObjects.LEVELTABLE, 3);
            try
            {
                var data = new System.Collections.Generic.List<byte>();
                data.AddRange(BitConverter.GetBytes((float)LEVELTABLE_TOV));
                data.AddRange(BitConverter.GetBytes((float)LEVELTABLE_TN));
                data.AddRange(BitConverter.GetBytes((float)LEVELTABLE_MSGL));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(LEVELTABLE_MSG, 0)));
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
            if (payload.Header.PayloadType != (ushort)Constants.EObjects.LEVELTABLE)
            {
                return false;
            }
            bool success = true;
            try
            {
                uint index = 0;
                LEVELTABLE_TOV = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                LEVELTABLE_TN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                LEVELTABLE_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                LEVELTABLE_MSG = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref index).Payload);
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
            payload += C1Packet.ConvertNumberToString((double)LEVELTABLE_TOV, 4u, LEVELTABLE_TOV.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)LEVELTABLE_TN, 2u, LEVELTABLE_TN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)LEVELTABLE_MSGL, 4u, LEVELTABLE_MSGL.ToString().Length);
            payload += LEVELTABLE_MSG;
        }

        /// <summary>
        /// Reads the fields back in the widths GetEPACommandPayload writes; the message takes the rest.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            LEVELTABLE_TOV = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            LEVELTABLE_TN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 2u));
            LEVELTABLE_MSGL = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            LEVELTABLE_MSG = payload.Substring(index);
        }
    }
}
