/*
 * Serves as the view model for a tabbed editor of one audio configuration or one preset in the
 * subroom registry, reading either the edited kernel or the running-values kernel. The tab index
 * drives the work: setting CurrentTabIndex saves it in view state under a key chosen by the mode,
 * then builds the user control for that tab. It then raises a change notice for the matching
 * property so the view binds the new control. Event handlers on the CommunicationManager singleton
 * keep an audio-config activation subscription alive across connects and disconnects. Dispose
 * unhooks those handlers, ends subscriptions and disposes the child views and view models.
 */
using System.Collections.Generic;

using ViewModelSupport;
using Common.Helpers;
using GRCommon.Interfaces;
using Model;
using ModelWrappers.Interfaces;
using CommMgr;
using KernelManager;
using RoomRWrappers.Interfaces;
using ConfigurationView.View;
using AudioConfigProperties.View;
using AudioConfigProperties.ViewModel;
using PresetProperties.View;
using PresetProperties.ViewModel;
using Matrix.View;
using Matrix.ViewModel;
using ViewFilterProj.ViewModel;

namespace ConfigurationView.ViewModel
{
   public class ConfigurationsTabViewVM : ViewModelBase
   {
      /// <summary>
      /// The constructor casts its configEnum argument to this type, so 1 means AudioConfig and 2
      /// means Preset; any value other than AudioConfig takes the preset path in the constructor
      /// and in UpdateCurrentTabInfo.
      /// </summary>
      public enum ConfigMode
      {
         AudioConfig = 1,
         Preset
      }
      #region Constants

      // Tab indices
      const int PROPERTIES_INDEX = 0;
      const int MATRIX_INDEX = 1;
      const int PROGRAMMABLE_EVTS_INDEX = 2;
      /// <summary>
      /// INCOMING_INDEX and OUTGOING_INDEX have no case in UpdateCurrentTabInfo, so selecting those
      /// tabs only stores the index and builds nothing.
      /// </summary>
      const int INCOMING_INDEX = 3;
      const int OUTGOING_INDEX = 4;

      // GR View State IDs
      const string VSID_TAB_INDEX = "ConfigurationsTabViewVM_TabIndex";
      /// <summary>
      /// Audio configs and presets keep separate saved tab indices, so switching kinds of item does
      /// not carry one's tab over to the other.
      /// </summary>
      const string VSID_PRESET_TAB_INDEX = "PresetsTabViewVM_TabIndex";

      #endregion // Constants

      #region Fields

      IKernelWrapper _kernelWrapper;
      Kernel _kernel;
      uint _configID;
      Subroom _subroom;
      AudioConfiguration _audioConfig;
      Preset _preset;
      ConfigMode _mode;
      /// <summary>
      /// Set to Runtime or Normal in the constructor, it is passed to the properties and matrix
      /// view models and decides InAudioConfigPlanningMode.
      /// </summary>
      EEditMode _editMode = EEditMode.Normal;

      // For Matrix, always use SubroomRegistry
      MatrixUC2 _matrixUC;
      MatrixUCVM _matrixVM;
      PresetMatrixUC _presetMatrixUC;
      PresetMatrixVM _presetMatrixVM;

	  ProgrammableEvtsTabView _progEvtsUC;
	  ProgrammableEvtsTabViewVM _progEvtsVM;

      AudioConfigPropertiesView _audioConfigPropertiesView = null;
      AudioConfigPropertiesViewVM _audioConfigPropertiesViewVM = null;

      PresetPropertiesView _presetPropertiesView = null;
      PresetPropertiesViewVM _presetPropertiesViewVM = null;

      /// <summary>
      /// Starting at -1 means the first assignment in the constructor counts as a change, so the
      /// saved tab is built at once unless the stored value is also -1.
      /// </summary>
      int _currentTabIndex = -1;

      /// <summary>
      /// A value of 0 means no live subscription; Dispose unsubscribes only nonzero IDs, and a
      /// disconnect resets both IDs to 0.
      /// </summary>
      uint _audioConfigEvtsSubscriptionID;
      uint _incomingCommandSubscriptionID;

