using System;
using System.Text;

namespace GardeLor
{
    /// <summary>
    /// Version-3 MTX payload (IMTX). In a command frame the numbers travel as fixed-width text
    /// (EPTI 2, EPNI 4, EPTO 2, EPNO 4, CPAT 2, CPAV 6, MSGL 4), then the message to the end; in a
    /// packet payload each number is a 4-byte float, the message a nested string payload, then the ID.
    /// </summary>
    public class CMTX
    {
        public CMTX()
        {
            SetDefaultValues();
        }

        public CMTX(CMTX mtx) : this()
        {
            SetValues(mtx);
        }

        public decimal MTX_EPTI { get; set; }
        public decimal MTX_EPNI { get; set; }
        public decimal MTX_EPTO { get; set; }
        public decimal MTX_EPNO { get; set; }
        public decimal MTX_CPAT { get; set; }
        public decimal MTX_CPAV { get; set; }
        public decimal MTX_MSGL { get; set; }
        public string MTX_MSG { get; set; }
        public uint ID { get; set; }

        public void SetDefaultValues()
        {
            MTX_EPTI = 0m;
            MTX_EPNI = 0m;
            MTX_EPTO = 0m;
            MTX_EPNO = 0m;
            MTX_CPAT = 0m;
            MTX_CPAV = 0m;
            MTX_MSGL = 0m;
            MTX_MSG = string.Empty;
            ID = 0;
        }

        public void SetValues(CMTX mtx)
        {
            MTX_EPTI = mtx.MTX_EPTI;
            MTX_EPNI = mtx.MTX_EPNI;
            MTX_EPTO = mtx.MTX_EPTO;
            MTX_EPNO = mtx.MTX_EPNO;
            MTX_CPAT = mtx.MTX_CPAT;
            MTX_CPAV = mtx.MTX_CPAV;
            MTX_MSGL = mtx.MTX_MSGL;
            MTX_MSG = mtx.MTX_MSG;
            ID = mtx.ID;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EObjects.MTX, 3);
            try
            {
                var data = new System.Collections.Generic.List<byte>();
                data.AddRange(BitConverter.GetBytes((float)MTX_EPTI));
                data.AddRange(BitConverter.GetBytes((float)MTX_EPNI));
                data.AddRange(BitConverter.GetBytes((float)MTX_EPTO));
                data.AddRange(BitConverter.GetBytes((float)MTX_EPNO));
                data.AddRange(BitConverter.GetBytes((float)MTX_CPAT));
                data.AddRange(BitConverter.GetBytes((float)MTX_CPAV));
                data.AddRange(BitConverter.GetBytes((float)MTX_MSGL));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(MTX_MSG, 0)));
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
            if (payload.Header.PayloadType != (ushort)Constants.EObjects.MTX)
            {
                return false;
            }
            bool success = true;
            try
            {
                uint index = 0;
                MTX_EPTI = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                MTX_EPNI = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                MTX_EPTO = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                MTX_EPNO = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                MTX_CPAT = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                MTX_CPAV = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                MTX_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                MTX_MSG = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref index).Payload);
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
            payload += C1Packet.ConvertNumberToString((double)MTX_EPTI, 2u, MTX_EPTI.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)MTX_EPNI, 4u, MTX_EPNI.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)MTX_EPTO, 2u, MTX_EPTO.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)MTX_EPNO, 4u, MTX_EPNO.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)MTX_CPAT, 2u, MTX_CPAT.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)MTX_CPAV, 6u, MTX_CPAV.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)MTX_MSGL, 4u, MTX_MSGL.ToString().Length);
            payload += MTX_MSG;
        }

        /// <summary>
        /// Reads the fields back in the widths GetEPACommandPayload writes; the message takes the rest.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            MTX_EPTI = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 2u));
            MTX_EPNI = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            MTX_EPTO = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 2u));
            MTX_EPNO = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            MTX_CPAT = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 2u));
            MTX_CPAV = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 6u));
            MTX_MSGL = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            MTX_MSG = payload.Substring(index);
        }
    }
}
