/*
 * Keeps a room's macros in step when an audio group is renamed, and converts macro commands
 * between their binary and text forms. The check pass and the rename pass both decode each binary
 * command with Common.Helpers.Decoder.CommandDecoder and compare the group per payload type. They
 * then scan the macro's text commands with the whole-name pattern from WholeName. GetCmdFromMacro
 * and SetCmdInMacro read and write BinaryCommands and Commands at the same index.
 * EnumerableICmdViewModelToString walks command view-model tokens in order and joins them into one
 * command line, carrying state from each token to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common.Helpers;
using static Common.Utahsystem;
using MacroCommand.CommandComposite;
using MacroCommand.ViewModel;
using Model;
using Model.Interfaces;
using IxteLix;
using IxteLix.Constants;
using RoomRWrappers.Helper;
using PriveVel;
using System.Text.RegularExpressions;
using System.Globalization;

namespace MacroCommand.Utils
{
    /// <summary>
    /// helper class to update the macro command when audio group name is changed from system tree group editor
    /// </summary>
    public class CmdVMHelper
    {
        /// <summary>
        /// Check updated group name in macros command
        /// </summary>
        /// <param name="macrolist">Room Macro List</param>
        /// <param name="groupId">Group Id of group which group name has been updated</param>
        /// <param name="groupName">Updated Group Name</param>
        /// <returns>boolean </returns>
        public static bool CheckMacrosforGroupNameUpdate(IEnumerable<Model.Macro> macrolist, uint groupId, string groupName)
        {
            // Starts false, so an empty macro list returns false.
            bool haveMacros = false;
            // Every macro is checked even after a match is found; the result is true when at least
            // one macro refers to the group.
            foreach (var macro in macrolist)
            {

                if (HaveMacroNeedsUpdateForGroups(macro, groupId, groupName))
                {
                    haveMacros = true;
                }

            }

            return haveMacros;
        }

        /// <summary>
        /// Check updated group name in macros command
        /// </summary>
        /// <param name="m">Macro object whose commands are checked</param>
        /// <param name="groupId">Group Id of group which group name has been updated</param>
        /// <param name="groupName">Updated Group Name</param>
        public static bool HaveMacroNeedsUpdateForGroups(Macro m, uint groupId, string groupName)
        {
            // Set by any match and never cleared, so one matching command anywhere makes the
            // result true; the binary pass and the text pass below both always run.
            bool bHaveUpdate = false;

            foreach (IxteLix.CCommand command in m.BinaryCommands)
            {

                // Decoding yields a pair of payload type and payload object; a null result means
                // the command was not decoded, so it is skipped here and only the text pass can
                // still match it.
                var commandContent = Common.Helpers.Decoder.CommandDecoder(command);

                if (commandContent != null)
                {
                    EPayloadType commandType = commandContent.Item1;
                    switch (commandType)
                    {
                        // GetValue is matched by group id, compared on GroupID; the other cases
                        // are matched by name.
                        case EPayloadType.GetValue:
                            var getValue = commandContent.Item2 as CGetValue;
                            if (getValue != null && getValue.GroupID == groupId)
                            {
                                bHaveUpdate = true;
                            }
                            break;
                        // Names are compared with ==, which is exact and case-sensitive, so "Zone"
                        // does not match "zone".
                        case EPayloadType.SetValue:
                            var setValue = commandContent.Item2 as CSetValue;
                            if (setValue != null && setValue.GroupName == groupName)
                            {
                                bHaveUpdate = true;
                            }
                            break;

                        // The payload decodes to CMatrixCmd. A match on either the input side or
                        // the output side counts.
                        case EPayloadType.MatrixCmd:
                            //Check for Connect Matrix command with group name
                            var matrixCmd = commandContent.Item2 as CMatrixCmd;
                            if (matrixCmd != null)
                            {
                                // Need to update the group name in macro if group name matches with updated group name from Audio Tab
                                if (matrixCmd.InputGroupName == groupName || matrixCmd.OutputGroupName == groupName)
                                    bHaveUpdate = true;
                            }
                            break;

                        //Check for filter commands - 
                        //1. ShelvingFilter
                        //2. PEQFilter
                        //3. PassFilter
                        //4. NotchFilter
                        //5. HornFilter
                        //6. CrossoverFilter
                        //each of these filters have GroupName property
                        case EPayloadType.ShelvingFilterCmd:
                            // Each filter case casts the payload to its own type with as; a
                            // payload of another type gives null and counts as no match.
                            var cmd = commandContent.Item2 as CShelvingFilterCmd;
                            if (cmd != null && cmd.GroupName == groupName)
                            {
                                bHaveUpdate = true;
                            }
                            break;
                        case EPayloadType.PeqFilterCmd:
                            var cmdPEQ = commandContent.Item2 as CPeqFilterCmd;
                            if (cmdPEQ != null && cmdPEQ.GroupName == groupName)
                            {
                                bHaveUpdate = true;
                            }
                            break;
                        case EPayloadType.PassFilterCmd:
                            var cmdPass = commandContent.Item2 as CPassFilterCmd;
                            if (cmdPass != null && cmdPass.GroupName == groupName)
                            {
                                bHaveUpdate = true;
                            }
                            break;
                        case EPayloadType.NotchFilterCmd:
                            var cmdNotch = commandContent.Item2 as CNotchFilterCmd;
                            if (cmdNotch != null && cmdNotch.GroupName == groupName)
                            {
                                bHaveUpdate = true;
                            }
                            break;
                        case EPayloadType.HornFilterCmd:
                            var cmdHorn = commandContent.Item2 as CHornFilterCmd;
                            if (cmdHorn != null && cmdHorn.GroupName == groupName)
                            {
                                bHaveUpdate = true;
                            }
                            break;
                        case EPayloadType.CrossoverFilterCmd:
                            var cmdCross = commandContent.Item2 as CCrossoverFilterCmd;
                            if (cmdCross != null && cmdCross.GroupName == groupName)
                            {
                                bHaveUpdate = true;
                            }
                            break;

                        // Payload types not listed here never match in the binary pass.
                        default:
                            break;

                    }
                }
            }

            //Fallback check if command type is not found or command's payload type getter is not added.
            for (int index = 0; index < m.Commands.Count(); index++)
            {
                // This is a case-sensitive test for the whole name, so a name such as "Zone" does
                // not match text containing only "Zone2".
                if (Regex.IsMatch(m.Commands[index], WholeName(groupName)))
                {
                    // Text commands are tested with the same whole-name pattern the rename pass
                    // uses, so a text command flagged here is one that the rename pass also
                    // rewrites.
                    bHaveUpdate = true;
                }
            }

            return bHaveUpdate;
        }


        /// <summary>
        /// Renames a group inside one macro, in place. Each binary command whose decoded payload
        /// carries the old name is re-encoded with the new name and written back at its index. Then
        /// whole-name occurrences in the text commands are replaced. Names are compared exactly, so
        /// the old name must be spelled as it is stored.
        /// </summary>
        public static void UpdateGroupNameInMacroCommands(Macro m, uint groupId, string oldGroupName, string newGroupName)
        {
            // Holds the re-encoded packet for the current command; it stays null when nothing
            // matched, and the command is then left untouched.
            C1Packet.SPacket? updatedPacket;
            // Indexing, rather than foreach, lets a re-encoded command be written back in place.
            for (int index = 0; index < m.BinaryCommands.Count(); index++)
            {
                // Reset on each pass so a packet built for an earlier command is not written over
                // a later one.
                updatedPacket = null;

                // This command decoder will convert the command to the detemined data type
                var commandContent = Common.Helpers.Decoder.CommandDecoder(m.BinaryCommands[index]);

                if (commandContent != null)
                {
                    EPayloadType commandType = commandContent.Item1;
                    switch (commandType)
                    {
                        // GetValue commands are matched by id, so a rename leaves them as they
                        // are.
                        case EPayloadType.GetValue:
                            break;
                        case EPayloadType.SetValue:
                            var setValue = commandContent.Item2 as CSetValue;
                            // The decoded object is changed and then serialized with
                            // GetPacketData; the macro sees the change only once the packet is
                            // written back below.
                            if (setValue != null && setValue.GroupName == oldGroupName)
                            {
                                setValue.GroupName = newGroupName;
                                updatedPacket = setValue.GetPacketData();
                            }
                            break;

                        case EPayloadType.MatrixCmd:
                            //Check for Connect Matrix command with group name
                            var matrixCmd = commandContent.Item2 as CMatrixCmd;
                            // Input is tested before output with else if: when both sides are
                            // named "Zone" and the new name is "Hall", only the input becomes
                            // "Hall" in this pass.
                            if (matrixCmd != null)
                            {
                                // Need to update the group name in macro if group name matches with updated group name from Audio Tab
                                if (matrixCmd.InputGroupName == oldGroupName)
                                {
                                    matrixCmd.InputGroupName = newGroupName;
                                }
                                else if (matrixCmd.OutputGroupName == oldGroupName)
                                {
                                    matrixCmd.OutputGroupName = newGroupName;
                                }
                                // A packet is built for every decoded matrix command, so each one
                                // is written back even when neither side matched.
                                updatedPacket = matrixCmd.GetPacketData();
                            }
                            break;

                        //Check for filter commands - 
                        //1. ShelvingFilter
                        //2. PEQFilter
                        //3. PassFilter
                        //4. NotchFilter
                        //5. HornFilter
                        //6. CrossoverFilter
                        //each of these filters have GroupName property
                        case EPayloadType.ShelvingFilterCmd:
                            // Each filter case follows the same steps: match on the old name, set
                            // the new one, then re-encode.
                            var cmd = commandContent.Item2 as CShelvingFilterCmd;
                            if (cmd != null && cmd.GroupName == oldGroupName)
                            {
                                cmd.GroupName = newGroupName;
                                updatedPacket = cmd.GetPacketData();
                            }
                            break;
                        case EPayloadType.PeqFilterCmd:
                            var cmdPEQ = commandContent.Item2 as CPeqFilterCmd;
                            if (cmdPEQ != null && cmdPEQ.GroupName == oldGroupName)
                            {
                                cmdPEQ.GroupName = newGroupName;
                                updatedPacket = cmdPEQ.GetPacketData();
                            }
                            break;
                        case EPayloadType.PassFilterCmd:
                            var cmdPass = commandContent.Item2 as CPassFilterCmd;
                            if (cmdPass != null && cmdPass.GroupName == oldGroupName)
                            {
                                cmdPass.GroupName = newGroupName;
                                updatedPacket = cmdPass.GetPacketData();
                            }
                            break;
                        case EPayloadType.NotchFilterCmd:
                            var cmdNotch = commandContent.Item2 as CNotchFilterCmd;
                            if (cmdNotch != null && cmdNotch.GroupName == oldGroupName)
                            {
                                cmdNotch.GroupName = newGroupName;
                                updatedPacket = cmdNotch.GetPacketData();
                            }
                            break;
                        case EPayloadType.HornFilterCmd:
                            var cmdHorn = commandContent.Item2 as CHornFilterCmd;
                            if (cmdHorn != null && cmdHorn.GroupName == oldGroupName)
                            {
                                cmdHorn.GroupName = newGroupName;
                                updatedPacket = cmdHorn.GetPacketData();
                            }
                            break;
                        case EPayloadType.CrossoverFilterCmd:
                            var cmdCross = commandContent.Item2 as CCrossoverFilterCmd;
                            if (cmdCross != null && cmdCross.GroupName == oldGroupName)
                            {
                                cmdCross.GroupName = newGroupName;
                                updatedPacket = cmdCross.GetPacketData();
                            }
                            break;

                        default:

                            break;

                    }

                    // Only commands with a re-encoded packet are replaced; the packet is turned
                    // back into a CCommand at the same index, so the list keeps its order and
                    // length.
                    if (updatedPacket.HasValue)
                    {
                        m.BinaryCommands[index] = RoomRWrappers.Helper.SPacketHelpers.SPacketToCComand(updatedPacket.Value);
                    }
                }
            }



            // The text commands are renamed in their own pass, independently of the binary ones
            // above.
            for (int index = 0; index < m.Commands.Count(); index++)
            {
                // Null, empty or whitespace-only entries are skipped and left as they are.
                if (!string.IsNullOrWhiteSpace(m.Commands[index]))
                {
                    // The old name is escaped, so characters such as '.' or '(' match literally.
                    // '$' in the new name is doubled so it is not read as a group reference: "Mix
                    // $1" becomes the replacement "Mix $$1" and is written as "Mix $1". Every
                    // occurrence of the whole name is replaced, but not one inside a longer name.
                    m.Commands[index] = Regex.Replace(m.Commands[index], WholeName(oldGroupName), newGroupName.Replace("$", "$$"));
                }
            }
        }

        /// <summary>
        /// Returns the display text of one macro command, passing the binary form and the stored
        /// text found at the same index.
        /// </summary>
        public static string GetCmdFromMacro(Macro m, int cmdIndex, IRoomResources roomResources)
        {
            CCommand binCmd = m.BinaryCommands[cmdIndex];
            return GetStringCmd(roomResources, binCmd, m.Commands[cmdIndex]);
        }

        /// <summary>
        /// Translates the binary form with CmdTranslator.BinaryCmdToString when it has command data
        /// and a positive CmdLength; otherwise it returns the stored text unchanged, which may
        /// itself be null or empty.
        /// </summary>
        public static string GetStringCmd(IRoomResources roomResources, CCommand binCmd, string strCmd)
        {
            if (binCmd != null && binCmd.Cmd != null && binCmd.CmdLength > 0)
            {
                // Prefer binary command, if command available
                return CmdTranslator.BinaryCmdToString(binCmd, roomResources);
            }
            else
            {
                // Backup, Old macro command shows this view.
                return strCmd;
            }
        }

        /// <summary>
        /// Writes one command at cmdIndex in both forms: the text is stored as given, then
        /// translated for the given platform and editor, and the binary slot gets either the
        /// translation or an empty CCommand.
        /// </summary>
        public static void SetCmdInMacro(Macro m, int cmdIndex, IRoomResources roomResources, string strCmd, UtahPlatforms platform, CmdEditorSupported editor)
        {
            // The text is stored before translation, so it is kept even when translation gives
            // nothing usable.
            m.Commands[cmdIndex] = strCmd;

            CCommand bCmd = CmdTranslator.ToCCommand(strCmd, roomResources, null, platform, editor);
            if (bCmd != null && bCmd.Cmd != null && bCmd.CmdLength > 0)
            {
                m.BinaryCommands[cmdIndex] = new CCommand(bCmd);
            }
            else
            {
                // A failed or empty translation still puts an entry at the index, so the binary
                // and text lists stay aligned and no earlier binary command is left behind.
                m.BinaryCommands[cmdIndex] = new CCommand();
            }
        }



        /// <summary>
        /// Builds one command line from the view-model tokens, in order. Each token is written with
        /// a leading space unless it joins the previous one. An object after a group or an object
        /// is joined with '.'. A property after a value, or after another property in a
        /// multiple-property command, is joined with ", ". Example: a command token, then group
        /// "Zone", then object "gain" give the command text followed by " Zone.gain".
        /// </summary>
        public static string EnumerableICmdViewModelToString(IEnumerable<ICmdViewModel> cmdData, UtahPlatforms platform, CmdEditorSupported editor)
        {
            // Gives the per-noun capabilities of each command id for this platform and editor
            // pair.
            PlatformEditorCmdCapability platformCmdCap = new PlatformEditorCmdCapability(platform, editor);
            const string enFormCulture = @"en-US";
            CultureInfo enUs = new CultureInfo(enFormCulture, true);
            StringBuilder sb = new StringBuilder();
            // The token handled on the previous step; it decides whether the next object or
            // property is joined to it.
            AbstractCmdComponent previousObject = null;
            // Once true, objects are no longer joined with '.', so each location stays a separate
            // space-separated word; this flag, the next one and cmdCap are not reset inside the
            // loop and carry over to later tokens.
            bool isLocationSpecified = false;
            // When true, a property right after another property is joined with ", ".
            bool isMultiplePropertyCommand = false;
            ICommandCapability cmdCap = null;
            TimpCmdNouns nounEnum = TimpCmdNouns.None;
            Dictionary<TimpCmdNouns, ICommandCapability> dictPropCapsPerNoun = null;

            foreach (ICmdViewModel cmdViewModel in cmdData)
            {
                AbstractCmdComponent currentObject = cmdViewModel as AbstractCmdComponent;
                CmdPropertyData cmdPropertyDataVM = cmdViewModel as CmdPropertyData;
                CmdMultiSelectData cmdMultiSelectDataVM = cmdViewModel as CmdMultiSelectData;
                ValueLeaf cmdValueLeaf = cmdViewModel as ValueLeaf;
                // A multi-select entry stands for its selected value; with nothing selected, the
                // later checks and the direct cast above decide the token.
                if (cmdMultiSelectDataVM != null && cmdMultiSelectDataVM.SelectedValue != null)
                {
                    currentObject = cmdMultiSelectDataVM.SelectedValue;
                }
                else if (cmdValueLeaf != null)
                {
                    currentObject = cmdValueLeaf;
                }
                else if (cmdPropertyDataVM != null)
                {
                    // A property entry stands for its Value; when that is null, nothing is written
                    // for the entry.
                    currentObject = cmdPropertyDataVM.Value;
                }

                if (currentObject != null)
                {
                    CommandTokenType thisTokenType = currentObject.TokenType;

                    switch (thisTokenType)
                    {
                        case CommandTokenType.COMMAND:
                            {
                                CmdComposite cmdObj = currentObject as CmdComposite;
                                if (cmdObj != null)
                                {
                                    // The command word is written first, and then its noun and
                                    // capabilities are looked up.
                                    sb.AppendFormat(enUs, " {0}", (currentObject).ToString());

                                    // The command id picks the noun (matrix, route or none) whose
                                    // capabilities decide how later objects and properties are
                                    // joined.
                                    nounEnum = WhichNoun(cmdObj.CommandId);
                                    dictPropCapsPerNoun = platformCmdCap.GetCommandCapabilities(cmdObj.CommandId);
                                    if (dictPropCapsPerNoun != null && dictPropCapsPerNoun.ContainsKey(nounEnum))
                                    {
                                        cmdCap = dictPropCapsPerNoun[nounEnum];
                                    }
                                    // Multi-location takes precedence; multiple properties are
                                    // only turned on when the capability is not multi-location.
                                    if (cmdCap != null)
                                    {
                                        if (cmdCap.MultiLocation == true)
                                        {
                                            isLocationSpecified = true;
                                        }
                                        else if(cmdCap.AllowMultipleProperties == true)
                                        {
                                            isMultiplePropertyCommand = true;
                                        }
                                    }
                                }
                            }
                            break;
                        case CommandTokenType.CMDNOUN:
                            {
                                CmdNoun cmdNounObj = currentObject as CmdNoun;
                                if (cmdNounObj != null)
                                {
                                    sb.AppendFormat(enUs, " {0}", (currentObject).ToString());
                                    // Only the noun "route" changes any state; other noun names
                                    // are just written.
                                    switch (cmdNounObj.Name)
                                    {
                                        case "route":
                                            // Reads the route capabilities from the dictionary
                                            // filled by the preceding command token.
                                            cmdCap = dictPropCapsPerNoun[TimpCmdNouns.route];
                                            if (cmdCap != null && cmdCap.MultiLocation == true)
                                            {
                                                isLocationSpecified = true;
                                            }
                                            else if (cmdCap != null && cmdCap.AllowMultipleProperties)
                                            {
                                                isMultiplePropertyCommand = true;
                                            }
                                            // Location mode ends up on after a route noun
                                            // whichever branch ran above, so later objects are
                                            // space separated.
                                            isLocationSpecified = true;
                                            break;
                                    }
                                }
                            }
                            break;
                        case CommandTokenType.GROUP:
                            {
                                // Group names are always space separated; it is the objects after
                                // them that join with '.'.
                                sb.AppendFormat(enUs, " {0}", (currentObject).ToString());
                            }
                            break;
                        case CommandTokenType.OBJECT:
                            {
                                // Objects chain to a preceding group or object only when location
                                // mode is off: group "Zone" followed by objects "Out" and "gain"
                                // gives " Zone.Out.gain".
                                if (previousObject != null && isLocationSpecified == false)
                                {
                                    if (previousObject.TokenType == CommandTokenType.GROUP ||
                                        previousObject.TokenType == CommandTokenType.OBJECT)
                                    {
                                        sb.AppendFormat(enUs, ".{0}", (currentObject).ToString());
                                        // This break leaves the switch early, skipping the
                                        // space-separated write below.
                                        break;
                                    }
                                }

                                sb.AppendFormat(enUs, " {0}", (currentObject).ToString());
                            }
                            break;
                        case CommandTokenType.PROPERTY:
                            {
                                // In a multiple-property command, consecutive properties form a
                                // comma list such as " gain, mute".
                                if (isMultiplePropertyCommand == true && previousObject != null)
                                {
                                    if (previousObject.TokenType == CommandTokenType.PROPERTY)
                                    {
                                        sb.AppendFormat(enUs, ", {0}", (currentObject).ToString());
                                        break;
                                    }
                                }
                                if (previousObject != null)
                                {
                                    // A property after a value starts the next property and value
                                    // pair, so "gain", 3, then "mute" gives " gain 3, mute".
                                    if (previousObject.TokenType == CommandTokenType.STRINGVALUE ||
                                        previousObject.TokenType == CommandTokenType.INTEGERVALUE ||
                                        previousObject.TokenType == CommandTokenType.DECIMALVALUE ||
                                        previousObject.TokenType == CommandTokenType.ENUMVALUE ||
                                        previousObject.TokenType == CommandTokenType.FLOATVALUE)
                                    {
                                        sb.AppendFormat(enUs, ", {0}", (currentObject).ToString());
                                        break;
                                    }
                                }
                                // A property that is not joined is written by its DisplayName,
                                // while joined properties use ToString.
                                sb.AppendFormat(enUs, " {0}", currentObject.DisplayName);
                                break;
                            }
                        case CommandTokenType.STRINGVALUE:
                        case CommandTokenType.ID:
                        case CommandTokenType.ROUTETYPE:
                        case CommandTokenType.AUDIOCONFIG:
                            {
                                // Strings, ids, route types and audio configurations are written
                                // as their own text after a space.
                                sb.AppendFormat(enUs, " {0}", (currentObject).ToString());
                            }
                            break;
                        case CommandTokenType.INTEGERVALUE:
                            {
                                sb.AppendFormat(enUs, " {0}", (currentObject).ToString());
                            }
                            break;
                        case CommandTokenType.FLOATVALUE:
                            {
                                // A decimal leaf is written with its own precision as an "F"
                                // format: Value 3.14159 with Precision 2 gives "F2" and " 3.14".
                                GenericIntergalTypeLeaf<decimal> floatTypeObj = currentObject as GenericIntergalTypeLeaf<decimal>;

                                if (floatTypeObj != null)
                                {
                                    sb.AppendFormat(" {0}", floatTypeObj.Value.ToString("F"
                                        + floatTypeObj.Precision.ToString(), enUs));

                                }
                                else
                                {
                                    //cuting to three believable digits
                                    sb.AppendFormat(" {0}", Convert.ToDecimal((currentObject).ToString()).ToString(@"F3", enUs));
                                }

                            }
                            break;
                        case CommandTokenType.DECIMALVALUE:
                            {
                                // Formatted the same way as floats; without a typed leaf, the
                                // token's text is parsed and written with three decimals, so a
                                // parsed 0.5 becomes " 0.500".
                                GenericIntergalTypeLeaf<decimal> decimalTypeObj = currentObject as GenericIntergalTypeLeaf<decimal>;

                                if (decimalTypeObj != null)
                                {
                                    sb.AppendFormat(" {0}", decimalTypeObj.Value.ToString("F"
                                        + decimalTypeObj.Precision.ToString(), enUs));

                                }
                                else
                                {
                                    //cuting to three believable digits
                                    sb.AppendFormat(" {0}", Convert.ToDecimal((currentObject).ToString()).ToString(@"F3", enUs));
                                }
                            }
                            break;
                        case CommandTokenType.ENUMVALUE:
                            {
                                EnumerationValueLeaf enumObj = currentObject as EnumerationValueLeaf;
                                // An enumeration token with no selection writes nothing; the break
                                // only leaves the switch.
                                if (enumObj.SelectedEnum == null || enumObj.SelectedEnum == null)
                                {
                                    break;
                                }
                                sb.AppendFormat(enUs, " {0}", enumObj.SelectedEnum.ToString());
                            }
                            break;
                        case CommandTokenType.MESSAGE:
                            {
                                MessageLeaf messageObj = currentObject as MessageLeaf;
                                if (messageObj != null)
                                {
                                    // Message text is written as stored, with no culture applied.
                                    sb.AppendFormat(" {0}", messageObj.Message);
                                }
                            }
                            break;
                    }
                }
                // Updated for every entry, including ones that resolved to no token, so such an
                // entry breaks any join with the token before it.
                previousObject = currentObject;
            }
            // Tokens that are not joined are prefixed with a space, so the text normally starts
            // with one.
            return sb.ToString();
        }

        /// <summary>
        /// A pattern for the group name standing alone, not inside a longer name: a group name holds
        /// only letters, digits and '_'.
        /// </summary>
        private static string WholeName(string groupName)
        {
            // The lookbehind and lookahead require that no letter, digit or underscore touches the
            // name on either side, without consuming those neighbours; Regex.Escape makes the name
            // literal. Example: "Zone" matches in "set Zone.gain" but not in "Zone_A".
            return "(?<!\\w)" + Regex.Escape(groupName) + "(?!\\w)";
        }

        /// <summary>
        /// Maps a command id to the noun whose capabilities apply: ConnectMatrix to Matrix, the
        /// three route commands to route, and anything else to None.
        /// </summary>
        private static TimpCmdNouns WhichNoun(TimpCommandId timpCommandId)
        {
            TimpCmdNouns noun = TimpCmdNouns.None;

            switch (timpCommandId)
            {
                case TimpCommandId.ConnectMatrix:
                    noun = TimpCmdNouns.Matrix;
                    break;
                case TimpCommandId.ROUTE:
                case TimpCommandId.RouteByName:
                case TimpCommandId.MuteRoute:
                    noun = TimpCmdNouns.route;
                    break;
                default:
                    noun = TimpCmdNouns.None;
                    break;
            }
            return noun;
        }
    }
}