      #endregion // Fields

      #region Constructor

      /// <summary>
      /// Order matters here: the kernel, subroom and target config or preset must be set before
      /// CurrentTabIndex is assigned, because the setter builds the tab's views from them.
      /// </summary>
      public ConfigurationsTabViewVM(IMainVM mainWindowInterface, KernelMgr kernelMgr, uint configID, uint configEnum, bool isRuntime)
      {
         _mode = (ConfigMode)configEnum;

         if (isRuntime)
            _editMode = EEditMode.Runtime;
         else
            _editMode = EEditMode.Normal;
        
         if (isRuntime == false)
         {
            // In design mode the active kernel wrapper is edited; in runtime mode the
            // running-values wrapper is shown instead.
            _kernel = kernelMgr.ActiveKernelWrapper.TheKernel;
            _kernelWrapper = kernelMgr.ActiveKernelWrapper;
         }
         else
         {
            _kernel = kernelMgr.RunningValuesWrapper.TheKernel;
            _kernelWrapper = kernelMgr.RunningValuesWrapper;
         }
         _configID = configID;

         // For the Audio config, the SubroomRegistry subroom ID is always 10001
         _subroom = _kernel.GetSystemRoom().GetSubroom(10001u);

         if (_mode == ConfigMode.AudioConfig)
         {
            _audioConfig = _subroom.GetAudioConfiguration(configID);

            // Assigning the property rather than the field runs the setter, which writes the same
            // value back to view state and builds the restored tab.
            CurrentTabIndex = _kernelWrapper.ViewStateMgr.GetStateInt(VSID_TAB_INDEX);
         }
         else
         {
            _preset = _subroom.GetPreset(configID);

            CurrentTabIndex = _kernelWrapper.ViewStateMgr.GetStateInt(VSID_PRESET_TAB_INDEX);
         }

         CommunicationManager commMgr = CommunicationManager.Instance;
         // Hooking connect and disconnect first, then subscribing only if already connected,
         // covers both a live link now and one made later.
         commMgr.StackConnectEvt += StackConnectEventHandler;
         commMgr.StackDisconnectEvt += StackDisconnectEvtHandler;
         if (commMgr.IsConnected())
            ConfigureConnectedSubscriptions();
      }
      ~ConfigurationsTabViewVM()
      {
      }
      protected override void Dispose(bool disposing)
      {
         // If reading the CommunicationManager singleton throws, the method returns at once, so
         // the properties, matrix and programmable events views are left as they are.
         base.Dispose(disposing);
         CommunicationManager commMgr = null;
         try
         {
            commMgr = CommunicationManager.Instance;
         }
         catch
         {
            return;
         }
         if (commMgr != null)
         {
            commMgr.StackConnectEvt -= StackConnectEventHandler;
            commMgr.StackDisconnectEvt -= StackDisconnectEvtHandler;
            if (_audioConfigEvtsSubscriptionID != 0)
               commMgr.UnsubscribeAudioConfigActivationEvts(_audioConfigEvtsSubscriptionID);
            if (_incomingCommandSubscriptionID != 0)
               commMgr.UnsubscribeToIncomingCommands(CommunicationManager.CommandSubscriptionType.SetValue_Matrix,
                                                      _incomingCommandSubscriptionID);
         }

         // Child views are released after communication cleanup whether or not a stack was
         // connected.
         CleanUpAudioConfigProperties();
         CleanUpPresetProperties();

         if (_matrixUC != null)
         {
            // Each of the six handler links is removed in both directions before the matrix view
            // model is disposed, so neither object keeps the other referenced through events.
            _matrixUC.MouseUpEvt -= _matrixVM.MouseUpHandler;
            _matrixUC.ScrollChangedEvt -= _matrixVM.ScrollChangedHandler;
            _matrixUC.KeyUpEvt -= _matrixVM.KeyUpEvtHandler;
            _matrixUC.KeyDownEvt -= _matrixVM.KeyDownEvtHandler;
            _matrixVM.SelectedCrosspointChangedEvt -= _matrixUC.matrixVM_SelectedCrosspointChangeEvt;
            _matrixVM.RefreshMatrixRequest -= _matrixUC.matrixVM_RefreshMatrixRequest;

            _matrixVM.Dispose();
            _matrixUC = null;
            _matrixVM = null;
         }

         if (_presetMatrixUC != null)
         {
            _presetMatrixVM.Dispose();

            _presetMatrixUC = null;
            _presetMatrixVM = null;
         }

         if (_progEvtsUC != null)
         {
            _progEvtsUC = null;
            _progEvtsVM = null;
         }
      }

