/*
 * Walks the parse tree of one command line in the command language and turns it into a single
 * protocol packet. Enter methods run first: they check each command against the platform and
 * editor capability table and record the accepted one in _commandId, resolve the location
 * identifier into _locationStr and a cached LocationData, and choose a filter type for filter
 * statements. Property pairs and property lists exit next, turning names and typed values into
 * byte arrays in _propertyNameValue. Each statement's Exit method then combines the recorded
 * command, location, properties and capability flags into a packet stored in _command. Every
 * problem goes to the error reporter, and Command returns null once any error has been reported.
 */
namespace MacroCommand {
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using Antlr4.Runtime.Misc;
    using Antlr4.Runtime.Tree;
    using System.Resources;
    using Common.Converters;
    using static Common.Utahsystem;
    using Model;
    using Model.Interfaces;
    using MacroCommand.Utils;
    using IxteLix;
    using RoomRWrappers;
    using RoomRWrappers.Helper;
    using Enumerations = RoomRWrappers.Enumerations;
    using PriveVel;
    /// <summary>
    /// Overly verbose name for a Parse Tree Listener based classificaion of the Ideal Command Language
    /// </summary>
    public class IdealCmdGrammarListener : IdealCmdGrammarBaseListener {
        /// <summary>
        /// Default c'tor for the listener does some house keeping for the framework and sets classwide variables to a
        /// default generic state.
        /// </summary>
        private IdealCmdGrammarListener() {
            _command = null;
            _propertyNameValue = new Dictionary<string, ValueData>();
            _locationData = new Dictionary<string, LocationData>();
        }

        /// <summary>
        /// Chained between the field-initialising constructor and the public one, so the
        /// dictionaries exist before the room model is stored. Being private, it cannot produce an
        /// instance without a capability table or an error reporter.
        /// </summary>
        private IdealCmdGrammarListener(IRoomResources roomModel)
            : this() {
            _roomModel = roomModel;
        }

        /// <summary>
        /// Builds the capability table for the platform and editor pair, which nearly every Enter
        /// and Exit method consults. A null reporter is replaced by a NullErrorReporter, so the
        /// many ReportError calls below need no null checks of their own.
        /// </summary>
        public IdealCmdGrammarListener(IRoomResources roomModel, IErrorReporter errorReporter, UtahPlatforms platform, CmdEditorSupported editor)
            : this(roomModel) {
            _cmdCap = new PlatformEditorCmdCapability(platform, editor);
            if (errorReporter == null) {
                _errorReporter = new NullErrorReporter();
            } else {
                _errorReporter = errorReporter;
            }
        }

        /// <summary>
        /// Determines if a problem occured during the walk
        /// </summary>
        public bool HasErrors { get { return _errorReporter != null && _errorReporter.Count > 0; } }
        /// <summary>
        /// Gets a list of the errors that were report d during the walk
        /// </summary>
        public IEnumerable<string> Errors { get { return new List<string>(_errorReporter.Errors); } }
        /// <summary>
        /// The command that resulted from the walk, or null if failure
        /// </summary>
        public C1Packet.SPacket? Command {
            get {
                // A packet built before a later error is still held in _command but is hidden
                // here. HasErrors counts every error the reporter holds, so one failed check
                // anywhere in the walk suppresses the packet.
                return (HasErrors) ? null : _command;
            }
        }
        #region OVERRIDDEN LISTENER METHODS
        /// <summary>
        /// Clears any earlier packet at the start of each statement, so a statement whose Exit
        /// method builds nothing leaves Command null. When the parser attached a recognition
        /// exception to the statement, the text of its first child is reported as an illegal
        /// command.
        /// </summary>
        public override void EnterCommand_stmt(IdealCmdGrammarParser.Command_stmtContext context) {
            _command = null;
            if (context.exception != null) {
                _errorReporter.ReportError("Illegal command {0}", context.children[0]);
            }
        }

        /// <summary>
        /// Operate on Power Commands
        /// </summary>
        /// <param name="context">The Restart command parse tree</param>
        public override void EnterRestart_stmt(IdealCmdGrammarParser.Restart_stmtContext context) {
            // IsAllowedCommand stores RESTART in _commandId only when the capability table allows
            // it; otherwise it reports InvalidCommand and _commandId keeps its previous value. The
            // packet itself is built in ExitRestart_stmt, which takes no arguments.
            IsAllowedCommand(TimpCommandId.RESTART);
        }

        public override void EnterRun_stmt(IdealCmdGrammarParser.Run_stmtContext context) {
            // Records RUN as the current command if allowed; the macro, preset or configuration
            // name is resolved later in ExitRun_stmt.
            IsAllowedCommand(TimpCommandId.RUN);
        }

        /// <summary>
        /// Handles Query Commands {Get}
        /// </summary>
        /// <param name="context">The Get command parse tree</param>
        public override void EnterQuery_cmd(IdealCmdGrammarParser.Query_cmdContext context) {
            // Records QUERY when allowed. ExitQuery_cmd later looks up the location noun
            // capability under whatever command this leaves in _commandId.
            IsAllowedCommand(TimpCommandId.QUERY);
        }

        /// <summary>
        /// Handles Set commands
        /// </summary>
        /// <param name="context">The Set command parse tree</param>
        public override void EnterSet_statment(IdealCmdGrammarParser.Set_statmentContext context) {
            // Records SET when allowed. The set sub-statements (filters, routes, property values)
            // read _commandId for their capability lookups, so this Enter must run before their
            // checks.
            IsAllowedCommand(TimpCommandId.SET);
        }

        public override void EnterSetfilter_stmt(IdealCmdGrammarParser.Setfilter_stmtContext context) {
            // Checks the filterlocation noun under the command already recorded in _commandId, so
            // it depends on an earlier Enter method in the walk having set it. A null capability
            // means that noun is not supported for the command and is reported as an error.
            if (_cmdCap.GetCommandNounCapabilty(_commandId, TimpCmdNouns.filterlocation) == null) {
                _errorReporter.ReportError("Unsupported command Set filter");
            }
        }

        public override void EnterFactoryrest_stmt(IdealCmdGrammarParser.Factoryrest_stmtContext context) {
            // Records FACTORYRESET when allowed; ExitFactoryrest_stmt builds a packet with no
            // arguments.
            IsAllowedCommand(TimpCommandId.FACTORYRESET);
        }

        public override void EnterWait_cmd(IdealCmdGrammarParser.Wait_cmdContext context) {
            // Records WAIT when allowed; the delay value is read and range-checked in
            // ExitWait_cmd.
            IsAllowedCommand(TimpCommandId.WAIT);
        }

        public override void EnterBandpass_stmt(IdealCmdGrammarParser.Bandpass_stmtContext context) {
            // The tokens are checked in the order all-pass, low-pass, high-pass, and the first one
            // present sets the filter type. This runs on entry, before the property pairs beneath
            // the statement exit, because ValueFromPropertyValueContext reads _filterType to
            // decide which filter type the property names belong to.
            if (!IsErrorNode(context.ALLPASS_TOK())) {
                CheckAndSetFilterType(FilterTypes.AllPass);
            } else if (!IsErrorNode(context.LOWPASS_TOK())) {
                CheckAndSetFilterType(FilterTypes.LowPass);
            } else if (!IsErrorNode(context.HIGHPASS_TOK())) {
                CheckAndSetFilterType(FilterTypes.HighPass);
            }
        }

        public override void EnterCrossover_stmt(IdealCmdGrammarParser.Crossover_stmtContext context) {
            // These are three separate checks rather than an else-if chain, so if more than one
            // token were present the last one checked would leave its type in _filterType.
            if (!IsErrorNode(context.BESSEL_TOK())) {
                CheckAndSetFilterType(FilterTypes.Bessel);
            }
            if (!IsErrorNode(context.BUTTERWORTH_TOK())) {
                CheckAndSetFilterType(FilterTypes.Butterworth);
            }
            if (!IsErrorNode(context.LINKWITZRILEY_TOK())) {
                CheckAndSetFilterType(FilterTypes.LinkWitzRiely);
            }
        }

        public override void EnterHorn_stmt(IdealCmdGrammarParser.Horn_stmtContext context) {
            // Horn, notch and PEQ statements have no sub-token, so the type is set directly;
            // CheckAndSetFilterType still falls back to None when the location does not accept
            // this filter type.
            CheckAndSetFilterType(FilterTypes.Horn);
        }

        public override void EnterNotch_stmt(IdealCmdGrammarParser.Notch_stmtContext context) {
            // Set on entry so the notch properties that follow (frequency, bandwidth, enable) are
            // typed against the notch filter's properties.
            CheckAndSetFilterType(FilterTypes.Notch);
        }

        public override void EnterPeq_stmt(IdealCmdGrammarParser.Peq_stmtContext context) {
            // Set on entry so the PEQ properties that follow (frequency, bandwidth, gain, enable)
            // are typed against the PEQ filter's properties.
            CheckAndSetFilterType(FilterTypes.Peq);
        }

        public override void EnterSetroute_stmt(IdealCmdGrammarParser.Setroute_stmtContext context) {
            // Like the set-filter check, this looks up the route noun under the command recorded
            // earlier in _commandId. A null capability is reported, and ExitSetroute_stmt repeats
            // the lookup to decide whether groups are allowed.
            if (_cmdCap.GetCommandNounCapabilty(_commandId, TimpCmdNouns.route) == null) {
                _errorReporter.ReportError("Unsupported command Set route");
            }
        }
        
        public override void EnterDelete_stmt(IdealCmdGrammarParser.Delete_stmtContext context) {
            // Records DELETE when allowed; ExitDelete_stmt builds a matrix packet that has source
            // and destination but no route type or attenuation.
            IsAllowedCommand(TimpCommandId.DELETE);
        }
        
        public override void EnterDisable_stmt(IdealCmdGrammarParser.Disable_stmtContext context) {
            // Records DISABLE when allowed; only the route form of the statement builds a packet
            // in ExitDisable_stmt.
            IsAllowedCommand(TimpCommandId.DISABLE);
        }
        
        public override void EnterEnable_stmt(IdealCmdGrammarParser.Enable_stmtContext context) {
            // Records ENABLE when allowed; ExitEnable_stmt builds the route form with a non-gated
            // crosspoint type.
            IsAllowedCommand(TimpCommandId.ENABLE);
        }
        
        public override void EnterShelving_stmt(IdealCmdGrammarParser.Shelving_stmtContext context) {
            // High shelf is checked first; if neither token is present, _filterType keeps whatever
            // value it had before.
            if (!IsErrorNode(context.HIGHSHELVE_TOK())) {
                CheckAndSetFilterType(FilterTypes.HighShelve);
            } else if (!IsErrorNode(context.LOWSHELVE_TOK())) {
                CheckAndSetFilterType(FilterTypes.LowShelve);
            }
        }

