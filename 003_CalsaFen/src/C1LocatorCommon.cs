/*
 * Turns raw discovery replies into read-only device records and holds the constants the locators
 * share. ConvergeDeviceInfo walks its byte array with one running index. It hands that index by
 * reference to ConvergeDevice for the embedded host block and picks it up again where that block
 * ends. InteractDeviceInfo reads a shorter layout the same way. Every field sits at a fixed
 * offset, so a read or skip out of step shifts everything after it, and an array shorter than the
 * layout throws IndexOutOfRangeException partway through parsing. Fixed-width text fields are
 * decoded as ASCII and cut at the first NUL.
 */
using System;
using System.Linq;
using System.Text;

namespace CalsaFen
{
    public class C1LocatorCommon
    {
        /// <summary>
        /// Parses raw bytes into an ObveBex.CommPacketStructure and has that structure write out
        /// its translated form. The incoming flag is passed through unchanged, and the second
        /// argument is always false here. ConversionLocator calls this with true for inbound EPA
        /// data once FileConverter has converted it.
        /// </summary>
        public static void PrintEpaPacket(bool incoming, byte[] data)
        {
            ObveBex.CommPacketStructure packet = new ObveBex.CommPacketStructure();
            packet.SetDataFromStream(data);

            packet.OutputTranslatedString(incoming, false);
        }

        /// <summary>
        /// Each family is a separate bit, so values can be combined and tested with a mask.
        /// ConversionLocator tests DevicesToLocate this way: Converge | Timpanogos is 0x09, and
        /// 0x09 &amp; 0x08 equals Timpanogos.
        /// </summary>
        public enum EDeviceType : byte
        {
            None = 0x00,
            Converge = 0x01,
            Interact = 0x02,
            NetStream = 0x04,
            Timpanogos = 0x08,
            Conversion = 0x10,
            HomeAutomation = 0x20
        }

        internal const int DiscoverPollTimeInSeconds = 5;
        /// <summary>
        /// 600,000,000 ticks of 100 ns each is 60 seconds, in the same unit as the
        /// DateTime.Now.Ticks value that DiscoveryPackage records as TicksSinceLastSeen.
        /// </summary>
        internal const long DeviceRemovalTimeoutInTicks = 600000000L;
        /// <summary>
        /// Six bytes, the length of an Ethernet MAC address; it sizes every MAC array and MAC read
        /// in the parsers below.
        /// </summary>
        internal const int MacAddressLength = 6;
        /// <summary>
        /// UdpConvergeLocator passes this port as both arguments of its base constructor, while
        /// UdpInteractLocator passes InteractListenPort and 0.
        /// </summary>
        public const int ConvergeListenPort = 3487;
        public const int InteractListenPort = 3486;
        public const int TimpanogosListenPort = 3602;
        /// <summary>
        /// Holds the same value as TimpanogosListenPort, so USB and network Timpanogos traffic use
        /// one port number.
        /// </summary>
        public const int TimpanogosUSBListenPort = 3602;
    }