      #endregion // Constructor

      #region Methods

      void UpdateCurrentTabInfo()
      {
         // The busy state is set before any case runs, including tab indices with no case.
         UIServices.SetBusyState();

         switch (_currentTabIndex)
         {
            // Properties Tab
            case PROPERTIES_INDEX:

               // The properties view and view model are created once and reused while they exist;
               // UpdateTarget only repoints them, so going from Properties to Matrix and back
               // builds a new pair, because the Matrix case disposed the old one.
               if (_mode == ConfigMode.AudioConfig)
               {
                  if (_audioConfigPropertiesView == null)
                  {
                     _audioConfigPropertiesView = new AudioConfigPropertiesView();
                     _audioConfigPropertiesViewVM = new AudioConfigPropertiesViewVM(_kernel.GetSystemRoom(),
                                                                                     _subroom,
                                                                                     _audioConfig,
                                                                                     _editMode);
                     _audioConfigPropertiesView.DataContext = _audioConfigPropertiesViewVM;
                  }
                  else
                     _audioConfigPropertiesViewVM.UpdateTarget(_subroom, _audioConfig);

                  // The string must match the property name exactly, or the bound view will not
                  // reread the new control.
                  RaisePropertyChanged("ConfigPropertiesUserControl");
               }
               else // Preset Properties
               {
                  if (_presetPropertiesView == null)
                  {
                     _presetPropertiesView = new PresetPropertiesView();
                     _presetPropertiesViewVM = new PresetPropertiesViewVM(_kernel.GetSystemRoom(),
                                                                           _subroom,
                                                                           _preset);
                     _presetPropertiesView.DataContext = _presetPropertiesViewVM;
                  }
                  else
                     _presetPropertiesViewVM.UpdateTarget(_subroom, _preset);

                  RaisePropertyChanged("PresetPropertiesUserControl");
               }
               break;

            // Matrix Tab
            case MATRIX_INDEX:
               
               if (_mode == ConfigMode.AudioConfig)
               {
                  // Leaving the properties tab disposes its view so it is rebuilt from current
                  // data on the next visit, as the CleanUpAudioConfigProperties summary describes.
                  CleanUpAudioConfigProperties();

                  if (_matrixUC != null)
                  {
                     _matrixUC.MouseUpEvt -= _matrixVM.MouseUpHandler;
                     _matrixUC.ScrollChangedEvt -= _matrixVM.ScrollChangedHandler;
                     _matrixUC.KeyUpEvt -= _matrixVM.KeyUpEvtHandler;
                     _matrixUC.KeyDownEvt -= _matrixVM.KeyDownEvtHandler;
                     _matrixVM.SelectedCrosspointChangedEvt -= _matrixUC.matrixVM_SelectedCrosspointChangeEvt;
                     _matrixVM.RefreshMatrixRequest -= _matrixUC.matrixVM_RefreshMatrixRequest;

                     _matrixVM.Dispose();
                     _matrixUC = null;
                     _matrixVM = null;
                  }

                  // A fresh matrix control and view model are built on every visit to this tab,
                  // after the previous pair was unhooked and disposed above.
                  _matrixUC = new MatrixUC2();
                  List<uint> deviceIDs = _kernel.GetDeviceIDs();
                  // Takes the first device in the kernel, so a kernel with no devices would throw
                  // on deviceIDs[0]; its ProductID sets the filter for the matrix view.
                  Device device = _kernel.GetDevice(deviceIDs[0]);

                  if (_mode == ConfigMode.AudioConfig)
                     _matrixVM = new MatrixUCVM(_kernel,
                                                _kernelWrapper,
                                                _kernel.GetSystemRoom(),
                                                10001u,
                                                _configID,
                                                new GRViewFilter(device.ProductID),
                                                _editMode == EEditMode.Edit,
                                                _editMode == EEditMode.Runtime,
                                                false);
                  else
                     _matrixVM = new MatrixUCVM(_kernel,
                                                _kernelWrapper,
                                                _kernel.GetSystemRoom(),
                                                10001u,
                                                0,
                                                new GRViewFilter(device.ProductID),
                                                _configID,
                                                false);

                  _matrixUC.DataContext = _matrixVM;
                  _matrixVM.SelectedCrosspointChangedEvt += _matrixUC.matrixVM_SelectedCrosspointChangeEvt;
                  _matrixVM.RefreshMatrixRequest += _matrixUC.matrixVM_RefreshMatrixRequest;
                  // The control's mouse, scroll and key events feed the view model, while the view
                  // model's crosspoint and refresh events feed back to the control; Dispose and
                  // the Matrix case both remove all six links.
                  _matrixUC.MouseUpEvt += _matrixVM.MouseUpHandler;
                  _matrixUC.ScrollChangedEvt += _matrixVM.ScrollChangedHandler;
                  _matrixUC.KeyUpEvt += _matrixVM.KeyUpEvtHandler;
                  _matrixUC.KeyDownEvt += _matrixVM.KeyDownEvtHandler;
                  // The grid is built only after DataContext and the event links are in place, so
                  // the control can read the view model during setup.
                  _matrixUC.InitMatrixGrid();

                  RaisePropertyChanged("MatrixUserControl");
               }
               else
               {
                  CleanUpPresetProperties();

                  if (_presetMatrixUC != null)
                  {
                     // The earlier preset matrix pair is dropped here by clearing the fields, then
                     // replaced by the new instances below.
                     _presetMatrixUC = null;
                     _presetMatrixVM = null;
                  }

                  _presetMatrixUC = new PresetMatrixUC();
                  _presetMatrixVM = new PresetMatrixVM(_kernel, _kernelWrapper, _configID);
                  _presetMatrixUC.DataContext = _presetMatrixVM;

                  RaisePropertyChanged("PresetMatrixUserControl");
               }

               break;

            // Programmable Events
            case PROGRAMMABLE_EVTS_INDEX:
               {
                  // Both property cleanups run because this tab is shared by both modes and either
                  // properties view may exist.
                  CleanUpAudioConfigProperties();
                  CleanUpPresetProperties();

                  // A new view and view model are created on each visit; earlier ones are replaced
                  // without being disposed.
                  _progEvtsUC = new ProgrammableEvtsTabView();
				   _progEvtsVM = new ProgrammableEvtsTabViewVM(_kernelWrapper, _configID, _mode);
                  _progEvtsUC.DataContext = _progEvtsVM;

                  RaisePropertyChanged("ProgrammableEventsUserControl");

                  break;
               }
         }
      }

