using System;
using System.Text;

namespace GardeLor
{
    /// <summary>
    /// Version-3 BOX payload (IBOX). In a command frame the numbers travel as fixed-width text
    /// (BXN 4, BN 4, PN 2, MSGL 4), then the message to the end; in a
    /// packet payload each number is a 4-byte float, the message a nested string payload, then the ID.
    /// </summary>
    public class CBOX
    {
        public CBOX()
        {
            SetDefaultValues();
        }

        public CBOX(CBOX box) : this()
        {
            SetValues(box);
        }

        public decimal BOX_BXN { get; set; }
        public decimal BOX_BN { get; set; }
        public decimal BOX_PN { get; set; }
        public decimal BOX_MSGL { get; set; }
        public string BOX_MSG { get; set; }
        public uint ID { get; set; }

        public void SetDefaultValues()
        {
            BOX_BXN = 0m;
            BOX_BN = 0m;
            BOX_PN = 0m;
            BOX_MSGL = 0m;
            BOX_MSG = string.Empty;
            ID = 0;
        }

        public void SetValues(CBOX box)
        {
            BOX_BXN = box.BOX_BXN;
            BOX_BN = box.BOX_BN;
            BOX_PN = box.BOX_PN;
            BOX_MSGL = box.BOX_MSGL;
            BOX_MSG = box.BOX_MSG;
            ID = box.ID;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EObjects.BOX, 3);
            try
            {
                var data = new System.Collections.Generic.List<byte>();
                data.AddRange(BitConverter.GetBytes((float)BOX_BXN));
                data.AddRange(BitConverter.GetBytes((float)BOX_BN));
                data.AddRange(BitConverter.GetBytes((float)BOX_PN));
                data.AddRange(BitConverter.GetBytes((float)BOX_MSGL));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(BOX_MSG, 0)));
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
            if (payload.Header.PayloadType != (ushort)Constants.EObjects.BOX)
            {
                return false;
            }
            bool success = true;
            try
            {
                uint index = 0;
                BOX_BXN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                BOX_BN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                BOX_PN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                BOX_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                BOX_MSG = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref index).Payload);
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
            payload += C1Packet.ConvertNumberToString((double)BOX_BXN, 4u, BOX_BXN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)BOX_BN, 4u, BOX_BN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)BOX_PN, 2u, BOX_PN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)BOX_MSGL, 4u, BOX_MSGL.ToString().Length);
            payload += BOX_MSG;
        }

        /// <summary>
        /// Reads the fields back in the widths GetEPACommandPayload writes; the message takes the rest.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            BOX_BXN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            BOX_BN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            BOX_PN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 2u));
            BOX_MSGL = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            BOX_MSG = payload.Substring(index);
        }
    }
}
