using System;
using System.Text;

namespace GardeLor
{
    /// <summary>
    /// Version-3 VBOXTABLE payload (IVBOXTABLE). In a command frame the numbers travel as fixed-width text
    /// (BT 2, DID 4, BL 4, MSGL 4), then the message to the end; in a
    /// packet payload each number is a 4-byte float, the message a nested string payload, then the ID.
    /// </summary>
    public class CVBOXTABLE
    {
        public CVBOXTABLE()
        {
            SetDefaultValues();
        }

        public CVBOXTABLE(CVBOXTABLE vboxtable) : this()
        {
            SetValues(vboxtable);
        }

        public decimal VBOXTABLE_BT { get; set; }
        public decimal VBOXTABLE_DID { get; set; }
        public decimal VBOXTABLE_BL { get; set; }
        public decimal VBOXTABLE_MSGL { get; set; }
        public string VBOXTABLE_MSG { get; set; }
        public uint ID { get; set; }

        public void SetDefaultValues()
        {
            VBOXTABLE_BT = 0m;
            VBOXTABLE_DID = 0m;
            VBOXTABLE_BL = 0m;
            VBOXTABLE_MSGL = 0m;
            VBOXTABLE_MSG = string.Empty;
            ID = 0;
        }

        public void SetValues(CVBOXTABLE vboxtable)
        {
            VBOXTABLE_BT = vboxtable.VBOXTABLE_BT;
            VBOXTABLE_DID = vboxtable.VBOXTABLE_DID;
            VBOXTABLE_BL = vboxtable.VBOXTABLE_BL;
            VBOXTABLE_MSGL = vboxtable.VBOXTABLE_MSGL;
            VBOXTABLE_MSG = vboxtable.VBOXTABLE_MSG;
            ID = vboxtable.ID;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EObjects.VBOXTABLE, 3);
            try
            {
                var data = new System.Collections.Generic.List<byte>();
                data.AddRange(BitConverter.GetBytes((float)VBOXTABLE_BT));
                data.AddRange(BitConverter.GetBytes((float)VBOXTABLE_DID));
                data.AddRange(BitConverter.GetBytes((float)VBOXTABLE_BL));
                data.AddRange(BitConverter.GetBytes((float)VBOXTABLE_MSGL));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(VBOXTABLE_MSG, 0)));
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
            if (payload.Header.PayloadType != (ushort)Constants.EObjects.VBOXTABLE)
            {
                return false;
            }
            bool success = true;
            try
            {
                uint index = 0;
                VBOXTABLE_BT = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                VBOXTABLE_DID = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                VBOXTABLE_BL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                VBOXTABLE_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                VBOXTABLE_MSG = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref index).Payload);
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
            payload += C1Packet.ConvertNumberToString((double)VBOXTABLE_BT, 2u, VBOXTABLE_BT.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)VBOXTABLE_DID, 4u, VBOXTABLE_DID.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)VBOXTABLE_BL, 4u, VBOXTABLE_BL.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)VBOXTABLE_MSGL, 4u, VBOXTABLE_MSGL.ToString().Length);
            payload += VBOXTABLE_MSG;
        }

        /// <summary>
        /// Reads the fields back in the widths GetEPACommandPayload writes; the message takes the rest.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            VBOXTABLE_BT = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 2u));
            VBOXTABLE_DID = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            VBOXTABLE_BL = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            VBOXTABLE_MSGL = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            VBOXTABLE_MSG = payload.Substring(index);
        }
    }
}
