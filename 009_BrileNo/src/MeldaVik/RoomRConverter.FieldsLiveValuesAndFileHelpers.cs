/*
 * Holds the static state the converter fills (box devices, crosspoints, microphones, outputs, GPIO
 * events, macros and custom events) and the routines that turn it into text files or turn text
 * files back into command packets. The writers call CreateFile for the file prologue, write their
 * rows, sometimes write a middle section that closes one table and opens the next, and then call
 * FinishFile to write the table end and close the stream. The readers load a live-values file,
 * split it on '\n', and use AdvanceToTable to skip past the 'TABLE - START' marker and its column
 * header. They then convert each row until one containing 'END', turning each row into an SPacket
 * through CommandConverter.ConvertFromEpa and adding it to the caller's list. The key helpers
 * merge dictionary keys into ordered lists without duplicates, and those lists decide which files
 * get written.
 */
using BrileNo;
using RmrProtocol_V2;
using System;
using CMicrophone = BrileNo.CMicrophone;
using CommPacketStructure = ObveBex.CommPacketStructure;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace MeldaVik
{
    public partial class RoomRConverter
    {
        /// <summary>
        /// Folder that CreateFile joins with a backslash to every file name; it has to be set
        /// before any of the writers below run.
        /// </summary>
        private static string _DestinationDirectory = string.Empty;

        /// <summary>
        /// Box devices keyed by the packed value built in GetBoxDev and SetBoxDev, with the type in
        /// the upper 16 bits and the device id in the lower 16.
        /// </summary>
        private static Dictionary<UInt32, CBoxDev> _Boxdevs = new Dictionary<UInt32, CBoxDev>();
        /// <summary>
        /// The string-keyed lists are grouped by config preset name; GetConfigPresetKeys merges
        /// these keys to decide which _Run macro files WriteConfigPresetMacros creates.
        /// </summary>
        private static Dictionary<string, List<CMTX>> _Crosspoints = new Dictionary<string, List<CMTX>>();
        /// <summary>
        /// GetEndPointKeys merges these keys with the _Outputs keys, listing microphone keys first.
        /// </summary>
        private static Dictionary<string, List<CMicrophone>> _Microphones = new Dictionary<string, List<CMicrophone>>();
        private static Dictionary<string, List<COutputLine>> _Outputs = new Dictionary<string, List<COutputLine>>();

        private static Dictionary<string, List<object>> _Groups = new Dictionary<string, List<object>>();
        /// <summary>
        /// Pin definitions looked up by an action's EventID when WriteGpioToFile formats control
        /// rows; _GpioStatus plays the same role for status rows.
        /// </summary>
        private static Dictionary<UInt32, CGPIO> _GpioControl = new Dictionary<UInt32, CGPIO>();
        private static Dictionary<UInt32, CGPIO> _GpioStatus = new Dictionary<UInt32, CGPIO>();
        /// <summary>
        /// WriteGpioToFile indexes both action dictionaries with the same key, so a key it writes
        /// must exist in each one, or the indexer throws KeyNotFoundException.
        /// </summary>
        private static Dictionary<string, List<CEventAction>> _GpioControlActions = new Dictionary<string, List<CEventAction>>();
        private static Dictionary<string, List<CEventAction>> _GpioStatusActions = new Dictionary<string, List<CEventAction>>();
        /// <summary>
        /// Maps a macro file name to its rows; WriteMacrosToFile creates one file per key with no
        /// extension and writes each string on its own line.
        /// </summary>
        private static Dictionary<string, List<string>> _Macros = new Dictionary<string, List<string>>();
        /// <summary>
        /// Rows that WriteCustomEvents writes as they are, without adding a line break, so each
        /// entry has to carry its own; entries containing ',,' are skipped.
        /// </summary>
        private static List<string> _CustomEvents = new List<string>();
        /// <summary>
        /// Text written verbatim after the destination table header in the custom events file.
        /// </summary>
        private static string _CustomEventDestination = string.Empty;
        private static CKernel _MainObject = null;



        /// <summary>
        /// Writes the single GPIO text file: of all GPIO keys, only 'Audio_Config_1' produces
        /// output, under _GpioFileName with a .txt extension. The file holds an input table of
        /// control actions, then the middle section, then an output table of status actions, and
        /// ends with FinishFile. Each action's stored command bytes are parsed back into a packet
        /// and rendered as text by GetMacroString using did. The method stops at the first file
        /// that cannot be finished, and error keeps whatever the failing step set.
        /// </summary>
        private static bool WriteGpioToFile(ref EErrorCodes error, byte did)
        {
            var retVal = true;
            string line = string.Empty;
            byte[] ary = null;
            // GetGpioKeys lists control keys first and then status-only keys.
            foreach (string gpiokey in GetGpioKeys())
            {
                var Key = gpiokey;
                if (Key == "Audio_Config_1")
                {
                    // The preset key is swapped for the fixed GPIO file name, so the output name
                    // does not depend on the preset.
                    Key = _GpioFileName;
                    var fs = CreateFile(Key, ".txt", _GpioHeader, _GpioInputTableStart, _GpioInputTableHeader);
                    if (fs != null)
                    {

                        // Control rows come first; each starts with the pin's GPIO_OPC and
                        // GPIO_OPN, then the press/release code, then the rendered command.
                        foreach (var act in _GpioControlActions[gpiokey])
                        {
                            line = string.Format("{0},{1},", _GpioControl[act.EventID].GPIO_OPC, _GpioControl[act.EventID].GPIO_OPN);

                            // If PressAction the button will be held closed once the action is pressed
                            //   Ex. 'Button Pressed -- Action Performed -- Button Closed
                            // If ReleaseAction the button will be open once the action is pressed
                            //   Ex. 'Button Pressed -- Action Performed -- Button OPEN
                            if (act.EventType == (int)CEventAction.ActionType.PressAction)
                            {
                                line += "10,";
                            }
                            if (act.EventType == (int)CEventAction.ActionType.ReleaseAction)
                            {
                                line += "01,";
                            }
                            // pos is passed by reference as the start offset into Cmd and is reset
                            // to zero for each action, so every command is parsed from its first
                            // byte.
                            UInt32 pos = 0;
                            // For an action whose command is null or empty, nothing is written;
                            // the prefix built above is simply dropped.
                            if (act.EventCommand.Cmd != null && act.EventCommand.CmdLength >= 1)
                            {
                                var pckt = C1Packet.ByteArrayToPacket(act.EventCommand.Cmd, ref pos);
                                var tmp = String.Empty;
                                retVal = GetMacroString(pckt, ref tmp, ref error, did);
                                // IndexOf equals LastIndexOf when the text has zero or one line
                                // break, so a single-line macro is appended as returned. Two or
                                // more breaks mark a multi-line macro: '_Run' and a line break are
                                // added. For example, with NL standing for Environment.NewLine, 'A
                                // NL B NL' becomes 'A NL B NL _Run NL' after the prefix.
                                if (tmp.IndexOf(Environment.NewLine) == tmp.LastIndexOf(Environment.NewLine))
                                {
                                    line += tmp;
                                }
                                else
                                {
                                    //Add macro suffix for special filtering in RoomR
                                    tmp += "_Run";
                                    line = line + tmp + Environment.NewLine;
                                }
                                // The bytes go straight into the stream as UTF-8; nothing is
                                // flushed until FinishFile.
                                ary = Encoding.UTF8.GetBytes(line);
                                fs.Write(ary, 0, ary.Length);
                            }

                        }

                        // Closes the input table and opens the output table, so the status rows
                        // must come after this call.
                        WriteGpioMiddleFile(fs);
                        //and then the Status will be processed
                        foreach (var stat in _GpioStatusActions[gpiokey])
                        {
                            // Status actions with no stored command produce no row at all.
                            if (stat.EventCommand.Cmd != null && stat.EventCommand.CmdLength >= 1)
                            {
                                UInt32 pos = 0;
                                var pckt = C1Packet.ByteArrayToPacket(stat.EventCommand.Cmd, ref pos);

                                var tmp = String.Empty;
                                retVal = GetMacroString(pckt, ref tmp, ref error, did);
                                // Everything up to and including the first comma is cut off and
                                // the rest is trimmed, so 'CMD,Name NL' becomes 'Name'. When there
                                // is no comma, IndexOf gives -1 and Substring(0) keeps the whole
                                // text.
                                tmp = tmp.Substring(tmp.IndexOf(",") + 1);
                                tmp = tmp.Trim();

                                // The row holds the rendered text, then GPIO_OPC, then GPIO_OPN
                                // minus 8 (for example GPIO_OPN 11 is written as 3), and then the
                                // 1/0 state code added below.
                                line = string.Format("{0},{1},{2},", tmp, _GpioStatus[stat.EventID].GPIO_OPC, _GpioStatus[stat.EventID].GPIO_OPN - 8);

                                //If PressAction an 1 will be placed to indicate the button is to be GND
                                //If ReleaseAction then a 0 will be placed indicating the button is to be open
                                if (stat.EventType == (int)CEventAction.ActionType.PressAction)
                                {
                                    line += "1";
                                }
                                if (stat.EventType == (int)CEventAction.ActionType.ReleaseAction)
                                {
                                    line += "0";
                                }

                                // Unlike control rows, every status row always ends with a line
                                // break here.
                                line += Environment.NewLine;
                                ary = Encoding.UTF8.GetBytes(line);
                                fs.Write(ary, 0, ary.Length);

                            }

                        }

                    }
                    else
                    {
                        retVal = false;
                        error = EErrorCodes.FileCreationFailed;
                    }
                    // FinishFile writes the output table end and closes the stream; its result
                    // replaces retVal, and a false result ends the key loop.
                    retVal = FinishFile(fs, _GpioOutputTableEnd, ref error);
                    if (retVal == false)
                    {
                        break;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Writes one file per _Macros entry, named by the key with no extension. Each file holds
        /// the macro header, table start and column header, then the entry's lines, then the macro
        /// table end. A creation failure sets FileCreationFailed and the loop still moves on to the
        /// next entry. The return value reflects the last entry processed, or is true when _Macros
        /// is empty.
        /// </summary>
        private static bool WriteMacrosToFile(ref EErrorCodes error)
        {
            var retVal = true;

            foreach (var macroKvp in _Macros)
            {
                var fileStream = CreateFile(macroKvp.Key, "", _MacroHeader, _MacroTableStart, _MacroTableHeader);
                if (fileStream != null)
                {
                    foreach (var line in macroKvp.Value)
                    {
                        WriteToFile(fileStream, line);
                    }
                    retVal = FinishFile(fileStream, _MacroTableEnd, ref error);
                }
                else
                {
                    retVal = false;
                    error = EErrorCodes.FileCreationFailed;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Writes a '&lt;preset&gt;_Run' macro file for every key from GetConfigPresetKeys. For
        /// example, preset 'Audio_Config_2' gives the file 'Audio_Config_2_Run', holding an
        /// optional clear-matrix row, then the endpoint prefix followed by ',Audio_Config_2' and
        /// the endpoint suffix, then 'MTCF,Audio_Config_2_MTCF', then the GPIO prefix row. The
        /// method returns false with error set at the first file that cannot be created or
        /// finished.
        /// </summary>
        private static bool WriteConfigPresetMacros(ref EErrorCodes error)
        {
            var retVal = true;

            // Create preset_Run txt files
            foreach (var configKey in GetConfigPresetKeys())
            {
                var fileStream = CreateFile(configKey + "_Run", "", _MacroHeader, _MacroTableStart, _MacroTableHeader);
                if (fileStream != null)
                {
                    // Clear the matrix
                    if (configKey.Contains("Audio_Config"))
                    {
                        // tell the system the box is clearing, makes default macros easier to write
                        WriteToFile(fileStream, _ClearMatrixPrefix);
                    }


                    //row 1: SOLRORA-ActivateEP:  -- point at an XML file describing the endpoints to activate
                    WriteToFile(fileStream, string.Format("{0},{1}{2}", _EndPointFilePrefix, configKey, _EndPointFileNameSuffix));


                    //row 2: MTCF             -- point at the filename for the matrix to use
                    WriteToFile(fileStream, string.Format("{0},{1}_{2}", "MTCF", configKey, "MTCF"));

                    //row 3: SOLRORA-SendMTXCmd: -- post all crosspoints to the selected matrix.
                    WriteToFile(fileStream, string.Format("{0}", _GpioFilePrefix));


                    //close the file
                    retVal = FinishFile(fileStream, _MacroTableEnd, ref error);
                }
                else
                {
                    retVal = false;
                    error = EErrorCodes.FileCreationFailed;
                }
                // The first failure stops the loop, so the _Run files of the remaining presets are
                // not written.
                if (retVal == false)
                    break;

            }


            return retVal;
        }


        /// <summary>
        /// Writes the custom events file in this order: the event table from _CustomEvents, the
        /// middle section, then _CustomEventDestination as the body of the destination table, and
        /// finally FinishFile with the destination table end. The header argument is empty, so only
        /// the revision and timestamp lines come before the table start.
        /// </summary>
        private static bool WriteCustomEvents(ref EErrorCodes error)
        {
            var fileStream = CreateFile(_CustomEventsFileName, ".txt", string.Empty, _CustomEventsEventTableStart, _CustomEventsEventTableHeader);

            if (fileStream != null)
            {

                Byte[] ary = null;
                //then for each event store it onto the file

                foreach (var ckvp in _CustomEvents)
                {
                    // Entries containing two adjacent commas, meaning an empty field, are left out
                    // of the event table.
                    if (!ckvp.Contains(",,"))
                    {
                        ary = System.Text.Encoding.UTF8.GetBytes(ckvp);
                        fileStream.Write(ary, 0, ary.Length);
                    }
                }


                //Now write the middle file
                WriteCustomEventMiddleFile(fileStream);

                //Now write the MACRO STRING with the destination file name
                ary = System.Text.Encoding.UTF8.GetBytes(_CustomEventDestination);
                fileStream.Write(ary, 0, ary.Length);

            }
            else
            {
                error = EErrorCodes.FileCreationFailed;
            }

            // The method's result is whatever FinishFile returns when it writes the closing table
            // end and closes the stream.
            return FinishFile(fileStream, _CustomEventsDestinationTableEnd, ref error);
        }

        /// <summary>
        /// Reads an endpoint live-values file and appends one command packet per table row to
        /// commands. The whole file is read into memory, split into rows, and positioned past the
        /// table marker and its column header. Rows are then converted one by one until a row
        /// containing 'END' or the end of the file. A file without a table marker adds no packets
        /// and returns true; false comes only from a row conversion that returns false.
        /// </summary>
        private static bool GetEndPointCommands(byte boxType, byte did, string endpointLiveValues, ref List<C1Packet.SPacket> commands, ref EErrorCodes error)
        {
            var retval = true;

            var rows = new string[] { "" };
            
            var i=0;

            // load local file in buffer
            var fs = File.OpenRead(endpointLiveValues);
            if (fs == null)
            {
                retval = false;
                error = EErrorCodes.FileReadFailed;
            }

            // read & convert each line
            if (retval)
            {
                // The full length is read in one call and the stream is closed before parsing, so
                // the file is not held open during conversion.
                byte[] ary = new byte[fs.Length];
                fs.Read(ary, 0, ary.Length);

                fs.Close();
                // Splitting on '\n' alone leaves a trailing '\r' on each row of a CRLF file; the
                // decimal parsing in ConvertEPLine accepts it as trailing white space.
                rows = Encoding.UTF8.GetString(ary).Split('\n');
            }

            if (retval)
            {
                // find the start 
                i = AdvanceToTable(rows, i);

                // i already points past the column header here; with no table it equals
                // rows.Length and this loop is skipped.
                while (i < rows.Length)
                {
                    // Any row that contains 'END' anywhere in its text ends the table, not only a
                    // row that equals it.
                    if (rows[i].Contains("END"))
                    {
                        // reached the end
                        break;
                    }

                    // else convert the line
                    retval = ConvertEPLine(boxType, did, rows[i], ref commands, ref error);
                    if (retval == false)
                        break;

                    i++;
                }


            }

            return retval;
        }

        /// <summary>
        /// Turns one endpoint row of five comma-separated numbers (EP_EPT, EP_EPN, EP_BN, EP_PN,
        /// EP_PV in that order) into a command packet. The values fill a CEPCmd, its payload is
        /// wrapped in a CommPacketStructure marked as an EP command in progress, and ConvertFromEpa
        /// turns that data stream into an SPacket for the given box type and did. A row with fewer
        /// than five fields throws IndexOutOfRangeException, and a non-numeric field throws
        /// FormatException from Convert.ToDecimal.
        /// </summary>
        private static bool ConvertEPLine(byte boxType, byte did, string row, ref List<C1Packet.SPacket> commands, ref EErrorCodes error)
        {
            var retval = true;

            string[] parts = row.Split(',');

            // create vector
            var epCmd = new CEPCmd();
            epCmd.EP.EP_EPT = Convert.ToDecimal(parts[0]);
            epCmd.EP.EP_EPN = Convert.ToDecimal(parts[1]);
            epCmd.EP.EP_BN = Convert.ToDecimal(parts[2]);
            epCmd.EP.EP_PN = Convert.ToDecimal(parts[3]);
            epCmd.EP.EP_PV = Convert.ToDecimal(parts[4]);

            string payload = String.Empty;
            epCmd.GetEPACommandPayload(ref payload);

            var pstruct = new CommPacketStructure() { CommandType = (byte)BrileNo.Constants.EPayloadType.EPCmd, PacketType = (byte)BrileNo.Constants.EPacketType.CMD, Status = (byte)BrileNo.Constants.EMessagePacketStatus.CommandInProgress, PayloadData = payload };

            C1Packet.SPacket spacket;
            // ConvertFromEpa reads the serialized structure and reports through its bool whether
            // spacket holds a usable packet.
            retval = CommandConverter.ConvertFromEpa(boxType, did, pstruct.GetDataStream(), out spacket);

            // A row the converter rejects is dropped without setting error, and the true kept
            // below lets the caller's loop go on, so this method returns true unless it throws.
            if (retval)
            {
                commands.Add(spacket);
            }
            else
            {
                retval = true; // still discard the incorrect message
            }


            return retval;
        }

        /// <summary>
        /// Follows the same flow as ConvertEPLine for a matrix row of six numbers, which fill
        /// MTX_EPTI, MTX_EPNI, MTX_EPTO, MTX_EPNO, MTX_CPAT and MTX_CPAV in that order and are
        /// packed as an MTX command. As there, a rejected row is dropped and true is returned,
        /// while fewer than six fields throws IndexOutOfRangeException.
        /// </summary>
        private static bool ConvertMtxLine(byte boxType, byte did, string row, ref List<C1Packet.SPacket> commands, ref EErrorCodes error)
        {
            var retval = true;

            string[] parts = row.Split(',');

            // create vector
            var mtxCmd = new CMTXCmd();
            mtxCmd.MTX.MTX_EPTI = Convert.ToDecimal(parts[0]);
            mtxCmd.MTX.MTX_EPNI = Convert.ToDecimal(parts[1]);
            mtxCmd.MTX.MTX_EPTO = Convert.ToDecimal(parts[2]);
            mtxCmd.MTX.MTX_EPNO = Convert.ToDecimal(parts[3]);
            mtxCmd.MTX.MTX_CPAT = Convert.ToDecimal(parts[4]);
            mtxCmd.MTX.MTX_CPAV = Convert.ToDecimal(parts[5]);

            string payload = String.Empty;
            mtxCmd.GetEPACommandPayload(ref payload);

            var pstruct = new CommPacketStructure() {
                CommandType = (int) BrileNo.Constants.EPayloadType.MTXCmd,
                PacketType = (byte)BrileNo.Constants.EPacketType.CMD,
                Status = (byte)BrileNo.Constants.EMessagePacketStatus.CommandInProgress,
                PayloadData = payload
            };

            C1Packet.SPacket spacket;
            retval = CommandConverter.ConvertFromEpa(boxType, did, pstruct.GetDataStream(), out spacket);

            if (retval)
            {
                commands.Add(spacket);
            }
            else
            {
                retval = true;
            }

            return retval;
        }

        /// <summary>
        /// Returns the index of the first data row of the next table at or after startIndex: two
        /// past the row containing 'TABLE - START', which skips the marker and the column header
        /// after it. With no marker it returns rows.Length, so the callers' loops do nothing. For
        /// example, rows 'REV','TS','TABLE - START','COLS','1,2,3,4,5' scanned from 0 give 4, and
        /// the same rows without the marker give 5. A marker in the last row gives rows.Length + 1,
        /// which still stops those loops.
        /// </summary>
        private static int AdvanceToTable(string[] rows, int startIndex = 0)
        {
            var index = startIndex;

            for (var i = startIndex; i < rows.Length; i++)
            {
                if (rows[i].Contains("TABLE - START"))
                {
                    index = i + 2;
                    break;
                }
            }

            // A found marker always yields i + 2, which is greater than startIndex, so equality
            // means no marker was found.
            if (index == startIndex)
            {
                index = rows.Length;
            }

            return index;
        }

        /// <summary>
        /// Matrix counterpart of GetEndPointCommands: the same read, split and table scan, with
        /// each row converted by ConvertMtxLine.
        /// </summary>
        private static bool GetMatrixCommands(byte boxType, byte did, string matrixLiveValues, ref List<C1Packet.SPacket> commands, ref EErrorCodes error)
        {
            var retval = true;

            var rows = new string[] { "" };
            
            var i=0;

            // load local file in buffer
            var fs = File.OpenRead(matrixLiveValues);
            if (fs == null)
            {
                retval = false;
                error = EErrorCodes.FileReadFailed;
            }

            // read & convert each line
            if (retval)
            {
                byte[] ary = new byte[fs.Length];
                fs.Read(ary, 0, ary.Length);

                fs.Close();
                rows = Encoding.UTF8.GetString(ary).Split('\n');
            }

            if (retval)
            {
                // find the start 
                i = AdvanceToTable(rows, i);

                while (i < rows.Length)
                {
                    if (rows[i].Contains("END"))
                    {
                        // reached the end
                        break;
                    }

                    // else convert the line
                    retval = ConvertMtxLine(boxType, did, rows[i], ref commands, ref error);
                    if (retval == false)
                        break;

                    i++;
                }


            }

            return retval;
        }
        

        /// <summary>
        /// Loads all the box info from the filesystem and creates COMMAND packets to switch them
        /// </summary>
        /// <param name="boxType"></param>
        /// <param name="did"></param>
        /// <param name="boxLiveValues"></param>
        /// <param name="commands"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        private static bool GetBoxCommands(byte boxType, byte did, string boxLiveValues, ref List<C1Packet.SPacket> commands, ref EErrorCodes error)
        {
            var retval = true;

            var rows = new string[] { "" };
            
            var i=0;

            // load local file in buffer
            var fs = File.OpenRead(boxLiveValues);

            if (fs == null)
            {
                retval = false;
                error = EErrorCodes.FileReadFailed;
            }

            // read & convert each line
            if (retval)
            {
                byte[] ary = new byte[fs.Length];
                fs.Read(ary, 0, ary.Length);

                fs.Close();
                rows = Encoding.UTF8.GetString(ary).Split('\n');
            }

            if (retval)
            {
                // find the start 
                i = AdvanceToTable(rows, i);

                while (i < rows.Length)
                {
                    if (rows[i].Contains("END"))
                    {
                        // reached the end
                        break;
                    }

                    // else convert the line
                    retval = ConvertBoxLine(boxType, did, rows[i], ref commands, ref error);
                    if (retval == false)
                        break;

                    i++;
                }
            }

            return retval;
        }

        /// <summary>
        /// Converts one box row of four fields: three numbers for BOX_BXN, BOX_BN and BOX_PN, then
        /// the message text. BOX_MSGL is derived from the message's character count by
        /// ObveBexCommon.AdjustMSGL. The message is taken as it is, including any trailing '\r'
        /// left by the line split, and that character counts toward its length. Unlike the endpoint
        /// and matrix rows, no Status is set on the packet structure. A rejected row is dropped and
        /// true is returned.
        /// </summary>
        private static bool ConvertBoxLine(byte boxType, byte did, string row, ref List<C1Packet.SPacket> commands, ref EErrorCodes error)
        {
            var retval = true;

            string[] parts = row.Split(',');


            // create vector
            var boxCmd = new CBOXCmd();
            boxCmd.BOX.BOX_BXN = Convert.ToDecimal(parts[0]);
            boxCmd.BOX.BOX_BN = Convert.ToDecimal(parts[1]);
            boxCmd.BOX.BOX_PN = Convert.ToDecimal(parts[2]);
            boxCmd.BOX.BOX_MSG = parts[3];
            boxCmd.BOX.BOX_MSGL = ObveBexCommon.AdjustMSGL(boxCmd.BOX.BOX_MSG.Length);

            string payload = String.Empty;
            boxCmd.GetEPACommandPayload(ref payload);

            var pstruct = new CommPacketStructure()
            {
                CommandType = (int)BrileNo.Constants.EPayloadType.BOXCmd,
                PacketType = (byte)BrileNo.Constants.EPacketType.CMD,
                PayloadData = payload
            };

            C1Packet.SPacket spacket;
            retval = CommandConverter.ConvertFromEpa(boxType, did, pstruct.GetDataStream(), out spacket);

            if (retval)
            {
                commands.Add(spacket);
            }
            else
            {
                retval = true;
            }

            return retval;
        }

        /// <summary>
        /// Builds a VTable packet from a vbox live-values file that holds one table per device.
        /// GetDeviceCount sizes the device array. For each device, AdvanceToTable finds its table
        /// and ConvertVBoxLine fills a CVTableDevice from the rows, adding version packets to
        /// commands as it meets them; the result is then stored in that device's slot. The VTable
        /// packet is inserted at index 0 so it comes before every version packet added during
        /// parsing. A row conversion returning false ends the device loop and makes the method
        /// return false.
        /// </summary>
        private static bool GetVBoxCommands(byte boxType, byte did, string vboxLiveValues, ref List<C1Packet.SPacket> commands, ref EErrorCodes error)
        {
            var retval = true;

            var rows = new string[] { "" };
            
            var i=0;
            var j=0;

            // load local file in buffer
            var fs = File.OpenRead(vboxLiveValues);

            if (fs == null)
            {
                retval = false;
                error = EErrorCodes.FileReadFailed;
            }

            // read & convert each file
            if (retval)
            {
                byte[] ary = new byte[fs.Length];
                fs.Read(ary, 0, ary.Length);

                fs.Close();
                rows = Encoding.UTF8.GetString(ary).Split('\n');
            }

            if (retval)
            {
                // find the start 
                j = GetDeviceCount(rows);

                var packet = new CVTableCmd();

                packet.VTable.VTableDevice = new CVTableDevice[j];
                packet.VTable.Count = (byte)j;
                packet.SuccessStatus = true;


                for (var d = 0; d < j && retval; d++)
                {
                    // The search starts from the previous table's END row, so each pass moves on
                    // to the next device's table.
                    i = AdvanceToTable(rows, i);
                    if (i == rows.Length)
                    {
                        break;
                    }

                    // A fresh device is created for each table so that values from one device do
                    // not carry over into the next.
                    var dev = new CVTableDevice();

                    while (i < rows.Length)
                    {
                        if (rows[i].Contains("END"))
                        {
                            // reached the end
                            break;
                        }

                        // else convert the line
                        retval = ConvertVBoxLine(rows[i], ref dev, ref commands, ref error);

                        if (retval == false)
                            break;

                        i++;
                    }

                    if (retval)
                    {
                        // The slot is filled through the CVTableDevice constructor that takes dev;
                        // a device whose rows failed leaves its slot unset.
                        packet.VTable.VTableDevice[d] = new CVTableDevice(dev);
                    }
                }

                // put VTable at the front
                commands.Insert(0, packet.GetPacketData());
            }

            return retval;
        }

        /// <summary>
        /// Counts tables by calling AdvanceToTable repeatedly and resuming one row after each index
        /// it returns. For example, with 20 rows and markers at rows 2 and 10: from 0 it gets 4
        /// (count 1) and resumes at 5, then gets 12 (count 2) and resumes at 13, then gets 20,
        /// which is not counted, and the loop ends. A marker in either of the last two rows yields
        /// an index at or past rows.Length and is not counted.
        /// </summary>
        private static int GetDeviceCount(string[] rows)
        {
            var i = 0;
            var j = 0;

            while (i < rows.Length)
            {
                var tmp = AdvanceToTable(rows, i);
                if (tmp > i && tmp < rows.Length)
                {
                    j++;
                }

                i = tmp + 1;
            }

            return j;
        }

        /// <summary>
        /// Takes the live vbox files and creates the device's sections and sends the responses as local commands
        /// </summary>
        /// <param name="row"></param>
        /// <param name="device"></param>
        /// <param name="commands"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        private static bool ConvertVBoxLine(string row, ref CVTableDevice device, ref List<C1Packet.SPacket> commands, ref EErrorCodes error)
        {
            var retval = true;

            string[] parts = row.Split(',');
            string data = parts[2].Trim(new char[] { '[', ']', '\r', '\n', ' ' });

            CVersionCmd cmd;

            // act on what we want to know
            switch(parts[0])
            {
                case "DID":
                    // DID is parsed as hexadecimal, so '[1A2B]' gives 6699. Version packets copy
                    // IDNode.ObjectID at the moment their row is read, so DID must come before the
                    // version rows of the same table for them to carry it.
                    device.IDNode.ObjectID = Convert.ToUInt32(data, 16);
                    break;
               case "GLINK":
                    device.GLinkOrder = Convert.ToByte(data);
                    break;
                case "SERIAL_NUMBER":
                    device.SerialNumber = data;
                    break;
                case "MODEL":
                    // Only a model text containing '256' changes the two type fields; any other
                    // model leaves them as they were.
                    if (!data.Contains("256"))
                    {
                        break;
                    }
                    device.DeviceType = 6;
                    device.IDNode.Type = 6;
                    break;
                case "IP":
                    device.IPAddress = data;
                    break;
                case "MAC":
                    device.MacAddress = data;
                    break;
                case "LOCATION":
                    device.Name = data;
                    break;
                case "VIRTUAL_DID":
                    device.VirtualDID = data;
                    break;
                case "DANTE_MAIN_PRIMARY_LINK":
                    // MAIN keys fill DanteCardInfo slot 0 and EXP keys fill slot 1.
                    device.DanteCardInfo[0].LinkStatus = Convert.ToByte(data);
                    break;
                case "DANTE_MAIN_PRIMARY_MAC":
                    device.DanteCardInfo[0].MacAddress = data;
                    break;
                case "DANTE_MAIN_PRIMARY_IP":
                    device.DanteCardInfo[0].IPAddress = data;
                    break;
                case "DANTE_MAIN_SECONDARY_LINK":
                    device.DanteCardInfo[0].SecondaryLinkStatus = Convert.ToByte(data);
                    break;
                case "DANTE_MAIN_SECONDARY_MAC":
                    device.DanteCardInfo[0].SecondaryMacAddress = data;
                    break;
                case "DANTE_MAIN_SECONDARY_IP":
                    device.DanteCardInfo[0].SecondaryIPAddress = data;
                    break;
                case "DANTE_EXP_PRIMARY_LINK":
                    device.DanteCardInfo[1].LinkStatus = Convert.ToByte(data);
                    break;
                case "DANTE_EXP_PRIMARY_MAC":
                    device.DanteCardInfo[1].MacAddress = data;
                    break;
                case "DANTE_EXP_PRIMARY_IP":
                    device.DanteCardInfo[1].IPAddress = data;
                    break;
                case "DANTE_EXP_SECONDARY_LINK":
                    device.DanteCardInfo[1].SecondaryLinkStatus = Convert.ToByte(data);
                    break;
                case "DANTE_EXP_SECONDARY_MAC":
                    device.DanteCardInfo[1].SecondaryMacAddress = data;
                    break;
                case "DANTE_EXP_SECONDARY_IP":
                    device.DanteCardInfo[1].SecondaryIPAddress = data;
                    break;
                case "FW":
                    // The version rows differ only in DeviceType. parts[1] is converted to a byte
                    // for DeviceTypeNumber, so it must be a whole number from 0 to 255 or Convert
                    // throws.
                    cmd = new CVersionCmd
                    {
                        DeviceID = device.IDNode.ObjectID,
                        DeviceType = (int)CVersionCmd.EDeviceType.etSoftware,
                        DeviceTypeNumber = Convert.ToByte(parts[1]),
                        SuccessStatus = true,
                        VersionString = data
                    };

                    // The packet is added to the shared list right away; GetVBoxCommands later
                    // puts the VTable in front of it.
                    commands.Add(cmd.GetPacketData());
                    break;
                case "CSV":
                    cmd = new CVersionCmd
                    {
                        DeviceID = device.IDNode.ObjectID,
                        DeviceType = (int)CVersionCmd.EDeviceType.etCSV,
                        DeviceTypeNumber = Convert.ToByte(parts[1]),
                        SuccessStatus = true,
                        VersionString = data
                    };
                    commands.Add(cmd.GetPacketData());
                    break;
                case "KERNEL":
                    cmd = new CVersionCmd
                    {
                        DeviceID = device.IDNode.ObjectID,
                        DeviceType = (int)CVersionCmd.EDeviceType.etKernel,
                        DeviceTypeNumber = Convert.ToByte(parts[1]),
                        SuccessStatus = true,
                        VersionString = data
                    };
                    commands.Add(cmd.GetPacketData());
                    break;
                case "UBOOT":
                    cmd = new CVersionCmd
                    {
                        DeviceID = device.IDNode.ObjectID,
                        DeviceType = (int)CVersionCmd.EDeviceType.etUboot,
                        DeviceTypeNumber = Convert.ToByte(parts[1]),
                        SuccessStatus = true,
                        VersionString = data
                    };
                    commands.Add(cmd.GetPacketData());
                    break;
                case "FPGA":
                    cmd = new CVersionCmd
                    {
                        DeviceID = device.IDNode.ObjectID,
                        DeviceType = (int)CVersionCmd.EDeviceType.etFPGA,
                        DeviceTypeNumber = Convert.ToByte(parts[1]),
                        SuccessStatus = true,
                        VersionString = data
                    };
                    commands.Add(cmd.GetPacketData());
                    break;
                case "DSP":
                    cmd = new CVersionCmd
                    {
                        DeviceID = device.IDNode.ObjectID,
                        DeviceType = (int)CVersionCmd.EDeviceType.etDSP,
                        DeviceTypeNumber = Convert.ToByte(parts[1]),
                        SuccessStatus = true,
                        VersionString = data
                    };
                    commands.Add(cmd.GetPacketData());
                    break;
                case "DANTE":
                    cmd = new CVersionCmd
                    {
                        DeviceID = device.IDNode.ObjectID,
                        DeviceType = (int)CVersionCmd.EDeviceType.etDante,
                        DeviceTypeNumber = Convert.ToByte(parts[1]),
                        SuccessStatus = true,
                        VersionString = data
                    };
                    commands.Add(cmd.GetPacketData());
                    break;
                case "DANTE_EXP":
                    cmd = new CVersionCmd
                    {
                        DeviceID = device.IDNode.ObjectID,
                        DeviceType = (int)CVersionCmd.EDeviceType.etDanteExp,
                        DeviceTypeNumber = Convert.ToByte(parts[1]),
                        SuccessStatus = true,
                        VersionString = data
                    };
                    commands.Add(cmd.GetPacketData());
                    break;
                default:
                    break;
            }


            return retval;
        }

        /// <summary>
        /// Packs type into the upper 16 bits and did into the lower 16, so type 3 with did 5 gives
        /// 0x30005 (196613). A did above 0xFFFF spills into the type bits and can produce the same
        /// key as another type.
        /// </summary>
        private static CBoxDev GetBoxDev(uint type, uint did)
        {
            return GetBoxDev((type << 16) | did);
        }



        /// <summary>
        /// A missing key returns a new CBoxDev that is not added to _Boxdevs, so changes to it are
        /// kept only once they are passed to SetBoxDev.
        /// </summary>
        private static CBoxDev GetBoxDev(uint key)
        {
            if (_Boxdevs.ContainsKey(key))
            {
                return _Boxdevs[key];
            }
            else
            {
                return new CBoxDev();
            }
        }


        private static void SetBoxDev(uint type, uint did, CBoxDev dev)
        {
            // 0x10 is 16, so this builds the same key as GetBoxDev for the same type and did.
            SetBoxDev((type << 0x10) | did, dev);
        }

        /// <summary>
        /// Removing the old entry first makes this an insert-or-replace; calling Add alone on an
        /// existing key throws ArgumentException.
        /// </summary>
        private static void SetBoxDev(uint key, CBoxDev dev)
        {
            if (_Boxdevs.ContainsKey(key))
            {
                _Boxdevs.Remove(key);
            }

            _Boxdevs.Add(key, dev);
        }

        /// <summary>
        /// Creates or overwrites name plus suffix under _DestinationDirectory and writes the file
        /// prologue: revision line, timestamp line, header, table start and column header. The
        /// revision and timestamp formats each receive a fixed value plus Environment.NewLine, and
        /// the other three receive only the newline. The returned stream stays open and belongs to
        /// the caller, who closes it through FinishFile. Any exception while opening or writing,
        /// such as a missing folder or a file open elsewhere, makes the method return null.
        /// </summary>
        private static FileStream CreateFile(string name, string suffix, string header, string tableStart, string tableHeader)
        {
            // the destination path is a class level value that was previously set.
            string path = String.Format("{0}\\{1}{2}", _DestinationDirectory, name, suffix);
            FileStream fileStream = null;


            try
            {
                // open 
                fileStream = File.Open(path, FileMode.Create, FileAccess.ReadWrite, FileShare.None);

                if (fileStream != null)
                {
                    // write the beginning of the file, this is version specific
                    var ary = Encoding.UTF8.GetBytes(String.Format(_RevisionLine, "2.0.17.0", Environment.NewLine));
                    fileStream.Write(ary, 0, ary.Length);

                    var ary2 = Encoding.UTF8.GetBytes(String.Format(_TimestampLine, "4/21/2015 10:17:21 AM", Environment.NewLine));
                    fileStream.Write(ary2, 0, ary2.Length);

                    // An empty header formats to nothing, which is how WriteCustomEvents leaves
                    // the header out.
                    var headerAry = Encoding.UTF8.GetBytes(String.Format(header, Environment.NewLine));
                    fileStream.Write(headerAry, 0, headerAry.Length);

                    var tableStartAry = Encoding.UTF8.GetBytes(String.Format(tableStart, Environment.NewLine));
                    fileStream.Write(tableStartAry, 0, tableStartAry.Length);

                    var tableHeaderAry = Encoding.UTF8.GetBytes(String.Format(tableHeader, Environment.NewLine));
                    fileStream.Write(tableHeaderAry, 0, tableHeaderAry.Length);
                }
            }
            catch
            {
                fileStream = null;
            }

            return fileStream;
        }

        /// <summary>
        /// Writes the input table end, the output table start and the output table header in that
        /// order, which separates the control and status sections of the GPIO file.
        /// </summary>
        private static void WriteGpioMiddleFile(FileStream fs)
        {
            var buffer = Encoding.UTF8.GetBytes(String.Format(_GpioInputTableEnd, Environment.NewLine));
            fs.Write(buffer, 0, buffer.Length);

            buffer = Encoding.UTF8.GetBytes(String.Format(_GpioOutputTableStart, Environment.NewLine));
            fs.Write(buffer, 0, buffer.Length);

            buffer = Encoding.UTF8.GetBytes(String.Format(_GpioOutputTableHeader, Environment.NewLine));
            fs.Write(buffer, 0, buffer.Length);
        }


        /// <summary>
        /// Writes the event table end, the destination table start and the destination table header
        /// in that order, between the custom event rows and the destination text.
        /// </summary>
        private static void WriteCustomEventMiddleFile(FileStream fs)
        {
            var buffer = Encoding.UTF8.GetBytes(String.Format(_CustomEventsEventTableEnd, Environment.NewLine));
            fs.Write(buffer, 0, buffer.Length);

            buffer = Encoding.UTF8.GetBytes(String.Format(_CustomEventsDestinationTableStart, Environment.NewLine));
            fs.Write(buffer, 0, buffer.Length);

            buffer = Encoding.UTF8.GetBytes(String.Format(_CustomEventsDestinationTableHeader, Environment.NewLine));
            fs.Write(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Writes the formatted table end, flushes and closes the stream; any exception on the way
        /// makes it return false with FileCloseFailed. After a successful call the stream is closed
        /// and must not be written again.
        /// </summary>
        private static bool FinishFile(FileStream fs, string tableEnd, ref EErrorCodes error)
        {
            var retval = true;

            try
            {
                var byteArray = Encoding.UTF8.GetBytes(String.Format(tableEnd, Environment.NewLine));
                fs.Write(byteArray, 0, byteArray.Length);
                fs.Flush();
                fs.Close();
            }
            catch
            {
                retval = false;
                error = EErrorCodes.FileCloseFailed;
            }

            return retval;
        }

        #region "Get Functions"

        /// <summary>
        /// This combines the Microphone and Output keys together and removes duplicates
        /// </summary>
        /// <returns></returns>
        private static List<string> GetEndPointKeys()
        {
            var col1 = _Microphones.Keys;
            var col2 = _Outputs.Keys;
            var retList = new List<string>();

            foreach (var item in col1)
            {
                retList.Add(item);
            }

            foreach (var item in col2)
            {
                if (!retList.Contains(item))
                {
                    retList.Add(item);
                }
            }

            return retList;
        }

        /// <summary>
        /// This combines the Control and Status EventActions together and removes duplicates
        /// </summary>
        /// <returns></returns>
        private static List<string> GetGpioKeys()
        {
            var col1 = _GpioControlActions.Keys;
            var col2 = _GpioStatusActions.Keys;
            var retList = new List<string>();

            foreach (var item in col1)
            {
                retList.Add(item);
            }

            foreach (var item in col2)
            {
                if (!retList.Contains(item))
                {
                    retList.Add(item);
                }
            }

            return retList;
        }

        /// <summary>
        /// Returns all the keys in the dictionary
        /// </summary>
        /// <param name="dict"></param>
        /// <returns></returns>
        private static List<uint> GetBoxKeys(Dictionary<uint, CBoxDev> dict)
        {
            var retList = new List<uint>();

            foreach (var kvp in dict)
            {
                retList.Add(kvp.Key);
            }

            return retList;
        }


        /// <summary>
        /// Writes a string as a UTF-8 line to the end of the file. 
        /// THIS WILL NOT CHECK ANY TYPES OF PARAMETERS. Just a helper
        /// </summary>
        /// <param name="fs"></param>
        /// <param name="line"></param>
        private static void WriteToFile(FileStream fs, string line)
        {
            // add return
            line += Environment.NewLine;
            var ary = Encoding.UTF8.GetBytes(line);
            fs.Write(ary, 0, ary.Length);
        }


        

        /// <summary>
        /// Takes 1 byte array with multiple commands and breaks them down to the components
        /// </summary>
        /// <param name="ary"></param>
        /// <returns></returns>
        private static List<byte[]> GetCommands(byte[] ary)
        {
            var retList = new List<byte[]>();

            byte[] cmdArray = ary;
            int startingIdx = 0;
            int endingIdx = 0;

            // look for 2's and return when there are no more 2's
            while (endingIdx + 1 < ary.Length)
            {
                // The search starts at the beginning of the current chunk; a negative result means
                // no delimiter is left.
                endingIdx = Array.IndexOf(cmdArray, (byte)0x02, startingIdx);
                if (endingIdx < 0)
                    break;
                // The length includes the delimiter: a chunk from index 3 to a 0x02 at index 4 is
                // 2 bytes long.
                int cmdLength = (endingIdx - startingIdx) + 1;
                var tmp = new byte[cmdLength];
                Array.Copy(cmdArray, startingIdx, tmp, 0, cmdLength);
                retList.Add(tmp);
                // The next search starts just after the delimiter that was just used.
                startingIdx += cmdLength;
            }

            return retList;
        }

        #endregion

        #region "Helper Functions"

        /// <summary>
        /// This function will get all unique config preset names 
        /// </summary>
        /// <returns></returns>
        private static List<string> GetConfigPresetKeys()
        {
            var retList = new List<string>();

            foreach (var kvp in _Crosspoints)
            {
                if (!retList.Contains(kvp.Key))
                {
                    retList.Add(kvp.Key);
                }
            }

            foreach (var kvp in _Microphones)
            {
                if (!retList.Contains(kvp.Key))
                {
                    retList.Add(kvp.Key);
                }
            }

            foreach (var kvp in _Outputs)
            {
                if (!retList.Contains(kvp.Key))
                {
                    retList.Add(kvp.Key);
                }

            }

            foreach (var kvp in _Outputs)
            {
                if (!retList.Contains(kvp.Key))
                {
                    retList.Add(kvp.Key);
                }
            }

            foreach (var kvp in _GpioControlActions)
            {
                if (!retList.Contains(kvp.Key))
                {
                    retList.Add(kvp.Key);
                }
            }

            foreach (var kvp in _GpioStatusActions)
            {
                if (!retList.Contains(kvp.Key))
                {
                    retList.Add(kvp.Key);
                }
            }
            return retList;
        }


        #endregion
    }


}
