/*
 * Serializes and parses a framed binary message: a 30-byte packet header (signature, length,
 * version, two reserved fields), then an 8-byte payload header (type, length, version), then a raw
 * body. Callers build a packet with InitPacket, fill the body, and call CalculatePacketLength so
 * both length fields are set, because PacketToByteArray sizes its buffer from PacketLength.
 * ByteArrayToPacket reverses this, advancing a ref index so several packets can be read in turn
 * from one buffer. Helpers convert typed values to and from body bytes keyed by
 * Constants.EDataType, the two dictionaries map those type ids to CLR types, and further helpers
 * handle Base64 XML and fixed-width numeric text. All multi-byte fields go through BitConverter,
 * so they follow the host's byte order.
 */
namespace RmrProtocol
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Xml.Linq;

    /// <summary>
    /// Has only static members and nested struct types, so it holds no instance state; the two
    /// public static dictionaries are its only shared data.
    /// </summary>
    public class C1Packet
    {
        /// <summary>
        /// ByteArrayToPacket compares the first eight bytes at the read position with this value,
        /// and InitPacket stamps it into every packet it creates.
        /// </summary>
        public const ulong PacketSignature = 18369618753251835629;
        public const ushort PacketVersion = 1;

        /// <summary>
        /// Sizes in bytes and value limits of the fixed fields of a set-value packet (CSetValue),
        /// as its field comments give them.
        /// </summary>
        public const uint PAYLOAD_FIELD_SUCCESSSTATUS_SIZE_BYTE = 1;
        public const uint PAYLOAD_FIELD_PROPERTYID_SIZE_BYTE = 4;
        public const uint PAYLOAD_FIELD_PROPERTYTYPEID_SIZE_BYTE = 1;
        public const uint PAYLOAD_FIELD_PROPERTYINDEX_SIZE_BYTE = 2;
        public const uint PAYLOAD_FIELD_VALUEARRAYLENGTH_SIZE_BYTE = 4;
        public const uint PAYLOAD_FIELD_GROUPID_SIZE_BYTE = 4;
        public const uint PAYLOAD_FIELD_GROUPTYPE_SIZE_BYTE = 2;
        public const uint PAYLOAD_FIELD_PROPERTYID_MIN = 0x00000000;
        public const uint PAYLOAD_FIELD_PROPERTYID_MAX = 0xFFFFFF00;
        public const uint PAYLOAD_FIELD_PROPERTYID_STEP = 1;
        public const uint PAYLOAD_FIELD_PROPERTYTYPEID_MIN = 0x00;
        public const uint PAYLOAD_FIELD_PROPERTYTYPEID_MAX = 0xFF;
        public const uint PAYLOAD_FIELD_PROPERTYTYPEID_STEP = 1;
        public const uint PAYLOAD_FIELD_PROPERTYINDEX_MIN = 0x0000;
        public const uint PAYLOAD_FIELD_PROPERTYINDEX_MAX = 0xFFFF;
        public const uint PAYLOAD_FIELD_PROPERTYINDEX_STEP = 1;
        public const uint PAYLOAD_FIELD_GROUPID_MIN = 0x00000000;
        public const uint PAYLOAD_FIELD_GROUPID_MAX = 0xFFFFFF00;
        public const uint PAYLOAD_FIELD_GROUPID_STEP = 1;
        public const uint PAYLOAD_FIELD_GROUPTYPE_MIN = 0x0000;
        public const uint PAYLOAD_FIELD_GROUPTYPE_MAX = 0xFFFF;
        public const uint PAYLOAD_FIELD_GROUPTYPE_STEP = 1;
        /// <summary>
        /// A value array holds at most 20 of these (0x01400000 bytes).
        /// </summary>
        public const uint _1MByte = 0x100000;

        /// <summary>
        /// Reads the 8-byte payload header at index, then copies PayloadLength minus 8 body bytes,
        /// leaving index just past the body. For example, a PayloadLength of 13 yields a 5-byte
        /// body. Index is advanced past the header before the length check, so when
        /// ArgumentException is thrown it already points 8 bytes further on. Too few bytes for the
        /// header itself make BitConverter throw instead.
        /// </summary>
        public static C1Packet.SPayload ByteArrayToPayload(byte[] byteArray, ref uint index)
        {
            C1Packet.SPayload payload = new C1Packet.SPayload();
            // Each read advances index by the field's Marshal.SizeOf width (2, 4 and 2 bytes), in
            // SPayloadHeader's field order.
            payload.Header.PayloadType = BitConverter.ToUInt16(byteArray, (int) index);
            index += (uint) Marshal.SizeOf(payload.Header.PayloadType);
            payload.Header.PayloadLength = BitConverter.ToUInt32(byteArray, (int) index);
            index += (uint) Marshal.SizeOf(payload.Header.PayloadLength);
            payload.Header.PayloadVersion = BitConverter.ToUInt16(byteArray, (int) index);
            index += (uint) Marshal.SizeOf(payload.Header.PayloadVersion);
            // This is 8, because SPayloadHeader is packed with Pack = 1 (2 + 4 + 2). PayloadLength
            // counts this header as well as the body.
            uint headerSize = (uint) Marshal.SizeOf(payload.Header);
            // The first test must come first: it keeps the unsigned subtraction in the second test
            // from wrapping to a huge value when PayloadLength is under 8.
            if (payload.Header.PayloadLength < headerSize ||
                (payload.Header.PayloadLength - headerSize) > byteArray.Length - index)
            {
                throw new ArgumentException("Payload length does not match the available data.", "byteArray");
            }
            uint num = payload.Header.PayloadLength - headerSize;
            payload.Payload = new byte[num];
            for (int i = 0; i < num; i++)
            {
                payload.Payload[i] = byteArray[(int) index++];
            }
            return payload;
        }

        /// <summary>
        /// Parses a packet at index only if its first eight bytes equal PacketSignature. Otherwise
        /// it leaves index unchanged and returns a packet whose header holds just the signature it
        /// read and whose body array is null, so callers must check the signature before using the
        /// result. The fixed steps 8, 4, 2, 8 and 8 add up to the 30-byte SPacketHeader. The body
        /// size comes from the payload header's own length, and PacketLength is stored as read.
        /// </summary>
        public static C1Packet.SPacket ByteArrayToPacket(byte[] byteArray, ref uint index)
        {
            C1Packet.SPacket packet = new C1Packet.SPacket();
            packet.Header.PacketSignature = BitConverter.ToUInt64(byteArray, (int) index);
            if (packet.Header.PacketSignature == PacketSignature)
            {
                index += 8;
                packet.Header.PacketLength = BitConverter.ToUInt32(byteArray, (int) index);
                index += 4;
                packet.Header.PacketVersion = BitConverter.ToUInt16(byteArray, (int) index);
                index += 2;
                packet.Header.Reserved1 = BitConverter.ToUInt64(byteArray, (int) index);
                index += 8;
                packet.Header.Reserved2 = BitConverter.ToUInt64(byteArray, (int) index);
                index += 8;
                packet.Payload = ByteArrayToPayload(byteArray, ref index);
            }
            return packet;
        }

        /// <summary>
        /// Writes the payload header, then the body, into a buffer sized by PayloadLength, so
        /// CalculatePayloadLength or CreateStringPayload must have set that length first. A smaller
        /// value makes a CopyTo throw ArgumentException, and a larger one leaves trailing zero
        /// bytes. For example, a 5-byte body with length 13 gives 13 bytes, with the body at offset
        /// 8.
        /// </summary>
        public static byte[] PayloadToByteArray(C1Packet.SPayload payload)
        {
            byte[] destinationArray = new byte[payload.Header.PayloadLength];
            uint destinationIndex = 0;
            BitConverter.GetBytes(payload.Header.PayloadType).CopyTo(destinationArray, destinationIndex);
            destinationIndex += (uint) Marshal.SizeOf(payload.Header.PayloadType);
            BitConverter.GetBytes(payload.Header.PayloadLength).CopyTo(destinationArray, destinationIndex);
            destinationIndex += (uint) Marshal.SizeOf(payload.Header.PayloadLength);
            BitConverter.GetBytes(payload.Header.PayloadVersion).CopyTo(destinationArray, destinationIndex);
            destinationIndex += (uint) Marshal.SizeOf(payload.Header.PayloadVersion);
            payload.Payload.CopyTo(destinationArray, destinationIndex);
            destinationIndex += (uint) payload.Payload.Length;
            return destinationArray;
        }

        /// <summary>
        /// Produces the layout ByteArrayToPacket reads: 30 header bytes, the 8-byte payload header
        /// at offset 30, and the body at offset 38. The buffer is sized from PacketLength, so
        /// CalculatePacketLength must run after the body last changes. The payload header is
        /// written inline here rather than through PayloadToByteArray.
        /// </summary>
        public static byte[] PacketToByteArray(C1Packet.SPacket packet)
        {
            byte[] buffer = new byte[packet.Header.PacketLength];
            uint destinationIndex = 0;
            BitConverter.GetBytes(packet.Header.PacketSignature).CopyTo(buffer, destinationIndex);
            destinationIndex += (uint) Marshal.SizeOf(packet.Header.PacketSignature);
            BitConverter.GetBytes(packet.Header.PacketLength).CopyTo(buffer, destinationIndex);
            destinationIndex += (uint) Marshal.SizeOf(packet.Header.PacketLength);
            BitConverter.GetBytes(packet.Header.PacketVersion).CopyTo(buffer, destinationIndex);
            destinationIndex += (uint) Marshal.SizeOf(packet.Header.PacketVersion);
            BitConverter.GetBytes(packet.Header.Reserved1).CopyTo(buffer, destinationIndex);
            destinationIndex += (uint) Marshal.SizeOf(packet.Header.Reserved1);
            BitConverter.GetBytes(packet.Header.Reserved2).CopyTo(buffer, destinationIndex);
            destinationIndex += (uint) Marshal.SizeOf(packet.Header.Reserved2);
            BitConverter.GetBytes(packet.Payload.Header.PayloadType).CopyTo(buffer, destinationIndex);
            destinationIndex += (uint) Marshal.SizeOf(packet.Payload.Header.PayloadType);
            BitConverter.GetBytes(packet.Payload.Header.PayloadLength).CopyTo(buffer, destinationIndex);
            destinationIndex += (uint) Marshal.SizeOf(packet.Payload.Header.PayloadLength);
            BitConverter.GetBytes(packet.Payload.Header.PayloadVersion).CopyTo(buffer, destinationIndex);
            destinationIndex += (uint) Marshal.SizeOf(packet.Payload.Header.PayloadVersion);
            packet.Payload.Payload.CopyTo(buffer, destinationIndex);
            destinationIndex += (uint) packet.Payload.Payload.Length;
            return buffer;
        }

        /// <summary>
        /// Leaves PayloadLength at 0 and the body empty; CalculatePayloadLength or
        /// CalculatePacketLength fills in the length later.
        /// </summary>
        public static void InitPayload(out C1Packet.SPayload payload, ushort payloadType, ushort payloadVersion = 1)
        {
            payload = new C1Packet.SPayload();
            payload.Header.PayloadType = payloadType;
            payload.Header.PayloadVersion = payloadVersion;
            payload.Payload = new byte[0];
        }

        /// <summary>
        /// Sets the signature and a packet version of 1. PacketLength, both reserved fields and
        /// PayloadLength stay 0 until CalculatePacketLength runs.
        /// </summary>
        public static void InitPacket(out C1Packet.SPacket packet, ushort payloadType, ushort payloadVersion)
        {
            packet = new C1Packet.SPacket();
            packet.Header.PacketSignature = PacketSignature;
            packet.Header.PacketVersion = 1;
            InitPayload(out packet.Payload, payloadType, payloadVersion);
        }

        // Forms the version-1 EPA blocks (DorbeMex) call, with uint type and version.
        public static void InitPayload(out C1Packet.SPayload payload, uint payloadType, uint payloadVersion)
        {
            // In the default unchecked context the casts keep only the low 16 bits, so a type of
            // 0x10002 becomes 2.
            InitPayload(out payload, (ushort) payloadType, (ushort) payloadVersion);
        }

        /// <summary>
        /// Its default version of 1 makes a call with a type and no version bind here, since the
        /// ushort overload requires a version.
        /// </summary>
        public static void InitPacket(out C1Packet.SPacket packet, uint payloadType, uint payloadVersion = 1)
        {
            InitPacket(out packet, (ushort) payloadType, (ushort) payloadVersion);
        }

        /// <summary>
        /// Must run after the body is final and before PacketToByteArray. It updates the payload
        /// length first because the packet length is derived from it: 30 + (8 + body). For example,
        /// a 5-byte body gives a PayloadLength of 13 and a PacketLength of 43.
        /// </summary>
        public static void CalculatePacketLength(ref C1Packet.SPacket packet)
        {
            CalculatePayloadLength(ref packet.Payload);
            packet.Header.PacketLength = (uint) (Marshal.SizeOf(packet.Header) + packet.Payload.Header.PayloadLength);
        }

        public static void CalculatePayloadLength(ref C1Packet.SPayload payload)
        {
            payload.Header.PayloadLength = (uint) (Marshal.SizeOf(payload.Header) + payload.Payload.Length);
        }

        /// <summary>
        /// Unlike InitPayload, this sets PayloadLength at once, so the result can go straight to
        /// PayloadToByteArray; a packet wrapping it still needs CalculatePacketLength. For example,
        /// "abc" encodes to 3 bytes, giving a length of 11. No terminator byte is added.
        /// </summary>
        public static C1Packet.SPayload CreateStringPayload(string str, ushort dataType = 0)
        {
            C1Packet.SPayload payload = new C1Packet.SPayload();
            payload.Header.PayloadType = dataType;
            payload.Header.PayloadVersion = 1;
            payload.Payload = Encoding.UTF8.GetBytes(str);
            payload.Header.PayloadLength = (uint) (Marshal.SizeOf(payload.Header) + payload.Payload.Length);
            return payload;
        }

        public static C1Packet.SPayload CreateStringPayload(string str, uint dataType)
        {
            return CreateStringPayload(str, (ushort) dataType);
        }

        /// <summary>
        /// The DataLength attribute records the raw byte count so XElementToBinary can check the
        /// decoded result; 3 bytes become 4 Base64 characters with DataLength "3". XElementToBinary
        /// does not read the Encoding attribute.
        /// </summary>
        public static XElement BinaryToXElement(byte[] data)
        {
            string str = Convert.ToBase64String(data);
            return new XElement("BinaryData", new object[] { new XAttribute("Encoding", "Base64"), new XAttribute("DataLength", data.Length.ToString()), str });
        }

        /// <summary>
        /// Returns null, not an exception, when the decoded length differs from DataLength. A
        /// missing DataLength attribute makes First throw InvalidOperationException, and text that
        /// is not valid Base64, or a DataLength that is not an integer, throws FormatException.
        /// </summary>
        public static byte[] XElementToBinary(XElement binElement)
        {
            byte[] inArray = Convert.FromBase64String(binElement.Value);
            int num = Convert.ToInt32(binElement.Attributes("DataLength").First<XAttribute>().Value);
            if (num == inArray.Length)
            {
                return inArray;
            }
            return null;
        }

        /// <summary>
        /// Formats the number with the current culture, cuts it to at most numberLength characters
        /// without rounding, then inserts zeros after any minus sign until the string is padding
        /// characters long. For example, -5 with padding 4 gives "-005", and 3.14159 with
        /// numberLength 4 gives "3.14". A negative numberLength makes Substring throw.
        /// </summary>
        public static string ConvertNumberToString(double number, uint padding, int numberLength)
        {
            string input = string.Format("{0}", number);
            input = input.Substring(0, Math.Min(numberLength, input.Length));
            int index = (number < 0.0) ? 1 : 0;
            while (input.Length < padding)
            {
                input = input.Insert(index, "0");
            }
            return input;
        }

        public static string ConvertNumberToString(double number, uint padding, uint numberLength)
        {
            return ConvertNumberToString(number, padding, (int) numberLength);
        }

        public static double ConvertStringToNumber(string payload, ref int index, uint length)
        {
            string str = payload.Substring(index, (int) length);
            index += (int) length;
            return Convert.ToDouble(str);
        }

        /// <summary>
        /// For the integer types, the data length decides how to read: a single byte is
        /// zero-extended, and any other length is read at the type's own width, except that UInt_8
        /// reads a UInt16 and keeps its low byte. For UInt_8, Int_16 and UInt_16, four bytes are
        /// taken as a float and truncated toward zero. For example, UInt_16 with the four bytes of
        /// 300.9f returns 300, while two bytes are read as a plain UInt16. For Int_32, Int_64,
        /// UInt_32 and UInt_64, the four-byte branch reads the same way as the others. A type not
        /// listed returns null.
        /// </summary>
        public static object BytesToObject(Constants.EDataType datatype, byte[] data)
        {
            object obj2 = null;
            switch (datatype)
            {
                // Only data[0] is read, and any nonzero byte gives true.
                case Constants.EDataType.Boolean:
                    return BitConverter.ToBoolean(data, 0);

                case Constants.EDataType.UInt_8:
                    if (data.Length != 1)
                    {
                        if (data.Length != 4)
                        {
                            return (byte) BitConverter.ToUInt16(data, 0);
                        }
                        return (byte) BitConverter.ToSingle(data, 0);
                    }
                    return data[0];

                case Constants.EDataType.Int_16:
                    if (data.Length != 1)
                    {
                        if (data.Length != 4)
                        {
                            return BitConverter.ToInt16(data, 0);
                        }
                        return (short) BitConverter.ToSingle(data, 0);
                    }
                    return (short) data[0];

                case Constants.EDataType.Int_32:
                    if (data.Length != 1)
                    {
                        if (data.Length != 4)
                        {
                            return BitConverter.ToInt32(data, 0);
                        }
                        return BitConverter.ToInt32(data, 0);
                    }
                    return (int) data[0];

                case Constants.EDataType.Int_64:
                    if (data.Length != 1)
                    {
                        if (data.Length != 4)
                        {
                            return BitConverter.ToInt64(data, 0);
                        }
                        return BitConverter.ToInt64(data, 0);
                    }
                    return (long) data[0];

                case Constants.EDataType.UInt_16:
                    if (data.Length != 1)
                    {
                        if (data.Length != 4)
                        {
                            return BitConverter.ToUInt16(data, 0);
                        }
                        return (ushort) BitConverter.ToSingle(data, 0);
                    }
                    return (ushort) data[0];

                case Constants.EDataType.UInt_32:
                    if (data.Length != 1)
                    {
                        if (data.Length != 4)
                        {
                            return BitConverter.ToUInt32(data, 0);
                        }
                        return BitConverter.ToUInt32(data, 0);
                    }
                    return (uint) data[0];

                case Constants.EDataType.UInt_64:
                    if (data.Length != 1)
                    {
                        if (data.Length != 4)
                        {
                            return BitConverter.ToUInt64(data, 0);
                        }
                        return BitConverter.ToUInt64(data, 0);
                    }
                    return (ulong) data[0];

                case Constants.EDataType.Float:
                    return BitConverter.ToSingle(data, 0);

                case Constants.EDataType.UTF8_String:
                    return Encoding.UTF8.GetString(data, 0, data.Length);

                default:
                    return obj2;
            }
        }

        /// <summary>
        /// These casts accept any numeric id; an id outside the listed types falls to the default
        /// branch and returns null.
        /// </summary>
        public static object BytesToObject(byte datatype, byte[] data)
        {
            return BytesToObject((Constants.EDataType) datatype, data);
        }

        public static object BytesToObject(ushort datatype, byte[] data)
        {
            return BytesToObject((Constants.EDataType) datatype, data);
        }

        public static object BytesToObject(uint datatype, byte[] data)
        {
            return BytesToObject((Constants.EDataType) datatype, data);
        }

        /// <summary>
        /// The object must be a boxed value of exactly the matching type, except for Float, which
        /// also takes a decimal or double. For example, a boxed int passed as Int_16 throws
        /// InvalidCastException rather than converting. An unlisted type returns null.
        /// </summary>
        public static byte[] ObjectToBytes(Constants.EDataType datatype, object obj)
        {
            byte[] bytes = null;
            // Output widths are one byte for Boolean and UInt_8, two for Int_16 and UInt_16, four
            // for Int_32, UInt_32 and Float, and eight for the 64-bit types. These are the widths
            // BytesToObject reads through its one-byte and natural-width branches, so each type
            // round-trips.
            switch (datatype)
            {
                case Constants.EDataType.Boolean:
                    return BitConverter.GetBytes((bool) obj);

                case Constants.EDataType.UInt_8:
                    return new byte[] { (byte) obj };

                case Constants.EDataType.Int_16:
                    return BitConverter.GetBytes((short) obj);

                case Constants.EDataType.Int_32:
                    return BitConverter.GetBytes((int) obj);

                case Constants.EDataType.Int_64:
                    return BitConverter.GetBytes((long) obj);

                case Constants.EDataType.UInt_16:
                    return BitConverter.GetBytes((ushort) obj);

                case Constants.EDataType.UInt_32:
                    return BitConverter.GetBytes((uint) obj);

                case Constants.EDataType.UInt_64:
                    return BitConverter.GetBytes((ulong) obj);

                case Constants.EDataType.Float:
                    // Converted, not unboxed: the model's values are decimal and go out as Float.
                    return BitConverter.GetBytes(Convert.ToSingle(obj));

                case Constants.EDataType.UTF8_String:
                    return Encoding.UTF8.GetBytes((string) obj);

                default:
                    return bytes;
            }
        }

        public static byte[] ObjectToBytes(uint datatype, object obj)
        {
            return ObjectToBytes((Constants.EDataType) datatype, obj);
        }

        public static byte[] ObjectToBytes(byte datatype, object obj)
        {
            return ObjectToBytes((Constants.EDataType) datatype, obj);
        }

        public static byte[] ObjectToBytes(ushort datatype, object obj)
        {
            return ObjectToBytes((Constants.EDataType) datatype, obj);
        }

        /// <summary>
        /// UTF8_String has no entry here or in the reverse map, so looking up string types throws
        /// KeyNotFoundException. The two maps are mirror images, except that decimal also goes out
        /// as Float, which reads back as float.
        /// </summary>
        public static Dictionary<Constants.EDataType, Type> RoomRTypeIDToCLRType = new Dictionary<Constants.EDataType, Type>
        {
            { Constants.EDataType.Boolean, typeof(bool) },
            { Constants.EDataType.UInt_8, typeof(byte) },
            { Constants.EDataType.UInt_16, typeof(ushort) },
            { Constants.EDataType.UInt_32, typeof(uint) },
            { Constants.EDataType.UInt_64, typeof(ulong) },
            { Constants.EDataType.Int_16, typeof(short) },
            { Constants.EDataType.Int_32, typeof(int) },
            { Constants.EDataType.Int_64, typeof(long) },
            { Constants.EDataType.Float, typeof(float) }
        };

        /// <summary>
        /// Lookups match the exact runtime type, so types such as double, sbyte and char have no
        /// entry, and an indexer lookup on them throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<Type, Constants.EDataType> CLRTypeToRoomRTypeID = new Dictionary<Type, Constants.EDataType>
        {
            { typeof(bool), Constants.EDataType.Boolean },
            { typeof(byte), Constants.EDataType.UInt_8 },
            { typeof(ushort), Constants.EDataType.UInt_16 },
            { typeof(uint), Constants.EDataType.UInt_32 },
            { typeof(ulong), Constants.EDataType.UInt_64 },
            { typeof(short), Constants.EDataType.Int_16 },
            { typeof(int), Constants.EDataType.Int_32 },
            { typeof(long), Constants.EDataType.Int_64 },
            { typeof(float), Constants.EDataType.Float },
            { typeof(decimal), Constants.EDataType.Float }
        };

        /// <summary>
        /// Holds a managed byte array, so assigning one SPacket to another shares the body; the
        /// copy constructor below allocates a new array instead.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto), Serializable]
        public struct SPacket
        {
            public C1Packet.SPacketHeader Header;
            public C1Packet.SPayload Payload;

            /// <summary>
            /// Copies each header field and clones the body, so later changes to either packet's
            /// body leave the other unchanged. The other packet's body must be non-null, which is
            /// not so for a packet returned after a signature mismatch.
            /// </summary>
            public SPacket(C1Packet.SPacket other)
            {
                this.Header.PacketLength = other.Header.PacketLength;
                this.Header.PacketSignature = other.Header.PacketSignature;
                this.Header.PacketVersion = other.Header.PacketVersion;
                this.Header.Reserved1 = other.Header.Reserved1;
                this.Header.Reserved2 = other.Header.Reserved2;
                this.Payload.Header.PayloadLength = other.Payload.Header.PayloadLength;
                this.Payload.Header.PayloadType = other.Payload.Header.PayloadType;
                this.Payload.Header.PayloadVersion = other.Payload.Header.PayloadVersion;
                this.Payload.Payload = new byte[other.Payload.Payload.Length];
                other.Payload.Payload.CopyTo(this.Payload.Payload, 0);
            }
        }

        /// <summary>
        /// Marshal.SizeOf gives 30 with Pack = 1 (8 + 4 + 2 + 8 + 8). CalculatePacketLength depends
        /// on this, and ByteArrayToPacket hard-codes the same steps, so changing field order, types
        /// or packing changes the wire format.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto), Serializable]
        public struct SPacketHeader
        {
            public ulong PacketSignature;
            public uint PacketLength;
            public ushort PacketVersion;
            public ulong Reserved1;
            public ulong Reserved2;
        }

        /// <summary>
        /// The body is a separate array; after any change to it, CalculatePayloadLength must set
        /// PayloadLength to 8 plus its length again.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto), Serializable]
        public struct SPayload
        {
            public C1Packet.SPayloadHeader Header;
            public byte[] Payload;
        }

        /// <summary>
        /// Takes 8 bytes with Pack = 1, and its field order is the order in which both serializers
        /// write and ByteArrayToPayload reads.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto), Serializable]
        public struct SPayloadHeader
        {
            public ushort PayloadType;
            public uint PayloadLength;
            public ushort PayloadVersion;
        }
    }
}
