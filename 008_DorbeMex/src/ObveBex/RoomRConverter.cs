/*
 * Converts a room configuration into a set of comma-separated SOLRORA text files, taking it either
 * as a binary payload file or as a CKernel, and turns SOLRORA live-value tables back into
 * RmrProtocol packets. ConvertToCSV clears the shared RoomRComponents store and copies the kernel.
 * It then fills the store in a fixed order: devices, GPIO pins, stack settings, and the system
 * room with its subrooms, configurations, presets, groups and macros. Binary commands in macros,
 * GPIO actions and custom events become macro text lines through the GetMacroString dispatcher and
 * its per-payload overloads. WriteDataToFiles then emits files per box, configuration or preset,
 * group and macro, plus one GPIO file and one custom events file; CreateFile opens each one and
 * FinishFile closes it. ConvertLiveValues reads up to three table files and appends one packet per
 * converted data row to the caller's list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using System.Xml.Schema;
using RmrProtocol;

namespace ObveBex
{
    /// <summary>
    /// All members are static and share the RoomRComponents store, so the class holds at most one
    /// conversion at a time, and a second ConvertToCSV call clears what the first one collected.
    /// Every step returns a bool and reports a reason through the ref EErrorCodes argument. Callers
    /// chain steps with 'if (ok)', so the first failure stops the remaining steps while its code
    /// stays recorded.
    /// </summary>
    public class RoomRConverter
    {
        /// <summary>
        /// Reason codes returned through the ref error parameter of the public methods. The byte
        /// base keeps each value in one byte. None is the value that ConvertToCSV(string, ...) and
        /// ConvertLiveValues assign before doing any work.
        /// </summary>
        public enum EErrorCodes : byte
        {
            None                                        = 0,
            /// <summary>
            /// Set when CKernel.SetPayloadData rejects the packet decoded from the input file.
            /// </summary>
            SetPayloadFailed                            = 1,
            /// <summary>
            /// Set when decoding the file's bytes stops before its last byte, that is, when the
            /// payload did not span the file.
            /// </summary>
            PayloadCreationFailed                       = 2,
            /// <summary>
            /// Set when the file could not be read in full or holds no bytes.
            /// </summary>
            FileReadFailed                              = 3,
            /// <summary>
            /// Set when the input file path passed to ConvertToCSV is not found; nothing else is
            /// attempted after it.
            /// </summary>
            FileDoesNotExist                            = 4,
            /// <summary>
            /// Set when creating the destination directory throws; no parsing or writing happens
            /// after it.
            /// </summary>
            DestinationDirectoryCreationFailed          = 5,
            /// <summary>
            /// Set by the writers whenever CreateFile returns null for an output file.
            /// </summary>
            FileCreationFailed                          = 6,
            /// <summary>
            /// Set when writing the closing table line, flushing or closing a stream throws inside
            /// FinishFile.
            /// </summary>
            FileCloseFailed                             = 7,
            RevisionMismatch                            = 8,
            CommandPrefixNotImplemented                 = 9,
            /// <summary>
            /// Set while writing the GPIO output table when a status action's command cannot be
            /// turned into macro text.
            /// </summary>
            ConversionFailed                            = 10,
            /// <summary>
            /// Set by ParseGPIOControlPins and ParseGPIOStatusPins as soon as their arrays hold any
            /// pin.
            /// </summary>
            MethodNotImplemented                        = 11,
            /// <summary>
            /// Set when a command type has no macro text form here, either in the payload
            /// dispatcher's default branch or in a typed overload's switch.
            /// </summary>
            MacroCommandTranslationNotImplemented       = 12,
            /// <summary>
            /// Set for command types that the typed overloads treat as never allowed inside a
            /// macro, such as discovery or authentication.
            /// </summary>
            CommandCannotBeMacro                        = 13,
            /// <summary>
            /// Set when CommandConverter.ConvertToEPA fails inside a typed overload, and by
            /// ParseMacros when a command in a macro cannot be translated.
            /// </summary>
            MacroTranslationFailed                      = 14,
            /// <summary>
            /// Set by ParseCustomEvents when a binary event command cannot be translated into macro
            /// text.
            /// </summary>
            CustomEventTranslationFailed                = 15,
        };

        /// <summary>
        /// Each format string in this block takes Environment.NewLine as an argument, and '{0}{0}'
        /// ends a line and then adds a blank one. The revision line takes the revision text as {0}
        /// and the newline as {1}.
        /// </summary>
        private const string _RevisionLine = "Revision: {0}{1}";
        /// <summary>
        /// Doubling {1} leaves a blank line between the timestamp and the file header that
        /// CreateFile writes next.
        /// </summary>
        private const string _TimestampLine = "Timestamp: {0}{1}{1}";
        //
        // End Point Constants
        private const string _EndPointFileNameSuffix = "_EPCF";
        /// <summary>
        /// CreateFile writes this after the timestamp; every endpoint file then continues with the
        /// table start and the column header line.
        /// </summary>
        private const string _EndPointHeader = "END POINT CONFIGURATION FILE{0}{0}";
        private const string _EndPointTableStart = "END POINT CONFIGURATION TABLE - START{0}";
        /// <summary>
        /// Column names of the endpoint table. ConvertEPLine reads live-value rows back in this
        /// same five-field order.
        /// </summary>
        private const string _EndPointTableHeader = "EPT,EPN,BN,PN,PV{0}";
        private const string _EndPointTableEnd = "END POINT CONFIGURATION TABLE - END{0}";
        //
        // Gpio Constants
        private const string _GpioFileNameSuffix = ".txt";
        private const string _GpioFileName = "GPIOAssignmentTable";
        /// <summary>
        /// One GPIO file holds two tables: the input table written first, then the output table
        /// after WriteGpioMiddleFile.
        /// </summary>
        private const string _GpioHeader = "GPIO INPUT & OUTPUT ASSIGNMENT TABLES{0}{0}";
        private const string _GpioInputTableStart = "GPIO INPUT TABLE - START{0}";
        /// <summary>
        /// WriteGpioToFile builds input rows from control actions: connector, pin, transition
        /// string, then the translated command text.
        /// </summary>
        private const string _GpioInputTableHeader = "CONNECTOR,PIN,TRANSITION,COMMAND,FILENAME{0}";
        /// <summary>
        /// The trailing blank line separates the input table from the output table that follows in
        /// the same file.
        /// </summary>
        private const string _GpioInputTableEnd = "GPIO INPUT TABLE - END{0}{0}";
        private const string _GpioOutputTableStart = "GPIO OUTPUT TABLE - START{0}";
        /// <summary>
        /// WriteGpioToFile builds output rows from status actions: the command's fields after its
        /// first one, then connector, pin and a '1' or '0' state.
        /// </summary>
        private const string _GpioOutputTableHeader = "EPT,EPN,BN,PN,PV,CONNECTOR,OUTPUT PIN,OUTPUT PIN STATE{0}";
        private const string _GpioOutputTableEnd = "GPIO OUTPUT TABLE - END{0}";
        //
        // Group Constants
        private const string _GroupFileNameSuffix = "";
        private const string _GroupHeader = "GROUP{0}{0}";
        private const string _GroupTableStart = "GROUP TABLE - START{0}";
        private const string _GroupTableHeader = "EPT,EPN{0}";
        private const string _GroupTableEnd = "GROUP TABLE - END{0}{0}";
        //
        // Macro Constants
        private const string _MacroFileNameSuffix = "";
        private const string _MacroHeader = "MACRO CONFIGURATION FILE{0}{0}";
        private const string _MacroTableStart = "MACRO CONFIGURATION TABLE - START{0}";
        /// <summary>
        /// Column names of every macro-style table. Each data row is one command line whose first
        /// field is one of the command prefixes below.
        /// </summary>
        private const string _MacroTableHeader = "SERIAL CMD PREFIX,C2,C3,C4,C5,C6,C7{0}";
        private const string _MacroTableEnd = "MACRO CONFIGURATION TABLE - END{0}{0}";
        //
        // Matrix Constants
        private const string _MatrixFileNameSuffix = "MTCF";
        private const string _MatrixHeader = "MATRIX CONFIGURATION FILE{0}{0}";
        private const string _MatrixTableStart = "MATRIX CONFIGURATION TABLE - START{0}";
        /// <summary>
        /// Column order of the matrix rows; ConvertMtxLine reads the same six fields back in this
        /// order.
        /// </summary>
        private const string _MatrixTableHeader = "EPTI,EPNI,EPTO,EPNO,CPAT,CPAV{0}";
        private const string _MatrixTableEnd = "MATRIX CONFIGURATION TABLE - END{0}{0}";
        //
        // Box Constants
        private const string _BoxFileNameSuffix = "";
        private const string _BoxFileName = "Box";
        private const string _BoxHeader = "BOX CONFIGURATION FILE{0}{0}";
        private const string _BoxTableStart = "BOX CONFIGURATION TABLE - START{0}";
        private const string _BoxTableHeader = "BN,PN,PV{0}";
        private const string _BoxTableEnd = "BOX CONFIGURATION TABLE - END{0}{0}";
        //
        // Custom Events Constants
        private const string _CustomEventsFileNameSuffix = ".txt";
        private const string _CustomEventsFileName = "GlobalPortEventTable";
        /// <summary>
        /// WriteCustomEvents writes this table with no file header, since it passes an empty header
        /// to CreateFile.
        /// </summary>
        private const string _CustomEventsEventTableStart = "GLOBAL PORT EVENT TABLE - START{0}";
        /// <summary>
        /// Rows come from ParseCustomEvents: a three-digit event ID, the command text and the
        /// target device.
        /// </summary>
        private const string _CustomEventsEventTableHeader = "EVENT,COMMAND,ARGUMENT,DESTINATION{0}";
        private const string _CustomEventsEventTableEnd = "GLOBAL PORT EVENT TABLE - END{0}{0}";
        /// <summary>
        /// The second table in the events file, holding the one destination line kept in
        /// CustomEventDestination.
        /// </summary>
        private const string _CustomEventsDestinationTableStart = "GLOBAL PORT DESTINATION TABLE - START{0}";
        private const string _CustomEventsDestinationTableHeader = "LISTEN PORT,DESTINATION IP,DESTINATION PORT{0}";
        private const string _CustomEventsDestinationTableEnd = "GLOBAL PORT DESTINATION TABLE - END{0}";
        //
        // Macro Command Prefixes
        private const string _DevicePrefix = "BOX";
        /// <summary>
        /// Starts a delay line built from a WAIT command's WAIT_DLY value, as in
        /// 'WAIT,&lt;delay&gt;'.
        /// </summary>
        private const string _WaitPrefix = "WAIT";
        /// <summary>
        /// Starts endpoint lines made from EP commands in the GetValue and SetValue overloads.
        /// </summary>
        private const string _EndPointPrefix = "EP";
        /// <summary>
        /// Starts crosspoint lines made from MTX commands in the matrix overload.
        /// </summary>
        private const string _CrosspointPrefix = "MT";
        /// <summary>
        /// The four file prefixes start run-command lines that name another file. The endpoint and
        /// matrix forms end with their own prefix, matching the names of the files the writers
        /// produce.
        /// </summary>
        private const string _MacroFilePrefix = "MCCF";
        private const string _MatrixFilePrefix = "MTCF";
        private const string _EndPointFilePrefix = "EPCF";
        private const string _GpioFilePrefix = "GPIOATU";
        /// <summary>
        /// Reset and shutdown lines start with these two prefixes.
        /// </summary>
        private const string _ResetPrefix = "RESET";
        private const string _ShutdownPrefix = "SHUTDOWN";
        //
        // GPIO State Strings
        private const string _GpioHighString = "10";
        private const string _GpioLowString = "01";

        /// <summary>
        /// Static store filled by the Parse methods and read by the Write methods. ConvertToCSV
        /// clears every collection before parsing, so data from an earlier run never reaches the
        /// new files. It also means only one conversion can use the store at a time.
        /// </summary>
        private class RoomRComponents
        {
            /// <summary>
            /// ConvertToCSV sets this once the directory exists, and CreateFile builds every output
            /// path from it.
            /// </summary>
            public static string DestinationDirectory = string.Empty;
            /// <summary>
            /// Box devices keyed by (device type &lt;&lt; 16) | device ID, the key that GetBoxDev
            /// and SetBoxDev pack.
            /// </summary>
            public static Dictionary<UInt32, DorbeMex.CBoxDev> Boxdevs = new Dictionary<UInt32, DorbeMex.CBoxDev>();
            /// <summary>
            /// Crosspoints per configuration or preset name; each key becomes one '_MTCF' file.
            /// </summary>
            public static Dictionary<string, List<DorbeMex.CMTX>> Crosspoints = new Dictionary<string, List<DorbeMex.CMTX>>();
            /// <summary>
            /// Microphones per configuration or preset name. The keys here and in Outputs together
            /// decide which '_EPCF' files are written.
            /// </summary>
            public static Dictionary<string, List<DorbeMex.CMicrophone>> Microphones = new Dictionary<string, List<DorbeMex.CMicrophone>>();
            public static Dictionary<string, List<DorbeMex.COutputLine>> Outputs = new Dictionary<string, List<DorbeMex.COutputLine>>();
            /// <summary>
            /// Group name to its members. Members are CMicrophone, COutputLine or CDante objects,
            /// or null when GetChannelFromRoom finds no match; WriteGroupsToFile skips anything
            /// else.
            /// </summary>
            public static Dictionary<string, List<object>> Groups = new Dictionary<string, List<object>>();
            /// <summary>
            /// Pins from ParseGPIOPins keyed by pin number; ParseEventActions matches action
            /// EventIDs against these keys.
            /// </summary>
            public static Dictionary<UInt32, DorbeMex.CGPIO> GpioControl = new Dictionary<UInt32, DorbeMex.CGPIO>();
            public static Dictionary<UInt32, DorbeMex.CGPIO> GpioStatus = new Dictionary<UInt32, DorbeMex.CGPIO>();
            /// <summary>
            /// For each configuration or preset name, the actions whose EventID is a key of
            /// GpioControl; the next dictionary holds those matching GpioStatus.
            /// </summary>
            public static Dictionary<string, List<RmrProtocol.CEventAction>> GpioControlActions = new Dictionary<string, List<RmrProtocol.CEventAction>>();
            public static Dictionary<string, List<RmrProtocol.CEventAction>> GpioStatusActions = new Dictionary<string, List<RmrProtocol.CEventAction>>();
            /// <summary>
            /// Macro name to its translated command lines; WriteMacrosToFile writes one file per
            /// name.
            /// </summary>
            public static Dictionary<string, List<string>> Macros = new Dictionary<string, List<string>>();
            /// <summary>
            /// Finished event table rows, each already ending with a newline.
            /// </summary>
            public static List<string> CustomEvents = new List<string>();
            /// <summary>
            /// One destination line. Each device that ParseDevices visits overwrites it, so the
            /// last device's values are written.
            /// </summary>
            public static string CustomEventDestination = string.Empty;
            //
            public static RmrProtocol.CKernel MainObject = null;
        }

        /// <summary>
        /// Builds the single destination row 'listen port,IP address,destination port' plus a
        /// newline from the device's custom event settings, replacing any previous value.
        /// </summary>
        private static void GetDanteGlobalPortInformation(RmrProtocol.CDevice robj)
        {
            RoomRComponents.CustomEventDestination = String.Format("{0},{1},{2}{3}",
                robj.DanteCustEvtListenPort,
                robj.DanteCustEvtMulticastIPAddress,
                robj.DanteCustEvtDestinationPort,
                Environment.NewLine);
        }

        /// <summary>
        /// Loads a binary configuration file into a new kernel and hands it to the kernel overload.
        /// The whole file is read in one call and must decode as a single payload. error starts at
        /// None, and each failure records its matching code.
        /// </summary>
        public static bool ConvertToCSV(string sdfFile, string csvDestinationPath, ref EErrorCodes error)
        {
            bool ok = true;

            error = EErrorCodes.None;

            if (!File.Exists(sdfFile))
            {
                ok = false;
                error = EErrorCodes.FileDoesNotExist;
            }

            if (ok)
            {
                FileStream fstream = File.OpenRead(sdfFile);
                // The cast to int limits the file size to int.MaxValue bytes. The buffer is sized
                // from it and filled by one Read call, whose count is checked below.
                int length = (int)fstream.Length;
                byte[] tempData = new byte[length];
                int readLength = fstream.Read(tempData, 0, length);
                fstream.Close();

                // Both a short read and an empty file go to FileReadFailed. Requiring readLength >
                // 0 also keeps (UInt32)length - 1 below from wrapping round to 4294967295.
                if ((readLength == length) && (readLength > 0))
                {
                    UInt32 index = 0;
                    // ByteArrayToPayload advances index past the bytes it consumed.
                    C1Packet.SPayload packet = C1Packet.ByteArrayToPayload(tempData, ref index);
                    // The payload must reach the last byte or the one before it: for a 500-byte
                    // file, index must be at least 499.
                    if (index >= ((UInt32)length - 1))
                    {
                        CKernel kernel = new CKernel();
                        ok = kernel.SetPayloadData(packet, false);
                        if (ok)
                        {
                            // Hands off to the CKernel overload, which sets its own codes for
                            // directory, parse and write failures.
                            ok = ConvertToCSV(kernel, csvDestinationPath, ref error);
                        }
                        else
                        {
                            error = EErrorCodes.SetPayloadFailed;
                        }
                    }
                    else
                    {
                        error = EErrorCodes.PayloadCreationFailed;
                    }
                }
                else
                {
                    error = EErrorCodes.FileReadFailed;
                }
            }
            return ok;
        }

        /// <summary>
        /// Runs the full conversion of a kernel into text files under csvDestinationPath. Unlike
        /// the file overload it does not reset error, so a caller's prior code stays unless a step
        /// overwrites it. Steps run in a fixed order, each only if all earlier ones succeeded, and
        /// the result is the last step's ok.
        /// </summary>
        public static bool ConvertToCSV(CKernel sdfKernel, string csvDestinationPath, ref EErrorCodes error)
        {
            bool ok = true;

            try
            {
                // Any exception from the existence check or from CreateDirectory, such as one
                // caused by an invalid path, is caught below and becomes
                // DestinationDirectoryCreationFailed.
                if (!Directory.Exists(csvDestinationPath))
                {
                    Directory.CreateDirectory(csvDestinationPath);
                }

                RoomRComponents.DestinationDirectory = csvDestinationPath;
            }
            catch
            {
                ok = false;
                error = EErrorCodes.DestinationDirectoryCreationFailed;
            }

            // Every collection in RoomRComponents is emptied before parsing, because the Parse
            // methods use Dictionary.Add, which throws on keys left over from an earlier run.
            if (ok)
            {
                // clear data
                RoomRComponents.Boxdevs.Clear();
                RoomRComponents.Crosspoints.Clear();
                RoomRComponents.Groups.Clear();
                RoomRComponents.Microphones.Clear();
                RoomRComponents.Outputs.Clear();
                RoomRComponents.GpioControl.Clear();
                RoomRComponents.GpioStatus.Clear();
                RoomRComponents.GpioControlActions.Clear();
                RoomRComponents.GpioStatusActions.Clear();
                RoomRComponents.Macros.Clear();
                RoomRComponents.CustomEvents.Clear();
                RoomRComponents.CustomEventDestination = String.Empty;
            }

            if (ok)
            {
                // The parsers then read from this new CKernel built from the caller's object,
                // reaching it through RoomRComponents.MainObject rather than through sdfKernel.
                RoomRComponents.MainObject = new CKernel(sdfKernel);
            }

            // Convert the Devices
            if (ok)
            {
                // Must come before ParseStackSettings, which only updates box devices that already
                // exist in Boxdevs.
                ok = ParseDevices(ref error);
            }

            // Convert the GPIO Pins
            if (ok)
            {
                // Must come before ParseSystemRoom, because ParseEventActions sorts actions by
                // looking up their EventID in the GPIO pin dictionaries filled here.
                ok = ParseGPIOPins(ref error);
            }

            // Convert the Stack Settings
            if (ok)
            {
                ok = ParseStackSettings(ref error);
            }

            // Convert the System Room level stuff
            if (ok)
            {
                // Fills crosspoints, microphones, outputs, groups, GPIO actions, macros and custom
                // events from the system room and its subrooms.
                ok = ParseSystemRoom(ref error);
            }

            // Write everything to the SOLRORA Config Files
            if(ok)
            {
                // Writing starts only after all parsing succeeded, so a failed parse creates no
                // output files.
                ok = WriteDataToFiles(ref error);
            }

            return ok;
        }

        /// <summary>
        /// Turns up to three SOLRORA live-value table files into RmrProtocol packets appended to
        /// commands, in the order endpoint, matrix, box. A path that does not exist is skipped
        /// rather than treated as an error, so passing only a matrix file is valid. The list is
        /// extended, not replaced, and the first failing file stops the rest.
        /// </summary>
        public static bool ConvertLiveValues(byte boxType, byte did, string endpointLiveValues, string matrixLiveValues,
            string boxLiveValues, ref List<RmrProtocol.C1Packet.SPacket> commands, ref EErrorCodes error)
        {
            bool ok = true;

            error = EErrorCodes.None;

            if (File.Exists(endpointLiveValues))
            {
                ok = GetEndPointCommands(boxType, did, endpointLiveValues, ref commands, ref error);
            }

            if (ok && File.Exists(matrixLiveValues))
            {
                ok = GetMatrixCommands(boxType, did, matrixLiveValues, ref commands, ref error);
            }

            if (ok && File.Exists(boxLiveValues))
            {
                ok = GetBoxCommands(boxType, did, boxLiveValues, ref commands, ref error);
            }

            return ok;
        }

        /// <summary>
        /// Walks every device in the working kernel and merges its fields into the box device entry
        /// for its type and ID. Two devices with the same type and ID share one entry, with the
        /// later device's fields overwriting the earlier's. Always returns true and never sets
        /// error.
        /// </summary>
        private static bool ParseDevices(ref EErrorCodes error)
        {
            bool ok = true;

            // look through the devices
            foreach (RmrProtocol.CDevice device in RoomRComponents.MainObject.Devices)
            {
                // obtain the 'BoxDev' object
                DorbeMex.CBoxDev boxDev = GetBoxDev(device.DeviceType, device.DeviceID);

                // copy data from device into 'BoxDev'
                CopyRoomRToEPA(device, ref boxDev);

                // store the 'BoxDev'
                SetBoxDev(device.DeviceType, device.DeviceID, boxDev);

                // Called for each device, so CustomEventDestination ends up holding the last
                // device's values.
                GetDanteGlobalPortInformation(device);
            }

            return ok;
        }

        /// <summary>
        /// Builds a CGPIO for each pin of the kernel, copying its port and pin number, and files it
        /// under its pin number in one of the two GPIO dictionaries according to GPIOPinType. A pin
        /// type matching neither case is dropped. Dictionary.Add throws ArgumentException when two
        /// pins of the same kind share a pin number.
        /// </summary>
        private static bool ParseGPIOPins(ref EErrorCodes error)
        {
            bool ok = true;

            foreach (RmrProtocol.CGPIOPin gpio in RoomRComponents.MainObject.GPIOPins)
            {
                DorbeMex.CGPIO eptGpio = new DorbeMex.CGPIO();

                CopyRoomRToEPA(gpio, ref eptGpio);

                switch (gpio.GPIOPinType)
                {
                    case (byte)Common.Utahsystem.GPIOPinType.Status:
                        RoomRComponents.GpioControl.Add(gpio.PinNumber, eptGpio);
                        break;
                    case (byte)Common.Utahsystem.GPIOPinType.Control:
                        RoomRComponents.GpioStatus.Add(gpio.PinNumber, eptGpio);
                        break;
                }
            }

            return ok;
        }

        /// <summary>
        /// Copies the stack-wide clock, credential and site name settings into every box device
        /// collected by ParseDevices; with no devices it does nothing.
        /// </summary>
        private static bool ParseStackSettings(ref EErrorCodes error)
        {
            bool ok = true;

            // look through the box devices
            List<UInt32> boxKeys = GetBoxKeys(RoomRComponents.Boxdevs);
            // The loop runs over a list of keys rather than over the dictionary itself, because
            // SetBoxDev removes and re-adds entries, and changing a Dictionary while enumerating
            // it throws InvalidOperationException.
            foreach (UInt32 boxKey in boxKeys)
            {
                // obtain the 'BoxDev' object
                DorbeMex.CBoxDev boxDev = GetBoxDev(boxKey);

                // copy data from stack settings into 'BoxDev'
                CopyRoomRToEPA(RoomRComponents.MainObject.StackSettingsObj, ref boxDev);

                // store the 'BoxDev'
                SetBoxDev(boxKey, boxDev);
            }

            return ok;
        }

        /// <summary>
        /// Runs the system room parsers in sequence, each only while all earlier ones succeeded,
        /// and returns the first failure.
        /// </summary>
        private static bool ParseSystemRoom(ref EErrorCodes error)
        {
            bool ok = ParseTimedEvents(RoomRComponents.MainObject.SystemRoom.TimedEvents, ref error);

            if (ok)
            {
                ok = ParseVirtualReferences(RoomRComponents.MainObject.SystemRoom.VirtualReferences, ref error);
            }

            if (ok)
            {
                ok = ParseCommands(RoomRComponents.MainObject.SystemRoom.Commands, ref error);
            }

            if (ok)
            {
                // Subrooms come before component groups, so the microphone and output names that
                // this pass registers in Groups are already there when ParseComponentGroups adds
                // named groups.
                ok = ParseSubrooms(RoomRComponents.MainObject.SystemRoom, RoomRComponents.MainObject.SystemRoom.Subrooms, ref error);
            }

            if (ok)
            {
                ok = ParsePhysicalComponents(RoomRComponents.MainObject.SystemRoom.PhysicalComponents, ref error);
            }

            if (ok)
            {
                ok = ParseDividers(RoomRComponents.MainObject.SystemRoom.Dividers, ref error);
            }

            if (ok)
            {
                // Groups.Add in ParseComponentGroups throws ArgumentException if a component group
                // shares its name with a microphone or output added during the subroom pass.
                ok = ParseComponentGroups(RoomRComponents.MainObject.SystemRoom.ComponentGroups, ref error);
            }

            if (ok)
            {
                ok = ParseLogicalComponents(RoomRComponents.MainObject.SystemRoom.LogicalComponents, ref error);
            }

            if (ok)
            {
                ok = ParseRoomChannels(RoomRComponents.MainObject.SystemRoom.RoomChannels, ref error);
            }

            if (ok)
            {
                ok = ParseDeviceResources(RoomRComponents.MainObject.SystemRoom.DeviceResources, ref error);
            }

            if (ok)
            {
                // These two steps fail the whole conversion when the system room lists any GPIO
                // control or status pins.
                ok = ParseGPIOControlPins(RoomRComponents.MainObject.SystemRoom.GPIOControlPins, ref error);
            }

            if (ok)
            {
                ok = ParseGPIOStatusPins(RoomRComponents.MainObject.SystemRoom.GPIOStatusPins, ref error);
            }

            if (ok)
            {
                ok = ParseGatingGroups(RoomRComponents.MainObject.SystemRoom.GatingGroups, ref error);
            }

            if (ok)
            {
                // Macros are parsed after every subroom, configuration and preset, and their lines
                // go to the Macros dictionary under each macro's name.
                ok = ParseMacros(RoomRComponents.MainObject.SystemRoom.Macros, ref error);
            }

            if (ok)
            {
                ok = ParseControllers(RoomRComponents.MainObject.SystemRoom.Controllers, ref error);
            }

            return ok;
        }

        private static bool ParseTimedEvents(RmrProtocol.CTimedEvent[] timedEvents, ref EErrorCodes error)
        {
            return true;
        }

        private static bool ParseVirtualReferences(RmrProtocol.CVirtualReference[] virtualReferences, ref EErrorCodes error)
        {
            return true;
        }

        private static bool ParseCommands(RmrProtocol.CCommand[] commands, ref EErrorCodes error)
        {
            return true;
        }

        /// <summary>
        /// For each subroom, parses its audio configurations and then its presets, stopping at the
        /// first failure. Results are keyed by configuration or preset name only, so the same name
        /// in two subrooms makes Dictionary.Add throw ArgumentException.
        /// </summary>
        private static bool ParseSubrooms(RmrProtocol.CPhysicalRoom room, RmrProtocol.CSubroom[] subrooms, ref EErrorCodes error)
        {
            bool ok = true;

            foreach (RmrProtocol.CSubroom subroom in subrooms)
            {
                if (ok)
                {
                    ok = ParseAudioConfigurations(room, subroom.Name, subroom.AudioConfigurations, ref error);
                }

                if (ok)
                {
                    ok = ParsePresets(room, subroom.Name, subroom.Presets, ref error);
                }

                if (!ok)
                {
                    break;
                }
            }

            return ok;
        }

        /// <summary>
        /// Runs the per-configuration parsers in a fixed order, passing the configuration name that
        /// becomes the key of every collection filled. A failure skips the remaining parsers and
        /// the remaining configurations.
        /// </summary>
        private static bool ParseAudioConfigurations(RmrProtocol.CPhysicalRoom room, string subroomName,
            RmrProtocol.CAudioConfiguration[] configs, ref EErrorCodes error)
        {
            bool ok = true;

            foreach (RmrProtocol.CAudioConfiguration config in configs)
            {
                if (ok)
                {
                    ok = ParseInputs(subroomName, config.Name, config.Inputs, ref error);
                }

                if (ok)
                {
                    ok = ParseMicrophones(subroomName, config.Name, config.Microphones, ref error);
                }

                if (ok)
                {
                    ok = ParseOutputs(subroomName, config.Name, config.Outputs, ref error);
                }

                if (ok)
                {
                    ok = ParseTelcoReceives(subroomName, config.Name, config.TelcoReceives, ref error);
                }

                if (ok)
                {
                    ok = ParseTelcoTransmits(subroomName, config.Name, config.TelcoTransmits, ref error);
                }

                if (ok)
                {
                    ok = ParseSubmixes(subroomName, config.Name, config.Submixes, ref error);
                }

                if (ok)
                {
                    ok = ParseFaders(subroomName, config.Name, config.Faders, ref error);
                }

                if (ok)
                {
                    ok = ParseGatingGroupPropsObjs(subroomName, config.Name, config.GatingGroupPropsObjs, ref error);
                }

                if (ok)
                {
                    ok = ParseCrosspoints(room, subroomName, config.Name, config.Crosspoints, ref error);
                }

                if (ok)
                {
                    // Each parser that adds to a dictionary throws ArgumentException if this
                    // configuration name is already a key there, for example from a preset with
                    // the same name.
                    ok = ParseBasicMicrophones(subroomName, config.Name, config.BasicMicrophones, ref error);
                }

                if (ok)
                {
                    ok = ParseAECRefs(subroomName, config.Name, config.AECRefs, ref error);
                }

                if (ok)
                {
                    // Event actions depend on GpioControl and GpioStatus, which ParseGPIOPins has
                    // already filled.
                    ok = ParseEventActions(subroomName, config.Name, config.EventActions, ref error);
                }

                if (ok)
                {
                    ok = ParseOutputGRs(subroomName, config.Name, config.OutputGRs, ref error);
                }

                if (ok)
                {
                    // Only configurations, not presets, contribute custom event rows.
                    ok = ParseCustomEvents(subroomName, config.Name, config.ConvergeMatrixEvents, ref error);
                }

                if (!ok)
                {
                    break;
                }
            }

            return ok;
        }

        private static bool ParseInputs(string subroomName, string configName, RmrProtocol.CInput[] inputs, ref EErrorCodes error)
        {
            return true;
        }

        private static bool ParseMicrophones(string subroomName, string configName, RmrProtocol.CMicrophone[] microphones, ref EErrorCodes error)
        {
            return true;
        }

        private static bool ParseOutputs(string subroomName, string configName, RmrProtocol.COutput[] outputs, ref EErrorCodes error)
        {
            return true;
        }

        private static bool ParseTelcoReceives(string subroomName, string configName, RmrProtocol.CTelcoReceive[] telcoReceives, ref EErrorCodes error)
        {
            return true;
        }

        private static bool ParseTelcoTransmits(string subroomName, string configName, RmrProtocol.CTelcoTransmit[] telcoTransmits, ref EErrorCodes error)
        {
            return true;
        }

        private static bool ParseSubmixes(string subroomName, string configName, RmrProtocol.CSubmix[] submixs, ref EErrorCodes error)
        {
            return true;
        }

        private static bool ParseFaders(string subroomName, string configName, RmrProtocol.CFader[] faders, ref EErrorCodes error)
        {
            return true;
        }

        private static bool ParseGatingGroupPropsObjs(string subroomName, string configName, RmrProtocol.CGatingGroupProps[] gatingGroupProps, ref EErrorCodes error)
        {
            return true;
        }

        /// <summary>
        /// Converts each crosspoint of a configuration or preset from room-level IDs to physical
        /// ones and then to a CMTX, storing the whole list under configName. An empty array still
        /// stores an empty list, which later yields a matrix file with headers only.
        /// </summary>
        private static bool ParseCrosspoints(RmrProtocol.CPhysicalRoom room, string subroomName, string configName,
            RmrProtocol.CCrosspoint[] crosspoints, ref EErrorCodes error)
        {
            bool ok = true;

            // transform the room level ids into physical ids, convert to SOLRORA format
            List<DorbeMex.CMTX> mtxs = new List<DorbeMex.CMTX>();
            foreach (RmrProtocol.CCrosspoint cross in crosspoints)
            {
                // GetPhysicalIds rewrites the object it receives by ref, so it is given a new
                // CCrosspoint built from the original instead of the kernel's own object.
                RmrProtocol.CCrosspoint copyCross = new RmrProtocol.CCrosspoint(cross);
                ObveBexCommon.GetPhysicalIds(room, ref copyCross);

                DorbeMex.CMTX temp = new DorbeMex.CMTX();
                // This is the ObveBexCommon copy method, not one of this class's CopyRoomRToEPA
                // overloads.
                ObveBexCommon.CopyRoomRToEPA(copyCross, ref temp);

                mtxs.Add(temp);
            }

            RoomRComponents.Crosspoints.Add(configName, mtxs);

            return ok;
        }

        /// <summary>
        /// Converts the basic microphones of one configuration or preset to CMicrophone and stores
        /// the list under configName. Each microphone also becomes a one-member group named after
        /// it, so a group file is later written for each microphone name.
        /// </summary>
        private static bool ParseBasicMicrophones(string subroomName, string configName, RmrProtocol.CBasicMicrophone[] basicMicrophones, ref EErrorCodes error)
        {
            bool ok = true;

            // convert microphones to SOLRORA format
            List<DorbeMex.CMicrophone> mics = new List<DorbeMex.CMicrophone>();
            foreach (RmrProtocol.CBasicMicrophone bm in basicMicrophones)
            {
                DorbeMex.CMicrophone temp = new DorbeMex.CMicrophone();
                CopyRoomRToEPA(bm, ref temp);
                mics.Add(temp);

                List<object> obj = new List<object>();
                obj.Add(temp);
                // Only the first microphone with a given name becomes a group; the same name in a
                // later configuration or preset keeps the earlier object.
                if (!RoomRComponents.Groups.ContainsKey(bm.Name))
                {
                    RoomRComponents.Groups.Add(bm.Name, obj);
                }
            }

            RoomRComponents.Microphones.Add(configName, mics);

            return ok;
        }

        private static bool ParseAECRefs(string subroomName, string configName, RmrProtocol.CAECRef[] aECRefs, ref EErrorCodes error)
        {
            return true;
        }

        /// <summary>
        /// Splits a configuration's event actions into GPIO control and status lists by looking up
        /// each EventID in the pin dictionaries. An action found in GpioControl goes to the control
        /// list even if GpioStatus also has the ID, and an action found in neither is dropped. Both
        /// lists are stored, possibly empty, so later code can index either dictionary by the same
        /// name.
        /// </summary>
        private static bool ParseEventActions(string subroomName, string configName, RmrProtocol.CEventAction[] eventActions, ref EErrorCodes error)
        {
            bool ok = true;

            List<RmrProtocol.CEventAction> ctrlActions = new List<RmrProtocol.CEventAction>();
            List<RmrProtocol.CEventAction> statusActions = new List<RmrProtocol.CEventAction>();

            foreach (RmrProtocol.CEventAction action in eventActions)
            {
                if (RoomRComponents.GpioControl.ContainsKey(action.EventID))
                {
                    ctrlActions.Add(action);
                }
                else if (RoomRComponents.GpioStatus.ContainsKey(action.EventID))
                {
                    statusActions.Add(action);
                }
            }

            RoomRComponents.GpioControlActions.Add(configName, ctrlActions);
            RoomRComponents.GpioStatusActions.Add(configName, statusActions);

            return ok;
        }

        /// <summary>
        /// Converts the output lines of one configuration or preset to COutputLine and stores them
        /// under configName. Each output is also registered as a one-member group under its name
        /// the first time that name appears.
        /// </summary>
        private static bool ParseOutputGRs(string subroomName, string configName, RmrProtocol.COutputGR[] outputGRs, ref EErrorCodes error)
        {
            bool ok = true;

            // convert outputs to SOLRORA format
            List<DorbeMex.COutputLine> outputs = new List<DorbeMex.COutputLine>();
            foreach (RmrProtocol.COutputGR og in outputGRs)
            {
                DorbeMex.COutputLine temp = new DorbeMex.COutputLine();
                CopyRoomRToEPA(og, ref temp);
                outputs.Add(temp);

                if (!RoomRComponents.Groups.ContainsKey(og.Name))
                {
                    List<object> obj = new List<object>();
                    obj.Add(temp);
                    RoomRComponents.Groups.Add(og.Name, obj);
                }
            }

            RoomRComponents.Outputs.Add(configName, outputs);

            return ok;
        }

        /// <summary>
        /// Builds event table rows from a configuration's custom events. A command with no binary
        /// data is taken from its text form, with spaces turned into commas and the words 'call'
        /// and 'execute' replaced by 'MACRO' and 'PRESET'. A binary command is first translated
        /// into macro text. Each row starts with the event ID padded to three digits.
        /// </summary>
        private static bool ParseCustomEvents(string subroomName, string configName, RmrProtocol.CConvergeMatrixEvent[] customEvents, ref EErrorCodes error)
        {
            bool ok = true;

            foreach (RmrProtocol.CConvergeMatrixEvent customEvent in customEvents)
            {
                foreach (RmrProtocol.CConvMatrixEvtCommand theCommand in customEvent.ConvMatrixEvtCommands)
                {
                    // A null or empty Cmd array selects the text form.
                    if ((theCommand.Command.Cmd == null) || (theCommand.Command.Cmd.Length == 0))
                    {
                        string command = theCommand.TextCommand;
                        // For example, the text 'call Lobby_On' becomes 'MACRO,Lobby_On' after the
                        // three replacements.
                        command = command.Replace(' ', ',');
                        command = command.Replace("call", "MACRO");
                        command = command.Replace("execute", "PRESET");

                        // '{0,3:D3}' pads the event ID with zeros to three digits, so event 7 with
                        // target Hall gives '007,MACRO,Lobby_On,Hall' followed by a newline.
                        string eventString = String.Format("{0,3:D3},{1},{2}{3}",
                            customEvent.EventID,
                            command,
                            theCommand.TargetDevice,
                            Environment.NewLine);

                        RoomRComponents.CustomEvents.Add(eventString);
                    }
                    else
                    {
                        UInt32 index = 0;
                        string theMacro = String.Empty;

                        // ByteArrayToPacket decodes the command bytes starting at index 0.
                        // GetMacroString may return several lines when the command converts into
                        // several SOLRORA commands.
                        ok = GetMacroString(C1Packet.ByteArrayToPacket(theCommand.Command.Cmd, ref index), ref theMacro, ref error);
                        // Trimming removes the newline that run-command translation leaves after
                        // its last line, so only the newlines between commands remain.
                        theMacro = theMacro.Trim();

                        if (ok)
                        {
                            // scrabble the string to get the right format
                            int found = theMacro.IndexOf(Environment.NewLine);
                            // With two commands, 'A' newline 'B', and a two-character newline,
                            // found is 1. The first insert puts '007,' at position 3, just after
                            // the newline; the second puts ',Hall' at position 1, giving 'A,Hall',
                            // newline, '007,B'. Only the first newline is handled, and found + 2
                            // steps over a two-character newline.
                            if (found != -1)
                            {
                                // insert the event identifier
                                theMacro = theMacro.Insert(found + 2, String.Format("{0,3:D3},", customEvent.EventID));
                                theMacro = theMacro.Insert(found, String.Format(",{0}", theCommand.TargetDevice));
                            }

                            // The target is upper-cased here, unlike in the text form above. In a
                            // two-line result only the last line gets this upper-case target, so
                            // the example above ends as '007,A,Hall', newline, '007,B,HALL'.
                            string eventString = String.Format("{0,3:D3},{1},{2}{3}",
                                customEvent.EventID,
                                theMacro,
                                theCommand.TargetDevice.ToUpper(),
                                Environment.NewLine);

                            RoomRComponents.CustomEvents.Add(eventString);
                        }
                        else
                        {
                            // inform
                            error = EErrorCodes.CustomEventTranslationFailed;
                            // The break ends only this event's remaining commands; the error code
                            // records the failure.
                            break;
                        }
                    }
                }
            }

            return ok;
        }

        /// <summary>
        /// Parses each preset with the same parsers as an audio configuration, minus custom events,
        /// keying the results by preset name. A failure stops the remaining presets.
        /// </summary>
        private static bool ParsePresets(RmrProtocol.CPhysicalRoom room, string subroomName,
            RmrProtocol.CPreset[] presets, ref EErrorCodes error)
        {
            bool ok = true;

            foreach (RmrProtocol.CPreset preset in presets)
            {
                if (ok)
                {
                    ok = ParseInputs(subroomName, preset.Name, preset.Inputs, ref error);
                }

                if (ok)
                {
                    ok = ParseMicrophones(subroomName, preset.Name, preset.Microphones, ref error);
                }

                if (ok)
                {
                    ok = ParseOutputs(subroomName, preset.Name, preset.Outputs, ref error);
                }

                if (ok)
                {
                    ok = ParseTelcoReceives(subroomName, preset.Name, preset.TelcoReceives, ref error);
                }

                if (ok)
                {
                    ok = ParseTelcoTransmits(subroomName, preset.Name, preset.TelcoTransmits, ref error);
                }

                if (ok)
                {
                    ok = ParseSubmixes(subroomName, preset.Name, preset.Submixes, ref error);
                }

                if (ok)
                {
                    ok = ParseFaders(subroomName, preset.Name, preset.Faders, ref error);
                }

                if (ok)
                {
                    ok = ParseGatingGroupPropsObjs(subroomName, preset.Name, preset.GatingGroupPropsObjs, ref error);
                }

                if (ok)
                {
                    ok = ParseCrosspoints(room, subroomName, preset.Name, preset.Crosspoints, ref error);
                }

                if (ok)
                {
                    ok = ParseBasicMicrophones(subroomName, preset.Name, preset.BasicMicrophones, ref error);
                }

                if (ok)
                {
                    ok = ParseAECRefs(subroomName, preset.Name, preset.AECRefs, ref error);
                }

                if (ok)
                {
                    ok = ParseEventActions(subroomName, preset.Name, preset.EventActions, ref error);
                }

                if (ok)
                {
                    ok = ParseOutputGRs(subroomName, preset.Name, preset.OutputGRs, ref error);
                }

                if (!ok)
                {
                    break;
                }
            }

            return ok;
        }

        private static bool ParsePhysicalComponents(RmrProtocol.CPhysicalComponent[] physicalComponents, ref EErrorCodes error)
        {
            return true;
        }

        private static bool ParseDividers(RmrProtocol.CDivider[] dividers, ref EErrorCodes error)
        {
            return true;
        }

        /// <summary>
        /// Creates one group for each component group, resolving each member ID to a converted
        /// channel object through GetChannelFromRoom. The member kind comes from the group's
        /// logical component type, so all members of one group are resolved as the same kind.
        /// </summary>
        private static bool ParseComponentGroups(RmrProtocol.CComponentGroup[] componentGroups, ref EErrorCodes error)
        {
            bool ok = true;

            // look through the groups
            foreach (RmrProtocol.CComponentGroup CG in componentGroups)
            {
                List<object> channels = new List<object>();

                string groupName = CG.Name;

                RmrProtocol.Constants.EObjects eObject = ObveBexCommon.ConvertLogicalComponentTypeToEObject(CG.LogicalComponentGrpType);

                // look through the ids in the group
                foreach (RmrProtocol.CIDList id in CG.MemberIDs)
                {
                    // The result is null when no matching channel exists. It is still added to the
                    // group, and WriteGroupsToFile later skips it.
                    object temp = GetChannelFromRoom(eObject, id.ID);
                    channels.Add(temp);
                }

                // Add throws ArgumentException when the name is already a key, including names
                // registered for microphones and outputs during the subroom pass.
                RoomRComponents.Groups.Add(groupName, channels);
            }

            return ok;
        }

        /// <summary>
        /// Resolves a logical member ID into a new converted object of the given kind. Microphones
        /// and outputs are searched by logical ID only in the first audio configuration of the
        /// first subroom, and the last match wins. Dante channels are fetched by physical index,
        /// and any other kind returns null.
        /// </summary>
        private static object GetChannelFromRoom(RmrProtocol.Constants.EObjects objType, UInt32 index)
        {
            object returnObj = null;
            bool found = false;
            UInt32 physicalIndex = 0;

            // Fills physicalIndex from the logical ID; only the Dante case uses it.
            ObveBexCommon.GetPhysicalIdFromLogicalId(RoomRComponents.MainObject.SystemRoom, index, ref physicalIndex, objType, ref found);

            switch (objType)
            {
                case RmrProtocol.Constants.EObjects.BasicMicrophone:

                    // Requires at least one subroom with at least one audio configuration;
                    // otherwise the indexing throws.
                    foreach (RmrProtocol.CBasicMicrophone mic in RoomRComponents.MainObject.SystemRoom.Subrooms[0].AudioConfigurations[0].BasicMicrophones)
                    {
                        if (mic.ID == index)
                        {
                            DorbeMex.CMicrophone temp = new DorbeMex.CMicrophone();
                            CopyRoomRToEPA(mic, ref temp);
                            returnObj = temp;
                        }
                    }
                    break;

                case RmrProtocol.Constants.EObjects.OutputGR:

                    foreach (RmrProtocol.COutputGR line in RoomRComponents.MainObject.SystemRoom.Subrooms[0].AudioConfigurations[0].OutputGRs)
                    {
                        if (line.ID == index)
                        {
                            DorbeMex.COutputLine temp = new DorbeMex.COutputLine();
                            CopyRoomRToEPA(line, ref temp);
                            returnObj = temp;
                        }
                    }
                    break;

                case RmrProtocol.Constants.EObjects.Dante:

                    // One is subtracted before the call, so physical index 3 fetches GetDante(2).
                    // The ushort cast keeps the low 16 bits of the result.
                    RmrProtocol.CDante device = new RmrProtocol.CGreenRiver256().GetDante((ushort)(physicalIndex - 1));      // need the 'true index'
                    DorbeMex.CDante data = new DorbeMex.CDante();
                    CopyRoomRToEPA(device, ref data);
                    returnObj = data;
                    break;
            }

            return returnObj;
        }

        private static bool ParseLogicalComponents(RmrProtocol.CLogicalComponent[] logicalComponents, ref EErrorCodes error)
        {
            return true;
        }

        private static bool ParseRoomChannels(RmrProtocol.CRoomChannel[] roomChannels, ref EErrorCodes error)
        {
            return true;
        }

        private static bool ParseDeviceResources(RmrProtocol.CDeviceResource[] deviceResources, ref EErrorCodes error)
        {
            return true;
        }

        /// <summary>
        /// Any pin in the array sets MethodNotImplemented and makes the result false; an empty
        /// array returns true.
        /// </summary>
        private static bool ParseGPIOControlPins(RmrProtocol.CGPIOPin[] gpioPins, ref EErrorCodes error)
        {
            bool ok = true;

            foreach (RmrProtocol.CGPIOPin gpio in gpioPins)
            {
                ok = false;
                error = EErrorCodes.MethodNotImplemented;
            }

            return ok;
        }

        /// <summary>
        /// Same rule for status pins: any pin fails, an empty array passes.
        /// </summary>
        private static bool ParseGPIOStatusPins(RmrProtocol.CGPIOPin[] gpioPins, ref EErrorCodes error)
        {
            bool ok = true;

            foreach (RmrProtocol.CGPIOPin gpio in gpioPins)
            {
                ok = false;
                error = EErrorCodes.MethodNotImplemented;
            }

            return ok;
        }

        private static bool ParseGatingGroups(RmrProtocol.CGatingGroup[] gatingGroups, ref EErrorCodes error)
        {
            return true;
        }

        /// <summary>
        /// Translates the binary commands of each macro into text lines and stores them under the
        /// macro's name, skipping commands whose Cmd is null or empty. On a translation failure the
        /// error becomes MacroTranslationFailed, the macro's remaining commands are skipped, and
        /// the macro keeps the lines converted so far.
        /// </summary>
        private static bool ParseMacros(RmrProtocol.CMacro[] macros, ref EErrorCodes error)
        {
            bool ok = true;

            // CommandConverter is given the working kernel before the conversions below go through
            // it.
            CommandConverter.Kernel = RoomRComponents.MainObject;

            foreach (RmrProtocol.CMacro macro in macros)
            {
                List<string> macroCmdStrings = new List<string>();

                foreach (RmrProtocol.CCommand command in macro.BinaryCommands)
                {
                    if ((command.Cmd != null) && (command.Cmd.Length > 0))
                    {
                        string cmdString = String.Empty;
                        UInt32 index = 0;

                        // The trimmed result drops the trailing newline that multi-command
                        // translation leaves.
                        ok = GetMacroString(C1Packet.ByteArrayToPacket(command.Cmd, ref index), ref cmdString, ref error);
                        cmdString = cmdString.Trim();

                        if (ok)
                        {
                            macroCmdStrings.Add(cmdString);
                        }
                        else
                        {
                            error = EErrorCodes.MacroTranslationFailed;
                            break;
                        }
                    }
                }

                // Two macros with the same name make Add throw ArgumentException.
                RoomRComponents.Macros.Add(macro.Name, macroCmdStrings);
            }

            return ok;
        }

        private static bool ParseControllers(RmrProtocol.CController[] controllers, ref EErrorCodes error)
        {
            return true;
        }
        //
        private static void CopyRoomRToEPA(RmrProtocol.CBasicMicrophone robj, ref DorbeMex.CMicrophone eobj)
        {
            // Copies level, AGC and four filter bands from the room microphone. The ID is the
            // second location node's ObjectID plus one, so object 0 becomes 1. The location ID
            // needs at least two nodes and Filter at least four entries, or the indexing throws.
            eobj.ID = robj.LocationID.IDNode[1].ObjectID + 1;
            eobj.MicrophoneAGC.AGC_ENABLE = robj.AGC.Enable;
            eobj.MicrophoneAGC.AGC_GAIN = robj.AGC.Gain;
            eobj.MicrophoneAGC.AGC_RESPONSE_TIME = robj.AGC.Attack;
            eobj.MicrophoneAGC.AGC_TARGET_LEVEL = robj.AGC.Target;
            eobj.MicrophoneAGC.AGC_THRESHOLD = robj.AGC.Threshold;
            // Each FILTER_n_ALL field is set to the fixed text '0'; the other band fields come
            // from Filter[0] to Filter[3] in order.
            eobj.MicrophoneFILTER_1.FILTER_1_ALL = "0";
            eobj.MicrophoneFILTER_1.FILTER_1_BW = robj.Filter[0].Bandwidth;
            eobj.MicrophoneFILTER_1.FILTER_1_BYPASS = robj.Filter[0].Bypass;
            eobj.MicrophoneFILTER_1.FILTER_1_FCY = robj.Filter[0].Frequency;
            eobj.MicrophoneFILTER_1.FILTER_1_GAIN = robj.Filter[0].GainSlope;
            eobj.MicrophoneFILTER_1.FILTER_1_TYPE = robj.Filter[0].FilterType;
            eobj.MicrophoneFILTER_2.FILTER_2_ALL = "0";
            eobj.MicrophoneFILTER_2.FILTER_2_BW = robj.Filter[1].Bandwidth;
            eobj.MicrophoneFILTER_2.FILTER_2_BYPASS = robj.Filter[1].Bypass;
            eobj.MicrophoneFILTER_2.FILTER_2_FCY = robj.Filter[1].Frequency;
            eobj.MicrophoneFILTER_2.FILTER_2_GAIN = robj.Filter[1].GainSlope;
            eobj.MicrophoneFILTER_2.FILTER_2_TYPE = robj.Filter[1].FilterType;
            eobj.MicrophoneFILTER_3.FILTER_3_ALL = "0";
            eobj.MicrophoneFILTER_3.FILTER_3_BW = robj.Filter[2].Bandwidth;
            eobj.MicrophoneFILTER_3.FILTER_3_BYPASS = robj.Filter[2].Bypass;
            eobj.MicrophoneFILTER_3.FILTER_3_FCY = robj.Filter[2].Frequency;
            eobj.MicrophoneFILTER_3.FILTER_3_GAIN = robj.Filter[2].GainSlope;
            eobj.MicrophoneFILTER_3.FILTER_3_TYPE = robj.Filter[2].FilterType;
            eobj.MicrophoneFILTER_4.FILTER_4_ALL = "0";
            eobj.MicrophoneFILTER_4.FILTER_4_BW = robj.Filter[3].Bandwidth;
            eobj.MicrophoneFILTER_4.FILTER_4_BYPASS = robj.Filter[3].Bypass;
            eobj.MicrophoneFILTER_4.FILTER_4_FCY = robj.Filter[3].Frequency;
            eobj.MicrophoneFILTER_4.FILTER_4_GAIN = robj.Filter[3].GainSlope;
            eobj.MicrophoneFILTER_4.FILTER_4_TYPE = robj.Filter[3].FilterType;
            // Coarse and fine gain come from two separate source fields, CoarseGain and Gain.
            eobj.MicrophoneLEVEL.LEVEL_GAIN_COARSE = robj.CoarseGain;
            eobj.MicrophoneLEVEL.LEVEL_GAIN_FINE = robj.Gain;
            eobj.MicrophoneLEVEL.LEVEL_MUTE = robj.Mute;
            eobj.MicrophoneLEVEL.LEVEL_PHAN_PWR = robj.PhantomPowerEnable;
        }

        /// <summary>
        /// Copies the identity, network and serial settings of one device into a box device;
        /// ParseDevices calls it for every device.
        /// </summary>
        private static void CopyRoomRToEPA(RmrProtocol.CDevice robj, ref DorbeMex.CBoxDev eobj)
        {
            // In an unchecked context the cast keeps only the low eight bits, so device ID 300
            // becomes 44.
            eobj.BoxDevBOARD.BOARD_DID_NUMBER = (byte)robj.DeviceID;
            eobj.BoxDevBOARD.BOARD_IP_ADDRESS = robj.EthernetValuesObject.IPAddress;
            // The chained assignment puts the device name into both the board name and the
            // location discovery ID. The board name later names the box file.
            eobj.BoxDevBOARD.BOARD_DEVICE_NAME = eobj.BoxDevLOCATION.LOCATION_DISCOVERY_ID = robj.Name;
            eobj.BoxDevBOARD.BOARD_MAC_ADDRESS = robj.MacAddress;
            // The model text is derived from the device type through two ObveBexCommon helpers.
            eobj.BoxDevBOARD.BOARD_MODEL_TYPE = ObveBexCommon.ConvertToString(ObveBexCommon.GetDeviceTypeFromRoomR(robj.DeviceType), false);
            eobj.BoxDevBOARD.BOARD_SERIAL_NUMBER = robj.SerialNumber;
            eobj.BoxDevETHERNET_PORT.ETHERNET_PORT_ALT_DNS_IP = robj.EthernetValuesObject.DNSAddress2;
            // Convert.ToByte maps a true DHCP flag to 1 and false to 0.
            eobj.BoxDevETHERNET_PORT.ETHERNET_PORT_DHCP_ENABLE = Convert.ToByte(robj.EthernetValuesObject.DHCPEnable);
            eobj.BoxDevETHERNET_PORT.ETHERNET_PORT_DNS_IP = robj.EthernetValuesObject.DNSAddress1;
            eobj.BoxDevETHERNET_PORT.ETHERNET_PORT_DOMAIN_NAME = robj.EthernetValuesObject.DomainName;
            eobj.BoxDevETHERNET_PORT.ETHERNET_PORT_GATEWAY_IP = robj.EthernetValuesObject.Gateway;
            // The static IP here and the board IP address above take the same IPAddress value.
            eobj.BoxDevETHERNET_PORT.ETHERNET_PORT_STATIC_IP = robj.EthernetValuesObject.IPAddress;
            eobj.BoxDevETHERNET_PORT.ETHERNET_PORT_SUBNET_MASK = robj.EthernetValuesObject.SubnetMask;
            eobj.BoxDevREDUNDANCY.REDUNDANCY_MODE = robj.Redundant;
            eobj.BoxDevSERIAL_PORT.SERIAL_PORT_BAUD_RATE = ObveBexCommon.GetBaudRateFromRoomR(robj.BaudRate);
            eobj.BoxDevSERIAL_PORT.SERIAL_PORT_ECHO = robj.SerialEchoEnable;
            eobj.BoxDevSERIAL_PORT.SERIAL_PORT_FLOW_CONTROL = robj.FlowControl;
        }

        /// <summary>
        /// Port 'A' gives connector 1; any other port text, including null, gives 2.
        /// </summary>
        private static void CopyRoomRToEPA(RmrProtocol.CGPIOPin robj, ref DorbeMex.CGPIO eobj)
        {
            eobj.GPIO_OPC = (robj.GPIOPort == "A") ? (byte)1 : (byte)2;
            eobj.GPIO_OPN = robj.PinNumber;
        }

        /// <summary>
        /// Copies only the ID, gain and mute, with the ID following the same second-node-plus-one
        /// rule as microphones.
        /// </summary>
        private static void CopyRoomRToEPA(RmrProtocol.COutputGR robj, ref DorbeMex.COutputLine eobj)
        {
            eobj.ID = robj.LocationID.IDNode[1].ObjectID + 1;
            eobj.OutputLineLEVEL.LEVEL_GAIN = robj.Gain;
            eobj.OutputLineLEVEL.LEVEL_MUTE = robj.Mute;
        }

        /// <summary>
        /// Carries the stack-wide clock, credentials and site name into a box device.
        /// Convert.ToByte turns the daylight saving flag into 1 or 0.
        /// </summary>
        private static void CopyRoomRToEPA(RmrProtocol.CStackSettings robj, ref DorbeMex.CBoxDev eobj)
        {
            eobj.BoxDevCLOCK.CLOCK_DAYLIGHT_SAVING = Convert.ToByte(robj.UseDaylightSavings);
            eobj.BoxDevCLOCK.CLOCK_NTP_IP = robj.NTP_Server1;
            eobj.BoxDevCLOCK.CLOCK_TIME_ZONE = robj.TimeZone;
            eobj.BoxDevCREDENTIALS.CREDENTIALS_PASSWORD = robj.Password;
            eobj.BoxDevCREDENTIALS.CREDENTIALS_USERNAME = robj.UserName;
            eobj.BoxDevLOCATION.LOCATION_SITE_NAME = robj.StackName;
        }

        /// <summary>
        /// Copies the location texts from the global system settings into a box device.
        /// </summary>
        private static void CopyRoomRToEPA(RmrProtocol.CGlobalSystem robj, ref DorbeMex.CBoxDev eobj)
        {
            eobj.BoxDevLOCATION.LOCATION_BUILDING = robj.BuildingString;
            eobj.BoxDevLOCATION.LOCATION_CITY = robj.CityString;
            eobj.BoxDevLOCATION.LOCATION_COMPANY = robj.CompanyString;
            eobj.BoxDevLOCATION.LOCATION_COUNTRY = robj.CountryString;
            eobj.BoxDevLOCATION.LOCATION_REGION = robj.RegionString;
            eobj.BoxDevLOCATION.LOCATION_STATE = robj.StateString;
        }

        /// <summary>
        /// Only the ID is copied, again as the second location node's ObjectID plus one.
        /// </summary>
        private static void CopyRoomRToEPA(RmrProtocol.CDante robj, ref DorbeMex.CDante eobj)
        {
            eobj.ID = robj.LocationID.IDNode[1].ObjectID + 1;
        }

        /// <summary>
        /// Decodes the payload type of an RmrProtocol packet, loads the packet into the matching
        /// command object through SetPacketData and calls the typed overload for it. The typed
        /// overloads all convert the packet to SOLRORA bytes and decide by the converted command
        /// type, and only some combinations yield text. A payload type not listed fails with
        /// MacroCommandTranslationNotImplemented.
        /// </summary>
        private static bool GetMacroString(C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error)
        {
            bool ok = true;

            // The cast reads the header byte as an RmrProtocol payload type; values outside the
            // listed cases reach the default branch.
            switch ((RmrProtocol.Constants.EPayloadType)packet.Payload.Header.PayloadType)
            {
                case RmrProtocol.Constants.EPayloadType.Connect:

                    CConnect cConnect = new CConnect();
                    // Every branch follows the same three steps, so adding a payload type needs a
                    // new case here plus a typed overload.
                    cConnect.SetPacketData(packet);
                    ok = GetMacroString(cConnect, packet, ref macrostring, ref error);
                    break;

                case RmrProtocol.Constants.EPayloadType.Disconnect:

                    CDisconnect cDisconnect = new CDisconnect();
                    cDisconnect.SetPacketData(packet);
                    ok = GetMacroString(cDisconnect, packet, ref macrostring, ref error);
                    break;

                case RmrProtocol.Constants.EPayloadType.Discovery:

                    CDiscovery cDiscovery = new CDiscovery();
                    cDiscovery.SetPacketData(packet);
                    ok = GetMacroString(cDiscovery, packet, ref macrostring, ref error);
                    break;

                case RmrProtocol.Constants.EPayloadType.FirmwareUpgradeStatus:

                    CFirmwareUpgradeStatus cFirmwareUpgradeStatus = new CFirmwareUpgradeStatus();
                    cFirmwareUpgradeStatus.SetPacketData(packet);
                    ok = GetMacroString(cFirmwareUpgradeStatus, packet, ref macrostring, ref error);
                    break;

                case RmrProtocol.Constants.EPayloadType.FirmwareUpdate:

                    CFirmwareUpdate cFirmwareUpdate = new CFirmwareUpdate();
                    cFirmwareUpdate.SetPacketData(packet);
                    ok = GetMacroString(cFirmwareUpdate, packet, ref macrostring, ref error);
                    break;

                case RmrProtocol.Constants.EPayloadType.GetLiveValues:

                    CGetLiveValues cGetLiveValues = new CGetLiveValues();
                    cGetLiveValues.SetPacketData(packet);
                    ok = GetMacroString(cGetLiveValues, packet, ref macrostring, ref error);
                    break;

                case RmrProtocol.Constants.EPayloadType.GetLog:

                    CGetLog cGetLog = new CGetLog();
                    cGetLog.SetPacketData(packet);
                    ok = GetMacroString(cGetLog, packet, ref macrostring, ref error);
                    break;

                case RmrProtocol.Constants.EPayloadType.GetSystemFileCmd:

                    CGetSystemFileCmd cGetSystemFile = new CGetSystemFileCmd();
                    cGetSystemFile.SetPacketData(packet);
                    ok = GetMacroString(cGetSystemFile, packet, ref macrostring, ref error);
                    break;

                case RmrProtocol.Constants.EPayloadType.GetValue:

                    CGetValue cGetValue = new CGetValue();
                    cGetValue.SetPacketData(packet);
                    ok = GetMacroString(cGetValue, packet, ref macrostring, ref error);
                    break;

                case RmrProtocol.Constants.EPayloadType.GpioOutputPinUpdate:

                    CGpioOutputPinUpdate cGpioOutputPinUpdate = new CGpioOutputPinUpdate();
                    cGpioOutputPinUpdate.SetPacketData(packet);
                    ok = GetMacroString(cGpioOutputPinUpdate, packet, ref macrostring, ref error);
                    break;

                case RmrProtocol.Constants.EPayloadType.MacroDelay:

                    CMacroDelay cMacroDelay = new CMacroDelay();
                    cMacroDelay.SetPacketData(packet);
                    ok = GetMacroString(cMacroDelay, packet, ref macrostring, ref error);
                    break;

                case RmrProtocol.Constants.EPayloadType.MatrixCmd:

                    CMatrixCmd cMatrixCmd = new CMatrixCmd();
                    cMatrixCmd.SetPacketData(packet);
                    ok = GetMacroString(cMatrixCmd, packet, ref macrostring, ref error);
                    break;

                case RmrProtocol.Constants.EPayloadType.Meter:

                    CMeterCmd cMeterCmd = new CMeterCmd();
                    cMeterCmd.SetPacketData(packet);
                    ok = GetMacroString(cMeterCmd, packet, ref macrostring, ref error);
                    break;

                case RmrProtocol.Constants.EPayloadType.RunCommand:

                    CRunCommand cRunCommand = new CRunCommand();
                    cRunCommand.SetPacketData(packet);
                    ok = GetMacroString(cRunCommand, packet, ref macrostring, ref error);
                    break;

                case RmrProtocol.Constants.EPayloadType.SetSystemFileCmd:

                    CSetSystemFileCmd cSetSystemFileCmd = new CSetSystemFileCmd();
                    cSetSystemFileCmd.SetPacketData(packet);
                    ok = GetMacroString(cSetSystemFileCmd, packet, ref macrostring, ref error);
                    break;

                case RmrProtocol.Constants.EPayloadType.SetValue:

                    CSetValue cSetValue = new CSetValue();
                    cSetValue.SetPacketData(packet);
                    ok = GetMacroString(cSetValue, packet, ref macrostring, ref error);
                    break;

                case RmrProtocol.Constants.EPayloadType.SystemDefault:

                    CSystemDefault cSystemDefault = new CSystemDefault();
                    cSystemDefault.SetPacketData(packet);
                    ok = GetMacroString(cSystemDefault, packet, ref macrostring, ref error);
                    break;

                case RmrProtocol.Constants.EPayloadType.SystemReset:

                    CSystemReset cSystemReset = new CSystemReset();
                    cSystemReset.SetPacketData(packet);
                    ok = GetMacroString(cSystemReset, packet, ref macrostring, ref error);
                    break;

                case RmrProtocol.Constants.EPayloadType.SystemShutdown:

                    CSystemShutdown cSystemShutdown = new CSystemShutdown();
                    cSystemShutdown.SetPacketData(packet);
                    ok = GetMacroString(cSystemShutdown, packet, ref macrostring, ref error);
                    break;

                case RmrProtocol.Constants.EPayloadType.VersionCmd:

                    CVersionCmd cVersionCmd = new CVersionCmd();
                    cVersionCmd.SetPacketData(packet);
                    ok = GetMacroString(cVersionCmd, packet, ref macrostring, ref error);
                    break;

                case RmrProtocol.Constants.EPayloadType.VTableCmd:

                    CVTableCmd cVTableCmd = new CVTableCmd();
                    cVTableCmd.SetPacketData(packet);
                    ok = GetMacroString(cVTableCmd, packet, ref macrostring, ref error);
                    break;

                default:

                    ok = false;
                    error = EErrorCodes.MacroCommandTranslationNotImplemented;
                    break;
            }

            return ok;
        }

        /// <summary>
        /// No case here writes macrostring: each listed command type fails, and any converted type
        /// not listed leaves ok true and macrostring as it was passed in.
        /// </summary>
        private static bool GetMacroString(RmrProtocol.CVTableCmd robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error)
        {
            bool ok = true;

            byte[] eptPacket;
            // Every typed overload first converts to the SOLRORA byte form, then decides by the
            // resulting command type.
            ok = CommandConverter.ConvertToEPA(packet, out eptPacket);

            if (ok)
            {
                CommPacketStructure cmd = new CommPacketStructure();
                cmd.SetDataFromStream(eptPacket);

                switch ((DorbeMex.Constants.EPayloadType)cmd.CommandType)
                {
                    case DorbeMex.Constants.EPayloadType.ADVCMDTUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case DorbeMex.Constants.EPayloadType.DISCOVERYCmd:
                    case DorbeMex.Constants.EPayloadType.AUTHENTICATIONCmd:
                    case DorbeMex.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPINFORMATIONCmd:
                    case DorbeMex.Constants.EPayloadType.VBOXTABLECmd:
                    case DorbeMex.Constants.EPayloadType.LEVELQUERYCmd:

                        ok = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;

                    case DorbeMex.Constants.EPayloadType.EPCmd:
                    case DorbeMex.Constants.EPayloadType.EPRCmd:
                    case DorbeMex.Constants.EPayloadType.EPCFCmd:
                    case DorbeMex.Constants.EPayloadType.MTXCmd:
                    case DorbeMex.Constants.EPayloadType.MTCFCmd:
                    case DorbeMex.Constants.EPayloadType.MCCFCmd:
                    case DorbeMex.Constants.EPayloadType.BOXCmd:
                    case DorbeMex.Constants.EPayloadType.UPLOADCmd:
                    case DorbeMex.Constants.EPayloadType.DNLOADCmd:
                    case DorbeMex.Constants.EPayloadType.LOADSTATCmd:
                    case DorbeMex.Constants.EPayloadType.FACTORYDEFAULTCmd:
                    case DorbeMex.Constants.EPayloadType.RESETCmd:
                    case DorbeMex.Constants.EPayloadType.VERSIONCmd:
                    case DorbeMex.Constants.EPayloadType.GPCmd:
                    case DorbeMex.Constants.EPayloadType.WAITCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPCmd:
                    case DorbeMex.Constants.EPayloadType.BCEPCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOCmd:
                    case DorbeMex.Constants.EPayloadType.SHUTDOWNCmd:
                    case DorbeMex.Constants.EPayloadType.MFGCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOATUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                }
            }
            else
            {
                error = EErrorCodes.MacroTranslationFailed;
            }

            return ok;
        }

        /// <summary>
        /// A converted VERSION command becomes text through GetEPAMacroString; every other listed
        /// type fails with one of the two macro codes.
        /// </summary>
        private static bool GetMacroString(RmrProtocol.CVersionCmd robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error)
        {
            bool ok = true;

            byte[] eptPacket;
            ok = CommandConverter.ConvertToEPA(packet, out eptPacket);

            if (ok)
            {
                CommPacketStructure cmd = new CommPacketStructure();
                cmd.SetDataFromStream(eptPacket);

                DorbeMex.Constants.EPayloadType cmdType = (DorbeMex.Constants.EPayloadType)cmd.CommandType;
                switch (cmdType)
                {
                    case DorbeMex.Constants.EPayloadType.VERSIONCmd:
                    {
                        DorbeMex.CVERSIONCmd cmdData = new DorbeMex.CVERSIONCmd();
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref cmdData);
                        // The label and the two zero arguments go straight to GetEPAMacroString,
                        // which writes its result into macrostring.
                        cmdData.VERSION.GetEPAMacroString("VERSION", 0, 0, ref macrostring);
                        break;
                    }

                    case DorbeMex.Constants.EPayloadType.ADVCMDTUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case DorbeMex.Constants.EPayloadType.DISCOVERYCmd:
                    case DorbeMex.Constants.EPayloadType.AUTHENTICATIONCmd:
                    case DorbeMex.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPINFORMATIONCmd:
                    case DorbeMex.Constants.EPayloadType.VBOXTABLECmd:
                    case DorbeMex.Constants.EPayloadType.LEVELQUERYCmd:

                        ok = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;

                    case DorbeMex.Constants.EPayloadType.EPCmd:
                    case DorbeMex.Constants.EPayloadType.EPRCmd:
                    case DorbeMex.Constants.EPayloadType.EPCFCmd:
                    case DorbeMex.Constants.EPayloadType.MTXCmd:
                    case DorbeMex.Constants.EPayloadType.MTCFCmd:
                    case DorbeMex.Constants.EPayloadType.MCCFCmd:
                    case DorbeMex.Constants.EPayloadType.BOXCmd:
                    case DorbeMex.Constants.EPayloadType.UPLOADCmd:
                    case DorbeMex.Constants.EPayloadType.DNLOADCmd:
                    case DorbeMex.Constants.EPayloadType.LOADSTATCmd:
                    case DorbeMex.Constants.EPayloadType.FACTORYDEFAULTCmd:
                    case DorbeMex.Constants.EPayloadType.RESETCmd:
                    case DorbeMex.Constants.EPayloadType.GPCmd:
                    case DorbeMex.Constants.EPayloadType.WAITCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPCmd:
                    case DorbeMex.Constants.EPayloadType.BCEPCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOCmd:
                    case DorbeMex.Constants.EPayloadType.SHUTDOWNCmd:
                    case DorbeMex.Constants.EPayloadType.MFGCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOATUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                }
            }
            else
            {
                error = EErrorCodes.MacroTranslationFailed;
            }

            return ok;
        }

        /// <summary>
        /// A converted SHUTDOWN command becomes 'SHUTDOWN,&lt;box number&gt;' from SHUTDOWN_BXN;
        /// the other listed types fail.
        /// </summary>
        private static bool GetMacroString(RmrProtocol.CSystemShutdown robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error)
        {
            bool ok = true;

            byte[] eptPacket;
            ok = CommandConverter.ConvertToEPA(packet, out eptPacket);

            if (ok)
            {
                CommPacketStructure cmd = new CommPacketStructure();
                cmd.SetDataFromStream(eptPacket);

                DorbeMex.Constants.EPayloadType cmdType = (DorbeMex.Constants.EPayloadType)cmd.CommandType;
                switch (cmdType)
                {
                    case DorbeMex.Constants.EPayloadType.SHUTDOWNCmd:
                    {
                        DorbeMex.CSHUTDOWNCmd cmdData = new DorbeMex.CSHUTDOWNCmd();
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref cmdData);
                        // Assignment replaces any earlier text in macrostring rather than
                        // appending to it.
                        macrostring = String.Format("{0},{1}", _ShutdownPrefix, cmdData.SHUTDOWN.SHUTDOWN_BXN);
                        break;
                    }

                    case DorbeMex.Constants.EPayloadType.ADVCMDTUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case DorbeMex.Constants.EPayloadType.DISCOVERYCmd:
                    case DorbeMex.Constants.EPayloadType.AUTHENTICATIONCmd:
                    case DorbeMex.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPINFORMATIONCmd:
                    case DorbeMex.Constants.EPayloadType.VBOXTABLECmd:
                    case DorbeMex.Constants.EPayloadType.LEVELQUERYCmd:

                        ok = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;

                    case DorbeMex.Constants.EPayloadType.EPCmd:
                    case DorbeMex.Constants.EPayloadType.EPRCmd:
                    case DorbeMex.Constants.EPayloadType.EPCFCmd:
                    case DorbeMex.Constants.EPayloadType.MTXCmd:
                    case DorbeMex.Constants.EPayloadType.MTCFCmd:
                    case DorbeMex.Constants.EPayloadType.MCCFCmd:
                    case DorbeMex.Constants.EPayloadType.BOXCmd:
                    case DorbeMex.Constants.EPayloadType.UPLOADCmd:
                    case DorbeMex.Constants.EPayloadType.DNLOADCmd:
                    case DorbeMex.Constants.EPayloadType.LOADSTATCmd:
                    case DorbeMex.Constants.EPayloadType.FACTORYDEFAULTCmd:
                    case DorbeMex.Constants.EPayloadType.RESETCmd:
                    case DorbeMex.Constants.EPayloadType.VERSIONCmd:
                    case DorbeMex.Constants.EPayloadType.GPCmd:
                    case DorbeMex.Constants.EPayloadType.WAITCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPCmd:
                    case DorbeMex.Constants.EPayloadType.BCEPCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOCmd:
                    case DorbeMex.Constants.EPayloadType.MFGCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOATUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                }
            }
            else
            {
                error = EErrorCodes.MacroTranslationFailed;
            }

            return ok;
        }

        /// <summary>
        /// A converted RESET command sets macrostring from the reset prefix; every other listed
        /// type fails with one of the two macro codes.
        /// </summary>
        private static bool GetMacroString(RmrProtocol.CSystemReset robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error)
        {
            bool ok = true;

            byte[] eptPacket;
            ok = CommandConverter.ConvertToEPA(packet, out eptPacket);

            if (ok)
            {
                CommPacketStructure cmd = new CommPacketStructure();
                cmd.SetDataFromStream(eptPacket);

                DorbeMex.Constants.EPayloadType cmdType = (DorbeMex.Constants.EPayloadType)cmd.CommandType;
                switch (cmdType)
                {
                    case DorbeMex.Constants.EPayloadType.RESETCmd:
                    {
                        DorbeMex.CRESETCmd cmdData = new DorbeMex.CRESETCmd();
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref cmdData);
                        macrostring = String.Format("{0}", _ResetPrefix, cmdData.RESET.RESET_BXN);
                        break;
                    }

                    case DorbeMex.Constants.EPayloadType.ADVCMDTUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case DorbeMex.Constants.EPayloadType.DISCOVERYCmd:
                    case DorbeMex.Constants.EPayloadType.AUTHENTICATIONCmd:
                    case DorbeMex.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPINFORMATIONCmd:
                    case DorbeMex.Constants.EPayloadType.VBOXTABLECmd:
                    case DorbeMex.Constants.EPayloadType.LEVELQUERYCmd:

                        ok = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;

                    case DorbeMex.Constants.EPayloadType.EPCmd:
                    case DorbeMex.Constants.EPayloadType.EPRCmd:
                    case DorbeMex.Constants.EPayloadType.EPCFCmd:
                    case DorbeMex.Constants.EPayloadType.MTXCmd:
                    case DorbeMex.Constants.EPayloadType.MTCFCmd:
                    case DorbeMex.Constants.EPayloadType.MCCFCmd:
                    case DorbeMex.Constants.EPayloadType.BOXCmd:
                    case DorbeMex.Constants.EPayloadType.UPLOADCmd:
                    case DorbeMex.Constants.EPayloadType.DNLOADCmd:
                    case DorbeMex.Constants.EPayloadType.LOADSTATCmd:
                    case DorbeMex.Constants.EPayloadType.FACTORYDEFAULTCmd:
                    case DorbeMex.Constants.EPayloadType.VERSIONCmd:
                    case DorbeMex.Constants.EPayloadType.GPCmd:
                    case DorbeMex.Constants.EPayloadType.WAITCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPCmd:
                    case DorbeMex.Constants.EPayloadType.BCEPCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOCmd:
                    case DorbeMex.Constants.EPayloadType.SHUTDOWNCmd:
                    case DorbeMex.Constants.EPayloadType.MFGCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOATUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                }
            }
            else
            {
                error = EErrorCodes.MacroTranslationFailed;
            }

            return ok;
        }

        /// <summary>
        /// A converted FACTORYDEFAULT command becomes text through GetEPAMacroString; every other
        /// listed type fails.
        /// </summary>
        private static bool GetMacroString(RmrProtocol.CSystemDefault robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error)
        {
            bool ok = true;

            byte[] eptPacket;
            ok = CommandConverter.ConvertToEPA(packet, out eptPacket);

            if (ok)
            {
                CommPacketStructure cmd = new CommPacketStructure();
                cmd.SetDataFromStream(eptPacket);

                DorbeMex.Constants.EPayloadType cmdType = (DorbeMex.Constants.EPayloadType)cmd.CommandType;
                switch (cmdType)
                {
                    case DorbeMex.Constants.EPayloadType.FACTORYDEFAULTCmd:
                    {
                        DorbeMex.CFACTORYDEFAULTCmd cmdData = new DorbeMex.CFACTORYDEFAULTCmd();
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref cmdData);
                        // Same call shape as the VERSION case: a label and two zero arguments.
                        cmdData.FACTORYDEFAULT.GetEPAMacroString("FACTORYDEFAULT", 0, 0, ref macrostring);
                        break;
                    }

                    case DorbeMex.Constants.EPayloadType.ADVCMDTUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case DorbeMex.Constants.EPayloadType.DISCOVERYCmd:
                    case DorbeMex.Constants.EPayloadType.AUTHENTICATIONCmd:
                    case DorbeMex.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPINFORMATIONCmd:
                    case DorbeMex.Constants.EPayloadType.VBOXTABLECmd:
                    case DorbeMex.Constants.EPayloadType.LEVELQUERYCmd:

                        ok = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;

                    case DorbeMex.Constants.EPayloadType.EPCmd:
                    case DorbeMex.Constants.EPayloadType.EPRCmd:
                    case DorbeMex.Constants.EPayloadType.EPCFCmd:
                    case DorbeMex.Constants.EPayloadType.MTXCmd:
                    case DorbeMex.Constants.EPayloadType.MTCFCmd:
                    case DorbeMex.Constants.EPayloadType.MCCFCmd:
                    case DorbeMex.Constants.EPayloadType.BOXCmd:
                    case DorbeMex.Constants.EPayloadType.UPLOADCmd:
                    case DorbeMex.Constants.EPayloadType.DNLOADCmd:
                    case DorbeMex.Constants.EPayloadType.LOADSTATCmd:
                    case DorbeMex.Constants.EPayloadType.RESETCmd:
                    case DorbeMex.Constants.EPayloadType.VERSIONCmd:
                    case DorbeMex.Constants.EPayloadType.GPCmd:
                    case DorbeMex.Constants.EPayloadType.WAITCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPCmd:
                    case DorbeMex.Constants.EPayloadType.BCEPCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOCmd:
                    case DorbeMex.Constants.EPayloadType.SHUTDOWNCmd:
                    case DorbeMex.Constants.EPayloadType.MFGCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOATUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                }
            }
            else
            {
                error = EErrorCodes.MacroTranslationFailed;
            }

            return ok;
        }

        /// <summary>
        /// No case writes macrostring; the listed types fail and unlisted ones leave it unchanged
        /// with ok true.
        /// </summary>
        private static bool GetMacroString(RmrProtocol.CSetSystemFileCmd robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error)
        {
            bool ok = true;

            byte[] eptPacket;
            ok = CommandConverter.ConvertToEPA(packet, out eptPacket);

            if (ok)
            {
                CommPacketStructure cmd = new CommPacketStructure();
                cmd.SetDataFromStream(eptPacket);

                switch ((DorbeMex.Constants.EPayloadType)cmd.CommandType)
                {
                    case DorbeMex.Constants.EPayloadType.ADVCMDTUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case DorbeMex.Constants.EPayloadType.DISCOVERYCmd:
                    case DorbeMex.Constants.EPayloadType.AUTHENTICATIONCmd:
                    case DorbeMex.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPINFORMATIONCmd:
                    case DorbeMex.Constants.EPayloadType.VBOXTABLECmd:
                    case DorbeMex.Constants.EPayloadType.LEVELQUERYCmd:

                        ok = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;

                    case DorbeMex.Constants.EPayloadType.EPCmd:
                    case DorbeMex.Constants.EPayloadType.EPRCmd:
                    case DorbeMex.Constants.EPayloadType.EPCFCmd:
                    case DorbeMex.Constants.EPayloadType.MTXCmd:
                    case DorbeMex.Constants.EPayloadType.MTCFCmd:
                    case DorbeMex.Constants.EPayloadType.MCCFCmd:
                    case DorbeMex.Constants.EPayloadType.BOXCmd:
                    case DorbeMex.Constants.EPayloadType.UPLOADCmd:
                    case DorbeMex.Constants.EPayloadType.DNLOADCmd:
                    case DorbeMex.Constants.EPayloadType.LOADSTATCmd:
                    case DorbeMex.Constants.EPayloadType.FACTORYDEFAULTCmd:
                    case DorbeMex.Constants.EPayloadType.RESETCmd:
                    case DorbeMex.Constants.EPayloadType.VERSIONCmd:
                    case DorbeMex.Constants.EPayloadType.GPCmd:
                    case DorbeMex.Constants.EPayloadType.WAITCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPCmd:
                    case DorbeMex.Constants.EPayloadType.BCEPCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOCmd:
                    case DorbeMex.Constants.EPayloadType.SHUTDOWNCmd:
                    case DorbeMex.Constants.EPayloadType.MFGCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOATUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                }
            }
            else
            {
                error = EErrorCodes.MacroTranslationFailed;
            }

            return ok;
        }

        /// <summary>
        /// Handles run commands that may convert into several SOLRORA commands. Each piece's text
        /// is appended to macrostring with a newline, so the caller's initial value is kept and the
        /// result ends with a newline. File-loading pieces yield lines. The other listed types set
        /// ok false, but the loop still continues and appends a newline for them.
        /// </summary>
        private static bool GetMacroString(RmrProtocol.CRunCommand robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error)
        {
            bool ok = true;

            byte[] eptPacket;
            ok = CommandConverter.ConvertToEPA(packet, out eptPacket);

            if (ok)
            {
                // A run command may convert into several SOLRORA commands. Each one is handled
                // separately and ends its own line.
                List<byte[]> commands = GetCommands(eptPacket);
                // GetCommands cuts the converted bytes after each 0x02 byte, so every piece ends
                // with one.
                foreach (byte[] command in commands)
                {
                    CommPacketStructure cmd = new CommPacketStructure();
                    cmd.SetDataFromStream(command);

                    DorbeMex.Constants.EPayloadType cmdType = (DorbeMex.Constants.EPayloadType)cmd.CommandType;
                    switch (cmdType)
                    {
                        case DorbeMex.Constants.EPayloadType.ADVCMDTUCmd:

                            ok = false;
                            error = EErrorCodes.MacroCommandTranslationNotImplemented;
                            break;

                        case DorbeMex.Constants.EPayloadType.DISCOVERYCmd:
                        case DorbeMex.Constants.EPayloadType.AUTHENTICATIONCmd:
                        case DorbeMex.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                        case DorbeMex.Constants.EPayloadType.RAMPINFORMATIONCmd:
                        case DorbeMex.Constants.EPayloadType.VBOXTABLECmd:
                        case DorbeMex.Constants.EPayloadType.LEVELQUERYCmd:

                            ok = false;
                            error = EErrorCodes.CommandCannotBeMacro;
                            break;

                        case DorbeMex.Constants.EPayloadType.EPCmd:
                        case DorbeMex.Constants.EPayloadType.EPRCmd:
                        case DorbeMex.Constants.EPayloadType.MTXCmd:
                        case DorbeMex.Constants.EPayloadType.BOXCmd:
                        case DorbeMex.Constants.EPayloadType.UPLOADCmd:
                        case DorbeMex.Constants.EPayloadType.DNLOADCmd:
                        case DorbeMex.Constants.EPayloadType.LOADSTATCmd:
                        case DorbeMex.Constants.EPayloadType.FACTORYDEFAULTCmd:
                        case DorbeMex.Constants.EPayloadType.RESETCmd:
                        case DorbeMex.Constants.EPayloadType.VERSIONCmd:
                        case DorbeMex.Constants.EPayloadType.GPCmd:
                        case DorbeMex.Constants.EPayloadType.WAITCmd:
                        case DorbeMex.Constants.EPayloadType.RAMPCmd:
                        case DorbeMex.Constants.EPayloadType.BCEPCmd:
                        case DorbeMex.Constants.EPayloadType.GPIOCmd:
                        case DorbeMex.Constants.EPayloadType.SHUTDOWNCmd:
                        case DorbeMex.Constants.EPayloadType.MFGCmd:

                            ok = false;
                            error = EErrorCodes.MacroCommandTranslationNotImplemented;
                            break;

                        case DorbeMex.Constants.EPayloadType.EPCFCmd:
                        {
                            DorbeMex.CEPCFCmd cmdData = new DorbeMex.CEPCFCmd();
                            ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref cmdData);
                            // '{0},{1}_{0}' repeats the prefix, so message 'Audio_Config_1' gives
                            // 'EPCF,Audio_Config_1_EPCF', the name of the file that
                            // WriteEndPointsToFile writes.
                            macrostring = macrostring + String.Format("{0},{1}_{0}", _EndPointFilePrefix, cmdData.EPCF.EPCF_MSG);
                            break;
                        }

                        case DorbeMex.Constants.EPayloadType.GPIOATUCmd:
                        {
                            DorbeMex.CGPIOATUCmd cmdData = new DorbeMex.CGPIOATUCmd();
                            ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref cmdData);
                            // Gives 'GPIOATU,' followed by the message, with no suffix.
                            macrostring = macrostring + String.Format("{0},{1}", _GpioFilePrefix, cmdData.GPIOATU.GPIOATU_MSG);
                            break;
                        }

                        case DorbeMex.Constants.EPayloadType.MCCFCmd:
                        {
                            DorbeMex.CMCCFCmd cmdData = new DorbeMex.CMCCFCmd();
                            C1Packet.SPacket newPacket;
                            // Unlike the other cases, this one rebuilds an RmrProtocol packet from
                            // this single piece, using the first device's type and ID, so the
                            // copied message belongs to this piece rather than to the whole run
                            // command. The kernel must have at least one device.
                            CommandConverter.ConvertFromEpa((byte)RoomRComponents.MainObject.Devices[0].DeviceType, (byte)RoomRComponents.MainObject.Devices[0].DeviceID, command, out newPacket);
                            RmrProtocol.CRunCommand rmrObj = new CRunCommand();
                            rmrObj.SetPacketData(newPacket);
                            ObveBexCommon.CopyRoomRCmdToEPACmd(rmrObj, ref cmdData);
                            macrostring = macrostring + String.Format("{0},{1}", _MacroFilePrefix, cmdData.MCCF.MCCF_MSG);
                            break;
                        }

                        case DorbeMex.Constants.EPayloadType.MTCFCmd:
                        {
                            DorbeMex.CMTCFCmd cmdData = new DorbeMex.CMTCFCmd();
                            ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref cmdData);
                            // Same pattern as the endpoint case: 'Audio_Config_1' gives
                            // 'MTCF,Audio_Config_1_MTCF', the matrix file name that
                            // WriteCrosspointListToFile produces.
                            macrostring = macrostring + String.Format("{0},{1}_{0}", _MatrixFilePrefix, cmdData.MTCF.MTCF_MSG);
                            break;
                        }
                    }

                    // Each piece ends its own line. WriteGpioToFile later relies on this, counting
                    // newlines to tell a single command from several.
                    macrostring = macrostring + Environment.NewLine;
                }
            }
            else
            {
                error = EErrorCodes.MacroTranslationFailed;
            }

            return ok;
        }

        /// <summary>
        /// No case writes macrostring; the listed types fail and unlisted ones leave ok true.
        /// </summary>
        private static bool GetMacroString(RmrProtocol.CMeterCmd robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error)
        {
            bool ok = true;

            byte[] eptPacket;
            ok = CommandConverter.ConvertToEPA(packet, out eptPacket);

            if (ok)
            {
                CommPacketStructure cmd = new CommPacketStructure();
                cmd.SetDataFromStream(eptPacket);

                switch ((DorbeMex.Constants.EPayloadType)cmd.CommandType)
                {
                    case DorbeMex.Constants.EPayloadType.ADVCMDTUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case DorbeMex.Constants.EPayloadType.DISCOVERYCmd:
                    case DorbeMex.Constants.EPayloadType.AUTHENTICATIONCmd:
                    case DorbeMex.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPINFORMATIONCmd:
                    case DorbeMex.Constants.EPayloadType.VBOXTABLECmd:
                    case DorbeMex.Constants.EPayloadType.LEVELQUERYCmd:

                        ok = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;

                    case DorbeMex.Constants.EPayloadType.EPCmd:
                    case DorbeMex.Constants.EPayloadType.EPRCmd:
                    case DorbeMex.Constants.EPayloadType.EPCFCmd:
                    case DorbeMex.Constants.EPayloadType.MTXCmd:
                    case DorbeMex.Constants.EPayloadType.MTCFCmd:
                    case DorbeMex.Constants.EPayloadType.MCCFCmd:
                    case DorbeMex.Constants.EPayloadType.BOXCmd:
                    case DorbeMex.Constants.EPayloadType.UPLOADCmd:
                    case DorbeMex.Constants.EPayloadType.DNLOADCmd:
                    case DorbeMex.Constants.EPayloadType.LOADSTATCmd:
                    case DorbeMex.Constants.EPayloadType.FACTORYDEFAULTCmd:
                    case DorbeMex.Constants.EPayloadType.RESETCmd:
                    case DorbeMex.Constants.EPayloadType.VERSIONCmd:
                    case DorbeMex.Constants.EPayloadType.GPCmd:
                    case DorbeMex.Constants.EPayloadType.WAITCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPCmd:
                    case DorbeMex.Constants.EPayloadType.BCEPCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOCmd:
                    case DorbeMex.Constants.EPayloadType.SHUTDOWNCmd:
                    case DorbeMex.Constants.EPayloadType.MFGCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOATUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                }
            }
            else
            {
                error = EErrorCodes.MacroTranslationFailed;
            }

            return ok;
        }

        /// <summary>
        /// A converted MTX command becomes the crosspoint line 'MT,EPTI,EPNI,EPTO,EPNO,CPAT,CPAV'
        /// from the matching MTX fields, in the matrix table's column order. When MTX_MSG is set,
        /// its text replaces endpoint fields as described below. The other listed types fail.
        /// </summary>
        private static bool GetMacroString(RmrProtocol.CMatrixCmd robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error)
        {
            bool ok = true;

            byte[] eptPacket;
            ok = CommandConverter.ConvertToEPA(packet, out eptPacket);

            if (ok)
            {
                CommPacketStructure cmd = new CommPacketStructure();
                cmd.SetDataFromStream(eptPacket);

                DorbeMex.Constants.EPayloadType cmdType = (DorbeMex.Constants.EPayloadType)cmd.CommandType;
                switch (cmdType)
                {
                    case DorbeMex.Constants.EPayloadType.MTXCmd:
                    {
                        DorbeMex.CMTXCmd cmdData = new DorbeMex.CMTXCmd();
                        // This copy also takes the system room, which no other overload passes.
                        ObveBexCommon.CopyRoomRCmdToEPACmd(RoomRComponents.MainObject.SystemRoom, robj, ref cmdData);
                        macrostring = String.Format("{0},{1},{2},{3},{4},{5},{6}",
                            _CrosspointPrefix,
                            cmdData.MTX.MTX_EPTI,
                            cmdData.MTX.MTX_EPNI,
                            cmdData.MTX.MTX_EPTO,
                            cmdData.MTX.MTX_EPNO,
                            cmdData.MTX.MTX_CPAT,
                            cmdData.MTX.MTX_CPAV);

                        if (cmdData.MTX.MTX_MSG != String.Empty)
                        {
                            if (cmdData.MTX.MTX_MSG.Contains("|"))
                            {
                                // Two names separated by '|' replace all four endpoint fields: MSG
                                // 'MicA|SpkB' with CPAT 3 and CPAV -6 gives 'MT,MicA,SpkB,3,-6'.
                                // Any text after a second '|' is ignored.
                                string[] msg = cmdData.MTX.MTX_MSG.Split(new char[] { '|' });
                                macrostring = String.Format("{0},{1},{2},{3},{4}",
                                    _CrosspointPrefix,
                                    msg[0],
                                    msg[1],
                                    cmdData.MTX.MTX_CPAT,
                                    cmdData.MTX.MTX_CPAV);
                            }
                            else
                            {
                                // Splits the line built above, so tempString[1] and tempString[2]
                                // are the printed EPTI and EPNI.
                                string[] tempString = macrostring.Split(new char[] { ',' });
                                // When both print as '0', the single name stands for the input
                                // pair, giving 'MT,MicA,<EPTO>,<EPNO>,<CPAT>,<CPAV>'; otherwise it
                                // replaces the output pair. The test compares printed text, so it
                                // depends on zero formatting as '0'.
                                if ((tempString[1] == "0") && (tempString[2] == "0"))
                                {
                                    macrostring = String.Format("{0},{1},{2},{3},{4},{5}",
                                        _CrosspointPrefix,
                                        cmdData.MTX.MTX_MSG,
                                        cmdData.MTX.MTX_EPTO,
                                        cmdData.MTX.MTX_EPNO,
                                        cmdData.MTX.MTX_CPAT,
                                        cmdData.MTX.MTX_CPAV);
                                }
                                else
                                {
                                    macrostring = String.Format("{0},{1},{2},{3},{4},{5}",
                                        _CrosspointPrefix,
                                        cmdData.MTX.MTX_EPTI,
                                        cmdData.MTX.MTX_EPNI,
                                        cmdData.MTX.MTX_MSG,
                                        cmdData.MTX.MTX_CPAT,
                                        cmdData.MTX.MTX_CPAV);
                                }
                            }
                        }

                        break;
                    }

                    case DorbeMex.Constants.EPayloadType.ADVCMDTUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case DorbeMex.Constants.EPayloadType.DISCOVERYCmd:
                    case DorbeMex.Constants.EPayloadType.AUTHENTICATIONCmd:
                    case DorbeMex.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPINFORMATIONCmd:
                    case DorbeMex.Constants.EPayloadType.VBOXTABLECmd:
                    case DorbeMex.Constants.EPayloadType.LEVELQUERYCmd:

                        ok = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;

                    case DorbeMex.Constants.EPayloadType.EPCmd:
                    case DorbeMex.Constants.EPayloadType.EPRCmd:
                    case DorbeMex.Constants.EPayloadType.EPCFCmd:
                    case DorbeMex.Constants.EPayloadType.MTCFCmd:
                    case DorbeMex.Constants.EPayloadType.MCCFCmd:
                    case DorbeMex.Constants.EPayloadType.BOXCmd:
                    case DorbeMex.Constants.EPayloadType.UPLOADCmd:
                    case DorbeMex.Constants.EPayloadType.DNLOADCmd:
                    case DorbeMex.Constants.EPayloadType.LOADSTATCmd:
                    case DorbeMex.Constants.EPayloadType.FACTORYDEFAULTCmd:
                    case DorbeMex.Constants.EPayloadType.RESETCmd:
                    case DorbeMex.Constants.EPayloadType.VERSIONCmd:
                    case DorbeMex.Constants.EPayloadType.GPCmd:
                    case DorbeMex.Constants.EPayloadType.WAITCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPCmd:
                    case DorbeMex.Constants.EPayloadType.BCEPCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOCmd:
                    case DorbeMex.Constants.EPayloadType.SHUTDOWNCmd:
                    case DorbeMex.Constants.EPayloadType.MFGCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOATUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                }
            }
            else
            {
                error = EErrorCodes.MacroTranslationFailed;
            }

            return ok;
        }

        /// <summary>
        /// A converted WAIT command becomes 'WAIT,&lt;delay&gt;' from WAIT_DLY; every other listed
        /// type fails.
        /// </summary>
        private static bool GetMacroString(RmrProtocol.CMacroDelay robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error)
        {
            bool ok = true;

            byte[] eptPacket;
            ok = CommandConverter.ConvertToEPA(packet, out eptPacket);

            if (ok)
            {
                CommPacketStructure cmd = new CommPacketStructure();
                cmd.SetDataFromStream(eptPacket);

                DorbeMex.Constants.EPayloadType cmdType = (DorbeMex.Constants.EPayloadType)cmd.CommandType;
                switch (cmdType)
                {
                    case DorbeMex.Constants.EPayloadType.ADVCMDTUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case DorbeMex.Constants.EPayloadType.DISCOVERYCmd:
                    case DorbeMex.Constants.EPayloadType.AUTHENTICATIONCmd:
                    case DorbeMex.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPINFORMATIONCmd:
                    case DorbeMex.Constants.EPayloadType.VBOXTABLECmd:
                    case DorbeMex.Constants.EPayloadType.LEVELQUERYCmd:

                        ok = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;

                    case DorbeMex.Constants.EPayloadType.EPCmd:
                    case DorbeMex.Constants.EPayloadType.EPRCmd:
                    case DorbeMex.Constants.EPayloadType.EPCFCmd:
                    case DorbeMex.Constants.EPayloadType.MTXCmd:
                    case DorbeMex.Constants.EPayloadType.MTCFCmd:
                    case DorbeMex.Constants.EPayloadType.MCCFCmd:
                    case DorbeMex.Constants.EPayloadType.BOXCmd:
                    case DorbeMex.Constants.EPayloadType.UPLOADCmd:
                    case DorbeMex.Constants.EPayloadType.DNLOADCmd:
                    case DorbeMex.Constants.EPayloadType.LOADSTATCmd:
                    case DorbeMex.Constants.EPayloadType.FACTORYDEFAULTCmd:
                    case DorbeMex.Constants.EPayloadType.RESETCmd:
                    case DorbeMex.Constants.EPayloadType.VERSIONCmd:
                    case DorbeMex.Constants.EPayloadType.GPCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPCmd:
                    case DorbeMex.Constants.EPayloadType.BCEPCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOCmd:
                    case DorbeMex.Constants.EPayloadType.SHUTDOWNCmd:
                    case DorbeMex.Constants.EPayloadType.MFGCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOATUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case DorbeMex.Constants.EPayloadType.WAITCmd:
                    {
                        DorbeMex.CWAITCmd cmdData = new DorbeMex.CWAITCmd();
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref cmdData);
                        macrostring = String.Format("{0},{1}", _WaitPrefix, cmdData.WAIT.WAIT_DLY);
                        break;
                    }
                }
            }
            else
            {
                error = EErrorCodes.MacroTranslationFailed;
            }

            return ok;
        }

        /// <summary>
        /// A converted GPIO command becomes text through GetEPAMacroString; every other listed type
        /// fails.
        /// </summary>
        private static bool GetMacroString(RmrProtocol.CGpioOutputPinUpdate robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error)
        {
            bool ok = true;

            byte[] eptPacket;
            ok = CommandConverter.ConvertToEPA(packet, out eptPacket);

            if (ok)
            {
                CommPacketStructure cmd = new CommPacketStructure();
                cmd.SetDataFromStream(eptPacket);

                DorbeMex.Constants.EPayloadType cmdType = (DorbeMex.Constants.EPayloadType)cmd.CommandType;
                switch (cmdType)
                {
                    case DorbeMex.Constants.EPayloadType.ADVCMDTUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case DorbeMex.Constants.EPayloadType.DISCOVERYCmd:
                    case DorbeMex.Constants.EPayloadType.AUTHENTICATIONCmd:
                    case DorbeMex.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPINFORMATIONCmd:
                    case DorbeMex.Constants.EPayloadType.VBOXTABLECmd:
                    case DorbeMex.Constants.EPayloadType.LEVELQUERYCmd:

                        ok = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;

                    case DorbeMex.Constants.EPayloadType.EPCmd:
                    case DorbeMex.Constants.EPayloadType.EPRCmd:
                    case DorbeMex.Constants.EPayloadType.EPCFCmd:
                    case DorbeMex.Constants.EPayloadType.MTXCmd:
                    case DorbeMex.Constants.EPayloadType.MTCFCmd:
                    case DorbeMex.Constants.EPayloadType.MCCFCmd:
                    case DorbeMex.Constants.EPayloadType.BOXCmd:
                    case DorbeMex.Constants.EPayloadType.UPLOADCmd:
                    case DorbeMex.Constants.EPayloadType.DNLOADCmd:
                    case DorbeMex.Constants.EPayloadType.LOADSTATCmd:
                    case DorbeMex.Constants.EPayloadType.FACTORYDEFAULTCmd:
                    case DorbeMex.Constants.EPayloadType.RESETCmd:
                    case DorbeMex.Constants.EPayloadType.VERSIONCmd:
                    case DorbeMex.Constants.EPayloadType.GPCmd:
                    case DorbeMex.Constants.EPayloadType.WAITCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPCmd:
                    case DorbeMex.Constants.EPayloadType.BCEPCmd:
                    case DorbeMex.Constants.EPayloadType.SHUTDOWNCmd:
                    case DorbeMex.Constants.EPayloadType.MFGCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOATUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case DorbeMex.Constants.EPayloadType.GPIOCmd:
                    {
                        DorbeMex.CGPIOCmd cmdData = new DorbeMex.CGPIOCmd();
                        // This copy takes the first device's ID, so the kernel needs at least one
                        // device; the cast keeps the low eight bits.
                        ObveBexCommon.CopyRoomRCmdToEPACmd((byte)RoomRComponents.MainObject.Devices[0].DeviceID, robj, ref cmdData);
                        cmdData.GPIO.GetEPAMacroString("GPIO", 0, 0, ref macrostring);
                        break;
                    }
                }
            }
            else
            {
                error = EErrorCodes.MacroTranslationFailed;
            }

            return ok;
        }

        /// <summary>
        /// Turns value queries into text: BOX commands through GetEPAMacroString, and EP commands
        /// as 'EP,EPT,EPN,BN,PN' with no value field. The listed types fail with a code, and any
        /// other type also fails through the default branch but leaves error unchanged.
        /// </summary>
        private static bool GetMacroString(RmrProtocol.CGetValue robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error)
        {
            bool ok = true;

            byte[] eptPacket;
            ok = CommandConverter.ConvertToEPA(packet, out eptPacket);

            if (ok)
            {
                CommPacketStructure cmd = new CommPacketStructure();
                cmd.SetDataFromStream(eptPacket);

                DorbeMex.Constants.EPayloadType cmdType = (DorbeMex.Constants.EPayloadType)cmd.CommandType;
                switch (cmdType)
                {
                    case DorbeMex.Constants.EPayloadType.ADVCMDTUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case DorbeMex.Constants.EPayloadType.DISCOVERYCmd:
                    case DorbeMex.Constants.EPayloadType.AUTHENTICATIONCmd:
                    case DorbeMex.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPINFORMATIONCmd:
                    case DorbeMex.Constants.EPayloadType.VBOXTABLECmd:
                    case DorbeMex.Constants.EPayloadType.LEVELQUERYCmd:

                        ok = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;

                    case DorbeMex.Constants.EPayloadType.EPRCmd:
                    case DorbeMex.Constants.EPayloadType.EPCFCmd:
                    case DorbeMex.Constants.EPayloadType.MTXCmd:
                    case DorbeMex.Constants.EPayloadType.MTCFCmd:
                    case DorbeMex.Constants.EPayloadType.MCCFCmd:
                    case DorbeMex.Constants.EPayloadType.UPLOADCmd:
                    case DorbeMex.Constants.EPayloadType.DNLOADCmd:
                    case DorbeMex.Constants.EPayloadType.LOADSTATCmd:
                    case DorbeMex.Constants.EPayloadType.FACTORYDEFAULTCmd:
                    case DorbeMex.Constants.EPayloadType.RESETCmd:
                    case DorbeMex.Constants.EPayloadType.VERSIONCmd:
                    case DorbeMex.Constants.EPayloadType.GPCmd:
                    case DorbeMex.Constants.EPayloadType.WAITCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPCmd:
                    case DorbeMex.Constants.EPayloadType.BCEPCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOCmd:
                    case DorbeMex.Constants.EPayloadType.SHUTDOWNCmd:
                    case DorbeMex.Constants.EPayloadType.MFGCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOATUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case DorbeMex.Constants.EPayloadType.BOXCmd:
                    {
                        DorbeMex.CBOXCmd cmdData = new DorbeMex.CBOXCmd();
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref cmdData);
                        // The label carries the box number as 'BOX,<BXN>'. BN and PN are cast from
                        // float to UInt32, which drops any fraction, so 2.7 becomes 2.
                        cmdData.BOX.GetEPAMacroString("BOX," + cmdData.BOX.BOX_BXN, (UInt32)cmdData.BOX.BOX_BN, (UInt32)cmdData.BOX.BOX_PN, ref macrostring);
                        break;
                    }

                    case DorbeMex.Constants.EPayloadType.EPCmd:
                    {
                        DorbeMex.CEPCmd cmdData = new DorbeMex.CEPCmd();
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref cmdData);
                        macrostring = String.Format("{0},{1},{2},{3},{4}", _EndPointPrefix, cmdData.EP.EP_EPT, cmdData.EP.EP_EPN, cmdData.EP.EP_BN, cmdData.EP.EP_PN);
                        break;
                    }

                    // Returning false without a code leaves error as the caller had it, which may
                    // still be None.
                    default:

                        ok = false;
                        break;
                }
            }
            else
            {
                error = EErrorCodes.MacroTranslationFailed;
            }

            return ok;
        }

        /// <summary>
        /// No case writes macrostring; the listed types fail and unlisted ones leave it unchanged
        /// with ok true.
        /// </summary>
        private static bool GetMacroString(RmrProtocol.CGetSystemFileCmd robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error)
        {
            bool ok = true;

            byte[] eptPacket;
            ok = CommandConverter.ConvertToEPA(packet, out eptPacket);

            if (ok)
            {
                CommPacketStructure cmd = new CommPacketStructure();
                cmd.SetDataFromStream(eptPacket);

                DorbeMex.Constants.EPayloadType cmdType = (DorbeMex.Constants.EPayloadType)cmd.CommandType;
                switch (cmdType)
                {
                    case DorbeMex.Constants.EPayloadType.ADVCMDTUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case DorbeMex.Constants.EPayloadType.DISCOVERYCmd:
                    case DorbeMex.Constants.EPayloadType.AUTHENTICATIONCmd:
                    case DorbeMex.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPINFORMATIONCmd:
                    case DorbeMex.Constants.EPayloadType.VBOXTABLECmd:
                    case DorbeMex.Constants.EPayloadType.LEVELQUERYCmd:

                        ok = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;

                    case DorbeMex.Constants.EPayloadType.EPCmd:
                    case DorbeMex.Constants.EPayloadType.EPRCmd:
                    case DorbeMex.Constants.EPayloadType.EPCFCmd:
                    case DorbeMex.Constants.EPayloadType.MTXCmd:
                    case DorbeMex.Constants.EPayloadType.MTCFCmd:
                    case DorbeMex.Constants.EPayloadType.MCCFCmd:
                    case DorbeMex.Constants.EPayloadType.BOXCmd:
                    case DorbeMex.Constants.EPayloadType.UPLOADCmd:
                    case DorbeMex.Constants.EPayloadType.DNLOADCmd:
                    case DorbeMex.Constants.EPayloadType.LOADSTATCmd:
                    case DorbeMex.Constants.EPayloadType.FACTORYDEFAULTCmd:
                    case DorbeMex.Constants.EPayloadType.RESETCmd:
                    case DorbeMex.Constants.EPayloadType.VERSIONCmd:
                    case DorbeMex.Constants.EPayloadType.GPCmd:
                    case DorbeMex.Constants.EPayloadType.WAITCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPCmd:
                    case DorbeMex.Constants.EPayloadType.BCEPCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOCmd:
                    case DorbeMex.Constants.EPayloadType.SHUTDOWNCmd:
                    case DorbeMex.Constants.EPayloadType.MFGCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOATUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                }
            }
            else
            {
                error = EErrorCodes.MacroTranslationFailed;
            }

            return ok;
        }

        /// <summary>
        /// No case writes macrostring; the listed types fail and unlisted ones leave it unchanged.
        /// </summary>
        private static bool GetMacroString(RmrProtocol.CGetLog robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error)
        {
            bool ok = true;

            byte[] eptPacket;
            ok = CommandConverter.ConvertToEPA(packet, out eptPacket);

            if (ok)
            {
                CommPacketStructure cmd = new CommPacketStructure();
                cmd.SetDataFromStream(eptPacket);

                DorbeMex.Constants.EPayloadType cmdType = (DorbeMex.Constants.EPayloadType)cmd.CommandType;
                switch (cmdType)
                {
                    case DorbeMex.Constants.EPayloadType.ADVCMDTUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case DorbeMex.Constants.EPayloadType.DISCOVERYCmd:
                    case DorbeMex.Constants.EPayloadType.AUTHENTICATIONCmd:
                    case DorbeMex.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPINFORMATIONCmd:
                    case DorbeMex.Constants.EPayloadType.VBOXTABLECmd:
                    case DorbeMex.Constants.EPayloadType.LEVELQUERYCmd:

                        ok = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;

                    case DorbeMex.Constants.EPayloadType.EPCmd:
                    case DorbeMex.Constants.EPayloadType.EPRCmd:
                    case DorbeMex.Constants.EPayloadType.EPCFCmd:
                    case DorbeMex.Constants.EPayloadType.MTXCmd:
                    case DorbeMex.Constants.EPayloadType.MTCFCmd:
                    case DorbeMex.Constants.EPayloadType.MCCFCmd:
                    case DorbeMex.Constants.EPayloadType.BOXCmd:
                    case DorbeMex.Constants.EPayloadType.UPLOADCmd:
                    case DorbeMex.Constants.EPayloadType.DNLOADCmd:
                    case DorbeMex.Constants.EPayloadType.LOADSTATCmd:
                    case DorbeMex.Constants.EPayloadType.FACTORYDEFAULTCmd:
                    case DorbeMex.Constants.EPayloadType.RESETCmd:
                    case DorbeMex.Constants.EPayloadType.VERSIONCmd:
                    case DorbeMex.Constants.EPayloadType.GPCmd:
                    case DorbeMex.Constants.EPayloadType.WAITCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPCmd:
                    case DorbeMex.Constants.EPayloadType.BCEPCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOCmd:
                    case DorbeMex.Constants.EPayloadType.SHUTDOWNCmd:
                    case DorbeMex.Constants.EPayloadType.MFGCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOATUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                }
            }
            else
            {
                error = EErrorCodes.MacroTranslationFailed;
            }

            return ok;
        }

        /// <summary>
        /// No case writes macrostring; the listed types fail and unlisted ones leave it unchanged.
        /// </summary>
        private static bool GetMacroString(RmrProtocol.CGetLiveValues robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error)
        {
            bool ok = true;

            byte[] eptPacket;
            ok = CommandConverter.ConvertToEPA(packet, out eptPacket);

            if (ok)
            {
                CommPacketStructure cmd = new CommPacketStructure();
                cmd.SetDataFromStream(eptPacket);

                DorbeMex.Constants.EPayloadType cmdType = (DorbeMex.Constants.EPayloadType)cmd.CommandType;
                switch (cmdType)
                {
                    case DorbeMex.Constants.EPayloadType.ADVCMDTUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case DorbeMex.Constants.EPayloadType.DISCOVERYCmd:
                    case DorbeMex.Constants.EPayloadType.AUTHENTICATIONCmd:
                    case DorbeMex.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPINFORMATIONCmd:
                    case DorbeMex.Constants.EPayloadType.VBOXTABLECmd:
                    case DorbeMex.Constants.EPayloadType.LEVELQUERYCmd:

                        ok = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;

                    case DorbeMex.Constants.EPayloadType.EPCmd:
                    case DorbeMex.Constants.EPayloadType.EPRCmd:
                    case DorbeMex.Constants.EPayloadType.EPCFCmd:
                    case DorbeMex.Constants.EPayloadType.MTXCmd:
                    case DorbeMex.Constants.EPayloadType.MTCFCmd:
                    case DorbeMex.Constants.EPayloadType.MCCFCmd:
                    case DorbeMex.Constants.EPayloadType.BOXCmd:
                    case DorbeMex.Constants.EPayloadType.UPLOADCmd:
                    case DorbeMex.Constants.EPayloadType.DNLOADCmd:
                    case DorbeMex.Constants.EPayloadType.LOADSTATCmd:
                    case DorbeMex.Constants.EPayloadType.FACTORYDEFAULTCmd:
                    case DorbeMex.Constants.EPayloadType.RESETCmd:
                    case DorbeMex.Constants.EPayloadType.VERSIONCmd:
                    case DorbeMex.Constants.EPayloadType.GPCmd:
                    case DorbeMex.Constants.EPayloadType.WAITCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPCmd:
                    case DorbeMex.Constants.EPayloadType.BCEPCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOCmd:
                    case DorbeMex.Constants.EPayloadType.SHUTDOWNCmd:
                    case DorbeMex.Constants.EPayloadType.MFGCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOATUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                }
            }
            else
            {
                error = EErrorCodes.MacroTranslationFailed;
            }

            return ok;
        }

        /// <summary>
        /// No case writes macrostring; the listed types fail and unlisted ones leave it unchanged.
        /// </summary>
        private static bool GetMacroString(RmrProtocol.CFirmwareUpdate robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error)
        {
            bool ok = true;

            byte[] eptPacket;
            ok = CommandConverter.ConvertToEPA(packet, out eptPacket);

            if (ok)
            {
                CommPacketStructure cmd = new CommPacketStructure();
                cmd.SetDataFromStream(eptPacket);

                DorbeMex.Constants.EPayloadType cmdType = (DorbeMex.Constants.EPayloadType)cmd.CommandType;
                switch (cmdType)
                {
                    case DorbeMex.Constants.EPayloadType.ADVCMDTUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case DorbeMex.Constants.EPayloadType.DISCOVERYCmd:
                    case DorbeMex.Constants.EPayloadType.AUTHENTICATIONCmd:
                    case DorbeMex.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPINFORMATIONCmd:
                    case DorbeMex.Constants.EPayloadType.VBOXTABLECmd:
                    case DorbeMex.Constants.EPayloadType.LEVELQUERYCmd:

                        ok = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;

                    case DorbeMex.Constants.EPayloadType.EPCmd:
                    case DorbeMex.Constants.EPayloadType.EPRCmd:
                    case DorbeMex.Constants.EPayloadType.EPCFCmd:
                    case DorbeMex.Constants.EPayloadType.MTXCmd:
                    case DorbeMex.Constants.EPayloadType.MTCFCmd:
                    case DorbeMex.Constants.EPayloadType.MCCFCmd:
                    case DorbeMex.Constants.EPayloadType.BOXCmd:
                    case DorbeMex.Constants.EPayloadType.UPLOADCmd:
                    case DorbeMex.Constants.EPayloadType.DNLOADCmd:
                    case DorbeMex.Constants.EPayloadType.LOADSTATCmd:
                    case DorbeMex.Constants.EPayloadType.FACTORYDEFAULTCmd:
                    case DorbeMex.Constants.EPayloadType.RESETCmd:
                    case DorbeMex.Constants.EPayloadType.VERSIONCmd:
                    case DorbeMex.Constants.EPayloadType.GPCmd:
                    case DorbeMex.Constants.EPayloadType.WAITCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPCmd:
                    case DorbeMex.Constants.EPayloadType.BCEPCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOCmd:
                    case DorbeMex.Constants.EPayloadType.SHUTDOWNCmd:
                    case DorbeMex.Constants.EPayloadType.MFGCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOATUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                }
            }
            else
            {
                error = EErrorCodes.MacroTranslationFailed;
            }

            return ok;
        }

        /// <summary>
        /// No case writes macrostring; the listed types fail and unlisted ones leave it unchanged.
        /// </summary>
        private static bool GetMacroString(RmrProtocol.CFirmwareUpgradeStatus robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error)
        {
            bool ok = true;

            byte[] eptPacket;
            ok = CommandConverter.ConvertToEPA(packet, out eptPacket);

            if (ok)
            {
                CommPacketStructure cmd = new CommPacketStructure();
                cmd.SetDataFromStream(eptPacket);

                DorbeMex.Constants.EPayloadType cmdType = (DorbeMex.Constants.EPayloadType)cmd.CommandType;
                switch (cmdType)
                {
                    case DorbeMex.Constants.EPayloadType.ADVCMDTUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case DorbeMex.Constants.EPayloadType.DISCOVERYCmd:
                    case DorbeMex.Constants.EPayloadType.AUTHENTICATIONCmd:
                    case DorbeMex.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPINFORMATIONCmd:
                    case DorbeMex.Constants.EPayloadType.VBOXTABLECmd:
                    case DorbeMex.Constants.EPayloadType.LEVELQUERYCmd:

                        ok = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;

                    case DorbeMex.Constants.EPayloadType.EPCmd:
                    case DorbeMex.Constants.EPayloadType.EPRCmd:
                    case DorbeMex.Constants.EPayloadType.EPCFCmd:
                    case DorbeMex.Constants.EPayloadType.MTXCmd:
                    case DorbeMex.Constants.EPayloadType.MTCFCmd:
                    case DorbeMex.Constants.EPayloadType.MCCFCmd:
                    case DorbeMex.Constants.EPayloadType.BOXCmd:
                    case DorbeMex.Constants.EPayloadType.UPLOADCmd:
                    case DorbeMex.Constants.EPayloadType.DNLOADCmd:
                    case DorbeMex.Constants.EPayloadType.LOADSTATCmd:
                    case DorbeMex.Constants.EPayloadType.FACTORYDEFAULTCmd:
                    case DorbeMex.Constants.EPayloadType.RESETCmd:
                    case DorbeMex.Constants.EPayloadType.VERSIONCmd:
                    case DorbeMex.Constants.EPayloadType.GPCmd:
                    case DorbeMex.Constants.EPayloadType.WAITCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPCmd:
                    case DorbeMex.Constants.EPayloadType.BCEPCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOCmd:
                    case DorbeMex.Constants.EPayloadType.SHUTDOWNCmd:
                    case DorbeMex.Constants.EPayloadType.MFGCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOATUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                }
            }
            else
            {
                error = EErrorCodes.MacroTranslationFailed;
            }

            return ok;
        }

        /// <summary>
        /// ADVCMDTU fails with MacroCommandTranslationNotImplemented and every other listed type
        /// with CommandCannotBeMacro. No case writes macrostring, so discovery packets never yield
        /// macro text.
        /// </summary>
        private static bool GetMacroString(RmrProtocol.CDiscovery robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error)
        {
            bool ok = true;

            byte[] eptPacket;
            ok = CommandConverter.ConvertToEPA(packet, out eptPacket);

            if (ok)
            {
                CommPacketStructure cmd = new CommPacketStructure();
                cmd.SetDataFromStream(eptPacket);

                DorbeMex.Constants.EPayloadType cmdType = (DorbeMex.Constants.EPayloadType)cmd.CommandType;
                switch (cmdType)
                {
                    case DorbeMex.Constants.EPayloadType.ADVCMDTUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case DorbeMex.Constants.EPayloadType.EPCmd:
                    case DorbeMex.Constants.EPayloadType.EPRCmd:
                    case DorbeMex.Constants.EPayloadType.EPCFCmd:
                    case DorbeMex.Constants.EPayloadType.MTXCmd:
                    case DorbeMex.Constants.EPayloadType.MTCFCmd:
                    case DorbeMex.Constants.EPayloadType.MCCFCmd:
                    case DorbeMex.Constants.EPayloadType.BOXCmd:
                    case DorbeMex.Constants.EPayloadType.UPLOADCmd:
                    case DorbeMex.Constants.EPayloadType.DNLOADCmd:
                    case DorbeMex.Constants.EPayloadType.LOADSTATCmd:
                    case DorbeMex.Constants.EPayloadType.FACTORYDEFAULTCmd:
                    case DorbeMex.Constants.EPayloadType.RESETCmd:
                    case DorbeMex.Constants.EPayloadType.VERSIONCmd:
                    case DorbeMex.Constants.EPayloadType.GPCmd:
                    case DorbeMex.Constants.EPayloadType.DISCOVERYCmd:
                    case DorbeMex.Constants.EPayloadType.AUTHENTICATIONCmd:
                    case DorbeMex.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    case DorbeMex.Constants.EPayloadType.WAITCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPINFORMATIONCmd:
                    case DorbeMex.Constants.EPayloadType.BCEPCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOCmd:
                    case DorbeMex.Constants.EPayloadType.VBOXTABLECmd:
                    case DorbeMex.Constants.EPayloadType.LEVELQUERYCmd:
                    case DorbeMex.Constants.EPayloadType.SHUTDOWNCmd:
                    case DorbeMex.Constants.EPayloadType.MFGCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOATUCmd:

                        ok = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;
                }
            }
            else
            {
                error = EErrorCodes.MacroTranslationFailed;
            }

            return ok;
        }

        /// <summary>
        /// All listed types except ADVCMDTU fail with CommandCannotBeMacro, including those that
        /// other overloads mark as not implemented.
        /// </summary>
        private static bool GetMacroString(RmrProtocol.CDisconnect robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error)
        {
            bool ok = true;

            byte[] eptPacket;
            ok = CommandConverter.ConvertToEPA(packet, out eptPacket);

            if (ok)
            {
                CommPacketStructure cmd = new CommPacketStructure();
                cmd.SetDataFromStream(eptPacket);

                DorbeMex.Constants.EPayloadType cmdType = (DorbeMex.Constants.EPayloadType)cmd.CommandType;
                switch (cmdType)
                {
                    case DorbeMex.Constants.EPayloadType.ADVCMDTUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case DorbeMex.Constants.EPayloadType.DISCOVERYCmd:
                    case DorbeMex.Constants.EPayloadType.AUTHENTICATIONCmd:
                    case DorbeMex.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPINFORMATIONCmd:
                    case DorbeMex.Constants.EPayloadType.VBOXTABLECmd:
                    case DorbeMex.Constants.EPayloadType.LEVELQUERYCmd:

                        ok = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;

                    case DorbeMex.Constants.EPayloadType.EPCmd:
                    case DorbeMex.Constants.EPayloadType.EPRCmd:
                    case DorbeMex.Constants.EPayloadType.EPCFCmd:
                    case DorbeMex.Constants.EPayloadType.MTXCmd:
                    case DorbeMex.Constants.EPayloadType.MTCFCmd:
                    case DorbeMex.Constants.EPayloadType.MCCFCmd:
                    case DorbeMex.Constants.EPayloadType.BOXCmd:
                    case DorbeMex.Constants.EPayloadType.UPLOADCmd:
                    case DorbeMex.Constants.EPayloadType.DNLOADCmd:
                    case DorbeMex.Constants.EPayloadType.LOADSTATCmd:
                    case DorbeMex.Constants.EPayloadType.FACTORYDEFAULTCmd:
                    case DorbeMex.Constants.EPayloadType.RESETCmd:
                    case DorbeMex.Constants.EPayloadType.VERSIONCmd:
                    case DorbeMex.Constants.EPayloadType.GPCmd:
                    case DorbeMex.Constants.EPayloadType.WAITCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPCmd:
                    case DorbeMex.Constants.EPayloadType.BCEPCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOCmd:
                    case DorbeMex.Constants.EPayloadType.SHUTDOWNCmd:
                    case DorbeMex.Constants.EPayloadType.MFGCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOATUCmd:

                        ok = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;
                }
            }
            else
            {
                error = EErrorCodes.MacroTranslationFailed;
            }

            return ok;
        }

        /// <summary>
        /// A converted connect command never yields text: the listed types fail, all but ADVCMDTU
        /// with CommandCannotBeMacro.
        /// </summary>
        private static bool GetMacroString(RmrProtocol.CConnect robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error)
        {
            bool ok = true;

            byte[] eptPacket;
            ok = CommandConverter.ConvertToEPA(packet, out eptPacket);

            if (ok)
            {
                CommPacketStructure cmd = new CommPacketStructure();
                cmd.SetDataFromStream(eptPacket);

                DorbeMex.Constants.EPayloadType cmdType = (DorbeMex.Constants.EPayloadType)cmd.CommandType;
                switch (cmdType)
                {
                    case DorbeMex.Constants.EPayloadType.ADVCMDTUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case DorbeMex.Constants.EPayloadType.DISCOVERYCmd:
                    case DorbeMex.Constants.EPayloadType.AUTHENTICATIONCmd:
                    case DorbeMex.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPINFORMATIONCmd:
                    case DorbeMex.Constants.EPayloadType.VBOXTABLECmd:
                    case DorbeMex.Constants.EPayloadType.LEVELQUERYCmd:

                        ok = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;

                    case DorbeMex.Constants.EPayloadType.EPCmd:
                    case DorbeMex.Constants.EPayloadType.EPRCmd:
                    case DorbeMex.Constants.EPayloadType.EPCFCmd:
                    case DorbeMex.Constants.EPayloadType.MTXCmd:
                    case DorbeMex.Constants.EPayloadType.MTCFCmd:
                    case DorbeMex.Constants.EPayloadType.MCCFCmd:
                    case DorbeMex.Constants.EPayloadType.BOXCmd:
                    case DorbeMex.Constants.EPayloadType.UPLOADCmd:
                    case DorbeMex.Constants.EPayloadType.DNLOADCmd:
                    case DorbeMex.Constants.EPayloadType.LOADSTATCmd:
                    case DorbeMex.Constants.EPayloadType.FACTORYDEFAULTCmd:
                    case DorbeMex.Constants.EPayloadType.RESETCmd:
                    case DorbeMex.Constants.EPayloadType.VERSIONCmd:
                    case DorbeMex.Constants.EPayloadType.GPCmd:
                    case DorbeMex.Constants.EPayloadType.WAITCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPCmd:
                    case DorbeMex.Constants.EPayloadType.BCEPCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOCmd:
                    case DorbeMex.Constants.EPayloadType.SHUTDOWNCmd:
                    case DorbeMex.Constants.EPayloadType.MFGCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOATUCmd:

                        ok = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;
                }
            }
            else
            {
                error = EErrorCodes.MacroTranslationFailed;
            }

            return ok;
        }

        /// <summary>
        /// Turns value changes into text lines: BOX through GetEPAMacroString, WAIT as
        /// 'WAIT,&lt;delay&gt;', and EP as 'EP,EPT,EPN,BN,PN,PV'. The remaining listed types fail
        /// with CommandCannotBeMacro.
        /// </summary>
        private static bool GetMacroString(RmrProtocol.CSetValue robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error)
        {
            bool ok = true;

            byte[] eptPacket;
            ok = CommandConverter.ConvertToEPA(packet, out eptPacket);

            if (ok)
            {
                CommPacketStructure cmd = new CommPacketStructure();
                cmd.SetDataFromStream(eptPacket);

                DorbeMex.Constants.EPayloadType cmdType = (DorbeMex.Constants.EPayloadType)cmd.CommandType;
                switch (cmdType)
                {
                    case DorbeMex.Constants.EPayloadType.ADVCMDTUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case DorbeMex.Constants.EPayloadType.DISCOVERYCmd:
                    case DorbeMex.Constants.EPayloadType.AUTHENTICATIONCmd:
                    case DorbeMex.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPINFORMATIONCmd:
                    case DorbeMex.Constants.EPayloadType.VBOXTABLECmd:
                    case DorbeMex.Constants.EPayloadType.LEVELQUERYCmd:

                        ok = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;

                    case DorbeMex.Constants.EPayloadType.EPRCmd:
                    case DorbeMex.Constants.EPayloadType.EPCFCmd:
                    case DorbeMex.Constants.EPayloadType.MTXCmd:
                    case DorbeMex.Constants.EPayloadType.MTCFCmd:
                    case DorbeMex.Constants.EPayloadType.MCCFCmd:
                    case DorbeMex.Constants.EPayloadType.UPLOADCmd:
                    case DorbeMex.Constants.EPayloadType.DNLOADCmd:
                    case DorbeMex.Constants.EPayloadType.LOADSTATCmd:
                    case DorbeMex.Constants.EPayloadType.FACTORYDEFAULTCmd:
                    case DorbeMex.Constants.EPayloadType.RESETCmd:
                    case DorbeMex.Constants.EPayloadType.VERSIONCmd:
                    case DorbeMex.Constants.EPayloadType.GPCmd:
                    case DorbeMex.Constants.EPayloadType.RAMPCmd:
                    case DorbeMex.Constants.EPayloadType.BCEPCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOCmd:
                    case DorbeMex.Constants.EPayloadType.SHUTDOWNCmd:
                    case DorbeMex.Constants.EPayloadType.MFGCmd:
                    case DorbeMex.Constants.EPayloadType.GPIOATUCmd:

                        ok = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;

                    case DorbeMex.Constants.EPayloadType.BOXCmd:
                    {
                        DorbeMex.CBOXCmd cmdData = new DorbeMex.CBOXCmd();
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref cmdData);
                        // Uses the same label and argument casts as the BOX case of the GetValue
                        // overload.
                        cmdData.BOX.GetEPAMacroString("BOX," + cmdData.BOX.BOX_BXN, (UInt32)cmdData.BOX.BOX_BN, (UInt32)cmdData.BOX.BOX_PN, ref macrostring);
                        break;
                    }

                    case DorbeMex.Constants.EPayloadType.WAITCmd:
                    {
                        DorbeMex.CWAITCmd cmdData = new DorbeMex.CWAITCmd();
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref cmdData);
                        macrostring = String.Format("{0},{1}", _WaitPrefix, cmdData.WAIT.WAIT_DLY);
                        break;
                    }

                    case DorbeMex.Constants.EPayloadType.EPCmd:
                    {
                        DorbeMex.CEPCmd cmdData = new DorbeMex.CEPCmd();
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref cmdData);
                        // Unlike the GetValue form, this line ends with the parameter value PV.
                        macrostring = String.Format("{0},{1},{2},{3},{4},{5}", _EndPointPrefix, cmdData.EP.EP_EPT, cmdData.EP.EP_EPN, cmdData.EP.EP_BN, cmdData.EP.EP_PN, cmdData.EP.EP_PV);
                        if (cmdData.EP.EP_MSG != String.Empty)
                        {
                            // Two names split on '|' replace EPT and EPN: MSG 'MicA|MicB' with BN
                            // 1, PN 4 and PV 0.5 gives 'EP,MicA,MicB,1,4,0.5'. A single name
                            // replaces both fields, giving 'EP,MicA,1,4,0.5'.
                            if (cmdData.EP.EP_MSG.Contains("|"))
                            {
                                string[] msg = cmdData.EP.EP_MSG.Split(new char[] { '|' });
                                macrostring = String.Format("{0},{1},{2},{3},{4},{5}",
                                    _EndPointPrefix, msg[0], msg[1], cmdData.EP.EP_BN, cmdData.EP.EP_PN, cmdData.EP.EP_PV);
                            }
                            else
                            {
                                macrostring = String.Format("{0},{1},{2},{3},{4}", _EndPointPrefix, cmdData.EP.EP_MSG, cmdData.EP.EP_BN, cmdData.EP.EP_PN, cmdData.EP.EP_PV);
                            }
                        }
                        break;
                    }
                }
            }
            else
            {
                error = EErrorCodes.MacroTranslationFailed;
            }

            return ok;
        }

        /// <summary>
        /// Writes all output files in a fixed order, each step only if the previous one succeeded:
        /// box files, matrix files, endpoint files, group files, the GPIO file, macro files, a
        /// '_Run' file for each configuration or preset, and the custom events file.
        /// </summary>
        private static bool WriteDataToFiles(ref EErrorCodes error)
        {
            bool ok = true;

            // Write out the 'BoxDev' files
            ok = WriteBoxDevsToFile(ref error);

            // Write out the Crosspoints
            if (ok)
            {
                ok = WriteCrosspointsToFile(ref error);
            }

            // Write out the EndPoints
            if (ok)
            {
                ok = WriteEndPointsToFile(ref error);
            }

            // Write out the Groups
            if (ok)
            {
                ok = WriteGroupsToFile(ref error);
            }

            // Write out the GPIO
            if (ok)
            {
                ok = WriteGpioToFile(ref error);
            }

            // Write out the Macros
            if (ok)
            {
                ok = WriteMacrosToFile(ref error);
            }

            if (ok)
            {
                ok = WriteConfigPresetMacros(ref error);
            }

            if (ok)
            {
                ok = WriteCustomEvents(ref error);
            }

            return ok;
        }

        /// <summary>
        /// Writes one file for each box device and stops at the first failure.
        /// </summary>
        private static bool WriteBoxDevsToFile(ref EErrorCodes error)
        {
            bool ok = true;

            foreach (KeyValuePair<UInt32, DorbeMex.CBoxDev> kvp in RoomRComponents.Boxdevs)
            {
                ok = WriteBoxDevToFile(kvp.Key, kvp.Value, ref error);

                if (!ok)
                {
                    break;
                }
            }

            return ok;
        }

        /// <summary>
        /// Writes one box device as a macro-style file named after its board device name, with one
        /// 'BOX' line per settings section. A fixed pair of numbers passed to GetEPAMacroString
        /// selects each section, and the lines are written in this fixed order.
        /// </summary>
        private static bool WriteBoxDevToFile(UInt32 typeId, DorbeMex.CBoxDev boxDev, ref EErrorCodes error)
        {
            bool ok = true;

            // create the file
            FileStream fs = CreateFile(boxDev.BoxDevBOARD.BOARD_DEVICE_NAME,
                                        _MacroFileNameSuffix,
                                        _MacroHeader,
                                        _MacroTableStart,
                                        _MacroTableHeader);

            if (fs != null)
            {
                string data = string.Empty;
                string prefix = String.Format("{0}",_DevicePrefix);

                // The same data variable is passed to every call below, and its content is written
                // after each one.
                boxDev.GetEPAMacroString(prefix, 3, 6, ref data);
                // A line that ends in a comma gets 'CLEAR' appended as its last field, so a line
                // such as 'BOX,...,' is written as 'BOX,...,CLEAR'.
                if (data[data.Length - 1] == ',')
                {
                    data += "CLEAR";
                }
                WriteToFile(fs, data);

                boxDev.GetEPAMacroString(prefix, 3, 7, ref data);
                if (data[data.Length - 1] == ',')
                {
                    data += "CLEAR";
                }
                WriteToFile(fs, data);

                boxDev.GetEPAMacroString(prefix, 4, 8, ref data);
                if (data[data.Length - 1] == ',')
                {
                    data += "CLEAR";
                }
                WriteToFile(fs, data);

                boxDev.GetEPAMacroString(prefix, 4, 9, ref data);
                if (data[data.Length - 1] == ',')
                {
                    data += "CLEAR";
                }
                WriteToFile(fs, data);

                // This one section is written as returned, without the trailing-comma check that
                // the other sections get.
                boxDev.GetEPAMacroString(prefix, 5, 1, ref data);
                WriteToFile(fs, data);

                boxDev.GetEPAMacroString(prefix, 6, 1, ref data);
                if (data[data.Length - 1] == ',')
                {
                    data += "CLEAR";
                }
                WriteToFile(fs, data);

                boxDev.GetEPAMacroString(prefix, 6, 2, ref data);
                if (data[data.Length - 1] == ',')
                {
                    data += "CLEAR";
                }
                WriteToFile(fs, data);

                boxDev.GetEPAMacroString(prefix, 6, 3, ref data);
                if (data[data.Length - 1] == ',')
                {
                    data += "CLEAR";
                }
                WriteToFile(fs, data);

                boxDev.GetEPAMacroString(prefix, 6, 4, ref data);
                if (data[data.Length - 1] == ',')
                {
                    data += "CLEAR";
                }
                WriteToFile(fs, data);

                boxDev.GetEPAMacroString(prefix, 6, 5, ref data);
                if (data[data.Length - 1] == ',')
                {
                    data += "CLEAR";
                }
                WriteToFile(fs, data);

                boxDev.GetEPAMacroString(prefix, 6, 6, ref data);
                if (data[data.Length - 1] == ',')
                {
                    data += "CLEAR";
                }
                WriteToFile(fs, data);

                boxDev.GetEPAMacroString(prefix, 6, 7, ref data);
                if (data[data.Length - 1] == ',')
                {
                    data += "CLEAR";
                }
                WriteToFile(fs, data);

                boxDev.GetEPAMacroString(prefix, 10, 1, ref data);
                if (data[data.Length - 1] == ',')
                {
                    data += "CLEAR";
                }
                WriteToFile(fs, data);

                boxDev.GetEPAMacroString(prefix, 10, 2, ref data);
                if (data[data.Length - 1] == ',')
                {
                    data += "CLEAR";
                }
                WriteToFile(fs, data);

                // FinishFile adds the macro table end, then flushes and closes the stream.
                ok = FinishFile(fs, _MacroTableEnd, ref error);
            }
            else
            {
                ok = false;
                error = EErrorCodes.FileCreationFailed;
            }

            return ok;
        }

        /// <summary>
        /// Writes one matrix file for each configuration or preset name in Crosspoints, stopping at
        /// the first failure.
        /// </summary>
        private static bool WriteCrosspointsToFile(ref EErrorCodes error)
        {
            bool ok = true;

            foreach (KeyValuePair<string, List<DorbeMex.CMTX>> kvp in RoomRComponents.Crosspoints)
            {
                ok = WriteCrosspointListToFile(kvp.Key, kvp.Value, ref error);

                if (!ok)
                {
                    break;
                }
            }

            return ok;
        }

        /// <summary>
        /// Writes a configuration's crosspoints to '&lt;name&gt;_MTCF' as UTF-8. The row text is
        /// batched in memory and written to the stream whenever the buffer passes 1000 characters.
        /// </summary>
        private static bool WriteCrosspointListToFile(string name, List<DorbeMex.CMTX> list, ref EErrorCodes error)
        {
            bool ok = true;

            byte[] data = null;

            // create the file
            FileStream fs = CreateFile(name,
                                        "_" + _MatrixFileNameSuffix,
                                        _MatrixHeader,
                                        _MatrixTableStart,
                                        _MatrixTableHeader);
            if (fs != null)
            {
                string matrixString = string.Empty;

                foreach (DorbeMex.CMTX matrix in list)
                {
                    string tempMatrixString = string.Empty;
                    matrix.GetEPAMatrixString(ref tempMatrixString);
                    matrixString += tempMatrixString;

                    // With 400-character rows, the buffer reaches 1200 characters after the third
                    // row and is written then; a fourth and fifth row stay buffered until the
                    // write after the loop.
                    if (matrixString.Length > 1000)
                    {
                        data = System.Text.Encoding.UTF8.GetBytes(matrixString);
                        fs.Write(data, 0, data.Length);
                        matrixString = string.Empty;
                    }
                }

                // Writes whatever is left from the last batch; an empty list writes only the
                // headers and the table end.
                if (matrixString.Length > 0)
                {
                    data = System.Text.Encoding.UTF8.GetBytes(matrixString);
                    fs.Write(data, 0, data.Length);
                }

                ok = FinishFile(fs, _MatrixTableEnd, ref error);
            }
            else
            {
                ok = false;
                error = EErrorCodes.FileCreationFailed;
            }

            return ok;
        }

        /// <summary>
        /// Writes one endpoint file, '&lt;key&gt;_EPCF', for each configuration or preset name that
        /// has microphones, outputs or both, putting all microphone rows before all output rows.
        /// </summary>
        private static bool WriteEndPointsToFile(ref EErrorCodes error)
        {
            bool ok = true;

            List<string> keys = GetEndPointKeys();

            foreach (string key in keys)
            {
                FileStream fs = CreateFile(key, _EndPointFileNameSuffix, _EndPointHeader, _EndPointTableStart, _EndPointTableHeader);

                if (fs != null)
                {
                    string data = string.Empty;

                    // look through the microphones
                    if (RoomRComponents.Microphones.ContainsKey(key))
                    {
                        foreach (DorbeMex.CMicrophone mic in RoomRComponents.Microphones[key])
                        {
                            // Each stored microphone is rebuilt into a new object before
                            // SetUnusedFilterParamters receives it by ref, so any change made
                            // there lands on the new object and not on the one kept in
                            // Microphones.
                            DorbeMex.CMicrophone eptMic = new DorbeMex.CMicrophone(mic);
                            SetUnusedFilterParamters(ref eptMic);
                            eptMic.GetEPAConfigString(ref data);
                        }
                    }

                    // look through the outputs
                    if (RoomRComponents.Outputs.ContainsKey(key))
                    {
                        foreach (DorbeMex.COutputLine output in RoomRComponents.Outputs[key])
                        {
                            DorbeMex.COutputLine eptOutput = new DorbeMex.COutputLine(output);
                            SetUnusedFilterParamters(ref eptOutput);
                            eptOutput.GetEPAConfigString(ref data);
                        }
                    }

                    // All rows of the file are encoded and written in one call.
                    byte[] bytes = System.Text.Encoding.UTF8.GetBytes(data);
                    fs.Write(bytes, 0, bytes.Length);
                    ok = FinishFile(fs, _EndPointTableEnd, ref error);
                }
                else
                {
                    ok = false;
                    error = EErrorCodes.FileCreationFailed;
                }

                // A failure on one key stops the remaining endpoint files.
                if (!ok)
                {
                    break;
                }
            }

            return ok;
        }

        private static void SetUnusedFilterParamters(ref DorbeMex.CMicrophone mic)
        {
        }

        private static void SetUnusedFilterParamters(ref DorbeMex.COutputLine output)
        {
        }

        /// <summary>
        /// Writes a file for each group, named exactly after the group, with one row per member
        /// taken from that member's GetEPAGroupConfigString. Members are dispatched by runtime
        /// type, and a null entry or any other type adds no row.
        /// </summary>
        private static bool WriteGroupsToFile(ref EErrorCodes error)
        {
            bool ok = true;

            foreach (KeyValuePair<string, List<object>> kvp in RoomRComponents.Groups)
            {
                FileStream fs = CreateFile(kvp.Key, _GroupFileNameSuffix, _GroupHeader, _GroupTableStart, _GroupTableHeader);

                if (fs != null)
                {
                    string data = string.Empty;

                    // look through the group enties
                    foreach (object obj in kvp.Value)
                    {
                        // handle microphone
                        DorbeMex.CMicrophone mic = obj as DorbeMex.CMicrophone;

                        if (mic != null)
                        {
                            string subRecord = string.Empty;
                            mic.GetEPAGroupConfigString(ref subRecord);
                            subRecord += Environment.NewLine;
                            data += subRecord;
                        }
                        else
                        {
                            // handle output
                            DorbeMex.COutputLine output = obj as DorbeMex.COutputLine;

                            if (output != null)
                            {
                                string subRecord = string.Empty;
                                output.GetEPAGroupConfigString(ref subRecord);
                                subRecord += Environment.NewLine;
                                data += subRecord;
                            }
                            else
                            {
                                // handle dante line
                                DorbeMex.CDante dante = obj as DorbeMex.CDante;

                                // 'as' also yields null for a null member, so unresolved members
                                // from GetChannelFromRoom fall through all three tests.
                                if (dante != null)
                                {
                                    string subRecord = string.Empty;
                                    dante.GetEPAGroupConfigString(ref subRecord);
                                    subRecord += Environment.NewLine;
                                    data += subRecord;
                                }
                            }
                        }
                    }

                    byte[] bytes = System.Text.Encoding.UTF8.GetBytes(data);
                    fs.Write(bytes, 0, bytes.Length);
                    ok = FinishFile(fs, _GroupTableEnd, ref error);
                }
                else
                {
                    ok = false;
                    error = EErrorCodes.FileCreationFailed;
                }

                if (!ok)
                {
                    break;
                }
            }

            return ok;
        }

        /// <summary>
        /// Writes the GPIO assignment file from the actions of the configuration named
        /// 'Audio_Config_1' only; other configuration and preset names produce nothing here. The
        /// input table takes control actions, WriteGpioMiddleFile switches tables, and the output
        /// table takes status actions.
        /// </summary>
        private static bool WriteGpioToFile(ref EErrorCodes error)
        {
            bool ok = true;

            string data = string.Empty;
            byte[] bytes = null;

            // The keys are the union of both action dictionaries. ParseEventActions stores both
            // lists for every name, so indexing either dictionary by the key below finds a list.
            List<string> keys = GetGpioKeys();

            foreach (string key in keys)
            {
                string name = key;

                if ((name == "Audio_Config_1"))
                {
                    name = _GpioFileName;

                    // The name has been replaced, so the file is 'GPIOAssignmentTable.txt' and is
                    // not named after the configuration.
                    FileStream fs = CreateFile(name, _GpioFileNameSuffix, _GpioHeader, _GpioInputTableStart, _GpioInputTableHeader);

                    if (fs != null)
                    {
                        // output data records to first half of GPIO.txt
                        foreach (RmrProtocol.CEventAction action in RoomRComponents.GpioControlActions[key])
                        {
                            // build the comma delimited line
                            data = string.Format("{0},{1},", RoomRComponents.GpioControl[action.EventID].GPIO_OPC, RoomRComponents.GpioControl[action.EventID].GPIO_OPN);

                            // A closed-switch event appends the high string and an open-switch
                            // event the low one. Other event types append nothing, leaving the
                            // command right after the pin.
                            if (action.EventType == (byte)Common.Utahsystem.GPIOPinEvent.Switch_Closed)
                            {
                                data += _GpioHighString + ",";
                            }

                            if (action.EventType == (byte)Common.Utahsystem.GPIOPinEvent.Switch_Open)
                            {
                                data += _GpioLowString + ",";
                            }

                            // obtain the byte arrays
                            UInt32 index = 0;
                            // Actions without command bytes write no row at all.
                            if ((action.EventCommand.Cmd != null) && (action.EventCommand.CmdLength >= 1))
                            {
                                C1Packet.SPacket packet = C1Packet.ByteArrayToPacket(action.EventCommand.Cmd, ref index);
                                string cmdString = string.Empty;
                                // The newline count of the translated text decides how it is
                                // written below: zero or one newline keeps it inline, and more
                                // than one marks a multi-command run.
                                ok = GetMacroString(packet, ref cmdString, ref error);

                                // test for multiple commands but only one CR/LF for the valid command, i.e. combined command
                                if (cmdString.IndexOf(Environment.NewLine) == cmdString.LastIndexOf(Environment.NewLine))
                                {
                                    data += cmdString;
                                }
                                else
                                {
                                    // This command is a macro that contains multiple commands.  Use the RUN command for it.
                                    cmdString = cmdString + "_Run";
                                    data = data + cmdString + Environment.NewLine;
                                }

                                bytes = System.Text.Encoding.UTF8.GetBytes(data);
                                fs.Write(bytes, 0, bytes.Length);
                            }
                        }

                        // Closes the input table and opens the output table in the same stream.
                        WriteGpioMiddleFile(fs);

                        // output data records to second half of GPIO.txt
                        foreach (RmrProtocol.CEventAction action in RoomRComponents.GpioStatusActions[key])
                        {
                            // A failed status translation ends the output table at this point.
                            if (!ok)
                            {
                                break;
                            }

                            if ((action.EventCommand.Cmd != null) && (action.EventCommand.CmdLength >= 1))
                            {
                                UInt32 index = 0;
                                C1Packet.SPacket packet = C1Packet.ByteArrayToPacket(action.EventCommand.Cmd, ref index);
                                string cmdString = string.Empty;
                                ok = GetMacroString(packet, ref cmdString, ref error);

                                if (ok)
                                {
                                    string chop = cmdString;
                                    // Everything up to and including the first comma is dropped,
                                    // so 'EP,1,2,3,4,5' becomes '1,2,3,4,5'. Without a comma,
                                    // IndexOf gives -1 and Substring(0) keeps the whole text.
                                    cmdString = chop.Substring(chop.IndexOf(",") + 1);
                                    cmdString = cmdString.Trim();

                                    // build the comma delimited line
                                    data = string.Format("{0},{1},{2},",
                                        cmdString,
                                        RoomRComponents.GpioStatus[action.EventID].GPIO_OPC,
                                        (RoomRComponents.GpioStatus[action.EventID].GPIO_OPN - 8));

                                    // The row built above reads '<fields>,<connector>,<pin - 8>,'
                                    // and then '1' for closed or '0' for open, so pin number 10 is
                                    // written as 2.
                                    if (action.EventType == (byte)Common.Utahsystem.GPIOPinEvent.Switch_Closed)
                                    {
                                        data += "1";
                                    }

                                    if (action.EventType == (byte)Common.Utahsystem.GPIOPinEvent.Switch_Open)
                                    {
                                        data += "0";
                                    }

                                    data += Environment.NewLine;

                                    bytes = System.Text.Encoding.UTF8.GetBytes(data);
                                    fs.Write(bytes, 0, bytes.Length);
                                }
                                else
                                {
                                    // ok is false here, so the next pass of the loop breaks out.
                                    error = EErrorCodes.ConversionFailed;
                                }
                            }
                        }
                    }
                    else
                    {
                        ok = false;
                        error = EErrorCodes.FileCreationFailed;
                    }

                    if (ok)
                    {
                        ok = FinishFile(fs, _GpioOutputTableEnd, ref error);
                    }

                    if (!ok)
                    {
                        break;
                    }
                }

            }

            return ok;
        }

        /// <summary>
        /// Writes one file for each macro, named after the macro, with its command lines in order.
        /// </summary>
        private static bool WriteMacrosToFile(ref EErrorCodes error)
        {
            bool ok = true;

            foreach (KeyValuePair<string, List<string>> kvp in RoomRComponents.Macros)
            {
                FileStream fs = CreateFile(kvp.Key, _MacroFileNameSuffix, _MacroHeader, _MacroTableStart, _MacroTableHeader);

                if (fs != null)
                {
                    foreach (string command in kvp.Value)
                    {
                        // WriteToFile adds the newline, since the stored lines were trimmed by
                        // ParseMacros and carry no trailing one.
                        WriteToFile(fs, command);
                    }

                    ok = FinishFile(fs, _MacroTableEnd, ref error);
                }
                else
                {
                    ok = false;
                    error = EErrorCodes.FileCreationFailed;
                }
            }

            return ok;
        }

        /// <summary>
        /// Writes a '&lt;name&gt;_Run' macro file for every configuration or preset name that has
        /// crosspoints, microphones, outputs or GPIO actions. Each file loads that name's endpoint
        /// and matrix files and then the GPIO table, stopping at the first failure.
        /// </summary>
        private static bool WriteConfigPresetMacros(ref EErrorCodes error)
        {
            bool ok = true;

            List<string> keys = GetConfigPresetKeys();

            foreach (string key in keys)
            {
                // '_Run' is part of the name passed in; WriteGpioToFile marks multi-command
                // entries with the same suffix.
                FileStream fs = CreateFile(key + "_Run", _MacroFileNameSuffix, _MacroHeader, _MacroTableStart, _MacroTableHeader);

                if (fs != null)
                {
                    // Only names containing 'Audio_Config' get a 'CLRMATRIX' line first.
                    if (key.Contains("Audio_Config"))
                    {
                        WriteToFile(fs, "CLRMATRIX");
                    }
                    // For key 'Audio_Config_2' these three lines read 'EPCF,Audio_Config_2_EPCF',
                    // 'MTCF,Audio_Config_2_MTCF' and 'GPIOATU', matching the file names written by
                    // the endpoint and matrix writers.
                    WriteToFile(fs, String.Format("{0},{1}{2}", _EndPointFilePrefix, key, _EndPointFileNameSuffix));
                    WriteToFile(fs, String.Format("{0},{1}_{2}", _MatrixFilePrefix, key, _MatrixFileNameSuffix));
                    WriteToFile(fs, String.Format("{0}", _GpioFilePrefix));

                    ok = FinishFile(fs, _MacroTableEnd, ref error);
                }
                else
                {
                    ok = false;
                    error = EErrorCodes.FileCreationFailed;
                }

                if (!ok)
                {
                    break;
                }
            }

            return ok;
        }

        /// <summary>
        /// Writes the custom events file: all collected event rows, then the destination table
        /// holding the one destination line. There is no file header because an empty header is
        /// passed to CreateFile.
        /// </summary>
        private static bool WriteCustomEvents(ref EErrorCodes error)
        {
            // create the file
            FileStream fs = CreateFile(_CustomEventsFileName, _CustomEventsFileNameSuffix, string.Empty, _CustomEventsEventTableStart, _CustomEventsEventTableHeader);

            if (fs != null)
            {
                byte[] bytes = null;

                // Rows already end with newlines from ParseCustomEvents, so they are written
                // exactly as stored.
                foreach (string record in RoomRComponents.CustomEvents)
                {
                    bytes = System.Text.Encoding.UTF8.GetBytes(record);
                    fs.Write(bytes, 0, bytes.Length);
                }

                // Closes the event table and opens the destination table, both in this one file.
                WriteCustomEventMiddleFile(fs);

                // CustomEventDestination is empty when the kernel had no devices, which leaves the
                // destination table with only its header.
                bytes = System.Text.Encoding.UTF8.GetBytes(RoomRComponents.CustomEventDestination);
                fs.Write(bytes, 0, bytes.Length);
            }
            else
            {
                error = EErrorCodes.FileCreationFailed;
            }

            return FinishFile(fs, _CustomEventsDestinationTableEnd, ref error);
        }

        /// <summary>
        /// Reads an endpoint live-value file whole and splits it into rows on '\n'. Each data row
        /// after the table start becomes an EP packet, until a row containing 'END' appears.
        /// </summary>
        private static bool GetEndPointCommands(byte boxType, byte did, string endpointLiveValues,
            ref List<RmrProtocol.C1Packet.SPacket> commands, ref EErrorCodes error)
        {
            bool ok = true;

            string[] rows = null;
            int startRow = 0;

            FileStream fs = File.OpenRead(endpointLiveValues);
            if (fs == null)
            {
                ok = false;
                error = EErrorCodes.FileReadFailed;
            }

            if (ok)
            {
                byte[] fileData = new byte[fs.Length];
                fs.Read(fileData, 0, fileData.Length);
                fs.Close();

                // Splitting on '\n' alone leaves a '\r' at the end of each row in a file with
                // two-character newlines. The number parsing in ConvertEPLine accepts this,
                // because .NET number parsing allows trailing white space.
                rows = System.Text.Encoding.UTF8.GetString(fileData).Split(new char[] { '\n' });
            }

            if (ok)
            {
                // Data starts two rows after the table start row, skipping the column header.
                startRow = AdvanceToTable(rows);

                for (int index = startRow; index < rows.Length; index++)
                {
                    // A row containing 'END' stops the loop, which is how the table end row is
                    // detected.
                    if (rows[index].Contains("END"))
                    {
                        break;
                    }

                    ok = ConvertEPLine(boxType, did, rows[index], ref commands, ref error);

                    if (!ok)
                    {
                        break;
                    }
                }
            }

            return ok;
        }

        /// <summary>
        /// Builds an EP command from one 'EPT,EPN,BN,PN,PV' row, wraps its payload in a SOLRORA
        /// response packet marked successful, and converts that into an RmrProtocol packet appended
        /// to commands. A row with fewer than five fields or a non-numeric field throws from the
        /// indexing or Convert calls, and nothing here catches it.
        /// </summary>
        private static bool ConvertEPLine(byte boxType, byte did, string row,
            ref List<RmrProtocol.C1Packet.SPacket> commands, ref EErrorCodes error)
        {
            bool ok = true;

            string[] fields = row.Split(new char[] { ',' });

            DorbeMex.CEPCmd cmd = new DorbeMex.CEPCmd();
            cmd.EP.EP_EPT = System.Convert.ToSingle(fields[0]);
            cmd.EP.EP_EPN = System.Convert.ToSingle(fields[1]);
            cmd.EP.EP_BN = System.Convert.ToSingle(fields[2]);
            cmd.EP.EP_PN = System.Convert.ToSingle(fields[3]);
            // PV is rounded to two decimals with Decimal.Round, which rounds midpoints to even:
            // '-12.345' gives -12.34 and '0.125' gives 0.12.
            cmd.EP.EP_PV = (float)Decimal.Round(System.Convert.ToDecimal(fields[4]), 2);

            string payload = string.Empty;
            cmd.GetEPACommandPayload(ref payload);

            // Packet type and status are fixed to response and success for every row.
            CommPacketStructure ept = new CommPacketStructure()
            {
                CommandType = (Byte)DorbeMex.Constants.EPayloadType.EPCmd,
                PacketType = (Byte)DorbeMex.Constants.EPacketType.TypeResponse,
                Status = (Byte)DorbeMex.Constants.EStatus.StatusSuccess,
                PayloadData = payload,
            };

            byte[] data = ept.GetDataStream();

            RmrProtocol.C1Packet.SPacket newPacket;
            // A failed conversion drops this row but keeps ok true, so one row that fails to
            // convert does not stop the file.
            ok = CommandConverter.ConvertFromEpa(boxType, did, data, out newPacket);

            if (ok)
            {
                commands.Add(newPacket);
            }
            else
            {
                // just eat the error
                ok = true;
            }

            return ok;
        }

        /// <summary>
        /// Builds an MTX command from one 'EPTI,EPNI,EPTO,EPNO,CPAT,CPAV' row in the matrix table's
        /// column order and converts it the same way as ConvertEPLine. CPAV is parsed without
        /// rounding, and a row that fails conversion is dropped.
        /// </summary>
        private static bool ConvertMtxLine(byte boxType, byte did, string row,
            ref List<RmrProtocol.C1Packet.SPacket> commands, ref EErrorCodes error)
        {
            bool ok = true;

            string[] fields = row.Split(new char[] { ',' });

            DorbeMex.CMTXCmd mtx = new DorbeMex.CMTXCmd();
            mtx.MTX.MTX_EPTI = System.Convert.ToSingle(fields[0]);
            mtx.MTX.MTX_EPNI = System.Convert.ToSingle(fields[1]);
            mtx.MTX.MTX_EPTO = System.Convert.ToSingle(fields[2]);
            mtx.MTX.MTX_EPNO = System.Convert.ToSingle(fields[3]);
            mtx.MTX.MTX_CPAT = System.Convert.ToSingle(fields[4]);
            mtx.MTX.MTX_CPAV = System.Convert.ToSingle(fields[5]);

            string payload = string.Empty;
            mtx.GetEPACommandPayload(ref payload);

            CommPacketStructure ept = new CommPacketStructure()
            {
                CommandType = (Byte)DorbeMex.Constants.EPayloadType.MTXCmd,
                PacketType = (Byte)DorbeMex.Constants.EPacketType.TypeResponse,
                Status = (Byte)DorbeMex.Constants.EStatus.StatusSuccess,
                PayloadData = payload,
            };

            byte[] data = ept.GetDataStream();

            RmrProtocol.C1Packet.SPacket newPacket;
            ok = CommandConverter.ConvertFromEpa(boxType, did, data, out newPacket);

            if (ok)
            {
                commands.Add(newPacket);
            }
            else
            {
                // just eat the error
                ok = true;
            }

            return ok;
        }

        /// <summary>
        /// Returns the index two rows after the first row containing 'TABLE - START', or 0 when no
        /// row contains it. With revision, timestamp, blank, header, blank and table start in rows
        /// 0 to 5 and the column header in row 6, data begins at row 7.
        /// </summary>
        private static int AdvanceToTable(string[] rows)
        {
            int index = 0;

            for (int indx = 0; indx < rows.Length; indx++)
            {
                if (rows[indx].Contains("TABLE - START"))
                {
                    index = indx + 2;
                    break;
                }
            }

            return index;
        }

        /// <summary>
        /// Same flow as GetEndPointCommands, converting each matrix row through ConvertMtxLine.
        /// </summary>
        private static bool GetMatrixCommands(byte boxType, byte did, string matrixLiveValues,
            ref List<RmrProtocol.C1Packet.SPacket> commands, ref EErrorCodes error)
        {
            bool ok = true;

            string[] rows = null;
            int startRow = 0;

            FileStream fs = File.OpenRead(matrixLiveValues);
            if (fs == null)
            {
                ok = false;
                error = EErrorCodes.FileReadFailed;
            }

            if (ok)
            {
                byte[] fileData = new byte[fs.Length];
                fs.Read(fileData, 0, fileData.Length);
                fs.Close();

                rows = System.Text.Encoding.UTF8.GetString(fileData).Split(new char[] { '\n' });
            }

            if (ok)
            {
                startRow = AdvanceToTable(rows);

                for (int index = startRow; index < rows.Length; index++)
                {
                    if (rows[index].Contains("END"))
                    {
                        break;
                    }

                    ok = ConvertMtxLine(boxType, did, rows[index], ref commands, ref error);

                    if (!ok)
                    {
                        break;
                    }
                }
            }

            return ok;
        }

        /// <summary>
        /// Same flow for the box table, with one ConvertBoxLine call per row.
        /// </summary>
        private static bool GetBoxCommands(byte boxType, byte did, string boxLiveValues,
            ref List<RmrProtocol.C1Packet.SPacket> commands, ref EErrorCodes error)
        {
            bool ok = true;

            string[] rows = null;
            int startRow = 0;

            FileStream fs = File.OpenRead(boxLiveValues);
            if (fs == null)
            {
                ok = false;
                error = EErrorCodes.FileReadFailed;
            }

            if (ok)
            {
                byte[] fileData = new byte[fs.Length];
                fs.Read(fileData, 0, fileData.Length);
                fs.Close();

                rows = System.Text.Encoding.UTF8.GetString(fileData).Split(new char[] { '\n' });
            }

            if (ok)
            {
                startRow = AdvanceToTable(rows);

                for (int index = startRow; index < rows.Length; index++)
                {
                    if (rows[index].Contains("END"))
                    {
                        break;
                    }

                    ok = ConvertBoxLine(boxType, did, rows[index], ref commands, ref error);

                    if (!ok)
                    {
                        break;
                    }
                }
            }

            return ok;
        }

        /// <summary>
        /// Builds a BOX command from a 'BXN,BN,PN,MSG' row. The message text is taken as it stands,
        /// and its length goes through AdjustMSGL to set BOX_MSGL. A conversion failure drops the
        /// row and keeps ok true.
        /// </summary>
        private static bool ConvertBoxLine(byte boxType, byte did, string row,
            ref List<RmrProtocol.C1Packet.SPacket> commands, ref EErrorCodes error)
        {
            bool ok = true;

            string[] fields = row.Split(new char[] { ',' });

            DorbeMex.CBOXCmd cmd = new DorbeMex.CBOXCmd();
            cmd.BOX.BOX_BXN = System.Convert.ToSingle(fields[0]);
            cmd.BOX.BOX_BN = System.Convert.ToSingle(fields[1]);
            cmd.BOX.BOX_PN = System.Convert.ToSingle(fields[2]);
            cmd.BOX.BOX_MSG = fields[3];
            cmd.BOX.BOX_MSGL = ObveBexCommon.AdjustMSGL(cmd.BOX.BOX_MSG.Length);

            string payload = string.Empty;
            cmd.GetEPACommandPayload(ref payload);

            CommPacketStructure ept = new CommPacketStructure()
            {
                CommandType = (Byte)DorbeMex.Constants.EPayloadType.EPCmd,
                PacketType = (Byte)DorbeMex.Constants.EPacketType.TypeResponse,
                PayloadData = payload,
            };

            byte[] data = ept.GetDataStream();

            RmrProtocol.C1Packet.SPacket newPacket;
            ok = CommandConverter.ConvertFromEpa(boxType, did, data, out newPacket);

            if (ok)
            {
                commands.Add(newPacket);
            }
            else
            {
                // just eat the error
                ok = true;
            }

            return ok;
        }

        /// <summary>
        /// Packs type and ID into one key: type 3 and ID 5 give 0x00030005, which is 196613. Type
        /// bits above bit 15 are shifted out, and an ID of 65536 or more would overlap the type
        /// bits.
        /// </summary>
        private static DorbeMex.CBoxDev GetBoxDev(UInt32 type, UInt32 did)
        {
            UInt32 key = ((type << 16) | did);

            return GetBoxDev(key);
        }

        /// <summary>
        /// Returns the stored box device, or a new one that is not stored until SetBoxDev is called
        /// with it.
        /// </summary>
        private static DorbeMex.CBoxDev GetBoxDev(UInt32 key)
        {
            DorbeMex.CBoxDev dev;

            if (RoomRComponents.Boxdevs.ContainsKey(key))
            {
                dev = RoomRComponents.Boxdevs[key];
            }
            else
            {
                dev = new DorbeMex.CBoxDev();
            }

            return dev;
        }

        /// <summary>
        /// Uses the same packing as GetBoxDev(type, did), so both sides agree on keys.
        /// </summary>
        private static void SetBoxDev(UInt32 type, UInt32 did, DorbeMex.CBoxDev dev)
        {
            UInt32 key = ((type << 16) | did);
            SetBoxDev(key, dev);
        }

        /// <summary>
        /// Replaces any existing entry for the key, so the last call for a key wins.
        /// </summary>
        private static void SetBoxDev(UInt32 key, DorbeMex.CBoxDev dev)
        {
            if (RoomRComponents.Boxdevs.ContainsKey(key))
            {
                RoomRComponents.Boxdevs.Remove(key);
            }

            RoomRComponents.Boxdevs.Add(key, dev);
        }

        /// <summary>
        /// Opens a new output file under the destination directory and writes the revision line,
        /// timestamp line, header, table start and column header. If the name is already taken, the
        /// file goes into a new randomly named subdirectory and the existing file is left in place.
        /// Returns null when opening or writing throws.
        /// </summary>
        private static FileStream CreateFile(string name, string suffix, string header, string tableStart, string tableHeader)
        {
            // prefix the suffix
            string fileName = string.Format("{0}\\{1}{2}", RoomRComponents.DestinationDirectory, name, suffix);

            // make sure the file doesn't already exist
            while (File.Exists(fileName))
            {
                // create a temp directory
                string subDir = GetSubDirectory(RoomRComponents.DestinationDirectory);
                // Each pass makes a new hexadecimal-named subdirectory and retries the same file
                // name inside it, looping until the path is free.
                Directory.CreateDirectory(String.Format("{0}\\{1}", RoomRComponents.DestinationDirectory, subDir));

                // move to the new directory
                fileName = string.Format("{0}\\{1}\\{2}{3}", RoomRComponents.DestinationDirectory, subDir, name, suffix);
            }

            FileStream fs = null;

            try
            {
                // FileMode.Create with FileShare.None opens the file for this stream alone until
                // FinishFile closes it.
                fs = File.Open(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.None);

                if (fs != null)
                {
                    // The revision and timestamp lines are UTF-8 encoded and written directly. Any
                    // Write here that throws is turned into a null return by the catch below.
                    byte[] data = System.Text.Encoding.UTF8.GetBytes(string.Format(_RevisionLine, "1.0.1.29", Environment.NewLine));
                    fs.Write(data, 0, data.Length);

                    data = System.Text.Encoding.UTF8.GetBytes(string.Format(_TimestampLine, "1/22/2015 2:44:26 PM", Environment.NewLine));
                    fs.Write(data, 0, data.Length);

                    // header, tableStart and tableHeader each take the newline as {0}, so an empty
                    // header writes nothing.
                    data = System.Text.Encoding.UTF8.GetBytes(string.Format(header, Environment.NewLine));
                    fs.Write(data, 0, data.Length);

                    data = System.Text.Encoding.UTF8.GetBytes(string.Format(tableStart, Environment.NewLine));
                    fs.Write(data, 0, data.Length);

                    data = System.Text.Encoding.UTF8.GetBytes(string.Format(tableHeader, Environment.NewLine));
                    fs.Write(data, 0, data.Length);
                }
            }
            catch
            {
                fs = null;
            }

            return fs;
        }

        /// <summary>
        /// Returns Random.Next in hexadecimal, so a draw of 305419896 gives the name '12345678'.
        /// </summary>
        private static string GetSubDirectory(string _DestinationDirectory)
        {
            // The seed is the low 32 bits of DateTime.Now.Ticks, cast to int.
            Random random = new Random((int)(DateTime.Now.Ticks & 0xFFFFFFFF));

            return String.Format("{0:X}", random.Next());
        }

        /// <summary>
        /// Writes the input table end, the output table start and the output column header into the
        /// open GPIO stream, between the two sets of rows.
        /// </summary>
        private static void WriteGpioMiddleFile(FileStream fs)
        {
            // close out the first half of the table
            byte[] data = System.Text.Encoding.UTF8.GetBytes(string.Format(_GpioInputTableEnd, Environment.NewLine));
            fs.Write(data, 0, data.Length);

            // start the second half of the table
            data = System.Text.Encoding.UTF8.GetBytes(string.Format(_GpioOutputTableStart, Environment.NewLine));
            fs.Write(data, 0, data.Length);

            // write the second header
            data = System.Text.Encoding.UTF8.GetBytes(string.Format(_GpioOutputTableHeader, Environment.NewLine));
            fs.Write(data, 0, data.Length);
        }

        /// <summary>
        /// Does the same for the custom events file: ends the event table and starts the
        /// destination table.
        /// </summary>
        private static void WriteCustomEventMiddleFile(FileStream fs)
        {
            // close out the first half of the table
            byte[] data = System.Text.Encoding.UTF8.GetBytes(string.Format(_CustomEventsEventTableEnd, Environment.NewLine));
            fs.Write(data, 0, data.Length);

            // start the second half of the table
            data = System.Text.Encoding.UTF8.GetBytes(string.Format(_CustomEventsDestinationTableStart, Environment.NewLine));
            fs.Write(data, 0, data.Length);

            // write the second header
            data = System.Text.Encoding.UTF8.GetBytes(string.Format(_CustomEventsDestinationTableHeader, Environment.NewLine));
            fs.Write(data, 0, data.Length);
        }

        /// <summary>
        /// Writes the table end line, then flushes and closes the stream, turning any exception
        /// into FileCloseFailed. A null stream throws on Write and so also ends as FileCloseFailed.
        /// </summary>
        private static bool FinishFile(FileStream fs, string tableEnd, ref EErrorCodes error)
        {
            bool ok = true;

            try
            {
                byte[] data = System.Text.Encoding.UTF8.GetBytes(string.Format(tableEnd, Environment.NewLine));
                fs.Write(data, 0, data.Length);

                fs.Flush();
                fs.Close();
            }
            catch
            {
                ok = false;
                error = EErrorCodes.FileCloseFailed;
            }

            return ok;
        }

        /// <summary>
        /// Lists the microphone keys first, then output keys not already present, keeping
        /// dictionary order.
        /// </summary>
        private static List<string> GetEndPointKeys()
        {
            Dictionary<string, List<DorbeMex.CMicrophone>>.KeyCollection micKeys = RoomRComponents.Microphones.Keys;
            Dictionary<string, List<DorbeMex.COutputLine>>.KeyCollection outputKeys = RoomRComponents.Outputs.Keys;

            List<string> keys = new List<string>();

            foreach (string key in micKeys)
            {
                keys.Add(key);
            }

            foreach (string key in outputKeys)
            {
                if (!keys.Contains(key))
                {
                    keys.Add(key);
                }
            }

            return keys;
        }

        /// <summary>
        /// Builds the same kind of union for the two GPIO action dictionaries.
        /// </summary>
        private static List<string> GetGpioKeys()
        {
            Dictionary<string, List<RmrProtocol.CEventAction>>.KeyCollection controlKeys = RoomRComponents.GpioControlActions.Keys;
            Dictionary<string, List<RmrProtocol.CEventAction>>.KeyCollection statusKeys = RoomRComponents.GpioStatusActions.Keys;

            List<string> keys = new List<string>();

            foreach (string key in controlKeys)
            {
                keys.Add(key);
            }

            foreach (string key in statusKeys)
            {
                if (!keys.Contains(key))
                {
                    keys.Add(key);
                }
            }

            return keys;
        }

        /// <summary>
        /// Copies the keys into a separate list so that callers can change the dictionary while
        /// iterating over the keys.
        /// </summary>
        private static List<UInt32> GetBoxKeys(Dictionary<UInt32, DorbeMex.CBoxDev> dict)
        {
            List<UInt32> keys = new List<uint>();

            foreach (KeyValuePair<UInt32, DorbeMex.CBoxDev> kvp in dict)
            {
                keys.Add(kvp.Key);
            }

            return keys;
        }

        /// <summary>
        /// Appends Environment.NewLine and writes the line as UTF-8.
        /// </summary>
        private static void WriteToFile(FileStream fs, string line)
        {
            line += Environment.NewLine;
            byte[] data = System.Text.Encoding.UTF8.GetBytes(line);
            fs.Write(data, 0, data.Length);
        }

        /// <summary>
        /// Cuts a byte array into pieces that each end with a 0x02 byte. For bytes 10, 11, 02, 12,
        /// 02, the first search finds index 2 and gives 10, 11, 02. The next search starts at 3,
        /// finds index 4 and gives 12, 02, and the loop then ends because finishIndex + 1 equals
        /// the length.
        /// </summary>
        private static List<byte[]> GetCommands(byte[] ary)
        {
            List<byte[]> cmds = new List<byte[]>();

            byte[] temp = ary;
            int startIndex = 0;
            int finishIndex = 0;

            while ((finishIndex + 1) < ary.Length)
            {
                // IndexOf searches from startIndex, the first byte after the previous piece.
                finishIndex = Array.IndexOf<byte>(temp, 0x02, startIndex);
                Int32 tempLength = (finishIndex - startIndex) + 1;
                byte[] tempTemp = new byte[tempLength];
                System.Array.Copy(temp, startIndex, tempTemp, 0, tempLength);
                cmds.Add(tempTemp);
                // The next search starts right after the 0x02 byte that ended this piece.
                startIndex += tempLength;
            }

            return cmds;
        }

        /// <summary>
        /// Collects every configuration or preset name seen by any parser, without duplicates, in
        /// first-seen order across crosspoints, microphones, outputs and both GPIO action
        /// dictionaries.
        /// </summary>
        private static List<string> GetConfigPresetKeys()
        {
            List<string> keys = new List<string>();

            foreach (KeyValuePair<string, List<DorbeMex.CMTX>> kvp in RoomRComponents.Crosspoints)
            {
                if (!keys.Contains(kvp.Key))
                {
                    keys.Add(kvp.Key);
                }
            }

            foreach (KeyValuePair<string, List<DorbeMex.CMicrophone>> kvp in RoomRComponents.Microphones)
            {
                if (!keys.Contains(kvp.Key))
                {
                    keys.Add(kvp.Key);
                }
            }

            foreach (KeyValuePair<string, List<DorbeMex.COutputLine>> kvp in RoomRComponents.Outputs)
            {
                if (!keys.Contains(kvp.Key))
                {
                    keys.Add(kvp.Key);
                }
            }

            foreach (KeyValuePair<string, List<DorbeMex.COutputLine>> kvp in RoomRComponents.Outputs)
            {
                if (!keys.Contains(kvp.Key))
                {
                    keys.Add(kvp.Key);
                }
            }

            foreach (KeyValuePair<string, List<RmrProtocol.CEventAction>> kvp in RoomRComponents.GpioControlActions)
            {
                if (!keys.Contains(kvp.Key))
                {
                    keys.Add(kvp.Key);
                }
            }

            foreach (KeyValuePair<string, List<RmrProtocol.CEventAction>> kvp in RoomRComponents.GpioStatusActions)
            {
                if (!keys.Contains(kvp.Key))
                {
                    keys.Add(kvp.Key);
                }
            }

            return keys;
        }
    }
}