    /// <summary>
    /// Contains information gleaned from the discovery packet
    /// </summary>
    /// <remarks>
    /// 
    /// The analagous C++ struct is as follows:
    /// 
    /// typedef struct sDeviceData
    /// {
    ///  UChar      SyncHead[2] ;
    ///  uShort     Size ;
    ///  UChar      FamilyId ;  
    ///  UChar      Filler0[3] ;
    ///  uLong      IpAddress ;
    ///  UChar      MacAddress[6] ;  
    ///  uShort     Filler1 ;  
    ///  ODiscoverHost  HostInfo ;
    ///  uShort     Filler2 ;
    ///  UChar      Version[3] ;
    ///
    ///  Char       Country[STRING_LENGTH] ;
    ///  Char       Region[STRING_LENGTH] ;
    ///  Char       State[STRING_LENGTH] ;
    ///  Char       City[STRING_LENGTH] ;
    ///  Char       Company[STRING_LENGTH] ;
    ///  Char       Building[STRING_LENGTH] ;
    ///  Char       Room[STRING_LENGTH] ;
    ///
    ///  uChar      Filler3 ;
    ///  uLong      UsbIpAddress ;
    ///  uChar      UsbMacAddress[6] ;
    ///  uChar      Flags ;
    ///
    ///  uShort     Filler4 ;
    ///
    /// } ODeviceData ;
    /// 
    /// </remarks>
    internal class ConvergeDeviceInfo
    {
        /// <summary>
        /// Only the first sync byte is stored; the second is stepped over with the index.
        /// </summary>
        private byte _SyncHead;
        private ushort _Size;
        private byte _FamilyId;
        private ulong _IpAddress;
        private byte[] _MacAddress;
        /// <summary>
        /// Starts as an empty ConvergeDevice and is replaced by a parsed one in SetArrayData.
        /// TypeId, DeviceId, SerialNumber, ControlMaster and Name all forward to whichever instance
        /// is current.
        /// </summary>
        private ConvergeDevice _HostInfo = new ConvergeDevice();
        private byte[] _Version;
        /// <summary>
        /// Width of each of the seven location strings, Country through Room, which together take
        /// 448 bytes of the record.
        /// </summary>
        private const int _StringLength = 64;		// assumes we are using "char" and not unicode
        private string _Country = string.Empty;
        private string _Region = string.Empty;
        private string _State = string.Empty;
        private string _City = string.Empty;
        private string _Company = string.Empty;
        private string _Building = string.Empty;
        private string _Room = string.Empty;
        private const int _VersionLength = 3;
        private ulong _UsbIpAddress;
        private byte[] _UsbMacAddress;
        private byte _Flags;

        /// <summary>
        /// The arrays must exist before SetArrayData runs, because it copies into them element by
        /// element rather than creating them.
        /// </summary>
        internal ConvergeDeviceInfo(byte[] infoArray)
        {
            InitializeArrays();
            SetArrayData(infoArray);
        }

        internal byte SyncHead { get { return _SyncHead; } }
        internal ushort Size { get { return _Size; } }
        internal byte FamilyId { get { return _FamilyId; } }
        internal ulong IpAddress { get { return _IpAddress; } }
        internal byte[] MacAddress { get { return _MacAddress; } }
        internal byte TypeId { get { return _HostInfo.TypeId; } }
        internal byte DeviceId { get { return _HostInfo.DeviceId; } }
        internal ulong SerialNumber { get { return _HostInfo.SerialNumber; } }
        internal byte ControlMaster { get { return _HostInfo.ControlMaster; } }
        internal string Name { get { return _HostInfo.Name; } }
        internal byte[] Version { get { return _Version; } }
        internal string Country { get { return _Country; } }
        internal string Region { get { return _Region; } }
        internal string State { get { return _State; } }
        internal string City { get { return _City; } }
        internal string Company { get { return _Company; } }
        internal string Building { get { return _Building; } }
        internal string Room { get { return _Room; } }
        internal ulong UsbIpAddress { get { return _UsbIpAddress; } }
        internal byte[] UsbMacAddress { get { return _UsbMacAddress; } }
        internal byte Flags { get { return _Flags; } }

        /// <summary>
        /// Re-parses a new record into the same instance. The MAC, version and USB MAC arrays are
        /// overwritten in place, so a caller still holding one of those arrays sees the new bytes.
        /// </summary>
        internal void SetData(byte[] infoArray)
        {
            SetArrayData(infoArray);
        }

        /// <summary>
        /// Drops everything from the first NUL onward: a field holding L, a, b, NUL, x becomes
        /// "Lab". A field with no NUL is returned whole, so a full-width field keeps all its
        /// characters.
        /// </summary>
        private static string TrimAtNull(string value)
        {
            int end = value.IndexOf('\0');
            return end >= 0 ? value.Substring(0, end) : value;
        }

        private void InitializeArrays()
        {
            _MacAddress = new byte[C1LocatorCommon.MacAddressLength];
            _Version = new byte[_VersionLength];
            _UsbMacAddress = new byte[C1LocatorCommon.MacAddressLength];
        }

