using System;
using System.Text;

namespace GardeLor
{
    /// <summary>
    /// Version-3 GPIO payload (IGPIO). In a command frame the numbers travel as fixed-width text
    /// (BXN 4, OPC 1, OPN 2, OPS 1, MSGL 4), then the message to the end; in a
    /// packet payload each number is a 4-byte float, the message a nested string payload, then the ID.
    /// </summary>
    public class CGPIO
    {
        public CGPIO()
        {
            SetDefaultValues();
        }

        public CGPIO(CGPIO gpio) : this()
        {
            SetValues(gpio);
        }

        public decimal GPIO_BXN { get; set; }
        public decimal GPIO_OPC { get; set; }
        public decimal GPIO_OPN { get; set; }
        public decimal GPIO_OPS { get; set; }
        public decimal GPIO_MSGL { get; set; }
        public string GPIO_MSG { get; set; }
        public uint ID { get; set; }

        public void SetDefaultValues()
        {
            GPIO_BXN = 0m;
            GPIO_OPC = 0m;
            GPIO_OPN = 0m;
            GPIO_OPS = 0m;
            GPIO_MSGL = 0m;
            GPIO_MSG = string.Empty;
            ID = 0;
        }

        public void SetValues(CGPIO gpio)
        {
            GPIO_BXN = gpio.GPIO_BXN;
            GPIO_OPC = gpio.GPIO_OPC;
            GPIO_OPN = gpio.GPIO_OPN;
            GPIO_OPS = gpio.GPIO_OPS;
            GPIO_MSGL = gpio.GPIO_MSGL;
            GPIO_MSG = gpio.GPIO_MSG;
            ID = gpio.ID;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EObjects.GPIO, 3);
            try
            {
                var data = new System.Collections.Generic.List<byte>();
                data.AddRange(BitConverter.GetBytes((float)GPIO_BXN));
                data.AddRange(BitConverter.GetBytes((float)GPIO_OPC));
                data.AddRange(BitConverter.GetBytes((float)GPIO_OPN));
                data.AddRange(BitConverter.GetBytes((float)GPIO_OPS));
                data.AddRange(BitConverter.GetBytes((float)GPIO_MSGL));
                data.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(GPIO_MSG, 0)));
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
            if (payload.Header.PayloadType != (ushort)Constants.EObjects.GPIO)
            {
                return false;
            }
            bool success = true;
            try
            {
                uint index = 0;
                GPIO_BXN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                GPIO_OPC = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                GPIO_OPN = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                GPIO_OPS = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                GPIO_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                index += 4;
                GPIO_MSG = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref index).Payload);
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
            payload += C1Packet.ConvertNumberToString((double)GPIO_BXN, 4u, GPIO_BXN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)GPIO_OPC, 1u, GPIO_OPC.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)GPIO_OPN, 2u, GPIO_OPN.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)GPIO_OPS, 1u, GPIO_OPS.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)GPIO_MSGL, 4u, GPIO_MSGL.ToString().Length);
            payload += GPIO_MSG;
        }

        /// <summary>
        /// Reads the fields back in the widths GetEPACommandPayload writes; the message takes the rest.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
            GPIO_BXN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            GPIO_OPC = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 1u));
            GPIO_OPN = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 2u));
            GPIO_OPS = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 1u));
            GPIO_MSGL = Convert.ToDecimal(C1Packet.ConvertStringToNumber(payload, ref index, 4u));
            GPIO_MSG = payload.Substring(index);
        }
    }
}
