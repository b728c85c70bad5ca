/*
 * Applies decoded DSP replies and notifications to the in-memory audio model: routing crosspoints
 * in the audio configuration, and meter, presence, value and filter settings on channel objects.
 * IncomingCmdHandler decodes a packet and dispatches on payload type. Matrix commands are handled
 * in place, for a single crosspoint or fanned out across component groups. Channel-level commands
 * go to ApplyChannelFilterCmd, which finds the target channel through the audio configuration and,
 * for group commands, repeats the write for every group member, using SetChannelId to retarget the
 * location. The room, subroom and audio configuration are resolved once in the constructor and
 * shared by all handlers.
 */
using Common.Helpers;
using IxteLix;
using static RmrProtocol.C1Packet;
using IxteLix.Constants;
using RoomRWrappers.Enumerations;
using RoomRWrappers.Interfaces;
using System.Collections.Generic;
using Model;
using System;

namespace ModelWrappers
{
    /// <summary>
    /// Base for command handlers bound to one kernel and an ID; subclasses call IncomingCmdHandler
    /// with received packets and may override GetKernelType.
    /// </summary>
    public class CmdHandlerWrapperBase
    {
        /// <summary>
        /// Raised by IncomingCmdHandler after a matrix command addressed to a component group has
        /// been applied, so listeners can refresh once per group command rather than per
        /// crosspoint.
        /// </summary>
        public delegate void GroupCommandProcessed();
        public event GroupCommandProcessed GroupCommandProcessedEvt;

        /// <summary>
        /// Kernel supplying the system room and component lookups; IncomingCmdHandler also queries
        /// it directly for group members on every matrix group command.
        /// </summary>
        protected Kernel _kernel;
        protected uint _ID;

        protected AudioConfiguration _activeCrosspointAudioConfig = null;
        /// <summary>
        /// Audio configuration that receives every crosspoint add, update and delete and resolves
        /// location IDs to channel objects; it is the first configuration of the system subroom as
        /// returned at construction.
        /// </summary>
        protected AudioConfiguration _audioConfig;
        protected PhysicalRoom _systemRoom;
        protected Subroom _subroom;

        /// <summary>
        /// Resolves the system room, its system subroom and that subroom's first audio
        /// configuration once, in that order, since each lookup uses the previous result; later
        /// handlers use these fields and do not look them up again.
        /// </summary>
        public CmdHandlerWrapperBase(Kernel kernel, uint id)
        {
            _kernel = kernel;
            _ID = id;
            _systemRoom = _kernel.GetSystemRoom();
            _subroom = _systemRoom.GetSubroom(Common.Utahsystem.SYS_SUBROOM_ID);
            _audioConfig = _subroom.GetFirstAudioConfiguration();
        }

        public Kernel TheKernel
        {
            get { return _kernel; }
        }

        public uint ID
        {
            get { return _ID; }
        }

        /// <summary>
        /// Handles incoming commands from the DSP and passes the information to the UI.
        /// </summary>
        /// <param name="sPacket">The packet from the DSP that we are handling</param>
        /// <param name="ignoreSuccessStatus">Should be set only for incomingCallback: 
        /// bypasses the SuccessStatus == true requirement (does not affect group messages).
        /// This means the UI will be changed, even if it may cause the values to quickly bounce (since they are not confirmed).
        /// Setting this to true allows a user to change a value, and immediately set it to something else, without a loss of data.</param>