        /// <summary>
        /// Builds a delay packet from the numeric token. A float is stored only when it is in
        /// range. An integer that fails to convert or is out of range is reported, but a packet is
        /// still built. HasErrors then keeps Command null.
        /// </summary>
        public override void ExitWait_cmd(IdealCmdGrammarParser.Wait_cmdContext context) {
            CultureInfo culture = new CultureInfo("en-US");
            /* NOTE:
             *   This keeps the grammar RR 3.0 general for for other time bases (other than ms)
             *   ie Wait .1 sec or wait <expression> [min|sec|msec]
            */
            CMacroDelay delayCmd = new CMacroDelay();
            TimeUnits movementUnit = GetTimeUnits(context);

            // The default, limits and precision for DelayTime come from the property constants of
            // the delay command type. The default is the fallback value when integer text cannot
            // be converted.
            RoomrPropertyConst<decimal> tCons = ModelWalker.GetPropertyConstantsFromParent<decimal>(delayCmd.GetType(), DELAYTIMING);
            decimal value = tCons.Default;

            ITerminalNode INTEGER = context.INTEGER();
            ITerminalNode FLOAT = context.FLOAT();
            if (!IsErrorNode(FLOAT)) {
                // The en-US culture fixes the decimal separator as '.', so "1.5" parses the same
                // whatever the machine culture is.
                value = Convert.ToDecimal(FLOAT.GetText(), new CultureInfo(enUS));

                // When the value is out of range the limits are formatted with the constant's
                // precision, so a precision of 2 gives format "F2" and shows the maximum as, for
                // example, 1000.00. No packet is stored in that case.
                if (RoomrPropertyConverter.IsPropertyInRange<decimal>(value, typeof(CMacroDelay), DELAYTIMING)) {
                    delayCmd.DelayTime = value;
                    _command = delayCmd.GetPacketData();
                } else {
                    _errorReporter.ReportError(Properties.Resources.ValueIsOutOfRange, 
                        DELAYTIMING,
                        tCons.Min.ToString(string.Format("F{0}", tCons.Precision), culture),
                        tCons.Max.ToString(string.Format("F{0}", tCons.Precision), culture));
                }
            } else if (!IsErrorNode(INTEGER)) {
                // A whitespace-only integer token skips the whole branch, so it builds no packet
                // and reports no error.
                string str = INTEGER.GetText();
                if (!string.IsNullOrWhiteSpace(str)) {
                    value = tCons.Default;

                    // value starts at the default, so an OverflowException or FormatException
                    // leaves the default in place. An in-range check that fails keeps the parsed
                    // value instead. Both cases report the range error.
                    try {
                        value = Convert.ToDecimal(str, new CultureInfo(enUS));

                        if (!RoomrPropertyConverter.IsPropertyInRange<decimal>(value, delayCmd.GetType(), DELAYTIMING)) {
                            _errorReporter.ReportError(Properties.Resources.PropertyOutOfRangeError, DELAYTIMING, tCons.Min, tCons.Max);
                        }
                    } catch (OverflowException) {
                        _errorReporter.ReportError(Properties.Resources.PropertyOutOfRangeError, DELAYTIMING, tCons.Min, tCons.Max);
                    } catch (FormatException) {
                        _errorReporter.ReportError(Properties.Resources.PropertyOutOfRangeError, DELAYTIMING, tCons.Min, tCons.Max);
                    }
                    
                    // Reached on success and on failure alike. The packet always carries a value,
                    // and only the reported error keeps it from appearing through Command.
                    delayCmd.DelayTime = value;
                    _command = delayCmd.GetPacketData();
                }
            } else {
                // Neither a float nor an integer token is present, for example when recovery
                // dropped the value, so the missing value is reported along with the limits.
                _errorReporter.ReportError(Properties.Resources.MissingPropertyValue, DELAYTIMING, tCons.Min, tCons.Max);
            }
        }

        public override void ExitRun_stmt(IdealCmdGrammarParser.Run_stmtContext context) {
            ITerminalNode identifier = context.IDENTIFIER();
            if (!IsErrorNode(identifier)) {
                string executeName = identifier.GetText();
                // Returns the numeric execution type of the first kind of item that matches the
                // name (macro, then preset, then audio configuration), or -1 when none matches.
                int executeType = WhichExecutionType(executeName);

                if (executeType > -1) {
                    CRunCommand runCmd = new CRunCommand();
                    // The type is narrowed to a byte and the name is sent as typed, so the
                    // receiver matches it by name as well as by kind.
                    runCmd.CommandType = (byte)executeType;
                    runCmd.CommandName = executeName;

                    _command = runCmd.GetPacketData();
                } else {
                    // A name that matches no macro, preset or audio configuration builds no
                    // packet.
                    _errorReporter.ReportError(Properties.Resources.RunMacroNameNotFound, identifier.GetText());
                }
            } else {
                _errorReporter.ReportError(Properties.Resources.RunMissingMacroName);
            }
        }

        public override void ExitFactoryrest_stmt(IdealCmdGrammarParser.Factoryrest_stmtContext context) {
            CSystemDefault systemDefaultPacket = new CSystemDefault();
            // A factory reset carries no parameters, so the packet is built directly from a new
            // command object.
            _command = systemDefaultPacket.GetPacketData();
        }

        /// <summary>
        /// Makes the packet fior a RESET command
        /// </summary>
        /// <remarks>No args necessary, since the RESET type is encoded in the grammar already</remarks>
        public override void ExitRestart_stmt(IdealCmdGrammarParser.Restart_stmtContext context) {
            CSystemReset systemResetPacket = new CSystemReset();
            _command = systemResetPacket.GetPacketData();
        }

        /// <summary>
        /// Makes the prototcol packet for a Query based command line
        /// </summary>
        public override void ExitQuery_cmd(IdealCmdGrammarParser.Query_cmdContext context) {
            // The location noun capability decides two things: whether a Get of a location is
            // supported at all, and whether a group may appear in the source. When it is null, the
            // error is reported and the null check below keeps any packet from being built.
            ICommandCapability querySrcCap = _cmdCap.GetCommandNounCapabilty(_commandId, TimpCmdNouns.location);
            if (querySrcCap == null) {
                _errorReporter.ReportError("Unsupported command Get location");
            }

            // Building needs a location string from EnterLocation. When that string is not a key
            // in _locationData because it could not be resolved, the packet is still built, just
            // without location or group fields.
            if (!string.IsNullOrWhiteSpace(_locationStr) && querySrcCap != null) {
                CGetValue getValueCmd = new CGetValue();

                if (_locationData.ContainsKey(_locationStr)) {
                    LocationData locData = _locationData[_locationStr];
                    // Group fields are copied only when the capability allows groups in the
                    // source. Otherwise a location that came through a group is reported as
                    // unsupported, though its location ID is still sent.
                    if (querySrcCap.GroupsInSrcLocation) {
                        if (locData.GroupData != null) {
                            getValueCmd.GroupID = locData.GroupData.GroupId;
                            getValueCmd.GroupType = (ushort)locData.GroupData.GroupType;
                        }
                    } else if (LocationContainsGroup(locData)) {
                        _errorReporter.ReportError(Properties.Resources.CommandDoesNotSupportGroupInSource, TimpCommandId.GET.GetDescription());
                    }
                    getValueCmd.LocationID = locData.LocationId;
                }

                // Each entry overwrites the same fields, so when several properties were named,
                // the packet carries only the last one enumerated. Entries from
                // GetPropertyNameList have null value bytes, which a Get does not need.
                foreach (KeyValuePair<string, ValueData> kvp in _propertyNameValue) {
                    getValueCmd.PropertyID = kvp.Value.PropertyId;
                    getValueCmd.PropertyTypeID = (byte)kvp.Value.PropertyTypeID;
                }

                _command = getValueCmd.GetPacketData();
            }
        }

        public override void ExitSet_statment(IdealCmdGrammarParser.Set_statmentContext context) {
            // Only logs whether a packet exists; the set packet itself comes from one of the set
            // sub-statement Exit methods that ran before this one.
            Slf.LoggerService.GetLogger().Debug("[IdealCmdGrammarListener][ExitSet_statement] The command is NULL? {0}", _command == null);
        }

        public override void ExitSetvaluefilter_stmt(IdealCmdGrammarParser.Setvaluefilter_stmtContext context) {
            // Only the plain property-value form builds here. When the statement contains a
            // set-filter clause, ExitSetfilter_stmt builds the packet instead.
            if (context.setfilter_stmt() == null && context.propertyValueList() != null) {
                CSetValue setValueCmd = new CSetValue();

                // An unresolved location skips the location and group fields, but the packet below
                // is still built.
                if (_locationData.ContainsKey(_locationStr)) {
                    LocationData locData = _locationData[_locationStr];

                    ICommandCapability querySrcCap = _cmdCap.GetCommandNounCapabilty(_commandId, TimpCmdNouns.location);
                    if (querySrcCap == null) {
                        _errorReporter.ReportError("Unsupported command Get location");
                    }

                    // A group in the location is sent only when the location capability allows
                    // groups in the source. Otherwise the error is reported and the plain location
                    // ID is still assigned.
                    if (LocationContainsGroup(locData)) {
                        if (querySrcCap != null && querySrcCap.GroupsInSrcLocation) {
                            if (locData.GroupData != null) {
                                setValueCmd.GroupID = locData.GroupData.GroupId;
                                setValueCmd.GroupType = (ushort)locData.GroupData.GroupType;
                                setValueCmd.GroupName = locData.GroupData.GroupName;
                            }
                        } else {
                            _errorReporter.ReportError(Properties.Resources.CommandDoesNotSupportGroupInSource, TimpCommandId.SET.GetDescription());
                        }
                    }

                    setValueCmd.LocationID = locData.LocationId;
                }

                // Entries without value bytes, as left by a property list, are skipped. Among the
                // rest, each one overwrites the same fields, so only the last entry with a value
                // reaches the packet.
                foreach (KeyValuePair<string, ValueData> kvp in _propertyNameValue) {
                    if (kvp.Value.Value != null) {
                        setValueCmd.PropertyID = kvp.Value.PropertyId;
                        setValueCmd.PropertyTypeID = (byte)kvp.Value.PropertyTypeID;
                        // The byte count is sent alongside the bytes, so ValueArrayLength always
                        // matches the array produced by ValueFromPropertyValueContext.
                        setValueCmd.ValueArrayLength = (uint)kvp.Value.Value.Length;
                        setValueCmd.ValueArray = kvp.Value.Value;
                    }
                }

                _command = setValueCmd.GetPacketData();
            }
        }

