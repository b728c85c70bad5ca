/*
 * Models one rectangular subroom inside a physical room. It owns the subroom's audio
 * configurations and presets, each stored under a uint ID, and hands out new IDs from two counters
 * that only ever increase. Instances are built from plain values, from a "Subroom" XML element or
 * from a CSubroom object, and Serialize and GetRmrObject turn them back into the last two forms.
 * Both of those write out the ID counters, so IDs handed out after a reload continue from where
 * they stopped. Edits raise AudioConfigsChanged or PresetsChanged so listeners can refresh, and
 * room lookups are forwarded to the containing PhysicalRoom, passing this subroom's ID where the
 * lookup is per subroom.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;
using Common;
using static Model.Config;
using System.Windows;
using Common.Interfaces;
using IxteLix;
using Model.Interfaces;
using static Common.Utahsystem;
using Common.Devices;
using RoomRWrappers;

namespace Model
{
    /// <summary>
    /// As an IRoomResources, this class answers for exactly one room, whose ID is SubroomID. Most
    /// lookups go straight to _physicalRoom, so that reference has to be set before any of them are
    /// called.
    /// </summary>
    public class Subroom : ModelNotifyChanged, ISubroomModel, ISerialize, IRoomResources
    {
        #region Delegates

        public delegate void AudioConfigsChangedDelegate();
        /// <summary>
        /// For EPresetChangeType.Add, name carries the added preset's name. Delete and Rename pass
        /// string.Empty, so listeners only learn that something changed.
        /// </summary>
        public delegate void PresetChangedDelegate(EPresetChangeType changeType, string name);

        // rooms
        public delegate IEnumerable<GatingGroup> GetGatingGroupsDelegate(uint subroomID);
        public delegate IEnumerable<LogicalComponent> GetLogicalComponentsDelegate(uint subroomID, LogicalComponentType logType = (LogicalComponentType)0xFFFF);

        // subroom

        public delegate IEnumerable<DeviceResource> GetDeviceResourcesDelegate(DeviceResourceType type, uint subroomID);

        #endregion Delegates

        #region Events

        public event AudioConfigsChangedDelegate AudioConfigsChanged;
        public event PresetChangedDelegate PresetsChanged;

        #endregion Events

        #region Fields

        /// <summary>
        /// Containing room. Macros and every IRoomResources lookup except GetRoomName dereference
        /// it, so a null room makes those throw NullReferenceException.
        /// </summary>
        PhysicalRoom _physicalRoom;

        string _name;
        uint _ID;
        /// <summary>
        /// _topLeft is expected to hold the smaller X and Y. ContainsPoint tests topLeft &lt;=
        /// value &lt;= bottomRight on each axis, so swapped corners would match no point at all.
        /// </summary>
        Point _topLeft;
        Point _bottomRight;
        bool _IsBaseSubroom;
        /// <summary>
        /// Next ID to give a new audio configuration. It starts at 1 for a fresh subroom and is
        /// post-incremented on each use. IDs of configurations loaded from XML or a CSubroom are
        /// not checked against it, which is why the counter itself is saved and restored.
        /// </summary>
        uint _nextAudioConfigID;
        uint _nextPresetID;
        /// <summary>
        /// Normally each configuration is stored under its own ID property.
        /// DeleteAudioConfiguration removes entries by that property.
        /// </summary>
        Dictionary<uint, AudioConfiguration> _audioConfigs;
        Dictionary<uint, Preset> _presets;

        #endregion Fields

        #region Construction/Destruction

        /// <summary>
        /// A fresh subroom starts with no configurations or presets, and both ID counters at 1.
        /// </summary>
        public Subroom(uint ID, string name, Point topLeft, Point bottomRight, bool isBaseSubroom, PhysicalRoom containingRoom)
        {
            _ID = ID;
            _name = name;
            _topLeft = topLeft;
            _bottomRight = bottomRight;
            _IsBaseSubroom = isBaseSubroom;
            _nextAudioConfigID = 1;
            _nextPresetID = 1;

            _audioConfigs = new Dictionary<uint, AudioConfiguration>();
            _presets = new Dictionary<uint, Preset>();

            _physicalRoom = containingRoom;
        }

        /// <summary>
        /// Attributes are read through explicit XAttribute conversions, so a missing ID,
        /// coordinate, flag or counter attribute throws instead of defaulting. A missing
        /// AudioConfigurations or Presets child element causes a NullReferenceException.
        /// </summary>
        public Subroom(XElement subroomElement, PhysicalRoom containingRoom)
        {
            _audioConfigs = new Dictionary<uint, AudioConfiguration>();
            _presets = new Dictionary<uint, Preset>();

            _ID = (uint)subroomElement.Attribute("ID");
            _name = (string)subroomElement.Attribute("Name");
            // X comes from Left and Y from Top, the same mapping that Serialize writes back, so a
            // subroom survives an XML round trip unchanged.
            _topLeft = new Point((double)subroomElement.Attribute("Left"), (double)subroomElement.Attribute("Top"));
            _bottomRight = new Point((double)subroomElement.Attribute("Right"), (double)subroomElement.Attribute("Bottom"));
            _IsBaseSubroom = (bool)subroomElement.Attribute("IsBaseSubroom");
            _nextAudioConfigID = (uint)subroomElement.Attribute("NextAudioConfigID");
            _nextPresetID = (uint)subroomElement.Attribute("NextPresetID");

            foreach (XElement element in subroomElement.Element("AudioConfigurations").Elements("AudioConfiguration"))
            {
                AudioConfiguration audioConfig = new AudioConfiguration(element);
                // Dictionary.Add throws ArgumentException on a repeated ID, so two configurations
                // with the same ID abort the whole load.
                _audioConfigs.Add(audioConfig.ID, audioConfig);
            }

            foreach (XElement element in subroomElement.Element("Presets").Elements("Preset"))
            {
                Preset preset = new Preset(element);
                _presets.Add(preset.ID, preset);
            }

            _physicalRoom = containingRoom;
        }

        /// <summary>
        /// commandConsumer is handed to every audio configuration but not to the presets. Leaving
        /// it at its default of null builds the configurations without one.
        /// </summary>
        public Subroom(CSubroom cSubroom, PhysicalRoom containingRoom, ICommandConsumer commandConsumer = null)
        {
            _audioConfigs = new Dictionary<uint, AudioConfiguration>();
            _presets = new Dictionary<uint, Preset>();

            _ID = cSubroom.ID;
            _name = cSubroom.Name;
            // The CSubroom coordinates are decimals and are converted to double for the Point
            // fields. GetRmrObject converts them back.
            _topLeft = new Point((double)cSubroom.Left, (double)cSubroom.Top);
            _bottomRight = new Point((double)cSubroom.Right, (double)cSubroom.Bottom);
            _IsBaseSubroom = cSubroom.IsBaseSubroom;
            _nextAudioConfigID = cSubroom.NextAudioConfigID;
            _nextPresetID = cSubroom.NextPresetID;

            foreach (CAudioConfiguration cAudioConfig in cSubroom.AudioConfigurations)
            {
                AudioConfiguration audioConfig = new AudioConfiguration(cAudioConfig, commandConsumer);
                if (audioConfig != null)
                    _audioConfigs.Add(audioConfig.ID, audioConfig);
            }

            foreach (CPreset cPreset in cSubroom.Presets)
            {
                Preset preset = new Preset(cPreset);
                if (preset != null)
                    _presets.Add(preset.ID, preset);
            }

            _physicalRoom = containingRoom;
        }

        /// <summary>
        /// Writes the attributes first, then the AudioConfigurations and Presets children. These
        /// are the names the XML constructor reads, so its output can be loaded again by that
        /// constructor.
        /// </summary>
        public XElement Serialize()
        {
            // serialize the audio configurations
            XElement audioConfigsElement = new XElement("AudioConfigurations");
            foreach (var audioConfig in _audioConfigs)
                audioConfigsElement.Add(audioConfig.Value.Serialize());

            // serialize the presets
            XElement presetsElement = new XElement("Presets");
            foreach (var preset in _presets)
                presetsElement.Add(preset.Value.Serialize());

            XElement subroomElement = new XElement("Subroom",
                            new XAttribute("ID", _ID),
                            new XAttribute("Name", _name),
                            new XAttribute("Top", _topLeft.Y),
                            new XAttribute("Left", _topLeft.X),
                            new XAttribute("Bottom", _bottomRight.Y),
                            new XAttribute("Right", _bottomRight.X),
                            new XAttribute("IsBaseSubroom", _IsBaseSubroom),
                            new XAttribute("NextAudioConfigID", _nextAudioConfigID),
                            new XAttribute("NextPresetID", _nextPresetID),
                            audioConfigsElement,
                            presetsElement);

            // the commands are serialized at the room level since user commands are serialized at that level

            return subroomElement;
        }

        #endregion Construction/Destruction

        #region Properties

        /// <summary>
        /// Returns the live dictionary, not a copy. Changes made through it bypass
        /// AudioConfigsChanged and the _nextAudioConfigID counter.
        /// </summary>
        public Dictionary<uint, AudioConfiguration> AudioConfigs
        {
            get { return _audioConfigs; }
        }

        public Dictionary<uint, Preset> Presets
        {
            get { return _presets; }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                // Only Name raises PropertyChanged. Changes to SubroomID, the corners or the
                // collections are not reported through it.
                RaisePropertyChanged("Name"); }
        }

        public uint SubroomID
        {
            get { return _ID; }
            // Setting the ID changes which subroom the forwarded _physicalRoom lookups ask about.
            // It raises no notification.
            set { _ID = value; }
        }

        /// <summary>
        /// Point is a struct, so callers receive a copy and cannot move the corner through it.
        /// ResizeSubroom is the method that moves corners.
        /// </summary>
        public Point TopLeft
        {
            get { return _topLeft; }
        }

        public Point BottomRight
        {
            get { return _bottomRight; }
        }

        public bool IsBaseSubroom
        {
            get { return _IsBaseSubroom; }
        }

        /// <summary>
        /// Macros belong to the whole physical room, so every subroom of the same room returns the
        /// same set.
        /// </summary>
        public IEnumerable<Macro> Macros
        {
            get { return _physicalRoom.Macros; }
        }

        public IEnumerable<Preset> PresetList
        {
            // ToList takes a snapshot, so adding or removing presets later does not change a list
            // already handed out.
            get { return _presets.Values.ToList(); }
        }

        IDictionary<uint, IEnumerable<AudioConfiguration>> IRoomResources.RoomAudioConfigurations
        {
            get
            {
                // Returns a one-entry dictionary keyed by this subroom's ID, holding a snapshot
                // list of its configurations. RoomPresets below follows the same shape.
                return new Dictionary<uint, IEnumerable<AudioConfiguration>>(){
                    { SubroomID, _audioConfigs.Values.ToList() }
                };
            }
        }

        IDictionary<uint, IEnumerable<Preset>> IRoomResources.RoomPresets
        {
            get
            {
                return new Dictionary<uint, IEnumerable<Preset>>(){
                    { SubroomID, _presets.Values.ToList() }
                };
            }
        }
        #endregion Properties

        /// <summary>
        /// Rebuilds the configuration from a copy of cAudioConfig and stores it under the same key
        /// while keeping the old entry's CommandConsumer. An unknown audioConfigID throws
        /// KeyNotFoundException at the lookup. No AudioConfigsChanged event is raised.
        /// </summary>
        public void ReplaceAudioConfig(CAudioConfiguration cAudioConfig, uint audioConfigID)
        {
            CAudioConfiguration clone = new CAudioConfiguration(cAudioConfig);
            // The consumer has to be read before Remove, because the old entry is no longer
            // reachable afterwards.
            ICommandConsumer commandConsumer = _audioConfigs[audioConfigID].CommandConsumer;
            _audioConfigs.Remove(audioConfigID);
            AudioConfiguration newAudioConfig = new AudioConfiguration(clone, commandConsumer);
            if (newAudioConfig != null)
                _audioConfigs.Add(audioConfigID, newAudioConfig);            
        }

        #region Public Methods

        /// <summary>
        /// tl and br describe an axis-aligned segment, which is vertical when their X values are
        /// equal. The method returns true when one of this subroom's edges lies on the segment's
        /// line and the subroom's span along it falls within the segment. For a subroom
        /// (0,0)-(10,5), the segment (10,0)-(10,8) matches because 10 == 10, 0 &gt;= 0 and 5 &lt;=
        /// 8. The segment (10,0)-(10,4) does not match, because 5 &gt; 4.
        /// </summary>
        public bool HasWallOnLine(Point tl, Point br)
        {
            bool has = false;

            if (tl.X == br.X)
            {
                if ((_topLeft.X == tl.X && _topLeft.Y >= tl.Y && _bottomRight.Y <= br.Y) || (_bottomRight.X == tl.X && _topLeft.Y >= tl.Y && _bottomRight.Y <= br.Y))
                    has = true;
            }
            else if ((_topLeft.Y == tl.Y && _topLeft.X >= tl.X && _bottomRight.X <= br.X) || (_bottomRight.Y == tl.Y && _topLeft.X >= tl.X && _bottomRight.X <= br.X))
            {
                has = true;
            }

            return has;
        }


        // this function returns true if the selected point is one of the inside points or on the wall of the subroom
        public bool ContainsPoint(double x, double y)
        {
            return (((_topLeft.X <= x) && (_bottomRight.X >= x)) && ((_topLeft.Y <= y) && (_bottomRight.Y >= y)));
        }

        /// <summary>
        /// Moves one edge on the chosen axis. If the near edge equals oldCoordinate it moves; any
        /// other value moves the far edge. For an X span of 0..10, oldCoordinate 10 and
        /// newCoordinate 12 give 0..12, and oldCoordinate 3 also moves the far edge. No
        /// PropertyChanged is raised.
        /// </summary>
        public void ResizeSubroom(bool isX, double oldCoordinate, double newCoordinate)
        {
            if (isX)
            {
                if (_topLeft.X == oldCoordinate)
                {
                    // This assignment works because _topLeft is a field. Assigning X through a
                    // property returning the Point struct would not compile.
                    _topLeft.X = newCoordinate;
                }
                else
                {
                    _bottomRight.X = newCoordinate;
                }
            }
            else
            {
                if (_topLeft.Y == oldCoordinate)
                {
                    _topLeft.Y = newCoordinate;
                }
                else
                {
                    _bottomRight.Y = newCoordinate;
                }
            }
        }

        // returns the first audio config from a list of the audio configs sorted by name
        // This returns the "first" audio configuration without reordering the _audioConfigs container itself
        public AudioConfiguration GetFirstAudioConfiguration()
        {
            // Sorting uses the default string comparer. OrderBy is stable, so configurations with
            // equal names keep dictionary enumeration order, and an empty subroom yields null.
            if (_audioConfigs.Count != 0)
            {
                AudioConfiguration audioConfig = _audioConfigs.OrderBy(pair => pair.Value.Name).Select(pair => pair.Value).FirstOrDefault();
                if (audioConfig != null)
                    return audioConfig;
            }

            return null;
        }

        /// <summary>
        /// The comparison is an exact, case-sensitive ==. The first match in dictionary enumeration
        /// order wins, and null is returned when nothing matches.
        /// </summary>
        public AudioConfiguration GetAudioConfiguration(string audioConfigurationName)
        {
            foreach (var audioConfig in _audioConfigs)
            {
                if (audioConfig.Value.Name == audioConfigurationName)
                    return audioConfig.Value;
            }
            return null;
        }

        public AudioConfiguration GetAudioConfiguration(uint ID)
        {
            AudioConfiguration audioConfig;
            // Looks up by dictionary key, unlike GetAudioConfigurationByID, which compares each
            // configuration's ID property.
            if (_audioConfigs.TryGetValue(ID, out audioConfig))
                return audioConfig;

            return null;
        }

        public List<string> GetAudioConfigurationNameList()
        {
            // sort it to ensure a deterministic ordering
            return _audioConfigs.OrderBy(pair => pair.Value.Name).Select(pair => pair.Value.Name).ToList();
        }

        /// <summary>
        /// Returns false with ID left at 0 when no configuration has configName. Otherwise it
        /// returns the ID property of the first match, the same result as
        /// GetAudioConfigurationIDByName.
        /// </summary>
        public bool GetConfigurationIDByName(string configName, out uint ID)
        {
            bool foundIt = false;
            ID = 0;

            foreach (var audioConfig in _audioConfigs)
            {
                if (audioConfig.Value.Name == configName)
                {
                    ID = audioConfig.Value.ID;
                    foundIt = true;
                    break;
                }
            }

            return foundIt;
        }

        #endregion Public Methods
        
        #region Audio Configurations
        
        /// <summary>
        /// Renames only the first configuration with oldAudioConfigName, and newAudioConfigName is
        /// not checked against existing names. AudioConfigsChanged fires even when no configuration
        /// matched.
        /// </summary>
        public void RenameAudioConfiguration(string oldAudioConfigName, string newAudioConfigName)
        {
            foreach (var audioConfig in _audioConfigs)
            {
                if (audioConfig.Value.Name == oldAudioConfigName)
                {
                    audioConfig.Value.Name = newAudioConfigName;
                    break;
                }
            }

            // notify the view
            if (AudioConfigsChanged != null)
                AudioConfigsChanged();
        }

        public void DeleteAudioConfiguration(string audioConfigName)
        {
            // Removal uses the found configuration's ID property, so this relies on the entry
            // being stored under its own ID. The event fires only when something was removed.
            var audioConfig = _audioConfigs.Where(pair => pair.Value.Name == audioConfigName).Select(pair => pair.Value).FirstOrDefault();

            if (audioConfig != null)
            {
                _audioConfigs.Remove(audioConfig.ID);

                // notify the view
                if (AudioConfigsChanged != null)
                    AudioConfigsChanged();
            }
        }

        public void DeleteAllAudioConfigurations()
        {
            // Clears every configuration but leaves _nextAudioConfigID as it is, so later IDs do
            // not restart at 1.
            _audioConfigs.Clear();

            // notify the view
            if (AudioConfigsChanged != null)
                AudioConfigsChanged();
        }

        public void CloneAudioConfiguration(string oldConfigName, string newConfigName)
        {
            // SingleOrDefault throws InvalidOperationException if two configurations share
            // oldConfigName. No match leaves everything unchanged.
            var audioConfig = _audioConfigs.Where(pair => pair.Value.Name == oldConfigName).Select(pair => pair.Value).SingleOrDefault();
            if (audioConfig != null)
            {
                CAudioConfiguration clone = audioConfig.GetRmrObject();
                if (clone != null)
                {
                    // The copy is built with no command consumer and then gets the new name and a
                    // fresh ID. For example, with _nextAudioConfigID at 4 the clone gets ID 4 and
                    // the counter moves to 5.
                    AudioConfiguration newAudioConfig = new AudioConfiguration(clone, null);
                    newAudioConfig.Name = newConfigName;
                    newAudioConfig.ID = _nextAudioConfigID++;
                    _audioConfigs.Add(newAudioConfig.ID, newAudioConfig);

                    // notify the view
                    if (AudioConfigsChanged != null)
                        AudioConfigsChanged();
                }
            }
        }

        internal void AddAudioConfiguration(string newAudioConfigName, List<LogicalComponent> logicalMicsInSubroom, List<LogicalComponent> nonMicsInSubroom)
        {
            // Only an empty name is replaced, so a null name passes through unchanged. With
            // _nextAudioConfigID at 3, the name becomes the resource default followed by "_3".
            if (string.Empty == newAudioConfigName)
                newAudioConfigName = Properties.Resources.SubroomDefaultAudioConfigNameStr + "_" + _nextAudioConfigID.ToString();

            // The post-increment gives the configuration the current counter value and advances
            // the counter, so the generated name and the ID use the same number.
            AudioConfiguration audioConfig = new AudioConfiguration(newAudioConfigName, _nextAudioConfigID++, logicalMicsInSubroom, nonMicsInSubroom, commandConsumer: null);

            if (audioConfig != null)
                _audioConfigs.Add(audioConfig.ID, audioConfig);
            
            if (AudioConfigsChanged != null)
                AudioConfigsChanged();
        }

        /// <summary>
        /// Get the audio configuration ID if the named config is present
        /// </summary>
        /// <param name="configName"></param>
        /// <param name="ID"></param>
        /// <returns> True if the named audio configurations exists and the ID is valid </returns>
        public bool GetAudioConfigurationIDByName(string configName, out uint ID)
        {
            ID = 0;
            foreach (var audioConfig in _audioConfigs)
            {
                if (audioConfig.Value.Name == configName)
                {
                    ID = audioConfig.Value.ID;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Scans the values and compares their ID property rather than using the dictionary key.
        /// </summary>
        public AudioConfiguration GetAudioConfigurationByID(UInt32 ID)
        {
            foreach (var audioConfig in _audioConfigs)
            {
                if (audioConfig.Value.ID == ID)
                    return audioConfig.Value;
            }
            return null;
        }

        public void ReplaceCrosspointsAndChannels(uint audioConfigID, AudioConfiguration audioConfig)
        {
            // The indexer throws KeyNotFoundException for an unknown audioConfigID. When found,
            // the existing configuration is updated in place from audioConfig and no event is
            // raised.
            AudioConfiguration targetConfig = _audioConfigs[audioConfigID];
            if (targetConfig != null)
                targetConfig.ImportConfigObjects(audioConfig);
        }

        #endregion Audio Configurations

        #region Presets

        internal void AddPreset(string presetName, uint targetAudioConfigID, bool includeChannels, bool includeMatrixCrosspoints)
        {
            // The counter advances before anything can fail, so an exception further down still
            // uses up this ID.
            uint presetID = _nextPresetID++;
            Preset preset = new Preset(presetName, presetID);

            // check if we should copy config objects
            if (targetAudioConfigID != 0 && (includeChannels || includeMatrixCrosspoints))
            {
                // A targetAudioConfigID of 0 means "copy nothing". A nonzero ID that is not stored
                // throws KeyNotFoundException before the preset is added. The import reads from a
                // newly built AudioConfiguration rather than the stored one.
                AudioConfiguration cloneAudioConfig = new AudioConfiguration(new CAudioConfiguration(_audioConfigs[targetAudioConfigID].GetRmrObject()), commandConsumer: null);
                preset.ImportConfigObjects(cloneAudioConfig, includeChannels, includeMatrixCrosspoints);
            }

            _presets.Add(presetID, preset);

            if (PresetsChanged != null)
                PresetsChanged(EPresetChangeType.Add, presetName);
        }

        public void DeletePreset(uint ID)
        {
            // PresetsChanged fires even when the ID was not present.
            if (_presets.ContainsKey(ID))
                _presets.Remove(ID);
            if (PresetsChanged != null)
                PresetsChanged(EPresetChangeType.Delete, string.Empty);
        }

        public void DeletePreset(string presetName)
        {
            // Single throws InvalidOperationException when no preset, or more than one, has
            // presetName, and in that case nothing is removed.
            uint presetID = _presets.Where(pair => pair.Value.Name == presetName).Select(pair => pair.Value.ID).Single();
            _presets.Remove(presetID);

            if (PresetsChanged != null)
                PresetsChanged(EPresetChangeType.Delete, string.Empty);
        }

        public Preset GetPreset(uint ID)
        {
            if (_presets.Count == 0)
                return null;
            // Returns null for an unknown ID instead of throwing.
            if (_presets.ContainsKey(ID))
                return _presets[ID];
            else
                return null;
        }

        public Preset GetPreset(string presetName)
        {
            if (_presets.Count == 0)
                return null;

            Preset p = null;
            try
            {
                // When there is no match or more than one, Single throws, and the catch turns that
                // into null.
                p = _presets.Where(pair => pair.Value.Name == presetName).Select(pair => pair.Value).Single();
            }
            catch (Exception)
            {
                return null;
            }
            return p;
        }

        public List<string> GetPresetNames()
        {
            List<string> nameList = new List<string>();
            if (_presets.Count > 0)
            {
                // The result is sorted, and an empty subroom gives an empty list rather than null.
                nameList = _presets.OrderBy(pair => pair.Value.Name).Select(pair => pair.Value.Name).ToList();
                nameList.Sort();
            }
            return nameList;
        }

        public void ClonePreset(string oldPresetName, string newPresetName)
        {
            // SingleOrDefault throws if two presets share oldPresetName. No match leaves
            // everything unchanged.
            Preset oldPreset = _presets.Where(pair => pair.Value.Name == oldPresetName).Select(pair => pair.Value).SingleOrDefault();
            if (oldPreset != null)
            {
                CPreset clone = oldPreset.GetCopyRmrObject();
                if (clone != null)
                {
                    Preset newPreset = new Preset(clone);
                    if (newPreset != null)
                    {
                        newPreset.Name = newPresetName;
                        // The clone gets the next preset ID in the same way
                        // CloneAudioConfiguration assigns configuration IDs, and PresetsChanged
                        // reports it as an Add carrying the new name.
                        newPreset.ID = _nextPresetID++;
                        _presets.Add(newPreset.ID, newPreset);
                        if (PresetsChanged != null)
                            PresetsChanged(EPresetChangeType.Add, newPresetName);
                    }

                }
            }
        }


        public void RenamePreset(string oldPresetName, string newPresetName)
        {
            // Renames only the first match, and PresetsChanged(Rename) fires with an empty name
            // whether or not a preset matched.
            foreach (var preset in _presets)
            {
                if (preset.Value.Name == oldPresetName)
                {
                    preset.Value.Name = newPresetName;
                    break;
                }
            }
            if (PresetsChanged != null)
                PresetsChanged(EPresetChangeType.Rename, string.Empty);
        }
        
        /// <summary>
        /// Method for deep deletion of all records of configs or presets responding to a deleted logical component
        /// </summary>
        /// <param name="logicalCompIDs"></param>
        public void HandleLogicalComponentDeletion(List<uint> logicalCompIDs)
        {
            // Both configurations and presets drop their references to the deleted logical
            // components. No change events are raised.
            foreach (var audioConfig in _audioConfigs)
                audioConfig.Value.HandleComponentDeletion(logicalCompIDs, ComponentType.LogicalComponent);
            
            foreach (var preset in _presets)
                preset.Value.HandleComponentDeletion(logicalCompIDs, ComponentType.LogicalComponent);
        }

        public void DeleteDeviceResourceReferences(List<uint> deviceResourceIDs)
        {
            // Same cleanup for device resources, tagged as ComponentType.DeviceResource so each
            // object removes the right kind of reference.
            foreach (var audioConfig in _audioConfigs)
                audioConfig.Value.HandleComponentDeletion(deviceResourceIDs, ComponentType.DeviceResource);
            
            foreach (var preset in _presets)
                preset.Value.HandleComponentDeletion(deviceResourceIDs, ComponentType.DeviceResource);
        }

        internal void UpdatePropertyObjectName(IRoutable iRoutable)
        {
            // Only audio configurations are updated here; presets are not touched.
            foreach (var ac in _audioConfigs)
                ac.Value.UpdatePropertyObjectName(iRoutable);
        }

        public void DeleteGatingGroupReferences(uint gatingGroupID)
        {
            // Each configuration and preset removes its property object for the gating group.
            foreach (var audioConfig in _audioConfigs)
                audioConfig.Value.DeleteGatingGroupPropObj(gatingGroupID);
            
            foreach (var preset in _presets)
                preset.Value.DeleteGatingGroupPropObj(gatingGroupID);
        }

        internal void CreatePropertyObjects(LogicalComponent logicalComponent)
        {
            // Only audio configurations get a channel property object for the new component;
            // presets are left unchanged.
            foreach (var audioConfig in _audioConfigs)
                audioConfig.Value.AddChannelPropObject(logicalComponent);
        }
        #endregion Presets
        
        #region IRoomResources Implementation

        public string GetRoomName(uint roomId)
        {
            // The subroom only knows its own ID and name, so any other roomId gives null.
            if (roomId == SubroomID)
                return Name;
            return null;
        }

        public IEnumerable<RoomChannel> GetRoomChannels(RoomChannelType channelType)
        {
            // Not filtered by subroom: this returns the containing room's channels of the
            // requested type.
            return _physicalRoom.GetRoomChannels(channelType);
        }

        public IEnumerable<ComponentGroup> GetAllComponentGroupsToList()
        {
            return _physicalRoom.GetAllComponentGroupsToList();
        }

        public IRoutable GetIRoutableObject(uint iRoutableID)
        {
            return _physicalRoom.GetIRoutableObject(iRoutableID);
        }

        public IEnumerable<DeviceResource> GetDeviceResources(DeviceResourceType type)
        {
            // These per-subroom lookups pass _ID, so only resources, components and gating groups
            // assigned to this subroom are returned.
            return _physicalRoom.GetDeviceResources(type, _ID);
        }

        public IEnumerable<LogicalComponent> GetLogicalComponents(LogicalComponentType logType)
        {
            return _physicalRoom.GetLogicalComponentsForSubroom(_ID, logType);
        }

        public IEnumerable<GatingGroup> GetGatingGroups()
        {
            return _physicalRoom.GetGatingGroupsForSubroom(_ID);
        }

        public GatingGroup GetGatingGroup(uint ID)
        {
            // Returns null when none of this subroom's gating groups has the ID.
            return _physicalRoom.GetGatingGroupsForSubroom(_ID).Where(ggroup => ggroup.ID == ID).FirstOrDefault();
        }

        public ComponentGroup GetComponentGroup(string name)
        {
            // This and the remaining lookups pass no subroom ID, so they search the whole physical
            // room.
            return _physicalRoom.GetComponentGroup(name);
        }

        public ComponentGroup GetComponentGroupByID(uint compGrpID)
        {
            return _physicalRoom.GetComponentGroupByID(compGrpID);
        }

        public LogicalComponent GetLogicalComponentByPhysCompID(uint physicalId)
        {
            return _physicalRoom.GetLogicalComponentByPhysCompID(physicalId);
        }

        public LogicalComponent GetLogicalComponent(string logicalComponentName)
        {
            return _physicalRoom.GetLogicalComponent(logicalComponentName);
        }

        public LogicalComponent GetLogicalComponent(uint logicalComponentID)
        {
            return _physicalRoom.GetLogicalComponent(logicalComponentID);
        }

        public IEnumerable<LogicalComponent> GetLogicalComponentsByPhysicalAddress(uint did, DeviceInfo.ProductID deviceType, uint connectorIndex, LogicalComponentType connectorType)
        {
            return _physicalRoom.GetLogicalComponentsByPhysicalAddress(did, deviceType, connectorIndex, connectorType);
        }

        public DeviceInfo.ProductID GetFirstPhysicalCompDeviceType()
        {
            return _physicalRoom.GetFirstPhysicalCompDeviceType();
        }
        #endregion IRoomResources Implementation
        
       
        #region Methods Called By Other Model Objects
        internal void HandleTimerDeletion(uint ID)
        {           // Timers are common to all audio configs in a subroom
            // Each configuration and preset removes its references to the deleted timer.
            foreach (var audioconfig in _audioConfigs)
                audioconfig.Value.HandleTimerDeletion(ID);
            foreach (var preset in _presets)
                preset.Value.HandleTimerDeletion(ID);
        }
        #endregion

        #region RMR Transformation

        /// <summary>
        /// Converts to the CSubroom form, the inverse of the CSubroom constructor. Casting the
        /// double coordinates to decimal throws OverflowException for NaN, infinity or values out
        /// of decimal range.
        /// </summary>
        internal CSubroom GetRmrObject()
        {
            CSubroom cSubroom = new CSubroom();
            cSubroom.Name = _name;
            cSubroom.ID = _ID;
            cSubroom.Top = (decimal)_topLeft.Y;
            cSubroom.Left = (decimal)_topLeft.X;
            cSubroom.Bottom = (decimal)_bottomRight.Y;
            cSubroom.Right = (decimal)_bottomRight.X;
            cSubroom.IsBaseSubroom = _IsBaseSubroom;
            cSubroom.NextAudioConfigID = _nextAudioConfigID;
            cSubroom.NextPresetID = _nextPresetID;

            int i = 0;
            // The arrays are sized to the current counts and filled in dictionary enumeration
            // order, so their order follows the dictionaries and not ID or name.
            CAudioConfiguration[] audioConfigs = new CAudioConfiguration[_audioConfigs.Count];
            foreach (var tempAudioConfig in _audioConfigs)
            {
                CAudioConfiguration audioConfig = tempAudioConfig.Value.GetRmrObject();
                audioConfigs[i++] = audioConfig;
            }
            cSubroom.AudioConfigurations = audioConfigs;


            i = 0;
            CPreset[] presets = new CPreset[_presets.Count];
            foreach (var tempPreset in _presets)
            {
                CPreset preset = tempPreset.Value.GetRmrObject();
                presets[i++] = preset;
            }
            cSubroom.Presets = presets;

            return cSubroom;
        }
        #endregion RMR Transformation
        #region Support Types

        /// <summary>
        /// Passed to PresetsChanged. Only Add carries a preset name.
        /// </summary>
        public enum EPresetChangeType
        {
            Add,
            Delete,
            Rename
        }
        #endregion
    }
}
