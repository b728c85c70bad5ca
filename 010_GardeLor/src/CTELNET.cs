using System;
using System.Text;

namespace GardeLor
{
    /// <summary>
    /// Version-3 TELNET payload (ITELNET). In a command frame the numbers travel as fixed-width text
    /// (BXN 4, PN 4, PV 4, MSGL 4), then the message to the end; in a
    /// packet payload each number is a 4-byte float, the message a nested string payload, then the ID.
    /// </summary>
    public class CTELNET
    {
        public CTELNET()
        {
            SetDefaultValues();
        }

        public CTELNET(CTELNET telnet) : this()
        {
            SetValues(telnet);
        }

        public decimal TELNET_BXN { get; set; }
        public decimal TELNET_PN { get; set; }
        public decimal TELNET_PV { get; set; }
        public decimal TELNET_MSGL { get; set; }
        public string TELNET_MSG { get; set; }
        public uint ID { get; set; }

        public void SetDefaultValues()
        {
            TELNET_BXN = 0m;
            TELNET_PN = 0m;
            TELNET_PV = 0m;
            TELNET_MSGL = 0m;
            TELNET_MSG = string.Empty;
            ID = 0;
        }

        public void SetValues(CTELNET telnet)
        {
            TELNET_BXN = telnet.TELNET_BXN;
            TELNET_PN = telnet.TELNET_PN;
            TELNET_PV = telnet.TELNET_PV;
            TELNET_MSGL = telnet.TELNET_MSGL;
            TELNET_MSG = telnet.TELNET_MSG;
            ID = telnet.ID;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EObjects.TELNET, 3);
            try
            {
                var data = new System.Collections.Generic.List<byte>();
                data.AddRange(BitConverter.GetBytes((float)TELNET_BXN));
                data.AddRange(BitConverter.GetBytes((float)TELNET_PN));
                data.AddRange(BitConverter.GetBytes((float)TELNET_PV));
                data.AddRange(BitConverter.GetBytes((float)TELNET_MSGL));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(TELNET_MSG, 0)));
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
            if (payload.Header.PayloadType != (ushort)Constants.EObjects.TELNET)
            {
                return false;
            }
            bool success = true;
            try
            {
                uint index = 0;
                TELNET_BXN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                TELNET_PN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                TELNET_PV = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                TELNET_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                TELNET_MSG = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref index).Payload);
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
            payload += C1Packet.ConvertNumberToString((double)TELNET_BXN, 4u, TELNET_BXN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)TELNET_PN, 4u, TELNET_PN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)TELNET_PV, 4u, TELNET_PV.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)TELNET_MSGL, 4u, TELNET_MSGL.ToString().Length);
            payload += TELNET_MSG;
        }

        /// <summary>
        /// Reads the fields back in the widths GetEPACommandPayload writes; the message takes the rest.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            TELNET_BXN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            TELNET_PN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            TELNET_PV = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            TELNET_MSGL = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            TELNET_MSG = payload.Substring(index);
        }
    }
}
