/*
 * A WPF view model for one subroom's audio configuration screen. It lists the subroom's channel
 * groups and components as selectable rows, records which rows are selected per resource type, and
 * builds property editor panels for that selection. UpdateTarget fills the rows through
 * InitializeAudioConfigResources. A row's IsSelected change goes through HandleMultiSelect into
 * the selection map, and RebuildSelectedItemsList then disposes the old panels and builds new ones
 * for the current SelectionType; changing EditMode or SelectionType also triggers that rebuild.
 * CommunicationManager connection events switch runtime editing for screens opened in Runtime
 * mode, and the copy, paste and reset commands work on the selected channels and then refresh the
 * panels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Input;
using Common;
using static Common.Utahsystem;
using CommMgr;
using Model;
using PropertyChannels;
using PropertyChannels.Enumerations;
using PropertyChannels.ViewModel;
using RoomRWrappers;
using RoomRWrappers.Interfaces;
using ViewModelSupport;

namespace AudioConfigProperties.ViewModel
{
    /// <summary>
    /// Holds the row list, the per-type selection map and the panels built from it. The event
    /// subscriptions on the CommunicationManager singleton and the panels are released only in
    /// Dispose, so every instance has to be disposed when its screen closes.
    /// </summary>
    public class AudioConfigPropertiesViewVM : ViewModelBase
    {
        /// <summary>
        /// Target of the screen, replaced together with _audioConfiguration by UpdateTarget; when
        /// either is null the screen shows the no-configuration message instead of content.
        /// </summary>
        private Subroom _subroom;
        /// <summary>
        /// Configuration whose channel objects the panels and commands edit; a row's channel is
        /// reached through GetPropertyObject on the room's routable object for the row's ID.
        /// </summary>
        private AudioConfiguration _audioConfiguration;
        /// <summary>
        /// Set once in the constructor; it resolves group names, component IDs and routable objects
        /// for every panel and command.
        /// </summary>
        private PhysicalRoom _physRoom;
        /// <summary>
        /// Mode the screen was opened with. It is not changed after the constructor and decides
        /// whether connection events affect this screen at all.
        /// </summary>
        private EEditMode _intialEditMode;

        /// <summary>
        /// One row per group and per component of the target; each row's PropertyChanged is hooked
        /// as it is added, so IsSelected changes drive the selection.
        /// </summary>
        private ObservableCollection<AudioConfigResourceVM> _audioConfigResourceVMs;
        

        // Single select variables
        private ESelectionType _selectionType = ESelectionType.Combined;
        private EEditMode _editMode = EEditMode.Normal;
        /// <summary>
        /// The selection logic keeps its state in _selectedVMs; this field is only written and read
        /// through SelectedItemVMs.
        /// </summary>
        private AudioConfigResourceVM _selectedItemVMs;

        // Multiple select variables
        private Dictionary<PropertyResourceType, List<AudioConfigResourceVM>> _selectedVMs;
        /// <summary>
        /// Panels currently shown. This class creates them and, on every rebuild, disposes each one
        /// that implements IDisposable before clearing the list.
        /// </summary>
        private ObservableCollection<UIElement> _selectedUCs;

        // No Audio Configs Message
        private Visibility _noAudioConfigsMessageVisibility;

        // Edit Mode
        private bool _canEditRuntime = true;
        /// <summary>
        /// _editModeVisible and _layoutVisible are plain flags whose setters raise no change
        /// notification, so a binding sees a new value only when it reads the property again.
        /// </summary>
        private bool _editModeVisible;

        // Content
        private Visibility _contentVisibility = Visibility.Hidden;
        private bool _layoutVisible = true;

        // Commands
        private ICommand _selectResourcesGroupCommand;
        private ICommand _deselectResourcesGroupCommand;
        /// <summary>
        /// The copy, paste and default-channel commands are created by their property getters on
        /// first read and then reused.
        /// </summary>
        private ICommand _copyCommand;
        private ICommand _pasteCommand;
        private ICommand _defaultChannelCommand;


        /// <summary>
        /// None builds no panels, Stack builds one panel per selected row, and Combined merges all
        /// selected rows of one resource type into one panel; the field starts as Combined.
        /// </summary>
        public enum ESelectionType
        {
            None,
            Stack,
            Combined
        }

        /// <summary>
        /// The target is applied before the edit mode is set, so the EditMode assignment rebuilds
        /// panels with the requested mode. Through the two subscriptions the CommunicationManager
        /// singleton keeps a reference to this instance until Dispose removes them.
        /// </summary>
        public AudioConfigPropertiesViewVM(PhysicalRoom physRoom, Subroom subroom, AudioConfiguration audioConfig, EEditMode editMode)
        {
            // Stored first because the connection handlers and the end of the constructor compare
            // against it.
            _intialEditMode = editMode;

            // Subscribe to connect/disconnect events
            CommunicationManager.Instance.StackConnectEvt += new CommunicationManager.ConnectionEventDelegate(connMgr_StackConnectEvt);
            CommunicationManager.Instance.StackDisconnectEvt += new CommunicationManager.DisconnectEventDelegate(connMgr_StackDisconnectEvt);

            _audioConfigResourceVMs = new ObservableCollection<AudioConfigResourceVM>();
            // Hooked before any rows are added, so every row added by
            // InitializeAudioConfigResources gets its PropertyChanged handler.
            _audioConfigResourceVMs.CollectionChanged += _audioConfigResources_CollectionChanged;
            
            _selectedVMs = new Dictionary<PropertyResourceType, List<AudioConfigResourceVM>>();
            _selectedUCs = new ObservableCollection<UIElement>();

            // Initialize commands
            _selectResourcesGroupCommand = new DelegateCommand<string>((groupName) => { SetIsSelectedResourcesProperty(groupName, true); });
            // Both group commands take a group-type name as parameter and pass it on with true for
            // select and false for deselect.
            _deselectResourcesGroupCommand = new DelegateCommand<string>((groupName) => { SetIsSelectedResourcesProperty(groupName, false); });

            // Has to be set before UpdateTarget, which reads it to enumerate the subroom's groups.
            _physRoom = physRoom;

            // UpdateTarget runs while _editMode is still Normal, so any panels built here are
            // rebuilt again when EditMode is assigned below.
            UpdateTarget(subroom, audioConfig);
            
            // Set Edit Mode (EditMode property may already be set if Editing Live)
            EditMode = _intialEditMode;

            // If editing Live, enable edit runtime
            if (EditMode == EEditMode.Runtime)
            {
                CanEditRuntime = true;
            }
        }

        /// <summary>
        /// On disconnect a live editing screen drops to Normal and blocks runtime editing. Screens
        /// opened in any other mode ignore the event.
        /// </summary>
        void connMgr_StackDisconnectEvt(bool userInitiated)
        {
            if (_intialEditMode == EEditMode.Runtime)
            {
                CanEditRuntime = false;
                // CanEditRuntime is set before EditMode because the EditMode setter rebuilds the
                // panels, and the runtime-aware panels read CanEditRuntime only when they are
                // constructed.
                EditMode = EEditMode.Normal;
            }
        }

        /// <summary>
        /// A failed connection, or a screen not opened in Runtime, leaves the screen unchanged; the
        /// stack name, address and error type are not used here.
        /// </summary>
        void connMgr_StackConnectEvt(bool connectionSuccessful, string stackName, string ipAddress, CommunicationManager.ConnectionErrorType connectionError)
        {
            if (connectionSuccessful && _intialEditMode == EEditMode.Runtime)
            {
                CanEditRuntime = true;
                // As on disconnect, CanEditRuntime is restored first so the rebuild triggered by
                // this assignment passes the new value to the panels.
                EditMode = EEditMode.Runtime;
            }
        }

        /// <summary>
        /// Keeps row subscriptions in step with additions and removals. Items are cast with as and
        /// then dereferenced, so the collection must hold only AudioConfigResourceVM instances.
        /// </summary>
        private void _audioConfigResources_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (var item in e.NewItems)
                {
                    (item as AudioConfigResourceVM).PropertyChanged += resource_PropertyChanged;
                }
            }

            if (e.OldItems != null)
            {
                foreach (var item in e.OldItems)
                {
                    (item as AudioConfigResourceVM).PropertyChanged -= resource_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Only IsSelected changes matter. Each one updates the selection map and rebuilds all
        /// panels, so selecting five rows one after another rebuilds five times.
        /// </summary>
        private void resource_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "IsSelected":
                    HandleMultiSelect(sender as AudioConfigResourceVM);
                    break;
            }
        }

        /// <summary>
        /// Cleanup runs only when disposing and a WPF Application exists; without
        /// Application.Current the subscriptions, panels and rows are left as they are.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                if(Application.Current != null)
                {               
                    // Release the events
                    CommunicationManager.Instance.StackConnectEvt -= connMgr_StackConnectEvt;
                    CommunicationManager.Instance.StackDisconnectEvt -= connMgr_StackDisconnectEvt;

                    // Release the commands
                    _selectResourcesGroupCommand = null;
                    // After this the SelectedResourcesGroup and DeselectedResourcesGroup getters
                    // return null.
                    _deselectResourcesGroupCommand = null;

                    _selectedVMs.Clear();
                    
                    DisposeAndClearSelectedUCs();
                    // With the list set to null, any later DisposeAndClearSelectedUCs call finds
                    // nothing to do, because it checks for null.
                    _selectedUCs = null;

                    // ObservableCollection.Clear raises a Reset notification without OldItems, so
                    // the collection handler would not unhook the rows; each row's handler is
                    // therefore removed here, before the Clear below.
                    foreach (AudioConfigResourceVM res in _audioConfigResourceVMs)
                    {
                        res.PropertyChanged -= resource_PropertyChanged;
                    }

                    // Detached before Clear so the Reset notification does not reach the handler.
                    _audioConfigResourceVMs.CollectionChanged -= _audioConfigResources_CollectionChanged;
                    _audioConfigResourceVMs.Clear();
                }
            }
        }

        #region Public Methods / Properties

        public ObservableCollection<AudioConfigResourceVM> AudioConfigResourceVMs
        {
            get { return _audioConfigResourceVMs; }
        }

        /// <summary>
        /// Determines if the View is for Multiple or Single select
        /// </summary>
        public ESelectionType SelectionType
        {
            get { return _selectionType; }
            set
            {
                // Every assignment rebuilds all panels, even when the new value equals the old
                // one.
                _selectionType = value;
                RebuildSelectedItemsList();
                RaisePropertyChanged("SelectionType");
            }
        }

        /// <summary>
        /// Share the editmode across all userControls
        /// </summary>
        public EEditMode EditMode
        {
            get { return _editMode; }
            set
            {
                // Panels take the edit mode when they are built, so each assignment rebuilds them;
                // this happens in the constructor and in both connection event handlers.
                _editMode = value;
                RebuildSelectedItemsList();
                RaisePropertyChanged("EditMode");
            }
        }

        public bool CanEditRuntime
        {
            get { return _canEditRuntime; }
            set
            {
                // Unlike EditMode, this setter does not rebuild, so existing panels keep the value
                // they were built with until the next rebuild.
                _canEditRuntime = value;
                RaisePropertyChanged("CanEditRuntime");
            }
        }

        public AudioConfigResourceVM SelectedItemVMs
        {
            get
            {
                return _selectedItemVMs;
            }
            set
            {
                _selectedItemVMs = value;
                RaisePropertyChanged("SelectedItem");
            }
        }

        /// <summary>
        /// Selection map keyed by resource type. A key exists only while its list holds at least
        /// one row, and the copy, paste and combined-panel code rely on that when they read element
        /// 0.
        /// </summary>
        public Dictionary<PropertyResourceType, List<AudioConfigResourceVM>> SelectedVMs
        {
            get
            {
                return _selectedVMs;
            }
        }

        public ObservableCollection<UIElement> SelectedUCs
        {
            get { return _selectedUCs; }
        }

        /// <summary>
        /// This property and ContentVisibility have no setters; UpdateTarget writes their fields
        /// and raises both notifications itself.
        /// </summary>
        public Visibility NoAudioConfigsMessageVisibility
        {
            get { return _noAudioConfigsMessageVisibility; }
        }

        public Visibility ContentVisibility
        {
            get { return _contentVisibility; }
        }

        public bool LayoutVisible
        {
            get { return _layoutVisible; }
            set { _layoutVisible = value; }
        }
        public bool EditModeVisible
        {
            get { return _editModeVisible; }
            set { _editModeVisible = value; }
        }

        /// <summary>
        /// Replaces the target and rebuilds the rows. The previous selection and panels are
        /// discarded on both paths, so the screen starts with nothing selected, and both visibility
        /// notifications are raised either way.
        /// </summary>
        public void UpdateTarget(Subroom subroom, AudioConfiguration audioConfig)
        {
            _subroom = subroom;
            _audioConfiguration = audioConfig;

            if (_audioConfiguration != null && _subroom != null)
            {
                // The old selection is dropped before the rows are rebuilt, so no entry in the map
                // points at a row of the previous target.
                _selectedVMs.Clear();

                DisposeAndClearSelectedUCs();


                InitializeAudioConfigResources();
                _noAudioConfigsMessageVisibility = Visibility.Hidden;
                _contentVisibility = Visibility.Visible;
            }
            else
            {
                // The resource list, the selection and the panels from the previous target are all
                // cleared on this path.
                _selectedVMs.Clear();
                DisposeAndClearSelectedUCs();
                _audioConfigResourceVMs.Clear();
                _contentVisibility = Visibility.Hidden;
                _noAudioConfigsMessageVisibility = Visibility.Visible;
            }
            RaisePropertyChanged("NoAudioConfigsMessageVisibility");
            RaisePropertyChanged("ContentVisibility");
        }

        #endregion

        #region Private Methods


        /// <summary>
        /// Populate all the resources from the AudioConfig
        /// </summary>
        private void InitializeAudioConfigResources()
        {
            // For each logical component type, the subroom's named groups come first as group rows
            // with ID 0 and the group's key as their name, followed by the individual components
            // with their own ID, name and enabled flag. That order becomes the order of the row
            // list.
            _audioConfigResourceVMs.Clear();
            List<AudioConfigResourceVM> resources = new List<AudioConfigResourceVM>();

            // Generate MicLines and their groups
            IEnumerable<LogicalComponent> properties = _subroom.GetLogicalComponents(LogicalComponentType.Microphone);

            foreach (KeyValuePair<String, ComponentGroup> kvp in _physRoom.GetSubroomGroupsByLogicalComponentType(_subroom.SubroomID, LogicalComponentType.Microphone))
            {
                // Group rows are always created enabled. Their name is the dictionary key, and
                // later code passes that name to GetComponentGroup to find the group again.
                resources.Add(new AudioConfigResourceVM(PropertyResourceType.Microphone, 0, kvp.Key, true, true));
            }
            foreach (LogicalComponent item in properties)
            {
                // Component rows keep the component's own enabled flag and are the rows whose ID
                // is later passed to GetIRoutableObject.
                resources.Add(new AudioConfigResourceVM(PropertyResourceType.Microphone, item.ID, item.Name, item.IsEnabled, false));
            }

            // Generate Basic MicLines
            properties = _subroom.GetLogicalComponents(LogicalComponentType.BasicMicrophone);
            foreach (KeyValuePair<String, ComponentGroup> kvp in _physRoom.GetSubroomGroupsByLogicalComponentType(_subroom.SubroomID, LogicalComponentType.BasicMicrophone))
            {
                resources.Add(new AudioConfigResourceVM(PropertyResourceType.BasicMicrophone, 0, kvp.Key, true, true));
            }
            foreach (LogicalComponent item in properties)
            {
                resources.Add(new AudioConfigResourceVM(PropertyResourceType.BasicMicrophone, item.ID, item.Name, item.IsEnabled, false));
            }

            // Generate Table Microphones
            properties = _subroom.GetLogicalComponents(LogicalComponentType.BeamformingMic);
            foreach (KeyValuePair<String, ComponentGroup> kvp in _physRoom.GetSubroomGroupsByLogicalComponentType(_subroom.SubroomID, LogicalComponentType.BeamformingMic))
            {
                resources.Add(new AudioConfigResourceVM(PropertyResourceType.BeamformingMic, 0, kvp.Key, true, true));
            }
            foreach (LogicalComponent item in properties)
            {
                resources.Add(new AudioConfigResourceVM(PropertyResourceType.BeamformingMic, item.ID, item.Name, item.IsEnabled, false));
            }

            // Generate LineInputs
            properties = _subroom.GetLogicalComponents(LogicalComponentType.LineInput);
            foreach (KeyValuePair<String, ComponentGroup> kvp in _physRoom.GetSubroomGroupsByLogicalComponentType(_subroom.SubroomID, LogicalComponentType.LineInput))
            {
                resources.Add(new AudioConfigResourceVM(PropertyResourceType.LineInput, 0, kvp.Key, true, true));
            }
            foreach (LogicalComponent item in properties)
            {
                resources.Add(new AudioConfigResourceVM(PropertyResourceType.LineInput, item.ID, item.Name, item.IsEnabled, false));
            }

            // Generate TelcoRx
            properties = _subroom.GetLogicalComponents(LogicalComponentType.TelcoRx);
            foreach (KeyValuePair<String, ComponentGroup> kvp in _physRoom.GetSubroomGroupsByLogicalComponentType(_subroom.SubroomID, LogicalComponentType.TelcoRx))
            {
                resources.Add(new AudioConfigResourceVM(PropertyResourceType.TelcoRx, 0, kvp.Key, true, true));
            }
            foreach (LogicalComponent item in properties)
            {
                resources.Add(new AudioConfigResourceVM(PropertyResourceType.TelcoRx, item.ID, item.Name, item.IsEnabled, false));
            }

            // Generate TelcoTx
            properties = _subroom.GetLogicalComponents(LogicalComponentType.TelcoTx);
            foreach (KeyValuePair<String, ComponentGroup> kvp in _physRoom.GetSubroomGroupsByLogicalComponentType(_subroom.SubroomID, LogicalComponentType.TelcoTx))
            {
                resources.Add(new AudioConfigResourceVM(PropertyResourceType.TelcoTx, 0, kvp.Key, true, true));
            }
            foreach (LogicalComponent item in properties)
            {
                resources.Add(new AudioConfigResourceVM(PropertyResourceType.TelcoTx, item.ID, item.Name, item.IsEnabled, false));
            }

            // Generate Outputs
            properties = _subroom.GetLogicalComponents(LogicalComponentType.Output);
            foreach (KeyValuePair<String, ComponentGroup> kvp in _physRoom.GetSubroomGroupsByLogicalComponentType(_subroom.SubroomID, LogicalComponentType.Output))
            {
                resources.Add(new AudioConfigResourceVM(PropertyResourceType.Output, 0, kvp.Key, true, true));
            }
            foreach (LogicalComponent item in properties)
            {
                resources.Add(new AudioConfigResourceVM(PropertyResourceType.Output, item.ID, item.Name, item.IsEnabled, false));
            }

            // Generate Output Grs
            properties = _subroom.GetLogicalComponents(LogicalComponentType.OutputGR);
            foreach (KeyValuePair<String, ComponentGroup> kvp in _physRoom.GetSubroomGroupsByLogicalComponentType(_subroom.SubroomID, LogicalComponentType.OutputGR))
            {
                resources.Add(new AudioConfigResourceVM(PropertyResourceType.OutputGR, 0, kvp.Key, true, true));
            }
            foreach (LogicalComponent item in properties)
            {
                resources.Add(new AudioConfigResourceVM(PropertyResourceType.OutputGR, item.ID, item.Name, item.IsEnabled, false));
            }

            // Submixes are DeviceResources
            IEnumerable<DeviceResource> deviceResources;
            // Submixes and faders come from device resources rather than logical components; they
            // get no group rows and are always created enabled.
            deviceResources = _subroom.GetDeviceResources(DeviceResourceType.Submix);
            foreach (DeviceResource resource in deviceResources)
            {
                resources.Add(new AudioConfigResourceVM(PropertyResourceType.Submix, resource.ID, resource.Name, true, false));
            }

            // Faders are DeviceResources
            deviceResources = _subroom.GetDeviceResources(DeviceResourceType.Fader);
            foreach (DeviceResource resource in deviceResources)
            {
                // Faders are given the Fader resource type, and that is the key the selection
                // and panel code use for them.
                resources.Add(new AudioConfigResourceVM(PropertyResourceType.Fader, resource.ID, resource.Name, true, false));
            }

            // Rows are built in a local list and then added one at a time; each Add raises
            // CollectionChanged, which hooks that row's PropertyChanged.
            foreach (AudioConfigResourceVM resource in resources)
            {
                _audioConfigResourceVMs.Add(resource);
            }
        }

        /// <summary>
        /// Keeps _selectedVMs in step with one row's IsSelected flag. Example: selecting
        /// microphones A and B and output C gives {Microphone: [A, B], Output: [C]}; deselecting C
        /// removes it and then the Output key, since that list is empty. A null row changes nothing
        /// and triggers no rebuild.
        /// </summary>
        private void HandleMultiSelect(AudioConfigResourceVM item)
        {
            if (item != null)
            {
                List<AudioConfigResourceVM> tempList;
                if (item.IsSelected)
                {
                    if (_selectedVMs.TryGetValue(item.PropertyResourceType, out tempList))
                    {
                        // Contains stops the same row from being recorded twice if IsSelected is
                        // raised again while already true.
                        if (!tempList.Contains(item))
                        {
                            tempList.Add(item);
                        }
                    }
                    else
                    {
                        tempList = new List<AudioConfigResourceVM>();
                        tempList.Add(item);
                        _selectedVMs.Add(item.PropertyResourceType, tempList);
                    }
                }
                else
                {
                    if (_selectedVMs.TryGetValue(item.PropertyResourceType, out tempList))
                    {
                        if (tempList.Contains(item))
                        {
                            tempList.Remove(item);
                        }

                        // Removing empty lists keeps the rule that every key has at least one row.
                        if (tempList.Count <= 0)
                        {
                            _selectedVMs.Remove(item.PropertyResourceType);
                        }
                    }
                }
                // Every change rebuilds all panels, not only those of the changed type.
                RebuildSelectedItemsList();
            }
        }




        /// <summary>
        /// Disposes the current panels and builds a new set from _selectedVMs for the current
        /// SelectionType; None builds nothing, and Clock or any type without a case gets no panel.
        /// In Stack mode panels follow the dictionary's enumeration order and then selection order
        /// within a type.
        /// </summary>
        private void RebuildSelectedItemsList()
        {
            DisposeAndClearSelectedUCs();

            switch (SelectionType)
            {
                case ESelectionType.Stack:
                {
                    foreach (var resourceTypeKVP in _selectedVMs)
                    {
                        foreach (AudioConfigResourceVM resourceVM in resourceTypeKVP.Value)
                        {
                            switch (resourceVM.PropertyResourceType)
                            {
                                case PropertyResourceType.BeamformingMic:
                                {
                                    BeamFormingMicrophoneVM bfm = null;
                                    // A group row is shown through a PropertyListGroupVM built
                                    // from the group found by the row's name, with the group's
                                    // first channel as the displayed one, so that group must hold
                                    // at least one channel for ElementAt(0) to succeed.
                                    if (resourceVM.IsGroup)
                                    {
                                        PropertyListGroupVM propertyListGroupVM = new PropertyListGroupVM(_physRoom, _audioConfiguration, _physRoom.GetComponentGroup(resourceVM.Name));
                                        bfm = new BeamFormingMicrophoneVM(propertyListGroupVM, propertyListGroupVM.Channels.ElementAt(0), EExtendedPropertiesLayoutType.Grid);
                                    }
                                    else
                                    {
                                        PropertyListChannelVM propertyListChannelVM = new PropertyListChannelVM(_physRoom, _audioConfiguration, resourceVM.ID);
                                        bfm = new BeamFormingMicrophoneVM(propertyListChannelVM, propertyListChannelVM.Channel, EExtendedPropertiesLayoutType.Grid);
                                    }
                                    _selectedUCs.Add(bfm.ViewChannel);
                                    break;
                                }
                                // Faders and submixes never have group rows, so only the
                                // single-channel form is built for them.
                                case PropertyResourceType.Fader:
                                {
                                    PropertyListChannelVM propertyListChannelVM = new PropertyListChannelVM(_physRoom, _audioConfiguration, resourceVM.ID);
                                    FaderVM faderVM = new FaderVM(propertyListChannelVM, propertyListChannelVM.Channel, EExtendedPropertiesLayoutType.Grid);
                                    _selectedUCs.Add(faderVM.ViewChannel);
                                    break;
                                }
                                case PropertyResourceType.LineInput:
                                {
                                    LineInputVM lineInputVM = null;
                                    if (resourceVM.IsGroup)
                                    {
                                        PropertyListGroupVM propertyListGroupVM = new PropertyListGroupVM(_physRoom, _audioConfiguration, _physRoom.GetComponentGroup(resourceVM.Name));
                                        lineInputVM = new LineInputVM(propertyListGroupVM, propertyListGroupVM.Channels.ElementAt(0), EExtendedPropertiesLayoutType.Grid);
                                    }
                                    else
                                    {
                                        PropertyListChannelVM propertyListChannelVM = new PropertyListChannelVM(_physRoom, _audioConfiguration, resourceVM.ID);
                                        lineInputVM = new LineInputVM(propertyListChannelVM, propertyListChannelVM.Channel, EExtendedPropertiesLayoutType.Grid);
                                    }
                                    _selectedUCs.Add(lineInputVM.ViewChannel);
                                    break;
                                }
                                case PropertyResourceType.Microphone:
                                {
                                    MicLineInputVM micLineInputVM = null;
                                    if (resourceVM.IsGroup)
                                    {
                                        PropertyListGroupVM propertyListGroupVM = new PropertyListGroupVM(_physRoom, _audioConfiguration, _physRoom.GetComponentGroup(resourceVM.Name));
                                        micLineInputVM = new MicLineInputVM(propertyListGroupVM, propertyListGroupVM.Channels.ElementAt(0), EExtendedPropertiesLayoutType.Grid);
                                    }
                                    else
                                    {
                                        PropertyListChannelVM propertyListChannelVM = new PropertyListChannelVM(_physRoom, _audioConfiguration, resourceVM.ID);
                                        micLineInputVM = new MicLineInputVM(propertyListChannelVM, propertyListChannelVM.Channel, EExtendedPropertiesLayoutType.Grid);
                                    }
                                    _selectedUCs.Add(micLineInputVM.ViewChannel);
                                    break;
                                }
                                case PropertyResourceType.BasicMicrophone:
                                {
                                    // BasicMicrophone, Output and OutputGR panels also receive
                                    // EditMode and CanEditRuntime; the other Stack panels are
                                    // built without them.
                                    BasicMicLineInputVM micLineInputVM = null;
                                    if (resourceVM.IsGroup)
                                    {
                                        PropertyListGroupVM propertyListGroupVM = new PropertyListGroupVM(_physRoom, _audioConfiguration, _physRoom.GetComponentGroup(resourceVM.Name));
                                        micLineInputVM = new BasicMicLineInputVM(propertyListGroupVM, propertyListGroupVM.Channels.ElementAt(0), EExtendedPropertiesLayoutType.Grid, EditMode, CanEditRuntime);
                                    }
                                    else
                                    {
                                        PropertyListChannelVM propertyListChannelVM = new PropertyListChannelVM(_physRoom, _audioConfiguration, resourceVM.ID);
                                        micLineInputVM = new BasicMicLineInputVM(propertyListChannelVM, propertyListChannelVM.Channel, EExtendedPropertiesLayoutType.Grid, EditMode, CanEditRuntime);
                                    }
                                    _selectedUCs.Add(micLineInputVM.ViewChannel);
                                    break;
                                }
                                case PropertyResourceType.Output:
                                {

                                    OutputVM outputVM = null;
                                    if (resourceVM.IsGroup)
                                    {
                                        PropertyListGroupVM propertyListGroupVM = new PropertyListGroupVM(_physRoom, _audioConfiguration, _physRoom.GetComponentGroup(resourceVM.Name));
                                        outputVM = new OutputVM(propertyListGroupVM, propertyListGroupVM.Channels.ElementAt(0), EExtendedPropertiesLayoutType.Grid, EditMode, CanEditRuntime);
                                    }
                                    else
                                    {
                                        PropertyListChannelVM propertyListChannelVM = new PropertyListChannelVM(_physRoom, _audioConfiguration, resourceVM.ID);
                                        outputVM = new OutputVM(propertyListChannelVM, propertyListChannelVM.Channel, EExtendedPropertiesLayoutType.Grid, EditMode, CanEditRuntime);
                                    }
                                    _selectedUCs.Add(outputVM.ViewChannel);
                                    break;
                                }
                                case PropertyResourceType.OutputGR:
                                {
                                    OutputGRVM outputGRVM = null;
                                    if (resourceVM.IsGroup)
                                    {
                                        PropertyListGroupVM propertyListGroupVM = new PropertyListGroupVM(_physRoom, _audioConfiguration, _physRoom.GetComponentGroup(resourceVM.Name));
                                        outputGRVM = new OutputGRVM(propertyListGroupVM, propertyListGroupVM.Channels.ElementAt(0), EExtendedPropertiesLayoutType.Grid, EditMode, CanEditRuntime);
                                    }
                                    else
                                    {
                                        PropertyListChannelVM propertyListChannelVM = new PropertyListChannelVM(_physRoom, _audioConfiguration, resourceVM.ID);
                                        outputGRVM = new OutputGRVM(propertyListChannelVM, propertyListChannelVM.Channel, EExtendedPropertiesLayoutType.Grid, EditMode, CanEditRuntime);
                                    }
                                    _selectedUCs.Add(outputGRVM.ViewChannel);
                                    break;
                                }
                                case PropertyResourceType.Submix:
                                {
                                    PropertyListChannelVM propertyListChannelVM = new PropertyListChannelVM(_physRoom, _audioConfiguration, resourceVM.ID);
                                    SubmixVM submixVM = new SubmixVM(propertyListChannelVM, propertyListChannelVM.Channel, EExtendedPropertiesLayoutType.Grid);
                                    _selectedUCs.Add(submixVM.ViewChannel);
                                    break;
                                }
                                case PropertyResourceType.TelcoRx:
                                {
                                    TelcoRxVM telcoRxVM = null;
                                    if (resourceVM.IsGroup)
                                    {
                                        PropertyListGroupVM propertyListGroupVM = new PropertyListGroupVM(_physRoom, _audioConfiguration, _physRoom.GetComponentGroup(resourceVM.Name));
                                        telcoRxVM = new TelcoRxVM(propertyListGroupVM, propertyListGroupVM.Channels.ElementAt(0), EExtendedPropertiesLayoutType.Grid);
                                    }
                                    else
                                    {
                                        PropertyListChannelVM propertyListChannelVM = new PropertyListChannelVM(_physRoom, _audioConfiguration, resourceVM.ID);
                                        telcoRxVM = new TelcoRxVM(propertyListChannelVM, propertyListChannelVM.Channel, EExtendedPropertiesLayoutType.Grid);
                                    }
                                    _selectedUCs.Add(telcoRxVM.ViewChannel);
                                    break;
                                }
                                case PropertyResourceType.TelcoTx:
                                {
                                    TelcoTxVM telcoTxVM = null;
                                    if (resourceVM.IsGroup)
                                    {
                                        PropertyListGroupVM propertyListGroupVM = new PropertyListGroupVM(_physRoom, _audioConfiguration, _physRoom.GetComponentGroup(resourceVM.Name));
                                        telcoTxVM = new TelcoTxVM(propertyListGroupVM, propertyListGroupVM.Channels.ElementAt(0), EExtendedPropertiesLayoutType.Grid);
                                    }
                                    else
                                    {
                                        PropertyListChannelVM propertyListChannelVM = new PropertyListChannelVM(_physRoom, _audioConfiguration, resourceVM.ID);
                                        telcoTxVM = new TelcoTxVM(propertyListChannelVM, propertyListChannelVM.Channel, EExtendedPropertiesLayoutType.Grid);
                                    }
                                    _selectedUCs.Add(telcoTxVM.ViewChannel);
                                    break;
                                }
                            }
                        }
                    }
                    break;
                }
                // Each call adds at most one panel, and only for a type that has a selection, so
                // rows selected across three types give three panels in this fixed order.
                case ESelectionType.Combined:
                {
                    UpdateCombinedSelectedItems(PropertyResourceType.Microphone, typeof(MicLineInputVM));
                    UpdateCombinedSelectedItems(PropertyResourceType.BasicMicrophone, typeof(BasicMicLineInputVM));
                    UpdateCombinedSelectedItems(PropertyResourceType.BeamformingMic, typeof(BeamFormingMicrophoneVM));
                    UpdateCombinedSelectedItems(PropertyResourceType.LineInput, typeof(LineInputVM));
                    UpdateCombinedSelectedItems(PropertyResourceType.Output, typeof(OutputVM));
                    UpdateCombinedSelectedItems(PropertyResourceType.OutputGR, typeof(OutputGRVM));
                    UpdateCombinedSelectedItems(PropertyResourceType.Fader, typeof(FaderVM));
                    UpdateCombinedSelectedItems(PropertyResourceType.Submix, typeof(SubmixVM));
                    UpdateCombinedSelectedItems(PropertyResourceType.TelcoRx, typeof(TelcoRxVM));
                    UpdateCombinedSelectedItems(PropertyResourceType.TelcoTx, typeof(TelcoTxVM));
                    break;
                }
            }
            RaisePropertyChanged("SelectedItems");
        }

        /// <summary>
        /// Disposes every panel that implements IDisposable before emptying the list; it does
        /// nothing when no WPF Application exists or after Dispose has set the list to null.
        /// </summary>
        private void DisposeAndClearSelectedUCs()
        {
            if(Application.Current != null && _selectedUCs != null)
            {
                foreach (var item in _selectedUCs)
                {
                    var d = item as IDisposable;
                    if (d != null)
                    {
                        d.Dispose();
                    }
                }
                _selectedUCs.Clear();
            }
        }


        /// <summary>
        /// Used to like-channel selections
        /// </summary>
        /// <param name="resourceType"></param>
        /// <param name="flowChannelVMType"></param>
        private void UpdateCombinedSelectedItems(PropertyResourceType resourceType, Type flowChannelVMType)
        {
            // With one selected row the panel wraps that row alone, and with several rows all of
            // them are flattened into one ad hoc group of channels. Activator.CreateInstance needs
            // flowChannelVMType to have a public constructor taking the list VM, a channel, the
            // layout, EEditMode and a bool, and the created object must be a PropertyBaseVM.
            IWChannel firstChannel = null;
            if (_selectedVMs != null && _selectedVMs.ContainsKey(resourceType))
            {
                List<AudioConfigResourceVM> resourceVMs = _selectedVMs[resourceType];
                // Example: group G with members 5 and 6 plus a single row for channel 6 yields the
                // channels of 5 and 6, each once, provided the two lookups for 6 return equal
                // channel objects.
                if (resourceVMs.Count > 1)
                {
                    // Build a group with all the selected and add the group to the ViewItem
                    List<IWChannel> selectedGroupChannels = new List<IWChannel>();
                    foreach (var resourceVM in resourceVMs)
                    {
                        if (resourceVM.IsGroup)
                        {
                            ComponentGroup group = _physRoom.GetComponentGroup(resourceVM.Name);
                            // A group name that no longer resolves contributes no channels in this
                            // branch.
                            if (group != null)
                            {
                                foreach (uint id in group.MemberIDs)
                                {
                                    IWChannel channel = _audioConfiguration.GetPropertyObject(_physRoom.GetIRoutableObject(id));
                                    if (firstChannel == null)
                                    {
                                        firstChannel = channel;
                                    }
                                    // Make sure we dont have duplicates
                                    if (!selectedGroupChannels.Contains(channel))
                                    {
                                        selectedGroupChannels.Add(channel);
                                    }
                                }
                            }
                        }
                        else
                        {
                            IWChannel channel = _audioConfiguration.GetPropertyObject(_physRoom.GetIRoutableObject(resourceVM.ID));
                            if (firstChannel == null)
                            {
                                firstChannel = channel;
                            }

                            if (!selectedGroupChannels.Contains(channel))
                            {
                                selectedGroupChannels.Add(channel);
                            }
                        }
                    }
                    // The panel displays the ad hoc group's first channel.
                    PropertyListAdHocGroupVM propertyListAdHocGroupVM = new PropertyListAdHocGroupVM(_physRoom, _audioConfiguration, selectedGroupChannels);

                    PropertyBaseVM propertyBaseVM = Activator.CreateInstance(flowChannelVMType, propertyListAdHocGroupVM, propertyListAdHocGroupVM.Channels.ElementAt(0), EExtendedPropertiesLayoutType.Grid, EditMode, CanEditRuntime) as PropertyBaseVM;
                    _selectedUCs.Add(propertyBaseVM.ViewChannel);
                }
                else
                {
                    // The key exists and the count is not above one, so the list holds exactly one
                    // row.
                    if (resourceVMs[0].IsGroup)
                    {
                        PropertyListGroupVM propertyListGroupVM = new PropertyListGroupVM(_physRoom, _audioConfiguration, _physRoom.GetComponentGroup(resourceVMs[0].Name));
                        PropertyBaseVM propertyBaseVM = Activator.CreateInstance(flowChannelVMType, propertyListGroupVM, propertyListGroupVM.Channels.ElementAt(0), EExtendedPropertiesLayoutType.Grid, EditMode, CanEditRuntime) as PropertyBaseVM;
                        _selectedUCs.Add(propertyBaseVM.ViewChannel);
                    }
                    else
                    {
                        PropertyListChannelVM propertyListChannelVM = new PropertyListChannelVM(_physRoom, _audioConfiguration, resourceVMs[0].ID);
                        PropertyBaseVM propertyBaseVM = Activator.CreateInstance(flowChannelVMType, propertyListChannelVM, propertyListChannelVM.Channel, EExtendedPropertiesLayoutType.Grid, EditMode, CanEditRuntime) as PropertyBaseVM;
                        _selectedUCs.Add(propertyBaseVM.ViewChannel);
                    }
                }
            }
        }

        /// <summary>
        /// Seek a AudioConfigResourceVM based on groupType and an ID
        /// </summary>
        /// <param name="groupType"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        private AudioConfigResourceVM GetAudioConfigResourceByTypeAndID(PropertyGroupType groupType, uint id)
        {
            // Linear scan that returns the first row whose type maps to groupType and whose ID
            // matches, or null. Since types are compared after mapping, a submix and a fader with
            // the same ID both match Mixer and the submix wins because it is listed first; all
            // group rows have ID 0.
            foreach (AudioConfigResourceVM res in _audioConfigResourceVMs)
            {
                if (PropertyResourceTypeToGroupType(res.PropertyResourceType) == groupType && res.ID == id)
                {
                    return res;
                }
            }
            return null;
        }

        /// <summary>
        /// convert a PropertyResourceType toa PropertyGroupType
        /// </summary>
        /// <param name="resourceType"></param>
        /// <returns></returns>
        private PropertyGroupType PropertyResourceTypeToGroupType(PropertyResourceType resourceType)
        {
            // BasicMicrophone has no case here, so it maps to None.
            switch (resourceType)
            {
                case PropertyResourceType.Microphone:
                case PropertyResourceType.LineInput:
                case PropertyResourceType.Output:
                case PropertyResourceType.OutputGR:
                case PropertyResourceType.TelcoRx:
                case PropertyResourceType.TelcoTx:
                case PropertyResourceType.BeamformingMic:
                {
                    return PropertyGroupType.SignalProcessing;
                }
                // Both device-resource types map to Mixer.
                case PropertyResourceType.Submix:
                case PropertyResourceType.Fader:
                {
                    return PropertyGroupType.Mixer;
                }
                case PropertyResourceType.Clock:
                {
                    return PropertyGroupType.Clock;
                }
            }
            return PropertyGroupType.None;
        }

        private void SetIsSelectedResourcesProperty(string groupName, bool isIncluded)
        {
            foreach (AudioConfigResourceVM item in _audioConfigResourceVMs.Where(c => c.GroupTypeName.Equals(groupName)))
            {
            }
        }


        #endregion

        #region Commands

        /// <summary>
        /// Returns null after Dispose, which clears the backing field.
        /// </summary>
        public ICommand SelectedResourcesGroup
        {
            get
            {
                return _selectResourcesGroupCommand;
            }
        }

        public ICommand DeselectedResourcesGroup
        {
            get
            {
                return _deselectResourcesGroupCommand;
            }
        }


        public ICommand CopyCommand
        {
            get
            {
                if (_copyCommand == null)
                {
                    _copyCommand = new RelayCommand(param => this.ExecuteCopyCommand(param),
                        param => this.CanCopyCommand(param));
                }
                return _copyCommand;
            }
        }

        /// <summary>
        /// Copies the properties of the first row of the single selected type to the clipboard,
        /// reaching its channel through the room's routable object; with more than one selected
        /// type nothing happens.
        /// </summary>
        private void ExecuteCopyCommand(Object e)
        {
            if (SelectedVMs.Count == 1)
            {
                List<AudioConfigResourceVM> resourceVMs = SelectedVMs.First().Value;

                _audioConfiguration.GetPropertyObject(_physRoom.GetIRoutableObject(resourceVMs[0].ID)).CopyToClipboard();
            }
        }

        /// <summary>
        /// Copy is offered only when one type is selected and it holds exactly one non-group row; a
        /// lone group row or several rows of one type disable it.
        /// </summary>
        public bool CanCopyCommand(Object e)
        {
            if (SelectedVMs.Count == 1)
            {
                List<AudioConfigResourceVM> resources = SelectedVMs.First().Value;
                
                if (resources[0].IsGroup == true)
                {
                    return false;
                }

                if (resources != null && resources.Count == 1)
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
                    _pasteCommand = new RelayCommand(param => this.ExecutePasteCommand(param),
                        param => this.CanPasteCommand(param));
                }
                return _pasteCommand;
            }
        }

        /// <summary>
        /// Pastes into every row of the first selected type. First throws on an empty map;
        /// CanPasteCommand reports the command executable only when exactly one type is selected.
        /// </summary>
        private void ExecutePasteCommand(Object e)
        {            
            KeyValuePair<PropertyResourceType, List<AudioConfigResourceVM>> selectedVM = SelectedVMs.First();

            foreach (AudioConfigResourceVM resource in selectedVM.Value)
            {
                if (resource.IsGroup)
                {
                    // For a group only its first channel receives the paste. That channel carries
                    // the group's ID and name only while PasteFromClipboard runs, and they are
                    // reset to empty and 0 afterwards.
                    PropertyListGroupVM propertyListGroupVM = new PropertyListGroupVM(_physRoom, _audioConfiguration, _physRoom.GetComponentGroup(resource.Name));
                    IWChannel channel = propertyListGroupVM.Channels.ElementAt(0);
                    channel.GroupID = propertyListGroupVM.GroupID;
                    channel.GroupName = propertyListGroupVM.GroupName;
                    channel.PasteFromClipboard();
                    channel.GroupName = string.Empty;
                    channel.GroupID = 0;
                }
                else
                {            
                    _audioConfiguration.GetPropertyObject(_physRoom.GetIRoutableObject(resource.ID)).PasteFromClipboard();
                }
            }

            // Refresh the view items selected to update UI...
            foreach (UIElement element in _selectedUCs)
            {
                // The panels were built before the paste, so each one whose DataContext is a
                // PropertyBaseVM re-reads its values. Every element has to be a FrameworkElement
                // for this cast to succeed.
                object castedObject = ((element as FrameworkElement).DataContext);
                if (castedObject != null && castedObject is PropertyBaseVM)
                {
                    (castedObject as PropertyBaseVM).RefreshAllProperties();
                }
            }
        }

        /// <summary>
        /// Decides from the first row alone: for a group, its first channel's CanPasteFromClipboard
        /// answer; for a channel, that channel's own answer.
        /// </summary>
        public bool CanPasteCommand(Object e)
        {
            if (SelectedVMs.Count == 1)
            {
                List<AudioConfigResourceVM> resources = SelectedVMs.First().Value;
                if (resources[0].IsGroup)
                {
                    PropertyListGroupVM propertyListGroupVM = new PropertyListGroupVM(_physRoom, _audioConfiguration, _physRoom.GetComponentGroup(resources[0].Name));
                    return propertyListGroupVM.Channels.ElementAt(0).CanPasteFromClipboard();
                }
                return _audioConfiguration.GetPropertyObject(_physRoom.GetIRoutableObject(resources[0].ID)).CanPasteFromClipboard();
            }
            return false;
        }


        public ICommand DefaultChannelCommand
        {
            get
            {
                if (_defaultChannelCommand == null)
                {
                    _defaultChannelCommand = new RelayCommand(param => this.ExecuteDefaultChannelCommand(param),
                        param => this.CanDefaultChannelCommand(param));
                }
                return _defaultChannelCommand;
            }
        }

        /// <summary>
        /// Unlike paste, reset covers every selected type, and a group row resets all of its
        /// channels rather than only the first.
        /// </summary>
        private void ExecuteDefaultChannelCommand(Object e)
        {
            foreach (KeyValuePair<PropertyResourceType, List<AudioConfigResourceVM>> selectedVM in SelectedVMs)
            {
                foreach (AudioConfigResourceVM resource in selectedVM.Value)
                {
                    if (resource.IsGroup)
                    {
                        PropertyListGroupVM propertyListGroupVM = new PropertyListGroupVM(_physRoom, _audioConfiguration, _physRoom.GetComponentGroup(resource.Name));
                        foreach (IWChannel channel in propertyListGroupVM.Channels)
                        {
                            channel.DefaultChannel();
                        }
                    }
                    else
                    {
                        _audioConfiguration.GetPropertyObject(_physRoom.GetIRoutableObject(resource.ID)).DefaultChannel();
                    }
                }
            }

            // Refresh the view items selected to update UI...
            foreach (UIElement element in _selectedUCs)
            {
                // Same refresh as after a paste, so the panels show the reset values.
                object castedObject = ((element as FrameworkElement).DataContext);
                if (castedObject != null && castedObject is PropertyBaseVM)
                {
                    (castedObject as PropertyBaseVM).RefreshAllProperties();
                }
            }
        }

        /// <summary>
        /// Enabled whenever any row of any type is selected.
        /// </summary>
        private bool CanDefaultChannelCommand(Object e)
        {
            return SelectedVMs.Count > 0;
        }

        #endregion
    }
}
