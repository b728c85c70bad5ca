using System;
using System.Text;

namespace GardeLor
{
    /// <summary>
    /// Version-3 BCEP payload (IBCEP). In a command frame the numbers travel as fixed-width text
    /// (BXN 4, EPT 2, EPN 4, BN 4, PN 2, PV 10, MSGL 4), then the message to the end; in a
    /// packet payload each number is a 4-byte float, the message a nested string payload, then the ID.
    /// </summary>
    public class CBCEP
    {
        public CBCEP()
        {
            SetDefaultValues();
        }

        public CBCEP(CBCEP bcep) : this()
        {
            SetValues(bcep);
        }

        public decimal BCEP_BXN { get; set; }
        public decimal BCEP_EPT { get; set; }
        public decimal BCEP_EPN { get; set; }
        public decimal BCEP_BN { get; set; }
        public decimal BCEP_PN { get; set; }
        public decimal BCEP_PV { get; set; }
        public decimal BCEP_MSGL { get; set; }
        public string BCEP_MSG { get; set; }
        public uint ID { get; set; }

        public void SetDefaultValues()
        {
            BCEP_BXN = 0m;
            BCEP_EPT = 0m;
            BCEP_EPN = 0m;
            BCEP_BN = 0m;
            BCEP_PN = 0m;
            BCEP_PV = 0m;
            BCEP_MSGL = 0m;
            BCEP_MSG = string.Empty;
            ID = 0;
        }

        public void SetValues(CBCEP bcep)
        {
            BCEP_BXN = bcep.BCEP_BXN;
            BCEP_EPT = bcep.BCEP_EPT;
            BCEP_EPN = bcep.BCEP_EPN;
            BCEP_BN = bcep.BCEP_BN;
            BCEP_PN = bcep.BCEP_PN;
            BCEP_PV = bcep.BCEP_PV;
            BCEP_MSGL = bcep.BCEP_MSGL;
            BCEP_MSG = bcep.BCEP_MSG;
            ID = bcep.ID;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EObjects.BCEP, 3);
            try
            {
                var data = new System.Collections.Generic.List<byte>();
                data.AddRange(BitConverter.GetBytes((float)BCEP_BXN));
                data.AddRange(BitConverter.GetBytes((float)BCEP_EPT));
                data.AddRange(BitConverter.GetBytes((float)BCEP_EPN));
                data.AddRange(BitConverter.GetBytes((float)BCEP_BN));
                data.AddRange(BitConverter.GetBytes((float)BCEP_PN));
                data.AddRange(BitConverter.GetBytes((float)BCEP_PV));
                data.AddRange(BitConverter.GetBytes((float)BCEP_MSGL));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(BCEP_MSG, 0)));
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
            if (payload.Header.PayloadType != (ushort)Constants.EObjects.BCEP)
            {
                return false;
            }
            bool success = true;
            try
            {
                uint index = 0;
                BCEP_BXN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                BCEP_EPT = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                BCEP_EPN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                BCEP_BN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                BCEP_PN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                BCEP_PV = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                BCEP_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                BCEP_MSG = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref index).Payload);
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
            payload += C1Packet.ConvertNumberToString((double)BCEP_BXN, 4u, BCEP_BXN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)BCEP_EPT, 2u, BCEP_EPT.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)BCEP_EPN, 4u, BCEP_EPN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)BCEP_BN, 4u, BCEP_BN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)BCEP_PN, 2u, BCEP_PN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)BCEP_PV, 10u, BCEP_PV.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)BCEP_MSGL, 4u, BCEP_MSGL.ToString().Length);
            payload += BCEP_MSG;
        }

        /// <summary>
        /// Reads the fields back in the widths GetEPACommandPayload writes; the message takes the rest.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            BCEP_BXN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            BCEP_EPT = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 2u));
            BCEP_EPN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            BCEP_BN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            BCEP_PN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 2u));
            BCEP_PV = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 10u));
            BCEP_MSGL = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            BCEP_MSG = payload.Substring(index);
        }
    }
}
