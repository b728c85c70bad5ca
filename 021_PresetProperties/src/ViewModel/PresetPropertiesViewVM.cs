/*
 * Backs a preset-editing view. It lists a subroom's logical components and device resources as
 * rows, marks the rows the preset already holds, and writes each inclusion toggle back to the
 * preset. Every row's PropertyChanged goes to one handler. An IncludedInPreset change adds the row
 * to or deletes it from _preset. An IsSelected change updates a per-type selection dictionary,
 * which RebuildSelectedItemsList then turns into the UI panels in SelectedItems. The copy, paste
 * and default commands fetch the selected rows' channels from _preset and _physRoom, act on them,
 * then refresh the panels. UpdateTarget swaps the subroom and preset and must run before the rows
 * and commands mean anything; the constructor calls it once.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Common;
using static Common.Utahsystem;
using Model;
using PropertyChannels.Enumerations;
using PropertyChannels.Interfaces;
using PropertyChannels.ViewModel;
using RoomRWrappers.Interfaces;
using ViewModelSupport;

namespace PresetProperties.ViewModel
{
    public class PresetPropertiesViewVM : ViewModelBase
    {
        /// <summary>
        /// _subroom and _preset are replaced on every UpdateTarget call, while _physRoom is fixed
        /// at construction; every channel and group lookup below goes through _physRoom and
        /// _preset.
        /// </summary>
        private Subroom _subroom;
        private Preset _preset;
        private PhysicalRoom _physRoom;
        
        /// <summary>
        /// Selected rows grouped by their resource type. HandleMultiSelect removes a key once its
        /// list is empty, so any key present holds at least one row; UpdateCombinedSelectedItems,
        /// CanCopyCommand and CanPasteCommand read temp[0] on that basis.
        /// </summary>
        private Dictionary<PropertyResourceType, List<PresetResourceVM>> _selectedItemList;
        /// <summary>
        /// The panels currently shown for the selection; RebuildSelectedItemsList clears it and
        /// builds it again from scratch on each change.
        /// </summary>
        private ObservableCollection<UIElement> _selectedItems;
        private ESelectionType _selectionType;
        private ObservableCollection<PresetResourceVM> _presetResources; 
        private PresetResourceVM _selectedItem;
        private UIElement _selectedChannelContent;
        private UIElement _selectedFullContent;
        private Visibility _noPresetMessageVisibility;
        /// <summary>
        /// Content starts hidden. The message field keeps the default Visibility value until
        /// UpdateTarget assigns both fields.
        /// </summary>
        private Visibility _contentVisibility = Visibility.Hidden;
        /// <summary>
        /// The group select and deselect commands are created in the constructor, while copy, paste
        /// and default are created lazily by their property getters.
        /// </summary>
        private ICommand _selectResourcesGroupCommand;
        private ICommand _deselectResourcesGroupCommand;
        private ICommand _copyCommand;
        private ICommand _pasteCommand;
        private ICommand _defaultChannelCommand;

        /// <summary>
        /// The CollectionChanged handler is attached before UpdateTarget fills the rows, so each
        /// row is subscribed as it is added and its later IncludedInPreset changes reach
        /// resource_PropertyChanged.
        /// </summary>
        public PresetPropertiesViewVM(PhysicalRoom physRoom, Subroom subroom, Preset preset)
        {
            _presetResources = new ObservableCollection<PresetResourceVM>();
            _presetResources.CollectionChanged += _presetResources_CollectionChanged;
            _selectedItemList = new Dictionary<PropertyResourceType, List<PresetResourceVM>>();
            _selectedItems = new ObservableCollection<UIElement>();
            // Both group commands take a group name and set IncludedInPreset on every row with
            // that GroupName, so each change passes through the row handler and into the preset.
            _selectResourcesGroupCommand = new DelegateCommand<string>(groupName => SetIsSelectedResourcesProperty(groupName, true));
            _deselectResourcesGroupCommand = new DelegateCommand<string>(groupName => SetIsSelectedResourcesProperty(groupName, false));            

            _physRoom = physRoom;
            // Assigned to the field rather than the property, so no rebuild runs here; the
            // selection is still empty at this point.
            _selectionType = ESelectionType.Combined;

            UpdateTarget(subroom, preset);
        }

        /// <summary>
        /// Subscribes rows as they arrive and unsubscribes rows reported as removed, so only rows
        /// listed in NewItems gain a handler.
        /// </summary>
        private void _presetResources_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (PresetResourceVM resource in e.NewItems)
                    resource.PropertyChanged += resource_PropertyChanged;
            }

            if (e.OldItems != null)
            {
                foreach (PresetResourceVM resource in e.OldItems)
                    resource.PropertyChanged -= resource_PropertyChanged;
            }
        }

        /// <summary>
        /// Routes two kinds of row change. IncludedInPreset edits the preset, and IsSelected edits
        /// the selection. Any property change of any row, handled or not, ends by raising
        /// PresetResources.
        /// </summary>
        private void resource_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "IncludedInPreset":
                    var resource = sender as PresetResourceVM;
                    if (resource == null)
                        break;

                    // The group type decides which preset call is used. Rows whose type maps to
                    // GatingGroup or None match neither branch, so toggling them leaves the preset
                    // unchanged.
                    var groupType = PropertyResourceTypeToGroupType(resource.PropertyResourceType);
                    if (resource.IncludedInPreset)
                    {
                        // A logical component is added as the object fetched from the subroom by
                        // the row's ID, whereas a device resource is added by ID alone.
                        if (groupType == PropertyGroupType.LogicalComponent)
                            _preset.AddLogicalComponent(_subroom.GetLogicalComponent(resource.ID), Config.ComponentType.LogicalComponent);
                        else if (groupType == PropertyGroupType.DeviceResource)
                            _preset.AddItemToPreset(Preset.PresetIncludeType.DeviceResource, resource.ID);
                    }
                    else
                    {
                        // Both kinds are removed through DeleteLogicalComponent; only the
                        // component type argument tells a logical component from a device
                        // resource.
                        if (groupType == PropertyGroupType.LogicalComponent)
                            _preset.DeleteLogicalComponent(resource.ID, Config.ComponentType.LogicalComponent);
                        else if (groupType == PropertyGroupType.DeviceResource)
                            _preset.DeleteLogicalComponent(resource.ID, Config.ComponentType.DeviceResource);
                    }
                    break;
                case "IsSelected":
                    // The cast yields null for a sender that is not a PresetResourceVM, and
                    // HandleMultiSelect ignores null.
                    HandleMultiSelect(sender as PresetResourceVM);
                    break;
            }

            RaisePropertyChanged("PresetResources");
        }

        #region Properties
        public Dictionary<PropertyResourceType, List<PresetResourceVM>> SelectedItemList
        {
            get { return _selectedItemList; }
        }
        public ObservableCollection<UIElement> SelectedItems
        {
            get { return _selectedItems; }
        }
        public ESelectionType SelectionType
        {
            get { return _selectionType; }
            // The setter rebuilds the panels even when the value is unchanged, so setting the same
            // mode again recreates every panel view model.
            set
            {
                _selectionType = value;
                RebuildSelectedItemsList();
                RaisePropertyChanged(("SelectionType"));
            }
        }
        public ObservableCollection<PresetResourceVM> PresetResources
        {
            get { return _presetResources; }
        }
        public PresetResourceVM SelectedItem
        {
            get { return _selectedItem; }
            // Only a row already included in the preset can become the selected item. An excluded
            // row or null stores null, and the notification is raised in every case, so a binding
            // that set an excluded row reads null back.
            set
            {
                if (value != null)
                {
                    if(value.IncludedInPreset)
                        _selectedItem = value;
                    else
                        _selectedItem = null;
                }
                else
                    _selectedItem = null;

                RaisePropertyChanged("SelectedItem");
            }
        }
        public UIElement SelectedChannelContent
        {
            get { return _selectedChannelContent; }
            // Channel content and full content exclude each other. For example, setting this to a
            // panel sets SelectedFullContent to null, and that setter sees null and does not call
            // back here, so the pair cannot recurse.
            set
            {
                _selectedChannelContent = value;
                if (_selectedChannelContent != null)
                    SelectedFullContent = null;
                RaisePropertyChanged("SelectedChannelContent");
            }
        }
        public UIElement SelectedFullContent
        {
            get { return _selectedFullContent; }
            set
            {
                _selectedFullContent = value;
                if (_selectedFullContent != null)
                    SelectedChannelContent = null;
                RaisePropertyChanged("SelectedFullContent");
            }
        }
        /// <summary>
        /// Both visibility properties are read-only; UpdateTarget sets their fields and raises
        /// their notifications itself.
        /// </summary>
        public Visibility NoPresetMessageVisibility
        {
            get { return _noPresetMessageVisibility; }
        }
        public Visibility ContentVisibility
        {
            get { return _contentVisibility; }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Detaches the collection handler after the base disposal has run.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            _presetResources.CollectionChanged -= _presetResources_CollectionChanged;
        }
        #endregion
        /// <summary>
        /// With both arguments non-null, the rows and their inclusion flags are rebuilt and the
        /// content is shown. If either argument is null, the rows, the selection and both content
        /// panels are cleared and the message is shown instead. SelectionType is kept in both
        /// cases.
        /// </summary>
        public void UpdateTarget(Subroom subroom, Preset preset)
        {
            _subroom = subroom;
            _preset = preset;

            if (_preset != null && _subroom != null)
            {
                // The selection is dropped before the rows are rebuilt, because the old rows are
                // discarded and any entry left behind would point at a row no longer in
                // PresetResources. _selectedItems is cleared directly, with no rebuild or
                // notification.
                _selectedItemList.Clear();
                _selectedItems.Clear();

                // Rows are rebuilt before their inclusion flags are set. Each flag set in
                // InitializeIncludeInPreset raises IncludedInPreset, so the handler adds again
                // the IDs already in the preset.
                InitializePresetResources();
                InitializeIncludeInPreset();

                _noPresetMessageVisibility = Visibility.Hidden;
                _contentVisibility = Visibility.Visible;
            }
            else
            {
                _selectedItemList.Clear();
                _selectedItems.Clear();
                // Clearing the rows here also leaves nothing for GetPresetResourceByTypeAndID to
                // find until a valid target is set.
                _presetResources.Clear();
                SelectedChannelContent = null;
                SelectedFullContent = null;
                _contentVisibility = Visibility.Hidden;
                _noPresetMessageVisibility = Visibility.Visible;
            }

            // Raised in both branches because the visibility fields were assigned directly,
            // bypassing any setter.
            RaisePropertyChanged("NoPresetMessageVisibility");
            RaisePropertyChanged("ContentVisibility");
        }

        /// <summary>
        /// Every subroom query finishes into a temporary list before the observable collection
        /// changes, and each Add then raises its own CollectionChanged, which subscribes that row.
        /// Rows appear in a fixed order: microphones, basic microphones, beamforming mics, line
        /// inputs, TelcoRx, TelcoTx, outputs, OutputGR, then submix and fader device resources. No
        /// row of type Program is created.
        /// </summary>
        private void InitializePresetResources()
        {
            _presetResources.Clear();
            var tempResources = new List<PresetResourceVM>();
            foreach (var lc in _subroom.GetLogicalComponents(LogicalComponentType.Microphone))
                tempResources.Add(new PresetResourceVM(PropertyResourceType.MicLineInput, lc.ID, lc.Name, false, false));
            foreach (var lc in _subroom.GetLogicalComponents(LogicalComponentType.BasicMicrophone))
                tempResources.Add(new PresetResourceVM(PropertyResourceType.BasicMicLineInput, lc.ID, lc.Name, false, false));
            foreach (var lc in _subroom.GetLogicalComponents(LogicalComponentType.BeamformingMic))
                tempResources.Add(new PresetResourceVM(PropertyResourceType.BeamformingMic, lc.ID, lc.Name, false, false));
            foreach (var lc in _subroom.GetLogicalComponents(LogicalComponentType.LineInput))
                tempResources.Add(new PresetResourceVM(PropertyResourceType.LineInput, lc.ID, lc.Name, false, false));
            foreach (var lc in _subroom.GetLogicalComponents(LogicalComponentType.TelcoRx))
                tempResources.Add(new PresetResourceVM(PropertyResourceType.TelcoRx, lc.ID, lc.Name, false, false));
            foreach (var lc in _subroom.GetLogicalComponents(LogicalComponentType.TelcoTx))
                tempResources.Add(new PresetResourceVM(PropertyResourceType.TelcoTx, lc.ID, lc.Name, false, false));
            foreach (var lc in _subroom.GetLogicalComponents(LogicalComponentType.Output))
                tempResources.Add(new PresetResourceVM(PropertyResourceType.Output, lc.ID, lc.Name, false, false));
            foreach (var lc in _subroom.GetLogicalComponents(LogicalComponentType.OutputGR))
                tempResources.Add(new PresetResourceVM(PropertyResourceType.OutputGR, lc.ID, lc.Name, false, false));
            foreach (var devres in _subroom.GetDeviceResources(DeviceResourceType.Submix))
                tempResources.Add(new PresetResourceVM(PropertyResourceType.Submix, devres.ID, devres.Name, false, false));
            foreach (var devres in _subroom.GetDeviceResources(DeviceResourceType.Fader))
                tempResources.Add(new PresetResourceVM(PropertyResourceType.Fader, devres.ID, devres.Name, false, false));
            foreach (PresetResourceVM presVm in tempResources)
                _presetResources.Add(presVm);
        }

        /// <summary>
        /// Marks the rows whose IDs the preset holds. Each ID list is copied with ToList before the
        /// loop, because setting a flag runs the row handler, which calls into the preset while the
        /// loop is still running. An ID with no matching row is skipped, and each lookup is a
        /// linear scan over all rows.
        /// </summary>
        private void InitializeIncludeInPreset()
        {
            PresetResourceVM prvm;
            foreach (var lcID in _preset.LogicalCompIDs.ToList()) {
                long id = lcID;
                prvm = GetPresetResourceByTypeAndID(PropertyGroupType.LogicalComponent, id);
                if (prvm != null)
                    prvm.IncludedInPreset = true;
            }

            foreach (var devResID in _preset.DevResourceIDs.ToList()) {
                long id = devResID;
                prvm = GetPresetResourceByTypeAndID(PropertyGroupType.DeviceResource, id);
                if (prvm != null)
                    prvm.IncludedInPreset = true;
            }

            // Only rows typed Program map to GatingGroup, and none are created above, so
            // these lookups find nothing.
            foreach (var gatingID in _preset.GatingGroupIDs.ToList()) {
                long id = gatingID;
                prvm = GetPresetResourceByTypeAndID(PropertyGroupType.GatingGroup, id);
                if (prvm != null)
                    prvm.IncludedInPreset = true;
            }
        }

        /// <summary>
        /// Keeps SelectedItemList in step with a row's IsSelected. For example, selecting Output
        /// rows A and B gives {Output: [A, B]}, deselecting A leaves [B], and deselecting B removes
        /// the Output key. The Contains check stops a repeated notification from adding the same
        /// row twice. The panels are rebuilt after every change.
        /// </summary>
        private void HandleMultiSelect(PresetResourceVM item)
        {
            if (item != null)
            {
                List<PresetResourceVM> temp;

                if (item.IsSelected)
                {
                    // add to selected item list
                    if (SelectedItemList.TryGetValue(item.PropertyResourceType, out temp))
                    {
                        if (!temp.Contains(item))
                            temp.Add(item);
                    }
                    else
                    {
                        temp = new List<PresetResourceVM>();
                        temp.Add(item);
                        SelectedItemList.Add(item.PropertyResourceType, temp);
                    }
                }
                else
                {
                    if (SelectedItemList.TryGetValue(item.PropertyResourceType, out temp))
                    {
                        if (temp.Contains(item))
                            temp.Remove(item);

                        if (temp.Count <= 0)
                            SelectedItemList.Remove(item.PropertyResourceType);
                    }
                }

                RebuildSelectedItemsList();
            }
        }

        /// <summary>
        /// Builds the panels again from nothing on each call, with new view models each time. None
        /// shows no panels. Stack makes one panel per selected row. Combined makes at most one
        /// panel per resource type, so several rows of a type share one panel. SelectedItems is
        /// notified after every call.
        /// </summary>
        private void RebuildSelectedItemsList()
        {
            SelectedItems.Clear();
            switch (SelectionType)
            {
                case ESelectionType.None:
                    break;
                case ESelectionType.Stack:
                    // The loop runs over a shallow copy of the dictionary, so the key enumeration
                    // does not depend on _selectedItemList staying untouched while panels are
                    // built. The per-type lists themselves are shared, not copied.
                    var tempSelectedItemList = new Dictionary<PropertyResourceType, List<PresetResourceVM>>(_selectedItemList);

                    foreach (var entry in tempSelectedItemList)
                    {
                        foreach (PresetResourceVM selectedItem in entry.Value)
                        {
                            // Rows of a type with no case here, such as Program, add no panel.
                            switch (selectedItem.PropertyResourceType)
                            {
                                case PropertyResourceType.BeamformingMic:
                                    BeamFormingMicrophoneVM ivmBFM = null;
                                    // A group row is looked up as a component group by its Name,
                                    // and the panel is bound to that group's first channel. Fader
                                    // and Submix rows are always built per channel, with no group
                                    // check.
                                    if (selectedItem.IsGroup)
                                    {
                                        var listVM = new PropertyListGroupVM(_physRoom, _preset, _physRoom.GetComponentGroup(selectedItem.Name));
                                        ivmBFM = new BeamFormingMicrophoneVM(listVM, listVM.Channels[0], EExtendedPropertiesLayoutType.Vertical);
                                    }
                                    else
                                    {
                                        var listVM = new PropertyListChannelVM(_physRoom, _preset, selectedItem.ID);
                                        ivmBFM = new BeamFormingMicrophoneVM(listVM, listVM.Channel, EExtendedPropertiesLayoutType.Vertical);
                                    }
                                    
                                    SelectedItems.Add(ivmBFM.ViewChannel);
                                    break;
                                case PropertyResourceType.Fader:
                                    var listVMFader = new PropertyListChannelVM(_physRoom, _preset, selectedItem.ID);
                                    var ivmFader = new FaderVM(listVMFader, listVMFader.Channel, EExtendedPropertiesLayoutType.Vertical);
                                    SelectedItems.Add(ivmFader.ViewChannel);
                                    break;
                                case PropertyResourceType.LineInput:
                                    LineInputVM ivmLI = null;
                                    if (selectedItem.IsGroup)
                                    {
                                        var listVM = new PropertyListGroupVM(_physRoom, _preset, _physRoom.GetComponentGroup(selectedItem.Name));
                                        ivmLI = new LineInputVM(listVM, listVM.Channels[0], EExtendedPropertiesLayoutType.Vertical);
                                    }
                                    else
                                    {
                                        var listVM = new PropertyListChannelVM(_physRoom, _preset, selectedItem.ID);
                                        ivmLI = new LineInputVM(listVM, listVM.Channel, EExtendedPropertiesLayoutType.Vertical);
                                    }

                                    SelectedItems.Add(ivmLI.ViewChannel);
                                    break;
                                case PropertyResourceType.MicLineInput:
                                    MicLineInputVM ivmMI = null;
                                    if (selectedItem.IsGroup)
                                    {
                                        var listVM = new PropertyListGroupVM(_physRoom, _preset, _physRoom.GetComponentGroup(selectedItem.Name));
                                        ivmMI = new MicLineInputVM(listVM, listVM.Channels[0], EExtendedPropertiesLayoutType.Vertical);
                                    }
                                    else
                                    {
                                        var listVM = new PropertyListChannelVM(_physRoom, _preset, selectedItem.ID);
                                        ivmMI = new MicLineInputVM(listVM, listVM.Channel, EExtendedPropertiesLayoutType.Vertical);
                                    }

                                    SelectedItems.Add(ivmMI.ViewChannel);
                                    break;
                                case PropertyResourceType.BasicMicLineInput:
                                    BasicMicLineInputVM ivmBMI = null;
                                    if (selectedItem.IsGroup)
                                    {
                                        var listVM = new PropertyListGroupVM(_physRoom, _preset, _physRoom.GetComponentGroup(selectedItem.Name));
                                        ivmBMI = new BasicMicLineInputVM(listVM, listVM.Channels[0], EExtendedPropertiesLayoutType.Vertical);
                                    }
                                    else
                                    {
                                        var listVM = new PropertyListChannelVM(_physRoom, _preset, selectedItem.ID);
                                        ivmBMI = new BasicMicLineInputVM(listVM, listVM.Channel, EExtendedPropertiesLayoutType.Vertical);
                                    }

                                    SelectedItems.Add(ivmBMI.ViewChannel);
                                    break;
                                case PropertyResourceType.Output:
                                    OutputVM ivmOut = null;
                                    if (selectedItem.IsGroup)
                                    {
                                        var listVM = new PropertyListGroupVM(_physRoom, _preset, _physRoom.GetComponentGroup(selectedItem.Name));
                                        ivmOut = new OutputVM(listVM, listVM.Channels[0], EExtendedPropertiesLayoutType.Vertical);
                                    }
                                    else
                                    {
                                        var listVM = new PropertyListChannelVM(_physRoom, _preset, selectedItem.ID);
                                        ivmOut = new OutputVM(listVM, listVM.Channel, EExtendedPropertiesLayoutType.Vertical);
                                    }
                                    
                                    SelectedItems.Add(ivmOut.ViewChannel);
                                    break;
                                case PropertyResourceType.OutputGR:
                                    OutputGRVM ivmOutGR = null;
                                    if (selectedItem.IsGroup)
                                    {
                                        var listVM = new PropertyListGroupVM(_physRoom, _preset, _physRoom.GetComponentGroup(selectedItem.Name));
                                        ivmOutGR = new OutputGRVM(listVM, listVM.Channels[0], EExtendedPropertiesLayoutType.Vertical);
                                    }
                                    else
                                    {
                                        var listVM = new PropertyListChannelVM(_physRoom, _preset, selectedItem.ID);
                                        ivmOutGR = new OutputGRVM(listVM, listVM.Channel, EExtendedPropertiesLayoutType.Vertical);
                                    }

                                    SelectedItems.Add(ivmOutGR.ViewChannel);
                                    break;
                                case PropertyResourceType.Submix:
                                    var listVMSubmix = new PropertyListChannelVM(_physRoom, _preset, selectedItem.ID);
                                    var ivmSubmix = new SubmixVM(listVMSubmix, listVMSubmix.Channel, EExtendedPropertiesLayoutType.Vertical);
                                    SelectedItems.Add(ivmSubmix.ViewChannel);
                                    break;
                                case PropertyResourceType.TelcoRx:
                                    TelcoRxVM ivmRTP = null;
                                    if (selectedItem.IsGroup)
                                    {
                                        var listVM = new PropertyListGroupVM(_physRoom, _preset, _physRoom.GetComponentGroup(selectedItem.Name));
                                        ivmRTP = new TelcoRxVM(listVM, listVM.Channels[0], EExtendedPropertiesLayoutType.Vertical);
                                    }
                                    else
                                    {
                                        var listVM = new PropertyListChannelVM(_physRoom, _preset, selectedItem.ID);
                                        ivmRTP = new TelcoRxVM(listVM, listVM.Channel, EExtendedPropertiesLayoutType.Vertical);
                                    }

                                    SelectedItems.Add(ivmRTP.ViewChannel);
                                    break;
                                case PropertyResourceType.TelcoTx:
                                    TelcoTxVM ivmTCTx = null;
                                    if (selectedItem.IsGroup)
                                    {
                                        var listVM = new PropertyListGroupVM(_physRoom, _preset, _physRoom.GetComponentGroup(selectedItem.Name));
                                        ivmTCTx = new TelcoTxVM(listVM, listVM.Channels[0], EExtendedPropertiesLayoutType.Vertical);
                                    }
                                    else
                                    {
                                        var listVM = new PropertyListChannelVM(_physRoom, _preset, selectedItem.ID);
                                        ivmTCTx = new TelcoTxVM(listVM, listVM.Channel, EExtendedPropertiesLayoutType.Vertical);
                                    }

                                    SelectedItems.Add(ivmTCTx.ViewChannel);
                                    break;
                            }
                        }
                    }
                    break;
                // The calls run in a fixed type order, so in Combined mode the panel order follows
                // this list, not the order in which rows were selected.
                case ESelectionType.Combined:
                    UpdateCombinedSelectedItems(PropertyResourceType.MicLineInput, typeof(MicLineInputVM));
                    UpdateCombinedSelectedItems(PropertyResourceType.BasicMicLineInput, typeof(BasicMicLineInputVM));
                    UpdateCombinedSelectedItems(PropertyResourceType.LineInput, typeof(LineInputVM));
                    UpdateCombinedSelectedItems(PropertyResourceType.Output, typeof(OutputVM));
                    UpdateCombinedSelectedItems(PropertyResourceType.OutputGR, typeof(OutputGRVM));
                    UpdateCombinedSelectedItems(PropertyResourceType.BeamformingMic, typeof(BeamFormingMicrophoneVM));
                    UpdateCombinedSelectedItems(PropertyResourceType.Fader, typeof(FaderVM));
                    UpdateCombinedSelectedItems(PropertyResourceType.Submix, typeof(SubmixVM));
                    UpdateCombinedSelectedItems(PropertyResourceType.TelcoRx, typeof(TelcoRxVM));
                    UpdateCombinedSelectedItems(PropertyResourceType.TelcoTx, typeof(TelcoTxVM));
                    break;
            }

            RaisePropertyChanged(("SelectedItems"));
        }

        /// <summary>
        /// Adds one panel for a resource type and does nothing if the type has no selected rows.
        /// With several rows, their channels are gathered into one ad hoc group; with exactly one
        /// row, a group or single-channel list is used. The panel type is created by reflection, so
        /// flowChannelVMType needs a public constructor taking (list view model, channel, layout),
        /// or CreateInstance throws MissingMethodException.
        /// </summary>
        private void UpdateCombinedSelectedItems(PropertyResourceType resourceType, Type flowChannelVMType)
        {
            if (SelectedItemList.ContainsKey(resourceType))
            {
                List<PresetResourceVM> temp = SelectedItemList[resourceType];
                // The else branch reads temp[0]; this relies on HandleMultiSelect never leaving an
                // empty list under a key.
                if (temp.Count > 1)
                {
                    // Channels are collected without duplicates. For example, a group row with
                    // members 5 and 6 plus a single row for 6 yields two channels, because the
                    // Contains check skips the second 6.
                    List<IWChannel> channels = new List<IWChannel>();
                    foreach (var presetResourceVm in temp)
                    {
                        if (presetResourceVm.IsGroup)
                        {
                            var componentGroup = _physRoom.GetComponentGroup(presetResourceVm.Name);
                            // A group name with no component group contributes no channels to the
                            // ad hoc group.
                            if (componentGroup != null) {
                                foreach (uint id in componentGroup.MemberIDs)
                                {
                                    var channel = _preset.GetPropertyObject(_physRoom.GetIRoutableObject(id));
                                    if (!channels.Contains(channel))
                                        channels.Add(channel);
                                }
                            }
                        }
                        else
                        {
                            IWChannel channel = _preset.GetPropertyObject(_physRoom.GetIRoutableObject(presetResourceVm.ID));
                            if (!channels.Contains(channel))
                                channels.Add(channel);
                        }
                    }

                    // The ad hoc group's first channel becomes the panel's channel, just as a
                    // group row's first channel does in Stack mode.
                    PropertyListAdHocGroupVM viewModel = new PropertyListAdHocGroupVM(_physRoom, _preset, channels);

                    PropertyBaseVM flowVM;
                    // The as cast yields null when the created object is not a PropertyBaseVM.
                    flowVM = Activator.CreateInstance(flowChannelVMType, new object[] { viewModel, viewModel.Channels[0], EExtendedPropertiesLayoutType.Vertical }) as PropertyBaseVM;

                    SelectedItems.Add(flowVM.ViewChannel);
                }
                else
                {
                    if (temp[0].IsGroup)
                    {
                        PropertyListGroupVM viewModel = new PropertyListGroupVM(_physRoom, _preset, _physRoom.GetComponentGroup(temp[0].Name));
                        PropertyBaseVM flowVM;
                        flowVM = Activator.CreateInstance(flowChannelVMType, new object[] { viewModel, viewModel.Channels[0], EExtendedPropertiesLayoutType.Vertical }) as PropertyBaseVM;
                        SelectedItems.Add(flowVM.ViewChannel);
                    }
                    else
                    {
                        PropertyListChannelVM viewModel = new PropertyListChannelVM(_physRoom, _preset, temp[0].ID);
                        PropertyBaseVM flowVM;
                        flowVM = Activator.CreateInstance(flowChannelVMType, new object[] { viewModel, viewModel.Channel, EExtendedPropertiesLayoutType.Vertical }) as PropertyBaseVM;
                        SelectedItems.Add(flowVM.ViewChannel);
                    }
                }

            }
        }

        /// <summary>
        /// Puts a single-row panel into SelectedChannelContent, which also clears
        /// SelectedFullContent through that setter. The view model is always built by the row's ID
        /// with PropertyListChannelVM, whatever its IsGroup value. An unlisted type or a null row
        /// clears both contents.
        /// </summary>
        private void PropertyViewChange(PresetResourceVM item)
        {
            if (item != null)
            {
                PropertyListChannelVM viewModel = new PropertyListChannelVM(_physRoom, _preset, item.ID);

                switch (item.PropertyResourceType)
                {

                    case PropertyResourceType.BeamformingMic:
                        BeamFormingMicrophoneVM BFMIvm = new BeamFormingMicrophoneVM(viewModel, viewModel.Channel, EExtendedPropertiesLayoutType.Vertical);
                        SelectedChannelContent = BFMIvm.ViewChannel;
                        break;

                    case PropertyResourceType.Fader:
                        FaderVM Favm = new FaderVM(viewModel, viewModel.Channel, EExtendedPropertiesLayoutType.Vertical);
                        SelectedChannelContent = Favm.ViewChannel;
                        break;

                    case PropertyResourceType.LineInput:
                        LineInputVM LIvm = new LineInputVM(viewModel, viewModel.Channel, EExtendedPropertiesLayoutType.Vertical);
                        SelectedChannelContent = LIvm.ViewChannel;
                        break;

                    case PropertyResourceType.MicLineInput:
                        MicLineInputVM MLIvm = new MicLineInputVM(viewModel, viewModel.Channel, EExtendedPropertiesLayoutType.Vertical);
                        SelectedChannelContent = MLIvm.ViewChannel;
                        break;

                    case PropertyResourceType.BasicMicLineInput:
                        BasicMicLineInputVM BMLIvm = new BasicMicLineInputVM(viewModel, viewModel.Channel, EExtendedPropertiesLayoutType.Vertical);
                        SelectedChannelContent = BMLIvm.ViewChannel;
                        break;

                    case PropertyResourceType.Output:
                        OutputVM Ouvm = new OutputVM(viewModel, viewModel.Channel, EExtendedPropertiesLayoutType.Vertical);
                        SelectedChannelContent = Ouvm.ViewChannel;
                        break;

                    case PropertyResourceType.OutputGR:
                        OutputGRVM Ogrvm = new OutputGRVM(viewModel, viewModel.Channel, EExtendedPropertiesLayoutType.Vertical);
                        SelectedChannelContent = Ogrvm.ViewChannel;
                        break;

                    case PropertyResourceType.Submix:
                        SubmixVM Smvm = new SubmixVM(viewModel, viewModel.Channel, EExtendedPropertiesLayoutType.Vertical);
                        SelectedChannelContent = Smvm.ViewChannel;
                        break;

                    case PropertyResourceType.TelcoRx:
                        TelcoRxVM rtpvm = new TelcoRxVM(viewModel, viewModel.Channel, EExtendedPropertiesLayoutType.Vertical);
                        SelectedChannelContent = rtpvm.ViewChannel;
                        break;

                    case PropertyResourceType.TelcoTx:
                        TelcoTxVM tctxvm = new TelcoTxVM(viewModel, viewModel.Channel, EExtendedPropertiesLayoutType.Vertical);
                        SelectedChannelContent = tctxvm.ViewChannel;
                        break;

                    default:
                        SelectedChannelContent = null;
                        SelectedFullContent = null;
                        break;
                }
            }
            else
            {
                SelectedChannelContent = null;
                SelectedFullContent = null;
            }
        }

        /// <summary>
        /// Returns the first row that matches both the group type and the ID, or null. Checking the
        /// type as well lets a logical component and a device resource with the same numeric ID be
        /// told apart.
        /// </summary>
        private PresetResourceVM GetPresetResourceByTypeAndID(PropertyGroupType groupType, long id)
        {
            foreach (var presetResourceVM in PresetResources)
            {
                if (PropertyResourceTypeToGroupType(presetResourceVM.PropertyResourceType) == groupType)
                {
                    if (presetResourceVM.ID == id)
                        return presetResourceVM;
                }
            }

            return null;
        }

        /// <summary>
        /// Sorts resource types into the preset's categories: logical components, device resources,
        /// and Program as GatingGroup. Any other type maps to None, which the row handler treats as
        /// not storable in the preset.
        /// </summary>
        private PropertyGroupType PropertyResourceTypeToGroupType(PropertyResourceType resourceType)
        {
            switch (resourceType)
            {
                case PropertyResourceType.MicLineInput:
                case PropertyResourceType.BasicMicLineInput:
                case PropertyResourceType.LineInput:
                case PropertyResourceType.Output:
                case PropertyResourceType.OutputGR:
                case PropertyResourceType.TelcoRx:
                case PropertyResourceType.TelcoTx:
                case PropertyResourceType.BeamformingMic:
                    return PropertyGroupType.LogicalComponent;
                case PropertyResourceType.Submix:
                case PropertyResourceType.Fader:
                    return PropertyGroupType.DeviceResource;
                case PropertyResourceType.Program:
                    return PropertyGroupType.GatingGroup;
                default:
                    return PropertyGroupType.None;
            }
        }

        /// <summary>
        /// Sets IncludedInPreset on every row in the named group, so the preset is updated one row
        /// at a time through the row handler.
        /// </summary>
        private void SetIsSelectedResourcesProperty(string groupName, bool isIncluded)
        {
            var preresia = PresetResources.Where(c => c.GroupName.Equals(groupName));
            foreach (var prerescVM in preresia)
            {
                prerescVM.IncludedInPreset = isIncluded;
            }
        }

        public ICommand SelectedResourcesGroup
        {
            get { return _selectResourcesGroupCommand; }
        }

        public ICommand DeselectedResourcesGroup
        {
            get { return _deselectResourcesGroupCommand; }
        }

        /// <summary>
        /// Created on first access. CanCopyCommand decides whether it is enabled.
        /// </summary>
        public ICommand CopyCommand
        {
            get
            {
                if (_copyCommand == null)
                {
                    _copyCommand = new RelayCommand(s => this.ExecuteCopyCommand(s), c => this.CanCopyCommand(c));
                }

                return _copyCommand;
            }
        }
        /// <summary>
        /// Copies only when exactly one resource type is selected, and always copies the first
        /// row's channel from the preset. CanCopyCommand narrows this further to one non-group row.
        /// </summary>
        private void ExecuteCopyCommand(Object e)
        {

            if (SelectedItemList.Count == 1)
            {
                var item = SelectedItemList.First();
                List<PresetResourceVM> temp = item.Value;
                var channel = _preset.GetPropertyObject(_physRoom.GetIRoutableObject(temp[0].ID));
                channel.CopyToClipboard();
            }
        }
        /// <summary>
        /// True only for a single type key holding exactly one row that is not a group. For
        /// example, two Output rows give false, and one Output row with one Fader row gives two
        /// keys, which is also false.
        /// </summary>
        public bool CanCopyCommand(Object e)
        {
            if (SelectedItemList.Count == 1)
            {
                var item = SelectedItemList.First();
                List<PresetResourceVM> temp = item.Value;

                if (temp[0].IsGroup)
                {
                    return false;
                }
                else if (temp != null && temp.Count == 1)
                {
                    return true;
                }
            }

            return false;
        }

        public ICommand PasteCommand
        {
            get
            {
                if (_pasteCommand == null)
                {
                    _pasteCommand = new RelayCommand(s => this.ExecutePasteCommand(s), c => this.CanPasteCommand(c));
                }

                return _pasteCommand;
            }
        }
        /// <summary>
        /// Pastes into every row of the first type entry in SelectedItemList. A group row pastes
        /// into its group's first channel, which carries the group's ID and name only during the
        /// paste and is reset to empty and 0 afterwards. A plain row pastes into its own channel.
        /// The panels are refreshed afterwards.
        /// </summary>
        private void ExecutePasteCommand(Object e)
        {
            var temp = SelectedItemList.First();
            foreach (var presetResourceVM in temp.Value)
            {
                if (presetResourceVM.IsGroup)
                {
                    var viewModel = new PropertyListGroupVM(_physRoom, _preset, _physRoom.GetComponentGroup(presetResourceVM.Name));
                    viewModel.Channels[0].GroupID = viewModel.GroupID;
                    viewModel.Channels[0].GroupName = viewModel.GroupName;

                    var channel = viewModel.Channels[0];
                    channel.PasteFromClipboard();

                    channel.GroupName = String.Empty;
                    channel.GroupID = 0;
                }
                else
                {
                    var channel = _preset.GetPropertyObject(_physRoom.GetIRoutableObject(presetResourceVM.ID));
                    channel.PasteFromClipboard();
                }
            }

            // Every panel is refreshed after pasting. A panel's DataContext must be a
            // PropertyBaseVM for the new values to show.
            foreach (var selectedItem in SelectedItems)
            {
                var dataContext = (selectedItem as FrameworkElement).DataContext;
                if (dataContext is PropertyBaseVM)
                {
                    (dataContext as PropertyBaseVM).RefreshAllProperties();
                }
            }

        }
        /// <summary>
        /// Enabled only when one resource type is selected, and it checks only that type's first
        /// row. For a group row, a new group view model is built each time the command's state is
        /// queried.
        /// </summary>
        public bool CanPasteCommand(Object e)
        {
            if (SelectedItemList.Count == 1)
            {
                var item = SelectedItemList.First();
                List<PresetResourceVM> temp = item.Value;
                if (temp[0].IsGroup)
                {
                    var viewModel = new PropertyListGroupVM(_physRoom, _preset, _physRoom.GetComponentGroup(temp[0].Name));
                    return viewModel.Channels[0].CanPasteFromClipboard();
                }
                else
                {
                    var channel = _preset.GetPropertyObject(_physRoom.GetIRoutableObject(temp[0].ID));
                    return channel.CanPasteFromClipboard();
                }
            }
            return false;
        }

        public ICommand DefaultChannelCommand
        {
            get
            {
                if (_defaultChannelCommand == null)
                {
                    _defaultChannelCommand = new RelayCommand(s => this.ExecuteDefaultChannelCommand(s), c => this.CanDefaultChannelCommand(c));
                }
                return _defaultChannelCommand;
            }
        }
        /// <summary>
        /// Resets every selected row of every type. A group row resets all of its group's channels,
        /// unlike paste, which uses only the first channel. The panels are refreshed afterwards so
        /// they show the reset values.
        /// </summary>
        private void ExecuteDefaultChannelCommand(Object e)
        {

            foreach (var item in SelectedItemList)
            {
                List<PresetResourceVM> temp = item.Value;
                foreach (var presetResourceVM in temp)
                {
                    if (presetResourceVM.IsGroup)
                    {
                        var viewModel = new PropertyListGroupVM(_physRoom, _preset, _physRoom.GetComponentGroup(presetResourceVM.Name));
                        foreach (var channel in viewModel.Channels)
                        {
                            channel.DefaultChannel();
                        }
                    }
                    else
                    {
                        var channel = _preset.GetPropertyObject(_physRoom.GetIRoutableObject(presetResourceVM.ID));
                        channel.DefaultChannel();
                    }
                }
            }


            foreach (var selectedItem in _selectedItems)
            {
                var dataContext = (selectedItem as FrameworkElement).DataContext;
                // Panels whose DataContext is null or not a PropertyBaseVM are skipped.
                if (dataContext != null)
                {
                    if (dataContext is PropertyBaseVM)
                    {
                        var propertyBaseVM = dataContext as PropertyBaseVM;
                        propertyBaseVM.RefreshAllProperties();
                    }
                }
            }
        }
        /// <summary>
        /// Enabled as soon as any row of any type is selected.
        /// </summary>
        private bool CanDefaultChannelCommand(Object e)
        {
           
                return (SelectedItemList.Count > 0);
        }

        /// <summary>
        /// Chooses how RebuildSelectedItemsList turns the selection into panels: none at all, one
        /// per row, or one per resource type.
        /// </summary>
        public enum ESelectionType
        {
            None,
            Stack,
            Combined
        }

    }
}