        protected void IncomingCmdHandler(SPacket sPacket, bool ignoreSuccessStatus = false, CMatrixCmd lastGroupCommand = null)
        {
            // The decoder yields a pair of payload type and decoded command object, or null when
            // the packet cannot be decoded, in which case nothing is changed.
            var payload = Decoder.CommandDecoder(sPacket);

            if (payload == null)
                return;

            // Payload types not listed below fall through the switch and are ignored.
            switch (payload.Item1)
            {
                // All channel-level payloads share one path; ignoreSuccessStatus is passed on, but
                // ApplyChannelFilterCmd honors it only for value and filter writes, not for
                // meters, presence or filter clears.
                case EPayloadType.MeterCmd:
                case EPayloadType.ClearFilter:
                case EPayloadType.SetValue:
                case EPayloadType.ShelvingFilterCmd:
                case EPayloadType.PeqFilterCmd:
                case EPayloadType.HornFilterCmd:
                case EPayloadType.CrossoverFilterCmd:
                case EPayloadType.NotchFilterCmd:
                case EPayloadType.PassFilterCmd:
                case EPayloadType.AudioPresenceCmd:
                    ApplyChannelFilterCmd(payload.Item1, payload.Item2, ignoreSuccessStatus);
                    break;

                case EPayloadType.ClearMatrix:
                    var clearMatrix = payload.Item2 as CClearMatrix;
                    // Unlike the other cases, a matrix clear is applied without checking
                    // SuccessStatus; every crosspoint in the configuration is removed, with false
                    // passed as the flag argument.
                    if (clearMatrix != null)
                        _audioConfig.DeleteAllCrosspoints(false);
                    break;

                case EPayloadType.MatrixCmd:
                    var matrixCmd = payload.Item2 as CMatrixCmd;
                    // Shortcut to the crosspoint carried by the command; its channel IDs, routable
                    // types, type and attenuation drive every branch below.
                    var data = matrixCmd.Crosspoint;

                    // The command is applied only when the DSP reported success, unless the caller
                    // set ignoreSuccessStatus to apply unconfirmed values.
                    if (matrixCmd != null && (matrixCmd.SuccessStatus || ignoreSuccessStatus))
                    {
                        // Both group names equal to the empty string means the command addresses
                        // exactly one input/output crosspoint, identified by the channel IDs and
                        // routable types in the packet.
                        if (matrixCmd.InputGroupName == "" && matrixCmd.OutputGroupName == "")
                        {
                            // Attenuation used when the command does not carry one; with
                            // UseAttenuation set, the crosspoint's own attenuation replaces it.
                            decimal attenuation = 100000.0m;
                            if (matrixCmd.UseAttenuation)
                                attenuation = matrixCmd.Crosspoint.Attenuation;

                            // A crosspoint type of zero removes the crosspoint; the packet's
                            // attenuation is still recorded as a saved value for that input/output
                            // pair, as text.
                            if (matrixCmd.Crosspoint.CrosspointType == 0)
                            {
                                _audioConfig.DeleteCrosspoint(data.InputChannelID, (Common.Utahsystem.RoutableType)data.InputRoutableType, data.OutputChannelID,
                                    (Common.Utahsystem.RoutableType)data.OutputRoutableType, true, true);
                                _audioConfig.AddSavedAttenuation(data.InputChannelID, data.OutputChannelID, data.Attenuation.ToString());
                            }
                            else if (_audioConfig.GetCrosspoint(data.InputChannelID, (Common.Utahsystem.RoutableType)data.InputRoutableType, data.OutputChannelID, (Common.Utahsystem.RoutableType)data.OutputRoutableType) != null)
                            {
                                // An existing crosspoint is updated in place and a missing one is
                                // added, so repeated identical commands do not create duplicates;
                                // here the routable and crosspoint types come straight from the
                                // packet's numeric fields, and both trailing flags are true.
                                _audioConfig.UpdateCrosspoint(data.InputChannelID, (Common.Utahsystem.RoutableType)data.InputRoutableType, data.OutputChannelID, (Common.Utahsystem.RoutableType)data.OutputRoutableType, attenuation, (Common.Utahsystem.CrosspointType)data.CrosspointType, true, true);
                            }
                            else
                                _audioConfig.AddCrosspoint(data.InputChannelID, (Common.Utahsystem.RoutableType)data.InputRoutableType, data.OutputChannelID, (Common.Utahsystem.RoutableType)data.OutputRoutableType, attenuation, (Common.Utahsystem.CrosspointType)data.CrosspointType, true, true);
                        }
                        else   //One of these are called
                        {
                            // Group command handling: a command identical to the previous group
                            // command (same group names, crosspoint type and attenuation) is
                            // skipped entirely, including the event. UseAttenuation is not part of
                            // the comparison. With no previous command, every group command is
                            // applied.
                            if (lastGroupCommand != null && lastGroupCommand.InputGroupName == matrixCmd.InputGroupName && lastGroupCommand.OutputGroupName == matrixCmd.OutputGroupName &&
                                lastGroupCommand.Crosspoint.CrosspointType == matrixCmd.Crosspoint.CrosspointType && lastGroupCommand.Crosspoint.Attenuation == matrixCmd.Crosspoint.Attenuation)
                                return;

                            // Only an output group is named: the single input channel from the
                            // packet is connected to, updated on or removed from every member of
                            // the output group.
                            if (matrixCmd.InputGroupName == "")
                            {
                                // The routable type of the first group member is used for all
                                // members, so the group must have at least one member and its
                                // members are treated as one routable type.
                                List<uint> OutCmpGroup_MemberIDs = _kernel.GetSystemRoom().GetComponentGroup(matrixCmd.OutputGroupName).MemberIDs;
                                Common.Utahsystem.RoutableType InCmp = _kernel.GetSystemRoom().GetLogicalComponent(data.InputChannelID).RoutableType;
                                Common.Utahsystem.RoutableType OutcmpType = _kernel.GetSystemRoom().GetLogicalComponent(OutCmpGroup_MemberIDs[0]).RoutableType;

                                // Each member follows the same delete, update or add rule as the
                                // single-crosspoint path, but the crosspoint type written is fixed
                                // at 1 instead of taken from the packet, and the first trailing
                                // flag is false.
                                foreach (uint component in OutCmpGroup_MemberIDs)
                                {
                                    decimal attenuation = 100000.0m;
                                    if (matrixCmd.UseAttenuation)
                                        attenuation = matrixCmd.Crosspoint.Attenuation;

                                    if (matrixCmd.Crosspoint.CrosspointType == 0) //disconnect
                                        _audioConfig.DeleteCrosspoint(data.InputChannelID, InCmp, component, OutcmpType, false, true);
                                    else if (_audioConfig.GetCrosspoint(data.InputChannelID, InCmp, component, OutcmpType) != null)
                                        _audioConfig.UpdateCrosspoint(data.InputChannelID, InCmp, component, OutcmpType, attenuation, (Common.Utahsystem.CrosspointType)(1), false, true);
                                    else//not active
                                        _audioConfig.AddCrosspoint(data.InputChannelID, InCmp, component, OutcmpType, attenuation, (Common.Utahsystem.CrosspointType)(1), false, true);
                                }
                            }
                            else if (matrixCmd.OutputGroupName == "")
                            {
                                // Only an input group is named: mirror of the branch above,
                                // pairing every input group member with the single output channel
                                // from the packet; the first input member supplies the routable
                                // type for all.
                                List<uint> InCmpGroup_MemberIDs = _kernel.GetSystemRoom().GetComponentGroup(matrixCmd.InputGroupName).MemberIDs;
                                Common.Utahsystem.RoutableType InCMPType = _kernel.GetSystemRoom().GetLogicalComponent(InCmpGroup_MemberIDs[0]).RoutableType;
                                Common.Utahsystem.RoutableType OutCMP = _kernel.GetSystemRoom().GetLogicalComponent(data.OutputChannelID).RoutableType;

                                foreach (uint component in InCmpGroup_MemberIDs)
                                {
                                    decimal attenuation = 100000.0m;
                                    if (matrixCmd.UseAttenuation)
                                        attenuation = matrixCmd.Crosspoint.Attenuation;
                                    if (matrixCmd.Crosspoint.CrosspointType == 0) //disconnect
                                        _audioConfig.DeleteCrosspoint(component, InCMPType, data.OutputChannelID, OutCMP, false, true);
                                    else if (_audioConfig.GetCrosspoint(component, InCMPType, data.OutputChannelID, OutCMP) != null)
                                        _audioConfig.UpdateCrosspoint(component, InCMPType, data.OutputChannelID, OutCMP, attenuation, (Common.Utahsystem.CrosspointType)(1), false, true);
                                    else//not active
                                        _audioConfig.AddCrosspoint(component, InCMPType, data.OutputChannelID, OutCMP, attenuation, (Common.Utahsystem.CrosspointType)(1), false, true);
                                }
                            }
                            else // none are null
                            {
                                // Both groups are named: every output member is paired with every
                                // input member, e.g. 2 outputs and 3 inputs give 6 crosspoints.
                                // Here the variable named InCmp holds the routable type of the
                                // first output member and is passed as the output type.
                                List<uint> OutCmpGroup_MemberIDs = _kernel.GetSystemRoom().GetComponentGroup(matrixCmd.OutputGroupName).MemberIDs;
                                Common.Utahsystem.RoutableType InCmp = _kernel.GetSystemRoom().GetLogicalComponent(OutCmpGroup_MemberIDs[0]).RoutableType;
                                foreach (uint component in OutCmpGroup_MemberIDs)
                                {
                                    // The input group's members and type are fetched again for
                                    // each output member; the result is the same on each pass
                                    // unless the room changes during the loop.
                                    List<uint> InCmpGroup_MemberIDs = _kernel.GetSystemRoom().GetComponentGroup(matrixCmd.InputGroupName).MemberIDs;
                                    Common.Utahsystem.RoutableType InCmpType = _kernel.GetSystemRoom().GetLogicalComponent(InCmpGroup_MemberIDs[0]).RoutableType;

                                    foreach (uint inComp in InCmpGroup_MemberIDs)
                                    {
                                        decimal attenuation = 100000.0m;
                                        if (matrixCmd.UseAttenuation)
                                            attenuation = matrixCmd.Crosspoint.Attenuation;
                                        if (matrixCmd.Crosspoint.CrosspointType == 0) //disconnect
                                            _audioConfig.DeleteCrosspoint(inComp, InCmpType, component, InCmp, false, true);
                                        else if (_audioConfig.GetCrosspoint(inComp, InCmpType, component, InCmp) != null)
                                            _audioConfig.UpdateCrosspoint(inComp, InCmpType, component, InCmp, attenuation, (Common.Utahsystem.CrosspointType)(1), false, true);
                                        else//not active
                                            _audioConfig.AddCrosspoint(inComp, InCmpType, component, InCmp, attenuation, (Common.Utahsystem.CrosspointType)(1), false, true);
                                    }
                                }
                            }

                            // Reached after any of the three group branches, but not after the
                            // single-crosspoint path or the duplicate skip.
                            if (GroupCommandProcessedEvt != null)
                                GroupCommandProcessedEvt();
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Takes action on one of the Channel Filter command classes.
        /// </summary>
        /// <param name="payloadType">the payload type</param>
        /// <param name="commandObject">the command object</param>
        /// <param name="ignoreSuccessStatus">Should be set only for incomingCallback: bypasses the SuccessStatus == true requirement. This
        /// means the UI will be changed, even if it may cause the values to quickly bounce (since they are not confirmed). Setting this to true
        /// allows a user to change a value, and immediately set it to something else, without a loss of data.</param>
        private void ApplyChannelFilterCmd(EPayloadType payloadType, object commandObject, bool ignoreSuccessStatus)
        {
            // System room used by the group paths to map member component IDs to routable objects
            // before finding their channels.
            PhysicalRoom sysRoom = _kernel.GetSystemRoom();
            IWChannel loopCh;

            switch (payloadType)
            {
                // Meter and presence updates require SuccessStatus regardless of
                // ignoreSuccessStatus; each entry is routed by its own location ID, and entries
                // whose channel is not found are skipped.
                case EPayloadType.MeterCmd:
                    var meter = commandObject as CMeterCmd;
                    if (meter != null && meter.SuccessStatus)
                    {
                        foreach (CMeter m in meter.Meter)
                        {
                            loopCh = _audioConfig.GetPropertyObject(m.LocationID);
                            if (loopCh != null)
                                loopCh.SetMeter(m);
                        }
                    }
                    break;
                case EPayloadType.AudioPresenceCmd:
                    var presence = commandObject as CAudioPresenceCmd;
                    if (presence != null && presence.SuccessStatus)
                    {
                        foreach (CAudioPresence a in presence.AudioPresence)
                        {
                            loopCh = _audioConfig.GetPropertyObject(a.LocationID);
                            if (loopCh != null)
                                loopCh.SetAudioPresence(a);
                        }
                    }
                    break;
                // Generic property write: the property type ID tells C1Packet.BytesToObject how to
                // turn the raw value bytes into the object passed to the channel.
                case EPayloadType.SetValue:

                    var setValueCmd = commandObject as CSetValue;
                    if (setValueCmd != null && (setValueCmd.SuccessStatus || ignoreSuccessStatus))
                    {
                        //No group
                        if (String.IsNullOrEmpty(setValueCmd.GroupName))
                        {
                            // A missing channel ends the whole method; nothing follows the switch,
                            // so this has the same effect as break.
                            IWChannel chPlugin = _audioConfig.GetPropertyObject(setValueCmd.LocationID);
                            if (chPlugin == null)
                                return;

                            // Sending is switched off on the channel only while the incoming value
                            // is written and switched back on afterwards; every write in this
                            // method is wrapped the same way.
                            chPlugin.AllowSendingCommands = false;
                            chPlugin.SetValue(setValueCmd.LocationID, setValueCmd.PropertyID, C1Packet.BytesToObject(setValueCmd.PropertyTypeID, setValueCmd.ValueArray));
                            chPlugin.AllowSendingCommands = true;
                            // Leaves the switch so the group path below is not run for an
                            // ungrouped command.
                            break;
                        }

                        //With group
                        List<uint> memberIDs = sysRoom.GetComponentGroup(setValueCmd.GroupName).MemberIDs;

                        // For a group, each member component ID is resolved to its routable object
                        // and then to its channel; members without a channel are skipped silently,
                        // so a group with none yields no change.
                        foreach (uint cmpID in memberIDs)
                        {
                            IWChannel chPlugin = _audioConfig.GetPropertyObject(sysRoom.GetIRoutableObject(cmpID));

                            if (chPlugin != null)
                            {
                                chPlugin.AllowSendingCommands = false;
                                // SetChannelId swaps the channel node of the command's location
                                // for the member's own channel node, so the same property lands on
                                // each member in turn.
                                chPlugin.SetValue(SetChannelId(setValueCmd.LocationID, chPlugin.LocationID), setValueCmd.PropertyID, C1Packet.BytesToObject(setValueCmd.PropertyTypeID, setValueCmd.ValueArray));
                                chPlugin.AllowSendingCommands = true;
                            }
                        }
                    }
                    break;
                case EPayloadType.ClearFilter:
                    var cClearFilter = commandObject as CClearFilter;

                    // Clearing a filter requires SuccessStatus even when ignoreSuccessStatus is
                    // set.
                    if (cClearFilter != null && cClearFilter.SuccessStatus)
                    {
                        if (String.IsNullOrEmpty(cClearFilter.GroupName))
                        {
                            IWChannel chPlugin = _audioConfig.GetPropertyObject(cClearFilter.LocationID);

                            if (chPlugin == null)
                                return;

                            chPlugin.AllowSendingCommands = false;
                            // A clear is expressed as setting the filter-type property to 0 at the
                            // command's location rather than as a separate call.
                            chPlugin.SetValue(cClearFilter.LocationID, (uint)EPropertyID.PropertyIDFilterType, 0);  //zero allows Model to update all filters as a clear"
                            chPlugin.AllowSendingCommands = true;
                            break;
                        }
                        else
                        {
                            // Same as the system room held in sysRoom, fetched again for this
                            // branch.
                            PhysicalRoom sysrm = _kernel.GetSystemRoom();
                            List<uint> memberIDs = sysrm.GetComponentGroup(cClearFilter.GroupName).MemberIDs;

                            foreach (uint cmpID in memberIDs)
                            {
                                IWChannel chPlugin = _audioConfig.GetPropertyObject(sysrm.GetIRoutableObject(cmpID));

                                if (chPlugin != null)
                                {
                                    chPlugin.AllowSendingCommands = false;
                                    // Each group member receives the same filter-type 0 write at
                                    // its own retargeted location.
                                    chPlugin.SetValue(SetChannelId(cClearFilter.LocationID, chPlugin.LocationID), (uint)EPropertyID.PropertyIDFilterType, 0);  //0 is expected to force refresh"
                                    chPlugin.AllowSendingCommands = true;
                                }
                            }
                            break;
                        }
                    }
                    break;
                case EPayloadType.CrossoverFilterCmd:
                    var crossover = commandObject as CCrossoverFilterCmd;

                    // Filter commands that follow share one shape: an ungrouped command writes to
                    // the channel at its location, a grouped one repeats the same writes for each
                    // member channel. In every case the filter type is written first and the
                    // enable flag last.
                    if (crossover != null && (crossover.SuccessStatus || ignoreSuccessStatus))
                    {
                        if (String.IsNullOrEmpty(crossover.GroupName))
                        {
                            IWChannel chPlugin = _audioConfig.GetPropertyObject(crossover.LocationID);

                            if (chPlugin == null)
                                return;

                            chPlugin.AllowSendingCommands = false;
                            // Crossover filters take their filter type from the command and also
                            // set frequency, slope and subtype.
                            chPlugin.SetValue(crossover.LocationID, (uint)EPropertyID.PropertyIDFilterType, crossover.Type);
                            chPlugin.SetValue(crossover.LocationID, (uint)EPropertyID.PropertyIDFrequency, crossover.Frequency);
                            chPlugin.SetValue(crossover.LocationID, (uint)EPropertyID.PropertyIDFilterSlope, crossover.Slope);
                            chPlugin.SetValue(crossover.LocationID, (uint)EPropertyID.PropertyIDFilterSubType, crossover.FilterSubType);
                            chPlugin.SetValue(crossover.LocationID, (uint)EPropertyID.PropertyIDFilterEnable, crossover.Enable);
                            chPlugin.AllowSendingCommands = true;
                        }
                        else
                        {
                            // The group member list is fetched fresh from the room on each
                            // command, so group membership changes are picked up without
                            // rebuilding this handler.
                            foreach (uint cmpID in sysRoom.GetComponentGroup(crossover.GroupName).MemberIDs)
                            {
                                IWChannel chPlugin = _audioConfig.GetPropertyObject(sysRoom.GetIRoutableObject(cmpID));

                                if (chPlugin != null)
                                {
                                    chPlugin.AllowSendingCommands = false;
                                    // SetChannelId is called before each write, but for one member
                                    // it returns the same location each time, since it only copies
                                    // that member's node.
                                    chPlugin.SetValue(SetChannelId(crossover.LocationID, chPlugin.LocationID), (uint)EPropertyID.PropertyIDFilterType, crossover.Type);
                                    chPlugin.SetValue(SetChannelId(crossover.LocationID, chPlugin.LocationID), (uint)EPropertyID.PropertyIDFrequency, crossover.Frequency);
                                    chPlugin.SetValue(SetChannelId(crossover.LocationID, chPlugin.LocationID), (uint)EPropertyID.PropertyIDFilterSlope, crossover.Slope);
                                    chPlugin.SetValue(SetChannelId(crossover.LocationID, chPlugin.LocationID), (uint)EPropertyID.PropertyIDFilterSubType, crossover.FilterSubType);
                                    chPlugin.SetValue(SetChannelId(crossover.LocationID, chPlugin.LocationID), (uint)EPropertyID.PropertyIDFilterEnable, crossover.Enable);
                                    chPlugin.AllowSendingCommands = true;
                                }
                            }
                        }
                    }
                    break;
                // Horn commands always write the CDHorn filter type, then frequency and enable; no
                // type is read from the command.
                case EPayloadType.HornFilterCmd:
                    var horn = commandObject as CHornFilterCmd;

                    if (horn != null && (horn.SuccessStatus || ignoreSuccessStatus))
                    {
                        if (String.IsNullOrEmpty(horn.GroupName))
                        {
                            IWChannel chPlugin = _audioConfig.GetPropertyObject(horn.LocationID);

                            if (chPlugin == null)
                                return;

                            chPlugin.AllowSendingCommands = false;
                            // The filter type is cast to byte, matching the type used for the
                            // fixed filter types of the notch and PEQ cases.
                            chPlugin.SetValue(horn.LocationID, (uint)EPropertyID.PropertyIDFilterType, (byte)EFilterType.CDHorn);
                            chPlugin.SetValue(horn.LocationID, (uint)EPropertyID.PropertyIDFrequency, horn.Frequency);
                            chPlugin.SetValue(horn.LocationID, (uint)EPropertyID.PropertyIDFilterEnable, horn.Enable);
                            chPlugin.AllowSendingCommands = true;
                        }
                        else
                        {
                            foreach (uint cmpID in sysRoom.GetComponentGroup(horn.GroupName).MemberIDs)
                            {
                                IWChannel chPlugin = _audioConfig.GetPropertyObject(sysRoom.GetIRoutableObject(cmpID));

                                if (chPlugin != null)
                                {
                                    chPlugin.AllowSendingCommands = false;
                                    chPlugin.SetValue(SetChannelId(horn.LocationID, chPlugin.LocationID), (uint)EPropertyID.PropertyIDFilterType, (byte)EFilterType.CDHorn);
                                    chPlugin.SetValue(SetChannelId(horn.LocationID, chPlugin.LocationID), (uint)EPropertyID.PropertyIDFrequency, horn.Frequency);
                                    chPlugin.SetValue(SetChannelId(horn.LocationID, chPlugin.LocationID), (uint)EPropertyID.PropertyIDFilterEnable, horn.Enable);
                                    chPlugin.AllowSendingCommands = true;
                                }
                            }
                        }
                    }
                    break;
                // Notch commands always write the Notch filter type, followed by frequency,
                // bandwidth and enable.
                case EPayloadType.NotchFilterCmd:
                    var notch = commandObject as CNotchFilterCmd;

                    if (notch != null && (notch.SuccessStatus || ignoreSuccessStatus))
                    {
                        if (String.IsNullOrEmpty(notch.GroupName))
                        {
                            IWChannel chPlugin = _audioConfig.GetPropertyObject(notch.LocationID);

                            if (chPlugin == null)
                                return;

                            chPlugin.AllowSendingCommands = false;
                            // Bandwidth applies to notch and PEQ writes; no other filter case here
                            // sets it.
                            chPlugin.SetValue(notch.LocationID, (uint)EPropertyID.PropertyIDFilterType, (byte)EFilterType.Notch);
                            chPlugin.SetValue(notch.LocationID, (uint)EPropertyID.PropertyIDFrequency, notch.Frequency);
                            chPlugin.SetValue(notch.LocationID, (uint)EPropertyID.PropertyIDFilterBandwidth, notch.Bandwidth);
                            chPlugin.SetValue(notch.LocationID, (uint)EPropertyID.PropertyIDFilterEnable, notch.Enable);
                            chPlugin.AllowSendingCommands = true;
                        }
                        else
                        {
                            foreach (uint cmpID in sysRoom.GetComponentGroup(notch.GroupName).MemberIDs)
                            {
                                IWChannel chPlugin = _audioConfig.GetPropertyObject(sysRoom.GetIRoutableObject(cmpID));

                                if (chPlugin != null)
                                {
                                    chPlugin.AllowSendingCommands = false;
                                    chPlugin.SetValue(SetChannelId(notch.LocationID, chPlugin.LocationID), (uint)EPropertyID.PropertyIDFilterType, (byte)EFilterType.Notch);
                                    chPlugin.SetValue(SetChannelId(notch.LocationID, chPlugin.LocationID), (uint)EPropertyID.PropertyIDFrequency, notch.Frequency);
                                    chPlugin.SetValue(SetChannelId(notch.LocationID, chPlugin.LocationID), (uint)EPropertyID.PropertyIDFilterBandwidth, notch.Bandwidth);
                                    chPlugin.SetValue(SetChannelId(notch.LocationID, chPlugin.LocationID), (uint)EPropertyID.PropertyIDFilterEnable, notch.Enable);
                                    chPlugin.AllowSendingCommands = true;
                                }
                            }
                        }
                    }
                    break;
                // Pass filters take their filter type from the command and set only frequency and
                // enable.
                case EPayloadType.PassFilterCmd:
                    var passFilter = commandObject as CPassFilterCmd;

                    if (passFilter != null && (passFilter.SuccessStatus || ignoreSuccessStatus))
                    {
                        if (String.IsNullOrEmpty(passFilter.GroupName))
                        {
                            IWChannel chPlugin = _audioConfig.GetPropertyObject(passFilter.LocationID);

                            if (chPlugin == null)
                                return;

                            chPlugin.AllowSendingCommands = false;
                            // The command's Type value is passed without conversion, unlike the
                            // fixed enum types that are cast to byte.
                            chPlugin.SetValue(passFilter.LocationID, (uint)EPropertyID.PropertyIDFilterType, passFilter.Type);
                            chPlugin.SetValue(passFilter.LocationID, (uint)EPropertyID.PropertyIDFrequency, passFilter.Frequency);
                            chPlugin.SetValue(passFilter.LocationID, (uint)EPropertyID.PropertyIDFilterEnable, passFilter.Enable);
                            chPlugin.AllowSendingCommands = true;
                        }
                        else
                        {
                            foreach (uint cmpID in sysRoom.GetComponentGroup(passFilter.GroupName).MemberIDs)
                            {
                                IWChannel chPlugin = _audioConfig.GetPropertyObject(sysRoom.GetIRoutableObject(cmpID));

                                if (chPlugin != null)
                                {
                                    chPlugin.AllowSendingCommands = false;
                                    chPlugin.SetValue(SetChannelId(passFilter.LocationID, chPlugin.LocationID), (uint)EPropertyID.PropertyIDFilterType, passFilter.Type);
                                    chPlugin.SetValue(SetChannelId(passFilter.LocationID, chPlugin.LocationID), (uint)EPropertyID.PropertyIDFrequency, passFilter.Frequency);
                                    chPlugin.SetValue(SetChannelId(passFilter.LocationID, chPlugin.LocationID), (uint)EPropertyID.PropertyIDFilterEnable, passFilter.Enable);
                                    chPlugin.AllowSendingCommands = true;
                                }
                            }
                        }
                    }
                    break;
                // PEQ commands always write the PEQ filter type, then frequency, gain, bandwidth
                // and enable: the largest set of properties among the filter cases.
                case EPayloadType.PeqFilterCmd:
                    var peqFilter = commandObject as CPeqFilterCmd;

                    if (peqFilter != null && (peqFilter.SuccessStatus || ignoreSuccessStatus))
                    {
                        if (String.IsNullOrEmpty(peqFilter.GroupName))
                        {
                            IWChannel chPlugin = _audioConfig.GetPropertyObject(peqFilter.LocationID);

                            if (chPlugin == null)
                                return;

                            chPlugin.AllowSendingCommands = false;
                            // Gain is written for PEQ and shelving filters only.
                            chPlugin.SetValue(peqFilter.LocationID, (uint)EPropertyID.PropertyIDFilterType, (byte)EFilterType.PEQ);
                            chPlugin.SetValue(peqFilter.LocationID, (uint)EPropertyID.PropertyIDFrequency, peqFilter.Frequency);
                            chPlugin.SetValue(peqFilter.LocationID, (uint)EPropertyID.PropertyIDFilterGain, peqFilter.FilterGain);
                            chPlugin.SetValue(peqFilter.LocationID, (uint)EPropertyID.PropertyIDFilterBandwidth, peqFilter.Bandwidth);
                            chPlugin.SetValue(peqFilter.LocationID, (uint)EPropertyID.PropertyIDFilterEnable, peqFilter.Enable);
                            chPlugin.AllowSendingCommands = true;
                        }
                        else
                        {
                            foreach (uint cmpID in sysRoom.GetComponentGroup(peqFilter.GroupName).MemberIDs)
                            {
                                IWChannel chPlugin = _audioConfig.GetPropertyObject(sysRoom.GetIRoutableObject(cmpID));

                                if (chPlugin != null)
                                {
                                    chPlugin.AllowSendingCommands = false;
                                    chPlugin.SetValue(SetChannelId(peqFilter.LocationID, chPlugin.LocationID), (uint)EPropertyID.PropertyIDFilterType, (byte)EFilterType.PEQ);
                                    chPlugin.SetValue(SetChannelId(peqFilter.LocationID, chPlugin.LocationID), (uint)EPropertyID.PropertyIDFrequency, peqFilter.Frequency);
                                    chPlugin.SetValue(SetChannelId(peqFilter.LocationID, chPlugin.LocationID), (uint)EPropertyID.PropertyIDFilterGain, peqFilter.FilterGain);
                                    chPlugin.SetValue(SetChannelId(peqFilter.LocationID, chPlugin.LocationID), (uint)EPropertyID.PropertyIDFilterBandwidth, peqFilter.Bandwidth);
                                    chPlugin.SetValue(SetChannelId(peqFilter.LocationID, chPlugin.LocationID), (uint)EPropertyID.PropertyIDFilterEnable, peqFilter.Enable);
                                    chPlugin.AllowSendingCommands = true;
                                }
                            }
                        }
                    }
                    break;
                // Shelving filters take their type from the command and set frequency, gain and
                // enable, but no bandwidth.
                case EPayloadType.ShelvingFilterCmd:
                    var sFilter = commandObject as CShelvingFilterCmd;

                    if (sFilter != null && (sFilter.SuccessStatus || ignoreSuccessStatus))
                    {
                        if (String.IsNullOrEmpty(sFilter.GroupName))
                        {
                            IWChannel chPlugin = _audioConfig.GetPropertyObject(sFilter.LocationID);

                            if (chPlugin == null)
                                return;

                            chPlugin.AllowSendingCommands = false;
                            // Same write order as the other filter cases: type, frequency, gain,
                            // then enable.
                            chPlugin.SetValue(sFilter.LocationID, (uint)EPropertyID.PropertyIDFilterType, sFilter.Type);
                            chPlugin.SetValue(sFilter.LocationID, (uint)EPropertyID.PropertyIDFrequency, sFilter.Frequency);
                            chPlugin.SetValue(sFilter.LocationID, (uint)EPropertyID.PropertyIDFilterGain, sFilter.FilterGain);
                            chPlugin.SetValue(sFilter.LocationID, (uint)EPropertyID.PropertyIDFilterEnable, sFilter.Enable);
                            chPlugin.AllowSendingCommands = true;
                        }
                        else
                        {
                            foreach (uint cmpID in sysRoom.GetComponentGroup(sFilter.GroupName).MemberIDs)
                            {
                                IWChannel chPlugin = _audioConfig.GetPropertyObject(sysRoom.GetIRoutableObject(cmpID));

                                if (chPlugin != null)
                                {
                                    chPlugin.AllowSendingCommands = false;
                                    chPlugin.SetValue(SetChannelId(sFilter.LocationID, chPlugin.LocationID), (uint)EPropertyID.PropertyIDFilterType, sFilter.Type);
                                    chPlugin.SetValue(SetChannelId(sFilter.LocationID, chPlugin.LocationID), (uint)EPropertyID.PropertyIDFrequency, sFilter.Frequency);
                                    chPlugin.SetValue(SetChannelId(sFilter.LocationID, chPlugin.LocationID), (uint)EPropertyID.PropertyIDFilterGain, sFilter.FilterGain);
                                    chPlugin.SetValue(SetChannelId(sFilter.LocationID, chPlugin.LocationID), (uint)EPropertyID.PropertyIDFilterEnable, sFilter.Enable);
                                    chPlugin.AllowSendingCommands = true;
                                }
                            }
                        }
                    }
                    break;
                // Volume/mute payloads take no action here, and IncomingCmdHandler does not route
                // this type to the method.
                case EPayloadType.VolMuteCmd:
                    break;
            }
        }

        /// <summary>
        /// Sets an input or output crosspoints channel ID when dealing with filters
        /// </summary>
        /// <param name="setValueLocationId">location ID we want to change</param>
        /// <param name="channelLocationId">locationID we will take the channel from</param>
        /// <returns></returns>
        private static CLocationID SetChannelId(CLocationID setValueLocationId, CLocationID channelLocationId)
        {
            // Both location IDs need at least two nodes; otherwise the first argument is returned
            // unchanged.
            if (setValueLocationId != null && channelLocationId != null && setValueLocationId.Count >= 2 && channelLocationId.Count >= 2)
            {
                // Copies node 1's object ID and type from the channel into the command's location
                // and keeps every other node. For example, nodes [device, channel 3, filter 2]
                // with a channel at [device, channel 7] become [device, channel 7, filter 2].
                setValueLocationId.IDNode[1].ObjectID = channelLocationId.IDNode[1].ObjectID;
                setValueLocationId.IDNode[1].Type = channelLocationId.IDNode[1].Type;
            }
            // The passed object itself is changed and returned, so after a group loop the
            // command's LocationID points at the last member that was processed.
            return setValueLocationId;
        }

        /// <summary>
        /// Kernel type reported by this base handler; subclasses may override it to report a
        /// different type.
        /// </summary>
        public virtual Common.Utahsystem.KernelType GetKernelType()
        {
            return Common.Utahsystem.KernelType.AUDIO_DSP;
        }
    }
}
