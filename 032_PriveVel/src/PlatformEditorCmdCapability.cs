/*
 * Looks up which commands, and which nouns under each command, a given platform and editor
 * combination accepts, along with a capability object for each noun. The constructor builds the
 * whole nested table once and fixes the platform and editor. Every query afterward indexes that
 * table with those two values, then with a command id, then with a noun. Several editor entries
 * share the same inner dictionaries, and the capability lookups return the stored objects
 * themselves, so a change made through one result shows up under every editor that shares it.
 */
using System.Collections.Generic;
using System.Linq;

namespace PriveVel
{
    /// <summary>
    /// Nothing in this class reassigns the table or the current platform and editor after
    /// construction.
    /// </summary>
    public class PlatformEditorCmdCapability
    {
        /// <summary>
        /// Nesting is platform, then editor, then command id, then noun, ending in a capability
        /// object. Any platform and editor pair absent from this table makes every member below
        /// throw KeyNotFoundException through the dictionary indexer, for example Ideal with
        /// MacroRecorder.
        /// </summary>
        private Dictionary<UtahPlatforms, Dictionary<CmdEditorSupported, Dictionary<TimpCommandId, Dictionary<TimpCmdNouns, ICommandCapability>>>> _cmdCaps;
        /// <summary>
        /// Platform and editor are fixed by the constructor and pick the inner table that every
        /// member below reads.
        /// </summary>
        private UtahPlatforms _currentPlatform;
        private CmdEditorSupported _currentEditor;

