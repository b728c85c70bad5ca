/*
 * Encodes and decodes a framed text packet. Each header number is written as fixed-width character
 * text between a start-of-frame byte and an end-of-frame byte, followed by a counted payload. The
 * constructor runs SetDefaults, which fixes the field widths, the initial values and
 * _MinimumPacketLength before any other call. GetDataStream turns the current fields into bytes
 * and SetDataFromStream fills them back from received bytes; both step a shared running index
 * through the same field order using the CopyToArray and CopyFromArray helpers.
 * OutputTranslatedString formats the fields, with a per-command breakdown of the payload, and
 * sends the text to the debug log.
 */
using System;

namespace ObveBex
{
    /// <summary>
    /// Holds one packet's header values together with the width in bytes each field takes on the
    /// wire. One instance's state is shared by encoding, decoding and logging, so parsing into an
    /// instance overwrites what a later GetDataStream will send.
    /// </summary>
    public class CommPacketStructure
    {
        /// <summary>
        /// Marker byte that GetDataStream writes first and SetDataFromStream requires as the first
        /// byte of a stream; SetDefaults sets it to 0x01.
        /// </summary>
        private byte _StartOfFrame;
        private ushort _Revision;
        private ushort _AuthenticationKey;
        /// <summary>
        /// Written as its characters with no padding or trimming, so its length must equal
        /// _SourceAddresssBytesPerField (12) for the encoded bytes to fit the buffer and line up
        /// with the parser's fixed offsets.
        /// </summary>
        private string _SourceAddresss;
        private string _DestinationAddress;
        private byte _CommandType;
        private byte _PacketType;
        private byte _Status;
        private byte _Response;
        /// <summary>
        /// Encoded by GetDataStream but skipped by SetDataFromStream, so after a parse it keeps
        /// whatever value it had before.
        /// </summary>
        private byte _CommandFormat;
        private ushort _PacketIdNumber;
        private ushort _SerialCommandId;
        private ushort _TotalPages;
        private ushort _PageNumber;
        /// <summary>
        /// Payload text sent one byte per character. After SetDataFromStream it holds exactly as
        /// many characters as the length field counted, which includes the trailing '\0' when the
        /// sender wrote one.
        /// </summary>
        private string _PayloadData;
        /// <summary>
        /// Never read from a stream; SetDataFromStream compares its current value (0x02 by default)
        /// against the last nonzero byte it receives.
        /// </summary>
        private byte _EndOfFrame;


        /// <summary>
        /// Field widths in bytes, set once in SetDefaults and used to size the buffer and step the
        /// parse offset. Numeric fields travel as that many characters of text. The start and end
        /// widths only enter the minimum-length sum, because those two marker bytes are written and
        /// read directly.
        /// </summary>
        private uint _StartOfFrameBytesPerField;
        private uint _RevisionBytesPerField;
        private uint _AuthenticationKeyBytesPerField;
        private uint _SourceAddresssBytesPerField;
        private uint _DestinationAddressBytesPerField;
        private uint _CommandTypeBytesPerField;
        private uint _PacketTypeBytesPerField;
        private uint _StatusBytesPerField;
        private uint _ResponseBytesPerField;
        private uint _CommandFormatBytesPerField;
        private uint _PacketIdNumberBytesPerField;
        private uint _SerialCommandIdBytesPerField;
        private uint _TotalPagesBytesPerField;
        private uint _PageNumberBytesPerField;
        private uint _PayloadLengthBytesPerField;
        private uint _EndOfFrameBytesPerField;
        /// <summary>
        /// Sum of every width, 67 with the defaults. It is both the size of a packet with an empty
        /// payload and the shortest stream SetDataFromStream accepts.
        /// </summary>
        private uint _MinimumPacketLength;

        /// <summary>
        /// Line separator appended after every line of the logged text.
        /// </summary>
        private string _Nl = System.Environment.NewLine;

        /// <summary>
        /// SetDefaults must run here because CalculatePacketLength and PayloadIsEmpty read
        /// _PayloadData.Length and _MinimumPacketLength, which it initialises.
        /// </summary>
        public CommPacketStructure()
        {
            SetDefaults();

        }

        ~CommPacketStructure()
        {

        }

        /// <summary>
        /// Plain accessors. SetDataFromStream assigns CommandType, PacketType, Status and Response
        /// through these properties, which has the same effect as writing the fields.
        /// </summary>
        public byte CommandType
        {
            get { return _CommandType; }
            set { _CommandType = value; }
        }

        public byte PacketType
        {
            get { return _PacketType; }
            set { _PacketType = value; }
        }

        public byte Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        public byte Response
        {
            get { return _Response; }
            set { _Response = value; }
        }

        public ushort Revision
        {
            get { return _Revision; }
            set { _Revision = value; }
        }

        /// <summary>
        /// Whatever is set here is sent as-is by GetDataStream, which adds the length prefix and
        /// terminator itself. The caller should not append its own '\0'.
        /// </summary>
        public string PayloadData
        {
            get { return _PayloadData; }
            set { _PayloadData = value; }
        }

