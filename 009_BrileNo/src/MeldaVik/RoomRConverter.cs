/*
 * Turns a saved Room R configuration into CSV-style configuration files, and turns live-value
 * files into protocol command packets. ConvertToCSV reads the saved payload into a CKernel, copies
 * it into _MainObject, and fills static tables (box devices, GPIO pins and actions, crosspoints,
 * microphones, outputs, groups, custom events) through a fixed chain of Parse methods. Every
 * conversion clears these tables first, and WriteDataToFiles then writes them out. Each step
 * returns false and sets error on failure, and each later step runs only if all earlier ones
 * succeeded. Parse order matters because later steps read tables filled by earlier ones.
 */
using System;
using CMicrophone = RmrProtocol_V2.CMicrophone;
using CDevice = RmrProtocol_V2.CDevice;
using System.Collections.Generic;
using System.IO;

using Common;
using static Common.Utahsystem;

using BrileNo;

using RmrProtocol_V2;
using static RmrProtocol_V2.Constants;

namespace MeldaVik
    {
    public partial class RoomRConverter
        {
        /// <summary>
        /// Header lines shared by the output files: the revision line is followed by one line break
        /// argument, and the timestamp line repeats its second argument so a blank line follows it.
        /// </summary>
        private const string _RevisionLine                                      = "Revision: {0}{1}";
        private const string _TimestampLine                                     = "Timestamp: {0}{1}{1}";

        /// <summary>
        /// End point file parts: a name suffix, a title followed by a blank line, and START,
        /// column-header and END lines that frame the CSV table; the header names the columns each
        /// row carries.
        /// </summary>
        private const string _EndPointFileNameSuffix                            = "_EPCF";
        private const string _EndPointHeader                                    = "END POINT CONFIGURATION FILE{0}{0}";
        private const string _EndPointTableStart                                = "END POINT CONFIGURATION TABLE - START{0}";
        private const string _EndPointTableHeader                               = "EPT,EPN,BN,PN,PV{0}";
        private const string _EndPointTableEnd                                  = "END POINT CONFIGURATION TABLE - END{0}";

        /// <summary>
        /// GPIO assignment file, which holds two framed tables: inputs and then outputs; the input
        /// END line adds a blank line to separate it from the output table.
        /// </summary>
        private const string _GpioFileNameSuffix                                = ".txt";
        private const string _GpioFileName                                      = "GPIOAssignmentTable";
        private const string _GpioHeader                                        = "GPIO INPUT & OUTPUT ASSIGNMENT TABLES{0}{0}";
        private const string _GpioInputTableStart                               = "GPIO INPUT TABLE - START{0}";
        private const string _GpioInputTableHeader                              = "CONNECTOR,PIN,TRANSITION,COMMAND,FILENAME{0}";
        private const string _GpioInputTableEnd                                 = "GPIO INPUT TABLE - END{0}{0}";
        private const string _GpioOutputTableStart                              = "GPIO OUTPUT TABLE - START{0}";
        private const string _GpioOutputTableHeader                             = "EPT,EPN,BN,PN,PV,CONNECTOR,OUTPUT PIN,OUTPUT PIN STATE{0}";
        private const string _GpioOutputTableEnd                                = "GPIO OUTPUT TABLE - END{0}";

        /// <summary>
        /// Group file parts; the group table header lists the end point type and number columns of
        /// each member row.
        /// </summary>
        private const string _GroupFileNameSuffix                               = "";
        private const string _GroupHeader                                       = "GROUP{0}{0}";
        private const string _GroupTableStart                                   = "GROUP TABLE - START{0}";
        private const string _GroupTableHeader                                  = "EPT,EPN{0}";
        private const string _GroupTableEnd                                     = "GROUP TABLE - END{0}{0}";

        /// <summary>
        /// Macro file parts; the table header gives a serial command prefix column followed by six
        /// numbered columns.
        /// </summary>
        private const string _MacroFileNameSuffix                               = "";
        private const string _MacroHeader                                       = "MACRO CONFIGURATION FILE{0}{0}";
        private const string _MacroTableStart                                   = "MACRO CONFIGURATION TABLE - START{0}";
        private const string _MacroTableHeader                                  = "SERIAL CMD PREFIX,C2,C3,C4,C5,C6,C7{0}";
        private const string _MacroTableEnd                                     = "MACRO CONFIGURATION TABLE - END{0}{0}";

        /// <summary>
        /// Matrix file parts; the name suffix has the same text as _MatrixFilePrefix below.
        /// </summary>
        private const string _MatrixFileNameSuffix                              = "MTCF";
        private const string _MatrixHeader                                      = "MATRIX CONFIGURATION FILE{0}{0}";
        private const string _MatrixTableStart                                  = "MATRIX CONFIGURATION TABLE - START{0}";
        private const string _MatrixTableHeader                                 = "EPTI,EPNI,EPTO,EPNO,CPAT,CPAV{0}";
        private const string _MatrixTableEnd                                    = "MATRIX CONFIGURATION TABLE - END{0}{0}";

        /// <summary>
        /// Box file parts, with a fixed base name; its rows carry the same BN, PN, PV columns that
        /// close the end point rows.
        /// </summary>
        private const string _BoxFileNameSuffix                                 = "";
        private const string _BoxFileName                                       = "Box";
        private const string _BoxHeader                                         = "BOX CONFIGURATION FILE{0}{0}";
        private const string _BoxTableStart                                     = "BOX CONFIGURATION TABLE - START{0}";
        private const string _BoxTableHeader                                    = "BN,PN,PV{0}";
        private const string _BoxTableEnd                                       = "BOX CONFIGURATION TABLE - END{0}{0}";

        /// <summary>
        /// Global port event file: an event table followed by a destination table; _CustomEvents
        /// rows fill the first and _CustomEventDestination fills the second.
        /// </summary>
        private const string _CustomEventsFileNameSuffix                        = ".txt";
        private const string _CustomEventsFileName                              = "GlobalPortEventTable";
        private const string _CustomEventsEventTableStart                       = "GLOBAL PORT EVENT TABLE - START{0}";
        private const string _CustomEventsEventTableHeader                      = "EVENT,COMMAND,ARGUMENT,DESTINATION{0}";
        private const string _CustomEventsEventTableEnd                         = "GLOBAL PORT EVENT TABLE - END{0}{0}";
        /// <summary>
        /// The destination header matches the three comma-separated fields
        /// GetDanteGlobalPortInformation puts into _CustomEventDestination: listen port, IP
        /// address, destination port.
        /// </summary>
        private const string _CustomEventsDestinationTableStart                 = "GLOBAL PORT DESTINATION TABLE - START{0}";
        private const string _CustomEventsDestinationTableHeader                = "LISTEN PORT,DESTINATION IP,DESTINATION PORT{0}";
        private const string _CustomEventsDestinationTableEnd                   = "GLOBAL PORT DESTINATION TABLE - END{0}";

        /// <summary>
        /// Keyword prefixes used in the command and macro text.
        /// </summary>
        private const string _DevicePrefix                                      = "BOX";
        private const string _WaitPrefix                                        = "WAIT";
        private const string _EndPointPrefix                                    = "EP";
        private const string _CrosspointPrefix                                  = "MT";
        private const string _MacroFilePrefix                                   = "MCCF";
        private const string _MatrixFilePrefix                                  = "MTCF";
        private const string _EndPointFilePrefix                                = "EPCF";
        private const string _GpioFilePrefix                                    = "GPIOATU";
        private const string _ResetPrefix                                       = "RESET";
        private const string _ShutdownPrefix                                    = "SHUTDOWN";
        private const string _ClearMatrixPrefix                                 = "CLRMATRIX";
        /// <summary>
        /// GPIO pin states kept as two-character strings.
        /// </summary>
        private const string _GpioHighString                                    = "10";
        private const string _GpioLowString                                     = "01";

        /// <summary>
        /// Loads a saved file holding one serialized payload and passes it to the CKernel overload;
        /// returns false with error set to FileDoesNotExist, FileReadFailed, PayloadCreationFailed
        /// or SetPayloadFailed, or to whatever the later conversion reports.
        /// </summary>
        public static bool ConvertToCSV(string sdfFile, string csvDestinationPath, ref EErrorCodes error)
            {
            bool retVal = true;

            // Cleared here so a successful run reports None; the CKernel overload does not reset
            // error itself.
            error = EErrorCodes.None;

            // A missing file leaves retVal false, so every later block is skipped and the method
            // returns at once.
            if (!File.Exists(sdfFile))
                {
                retVal = false;
                error = EErrorCodes.FileDoesNotExist;
                }

            if (retVal)
                {
                // The whole file is read into one buffer; its length is cast to int, so the size
                // has to fit in an int.
                FileStream fsSDFFile = File.OpenRead(sdfFile);
                int fileLength = (int) fsSDFFile.Length;

                byte[] bSDFFile = new byte[fileLength];

                int readLength = fsSDFFile.Read(bSDFFile, 0, fileLength);

                fsSDFFile.Close();

                // A zero-length file or a short read both end in FileReadFailed; parsing is tried
                // only on a full, non-empty buffer.
                if ((readLength == fileLength) && (readLength > 0))
                    {
                    uint index = 0;

                    // Need to grab the payload since sdf files are being saved
                    // as files
                    C1Packet.SPayload payload = C1Packet.ByteArrayToPayload(bSDFFile, ref index);

                    // ByteArrayToPayload advances index past the bytes it used; the payload counts
                    // as valid only if it reached the end of the buffer or one byte short of it,
                    // e.g. a 200-byte file needs index of 199 or more.
                    if (index >= (fileLength - 1))
                        {
                        // By this time, we should have a valid Room R payload
                        CKernel sdfKernel = new CKernel( );
                        retVal = sdfKernel.SetPayloadData(payload, false);

                        if (retVal)
                            {
                            // The file data is now in sdfKernel, so the rest of the work is shared
                            // with callers that already hold a kernel.
                            retVal = ConvertToCSV(sdfKernel, csvDestinationPath, ref error);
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

            return retVal;
            }

        /// <summary>
        /// Runs the whole conversion from an in-memory kernel: prepares the destination folder,
        /// resets the static tables, copies the kernel, runs the Parse steps in order and writes
        /// the files; each step runs only while all earlier ones returned true.
        /// </summary>
        public static bool ConvertToCSV(CKernel sdfKernel, string csvDestinationPath, ref EErrorCodes error)
            {
            bool retVal = true;

            // Create the destination directory if it doesn't exist
            try
                {
                if(!Directory.Exists(csvDestinationPath))
                    {
                    Directory.CreateDirectory(csvDestinationPath);
                    }

                // The destination is stored in a static field only after the folder exists or was
                // created, so the write step reads it from there and not from a parameter.
                _DestinationDirectory = csvDestinationPath;
                }
            catch
                {
                retVal = false;
                error = EErrorCodes.DestinationDirectoryCreationFailed;
                }

            // Reset all tables
            if (retVal)
                {
                // The tables are static and keep data between calls, so each conversion empties
                // them first; without this, a second conversion would add rows from the first, or
                // meet names already present when it adds entries keyed by config or group name.
                _Boxdevs.Clear ( );
                _Crosspoints.Clear ( );
                _Groups.Clear ( );
                _Microphones.Clear ( );
                _Outputs.Clear ( );
                _GpioControl.Clear ( );
                _GpioStatus.Clear ( );
                _GpioControlActions.Clear ( );
                _GpioStatusActions.Clear ( );
                _Macros.Clear ( );
                _CustomEvents.Clear ( );
                _CustomEventDestination = string.Empty;
                }

            // Set the protocol object
            if (retVal)
                {
                // The parse steps read _MainObject rather than the argument, so it must be set
                // before any of them runs.
                _MainObject = new CKernel ( sdfKernel );
                }

            // Parse Devices
            if (retVal)
                {
                // Devices come first because ParseStackSettings iterates the box keys in _Boxdevs
                // that this step fills.
                retVal = ParseDevices (ref error);
                }

            // Parse GPIO Pins
            if (retVal)
                {
                // GPIO pins must be parsed before the system room, since ParseEventActions sorts
                // event actions by looking up their event IDs in the control and status pin tables
                // filled here.
                retVal = ParseGPIOPins (ref error);
                }

            // Parse Stack Settings
            if (retVal)
                {
                retVal = ParseStackSettings(ref error);
                }

            if (retVal)
                {
                // The ID of the first device in the kernel is passed on as the device ID for macro
                // and custom-event translation and for writing; Devices must therefore hold at
                // least one entry.
                retVal = ParseSystemRoom(ref error, (byte)sdfKernel.Devices[0].DeviceID);
                }

            // Write all data to files
            if (retVal)
                {
                retVal = WriteDataToFiles(ref error, (byte)sdfKernel.Devices[0].DeviceID);
                }

            return retVal;
            }

        /// <summary>
        /// Builds command packets from up to four live-value files, in the order end point, matrix,
        /// box, virtual box, and appends them to the caller's commands list. A missing file is
        /// skipped without error, and the first failing step stops the rest.
        /// </summary>
        public static bool ConvertLiveValues(byte boxType, byte did, string endpointLiveValues, string matrixLiveValues, string boxLiveValues, string vboxLiveValues, ref List < C1Packet.SPacket > commands, ref EErrorCodes error)
            {
            bool retVal = true;

            error = EErrorCodes.None;

            // Endpoint Live Values
            if(File.Exists(endpointLiveValues))
                {
                // The first step needs no retVal check because retVal starts true; if the end
                // point file is missing, the matrix step still runs.
                retVal = GetEndPointCommands(boxType, did, endpointLiveValues, ref commands, ref error);
                }

            // Matrix Live Values
            if (retVal && File.Exists(matrixLiveValues))
                {
                retVal = GetMatrixCommands(boxType, did, matrixLiveValues, ref commands, ref error);
                }

            // Box Live Values
            if (retVal && File.Exists(boxLiveValues))
                {
                retVal = GetBoxCommands(boxType, did, boxLiveValues, ref commands, ref error);
                }

            // Virtual Box Live Values
            if (retVal && File.Exists(vboxLiveValues))
                {
                retVal = GetVBoxCommands(boxType, did, vboxLiveValues, ref commands, ref error);
                }

            return retVal;
            }

        /// <summary>
        /// For each device, fetches the box entry stored for its type and ID, copies the device
        /// settings into it, and stores it back. Copying into a local and calling SetBoxDev
        /// afterwards is what saves the changes in the table. Always returns true.
        /// </summary>
        private static bool ParseDevices(ref EErrorCodes error)
            {
            bool retVal = true;

            foreach(CDevice device in _MainObject.Devices)
                {
                CBoxDev boxDev = GetBoxDev ( device.DeviceType, device.DeviceID);
                CopyRoomRToEPA(device, ref boxDev);
                SetBoxDev ( device.DeviceType, device.DeviceID, boxDev);

                // Called for every device, so the destination line ends up holding the values of
                // the last device in the list.
                GetDanteGlobalPortInformation ( device );
                }

            return retVal;
            }

        private static void GetDanteGlobalPortInformation(CDevice robj)
            {
            _CustomEventDestination = string.Format("{0},{1},{2}{3}",robj.DanteCustEvtListenPort,robj.DanteCustEvtMulticastIPAddress,robj.DanteCustEvtDestinationPort,Environment.NewLine);
            }

        /// <summary>
        /// Converts every GPIO pin and files it by pin number into the control or status table
        /// according to its pin type; a pin of any other type is converted but not stored.
        /// </summary>
        private static bool ParseGPIOPins(ref EErrorCodes error)
            {
            bool retVal = true;

            foreach (CGPIOPin gpioPin in _MainObject.GPIOPins)
                {
                CGPIO gpioControl = new CGPIO ( );
                CopyRoomRToEPA ( gpioPin, ref gpioControl );

                switch ( ( GPIOPinType ) gpioPin.GPIOPinType )
                    {
                    case GPIOPinType.Control:
                        _GpioControl.Add(gpioPin.PinNumber, gpioControl);
                        break;

                    case GPIOPinType.Status:
                        _GpioStatus.Add(gpioPin.PinNumber, gpioControl);
                        break;
                    }
                }

            return retVal;
            }

        /// <summary>
        /// Copies the one shared stack settings object into the box entry of every box type present
        /// after ParseDevices, so all boxes get the same stack values.
        /// </summary>
        private static bool ParseStackSettings(ref EErrorCodes error)
            {
            bool retVal = true;

            foreach(uint boxType in GetBoxKeys ( _Boxdevs ))
                {
                CBoxDev boxDev = GetBoxDev(boxType);
                CopyRoomRToEPA(_MainObject.StackSettingsObj, ref boxDev);
                SetBoxDev(boxType, boxDev);
                }

            return retVal;
            }

        /// <summary>
        /// Walks the system room parts in a fixed order and stops at the first part that returns
        /// false. Subrooms come before component groups, so microphone and output groups named
        /// after single channels are already in _Groups when the named component groups are added.
        /// </summary>
        private static bool ParseSystemRoom(ref EErrorCodes error, byte did)
            {
            bool retVal = ParseTimedEvents(_MainObject.SystemRoom.TimedEvents, ref error);

            if (retVal)
                {
                retVal = ParseVirtualReferences(_MainObject.SystemRoom.VirtualReferences, ref error);
                }

            if (retVal)
                {
                retVal = ParseCommands(_MainObject.SystemRoom.Commands, ref error);
                }

            if (retVal)
                {
                // The room is passed along with its subrooms so crosspoints can map logical IDs to
                // physical ones against the whole room.
                retVal = ParseSubrooms(_MainObject.SystemRoom,_MainObject.SystemRoom.Subrooms, ref error, did);
                }

            if (retVal)
                {
                retVal = ParsePhysicalComponents(_MainObject.SystemRoom.PhysicalComponents, ref error);
                }

            if (retVal)
                {
                retVal = ParseDividers(_MainObject.SystemRoom.Dividers, ref error);
                }

            if (retVal)
                {
                retVal = ParseComponentGroups(_MainObject.SystemRoom.ComponentGroups, ref error);
                }

            if (retVal)
                {
                retVal = ParseLogicalComponents(_MainObject.SystemRoom.LogicalComponents, ref error);
                }

            if (retVal)
                {
                retVal = ParseRoomChannels(_MainObject.SystemRoom.RoomChannels, ref error);
                }

            if (retVal)
                {
                retVal = ParseDeviceResources(_MainObject.SystemRoom.DeviceResources, ref error);
                }

            if (retVal)
                {
                retVal = ParseGPIOControlPins(_MainObject.SystemRoom.GPIOControlPins, ref error);
                }

            if (retVal)
                {
                retVal = ParseGPIOStatusPins(_MainObject.SystemRoom.GPIOStatusPins, ref error);
                }

            if (retVal)
                {
                retVal = ParseGatingGroups(_MainObject.SystemRoom.GatingGroups, ref error);
                }

            if (retVal)
                {
                retVal = ParseMacros(_MainObject.SystemRoom.Macros, ref error, did);
                }

            if (retVal)
                {
                retVal = ParseControllers(_MainObject.SystemRoom.Controllers, ref error);
                }

            return retVal;
            }

        #region "Room Stuff"
        private static bool ParseTimedEvents(CTimedEvent[] timedEvents, ref EErrorCodes error)
            {
            return true;
            }

        private static bool ParseVirtualReferences(CVirtualReference[] virtualReferences, ref EErrorCodes error)
            {
            return true;
            }

        private static bool ParseCommands(CCommand[] commands, ref EErrorCodes error)
            {
            return true;
            }

        /// <summary>
        /// For each subroom, parses its audio configurations and then its presets; a failure in
        /// either stops the loop and is returned. The subroom name is passed down, but the tables
        /// are keyed only by config or preset name.
        /// </summary>
        private static bool ParseSubrooms(CPhysicalRoom room, CSubroom[] subrooms, ref EErrorCodes error, byte did)
            {
            bool retVal = true;

            foreach (CSubroom subroom in subrooms)
                {
                if (retVal)
                    {
                    retVal = ParseAudioConfigurations(room, subroom.Name, subroom.AudioConfigurations, ref error, did);
                    }

                if (retVal)
                    {
                    retVal = ParsePresets(room, subroom.Name, subroom.Presets, ref error);
                    }

                if (!retVal)
                    {
                    break;
                    }
                }

            return retVal;
            }

        /// <summary>
        /// Runs every per-config parser on each audio configuration in a fixed order, skipping the
        /// rest after the first failure. Crosspoints, basic microphones, event actions and output
        /// GRs add one table entry keyed by config.Name, and custom events add rows to the shared
        /// event list.
        /// </summary>
        private static bool ParseAudioConfigurations(CPhysicalRoom room, string subroomName, CAudioConfiguration[] configs, ref EErrorCodes error, byte did)
            {
            bool retVal = true;

            foreach (CAudioConfiguration config in configs)
                {
                if (retVal)
                    {
                    retVal = ParseInputs(subroomName, config.Name, config.Inputs, ref error);
                    }

                if (retVal)
                    {
                    retVal = ParseMicrophones(subroomName, config.Name, config.Microphones, ref error);
                    }

                if (retVal)
                    {
                    retVal = ParseOutputs(subroomName, config.Name, config.Outputs, ref error);
                    }

                if (retVal)
                    {
                    retVal = ParseTelcoReceives(subroomName, config.Name, config.TelcoReceives, ref error);
                    }

                if (retVal)
                    {
                    retVal = ParseTelcoTransmits(subroomName, config.Name, config.TelcoTransmits, ref error);
                    }

                if (retVal)
                    {
                    retVal = ParseSubmixes(subroomName, config.Name, config.Submixes, ref error);
                    }

                if (retVal)
                    {
                    retVal = ParseFaders(subroomName, config.Name, config.Faders, ref error);
                    }

                if (retVal)
                    {
                    retVal = ParseGatingGroupPropsObjs(subroomName, config.Name, config.GatingGroupPropsObjs, ref error);
                    }

                if (retVal)
                    {
                    retVal = ParseCrosspoints(room, subroomName, config.Name, config.Crosspoints, ref error);
                    }

                if (retVal)
                    {
                    retVal = ParseBasicMicrophones(subroomName, config.Name, config.BasicMicrophones, ref error);
                    }

                if (retVal)
                    {
                    retVal = ParseAECRefs(subroomName, config.Name, config.AECRefs, ref error);
                    }

                if (retVal)
                    {
                    retVal = ParseEventActions(subroomName, config.Name, config.EventActions, ref error);
                    }

                if (retVal)
                    {
                    retVal = ParseOutputGRs(subroomName, config.Name, config.OutputGRs, ref error);
                    }

                if (retVal)
                    {
                    // Custom events are parsed only for audio configurations; ParsePresets has no
                    // matching step.
                    retVal = ParseCustomEvents(subroomName, config.Name, config.ConvergeMatrixEvents, ref error, did);
                    }

                if (!retVal)
                    {
                    break;
                    }
                }

            return retVal;
            }

        private static bool ParseInputs(string subroomName, string configName, CInput[] inputs, ref EErrorCodes error)
            {
            return true;
            }

        private static bool ParseMicrophones(string subroomName, string configName, CMicrophone[] microphones, ref EErrorCodes error)
            {
            return true;
            }

        private static bool ParseOutputs(string subroomName, string configName, COutput[] outputs, ref EErrorCodes error)
            {
            return true;
            }

        private static bool ParseTelcoReceives(string subroomName, string configName, CTelcoReceive[] telcoReceives, ref EErrorCodes error)
            {
            return true;
            }

        private static bool ParseTelcoTransmits(string subroomName, string configName, CTelcoTransmit[] telcoTransmits, ref EErrorCodes error)
            {
            return true;
            }

        private static bool ParseSubmixes(string subroomName, string configName, CSubmix[] submixs, ref EErrorCodes error)
            {
            return true;
            }

        private static bool ParseFaders(string subroomName, string configName, CFader[] faders, ref EErrorCodes error)
            {
            return true;
            }

        private static bool ParseGatingGroupPropsObjs(string subroomName, string configName, CGatingGroupProps[] gatingGroupProps, ref EErrorCodes error)
            {
            return true;
            }

        /// <summary>
        /// Converts each crosspoint of one config or preset into a CMTX row and stores the list
        /// under configName.
        /// </summary>
        private static bool ParseCrosspoints(CPhysicalRoom room, string subroomName, string configName, CCrosspoint[] crosspoints, ref EErrorCodes error)
            {
            bool retVal = true;

            List<CMTX> csvCrosspoints = new List<CMTX> ();

            foreach (CCrosspoint crosspoint in crosspoints)
                {
                // A foreach variable cannot be passed by ref, so a new crosspoint built from it is
                // what GetPhysicalIds receives and updates with physical IDs before the copy into
                // CMTX.
                CCrosspoint roomCrosspoint = new CCrosspoint(crosspoint);
                ObveBexCommon.GetPhysicalIds(room, ref roomCrosspoint);

                CMTX csvCrosspoint = new CMTX ( );
                ObveBexCommon.CopyRoomRToEPA ( roomCrosspoint, ref csvCrosspoint );
                csvCrosspoints.Add(csvCrosspoint);
                }

            // An empty input still stores an empty list under the name, so the name always gets an
            // entry once this runs.
            _Crosspoints.Add ( configName, csvCrosspoints );

            return retVal;
            }

        /// <summary>
        /// Converts basic microphones into CSV microphones for this config and also gives each one
        /// a single-member group named after the microphone.
        /// </summary>
        private static bool ParseBasicMicrophones(string subroomName, string configName, CBasicMicrophone[] basicMicrophones, ref EErrorCodes error)
            {
            bool retVal = true;

            List<BrileNo.CMicrophone> microphones = new List<BrileNo.CMicrophone> ();

            foreach(CBasicMicrophone microphone in basicMicrophones)
                {
                BrileNo.CMicrophone csvMicrophone = new BrileNo.CMicrophone ();
                CopyRoomRToEPA(microphone, ref csvMicrophone);
                microphones.Add(csvMicrophone);

                // Also part of a group
                List < object > microphoneList = new List < object > ();
                microphoneList.Add ( csvMicrophone );

                // Only the first microphone seen with a given name creates the group; a later
                // microphone with the same name, in this or another config, is left out of _Groups
                // but stays in the per-config list.
                if ( !_Groups.ContainsKey ( microphone.Name ) )
                    {
                    _Groups.Add( microphone.Name, microphoneList );
                    }
                }

            _Microphones.Add ( configName, microphones );

            return retVal;
            }

        private static bool ParseAECRefs(string subroomName, string configName, CAECRef[] aECRefs, ref EErrorCodes error)
            {
            return true;
            }

        /// <summary>
        /// Sorts event actions by whether their EventID is a GPIO control pin or a GPIO status pin
        /// number; an ID found in both goes to control, since that is checked first, and an ID
        /// found in neither is dropped. Both lists are stored under configName, even when empty.
        /// </summary>
        private static bool ParseEventActions(string subroomName, string configName, CEventAction[] eventActions, ref EErrorCodes error)
            {
            bool retVal = true;

            List<CEventAction> controlActions = new List < CEventAction > ();
            List<CEventAction> statusActions = new List < CEventAction > ();

            foreach (CEventAction action in eventActions)
                {
                if (_GpioControl.ContainsKey(action.EventID))
                    {
                    controlActions.Add(action);
                    }
                else if (_GpioStatus.ContainsKey(action.EventID))
                    {
                    statusActions.Add(action);
                    }
                }

            _GpioControlActions.Add(configName, controlActions);
            _GpioStatusActions.Add(configName, statusActions);

            return retVal;
            }

        /// <summary>
        /// Converts output GRs into output lines for this config and, as with microphones, adds a
        /// single-member group named after each output unless that name is already in _Groups.
        /// </summary>
        private static bool ParseOutputGRs(string subroomName, string configName, COutputGR[] outputGRs, ref EErrorCodes error)
            {
            bool retVal = true;

            List<COutputLine> outputLines = new List<COutputLine> ( );

            foreach (COutputGR outputGR in outputGRs)
                {
                COutputLine outputLine = new COutputLine ();
                CopyRoomRToEPA(outputGR, ref outputLine);
                outputLines.Add(outputLine);

                // Also part of a group
                if ( !_Groups.ContainsKey ( outputGR.Name ) )
                    {
                    List < object > outputList = new List < object > ();
                    outputList.Add ( outputLine );

                    _Groups.Add ( outputGR.Name, outputList );
                    }
                }

            _Outputs.Add ( configName, outputLines );

            return retVal;
            }

        /// <summary>
        /// Turns Converge matrix events into text rows for the global port event file, one row per
        /// command, each starting with the event ID padded to three digits. A command with no
        /// packet bytes uses its text form; otherwise its packet is decoded and translated by
        /// GetMacroString.
        /// </summary>
        private static bool ParseCustomEvents(string subroomName, string configName, CConvergeMatrixEvent[] customEvents, ref EErrorCodes error, byte did)
            {
            bool retVal = true;

            foreach(CConvergeMatrixEvent customEvent in customEvents)
                {
                foreach(CConvMatrixEvtCommand command in customEvent.ConvMatrixEvtCommands)
                    {
                    // Simple
                    if (command.Command.Cmd == null || command.Command.Cmd.Length == 0)
                        {
                        // Text form: spaces become commas and "call"/"execute" become MACRO/PRESET
                        // anywhere they appear, so event 7 with text "call 12" and target "Box1"
                        // gives "007,MACRO,12,Box1" plus a line break. Unlike the packet form, the
                        // target keeps its case here.
                        string simpleCommand = command.TextCommand;
                        simpleCommand = simpleCommand.Replace(' ', ',');
                        simpleCommand = simpleCommand.Replace("call", "MACRO");
                        simpleCommand = simpleCommand.Replace("execute", "PRESET");

                        string newCustomEvent = string.Format( "{0,3:D3},{1},{2}{3}", customEvent.EventID, simpleCommand, command.TargetDevice, Environment.NewLine);

                        _CustomEvents.Add(newCustomEvent);
                        }
                    else
                        {
                        // Get the command
                        uint index = 0;
                        // The command bytes hold one serialized packet; index starts at 0 and is
                        // moved past the bytes read.
                        C1Packet.SPacket packet = C1Packet.ByteArrayToPacket(command.Command.Cmd, ref index);

                        string convertedCommand = string.Empty;
                        retVal = GetMacroString(packet, ref convertedCommand, ref error, did);
                        // Trimming removes a leading or trailing line break, so any line break
                        // still found sits between two lines of the translation.
                        convertedCommand = convertedCommand.Trim();

                        if(retVal)
                            {
                            // For a two-line translation, the event ID prefix goes after the first
                            // line break and the target goes before it. The later insertion is
                            // done first, so locationToInsert still points at the line break for
                            // the second insertion. E.g. "A" line break "B", event 7, target
                            // "Box1" becomes "007,A,Box1", line break, "007,B,BOX1".
                            int locationToInsert = convertedCommand.IndexOf(Environment.NewLine);

                            if(locationToInsert != -1)
                                {
                                // Adding 2 steps past the two characters of the line break, which
                                // assumes a carriage return plus line feed line break.
                                convertedCommand = convertedCommand.Insert(locationToInsert + 2, string.Format("{0,3:D3},",customEvent.EventID));
                                convertedCommand = convertedCommand.Insert(locationToInsert, string.Format(",{0}", command.TargetDevice));
                                }

                            string newCustomEvent = string.Format("{0,3:D3},{1},{2}{3}", customEvent.EventID, convertedCommand, command.TargetDevice.ToUpper(), Environment.NewLine);
                            _CustomEvents.Add(newCustomEvent);
                            }
                        else
                            {
                            error = EErrorCodes.CustomEventTranslationFailed;
                            // This leaves the inner command loop, and the check after that loop
                            // leaves the outer event loop, so the failure reaches the caller.
                            break;
                            }
                        }
                    }

                if (!retVal)
                    {
                    break;
                    }
                }

            // Runs even after a failure, and re-sorts the whole shared list, including rows from
            // earlier configs. The zero-padded IDs make rows sort by event number; a two-line row
            // sorts by its first line.
            _CustomEvents.Sort();

            return retVal;
            }

        /// <summary>
        /// Runs the same per-part parsers as ParseAudioConfigurations on each preset, keyed by
        /// preset.Name, but without custom events; a failure stops the loop.
        /// </summary>
        private static bool ParsePresets(CPhysicalRoom room, string subroomName, CPreset[] presets, ref EErrorCodes error)
            {
            bool retVal = true;

            foreach(CPreset preset in presets)
                {
                if (retVal)
                    {
                    retVal = ParseInputs(subroomName, preset.Name, preset.Inputs, ref error);
                    }

                if (retVal)
                    {
                    retVal = ParseMicrophones(subroomName, preset.Name, preset.Microphones, ref error);
                    }

                if (retVal)
                    {
                    retVal = ParseOutputs(subroomName, preset.Name, preset.Outputs, ref error);
                    }

                if (retVal)
                    {
                    retVal = ParseTelcoReceives(subroomName, preset.Name, preset.TelcoReceives, ref error);
                    }

                if (retVal)
                    {
                    retVal = ParseTelcoTransmits(subroomName, preset.Name, preset.TelcoTransmits, ref error);
                    }

                if (retVal)
                    {
                    retVal = ParseSubmixes(subroomName, preset.Name, preset.Submixes, ref error);
                    }

                if (retVal)
                    {
                    retVal = ParseFaders(subroomName, preset.Name, preset.Faders, ref error);
                    }

                if (retVal)
                    {
                    retVal = ParseGatingGroupPropsObjs(subroomName, preset.Name, preset.GatingGroupPropsObjs, ref error);
                    }

                if (retVal)
                    {
                    retVal = ParseCrosspoints(room, subroomName, preset.Name, preset.Crosspoints, ref error);
                    }

                if (retVal)
                    {
                    retVal = ParseBasicMicrophones(subroomName, preset.Name, preset.BasicMicrophones, ref error);
                    }

                if (retVal)
                    {
                    retVal = ParseAECRefs(subroomName, preset.Name, preset.AECRefs, ref error);
                    }

                if (retVal)
                    {
                    retVal = ParseEventActions(subroomName, preset.Name, preset.EventActions, ref error);
                    }

                if (retVal)
                    {
                    retVal = ParseOutputGRs(subroomName, preset.Name, preset.OutputGRs, ref error);
                    }

                if (!retVal)
                    {
                    break;
                    }
                }

            return retVal;
            }

        private static bool ParsePhysicalComponents(CPhysicalComponent[] physicalComponents, ref EErrorCodes error)
            {
            return true;
            }

        private static bool ParseDividers(CDivider[] dividers, ref EErrorCodes error)
            {
            return true;
            }

        /// <summary>
        /// Builds a _Groups entry for each component group: its logical component type is mapped to
        /// an object type and each member ID is resolved with GetChannelFromRoom.
        /// </summary>
        private static bool ParseComponentGroups(CComponentGroup[] componentGroups, ref EErrorCodes error)
            {
            bool retVal = true;

            foreach (CComponentGroup grp in componentGroups)
                {
                List<object> grpList = new List<object> ();
                string name = grp.Name;
                EObjects type = ObveBexCommon.ConvertLogicalComponentTypeToEObject ( grp.LogicalComponentGrpType );

                foreach(CIDList id in grp.MemberIDs)
                    {
                    object channel = GetChannelFromRoom(type, id.ID);
                    // The result is added even when GetChannelFromRoom returns null, so a group
                    // can hold null entries for members it could not resolve.
                    grpList.Add ( channel );
                    }

                // No ContainsKey check here, unlike the single-channel groups added while parsing
                // microphones and outputs.
                _Groups.Add ( name, grpList );
                }

            return retVal;
            }

        /// <summary>
        /// Finds the channel with the given ID and returns a new CSV object copied from it, or null
        /// when no channel has that ID or the type is not one of the four handled. Only the first
        /// audio configuration of the first subroom is searched, so Subrooms and
        /// AudioConfigurations each need at least one entry.
        /// </summary>
        private static object GetChannelFromRoom(EObjects objType, uint index)
            {
            object retVal = null;

            bool ignoreMe = false;
            uint tempIndex = 0;
            ObveBexCommon.GetPhysicalIdFromLogicalId(_MainObject.SystemRoom, index, ref tempIndex, objType, ref ignoreMe);

            switch ( objType )
                {
                case EObjects.Microphone:
                    // Each inner break only leaves the foreach once a match is copied; the
                    // following break then leaves the switch.
                    foreach (CBasicMicrophone basicMic in _MainObject.SystemRoom.Subrooms[0].AudioConfigurations[0].BasicMicrophones)
                        {
                        if (basicMic.ID == index)
                            {
                            BrileNo.CMicrophone csvMicrophone = new BrileNo.CMicrophone();
                            CopyRoomRToEPA(basicMic, ref csvMicrophone);
                            retVal = csvMicrophone;
                            break;
                            }
                        }
                    break;

                case EObjects.OutputLine:
                    foreach (COutputGR outputGR in _MainObject.SystemRoom.Subrooms[0].AudioConfigurations[0].OutputGRs)
                        {
                        if (outputGR.ID == index)
                            {
                            COutputLine outputLine = new COutputLine();
                            CopyRoomRToEPA(outputGR, ref outputLine);
                            retVal = outputLine;
                            break;
                            }
                        }
                    break;

                // Dante input and output channels both convert to CDante, so the caller cannot
                // tell the two apart by the returned type.
                case EObjects.DanteInputCard:
                    foreach ( CDanteInput danteInput in _MainObject.SystemRoom.Subrooms[0].AudioConfigurations[0].DanteInput )
                        {
                        if ( danteInput.ID == index )
                            {
                            CDante csvDante = new CDante();
                            CopyRoomRToEPA(danteInput, ref csvDante);
                            retVal = csvDante;
                            break;
                            }
                        }
                    break;

                case EObjects.DanteOutputCard:
                    foreach (CDanteOutput danteOutput in _MainObject.SystemRoom.Subrooms[0].AudioConfigurations[0].DanteOutput)
                        {
                        if (danteOutput.ID == index)
                            {
                            CDante csvDante = new CDante();
                            CopyRoomRToEPA(danteOutput, ref csvDante);
                            retVal = csvDante;
                            break;
                            }
                        }
                    break;
                }

            return retVal;
            }

        private static bool ParseLogicalComponents(CLogicalComponent[] logicalComponents, ref EErrorCodes error)
            {
            return true;
            }

        private static bool ParseRoomChannels(CRoomChannel[] roomChannels, ref EErrorCodes error)
            {
            return true;
            }

        private static bool ParseDeviceResources(CDeviceResource[] deviceResources, ref EErrorCodes error)
            {
            return true;
            }

        private static bool ParseGPIOControlPins(CGPIOPin[] gpioPins, ref EErrorCodes error)
            {
            bool retVal = true;

            foreach (CGPIOPin gpioPin in gpioPins)
                {
                retVal = false;
                error = EErrorCodes.MethodNotImplemented;
                }

            return retVal;
            }

        private static bool ParseGPIOStatusPins(CGPIOPin[] gpioPins, ref EErrorCodes error)
            {
            bool retVal = true;

            foreach (CGPIOPin gpioPin in gpioPins)
                {
                retVal = false;
                error = EErrorCodes.MethodNotImplemented;
                }

            return retVal;
            }

        private static bool ParseGatingGroups(CGatingGroup[] gatingGroups, ref EErrorCodes error)
            {
            return true;
            }
        #endregion
        }
    }
