using System;
using System.Text;

namespace GardeLor
{
    /// <summary>
    /// Version-3 UPLOAD payload (IUPLOAD). In a command frame the numbers travel as fixed-width text
    /// (BXN 4, FT 2, MSGL 4), then the message to the end; in a
    /// packet payload each number is a 4-byte float, the message a nested string payload, then the ID.
    /// </summary>
    public class CUPLOAD
    {
        public CUPLOAD()
        {
            SetDefaultValues();
        }

        public CUPLOAD(CUPLOAD upload) : this()
        {
            SetValues(upload);
        }

        public decimal UPLOAD_BXN { get; set; }
        public decimal UPLOAD_FT { get; set; }
        public decimal UPLOAD_MSGL { get; set; }
        public string UPLOAD_MSG { get; set; }
        public uint ID { get; set; }

        public void SetDefaultValues()
        {
            UPLOAD_BXN = 0m;
            UPLOAD_FT = 0m;
            UPLOAD_MSGL = 0m;
            UPLOAD_MSG = string.Empty;
            ID = 0;
        }

        public void SetValues(CUPLOAD upload)
        {
            UPLOAD_BXN = upload.UPLOAD_BXN;
            UPLOAD_FT = upload.UPLOAD_FT;
            UPLOAD_MSGL = upload.UPLOAD_MSGL;
            UPLOAD_MSG = upload.UPLOAD_MSG;
            ID = upload.ID;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EObjects.UPLOAD, 3);
            try
            {
                var data = new System.Collections.Generic.List<byte>();
                data.AddRange(BitConverter.GetBytes((float)UPLOAD_BXN));
                data.AddRange(BitConverter.GetBytes((float)UPLOAD_FT));
                data.AddRange(BitConverter.GetBytes((float)UPLOAD_MSGL));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(UPLOAD_MSG, 0)));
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
            if (payload.Header.PayloadType != (ushort)Constants.EObjects.UPLOAD)
            {
                return false;
            }
            bool success = true;
            try
            {
                uint index = 0;
                UPLOAD_BXN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                UPLOAD_FT = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                UPLOAD_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                UPLOAD_MSG = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref index).Payload);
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
            payload += C1Packet.ConvertNumberToString((double)UPLOAD_BXN, 4u, UPLOAD_BXN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)UPLOAD_FT, 2u, UPLOAD_FT.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)UPLOAD_MSGL, 4u, UPLOAD_MSGL.ToString().Length);
            payload += UPLOAD_MSG;
        }

        /// <summary>
        /// Reads the fields back in the widths GetEPACommandPayload writes; the message takes the rest.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            UPLOAD_BXN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            UPLOAD_FT = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 2u));
            UPLOAD_MSGL = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            UPLOAD_MSG = payload.Substring(index);
        }
    }
}
