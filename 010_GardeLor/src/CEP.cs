using System;
using System.Text;

namespace GardeLor
{
    /// <summary>
    /// Version-3 EP payload (IEP). In a command frame the numbers travel as fixed-width text
    /// (EPT 2, EPN 4, BN 4, PN 2, PV 10, MSGL 4), then the message to the end; in a
    /// packet payload each number is a 4-byte float, the message a nested string payload, then the ID.
    /// </summary>
    public class CEP
    {
        public CEP()
        {
            SetDefaultValues();
        }

        public CEP(CEP ep) : this()
        {
            SetValues(ep);
        }

        public decimal EP_EPT { get; set; }
        public decimal EP_EPN { get; set; }
        public decimal EP_BN { get; set; }
        public decimal EP_PN { get; set; }
        public decimal EP_PV { get; set; }
        public decimal EP_MSGL { get; set; }
        public string EP_MSG { get; set; }
        public uint ID { get; set; }

        public void SetDefaultValues()
        {
            EP_EPT = 0m;
            EP_EPN = 0m;
            EP_BN = 0m;
            EP_PN = 0m;
            EP_PV = 0m;
            EP_MSGL = 0m;
            EP_MSG = string.Empty;
            ID = 0;
        }

        public void SetValues(CEP ep)
        {
            EP_EPT = ep.EP_EPT;
            EP_EPN = ep.EP_EPN;
            EP_BN = ep.EP_BN;
            EP_PN = ep.EP_PN;
            EP_PV = ep.EP_PV;
            EP_MSGL = ep.EP_MSGL;
            EP_MSG = ep.EP_MSG;
            ID = ep.ID;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EObjects.EP, 3);
            try
            {
                var data = new System.Collections.Generic.List<byte>();
                data.AddRange(BitConverter.GetBytes((float)EP_EPT));
                data.AddRange(BitConverter.GetBytes((float)EP_EPN));
                data.AddRange(BitConverter.GetBytes((float)EP_BN));
                data.AddRange(BitConverter.GetBytes((float)EP_PN));
                data.AddRange(BitConverter.GetBytes((float)EP_PV));
                data.AddRange(BitConverter.GetBytes((float)EP_MSGL));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(EP_MSG, 0)));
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
            if (payload.Header.PayloadType != (ushort)Constants.EObjects.EP)
            {
                return false;
            }
            bool success = true;
            try
            {
                uint index = 0;
                EP_EPT = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                EP_EPN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                EP_BN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                EP_PN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                EP_PV = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                EP_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                EP_MSG = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref index).Payload);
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
            payload += C1Packet.ConvertNumberToString((double)EP_EPT, 2u, EP_EPT.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)EP_EPN, 4u, EP_EPN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)EP_BN, 4u, EP_BN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)EP_PN, 2u, EP_PN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)EP_PV, 10u, EP_PV.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)EP_MSGL, 4u, EP_MSGL.ToString().Length);
            payload += EP_MSG;
        }

        /// <summary>
        /// Reads the fields back in the widths GetEPACommandPayload writes; the message takes the rest.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            EP_EPT = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 2u));
            EP_EPN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            EP_BN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            EP_PN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 2u));
            EP_PV = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 10u));
            EP_MSGL = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            EP_MSG = payload.Substring(index);
        }
    }
}