        /// <summary>
        /// The defaults give None and None, which maps to an empty command table, so a default
        /// instance reports no commands and returns null from both lookups.
        /// </summary>
        public PlatformEditorCmdCapability(UtahPlatforms platform = UtahPlatforms.None, CmdEditorSupported editor = CmdEditorSupported.None)
        {
            _currentPlatform = platform;
            _currentEditor = editor;

            // Flow directions per filter type, combined as flags. HighShelve, LowShelve and Horn
            // allow Out only; the others allow In and Out. The same dictionary instance is passed
            // to both FilterLocationCapabiility objects below.
            var overall = new Dictionary<FilterTypes, IOFlowType>
            {
                { FilterTypes.AllPass, IOFlowType.In | IOFlowType.Out },
                { FilterTypes.HighPass, IOFlowType.In | IOFlowType.Out },
                { FilterTypes.LowPass, IOFlowType.In | IOFlowType.Out },
                { FilterTypes.HighShelve, IOFlowType.Out },
                { FilterTypes.LowShelve, IOFlowType.Out },
                { FilterTypes.Notch, IOFlowType.In | IOFlowType.Out },
                { FilterTypes.Peq, IOFlowType.In | IOFlowType.Out },
                { FilterTypes.Horn, IOFlowType.Out },
                { FilterTypes.None, IOFlowType.In | IOFlowType.Out }
            };
            

            // Six commands for the GreenRiver macro editors. Commands that take no noun are keyed
            // under TimpCmdNouns.None, so a noun lookup for them must pass None.
            var greenRiverDictionary = new Dictionary<TimpCommandId, Dictionary<TimpCmdNouns, ICommandCapability>>
            {
                {
                    TimpCommandId.SET,
                                                  new Dictionary<TimpCmdNouns, ICommandCapability>
                    {
                        { TimpCmdNouns.route, new MultiLocationCapability(copyOption: true, assignOption: true, queryOption: false, disableOption: true) },
                        { TimpCmdNouns.location, new CmdCapabilities(false, true, false) },
                        { TimpCmdNouns.filterlocation, new FilterLocationCapabiility(false, true, true, overall) }
                    }
                },
                {
                    TimpCommandId.RUN,
                                                  new Dictionary<TimpCmdNouns, ICommandCapability>
                    {
                        { TimpCmdNouns.None, new CmdCapabilities(false, false, false) }
                    }
                },
                {
                    TimpCommandId.WAIT,
                                                  new Dictionary<TimpCmdNouns, ICommandCapability>
                    {
                        { TimpCmdNouns.None, new CmdCapabilities(false, false, false) }
                    }
                },
                {
                    TimpCommandId.DELETE,
                                                  new Dictionary<TimpCmdNouns, ICommandCapability>
                    {
                        { TimpCmdNouns.route, new MultiLocationCapability(copyOption: true, assignOption: true, queryOption: false, disableOption: true) }
                    }
                },
                {
                    TimpCommandId.ENABLE,
                                                  new Dictionary<TimpCmdNouns, ICommandCapability>
                    {
                        { TimpCmdNouns.route, new MultiLocationCapability(copyOption: true, assignOption: true, queryOption: false, disableOption: true) }
                    }
                },
                {
                    TimpCommandId.DISABLE,
                                                  new Dictionary<TimpCmdNouns, ICommandCapability>
                    {
                        { TimpCmdNouns.route, new MultiLocationCapability(copyOption: true, assignOption: true, queryOption: false, disableOption: true) }
                    }
                }
            };

            // Only RUN, with Macro, Preset and Configuration as its nouns; this one instance
            // serves three GreenRiver editors.
            var greenRiverSubCommands = new Dictionary<TimpCommandId, Dictionary<TimpCmdNouns, ICommandCapability>>
            {
                { TimpCommandId.RUN,                new Dictionary<TimpCmdNouns, ICommandCapability>
                                                  {
                                                      { TimpCmdNouns.Macro, new CmdCapabilities(false, false, false) },
                                                      { TimpCmdNouns.Preset, new CmdCapabilities(false, false, false) },
                                                      { TimpCmdNouns.Configuration, new CmdCapabilities(false, false, false) }
                                                  }
                }
            };
            // Only SET on location and filterlocation, each built with all three flags false; a
            // route lookup here returns null.
            var greenRiverGPIOStatusEditor = new Dictionary<TimpCommandId, Dictionary<TimpCmdNouns, ICommandCapability>>
            {
                {
                    TimpCommandId.SET,
                                                  new Dictionary<TimpCmdNouns, ICommandCapability>
                    {
                        { TimpCmdNouns.location, new CmdCapabilities(false, false, false) },
                        { TimpCmdNouns.filterlocation, new CmdCapabilities(false, false, false) }
                    }
                }
            };
            // The same six entries as the GreenRiver macro table plus QUERY, FACTORYRESET,
            // SHUTDOWN and RESTART, ten commands in all. QUERY is the only route entry built with
            // queryOption true.
            var idealDictionary = new Dictionary<TimpCommandId, Dictionary<TimpCmdNouns, ICommandCapability>>
            {
                {
                    TimpCommandId.SET,
                                                  new Dictionary<TimpCmdNouns, ICommandCapability>
                    {
                        { TimpCmdNouns.route, new MultiLocationCapability(copyOption: true, assignOption: true, queryOption: false, disableOption: true) },
                        { TimpCmdNouns.location, new CmdCapabilities(false, true, false) },
                        { TimpCmdNouns.filterlocation, new FilterLocationCapabiility(false, true, true, overall)  }
                    }
                },
                {
                    TimpCommandId.RUN,
                                                  new Dictionary<TimpCmdNouns, ICommandCapability>
                    {
                        { TimpCmdNouns.None, new CmdCapabilities(false, false, false) }
                    }
                },
                {
                    TimpCommandId.WAIT,
                                                  new Dictionary<TimpCmdNouns, ICommandCapability>
                    {
                        { TimpCmdNouns.None, new CmdCapabilities(false, false, false) }
                    }
                },
                {
                    TimpCommandId.DELETE,
                                                  new Dictionary<TimpCmdNouns, ICommandCapability>
                    {
                        { TimpCmdNouns.route, new MultiLocationCapability(copyOption: true, assignOption: true, queryOption: false, disableOption: true) }
                    }
                },
                {
                    TimpCommandId.ENABLE,
                                                  new Dictionary<TimpCmdNouns, ICommandCapability>
                    {
                        { TimpCmdNouns.route, new MultiLocationCapability(copyOption: true, assignOption: true, queryOption: false, disableOption: true) }
                    }
                },
                {
                    TimpCommandId.DISABLE,
                                                  new Dictionary<TimpCmdNouns, ICommandCapability>
                    {
                        { TimpCmdNouns.route, new MultiLocationCapability(copyOption: true, assignOption: true, queryOption: false, disableOption: true) }
                    }
                },
                {
                    TimpCommandId.QUERY,
                                                  new Dictionary<TimpCmdNouns, ICommandCapability>
                    {
                        { TimpCmdNouns.route, new MultiLocationCapability(copyOption: true, assignOption: true, queryOption: true, disableOption: true) },
                        { TimpCmdNouns.location, new CmdCapabilities(false, true, true) },
                        { TimpCmdNouns.filterlocation, new CmdCapabilities(false, true, true) }
                    }
                },
                {
                    TimpCommandId.FACTORYRESET,
                                                  new Dictionary<TimpCmdNouns, ICommandCapability>
                    {
                        { TimpCmdNouns.None, new CmdCapabilities(false, false, false) }
                    }
                },
                {
                    TimpCommandId.SHUTDOWN,
                                                  new Dictionary<TimpCmdNouns, ICommandCapability>
                    {
                        { TimpCmdNouns.None, new CmdCapabilities(false, false, false) }
                    }
                },
                {
                    TimpCommandId.RESTART,
                                                  new Dictionary<TimpCmdNouns, ICommandCapability>
                    {
                        { TimpCmdNouns.None, new CmdCapabilities(false, false, false) }
                    }
                }
            };

            // One empty table shared by every None editor entry, so those entries give zero
            // commands rather than a missing key.
            var nothing = new Dictionary<TimpCommandId, Dictionary<TimpCmdNouns, ICommandCapability>>();

            // GreenRiver lists seven editor values, None lists only the None editor, and Ideal
            // lists None and MacroEditor. On GreenRiver, MacroEditor and MacroRecorder point to
            // the same dictionary object, as do the three editors using the sub-command table.
            _cmdCaps = new Dictionary<UtahPlatforms, Dictionary<CmdEditorSupported, Dictionary<TimpCommandId, Dictionary<TimpCmdNouns, ICommandCapability>>>>
            {
                {
                    UtahPlatforms.GreenRiver,                             new Dictionary<CmdEditorSupported, Dictionary<TimpCommandId, Dictionary<TimpCmdNouns, ICommandCapability>>>
                    {
                        { CmdEditorSupported.None, nothing },
                        { CmdEditorSupported.MacroEditor, greenRiverDictionary },
                        { CmdEditorSupported.MacroRecorder, greenRiverDictionary },
                        { CmdEditorSupported.GPIOControlEditor, greenRiverSubCommands },
                        { CmdEditorSupported.GPIOStatusEditor, greenRiverGPIOStatusEditor },
                        { CmdEditorSupported.ConvergeMatrixEventEditor, greenRiverSubCommands },
                        { CmdEditorSupported.TimedEventsEditor, greenRiverSubCommands }
                    }
                },
                {
                    UtahPlatforms.None,                         new Dictionary<CmdEditorSupported, Dictionary<TimpCommandId, Dictionary<TimpCmdNouns, ICommandCapability>>>
                    {
                        { CmdEditorSupported.None, nothing }
                    }
                },
                {
                    UtahPlatforms.Ideal,                          new Dictionary<CmdEditorSupported, Dictionary<TimpCommandId, Dictionary<TimpCmdNouns, ICommandCapability>>>
                    {
                        { CmdEditorSupported.None, nothing },
                        { CmdEditorSupported.MacroEditor, idealDictionary }
                    }
                }
            };
        }

