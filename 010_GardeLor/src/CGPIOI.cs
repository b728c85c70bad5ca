using System;
using System.Text;

namespace GardeLor
{
    /// <summary>
    /// Version-3 GPIOI payload (IGPIOI). In a command frame the numbers travel as fixed-width text
    /// (BXN 4, IC 1, MSGL 4), then the message to the end; in a
    /// packet payload each number is a 4-byte float, the message a nested string payload, then the ID.
    /// </summary>
    public class CGPIOI
    {
        public CGPIOI()
        {
            SetDefaultValues();
        }

        public CGPIOI(CGPIOI gpioi) : this()
        {
            SetValues(gpioi);
        }

        public decimal GPIOI_BXN { get; set; }
        public decimal GPIOI_IC { get; set; }
        public decimal GPIOI_MSGL { get; set; }
        public string GPIOI_MSG { get; set; }
        public uint ID { get; set; }

        public void SetDefaultValues()
        {
            GPIOI_BXN = 0m;
            GPIOI_IC = 0m;
            GPIOI_MSGL = 0m;
            GPIOI_MSG = string.Empty;
            ID = 0;
        }

        public void SetValues(CGPIOI gpioi)
        {
            GPIOI_BXN = gpioi.GPIOI_BXN;
            GPIOI_IC = gpioi.GPIOI_IC;
            GPIOI_MSGL = gpioi.GPIOI_MSGL;
            GPIOI_MSG = gpioi.GPIOI_MSG;
            ID = gpioi.ID;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EObjects.GPIOI, 3);
            try
            {
                var data = new System.Collections.Generic.List<byte>();
                data.AddRange(BitConverter.GetBytes((float)GPIOI_BXN));
                data.AddRange(BitConverter.GetBytes((float)GPIOI_IC));
                data.AddRange(BitConverter.GetBytes((float)GPIOI_MSGL));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(GPIOI_MSG, 0)));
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
            if (payload.Header.PayloadType != (ushort)Constants.EObjects.GPIOI)
            {
                return false;
            }
            bool success = true;
            try
            {
                uint index = 0;
                GPIOI_BXN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                GPIOI_IC = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                GPIOI_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                GPIOI_MSG = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref index).Payload);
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
            payload += C1Packet.ConvertNumberToString((double)GPIOI_BXN, 4u, GPIOI_BXN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)GPIOI_IC, 1u, GPIOI_IC.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)GPIOI_MSGL, 4u, GPIOI_MSGL.ToString().Length);
            payload += GPIOI_MSG;
        }

        /// <summary>
        /// Reads the fields back in the widths GetEPACommandPayload writes; the message takes the rest.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            GPIOI_BXN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            GPIOI_IC = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 1u));
            GPIOI_MSGL = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            GPIOI_MSG = payload.Substring(index);
        }
    }
}
