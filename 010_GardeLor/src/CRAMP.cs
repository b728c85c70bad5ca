using System;
using System.Text;

namespace GardeLor
{
    /// <summary>
    /// Version-3 RAMP payload (IRAMP). In a command frame the numbers travel as fixed-width text
    /// (EPT 2, EPN 4, PVG 10, PVR 10, MSGL 4), then the message to the end; in a
    /// packet payload each number is a 4-byte float, the message a nested string payload, then the ID.
    /// </summary>
    public class CRAMP
    {
        public CRAMP()
        {
            SetDefaultValues();
        }

        public CRAMP(CRAMP ramp) : this()
        {
            SetValues(ramp);
        }

        public decimal RAMP_EPT { get; set; }
        public decimal RAMP_EPN { get; set; }
        public decimal RAMP_PVG { get; set; }
        public decimal RAMP_PVR { get; set; }
        public decimal RAMP_MSGL { get; set; }
        public string RAMP_MSG { get; set; }
        public uint ID { get; set; }

        public void SetDefaultValues()
        {
            RAMP_EPT = 0m;
            RAMP_EPN = 0m;
            RAMP_PVG = 0m;
            RAMP_PVR = 0m;
            RAMP_MSGL = 0m;
            RAMP_MSG = string.Empty;
            ID = 0;
        }

        public void SetValues(CRAMP ramp)
        {
            RAMP_EPT = ramp.RAMP_EPT;
            RAMP_EPN = ramp.RAMP_EPN;
            RAMP_PVG = ramp.RAMP_PVG;
            RAMP_PVR = ramp.RAMP_PVR;
            RAMP_MSGL = ramp.RAMP_MSGL;
            RAMP_MSG = ramp.RAMP_MSG;
            ID = ramp.ID;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EObjects.RAMP, 3);
            try
            {
                var data = new System.Collections.Generic.List<byte>();
                data.AddRange(BitConverter.GetBytes((float)RAMP_EPT));
                data.AddRange(BitConverter.GetBytes((float)RAMP_EPN));
                data.AddRange(BitConverter.GetBytes((float)RAMP_PVG));
                data.AddRange(BitConverter.GetBytes((float)RAMP_PVR));
                data.AddRange(BitConverter.GetBytes((float)RAMP_MSGL));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(RAMP_MSG, 0)));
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
            if (payload.Header.PayloadType != (ushort)Constants.EObjects.RAMP)
            {
                return false;
            }
            bool success = true;
            try
            {
                uint index = 0;
                RAMP_EPT = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                RAMP_EPN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                RAMP_PVG = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                RAMP_PVR = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                RAMP_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                RAMP_MSG = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref index).Payload);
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
            payload += C1Packet.ConvertNumberToString((double)RAMP_EPT, 2u, RAMP_EPT.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)RAMP_EPN, 4u, RAMP_EPN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)RAMP_PVG, 10u, RAMP_PVG.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)RAMP_PVR, 10u, RAMP_PVR.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)RAMP_MSGL, 4u, RAMP_MSGL.ToString().Length);
            payload += RAMP_MSG;
        }

        /// <summary>
        /// Reads the fields back in the widths GetEPACommandPayload writes; the message takes the rest.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            RAMP_EPT = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 2u));
            RAMP_EPN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            RAMP_PVG = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 10u));
            RAMP_PVR = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 10u));
            RAMP_MSGL = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            RAMP_MSG = payload.Substring(index);
        }
    }
}