        /// <summary>
        /// Reads the record field by field with a running index. The walk reads up to offset 514
        /// and ends at 516, so the array needs at least 515 bytes. Size is at 2, family at 4, IP at
        /// 8, MAC at 12, host block at 20 to 49, version at 52, strings at 55 to 502, USB IP at
        /// 504, USB MAC at 508 and flags at 514.
        /// </summary>
        private void SetArrayData(byte[] infoArray)
        {
            int index = 0;

            _SyncHead = infoArray[index];
            index += 2;    // skip syncHead and "filler0[0]"
            // Size is big-endian, high byte first: bytes 0x02 and 0x04 give 0x0204, which is 516.
            // It is only stored and not compared with the array length here.
            _Size = (ushort)((infoArray[index] << 8) | infoArray[index + 1]);
            index += 2;
            _FamilyId = infoArray[index];
            index += 1;
            index += 3;    // skip "filler"
            // The IP address is assembled little-endian, lowest byte first: bytes 192, 168, 1, 10
            // give 0x0A01A8C0, so the first byte on the wire ends up in the low eight bits.
            _IpAddress = infoArray[index];
            _IpAddress |= ((ulong)infoArray[index + 1]) << 8;
            _IpAddress |= ((ulong)infoArray[index + 2]) << 16;
            _IpAddress |= ((ulong)infoArray[index + 3]) << 24;
            index += 4;
            // mac address
            for (int i = 0; i < C1LocatorCommon.MacAddressLength; i++)
            {
                _MacAddress[i] = infoArray[index + i];
            }
            index += C1LocatorCommon.MacAddressLength;
            // Two filler bytes bring the index to 20, the start of the host block.
            index += 2;    // skip "filler"
            // even though we're not actively using data from the host info
            //   structure, not jumping over it would cause us to get out of
            //   sync with the data.
            _HostInfo = new ConvergeDevice(infoArray, ref index);
            // After this filler the index is 52, where the three version bytes begin.
            index += 2;    // skip "filler"
            // version info
            for (int i = 0; i < _VersionLength; i++)
            {
                _Version[i] = infoArray[index + i];
            }
            index += _VersionLength;
            // strings
            byte[] subAry = new byte[_StringLength];
            for (int i = 0; i < _StringLength; i++)
            {
                subAry[i] = infoArray[index + i];
            }
            index += _StringLength;
            // ASCII decoding yields exactly 64 characters, trailing NULs included, which
            // TrimAtNull then removes.
            _Country = System.Text.Encoding.ASCII.GetString(subAry);
            _Country = TrimAtNull(_Country);
            for (int i = 0; i < _StringLength; i++)
            {
                subAry[i] = infoArray[index + i];
            }
            index += _StringLength;
            _Region = System.Text.Encoding.ASCII.GetString(subAry);
            _Region= TrimAtNull(_Region);
            for (int i = 0; i < _StringLength; i++)
            {
                subAry[i] = infoArray[index + i];
            }
            index += _StringLength;
            _State = System.Text.Encoding.ASCII.GetString(subAry);
            _State= TrimAtNull(_State);
            for (int i = 0; i < _StringLength; i++)
            {
                subAry[i] = infoArray[index + i];
            }
            index += _StringLength;
            _City = System.Text.Encoding.ASCII.GetString(subAry);
            _City = TrimAtNull(_City);
            for (int i = 0; i < _StringLength; i++)
            {
                subAry[i] = infoArray[index + i];
            }
            index += _StringLength;
            _Company = System.Text.Encoding.ASCII.GetString(subAry);
            _Company = TrimAtNull(_Company);
            for (int i = 0; i < _StringLength; i++)
            {
                subAry[i] = infoArray[index + i];
            }
            index += _StringLength;
            _Building = System.Text.Encoding.ASCII.GetString(subAry);
            _Building = TrimAtNull(_Building);
            for (int i = 0; i < _StringLength; i++)
            {
                subAry[i] = infoArray[index + i];
            }
            index += _StringLength;
            _Room = System.Text.Encoding.ASCII.GetString(subAry);
            _Room = TrimAtNull(_Room);

            // After the seven strings the index is 503; one filler byte puts the USB IP at 504.
            index += 1;    // skip "filler"
            // usb IP address
            _UsbIpAddress = infoArray[index];
            _UsbIpAddress |= ((ulong)infoArray[index + 1]) << 8;
            _UsbIpAddress |= ((ulong)infoArray[index + 2]) << 16;
            _UsbIpAddress |= ((ulong)infoArray[index + 3]) << 24;
            index += 4;
            // usb mac address
            for (int i = 0; i < C1LocatorCommon.MacAddressLength; i++)
            {
                _UsbMacAddress[i] = infoArray[index + i];
            }
            index += C1LocatorCommon.MacAddressLength;

            _Flags = infoArray[index];
            // The step of 2 covers Flags plus one more byte, leaving the index at 516; the index
            // is not used after this.
            index += 2;
        }
    }