        /// <summary>
        /// Builds the wire bytes in fixed order: start byte, the numeric header fields as text, the
        /// two addresses, the payload length, the payload, an optional 0x00 terminator, then the
        /// end byte. The index passed by ref is how each helper continues where the previous one
        /// stopped.
        /// </summary>
        public byte[] GetDataStream()
        {
            int index = 0;

            // Sized from the declared widths, so the buffer fits only when each number's text and
            // each address is exactly as long as its field width. Longer text makes a later write
            // run past the end and throws IndexOutOfRangeException.
            byte[] destination = new byte[CalculatePacketLength()];

            // The start byte is stored raw rather than converted to digit text like the other
            // numeric fields.
            destination[index++] = _StartOfFrame;
            // Revision 3 with width 4 is handed to C1Packet.ConvertNumberToString together with
            // the digit count of "3" (1), and the returned characters become bytes.
            CopyToArray(ref destination, ref index, _Revision,             _RevisionBytesPerField);
            CopyToArray(ref destination, ref index, _AuthenticationKey,    _AuthenticationKeyBytesPerField);
            // The addresses are copied straight from their strings; SetDefaults gives them the
            // width-12 text that C1Packet.ConvertNumberToString returns for zero.
            CopyToArray(ref destination, ref index, _SourceAddresss);
            CopyToArray(ref destination, ref index, _DestinationAddress);
            // These byte fields widen to ushort, which selects the numeric overload that writes
            // them as text of the given width.
            CopyToArray(ref destination, ref index, _CommandType,          _CommandTypeBytesPerField);
            CopyToArray(ref destination, ref index, _PacketType,           _PacketTypeBytesPerField);
            CopyToArray(ref destination, ref index, _Status,               _StatusBytesPerField);
            CopyToArray(ref destination, ref index, _Response,             _ResponseBytesPerField);
            CopyToArray(ref destination, ref index, _CommandFormat,        _CommandFormatBytesPerField);
            CopyToArray(ref destination, ref index, _PacketIdNumber,       _PacketIdNumberBytesPerField);
            CopyToArray(ref destination, ref index, _SerialCommandId,      _SerialCommandIdBytesPerField);
            CopyToArray(ref destination, ref index, _TotalPages,           _TotalPagesBytesPerField);
            CopyToArray(ref destination, ref index, _PageNumber,           _PageNumberBytesPerField);
            // PayloadIsEmpty is true both for an empty string and for text made only of '0'
            // characters. In both cases the length field counts just the characters and no
            // terminator is added. For example, "00" is sent as length 2 followed by the two
            // bytes.
            if (PayloadIsEmpty())
            {
                CopyToArray(ref destination, ref index, (ushort)_PayloadData.Length, _PayloadLengthBytesPerField);
                CopyToArray(ref destination, ref index, _PayloadData);

            }
            else
            {
                // The length field counts the 0x00 terminator too. For example, "ABC" is sent with
                // length 4, then 'A','B','C',0x00, making a 71-byte packet.
                CopyToArray(ref destination, ref index, (ushort)(_PayloadData.Length + 1), _PayloadLengthBytesPerField);
                CopyToArray(ref destination, ref index, _PayloadData);
                destination[index++] = 0x00; // Inlcude payload terminating byte.
            }

            // The index is not advanced, because when every field had its stated width this is
            // already the last slot of the buffer.
            destination[index] = _EndOfFrame;

            return destination;
        }

        /// <summary>
        /// Returns false and leaves every field unchanged when the stream is null, shorter than 67
        /// bytes, or lacks the frame markers. Once the markers match it always returns true, even
        /// if a numeric field fails to parse and is set to 0.
        /// </summary>
        public bool SetDataFromStream(byte[] dataStream)
        {
            bool parsedSuccessully = true;

            // The null test comes first, and || short-circuits, so Length is never read on a null
            // stream.
            if (dataStream == null || dataStream.Length < _MinimumPacketLength)
            {
                parsedSuccessully = false;
            }

            if (parsedSuccessully)
            {
                int endIndex = dataStream.Length - 1;
                // Zero bytes after the end marker are tolerated, so a receive buffer padded with
                // trailing zeros still validates. The loop stops at index 0, so it never reads
                // below the array.
                for (; endIndex > 0 && dataStream[endIndex] == 0x00; endIndex--) ;  // Find the last nonNull index.
                // Only the frame bytes are checked; the content between them is not validated
                // here.
                if (dataStream[0] != _StartOfFrame || dataStream[endIndex] != _EndOfFrame)
                {
                    parsedSuccessully = false;
                }
            }

            if (parsedSuccessully)
            {
                int offset = 0;

                // Start of frame value was already validated above in first block.
                _StartOfFrame = dataStream[offset++];
                // Each numeric field is read as its width in characters and parsed as decimal
                // text. For example, the four bytes "0003" give Revision 3.
                _Revision = CopyFromArray(ref dataStream, ref offset, _RevisionBytesPerField);
                _AuthenticationKey = CopyFromArray(ref dataStream, ref offset, _AuthenticationKeyBytesPerField);
                // The (int) cast selects the overload that returns the raw characters rather than
                // parsing a number, which is how the 12-byte addresses come back as text.
                _SourceAddresss = CopyFromArray(ref dataStream, ref offset,(int)_SourceAddresssBytesPerField);
                _DestinationAddress = CopyFromArray(ref dataStream, ref offset, (int)_DestinationAddressBytesPerField);
                CommandType = (byte)CopyFromArray(ref dataStream, ref offset, _CommandTypeBytesPerField);
                PacketType = (byte)CopyFromArray(ref dataStream, ref offset, _PacketTypeBytesPerField);
                Status = (byte)CopyFromArray(ref dataStream, ref offset, _StatusBytesPerField);
                Response = (byte)CopyFromArray(ref dataStream, ref offset, _ResponseBytesPerField);
                // The command format byte is stepped over without being read.
                offset = (int)(offset + _CommandFormatBytesPerField);
                _PacketIdNumber = CopyFromArray(ref dataStream, ref offset, _PacketIdNumberBytesPerField);
                _SerialCommandId = CopyFromArray(ref dataStream, ref offset, _SerialCommandIdBytesPerField);
                _TotalPages = CopyFromArray(ref dataStream, ref offset, _TotalPagesBytesPerField);
                _PageNumber = CopyFromArray(ref dataStream, ref offset, _PageNumberBytesPerField);
                // Width-4 text such as "0004" gives 4, and that count drives the next read.
                ushort payloadDataLength = CopyFromArray(ref dataStream, ref offset, _PayloadLengthBytesPerField);
                // A ushort argument binds to the int-length overload, so the payload comes back as
                // text. Reading stops at the array end, so a length larger than what remains just
                // yields a shorter string. The end marker is never read.
                PayloadData = CopyFromArray(ref dataStream, ref offset, payloadDataLength);
            }

            return parsedSuccessully;
        }

