/*
 * Keeps a preset: a stored configuration that also lists which components, device resources,
 * gating groups, timers and GPIO pins it covers, as five ID lists beside the inherited
 * configuration data. A preset can be built empty, from project XML, or from a device-side CPreset
 * object, and each constructor sets up the lists before filling them. Add and remove methods keep
 * each list free of duplicates and clear the inherited property, AEC reference or event action
 * data tied to an ID when it leaves the preset. Serialize and GetRmrObject write the lists back
 * out, to XML or to a CPreset.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Linq;

using IxteLix;
using IxteLix.Constants;
using static Common.Utahsystem;

namespace Model
{
    public class Preset : Config
    {
        /// <summary>
        /// Microphone and LogicalComponent share one list, _logicalCompIDs; every other value has a
        /// list of its own.
        /// </summary>
        public enum PresetIncludeType
        {
            Microphone,
            LogicalComponent,
            DeviceResource,
            GatingGroup,
            Timer,
            GPIOPin
        }

        /// <summary>
        /// One ID list per included kind, all created by InitLists; insertion order is kept and is
        /// the order used when writing to XML or a CPreset.
        /// </summary>
        List<uint> _logicalCompIDs, _devResourceIDs, _gatingGroupIDs, _timerIDs, _gpioPinIDs;

        //Used to create new Preset
        public Preset(string name, UInt32 ID) :
            base(name, ID, null, null, null)
        {
            // Starts with all five lists empty; a new preset includes nothing until items are
            // added.
            InitLists();
        }

        // Constructor for loading a preset from existing project xml
        public Preset(XElement presetElement) :
            base(presetElement.Element("Config"))
        {
            // The lists must exist before the loops below add to them.
            InitLists();

            // Loadthe ID's of the logical and device resource components
            // that are included within the Preset.

            XElement includedIDsElem = presetElement.Element("IncludedItemIDs");

            foreach (XElement id in includedIDsElem.Elements("LogCompID"))
            {
                // The explicit uint conversion parses the element text and throws if it is not a
                // valid unsigned 32-bit number.
                _logicalCompIDs.Add((uint)id);
            }

            foreach (XElement id in includedIDsElem.Elements("DevResID"))
            {
                _devResourceIDs.Add((uint)id);
            }

            foreach (XElement id in includedIDsElem.Elements("GatingGroupID"))
            {
                _gatingGroupIDs.Add((uint)id);
            }

            foreach (XElement id in includedIDsElem.Elements("TimerID"))
            {
                _timerIDs.Add((uint)id);
            }

            foreach (XElement id in includedIDsElem.Elements("GPIOPinID"))
            {
                _gpioPinIDs.Add((uint)id);
            }
        }

        // Constructor for loading a preset from the device

        // Constructor for loading a preset from a copy of themodel classes 
        // we don't want to copy config from (like the current config)
        public Preset(CPreset cPreset) :
             base(cPreset)
        {
            // Same setup as the XML constructor, but the IDs come from the CIDList arrays of the
            // CPreset instead of XML elements.
            InitLists();

            // Load the ID's of the logical and device resource components
            // that are included within the Preset.
            foreach (var item in cPreset.LogicalComponentIDs)
                _logicalCompIDs.Add(item.ID);
            foreach (var item in cPreset.DeviceResourceIDs)
                _devResourceIDs.Add(item.ID);
            foreach (var item in cPreset.GatingGroupIDs)
                _gatingGroupIDs.Add(item.ID);
            foreach (var item in cPreset.TimerIDs)
                _timerIDs.Add(item.ID);
            foreach (var item in cPreset.GPIOIDs)
                _gpioPinIDs.Add(item.ID);
        }

        // Initialize lists 
        private void InitLists()
        {
            // Replaces any existing lists, so calling this later would drop every included ID.
            _logicalCompIDs = new List<uint>();
            _devResourceIDs = new List<uint>();
            _gatingGroupIDs = new List<uint>();
            _gpioPinIDs = new List<uint>();
            _timerIDs = new List<uint>();
        }

        // Transforms this Preset into an XElement that can then be saved and exported.
        public override XElement Serialize()
        {
            // The tag names written here match those the XML constructor reads, so a preset
            // round-trips: logical IDs 3 and 7 give two LogCompID elements holding 3 and 7 inside
            // IncludedItemIDs.
            XElement presetElem = new XElement("Preset");
            // Wrapped as a child so the XML constructor can hand Element("Config") to the base
            // class.
            XElement configElem = base.Serialize();

            XElement idElem = new XElement("IncludedItemIDs");

            foreach (var id in _logicalCompIDs)
            {
                idElem.Add(new XElement("LogCompID", id));
            }

            foreach (var id in _devResourceIDs)
            {
                idElem.Add(new XElement("DevResID", id));
            }
            foreach (var id in _gatingGroupIDs)
            {
                idElem.Add(new XElement("GatingGroupID", id));
            }
            foreach (var id in _timerIDs)
            {
                idElem.Add(new XElement("TimerID", id));
            }
            foreach (var id in _gpioPinIDs)
            {
                idElem.Add(new XElement("GPIOPinID", id));
            }

            // The loader looks children up by name, so putting IncludedItemIDs before Config has
            // no effect on loading.
            presetElem.Add(idElem);
            presetElem.Add(configElem);
            return presetElem;
        }

        // Access to Logical Component ID's
        public List<uint> LogicalCompIDs
        {
            // Returns the live list, not a copy; callers that change it skip the duplicate checks
            // and cleanup in the add and remove methods.
            get { return _logicalCompIDs; }
        }

        // Access to Device Resource ID's
        public List<uint> DevResourceIDs
        {
            // Live list, as with LogicalCompIDs.
            get { return _devResourceIDs; }
        }

        // Access to Gating Group ID's
        public List<uint> GatingGroupIDs
        {
            // Live list, as with LogicalCompIDs.
            get { return _gatingGroupIDs; }
        }

        // Access to Timer ID's
        public List<uint> TimerIDs
        {
            // Live list, as with LogicalCompIDs.
            get { return _timerIDs; }
        }

        // Access to GPIO Pin ID's
        public List<uint> GPIOPinIDs
        {
            // Live list, as with LogicalCompIDs.
            get { return _gpioPinIDs; }
        }

        /// <summary>
        /// Adds an ID only if the list does not already hold it. Only DeviceResource, GPIOPin,
        /// Timer and GatingGroup have cases here; Microphone and LogicalComponent change nothing,
        /// and AddLogicalComponent is the method that adds those along with their property object.
        /// </summary>
        public void AddItemToPreset(PresetIncludeType type, UInt32 ID)
        {
            switch (type)
            {
                case PresetIncludeType.DeviceResource:
                    if (!_devResourceIDs.Contains<uint>(ID))
                        _devResourceIDs.Add(ID);
                    break;

                case PresetIncludeType.GPIOPin:
                    if (!_gpioPinIDs.Contains<uint>(ID))
                        _gpioPinIDs.Add(ID);
                    break;

                case PresetIncludeType.Timer:
                    if (!_timerIDs.Contains<uint>(ID))
                        _timerIDs.Add(ID);
                    break;
                case PresetIncludeType.GatingGroup:
                    if (!_gatingGroupIDs.Contains<uint>(ID))
                        _gatingGroupIDs.Add(ID);
                    break;
            }
        }

        /// <summary>
        /// Each case runs only if the ID is in its list, so removing an absent ID does nothing.
        /// Besides the list entry, it removes whatever inherited data belongs to that kind of item.
        /// </summary>
        public void RemoveItemFromPreset(PresetIncludeType type, UInt32 ID)
        {
            switch (type)
            {
                // Same steps as LogicalComponent, because microphones are stored in the logical
                // component list.
                case PresetIncludeType.Microphone:
                    if (_logicalCompIDs.Contains<uint>(ID))
                    {
                        _logicalCompIDs.Remove(ID);

                        DeleteAECRef(ID);

                        // delete some properties objects so the component state can be generated again.
                        List<uint> componentIDs = new List<uint>();
                        componentIDs.Add(ID);
                        DeletePropertyObjects(componentIDs, Config.ComponentType.LogicalComponent);
                    }
                    break;
                case PresetIncludeType.LogicalComponent:
                    if (_logicalCompIDs.Contains<uint>(ID))
                    {
                        _logicalCompIDs.Remove(ID);

                        DeleteAECRef(ID);

                        // delete some properties objects so the component state can be generated again.
                        List<uint> componentIDs = new List<uint>();
                        componentIDs.Add(ID);
                        DeletePropertyObjects(componentIDs, Config.ComponentType.LogicalComponent);
                    }
                    break;

                case PresetIncludeType.DeviceResource:
                    if (_devResourceIDs.Contains<uint>(ID))
                    {
                        _devResourceIDs.Remove(ID);

                        DeleteAECRef(ID);

                        List<uint> componentIDs = new List<uint>();
                        componentIDs.Add(ID);
                        DeletePropertyObjects(componentIDs, Config.ComponentType.DeviceResource);
                    }
                    break;

                case PresetIncludeType.GPIOPin:
                    if (_gpioPinIDs.Contains<uint>(ID))
                    {
                        _gpioPinIDs.Remove(ID);

                        // A pin may drive both input and output events, so actions of both kinds
                        // are deleted for this ID.
                        DeleteEventAction(EventType.GPIOInputActivated, ID);
                        DeleteEventAction(EventType.GPIOOutputActivated, ID);
                    }
                    break;

                case PresetIncludeType.Timer:
                    if (_timerIDs.Contains<uint>(ID))
                    {
                        _timerIDs.Remove(ID);
                        DeleteEventAction(EventType.Timer, ID);
                    }
                    break;
                case PresetIncludeType.GatingGroup:
                    if (_gatingGroupIDs.Contains<uint>(ID))
                    {
                        _gatingGroupIDs.Remove(ID);
                        // Gating groups keep their state in the inherited _gatingGrpPropObjs
                        // rather than in the general property objects.
                        _gatingGrpPropObjs.Remove(ID);
                    }
                    break;
            }
        }

        /// <summary>
        /// Microphone and LogicalComponent both query the shared logical list. The default case
        /// returns false for a value outside the enum.
        /// </summary>
        public bool PresetIncludesItem(PresetIncludeType type, UInt32 ID)
        {
            switch (type)
            {
                case PresetIncludeType.LogicalComponent:
                case PresetIncludeType.Microphone:
                    return _logicalCompIDs.Contains(ID);
                case PresetIncludeType.DeviceResource:
                    return _devResourceIDs.Contains(ID);
                case PresetIncludeType.GPIOPin:
                    return _gpioPinIDs.Contains(ID);
                case PresetIncludeType.Timer:
                    return _timerIDs.Contains(ID);
                case PresetIncludeType.GatingGroup:
                    return _gatingGroupIDs.Contains(ID);
                default:
                    return false;
            }
        }

        /// <summary>
        /// The type decides the list. LogicalComponent and Microphone go to the logical list and
        /// also get a channel property object. Any other type goes to the device resource list,
        /// with no property object. An ID that is already present is left alone in both branches.
        /// </summary>
        public void AddLogicalComponent(LogicalComponent logicalComponent, ComponentType type)
        {
            if (type == Config.ComponentType.LogicalComponent || type == Config.ComponentType.Microphone)
            {
                if (!_logicalCompIDs.Contains(logicalComponent.ID))
                {
                    _logicalCompIDs.Add(logicalComponent.ID);
                    AddChannelPropObject(logicalComponent);
                }
            }
            else if (!_devResourceIDs.Contains(logicalComponent.ID))
            {
                _devResourceIDs.Add(logicalComponent.ID);
            }
        }

        /// <summary>
        /// Microphones count as logical components, as in AddLogicalComponent: both types clear the
        /// AEC reference. Every other type removes from the device resource list. The property
        /// object for the ID is removed in both cases.
        /// </summary>
        public void DeleteLogicalComponent(uint ID, Config.ComponentType type)
        {
            if (type == ComponentType.LogicalComponent || type == ComponentType.Microphone)
            {
                // List.Remove takes out the first match and returns false if the ID is absent, so
                // this is harmless for IDs the preset does not include.
                _logicalCompIDs.Remove(ID);
                DeleteAECRef(ID);
            }
            else
            {
                _devResourceIDs.Remove(ID);
            }

            // Runs in both branches and whether or not either list held the ID.
            _propertyObjs.Remove(ID);
        }

        /// <summary>
        /// With includeChannels set, it appends the ID of every channel property object in the
        /// source config to the logical list, then copies the property objects themselves through
        /// the inherited AddConfigPropObjects, passing both flags on.
        /// </summary>
        public void ImportConfigObjects(Config config, bool includeChannels, bool includeMatrixCrosspoints)
        {
            if (includeChannels)
            {
                foreach (var channel in config.GetAllChannelPropertyObjects())
                {
                    _logicalCompIDs.Add(channel.ID);
                }
            }

            AddConfigPropObjects(config, includeChannels, includeMatrixCrosspoints);
        }

        /// <summary>
        /// Passes the deletion on to the base class and adds nothing of its own.
        /// </summary>
        internal override void HandleComponentDeletion(List<uint> componentIDs, ComponentType componentDeleteType)
        {
            base.HandleComponentDeletion(componentIDs, componentDeleteType);
        }

        /// <summary>
        /// Acts only for timers this preset includes: the ID is removed and the base handler then
        /// runs. For any other timer the base handler is not called.
        /// </summary>
        internal override void HandleTimerDeletion(uint timerID)
        {
            if (_timerIDs.Contains(timerID))
            {
                _timerIDs.Remove(timerID);
                base.HandleTimerDeletion(timerID);
            }
        }

        /// <summary>
        /// Builds the device-side CPreset from this preset: identity, crosspoints, one array per
        /// channel property data type, AEC references, event actions, and a CIDList array for each
        /// ID list.
        /// </summary>
        internal CPreset GetRmrObject()
        {
            CPreset preset = new CPreset();
            preset.ID = _ID;
            preset.Name = _name;
            preset.Crosspoints = GetCrosspointObjectArray();
            // A null result leaves the matching CPreset field at its default. The cast requires
            // the array's element type to match the requested data type.
            Array properties = GetChannelPropertyObjectsArray(EDataType.MICROPHONE_PROP_DATA);
            if (properties != null)
                preset.Microphones = (CMicrophone[])properties;

            properties = GetChannelPropertyObjectsArray(EDataType.BASIC_MICROPHONE_PROP_DATA);
            if (properties != null)
                preset.BasicMicrophones = (CBasicMicrophone[])properties;

            properties = GetChannelPropertyObjectsArray(EDataType.INPUT_PROP_DATA);
            if (properties != null)
                preset.Inputs = (CInput[])properties;

            properties = GetChannelPropertyObjectsArray(EDataType.OUTPUT_PROP_DATA);
            if (properties != null)
                preset.Outputs = (COutput[])properties;

            properties = GetChannelPropertyObjectsArray(EDataType.OUTPUT_GPIO_RELAY_PROP_DATA);
            if (properties != null)
                preset.OutputGRs = (COutputGR[])properties;

            properties = GetChannelPropertyObjectsArray(EDataType.SUBMIX_PROP_DATA);
            if (properties != null)
                preset.Submixes = (CSubmix[])properties;

            properties = GetChannelPropertyObjectsArray(EDataType.FADER_PROP_DATA);
            if (properties != null)
                preset.Faders = (CFader[])properties;

            properties = GetChannelPropertyObjectsArray(EDataType.TELCO_RX_PROP_DATA);
            if (properties != null)
                preset.TelcoReceives = (CTelcoReceive[])properties;

            properties = GetChannelPropertyObjectsArray(EDataType.TELCO_TX_PROP_DATA);
            if (properties != null)
                preset.TelcoTransmits = (CTelcoTransmit[])properties;

            preset.AECRefs = GetAECRefsObjectArray();

            preset.EventActions = GetEventActionArray();

            int i = 0;
            i = 0;
            // Each array is sized to its list's count and filled in list order, so index i holds
            // the i-th ID; an empty list gives an empty array, not null.
            CIDList[] idArray = new CIDList[_logicalCompIDs.Count];
            foreach (uint id in _logicalCompIDs)
            {
                CIDList idObj = new CIDList();
                idObj.ID = id;
                idArray[i++] = idObj;
            }

            preset.LogicalComponentIDs = idArray;

            i = 0;
            idArray = new CIDList[_devResourceIDs.Count];
            foreach (uint id in _devResourceIDs)
            {
                CIDList idObj = new CIDList();
                idObj.ID = id;
                idArray[i++] = idObj;
            }

            preset.DeviceResourceIDs = idArray;

            i = 0;
            idArray = new CIDList[_gatingGroupIDs.Count];
            foreach (uint id in _gatingGroupIDs)
            {
                CIDList idObj = new CIDList();
                idObj.ID = id;
                idArray[i++] = idObj;
            }

            preset.GatingGroupIDs = idArray;

            i = 0;
            idArray = new CIDList[_timerIDs.Count];
            foreach (uint id in _timerIDs)
            {
                CIDList idObj = new CIDList();
                idObj.ID = id;
                idArray[i++] = idObj;
            }

            preset.TimerIDs = idArray;

            i = 0;
            idArray = new CIDList[_gpioPinIDs.Count];
            foreach (uint id in _gpioPinIDs)
            {
                CIDList idObj = new CIDList();
                idObj.ID = id;
                idArray[i++] = idObj;
            }

            preset.GPIOIDs = idArray;

            return preset;
        }
        /***************Using C# RMR Objects**********************/
        internal CPreset GetCopyRmrObject()
        {
            CPreset preset = new CPreset();
            preset.ID = _ID;
            preset.Name = _name;
            preset.Crosspoints = GetCrosspointObjectArray();
            CMicrophone[] micProperties = (CMicrophone[])GetChannelPropertyObjectsArray(EDataType.MICROPHONE_PROP_DATA);
            if (micProperties != null)
            {
                for (int i = 0; i < micProperties.Length; i++)
                {
                    // Writes back into the array just returned, replacing each element before the
                    // array is attached to the CPreset.
                    micProperties[i] = new CMicrophone(micProperties[i]);
                }
                preset.Microphones = micProperties;
            }

            CBasicMicrophone[] basicMicProperties = (CBasicMicrophone[])GetChannelPropertyObjectsArray(EDataType.BASIC_MICROPHONE_PROP_DATA);
            if (basicMicProperties != null)
            {
                for (int i = 0; i < basicMicProperties.Length; i++)
                {
                    basicMicProperties[i] = new CBasicMicrophone(basicMicProperties[i]);
                }
                preset.BasicMicrophones = basicMicProperties;
            }

            CInput[] inputProperties = (CInput[])GetChannelPropertyObjectsArray(EDataType.INPUT_PROP_DATA);
            if (inputProperties != null)
            {
                for (int i = 0; i < inputProperties.Length; i++)
                {
                    inputProperties[i] = new CInput(inputProperties[i]);
                }
                preset.Inputs = inputProperties;
            }
            COutput[] outputProperties = (COutput[])GetChannelPropertyObjectsArray(EDataType.OUTPUT_PROP_DATA);
            if (outputProperties != null)
            {
                for (int i = 0; i < outputProperties.Length; i++)
                {
                    outputProperties[i] = new COutput(outputProperties[i]);
                }

                preset.Outputs = outputProperties;
            }
            COutputGR[] gainReductionOutputProperties = (COutputGR[])GetChannelPropertyObjectsArray(EDataType.OUTPUT_GPIO_RELAY_PROP_DATA);
            if (gainReductionOutputProperties != null)
            {
                for (int i = 0; i < gainReductionOutputProperties.Length; i++)
                {
                    gainReductionOutputProperties[i] = new COutputGR(gainReductionOutputProperties[i]);
                }

                preset.OutputGRs = gainReductionOutputProperties;
            }
            CSubmix[] submixProperties = (CSubmix[])GetChannelPropertyObjectsArray(EDataType.SUBMIX_PROP_DATA);
            if (submixProperties != null)
            {
                for (int i = 0; i < submixProperties.Length; i++)
                {
                    submixProperties[i] = new CSubmix(submixProperties[i]);
                }
                preset.Submixes = submixProperties;
            }

            CFader[] faderProperties = (CFader[])GetChannelPropertyObjectsArray(EDataType.FADER_PROP_DATA);
            if (faderProperties != null)
            {
                for (int i = 0; i < faderProperties.Length; i++)
                {
                    faderProperties[i] = new CFader(faderProperties[i]);
                }
                preset.Faders = faderProperties;
            }
            CTelcoReceive[] telcoRxProperties = (CTelcoReceive[])GetChannelPropertyObjectsArray(EDataType.TELCO_RX_PROP_DATA);
            if (telcoRxProperties != null)
            {
                for (int i = 0; i < telcoRxProperties.Length; i++)
                {
                    telcoRxProperties[i] = new CTelcoReceive(telcoRxProperties[i]);
                }
                preset.TelcoReceives = telcoRxProperties;
            }

            CTelcoTransmit[] telcoTxProperties = (CTelcoTransmit[])GetChannelPropertyObjectsArray(EDataType.TELCO_TX_PROP_DATA);
            if (telcoTxProperties != null)
            {
                for (int i = 0; i < telcoTxProperties.Length; i++)
                {
                    telcoTxProperties[i] = new CTelcoTransmit(telcoTxProperties[i]);
                }
                preset.TelcoTransmits = telcoTxProperties;
            }

            // These come straight from the base getters, unlike the channel arrays above.
            preset.AECRefs = GetAECRefsObjectArray();

            preset.EventActions = GetEventActionArray();

            int i2 = 0;
            i2 = 0;
            // The ID arrays are built exactly as in GetRmrObject, one CIDList per ID in list
            // order.
            CIDList[] idArray = new CIDList[_logicalCompIDs.Count];
            foreach (uint id in _logicalCompIDs)
            {
                CIDList idObj = new CIDList();
                idObj.ID = id;
                idArray[i2++] = idObj;
            }

            preset.LogicalComponentIDs = idArray;

            i2 = 0;
            idArray = new CIDList[_devResourceIDs.Count];
            foreach (uint id in _devResourceIDs)
            {
                CIDList idObj = new CIDList();
                idObj.ID = id;
                idArray[i2++] = idObj;
            }

            preset.DeviceResourceIDs = idArray;

            i2 = 0;
            idArray = new CIDList[_gatingGroupIDs.Count];
            foreach (uint id in _gatingGroupIDs)
            {
                CIDList idObj = new CIDList();
                idObj.ID = id;
                idArray[i2++] = idObj;
            }

            preset.GatingGroupIDs = idArray;

            i2 = 0;
            idArray = new CIDList[_timerIDs.Count];
            foreach (uint id in _timerIDs)
            {
                CIDList idObj = new CIDList();
                idObj.ID = id;
                idArray[i2++] = idObj;
            }

            preset.TimerIDs = idArray;

            i2 = 0;
            idArray = new CIDList[_gpioPinIDs.Count];
            foreach (uint id in _gpioPinIDs)
            {
                CIDList idObj = new CIDList();
                idObj.ID = id;
                idArray[i2++] = idObj;
            }

            preset.GPIOIDs = idArray;

            return preset;
        }
    }
}