    /// <summary>
    /// Host block embedded in a Converge discovery record. The parsing constructor consumes 30
    /// bytes from the caller's array and moves the caller's index past them, which keeps
    /// ConvergeDeviceInfo aligned with the fields that follow.
    /// </summary>
    internal class ConvergeDevice
    {
        /// <summary>
        /// 21-byte name field; with the 9 bytes before it, the block is 30 bytes long.
        /// </summary>
        private const int _StringLength = 21;	// again, assumes char and not unicode

        private string _Name = string.Empty;

        private byte _TypeId;
        private byte _DeviceId;
        private ulong _SerialNumber;
        private byte _ControlMaster;

        /// <summary>
        /// Leaves all numbers at zero and Name empty; it is used as the placeholder in
        /// ConvergeDeviceInfo before a record is parsed.
        /// </summary>
        internal ConvergeDevice()
        {
        }
        internal ConvergeDevice(byte[] infoArray, ref int offset)
        {
            SetArrayData(infoArray, ref offset);
        }

        internal byte TypeId { get { return _TypeId; } }
        internal byte DeviceId { get { return _DeviceId; } }
        internal ulong SerialNumber { get { return _SerialNumber; } }
        internal byte ControlMaster { get { return _ControlMaster; } }
        internal string Name { get { return _Name; } }

        /// <summary>
        /// sets array
        /// </summary>
        /// <param name="offset">should be passed in as the starting point and 
        ///   returned as the ending point for this item</param>
        private void SetArrayData(byte[] infoArray, ref int offset)
        {
            // Offsets are relative to the incoming offset: type at +0, device at +1, two filler
            // bytes, serial at +4, control master at +8 and name at +9 to +29.
            _TypeId = infoArray[offset]; offset += 1;
            _DeviceId = infoArray[offset]; offset += 1;
            offset += 2;    // skip "filler"
            // The serial number is big-endian, unlike the IP addresses in ConvergeDeviceInfo:
            // bytes 0x00, 0x01, 0x02, 0x03 give 0x00010203.
            _SerialNumber = ((ulong)infoArray[offset]) << 24;
            _SerialNumber |= ((ulong)infoArray[offset + 1]) << 16;
            _SerialNumber |= ((ulong)infoArray[offset + 2]) << 8;
            _SerialNumber |= infoArray[offset + 3];
            offset += 4;
            _ControlMaster = infoArray[offset]; offset += 1;
            byte[] subAry = new byte[_StringLength];
            for (int i = 0; i < _StringLength; i++)
            {
                subAry[i] = infoArray[offset + i];
            }
            offset += _StringLength;
            _Name = System.Text.Encoding.ASCII.GetString(subAry);               //  this string should be null-terminated
            _Name = TrimAtNull(_Name);
        }

        private static string TrimAtNull(string value)
        {
            int end = value.IndexOf('\0');
            return end >= 0 ? value.Substring(0, end) : value;
        }
    }

    /// <summary>
    /// Parses an Interact discovery reply, a 131-byte layout read from offset 0. Type is at 0,
    /// device at 1, name at 2 to 18, serial at 19 to 22, IP at 23 to 26, MAC at 27 to 32, company
    /// at 33 to 65, location at 66 to 98, room at 99 to 129 and unit flags at 130. A shorter array
    /// throws IndexOutOfRangeException during construction.
    /// </summary>
    internal class InteractDeviceInfo
    {
        private byte _TypeId;
        private byte _DeviceId;
        private string _Name = string.Empty;
        private ulong _SerialNumber;
        private ulong _IPAddress;
        private byte[] _MacAddress = new byte[C1LocatorCommon.MacAddressLength];
        private string _Company = string.Empty;
        private string _Location = string.Empty;
        private string _Room = string.Empty;
        private byte _UnitFlags;

