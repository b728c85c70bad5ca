using System;
using System.Text;

namespace GardeLor
{
    /// <summary>
    /// Version-3 WAIT payload (IWAIT). In a command frame the numbers travel as fixed-width text
    /// (DLY 8, MSGL 4), then the message to the end; in a
    /// packet payload each number is a 4-byte float, the message a nested string payload, then the ID.
    /// </summary>
    public class CWAIT
    {
        public CWAIT()
        {
            SetDefaultValues();
        }

        public CWAIT(CWAIT wait) : this()
        {
            SetValues(wait);
        }

        public decimal WAIT_DLY { get; set; }
        public decimal WAIT_MSGL { get; set; }
        public string WAIT_MSG { get; set; }
        public uint ID { get; set; }

        public void SetDefaultValues()
        {
            WAIT_DLY = 0m;
            WAIT_MSGL = 0m;
            WAIT_MSG = string.Empty;
            ID = 0;
        }

        public void SetValues(CWAIT wait)
        {
            WAIT_DLY = wait.WAIT_DLY;
            WAIT_MSGL = wait.WAIT_MSGL;
            WAIT_MSG = wait.WAIT_MSG;
            ID = wait.ID;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EObjects.WAIT, 3);
            try
            {
                var data = new System.Collections.Generic.List<byte>();
                data.AddRange(BitConverter.GetBytes((float)WAIT_DLY));
                data.AddRange(BitConverter.GetBytes((float)WAIT_MSGL));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(WAIT_MSG, 0)));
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
            if (payload.Header.PayloadType != (ushort)Constants.EObjects.WAIT)
            {
                return false;
            }
            bool success = true;
            try
            {
                uint index = 0;
                WAIT_DLY = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                WAIT_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                WAIT_MSG = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref index).Payload);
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
            payload += C1Packet.ConvertNumberToString((double)WAIT_DLY, 8u, WAIT_DLY.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)WAIT_MSGL, 4u, WAIT_MSGL.ToString().Length);
            payload += WAIT_MSG;
        }

        /// <summary>
        /// Reads the fields back in the widths GetEPACommandPayload writes; the message takes the rest.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            WAIT_DLY = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 8u));
            WAIT_MSGL = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            WAIT_MSG = payload.Substring(index);
        }
    }
}
