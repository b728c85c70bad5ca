using System;
using System.Text;

namespace GardeLor
{
    /// <summary>
    /// Version-3 DISCOVERY payload (IDISCOVERY). In a command frame the numbers travel as fixed-width text
    /// (PA 6, ST 32, VDID 10, MSGL 4), then the message to the end; in a
    /// packet payload each number is a 4-byte float, the message a nested string payload, then the ID.
    /// </summary>
    public class CDISCOVERY
    {
        public CDISCOVERY()
        {
            SetDefaultValues();
        }

        public CDISCOVERY(CDISCOVERY discovery) : this()
        {
            SetValues(discovery);
        }

        public decimal DISCOVERY_PA { get; set; }
        public string DISCOVERY_ST { get; set; }
        public decimal DISCOVERY_VDID { get; set; }
        public decimal DISCOVERY_MSGL { get; set; }
        public string DISCOVERY_MSG { get; set; }
        public uint ID { get; set; }

        public void SetDefaultValues()
        {
            DISCOVERY_PA = 0m;
            DISCOVERY_ST = string.Empty;
            DISCOVERY_VDID = 0m;
            DISCOVERY_MSGL = 0m;
            DISCOVERY_MSG = string.Empty;
            ID = 0;
        }

        public void SetValues(CDISCOVERY discovery)
        {
            DISCOVERY_PA = discovery.DISCOVERY_PA;
            DISCOVERY_ST = discovery.DISCOVERY_ST;
            DISCOVERY_VDID = discovery.DISCOVERY_VDID;
            DISCOVERY_MSGL = discovery.DISCOVERY_MSGL;
            DISCOVERY_MSG = discovery.DISCOVERY_MSG;
            ID = discovery.ID;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EObjects.DISCOVERY, 3);
            try
            {
                var data = new System.Collections.Generic.List<byte>();
                data.AddRange(BitConverter.GetBytes((float)DISCOVERY_PA));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(DISCOVERY_ST, 0)));
                data.AddRange(BitConverter.GetBytes((float)DISCOVERY_VDID));
                data.AddRange(BitConverter.GetBytes((float)DISCOVERY_MSGL));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(DISCOVERY_MSG, 0)));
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
            if (payload.Header.PayloadType != (ushort)Constants.EObjects.DISCOVERY)
            {
                return false;
            }
            bool success = true;
            try
            {
                uint index = 0;
                DISCOVERY_PA = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                DISCOVERY_ST = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref index).Payload);
                DISCOVERY_VDID = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                DISCOVERY_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                DISCOVERY_MSG = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref index).Payload);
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
            payload += C1Packet.ConvertNumberToString((double)DISCOVERY_PA, 6u, DISCOVERY_PA.ToString().Length);
            payload += DISCOVERY_ST;
            payload += C1Packet.ConvertNumberToString((double)DISCOVERY_VDID, 10u, DISCOVERY_VDID.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)DISCOVERY_MSGL, 4u, DISCOVERY_MSGL.ToString().Length);
            payload += DISCOVERY_MSG;
        }

        /// <summary>
        /// Reads the fields back in the widths GetEPACommandPayload writes; the message takes the rest.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            DISCOVERY_PA = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 6u));
            DISCOVERY_ST = payload.Substring(index, 32);
            index += 32;
            DISCOVERY_VDID = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 10u));
            DISCOVERY_MSGL = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            DISCOVERY_MSG = payload.Substring(index);
        }
    }
}
