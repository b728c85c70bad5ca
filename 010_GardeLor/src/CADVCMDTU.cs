using System;
using System.Text;

namespace GardeLor
{
    /// <summary>
    /// Version-3 ADVCMDTU payload (IADVCMDTU). In a command frame the numbers travel as fixed-width text
    /// (none); in a
    /// packet payload each number is a 4-byte float, the message a nested string payload, then the ID.
    /// </summary>
    public class CADVCMDTU
    {
        public CADVCMDTU()
        {
            SetDefaultValues();
        }

        public CADVCMDTU(CADVCMDTU advcmdtu) : this()
        {
            SetValues(advcmdtu);
        }

        public uint ID { get; set; }

        public void SetDefaultValues()
        {
            ID = 0;
        }

        public void SetValues(CADVCMDTU advcmdtu)
        {
            ID = advcmdtu.ID;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EObjects.ADVCMDTU, 3);
            try
            {
                var data = new System.Collections.Generic.List<byte>();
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
            if (payload.Header.PayloadType != (ushort)Constants.EObjects.ADVCMDTU)
            {
                return false;
            }
            bool success = true;
            try
            {
                uint index = 0;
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
        }

        /// <summary>
        /// Reads the fields back in the widths GetEPACommandPayload writes; the message takes the rest.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int index = 0;
        }
    }
}
