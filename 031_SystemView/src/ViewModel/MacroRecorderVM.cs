/*
 * Records macros by capturing audio configuration commands against a dedicated recorder kernel
 * wrapper, which is scoped to one room, subroom and audio configuration, while a properties tab or
 * a matrix tab lets the user edit that configuration. Commands arriving through SendCommand or the
 * wrapper's NewCommandGenerated event go to one handler. That handler merges each command with an
 * earlier one it supersedes, replays it into the recorder wrapper, stores it in the open macro and
 * mirrors it as a MacroCmdVM in Commands. Macros are created or opened through dialogs against the
 * active kernel wrapper's physical room, and opening one replays its stored commands into the
 * recorder. An insertion point index, driven by MacroCmdVM events, decides whether new commands go
 * at the end or just after a chosen entry. Positions in the macro and in Commands are kept in
 * step, so a change to one list must be matched in the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using GRCommon;
using Common;
using Common.Helpers;
using KernelManager;
using Model;
using AudioConfigProperties.ViewModel;
using PriveVel;
using ModelWrappers;
using ModelWrappers.Interfaces;
using Matrix.ViewModel;
using SystemView.View;

namespace SystemView.ViewModel
{
    /// <summary>
    /// Provides a macro recording view model consisting of the matrix view model,
    /// the audio config properties.
    /// </summary>
    public class MacroRecorderVM : ViewModelSupport.ViewModelBase, Common.Interfaces.ICommandConsumer
    {
        #region Constants
        /// <summary>
        /// Tab positions handled by UpdateCurrentTabInfo: 0 builds or refreshes the properties view
        /// and 1 rebuilds the matrix view; its switch ignores any other index.
        /// </summary>
        private const int PROPERTIES_INDEX = 0;
        private const int MATRIX_INDEX     = 1;

        // a value of -1 indicates to be placed inserted at end of the existing macro
        private const int INSERT_AT_END = -1;

        /// <summary>
        /// Platform and editor given to each MacroCmdVM built for a newly recorded command; entries
        /// rebuilt in OpenMacroForEdit use the MacroEditor editor instead.
        /// </summary>
        private const UtahPlatforms CURRENTPLATFORM = UtahPlatforms.GreenRiver;
        private const CmdEditorSupported CURRENTEDITOR = CmdEditorSupported.MacroRecorder;
        
        private const String VSID_TAB_INDEX             = "ConfigurationsTabViewVM_TabIndex";
        private const String VSID_PRESET_TAB_INDEX      = "PresetsTabViewVM_TabIndex";

        #endregion

        public enum ConfigMode
        {
            AudioConfig = 1,
            Preset = 2
        }

        #region Private members
        /// <summary>
        /// Recorder wrapper obtained in the constructor; its kernel holds the configuration being
        /// edited, and recorded commands are replayed into it through ProcessCommand.
        /// </summary>
        private MacroRecorderKernelWrapper _macRecKernelWrapper = null;

        /// <summary>
        /// Starts at -1 so the constructor's assignment of PROPERTIES_INDEX counts as a change and
        /// builds the properties view straight away.
        /// </summary>
        private int _currentTabIndex = -1;

        /// <summary>
        /// These come from the recorder wrapper's kernel; _audioConfig is read again after each
        /// RestoreAudioConfiguration call so the tab refresh works on the restored object.
        /// </summary>
        private Kernel _kernel;
        private PhysicalRoom _physRoom;
        private uint _configID;
        private Subroom _subroom;
        private AudioConfiguration _audioConfig;

        /// <summary>
        /// Child views and their view models are created per tab by UpdateCurrentTabInfo; the
        /// matrix pair is wired with events in both directions and is unwired there and in Dispose
        /// before being dropped.
        /// </summary>
        Matrix.View.MatrixUC2                      _matrixUC               = null;
        Matrix.ViewModel.MatrixUCVM                _matrixVM               = null;
        AudioConfigProperties.View.AudioConfigPropertiesView _audioConfigPropertiesView = null;
        AudioConfigPropertiesViewVM                _audioConfigPropertiesViewVM = null;
        ConfigurationView.View.CommandEditorUC     _macroCommandEditor       = null;
        /// <summary>
        /// Holds one MacroCmdVM per command of the open macro, in the same order; entries report
        /// their position as CmdIndex, which is renumbered when entries are inserted or removed.
        /// </summary>
        ObservableCollection<MacroCommand.ViewModel.MacroCmdVM>   _cmdVMs                  = null;
        /// <summary>
        /// Taken from the kernel manager's active wrapper rather than the recorder; macros are
        /// named against this kernel and are listed from and added to this room.
        /// </summary>
        private IKernelWrapper                     _activeKernelWrapper      = null;
        private PhysicalRoom                       _activePhysRoom           = null;

        // check if we are in recording mode so we can ignore commands received from the field
        private Macro _openMacro = null;

        /// <summary>
        /// Each command is created on first access by its property and reused afterwards.
        /// </summary>
        private ICommand _addMacroCommand;
        private ICommand _closeMacroCommand;
        private ICommand _openMacroCommand;

        /// <summary>
        /// Position in Commands of the entry marked as insertion point, or INSERT_AT_END. It is
        /// reset whenever a macro is added, opened or closed, set by cmdVM_SetInsertionPoint, and
        /// moved to each newly inserted command so that successive recordings follow one another.
        /// </summary>
        private int _insertionPointIndex = INSERT_AT_END;
        #endregion

        #region Constructors
        /// <summary>
        /// view model for configuration properties
        /// </summary>
        /// <param name="kernelMgr">kernel manager - have the liberty of choosing the right kernal or kernal wrapper in this layer</param>
        /// <param name="physicalRoomID">current physical room id</param>
        /// <param name="subroomID">current subroom id</param>
        /// <param name="audioConfigID">current audio configuration id</param>
        public MacroRecorderVM(KernelMgr kernelMgr, uint physicalRoomID, uint subroomID, uint audioConfigID)
        {
            _configID = audioConfigID;

            // create wrapper instance for data calls from this VM
            _macRecKernelWrapper = kernelMgr.GetMacroRecorderWrapper(this) as MacroRecorderKernelWrapper;

            // If the manager does not return a MacroRecorderKernelWrapper, the constructor returns
            // here and the rooms, configuration, tab views and Commands collection stay null.
            if (_macRecKernelWrapper != null)
            {
                _kernel = _macRecKernelWrapper.TheKernel;
            }
            else
            {
                return;
            }

            // The recorder is scoped to the given ids before anything is looked up, and the
            // commands it generates are routed to the same handler that SendCommand uses.
            _macRecKernelWrapper.SetRecorderContext(physicalRoomID, subroomID, audioConfigID);
            _macRecKernelWrapper.NewCommandGenerated += new MacroRecorderKernelWrapper.NewCommand(macRecKernelWrapper_NewCommandGenerated);

            // These lookups use the recorder kernel, while the active room below comes from the
            // manager's active wrapper, so two kernels are in play for the same room id.
            _physRoom = _kernel.GetPhysicalRoom(physicalRoomID);
            _subroom = _physRoom.GetSubroom(subroomID);
            _audioConfig = _subroom.GetAudioConfiguration(_configID);

            // set current tab to 0
            CurrentTabIndex = PROPERTIES_INDEX;

            _openMacro = null;
            // The active wrapper is dereferenced without a check, so the manager must have one
            // when this view model is built.
            _activeKernelWrapper = kernelMgr.ActiveKernelWrapper;
            _activePhysRoom = _activeKernelWrapper.TheKernel.GetPhysicalRoom(physicalRoomID);

            // Commands is created only here, so bindings to it follow Clear, Add and Insert
            // through collection notifications.
            _macroCommandEditor = new ConfigurationView.View.CommandEditorUC();
            _cmdVMs = new ObservableCollection<MacroCommand.ViewModel.MacroCmdVM>();
        }

        ~MacroRecorderVM()
        {
            // the wrapping class calls Dispose() and this does both the regular and
            // unmanaged classes
        }

        #endregion

        #region Public commads

        /// <summary>
        /// Always executable; it runs AddNewMacro.
        /// </summary>
        public ICommand AddMacroCmd
        {
            get
            {
                if (_addMacroCommand == null)
                {
                    _addMacroCommand = new RelayCommand(
                        param => this.AddNewMacro(param),
                        param => true);
                }
                return _addMacroCommand;
            }
        }

        /// <summary>
        /// Its can-execute check reads IsMacroOpen, so closing is offered only while a macro is
        /// open.
        /// </summary>
        public ICommand CloseMacroCmd
        {
            get
            {
                if (_closeMacroCommand == null)
                {
                    _closeMacroCommand = new RelayCommand(
                        param => this.CloseMacro(param),
                        param => this.IsMacroOpen);
                }
                return _closeMacroCommand;
            }
        }

        /// <summary>
        /// Always executable; it runs OpenMacroForEdit.
        /// </summary>
        public ICommand OpenMacroCmd
        {
            get
            {
                if (_openMacroCommand == null)
                {
                    _openMacroCommand = new RelayCommand(
                        param => this.OpenMacroForEdit(param),
                        param => true);
                }
                return _openMacroCommand;
            }
        }

        #endregion

        #region IDispose Overrides

        /// <summary>
        /// Disposes the properties pair and then unwires the matrix pair in the same way
        /// UpdateCurrentTabInfo does before rebuilding. Handlers are removed in both directions
        /// before the matrix view model is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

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
        }

        #endregion

        #region Public properties
        public ObservableCollection<MacroCommand.ViewModel.MacroCmdVM> Commands
        {
            get { return _cmdVMs; }
        }

        /// <summary>
        /// Setting the current index again does nothing; a different index builds or refreshes that
        /// tab through UpdateCurrentTabInfo.
        /// </summary>
        public int CurrentTabIndex
        {
            get { return _currentTabIndex; }
            set
            {
                if (value != _currentTabIndex)
                {
                    _currentTabIndex = value;
                    UpdateCurrentTabInfo();
                }
            }
        }

        public Matrix.View.MatrixUC2 MatrixUserControl 
        { 
            get { return _matrixUC; } 
        }

        public AudioConfigProperties.View.AudioConfigPropertiesView ConfigPropertiesUserControl 
        { 
            get { return _audioConfigPropertiesView; } 
        }

        public ConfigurationView.View.CommandEditorUC MacroCommandEditor 
        { 
            get { return _macroCommandEditor; } 
        }

        /// <summary>
        /// check if we are in preset or audio config mode
        /// </summary>
        public bool InAudioConfigPlanningMode { get { return true; } }

        /// <summary>
        /// check if a macro is already opened
        /// </summary>
        public bool IsMacroOpen
        {
            get { return (_openMacro != null); }
        }

        public string OpenMacroName
        {
            get
            {
                if (_openMacro != null)
                {
                    return _openMacro.Name;
                }
                return String.Empty;
            }
        }
        #endregion

        #region ICommandConsumer implementation
        /// <summary>
        /// accepts commands being generated from the sub UCs
        /// </summary>
        /// <param name="commandByteArray"></param>
        /// <returns></returns>
        public bool SendCommand(RmrProtocol.C1Packet.SPacket commandByteArray)
        {
            // Takes the same path as commands raised by the recorder wrapper, and reports true
            // even when the handler drops the command because no macro is open.
            macRecKernelWrapper_NewCommandGenerated(commandByteArray);
            return true;
        }
        #endregion

        #region Support methods
        /// <summary>
        /// The properties tab creates its view and view model once and afterwards only retargets
        /// them at the current subroom and configuration. The matrix tab first disposes the
        /// properties pair and then always builds a fresh matrix view and view model, wiring their
        /// events before InitMatrixGrid.
        /// </summary>
        private void UpdateCurrentTabInfo()
        {
            UIServices.SetBusyState();
            switch (_currentTabIndex)
            {
                case PROPERTIES_INDEX:        
                    if (_audioConfigPropertiesView == null)
                    {
                        _audioConfigPropertiesView = new AudioConfigProperties.View.AudioConfigPropertiesView();
                        _audioConfigPropertiesViewVM = new AudioConfigPropertiesViewVM(_kernel.GetSystemRoom(), _subroom, _audioConfig, RoomRWrappers.Interfaces.EEditMode.Normal);
                        _audioConfigPropertiesView.DataContext = _audioConfigPropertiesViewVM;
                    }
                    else
                    {
                        // Retargeting picks up the configuration object that callers read again
                        // after RestoreAudioConfiguration.
                        _audioConfigPropertiesViewVM.UpdateTarget(_subroom, _audioConfig);
                    }
                    RaisePropertyChanged("ConfigPropertiesUserControl");

                    break;

                case MATRIX_INDEX:
                    // clean up old instance of wrapper since there may be associated kernel hooked into the macro recorder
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

                    _matrixUC = new Matrix.View.MatrixUC2();
                    // The matrix filter is built from the product id of the first device in the
                    // recorder kernel, so the kernel must hold at least one device or dList[0]
                    // throws.
                    List<uint> dList = _kernel.GetDeviceIDs();
                    Device dev = _kernel.GetDevice(dList[0]);
                    // The matrix view model receives the recorder kernel and wrapper, and it
                    // targets the system room's SYS_SUBROOM_ID with _configID rather than the
                    // _subroom used by the properties tab.
                    _matrixVM = new Matrix.ViewModel.MatrixUCVM(_kernel, _macRecKernelWrapper, _kernel.GetSystemRoom(), Utahsystem.SYS_SUBROOM_ID, _configID,
                        new ViewFilterProj.ViewModel.GRViewFilter(dev.ProductID), true, false, false);
                    _matrixUC.DataContext = _matrixVM;
                    _matrixVM.SelectedCrosspointChangedEvt += _matrixUC.matrixVM_SelectedCrosspointChangeEvt;
                    _matrixVM.RefreshMatrixRequest += _matrixUC.matrixVM_RefreshMatrixRequest;
                    _matrixUC.MouseUpEvt += _matrixVM.MouseUpHandler;
                    _matrixUC.ScrollChangedEvt += _matrixVM.ScrollChangedHandler;
                    _matrixUC.KeyUpEvt += _matrixVM.KeyUpEvtHandler;
                    _matrixUC.KeyDownEvt += _matrixVM.KeyDownEvtHandler;
                    _matrixUC.InitMatrixGrid();
                    
                    // Raised on every rebuild because a new control instance replaces the previous
                    // one.
                    RaisePropertyChanged("MatrixUserControl");
                    break;
            }
        }

        /// <summary>
        /// Disposes and nulls the properties view and view model, so the next visit to the
        /// properties tab creates a fresh pair; a second call does nothing.
        /// </summary>
        private void CleanUpAudioConfigProperties()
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


        private void AddNewMacro(object e)
        {
            Kernel kernel = _activeKernelWrapper.TheKernel;
            Macro newMacro = new Macro();
            _insertionPointIndex = INSERT_AT_END;

            // The name starts from the room's next macro id and counts up until it no longer
            // conflicts. For example, with next id 4 and suffixes _4 and _5 taken, the loop
            // settles on suffix _6 while the macro id stays 4.
            List<string> macroList = Utilities.GetEPAFileNameConflictList(kernel);
            uint nextAvailableIndex = _activePhysRoom.NextMacroId();
            uint nameIndex = nextAvailableIndex;
            // The post-increment formats the current number and then advances it, so each pass of
            // the loop tries the next number.
            String name = String.Format("{0}_{1}", Model.Properties.Resources.MacroNameStr, nameIndex++);
            while (macroList.Contains(name))
            {
                name = String.Format("{0}_{1}", Model.Properties.Resources.MacroNameStr, nameIndex++);
            }
            newMacro.SetMacroId(nextAvailableIndex, name);
            MacroCommand.View.AddMacroDialog addMacroDlg = new MacroCommand.View.AddMacroDialog(newMacro, Utilities.GetEPAFileNameConflictList(kernel));
            addMacroDlg.Owner = Application.Current.MainWindow;
            addMacroDlg.ShowDialog();

            // Only a confirmed dialog changes state; cancelling leaves any open macro and its
            // Commands in place, although the insertion point has already been reset to the end.
            if (addMacroDlg.DialogResult.HasValue && addMacroDlg.DialogResult.Value == true)
            {
                try
                {
                    // Replacing an open macro only drops its view models; the previous macro
                    // remains in the room.
                    if (_openMacro != null)
                    {
                        _cmdVMs.Clear();
                    }
                    _openMacro = newMacro;
                    // The new macro joins the active room, the recorder configuration is restored
                    // and read again, and then the current tab is refreshed against it.
                    _activePhysRoom.AddMacro(newMacro);
                    _macRecKernelWrapper.RestoreAudioConfiguration();
                    _audioConfig = _subroom.GetAudioConfiguration(_configID);
                    UpdateCurrentTabInfo();
                    RaisePropertyChanged("IsMacroOpen");
                    RaisePropertyChanged("OpenMacroName");
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Only detaches the macro from the recorder; it stays in the active room with the commands
        /// recorded so far, and the recorder configuration is not restored.
        /// </summary>
        private void CloseMacro(object e)
        {
            _openMacro = null;
            _insertionPointIndex = INSERT_AT_END;
            _cmdVMs.Clear();
            RaisePropertyChanged("IsMacroOpen");
            RaisePropertyChanged("OpenMacroName");
            RaisePropertyChanged("Commands");
        }

        private void OpenMacroForEdit(object e)
        {
            // The dialog returns an index into this name list, and that name is then matched
            // against the room's macros; with duplicate names FirstOrDefault takes the first.
            List<String> macroList = _activePhysRoom.GetAllMacroNames();
            OpenMacroInRecorderDlg openMacroDlg = new OpenMacroInRecorderDlg(macroList);
            openMacroDlg.Owner = Application.Current.MainWindow;
            openMacroDlg.ShowDialog();
            // The reset happens whether or not the dialog is confirmed.
            _insertionPointIndex = INSERT_AT_END;

            if (openMacroDlg.DialogResult.HasValue && openMacroDlg.DialogResult.Value == true)
            {
                // first make sure that if a macro is already open that it is closed and
                // the cleared the Commands data
                if (_openMacro != null)
                {
                    _openMacro = null;
                }
                _cmdVMs.Clear();

                // get the selected macro
                _openMacro = _activePhysRoom.Macros.Where(macro => macro.Name == macroList[openMacroDlg.SelectedItemIndex]).FirstOrDefault();

                // the restore all the commands from delta to gamma
                _macRecKernelWrapper.RestoreAudioConfiguration();
                // Restoring first and then replaying each stored command rebuilds the recorder
                // configuration to the state the macro leaves it in.
                _audioConfig = _subroom.GetAudioConfiguration(_configID);

                // rebuild all commands from payload
                List<IxteLix.CCommand> commands = _openMacro.BinaryCommands.ToList();
                // index is the read offset for ByteArrayToPacket; it is set back to 0 for each
                // command because each parse starts at the beginning of that command's own byte
                // array.
                uint index = 0;
                int cmdIndex = 0;

                UIServices.SetBusyState();
                foreach (IxteLix.CCommand cmd in commands)
                {
                    index = 0;
                    // Empty commands are not replayed but still get an entry, so Commands keeps
                    // one entry per stored command and cmdIndex stays aligned with BinaryCommands.
                    if (cmd.CmdLength > 0)
                    {
                        RmrProtocol.C1Packet.SPacket spacket = RmrProtocol.C1Packet.ByteArrayToPacket(cmd.Cmd, ref index);
                        _macRecKernelWrapper.ProcessCommand(spacket);
                    }
                    // Rebuilt entries use the MacroEditor editor and the recorder's room, and each
                    // one subscribes so it can claim the insertion point.
                    MacroCommand.ViewModel.MacroCmdVM cmdVM = new MacroCommand.ViewModel.MacroCmdVM(_openMacro, cmdIndex++, _physRoom, CURRENTPLATFORM, CmdEditorSupported.MacroEditor);
                    cmdVM.SetInsertionPoint += cmdVM_SetInsertionPoint;
                    _cmdVMs.Add(cmdVM);
                }
                // The tab is refreshed after the replay so its view reflects the replayed
                // configuration.
                UpdateCurrentTabInfo();
                RaisePropertyChanged("IsMacroOpen");
                RaisePropertyChanged("OpenMacroName");
                RaisePropertyChanged("Commands");
            }
        }

        /// <summary>
        /// Records one incoming packet into the open macro. It picks a target position (the end, or
        /// just after the insertion point) and then tries to merge with an earlier command that the
        /// packet supersedes. Next it replays the packet into the recorder unless it is a matrix
        /// command, stores it in the macro at the final position, and inserts a matching
        /// MacroCmdVM, renumbering later entries.
        /// </summary>
        private void macRecKernelWrapper_NewCommandGenerated(RmrProtocol.C1Packet.SPacket incomingSPacket)
        {
            // next command will be added at end
            int nextCommandIndex = _cmdVMs.Count;
            // clear any insertion point marker at of MacroCmdVM
            if (_insertionPointIndex != INSERT_AT_END)
            {
                // The new command goes directly after the marked entry; the marker is cleared here
                // and given to the new entry further down.
                _cmdVMs[_insertionPointIndex].IsInsertionPoint = false;
                nextCommandIndex = _insertionPointIndex + 1;
            }

            // With no macro open, the packet is dropped: it is neither recorded nor replayed.
            if (_openMacro == null)
            {
                return;
            }

            // Decoded once; Item1 is the payload type and Item2 the command object used in every
            // comparison below.
            Tuple<IxteLix.Constants.EPayloadType, object> thisCommand = Common.Helpers.Decoder.CommandDecoder(incomingSPacket);

            // see if we need to override current command. this is also only valid
            // for gain since this is the only one that is not step based
            if (_openMacro.BinaryCommands.Count > 0 && _openMacro.BinaryCommands.Count > _insertionPointIndex)
            {
                // In end mode the comparison uses the macro's last command; otherwise it uses the
                // command at the insertion point. For example, with five commands and the marker
                // at 2, lastCmd is BinaryCommands[2] and lastCmdIndex is 2.
                IxteLix.CCommand lastCmd = null;
                int lastCmdIndex = 0;
                if (_insertionPointIndex == INSERT_AT_END)
                {
                    lastCmd = _openMacro.GetLastCommand();
                    lastCmdIndex = _cmdVMs.Count - 1;
                }
                else
                {
                    lastCmd = _openMacro.BinaryCommands[_insertionPointIndex];
                    lastCmdIndex = _insertionPointIndex;
                }
                bool matrixCmdHandled = false;
                if (lastCmd != null)
                {
                    Tuple<IxteLix.Constants.EPayloadType, object> lastCommand = Common.Helpers.Decoder.CommandDecoder(lastCmd);
                    // Matrix commands are settled only here. An equal matrix command at
                    // lastCmdIndex is removed from both lists and the new one takes its place,
                    // while an unequal one is added at the target position chosen earlier.
                    if (lastCommand != null &&
                        ((thisCommand.Item2 is IxteLix.CMatrixCmd) || (thisCommand.Item2 is IxteLix.CClearMatrix)))
                    {
                        matrixCmdHandled = true;
                        if (RoomRSmartQ.RoomRSmartQueue.AreCommandsEqual(thisCommand.Item2, lastCommand.Item2))
                        {
                            _cmdVMs[lastCmdIndex].SetInsertionPoint -= cmdVM_SetInsertionPoint;
                            _cmdVMs.RemoveAt(lastCmdIndex);

                            // Later entries are not renumbered here; the renumbering loop before
                            // the insert below sets their CmdIndex from their positions again.
                            _openMacro.RemoveCommand(lastCmdIndex);
                            nextCommandIndex = lastCmdIndex;
                        }
                    }
                }

                // Other types walk backwards from the target through the contiguous run of
                // commands with the same payload type, and for SetValue also the same property.
                // The first command addressing the same target is deleted so the new packet
                // replaces it.
                if (!matrixCmdHandled)
                {
                    // the start index dependes on if we need to insert in the middle of the macro
                    // or at the end
                    int lastIndex = _openMacro.CommandCount;
                    bool foundCmd = false;
                    int startIndex = 0;
                    if (_insertionPointIndex == INSERT_AT_END)
                    {
                        // This relies on Commands holding exactly one entry per macro command, so
                        // that the last entry's position is also the last index in BinaryCommands.
                        startIndex = _cmdVMs.Count - 1;
                        nextCommandIndex = _cmdVMs.Count;
                    }
                    else
                    {
                        startIndex = _insertionPointIndex;
                        nextCommandIndex = _insertionPointIndex + 1;
                    }

                    for (int i = startIndex; i >= 0; i--)
                    {
                        Tuple<IxteLix.Constants.EPayloadType, object> checkCommand = Common.Helpers.Decoder.CommandDecoder(_openMacro.BinaryCommands[i]);

                        if (checkCommand != null)
                        {
                            // A decoded entry without a command object ends the whole handler, so
                            // the packet is neither replayed nor recorded.
                            if (checkCommand.Item2 == null)
                            {
                                return;
                            }
                            // The first older command of another payload type ends the search, so
                            // commands before it are never merged.
                            if (thisCommand.Item1 != checkCommand.Item1)
                            {
                                break;
                            }
                            bool stopSearch = false;
                            switch (thisCommand.Item1)
                            {
                                // SetValue: a different property stops the search; the same
                                // property at the same location is a match.
                                case IxteLix.Constants.EPayloadType.SetValue:
                                    if (((IxteLix.CSetValue)checkCommand.Item2).PropertyID != ((IxteLix.CSetValue)thisCommand.Item2).PropertyID)
                                    {
                                        stopSearch = true;
                                    }
                                    else if ((((IxteLix.CSetValue)checkCommand.Item2).LocationID.Equals(((IxteLix.CSetValue)thisCommand.Item2).LocationID))
                                        && (((IxteLix.CSetValue)checkCommand.Item2).PropertyID == ((IxteLix.CSetValue)thisCommand.Item2).PropertyID))
                                        {
                                            foundCmd = true;    
                                        }
                                    break;

                                // Filter commands match on location and group name, and crossover,
                                // pass and shelving filters must also share Type; a mismatch lets
                                // the search continue further back.
                                case IxteLix.Constants.EPayloadType.CrossoverFilterCmd:
                                    if ((((IxteLix.CCrossoverFilterCmd)checkCommand.Item2).LocationID.Equals(((IxteLix.CCrossoverFilterCmd)thisCommand.Item2).LocationID))
                                        && ((((IxteLix.CCrossoverFilterCmd)checkCommand.Item2).Type == ((IxteLix.CCrossoverFilterCmd)thisCommand.Item2).Type)
                                        && ((((IxteLix.CCrossoverFilterCmd)checkCommand.Item2).GroupName) == ((IxteLix.CCrossoverFilterCmd)thisCommand.Item2).GroupName))
                                        )
                                        {
                                            foundCmd = true;
                                        }
                                    break;

                                case IxteLix.Constants.EPayloadType.HornFilterCmd:
                                        if ((((IxteLix.CHornFilterCmd)checkCommand.Item2).LocationID.Equals(((IxteLix.CHornFilterCmd)thisCommand.Item2).LocationID))
                                            && ((((IxteLix.CHornFilterCmd)checkCommand.Item2).GroupName) == ((IxteLix.CHornFilterCmd)thisCommand.Item2).GroupName))
                                            {
                                                foundCmd = true;
                                            }
                                    break;

                                case IxteLix.Constants.EPayloadType.NotchFilterCmd:
                                        if ((((IxteLix.CNotchFilterCmd)checkCommand.Item2).LocationID.Equals(((IxteLix.CNotchFilterCmd)thisCommand.Item2).LocationID))
                                            && ((((IxteLix.CNotchFilterCmd)checkCommand.Item2).GroupName) == ((IxteLix.CNotchFilterCmd)thisCommand.Item2).GroupName))
                                            {
                                                foundCmd = true;
                                            }
                                    break;

                                case IxteLix.Constants.EPayloadType.PassFilterCmd:
                                        if ((((IxteLix.CPassFilterCmd)checkCommand.Item2).LocationID.Equals(((IxteLix.CPassFilterCmd)thisCommand.Item2).LocationID))
                                            && ((((IxteLix.CPassFilterCmd)checkCommand.Item2).Type == ((IxteLix.CPassFilterCmd)thisCommand.Item2).Type)
                                            && ((((IxteLix.CPassFilterCmd)checkCommand.Item2).GroupName) == ((IxteLix.CPassFilterCmd)thisCommand.Item2).GroupName))
                                            )
                                            {
                                                foundCmd = true;
                                            }
                                    break;

                                case IxteLix.Constants.EPayloadType.PeqFilterCmd:
                                        if ((((IxteLix.CPeqFilterCmd)checkCommand.Item2).LocationID.Equals(((IxteLix.CPeqFilterCmd)thisCommand.Item2).LocationID))
                                            && ((((IxteLix.CPeqFilterCmd)checkCommand.Item2).GroupName) == ((IxteLix.CPeqFilterCmd)thisCommand.Item2).GroupName))
                                            {
                                                foundCmd = true;
                                            }

                                    break;

                                case IxteLix.Constants.EPayloadType.ShelvingFilterCmd:
                                        if ((((IxteLix.CShelvingFilterCmd)checkCommand.Item2).LocationID.Equals(((IxteLix.CShelvingFilterCmd)thisCommand.Item2).LocationID))
                                            && ((((IxteLix.CShelvingFilterCmd)checkCommand.Item2).Type == ((IxteLix.CShelvingFilterCmd)thisCommand.Item2).Type)
                                            && ((((IxteLix.CShelvingFilterCmd)checkCommand.Item2).GroupName) == ((IxteLix.CShelvingFilterCmd)thisCommand.Item2).GroupName))
                                            )
                                            {
                                                foundCmd = true;
                                            }

                                    break;
                            }
                            if (stopSearch)
                            {
                                break;
                            }
                        }
                        // The target position lies after the deleted entry, so it moves back by
                        // one. For example, with entries 0 to 4 and the marker at 2, the target is
                        // 3; a match at 1 is deleted and the new command goes to 2, right after
                        // the marked entry, which is now at 1.
                        if (foundCmd)
                        {
                            nextCommandIndex--;
                            _openMacro.DeleteCommand(i);
                            RemoveCommand(i);
                            break;
                        }
                        else
                        {
                            // While an insertion point is set, each step without a match clears
                            // that entry's marker.
                            if (_insertionPointIndex != INSERT_AT_END)
                            {
                                _cmdVMs[_insertionPointIndex].SetIsInsertionPoint(false);
                            }
                        }
                    }
                }
            }
            // send this command out to the current kernel to update the UI
            if (!(thisCommand.Item2 is IxteLix.CMatrixCmd || thisCommand.Item2 is IxteLix.CClearMatrix))
            {
                // Matrix commands skip replay into the recorder wrapper; other types are replayed
                // before they are stored.
                _macRecKernelWrapper.ProcessCommand(incomingSPacket);
            }

            // nextCommandIndex is the final position after any deletion, and it is used for the
            // macro, the new MacroCmdVM and the Commands insert so that all three agree.
            _openMacro.AddCommand(incomingSPacket, nextCommandIndex);

            MacroCommand.ViewModel.MacroCmdVM cmdVM = null;

            switch (thisCommand.Item1)
            {
                case IxteLix.Constants.EPayloadType.SetValue:
                    // now send this to the macro recorder wrapper to update the audio
                    // configurations
                    _macRecKernelWrapper.ProcessCommand(incomingSPacket);
                    cmdVM = new MacroCommand.ViewModel.MacroCmdVM(_openMacro, nextCommandIndex, _physRoom, CURRENTPLATFORM, CURRENTEDITOR);
                    break;

                case IxteLix.Constants.EPayloadType.PassFilterCmd:
                case IxteLix.Constants.EPayloadType.ShelvingFilterCmd:
                case IxteLix.Constants.EPayloadType.PeqFilterCmd:
                case IxteLix.Constants.EPayloadType.HornFilterCmd:
                case IxteLix.Constants.EPayloadType.CrossoverFilterCmd:
                case IxteLix.Constants.EPayloadType.NotchFilterCmd:
                    // now send this to the macro recorder wrapper to update the audio
                    // configurations
                    _macRecKernelWrapper.ProcessCommand(incomingSPacket);
                    cmdVM = new MacroCommand.ViewModel.MacroCmdVM(_openMacro, nextCommandIndex, _physRoom, CURRENTPLATFORM, CURRENTEDITOR);
                    break;
                default:
                    cmdVM = new MacroCommand.ViewModel.MacroCmdVM(_openMacro, nextCommandIndex, _physRoom, CURRENTPLATFORM, CURRENTEDITOR);
                    break;
            }

            // When an insertion point is active, the new entry becomes the marker so the next
            // recording lands after it. For example, with the marker at 2 and no merge, the
            // command goes to 3 and the marker moves to 3.
            cmdVM.SetInsertionPoint += cmdVM_SetInsertionPoint;
            if (_insertionPointIndex != INSERT_AT_END)
            {
                cmdVM.SetIsInsertionPoint(true);
                _insertionPointIndex = nextCommandIndex;
            }

            // add the command to the observable list
            if (nextCommandIndex >= _cmdVMs.Count)
            {
                _cmdVMs.Add(cmdVM);
            }
            else
            {
                // Entries from the target on are about to move down one place, so each gets
                // CmdIndex equal to its position plus one before the insert. For example,
                // inserting at 3 into five entries sets entries 3 and 4 to 4 and 5.
                for (int i = nextCommandIndex; i < _cmdVMs.Count; i++)
                {
                    _cmdVMs[i].CmdIndex = (i + 1);
                }
                _cmdVMs.Insert(nextCommandIndex, cmdVM);
            }
            RaisePropertyChanged("Commands");
        }

        // method to remove a command
        private void RemoveCommand(int index)
        {
            // fix up subcequent indeces
            for (int i = index + 1; i < _cmdVMs.Count; i++)
            {
                // Entries after the removed one move up one place, so their CmdIndex drops by one;
                // the removed entry's insertion point handler is detached before it leaves the
                // list.
                _cmdVMs[i].CmdIndex -= 1;
            }
            _cmdVMs[index].SetInsertionPoint -= cmdVM_SetInsertionPoint;
            _cmdVMs.RemoveAt(index);
        }

        private String GenerateFilterAGCCommandString(IxteLix.Constants.EPayloadType payloadType, Object cmdObject)
        {
            switch (payloadType)
            {
                case IxteLix.Constants.EPayloadType.SetValue:
                case IxteLix.Constants.EPayloadType.PassFilterCmd:
                case IxteLix.Constants.EPayloadType.ShelvingFilterCmd:
                case IxteLix.Constants.EPayloadType.PeqFilterCmd:
                case IxteLix.Constants.EPayloadType.HornFilterCmd:
                case IxteLix.Constants.EPayloadType.CrossoverFilterCmd:
                case IxteLix.Constants.EPayloadType.NotchFilterCmd:
                break;
            }
            return "";
        }

        /// <summary>
        /// Tracks one insertion point. When a different entry claims it, the previous marker is
        /// cleared. A false notification returns the index to INSERT_AT_END, and otherwise cmdIndex
        /// becomes the marker, so cmdIndex must be the entry's position in Commands.
        /// </summary>
        void cmdVM_SetInsertionPoint(Boolean isInsertionPoint, int cmdIndex)
        {
            if (_insertionPointIndex != INSERT_AT_END && cmdIndex != _insertionPointIndex)
            {
                _cmdVMs[_insertionPointIndex].SetIsInsertionPoint(false);
            }
            if (!isInsertionPoint)
            {
                _insertionPointIndex = INSERT_AT_END;
            }
            else
            {
                _insertionPointIndex = cmdIndex;
            }
        }
        #endregion
    }
}
