using System;
using System.Text;

namespace GardeLor
{
    /// <summary>
    /// Version-3 RAMPINFORMATION payload (IRAMPINFORMATION). In a command frame the numbers travel as fixed-width text
    /// (EPT 2, EPN 4, PVG 10, PVR 10, MSGL 4), then the message to the end; in a
    /// packet payload each number is a 4-byte float, the message a nested string payload, then the ID.
    /// </summary>
    public class CRAMPINFORMATION
    {
        public CRAMPINFORMATION()
        {
            SetDefaultValues();
        }

        public CRAMPINFORMATION(CRAMPINFORMATION rampinformation) : this()
        {
            SetValues(rampinformation);
        }

        public decimal RAMPINFORMATION_EPT { get; set; }
        public decimal RAMPINFORMATION_EPN { get; set; }
        public decimal RAMPINFORMATION_PVG { get; set; }
        public decimal RAMPINFORMATION_PVR { get; set; }
        public decimal RAMPINFORMATION_MSGL { get; set; }
        public string RAMPINFORMATION_MSG { get; set; }
        public uint ID { get; set; }

        public void SetDefaultValues()
        {
            RAMPINFORMATION_EPT = 0m;
            RAMPINFORMATION_EPN = 0m;
            RAMPINFORMATION_PVG = 0m;
            RAMPINFORMATION_PVR = 0m;
            RAMPINFORMATION_MSGL = 0m;
            RAMPINFORMATION_MSG = string.Empty;
            ID = 0;
        }

        public void SetValues(CRAMPINFORMATION rampinformation)
        {
            RAMPINFORMATION_EPT = rampinformation.RAMPINFORMATION_EPT;
            RAMPINFORMATION_EPN = rampinformation.RAMPINFORMATION_EPN;
            RAMPINFORMATION_PVG = rampinformation.RAMPINFORMATION_PVG;
            RAMPINFORMATION_PVR = rampinformation.RAMPINFORMATION_PVR;
            RAMPINFORMATION_MSGL = rampinformation.RAMPINFORMATION_MSGL;
            RAMPINFORMATION_MSG = rampinformation.RAMPINFORMATION_MSG;
            ID = rampinformation.ID;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EObjects.RAMPINFORMATION, 3);
            try
            {
                var data = new System.Collections.Generic.List<byte>();
                data.AddRange(BitConverter.GetBytes((float)RAMPINFORMATION_EPT));
                data.AddRange(BitConverter.GetBytes((float)RAMPINFORMATION_EPN));
                data.AddRange(BitConverter.GetBytes((float)RAMPINFORMATION_PVG));
                data.AddRange(BitConverter.GetBytes((float)RAMPINFORMATION_PVR));
                data.AddRange(BitConverter.GetBytes((float)RAMPINFORMATION_MSGL));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(RAMPINFORMATION_MSG, 0)));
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
            if (payload.Header.PayloadType != (ushort)Constants.EObjects.RAMPINFORMATION)
            {
                return false;
            }
            bool success = true;
            try
            {
                uint index = 0;
                RAMPINFORMATION_EPT = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                RAMPINFORMATION_EPN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                RAMPINFORMATION_PVG = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                RAMPINFORMATION_PVR = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                RAMPINFORMATION_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                RAMPINFORMATION_MSG = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref index).Payload);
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
            payload += C1Packet.ConvertNumberToString((double)RAMPINFORMATION_EPT, 2u, RAMPINFORMATION_EPT.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)RAMPINFORMATION_EPN, 4u, RAMPINFORMATION_EPN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)RAMPINFORMATION_PVG, 10u, RAMPINFORMATION_PVG.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)RAMPINFORMATION_PVR, 10u, RAMPINFORMATION_PVR.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)RAMPINFORMATION_MSGL, 4u, RAMPINFORMATION_MSGL.ToString().Length);
            payload += RAMPINFORMATION_MSG;
        }

        /// <summary>
        /// Reads the fields back in the widths GetEPACommandPayload writes; the message takes the rest.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            RAMPINFORMATION_EPT = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 2u));
            RAMPINFORMATION_EPN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            RAMPINFORMATION_PVG = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 10u));
            RAMPINFORMATION_PVR = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 10u));
            RAMPINFORMATION_MSGL = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            RAMPINFORMATION_MSG = payload.Substring(index);
        }
    }
}
