using System;
using System.Text;

namespace GardeLor
{
    /// <summary>
    /// Version-3 VERSION payload (IVERSION). In a command frame the numbers travel as fixed-width text
    /// (BXN 4, DT 2, DTN 2, MSGL 4), then the message to the end; in a
    /// packet payload each number is a 4-byte float, the message a nested string payload, then the ID.
    /// </summary>
    public class CVERSION
    {
        public CVERSION()
        {
            SetDefaultValues();
        }

        public CVERSION(CVERSION version) : this()
        {
            SetValues(version);
        }

        public decimal VERSION_BXN { get; set; }
        public decimal VERSION_DT { get; set; }
        public decimal VERSION_DTN { get; set; }
        public decimal VERSION_MSGL { get; set; }
        public string VERSION_MSG { get; set; }
        public uint ID { get; set; }

        public void SetDefaultValues()
        {
            VERSION_BXN = 0m;
            VERSION_DT = 0m;
            VERSION_DTN = 0m;
            VERSION_MSGL = 0m;
            VERSION_MSG = string.Empty;
            ID = 0;
        }

        public void SetValues(CVERSION version)
        {
            VERSION_BXN = version.VERSION_BXN;
            VERSION_DT = version.VERSION_DT;
            VERSION_DTN = version.VERSION_DTN;
            VERSION_MSGL = version.VERSION_MSGL;
            VERSION_MSG = version.VERSION_MSG;
            ID = version.ID;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EObjects.VERSION, 3);
            try
            {
                var data = new System.Collections.Generic.List<byte>();
                data.AddRange(BitConverter.GetBytes((float)VERSION_BXN));
                data.AddRange(BitConverter.GetBytes((float)VERSION_DT));
                data.AddRange(BitConverter.GetBytes((float)VERSION_DTN));
                data.AddRange(BitConverter.GetBytes((float)VERSION_MSGL));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(VERSION_MSG, 0)));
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
            if (payload.Header.PayloadType != (ushort)Constants.EObjects.VERSION)
            {
                return false;
            }
            bool success = true;
            try
            {
                uint index = 0;
                VERSION_BXN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                VERSION_DT = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                VERSION_DTN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                VERSION_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                VERSION_MSG = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref index).Payload);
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
            payload += C1Packet.ConvertNumberToString((double)VERSION_BXN, 4u, VERSION_BXN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)VERSION_DT, 2u, VERSION_DT.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)VERSION_DTN, 2u, VERSION_DTN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)VERSION_MSGL, 4u, VERSION_MSGL.ToString().Length);
            payload += VERSION_MSG;
        }

        /// <summary>
        /// Reads the fields back in the widths GetEPACommandPayload writes; the message takes the rest.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            VERSION_BXN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            VERSION_DT = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 2u));
            VERSION_DTN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 2u));
            VERSION_MSGL = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            VERSION_MSG = payload.Substring(index);
        }
    }
}
