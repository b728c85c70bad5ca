using System;
using System.Text;

namespace GardeLor
{
    /// <summary>
    /// Version-3 DNLOAD payload (IDNLOAD). In a command frame the numbers travel as fixed-width text
    /// (BXN 4, FT 2, MSGL 4), then the message to the end; in a
    /// packet payload each number is a 4-byte float, the message a nested string payload, then the ID.
    /// </summary>
    public class CDNLOAD
    {
        public CDNLOAD()
        {
            SetDefaultValues();
        }

        public CDNLOAD(CDNLOAD dnload) : this()
        {
            SetValues(dnload);
        }

        public decimal DNLOAD_BXN { get; set; }
        public decimal DNLOAD_FT { get; set; }
        public decimal DNLOAD_MSGL { get; set; }
        public string DNLOAD_MSG { get; set; }
        public uint ID { get; set; }

        public void SetDefaultValues()
        {
            DNLOAD_BXN = 0m;
            DNLOAD_FT = 0m;
            DNLOAD_MSGL = 0m;
            DNLOAD_MSG = string.Empty;
            ID = 0;
        }

        public void SetValues(CDNLOAD dnload)
        {
            DNLOAD_BXN = dnload.DNLOAD_BXN;
            DNLOAD_FT = dnload.DNLOAD_FT;
            DNLOAD_MSGL = dnload.DNLOAD_MSGL;
            DNLOAD_MSG = dnload.DNLOAD_MSG;
            ID = dnload.ID;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EObjects.DNLOAD, 3);
            try
            {
                var data = new System.Collections.Generic.List<byte>();
                data.AddRange(BitConverter.GetBytes((float)DNLOAD_BXN));
                data.AddRange(BitConverter.GetBytes((float)DNLOAD_FT));
                data.AddRange(BitConverter.GetBytes((float)DNLOAD_MSGL));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(DNLOAD_MSG, 0)));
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
            if (payload.Header.PayloadType != (ushort)Constants.EObjects.DNLOAD)
            {
                return false;
            }
            bool success = true;
            try
            {
                uint index = 0;
                DNLOAD_BXN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                DNLOAD_FT = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                DNLOAD_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                DNLOAD_MSG = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref index).Payload);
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
            payload += C1Packet.ConvertNumberToString((double)DNLOAD_BXN, 4u, DNLOAD_BXN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)DNLOAD_FT, 2u, DNLOAD_FT.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)DNLOAD_MSGL, 4u, DNLOAD_MSGL.ToString().Length);
            payload += DNLOAD_MSG;
        }

        /// <summary>
        /// Reads the fields back in the widths GetEPACommandPayload writes; the message takes the rest.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            DNLOAD_BXN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            DNLOAD_FT = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 2u));
            DNLOAD_MSGL = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            DNLOAD_MSG = payload.Substring(index);
        }
    }
}
