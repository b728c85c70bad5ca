using System;
using System.Text;

namespace GardeLor
{
    /// <summary>
    /// Version-3 GP payload (IGP). In a command frame the numbers travel as fixed-width text
    /// (EN 4, MSGL 4), then the message to the end; in a
    /// packet payload each number is a 4-byte float, the message a nested string payload, then the ID.
    /// </summary>
    public class CGP
    {
        public CGP()
        {
            SetDefaultValues();
        }

        public CGP(CGP gp) : this()
        {
            SetValues(gp);
        }

        public decimal GP_EN { get; set; }
        public decimal GP_MSGL { get; set; }
        public string GP_MSG { get; set; }
        public uint ID { get; set; }

        public void SetDefaultValues()
        {
            GP_EN = 0m;
            GP_MSGL = 0m;
            GP_MSG = string.Empty;
            ID = 0;
        }

        public void SetValues(CGP gp)
        {
            GP_EN = gp.GP_EN;
            GP_MSGL = gp.GP_MSGL;
            GP_MSG = gp.GP_MSG;
            ID = gp.ID;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EObjects.GP, 3);
            try
            {
                var data = new System.Collections.Generic.List<byte>();
                data.AddRange(BitConverter.GetBytes((float)GP_EN));
                data.AddRange(BitConverter.GetBytes((float)GP_MSGL));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(GP_MSG, 0)));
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
            if (payload.Header.PayloadType != (ushort)Constants.EObjects.GP)
            {
                return false;
            }
            bool success = true;
            try
            {
                uint index = 0;
                GP_EN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                GP_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                GP_MSG = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref index).Payload);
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
            payload += C1Packet.ConvertNumberToString((double)GP_EN, 4u, GP_EN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)GP_MSGL, 4u, GP_MSGL.ToString().Length);
            payload += GP_MSG;
        }

        /// <summary>
        /// Reads the fields back in the widths GetEPACommandPayload writes; the message takes the rest.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            GP_EN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            GP_MSGL = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            GP_MSG = payload.Substring(index);
        }
    }
}