        /// <summary>
        /// Builds a readable dump of the packet and writes it with logger.Debug. The returned
        /// string is always empty, so the text can only be found in the log. With verbose set, the
        /// key, revision, addresses, command format, packet IDs and paging fields are added.
        /// </summary>
        public string OutputTranslatedString(bool incoming, bool verbose=false)
        {
            Slf.ILogger logger = Slf.LoggerService.GetLogger();

            String result = incoming ? "Incoming Data:"+ _Nl: "Outgoing Data:"+_Nl;
            result += String.Format("Start Of Frame      = 0x{0:X2}{1}", _StartOfFrame, _Nl);
            if (verbose)
            {
                result += String.Format("Authentication Key  = {0}{1}", _AuthenticationKey, _Nl);
                result += String.Format("Revision            = {0}{1}", _Revision, _Nl);
                // An empty address is shown as the word Empty; the default all-zero width text is
                // shown as is.
                result += String.Format("Source Address      = {0}{1}", (_SourceAddresss == string.Empty ? "Empty" : _SourceAddresss), _Nl);
                result += String.Format("Destination Address = {0}{1}", (_DestinationAddress == string.Empty ? "Empty" : _DestinationAddress), _Nl);
            }
            // The command type is shown by its enum name with "Cmd" removed, so a TELNETCmd value
            // prints TELNET. A value with no enum member prints as its number.
            result += String.Format("Command Type        = {0}{1}", ((DorbeMex.Constants.EPayloadType)_CommandType).ToString().Replace("Cmd", ""), _Nl);
            result += String.Format("Packet Type         = {0}{1}", ConvertPacketType(), _Nl);
            result += String.Format("Status              = {0}{1}", ConvertStatus(), _Nl);
            result += String.Format("Response            = {0}{1}", ConvertResponse(), _Nl);
            if (verbose)
            {
                result += String.Format("Command Format      = {0}{1}", _CommandFormat, _Nl);
                result += String.Format("Packet ID Number    = {0}{1}", _PacketIdNumber, _Nl);
                result += String.Format("Serial Command ID   = {0}{1}", _SerialCommandId, _Nl);
                result += String.Format("Total Pages         = {0}{1}", _TotalPages, _Nl);
                result += String.Format("Page Number         = {0}{1}", _PageNumber, _Nl);
            }
            // This is the character count of the stored payload, which after parsing includes a
            // received '\0'. For example, "ABC" followed by the terminator shows 4.
            result += String.Format("Payload Length      = {0}{1}", _PayloadData.Length, _Nl);
            result += String.Format("Payload Data        = {0}", _Nl);
            // The payload text depends on the command type, and most decoders expect a payload
            // long enough for their fixed fields; a shorter one is logged as its raw text.
            string payload;
            try
            {
                payload = ConvertPayloadData();
            }
            catch (ArgumentOutOfRangeException)
            {
                // Trim('\0') drops the terminator so the raw text prints cleanly.
                payload = String.Format("                      {0}{1}", _PayloadData.Trim('\0'), _Nl);
            }
            payload += String.Format("End Of Frame        = 0x{0:X2}{1}{1}", _EndOfFrame, _Nl);
            // Packets whose command type is TELNET are formatted but not logged.
            if (_CommandType != (byte)DorbeMex.Constants.EPayloadType.TELNETCmd)
            {
                logger.Debug(result + payload);
            }

            return String.Empty;
        }

        /// <summary>
        /// The result is 67 plus the payload length, plus 1 for the terminator unless
        /// PayloadIsEmpty is true. For example, "ABC" gives 67+3+1 = 71, while "" gives 67 and
        /// "000" gives 70. This follows the same rule GetDataStream uses to write the bytes.
        /// </summary>
        private uint CalculatePacketLength()
        {
            uint packetLength = _MinimumPacketLength + (uint)_PayloadData.Length;
            if (!PayloadIsEmpty()) { packetLength++; }  // Payload terminating byte was inserted.
            return packetLength;
        }

