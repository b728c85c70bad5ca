using System;
using System.Text;

namespace GardeLor
{
    /// <summary>
    /// Version-3 RESET payload (IRESET). In a command frame the numbers travel as fixed-width text
    /// (BXN 4, MSGL 4), then the message to the end; in a
    /// packet payload each number is a 4-byte float, the message a nested string payload, then the ID.
    /// </summary>
    public class CRESET
    {
        public CRESET()
        {
            SetDefaultValues();
        }

        public CRESET(CRESET reset) : this()
        {
            SetValues(reset);
        }

        public decimal RESET_BXN { get; set; }
        public decimal RESET_MSGL { get; set; }
        public string RESET_MSG { get; set; }
        public uint ID { get; set; }

        public void SetDefaultValues()
        {
            RESET_BXN = 0m;
            RESET_MSGL = 0m;
            RESET_MSG = string.Empty;
            ID = 0;
        }

        public void SetValues(CRESET reset)
        {
            RESET_BXN = reset.RESET_BXN;
            RESET_MSGL = reset.RESET_MSGL;
            RESET_MSG = reset.RESET_MSG;
            ID = reset.ID;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EObjects.RESET, 3);
            try
            {
                var data = new System.Collections.Generic.List<byte>();
                data.AddRange(BitConverter.GetBytes((float)RESET_BXN));
                data.AddRange(BitConverter.GetBytes((float)RESET_MSGL));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(RESET_MSG, 0)));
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
            if (payload.Header.PayloadType != (ushort)Constants.EObjects.RESET)
            {
                return false;
            }
            bool success = true;
            try
            {
                uint index = 0;
                RESET_BXN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                RESET_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                RESET_MSG = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref index).Payload);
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
            payload += C1Packet.ConvertNumberToString((double)RESET_BXN, 4u, RESET_BXN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)RESET_MSGL, 4u, RESET_MSGL.ToString().Length);
            payload += RESET_MSG;
        }

        /// <summary>
        /// Reads the fields back in the widths GetEPACommandPayload writes; the message takes the rest.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            RESET_BXN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            RESET_MSGL = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            RESET_MSG = payload.Substring(index);
        }
    }
}
