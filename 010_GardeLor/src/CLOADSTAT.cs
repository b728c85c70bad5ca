using System;
using System.Text;

namespace GardeLor
{
    /// <summary>
    /// Version-3 LOADSTAT payload (ILOADSTAT). In a command frame the numbers travel as fixed-width text
    /// (BXN 4, FT 2, MSGL 4), then the message to the end; in a
    /// packet payload each number is a 4-byte float, the message a nested string payload, then the ID.
    /// </summary>
    public class CLOADSTAT
    {
        public CLOADSTAT()
        {
            SetDefaultValues();
        }

        public CLOADSTAT(CLOADSTAT loadstat) : this()
        {
            SetValues(loadstat);
        }

        public decimal LOADSTAT_BXN { get; set; }
        public decimal LOADSTAT_FT { get; set; }
        public decimal LOADSTAT_MSGL { get; set; }
        public string LOADSTAT_MSG { get; set; }
        public uint ID { get; set; }

        public void SetDefaultValues()
        {
            LOADSTAT_BXN = 0m;
            LOADSTAT_FT = 0m;
            LOADSTAT_MSGL = 0m;
            LOADSTAT_MSG = string.Empty;
            ID = 0;
        }

        public void SetValues(CLOADSTAT loadstat)
        {
            LOADSTAT_BXN = loadstat.LOADSTAT_BXN;
            LOADSTAT_FT = loadstat.LOADSTAT_FT;
            LOADSTAT_MSGL = loadstat.LOADSTAT_MSGL;
            LOADSTAT_MSG = loadstat.LOADSTAT_MSG;
            ID = loadstat.ID;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EObjects.LOADSTAT, 3);
            try
            {
                var data = new System.Collections.Generic.List<byte>();
                data.AddRange(BitConverter.GetBytes((float)LOADSTAT_BXN));
                data.AddRange(BitConverter.GetBytes((float)LOADSTAT_FT));
                data.AddRange(BitConverter.GetBytes((float)LOADSTAT_MSGL));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(LOADSTAT_MSG, 0)));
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
            if (payload.Header.PayloadType != (ushort)Constants.EObjects.LOADSTAT)
            {
                return false;
            }
            bool success = true;
            try
            {
                uint index = 0;
                LOADSTAT_BXN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                LOADSTAT_FT = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                LOADSTAT_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                LOADSTAT_MSG = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref index).Payload);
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
            payload += C1Packet.ConvertNumberToString((double)LOADSTAT_BXN, 4u, LOADSTAT_BXN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)LOADSTAT_FT, 2u, LOADSTAT_FT.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)LOADSTAT_MSGL, 4u, LOADSTAT_MSGL.ToString().Length);
            payload += LOADSTAT_MSG;
        }

        /// <summary>
        /// Reads the fields back in the widths GetEPACommandPayload writes; the message takes the rest.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            LOADSTAT_BXN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            LOADSTAT_FT = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 2u));
            LOADSTAT_MSGL = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            LOADSTAT_MSG = payload.Substring(index);
        }
    }
}