      /// <summary>
      /// Audio Config Properties and Control must constantly changed based on user actions.  We 
      /// will destroy it and recreate them, when the tab is selected.
      /// </summary>
      void CleanUpAudioConfigProperties()
      {
         if (_audioConfigPropertiesView != null)
         {
            _audioConfigPropertiesView.Dispose();
            _audioConfigPropertiesView = null;
         }
         if (_audioConfigPropertiesViewVM != null)
         {
            _audioConfigPropertiesViewVM.Dispose();
            _audioConfigPropertiesViewVM = null;
         }
      }

      /// <summary>
      /// Does for the preset properties pair what CleanUpAudioConfigProperties does for the
      /// audio-config pair; each part is disposed and nulled only if it exists, so repeated calls
      /// are harmless.
      /// </summary>
      void CleanUpPresetProperties()
      {
         if (_presetPropertiesView != null)
         {
            _presetPropertiesView.Dispose();
            _presetPropertiesView = null;
         }
         if (_presetPropertiesViewVM != null)
         {
            _presetPropertiesViewVM.Dispose();
            _presetPropertiesViewVM = null;
         }
      }


      // Subscriptions that need an established connection
      void ConfigureConnectedSubscriptions()
      {
         CommunicationManager commMgr = CommunicationManager.Instance;
         // The connection is checked again here because this is also reached from the connect
         // event, and the returned ID is kept for Dispose.
         if (commMgr != null && commMgr.IsConnected())
         {
            commMgr.SubscribeAudioConfigActivationEvts(10000u,
                                                       AudioConfigActivateHandler,
                                                       out _audioConfigEvtsSubscriptionID);
         }
      }

