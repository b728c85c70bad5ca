using System;
using System.Text;

namespace GardeLor
{
    /// <summary>
    /// Version-3 EPR payload (IEPR). In a command frame the numbers travel as fixed-width text
    /// (EPT 2, EPN 4, BN 4, PN 2, PV 10, MSGL 4), then the message to the end; in a
    /// packet payload each number is a 4-byte float, the message a nested string payload, then the ID.
    /// </summary>
    public class CEPR
    {
        public CEPR()
        {
            SetDefaultValues();
        }

        public CEPR(CEPR epr) : this()
        {
            SetValues(epr);
        }

        public decimal EPR_EPT { get; set; }
        public decimal EPR_EPN { get; set; }
        public decimal EPR_BN { get; set; }
        public decimal EPR_PN { get; set; }
        public decimal EPR_PV { get; set; }
        public decimal EPR_MSGL { get; set; }
        public string EPR_MSG { get; set; }
        public uint ID { get; set; }

        public void SetDefaultValues()
        {
            EPR_EPT = 0m;
            EPR_EPN = 0m;
            EPR_BN = 0m;
            EPR_PN = 0m;
            EPR_PV = 0m;
            EPR_MSGL = 0m;
            EPR_MSG = string.Empty;
            ID = 0;
        }

        public void SetValues(CEPR epr)
        {
            EPR_EPT = epr.EPR_EPT;
            EPR_EPN = epr.EPR_EPN;
            EPR_BN = epr.EPR_BN;
            EPR_PN = epr.EPR_PN;
            EPR_PV = epr.EPR_PV;
            EPR_MSGL = epr.EPR_MSGL;
            EPR_MSG = epr.EPR_MSG;
            ID = epr.ID;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EObjects.EPR, 3);
            try
            {
                var data = new System.Collections.Generic.List<byte>();
                data.AddRange(BitConverter.GetBytes((float)EPR_EPT));
                data.AddRange(BitConverter.GetBytes((float)EPR_EPN));
                data.AddRange(BitConverter.GetBytes((float)EPR_BN));
                data.AddRange(BitConverter.GetBytes((float)EPR_PN));
                data.AddRange(BitConverter.GetBytes((float)EPR_PV));
                data.AddRange(BitConverter.GetBytes((float)EPR_MSGL));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(EPR_MSG, 0)));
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
            if (payload.Header.PayloadType != (ushort)Constants.EObjects.EPR)
            {
                return false;
            }
            bool success = true;
            try
            {
                uint index = 0;
                EPR_EPT = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                EPR_EPN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                EPR_BN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                EPR_PN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                EPR_PV = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                EPR_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                EPR_MSG = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref index).Payload);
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
            payload += C1Packet.ConvertNumberToString((double)EPR_EPT, 2u, EPR_EPT.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)EPR_EPN, 4u, EPR_EPN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)EPR_BN, 4u, EPR_BN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)EPR_PN, 2u, EPR_PN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)EPR_PV, 10u, EPR_PV.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)EPR_MSGL, 4u, EPR_MSGL.ToString().Length);
            payload += EPR_MSG;
        }

        /// <summary>
        /// Reads the fields back in the widths GetEPACommandPayload writes; the message takes the rest.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            EPR_EPT = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 2u));
            EPR_EPN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            EPR_BN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            EPR_PN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 2u));
            EPR_PV = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 10u));
            EPR_MSGL = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            EPR_MSG = payload.Substring(index);
        }
    }
}
