using System;
using System.Text;

namespace GardeLor
{
    /// <summary>
    /// Version-3 CLRMATRIX payload (ICLRMATRIX). In a command frame the numbers travel as fixed-width text
    /// (MSGL 4), then the message to the end; in a
    /// packet payload each number is a 4-byte float, the message a nested string payload, then the ID.
    /// </summary>
    public class CCLRMATRIX
    {
        public CCLRMATRIX()
        {
            SetDefaultValues();
        }

        public CCLRMATRIX(CCLRMATRIX clrmatrix) : this()
        {
            SetValues(clrmatrix);
        }

        public decimal CLRMATRIX_MSGL { get; set; }
        public string CLRMATRIX_MSG { get; set; }
        public uint ID { get; set; }

        public void SetDefaultValues()
        {
            CLRMATRIX_MSGL = 0m;
            CLRMATRIX_MSG = string.Empty;
            ID = 0;
        }

        public void SetValues(CCLRMATRIX clrmatrix)
        {
            CLRMATRIX_MSGL = clrmatrix.CLRMATRIX_MSGL;
            CLRMATRIX_MSG = clrmatrix.CLRMATRIX_MSG;
            ID = clrmatrix.ID;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EObjects.CLRMATRIX, 3);
            try
            {
                var data = new System.Collections.Generic.List<byte>();
                data.AddRange(BitConverter.GetBytes((float)CLRMATRIX_MSGL));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(CLRMATRIX_MSG, 0)));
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
            if (payload.Header.PayloadType != (ushort)Constants.EObjects.CLRMATRIX)
            {
                return false;
            }
            bool success = true;
            try
            {
                uint index = 0;
                CLRMATRIX_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                CLRMATRIX_MSG = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref index).Payload);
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
            payload += C1Packet.ConvertNumberToString((double)CLRMATRIX_MSGL, 4u, CLRMATRIX_MSGL.ToString().Length);
            payload += CLRMATRIX_MSG;
        }

        /// <summary>
        /// Reads the fields back in the widths GetEPACommandPayload writes; the message takes the rest.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            CLRMATRIX_MSGL = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            CLRMATRIX_MSG = payload.Substring(index);
        }
    }
}