        /// <summary>
        /// Tolerates a null LocationData and returns false for it, so callers can pass a lookup
        /// result without checking it first.
        /// </summary>
        private bool LocationContainsGroup(LocationData locData) {
            if (locData != null && locData.GroupData != null) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Builds a matrix crosspoint packet from a source identifier, a destination identifier, a
        /// route type and an attenuation. Each part sets its own flag, and the packet is built only
        /// when all four flags are set. Every missing or invalid part is reported separately, so
        /// one line can produce several errors.
        /// </summary>
        public override void ExitSetroute_stmt(IdealCmdGrammarParser.Setroute_stmtContext context) {
            MultiLocationCapability routeCmpCap = _cmdCap.GetCommandNounCapabilty(_commandId, TimpCmdNouns.route) as MultiLocationCapability;
            if (routeCmpCap == null) {
                _errorReporter.ReportError("Unsupported command set route location");
            }
            CultureInfo culture = new CultureInfo(enUS);
            bool hasCrosspoint = false;
            bool hasDestination = false;
            bool hasCrossPointType = false;
            bool hasAttenuation = false;

            CMatrixCmd matrixCmd = new CMatrixCmd();
            CCrosspoint crosspoint = new CCrosspoint();
            // Set route is the only matrix command here that sends attenuation; disable and enable
            // clear this flag.
            matrixCmd.UseAttenuation = true;
            // In routeid_stmt, identifier 0 is the source and identifier 1 is the destination.
            ITerminalNode routeFromNode = context.routeid_stmt().IDENTIFIER(0);
            if (!IsErrorNode(routeFromNode)) {
                string symbol = routeFromNode.GetText();
                // FindSymbol decides whether the name exists at all. A known name resolves first
                // as a logical component, whose ID and routable type go on the crosspoint; only
                // then is it tried as a group.
                if (ModelWalker.FindSymbol(_roomModel, symbol)) {
                    LogicalComponent logComp = _roomModel.GetLogicalComponent(symbol);
                    if (logComp != null) {
                        crosspoint.InputChannelID = logComp.ID;
                        crosspoint.InputRoutableType = (ushort)logComp.RoutableType;
                        hasCrosspoint = true;
                    } else {
                        ComponentGroup group = _roomModel.GetComponentGroup(symbol);
                        if (group != null) {
                            // A group source is accepted only when the route capability allows
                            // groups in the source. The group fields go on the matrix command and
                            // the crosspoint input is zeroed, so the group, not a channel, names
                            // the input.
                            if (routeCmpCap != null && routeCmpCap.GroupsInSrcLocation) {
                                matrixCmd.InputGroupID = group.ID;
                                matrixCmd.InputGroupType = (ushort)group.RoutableType;
                                matrixCmd.InputGroupName = group.Name;

                                crosspoint.InputChannelID = 0;
                                crosspoint.InputRoutableType = 0;

                                hasCrosspoint = true;
                            } else {
                                _errorReporter.ReportError(Properties.Resources.CommandDoesNotSupportGroupInSource, this._commandId.GetDescription());
                            }
                        } else {
                            _errorReporter.ReportError(Properties.Resources.CouldNotFindInputNamed, symbol);
                        }
                    }
                } else if (!string.IsNullOrWhiteSpace(symbol)) {
                    _errorReporter.ReportError(Properties.Resources.InvalidSourceTargetForCommand, symbol);
                } else {
                    _errorReporter.ReportError(Properties.Resources.MissingSourceTarget);
                }
            }

            ITerminalNode routeToNode = context.routeid_stmt().IDENTIFIER(1);
            if (!IsErrorNode(routeToNode)) {
                string symbol = routeToNode.GetText();
                // The destination follows the same rules as the source, but group permission comes
                // from GroupsInDestLocation.
                if (ModelWalker.FindSymbol(_roomModel, symbol)) {
                    LogicalComponent logComp = _roomModel.GetLogicalComponent(symbol);
                    if (logComp != null) {
                        crosspoint.OutputChannelID = logComp.ID;
                        crosspoint.OutputRoutableType = (ushort)logComp.RoutableType;
                        hasDestination = true;
                    } else {
                        ComponentGroup group = _roomModel.GetComponentGroup(symbol);
                        if (group != null) {
                            if (routeCmpCap != null && routeCmpCap.GroupsInDestLocation) {
                                matrixCmd.OutputGroupID = group.ID;
                                matrixCmd.OutputGroupType = (ushort)group.RoutableType;
                                matrixCmd.OutputGroupName = group.Name;

                                crosspoint.OutputChannelID = 0;
                                crosspoint.OutputRoutableType = 0;

                                hasDestination = true;
                            } else {
                                _errorReporter.ReportError(Properties.Resources.CommandDoesNotSupportGroupInDestination, this._commandId.GetDescription());
                            }
                        } else {
                            _errorReporter.ReportError(Properties.Resources.CouldNotFindOutputNamed, symbol);
                        }
                    }
                } else if (!string.IsNullOrWhiteSpace(symbol)) {
                    _errorReporter.ReportError(Properties.Resources.InvalidSourceTargetForCommand, symbol);
                } else {
                    _errorReporter.ReportError(Properties.Resources.MissingSourceTarget);
                }
            }

            // The route type may be a keyword or an unsigned integer token. Its text is mapped
            // through ValueOf onto CrosspointType, and the result is narrowed to ushort for the
            // packet.
            ITerminalNode crossPointTypeNode = GetCrossPointTypeNode(context.route_type());
            if (!IsErrorNode(crossPointTypeNode)) {
                crosspoint.CrosspointType = (ushort)crossPointTypeNode.GetText().ValueOf<CrosspointType>();
                hasCrossPointType = true;
            } else {
                _errorReporter.ReportError(Properties.Resources.MissingCrossPointType);
            }

            ITerminalNode FLOAT = context.FLOAT();
            ITerminalNode INTEGER = context.INTEGER();

            // Float and integer tokens go through the same range check against the crosspoint's
            // Attenuation constants. An out-of-range value reports both limits formatted to the
            // constant's precision, and leaves hasAttenuation false.
            if (!IsErrorNode(FLOAT)) {
                decimal value = Convert.ToDecimal(FLOAT.GetText(), new CultureInfo(enUS));
                if (RoomrPropertyConverter.IsPropertyInRange<decimal>(value, crosspoint.GetType(), "Attenuation")) {
                    crosspoint.Attenuation = value;
                    hasAttenuation = true;
                } else {
                    RoomrPropertyConst<decimal> tCons = ModelWalker.GetPropertyConstantsFromParent<decimal>(crosspoint.GetType(), "Attenuation");
                    _errorReporter.ReportError(Properties.Resources.ValueIsOutOfRange, "Attenuation",
                        tCons.Min.ToString(string.Format("F{0}", tCons.Precision), culture),
                        tCons.Max.ToString(string.Format("F{0}", tCons.Precision), culture));
                }
            } else if (!IsErrorNode(INTEGER)) {
                decimal value = Convert.ToDecimal(INTEGER.GetText(), new CultureInfo(enUS));
                if (RoomrPropertyConverter.IsPropertyInRange<decimal>(value, crosspoint.GetType(), "Attenuation")) {
                    crosspoint.Attenuation = value;
                    hasAttenuation = true;
                } else {
                    RoomrPropertyConst<decimal> tCons = ModelWalker.GetPropertyConstantsFromParent<decimal>(crosspoint.GetType(), "Attenuation");
                    _errorReporter.ReportError(Properties.Resources.ValueIsOutOfRange, "Attenuation",
                        tCons.Min.ToString(string.Format("F{0}", tCons.Precision), culture),
                        tCons.Max.ToString(string.Format("F{0}", tCons.Precision), culture));
                }
            } else {
                _errorReporter.ReportError(Properties.Resources.MissingValueOf, "Attenuation");
            }

            // All four parts must have succeeded. Otherwise _command is cleared explicitly, so no
            // half-filled crosspoint is ever sent from this statement.
            if (hasCrosspoint && hasDestination && hasCrossPointType && hasAttenuation) {
                matrixCmd.Crosspoint = crosspoint;
                matrixCmd.Query = false;

                _command = matrixCmd.GetPacketData();
            } else {
                _command = null;
            }
        }

        /// <summary>
        /// The packet for delete route looks identical to Set Route; only, in the standard Delete Route, Room ignores the
        /// Route Type member. Only the Src Group, Src Chan, Dst Group, Dst Chan are relevant. They have to match an entry in the route table exactly in
        /// order for the entry to be deleted.
        /// </summary>
        /// <param name="context">The Delete command parse tree</param>
        public override void ExitDelete_stmt(IdealCmdGrammarParser.Delete_stmtContext context) {
            // The capability is used only to report an unsupported command. Unlike set route, the
            // group branches below do not check its group flags.
            MultiLocationCapability deleteRouteCap = _cmdCap.GetCommandNounCapabilty(_commandId, TimpCmdNouns.route) as MultiLocationCapability;
            if (deleteRouteCap == null) {
                _errorReporter.ReportError("Unsupported command delete route location");
            }
            CultureInfo culture = new CultureInfo(enUS);
            bool hasCrosspoint = false;
            bool hasDestination = false;

            CMatrixCmd matrixCmd = new CMatrixCmd();
            CCrosspoint crosspoint = new CCrosspoint();
            // Attenuation is never assigned in this method, so the crosspoint carries whatever
            // value a new CCrosspoint starts with, and the route type is left unset as well.
            matrixCmd.UseAttenuation = true;
            ITerminalNode routeFromNode = context.routeid_stmt().IDENTIFIER(0);
            if (!IsErrorNode(routeFromNode)) {
                string symbol = routeFromNode.GetText();
                if (ModelWalker.FindSymbol(_roomModel, symbol)) {
                    LogicalComponent logComp = _roomModel.GetLogicalComponent(symbol);
                    if (logComp != null) {
                        crosspoint.InputChannelID = logComp.ID;
                        crosspoint.InputRoutableType = (ushort)logComp.RoutableType;
                        hasCrosspoint = true;
                    } else {
                        // Group source: the group fields go on the matrix command and the
                        // crosspoint input is zeroed, the same layout that set route uses.
                        ComponentGroup compGroup = _roomModel.GetComponentGroup(symbol);
                        if (compGroup != null) {
                            matrixCmd.InputGroupID = compGroup.ID;
                            matrixCmd.InputGroupType = (ushort)compGroup.RoutableType;
                            matrixCmd.InputGroupName = compGroup.Name;

                            crosspoint.InputChannelID = 0;
                            crosspoint.InputRoutableType = 0;

                            hasCrosspoint = true;
                        } else {
                            _errorReporter.ReportError(Properties.Resources.CouldNotFindInputNamed, symbol);
                        }
                    }
                } else if (!string.IsNullOrWhiteSpace(symbol)) {
                    _errorReporter.ReportError(Properties.Resources.InvalidSourceTargetForCommand, symbol);
                } else {
                    _errorReporter.ReportError(Properties.Resources.MissingSourceTarget);
                }
            }

            ITerminalNode routeToNode = context.routeid_stmt().IDENTIFIER(1);

            if (!IsErrorNode(routeToNode)) {
                string symbol = routeToNode.GetText();
                if (ModelWalker.FindSymbol(_roomModel, symbol)) {
                    LogicalComponent logComp = _roomModel.GetLogicalComponent(symbol);
                    if (logComp != null) {
                        crosspoint.OutputChannelID = logComp.ID;
                        crosspoint.OutputRoutableType = (ushort)logComp.RoutableType;
                        hasDestination = true;
                    } else {
                        ComponentGroup compGroup = _roomModel.GetComponentGroup(symbol);
                        if (compGroup != null) {
                            matrixCmd.OutputGroupID = compGroup.ID;
                            matrixCmd.OutputGroupType = (ushort)compGroup.RoutableType;
                            matrixCmd.OutputGroupName = compGroup.Name;

                            crosspoint.OutputChannelID = 0;
                            crosspoint.OutputRoutableType = 0;

                            hasDestination = true;
                        } else {
                            _errorReporter.ReportError(Properties.Resources.CouldNotFindOutputNamed, symbol);
                        }
                    }
                } else if (!string.IsNullOrWhiteSpace(symbol)) {
                    _errorReporter.ReportError(Properties.Resources.InvalidSourceTargetForCommand, symbol);
                } else {
                    _errorReporter.ReportError(Properties.Resources.MissingSourceTarget);
                }
            }

            // Only source and destination are required, which matches the exact-match deletion
            // described in the summary.
            if (hasCrosspoint && hasDestination) {
                matrixCmd.Crosspoint = crosspoint;
                matrixCmd.Query = false;

                _command = matrixCmd.GetPacketData();
            } else {
                _command = null;
            }
        }

        public override void ExitDisable_stmt(IdealCmdGrammarParser.Disable_stmtContext context) {
            // Only the route form builds a packet here; a disable that names a location instead
            // falls through without building anything.
            if (context.location() == null && context.routeid_stmt() != null) {
                CultureInfo culture = new CultureInfo(enUS);
                bool hasCrosspoint = false;
                bool hasDestination = false;

                CMatrixCmd matrixCmd = new CMatrixCmd();
                CCrosspoint crosspoint = new CCrosspoint();
                // Disable does not send attenuation, and the route type is not assigned, so only
                // the endpoints identify the crosspoint.
                matrixCmd.UseAttenuation = false;
                ITerminalNode routeFromNode = context.routeid_stmt().IDENTIFIER(0);
                if (!IsErrorNode(routeFromNode)) {
                    string symbol = routeFromNode.GetText();
                    if (ModelWalker.FindSymbol(_roomModel, symbol)) {
                        LogicalComponent logComp = _roomModel.GetLogicalComponent(symbol);
                        if (logComp != null) {
                            crosspoint.InputChannelID = logComp.ID;
                            crosspoint.InputRoutableType = (ushort)logComp.RoutableType;
                            hasCrosspoint = true;
                        } else {
                            ComponentGroup group = _roomModel.GetComponentGroup(symbol);
                            // Groups are taken for the source without consulting any capability
                            // flag, unlike set route.
                            if (group != null) {
                                matrixCmd.InputGroupID = group.ID;
                                matrixCmd.InputGroupType = (ushort)group.RoutableType;
                                matrixCmd.InputGroupName = group.Name;

                                crosspoint.InputChannelID = 0;
                                crosspoint.InputRoutableType = 0;

                                hasCrosspoint = true;
                            } else {
                                _errorReporter.ReportError(Properties.Resources.CouldNotFindInputNamed, symbol);
                            }
                        }
                    } else if (!string.IsNullOrWhiteSpace(symbol)) {
                        _errorReporter.ReportError(Properties.Resources.InvalidSourceTargetForCommand, symbol);
                    } else {
                        _errorReporter.ReportError(Properties.Resources.MissingSourceTarget);
                    }
                }

                ITerminalNode routeToNode = context.routeid_stmt().IDENTIFIER(1);
                if (!IsErrorNode(routeToNode)) {
                    string symbol = routeToNode.GetText();
                    if (ModelWalker.FindSymbol(_roomModel, symbol)) {
                        LogicalComponent logComp = _roomModel.GetLogicalComponent(symbol);
                        if (logComp != null) {
                            crosspoint.OutputChannelID = logComp.ID;
                            crosspoint.OutputRoutableType = (ushort)logComp.RoutableType;
                            hasDestination = true;
                        } else {
                            ComponentGroup group = _roomModel.GetComponentGroup(symbol);
                            if (group != null) {
                                matrixCmd.OutputGroupID = group.ID;
                                matrixCmd.OutputGroupType = (ushort)group.RoutableType;
                                matrixCmd.OutputGroupName = group.Name;

                                crosspoint.OutputChannelID = 0;
                                crosspoint.OutputRoutableType = 0;

                                hasDestination = true;
                            } else {
                                _errorReporter.ReportError(Properties.Resources.CouldNotFindOutputNamed, symbol);
                            }
                        }
                    } else if (!string.IsNullOrWhiteSpace(symbol)) {
                        _errorReporter.ReportError(Properties.Resources.InvalidSourceTargetForCommand, symbol);
                    } else {
                        _errorReporter.ReportError(Properties.Resources.MissingSourceTarget);
                    }
                }

                // Both endpoints are required; otherwise _command is cleared so that a partial
                // route is never sent.
                if (hasCrosspoint && hasDestination) {
                    matrixCmd.Crosspoint = crosspoint;
                    matrixCmd.Query = false;
                    _command = matrixCmd.GetPacketData();
                } else {
                    _command = null;
                }
            }

        }

        public override void ExitEnable_stmt(IdealCmdGrammarParser.Enable_stmtContext context) {
            // As with disable, only the route form with no location builds a matrix packet.
            if (context.location() == null && context.routeid_stmt() != null) {
                CultureInfo culture = new CultureInfo(enUS);
                bool hasCrosspoint = false;
                bool hasDestination = false;

                CMatrixCmd matrixCmd = new CMatrixCmd();
                CCrosspoint crosspoint = new CCrosspoint();
                matrixCmd.UseAttenuation = false;
                // Enable always sends the non-gated crosspoint type, because the statement has no
                // route-type clause to take it from.
                crosspoint.CrosspointType = (ushort)CrosspointType.NonGated;
                ITerminalNode routeFromNode = context.routeid_stmt().IDENTIFIER(0);
                if (!IsErrorNode(routeFromNode)) {
                    string symbol = routeFromNode.GetText();
                    if (ModelWalker.FindSymbol(_roomModel, symbol)) {
                        LogicalComponent logComp = _roomModel.GetLogicalComponent(symbol);
                        if (logComp != null) {
                            crosspoint.InputChannelID = logComp.ID;
                            crosspoint.InputRoutableType = (ushort)logComp.RoutableType;
                            hasCrosspoint = true;
                        } else {
                            ComponentGroup group = _roomModel.GetComponentGroup(symbol);
                            if (group != null) {
                                matrixCmd.InputGroupID = group.ID;
                                matrixCmd.InputGroupType = (ushort)group.RoutableType;
                                matrixCmd.InputGroupName = group.Name;

                                crosspoint.InputChannelID = 0;
                                crosspoint.InputRoutableType = 0;

                                hasCrosspoint = true;
                            } else {
                                _errorReporter.ReportError(Properties.Resources.CouldNotFindInputNamed, symbol);
                            }
                        }
                    } else if (!string.IsNullOrWhiteSpace(symbol)) {
                        _errorReporter.ReportError(Properties.Resources.InvalidSourceTargetForCommand, symbol);
                    } else {
                        _errorReporter.ReportError(Properties.Resources.MissingSourceTarget);
                    }
                }

                ITerminalNode routeToNode = context.routeid_stmt().IDENTIFIER(1);
                if (!IsErrorNode(routeToNode)) {
                    string symbol = routeToNode.GetText();
                    if (ModelWalker.FindSymbol(_roomModel, symbol)) {
                        LogicalComponent logComp = _roomModel.GetLogicalComponent(symbol);
                        if (logComp != null) {
                            crosspoint.OutputChannelID = logComp.ID;
                            crosspoint.OutputRoutableType = (ushort)logComp.RoutableType;
                            hasDestination = true;
                        } else {
                            ComponentGroup group = _roomModel.GetComponentGroup(symbol);
                            if (group != null) {
                                matrixCmd.OutputGroupID = group.ID;
                                matrixCmd.OutputGroupType = (ushort)group.RoutableType;
                                matrixCmd.OutputGroupName = group.Name;

                                crosspoint.OutputChannelID = 0;
                                crosspoint.OutputRoutableType = 0;

                                hasDestination = true;
                            } else {
                                _errorReporter.ReportError(Properties.Resources.CouldNotFindOutputNamed, symbol);
                            }
                        }
                    } else if (!string.IsNullOrWhiteSpace(symbol)) {
                        _errorReporter.ReportError(Properties.Resources.InvalidSourceTargetForCommand, symbol);
                    } else {
                        _errorReporter.ReportError(Properties.Resources.MissingSourceTarget);
                    }
                }

                // Both endpoints are required before the packet is stored; a failed lookup of
                // either clears _command.
                if (hasCrosspoint && hasDestination ) {
                    matrixCmd.Crosspoint = crosspoint;
                    matrixCmd.Query = false;
                    _command = matrixCmd.GetPacketData();
                } else {
                    _command = null;
                }
            }
        }

        public override void ExitSetfilter_stmt(IdealCmdGrammarParser.Setfilter_stmtContext context) {
            // Only the form carrying both the filter-type and none tokens builds a clear-filter
            // packet; any other set-filter form is handled by the specialised filter Exit methods.
            if (!IsErrorNode(context.FILTERTYPE_TOK()) && !IsErrorNode(context.NONE_TOK())) {
                CClearFilter cmd = new CClearFilter();
                // Group fields are copied whenever the location came through a group, with no
                // capability check. An unresolved location builds nothing.
                if (_locationData.ContainsKey(_locationStr)) {
                    LocationData locData = _locationData[_locationStr];
                    if (locData.GroupData != null) {
                        cmd.GroupID = locData.GroupData.GroupId;
                        cmd.GroupType = (ushort)locData.GroupData.GroupType;
                        cmd.GroupName = locData.GroupData.GroupName;
                    }
                    cmd.LocationID = locData.LocationId;

                    _command = cmd.GetPacketData();
                }
            }
        }

        #region SPECIALIZED FILTER COMMANDS
        public override void ExitBandpass_stmt(IdealCmdGrammarParser.Bandpass_stmtContext context) {
            // Stays NONE in this method, so the unknown-property message names the NONE command
            // description.
            TimpCommandId timpCommand = TimpCommandId.NONE;

            CPassFilterCmd cmd = new CPassFilterCmd();

            // Sets the type from the token first; a property with ID 146, handled in the loop
            // below, can then replace it.
            if (!IsErrorNode(context.ALLPASS_TOK())) {
                cmd.Type = (ushort)Enumerations.EFilterType.AllPass;
            } else if (!IsErrorNode(context.LOWPASS_TOK())) {
                cmd.Type = (ushort)Enumerations.EFilterType.LowPass;
            } else if (!IsErrorNode(context.HIGHPASS_TOK())) {
                cmd.Type = (ushort)Enumerations.EFilterType.HighPass;
            }

            // The filterlocation capability under the recorded command decides whether group data
            // from the location may go into the packet.
            ICommandCapability srcLocCap = this._cmdCap.GetCommandCapabilities(_commandId)[TimpCmdNouns.filterlocation];

            if (!string.IsNullOrWhiteSpace(_locationStr)) {
                if (_locationData.ContainsKey(_locationStr)) {
                    LocationData locData = _locationData[_locationStr];
                    if (srcLocCap.GroupsInSrcLocation) {
                        if (locData.GroupData != null) {
                            cmd.GroupID = locData.GroupData.GroupId;
                            cmd.GroupType = (ushort)locData.GroupData.GroupType;
                            cmd.GroupName = locData.GroupData.GroupName;
                        }
                    } else if (LocationContainsGroup(locData)) {
                        _errorReporter.ReportError(Properties.Resources.CommandDoesNotSupportGroupInSource, TimpCommandId.SET.GetDescription());
                    }
                    cmd.LocationID = locData.LocationId;
                }
                // Values were encoded to bytes in ExitPropertyKeyPair and are decoded here with
                // their type ID. Frequency therefore travels from text to bytes, to an object, and
                // then to a decimal.
                foreach (KeyValuePair<string, ValueData> kvp in _propertyNameValue) {
                    if (kvp.Value.Value != null) {
                        switch (kvp.Value.PropertyId) {
                            case (uint)Constants.EPropertyID.PropertyIDFrequency:
                                cmd.Frequency = Convert.ToDecimal(C1Packet.BytesToObject(kvp.Value.PropertyTypeID, kvp.Value.Value));
                                break;
                            // This ID is matched as a literal; its value overwrites the type taken
                            // from the token.
                            case 146:
                                cmd.Type = (ushort)C1Packet.BytesToObject(kvp.Value.PropertyTypeID, kvp.Value.Value);
                                break;
                            case (uint)Constants.EPropertyID.PropertyIDFilterEnable:
                                cmd.Enable = (byte)C1Packet.BytesToObject(kvp.Value.PropertyTypeID, kvp.Value.Value);
                                break;
                            // Any property ID not listed for this filter is reported, and the
                            // remaining properties are still applied.
                            default:
                                _errorReporter.ReportError(Properties.Resources.UnknownPropertyForCommand, kvp.Value.PropertyId, timpCommand.GetDescription());
                                break;
                        }
                    }
                }

                // Built even when the location string was not found in _locationData, in which
                // case no location or group fields are set.
                _command = cmd.GetPacketData();
            } else if (!string.IsNullOrWhiteSpace(_locationStr)) {
                _errorReporter.ReportError(Properties.Resources.CouldNotFindOutputNamed, _locationStr);
            } else {
                _errorReporter.ReportError(Properties.Resources.MissingSourceTarget);
            }
        }

        public override void ExitCrossover_stmt(IdealCmdGrammarParser.Crossover_stmtContext context) {
            TimpCommandId timpCommand = TimpCommandId.NONE;
            if (!string.IsNullOrWhiteSpace(_locationStr)) {
                CCrossoverFilterCmd cmd = new CCrossoverFilterCmd();

                if (!IsErrorNode(context.BESSEL_TOK())) {
                    // Bessel, Butterworth and Linkwitz-Riley are checked in that order, and the
                    // first token present picks the crossover type.
                    cmd.Type = (ushort)Enumerations.EFilterType.BesselCrossover;
                } else if (!IsErrorNode(context.BUTTERWORTH_TOK())) {
                    cmd.Type = (ushort)Enumerations.EFilterType.ButterworthCrossover;
                } else if (!IsErrorNode(context.LINKWITZRILEY_TOK())) {
                    cmd.Type = (ushort)Enumerations.EFilterType.LinkwitzRileyCrossover;
                }

                if (_locationData.ContainsKey(_locationStr)) {
                    LocationData locData = _locationData[_locationStr];
                    // Group permission comes from the SET command's filterlocation capability
                    // rather than from _commandId.
                    if (_cmdCap.GetCommandCapabilities(TimpCommandId.SET)[TimpCmdNouns.filterlocation].GroupsInSrcLocation) {
                        if (locData.GroupData != null) {
                            cmd.GroupID = locData.GroupData.GroupId;
                            cmd.GroupType = (ushort)locData.GroupData.GroupType;
                            cmd.GroupName = locData.GroupData.GroupName;
                        }
                    } else if (LocationContainsGroup(locData)) {
                        _errorReporter.ReportError(Properties.Resources.CommandDoesNotSupportGroupInSource, TimpCommandId.GET.GetDescription());
                    }
                    cmd.LocationID = locData.LocationId;
                    // Properties are applied, and the packet is built, only when the location
                    // resolved. This differs from horn, notch and PEQ, which build even without a
                    // resolved location.
                    foreach (KeyValuePair<string, ValueData> kvp in _propertyNameValue) {
                        if (kvp.Value.Value != null) {
                            switch (kvp.Value.PropertyId) {
                                case (uint)Constants.EPropertyID.PropertyIDFrequency:
                                    cmd.Frequency = Convert.ToDecimal(C1Packet.BytesToObject(kvp.Value.PropertyTypeID, kvp.Value.Value));
                                    break;
                                // Filter subtype and slope are matched by literal property IDs.
                                // Their encoded values are decoded with the stored type ID before
                                // they are narrowed or converted.
                                case 65622:
                                    cmd.FilterSubType = (ushort)C1Packet.BytesToObject(kvp.Value.PropertyTypeID, kvp.Value.Value);
                                    break;
                                case 65621:
                                    cmd.Slope = Convert.ToDecimal(C1Packet.BytesToObject(kvp.Value.PropertyTypeID, kvp.Value.Value));
                                    break;
                                case (uint)Constants.EPropertyID.PropertyIDFilterEnable:
                                    cmd.Enable = (byte)C1Packet.BytesToObject(kvp.Value.PropertyTypeID, kvp.Value.Value);
                                    break;
                                default:
                                    _errorReporter.ReportError(Properties.Resources.UnknownPropertyForCommand, kvp.Value.PropertyId, timpCommand.GetDescription());
                                    break;
                            }
                        }
                    }
                    _command = cmd.GetPacketData();
                }
            } else {
                if (!string.IsNullOrWhiteSpace(_locationStr)) {
                    _errorReporter.ReportError(Properties.Resources.CouldNotFindOutputNamed, _locationStr);
                } else {
                    _errorReporter.ReportError(Properties.Resources.MissingSourceTarget);
                }
            }
        }

        public override void ExitHorn_stmt(IdealCmdGrammarParser.Horn_stmtContext context) {
            if (!string.IsNullOrWhiteSpace(_locationStr)) {
                CHornFilterCmd cmd = new CHornFilterCmd();
                // Assigned here, at exit, after the property pairs have already been converted, so
                // it does not change how this statement's values were typed. The check in
                // EnterHorn_stmt is what affected that.
                _filterType = FilterTypes.Horn;

                if (_locationData.ContainsKey(_locationStr)) {
                    LocationData locData = _locationData[_locationStr];
                    // The SET command's filterlocation capability is cast to the filter-location
                    // type before its group flag is read.
                    if ((_cmdCap.GetCommandCapabilities(TimpCommandId.SET)[TimpCmdNouns.filterlocation] as FilterLocationCapabiility).GroupsInSrcLocation) {
                        if (locData.GroupData != null) {
                            cmd.GroupID = locData.GroupData.GroupId;
                            cmd.GroupType = (ushort)locData.GroupData.GroupType;
                            cmd.GroupName = locData.GroupData.GroupName;
                        }
                    } else if (LocationContainsGroup(locData)) {
                        _errorReporter.ReportError(Properties.Resources.CommandDoesNotSupportGroupInSource, TimpCommandId.SET.GetDescription());
                    }
                    cmd.LocationID = locData.LocationId;
                }

                // Horn accepts only frequency and enable. Any other property is reported with the
                // horn command description, and the packet is still built.
                foreach (KeyValuePair<string, ValueData> kvp in _propertyNameValue) {
                    if (kvp.Value.Value != null) {
                        switch (kvp.Value.PropertyId) {
                            case (uint)Constants.EPropertyID.PropertyIDFrequency:
                                cmd.Frequency = Convert.ToDecimal(C1Packet.BytesToObject(kvp.Value.PropertyTypeID, kvp.Value.Value));
                                break;
                            case (uint)Constants.EPropertyID.PropertyIDFilterEnable:
                                cmd.Enable = (byte)C1Packet.BytesToObject(kvp.Value.PropertyTypeID, kvp.Value.Value);
                                break;
                            default:
                                _errorReporter.ReportError(Properties.Resources.UnknownPropertyForCommand, kvp.Value.PropertyId, TimpCommandId.HORNFILTER.GetDescription());
                                break;
                        }
                    }
                }
                _command = cmd.GetPacketData();
            } else if (!string.IsNullOrWhiteSpace(_locationStr)) {
                _errorReporter.ReportError(Properties.Resources.CouldNotFindOutputNamed, _locationStr);
            } else {
                _errorReporter.ReportError(Properties.Resources.MissingSourceTarget);
            }
        }

        public override void ExitNotch_stmt(IdealCmdGrammarParser.Notch_stmtContext context) {
            if (!string.IsNullOrWhiteSpace(_locationStr)) {
                CNotchFilterCmd cmd = new CNotchFilterCmd();

                if (_locationData.ContainsKey(_locationStr)) {
                    LocationData locData = _locationData[_locationStr];
                    // A missing capability is reported, and the null check below then treats the
                    // location as not allowing groups.
                    FilterLocationCapabiility sloc = _cmdCap.GetCommandNounCapabilty(_commandId, TimpCmdNouns.filterlocation) as FilterLocationCapabiility;
                    if (sloc == null) {
                        _errorReporter.ReportError("Unsupported command set route location");
                    }

                    // With no capability, or with groups not allowed in the source, a location
                    // that came through a group is reported but its location ID is still sent.
                    if (sloc != null && sloc.GroupsInSrcLocation) {
                        if (locData.GroupData != null) {
                            cmd.GroupID = locData.GroupData.GroupId;
                            cmd.GroupType = (ushort)locData.GroupData.GroupType;
                            cmd.GroupName = locData.GroupData.GroupName;
                        }
                    } else if (LocationContainsGroup(locData)) {
                        _errorReporter.ReportError(Properties.Resources.CommandDoesNotSupportGroupInSource, TimpCommandId.SET.GetDescription());
                    }
                    cmd.LocationID = locData.LocationId;
                }

                // Notch accepts frequency, bandwidth and enable. Each entry with value bytes is
                // decoded by its stored type ID into the matching field.
                foreach (KeyValuePair<string, ValueData> kvp in _propertyNameValue) {
                    if (kvp.Value.Value != null) {
                        switch (kvp.Value.PropertyId) {
                            case (uint)Constants.EPropertyID.PropertyIDFrequency:
                                cmd.Frequency = Convert.ToDecimal(C1Packet.BytesToObject(kvp.Value.PropertyTypeID, kvp.Value.Value));
                                break;
                            case (uint)Constants.EPropertyID.PropertyIDFilterBandwidth:
                                cmd.Bandwidth = Convert.ToDecimal(C1Packet.BytesToObject(kvp.Value.PropertyTypeID, kvp.Value.Value));
                                break;
                            case (uint)Constants.EPropertyID.PropertyIDFilterEnable:
                                cmd.Enable = (byte)C1Packet.BytesToObject(kvp.Value.PropertyTypeID, kvp.Value.Value);
                                break;
                            default:
                                _errorReporter.ReportError(Properties.Resources.UnknownPropertyForCommand, kvp.Value.PropertyId, TimpCommandId.NOTCHFILTER.GetDescription());
                                break;
                        }
                    }
                }
                // Built even when the location was not resolved; errors reported above still keep
                // it out of Command.
                _command = cmd.GetPacketData();
            } else if (!string.IsNullOrWhiteSpace(_locationStr)) {
                _errorReporter.ReportError(Properties.Resources.CouldNotFindOutputNamed, _locationStr);
            } else {
                _errorReporter.ReportError(Properties.Resources.MissingSourceTarget);
            }
        }

        public override void ExitPeq_stmt(IdealCmdGrammarParser.Peq_stmtContext context) {
            if (!string.IsNullOrWhiteSpace(_locationStr)) {
                CPeqFilterCmd cmd = new CPeqFilterCmd();

                if (_locationData.ContainsKey(_locationStr)) {
                    LocationData locData = _locationData[_locationStr];

                    // The same capability handling as the notch filter: a null capability is
                    // reported and then treated as not allowing groups.
                    FilterLocationCapabiility sloc = _cmdCap.GetCommandNounCapabilty(_commandId, TimpCmdNouns.filterlocation) as FilterLocationCapabiility;
                    if (sloc == null) {
                        _errorReporter.ReportError("Unsupported command set route location");
                    }

                    if (sloc != null && sloc.GroupsInSrcLocation) {
                        if (locData.GroupData != null) {
                            cmd.GroupID = locData.GroupData.GroupId;
                            cmd.GroupType = (ushort)locData.GroupData.GroupType;
                            cmd.GroupName = locData.GroupData.GroupName;
                        }
                    } else if (LocationContainsGroup(locData)) {
                        _errorReporter.ReportError(Properties.Resources.CommandDoesNotSupportGroupInSource, TimpCommandId.SET.GetDescription());
                    }

                    cmd.LocationID = locData.LocationId;
                }

                // PEQ adds filter gain to the notch properties. Every decoded value is converted
                // to decimal except enable, which is narrowed to a byte.
                foreach (KeyValuePair<string, ValueData> kvp in _propertyNameValue) {
                    if (kvp.Value.Value != null) {
                        switch (kvp.Value.PropertyId) {
                            case (uint)Constants.EPropertyID.PropertyIDFrequency:
                                cmd.Frequency = Convert.ToDecimal(C1Packet.BytesToObject(kvp.Value.PropertyTypeID, kvp.Value.Value));
                                break;
                            case (uint)Constants.EPropertyID.PropertyIDFilterBandwidth:
                                cmd.Bandwidth = Convert.ToDecimal(C1Packet.BytesToObject(kvp.Value.PropertyTypeID, kvp.Value.Value));
                                break;
                            case (uint)Constants.EPropertyID.PropertyIDFilterGain:
                                cmd.FilterGain = Convert.ToDecimal(C1Packet.BytesToObject(kvp.Value.PropertyTypeID, kvp.Value.Value));
                                break;
                            case (uint)Constants.EPropertyID.PropertyIDFilterEnable:
                                cmd.Enable = (byte)C1Packet.BytesToObject(kvp.Value.PropertyTypeID, kvp.Value.Value);
                                break;
                            default:
                                _errorReporter.ReportError(Properties.Resources.UnknownPropertyForCommand, kvp.Value.PropertyId, TimpCommandId.PEQFILTER.GetDescription());
                                break;
                        }
                    }
                }
                _command = cmd.GetPacketData();
            } else if (!string.IsNullOrWhiteSpace(_locationStr)) {
                _errorReporter.ReportError(Properties.Resources.CouldNotFindOutputNamed, _locationStr);
            } else {
                _errorReporter.ReportError(Properties.Resources.MissingSourceTarget);
            }
        }

        public override void ExitShelving_stmt(IdealCmdGrammarParser.Shelving_stmtContext context) {
            // Set from the token below so that unknown-property errors name the high or low shelf
            // command. It stays NONE if neither token is present.
            TimpCommandId timpCommand = TimpCommandId.NONE;

            if (!string.IsNullOrWhiteSpace(_locationStr)) {
                CShelvingFilterCmd cmd = new CShelvingFilterCmd();

                // The token picks both the error description and the packet type; a property with
                // ID 146 in the loop can still replace the type.
                if (!IsErrorNode(context.HIGHSHELVE_TOK())) {
                    timpCommand = TimpCommandId.HIGHSHELVE;
                    cmd.Type = (ushort)Enumerations.EFilterType.HighShelving;
                } else if (!IsErrorNode(context.LOWSHELVE_TOK())) {
                    timpCommand = TimpCommandId.LOWSHELVE;
                    cmd.Type = (ushort)Enumerations.EFilterType.LowShelving;
                }

                // Properties are applied, and the packet is built, only when the location
                // resolved, matching the crossover handling rather than horn, notch or PEQ.
                if (_locationData.ContainsKey(_locationStr)) {
                    LocationData locData = _locationData[_locationStr];

                    FilterLocationCapabiility sloc = _cmdCap.GetCommandNounCapabilty(_commandId, TimpCmdNouns.filterlocation) as FilterLocationCapabiility;
                    if (sloc == null) {
                        _errorReporter.ReportError("Unsupported command set route location");
                    }

                    if (sloc != null && sloc.GroupsInSrcLocation) {
                        if (locData.GroupData != null) {
                            cmd.GroupID = locData.GroupData.GroupId;
                            cmd.GroupType = (ushort)locData.GroupData.GroupType;
                            cmd.GroupName = locData.GroupData.GroupName;
                        }
                    } else if (LocationContainsGroup(locData)) {
                        _errorReporter.ReportError(Properties.Resources.CommandDoesNotSupportGroupInSource, TimpCommandId.GET.GetDescription());
                    }

                    cmd.LocationID = locData.LocationId;

                    foreach (KeyValuePair<string, ValueData> kvp in _propertyNameValue) {
                        if (kvp.Value.Value != null) {
                            switch (kvp.Value.PropertyId) {
                                case (uint)Constants.EPropertyID.PropertyIDFrequency:
                                    cmd.Frequency = Convert.ToDecimal(C1Packet.BytesToObject(kvp.Value.PropertyTypeID, kvp.Value.Value));
                                    break;
                                case 146:
                                    cmd.Type = (ushort)C1Packet.BytesToObject(kvp.Value.PropertyTypeID, kvp.Value.Value);
                                    break;
                                case (uint)Constants.EPropertyID.PropertyIDFilterGain:
                                    cmd.FilterGain = Convert.ToDecimal(C1Packet.BytesToObject(kvp.Value.PropertyTypeID, kvp.Value.Value));
                                    break;
                                case (uint)Constants.EPropertyID.PropertyIDFilterEnable:
                                    cmd.Enable = (byte)C1Packet.BytesToObject(kvp.Value.PropertyTypeID, kvp.Value.Value);
                                    break;
                                default:
                                    _errorReporter.ReportError(Properties.Resources.UnknownPropertyForCommand, kvp.Value.PropertyId, timpCommand.GetDescription());
                                    break;
                            }
                        }
                    }
                    _command = cmd.GetPacketData();
                }
            } else {
                if (!string.IsNullOrWhiteSpace(_locationStr)) {
                    _errorReporter.ReportError(Properties.Resources.CouldNotFindOutputNamed, _locationStr);
                } else {
                    _errorReporter.ReportError(Properties.Resources.MissingSourceTarget);
                }
            }
        }
        #endregion

        public override void ExitPropertyList(IdealCmdGrammarParser.PropertyListContext context) {
            // A property list names properties without values, as a Get does; the names are
            // recorded with empty value bytes.
            GetPropertyNameList(context);
        }

        public override void ExitProperty2KeyPairList(IdealCmdGrammarParser.Property2KeyPairListContext context) {
            // The grammar rule itself bounds the list; this check reports an error when no pairs
            // parsed or more than two did.
            int count = context.propertyKeyPair().Count;
            CheckKeyPairListCount(count, 2);
        }

        public override void ExitProperty3KeyPairList(IdealCmdGrammarParser.Property3KeyPairListContext context) {
            // Accepts one to three pairs; for example, a list of four parsed pairs reports a
            // missing name-and-value error.
            int count = context.propertyKeyPair().Count;
            CheckKeyPairListCount(count, 3);
        }

        public override void ExitProperty4KeyPairList(IdealCmdGrammarParser.Property4KeyPairListContext context) {
            // Accepts one to four pairs; an empty list, which recovery can leave, is reported.
            int count = context.propertyKeyPair().Count;
            CheckKeyPairListCount(count, 4);
        }

        /// <summary>
        /// Resolves the first identifier to a location string and a location ID, caching them in
        /// _locationData under that string for the Exit methods. A group name is replaced by its
        /// first member's component name, with the remaining identifiers appended after dots. For
        /// example, tokens naming a group whose first member is called Mic1, followed by Filter1,
        /// become "Mic1.Filter1". Any other location uses the whole location text.
        /// </summary>
        public override void EnterLocation(IdealCmdGrammarParser.LocationContext context) {
            LocationData locData = null;
            GroupData groupData = null;
            ITerminalNode location = context.IDENTIFIER(0);
            if (!IsErrorNode(location)) {
                string locationString = location.GetText();
                StringBuilder locationBuilder = new StringBuilder();
                CLocationID pLocationId = null;
                ComponentGroup compGroup = _roomModel.GetComponentGroup(locationString);
                if (compGroup != null) {
                    // The group data is kept alongside the location, so Exit methods can send the
                    // group ID, type and name when the capability allows groups.
                    groupData = new GroupData(compGroup.ID, compGroup.LogicalCompGroupType, compGroup.Name);
                    if (compGroup.HasMembers()) {
                        // Only the first member of the group is used to build the location path,
                        // so the property lookups and IDs are those of that member.
                        uint id = compGroup.MemberIDs.First();
                        LogicalComponent logComp = _roomModel.GetLogicalComponentByPhysCompID(id);
                        if (logComp != null) {
                            locationBuilder.Append(logComp.Name);
                            for (int j = 1; j < context.IDENTIFIER().Count(); j++) {
                                locationBuilder.AppendFormat(".{0}", context.IDENTIFIER(j));
                            }

                            pLocationId = ModelWalker.StringToLocationID(_roomModel, locationBuilder.ToString());
                            _locationStr = locationBuilder.ToString();
                        }
                    } else {
                        // A group with no members keeps its bare name and gets no location ID,
                        // which leads to the not-found error below.
                        locationBuilder.Append(locationString);
                        _locationStr = locationBuilder.ToString();
                    }
                } else {
                    // GetText joins the child tokens without separators, so a dotted path such as
                    // a.b.c arrives as one string for StringToLocationID.
                    locationBuilder.Append(context.GetText());
                    _locationStr = locationBuilder.ToString();
                    pLocationId = ModelWalker.StringToLocationID(_roomModel, locationBuilder.ToString());
                }

                if (pLocationId != null) {
                    locData = new LocationData(_locationStr, pLocationId, groupData);
                    // The first LocationData stored for a given string is kept. A later location
                    // that produces the same string reuses it, including its group data.
                    if (!this._locationData.ContainsKey(_locationStr)) {
                        _locationData.Add(_locationStr, locData);
                    }
                } else if (!string.IsNullOrWhiteSpace(context.GetText())) {
                    _errorReporter.ReportError(Properties.Resources.CouldNotFindInputNamed, context.GetText());
                }
            } else {
                // With no identifier, _locationStr keeps its previous value, so later Exit methods
                // still see the earlier location.
                _errorReporter.ReportError(Properties.Resources.MissingSourceTarget);
                return;
            }
        }

        public override void ExitPropertyKeyPair(IdealCmdGrammarParser.PropertyKeyPairContext context) {
            ITerminalNode property = context.IDENTIFIER();
            if (!IsErrorNode(property)) {
                string propertyName = property.GetText();
                // Returns null both for a property the location does not have and for a value that
                // failed to convert, and both cases produce the unknown-property error below.
                ValueData valueData = ValueFromPropertyValueContext(context.propertyValue());

                if (valueData != null) {
                    // A property named twice in one line is reported, and its first value kept.
                    if (!_propertyNameValue.ContainsKey(propertyName)) {
                        _propertyNameValue.Add(propertyName, valueData);
                    } else {
                        _errorReporter.ReportError(PROPERTYNAMEDTWICE, propertyName, _locationStr);
                    }
                } else {
                    _errorReporter.ReportError(Properties.Resources.UnknownPropertyForObject, propertyName, _locationStr);
                }


            } else {
                // A missing property name is reported only when a location was given, which avoids
                // a second error on top of the missing location.
                if (!string.IsNullOrWhiteSpace(_locationStr)) {
                    _errorReporter.ReportError(Properties.Resources.MissingPropertyNameAndValue, _locationStr);
                }
            }
        }

        /// <summary>
        /// Looks up the property's ID and types and encodes the value token into bytes of the
        /// matching width. It returns null when the property is unknown or the value cannot be
        /// encoded. On a filter location with a filter type set, the property is looked up on the
        /// filter's display type; otherwise it is found through the model at the location.
        /// </summary>
        public ValueData ValueFromPropertyValueContext(IdealCmdGrammarParser.PropertyValueContext context) {
            byte[] valueBytes = null;
            // The value is always expected to sit inside a key pair, whose identifier gives the
            // property name.
            IdealCmdGrammarParser.PropertyKeyPairContext kp = context.Parent as IdealCmdGrammarParser.PropertyKeyPairContext;
            if (kp == null) {
                _errorReporter.ReportError(Properties.Resources.UnknownPropertyForObject, kp.GetText());
            }
            string propertyName = kp.IDENTIFIER().GetText();
            Tuple<uint, Type, Type> propTypes = null;

            Type filterDisplayType = null;
            // _filterType was set by the filter statement's Enter method before the pairs exit,
            // which is what lets filter properties be typed here.
            if (HaveFilterLocation(_locationStr) && _filterType != FilterTypes.None) {
                filterDisplayType = SuggestionGenerator.GetFilterType(_filterType);
                if (filterDisplayType != null) {
                    propTypes = GetPropertyIDAndType(filterDisplayType, propertyName);
                }
            } else {
                // Item1 of the location's model instance is kept as the type passed on to the
                // converters for range checks.
                filterDisplayType = ModelWalker.GetModelInstanceOfLocation(_roomModel, _locationStr).Item1;
                propTypes = GetPropertyIDAndType(_roomModel, this._locationStr, propertyName, string.Empty);
            }

            // Item1 is the property ID, Item2 the display type and Item3 the real property type.
            // Without a display type the property counts as unknown.
            if (propTypes != null && propTypes.Item2 != null) {
                bool isGoodType = true;
                Type parentDisplayType = propTypes.Item2;
                uint propertyId = propTypes.Item1;
                // When display and real types differ, filters send a byte and other locations send
                // the real type. For example, a display EBoolean over a real bool is sent as a
                // byte on a filter.
                if (propTypes.Item2 != null && propTypes.Item3 != null && propTypes.Item2 != propTypes.Item3) {
                    if (filterDisplayType == typeof(WFilter)) {
                        parentDisplayType = typeof(byte);
                    } else {
                        parentDisplayType = propTypes.Item3;
                    }
                }

                // Hackola to override the property types when one is not valid for the value passed in
                if (parentDisplayType == null) {
                    parentDisplayType = propTypes.Item3;
                }

                ITerminalNode INTEGER = context.INTEGER();
                ITerminalNode enumValue = context.IDENTIFIER();
                ITerminalNode FLOAT = context.FLOAT();
                // An integer for an enum-typed property is encoded as an int, and the type ID sent
                // becomes that of int.
                if (!IsErrorNode(INTEGER)) {
                    string valueString = INTEGER.GetText();
                    if (parentDisplayType.IsEnum) {
                        valueBytes = RoomrPropertyConverter.ConvertToBytes<int>(valueString, _errorReporter, filterDisplayType, propertyName);
                        parentDisplayType = typeof(int);
                    } else if (parentDisplayType == typeof(int) || parentDisplayType == typeof(Int32)) {
                        valueBytes = RoomrPropertyConverter.ConvertToBytes<int>(valueString, _errorReporter, filterDisplayType, propertyName);
                    } else if (parentDisplayType == typeof(uint) || parentDisplayType == typeof(UInt32)) {
                        valueBytes = RoomrPropertyConverter.ConvertToBytes<uint>(valueString, _errorReporter, filterDisplayType, propertyName);
                    } else if (parentDisplayType == typeof(ushort) || parentDisplayType == typeof(UInt16)) {
                        valueBytes = RoomrPropertyConverter.ConvertToBytes<ushort>(valueString, _errorReporter, filterDisplayType, propertyName);
                    } else if (parentDisplayType == typeof(short) || parentDisplayType == typeof(Int16)) {
                        valueBytes = RoomrPropertyConverter.ConvertToBytes<short>(valueString, _errorReporter, filterDisplayType, propertyName);
                    } else if (parentDisplayType == typeof(byte)) {
                        valueBytes = RoomrPropertyConverter.ConvertToBytes<byte>(valueString, _errorReporter, filterDisplayType, propertyName);
                    } else if (parentDisplayType == typeof(sbyte)) {
                        valueBytes = RoomrPropertyConverter.ConvertToBytes<sbyte>(valueString, _errorReporter, filterDisplayType, propertyName);
                    } else if (parentDisplayType == typeof(bool)) {
                        valueBytes = RoomrPropertyConverter.ConvertToBytes<bool>(valueString, _errorReporter, filterDisplayType, propertyName);
                    } else if (parentDisplayType == typeof(float)) {
                        valueBytes = RoomrPropertyConverter.ConvertToBytes<float>(valueString, _errorReporter, filterDisplayType, propertyName);
                    } else if (parentDisplayType == typeof(decimal)) {
                        valueBytes = RoomrPropertyConverter.ConvertToBytes<decimal>(valueString, _errorReporter, filterDisplayType, propertyName);
                    } else {
                        // Only this branch marks the type as bad; it also leaves the bytes null,
                        // so the value is rejected.
                        isGoodType = false;
                        _errorReporter.ReportError("ERROR: Could not find matching display type for integer {0}", parentDisplayType.ToString());
                    }
                } else if (!IsErrorNode(FLOAT)) {
                    string valueString = FLOAT.GetText();
                    if (parentDisplayType == typeof(decimal)) {
                        valueBytes = RoomrPropertyConverter.ConvertToBytes<decimal>(valueString, _errorReporter, filterDisplayType, propertyName);
                    } else if (parentDisplayType == typeof(float)) {
                        valueBytes = RoomrPropertyConverter.ConvertToBytes<float>(valueString, _errorReporter, filterDisplayType, propertyName);
                    } else if (parentDisplayType == typeof(double)) {
                        valueBytes = RoomrPropertyConverter.ConvertToBytes<double>(valueString, _errorReporter, filterDisplayType, propertyName);
                    } else {
                        _errorReporter.ReportError("The property {0} is an integer type.", propertyName);
                    }
                } else if (!IsErrorNode(enumValue)) {
                    // An identifier value is mapped to an integer by property name and then
                    // encoded in the property's width. Names that do not match give 0. Property
                    // types not listed, such as float or bool, leave the bytes null.
                    string enumValueString = enumValue.GetText();
                    int enumValueInt = GetEnumerationValueFromPropertyName(enumValueString, filterDisplayType, propertyName, propTypes.Item2);
                    if (parentDisplayType == typeof(int) || parentDisplayType == typeof(Int32)) {
                        valueBytes = RoomrPropertyConverter.ConvertToBytes<int>(enumValueInt.ToString(), _errorReporter, filterDisplayType, propertyName);
                    } else if (parentDisplayType == typeof(uint) || parentDisplayType == typeof(UInt32)) {
                        valueBytes = RoomrPropertyConverter.ConvertToBytes<uint>(enumValueInt.ToString(), _errorReporter, filterDisplayType, propertyName);
                    } else if (parentDisplayType == typeof(ushort) || parentDisplayType == typeof(UInt16)) {
                        valueBytes = RoomrPropertyConverter.ConvertToBytes<ushort>(enumValueInt.ToString(), _errorReporter, filterDisplayType, propertyName);
                    } else if (parentDisplayType == typeof(short) || parentDisplayType == typeof(Int16)) {
                        valueBytes = RoomrPropertyConverter.ConvertToBytes<short>(enumValueInt.ToString(), _errorReporter, filterDisplayType, propertyName);
                    } else if (parentDisplayType == typeof(byte)) {
                        valueBytes = RoomrPropertyConverter.ConvertToBytes<byte>(enumValueInt.ToString(), _errorReporter, filterDisplayType, propertyName);
                    } else if (parentDisplayType == typeof(sbyte)) {
                        valueBytes = RoomrPropertyConverter.ConvertToBytes<sbyte>(enumValueInt.ToString(), _errorReporter, filterDisplayType, propertyName);
                    } else if (parentDisplayType == typeof(decimal)) {
                        valueBytes = RoomrPropertyConverter.ConvertToBytes<decimal>(enumValueInt.ToString(), _errorReporter, filterDisplayType, propertyName);
                    }
                }
                if (valueBytes != null) {
                    if (isGoodType) {
                        // The type ID sent comes from the final parentDisplayType, so it always
                        // describes the width the bytes were encoded with.
                        return new ValueData(propertyId, (ushort)C1Packet.CLRTypeToRoomRTypeID[parentDisplayType], valueBytes, propertyName);
                    }
                }
            }
            return null;
        }

        public void GetPropertyNameList(IdealCmdGrammarParser.PropertyListContext context) {
            // Each name is resolved at the current location and recorded with null value bytes.
            // Repeated names and unknown names are reported.
            foreach (ITerminalNode node in context.IDENTIFIER()) {
                if (!IsErrorNode(node)) {
                    string propName = node.GetText();
                    Tuple<uint, Type, Type> idtype = GetPropertyIDAndType(_roomModel, _locationStr, propName, string.Empty);
                    if (idtype != null && _propertyNameValue.ContainsKey(propName)) {
                        _errorReporter.ReportError(PROPERTYNAMEDTWICE, propName, _locationStr);
                    } else if (idtype != null) {
                        // The type ID is taken from the display type when it matches the real
                        // type, and from the real type otherwise, the same preference used for
                        // values.
                        if (idtype.Item2 == idtype.Item3) {
                            _propertyNameValue.Add(propName, new ValueData(idtype.Item1, (ushort)C1Packet.CLRTypeToRoomRTypeID[idtype.Item2], null, propName));
                        } else {
                            _propertyNameValue.Add(propName, new ValueData(idtype.Item1, (ushort)C1Packet.CLRTypeToRoomRTypeID[idtype.Item3], null, propName));
                        }
                    } else {
                        _errorReporter.ReportError(Properties.Resources.UnknownPropertyForObject, propName, _locationStr);
                    }
                } else {
                    _errorReporter.ReportError(Properties.Resources.MissingPropertyName);
                }
            }
        }
        #endregion OVERRIDDEN LISTENER METHODS
        #region HELPERS

        /// <summary>
        /// The keywords are checked in a fixed order, with a numeric type last. A null route-type
        /// context returns null, which the caller reports as a missing type.
        /// </summary>
        private ITerminalNode GetCrossPointTypeNode(IdealCmdGrammarParser.Route_typeContext context) {
            if (context == null) {
                return null;
            }

            if (!IsErrorNode(context.CROSSPOINT_TOK())) {
                return context.CROSSPOINT_TOK();
            }
            
            if (!IsErrorNode(context.GATED_TOK())) {
                return context.GATED_TOK();
            }

            if (!IsErrorNode(context.NONGATED_TOK())) {
                return context.NONGATED_TOK();
            }

            if (!IsErrorNode(context.PREAEC_TOK())) {
                return context.PREAEC_TOK();
            }
            
            if (!IsErrorNode(context.UNSIGNED_INT())) {
                return context.UNSIGNED_INT();
            }

            return null;
        }
 
        private void CheckKeyPairListCount(int kvpCount, int shouldHave) {
            // Accepts counts from 1 up to and including shouldHave. For example, with shouldHave
            // 3, a count of 0 or 4 is reported and 1, 2 or 3 pass.
            if (kvpCount > 0 && kvpCount <= shouldHave) {
                return;
            } else {
                _errorReporter.ReportError(Properties.Resources.MissingPropertyNameAndValue);
            }
        }

        /// <summary>
        /// Checks macros, then presets, then audio configurations, and returns on the first match.
        /// A name used by both a macro and a preset therefore runs as the macro.
        /// </summary>
        private int WhichExecutionType(string exeucteName) {
            // Find Macros with the name given
            if (_roomModel.Macros.Cast<Macro>().Where(m => m.Name == exeucteName).Any()) {
                return (int)EditorExecuteCommandType.Macro;
            }
            var presets = from ps in _roomModel.RoomPresets
                          select ps.Value;
            // Presets are stored in a dictionary with a sub group.. which we want to select from
            if (presets.SelectMany(keypair => keypair, (keypair, p) => new { keypair, p }).Where(c => c.p.Name == exeucteName).Select(c => c.p).Any()) {
                return (int)EditorExecuteCommandType.Preset;
            }
            var configs = from c in _roomModel.RoomAudioConfigurations
                          select c.Value;
            // Audio Configs are stored the same way
            if (configs.SelectMany(keypair => keypair, (keypair, ac) => new { keypair, ac }).Where(c => c.ac.Name == exeucteName).Select(c => c.ac).Any()) {
                return (int)EditorExecuteCommandType.AudioConfig;
            }

            return -1;
        }

        private TimeUnits GetTimeUnits(IdealCmdGrammarParser.Wait_cmdContext context) {
            // Always returns milliseconds, whatever the context holds.
            return TimeUnits.Millisecond;
        }

        /// <summary>
        /// Maps a symbolic value to an integer by choosing an enumeration from the property name.
        /// Names not listed, and values that do not parse, give 0. For the enable-style properties
        /// the enum depends on whether the property carries the togglable attribute. Those
        /// properties throw ArgumentException when no property of that name, or alias, exists on
        /// the parent type.
        /// </summary>
        private int GetEnumerationValueFromPropertyName(string enumValue, Type parentType, string propertyName, Type displayType) {
            string enumString = enumValue.ToString();
            int value = 0;
            switch (propertyName) {
                case "Type":
                case "Slope":
                    {
                        // Slope names are parsed only for the Bessel, Butterworth and
                        // Linkwitz-Riley filter commands; under any other command a Type or Slope
                        // value stays 0.
                        switch (_commandId) {
                            case TimpCommandId.BESSELFILTER:
                            case TimpCommandId.BUTTERWORTHFILTER:
                                {
                                    Enumerations.ENode_Slope e;
                                    if (Enum.TryParse<Enumerations.ENode_Slope>(enumValue, out e)) {
                                        value = Convert.ToInt32(e);
                                    }
                                }
                                break;
                            case TimpCommandId.LINKWITZRILEYFILTER:
                                {
                                    Enumerations.ENode_Slope e;
                                    if (Enum.TryParse<Enumerations.ENode_Slope>(enumValue, out e)) {
                                        value = Convert.ToInt32(e);
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case "Enable":
                case "AutomaticGainControlEnable":
                case "PhantomPowerEnable":
                case "SpeechLevelEnable":
                case "BFZoneEnabled":
                case "AdaptiveAmbientEnable":
                case "ChairmanOverrideEnable":
                case "HDEchoCancelEnable":
                case "PushToTalkEnable":
                case "PowerAmpAdaptiveModeEnable":
                case "NumberOpenMicsEnable":
                case "ClearEffectEnable":
                case "TelcoLevelControlEnable":
                case "EnableSoftClip":
                case "EqAction":
                case "DelayEnable":
                    {
                        // The property is looked up by its real name first and then through
                        // display-name aliasing, because the togglable check needs its
                        // PropertyInfo.
                        PropertyInfo eInfo = parentType.GetProperty(propertyName);
                        if (eInfo == null) {
                            // try name aliasing:
                            eInfo = ModelWalker.GetPropertyInfo(propertyName, parentType);
                            if (eInfo == null) {
                                throw new ArgumentException("Unable to map display name to real property name");
                            }
                        }
                        // A togglable property parses the toggle enumeration and a plain one
                        // parses the boolean enumeration. Each first tries Enum.TryParse and then
                        // ValueOf. An ArgumentException from either gives 0.
                        if (SuggestionGenerator.HasTogglableAttribute(eInfo)) {
                            try {
                                Enumerations.EBooleanToggle t;
                                if (Enum.TryParse<Enumerations.EBooleanToggle>(enumValue, out t)) {
                                    value = Convert.ToInt32(t);
                                } else {
                                    t = enumString.ValueOf<Enumerations.EBooleanToggle>();
                                    value = Convert.ToInt32(t);
                                }

                            } catch (ArgumentException) {
                                value = 0;
                            }
                        } else {
                            try {
                                Enumerations.EBoolean t;
                                if (Enum.TryParse<Enumerations.EBoolean>(enumValue, out t)) {
                                    value = Convert.ToInt32(t);
                                } else {
                                    t = enumString.ValueOf<Enumerations.EBoolean>();
                                    value = Convert.ToInt32(t);
                                }

                            } catch (ArgumentException) {
                                value = 0;
                            }
                        }
                    }
                    break;
                case "Mute":
                case "Polarity":
                case "MicLineSwitch":
                    // Mute, polarity and mic/line switch use the on/off enumerations. The property
                    // is looked up by its exact name here, with no aliasing.
                    if (SuggestionGenerator.HasTogglableAttribute(parentType.GetProperty(propertyName))) {
                        Enumerations.EOnOffToggle t;
                        if (Enum.TryParse<Enumerations.EOnOffToggle>(enumValue, out t)) {
                            value = Convert.ToInt32(t);
                        } else {
                            t = enumString.ValueOf<Enumerations.EOnOffToggle>();
                            value = Convert.ToInt32(t);
                        }
                    } else {
                        Enumerations.EOnOff t;
                        if (Enum.TryParse<Enumerations.EOnOff>(enumValue, out t)) {
                            value = Convert.ToInt32(t);
                        } else {
                            t = enumString.ValueOf<Enumerations.EOnOff>();
                            value = Convert.ToInt32(t);
                        }
                    }
                    break;
                // A failed parse leaves the value at 0, the same as for the other
                // single-enumeration properties below.
                case "NonLinearProcessing":
                    {
                        Enumerations.ENonLinearProcessing t;
                        if (Enum.TryParse<Enumerations.ENonLinearProcessing>(enumValue, out t)) {
                            value = Convert.ToInt32(t);
                        }
                    }
                    break;
                case "GateMode":
                    {
                        Enumerations.EGateMode t;
                        if (Enum.TryParse<Enumerations.EGateMode>(enumValue, out t)) {
                            value = Convert.ToInt32(t);
                        }
                    }
                    break;
                case "GatingGroupMode":
                    {
                        Enumerations.EGatingGroupMode t;
                        if (Enum.TryParse<Enumerations.EGatingGroupMode>(enumValue, out t)) {
                            value = Convert.ToInt32(t);
                        }
                    }
                    break;
                default:
                    break;
            }
            return value;
        }
        /// <summary>
        /// Only enum, decimal, ushort, byte and bool properties are mapped; any other type returns a
        /// tuple with null types, which callers treat as unknown.
        /// </summary>
        private Tuple<uint, Type, Type> GetPropertyIDAndType(Type parentType, string propertyName) {
            PropertyInfo propInfo = parentType.GetProperty(propertyName);
            if (propInfo != null) {
                Type pt = propInfo.PropertyType;
                // An enum property reads its ID from int constants, because its values are sent as
                // integers. Display and real types are the same.
                if (pt.IsEnum) {
                    uint retValue = ModelWalker.GetPropertyConstantsFromParent<int>(parentType, propertyName).PropertyID;
                    return new Tuple<uint, Type, Type>(retValue, pt, pt);
                } else if (pt == typeof(decimal)) {
                    uint retValue = ModelWalker.GetPropertyConstantsFromParent<decimal>(parentType, propertyName).PropertyID;
                    return new Tuple<uint, Type, Type>(retValue, pt, pt);
                } else if (pt == typeof(UInt16) || pt == typeof(ushort)) {
                    uint retValue = ModelWalker.GetPropertyConstantsFromParent<UInt16>(parentType, propertyName).PropertyID;
                    return new Tuple<uint, Type, Type>(retValue, pt, pt);
                } else if (pt == typeof(Byte) || pt == typeof(sbyte)) {
                    uint retValue = ModelWalker.GetPropertyConstantsFromParent<Byte>(parentType, propertyName).PropertyID;
                    return new Tuple<uint, Type, Type>(retValue, pt, pt);
                } else if (pt == typeof(bool)) {
                    // As on a model location: the display type (WFilter.Enable's EBoolean) and the real type,
                    // which differ, so a filter's value goes out as the byte its mapped type (CFilter) holds.
                    uint retValue = ModelWalker.GetPropertyConstantsFromParent<Byte>(parentType, propertyName).PropertyID;
                    return new Tuple<uint, Type, Type>(retValue, ReflectionHelpers.GetDisplayType(propInfo), pt);
                }
            }
            return new Tuple<uint, Type, Type>(0, null, null);
        }
        /// <summary>
        /// A location counts as a filter only when the model instance found at it is of type
        /// WFilter.
        /// </summary>
        private bool HaveFilterLocation(string locationStr) {
            return ModelWalker.GetModelInstanceOfLocation(_roomModel, locationStr).Item1 == typeof(WFilter);
        }

        /// <summary>
        /// ANTLR returns null for an absent token and inserts error nodes for tokens that recovery
        /// invented or skipped, so both cases count as "not present".
        /// </summary>
        private bool IsErrorNode(ITerminalNode nodeToTest) {
            if (nodeToTest == null) {
                return true;
            }

            if (nodeToTest is ErrorNodeImpl) {
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// The display alias is tried before the plain name. Both callers in this listener pass
        /// string.Empty, so only the plain property name is searched.
        /// </summary>
        private Tuple<uint, Type, Type> GetPropertyIDAndType(IRoomResources roomModel, string locationStr, string propertyName, string displayAlias) {
            Tuple<PropertyInfo, object> locationInfo = null;
            if (!string.IsNullOrWhiteSpace(displayAlias)) {
                locationInfo = ModelWalker.GetInstanceOfPropertyAtLocation(roomModel, locationStr, displayAlias);
                if (locationInfo != null) {
                    return ProcessLocationInfo(roomModel, locationStr, locationInfo, displayAlias);
                }
            }

            locationInfo = ModelWalker.GetInstanceOfPropertyAtLocation(roomModel, locationStr, propertyName);
            if (locationInfo != null) {
                return ProcessLocationInfo(roomModel, locationStr, locationInfo, propertyName);
            }
            return null;
        }

        /// <summary>
        /// Resolves the display type, falling back to the real type, and the property ID. The ID is
        /// looked up first by the given name and then by the reflected property name. When both
        /// give an ID below 1, the error is reported but the tuple is still returned with ID 0.
        /// </summary>
        private Tuple<uint, Type, Type> ProcessLocationInfo(IRoomResources roomModel, string locationStr, Tuple<PropertyInfo, object> locationInfo, string propertyName) {
            uint propId = 0;
            PropertyInfo pInfo = locationInfo.Item1;
            if (pInfo != null) {
                Type parentPropType = ReflectionHelpers.GetDisplayType(pInfo);
                if (parentPropType == null) {
                    parentPropType = pInfo.PropertyType;
                }
                propId = ModelWalker.GetObjectPropertyID(_roomModel, locationStr, propertyName, "");
                if (propId < 1) {
                    propId = ModelWalker.GetObjectPropertyID(_roomModel, locationStr, locationInfo.Item1.Name, "");
                    if (propId < 1) {
                        _errorReporter.ReportError("Could not find property named {0} or {1} on object {2}", propertyName, locationInfo.Item1.Name, locationStr);
                    }
                }
                return new Tuple<uint, Type, Type>(propId, parentPropType, pInfo.PropertyType);
            }
            return null;
        }

        private bool IsAllowedCommand(TimpCommandId timpCommandId) {
            // _commandId changes only on success, so a rejected command leaves the previously
            // accepted one in place for later capability lookups.
            if (_cmdCap.AllowedCommands.Contains(timpCommandId)) {
                _commandId = timpCommandId;
                return true;
            } else {
                 _errorReporter.ReportError(Properties.Resources.InvalidCommand, timpCommandId.GetDescription());
            }
            return false;
        }

        private bool IsGoodFilterTypeForLocation(LocationData locationData, FilterTypes ft) {
            // The flow check always uses the SET command's filterlocation capability, whatever
            // command was recorded.
            ICommandCapability filtSetCommandCap = _cmdCap.GetCommandCapabilities(TimpCommandId.SET)[TimpCmdNouns.filterlocation];
            bool retVal = false;
            FilterLocationCapabiility flc = filtSetCommandCap as FilterLocationCapabiility;
            // Only the root component of the location is checked. A location whose root is not a
            // logical component returns false.
            LogicalComponent logComponent = _roomModel.GetLogicalComponent(locationData.GetLocationRoot());
            if (logComponent != null) {
                if (flc.FilterFlowTypes.ContainsKey(ft)) {
                    // A component that is both input and output ends up with the output result,
                    // because the second check overwrites the first.
                    if (logComponent.IsInputObj()) {
                        retVal = flc.FilterFlowTypes[ft].HasFlag(IOFlowType.In);
                    }
                    if (logComponent.IsOutputObj()) {
                        retVal = flc.FilterFlowTypes[ft].HasFlag(IOFlowType.Out);
                    }
                } else {
                    retVal = false;
                }
            }

            return retVal;
        }

        private void CheckAndSetFilterType(FilterTypes ft) {
            // Indexes _locationData by the current location string, so the location must already
            // have been entered and resolved; if it was not (EnterLocation has reported it), no
            // filter type is set.
            if (_locationData.ContainsKey(_locationStr) && IsGoodFilterTypeForLocation(_locationData[_locationStr], ft)) {
                _filterType = ft;
            } else {
                _filterType = FilterTypes.None;
            }
        }
        #endregion
        #region PRIVATE MEMBERS
        /// <summary>
        /// Never null once the public constructor has run, because a null reporter is replaced
        /// there.
        /// </summary>
        private PriveVel.IErrorReporter _errorReporter;
        private PlatformEditorCmdCapability _cmdCap;
        private IRoomResources _roomModel;
        /// <summary>
        /// Written by EnterLocation and read by every Exit method. It keeps its last value between
        /// statements handled by the same instance.
        /// </summary>
        private string _locationStr = string.Empty;
        /// <summary>
        /// Set by filter statements on entry and read when property values are converted. None
        /// means the property is looked up through the model instead.
        /// </summary>
        private FilterTypes _filterType = FilterTypes.None;
        /// <summary>
        /// Holds the last command the capability table accepted. It starts as NONE and is read by
        /// every noun capability lookup.
        /// </summary>
        private TimpCommandId _commandId = TimpCommandId.NONE;
        private C1Packet.SPacket? _command;
        /// <summary>
        /// Keyed by property name, so each name appears once per instance; EnterCommand_stmt does
        /// not clear it.
        /// </summary>
        private Dictionary<string, ValueData> _propertyNameValue;
        /// <summary>
        /// Keyed by the resolved location string and filled only when a location ID was found. The
        /// Exit methods check it before they read any location data.
        /// </summary>
        private Dictionary<string, LocationData> _locationData;

        /// <summary>
        /// Passed to every numeric conversion so that '.' is always the decimal separator.
        /// </summary>
        private static string enUS = "en-US";
        private const string DELAYTIMING = "DelayTime";
        /// <summary>
        /// Takes the property name and then the location string.
        /// </summary>
        private const string PROPERTYNAMEDTWICE = "Property '{0}' is named more than once for '{1}'.";
        #endregion 
    }
}
