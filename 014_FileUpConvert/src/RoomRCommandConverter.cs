/*
 * Builds RmrProtocol_V2 objects from RmrProtocol objects, and for some message types the reverse,
 * by creating a fresh target and assigning its fields one by one from the source. Every converter
 * follows the same contract: it sets the caller's ref success flag to true, copies plain fields
 * directly, converts some numeric fields with System.Convert.ToDecimal, and hands nested objects
 * and array elements to the matching helper in this class, which writes its own result into the
 * same flag. Each helper catches its own exceptions, so a failure deep in a tree reaches the
 * parent only as success being false, and the parent then stops further nested copying through if
 * (success) tests and && success loop conditions. The returned object is never rolled back on
 * failure, so callers must read the flag before trusting the result.
 */
using System;
using System.Linq;

namespace FileUpConvert
{
    /// <summary>
    /// Has no fields, so every method depends only on its arguments. Converters call each other
    /// freely, and all the calls in one conversion write the same ref flag. Each helper sets that
    /// flag to true on entry, so calling a helper after an earlier failure would overwrite the
    /// false; that is why later nested calls sit behind if (success) tests.
    /// </summary>
    class RoomRCommandConverter
    {
        #region Convert From Old Version To New Version

        /// <summary>
        /// Copies a clear-matrix message to its V2 form. Trace: a source with a two-node LocationID
        /// and Message set yields a new V2 object with a freshly built LocationID holding two
        /// copied nodes, the same Message and SuccessStatus, and success true. If oldClass is null,
        /// the V2 object already exists when reading oldClass.LocationID throws, so the catch sets
        /// success to false and the caller still gets a non-null object holding constructor
        /// defaults.
        /// </summary>
        public RmrProtocol_V2.CClearMatrix CopyClearMatrixV1ToClearMatrixV2(RmrProtocol.CClearMatrix oldClass, ref bool success)
        {
            // Starts as null so that, if the V2 constructor itself throws, the method returns null
            // rather than a half-built object.
            RmrProtocol_V2.CClearMatrix newClass = null;
            // Overwrites whatever value the caller passed in; the flag is output only and does not
            // accumulate status across separate calls.
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CClearMatrix();

                // The helper writes its own result into success. The two plain assignments after
                // it cannot change the flag, so a failed location copy is what the caller sees.
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.Message = oldClass.Message;
                newClass.SuccessStatus = oldClass.SuccessStatus;
            }
            catch
            {
                // Reached only for exceptions raised by this method's own statements, such as a
                // null oldClass. Exceptions inside the location helper are caught there and arrive
                // here only as success being false.
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a connect message to V2. The nested Connection object is rebuilt by
        /// CopyConnectionV1ToConnectionV2, which carries ports, device identity and credentials
        /// field for field. Message and SuccessStatus are assigned after that call and do not touch
        /// the flag, so the returned success is the connection copy's result unless oldClass itself
        /// is null.
        /// </summary>
        public RmrProtocol_V2.CConnect CopyConnectV1ToConnectV2(RmrProtocol.CConnect oldClass, ref bool success)
        {
            RmrProtocol_V2.CConnect newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CConnect();

                // A null Connection is dereferenced inside the helper and caught there. It comes
                // back here as success false, while newClass.Connection holds an empty V2
                // connection.
                newClass.Connection = CopyConnectionV1ToConnectionV2(oldClass.Connection, ref success);
                newClass.Message = oldClass.Message;
                newClass.SuccessStatus = oldClass.SuccessStatus;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Reverse of the connect conversion, turning a V2 connect message back into the V1 class.
        /// It relies on the private CopyConnectionV2ToConnectionV1. Both directions copy the same
        /// eight connection fields and the same two message fields, so going from V1 to V2 and back
        /// yields the same values for all of them.
        /// </summary>
        public RmrProtocol.CConnect CopyConnectV2ToConnectV1(RmrProtocol_V2.CConnect oldClass, ref bool success)
        {
            RmrProtocol.CConnect newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol.CConnect();

                // Uses the private reverse helper. Its success value is what this method returns,
                // because the two assignments after it never touch the flag.
                newClass.Connection = CopyConnectionV2ToConnectionV1(oldClass.Connection, ref success);
                newClass.Message = oldClass.Message;
                newClass.SuccessStatus = oldClass.SuccessStatus;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a Dante global port command: ID, Message and SuccessStatus only. With no nested
        /// helper, success can become false only through an exception here, for example a null
        /// oldClass. This class has no V2-to-V1 method for this message.
        /// </summary>
        public RmrProtocol_V2.CDanteGlobalPortCmd CopyDanteGlobalPortCmdV1ToDanteGlobalPortCmdV2(RmrProtocol.CDanteGlobalPortCmd oldClass, ref bool success)
        {
            RmrProtocol_V2.CDanteGlobalPortCmd newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CDanteGlobalPortCmd();

                newClass.ID = oldClass.ID;
                newClass.Message = oldClass.Message;
                newClass.SuccessStatus = oldClass.SuccessStatus;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a delete-files request field for field. CommandType, FileName and ID go across
        /// unchanged, so a V1 request naming a file keeps exactly that name in V2. Failure is
        /// possible only through an exception, such as a null source.
        /// </summary>
        public RmrProtocol_V2.CDeleteFiles CopyDeleteFilesV1ToDeleteFilesV2(RmrProtocol.CDeleteFiles oldClass, ref bool success)
        {
            RmrProtocol_V2.CDeleteFiles newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CDeleteFiles();

                newClass.CommandType = oldClass.CommandType;
                newClass.FileName = oldClass.FileName;
                newClass.ID = oldClass.ID;
                newClass.Message = oldClass.Message;
                newClass.SuccessStatus = oldClass.SuccessStatus;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a disconnect message, which carries just Message and SuccessStatus. The method
        /// can fail only if reading the source throws.
        /// </summary>
        public RmrProtocol_V2.CDisconnect CopyDisconnectV1ToDisconnectV2(RmrProtocol.CDisconnect oldClass, ref bool success)
        {
            RmrProtocol_V2.CDisconnect newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CDisconnect();

                newClass.Message = oldClass.Message;
                newClass.SuccessStatus = oldClass.SuccessStatus;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Mirror of CopyDisconnectV1ToDisconnectV2 for the V2-to-V1 direction. It copies the same
        /// two fields, so a round trip preserves both.
        /// </summary>
        public RmrProtocol.CDisconnect CopyDisconnectV2ToDisconnectV1(RmrProtocol_V2.CDisconnect oldClass, ref bool success)
        {
            RmrProtocol.CDisconnect newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol.CDisconnect();

                newClass.Message = oldClass.Message;
                newClass.SuccessStatus = oldClass.SuccessStatus;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a discovery message. Its VTable is rebuilt by CopyVTableV1ToVTableV2, which
        /// allocates a new device array and converts each device in order.
        /// </summary>
        public RmrProtocol_V2.CDiscovery CopyDiscoveryV1ToDiscoveryV2(RmrProtocol.CDiscovery oldClass, ref bool success)
        {
            RmrProtocol_V2.CDiscovery newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CDiscovery();

                newClass.Message = oldClass.Message;
                newClass.SuccessStatus = oldClass.SuccessStatus;
                // Assigned last, so whatever the VTable helper leaves in success is the final
                // result. A source whose VTableDevice array is null makes that helper throw
                // internally. It then returns a V2 table with AuthenticationPort, Count, Name and
                // Status copied and the device array left as the constructor set it.
                newClass.VTable = CopyVTableV1ToVTableV2(oldClass.VTable, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Reverse discovery conversion. It uses the private CopyVTableV2ToVTableV1, which converts
        /// each device back through CopyVTableDeviceV2ToVTableDeviceV1 and stops at the first
        /// device that fails.
        /// </summary>
        public RmrProtocol.CDiscovery CopyDiscoveryV2ToDiscoveryV1(RmrProtocol_V2.CDiscovery oldClass, ref bool success)
        {
            RmrProtocol.CDiscovery newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol.CDiscovery();

                newClass.Message = oldClass.Message;
                newClass.SuccessStatus = oldClass.SuccessStatus;
                // Last statement in the try block, so the helper's result is returned unchanged.
                newClass.VTable = CopyVTableV2ToVTableV1(oldClass.VTable, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a firmware-upgrade status message. PercentComplete is assigned as is, so a source
        /// reporting 42 yields 42 in the V2 object; the value is not clamped or checked here.
        /// </summary>
        public RmrProtocol_V2.CFirmwareUpgradeStatus CopyFirmwareStatusV1ToFirmwareStatusV2(RmrProtocol.CFirmwareUpgradeStatus oldClass, ref bool success)
        {
            RmrProtocol_V2.CFirmwareUpgradeStatus newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CFirmwareUpgradeStatus();

                newClass.Message = oldClass.Message;
                newClass.PercentComplete = oldClass.PercentComplete;
                newClass.SuccessStatus = oldClass.SuccessStatus;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Reverse of the status conversion with the same three fields, so a round trip keeps
        /// Message, PercentComplete and SuccessStatus as they were.
        /// </summary>
        public RmrProtocol.CFirmwareUpgradeStatus CopyFirmwareStatusV2ToFirmwareStatusV1(RmrProtocol_V2.CFirmwareUpgradeStatus oldClass, ref bool success)
        {
            RmrProtocol.CFirmwareUpgradeStatus newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol.CFirmwareUpgradeStatus();

                newClass.Message = oldClass.Message;
                newClass.PercentComplete = oldClass.PercentComplete;
                newClass.SuccessStatus = oldClass.SuccessStatus;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a firmware update request, including its binary payload and schedule.
        /// FirmwareLength and Firmware are assigned independently, so whatever relation the source
        /// keeps between the length and the payload carries over as it was. The embedded TimedEvent
        /// is rebuilt by CopyTimedEventV1ToTimedEventV2.
        /// </summary>
        public RmrProtocol_V2.CFirmwareUpdate CopyFirmwareUploadV1ToFirmwareUploadV2(RmrProtocol.CFirmwareUpdate oldClass, ref bool success)
        {
            RmrProtocol_V2.CFirmwareUpdate newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CFirmwareUpdate();

                newClass.FirmwareLength = oldClass.FirmwareLength;
                newClass.Firmware = oldClass.Firmware;
                newClass.FirmwareType = oldClass.FirmwareType;
                newClass.Message = oldClass.Message;
                newClass.Name = oldClass.Name;
                newClass.SuccessStatus = oldClass.SuccessStatus;
                // This nested copy runs after every plain field. Even when it fails, the payload,
                // name and type are already set on the returned object, and only success tells the
                // caller the schedule is incomplete.
                newClass.TimedEvent = CopyTimedEventV1ToTimedEventV2(oldClass.TimedEvent, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Reverse firmware update conversion. The schedule goes through the private
        /// CopyTimedEventV2ToTimedEventV1, which in turn uses CopyLocationIDV2ToLocationIDV1 for
        /// the event's location.
        /// </summary>
        public RmrProtocol.CFirmwareUpdate CopyFirmwareUploadV2ToFirmwareUploadV1(RmrProtocol_V2.CFirmwareUpdate oldClass, ref bool success)
        {
            RmrProtocol.CFirmwareUpdate newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol.CFirmwareUpdate();

                newClass.FirmwareLength = oldClass.FirmwareLength;
                newClass.Firmware = oldClass.Firmware;
                newClass.FirmwareType = oldClass.FirmwareType;
                newClass.Message = oldClass.Message;
                newClass.Name = oldClass.Name;
                newClass.SuccessStatus = oldClass.SuccessStatus;
                newClass.TimedEvent = CopyTimedEventV2ToTimedEventV1(oldClass.TimedEvent, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a live-values request. Only ID, Name and SuccessStatus are assigned, so the V2
        /// object's Message keeps whatever the V2 constructor gave it. Success can turn false only
        /// through an exception.
        /// </summary>
        public RmrProtocol_V2.CGetLiveValues CopyGetLiveValuesV1ToGetLiveValuesV2(RmrProtocol.CGetLiveValues oldClass, ref bool success)
        {
            RmrProtocol_V2.CGetLiveValues newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CGetLiveValues();

                newClass.ID = oldClass.ID;
                newClass.Name = oldClass.Name;
                newClass.SuccessStatus = oldClass.SuccessStatus;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a log response. SystemLogLength and SystemLog are carried over side by side; the
        /// method does not look inside the log or compare it with the length.
        /// </summary>
        public RmrProtocol_V2.CGetLog CopyGetLogV1ToGetLogV2(RmrProtocol.CGetLog oldClass, ref bool success)
        {
            RmrProtocol_V2.CGetLog newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CGetLog();

                newClass.Message = oldClass.Message;
                newClass.Name = oldClass.Name;
                newClass.SuccessStatus = oldClass.SuccessStatus;
                newClass.SystemLogLength = oldClass.SystemLogLength;
                newClass.SystemLog = oldClass.SystemLog;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Reverse log conversion with the same five fields, so a V2 log response can be handed to
        /// code that expects the V1 class.
        /// </summary>
        public RmrProtocol.CGetLog CopyGetLogV2ToGetLogV1(RmrProtocol_V2.CGetLog oldClass, ref bool success)
        {
            RmrProtocol.CGetLog newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol.CGetLog();

                newClass.Message = oldClass.Message;
                newClass.Name = oldClass.Name;
                newClass.SuccessStatus = oldClass.SuccessStatus;
                newClass.SystemLogLength = oldClass.SystemLogLength;
                newClass.SystemLog = oldClass.SystemLog;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a system-file command: the file name, the file content and its length, plus the
        /// message fields. No nested helper is involved, so the result is success true unless
        /// reading the source throws.
        /// </summary>
        public RmrProtocol_V2.CGetSystemFileCmd CopyGetSystemFileV1ToGetSystemFileV2(RmrProtocol.CGetSystemFileCmd oldClass, ref bool success)
        {
            RmrProtocol_V2.CGetSystemFileCmd newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CGetSystemFileCmd();

                newClass.BinaryFilename = oldClass.BinaryFilename;
                newClass.Message = oldClass.Message;
                newClass.SuccessStatus = oldClass.SuccessStatus;
                newClass.SystemFileLength = oldClass.SystemFileLength;
                newClass.SystemFile = oldClass.SystemFile;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Mirror of CopyGetSystemFileV1ToGetSystemFileV2 for V2 to V1; the same five fields cross
        /// in the same way.
        /// </summary>
        public RmrProtocol.CGetSystemFileCmd CopyGetSystemFileV2ToGetSystemFileV1(RmrProtocol_V2.CGetSystemFileCmd oldClass, ref bool success)
        {
            RmrProtocol.CGetSystemFileCmd newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol.CGetSystemFileCmd();

                newClass.BinaryFilename = oldClass.BinaryFilename;
                newClass.Message = oldClass.Message;
                newClass.SuccessStatus = oldClass.SuccessStatus;
                newClass.SystemFileLength = oldClass.SystemFileLength;
                newClass.SystemFile = oldClass.SystemFile;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a get-value command that addresses a property by group, location and property
        /// identifiers. Only LocationID is rebuilt by a helper; the group and property IDs, indexes
        /// and value payload are assigned directly. Example: a request with GroupID 4,
        /// PropertyIndex 0 and a three-node location gives a V2 object with GroupID 4,
        /// PropertyIndex 0 and a new three-node LocationID.
        /// </summary>
        public RmrProtocol_V2.CGetValue CopyGetValueV1ToGetValueV2(RmrProtocol.CGetValue oldClass, ref bool success)
        {
            RmrProtocol_V2.CGetValue newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CGetValue();

                newClass.GroupID = oldClass.GroupID;
                newClass.GroupType = oldClass.GroupType;
                // A failure here carries through to the return, because the remaining statements
                // are plain assignments that never write success.
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.Message = oldClass.Message;
                newClass.PropertyID = oldClass.PropertyID;
                newClass.PropertyIndex = oldClass.PropertyIndex;
                newClass.PropertyTypeID = oldClass.PropertyTypeID;
                newClass.SuccessStatus = oldClass.SuccessStatus;
                newClass.ValueArrayLength = oldClass.ValueArrayLength;
                newClass.ValueArray = oldClass.ValueArray;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Reverse get-value conversion with the same field list. The location is rebuilt by
        /// CopyLocationIDV2ToLocationIDV1 instead.
        /// </summary>
        public RmrProtocol.CGetValue CopyGetValueV2ToGetValueV1(RmrProtocol_V2.CGetValue oldClass, ref bool success)
        {
            RmrProtocol.CGetValue newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol.CGetValue();

                newClass.GroupID = oldClass.GroupID;
                newClass.GroupType = oldClass.GroupType;
                newClass.LocationID = CopyLocationIDV2ToLocationIDV1(oldClass.LocationID, ref success);
                newClass.Message = oldClass.Message;
                newClass.PropertyID = oldClass.PropertyID;
                newClass.PropertyIndex = oldClass.PropertyIndex;
                newClass.PropertyTypeID = oldClass.PropertyTypeID;
                newClass.SuccessStatus = oldClass.SuccessStatus;
                newClass.ValueArrayLength = oldClass.ValueArrayLength;
                newClass.ValueArray = oldClass.ValueArray;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a GPIO output-pin update. Connector, pin number and pin state pass across
        /// unchanged, followed by the message fields. Only an exception while reading the source
        /// can set success false here.
        /// </summary>
        public RmrProtocol_V2.CGpioOutputPinUpdate CopyGpioOutputPinUpdateV1ToGpioOutputPinUpdateV2(RmrProtocol.CGpioOutputPinUpdate oldClass, ref bool success)
        {
            RmrProtocol_V2.CGpioOutputPinUpdate newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CGpioOutputPinUpdate();

                newClass.OutputConnector = oldClass.OutputConnector;
                newClass.OutputPinNumber = oldClass.OutputPinNumber;
                newClass.OutputPinState = oldClass.OutputPinState;
                newClass.Message = oldClass.Message;
                newClass.SuccessStatus = oldClass.SuccessStatus;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a heartbeat: ID, Message and SuccessStatus. This class has no V2-to-V1 heartbeat
        /// method.
        /// </summary>
        public RmrProtocol_V2.CHeartBeat CopyHeartBeatV1ToHeartBeatV2(RmrProtocol.CHeartBeat oldClass, ref bool success)
        {
            RmrProtocol_V2.CHeartBeat newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CHeartBeat();

                newClass.ID = oldClass.ID;
                newClass.Message = oldClass.Message;
                newClass.SuccessStatus = oldClass.SuccessStatus;

            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a macro delay step: DelayTime, ID and SuccessStatus only, so Message is left at
        /// the V2 default. DelayTime is assigned as is, so a value of 500 stays 500.
        /// </summary>
        public RmrProtocol_V2.CMacroDelay CopyMacroDelayV1ToMacroDelayV2(RmrProtocol.CMacroDelay oldClass, ref bool success)
        {
            RmrProtocol_V2.CMacroDelay newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CMacroDelay();

                newClass.DelayTime = oldClass.DelayTime;
                newClass.ID = oldClass.ID;
                newClass.SuccessStatus = oldClass.SuccessStatus;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a matrix command. The crosspoint goes first, the location is rebuilt only if the
        /// crosspoint succeeded, and then the group, query, attenuation-flag and message fields are
        /// copied regardless. Example: if the crosspoint's Attenuation cannot be converted to
        /// decimal, the crosspoint helper reports false and LocationID is skipped, keeping its V2
        /// default. The group fields are still filled in, and the caller receives false.
        /// </summary>
        public RmrProtocol_V2.CMatrixCmd CopyMatrixCmdV1ToMatrixCmdV2(RmrProtocol.CMatrixCmd oldClass, ref bool success)
        {
            RmrProtocol_V2.CMatrixCmd newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CMatrixCmd();

                newClass.Crosspoint = CopyCrosspointV1ToCrosspointV2(oldClass.Crosspoint, ref success);
                // Without this test, the location helper would reset success to true on entry and
                // hide a failed crosspoint copy.
                if (success)
                {
                    newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                }
                newClass.InputGroupID = oldClass.InputGroupID;
                newClass.InputGroupName = oldClass.InputGroupName;
                newClass.InputGroupType = oldClass.InputGroupType;
                newClass.OutputGroupID = oldClass.OutputGroupID;
                newClass.OutputGroupName = oldClass.OutputGroupName;
                newClass.OutputGroupType = oldClass.OutputGroupType;
                newClass.Query = oldClass.Query;
                newClass.UseAttenuation = oldClass.UseAttenuation;
                newClass.Message = oldClass.Message;
                newClass.SuccessStatus = oldClass.SuccessStatus;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a meter command. Count is copied first and then bounds the loop, which writes
        /// into newClass.Meter. This method does not allocate that array, so it depends on the V2
        /// constructor supplying Meter with at least Count slots. If Meter is null or shorter, the
        /// indexer throws and the catch sets success false.
        /// </summary>
        public RmrProtocol_V2.CMeterCmd CopyMeterCmdV1ToMeterCmdV2(RmrProtocol.CMeterCmd oldClass, ref bool success)
        {
            RmrProtocol_V2.CMeterCmd newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CMeterCmd();

                newClass.Count = oldClass.Count;
                newClass.Message = oldClass.Message;
                newClass.SuccessStatus = oldClass.SuccessStatus;
                // Stops at the first meter whose copy fails. With Count 3 and a failure at index
                // 1, slot 0 holds a full copy, slot 1 a partial one, and slot 2 is never written.
                for (int i = 0; i < newClass.Count && success; i++)
                {
                    newClass.Meter[i] = CopyMeterV1ToMeterV2(oldClass.Meter[i], ref success);
                }
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a run-command message: CommandName, CommandType and ID, plus Message and
        /// SuccessStatus. No helper is called, so success is false only after an exception.
        /// </summary>
        public RmrProtocol_V2.CRunCommand CopyRunCommandV1ToRunCommandV2(RmrProtocol.CRunCommand oldClass, ref bool success)
        {
            RmrProtocol_V2.CRunCommand newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CRunCommand();

                newClass.CommandName = oldClass.CommandName;
                newClass.CommandType = oldClass.CommandType;
                newClass.ID = oldClass.ID;
                newClass.Message = oldClass.Message;
                newClass.SuccessStatus = oldClass.SuccessStatus;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a set-system-file command. The target BinaryFilename, the SDF value array and its
        /// length are each assigned unchanged. This class has no reverse method for this message.
        /// </summary>
        public RmrProtocol_V2.CSetSystemFileCmd CopySetSystemFileV1ToSetSystemFileV2(RmrProtocol.CSetSystemFileCmd oldClass, ref bool success)
        {
            RmrProtocol_V2.CSetSystemFileCmd newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CSetSystemFileCmd();

                newClass.BinaryFilename = oldClass.BinaryFilename;
                newClass.SDFValueArrayLength = oldClass.SDFValueArrayLength;
                newClass.SDFValueArray = oldClass.SDFValueArray;
                newClass.Message = oldClass.Message;
                newClass.SuccessStatus = oldClass.SuccessStatus;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }
        
        /// <summary>
        /// Copies a set-value command, the writing counterpart of the get-value conversion, with
        /// GroupName added. LocationID is the only nested copy; everything else, including
        /// ValueArray and its length, is assigned directly. The flag after return is therefore the
        /// location helper's result unless an exception occurs.
        /// </summary>
        public RmrProtocol_V2.CSetValue CopySetValueV1ToSetValueV2(RmrProtocol.CSetValue oldClass, ref bool success)
        {
            RmrProtocol_V2.CSetValue newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CSetValue();

                newClass.GroupID = oldClass.GroupID;
                newClass.GroupName = oldClass.GroupName;
                newClass.GroupType = oldClass.GroupType;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.PropertyID = oldClass.PropertyID;
                newClass.PropertyIndex = oldClass.PropertyIndex;
                newClass.PropertyTypeID = oldClass.PropertyTypeID;
                newClass.ValueArrayLength = oldClass.ValueArrayLength;
                newClass.ValueArray = oldClass.ValueArray;
                newClass.Message = oldClass.Message;
                newClass.SuccessStatus = oldClass.SuccessStatus;

                
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a system-default command using ID, Message and SuccessStatus. Failure comes only
        /// from an exception while reading the source.
        /// </summary>
        public RmrProtocol_V2.CSystemDefault CopySystemDefaultV1ToSystemDefaultV2(RmrProtocol.CSystemDefault oldClass, ref bool success)
        {
            RmrProtocol_V2.CSystemDefault newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CSystemDefault();

                newClass.ID = oldClass.ID;
                newClass.Message = oldClass.Message;
                newClass.SuccessStatus = oldClass.SuccessStatus;


            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a system-reset command, with the same three fields as the default and shutdown
        /// commands.
        /// </summary>
        public RmrProtocol_V2.CSystemReset CopySystemResetV1ToSystemResetV2(RmrProtocol.CSystemReset oldClass, ref bool success)
        {
            RmrProtocol_V2.CSystemReset newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CSystemReset();

                newClass.ID = oldClass.ID;
                newClass.Message = oldClass.Message;
                newClass.SuccessStatus = oldClass.SuccessStatus;


            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a system-shutdown command with ID, Message and SuccessStatus.
        /// </summary>
        public RmrProtocol_V2.CSystemShutdown CopySystemShutdownV1ToSystemShutdownV2(RmrProtocol.CSystemShutdown oldClass, ref bool success)
        {
            RmrProtocol_V2.CSystemShutdown newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CSystemShutdown();

                newClass.ID = oldClass.ID;
                newClass.Message = oldClass.Message;
                newClass.SuccessStatus = oldClass.SuccessStatus;


            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Converts a V2 system-reset command back to V1. Of the three system commands, only this
        /// one has a reverse method in this class.
        /// </summary>
        public RmrProtocol.CSystemReset CopySystemResetV2ToSystemResetV1(RmrProtocol_V2.CSystemReset oldClass, ref bool success)
        {
            RmrProtocol.CSystemReset newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol.CSystemReset();

                newClass.ID = oldClass.ID;
                newClass.Message = oldClass.Message;
                newClass.SuccessStatus = oldClass.SuccessStatus;


            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a file-transfer request. FileType, Name and ToDevice are assigned directly, so
        /// the transfer direction flag and the file identity stay the same.
        /// </summary>
        public RmrProtocol_V2.CTransferFile CopyTransferFileV1ToTransferFileV2(RmrProtocol.CTransferFile oldClass, ref bool success)
        {
            RmrProtocol_V2.CTransferFile newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CTransferFile();

                newClass.FileType = oldClass.FileType;
                newClass.Message = oldClass.Message;
                newClass.Name = oldClass.Name;
                newClass.SuccessStatus = oldClass.SuccessStatus;
                newClass.ToDevice = oldClass.ToDevice;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Reverse file-transfer conversion with the same five fields, so a round trip keeps the
        /// direction and file identity.
        /// </summary>
        public RmrProtocol.CTransferFile CopyTransferFileV2ToTransferFileV1(RmrProtocol_V2.CTransferFile oldClass, ref bool success)
        {
            RmrProtocol.CTransferFile newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol.CTransferFile();

                newClass.FileType = oldClass.FileType;
                newClass.Message = oldClass.Message;
                newClass.Name = oldClass.Name;
                newClass.SuccessStatus = oldClass.SuccessStatus;
                newClass.ToDevice = oldClass.ToDevice;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a version response. Device ID, type, type number and version string pass across
        /// unchanged, together with the message fields.
        /// </summary>
        public RmrProtocol_V2.CVersionCmd CopyVersionCmdV1ToVersionCmdV2(RmrProtocol.CVersionCmd oldClass, ref bool success)
        {
            RmrProtocol_V2.CVersionCmd newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CVersionCmd();

                newClass.DeviceID = oldClass.DeviceID;
                newClass.DeviceType = oldClass.DeviceType;
                newClass.DeviceTypeNumber = oldClass.DeviceTypeNumber;
                newClass.Message = oldClass.Message;
                newClass.SuccessStatus = oldClass.SuccessStatus;
                newClass.VersionString = oldClass.VersionString;


            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Reverse version conversion, copying the same six fields in the other direction.
        /// </summary>
        public RmrProtocol.CVersionCmd CopyVersionCmdV2ToVersionCmdV1(RmrProtocol_V2.CVersionCmd oldClass, ref bool success)
        {
            RmrProtocol.CVersionCmd newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol.CVersionCmd();

                newClass.DeviceID = oldClass.DeviceID;
                newClass.DeviceType = oldClass.DeviceType;
                newClass.DeviceTypeNumber = oldClass.DeviceTypeNumber;
                newClass.Message = oldClass.Message;
                newClass.SuccessStatus = oldClass.SuccessStatus;
                newClass.VersionString = oldClass.VersionString;


            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a VTable command. The table is rebuilt by CopyVTableV1ToVTableV2 before the
        /// message fields are assigned, so Message and SuccessStatus are present even when the
        /// table copy fails.
        /// </summary>
        public RmrProtocol_V2.CVTableCmd CopyVTableCmdV1ToVTableCmdV2(RmrProtocol.CVTableCmd oldClass, ref bool success)
        {
            RmrProtocol_V2.CVTableCmd newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CVTableCmd();

                newClass.VTable = CopyVTableV1ToVTableV2(oldClass.VTable, ref success);
                newClass.Message = oldClass.Message;
                newClass.SuccessStatus = oldClass.SuccessStatus;

            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        #endregion

        #region Support Functions to Convert From Old Version to New Version

        /// <summary>
        /// Copies the connection parameters: command, firmware and meter ports, device ID and type,
        /// user name, password and SuccessStatus. The connect conversion uses it. Values are
        /// assigned as they are, so a source with CommandPort 5000 gives CommandPort 5000.
        /// </summary>
        public RmrProtocol_V2.CConnection CopyConnectionV1ToConnectionV2(RmrProtocol.CConnection oldClass, ref bool success)
        {
            RmrProtocol_V2.CConnection newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CConnection();

                newClass.CommandPort = oldClass.CommandPort;
                newClass.DeviceID = oldClass.DeviceID;
                newClass.DeviceType = oldClass.DeviceType;
                newClass.FirmwarePort = oldClass.FirmwarePort;
                newClass.MeterPort = oldClass.MeterPort;
                newClass.Password = oldClass.Password;
                newClass.SuccessStatus = oldClass.SuccessStatus;
                newClass.UsrName = oldClass.UsrName;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Reverse connection copy. It has no access modifier, so it is private, and within this
        /// class only CopyConnectV2ToConnectV1 calls it. Its field list matches the forward copy.
        /// </summary>
        RmrProtocol.CConnection CopyConnectionV2ToConnectionV1(RmrProtocol_V2.CConnection oldClass, ref bool success)
        {
            RmrProtocol.CConnection newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol.CConnection();

                newClass.CommandPort = oldClass.CommandPort;
                newClass.DeviceID = oldClass.DeviceID;
                newClass.DeviceType = oldClass.DeviceType;
                newClass.FirmwarePort = oldClass.FirmwarePort;
                newClass.MeterPort = oldClass.MeterPort;
                newClass.Password = oldClass.Password;
                newClass.SuccessStatus = oldClass.SuccessStatus;
                newClass.UsrName = oldClass.UsrName;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a crosspoint between an input and an output. Attenuation changes type to decimal,
        /// so -6 becomes -6m. If the source value cannot be represented as a decimal,
        /// Convert.ToDecimal throws, the catch sets success false, and no later field is copied,
        /// LocationID included. Channel IDs and routable types are assigned as is.
        /// </summary>
        public RmrProtocol_V2.CCrosspoint CopyCrosspointV1ToCrosspointV2(RmrProtocol.CCrosspoint oldClass, ref bool success)
        {
            RmrProtocol_V2.CCrosspoint newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CCrosspoint();

                newClass.Attenuation = System.Convert.ToDecimal(oldClass.Attenuation);
                newClass.CrosspointType = oldClass.CrosspointType;
                newClass.InputChannelID = oldClass.InputChannelID;
                newClass.InputRoutableType = oldClass.InputRoutableType;
                // Comes after the attenuation conversion, so its helper's result is the method's
                // result only when that conversion did not throw.
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.OutputChannelID = oldClass.OutputChannelID;
                newClass.OutputRoutableType = oldClass.OutputRoutableType;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Both the parameter and the result are RmrProtocol.CIDNode, so this builds a fresh node
        /// of the same class with ObjectID and Type copied. A null source makes the read throw
        /// after construction, so the caller gets an empty node and success false.
        /// </summary>
        public RmrProtocol.CIDNode CopyIDNodeV1ToIDNodeV2(RmrProtocol.CIDNode oldClass, ref bool success)
        {
            RmrProtocol.CIDNode newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol.CIDNode();

                newClass.ObjectID = oldClass.ObjectID;
                newClass.Type = oldClass.Type;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Private twin of CopyIDNodeV1ToIDNodeV2 with the same body. The V2-to-V1 location and
        /// VTable device copies call it.
        /// </summary>
        RmrProtocol.CIDNode CopyIDNodeV2ToIDNodeV1(RmrProtocol.CIDNode oldClass, ref bool success)
        {
            RmrProtocol.CIDNode newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol.CIDNode();

                newClass.ObjectID = oldClass.ObjectID;
                newClass.Type = oldClass.Type;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Builds a new location path of the same V1 class. The node array is sized from the source
        /// array's Length, not from Count; Count, TotalSize and VersionNumber are copied without
        /// being compared to that length. CopyIDNodeV1ToIDNodeV2 copies each node in order.
        /// Example: three nodes with a null at index 1 give index 0 a copy, index 1 an empty node
        /// returned after that helper's catch, and index 2 left null, with success false.
        /// </summary>
        public RmrProtocol.CLocationID CopyLocationIDV1ToLocationIDV2(RmrProtocol.CLocationID oldClass, ref bool success)
        {
            RmrProtocol.CLocationID newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol.CLocationID();

                newClass.Count = oldClass.Count;
                // A null IDNode array throws here. The catch sets success false, and the returned
                // path keeps Count but has TotalSize and VersionNumber unset, because those
                // assignments come later.
                newClass.IDNode = new RmrProtocol.CIDNode[oldClass.IDNode.Length];
                newClass.TotalSize = oldClass.TotalSize;
                newClass.VersionNumber = oldClass.VersionNumber;
                // The && success test ends the loop right after the first node that fails.
                for(int i = 0; i < oldClass.IDNode.Length && success; i++)
                {
                    newClass.IDNode[i] = CopyIDNodeV1ToIDNodeV2(oldClass.IDNode[i], ref success);
                }
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// V2-to-V1 twin of the location copy, used by the get-value and timed-event reverse
        /// conversions. It allocates the node array from the source's Length and copies Count,
        /// TotalSize and VersionNumber before converting the nodes with CopyIDNodeV2ToIDNodeV1.
        /// </summary>
        public RmrProtocol.CLocationID CopyLocationIDV2ToLocationIDV1(RmrProtocol.CLocationID oldClass, ref bool success)
        {
            RmrProtocol.CLocationID newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol.CLocationID();

                newClass.Count = oldClass.Count;
                newClass.IDNode = new RmrProtocol.CIDNode[oldClass.IDNode.Length];
                newClass.TotalSize = oldClass.TotalSize;
                newClass.VersionNumber = oldClass.VersionNumber;
                for (int i = 0; i < oldClass.IDNode.Length; i++)
                {
                    newClass.IDNode[i] = CopyIDNodeV2ToIDNodeV1(oldClass.IDNode[i], ref success);
                }
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies one meter definition for the meter command. Gain becomes decimal, so 3.5 becomes
        /// 3.5m. If Gain cannot be converted, the location, granularity and type are never reached.
        /// MeterGranularity and MeterType are assigned after the location copy.
        /// </summary>
        public RmrProtocol_V2.CMeter CopyMeterV1ToMeterV2(RmrProtocol.CMeter oldClass, ref bool success)
        {
            RmrProtocol_V2.CMeter newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CMeter();

                newClass.Gain = System.Convert.ToDecimal(oldClass.Gain);
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.MeterGranularity = oldClass.MeterGranularity;
                newClass.MeterType = oldClass.MeterType;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a scheduled event. Name, description, start and end dates and times, recurrence
        /// settings, repeat and occurrence counts, and the validity and expiration flags all pass
        /// across unchanged. Only LocationID is rebuilt, so success reflects that copy unless
        /// reading the source throws. Firmware update schedules, room timed events and timed-event
        /// lists all use it.
        /// </summary>
        public RmrProtocol_V2.CTimedEvent CopyTimedEventV1ToTimedEventV2(RmrProtocol.CTimedEvent oldClass, ref bool success)
        {
            RmrProtocol_V2.CTimedEvent newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CTimedEvent();

                newClass.Description = oldClass.Description;
                newClass.EndDate = oldClass.EndDate;
                newClass.EndTime = oldClass.EndTime;
                newClass.EventType = oldClass.EventType;
                newClass.HasExpirationTime = oldClass.HasExpirationTime;
                newClass.HasValidData = oldClass.HasValidData;
                newClass.ID = oldClass.ID;
                // Sits in the middle of the plain copies. A location failure does not stop the
                // recurrence fields after it from being filled, but success stays false.
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.MonthlyRecurrenceType = oldClass.MonthlyRecurrenceType;
                newClass.Name = oldClass.Name;
                newClass.NumberOccurrences = oldClass.NumberOccurrences;
                newClass.RepeatCount = oldClass.RepeatCount;
                newClass.StartDate = oldClass.StartDate;
                newClass.StartTime = oldClass.StartTime;
                newClass.WeekdayRecurrence = oldClass.WeekdayRecurrence;
                newClass.WeeklyRecurrence = oldClass.WeeklyRecurrence;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Private reverse of the timed-event copy, reached through the firmware update V2-to-V1
        /// conversion. The location goes through CopyLocationIDV2ToLocationIDV1.
        /// </summary>
        RmrProtocol.CTimedEvent CopyTimedEventV2ToTimedEventV1(RmrProtocol_V2.CTimedEvent oldClass, ref bool success)
        {
            RmrProtocol.CTimedEvent newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol.CTimedEvent();

                newClass.Description = oldClass.Description;
                newClass.EndDate = oldClass.EndDate;
                newClass.EndTime = oldClass.EndTime;
                newClass.EventType = oldClass.EventType;
                newClass.HasExpirationTime = oldClass.HasExpirationTime;
                newClass.HasValidData = oldClass.HasValidData;
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV2ToLocationIDV1(oldClass.LocationID, ref success);
                newClass.MonthlyRecurrenceType = oldClass.MonthlyRecurrenceType;
                newClass.Name = oldClass.Name;
                newClass.NumberOccurrences = oldClass.NumberOccurrences;
                newClass.RepeatCount = oldClass.RepeatCount;
                newClass.StartDate = oldClass.StartDate;
                newClass.StartTime = oldClass.StartTime;
                newClass.WeekdayRecurrence = oldClass.WeekdayRecurrence;
                newClass.WeeklyRecurrence = oldClass.WeeklyRecurrence;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies one device entry of a VTable: type, link order, IP and MAC addresses, name, and
        /// the AVB, beam-former and CobraNet counts. Its single IDNode is rebuilt by
        /// CopyIDNodeV1ToIDNodeV2. The address and count fields after it are assigned whether or
        /// not that copy succeeded.
        /// </summary>
        public RmrProtocol_V2.CVTableDevice CopyVTableDeviceV1ToVTableDeviceV2(RmrProtocol.CVTableDevice oldClass, ref bool success)
        {
            RmrProtocol_V2.CVTableDevice newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CVTableDevice();

                newClass.DeviceType = oldClass.DeviceType;
                newClass.GLinkOrder = oldClass.GLinkOrder;
                newClass.IDNode = CopyIDNodeV1ToIDNodeV2(oldClass.IDNode, ref success);
                newClass.IPAddress = oldClass.IPAddress;
                newClass.MacAddress = oldClass.MacAddress;
                newClass.Name = oldClass.Name;
                newClass.NumberAVBs = oldClass.NumberAVBs;
                newClass.NumberBeamFormers = oldClass.NumberBeamFormers;
                newClass.NumberCobraNets = oldClass.NumberCobraNets;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Private reverse of the VTable device copy, called for each device by
        /// CopyVTableV2ToVTableV1.
        /// </summary>
        RmrProtocol.CVTableDevice CopyVTableDeviceV2ToVTableDeviceV1(RmrProtocol_V2.CVTableDevice oldClass, ref bool success)
        {
            RmrProtocol.CVTableDevice newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol.CVTableDevice();

                newClass.DeviceType = oldClass.DeviceType;
                newClass.GLinkOrder = oldClass.GLinkOrder;
                newClass.IDNode = CopyIDNodeV2ToIDNodeV1(oldClass.IDNode, ref success);
                newClass.IPAddress = oldClass.IPAddress;
                newClass.MacAddress = oldClass.MacAddress;
                newClass.Name = oldClass.Name;
                newClass.NumberAVBs = oldClass.NumberAVBs;
                newClass.NumberBeamFormers = oldClass.NumberBeamFormers;
                newClass.NumberCobraNets = oldClass.NumberCobraNets;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a VTable header and its devices. The new device array has the same length as the
        /// source array. Count is copied separately and not used for sizing, so a table with Count
        /// 5 and four devices gives Count 5 and four slots.
        /// </summary>
        public RmrProtocol_V2.CVTable CopyVTableV1ToVTableV2(RmrProtocol.CVTable oldClass, ref bool success)
        {
            RmrProtocol_V2.CVTable newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CVTable();

                newClass.AuthenticationPort = oldClass.AuthenticationPort;
                newClass.Count = oldClass.Count;
                newClass.Name = oldClass.Name;
                newClass.Status = oldClass.Status;
                newClass.VTableDevice = new RmrProtocol_V2.CVTableDevice[oldClass.VTableDevice.Length];
                // Stops after the first failing device, leaving later slots null. With four
                // devices and a failure at index 2, slot 3 stays null.
                for (int i = 0; i < oldClass.VTableDevice.Length && success; i++)
                {
                    // Each device's single IDNode is rebuilt inside the device helper, which also
                    // reports through the shared flag.
                    newClass.VTableDevice[i] = CopyVTableDeviceV1ToVTableDeviceV2(oldClass.VTableDevice[i], ref success);
                }
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Private reverse VTable copy, used by the discovery V2-to-V1 conversion. Sizing and
        /// stopping follow the forward version.
        /// </summary>
        RmrProtocol.CVTable CopyVTableV2ToVTableV1(RmrProtocol_V2.CVTable oldClass, ref bool success)
        {
            RmrProtocol.CVTable newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol.CVTable();

                newClass.AuthenticationPort = oldClass.AuthenticationPort;
                newClass.Count = oldClass.Count;
                newClass.Name = oldClass.Name;
                newClass.Status = oldClass.Status;
                newClass.VTableDevice = new RmrProtocol.CVTableDevice[oldClass.VTableDevice.Length];
                for (int i = 0; i < oldClass.VTableDevice.Length && success; i++)
                {
                    newClass.VTableDevice[i] = CopyVTableDeviceV2ToVTableDeviceV1(oldClass.VTableDevice[i], ref success);
                }
            }
            catch
            {
                success = false;
            }

            return newClass;
        }
        #endregion

        #region Convert from Old Version to New Version:  roomRArchitectureDataTypes.h
        /// <summary>
        /// Copies adaptive volume settings. Gain and Threshold become decimal, while
        /// AdaptiveVolumeRatio, Enable and ID pass unchanged. If either conversion throws, the
        /// fields after it are not set and success is false. The power amp conversion uses it.
        /// </summary>
        public RmrProtocol_V2.CAdaptiveVolume CopyAdaptiveVolumeV1ToAdaptiveVolumeV2(RmrProtocol.CAdaptiveVolume oldClass, ref bool success)
        {
            RmrProtocol_V2.CAdaptiveVolume newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CAdaptiveVolume();

                newClass.AdaptiveVolumeRatio = oldClass.AdaptiveVolumeRatio;
                newClass.Enable = oldClass.Enable;
                newClass.Gain = System.Convert.ToDecimal(oldClass.Gain);
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.Threshold = System.Convert.ToDecimal(oldClass.Threshold);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies an AEC reference: the first and second output IDs and the logical component ID,
        /// plus a rebuilt LocationID. The location copy decides the result, since the other fields
        /// are plain assignments.
        /// </summary>
        public RmrProtocol_V2.CAECRef CopyAECRefV1ToAECRefV2(RmrProtocol.CAECRef oldClass, ref bool success)
        {
            RmrProtocol_V2.CAECRef newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CAECRef();

                newClass.FirstOutputID = oldClass.FirstOutputID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.LogicalComponentID = oldClass.LogicalComponentID;
                newClass.SecondOutputID = oldClass.SecondOutputID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies an audio configuration, a container of fourteen typed arrays. Each array is
        /// allocated at the source's length and filled element by element through its own helper,
        /// in a fixed order from AECRefs to TelcoTransmits. Each later array is processed only
        /// while every earlier element succeeded. ID, LocationID and Name are set last under the
        /// same condition.
        /// </summary>
        public RmrProtocol_V2.CAudioConfiguration CopyAudioConfigurationV1ToAudioConfigurationV2(RmrProtocol.CAudioConfiguration oldClass, ref bool success)
        {
            RmrProtocol_V2.CAudioConfiguration newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CAudioConfiguration();

                // A null source array throws at Length and ends the method through the catch, with
                // success false and every array left at its V2 default.
                newClass.AECRefs = new RmrProtocol_V2.CAECRef[oldClass.AECRefs.Length];
                for (int i = 0; i < newClass.AECRefs.Length && success; i++)
                {
                    newClass.AECRefs[i] = CopyAECRefV1ToAECRefV2(oldClass.AECRefs[i], ref success);
                }
                // After a failed AECRef, this test skips allocating BasicMicrophones entirely, so
                // that array stays at its V2 default rather than becoming an array of nulls.
                if (success)
                {
                    newClass.BasicMicrophones = new RmrProtocol_V2.CBasicMicrophone[oldClass.BasicMicrophones.Length];
                    for (int i = 0; i < newClass.BasicMicrophones.Length && success; i++)
                    {
                        newClass.BasicMicrophones[i] = CopyBasicMicrophoneV1ToBasicMicrophoneV2(oldClass.BasicMicrophones[i], ref success);
                    }
                }
                if (success)
                {
                    newClass.ConvergeMatrixEvents = new RmrProtocol_V2.CConvergeMatrixEvent[oldClass.ConvergeMatrixEvents.Length];
                    for (int i = 0; i < newClass.ConvergeMatrixEvents.Length && success; i++)
                    {
                        newClass.ConvergeMatrixEvents[i] = CopyConvergeMatrixEventV1ToConvergeMatrixEventV2(oldClass.ConvergeMatrixEvents[i], ref success);
                    }
                }
                if (success)
                {
                    newClass.Crosspoints = new RmrProtocol_V2.CCrosspoint[oldClass.Crosspoints.Length];
                    for (int i = 0; i < newClass.Crosspoints.Length && success; i++)
                    {
                        newClass.Crosspoints[i] = CopyCrosspointV1ToCrosspointV2(oldClass.Crosspoints[i], ref success);
                    }
                }
                if (success)
                {
                    newClass.EventActions = new RmrProtocol_V2.CEventAction[oldClass.EventActions.Length];
                    for (int i = 0; i < newClass.EventActions.Length && success; i++)
                    {
                        newClass.EventActions[i] = CopyEventActionV1ToEventActionV2(oldClass.EventActions[i], ref success);
                    }
                }
                // Trace: if the second Fader fails, Faders holds one full copy, one partial copy
                // and nulls after that. Every later array, as well as ID and Name, stays at the V2
                // default, and success returns false.
                if (success)
                {
                    newClass.Faders = new RmrProtocol_V2.CFader[oldClass.Faders.Length];
                    for (int i = 0; i < newClass.Faders.Length && success; i++)
                    {
                        newClass.Faders[i] = CopyFaderV1ToFaderV2(oldClass.Faders[i], ref success);
                    }
                }
                if (success)
                {
                    newClass.GatingGroupPropsObjs = new RmrProtocol_V2.CGatingGroupProps[oldClass.GatingGroupPropsObjs.Length];
                    for (int i = 0; i < newClass.GatingGroupPropsObjs.Length && success; i++)
                    {
                        newClass.GatingGroupPropsObjs[i] = CopyGatingGroupPropsV1ToGatingGroupPropsV2(oldClass.GatingGroupPropsObjs[i], ref success);
                    }
                }
                if (success)
                {
                    newClass.Inputs = new RmrProtocol_V2.CInput[oldClass.Inputs.Length];
                    for (int i = 0; i < newClass.Inputs.Length && success; i++)
                    {
                        newClass.Inputs[i] = CopyInputV1ToInputV2(oldClass.Inputs[i], ref success);
                    }
                }
                if (success)
                {
                    newClass.Microphones = new RmrProtocol_V2.CMicrophone[oldClass.Microphones.Length];
                    for (int i = 0; i < newClass.Microphones.Length && success; i++)
                    {
                        newClass.Microphones[i] = CopyMicrophoneV1ToMicrophoneV2(oldClass.Microphones[i], ref success);
                    }
                }
                if (success)
                {
                    newClass.OutputGRs = new RmrProtocol_V2.COutputGR[oldClass.OutputGRs.Length];
                    for (int i = 0; i < newClass.OutputGRs.Length && success; i++)
                    {
                        newClass.OutputGRs[i] = CopyOutputGRV1ToOutputGRV2(oldClass.OutputGRs[i], ref success);
                    }
                }
                if (success)
                {
                    newClass.Outputs = new RmrProtocol_V2.COutput[oldClass.Outputs.Length];
                    for (int i = 0; i < newClass.Outputs.Length && success; i++)
                    {
                        newClass.Outputs[i] = CopyOutputV1ToOutputV2(oldClass.Outputs[i], ref success);
                    }
                }
                if (success)
                {
                    newClass.Submixes = new RmrProtocol_V2.CSubmix[oldClass.Submixes.Length];
                    for (int i = 0; i < newClass.Submixes.Length && success; i++)
                    {
                        newClass.Submixes[i] = CopySubmixV1ToSubmixV2(oldClass.Submixes[i], ref success);
                    }
                }
                if (success)
                {
                    newClass.TelcoReceives = new RmrProtocol_V2.CTelcoReceive[oldClass.TelcoReceives.Length];
                    for (int i = 0; i < newClass.TelcoReceives.Length && success; i++)
                    {
                        newClass.TelcoReceives[i] = CopyTelcoReceiveV1ToTelcoReceiveV2(oldClass.TelcoReceives[i], ref success);
                    }
                }
                if (success)
                {
                    newClass.TelcoTransmits = new RmrProtocol_V2.CTelcoTransmit[oldClass.TelcoTransmits.Length];
                    for (int i = 0; i < newClass.TelcoTransmits.Length && success; i++)
                    {
                        newClass.TelcoTransmits[i] = CopyTelcoTransmitV1ToTelcoTransmitV2(oldClass.TelcoTransmits[i], ref success);
                    }
                }
                // Identity fields come last, so a configuration whose arrays failed to copy has
                // ID, LocationID and Name left at the V2 defaults.
                if (success)
                {
                    newClass.ID = oldClass.ID;
                    newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                    newClass.Name = oldClass.Name;
                }
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies automatic gain control settings. Gain, Target and Threshold are converted to
        /// decimal in that order, with LocationID copied between Gain and Target. A Target that
        /// cannot be converted therefore leaves Threshold unset and success false, even though the
        /// location copied. Attack, Enable and ID pass unchanged.
        /// </summary>
        public RmrProtocol_V2.CAutomaticGainControl CopyAutomaticGainControlV1ToAutomaticGainControlV2(RmrProtocol.CAutomaticGainControl oldClass, ref bool success)
        {
            RmrProtocol_V2.CAutomaticGainControl newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CAutomaticGainControl();

                newClass.Attack = oldClass.Attack;
                newClass.Enable = oldClass.Enable;
                newClass.Gain = System.Convert.ToDecimal(oldClass.Gain);
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.Target = System.Convert.ToDecimal(oldClass.Target);
                newClass.Threshold = System.Convert.ToDecimal(oldClass.Threshold);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies an AVB endpoint: four version records, gain limits, listener and talker streams,
        /// and identity fields. Version objects and stream arrays go through helpers, each later
        /// one gated on success, while the gain conversions, ID and Linked are assigned regardless.
        /// If BlackfinVersion fails, everything below it is skipped except Gain, GainMax, GainMin,
        /// ID and Linked: FpgaVersion, both stream arrays, LocationID, MAC, name, counts, serial
        /// number and the other two versions.
        /// </summary>
        public RmrProtocol_V2.CAVB CopyAVBV1ToAVBV2(RmrProtocol.CAVB oldClass, ref bool success)
        {
            RmrProtocol_V2.CAVB newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CAVB();

                newClass.BlackfinVersion = CopyVersionV1ToVersionV2(oldClass.BlackfinVersion, ref success);
                // Without this test, the version helper would set success to true on entry and
                // hide a failed BlackfinVersion copy.
                if (success)
                {
                    newClass.FpgaVersion = CopyVersionV1ToVersionV2(oldClass.FpgaVersion, ref success);
                }
                // Not gated, so these three values are filled in even after a version copy failed.
                // A conversion exception here jumps to the catch and skips everything below.
                newClass.Gain = System.Convert.ToDecimal(oldClass.Gain);
                newClass.GainMax = System.Convert.ToDecimal(oldClass.GainMax);
                newClass.GainMin = System.Convert.ToDecimal(oldClass.GainMin);
                newClass.ID = oldClass.ID;
                newClass.Linked = oldClass.Linked;
                if (success)
                {
                    newClass.Listeners = new RmrProtocol_V2.CAVBStream[oldClass.Listeners.Length];
                    // Listeners and talkers share CopyAVBStreamV1ToAVBStreamV2. Each array has its
                    // source array's length, and the loop stops at the first failed stream.
                    for (int i = 0; i < newClass.Listeners.Length && success; i++)
                    {
                        newClass.Listeners[i] = CopyAVBStreamV1ToAVBStreamV2(oldClass.Listeners[i], ref success);
                    }
                }
                if (success)
                {
                    newClass.Talkers = new RmrProtocol_V2.CAVBStream[oldClass.Talkers.Length];
                    for (int i = 0; i < newClass.Talkers.Length && success; i++)
                    {
                        newClass.Talkers[i] = CopyAVBStreamV1ToAVBStreamV2(oldClass.Talkers[i], ref success);
                    }
                }
                if (success)
                {
                    newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                    newClass.MacAddress = oldClass.MacAddress;
                    newClass.Mute = oldClass.Mute;
                    newClass.Name = oldClass.Name;
                    newClass.NumberListeners = oldClass.NumberListeners;
                    newClass.NumberTalkers = oldClass.NumberTalkers;
                    newClass.SerialNumber = oldClass.SerialNumber;
                    // LocationID's result is checked before each remaining version copy, so a
                    // location failure leaves Version and XMOSVersion at their V2 defaults.
                    if (success)
                    {
                        newClass.Version = CopyVersionV1ToVersionV2(oldClass.Version, ref success);
                    }
                    if (success)
                    {
                        newClass.XMOSVersion = CopyVersionV1ToVersionV2(oldClass.XMOSVersion, ref success);
                    }
                }
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies one AVB stream. ID, channel count, stream ID, map, state and status pass across
        /// unchanged and LocationID is rebuilt, so a stream with four channels keeps NumberChannels
        /// 4.
        /// </summary>
        public RmrProtocol_V2.CAVBStream CopyAVBStreamV1ToAVBStreamV2(RmrProtocol.CAVBStream oldClass, ref bool success)
        {
            RmrProtocol_V2.CAVBStream newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CAVBStream();

                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.NumberChannels = oldClass.NumberChannels;
                newClass.StreamID = oldClass.StreamID;
                newClass.StreamMap = oldClass.StreamMap;
                newClass.StreamState = oldClass.StreamState;
                newClass.StreamStatus = oldClass.StreamStatus;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a basic microphone. AGC comes first. CoarseGain goes through GetCoarseGainIndex,
        /// which returns its argument, so a coarse gain of 3 stays 3. The filter array is then
        /// allocated from the source length, and the gains, identity and enable flags are copied
        /// only when everything before them succeeded.
        /// </summary>
        public RmrProtocol_V2.CBasicMicrophone CopyBasicMicrophoneV1ToBasicMicrophoneV2(RmrProtocol.CBasicMicrophone oldClass, ref bool success)
        {
            RmrProtocol_V2.CBasicMicrophone newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CBasicMicrophone();

                newClass.AGC = CopyAutomaticGainControlV1ToAutomaticGainControlV2(oldClass.AGC, ref success);
                newClass.CoarseGain = GetCoarseGainIndex(oldClass.CoarseGain);
                newClass.Filter = new RmrProtocol_V2.CFilter[oldClass.Filter.Length];
                // If the AGC copy failed, the array is still allocated here but this loop does not
                // run, so every Filter slot stays null.
                for (int i = 0; i < newClass.Filter.Length && success; i++)
                {
                    newClass.Filter[i] = CopyFilterV1ToFilterV2(oldClass.Filter[i], ref success);
                }            
                // Gates the rest on AGC and all filters having succeeded. LocationID inside this
                // block is the last helper and sets the final flag.
                if (success)
                {
                    newClass.Gain = System.Convert.ToDecimal(oldClass.Gain);
                    newClass.GainMax = System.Convert.ToDecimal(oldClass.GainMax);
                    newClass.GainMin = System.Convert.ToDecimal(oldClass.GainMin);
                    newClass.ID = oldClass.ID;
                    newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                    newClass.Mute = oldClass.Mute;
                    newClass.Name = oldClass.Name;
                    newClass.PhantomPowerEnable = oldClass.PhantomPowerEnable;
                    newClass.SpeechLevelEnable = oldClass.SpeechLevelEnable;
                }
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a beam-forming microphone. Many settings are assigned directly, and three nested
        /// objects, Gate, LocationID and NoiseCancellation, are each copied only if everything
        /// before them succeeded. Ungated fields are filled in even after a nested failure; these
        /// include the gains, versions, mute commands and HD reference selections.
        /// </summary>
        public RmrProtocol_V2.CBeamFormingMicrophone CopyBeamFormingMicrophoneV1ToBeamFormingMicrophoneV2(RmrProtocol.CBeamFormingMicrophone oldClass, ref bool success)
        {
            RmrProtocol_V2.CBeamFormingMicrophone newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CBeamFormingMicrophone();

                newClass.AdaptiveAmbientEnable = oldClass.AdaptiveAmbientEnable;
                newClass.AmbientLevel = System.Convert.ToDecimal(oldClass.AmbientLevel);
                newClass.BFMode = oldClass.BFMode;
                // A new byte array receives each zone flag one at a time, so the V2 object does
                // not share the source's zone array.
                newClass.BFZoneEnabled = new Byte[oldClass.BFZoneEnabled.Length];
                // Nothing before this loop can clear success without jumping to the catch, so the
                // test does not shorten the loop and every zone entry of the source is copied.
                for (int i = 0; i < newClass.BFZoneEnabled.Length && success ; i++)
                {
                    newClass.BFZoneEnabled[i] = oldClass.BFZoneEnabled[i];
                }
                newClass.BlackfinVersion = oldClass.BlackfinVersion;
                newClass.ChairmanOverrideEnable = oldClass.ChairmanOverrideEnable;
                newClass.DecayRate = oldClass.DecayRate;
                newClass.DeviceID = oldClass.DeviceID;
                newClass.DeviceVersion = oldClass.DeviceVersion;
                newClass.FpgaVersion = oldClass.FpgaVersion;
                newClass.Gain = System.Convert.ToDecimal(oldClass.Gain);
                newClass.GainMax = System.Convert.ToDecimal(oldClass.GainMax);
                newClass.GainMin = System.Convert.ToDecimal(oldClass.GainMin);
                if (success)
                {
                    // Nothing earlier writes success, so the gate copy runs whenever execution
                    // gets here. Its result then gates LocationID and NoiseCancellation.
                    newClass.Gate = CopyGateV1ToGateV2(oldClass.Gate, ref success);
                }
                newClass.HDEchoCancelEnable = oldClass.HDEchoCancelEnable;
                newClass.HDEchoCancelMode = oldClass.HDEchoCancelMode;
                newClass.HDReferenceSelectionChannel_1 = oldClass.HDReferenceSelectionChannel_1;
                newClass.HDReferenceSelectionChannel_2 = oldClass.HDReferenceSelectionChannel_2;
                newClass.HDReferenceSelectionChannel_3 = oldClass.HDReferenceSelectionChannel_3;
                newClass.HDReferenceSelectionObject_1 = oldClass.HDReferenceSelectionObject_1;
                newClass.HDReferenceSelectionObject_2 = oldClass.HDReferenceSelectionObject_2;
                newClass.HDReferenceSelectionObject_3 = oldClass.HDReferenceSelectionObject_3;
                newClass.HostDSPVersion = oldClass.HostDSPVersion;
                newClass.ID = oldClass.ID;
                // A failed Gate copy skips this location copy, so the false from the gate helper
                // survives to the return.
                if (success)
                {
                    newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                }
                newClass.MixerSelection = oldClass.MixerSelection;
                newClass.Mute = oldClass.Mute;
                newClass.MuteCommandDeviceID = oldClass.MuteCommandDeviceID;
                newClass.MuteCommandDeviceTypeID = oldClass.MuteCommandDeviceTypeID;
                newClass.MuteOffCommand = oldClass.MuteOffCommand;
                newClass.MuteOnCommand = oldClass.MuteOnCommand;
                newClass.Name = oldClass.Name;
                if (success)
                {
                    // Last helper in this method, so when Gate and LocationID succeeded, its
                    // result is the method's result.
                    newClass.NoiseCancellation = CopyNoiseCancellationV1ToNoiseCancellationV2(oldClass.NoiseCancellation, ref success);
                }
                newClass.NonLinearProcessing = oldClass.NonLinearProcessing;
                newClass.NotchSuccess = oldClass.NotchSuccess;
                newClass.NotchUse = oldClass.NotchUse;
                newClass.OffAttenuation = System.Convert.ToDecimal(oldClass.OffAttenuation);
                newClass.SatDSPVersion = oldClass.SatDSPVersion;
                newClass.SerialNumber = oldClass.SerialNumber;
                newClass.SpeechLevelEnable = oldClass.SpeechLevelEnable;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a channel: gains to decimal, then ID, LocationID, Mute and Name. A gain of -20
        /// with limits -60 and 12 becomes -20m, -60m and 12m. Any gain that cannot be converted
        /// jumps to the catch before LocationID.
        /// </summary>
        public RmrProtocol_V2.CChannel CopyChannelV1ToChannelV2(RmrProtocol.CChannel oldClass, ref bool success)
        {
            RmrProtocol_V2.CChannel newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CChannel();

                newClass.Gain = System.Convert.ToDecimal(oldClass.Gain);
                newClass.GainMax = System.Convert.ToDecimal(oldClass.GainMax);
                newClass.GainMin = System.Convert.ToDecimal(oldClass.GainMin);
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.Mute = oldClass.Mute;
                newClass.Name = oldClass.Name;

            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a channel connector. Device ID, connector type, index, physical component ID and
        /// type, and physical room ID pass unchanged, and the LocationID copy sets the flag.
        /// </summary>
        public RmrProtocol_V2.CChannelConnector CopyChannelConnectorV1ToChannelConnectorV2(RmrProtocol.CChannelConnector oldClass, ref bool success)
        {
            RmrProtocol_V2.CChannelConnector newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CChannelConnector();

                newClass.DeviceConnectorType = oldClass.DeviceConnectorType;
                newClass.DeviceID = oldClass.DeviceID;
                newClass.Index = oldClass.Index;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.PhysComponentID = oldClass.PhysComponentID;
                newClass.PhysicalComponentType = oldClass.PhysicalComponentType;
                newClass.PhysRoomID = oldClass.PhysRoomID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a Class D output with the same gain, identity and mute handling as the other
        /// outputs, plus NumberOpenMicsEnable.
        /// </summary>
        public RmrProtocol_V2.CClassDOutput CopyClassDOutputV1ToClassDOutputV2(RmrProtocol.CClassDOutput oldClass, ref bool success)
        {
            RmrProtocol_V2.CClassDOutput newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CClassDOutput();

                newClass.Gain = System.Convert.ToDecimal(oldClass.Gain);
                newClass.GainMax = System.Convert.ToDecimal(oldClass.GainMax);
                newClass.GainMin = System.Convert.ToDecimal(oldClass.GainMin);
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.Mute = oldClass.Mute;
                newClass.Name = oldClass.Name;
                newClass.NumberOpenMicsEnable = oldClass.NumberOpenMicsEnable;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a CobraNet interface. Network, bundle, version and serial settings pass
        /// unchanged, gains become decimal, and the four bundle arrays are copied into newly
        /// allocated arrays of the same lengths. LocationID is the only helper, so apart from
        /// exceptions its result is the method's result.
        /// </summary>
        public RmrProtocol_V2.CCobraNet CopyCobraNetV1ToCobraNetV2(RmrProtocol.CCobraNet oldClass, ref bool success)
        {
            RmrProtocol_V2.CCobraNet newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CCobraNet();

                newClass.BaudRate = oldClass.BaudRate;
                newClass.BlackfinVersion = oldClass.BlackfinVersion;
                newClass.BundleBitDepth = oldClass.BundleBitDepth;
                newClass.BundleLatency = oldClass.BundleLatency;
                newClass.BundleMaxUnicast = oldClass.BundleMaxUnicast;
                newClass.CobraNetVersion = oldClass.CobraNetVersion;
                newClass.ConductorPriority = oldClass.ConductorPriority;
                newClass.Contact = oldClass.Contact;
                newClass.DeviceVersion = oldClass.DeviceVersion;
                newClass.FpgaVersion = oldClass.FpgaVersion;
                newClass.Gain = System.Convert.ToDecimal(oldClass.Gain);
                newClass.GainMax = System.Convert.ToDecimal(oldClass.GainMax);
                newClass.GainMin = System.Convert.ToDecimal(oldClass.GainMin);
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.Mute = oldClass.Mute;
                newClass.Name = oldClass.Name;
                newClass.IPAddress = oldClass.IPAddress;
                newClass.Location = oldClass.Location;
                newClass.MacAddress = oldClass.MacAddress;
                newClass.Persistence = oldClass.Persistence;
                // Copies element by element into a fresh array, so later changes to the source's
                // receive bundle numbers do not reach the V2 object. These loops need no success
                // test, because nothing inside them writes the flag. A null source array throws at
                // Length and ends the method through the catch.
                newClass.RxBundleNumber = new UInt16[oldClass.RxBundleNumber.Length];
                for(int i = 0; i < newClass.RxBundleNumber.Length; i++)
                {
                    newClass.RxBundleNumber[i] = oldClass.RxBundleNumber[i];
                }
                newClass.RxBundleType = new byte[oldClass.RxBundleType.Length];
                for(int i = 0; i < newClass.RxBundleType.Length; i++)
                {
                    newClass.RxBundleType[i] = oldClass.RxBundleType[i];
                }
                newClass.RxMacAddress = oldClass.RxMacAddress;
                newClass.SerialEnable = oldClass.SerialEnable;
                newClass.SerialNumber = oldClass.SerialNumber;
                newClass.TxBundleNumber = new UInt16[oldClass.TxBundleNumber.Length];
                for (int i = 0; i < newClass.TxBundleNumber.Length; i++)
                {
                    newClass.TxBundleNumber[i] = oldClass.TxBundleNumber[i];
                }
                newClass.TxBundleType = new byte[oldClass.TxBundleType.Length];
                for (int i = 0; i < newClass.TxBundleType.Length; i++)
                {
                    newClass.TxBundleType[i] = oldClass.TxBundleType[i];
                }
                newClass.TxMacAddress = oldClass.TxMacAddress;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a binary command. CmdLength and Cmd are assigned together and unchanged, CmdID is
        /// kept, and LocationID is rebuilt last, so its result is returned. Event actions, GPIO
        /// props, macros, rooms, the global system and matrix event commands all use it.
        /// </summary>
        public RmrProtocol_V2.CCommand CopyCommandV1ToCommandV2(RmrProtocol.CCommand oldClass, ref bool success)
        {
            RmrProtocol_V2.CCommand newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CCommand();

                newClass.CmdLength = oldClass.CmdLength;
                newClass.Cmd = oldClass.Cmd;
                newClass.CmdID = oldClass.CmdID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a text command: CmdString as is, then a rebuilt LocationID whose result becomes
        /// the method's result. Each CommandStrings entry of a macro goes through it.
        /// </summary>
        public RmrProtocol_V2.CCommandString CopyCommandStringV1ToCommandStringV2(RmrProtocol.CCommandString oldClass, ref bool success)
        {
            RmrProtocol_V2.CCommandString newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CCommandString();

                newClass.CmdString = oldClass.CmdString;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a component group. LocationID is copied before the member list, and the member
        /// loop runs only while success is true. A failed location therefore leaves MemberIDs
        /// allocated with every slot null. Name and PropertyID are assigned after the loop in
        /// either case.
        /// </summary>
        public RmrProtocol_V2.CComponentGroup CopyComponentGroupV1ToComponentGroupV2(RmrProtocol.CComponentGroup oldClass, ref bool success)
        {
            RmrProtocol_V2.CComponentGroup newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CComponentGroup();

                newClass.ID = oldClass.ID;
                newClass.IsSelected = oldClass.IsSelected;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.LogicalComponentGrpType = oldClass.LogicalComponentGrpType;
                newClass.MemberIDs = new RmrProtocol_V2.CIDList[oldClass.MemberIDs.Length];
                for(int i = 0; i < newClass.MemberIDs.Length && success; i++)
                {
                    newClass.MemberIDs[i] = CopyIDListV1ToIDListV2(oldClass.MemberIDs[i], ref success);
                }
                newClass.Name = oldClass.Name;
                newClass.PropertyID = oldClass.PropertyID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies compressor settings. DelayObject is rebuilt first; LocationID is copied only if
        /// that succeeded, and the remaining plain and decimal fields follow regardless. Gain and
        /// Threshold become decimal, while the ratios, attack and release pass unchanged.
        /// </summary>
        public RmrProtocol_V2.CCompressor CopyCompressorV1ToCompressorV2(RmrProtocol.CCompressor oldClass, ref bool success)
        {
            RmrProtocol_V2.CCompressor newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CCompressor();

                newClass.Attack = oldClass.Attack;
                newClass.CompressorRatio = oldClass.CompressorRatio;
                newClass.DelayObject = CopyDelayV1ToDelayV2(oldClass.DelayObject, ref success);
                newClass.Enable = oldClass.Enable;
                newClass.Gain = System.Convert.ToDecimal(oldClass.Gain);
                newClass.GateRatio = oldClass.GateRatio;
                newClass.ID = oldClass.ID;
                if(success)
                {
                    // Checks the delay copy, so a failed delay is not masked when the location
                    // helper resets the flag.
                    newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                }
                newClass.Release = oldClass.Release;
                newClass.Threshold = System.Convert.ToDecimal(oldClass.Threshold);

                
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a full configuration with the same fourteen arrays, order and gating as the audio
        /// configuration conversion, ending with ID, LocationID and Name. Later sections run only
        /// while success is true. A failure in BasicMicrophones, for instance, leaves
        /// ConvergeMatrixEvents through TelcoTransmits and the identity fields at their V2
        /// defaults.
        /// </summary>
        public RmrProtocol_V2.CConfig CopyConfigV1ToConfigV2(RmrProtocol.CConfig oldClass, ref bool success)
        {
            RmrProtocol_V2.CConfig newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CConfig();

                newClass.AECRefs = new RmrProtocol_V2.CAECRef[oldClass.AECRefs.Length];
                for (int i = 0; i < newClass.AECRefs.Length && success; i++)
                {
                    newClass.AECRefs[i] = CopyAECRefV1ToAECRefV2(oldClass.AECRefs[i], ref success);
                }
                if (success)
                {
                    newClass.BasicMicrophones = new RmrProtocol_V2.CBasicMicrophone[oldClass.BasicMicrophones.Length];
                    for (int i = 0; i < newClass.BasicMicrophones.Length && success; i++)
                    {
                        newClass.BasicMicrophones[i] = CopyBasicMicrophoneV1ToBasicMicrophoneV2(oldClass.BasicMicrophones[i], ref success);
                    }
                }
                if (success)
                {
                    newClass.ConvergeMatrixEvents = new RmrProtocol_V2.CConvergeMatrixEvent[oldClass.ConvergeMatrixEvents.Length];
                    for (int i = 0; i < newClass.ConvergeMatrixEvents.Length && success; i++)
                    {
                        newClass.ConvergeMatrixEvents[i] = CopyConvergeMatrixEventV1ToConvergeMatrixEventV2(oldClass.ConvergeMatrixEvents[i], ref success);
                    }
                }
                if (success)
                {
                    newClass.Crosspoints = new RmrProtocol_V2.CCrosspoint[oldClass.Crosspoints.Length];
                    for (int i = 0; i < newClass.Crosspoints.Length && success; i++)
                    {
                        newClass.Crosspoints[i] = CopyCrosspointV1ToCrosspointV2(oldClass.Crosspoints[i], ref success);
                    }
                }
                if (success)
                {
                    newClass.EventActions = new RmrProtocol_V2.CEventAction[oldClass.EventActions.Length];
                    for (int i = 0; i < newClass.EventActions.Length && success; i++)
                    {
                        newClass.EventActions[i] = CopyEventActionV1ToEventActionV2(oldClass.EventActions[i], ref success);
                    }
                }
                if (success)
                {
                    newClass.Faders = new RmrProtocol_V2.CFader[oldClass.Faders.Length];
                    for (int i = 0; i < newClass.Faders.Length && success; i++)
                    {
                        newClass.Faders[i] = CopyFaderV1ToFaderV2(oldClass.Faders[i], ref success);
                    }
                }
                if (success)
                {
                    newClass.GatingGroupPropsObjs = new RmrProtocol_V2.CGatingGroupProps[oldClass.GatingGroupPropsObjs.Length];
                    for (int i = 0; i < newClass.GatingGroupPropsObjs.Length && success; i++)
                    {
                        newClass.GatingGroupPropsObjs[i] = CopyGatingGroupPropsV1ToGatingGroupPropsV2(oldClass.GatingGroupPropsObjs[i], ref success);
                    }
                }
                if (success)
                {
                    newClass.Inputs = new RmrProtocol_V2.CInput[oldClass.Inputs.Length];
                    for (int i = 0; i < newClass.Inputs.Length && success; i++)
                    {
                        newClass.Inputs[i] = CopyInputV1ToInputV2(oldClass.Inputs[i], ref success);
                    }
                }
                if (success)
                {
                    newClass.Microphones = new RmrProtocol_V2.CMicrophone[oldClass.Microphones.Length];
                    for (int i = 0; i < newClass.Microphones.Length && success; i++)
                    {
                        newClass.Microphones[i] = CopyMicrophoneV1ToMicrophoneV2(oldClass.Microphones[i], ref success);
                    }
                }
                if (success)
                {
                    newClass.OutputGRs = new RmrProtocol_V2.COutputGR[oldClass.OutputGRs.Length];
                    for (int i = 0; i < newClass.OutputGRs.Length && success; i++)
                    {
                        newClass.OutputGRs[i] = CopyOutputGRV1ToOutputGRV2(oldClass.OutputGRs[i], ref success);
                    }
                }
                if (success)
                {
                    newClass.Outputs = new RmrProtocol_V2.COutput[oldClass.Outputs.Length];
                    for (int i = 0; i < newClass.Outputs.Length && success; i++)
                    {
                        newClass.Outputs[i] = CopyOutputV1ToOutputV2(oldClass.Outputs[i], ref success);
                    }
                }
                if (success)
                {
                    newClass.Submixes = new RmrProtocol_V2.CSubmix[oldClass.Submixes.Length];
                    for (int i = 0; i < newClass.Submixes.Length && success; i++)
                    {
                        newClass.Submixes[i] = CopySubmixV1ToSubmixV2(oldClass.Submixes[i], ref success);
                    }
                }
                if (success)
                {
                    newClass.TelcoReceives = new RmrProtocol_V2.CTelcoReceive[oldClass.TelcoReceives.Length];
                    for (int i = 0; i < newClass.TelcoReceives.Length && success; i++)
                    {
                        newClass.TelcoReceives[i] = CopyTelcoReceiveV1ToTelcoReceiveV2(oldClass.TelcoReceives[i], ref success);
                    }
                }
                if (success)
                {
                    newClass.TelcoTransmits = new RmrProtocol_V2.CTelcoTransmit[oldClass.TelcoTransmits.Length];
                    for (int i = 0; i < newClass.TelcoTransmits.Length && success; i++)
                    {
                        newClass.TelcoTransmits[i] = CopyTelcoTransmitV1ToTelcoTransmitV2(oldClass.TelcoTransmits[i], ref success);
                    }
                }
                if (success)
                {
                    newClass.ID = oldClass.ID;
                    newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                    newClass.Name = oldClass.Name;
                }
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a connectors-in-use record. The connector bit flags, connector type and device ID
        /// pass unchanged, so a flags value of 0x05 stays 0x05. LocationID is rebuilt last and
        /// decides the flag.
        /// </summary>
        public RmrProtocol_V2.CConnectorsInUse CopyConnectorsInUseV1ToConnectorsInUseV2(RmrProtocol.CConnectorsInUse oldClass, ref bool success)
        {
            RmrProtocol_V2.CConnectorsInUse newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CConnectorsInUse();

                newClass.ConnectorBitFlags = oldClass.ConnectorBitFlags;
                newClass.DeviceConnectorType = oldClass.DeviceConnectorType;
                newClass.DeviceID = oldClass.DeviceID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a controller placement. Device ID and port index are unchanged and LocationID is
        /// rebuilt. X and Y are converted to decimal after it, so a coordinate that cannot be
        /// converted turns success false even when the location succeeded.
        /// </summary>
        public RmrProtocol_V2.CController CopyControllerV1ToControllerV2(RmrProtocol.CController oldClass, ref bool success)
        {
            RmrProtocol_V2.CController newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CController();

                newClass.DeviceID = oldClass.DeviceID;
                newClass.DevicePortIndex = oldClass.DevicePortIndex;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.X = System.Convert.ToDecimal(oldClass.X);
                newClass.Y = System.Convert.ToDecimal(oldClass.Y);

            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a controller allocation. DeviceID, PhysRoomID and PortIndex pass unchanged around
        /// the LocationID copy.
        /// </summary>
        public RmrProtocol_V2.CControllerAllocationObj CopyControllerAllocationObjV1ToControllerAllocationObjV2(RmrProtocol.CControllerAllocationObj oldClass, ref bool success)
        {
            RmrProtocol_V2.CControllerAllocationObj newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CControllerAllocationObj();

                newClass.DeviceID = oldClass.DeviceID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.PhysRoomID = oldClass.PhysRoomID;
                newClass.PortIndex = oldClass.PortIndex;

            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a matrix event and its commands. Commands are copied in order until one fails.
        /// Description and EventID are set only when all succeeded, so a partial event keeps the V2
        /// defaults for both.
        /// </summary>
        public RmrProtocol_V2.CConvergeMatrixEvent CopyConvergeMatrixEventV1ToConvergeMatrixEventV2(RmrProtocol.CConvergeMatrixEvent oldClass, ref bool success)
        {
            RmrProtocol_V2.CConvergeMatrixEvent newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CConvergeMatrixEvent();

                newClass.ConvMatrixEvtCommands = new RmrProtocol_V2.CConvMatrixEvtCommand[oldClass.ConvMatrixEvtCommands.Length];
                for(int i = 0; i < newClass.ConvMatrixEvtCommands.Length && success; i++)
                {
                    newClass.ConvMatrixEvtCommands[i] = CopyConvMatrixEvtCommandV1ToConvMatrixEvtCommandV2(oldClass.ConvMatrixEvtCommands[i], ref success);
                }

                if(success)
                {
                    newClass.Description = oldClass.Description;
                    newClass.EventID = oldClass.EventID;
                }
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies one command of a matrix event. The binary Command goes through
        /// CopyCommandV1ToCommandV2, then Index, IsLocalTarget, TargetDevice and TextCommand are
        /// assigned whether or not it succeeded.
        /// </summary>
        public RmrProtocol_V2.CConvMatrixEvtCommand CopyConvMatrixEvtCommandV1ToConvMatrixEvtCommandV2(RmrProtocol.CConvMatrixEvtCommand oldClass, ref bool success)
        {
            RmrProtocol_V2.CConvMatrixEvtCommand newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CConvMatrixEvtCommand();

                // Its result is the method's result, since the other four fields are plain
                // assignments.
                newClass.Command = CopyCommandV1ToCommandV2(oldClass.Command, ref success);
                newClass.Index = oldClass.Index;
                newClass.IsLocalTarget = oldClass.IsLocalTarget;
                newClass.TargetDevice = oldClass.TargetDevice;
                newClass.TextCommand = oldClass.TextCommand;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies delay settings. The source's DelayTime is written to the V2 field named
        /// DelayTiming; Enable and ID are unchanged, and LocationID is rebuilt last. Compressors,
        /// power amps and submixes use it.
        /// </summary>
        public RmrProtocol_V2.CDelay CopyDelayV1ToDelayV2(RmrProtocol.CDelay oldClass, ref bool success)
        {
            RmrProtocol_V2.CDelay newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CDelay();

                newClass.DelayTiming = oldClass.DelayTime;
                newClass.Enable = oldClass.Enable;
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);                
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a device record. Version strings, country code, Dante custom event ports and
        /// address, identity, error log mask, network mask, MAC, redundancy, safety mute and telnet
        /// settings pass unchanged. EthernetValuesObject is rebuilt first, and LocationID only if
        /// that worked; the plain fields after both are copied either way.
        /// </summary>
        public RmrProtocol_V2.CDevice CopyDeviceV1ToDeviceV2(RmrProtocol.CDevice oldClass, ref bool success)
        {
            RmrProtocol_V2.CDevice newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CDevice();

                newClass.AmpDSPVersion = oldClass.AmpDSPVersion;
                newClass.CountryCode = oldClass.CountryCode;
                newClass.DanteCustEvtDestinationPort = oldClass.DanteCustEvtDestinationPort;
                newClass.DanteCustEvtListenPort = oldClass.DanteCustEvtListenPort;
                newClass.DanteCustEvtMulticastIPAddress = oldClass.DanteCustEvtMulticastIPAddress;
                newClass.DeviceID = oldClass.DeviceID;
                newClass.DeviceType = oldClass.DeviceType;
                newClass.DeviceVersion = oldClass.DeviceVersion;
                newClass.ErrorLogMask = oldClass.ErrorLogMask;
                newClass.EthernetValuesObject = CopyEthernetValuesV1ToEthernetValuesV2(oldClass.EthernetValuesObject, ref success);
                newClass.FpgaVersion = oldClass.FpgaVersion;
                newClass.HostDSPVersion = oldClass.HostDSPVersion;
                newClass.ID = oldClass.ID;
                newClass.Index = oldClass.Index;
                newClass.IPMask = oldClass.IPMask;
                // This test keeps the location helper from resetting success to true after a
                // failed Ethernet copy.
                if(success)
                {
                    newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                }
                newClass.MacAddress = oldClass.MacAddress;
                newClass.Name = oldClass.Name;
                newClass.ObjectID = oldClass.ObjectID;
                newClass.Redundant = oldClass.Redundant;
                newClass.SafetyMute = oldClass.SafetyMute;
                newClass.SatDSPVersion = oldClass.SatDSPVersion;
                newClass.SerialNumber = oldClass.SerialNumber;
                newClass.TelcoDSPVersion = oldClass.TelcoDSPVersion;
                newClass.TelnetEnable = oldClass.TelnetEnable;
                newClass.TelnetPort = oldClass.TelnetPort;

            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a device and card type pair. It has no location, so success is false only if
        /// reading the source throws.
        /// </summary>
        public RmrProtocol_V2.CDeviceCardPair CopyDeviceCardPairV1ToDeviceCardPairV2(RmrProtocol.CDeviceCardPair oldClass, ref bool success)
        {
            RmrProtocol_V2.CDeviceCardPair newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CDeviceCardPair();

                newClass.CardTypeID = oldClass.CardTypeID;
                newClass.DeviceID = oldClass.DeviceID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a device pool resource. Device, type, ID, index and physical room pass unchanged,
        /// with LocationID rebuilt between them.
        /// </summary>
        public RmrProtocol_V2.CDevicePoolResource CopyDevicePoolResourceV1ToDevicePoolResourceV2(RmrProtocol.CDevicePoolResource oldClass, ref bool success)
        {
            RmrProtocol_V2.CDevicePoolResource newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CDevicePoolResource();

                newClass.DeviceID = oldClass.DeviceID;
                newClass.DevicePoolResourceType = oldClass.DevicePoolResourceType;
                newClass.ID = oldClass.ID;
                newClass.Index = oldClass.Index;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.PhysRoomID = oldClass.PhysRoomID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a device resource. The pool resource ID, type, ID, name, property and subroom
        /// pass unchanged, and the LocationID copy decides the flag.
        /// </summary>
        public RmrProtocol_V2.CDeviceResource CopyDeviceResourceV1ToDeviceResourceV2(RmrProtocol.CDeviceResource oldClass, ref bool success)
        {
            RmrProtocol_V2.CDeviceResource newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CDeviceResource();

                newClass.DevicePoolResourceID = oldClass.DevicePoolResourceID;
                newClass.DeviceResourceType = oldClass.DeviceResourceType;
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.Name = oldClass.Name;
                newClass.PropertyID = oldClass.PropertyID;
                newClass.SubroomID = oldClass.SubroomID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a room divider's rectangle and GPIO pin. Bottom, Left, Right and Top become
        /// decimal in that order, interleaved with ID, LocationID and Name. Right and Top are
        /// converted after LocationID, so either one failing to convert clears success after a
        /// successful location copy.
        /// </summary>
        public RmrProtocol_V2.CDivider CopyDividerV1ToDividerV2(RmrProtocol.CDivider oldClass, ref bool success)
        {
            RmrProtocol_V2.CDivider newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CDivider();

                newClass.Bottom = System.Convert.ToDecimal(oldClass.Bottom);
                newClass.GPIOPinID = oldClass.GPIOPinID;
                newClass.ID = oldClass.ID;
                newClass.Left = System.Convert.ToDecimal(oldClass.Left);
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.Name = oldClass.Name;
                newClass.Right = System.Convert.ToDecimal(oldClass.Right);
                newClass.Top = System.Convert.ToDecimal(oldClass.Top);
                
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a ducker: gains to decimal, then ID, LocationID, Mute and Name, in the same
        /// layout as the channel and fader conversions.
        /// </summary>
        public RmrProtocol_V2.CDucker CopyDuckerV1ToDuckerV2(RmrProtocol.CDucker oldClass, ref bool success)
        {
            RmrProtocol_V2.CDucker newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CDucker();

                newClass.Gain = System.Convert.ToDecimal(oldClass.Gain);
                newClass.GainMax = System.Convert.ToDecimal(oldClass.GainMax);
                newClass.GainMin = System.Convert.ToDecimal(oldClass.GainMin);
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.Mute = oldClass.Mute;
                newClass.Name = oldClass.Name;

            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies Ethernet settings. The DHCP and DNS flags, both DNS addresses, domain, gateway,
        /// ID, IP address and subnet mask pass unchanged, with LocationID rebuilt before
        /// SubnetMask. The device conversion uses it.
        /// </summary>
        public RmrProtocol_V2.CEthernetValues CopyEthernetValuesV1ToEthernetValuesV2(RmrProtocol.CEthernetValues oldClass, ref bool success)
        {
            RmrProtocol_V2.CEthernetValues newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CEthernetValues();

                newClass.DHCPEnable = oldClass.DHCPEnable;
                newClass.DNSAddress1 = oldClass.DNSAddress1;
                newClass.DNSAddress2 = oldClass.DNSAddress2;
                newClass.DNSEnable = oldClass.DNSEnable;
                newClass.DomainName = oldClass.DomainName;
                newClass.Gateway = oldClass.Gateway;
                newClass.ID = oldClass.ID;
                newClass.IPAddress = oldClass.IPAddress;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.SubnetMask = oldClass.SubnetMask;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies an event action. Cmd is assigned directly and EventCommand goes through the
        /// command helper. EventID and EventType follow, and LocationID is copied only if the
        /// command copy succeeded.
        /// </summary>
        public RmrProtocol_V2.CEventAction CopyEventActionV1ToEventActionV2(RmrProtocol.CEventAction oldClass, ref bool success)
        {
            RmrProtocol_V2.CEventAction newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CEventAction();

                newClass.Cmd = oldClass.Cmd;
                newClass.EventCommand = CopyCommandV1ToCommandV2(oldClass.EventCommand, ref success);
                newClass.EventID = oldClass.EventID;
                newClass.EventType = oldClass.EventType;
                if (success)
                {
                    newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                }
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a fader with decimal gains and limits. For example, a gain of -10 with a range of
        /// -100 to 10 becomes -10m, -100m and 10m. Mute and Name follow the LocationID copy.
        /// </summary>
        public RmrProtocol_V2.CFader CopyFaderV1ToFaderV2(RmrProtocol.CFader oldClass, ref bool success)
        {
            RmrProtocol_V2.CFader newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CFader();

                newClass.Gain = System.Convert.ToDecimal(oldClass.Gain);
                newClass.GainMax = System.Convert.ToDecimal(oldClass.GainMax);
                newClass.GainMin = System.Convert.ToDecimal(oldClass.GainMin);
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.Mute = oldClass.Mute;
                newClass.Name = oldClass.Name;
               
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies feedback elimination settings. Bandwidth, depth, enable, mode, ring flag and
        /// fixed node count pass unchanged; only FeedbackGain is converted to decimal. The power
        /// amp conversion uses it.
        /// </summary>
        public RmrProtocol_V2.CFeedbackElimination CopyFeedbackEliminationV1ToFeedbackEliminationV2(RmrProtocol.CFeedbackElimination oldClass, ref bool success)
        {
            RmrProtocol_V2.CFeedbackElimination newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CFeedbackElimination();

                newClass.FeedbackBandwidth = oldClass.FeedbackBandwidth;
                newClass.FeedbackDepth = oldClass.FeedbackDepth;
                newClass.FeedbackEnable = oldClass.FeedbackEnable;
                newClass.FeedbackGain = System.Convert.ToDecimal(oldClass.FeedbackGain);
                newClass.FeedbackMode = oldClass.FeedbackMode;
                newClass.FeedbackRingEnable = oldClass.FeedbackRingEnable;
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.NumberFixedFeedbackNodes = oldClass.NumberFixedFeedbackNodes;
 
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies one filter band. Bandwidth, Frequency and GainSlope become decimal, so a
        /// frequency of 1000 becomes 1000m. Bypass, FilterType and ID are unchanged, and LocationID
        /// is copied last. Microphone and submix filter arrays use it.
        /// </summary>
        public RmrProtocol_V2.CFilter CopyFilterV1ToFilterV2(RmrProtocol.CFilter oldClass, ref bool success)
        {
            RmrProtocol_V2.CFilter newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CFilter();

                newClass.Bandwidth = System.Convert.ToDecimal(oldClass.Bandwidth);
                newClass.Bypass = oldClass.Bypass;
                newClass.FilterType = oldClass.FilterType;
                newClass.Frequency = System.Convert.ToDecimal(oldClass.Frequency);
                newClass.GainSlope = System.Convert.ToDecimal(oldClass.GainSlope);
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies gate settings. GateHold becomes decimal, while mode, ratio and ID pass unchanged.
        /// The LocationID copy decides the flag before OverrideEnable is set.
        /// </summary>
        public RmrProtocol_V2.CGate CopyGateV1ToGateV2(RmrProtocol.CGate oldClass, ref bool success)
        {
            RmrProtocol_V2.CGate newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CGate();

                newClass.GateHold = System.Convert.ToDecimal(oldClass.GateHold);
                newClass.GateMode = oldClass.GateMode;
                newClass.GateRatio = oldClass.GateRatio;
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.OverrideEnable = oldClass.OverrideEnable;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a gating group. DevResPoolID, ID, Name and SubroomID pass unchanged around the
        /// location copy.
        /// </summary>
        public RmrProtocol_V2.CGatingGroup CopyGatingGroupV1ToGatingGroupV2(RmrProtocol.CGatingGroup oldClass, ref bool success)
        {
            RmrProtocol_V2.CGatingGroup newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CGatingGroup();

                newClass.DevResPoolID = oldClass.DevResPoolID;
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.Name = oldClass.Name;
                newClass.SubroomID = oldClass.SubroomID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies gating group properties. LocationID comes before the microphone ID list, and the
        /// list loop runs only while success is true, so a failed location leaves MicIDs allocated
        /// with every slot null. MaxMics, LastMic, the mode and the priority flag pass unchanged.
        /// </summary>
        public RmrProtocol_V2.CGatingGroupProps CopyGatingGroupPropsV1ToGatingGroupPropsV2(RmrProtocol.CGatingGroupProps oldClass, ref bool success)
        {
            RmrProtocol_V2.CGatingGroupProps newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CGatingGroupProps();

                newClass.FirstMicPriorityEnable = oldClass.FirstMicPriorityEnable;
                newClass.GatingGroupID = oldClass.GatingGroupID;
                newClass.GatingGroupMode = oldClass.GatingGroupMode;
                newClass.LastMic = oldClass.LastMic;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.MaxMics = oldClass.MaxMics;
                newClass.MicIDs = new RmrProtocol_V2.CIDList[oldClass.MicIDs.Length];
                for(int i = 0; i < newClass.MicIDs.Length && success; i++)
                {
                    newClass.MicIDs[i] = CopyIDListV1ToIDListV2(oldClass.MicIDs[i], ref success);
                }
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a GLink record made of just ID and LocationID; the location helper's result is
        /// the method's result.
        /// </summary>
        public RmrProtocol_V2.CGLink CopyGLinkV1ToGLinkV2(RmrProtocol.CGLink oldClass, ref bool success)
        {
            RmrProtocol_V2.CGLink newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CGLink();

                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies global system settings. The building, city, company, country, region and state
        /// strings pass unchanged. The command list is converted entry by entry until one fails,
        /// and then LocationID and SNMP are each copied only if everything before them succeeded.
        /// </summary>
        public RmrProtocol_V2.CGlobalSystem CopyGlobalSystemV1ToGlobalSystemV2(RmrProtocol.CGlobalSystem oldClass, ref bool success)
        {
            RmrProtocol_V2.CGlobalSystem newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CGlobalSystem();

                newClass.BuildingString = oldClass.BuildingString;
                newClass.CityString = oldClass.CityString;
                newClass.CommandList = new RmrProtocol_V2.CCommand[oldClass.CommandList.Length];
                for(int i = 0; i < newClass.CommandList.Length && success; i++)
                {
                    newClass.CommandList[i] = CopyCommandV1ToCommandV2(oldClass.CommandList[i], ref success);
                }
                newClass.CompanyString = oldClass.CompanyString;
                newClass.CountryString = oldClass.CountryString;
                newClass.ID = oldClass.ID;
                if(success)
                {
                    newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                }
                newClass.RegionString = oldClass.RegionString;
                // SNMP runs last among the helpers, so when all earlier copies succeeded, its
                // result is the method's result.
                if(success)
                {
                    newClass.SNMP = CopySNMPSettingsV1ToSNMPSettingsV2(oldClass.SNMP, ref success);
                }
                newClass.StateString = oldClass.StateString;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a GPIO pin. Device, pin type, port, ID, name, physical room and pin number pass
        /// unchanged, with LocationID rebuilt. The kernel pin list and a room's control and status
        /// pins use it.
        /// </summary>
        public RmrProtocol_V2.CGPIOPin CopyGPIOPinV1ToGPIOPinV2(RmrProtocol.CGPIOPin oldClass, ref bool success)
        {
            RmrProtocol_V2.CGPIOPin newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CGPIOPin();

                newClass.DeviceID = oldClass.DeviceID;
                newClass.GPIOPinType = oldClass.GPIOPinType;
                newClass.GPIOPort = oldClass.GPIOPort;
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.Name = oldClass.Name;
                newClass.PhysRoomID = oldClass.PhysRoomID;
                newClass.PinNumber = oldClass.PinNumber;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies GPIO properties with a binary command for the high and low states. The high
        /// binary command, then LocationID, then the low binary command are each copied only if the
        /// earlier ones succeeded. The plain HighCommand and LowCommand fields are assigned
        /// regardless.
        /// </summary>
        public RmrProtocol_V2.CGPIOProps CopyGPIOPropsV1ToGPIOPropsV2(RmrProtocol.CGPIOProps oldClass, ref bool success)
        {
            RmrProtocol_V2.CGPIOProps newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CGPIOProps();

                // High binary command is copied first; its failure skips LocationID and the low
                // binary command.
                newClass.HighBinaryCommand = CopyCommandV1ToCommandV2(oldClass.HighBinaryCommand, ref success);
                newClass.HighCommand = oldClass.HighCommand;
                newClass.ID = oldClass.ID;
                if(success)
                {
                    newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                }
                if (success)
                {
                    newClass.LowBinaryCommand = CopyCommandV1ToCommandV2(oldClass.LowBinaryCommand, ref success);
                }
                newClass.LowCommand = oldClass.LowCommand;
                
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a graphic equalizer. The source's Enable flag goes into EqAction, and each entry
        /// of the source's EqFilter array is converted to decimal and stored in the matching V2
        /// EQBand element.
        /// </summary>
        public RmrProtocol_V2.CGraphicEqualizer CopyGraphicEqualizerV1ToGraphicEqualizerV2(RmrProtocol.CGraphicEqualizer oldClass, ref bool success)
        {
            RmrProtocol_V2.CGraphicEqualizer newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CGraphicEqualizer();

                newClass.EqAction = oldClass.Enable; 
                // Writes into EQBand, which this method does not create. It relies on the V2
                // constructor supplying EQBand with at least as many bands as the source has
                // EqFilter entries; otherwise the index throws and the catch clears success.
                // Example: five source values fill bands 0 through 4.
                for(int i = 0; i < oldClass.EqFilter.Length; i++)
                {
                    newClass.EQBand[i].EqFilter = System.Convert.ToDecimal(oldClass.EqFilter[i]);
                }
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies one ID list entry: the ID as is and a rebuilt LocationID. Component group
        /// members, gating group microphones and the preset ID lists use it.
        /// </summary>
        public RmrProtocol_V2.CIDList CopyIDListV1ToIDListV2(RmrProtocol.CIDList oldClass, ref bool success)
        {
            RmrProtocol_V2.CIDList newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CIDList();

                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies an input channel: decimal gains, ID, LocationID, Mute and Name. AGC is copied
        /// only when the location copy succeeded, so a failed location leaves AGC at its V2
        /// default.
        /// </summary>
        public RmrProtocol_V2.CInput CopyInputV1ToInputV2(RmrProtocol.CInput oldClass, ref bool success)
        {
            RmrProtocol_V2.CInput newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CInput();

                newClass.Gain = System.Convert.ToDecimal(oldClass.Gain);
                newClass.GainMax = System.Convert.ToDecimal(oldClass.GainMax);
                newClass.GainMin = System.Convert.ToDecimal(oldClass.GainMin);
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.Mute = oldClass.Mute;
                newClass.Name = oldClass.Name;
                if(success)
                {
                    // Gated so that the AGC helper cannot reset a failed location to true.
                    newClass.AGC = CopyAutomaticGainControlV1ToAutomaticGainControlV2(oldClass.AGC, ref success);
                }
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a kernel, the top-level object that holds devices, rooms and allocations.
        /// Sections run in a fixed order, each only if all earlier ones succeeded. The order is:
        /// allocated connectors, beam-forming microphones, CobraNets, connectors in use, controller
        /// allocations, device card pairs, pool resources, devices, GPIO pins, kernel room
        /// channels, LocationID, the version and next-ID counters with physical rooms, PLink
        /// allocations, and finally stack settings and the system room. A failure anywhere leaves
        /// every later section at the V2 defaults.
        /// </summary>
        public RmrProtocol_V2.CKernel CopyKernelV1ToKernelV2(RmrProtocol.CKernel oldClass, ref bool success)
        {
            RmrProtocol_V2.CKernel newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CKernel();

                newClass.AllocatedConnectors = new RmrProtocol_V2.CChannelConnector[oldClass.AllocatedConnectors.Length];
                for(int i = 0; i < newClass.AllocatedConnectors.Length && success; i++)
                {
                    // Each allocated connector is converted until one fails.
                    newClass.AllocatedConnectors[i] = CopyChannelConnectorV1ToChannelConnectorV2(oldClass.AllocatedConnectors[i], ref success);
                }
                // Author is copied inside this test, so a failed connector allocation also leaves
                // Author unset.
                if(success)
                {
                    newClass.Author = oldClass.Author;
                    newClass.BeamFormingMicrophones = new RmrProtocol_V2.CBeamFormingMicrophone[oldClass.BeamFormingMicrophones.Length];
                    for(int i = 0; i < newClass.BeamFormingMicrophones.Length && success; i++)
                    {
                        // Beam-forming microphones bring their gate, location and
                        // noise-cancellation copies, so a failure in any of them stops this loop
                        // and every kernel section after it.
                        newClass.BeamFormingMicrophones[i] = CopyBeamFormingMicrophoneV1ToBeamFormingMicrophoneV2(oldClass.BeamFormingMicrophones[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.CobraNets = new RmrProtocol_V2.CCobraNet[oldClass.CobraNets.Length];
                    for(int i = 0; i < newClass.CobraNets.Length && success; i++)
                    {
                        newClass.CobraNets[i] = CopyCobraNetV1ToCobraNetV2(oldClass.CobraNets[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.ConnectorsInUseArray = new RmrProtocol_V2.CConnectorsInUse[oldClass.ConnectorsInUseArray.Length];
                    for(int i = 0; i < newClass.ConnectorsInUseArray.Length && success; i++)
                    {
                        newClass.ConnectorsInUseArray[i] = CopyConnectorsInUseV1ToConnectorsInUseV2(oldClass.ConnectorsInUseArray[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.ControllerAllocationObjArray = new RmrProtocol_V2.CControllerAllocationObj[oldClass.ControllerAllocationObjArray.Length];
                    for(int i = 0; i < newClass.ControllerAllocationObjArray.Length && success; i++)
                    {
                        newClass.ControllerAllocationObjArray[i] = CopyControllerAllocationObjV1ToControllerAllocationObjV2(oldClass.ControllerAllocationObjArray[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.Description = oldClass.Description;
                    newClass.DeviceCardPairArray = new RmrProtocol_V2.CDeviceCardPair[oldClass.DeviceCardPairArray.Length];
                    for(int i = 0; i < newClass.DeviceCardPairArray.Length && success; i++)
                    {
                        newClass.DeviceCardPairArray[i] = CopyDeviceCardPairV1ToDeviceCardPairV2(oldClass.DeviceCardPairArray[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.DevicePoolResources = new RmrProtocol_V2.CDevicePoolResource[oldClass.DevicePoolResources.Length];
                    for(int i = 0; i < newClass.DevicePoolResources.Length && success; i++)
                    {
                        newClass.DevicePoolResources[i] = CopyDevicePoolResourceV1ToDevicePoolResourceV2(oldClass.DevicePoolResources[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.Devices = new RmrProtocol_V2.CDevice[oldClass.Devices.Length];
                    for(int i = 0; i < newClass.Devices.Length && success; i++)
                    {
                        // Each device brings its Ethernet values and location, and the loop stops
                        // at the first device that fails.
                        newClass.Devices[i] = CopyDeviceV1ToDeviceV2(oldClass.Devices[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.GPIOPins = new RmrProtocol_V2.CGPIOPin[oldClass.GPIOPins.Length];
                    for(int i = 0; i < newClass.GPIOPins.Length && success; i++)
                    {
                        newClass.GPIOPins[i] = CopyGPIOPinV1ToGPIOPinV2(oldClass.GPIOPins[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.ID = oldClass.ID;
                    newClass.KernelRoomChannels = new RmrProtocol_V2.CKernelRoomChannel[oldClass.KernelRoomChannels.Length];
                    for(int i = 0; i < newClass.KernelRoomChannels.Length && success; i++)
                    {
                        newClass.KernelRoomChannels[i] = CopyKernelRoomChannelV1ToKernelRoomChannelV2(oldClass.KernelRoomChannels[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                }
                // MajorVersion, MinorVersion, Name and the next-ID counters share this test with
                // the physical rooms, so a kernel whose location copy failed keeps none of them.
                if(success)
                {
                    newClass.MajorVersion = oldClass.MajorVersion;
                    newClass.MinorVersion = oldClass.MinorVersion;
                    newClass.Name = oldClass.Name;
                    newClass.NextDeviceID = oldClass.NextDeviceID;
                    newClass.NextDevicePoolResourceID = oldClass.NextDevicePoolResourceID;
                    newClass.NextGPIOPinID = oldClass.NextGPIOPinID;
                    newClass.NextKernelRoomChannelID = oldClass.NextKernelRoomChannelID;
                    newClass.NextPhysRoomID = oldClass.NextPhysRoomID;
                    newClass.NextPLinkDeviceID = oldClass.NextPLinkDeviceID;
                    newClass.PhysicalRooms = new RmrProtocol_V2.CPhysicalRoom[oldClass.PhysicalRooms.Length];
                    for(int i = 0; i < newClass.PhysicalRooms.Length && success; i++)
                    {
                        // Each physical room converts its whole tree, including subrooms and
                        // presets, before the next room starts.
                        newClass.PhysicalRooms[i] = CopyPhysicalRoomV1ToPhysicalRoomV2(oldClass.PhysicalRooms[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.PLinkDeviceAllocations = new RmrProtocol_V2.CPLinkDeviceAllocation[oldClass.PLinkDeviceAllocations.Length];
                    for(int i = 0; i < newClass.PLinkDeviceAllocations.Length && success; i++)
                    {
                        newClass.PLinkDeviceAllocations[i] = CopyPLinkDeviceAllocationV1ToPLinkDeviceAllocationV2(oldClass.PLinkDeviceAllocations[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.SolutionName = oldClass.SolutionName;
                    newClass.StackName = oldClass.StackName;
                    // Needs no separate test, since the enclosing block runs only with success
                    // true. Its result then gates the system room copy.
                    newClass.StackSettingsObj = CopyStackSettingsV1ToStackSettingsV2(oldClass.StackSettingsObj, ref success);
                    if(success)
                    {
                        // The system room uses the same physical room helper as the PhysicalRooms
                        // entries, so it is converted with all its nested arrays.
                        newClass.SystemRoom = CopyPhysicalRoomV1ToPhysicalRoomV2(oldClass.SystemRoom, ref success);
                    }
                }
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a kernel room channel. Channel ID, name and physical room pass unchanged, with a
        /// rebuilt LocationID.
        /// </summary>
        public RmrProtocol_V2.CKernelRoomChannel CopyKernelRoomChannelV1ToKernelRoomChannelV2(RmrProtocol.CKernelRoomChannel oldClass, ref bool success)
        {
            RmrProtocol_V2.CKernelRoomChannel newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CKernelRoomChannel();

                newClass.KernelRoomChannelID = oldClass.KernelRoomChannelID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.Name = oldClass.Name;
                newClass.PhysRoomID = oldClass.PhysRoomID;

            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies limiter settings. Enable and ID are unchanged and LocationID is rebuilt, then
        /// Threshold is converted to decimal, so a threshold that cannot be converted turns success
        /// false after the location copied.
        /// </summary>
        public RmrProtocol_V2.CLimiter CopyLimiterV1ToLimiterV2(RmrProtocol.CLimiter oldClass, ref bool success)
        {
            RmrProtocol_V2.CLimiter newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CLimiter();

                newClass.Enable = oldClass.Enable;
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.Threshold = System.Convert.ToDecimal(oldClass.Threshold);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a logical component. Dante connector number, device connector index, DeviceDID,
        /// type, ID, name and physical component pass unchanged around the location copy.
        /// </summary>
        public RmrProtocol_V2.CLogicalComponent CopyLogicalComponentV1ToLogicalComponentV2(RmrProtocol.CLogicalComponent oldClass, ref bool success)
        {
            RmrProtocol_V2.CLogicalComponent newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CLogicalComponent();

                newClass.DanteConnectorNumber = oldClass.DanteConnectorNumber;
                newClass.DeviceConnectorIndex = oldClass.DeviceConnectorIndex;
                newClass.DeviceDID = oldClass.DeviceDID;
                newClass.DeviceType = oldClass.DeviceType;
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.LogicalComponentType = oldClass.LogicalComponentType;
                newClass.Name = oldClass.Name;
                newClass.PhysicalComponentID = oldClass.PhysicalComponentID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a macro. Binary commands are converted first, then command strings only if all
        /// commands succeeded, and finally Description, ID, LocationID and Name under the same
        /// condition. A macro with two binary commands whose second fails keeps one full and one
        /// partial command, with CommandStrings and Name at their V2 defaults.
        /// </summary>
        public RmrProtocol_V2.CMacro CopyMacroV1ToMacroV2(RmrProtocol.CMacro oldClass, ref bool success)
        {
            RmrProtocol_V2.CMacro newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CMacro();

                newClass.BinaryCommands = new RmrProtocol_V2.CCommand[oldClass.BinaryCommands.Length];
                for(int i = 0; i < newClass.BinaryCommands.Length && success; i++)
                {
                    newClass.BinaryCommands[i] = CopyCommandV1ToCommandV2(oldClass.BinaryCommands[i], ref success);
                }
                if(success)
                {
                    newClass.CommandStrings = new RmrProtocol_V2.CCommandString[oldClass.CommandStrings.Length];
                    for(int i = 0; i < newClass.CommandStrings.Length && success; i++)
                    {
                        newClass.CommandStrings[i] = CopyCommandStringV1ToCommandStringV2(oldClass.CommandStrings[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.Description = oldClass.Description;
                    newClass.ID = oldClass.ID;
                    newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                    newClass.Name = oldClass.Name;
                }
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a full-featured microphone. Gains, identity and LocationID come first, then AGC
        /// if the location worked. The ambient and decay settings and the filter array follow, and
        /// last come gate, noise cancellation and the remaining processing flags, behind success
        /// tests.
        /// </summary>
        public RmrProtocol_V2.CMicrophone CopyMicrophoneV1ToMicrophoneV2(RmrProtocol.CMicrophone oldClass, ref bool success)
        {
            RmrProtocol_V2.CMicrophone newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CMicrophone();

                newClass.Gain = System.Convert.ToDecimal(oldClass.Gain);
                newClass.GainMax = System.Convert.ToDecimal(oldClass.GainMax);
                newClass.GainMin = System.Convert.ToDecimal(oldClass.GainMin);
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.Mute = oldClass.Mute;
                newClass.Name = oldClass.Name;
                newClass.AdaptiveAmbientEnable = oldClass.AdaptiveAmbientEnable;
                if(success)
                {
                    newClass.AGC = CopyAutomaticGainControlV1ToAutomaticGainControlV2(oldClass.AGC, ref success);
                }
                newClass.AmbientLevel = System.Convert.ToDecimal(oldClass.AmbientLevel);
                newClass.ChairmanOverrideEnable = oldClass.ChairmanOverrideEnable;
                // Assigned directly, while the basic microphone passes CoarseGain through
                // GetCoarseGainIndex. That method returns its argument, so both give the same
                // byte.
                newClass.CoarseGain = oldClass.CoarseGain;
                newClass.DecayRate = oldClass.DecayRate;
                newClass.EchoCancelEnable = oldClass.EchoCancelEnable;
                // Allocated even if AGC failed. In that case the loop does not run, and the gate,
                // noise cancellation and later fields are skipped as well.
                newClass.Filter = new RmrProtocol_V2.CFilter[oldClass.Filter.Length];
                for(int i = 0; i < newClass.Filter.Length && success; i++)
                {
                    newClass.Filter[i] = CopyFilterV1ToFilterV2(oldClass.Filter[i], ref success);
                }
                if(success)
                {
                    // Gate and mixer selection are set only when AGC and all filters copied.
                    newClass.Gate = CopyGateV1ToGateV2(oldClass.Gate, ref success);
                    newClass.MixerSelection = oldClass.MixerSelection;
                    // A failed gate copy leaves NoiseCancellation at its default.
                    // NonLinearProcessing and the fields after it are still assigned within the
                    // outer block.
                    if(success)
                    {
                        newClass.NoiseCancellation = CopyNoiseCancellationV1ToNoiseCancellationV2(oldClass.NoiseCancellation, ref success);
                    }
                    newClass.NonLinearProcessing = oldClass.NonLinearProcessing;
                    newClass.OffAttenuation = System.Convert.ToDecimal(oldClass.OffAttenuation);
                    newClass.PhantomPowerEnable = oldClass.PhantomPowerEnable;
                    newClass.PowerAmpAdaptiveModeEnable = oldClass.PowerAmpAdaptiveModeEnable;
                    newClass.PushToTalkEnable = oldClass.PushToTalkEnable;
                    newClass.PushToTalkThreshold = System.Convert.ToDecimal(oldClass.PushToTalkThreshold);
                    newClass.ReferenceSelectionChannel = oldClass.ReferenceSelectionChannel;
                    newClass.ReferenceSelectionObject = oldClass.ReferenceSelectionObject;
                    newClass.SpeechLevelEnable = oldClass.SpeechLevelEnable;

                }
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies noise cancellation settings. Enable, ID and level pass unchanged, and the
        /// location helper sets the flag. Beam-forming and full microphones, telco receive and VoIP
        /// receive use it.
        /// </summary>
        public RmrProtocol_V2.CNoiseCancellation CopyNoiseCancellationV1ToNoiseCancellationV2(RmrProtocol.CNoiseCancellation oldClass, ref bool success)
        {
            RmrProtocol_V2.CNoiseCancellation newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CNoiseCancellation();

                newClass.Enable = oldClass.Enable;
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.NoiseCancellationLevel = oldClass.NoiseCancellationLevel;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies noise gate settings. Filter, mode and timer pass unchanged after the location
        /// copy, and Threshold becomes decimal last.
        /// </summary>
        public RmrProtocol_V2.CNoiseGate CopyNoiseGateV1ToNoiseGateV2(RmrProtocol.CNoiseGate oldClass, ref bool success)
        {
            RmrProtocol_V2.CNoiseGate newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CNoiseGate();

                newClass.Enable = oldClass.Enable;
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.NoiseGateFilter = oldClass.NoiseGateFilter;
                newClass.NoiseGateMode = oldClass.NoiseGateMode;
                newClass.NoiseGateTimer = oldClass.NoiseGateTimer;
                newClass.Threshold = System.Convert.ToDecimal(oldClass.Threshold);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies an output: decimal gains, ID, LocationID, Mute, Name and NumberOpenMicsEnable.
        /// Class D, telco, USB and VoIP transmit outputs use the same layout.
        /// </summary>
        public RmrProtocol_V2.COutput CopyOutputV1ToOutputV2(RmrProtocol.COutput oldClass, ref bool success)
        {
            RmrProtocol_V2.COutput newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.COutput();

                newClass.Gain = System.Convert.ToDecimal(oldClass.Gain);
                newClass.GainMax = System.Convert.ToDecimal(oldClass.GainMax);
                newClass.GainMin = System.Convert.ToDecimal(oldClass.GainMin);
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.Mute = oldClass.Mute;
                newClass.Name = oldClass.Name;
                newClass.NumberOpenMicsEnable = oldClass.NumberOpenMicsEnable;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a GR output: the standard gain and identity fields plus MicLineSwitch.
        /// </summary>
        public RmrProtocol_V2.COutputGR CopyOutputGRV1ToOutputGRV2(RmrProtocol.COutputGR oldClass, ref bool success)
        {
            RmrProtocol_V2.COutputGR newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.COutputGR();

                newClass.Gain = System.Convert.ToDecimal(oldClass.Gain);
                newClass.GainMax = System.Convert.ToDecimal(oldClass.GainMax);
                newClass.GainMin = System.Convert.ToDecimal(oldClass.GainMin);
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.Mute = oldClass.Mute;
                newClass.Name = oldClass.Name;
                newClass.MicLineSwitch = oldClass.MicLineSwitch;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a phone book. The location is copied before the entries, and the entry loop runs
        /// only while success is true, so a failed location leaves an allocated entry array with
        /// every slot null.
        /// </summary>
        public RmrProtocol_V2.CPhoneBook CopyPhoneBookV1ToPhoneBookV2(RmrProtocol.CPhoneBook oldClass, ref bool success)
        {
            RmrProtocol_V2.CPhoneBook newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CPhoneBook();

                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.PhoneBookEntry = new RmrProtocol_V2.CPhoneBookEntry[oldClass.PhoneBookEntry.Length];
                for(int i = 0; i < newClass.PhoneBookEntry.Length && success; i++)
                {
                    newClass.PhoneBookEntry[i] = CopyPhoneBookEntryV1ToPhoneBookEntryV2(oldClass.PhoneBookEntry[i], ref success);
                }
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies one phone book entry. The validity flag, ID, name, number and speed dial pass
        /// unchanged around the location copy, so an entry with speed dial 7 keeps 7.
        /// </summary>
        public RmrProtocol_V2.CPhoneBookEntry CopyPhoneBookEntryV1ToPhoneBookEntryV2(RmrProtocol.CPhoneBookEntry oldClass, ref bool success)
        {
            RmrProtocol_V2.CPhoneBookEntry newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CPhoneBookEntry();

                newClass.HasValidData = oldClass.HasValidData;
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.Name = oldClass.Name;
                newClass.PhoneNumber = oldClass.PhoneNumber;
                newClass.SpeedDial = oldClass.SpeedDial;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a physical component. Dante connector and index, device connector index,
        /// DeviceDID, type, name, PLink device and property pass unchanged. LocationID is rebuilt,
        /// and X and Y become decimal last.
        /// </summary>
        public RmrProtocol_V2.CPhysicalComponent CopyPhysicalComponentV1ToPhysicalComponentV2(RmrProtocol.CPhysicalComponent oldClass, ref bool success)
        {
            RmrProtocol_V2.CPhysicalComponent newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CPhysicalComponent();

                newClass.DanteConnectorNumber = oldClass.DanteConnectorNumber;
                newClass.DanteIndex = oldClass.DanteIndex;
                newClass.DeviceConnectorIndex = oldClass.DeviceConnectorIndex;
                newClass.DeviceDID = oldClass.DeviceDID;
                newClass.DeviceType = oldClass.DeviceType;
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.Name = oldClass.Name;
                newClass.PhysicalComponentType = oldClass.PhysicalComponentType;
                newClass.PLinkDeviceID = oldClass.PLinkDeviceID;
                newClass.PropertyID = oldClass.PropertyID;
                newClass.X = System.Convert.ToDecimal(oldClass.X);
                newClass.Y = System.Convert.ToDecimal(oldClass.Y);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a physical room with its commands, component groups, controllers, device
        /// resources, dividers, gating groups, GPIO control and status pins, logical components,
        /// macros, physical components, room channels, subrooms, timed events and virtual
        /// references. Each section runs only if every earlier section succeeded, and the plain
        /// fields are spread among them. A failure therefore leaves later sections, and plain
        /// fields such as Name and Width, at their V2 defaults.
        /// </summary>
        public RmrProtocol_V2.CPhysicalRoom CopyPhysicalRoomV1ToPhysicalRoomV2(RmrProtocol.CPhysicalRoom oldClass, ref bool success)
        {
            RmrProtocol_V2.CPhysicalRoom newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CPhysicalRoom();

                newClass.Commands = new RmrProtocol_V2.CCommand[oldClass.Commands.Length];
                for(int i = 0; i < newClass.Commands.Length && success; i++)
                {
                    // Commands come first; a failed command skips every other room section.
                    newClass.Commands[i] = CopyCommandV1ToCommandV2(oldClass.Commands[i], ref success);
                }
                if(success)
                {
                    newClass.ComponentGroups = new RmrProtocol_V2.CComponentGroup[oldClass.ComponentGroups.Length];
                    for(int i = 0; i < newClass.ComponentGroups.Length && success; i++)
                    {
                        newClass.ComponentGroups[i] = CopyComponentGroupV1ToComponentGroupV2(oldClass.ComponentGroups[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.Controllers = new RmrProtocol_V2.CController[oldClass.Controllers.Length];
                    for(int i = 0; i < newClass.Controllers.Length && success; i++)
                    {
                        newClass.Controllers[i] = CopyControllerV1ToControllerV2(oldClass.Controllers[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.DeviceResources = new RmrProtocol_V2.CDeviceResource[oldClass.DeviceResources.Length];
                    for(int i = 0; i < newClass.DeviceResources.Length && success; i++)
                    {
                        newClass.DeviceResources[i] = CopyDeviceResourceV1ToDeviceResourceV2(oldClass.DeviceResources[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.Dividers = new RmrProtocol_V2.CDivider[oldClass.Dividers.Length];
                    for(int i = 0; i < newClass.Dividers.Length && success; i++)
                    {
                        newClass.Dividers[i] = CopyDividerV1ToDividerV2(oldClass.Dividers[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.GatingGroups = new RmrProtocol_V2.CGatingGroup[oldClass.GatingGroups.Length];
                    for(int i = 0; i < newClass.GatingGroups.Length && success; i++)
                    {
                        newClass.GatingGroups[i] = CopyGatingGroupV1ToGatingGroupV2(oldClass.GatingGroups[i], ref success);
                    }
                }
                if(success)
                {
                    // Control and status pins both use CopyGPIOPinV1ToGPIOPinV2. Each is stored in
                    // its own array, sized from its own source length.
                    newClass.GPIOControlPins = new RmrProtocol_V2.CGPIOPin[oldClass.GPIOControlPins.Length];
                    for(int i = 0; i < newClass.GPIOControlPins.Length && success; i++)
                    {
                        newClass.GPIOControlPins[i] = CopyGPIOPinV1ToGPIOPinV2(oldClass.GPIOControlPins[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.GPIOStatusPins = new RmrProtocol_V2.CGPIOPin[oldClass.GPIOStatusPins.Length];
                    for(int i = 0; i < newClass.GPIOStatusPins.Length && success; i++)
                    {
                        newClass.GPIOStatusPins[i] = CopyGPIOPinV1ToGPIOPinV2(oldClass.GPIOStatusPins[i], ref success);
                    }
                }
                // Height, ID and IsSystemRoom are set in this block before LocationID, so they are
                // present whenever all the pin lists copied.
                if(success)
                {
                    newClass.Height = oldClass.Height;
                    newClass.ID = oldClass.ID;
                    newClass.IsSystemRoom = oldClass.IsSystemRoom;
                    newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                }
                if(success)
                {
                    newClass.LogicalComponents = new RmrProtocol_V2.CLogicalComponent[oldClass.LogicalComponents.Length];
                    for(int i = 0; i < newClass.LogicalComponents.Length && success; i++)
                    {
                        newClass.LogicalComponents[i] = CopyLogicalComponentV1ToLogicalComponentV2(oldClass.LogicalComponents[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.Macros = new RmrProtocol_V2.CMacro[oldClass.Macros.Length];
                    for(int i = 0; i < newClass.Macros.Length && success; i++)
                    {
                        newClass.Macros[i] = CopyMacroV1ToMacroV2(oldClass.Macros[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.Name = oldClass.Name;
                    newClass.NextDividerID = oldClass.NextDividerID;
                    newClass.NextGatingGroupID = oldClass.NextGatingGroupID;
                    newClass.NextPhysicalComponentID = oldClass.NextPhysicalComponentID;
                    newClass.NextRoutableID = oldClass.NextRoutableID;
                    newClass.NextScheduledEventID = oldClass.NextScheduledEventID;
                    newClass.NextSubroomID = oldClass.NextSubroomID;
                    newClass.OrderIndex = oldClass.OrderIndex;
                    newClass.PhysicalComponents = new RmrProtocol_V2.CPhysicalComponent[oldClass.PhysicalComponents.Length];
                    for(int i = 0; i < newClass.PhysicalComponents.Length && success; i++)
                    {
                        newClass.PhysicalComponents[i] = CopyPhysicalComponentV1ToPhysicalComponentV2(oldClass.PhysicalComponents[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.RoomChannels = new RmrProtocol_V2.CRoomChannel[oldClass.RoomChannels.Length];
                    for(int i= 0; i < newClass.RoomChannels.Length && success; i++)
                    {
                        newClass.RoomChannels[i] = CopyRoomChannelV1ToRoomChannelV2(oldClass.RoomChannels[i], ref success);
                    }
                    
                }
                if(success)
                {
                    newClass.Subrooms = new RmrProtocol_V2.CSubroom[oldClass.Subrooms.Length];
                    for(int i = 0; i < newClass.Subrooms.Length && success; i++)
                    {
                        // Each subroom conversion carries its audio configurations and presets, so
                        // this loop reaches the audio configuration and preset conversions.
                        newClass.Subrooms[i] = CopySubroomV1ToSubroomV2(oldClass.Subrooms[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.TimedEvents = new RmrProtocol_V2.CTimedEvent[oldClass.TimedEvents.Length];
                    for(int i = 0; i < newClass.TimedEvents.Length && success; i++)
                    {
                        // Timed events use the same helper as firmware update schedules.
                        newClass.TimedEvents[i] = CopyTimedEventV1ToTimedEventV2(oldClass.TimedEvents[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.VirtualReferences = new RmrProtocol_V2.CVirtualReference[oldClass.VirtualReferences.Length];
                    for(int i = 0; i < newClass.VirtualReferences.Length && success; i++)
                    {
                        newClass.VirtualReferences[i] = CopyVirtualReferenceV1ToVirtualReferenceV2(oldClass.VirtualReferences[i], ref success);
                    }
                    // Width is assigned inside the last test, after the virtual references, so it
                    // is the final field set on a fully successful copy.
                    newClass.Width = oldClass.Width;
                }
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a PLink device allocation. Device, index, physical room and PLink device IDs pass
        /// unchanged, with a rebuilt LocationID.
        /// </summary>
        public RmrProtocol_V2.CPLinkDeviceAllocation CopyPLinkDeviceAllocationV1ToPLinkDeviceAllocationV2(RmrProtocol.CPLinkDeviceAllocation oldClass, ref bool success)
        {
            RmrProtocol_V2.CPLinkDeviceAllocation newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CPLinkDeviceAllocation();

                newClass.DeviceID = oldClass.DeviceID;
                newClass.Index = oldClass.Index;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.PhysRoomID = oldClass.PhysRoomID;
                newClass.PLinkDeviceID = oldClass.PLinkDeviceID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a power amplifier channel with its processing chain: adaptive volume, compressor,
        /// delay, feedback elimination, graphic EQ, limiter, LocationID, noise gate and sound mask.
        /// Each is copied only if all earlier helpers succeeded. Gains, ID, impedance, mute, name,
        /// open-mic flag, polarity and soft clip are assigned regardless.
        /// </summary>
        public RmrProtocol_V2.CPowerAmp CopyPowerAmpV1ToPowerAmpV2(RmrProtocol.CPowerAmp oldClass, ref bool success)
        {
            RmrProtocol_V2.CPowerAmp newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CPowerAmp();

                // First helper, so it runs with success true. Its result gates the compressor and
                // every later helper.
                newClass.AdaptiveVolume = CopyAdaptiveVolumeV1ToAdaptiveVolumeV2(oldClass.AdaptiveVolume, ref success);
                if(success)
                {
                    newClass.Compressor = CopyCompressorV1ToCompressorV2(oldClass.Compressor, ref success);
                }
                if(success)
                {
                    newClass.Delay = CopyDelayV1ToDelayV2(oldClass.Delay, ref success);
                }
                if(success)
                {
                    newClass.FeedbackElimination = CopyFeedbackEliminationV1ToFeedbackEliminationV2(oldClass.FeedbackElimination, ref success);
                }
                // Gain values are set even if an earlier helper failed, since they lie outside the
                // tests.
                newClass.Gain = System.Convert.ToDecimal(oldClass.Gain);
                newClass.GainMax = System.Convert.ToDecimal(oldClass.GainMax);
                newClass.GainMin = System.Convert.ToDecimal(oldClass.GainMin);
                if(success)
                {
                    // The graphic EQ copy writes into the V2 EQBand array. A V2 object without
                    // enough bands makes it fail, which skips the limiter, location, noise gate
                    // and sound mask copies.
                    newClass.GEQ = CopyGraphicEqualizerV1ToGraphicEqualizerV2(oldClass.GEQ, ref success);
                }
                newClass.ID = oldClass.ID;
                newClass.Impedance = oldClass.Impedance;
                if(success)
                {
                    newClass.Limiter = CopyLimiterV1ToLimiterV2(oldClass.Limiter, ref success);
                }
                if(success)
                {
                    newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                }
                newClass.Mute = oldClass.Mute;
                newClass.Name = oldClass.Name;
                if(success)
                {
                    newClass.NoiseGate = CopyNoiseGateV1ToNoiseGateV2(oldClass.NoiseGate, ref success);
                }
                newClass.NumberOpenMicsEnable = oldClass.NumberOpenMicsEnable;
                newClass.Polarity = oldClass.Polarity;
                newClass.SoftClipEnable = oldClass.SoftClipEnable;
                if(success)
                {
                    newClass.SoundMask = CopySoundMaskV1ToSoundMaskV2(oldClass.SoundMask, ref success);
                }

            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies settings shared by power amp channels: the adaptive volume reference channel and
        /// object, the energy saver flag and ID, plus a rebuilt LocationID.
        /// </summary>
        public RmrProtocol_V2.CPowerAmpCommon CopyPowerAmpCommonV1ToPowerAmpCommonV2(RmrProtocol.CPowerAmpCommon oldClass, ref bool success)
        {
            RmrProtocol_V2.CPowerAmpCommon newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CPowerAmpCommon();

                newClass.AdaptiveVolumeReferenceChannel = oldClass.AdaptiveVolumeReferenceChannel;
                newClass.AdaptiveVolumeReferenceObject = oldClass.AdaptiveVolumeReferenceObject;
                newClass.EnergySaverEnable = oldClass.EnergySaverEnable;
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a preset. It holds the same fourteen arrays as an audio configuration plus five
        /// ID lists: DeviceResourceIDs, GatingGroupIDs, GPIOIDs, LogicalComponentIDs and TimerIDs.
        /// Sections run in order, and each needs every earlier one to have succeeded. ID,
        /// LocationID and Name are set inside the Inputs, LogicalComponentIDs and OutputGRs blocks
        /// respectively, so each appears only when the sections before it copied.
        /// </summary>
        public RmrProtocol_V2.CPreset CopyPresetV1ToPresetV2(RmrProtocol.CPreset oldClass, ref bool success)
        {
            RmrProtocol_V2.CPreset newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CPreset();

                newClass.AECRefs = new RmrProtocol_V2.CAECRef[oldClass.AECRefs.Length];
                for(int i = 0; i < newClass.AECRefs.Length && success; i++)
                {
                    newClass.AECRefs[i] = CopyAECRefV1ToAECRefV2(oldClass.AECRefs[i], ref success);
                }
                if(success)
                {
                    newClass.BasicMicrophones = new RmrProtocol_V2.CBasicMicrophone[oldClass.BasicMicrophones.Length];
                    for(int i = 0; i < newClass.BasicMicrophones.Length && success; i++)
                    {
                        newClass.BasicMicrophones[i] = CopyBasicMicrophoneV1ToBasicMicrophoneV2(oldClass.BasicMicrophones[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.ConvergeMatrixEvents = new RmrProtocol_V2.CConvergeMatrixEvent[oldClass.ConvergeMatrixEvents.Length];
                    for(int i = 0; i < newClass.ConvergeMatrixEvents.Length && success; i++)
                    {
                        newClass.ConvergeMatrixEvents[i] = CopyConvergeMatrixEventV1ToConvergeMatrixEventV2(oldClass.ConvergeMatrixEvents[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.Crosspoints = new RmrProtocol_V2.CCrosspoint[oldClass.Crosspoints.Length];
                    for(int i = 0; i < newClass.Crosspoints.Length && success; i++)
                    {
                        newClass.Crosspoints[i] = CopyCrosspointV1ToCrosspointV2(oldClass.Crosspoints[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.DeviceResourceIDs = new RmrProtocol_V2.CIDList[oldClass.DeviceResourceIDs.Length];
                    for(int i = 0; i < newClass.DeviceResourceIDs.Length && success; i++)
                    {
                        newClass.DeviceResourceIDs[i] = CopyIDListV1ToIDListV2(oldClass.DeviceResourceIDs[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.EventActions = new RmrProtocol_V2.CEventAction[oldClass.EventActions.Length];
                    for(int i = 0; i < newClass.EventActions.Length && success; i++)
                    {
                        newClass.EventActions[i] = CopyEventActionV1ToEventActionV2(oldClass.EventActions[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.Faders = new RmrProtocol_V2.CFader[oldClass.Faders.Length];
                    for(int i = 0; i < newClass.Faders.Length && success; i++)
                    {
                        newClass.Faders[i] = CopyFaderV1ToFaderV2(oldClass.Faders[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.GatingGroupIDs = new RmrProtocol_V2.CIDList[oldClass.GatingGroupIDs.Length];
                    for(int i = 0; i < newClass.GatingGroupIDs.Length && success; i++)
                    {
                        newClass.GatingGroupIDs[i] = CopyIDListV1ToIDListV2(oldClass.GatingGroupIDs[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.GatingGroupPropsObjs = new RmrProtocol_V2.CGatingGroupProps[oldClass.GatingGroupPropsObjs.Length];
                    for(int i = 0; i < newClass.GatingGroupPropsObjs.Length && success; i++)
                    {
                        newClass.GatingGroupPropsObjs[i] = CopyGatingGroupPropsV1ToGatingGroupPropsV2(oldClass.GatingGroupPropsObjs[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.GPIOIDs = new RmrProtocol_V2.CIDList[oldClass.GPIOIDs.Length];
                    for(int i = 0; i < newClass.GPIOIDs.Length && success; i++)
                    {
                        newClass.GPIOIDs[i] = CopyIDListV1ToIDListV2(oldClass.GPIOIDs[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.ID = oldClass.ID;
                    newClass.Inputs = new RmrProtocol_V2.CInput[oldClass.Inputs.Length];
                    for(int i = 0; i < newClass.Inputs.Length && success; i++)
                    {
                        newClass.Inputs[i] = CopyInputV1ToInputV2(oldClass.Inputs[i], ref success);
                    }
                }
                if(success)
                {
                    // LocationID is copied before the logical component list in the same block.
                    // The list loop checks success, so a failed location leaves that list
                    // allocated with every slot null.
                    newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                    newClass.LogicalComponentIDs = new RmrProtocol_V2.CIDList[oldClass.LogicalComponentIDs.Length];
                    for(int i = 0; i < newClass.LogicalComponentIDs.Length && success; i++)
                    {
                        newClass.LogicalComponentIDs[i] = CopyIDListV1ToIDListV2(oldClass.LogicalComponentIDs[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.Microphones = new RmrProtocol_V2.CMicrophone[oldClass.Microphones.Length];
                    for(int i = 0; i < newClass.Microphones.Length && success; i++)
                    {
                        newClass.Microphones[i] = CopyMicrophoneV1ToMicrophoneV2(oldClass.Microphones[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.Name = oldClass.Name;
                    newClass.OutputGRs = new RmrProtocol_V2.COutputGR[oldClass.OutputGRs.Length];
                    for(int i = 0; i < newClass.OutputGRs.Length && success; i++)
                    {
                        newClass.OutputGRs[i] = CopyOutputGRV1ToOutputGRV2(oldClass.OutputGRs[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.Outputs = new RmrProtocol_V2.COutput[oldClass.Outputs.Length];
                    for(int i = 0; i < newClass.Outputs.Length && success; i++)
                    {
                        newClass.Outputs[i] = CopyOutputV1ToOutputV2(oldClass.Outputs[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.Submixes = new RmrProtocol_V2.CSubmix[oldClass.Submixes.Length];
                    for(int i = 0; i < newClass.Submixes.Length && success; i++)
                    {
                        newClass.Submixes[i] = CopySubmixV1ToSubmixV2(oldClass.Submixes[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.TelcoReceives = new RmrProtocol_V2.CTelcoReceive[oldClass.TelcoReceives.Length];
                    for(int i = 0; i < newClass.TelcoReceives.Length && success; i++)
                    {
                        newClass.TelcoReceives[i] = CopyTelcoReceiveV1ToTelcoReceiveV2(oldClass.TelcoReceives[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.TelcoTransmits = new RmrProtocol_V2.CTelcoTransmit[oldClass.TelcoTransmits.Length];
                    for(int i = 0; i < newClass.TelcoTransmits.Length && success; i++)
                    {
                        newClass.TelcoTransmits[i] = CopyTelcoTransmitV1ToTelcoTransmitV2(oldClass.TelcoTransmits[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.TimerIDs = new RmrProtocol_V2.CIDList[oldClass.TimerIDs.Length];
                    for(int i = 0; i < newClass.TimerIDs.Length && success; i++)
                    {
                        newClass.TimerIDs[i] = CopyIDListV1ToIDListV2(oldClass.TimerIDs[i], ref success);
                    }
                }
                
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a room channel. ID, owner flag, kernel channel ID, property and channel type pass
        /// unchanged, with a rebuilt LocationID.
        /// </summary>
        public RmrProtocol_V2.CRoomChannel CopyRoomChannelV1ToRoomChannelV2(RmrProtocol.CRoomChannel oldClass, ref bool success)
        {
            RmrProtocol_V2.CRoomChannel newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CRoomChannel();

                newClass.ID = oldClass.ID;
                newClass.IsChannelOwner = oldClass.IsChannelOwner;
                newClass.KernelChannelID = oldClass.KernelChannelID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.PropertyID = oldClass.PropertyID;
                newClass.RoomChannelType = oldClass.RoomChannelType;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a signal generator. Amplitude and Frequency become decimal, while the sweep
        /// start, end, increment, rate and repeat values pass unchanged, so only the first two
        /// change type.
        /// </summary>
        public RmrProtocol_V2.CSignalGenerator CopySignalGeneratorV1ToSignalGeneratorV2(RmrProtocol.CSignalGenerator oldClass, ref bool success)
        {
            RmrProtocol_V2.CSignalGenerator newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CSignalGenerator();

                newClass.Amplitude = System.Convert.ToDecimal(oldClass.Amplitude);
                newClass.Enable = oldClass.Enable;
                newClass.Frequency = System.Convert.ToDecimal(oldClass.Frequency);
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.SignalGeneratorType = oldClass.SignalGeneratorType;
                newClass.SweepEndFrequency = oldClass.SweepEndFrequency;
                newClass.SweepIncrementFrequency = oldClass.SweepIncrementFrequency;
                newClass.SweepRate = oldClass.SweepRate;
                newClass.SweepRepeat = oldClass.SweepRepeat;
                newClass.SweepStartFrequency = oldClass.SweepStartFrequency;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies SNMP settings. The authentication and privacy flags, context, manager address and
        /// port, communities, keys, user ID and user name pass unchanged, with LocationID rebuilt.
        /// The global system conversion uses it.
        /// </summary>
        public RmrProtocol_V2.CSNMPSettings CopySNMPSettingsV1ToSNMPSettingsV2(RmrProtocol.CSNMPSettings oldClass, ref bool success)
        {
            RmrProtocol_V2.CSNMPSettings newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CSNMPSettings();

                newClass.AuthenticationEnable = oldClass.AuthenticationEnable;
                newClass.Context = oldClass.Context;
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.ManagerIP = oldClass.ManagerIP;
                newClass.ManagerPort = oldClass.ManagerPort;
                newClass.PrivacyEnable = oldClass.PrivacyEnable;
                newClass.PrivateCommunity = oldClass.PrivateCommunity;
                newClass.PublicCommunity = oldClass.PublicCommunity;
                newClass.SNMPPrivacyKey = oldClass.SNMPPrivacyKey;
                newClass.SNMPUserAuthorizationKey = oldClass.SNMPUserAuthorizationKey;
                newClass.SNMPUserId = oldClass.SNMPUserId;
                newClass.UserName = oldClass.UserName;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies sound mask settings. Level becomes decimal before the location copy, and mode and
        /// timer pass unchanged after it.
        /// </summary>
        public RmrProtocol_V2.CSoundMask CopySoundMaskV1ToSoundMaskV2(RmrProtocol.CSoundMask oldClass, ref bool success)
        {
            RmrProtocol_V2.CSoundMask newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CSoundMask();

                newClass.Enable = oldClass.Enable;
                newClass.ID = oldClass.ID;
                newClass.Level = System.Convert.ToDecimal(oldClass.Level);
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.SoundMaskMode = oldClass.SoundMaskMode;
                newClass.SoundMaskTimer = oldClass.SoundMaskTimer;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies stack settings. Both NTP servers, credentials, stack name, time zone, and the
        /// daylight and network time flags pass unchanged, with a rebuilt LocationID. The kernel
        /// conversion uses it.
        /// </summary>
        public RmrProtocol_V2.CStackSettings CopyStackSettingsV1ToStackSettingsV2(RmrProtocol.CStackSettings oldClass, ref bool success)
        {
            RmrProtocol_V2.CStackSettings newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CStackSettings();

                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.NTP_Server1 = oldClass.NTP_Server1;
                newClass.NTP_Server2 = oldClass.NTP_Server2;
                newClass.Password = oldClass.Password;
                newClass.StackName = oldClass.StackName;
                newClass.TimeZone = oldClass.TimeZone;
                newClass.UseDaylightSavings = oldClass.UseDaylightSavings;
                newClass.UseNetworkTime = oldClass.UseNetworkTime;
                newClass.UserName = oldClass.UserName;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a submix. The compressor is converted first, and the delay only if that
        /// succeeded. The filter array comes next, then gains, identity and mute, which are copied
        /// only when everything before them succeeded.
        /// </summary>
        public RmrProtocol_V2.CSubmix CopySubmixV1ToSubmixV2(RmrProtocol.CSubmix oldClass, ref bool success)
        {
            RmrProtocol_V2.CSubmix newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CSubmix();

                newClass.CompressorObject = CopyCompressorV1ToCompressorV2(oldClass.CompressorObject, ref success);
                // Skipped after a failed compressor, so the delay helper cannot reset the flag.
                if(success)
                {
                    newClass.DelayObject = CopyDelayV1ToDelayV2(oldClass.DelayObject, ref success);
                }
                // Allocated regardless of earlier results. After a failed compressor or delay, the
                // loop does not run and every filter slot stays null.
                newClass.Filter = new RmrProtocol_V2.CFilter[oldClass.Filter.Length];
                for(int i = 0; i < newClass.Filter.Length && success; i++)
                {
                    newClass.Filter[i] = CopyFilterV1ToFilterV2(oldClass.Filter[i], ref success);
                }
                if(success)
                {
                    newClass.Gain = System.Convert.ToDecimal(oldClass.Gain);
                    newClass.GainMax = System.Convert.ToDecimal(oldClass.GainMax);
                    newClass.GainMin = System.Convert.ToDecimal(oldClass.GainMin);
                    newClass.ID = oldClass.ID;
                    newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                    newClass.Mute = oldClass.Mute;
                    newClass.Name = oldClass.Name;
                }
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a subroom. Audio configurations are converted first. The edges, identity, next-ID
        /// counters and presets follow only if all of them succeeded, and Right and Top are set
        /// last, only if the presets also succeeded. A subroom whose presets fail therefore has
        /// Bottom and Left but not Right and Top.
        /// </summary>
        public RmrProtocol_V2.CSubroom CopySubroomV1ToSubroomV2(RmrProtocol.CSubroom oldClass, ref bool success)
        {
            RmrProtocol_V2.CSubroom newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CSubroom();

                newClass.AudioConfigurations = new RmrProtocol_V2.CAudioConfiguration[oldClass.AudioConfigurations.Length];
                for(int i = 0; i < newClass.AudioConfigurations.Length && success; i++)
                {
                    // Each audio configuration converts fourteen arrays; the loop stops at the
                    // first configuration that fails.
                    newClass.AudioConfigurations[i] = CopyAudioConfigurationV1ToAudioConfigurationV2(oldClass.AudioConfigurations[i], ref success);
                }
                if(success)
                {
                    newClass.Bottom = System.Convert.ToDecimal(oldClass.Bottom);
                    newClass.ID = oldClass.ID;
                    newClass.IsBaseSubroom = oldClass.IsBaseSubroom;
                    newClass.Left = System.Convert.ToDecimal(oldClass.Left);
                    newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                    newClass.Name = oldClass.Name;
                    newClass.NextAudioConfigID = oldClass.NextAudioConfigID;
                    newClass.NextPresetID = oldClass.NextPresetID;
                    newClass.Presets = new RmrProtocol_V2.CPreset[oldClass.Presets.Length];
                    for(int i = 0; i < newClass.Presets.Length && success; i++)
                    {
                        // Presets run after LocationID within this block. The loop's success test
                        // means a failed location is not overwritten by a preset helper.
                        newClass.Presets[i] = CopyPresetV1ToPresetV2(oldClass.Presets[i], ref success);
                    }
                }
                if(success)
                {
                    newClass.Right = System.Convert.ToDecimal(oldClass.Right);
                    newClass.Top = System.Convert.ToDecimal(oldClass.Top);
                }
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a telco receive channel with its gain, AGC, dial and ringer settings. AGC and
        /// noise cancellation are each copied only if everything before them succeeded.
        /// AudibleConnectLevel, DialToneLevel, DTMFLevel, ReceiveBoostLevel and RingerLevel become
        /// decimal, while ring timing and count fields pass unchanged.
        /// </summary>
        public RmrProtocol_V2.CTelcoReceive CopyTelcoReceiveV1ToTelcoReceiveV2(RmrProtocol.CTelcoReceive oldClass, ref bool success)
        {
            RmrProtocol_V2.CTelcoReceive newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CTelcoReceive();

                newClass.Gain = System.Convert.ToDecimal(oldClass.Gain);
                newClass.GainMax = System.Convert.ToDecimal(oldClass.GainMax);
                newClass.GainMin = System.Convert.ToDecimal(oldClass.GainMin);
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.Mute = oldClass.Mute;
                newClass.Name = oldClass.Name;
                if (success)
                {
                    // Gated on the location copy, so its reset of the flag cannot hide a location
                    // failure.
                    newClass.AGC = CopyAutomaticGainControlV1ToAutomaticGainControlV2(oldClass.AGC, ref success);
                }
                newClass.AudibleConnectEnable = oldClass.AudibleConnectEnable;
                newClass.AudibleConnectLevel = System.Convert.ToDecimal(oldClass.AudibleConnectLevel);
                newClass.AutoAnswerEnable = oldClass.AutoAnswerEnable;
                newClass.AutoAnswerRings = oldClass.AutoAnswerRings;
                newClass.AutoDisconnect = oldClass.AutoDisconnect;
                newClass.ClearEffectEnable = oldClass.ClearEffectEnable;
                newClass.DialToneLevel = System.Convert.ToDecimal(oldClass.DialToneLevel);
                newClass.DTMFLevel = System.Convert.ToDecimal(oldClass.DTMFLevel);
                newClass.EchoCancellationEnable = oldClass.EchoCancellationEnable;
                newClass.HookFlashDuration = oldClass.HookFlashDuration;
                newClass.LastNumberDialed = oldClass.LastNumberDialed;
                newClass.LocalNumber = oldClass.LocalNumber;
                if(success)
                {
                    // Skipped if AGC or the location failed; the plain fields after it are
                    // assigned either way.
                    newClass.NoiseCancellation = CopyNoiseCancellationV1ToNoiseCancellationV2(oldClass.NoiseCancellation, ref success);
                }
                newClass.ReceiveBoostEnable = oldClass.ReceiveBoostEnable;
                newClass.ReceiveBoostLevel = System.Convert.ToDecimal(oldClass.ReceiveBoostLevel);
                newClass.ReceiveReductionEnable = oldClass.ReceiveReductionEnable;
                newClass.RingCadence = oldClass.RingCadence;
                newClass.RingerEnable = oldClass.RingerEnable;
                newClass.RingerLevel = System.Convert.ToDecimal(oldClass.RingerLevel);
                newClass.RingerSelection = oldClass.RingerSelection;
                newClass.RingOffTime = oldClass.RingOffTime;
                newClass.RingOnTime = oldClass.RingOnTime;
                newClass.TelcoAdaptMode = oldClass.TelcoAdaptMode;
                newClass.TelcoLevelControlEnable = oldClass.TelcoLevelControlEnable;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a telco transmit channel in the standard output layout: decimal gains, ID,
        /// LocationID, Mute, Name and NumberOpenMicsEnable.
        /// </summary>
        public RmrProtocol_V2.CTelcoTransmit CopyTelcoTransmitV1ToTelcoTransmitV2(RmrProtocol.CTelcoTransmit oldClass, ref bool success)
        {
            RmrProtocol_V2.CTelcoTransmit newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CTelcoTransmit();

                newClass.Gain = System.Convert.ToDecimal(oldClass.Gain);
                newClass.GainMax = System.Convert.ToDecimal(oldClass.GainMax);
                newClass.GainMin = System.Convert.ToDecimal(oldClass.GainMin);
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.Mute = oldClass.Mute;
                newClass.Name = oldClass.Name;
                newClass.NumberOpenMicsEnable = oldClass.NumberOpenMicsEnable;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a timed-event list. ID and LocationID come first, then each event goes through
        /// CopyTimedEventV1ToTimedEventV2 while success stays true, so a failed location leaves the
        /// event array allocated with every slot null.
        /// </summary>
        public RmrProtocol_V2.CTimedEvents CopyTimedEventsV1ToTimedEventsV2(RmrProtocol.CTimedEvents oldClass, ref bool success)
        {
            RmrProtocol_V2.CTimedEvents newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CTimedEvents();

                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.TimedEvent = new RmrProtocol_V2.CTimedEvent[oldClass.TimedEvent.Length];
                for(int i = 0; i < newClass.TimedEvent.Length && success; i++)
                {
                    newClass.TimedEvent[i] = CopyTimedEventV1ToTimedEventV2(oldClass.TimedEvent[i], ref success);
                }
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a USB receive channel: decimal gains, identity, LocationID, mute and name, then
        /// AGC only if the location succeeded.
        /// </summary>
        public RmrProtocol_V2.CUsbReceive CopyUsbReceiveV1ToUsbReceiveV2(RmrProtocol.CUsbReceive oldClass, ref bool success)
        {
            RmrProtocol_V2.CUsbReceive newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CUsbReceive();

                newClass.Gain = System.Convert.ToDecimal(oldClass.Gain);
                newClass.GainMax = System.Convert.ToDecimal(oldClass.GainMax);
                newClass.GainMin = System.Convert.ToDecimal(oldClass.GainMin);
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.Mute = oldClass.Mute;
                newClass.Name = oldClass.Name;
                if(success)
                {
                    newClass.AGC = CopyAutomaticGainControlV1ToAutomaticGainControlV2(oldClass.AGC, ref success);
                }
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a USB transmit channel using the standard output layout, where the LocationID
        /// copy decides the flag unless a gain conversion throws.
        /// </summary>
        public RmrProtocol_V2.CUsbTransmit CopyUsbTransmitV1ToUsbTransmitV2(RmrProtocol.CUsbTransmit oldClass, ref bool success)
        {
            RmrProtocol_V2.CUsbTransmit newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CUsbTransmit();

                newClass.Gain = System.Convert.ToDecimal(oldClass.Gain);
                newClass.GainMax = System.Convert.ToDecimal(oldClass.GainMax);
                newClass.GainMin = System.Convert.ToDecimal(oldClass.GainMin);
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.Mute = oldClass.Mute;
                newClass.Name = oldClass.Name;
                newClass.NumberOpenMicsEnable = oldClass.NumberOpenMicsEnable;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a version record. Build, ID, Major, Minor and Revision pass unchanged with a
        /// rebuilt LocationID, so version 2.1.0 with build 15 stays 2.1.0 with build 15. Each AVB
        /// conversion calls it for its four version fields.
        /// </summary>
        public RmrProtocol_V2.CVersion CopyVersionV1ToVersionV2(RmrProtocol.CVersion oldClass, ref bool success)
        {
            RmrProtocol_V2.CVersion newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CVersion();

                newClass.Build = oldClass.Build;
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.Major = oldClass.Major;
                newClass.Minor = oldClass.Minor;
                newClass.Revision = oldClass.Revision;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a virtual reference. ID, name and output pass unchanged, with a rebuilt
        /// LocationID.
        /// </summary>
        public RmrProtocol_V2.CVirtualReference CopyVirtualReferenceV1ToVirtualReferenceV2(RmrProtocol.CVirtualReference oldClass, ref bool success)
        {
            RmrProtocol_V2.CVirtualReference newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CVirtualReference();

                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.Name = oldClass.Name;
                newClass.VirtualReferenceOutput = oldClass.VirtualReferenceOutput;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        

        /// <summary>
        /// Copies VoIP common settings. Logging flags, codec priority, DTMF payload and relay,
        /// numbers, QoS, SIP timers and ports, SRTP options, VAD settings and VLAN settings pass
        /// unchanged. VADThreshold is the only value converted to decimal. It is converted after
        /// LocationID, so a threshold that cannot be converted fails the method after a good
        /// location copy.
        /// </summary>
        public RmrProtocol_V2.CVoipCommon CopyVoipCommonV1ToVoipCommonV2(RmrProtocol.CVoipCommon oldClass, ref bool success)
        {
            RmrProtocol_V2.CVoipCommon newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CVoipCommon();

                newClass.CallControlLog = oldClass.CallControlLog;
                newClass.CodecPriority = oldClass.CodecPriority;
                newClass.DTMFPayload = oldClass.DTMFPayload;
                newClass.DTMFRelayEnable = oldClass.DTMFRelayEnable;
                newClass.ID = oldClass.ID;
                newClass.LastNumberDialed = oldClass.LastNumberDialed;
                newClass.LocalNumber = oldClass.LocalNumber;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.QosCustomDSCP = oldClass.QosCustomDSCP;
                newClass.QosPrecedence = oldClass.QosPrecedence;
                newClass.RTPRTCPLog = oldClass.RTPRTCPLog;
                newClass.SIPLog = oldClass.SIPLog;
                newClass.SipMinSETimer = oldClass.SipMinSETimer;
                newClass.SipNoAnswerTimeout = oldClass.SipNoAnswerTimeout;
                newClass.SipRegistrationTimer = oldClass.SipRegistrationTimer;
                newClass.SipRetransTimer = oldClass.SipRetransTimer;
                newClass.SipRTCPEnable = oldClass.SipRTCPEnable;
                newClass.SipRTPBasePort = oldClass.SipRTPBasePort;
                newClass.SipSessionTimer = oldClass.SipSessionTimer;
                newClass.SipSRTCPEnable = oldClass.SipSRTCPEnable;
                newClass.SipSRTPCipher = oldClass.SipSRTPCipher;
                newClass.SipSRTPEnable = oldClass.SipSRTPEnable;
                newClass.VADEnable = oldClass.VADEnable;
                newClass.VADNoiseMatching = oldClass.VADNoiseMatching;
                newClass.VADThreshold = System.Convert.ToDecimal(oldClass.VADThreshold);
                newClass.VLanEnabled = oldClass.VLanEnabled;
                newClass.VLanID = oldClass.VLanID;
                newClass.VLanPriority = oldClass.VLanPriority;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a VoIP dial plan. The plan string, dial timeout, domain, inter-digit timers and
        /// send key pass unchanged, with a rebuilt LocationID.
        /// </summary>
        public RmrProtocol_V2.CVoipDialPlan CopyVoipDialPlanV1ToVoipDialPlanV2(RmrProtocol.CVoipDialPlan oldClass, ref bool success)
        {
            RmrProtocol_V2.CVoipDialPlan newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CVoipDialPlan();

                newClass.DialPlanString = oldClass.DialPlanString;
                newClass.DialTimeout = oldClass.DialTimeout;
                newClass.DomainName = oldClass.DomainName;
                newClass.ID = oldClass.ID;
                newClass.InterDigitLongTimer = oldClass.InterDigitLongTimer;
                newClass.InterDigitShortTimer = oldClass.InterDigitShortTimer;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.SendKey = oldClass.SendKey;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a VoIP outbound proxy. Enable, FQDN, ID and Port pass unchanged, with a rebuilt
        /// LocationID. The VoIP proxy conversion uses it.
        /// </summary>
        public RmrProtocol_V2.CVoipOutboundProxy CopyVoipOutboundProxyV1ToVoipOutboundProxyV2(RmrProtocol.CVoipOutboundProxy oldClass, ref bool success)
        {
            RmrProtocol_V2.CVoipOutboundProxy newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CVoipOutboundProxy();

                newClass.Enable = oldClass.Enable;
                newClass.FQDN = oldClass.FQDN;
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.Port = oldClass.Port;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a VoIP proxy. FQDN, port, and the SIP authentication and transport settings pass
        /// unchanged after the location copy. Then the outbound proxy and the TLS settings are
        /// copied in turn, each only if everything before it succeeded.
        /// </summary>
        public RmrProtocol_V2.CVoipProxy CopyVoipProxyV1ToVoipProxyV2(RmrProtocol.CVoipProxy oldClass, ref bool success)
        {
            RmrProtocol_V2.CVoipProxy newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CVoipProxy();

                newClass.FQDN = oldClass.FQDN;
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.Port = oldClass.Port;
                newClass.SipAuthenticationEnable = oldClass.SipAuthenticationEnable;
                newClass.SipAuthenticationPassword = oldClass.SipAuthenticationPassword;
                newClass.SipAuthenticationUser = oldClass.SipAuthenticationUser;
                newClass.SipPortType = oldClass.SipPortType;
                newClass.SipTransportMethod = oldClass.SipTransportMethod;
                if (success)
                {
                    // The outbound proxy is copied only when the location copy succeeded.
                    newClass.VoipOutboundProxy = CopyVoipOutboundProxyV1ToVoipOutboundProxyV2(oldClass.VoipOutboundProxy, ref success);
                }
                if(success)
                {
                    // TLS is the last helper, so when all earlier copies succeeded, its result is
                    // the method's result.
                    newClass.VoipTLS = CopyVoipTLSV1ToVoipTLSV2(oldClass.VoipTLS, ref success);
                }
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a VoIP receive channel. Gains and levels become decimal, and AGC and noise
        /// cancellation sit behind success tests. Answer, call waiting, priority and ringer
        /// settings are assigned directly.
        /// </summary>
        public RmrProtocol_V2.CVoipReceive CopyVoipReceiveV1ToVoipReceiveV2(RmrProtocol.CVoipReceive oldClass, ref bool success)
        {
            RmrProtocol_V2.CVoipReceive newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CVoipReceive();

                newClass.Gain = System.Convert.ToDecimal(oldClass.Gain);
                newClass.GainMax = System.Convert.ToDecimal(oldClass.GainMax);
                newClass.GainMin = System.Convert.ToDecimal(oldClass.GainMin);
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.Mute = oldClass.Mute;
                newClass.Name = oldClass.Name;
                if (success)
                {
                    newClass.AGC = CopyAutomaticGainControlV1ToAutomaticGainControlV2(oldClass.AGC, ref success);
                }
                newClass.AudibleConnectEnable = oldClass.AudibleConnectEnable;
                newClass.AudibleConnectLevel = System.Convert.ToDecimal(oldClass.AudibleConnectLevel);
                newClass.AutoAnswerEnable = oldClass.AutoAnswerEnable;
                newClass.AutoAnswerRings = oldClass.AutoAnswerRings;
                newClass.CallWaitingEnable = oldClass.CallWaitingEnable;
                newClass.ClearEffectEnable = oldClass.ClearEffectEnable;
                newClass.DialToneLevel = System.Convert.ToDecimal(oldClass.DialToneLevel);
                newClass.DTMFLevel = System.Convert.ToDecimal(oldClass.DTMFLevel);
                if(success)
                {
                    newClass.NoiseCancellation = CopyNoiseCancellationV1ToNoiseCancellationV2(oldClass.NoiseCancellation, ref success);
                }
                newClass.PriorityAnswerEnable = oldClass.PriorityAnswerEnable;
                newClass.PriorityNumbers = oldClass.PriorityNumbers;
                newClass.RingerEnable = oldClass.RingerEnable;
                newClass.RingerLevel = System.Convert.ToDecimal(oldClass.RingerLevel);
                newClass.RingerSelection = oldClass.RingerSelection;
                
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies VoIP TLS settings. The certificate count, the CA, local and private certificates,
        /// and the zipped certificate data with its length pass unchanged, with LocationID rebuilt
        /// before them.
        /// </summary>
        public RmrProtocol_V2.CVoipTLS CopyVoipTLSV1ToVoipTLSV2(RmrProtocol.CVoipTLS oldClass, ref bool success)
        {
            RmrProtocol_V2.CVoipTLS newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CVoipTLS();

                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.NumCACerts = oldClass.NumCACerts;
                newClass.SipCACerts = oldClass.SipCACerts;
                newClass.SipLocalCert = oldClass.SipLocalCert;
                newClass.SipPrivateCert = oldClass.SipPrivateCert;
                newClass.ZippedCertsLength = oldClass.ZippedCertsLength;
                newClass.ZippedCerts = oldClass.ZippedCerts;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies a VoIP transmit channel using the standard output layout of decimal gains,
        /// identity, location, mute, name and open-mic flag.
        /// </summary>
        public RmrProtocol_V2.CVoipTransmit CopyVoipTransmitV1ToVoipTransmitV2(RmrProtocol.CVoipTransmit oldClass, ref bool success)
        {
            RmrProtocol_V2.CVoipTransmit newClass = null;
            success = true;

            try
            {
                newClass = new RmrProtocol_V2.CVoipTransmit();

                newClass.Gain = System.Convert.ToDecimal(oldClass.Gain);
                newClass.GainMax = System.Convert.ToDecimal(oldClass.GainMax);
                newClass.GainMin = System.Convert.ToDecimal(oldClass.GainMin);
                newClass.ID = oldClass.ID;
                newClass.LocationID = CopyLocationIDV1ToLocationIDV2(oldClass.LocationID, ref success);
                newClass.Mute = oldClass.Mute;
                newClass.Name = oldClass.Name;
                newClass.NumberOpenMicsEnable = oldClass.NumberOpenMicsEnable;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }



        #endregion

#region Methods used in above code


        /// <summary>
        /// Returns the coarse gain byte unchanged, so an input of 4 gives 4. The basic microphone
        /// conversion routes CoarseGain through here, while the full microphone conversion assigns
        /// it directly with the same result.
        /// </summary>
        private Byte GetCoarseGainIndex(byte oldGain)
        {
            return oldGain;
        }
        /// <summary>
        /// Coarse gain steps stored as a byte. Members take the values 0 through 8 in declaration
        /// order, so Gain_0 is 0, Gain_21 is 3 and Gain_56 is 8.
        /// </summary>
        internal enum ECoarseGain : byte
        {
            Gain_0,
            Gain_7,
            Gain_14,
            Gain_21,
            Gain_28,
            Gain_35,
            Gain_41,
            Gain_50,
            Gain_56,
        }
#endregion
    }
}
