using System;
using System.Text;

namespace GardeLor
{
    /// <summary>
    /// Version-3 INTERNALHANDLERPING payload (IINTERNALHANDLERPING). In a command frame the numbers travel as fixed-width text
    /// (TN 2, MSGL 4), then the message to the end; in a
    /// packet payload each number is a 4-byte float, the message a nested string payload, then the ID.
    /// </summary>
    public class CINTERNALHANDLERPING
    {
        public CINTERNALHANDLERPING()
        {
            SetDefaultValues();
        }

        public CINTERNALHANDLERPING(CINTERNALHANDLERPING internalhandlerping) : this()
        {
            SetValues(internalhandlerping);
        }

        public decimal INTERNALHANDLERPING_TN { get; set; }
        public decimal INTERNALHANDLERPING_MSGL { get; set; }
        public string INTERNALHANDLERPING_MSG { get; set; }
        public uint ID { get; set; }

        public void SetDefaultValues()
        {
            INTERNALHANDLERPING_TN = 0m;
            INTERNALHANDLERPING_MSGL = 0m;
            INTERNALHANDLERPING_MSG = string.Empty;
            ID = 0;
        }

        public void SetValues(CINTERNALHANDLERPING internalhandlerping)
        {
            INTERNALHANDLERPING_TN = internalhandlerping.INTERNALHANDLERPING_TN;
            INTERNALHANDLERPING_MSGL = internalhandlerping.INTERNALHANDLERPING_MSGL;
            INTERNALHANDLERPING_MSG = internalhandlerping.INTERNALHANDLERPING_MSG;
            ID = internalhandlerping.ID;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EObjects.INTERNALHANDLERPING, 3);
            try
            {
                var data = new System.Collections.Generic.List<byte>();
                data.AddRange(BitConverter.GetBytes((float)INTERNALHANDLERPING_TN));
                data.AddRange(BitConverter.GetBytes((float)INTERNALHANDLERPING_MSGL));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(INTERNALHANDLERPING_MSG, 0)));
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
            if (payload.Header.PayloadType != (ushort)Constants.EObjects.INTERNALHANDLERPING)
            {
                return false;
            }
            bool success = true;
            try
            {
                uint index = 0;
                INTERNALHANDLERPING_TN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                INTERNALHANDLERPING_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                INTERNALHANDLERPING_MSG = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref index).Payload);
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
            payload += C1Packet.ConvertNumberToString((double)INTERNALHANDLERPING_TN, 2u, INTERNALHANDLERPING_TN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)INTERNALHANDLERPING_MSGL, 4u, INTERNALHANDLERPING_MSGL.ToString().Length);
            payload += INTERNALHANDLERPING_MSG;
        }

        /// <summary>
        /// Reads the fields back in the widths GetEPACommandPayload writes; the message takes the rest.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            INTERNALHANDLERPING_TN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 2u));
            INTERNALHANDLERPING_MSGL = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            INTERNALHANDLERPING_MSG = payload.Substring(index);
        }
    }
}
