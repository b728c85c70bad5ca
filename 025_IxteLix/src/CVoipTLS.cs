using System;
using System.Collections.Generic;
using System.Text;

namespace IxteLix
{
    /// <summary>
    /// Version-3 VoipTLS, as the file converter (FileUpConvert) carries it over from versions 1 and 2:
    /// version 2's values, in a payload of its own type (its node type + 10, payload version 3).
    /// </summary>
    public class CVoipTLS
    {
        public string SipPrivateCert { get; set; } = string.Empty;
        public string SipLocalCert { get; set; } = string.Empty;
        public string[] SipCACerts { get; set; } = new string[0];
        public byte NumCACerts { get; set; }
        public uint ID { get; set; }
        public uint ZippedCertsLength { get; set; }
        public byte[] ZippedCerts { get; set; } = new byte[0];
        public CLocationID LocationID { get; set; } = new CLocationID();

        public CVoipTLS()
        {
        }

        public CVoipTLS(CVoipTLS obj) : this()
        {
            SipPrivateCert = obj.SipPrivateCert;
            SipLocalCert = obj.SipLocalCert;
            SipCACerts = obj.SipCACerts == null ? null : (string[])obj.SipCACerts.Clone();
            NumCACerts = obj.NumCACerts;
            ID = obj.ID;
            ZippedCertsLength = obj.ZippedCertsLength;
            ZippedCerts = obj.ZippedCerts == null ? null : (byte[])obj.ZippedCerts.Clone();
            LocationID = new CLocationID(obj.LocationID);
        }

        public CVoipTLS(RmrProtocol_V2.CVoipTLS obj) : this()
        {
            SipPrivateCert = obj.SipPrivateCert;
            SipLocalCert = obj.SipLocalCert;
            SipCACerts = obj.SipCACerts == null ? null : (string[])obj.SipCACerts.Clone();
            NumCACerts = obj.NumCACerts;
            ID = obj.ID;
            ZippedCertsLength = obj.ZippedCertsLength;
            ZippedCerts = obj.ZippedCerts == null ? null : (byte[])obj.ZippedCerts.Clone();
            LocationID = new CLocationID(obj.LocationID);
        }

        public CVoipTLS(RmrProtocol.CVoipTLS obj) : this()
        {
            SipPrivateCert = obj.SipPrivateCert;
            SipLocalCert = obj.SipLocalCert;
            SipCACerts = obj.SipCACerts == null ? null : (string[])obj.SipCACerts.Clone();
            NumCACerts = obj.NumCACerts;
            ID = obj.ID;
            ZippedCertsLength = obj.ZippedCertsLength;
            ZippedCerts = obj.ZippedCerts == null ? null : (byte[])obj.ZippedCerts.Clone();
            LocationID = new CLocationID(obj.LocationID);
        }

        /// <summary>
        /// Writes the values in declaration order, the layout SetPayloadData reads.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.VoipTLS, 3);
            try
            {
                List<byte> body = new List<byte>();
                C1Packet.SPayload p;
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(SipPrivateCert ?? string.Empty)));
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(SipLocalCert ?? string.Empty)));
                body.AddRange(BitConverter.GetBytes((uint)(SipCACerts ?? new string[0]).Length));
                foreach (string item in SipCACerts ?? new string[0]) body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(item ?? string.Empty)));
                body.Add(NumCACerts);
                body.AddRange(BitConverter.GetBytes(ID));
                body.AddRange(BitConverter.GetBytes(ZippedCertsLength));
                body.AddRange(BitConverter.GetBytes((uint)(ZippedCerts ?? new byte[0]).Length));
                body.AddRange(ZippedCerts ?? new byte[0]);
                (LocationID ?? new CLocationID()).GetPayloadData(out p);
                body.AddRange(C1Packet.PayloadToByteArray(p));
                payload.Payload = body.ToArray();
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Reads the values in declaration order; a decimal is a float at the start of a 16-byte
        /// slot. A payload of another type is refused.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.VoipTLS)
            {
                try
                {
                    byte[] bytes = payload.Payload;
                    uint index = 0;
                    SipPrivateCert = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    SipLocalCert = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        string[] items = new string[count];
                        for (uint i = 0; i < count; i++)
                        {
                            items[i] = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(bytes, ref index).Payload);
                        }
                        SipCACerts = items;
                    }
                    NumCACerts = bytes[index++];
                    // In copy mode the ID is kept, but its bytes are still skipped.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(bytes, (int)index);
                    }
                    index += 4;
                    ZippedCertsLength = BitConverter.ToUInt32(bytes, (int)index);
                    index += 4;
                    {
                        uint count = BitConverter.ToUInt32(bytes, (int)index);
                        index += 4;
                        byte[] items = new byte[count];
                        Array.Copy(bytes, (int)index, items, 0, (int)count);
                        index += count;
                        ZippedCerts = items;
                    }
                    C1Packet.SPayload locationidPayload = C1Packet.ByteArrayToPayload(bytes, ref index);
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(locationidPayload, isCopy);
                    }
                }
                catch
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }
            return result;
        }
    }
}