        /// <summary>
        /// Builds a fresh list of the command keys on every read, so callers cannot alter the table
        /// through it.
        /// </summary>
        public IEnumerable<TimpCommandId> AllowedCommands => _cmdCaps[_currentPlatform][_currentEditor].Select(kvp => kvp.Key).ToList();

        /// <summary>
        /// Reads the same inner table as AllowedCommands and so yields the same keys; for
        /// GreenRiver with GPIOControlEditor that is RUN alone.
        /// </summary>
        public IEnumerable<TimpCommandId> AllowedSubCommands => _cmdCaps[_currentPlatform][_currentEditor].Select(kvp => kvp.Key).ToList();

        /// <summary>
        /// Worked counts: GreenRiver with MacroEditor gives 6, Ideal with MacroEditor gives 10, and
        /// GreenRiver with GPIOStatusEditor gives 1.
        /// </summary>
        public int CommandCount => _cmdCaps[_currentPlatform][_currentEditor].Keys.Count;

        public Dictionary<TimpCmdNouns, ICommandCapability> GetCommandCapabilities(TimpCommandId cmdId)
        {
            // The platform and editor lookups can still throw; only a missing command id is turned
            // into null, for example QUERY under GreenRiver's macro editors.
            if (_cmdCaps[_currentPlatform][_currentEditor].ContainsKey(cmdId))
            {
                // The stored dictionary is returned by reference, so adding or removing nouns on
                // it changes every editor entry that shares it.
                return _cmdCaps[_currentPlatform][_currentEditor][cmdId];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null when either the command or the noun is absent; for instance, GreenRiver
        /// with GPIOStatusEditor finds SET but not route under it.
        /// </summary>
        public ICommandCapability GetCommandNounCapabilty(TimpCommandId cmdId, TimpCmdNouns noun)
        {
            Dictionary<TimpCmdNouns, ICommandCapability> caps = GetCommandCapabilities(cmdId);
            // Checking caps for null first keeps a missing command from reaching ContainsKey.
            if (caps != null && caps.ContainsKey(noun))
            {
                return caps[noun];
            }

            return null;
        }
    }
}