        /// <summary>
        /// Maps the four EPacketType values to words; any other byte prints Unknown.
        /// </summary>
        private string ConvertPacketType()
        {
            switch (_PacketType)
            {
                 case (byte)DorbeMex.Constants.EPacketType.TypeRead:
                    return "Read";
                 case (byte)DorbeMex.Constants.EPacketType.TypeRequest:
                    return "Request";
                 case (byte)DorbeMex.Constants.EPacketType.TypeResponse:
                    return "Response";
                 case (byte)DorbeMex.Constants.EPacketType.TypeWrite:
                    return "Write";
                 default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// Chooses a decoder by command type. Each decoder slices _PayloadData at fixed character
        /// offsets and throws ArgumentOutOfRangeException when the payload is shorter than its
        /// fixed fields. A command type matching none of the cases gives an empty string.
        /// </summary>
        private string ConvertPayloadData()
        {
            string message = string.Empty;
            switch ((DorbeMex.Constants.EPayloadType)_CommandType)
            {
                case DorbeMex.Constants.EPayloadType.EPCmd:
                    message = OutputEPCmd();
                    break;
                case DorbeMex.Constants.EPayloadType.EPRCmd:
                    message = OutputEPR();
                    break;
                case DorbeMex.Constants.EPayloadType.EPCFCmd:
                    message = OutputEPCF();
                    break;
                 case DorbeMex.Constants.EPayloadType.MTXCmd:
                    message = OutputMT();
                    break;
                 case DorbeMex.Constants.EPayloadType.MTCFCmd:
                    message = OutputMTCF();
                    break;
                 case DorbeMex.Constants.EPayloadType.MCCFCmd:
                    message = OutputMCCF();
                    break;
                 case DorbeMex.Constants.EPayloadType.BOXCmd:
                    message = OutputBOX();
                    break;
                 case DorbeMex.Constants.EPayloadType.UPLOADCmd:
                    message = OutputUPLOAD();
                    break;
                 case DorbeMex.Constants.EPayloadType.DNLOADCmd:
                    message = OutputDNLOAD();
                    break;
                 case DorbeMex.Constants.EPayloadType.LOADSTATCmd:
                    message = OutputLOADSTAT();
                    break;
                 case DorbeMex.Constants.EPayloadType.FACTORYDEFAULTCmd:
                    message = OutputFACTORYDEFAULT();
                    break;
                 case DorbeMex.Constants.EPayloadType.RESETCmd:
                    message = OutputRESET();
                    break;
                 case DorbeMex.Constants.EPayloadType.VERSIONCmd:
                    message = OutputVERSION();
                    break;
                 case DorbeMex.Constants.EPayloadType.GPCmd:
                    message = OutputGP();
                    break;
                 case DorbeMex.Constants.EPayloadType.DISCOVERYCmd:
                    message = OutputDISCOVERY();
                    break;
                 case DorbeMex.Constants.EPayloadType.AUTHENTICATIONCmd:
                    message = OutputAUTHENTICATION();
                    break;
                 case DorbeMex.Constants.EPayloadType.WAITCmd:
                    message = OutputWAIT();
                    break;
                 case DorbeMex.Constants.EPayloadType.BCEPCmd:
                    message = OutputBCEP();
                    break;
                 case DorbeMex.Constants.EPayloadType.GPIOCmd:
                    message = OutputGPIO();
                    break;
                 case DorbeMex.Constants.EPayloadType.SHUTDOWNCmd:
                    message = OutputSHUTDOWN();
                    break;
                 case DorbeMex.Constants.EPayloadType.GPIOATUCmd:
                    message = OutputGPIOATU();
                    break;
                 // For this command a fixed note is shown instead of decoding the payload.
                 case DorbeMex.Constants.EPayloadType.ADVCMDTUCmd:
                    message += String.Format("                      No payload for this command.{0}", _Nl);
                    break;
                 case DorbeMex.Constants.EPayloadType.GPIOICmd:
                    message = OutputGPIOI();
                    break;
                 case DorbeMex.Constants.EPayloadType.BXCFCmd:
                    message = OutputBXCF();
                    break;
                 case DorbeMex.Constants.EPayloadType.DELFILECmd:
                    message = OutputDELFILE();
                    break;
                 case DorbeMex.Constants.EPayloadType.FILTERCmd:
                    message = OutputFILTER();
                    break;
                 case DorbeMex.Constants.EPayloadType.CLRMATRIXCmd:
                    message = OutputCLRMATRIX();
                    break;
                 // For these command types only a fixed note is shown; the payload is not decoded.
                 case DorbeMex.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                 case DorbeMex.Constants.EPayloadType.RAMPCmd:
                 case DorbeMex.Constants.EPayloadType.RAMPINFORMATIONCmd:
                 case DorbeMex.Constants.EPayloadType.VBOXTABLECmd:
                 case DorbeMex.Constants.EPayloadType.LEVELQUERYCmd:
                 case DorbeMex.Constants.EPayloadType.MFGCmd:
                 case DorbeMex.Constants.EPayloadType.DEFAULTCMDCmd:
                 case DorbeMex.Constants.EPayloadType.HEARTBEATCmd:
                 case DorbeMex.Constants.EPayloadType.TELNETCmd:
                    message += String.Format("                      Command not being converted at this time.{0}", _Nl);
                    break;
                default: break;
            }
            return message;
        }

        /// <summary>
        /// The response byte is shown as a plain decimal number.
        /// </summary>
        private string ConvertResponse()
        {
            return _Response.ToString();
        }

        /// <summary>
        /// StatusSuccess and StatusFailure get words; any other value prints as its decimal number.
        /// </summary>
        private string ConvertStatus()
        {
            switch (_Status)
            {
                case (byte)DorbeMex.Constants.EStatus.StatusSuccess:
                    return "Success";
                case (byte)DorbeMex.Constants.EStatus.StatusFailure:   
                    return "Failure";
                default:
                    return _Status.ToString();
            }
        }

        /// <summary>
        /// Despite the parameter name, this reads from the array. It gathers up to bytesPerField
        /// bytes as characters, stopping early at the array end, and parses them as an unsigned
        /// 16-bit decimal. The shared index moves past every byte it consumed.
        /// </summary>
        private UInt16 CopyFromArray(ref byte[] destination, ref int index, uint bytesPerField)
        {
            UInt16 returnValue = 0;
            string val = string.Empty;
            for (int i = 0; (i < bytesPerField) && (index < destination.Length); i++)
            {
                val += Convert.ToChar(destination[index++]);
            }
            try
            {
                // Text that is not a decimal number, is empty because the stream ran out, or
                // exceeds 65535 throws here. The exception is only logged and the field becomes 0,
                // so such errors never reach SetDataFromStream's return value.
                returnValue = Convert.ToUInt16(val);
            }
            catch (Exception ex)
            {

                 Slf.LoggerService.GetLogger().Debug(ex.Message);
            }
            return returnValue;
        }

        /// <summary>
        /// Reads up to length bytes as characters, mapping each byte value to the char with the
        /// same code. It stops at the array end rather than throwing.
        /// </summary>
        private string CopyFromArray(ref byte[] destination, ref int index, int length)
        {
            string val = string.Empty;
            for (int i = 0; (i < length) && (index < destination.Length); i++)
            {
                val += Convert.ToChar(destination[index++]);
            }
            return val;
        }

        /// <summary>
        /// The conversion to text of width bytesPerField is done by C1Packet.ConvertNumberToString.
        /// Its third argument is the number's decimal digit count, for example 1 for 3 and 2 for
        /// 12.
        /// </summary>
        private void CopyToArray(ref byte[] destination, ref int index, ushort val, uint bytesPerField)
        {
            char[] cAry = C1Packet.ConvertNumberToString(val, bytesPerField, val.ToString().Length).ToCharArray();
            CopyToArray(ref destination, ref index, cAry);
        }

        /// <summary>
        /// Passes the string's characters on unchanged, so the caller controls the exact width.
        /// </summary>
        private void CopyToArray(ref byte[] destination, ref int index,string val)
        {
            char[] cAry = val.ToCharArray();
            CopyToArray(ref destination, ref index, cAry);
        }

        /// <summary>
        /// Writes one byte per character and advances the shared index. There is no bounds check
        /// beyond the array's own, so a write past the end throws.
        /// </summary>
        private void CopyToArray(ref byte[] destination, ref int index, char[] cAry)
        {
            for (int i = 0; i < cAry.Length; i++)
            {
                destination[index++] = (byte)cAry[i];
            }
        }

        /// <summary>
        /// This is the only decoder that checks the length before slicing. A payload under 4
        /// characters is shown wholly as the message, so this decoder never triggers the raw-text
        /// fallback.
        /// </summary>
        private string OutputAUTHENTICATION()
        {
            int index = 0;
            string message = string.Empty;

            if (_PayloadData.Length >= index + 4)
            {
                message += String.Format("                      Message Length   = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
                index += 4;
            }
            message += String.Format("                      Message          = {0}{1}", _PayloadData.Substring(index).Trim('\0'), _Nl);

            return message;
        }

        /// <summary>
        /// The fixed fields take 4+2+4+4+2+10+4 = 30 characters. The remainder, with '\0' trimmed
        /// from both ends, is the message; the shown message length is not used to bound it.
        /// </summary>
        private string OutputBCEP()
        {
            int index = 0;
            string message = string.Empty;
            message += String.Format("                      Box Number       = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      End Point Type   = {0}{1}", _PayloadData.Substring(index, 2), _Nl);
            index += 2;
            message += String.Format("                      End Point Number = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Block Number     = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Parameter Number = {0}{1}", _PayloadData.Substring(index, 2), _Nl);
            index += 2;
            message += String.Format("                      Parameter Value  = {0}{1}", _PayloadData.Substring(index, 10), _Nl);
            index += 10;
            message += String.Format("                      Message Length   = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Message          = {0}{1}", _PayloadData.Substring(index).Trim('\0'), _Nl);

            return message;
        }

        /// <summary>
        /// The fixed fields take 4+4+2+4 = 14 characters. A payload of exactly 14 gives an empty
        /// message, and anything shorter throws to the raw-text fallback.
        /// </summary>
        private string OutputBOX()
        {
            int index = 0;
            string message = string.Empty;
            message += String.Format("                      Box Number       = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Block Number     = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Parameter Number = {0}{1}", _PayloadData.Substring(index, 2), _Nl);
            index += 2;
            message += String.Format("                      Message Length   = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Message          = {0}{1}", _PayloadData.Substring(index).Trim('\0'), _Nl);

            return message;
        }

        /// <summary>
        /// Only a 4-character length precedes the message, so at least 4 payload characters are
        /// required.
        /// </summary>
        private string OutputBXCF()
        {
            int index = 0;
            string message = string.Empty;
            message += String.Format("                      Message Length   = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Message          = {0}{1}", _PayloadData.Substring(index).Trim('\0'), _Nl);

            return message;
        }

        /// <summary>
        /// The layout matches OutputBXCF: a 4-character length, then the message.
        /// </summary>
        private string OutputCLRMATRIX()
        {
            int index = 0;
            string message = string.Empty;
            message += String.Format("                      Message Length   = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Message          = {0}{1}", _PayloadData.Substring(index).Trim('\0'), _Nl);

            return message;
        }

        /// <summary>
        /// A 4-character box number and a 4-character length are read first, so the payload needs
        /// at least 8 characters.
        /// </summary>
        private string OutputFACTORYDEFAULT()
        {
            int index = 0;
            string message = string.Empty;
            message += String.Format("                      Box Number       = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Message Length   = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Message          = {0}{1}", _PayloadData.Substring(index).Trim('\0'), _Nl);

            return message;
        }

        /// <summary>
        /// The fixed fields are box 4, file type 2 and length 4, 10 characters in all, the same
        /// layout OutputDNLOAD, OutputLOADSTAT and OutputUPLOAD read.
        /// </summary>
        private string OutputDELFILE()
        {
            int index = 0;
            string message = string.Empty;
            message += String.Format("                      Box Number       = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      File Type        = {0}{1}", _PayloadData.Substring(index, 2), _Nl);
            index += 2;
            message += String.Format("                      Message Length   = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Message          = {0}{1}", _PayloadData.Substring(index).Trim('\0'), _Nl);

            return message;
        }

        /// <summary>
        /// The fixed fields take 6+32+4 = 42 characters, the most of any decoder, so shorter
        /// payloads fall back to raw text.
        /// </summary>
        private string OutputDISCOVERY()
        {
            int index = 0;
            string message = string.Empty;
            message += String.Format("                      TCP Port Address = {0}{1}", _PayloadData.Substring(index, 6), _Nl);
            index += 6;
            message += String.Format("                      Status           = {0}{1}", _PayloadData.Substring(index, 32), _Nl);
            index += 32;
            message += String.Format("                      Message Length   = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Message          = {0}{1}", _PayloadData.Substring(index).Trim('\0'), _Nl);

            return message;
        }

        /// <summary>
        /// The layout matches OutputDELFILE: box 4, file type 2, length 4.
        /// </summary>
        private string OutputDNLOAD()
        {
            int index = 0;
            string message = string.Empty;
            message += String.Format("                      Box Number       = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      File Type        = {0}{1}", _PayloadData.Substring(index, 2), _Nl);
            index += 2;
            message += String.Format("                      Message Length   = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Message          = {0}{1}", _PayloadData.Substring(index).Trim('\0'), _Nl);

            return message;
        }

        /// <summary>
        /// A 4-character length is followed by the message.
        /// </summary>
        private string OutputEPCF()
        {
            int index = 0;
            string message = string.Empty;
            message += String.Format("                      Message Length   = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Message          = {0}{1}", _PayloadData.Substring(index).Trim('\0'), _Nl);

            return message;
        }

        /// <summary>
        /// The fixed fields take 2+4+4+2+10+4 = 26 characters. The layout is the same as OutputEPR,
        /// except that the separator is held in a local.
        /// </summary>
        private string OutputEPCmd()
        {
            string separator = _Nl;
            int index = 0;
            string message = string.Empty;
            message += String.Format("                      End Point Type   = {0}{1}", _PayloadData.Substring(index, 2), separator);
            index += 2;
            message += String.Format("                      End Point Number = {0}{1}", _PayloadData.Substring(index, 4), separator);
            index += 4;
            message += String.Format("                      Block Number     = {0}{1}", _PayloadData.Substring(index, 4), separator);
            index += 4;
            message += String.Format("                      Parameter Number = {0}{1}", _PayloadData.Substring(index, 2), separator);
            index += 2;
            message += String.Format("                      Parameter Value  = {0}{1}", _PayloadData.Substring(index, 10), separator);
            index += 10;
            message += String.Format("                      Message Length   = {0}{1}", _PayloadData.Substring(index, 4), separator);
            index += 4;
            message += String.Format("                      Message          = {0}{1}", _PayloadData.Substring(index).Trim('\0'), separator);

            return message;
        }

        /// <summary>
        /// The layout is the same 26-character one as OutputEPCmd.
        /// </summary>
        private string OutputEPR()
        {
            int index = 0;
            string message = string.Empty;
            message += String.Format("                      End Point Type   = {0}{1}", _PayloadData.Substring(index, 2), _Nl);
            index += 2;
            message += String.Format("                      End Point Number = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Block Number     = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Parameter Number = {0}{1}", _PayloadData.Substring(index, 2), _Nl);
            index += 2;
            message += String.Format("                      Parameter Value  = {0}{1}", _PayloadData.Substring(index, 10), _Nl);
            index += 10;
            message += String.Format("                      Message Length   = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Message          = {0}{1}", _PayloadData.Substring(index).Trim('\0'), _Nl);

            return message;
        }

        /// <summary>
        /// End point type is read as 4 characters and end point number as 2, followed by filter 2
        /// and length 4, 12 characters in all.
        /// </summary>
        private string OutputFILTER()
        {
            int index = 0;
            string message = string.Empty;
            message += String.Format("                      End Point Type   = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      End Point Number = {0}{1}", _PayloadData.Substring(index, 2), _Nl);
            index += 2;
            message += String.Format("                      Filter Number     = {0}{1}", _PayloadData.Substring(index, 2), _Nl);
            index += 2;
            message += String.Format("                      Message Length   = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Message          = {0}{1}", _PayloadData.Substring(index).Trim('\0'), _Nl);

            return message;
        }

        /// <summary>
        /// A 4-character event number and a 4-character length, 8 characters in all, precede the
        /// message.
        /// </summary>
        private string OutputGP()
        {
            int index = 0;
            string message = String.Empty;

            message += String.Format("                      Event Number     = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Message Length   = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Message          = {0}{1}", _PayloadData.Substring(index).Trim('\0'), _Nl);

            return message;
        }

        /// <summary>
        /// The fixed fields are box 4, connector 1, pin 2, state 1 and length 4, 12 characters in
        /// all.
        /// </summary>
        private string OutputGPIO()
        {
            int index = 0;
            string message = string.Empty;
            message += String.Format("                      Box Number        = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Output Connector  = {0}{1}", _PayloadData.Substring(index, 1), _Nl);
            index += 1;
            message += String.Format("                      Output Pin Number = {0}{1}", _PayloadData.Substring(index, 2), _Nl);
            index += 2;
            message += String.Format("                      Output Pin State  = {0}{1}", _PayloadData.Substring(index, 1), _Nl);
            index += 1;
            message += String.Format("                      Message Length    = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Message           = {0}{1}", _PayloadData.Substring(index).Trim('\0'), _Nl);

            return message;
        }

        /// <summary>
        /// A 4-character length is followed by the message.
        /// </summary>
        private string OutputGPIOATU()
        {
            int index = 0;
            string message = string.Empty;
            message += String.Format("                      Message Length   = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Message          = {0}{1}", _PayloadData.Substring(index).Trim('\0'), _Nl);

            return message;
        }

        /// <summary>
        /// The fixed fields are box 4, input connector 1 and length 4, 9 characters in all.
        /// </summary>
        private string OutputGPIOI()
        {
            int index = 0;
            string message = string.Empty;
            message += String.Format("                      Box Number       = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Input Connector  = {0}{1}", _PayloadData.Substring(index, 1), _Nl);
            index += 1;
            message += String.Format("                      Message Length   = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Message          = {0}{1}", _PayloadData.Substring(index).Trim('\0'), _Nl);

            return message;
        }

        /// <summary>
        /// The layout matches OutputDELFILE: box 4, file type 2, length 4.
        /// </summary>
        private string OutputLOADSTAT()
        {
            int index = 0;
            string message = string.Empty;
            message += String.Format("                      Box Number       = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      File Type        = {0}{1}", _PayloadData.Substring(index, 2), _Nl);
            index += 2;
            message += String.Format("                      Message Length   = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Message          = {0}{1}", _PayloadData.Substring(index).Trim('\0'), _Nl);

            return message;
        }

        /// <summary>
        /// A 4-character length is followed by the message.
        /// </summary>
        private string OutputMCCF()
        {
            int index = 0;
            string message = string.Empty;
            message += String.Format("                      Message Length   = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Message          = {0}{1}", _PayloadData.Substring(index).Trim('\0'), _Nl);

            return message;
        }

        /// <summary>
        /// The fixed fields take 2+4+2+4+2+6+4 = 24 characters and describe the input and output
        /// end points plus the attenuation.
        /// </summary>
        private string OutputMT()
        {
            int index = 0;
            string message = string.Empty;
            message += String.Format("                      End Point Type Input          = {0}{1}", _PayloadData.Substring(index, 2), _Nl);
            index += 2;
            message += String.Format("                      End Point Number Input        = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      End Point Type Output         = {0}{1}", _PayloadData.Substring(index, 2), _Nl);
            index += 2;
            message += String.Format("                      End Point Number Output       = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Cross Point Attenuation Type  = {0}{1}", _PayloadData.Substring(index, 2), _Nl);
            index += 2;
            message += String.Format("                      Cross Point Attenuation Value = {0}{1}", _PayloadData.Substring(index, 6), _Nl);
            index += 6;
            message += String.Format("                      Message Length                = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Message                       = {0}{1}", _PayloadData.Substring(index).Trim('\0'), _Nl);

            return message;
        }

        /// <summary>
        /// A 4-character length is followed by the message.
        /// </summary>
        private string OutputMTCF()
        {
            int index = 0;
            string message = string.Empty;
            message += String.Format("                      Message Length   = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Message          = {0}{1}", _PayloadData.Substring(index).Trim('\0'), _Nl);

            return message;
        }

        /// <summary>
        /// A 4-character box number and a 4-character length precede the message, 8 characters in
        /// all.
        /// </summary>
        private string OutputRESET()
        {
            int index = 0;
            string message = string.Empty;
            message += String.Format("                      Box Number       = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Message Length   = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Message          = {0}{1}", _PayloadData.Substring(index).Trim('\0'), _Nl);

            return message;
        }

        /// <summary>
        /// The layout matches OutputRESET: box 4, length 4.
        /// </summary>
        private string OutputSHUTDOWN()
        {
            int index = 0;
            string message = string.Empty;
            message += String.Format("                      Box Number       = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Message Length   = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Message          = {0}{1}", _PayloadData.Substring(index).Trim('\0'), _Nl);

            return message;
        }

        /// <summary>
        /// The layout matches OutputDELFILE: box 4, file type 2, length 4.
        /// </summary>
        private string OutputUPLOAD()
        {
            int index = 0;
            string message = string.Empty;
            message += String.Format("                      Box Number       = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      File Type        = {0}{1}", _PayloadData.Substring(index, 2), _Nl);
            index += 2;
            message += String.Format("                      Message Length   = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Message          = {0}{1}", _PayloadData.Substring(index).Trim('\0'), _Nl);

            return message;
        }

        /// <summary>
        /// The fixed fields are box 4, device type 2, device type number 2 and length 4, 12
        /// characters in all.
        /// </summary>
        private string OutputVERSION()
        {
            int index = 0;
            string message = string.Empty;
            message += String.Format("                      Box Number         = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Device Type        = {0}{1}", _PayloadData.Substring(index, 2), _Nl);
            index += 2;
            message += String.Format("                      Device Type Number = {0}{1}", _PayloadData.Substring(index, 2), _Nl);
            index += 2;
            message += String.Format("                      Message Length     = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Message            = {0}{1}", _PayloadData.Substring(index).Trim('\0'), _Nl);

            return message;
        }

        /// <summary>
        /// An 8-character delay and a 4-character length precede the message, 12 characters in all.
        /// </summary>
        private string OutputWAIT()
        {
            int index = 0;
            string message = string.Empty;
            message += String.Format("                      Delay(ms)        = {0}{1}", _PayloadData.Substring(index, 8), _Nl);
            index += 8;
            message += String.Format("                      Message Length   = {0}{1}", _PayloadData.Substring(index, 4), _Nl);
            index += 4;
            message += String.Format("                      Message          = {0}{1}", _PayloadData.Substring(index).Trim('\0'), _Nl);

            return message;
        }

        /// <summary>
        /// Returns true for an empty string and for any string made only of the character '0'. The
        /// first other character, including '\0', makes it false. For example, "" and "0000" are
        /// empty, while "0010" is not.
        /// </summary>
        private bool PayloadIsEmpty()
        {
            bool isEmpty = true;
            for (int i = 0; i < _PayloadData.Length; i++)
            {
                if (_PayloadData[i] != '0')
                {
                    isEmpty = false;
                    break;
                }
            }
            return isEmpty;
        }

        /// <summary>
        /// Sets every width, the initial field values and the minimum length. Every width must be
        /// set before the sum at the end, and the address widths before their default text is
        /// built.
        /// </summary>
        private void SetDefaults()
        {
           _StartOfFrameBytesPerField        = 1;
           _RevisionBytesPerField            = 4;
           _AuthenticationKeyBytesPerField   = 4;
           _SourceAddresssBytesPerField      = 12;
           _DestinationAddressBytesPerField  = 12;
           _CommandTypeBytesPerField         = 4;
           _PacketTypeBytesPerField          = 4;
           _StatusBytesPerField              = 2;
           _ResponseBytesPerField            = 2;
           _CommandFormatBytesPerField       = 1;
           _PacketIdNumberBytesPerField      = 4;
           _SerialCommandIdBytesPerField     = 4;
           _TotalPagesBytesPerField          = 4;
           _PageNumberBytesPerField          = 4;
           _PayloadLengthBytesPerField       = 4;
           _EndOfFrameBytesPerField          = 1;

            // These are the frame marker values SetDataFromStream validates against: start 0x01
            // and end 0x02.
            _StartOfFrame               = 0x01;
            _AuthenticationKey          = 0;
            _Revision                   = 3;
            // The default addresses are the width-12 text C1Packet.ConvertNumberToString returns
            // for zero with one digit.
            _SourceAddresss             = C1Packet.ConvertNumberToString(0, _SourceAddresssBytesPerField, 1);
            _DestinationAddress         = C1Packet.ConvertNumberToString(0, _DestinationAddressBytesPerField, 1);
            _CommandType                = 0;
            _PacketType                 = 0;
            _Status                     = 0;
            _Response                   = 0;
            _CommandFormat              = 0;
            _PacketIdNumber             = 0;
            _SerialCommandId            = 0;
            // A single packet is described as page 1 of 1.
            _TotalPages                 = 1;
            _PageNumber                 = 1;
            _PayloadData                = string.Empty;
            _EndOfFrame                 = 0x2;

            // The widths add up as 1+4+4+12+12+4+4+2+2+1+4+4+4+4+4+1 = 67. That is the length of
            // an empty-payload packet and the parse threshold, so changing any width moves both.
            _MinimumPacketLength=_StartOfFrameBytesPerField + 
                                _RevisionBytesPerField+
                                _AuthenticationKeyBytesPerField+
                                _SourceAddresssBytesPerField+
                                _DestinationAddressBytesPerField+
                                _CommandTypeBytesPerField+
                                _PacketTypeBytesPerField+
                                _StatusBytesPerField+
                                _ResponseBytesPerField+
                                _CommandFormatBytesPerField+
                                _PacketIdNumberBytesPerField+
                                _SerialCommandIdBytesPerField+
                                _TotalPagesBytesPerField+
                                _PageNumberBytesPerField+
                                _PayloadLengthBytesPerField+
                                _EndOfFrameBytesPerField;
        }
    }
}
