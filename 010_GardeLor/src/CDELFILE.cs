using System;
using System.Text;

namespace GardeLor
{
    /// <summary>
    /// Version-3 DELFILE payload (IDELFILE). In a command frame the numbers travel as fixed-width text
    /// (BXN 4, FT 2, MSGL 4), then the message to the end; in a
    /// packet payload each number is a 4-byte float, the message a nested string payload, then the ID.
    /// </summary>
    public class CDELFILE
    {
        public CDELFILE()
        {
            SetDefaultValues();
        }

        public CDELFILE(CDELFILE delfile) : this()
        {
            SetValues(delfile);
        }

        public decimal DELFILE_BXN { get; set; }
        public decimal DELFILE_FT { get; set; }
        public decimal DELFILE_MSGL { get; set; }
        public string DELFILE_MSG { get; set; }
        public uint ID { get; set; }

        public void SetDefaultValues()
        {
            DELFILE_BXN = 0m;
            DELFILE_FT = 0m;
            DELFILE_MSGL = 0m;
            DELFILE_MSG = string.Empty;
            ID = 0;
        }

        public void SetValues(CDELFILE delfile)
        {
            DELFILE_BXN = delfile.DELFILE_BXN;
            DELFILE_FT = delfile.DELFILE_FT;
            DELFILE_MSGL = delfile.DELFILE_MSGL;
            DELFILE_MSG = delfile.DELFILE_MSG;
            ID = delfile.ID;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EObjects.DELFILE, 3);
            try
            {
                var data = new System.Collections.Generic.List<byte>();
                data.AddRange(BitConverter.GetBytes((float)DELFILE_BXN));
                data.AddRange(BitConverter.GetBytes((float)DELFILE_FT));
                data.AddRange(BitConverter.GetBytes((float)DELFILE_MSGL));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(DELFILE_MSG, 0)));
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
            if (payload.Header.PayloadType != (ushort)Constants.EObjects.DELFILE)
            {
                return false;
            }
            bool success = true;
            try
            {
                uint index = 0;
                DELFILE_BXN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                DELFILE_FT = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                DELFILE_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                DELFILE_MSG = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref index).Payload);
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
            payload += C1Packet.ConvertNumberToString((double)DELFILE_BXN, 4u, DELFILE_BXN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)DELFILE_FT, 2u, DELFILE_FT.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)DELFILE_MSGL, 4u, DELFILE_MSGL.ToString().Length);
            payload += DELFILE_MSG;
        }

        /// <summary>
        /// Reads the fields back in the widths GetEPACommandPayload writes; the message takes the rest.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            DELFILE_BXN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            DELFILE_FT = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 2u));
            DELFILE_MSGL = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            DELFILE_MSG = payload.Substring(index);
        }
    }
}