      void AudioConfigActivateHandler(uint physRoomID, uint subroomID, uint audioConfigID)
      {
         // This information is not currently used.  Leaving this stub in place in case it
         // is used in the future.
      }

      void StackDisconnectEvtHandler(bool userInitiated)
      {
         // The IDs are cleared without unsubscribing, so Dispose will not try to end subscriptions
         // that belonged to the dropped connection.
         _audioConfigEvtsSubscriptionID = 0;
         _incomingCommandSubscriptionID = 0;
      }
      void StackConnectEventHandler(bool connectionSuccessful,
                                    string stackName,
                                    string ipAddress,
                                    CommunicationManager.ConnectionErrorType connectionError)
      {
         // A failed connect attempt changes nothing; each successful connect subscribes again and
         // stores the new ID.
         if (connectionSuccessful)
            ConfigureConnectedSubscriptions();
      }
      #endregion // Methods

      #region Properties
      public int CurrentTabIndex
      {
         get { return _currentTabIndex; }

         set
         {
            // Assigning the current value does nothing, so the tab views are neither saved nor
            // rebuilt.
            if (value != _currentTabIndex)
            {
               _currentTabIndex = value;

               switch (_mode)
               {
                  case ConfigMode.AudioConfig: 
                     _kernelWrapper.ViewStateMgr.SetStateInt(ConfigurationsTabViewVM.VSID_TAB_INDEX, _currentTabIndex); 
                     break;

                  case ConfigMode.Preset:
                     _kernelWrapper.ViewStateMgr.SetStateInt(ConfigurationsTabViewVM.VSID_PRESET_TAB_INDEX, _currentTabIndex);
                     break;
               }
               
               // Runs after the index is saved, so the tab in view state is stored even if
               // building the tab's views fails.
               UpdateCurrentTabInfo();
            }
         }
      }

      public MatrixUC2 MatrixUserControl
      {
         // Returns null in preset mode so the audio-config matrix control does not appear there;
         // the other control properties follow the same mode rule, except
         // ProgrammableEventsUserControl, which both modes share.
         get { return _mode == ConfigMode.AudioConfig ? _matrixUC : null; }
      }

      public PresetMatrixUC PresetMatrixUserControl
      {
         get { return _mode == ConfigMode.Preset ? _presetMatrixUC : null; }
      }

      public ProgrammableEvtsTabView ProgrammableEventsUserControl
      {
         get { return _progEvtsUC; }
      }

      public AudioConfigPropertiesView ConfigPropertiesUserControl
      {
         get { return _mode == ConfigMode.AudioConfig ? _audioConfigPropertiesView : null; }
      }

      public PresetPropertiesView PresetPropertiesUserControl
      {
         get { return _mode == ConfigMode.Preset ? _presetPropertiesView : null; }
      }

      public bool InAudioConfigPlanningMode
      {
         // True when no preset was loaded and not in runtime, which in practice means an audio
         // config open in design mode, since the AudioConfig branch never sets _preset.
         get { return _preset == null && _editMode == EEditMode.Normal; }
      }
      #endregion // Properties
   }
}
