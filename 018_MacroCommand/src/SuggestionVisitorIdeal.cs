/*
 * Walks an ANTLR parse tree of a command line and, instead of executing the command, builds a list
 * of editor view models: choice lists with the current token preselected, followed by the next
 * choices the user can make. Each statement visit starts with GenerateCommandSuggestionsAndSet,
 * which checks the command against the platform and editor capabilities and records it in
 * _commandId. Child visits for route ids, locations, filters and properties then read that id and
 * other shared fields (_locationStr, _srcLocation, _destLocation, _filterType, _propertyList) set
 * by earlier visits, so a location must be visited before the properties that depend on it.
 * Missing or error-recovered tokens are treated alike by IsErrorNode. Problems go to the error
 * reporter instead of throwing.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using Common.Converters;
using MacroCommand.CommandComposite;
using MacroCommand.Utils;
using MacroCommand.ViewModel;
using Model;
using Model.Interfaces;
using IxteLix;
using RoomRWrappers;
using RoomRWrappers.Enumerations;
using PriveVel;
using System;

namespace MacroCommand
{
    /// <summary>
    /// Produces an IEnumerable of suggestion view models per rule. A null result means the command
    /// was not allowed or a sub-statement was unusable. State is kept in fields across visits, so
    /// one instance carries the last resolved location, filter type and property names from one
    /// visit into the next.
    /// </summary>
    public class SuggestionVisitorIdeal : IdealCmdGrammarBaseVisitor<IEnumerable<ICmdViewModel>>
    {
        /// <summary>
        /// Room resource model handed to ModelWalker and SuggestionGenerator for every lookup. The
        /// parameterless constructor leaves it null.
        /// </summary>
        private IRoomResources _roomModel;
        /// <summary>
        /// Both constructors install a NullErrorReporter when no reporter is supplied, so calls on
        /// it need no null check.
        /// </summary>
        private PriveVel.IErrorReporter _errorReporter;
        /// <summary>
        /// Dotted location path built segment by segment in VisitLocation, for example "amp.out1".
        /// Property, value and filter visits read it, and several return null when it is blank.
        /// </summary>
        protected string _locationStr = string.Empty;
        private Dictionary<string, LocationData> _locationData;
        /// <summary>
        /// Starts as the shared null-object instance, so HasLocation can be tested without a null
        /// check. VisitRouteid_stmt and VisitSetvaluefilter_stmt replace it.
        /// </summary>
        private LocationData _srcLocation = NullLocationData.GetInstance();
        /// <summary>
        /// Set only when the route's destination identifier resolves in the model.
        /// VisitSetroute_stmt needs both endpoints resolved before it offers crosspoint choices.
        /// </summary>
        private LocationData _destLocation = NullLocationData.GetInstance();
        /// <summary>
        /// Last command accepted by GenerateCommandSuggestionsAndSet. It keys every capability
        /// lookup, so a statement visit must run before its child visits.
        /// </summary>
        private TimpCommandId _commandId;        
        /// <summary>
        /// Set by the filter statement visits. Property key and value visits use it to choose
        /// filter-specific property lists instead of model properties.
        /// </summary>
        private FilterTypes _filterType;
        /// <summary>
        /// Property names already accepted in this visitor's lifetime, created lazily by
        /// AddToPropertyList. It is passed to the property generators along with the location.
        /// </summary>
        private IList<string> _propertyList;
        /// <summary>
        /// Platform and editor pair deciding which commands are permitted and which nouns each
        /// command accepts, for example whether multiple properties are allowed.
        /// </summary>
        private PlatformEditorCmdCapability _editorCapabilities;

        private UtahPlatforms _platform;
        /// <summary>
        /// Passed to the command and value generators. When it equals CmdEditorSupported.Course,
        /// property suggestions are limited to boolean-like types.
        /// </summary>
        private CmdEditorSupported _editor;

        /// <summary>
        /// Defaults every field so that a visitor built without a model still has a reporter, an
        /// empty capability set for None/None and a null-object source and destination.
        /// </summary>
        public SuggestionVisitorIdeal()
        {
            _roomModel = null;
            _errorReporter = new PriveVel.NullErrorReporter();
            _locationStr = String.Empty;
            _commandId = TimpCommandId.NONE;
            _filterType = FilterTypes.None;
            _propertyList = null;
            _editorCapabilities = new PlatformEditorCmdCapability(UtahPlatforms.None, CmdEditorSupported.None);
            _locationData = new Dictionary<string, LocationData>();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, then overwrites the model, reporter and
        /// capabilities. Omitted platform and editor arguments give the same None/None capabilities
        /// as the default.
        /// </summary>
        public SuggestionVisitorIdeal(IRoomResources roomModel,
            PriveVel.IErrorReporter errReporter = null, 
            PriveVel.UtahPlatforms platform = PriveVel.UtahPlatforms.None, 
            PriveVel.CmdEditorSupported editor = CmdEditorSupported.None)
            : this()
        {
            _roomModel = roomModel;
            // A null argument would otherwise replace the null-object reporter installed by
            // this(), so it is reinstalled here.
            if (errReporter == null)
            {
                _errorReporter = new PriveVel.NullErrorReporter();
            }
            else
            {
                _errorReporter = errReporter;
            }

            _editorCapabilities = new PlatformEditorCmdCapability(platform ,editor);
            _platform = platform;
            _editor = editor;
        }

        /// <summary>
        /// When the parser recorded an exception on the statement, the statement cannot be walked
        /// reliably. In that case only the full command list is returned, with nothing selected.
        /// </summary>
        public override IEnumerable<ICmdViewModel> VisitCommand_stmt(IdealCmdGrammarParser.Command_stmtContext context)
        {
            if (context.exception != null)
            {
                // NONE always passes IsAllowedCommand and neither changes _commandId nor sets a
                // selection, so the user sees every command they may choose.
                return GenerateCommandSuggestionsAndSet(TimpCommandId.NONE);
            }

            return base.VisitChildren(context);
        }

        /// <summary>
        /// Offers the command list with WAIT selected, then a delay-time choice built from whatever
        /// number was typed.
        /// </summary>
        public override IEnumerable<ICmdViewModel> VisitWait_cmd(IdealCmdGrammarParser.Wait_cmdContext context)
        {
            // Null when WAIT is not allowed. Every later AddSuggestion on a null list returns
            // null, so the whole visit then yields null.
            IList<ICmdViewModel> cmdSuggestions = GenerateCommandSuggestionsAndSet(TimpCommandId.WAIT);
            TimeUnits units = GetTimeUnits(context);

            string timeValueStr = String.Empty;
            var waitTimeInt = context.FLOAT();
            var waitTimeDecimal = context.INTEGER();

            // The INTEGER token is checked before FLOAT. If neither is present, an empty string
            // goes to the delay generator, so it receives no current value.
            if (!IsErrorNode(waitTimeDecimal))
            {
                timeValueStr = waitTimeDecimal.GetText();
            }
            else if (!IsErrorNode(waitTimeInt))
            {
                timeValueStr = waitTimeInt.GetText();
            }

            cmdSuggestions = AddSuggestion(cmdSuggestions, SuggestionGenerator.GenerateDelayTimeSuggestions(timeValueStr));
            return cmdSuggestions;
        }

        /// <summary>
        /// Returns milliseconds whatever the context holds.
        /// </summary>
        private TimeUnits GetTimeUnits(IdealCmdGrammarParser.Wait_cmdContext context)
        {
            return TimeUnits.Millisecond;
        }

        /// <summary>
        /// Takes no arguments, so only the command list with this command selected is returned.
        /// </summary>
        public override IEnumerable<ICmdViewModel> VisitFactoryrest_stmt(IdealCmdGrammarParser.Factoryrest_stmtContext context)
        {
            return GenerateCommandSuggestionsAndSet(TimpCommandId.FACTORYRESET);
        }

        /// <summary>
        /// A route id is the only argument visited. Without one, the result holds just the command
        /// list.
        /// </summary>
        public override IEnumerable<ICmdViewModel> VisitDelete_stmt(IdealCmdGrammarParser.Delete_stmtContext context)
        {
            IList<ICmdViewModel> cmdSuggestions = GenerateCommandSuggestionsAndSet(TimpCommandId.DELETE);
            if (context.routeid_stmt() != null)
            {
                cmdSuggestions = AddSuggestion(cmdSuggestions, Visit(context.routeid_stmt()));
            }
            return cmdSuggestions;
        }

        /// <summary>
        /// Chooses among three cases: an explicit route id, an explicit location, or neither. In
        /// the last case it offers the noun list with "route" preselected plus the top-level
        /// locations.
        /// </summary>
        public override IEnumerable<ICmdViewModel> VisitEnable_stmt(IdealCmdGrammarParser.Enable_stmtContext context)
        {
            IList<ICmdViewModel> cmdSuggestions = GenerateCommandSuggestionsAndSet(TimpCommandId.ENABLE);

            if (context.routeid_stmt() != null)
            {
                cmdSuggestions = AddSuggestion(cmdSuggestions, Visit(context.routeid_stmt()));
            }
            else if (context.location() != null)
            {
                cmdSuggestions = AddSuggestion(cmdSuggestions, Visit(context.location()));
            }
            else
            {
                // Relies on GenerateSetNouns returning a CmdMultiSelectData, because SetSelected
                // is called on the cast result without a null check.
                CmdMultiSelectData route = SuggestionGenerator.GenerateSetNouns() as CmdMultiSelectData;
                route.SetSelected("route");
                cmdSuggestions = AddSuggestion(cmdSuggestions, route);
                    
                // The capability passed here is looked up with the _commandId just set to ENABLE,
                // so the locations offered follow what this editor allows ENABLE to target.
                ICmdViewModel objList = SuggestionGenerator.GenerateLocationSuggestions(_roomModel,
                    _commandId,
                    _editorCapabilities.GetCommandNounCapabilty(_commandId, TimpCmdNouns.location),
                    true, true);

                cmdSuggestions = AddSuggestion(cmdSuggestions, objList);
            }
            return cmdSuggestions;
        }

        /// <summary>
        /// Same three cases as VisitEnable_stmt, with DISABLE recorded as the current command.
        /// </summary>
        public override IEnumerable<ICmdViewModel> VisitDisable_stmt(IdealCmdGrammarParser.Disable_stmtContext context)
        {
            IList<ICmdViewModel> cmdSuggestions = GenerateCommandSuggestionsAndSet(TimpCommandId.DISABLE);

            if (context.routeid_stmt() != null)
            {
                cmdSuggestions = AddSuggestion(cmdSuggestions, Visit(context.routeid_stmt()));
            }
            else if (context.location() != null)
            {
                cmdSuggestions = AddSuggestion(cmdSuggestions, Visit(context.location()));
            }
            else
            {
                // Same precondition as in the enable branch: the noun list must be a
                // CmdMultiSelectData for SetSelected to work.
                CmdMultiSelectData route = SuggestionGenerator.GenerateSetNouns() as CmdMultiSelectData;
                route.SetSelected("route");
                cmdSuggestions = AddSuggestion(cmdSuggestions, route);

                ICmdViewModel objList = SuggestionGenerator.GenerateLocationSuggestions(_roomModel,
                    _commandId,
                    _editorCapabilities.GetCommandNounCapabilty(_commandId, TimpCmdNouns.location),
                    true, true);

                cmdSuggestions = AddSuggestion(cmdSuggestions, objList);
            }
            return cmdSuggestions;
        }

        /// <summary>
        /// The location is visited before the property list because VisitPropertyList returns null
        /// unless _locationStr has been set by VisitLocation.
        /// </summary>
        public override IEnumerable<ICmdViewModel> VisitQuery_cmd(IdealCmdGrammarParser.Query_cmdContext context)
        {
            IList<ICmdViewModel> cmdSuggestions = GenerateCommandSuggestionsAndSet(TimpCommandId.QUERY);

            cmdSuggestions = AddSuggestion(cmdSuggestions, Visit(context.location()));
            cmdSuggestions = AddSuggestion(cmdSuggestions, Visit(context.propertyList()));

            return cmdSuggestions;
        }

        /// <summary>
        /// Dispatches to the route or value/filter form. When neither form was parsed, location
        /// suggestions are offered only if the SET capabilities list a location noun.
        /// </summary>
        public override IEnumerable<ICmdViewModel> VisitSet_statment(IdealCmdGrammarParser.Set_statmentContext context)
        {
            IList<ICmdViewModel> cmdSuggestions = GenerateCommandSuggestionsAndSet(TimpCommandId.SET);

            if (context.setroute_stmt() != null)
            {
                cmdSuggestions = AddSuggestion(cmdSuggestions, Visit(context.setroute_stmt()));
            }
            else if (context.setvaluefilter_stmt() != null)
            {
                cmdSuggestions = AddSuggestion(cmdSuggestions, Visit(context.setvaluefilter_stmt()));
            }
            else
            {
                // The capability dictionary is read for the command just recorded. It is consulted
                // only through ContainsKey before indexing, so a missing noun simply adds nothing.
                Dictionary<TimpCmdNouns, ICommandCapability> capibilities = _editorCapabilities.GetCommandCapabilities(_commandId);

                if (capibilities.ContainsKey(TimpCmdNouns.location))
                {
                    if (capibilities.ContainsKey(TimpCmdNouns.location))
                    {
                        cmdSuggestions = AddSuggestion(cmdSuggestions,
                            SuggestionGenerator.GenerateLocationSuggestions(_roomModel, 
                                _commandId,
                                capibilities[TimpCmdNouns.location], true, true));
                    }
                    else
                    {
                        cmdSuggestions = AddSuggestion(cmdSuggestions,
                            SuggestionGenerator.GenerateLocationSuggestions(_roomModel,
                                _commandId,
                                capibilities[TimpCmdNouns.location], true, false));
                    }
                }

            }

            return cmdSuggestions;

        }

        /// <summary>
        /// The route id must be visited first, because that visit sets _srcLocation and
        /// _destLocation, which decide whether crosspoint and attenuation choices follow.
        /// </summary>
        public override IEnumerable<ICmdViewModel> VisitSetroute_stmt(IdealCmdGrammarParser.Setroute_stmtContext context)
        {
            IList<ICmdViewModel> cmdSuggestions = new List<ICmdViewModel>();
            if (context.routeid_stmt() != null)
            {
                cmdSuggestions = AddSuggestion(cmdSuggestions, Visit(context.routeid_stmt()));
            }
            if (_srcLocation.HasLocation && _destLocation.HasLocation)
            {
                ICmdViewModel cpValue = null;
                ICmdViewModel cpTypes = SuggestionGenerator.GenerateCrossPointTypes();
                // Null when no route type was parsed, so the type list is then added with nothing
                // selected.
                ITerminalNode cpTypeNode = GetCrossPointTypeNode(context.route_type());
                if (!IsErrorNode(cpTypeNode))
                {
                    cpTypes.SetSelected(cpTypeNode.GetText());
                }
                cmdSuggestions = AddSuggestion(cmdSuggestions, cpTypes);
                CCrosspoint cp = new CCrosspoint();

                // FLOAT is checked before INTEGER here, the reverse of VisitWait_cmd. Either way
                // the text becomes a decimal value leaf for the CCrosspoint "Attenuation"
                // property.
                var attenDec = context.INTEGER();
                var attenFloat = context.FLOAT();               
                if (!IsErrorNode(attenFloat))
                {
                    cpValue = SuggestionGenerator.GenValueLeaf<decimal>(attenFloat.GetText(), typeof(CCrosspoint), "Attenuation");
                }
                else if (!IsErrorNode(attenDec))
                {
                    cpValue = SuggestionGenerator.GenValueLeaf<decimal>(attenDec.GetText(), typeof(CCrosspoint), "Attenuation");
                }
                else
                {
                    // With no attenuation typed, the default attenuation choices are offered with
                    // an empty current value.
                    cpValue = SuggestionGenerator.GenerateAntenuationValues("");
                }
                cmdSuggestions = AddSuggestion(cmdSuggestions, cpValue);
            }
            return cmdSuggestions;
        }

        /// <summary>
        /// Builds up to three lists: the route nouns merged with location choices, the source
        /// inputs and, once the source resolves, the destination outputs. It also stores the
        /// resolved endpoints for VisitSetroute_stmt.
        /// </summary>
        public override IEnumerable<ICmdViewModel> VisitRouteid_stmt(IdealCmdGrammarParser.Routeid_stmtContext context)
        {
            IList<ICmdViewModel> cmdSuggestions = new List<ICmdViewModel>();

            CmdMultiSelectData setNouns = SuggestionGenerator.GenerateSetNouns(TimpCommandId.ROUTE) as CmdMultiSelectData;

            // The false/true flags differ from the true/true used elsewhere for location lists.
            // The result must be a CmdMultiSelectData, because its PossibleValues are read on the
            // next line without a null check.
            CmdMultiSelectData commonPropLocations = SuggestionGenerator.GenerateLocationSuggestions(_roomModel,
                _commandId,         
                _editorCapabilities.GetCommandNounCapabilty(_commandId,TimpCmdNouns.location), 
                false, true) as CmdMultiSelectData;            
            setNouns.AddPossibilities(commonPropLocations.PossibleValues);
            cmdSuggestions = AddSuggestion(cmdSuggestions, setNouns);

            // source location list
            ITerminalNode srcLocationTerminalNode = context.IDENTIFIER(0);
            // Input-group choices are built before the identifier is inspected, so the list is
            // offered even when the source is missing or unknown.
            ICmdViewModel srcChoices = SuggestionGenerator.GenerateInputGroupObjectSuggestions(_roomModel, true);
            if (!IsErrorNode(srcLocationTerminalNode))
            {
                string srcLocationString = srcLocationTerminalNode.GetText();
                // source location list
                if (ModelWalker.FindSymbol(_roomModel, srcLocationString))
                {
                    srcChoices.SetSelected(srcLocationString);
                    _srcLocation = ModelWalker.GetLocationData(_roomModel, srcLocationString);
                }
            }
            else
            {
                // The error is reported, but the unselected source list is still added below so
                // the user can pick one.
                _errorReporter.ReportError("The Route command is missing an input channel");
            }
            cmdSuggestions = AddSuggestion(cmdSuggestions, srcChoices);

            ICmdViewModel destChoices = null;
            // Destination choices depend on a resolved source. Without one, the result ends after
            // the source list.
            if (_srcLocation.HasLocation)
            {
                destChoices = SuggestionGenerator.GenerateOutputGroupObjectSuggestions(_roomModel, true);
                ITerminalNode destLocationTerminalNode = context.IDENTIFIER(1);
                if (!IsErrorNode(destLocationTerminalNode))
                    {
                        string destInputString = destLocationTerminalNode.GetText();
                        if (ModelWalker.FindSymbol(_roomModel, destInputString))
                        {
                            destChoices.SetSelected(destInputString);
                            _destLocation = ModelWalker.GetLocationData(_roomModel, destInputString);                            
                        }
                        else
                        {
                            // The typed name fills the {0} placeholder. The list is still added,
                            // unselected.
                            _errorReporter.ReportError("ERROR: there is not output channel named {0}", destInputString);
                        }
                    }
                    else
                    {
                        _errorReporter.ReportError("ERROR: Missing output channel id.");
                }
                cmdSuggestions = AddSuggestion(cmdSuggestions, destChoices);
            }                    
            return cmdSuggestions;
        }

        /// <summary>
        /// Offers the crosspoint type list with nothing selected, independent of any parsed token.
        /// </summary>
        public override IEnumerable<ICmdViewModel> VisitRoute_type(IdealCmdGrammarParser.Route_typeContext context)
        {
            IList<ICmdViewModel> cmdSuggestions = new List<ICmdViewModel>();
            cmdSuggestions = AddSuggestion(cmdSuggestions, SuggestionGenerator.GenerateCrossPointTypes());           

            return cmdSuggestions;
        }

        /// <summary>
        /// Visits the location first so _locationStr is current, then refreshes _srcLocation from
        /// it. Filter locations accept a filter sub-statement, a property-value list or bare
        /// property choices. Other resolved locations accept the last two. Unresolved locations get
        /// generic property suggestions.
        /// </summary>
        public override IEnumerable<ICmdViewModel> VisitSetvaluefilter_stmt(IdealCmdGrammarParser.Setvaluefilter_stmtContext context)
        {
            IList<ICmdViewModel> cmdSuggestions = new List<ICmdViewModel>();
            cmdSuggestions = AddSuggestion(cmdSuggestions, Visit(context.location()));       
            // This overwrites any source location left by an earlier route visit. If VisitLocation
            // reset _locationStr to empty, the lookup yields a location without HasLocation.
            _srcLocation = ModelWalker.GetLocationData(_roomModel, _locationStr);
            if (_srcLocation.HasLocation)
            {
                if (IsFilterLocation(_srcLocation))
                {
                    if (context.setfilter_stmt() != null)
                    {
                        cmdSuggestions = AddSuggestion(cmdSuggestions, Visit(context.setfilter_stmt())); 
                    }
                    else if (context.propertyValueList() != null)
                    {
                        cmdSuggestions = AddSuggestion(cmdSuggestions, Visit(context.propertyValueList()));
                    }
                    else
                    {
                        ICmdViewModel propertiesList = GeneratePropertySuggestions();
                        cmdSuggestions = AddSuggestion(cmdSuggestions, propertiesList);
                    }
                }
                else if (context.propertyValueList() != null)
                {
                    cmdSuggestions = AddSuggestion(cmdSuggestions, Visit(context.propertyValueList()));
                }
                else
                {
                    ICmdViewModel propertiesList = GeneratePropertySuggestions();
                    cmdSuggestions = AddSuggestion(cmdSuggestions, propertiesList);
                }
            }
            else
            {
                // Reached when the path did not resolve. The null property list and null type
                // filter request the generator's full property set for the possibly empty location
                // string.
                ICmdViewModel propertyList = SuggestionGenerator.GenerateObjectPropertySuggestions(_roomModel,
                    _commandId,
                    _locationStr,
                    null,
                    true,
                    null);
                cmdSuggestions = AddSuggestion(cmdSuggestions,propertyList);
            }

            return cmdSuggestions;
        }

        /// <summary>
        /// True only when the model instance behind the location's id string is exactly of type
        /// WFilter. The == comparison on Type does not match subclasses.
        /// </summary>
        private bool IsFilterLocation(LocationData objLocation)
        {
            Tuple<Type, object> locType = ModelWalker.GetModelInstanceOfLocation(_roomModel, objLocation.LocationIdString);
            return locType != null && locType.Item1 == typeof(WFilter);
        }
        

        /// <summary>
        /// Resolves the identifiers one at a time into a dotted path and adds a preselected list
        /// for each segment that exists in the model. For example, with "amp out1": "amp" resolves
        /// first and gets the top-level location list. "amp.out1" then gets either the WFilter
        /// objects under "amp" or the properties of "amp", with "out1" selected. A segment that is
        /// not found is skipped and the path falls back to its last resolved prefix.
        /// </summary>
        public override IEnumerable<ICmdViewModel> VisitLocation(IdealCmdGrammarParser.LocationContext context)
        {
            string currentLocation = string.Empty;
            IList<ICmdViewModel> cmdSuggestions = new List<ICmdViewModel>();
            ICmdViewModel locationSuggestions = null;

            if (context.IDENTIFIER() != null && context.IDENTIFIER().Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                string theMeat = string.Empty;
                // Error-node identifiers are skipped without touching the builder, so a bad token
                // between two good ones does not break the path.
                for (int i = 0; i < context.IDENTIFIER().Count(); i++)
                {
                    var ident = context.IDENTIFIER(i);
                    if (!IsErrorNode(ident))
                    {
                        var candiateVal = ident.GetText();
                        // Captured before appending, so it holds the parent path of the current
                        // segment, for example "amp" while testing "amp.out1".
                        currentLocation = sb.ToString();
                        if (i == 0)
                        {
                            sb.Append(candiateVal);
                        }
                        else
                        {
                            sb.AppendFormat(".{0}", candiateVal);
                        }
                        _locationStr = sb.ToString();

                        if (ModelWalker.FindSymbol(_roomModel, _locationStr))
                        {
                            // theMeat stays empty until the first segment resolves. That first
                            // resolved segment is always treated as a top-level location, whatever
                            // its position in the list.
                            if (String.IsNullOrWhiteSpace(theMeat))
                            {
                                // Both capabilities are read for the location noun. The second
                                // only decides, through its null test, the last flag passed to the
                                // generator.
                                ICommandCapability locatonCapability =
                                    _editorCapabilities.GetCommandNounCapabilty(_commandId, TimpCmdNouns.location);

                                ICommandCapability valueCapability =
                                _editorCapabilities.GetCommandNounCapabilty(_commandId, TimpCmdNouns.location);

                                locationSuggestions = SuggestionGenerator.GenerateLocationSuggestions(
                                    _roomModel, _commandId, locatonCapability, true, valueCapability != null);
                                locationSuggestions.SetSelected(candiateVal);
                                theMeat = candiateVal;
                            }
                            else if (SuggestionGenerator.IsFilterLocation(_roomModel, _locationStr))
                            {
                                locationSuggestions = SuggestionGenerator.GenerateObjectsOfTypeSuggestion(_roomModel,
                                                                                                          currentLocation,
                                                                                                          typeof (
                                                                                                              ObservableCollection
                                                                                                                  <WFilter>));
                                locationSuggestions.SetSelected(candiateVal);
                            }
                            else
                            {
                                // Any other later segment is treated as a property of the parent
                                // path, limited by the editor as in
                                // GeneratePropertySuggestionsLimitByEditor.
                                locationSuggestions = GeneratePropertySuggestionsLimitByEditor(_roomModel, _commandId,
                                    currentLocation, _propertyList, true);
                                locationSuggestions.SetSelected(candiateVal);                                
                            }
                            cmdSuggestions = AddSuggestion(cmdSuggestions, locationSuggestions);
                        }
                        else
                        {
                            // Clearing _locationStr means a final unresolved segment leaves the
                            // path empty, which sends control to the blank-path branch after the
                            // loop. Rebuilding the builder from currentLocation lets the next
                            // segment append to the last good prefix.
                            _locationStr = String.Empty;
                            sb.Clear();
                            sb.Append(currentLocation);
                        }
                    }
                }

                // A complete path that lands on a filter also gets the filter objects beneath it.
                // If the model yields none, a generic filter list is built from SET's
                // filterlocation capability.
                if (HaveFilterLocation(_locationStr))
                {
                    locationSuggestions = SuggestionGenerator.GenerateObjectsOfTypeSuggestion(_roomModel,
                        _locationStr, typeof(ObservableCollection<WFilter>));
                    if (locationSuggestions == null)
                    {
                        locationSuggestions = SuggestionGenerator.GenerateFilterObjects(_roomModel,
                            _editorCapabilities.GetCommandNounCapabilty(TimpCommandId.SET, TimpCmdNouns.filterlocation));
                    }

                    cmdSuggestions = AddSuggestion(cmdSuggestions, locationSuggestions);
                }

                else if (string.IsNullOrWhiteSpace(_locationStr))
                {
                    locationSuggestions = SuggestionGenerator.GenerateObjectPropertySuggestions(_roomModel, _commandId,
                        _locationStr, _propertyList, true, null);
                    if (locationSuggestions == null)
                    {
                        locationSuggestions = SuggestionGenerator.GenerateLocationSuggestions(_roomModel,
                            _commandId,
                            _editorCapabilities.GetCommandNounCapabilty(_commandId, TimpCmdNouns.location),
                            true, true);
                    }
                    cmdSuggestions = AddSuggestion(cmdSuggestions, locationSuggestions);
                }
            }
            else
            {
                // With no identifiers at all, _locationStr still holds the value from any earlier
                // visit. A filter path left there yields filter objects, and anything else yields
                // top-level locations.
                if (HaveFilterLocation(_locationStr))
                {
                    locationSuggestions = SuggestionGenerator.GenerateFilterObjects(_roomModel,
                        _editorCapabilities.GetCommandNounCapabilty(TimpCommandId.SET, TimpCmdNouns.filterlocation));
                }
                else
                {
                    locationSuggestions = SuggestionGenerator.GenerateLocationSuggestions(_roomModel, _commandId,
                        _editorCapabilities.GetCommandNounCapabilty(_commandId, TimpCmdNouns.location),
                        true, true);
                }
                cmdSuggestions = AddSuggestion(cmdSuggestions, locationSuggestions);
            }
            return cmdSuggestions;
        }

        /// <summary>
        /// Adds nothing unless the current path is a filter. The filter-type token text, when
        /// present, is passed to FilterTypeEnable, and the concrete filter sub-statement follows.
        /// </summary>
        public override IEnumerable<ICmdViewModel> VisitSetfilter_stmt(IdealCmdGrammarParser.Setfilter_stmtContext context)
        {
            IList<ICmdViewModel> cmdSuggestions = new List<ICmdViewModel>();
            if (HaveFilterLocation(_locationStr))
            {
                if (context.FILTERTYPE_TOK() != null)
                {
                    cmdSuggestions = AddSuggestion(cmdSuggestions,
                       SuggestionGenerator.FilterTypeEnable(context.FILTERTYPE_TOK().GetText())
                        );
                }
                cmdSuggestions = AddSuggestion(cmdSuggestions, VisitFilterStatements(context));
            }
            return cmdSuggestions;
        }

        /// <summary>
        /// Takes the first sub-statement present in a fixed order: peq, notch, horn, bandpass,
        /// crossover, shelving. An explicit NONE token resets _filterType. The final fallback lists
        /// the filter types without changing _filterType.
        /// </summary>
        private IEnumerable<ICmdViewModel> VisitFilterStatements(IdealCmdGrammarParser.Setfilter_stmtContext context)
        {
            IEnumerable<ICmdViewModel> newCmdSuggestions = null;
            
            if (context.peq_stmt() != null)
            {
                newCmdSuggestions = Visit(context.peq_stmt());                
            }
            else if (context.notch_stmt() != null)
            {
                newCmdSuggestions = Visit(context.notch_stmt());
            }
            else if (context.horn_stmt() != null)
            {
                newCmdSuggestions = Visit(context.horn_stmt());
            }
            else if (context.bandpass_stmt() != null)
            {
                newCmdSuggestions = Visit(context.bandpass_stmt());               
            }
            else if (context.crossover_stmt() != null)
            {
                newCmdSuggestions = Visit(context.crossover_stmt());              
            }
            else if (context.shelving_stmt() != null)
            {
                newCmdSuggestions = Visit(context.shelving_stmt());
            }
            else if (context.NONE_TOK() != null)
            {
                _filterType = FilterTypes.None;
                newCmdSuggestions = SuggestionGenerator.GenerateFilterTypes(
                   FilterTypes.None,
                    _roomModel,
                   _srcLocation,
                   _editorCapabilities);
            }
            else 
            {                
                newCmdSuggestions = SuggestionGenerator.GenerateFilterTypes(
                   FilterTypes.None,
                    _roomModel,
                   _srcLocation,
                   _editorCapabilities);
            }            
            return newCmdSuggestions;
        }

        /// <summary>
        /// Adds suggestions only for a name that is present and accepted. On a filter with a known
        /// type the filter's own property list is used. Otherwise the name must validate against
        /// the model at _locationStr, and an unrecognised name yields an empty list.
        /// </summary>
        public override IEnumerable<ICmdViewModel> VisitPropertyKeyPair(IdealCmdGrammarParser.PropertyKeyPairContext context)
        {
            IList<ICmdViewModel> cmdSuggestions = new List<ICmdViewModel>();

            var propName = context.IDENTIFIER();
            if (!IsErrorNode(propName))
            {
                string propNameVal = propName.GetText();
                if (HaveFilterLocation(_locationStr) && _filterType != FilterTypes.None)
                {
                    // The name is recorded only after the list is generated, so the list built for
                    // this pair is based on the names gathered before it.
                    ICmdViewModel propertiesList = SuggestionGenerator.GenerateFilterPropertiesByFilterType(_filterType, _propertyList);
                    propertiesList.SetSelected(propNameVal);
                    cmdSuggestions = AddSuggestion(cmdSuggestions, propertiesList);
                    cmdSuggestions = AddSuggestion(cmdSuggestions, Visit(context.propertyValue()));
                    AddToPropertyList(propNameVal);
                }
                else if(ModelWalker.ValidatePropertyName(_roomModel, _locationStr, propNameVal))
                {
                    ICmdViewModel propertiesList = GeneratePropertySuggestions();
                    propertiesList.SetSelected(propNameVal);
                    cmdSuggestions = AddSuggestion(cmdSuggestions, propertiesList);
                    cmdSuggestions = AddSuggestion(cmdSuggestions, Visit(context.propertyValue()));
                    AddToPropertyList(propNameVal);
                }
            }
            return cmdSuggestions;
        }

        /// <summary>
        /// Needs the enclosing PropertyKeyPair to know which property the value belongs to. Used
        /// under any other parent, it reports an error and returns null.
        /// </summary>
        public override IEnumerable<ICmdViewModel> VisitPropertyValue(IdealCmdGrammarParser.PropertyValueContext context)
        {
            // We get the propName from the parent.
            IdealCmdGrammarParser.PropertyKeyPairContext props = context.Parent as IdealCmdGrammarParser.PropertyKeyPairContext;
            if (props == null)
            {
                _errorReporter.ReportError("In EnterPropertyValue and parent PropertyKeyPairContext is null.");
                return null;
            }

            IList<ICmdViewModel> cmdSuggestions = new List<ICmdViewModel>();

            // No children means the value has not been typed yet, so the value choices are
            // generated with an empty current value.
            if (context.children == null && !IsErrorNode(props.IDENTIFIER()))
            {
                ICmdViewModel propValue = SuggestionGenerator.GeneratePropertyValue(_roomModel, _locationStr,
                    props.IDENTIFIER().GetText(), string.Empty, _editor);
                cmdSuggestions = AddSuggestion(cmdSuggestions, propValue);
            }
            else
            {
                var intVal = context.INTEGER();
                var floatVal = context.FLOAT();
                var idVal = context.IDENTIFIER();

                // Tokens are tried in the order INTEGER, FLOAT, IDENTIFIER. On a filter, the
                // integer branch does not test _filterType, and it passes _editor to the filter
                // generator, while the float and identifier branches pass CmdEditorSupported.None.
                if (!IsErrorNode(intVal))
                {
                    if (HaveFilterLocation(_locationStr))
                    {
                        ICmdViewModel propValue = SuggestionGenerator.GenerateFilterPropertyValue(_filterType,
                            props.IDENTIFIER().GetText(), intVal.GetText(), _editor);
                        cmdSuggestions = AddSuggestion(cmdSuggestions, propValue);
                    }
                    else
                    {
                        ICmdViewModel propValue = SuggestionGenerator.GeneratePropertyValue(_roomModel, _locationStr,
                            props.IDENTIFIER().GetText(), intVal.GetText(), _editor);
                        cmdSuggestions = AddSuggestion(cmdSuggestions, propValue);
                    }
                }
                else if (!IsErrorNode(floatVal))
                {
                    if (HaveFilterLocation(_locationStr))
                    {
                        ICmdViewModel propValue = SuggestionGenerator.GenerateFilterPropertyValue(_filterType,
                            props.IDENTIFIER().GetText(), floatVal.GetText(), CmdEditorSupported.None);
                        cmdSuggestions = AddSuggestion(cmdSuggestions, propValue);
                    }
                    else
                    {
                        ICmdViewModel propValue = SuggestionGenerator.GeneratePropertyValue(_roomModel, _locationStr,
                            props.IDENTIFIER().GetText(), floatVal.GetText(), _editor);
                        cmdSuggestions = AddSuggestion(cmdSuggestions, propValue);
                    }
                }
                else if (!IsErrorNode(idVal))
                {
                    // An identifier value goes to the filter generator only when a concrete filter
                    // type is known. Otherwise it is matched against the model property.
                    if (HaveFilterLocation(_locationStr) && _filterType != FilterTypes.None)
                    {
                        ICmdViewModel propValue = SuggestionGenerator.GenerateFilterPropertyValue(_filterType,
                            props.IDENTIFIER().GetText(), idVal.GetText(), CmdEditorSupported.None);
                        cmdSuggestions = AddSuggestion(cmdSuggestions, propValue);
                    }
                    else
                    {
                        ICmdViewModel propValue = SuggestionGenerator.GeneratePropertyValue(_roomModel, _locationStr,
                            props.IDENTIFIER().GetText(), idVal.GetText(), _editor);
                        cmdSuggestions = AddSuggestion(cmdSuggestions, propValue);
                    }
                }
                else
                {
                    // No usable token: the value choices are generated with an empty current
                    // value, through the same filter or model test as for identifiers.
                    if (HaveFilterLocation(_locationStr) && _filterType != FilterTypes.None)
                    {
                        ICmdViewModel propValue = SuggestionGenerator.GenerateFilterPropertyValue(_filterType,
                            props.IDENTIFIER().GetText(),
                            String.Empty, _editor);
                        cmdSuggestions = AddSuggestion(cmdSuggestions, propValue);
                    }
                    else
                    {
                        ICmdViewModel propValue = SuggestionGenerator.GeneratePropertyValue(_roomModel, _locationStr,
                            props.IDENTIFIER().GetText(),
                            String.Empty, _editor);
                        cmdSuggestions = AddSuggestion(cmdSuggestions, propValue);
                    }
                }
            }
            return cmdSuggestions;
        }

        /// <summary>
        /// Requires a resolved location. Each valid identifier gets its own property list with that
        /// name selected and is recorded in _propertyList. One more unselected list is appended
        /// when the capability for the location or filter noun allows multiple properties.
        /// </summary>
        public override IEnumerable<ICmdViewModel> VisitPropertyList(IdealCmdGrammarParser.PropertyListContext context)
        {
            if (string.IsNullOrWhiteSpace(_locationStr))
            {
                return null;
            }

            ICmdViewModel propertyListVM = null;
            IList<ICmdViewModel> propertyList = new List<ICmdViewModel>();
            
            if (context.IDENTIFIER().Count > 0)
            {
                foreach (ITerminalNode propListItem in context.IDENTIFIER())
                {
                    if (!IsErrorNode(propListItem))
                    {
                        propertyListVM = GeneratePropertySuggestions();

                        // Selection is set before AddToPropertyList, matching the order in
                        // VisitPropertyKeyPair.
                        propertyListVM.SetSelected(propListItem.GetText());
                        AddToPropertyList(propListItem.GetText());
                        propertyList = AddSuggestion(propertyList, propertyListVM);
                    }
                }

                ICommandCapability objCapability = null;
                if (SuggestionGenerator.IsFilterLocation(_roomModel, _locationStr))
                {
                    // Filter paths take the filterlocation capability of the current command. All
                    // other paths take the location capability, and a missing capability simply
                    // suppresses the extra list.
                    objCapability = _editorCapabilities.GetCommandNounCapabilty(_commandId, TimpCmdNouns.filterlocation);
                }
                else
                {
                    objCapability = _editorCapabilities.GetCommandNounCapabilty(_commandId, TimpCmdNouns.location);
                }

                if (objCapability != null && objCapability.AllowMultipleProperties)
                {
                    propertyListVM = GeneratePropertySuggestions();
                    propertyList = AddSuggestion(propertyList, propertyListVM);
                }
            }
            else
            {
                // With no identifiers yet, a single unselected property list starts the choice.
                propertyListVM = GeneratePropertySuggestions();
                propertyList = AddSuggestion(propertyList, propertyListVM);
            }

            return propertyList;
        }

        /// <summary>
        /// Applies the current model, command, path and collected names, so it is only meaningful
        /// after VisitLocation has set _locationStr.
        /// </summary>
        private ICmdViewModel GeneratePropertySuggestions()
        {
            return GeneratePropertySuggestionsLimitByEditor(_roomModel, _commandId, _locationStr, _propertyList, true);
        }

        /// <summary>
        /// For the Course editor, the given property list is ignored and the choices are restricted
        /// to bool, EBoolean and EOnOff typed properties. Every other editor gets the unrestricted
        /// list for the given names.
        /// </summary>
        private ICmdViewModel GeneratePropertySuggestionsLimitByEditor(IRoomResources roomModel,
            TimpCommandId cmdId,
            string locationStr, IList<string> propList, bool includeObj)
        {
            ICmdViewModel retVal = null;
            if (CmdEditorSupported.Course != _editor)
            {
                retVal = SuggestionGenerator.GenerateObjectPropertySuggestions(roomModel, cmdId, locationStr, propList,
                                                                               includeObj, null);
            }
            else
            {
                retVal =
              SuggestionGenerator.GenerateObjectPropertySuggestions(roomModel,
                  cmdId,
                  locationStr,
                  null,
                  includeObj,
                    new List<Type> { typeof(bool), typeof(EBoolean), typeof(EOnOff) }
                    );
            }
            return retVal;
        }

        /// <summary>
        /// Requires a resolved location. Each key pair is visited in order, then another property
        /// list may be appended. The noun used for the capability check is filterlocation only when
        /// the path is a filter with a concrete filter type, otherwise location.
        /// </summary>
        public override IEnumerable<ICmdViewModel> VisitPropertyValueList(IdealCmdGrammarParser.PropertyValueListContext context)
        {
            if (string.IsNullOrWhiteSpace(_locationStr))
            {
                return null;
            }

            ICmdViewModel propertyValueListVM = null;
            IList<ICmdViewModel> propertyValueList = new List<ICmdViewModel>();
            if (context.propertyKeyPair().Count > 0)
            {
                foreach (var propValue in context.propertyKeyPair())
                {
                    var cmdSuggestions = Visit(propValue);
                    propertyValueList = AddSuggestion(propertyValueList, cmdSuggestions);
                }

                Dictionary<TimpCmdNouns, ICommandCapability> capibilities = _editorCapabilities.GetCommandCapabilities(_commandId);

                TimpCmdNouns nounIdx = TimpCmdNouns.None;
                if (HaveFilterLocation(_locationStr) && _filterType != FilterTypes.None)
                {
                    nounIdx = TimpCmdNouns.filterlocation;
                }
                else
                {
                    nounIdx = TimpCmdNouns.location;
                }
                
                // The count is of view models, not pairs. One accepted pair usually contributes
                // two entries (name list and value), so from the first accepted pair the
                // capability is indexed directly and must contain nounIdx. Fewer than two entries
                // skips that lookup.
                if (propertyValueList.Count < 2 || capibilities[nounIdx].AllowMultipleProperties)
                {
                    propertyValueList = AddSuggestion(propertyValueList,
                    SuggestionGenerator.GenerateObjectPropertySuggestions(_roomModel,
                        _commandId,
                        _locationStr,
                        _propertyList,
                        true,
                        null
                        ));
                }
            }
            else
            {
                // With no pairs, the property choices for the location start the list.
                propertyValueListVM = SuggestionGenerator.GenerateObjectPropertySuggestions(_roomModel,
                    _commandId,
                    _locationStr,
                    _propertyList,
                    true,
                    null);

                propertyValueList = AddSuggestion(propertyValueList, propertyValueListVM);
            }

            // Should return the suggestions gathered.
            return propertyValueList;
        }

        /// <summary>
        /// Requires a resolved location. After the pairs, the filter property list is added again
        /// only when _filterType is a filter type and the path is a filter. Used for horn and
        /// bandpass statements.
        /// </summary>
        public override IEnumerable<ICmdViewModel> VisitProperty2KeyPairList(IdealCmdGrammarParser.Property2KeyPairListContext context)
        {
            if (string.IsNullOrWhiteSpace(_locationStr))
            {
                return null;
            }

            IList<ICmdViewModel> propertyValueList = new List<ICmdViewModel>();
            if (context.propertyKeyPair().Count > 0)
            {
                foreach (var propValue in context.propertyKeyPair())
                {
                    propertyValueList = AddSuggestion(propertyValueList, Visit(propValue));
                }

                if (SuggestionGenerator.IsFilterType(_filterType) && HaveFilterLocation(_locationStr))
                {
                    propertyValueList = AddSuggestion(propertyValueList,
                        SuggestionGenerator.GenerateFilterPropertiesByFilterType(_filterType, _propertyList));
                }
            }
            return propertyValueList;
        }

        /// <summary>
        /// Same steps as the two-pair list. Used for shelving and notch statements.
        /// </summary>
        public override IEnumerable<ICmdViewModel> VisitProperty3KeyPairList(IdealCmdGrammarParser.Property3KeyPairListContext context)
        {
            if (string.IsNullOrWhiteSpace(_locationStr))
            {
                return null;
            }

            IList<ICmdViewModel> propertyValueList = new List<ICmdViewModel>();
            if (context.propertyKeyPair().Count > 0)
            {
                foreach (var propValue in context.propertyKeyPair())
                {
                    propertyValueList = AddSuggestion(propertyValueList, Visit(propValue));
                }

                if (SuggestionGenerator.IsFilterType(_filterType) && HaveFilterLocation(_locationStr))
                {
                    propertyValueList = AddSuggestion(propertyValueList,
                        SuggestionGenerator.GenerateFilterPropertiesByFilterType(_filterType, _propertyList));
                }
            }
            return propertyValueList;
        }

        /// <summary>
        /// Same steps as the two-pair list. Used for crossover and PEQ statements.
        /// </summary>
        public override IEnumerable<ICmdViewModel> VisitProperty4KeyPairList(IdealCmdGrammarParser.Property4KeyPairListContext context)
        {
            if (string.IsNullOrWhiteSpace(_locationStr))
            {
                return null;
            }
            IList<ICmdViewModel> propertyValueList = new List<ICmdViewModel>();
            if (context.propertyKeyPair().Count > 0)
            {
                foreach (var propValue in context.propertyKeyPair())
                {
                    propertyValueList = AddSuggestion(propertyValueList, Visit(propValue));
                }
                if (SuggestionGenerator.IsFilterType(_filterType) && HaveFilterLocation(_locationStr))
                {
                    propertyValueList = AddSuggestion(propertyValueList,
                        SuggestionGenerator.GenerateFilterPropertiesByFilterType(_filterType, _propertyList));
                }
            }
            return propertyValueList;
        }

        /// <summary>
        /// Records a high or low shelving type and lists filter types with it selected. A statement
        /// with neither token reports an error and returns null.
        /// </summary>
        public override IEnumerable<ICmdViewModel> VisitShelving_stmt(IdealCmdGrammarParser.Shelving_stmtContext context)
        {
            IList<ICmdViewModel> cmdSuggestions = new List<ICmdViewModel>();           
            if (!IsErrorNode(context.HIGHSHELVE_TOK()))
            {
                _filterType = FilterTypes.HighShelve;
                cmdSuggestions = AddSuggestion(cmdSuggestions,
                    SuggestionGenerator.GenerateFilterTypes(
                        FilterTypes.HighShelve,
                        _roomModel,
                       _srcLocation,
                       _editorCapabilities));
            }
            else if (!IsErrorNode(context.LOWSHELVE_TOK()))
            {
                _filterType = FilterTypes.LowShelve;
                cmdSuggestions = AddSuggestion(cmdSuggestions,
                    SuggestionGenerator.GenerateFilterTypes(FilterTypes.LowShelve,
                        _roomModel,
                       _srcLocation,
                       _editorCapabilities));
            }
            else
            {
                _errorReporter.ReportError("Bad shelving cmd");
                return null;
            }
            // This filter test uses the stored source location's id string instead of
            // _locationStr, unlike the other filter statements.
            if (HaveFilterLocation(_srcLocation.LocationIdString))
            {
                if (context.property3KeyPairList() != null)
                {
                    cmdSuggestions = AddSuggestion(cmdSuggestions, Visit(context.property3KeyPairList()));
                }
                else
                {
                    cmdSuggestions = AddSuggestion(cmdSuggestions,
                        SuggestionGenerator.GenerateFilterPropertiesByFilterType(_filterType, _propertyList));
                }
            }

            return cmdSuggestions;
        }

        /// <summary>
        /// The GenerateFilterTypes result is taken through an as-cast. If it is not an IList, the
        /// list is null and the AddSuggestion calls below keep it null.
        /// </summary>
        public override IEnumerable<ICmdViewModel> VisitHorn_stmt(IdealCmdGrammarParser.Horn_stmtContext context)
        {            
            _filterType = FilterTypes.Horn;
            IList<ICmdViewModel> cmdSuggestions = SuggestionGenerator.GenerateFilterTypes(
                FilterTypes.Horn,
                _roomModel,
               _srcLocation,
               _editorCapabilities) as IList<ICmdViewModel>;
            // Property choices follow only on a filter path: the parsed key pairs when present,
            // otherwise the full property list for the horn type.
            if (HaveFilterLocation(_locationStr))
            {
                if (context.property2KeyPairList() != null)
                {
                    cmdSuggestions = AddSuggestion(cmdSuggestions, Visit(context.property2KeyPairList()));
                }
                else
                {
                    cmdSuggestions = AddSuggestion(cmdSuggestions,
                        SuggestionGenerator.GenerateFilterPropertiesByFilterType(_filterType, _propertyList));
                }
            }
            return cmdSuggestions;
        }

        /// <summary>
        /// Records the notch type and, on a filter path, adds its three-pair list or the notch
        /// properties.
        /// </summary>
        public override IEnumerable<ICmdViewModel> VisitNotch_stmt(IdealCmdGrammarParser.Notch_stmtContext context)
        {
            _filterType = FilterTypes.Notch;
            IList<ICmdViewModel> cmdSuggestions = SuggestionGenerator.GenerateFilterTypes(
                FilterTypes.Notch,
                _roomModel,
               _srcLocation,
               _editorCapabilities) as IList<ICmdViewModel>;
            if (HaveFilterLocation(_locationStr))
            {
                if (context.property3KeyPairList() != null)
                {
                    cmdSuggestions = AddSuggestion(cmdSuggestions, Visit(context.property3KeyPairList()));
                }
                else
                {
                    cmdSuggestions = AddSuggestion(cmdSuggestions,
                        SuggestionGenerator.GenerateFilterPropertiesByFilterType(_filterType, _propertyList));
                }
            }

            return cmdSuggestions;
        }

        /// <summary>
        /// Accepts all-pass, low-pass or high-pass. Any other token reports an error and returns
        /// null before filter types are generated.
        /// </summary>
        public override IEnumerable<ICmdViewModel> VisitBandpass_stmt(IdealCmdGrammarParser.Bandpass_stmtContext context)
        {
            IList<ICmdViewModel> cmdSuggestions = null;
            if (!IsErrorNode(context.ALLPASS_TOK()))
            {
                _filterType = FilterTypes.AllPass;
                _filterType = FilterTypes.AllPass;
            }
            else if (!IsErrorNode(context.LOWPASS_TOK()))
            {
                _filterType = FilterTypes.LowPass;
            }
            else if (!IsErrorNode(context.HIGHPASS_TOK()))
            {
                _filterType = FilterTypes.HighPass;
            }
            else
            {
                _errorReporter.ReportError("Bad Bandpassfilter cmd");
                return null;
            }

            cmdSuggestions = SuggestionGenerator.GenerateFilterTypes(
                _filterType,
                _roomModel,
               _srcLocation,
               _editorCapabilities) as IList<ICmdViewModel>;
            if (HaveFilterLocation(_locationStr))
            {
                if (context.property2KeyPairList() != null)
                {
                    cmdSuggestions = AddSuggestion(cmdSuggestions, Visit(context.property2KeyPairList()));
                }
                else
                {
                    cmdSuggestions = AddSuggestion(cmdSuggestions,
                        SuggestionGenerator.GenerateFilterPropertiesByFilterType(_filterType, _propertyList));
                }
            }

            return cmdSuggestions;
        }

        /// <summary>
        /// Records a Bessel, Butterworth or Linkwitz-Riley type. If none of the three tokens is
        /// present, _filterType keeps its previous value and the list stays null. AddSuggestion
        /// then keeps it null.
        /// </summary>
        public override IEnumerable<ICmdViewModel> VisitCrossover_stmt(IdealCmdGrammarParser.Crossover_stmtContext context)
        {
            IList<ICmdViewModel> cmdSuggestions = null;
            if (!IsErrorNode(context.BESSEL_TOK()))
            {
                _filterType = FilterTypes.Bessel;
                cmdSuggestions =
                    SuggestionGenerator.GenerateFilterTypes(
                        FilterTypes.Bessel,
                        _roomModel,
                        _srcLocation,
                        _editorCapabilities) as IList<ICmdViewModel>;
            }
            else if (!IsErrorNode(context.BUTTERWORTH_TOK()))
            {
                _filterType = FilterTypes.Butterworth;
                cmdSuggestions =
                    SuggestionGenerator.GenerateFilterTypes(
                        FilterTypes.Butterworth,
                        _roomModel,
                        _srcLocation,
                        _editorCapabilities) as IList<ICmdViewModel>;
            }
            else if (!IsErrorNode(context.LINKWITZRILEY_TOK()))
            {
                _filterType = FilterTypes.LinkWitzRiely;
                cmdSuggestions =
                    SuggestionGenerator.GenerateFilterTypes(
                        FilterTypes.LinkWitzRiely,
                        _roomModel,
                        _srcLocation,
                        _editorCapabilities) as IList<ICmdViewModel>;
            }

            if (HaveFilterLocation(_locationStr))
            {
                if (context.property4KeyPairList() != null)
                {
                    cmdSuggestions = AddSuggestion(cmdSuggestions, Visit(context.property4KeyPairList()));
                }
                else
                {
                    cmdSuggestions = AddSuggestion(cmdSuggestions,
                        SuggestionGenerator.GenerateFilterPropertiesByFilterType(_filterType, _propertyList));
                }
            }

            return cmdSuggestions;
        }

        /// <summary>
        /// Records the PEQ type and, on a filter path, adds its four-pair list or the PEQ
        /// properties.
        /// </summary>
        public override IEnumerable<ICmdViewModel> VisitPeq_stmt(IdealCmdGrammarParser.Peq_stmtContext context)
        {
            _filterType = FilterTypes.Peq;
            IList<ICmdViewModel> cmdSuggestions = SuggestionGenerator.GenerateFilterTypes(FilterTypes.Peq,
                _roomModel,
               _srcLocation,
               _editorCapabilities) as IList<ICmdViewModel>;
            if (HaveFilterLocation(_locationStr))
            {
                if (context.property4KeyPairList() != null)
                {
                    cmdSuggestions = AddSuggestion(cmdSuggestions, Visit(context.property4KeyPairList()));
                }
                else
                {
                    cmdSuggestions = AddSuggestion(cmdSuggestions,
                        SuggestionGenerator.GenerateFilterPropertiesByFilterType(_filterType, _propertyList));
                }
            }
            return cmdSuggestions;
        }

        /// <summary>
        /// Macros and presets are merged into a single multi-select list by the ICmdViewModel
        /// overload of AddSuggestion. That list is preselected with the typed identifier and
        /// appended after the command list.
        /// </summary>
        public override IEnumerable<ICmdViewModel> VisitRun_stmt(IdealCmdGrammarParser.Run_stmtContext context)
        {
            IList<ICmdViewModel> cmdSuggestions = GenerateCommandSuggestionsAndSet(TimpCommandId.RUN);
            ICmdViewModel macroSuggestions = SuggestionGenerator.GenerateMacroSuggestions(_roomModel);
            // The merge only happens when both lists are CmdMultiSelectData. Otherwise the macro
            // list is returned unchanged.
            macroSuggestions = AddSuggestion(macroSuggestions, SuggestionGenerator.GeneratePresetSuggestions(_roomModel));

            var identifier = context.IDENTIFIER();
            if (!IsErrorNode(identifier))
            {
                macroSuggestions.SetSelected(identifier.GetText());
            }
            return AddSuggestion(cmdSuggestions, macroSuggestions);
        }

        /// <summary>
        /// The parameter hides the field of the same name, so this tests whichever path is passed
        /// in. It is the same WFilter type test as IsFilterLocation, but on a path string.
        /// </summary>
        private bool HaveFilterLocation(string _locationStr)
        {
            Tuple<Type, object> locType = ModelWalker.GetModelInstanceOfLocation(_roomModel, _locationStr);
            return locType != null && locType.Item1 == typeof(WFilter);
        }

        /// <summary>
        /// Appends each item from the sequence except multi-select lists with no possible values. A
        /// null target list is returned unchanged, which is how a disallowed command's null
        /// propagates through a visit.
        /// </summary>
        protected IList<ICmdViewModel> AddSuggestion(IList<ICmdViewModel> suggestionList, IEnumerable<ICmdViewModel> suggestions)
        {
            if (suggestionList != null && suggestions != null && suggestions.Count() > 0)
            {
                foreach (var sugItem in suggestions)
                {
                    if (HasSuggestionToAdd(sugItem))
                    {
                        suggestionList.Add(sugItem);
                    }
                }
            }
            return suggestionList;
        }

        /// <summary>
        /// Adds one item under the same emptiness rule. A null target or item leaves the list as it
        /// was.
        /// </summary>
        protected IList<ICmdViewModel> AddSuggestion(IList<ICmdViewModel> suggestionList, ICmdViewModel suggestion)
        {
            if (suggestionList != null && suggestion != null && HasSuggestionToAdd(suggestion))
            {
                suggestionList.Add(suggestion);
            }
            return suggestionList;
        }

        /// <summary>
        /// Merges the second list's possibilities into the first and returns the first. When either
        /// is not a CmdMultiSelectData, nothing changes.
        /// </summary>
        protected ICmdViewModel AddSuggestion(ICmdViewModel suggestionList, ICmdViewModel newSuggestions)
        {
            CmdMultiSelectData newSuggestionMultiSelect = suggestionList as CmdMultiSelectData;
            CmdMultiSelectData suggetsionItemMultiSelect = newSuggestions as CmdMultiSelectData;

            if (newSuggestionMultiSelect != null && suggetsionItemMultiSelect != null)
            {
                newSuggestionMultiSelect.AddPossibilities(suggetsionItemMultiSelect.PossibleValues);
            }
            return suggestionList;
        }

        /// <summary>
        /// Only a CmdMultiSelectData with zero possible values is rejected. Any other view model
        /// type is always accepted.
        /// </summary>
        private bool HasSuggestionToAdd(ICmdViewModel cmvm)
        {
            bool retVal = true;

            CmdMultiSelectData cmdValues = cmvm as CmdMultiSelectData;

            if (cmdValues != null && cmdValues.PossibleValues.Count < 1)
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// A null node (token absent) and an ErrorNodeImpl (token inserted or skipped during parser
        /// recovery) both count as missing, so callers treat partial input the same as absent
        /// input.
        /// </summary>
        private bool IsErrorNode(ITerminalNode nodeToTest)
        {
            bool retVal = false;
            if (nodeToTest == null)
            {
                retVal = true;
            }
            else if (nodeToTest is ErrorNodeImpl)
            {
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Removes at most one trailing semicolon, so "a;;" becomes "a;".
        /// </summary>
        private string StripSemicolon(string stripee)
        {
            if (stripee.EndsWith(";"))
            {
                return stripee.Substring(0, stripee.Length-1);
            }
            return stripee;
        }

        /// <summary>
        /// Allowed commands get the platform and editor command list. For a real command it also
        /// records _commandId and selects its description. NONE leaves both unchanged. A refused
        /// command reports an error here in addition to the one from IsAllowedCommand, and returns
        /// null.
        /// </summary>
        private IList<ICmdViewModel> GenerateCommandSuggestionsAndSet(TimpCommandId cmdId)
        {
            if (IsAllowedCommand(cmdId))
            {
                ICmdViewModel cmdVM = SuggestionGenerator.GenerateCmdSuggestions(_platform, _editor, cmdId);
                if (cmdId != TimpCommandId.NONE)
                {
                    _commandId = cmdId;
                    cmdVM.SetSelected(EnumDescription.GetDescription(cmdId));
                }
                return AddSuggestion(new List<ICmdViewModel>(), cmdVM);
            }
            _errorReporter.ReportError("{0} is not permitted",EnumDescription.GetDescription(cmdId));
            return null;
        }

        /// <summary>
        /// Returns the first present type token in a fixed order: crosspoint, gated, non-gated,
        /// pre-AEC, then an unsigned integer. It returns null when the rule or every token is
        /// absent.
        /// </summary>
        private ITerminalNode GetCrossPointTypeNode(IdealCmdGrammarParser.Route_typeContext context)
        {
            if (context == null)
            {
                return null;
            }
            if (!IsErrorNode(context.CROSSPOINT_TOK()))
            {
                return context.CROSSPOINT_TOK();
            }
            if (!IsErrorNode(context.GATED_TOK()))
            {
                return context.GATED_TOK();
            }
            if (!IsErrorNode(context.NONGATED_TOK()))
            {
                return context.NONGATED_TOK();
            }
            if (!IsErrorNode(context.PREAEC_TOK()))
            {
                return context.PREAEC_TOK();
            }
            if (!IsErrorNode(context.UNSIGNED_INT()))
            {
                return context.UNSIGNED_INT();
            }
            return null;
        }

        /// <summary>
        /// NONE is always allowed when capabilities exist. Any refusal is reported before false is
        /// returned.
        /// </summary>
        private bool IsAllowedCommand(TimpCommandId timpCommandId)
        {
            if (_editorCapabilities != null)
            {
                if (_editorCapabilities.AllowedCommands.Contains(timpCommandId) || timpCommandId == TimpCommandId.NONE)
                {
                    return true;
                }
            }

            _errorReporter.ReportError("{0} is not allowed.", EnumDescription.GetDescription(timpCommandId));
            return false;
        }

        /// <summary>
        /// Creates the list on first use and ignores duplicates. Nothing in this class clears it,
        /// so names accumulate across visits on the same instance.
        /// </summary>
        private void AddToPropertyList(string propertyName)
        {
            if (_propertyList == null)
            {
                _propertyList = new List<string>();
            }

            if (!_propertyList.Contains(propertyName))
            {
                _propertyList.Add(propertyName);
            }            
        }
    }
}