        /// <summary>
        /// Widths of the fixed text fields: 17 for the name, 33 for company and location, and 31
        /// for room.
        /// </summary>
        private const int _LabalLength = 17;
        private const int _LongLocationLength = 33;
        private const int _ShortLocationLength = 31;

        /// <summary>
        /// All parsing happens here; unlike ConvergeDeviceInfo, there is no method to re-parse an
        /// existing instance.
        /// </summary>
        public InteractDeviceInfo(byte[] data)
        {
            SetArrayData(data);
        }

        internal byte TypeId { get { return _TypeId; } }
        internal byte DevId { get { return _DeviceId; } }
        internal string Name { get { return _Name; } }
        internal ulong SerialNumber { get { return _SerialNumber; } }
        internal ulong IpAddress { get { return _IPAddress; } }
        internal byte[] MacAddress { get { return _MacAddress; } }
        internal string Company { get { return _Company; } }
        internal string Location { get { return _Location; } }
        internal string Room { get { return _Room; } }
        internal byte UnitFlags { get { return _UnitFlags; } }

        private void SetArrayData(byte[] infoArray)
        {
            int index = 0;

            _TypeId = infoArray[index];
            index++;
            _DeviceId = infoArray[index];
            index++;
            byte[] subAry = new byte[_LabalLength];
            for (int i = 0; i < _LabalLength; i++)
            {
                subAry[i] = infoArray[index + i];
            }
            index += _LabalLength;
            _Name = System.Text.Encoding.ASCII.GetString(subAry);            //  this string should be null-terminated
            _Name = TrimAtNull(_Name);
            // The serial number is little-endian here, the reverse of ConvergeDevice: bytes 0x03,
            // 0x02, 0x01, 0x00 give 0x00010203.
            _SerialNumber = infoArray[index];
            _SerialNumber |= ((ulong)infoArray[index + 1]) << 8;
            _SerialNumber |= ((ulong)infoArray[index + 2]) << 16;
            _SerialNumber |= ((ulong)infoArray[index + 3]) << 24;
            index += 4;
            // The IP address is big-endian here, while ConvergeDeviceInfo reads its addresses
            // little-endian: bytes 192, 168, 1, 10 give 0xC0A8010A.
            _IPAddress = ((ulong)infoArray[index]) << 24;
            _IPAddress |= ((ulong)infoArray[index + 1]) << 16;
            _IPAddress |= ((ulong)infoArray[index + 2]) << 8;
            _IPAddress |= infoArray[index + 3];
            index += 4;
            for (int i = 0; i < C1LocatorCommon.MacAddressLength; i++)
            {
                _MacAddress[i] = infoArray[index + i];
            }
            index += C1LocatorCommon.MacAddressLength;
            subAry = new byte[_LongLocationLength];
            for (int i = 0; i < _LongLocationLength; i++)
            {
                subAry[i] = infoArray[index + i];
            }
            index += _LongLocationLength;
            _Company = System.Text.Encoding.ASCII.GetString(subAry);            //  this string should be null-terminated
            _Company = TrimAtNull(_Company);
            // The 33-byte buffer from Company is reused for Location; every byte is overwritten
            // before decoding.
            for (int i = 0; i < _LongLocationLength; i++)
            {
                subAry[i] = infoArray[index + i];
            }
            index = index + _LongLocationLength;
            _Location = System.Text.Encoding.ASCII.GetString(subAry);            //  this string should be null-terminated
            _Location = TrimAtNull(_Location);
            // Room is shorter, so a fresh 31-byte buffer is made and the decoded room covers
            // exactly its own field.
            subAry = new byte[_ShortLocationLength];
            for (int i = 0; i < _ShortLocationLength; i++)
            {
                subAry[i] = infoArray[index + i];
            }
            index = index + _ShortLocationLength;
            _Room = System.Text.Encoding.ASCII.GetString(subAry);                //  this string should be null-terminated
            _Room = TrimAtNull(_Room);
            // Unit flags sit at offset 130, the last byte read.
            _UnitFlags = infoArray[index];
            index++;
        }

        private static string TrimAtNull(string value)
        {
            int end = value.IndexOf('\0');
            return end >= 0 ? value.Substring(0, end) : value;
        }
    }
}
