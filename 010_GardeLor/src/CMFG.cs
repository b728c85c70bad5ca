using System;
using System.Text;

namespace GardeLor
{
    /// <summary>
    /// Version-3 MFG payload (IMFG). In a command frame the numbers travel as fixed-width text
    /// (BXN 4, MSGL 4), then the message to the end; in a
    /// packet payload each number is a 4-byte float, the message a nested string payload, then the ID.
    /// </summary>
    public class CMFG
    {
        public CMFG()
        {
            SetDefaultValues();
        }

        public CMFG(CMFG mfg) : this()
        {
            SetValues(mfg);
        }

        public decimal MFG_BXN { get; set; }
        public decimal MFG_MSGL { get; set; }
        public string MFG_MSG { get; set; }
        public uint ID { get; set; }

        public void SetDefaultValues()
        {
            MFG_BXN = 0m;
            MFG_MSGL = 0m;
            MFG_MSG = string.Empty;
            ID = 0;
        }

        public void SetValues(CMFG mfg)
        {
            MFG_BXN = mfg.MFG_BXN;
            MFG_MSGL = mfg.MFG_MSGL;
            MFG_MSG = mfg.MFG_MSG;
            ID = mfg.ID;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EObjects.MFG, 3);
            try
            {
                var data = new System.Collections.Generic.List<byte>();
                data.AddRange(BitConverter.GetBytes((float)MFG_BXN));
                data.AddRange(BitConverter.GetBytes((float)MFG_MSGL));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(MFG_MSG, 0)));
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
            if (payload.Header.PayloadType != (ushort)Constants.EObjects.MFG)
            {
                return false;
            }
            bool success = true;
            try
            {
                uint index = 0;
                MFG_BXN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                MFG_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                MFG_MSG = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref index).Payload);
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
            payload += C1Packet.ConvertNumberToString((double)MFG_BXN, 4u, MFG_BXN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)MFG_MSGL, 4u, MFG_MSGL.ToString().Length);
            payload += MFG_MSG;
        }

        /// <summary>
        /// Reads the fields back in the widths GetEPACommandPayload writes; the message takes the rest.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            MFG_BXN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            MFG_MSGL = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            MFG_MSG = payload.Substring(index);
        }
    }
}
