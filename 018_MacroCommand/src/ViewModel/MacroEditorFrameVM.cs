using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using ICommand = System.Windows.Input.ICommand;
using Common;
using Common.Converters;
using Common.Helpers;
using Model;
using IxteLix;
using ViewModelSupport;
using System.Linq;
using System.Windows.Controls;
using System.Collections.Specialized;

using PriveVel;
using GRCommon;


namespace MacroCommand.ViewModel
{
    /// <summary>
    /// Editor for the macros of one physical room and for the commands of the selected macro.
    /// </summary>
    public class MacroEditorFrameVM : ViewModelBase
    {

        private readonly Kernel _kernel;
        private PhysicalRoom _physRoom;

        private ICommand _addMacroCommand;
        private ICommand _deleteMacroCommand;
        private ICommand _editMacroCommand;

        private readonly CmdEditorSupported _editor;
        private readonly UtahPlatforms _platform;

        /// <summary>
        /// Holds the Macro that is selected in the Macro list.
        /// </summary>
        private Macro _selectedMacro;

        // Holds the view models for the commands, created from the commands of the selected macro
        private ObservableCollection<MacroCmdVM> _cmdVMs; 

        // Command used to add a command to the macro.
        private ICommand _addCommand;

        /// <summary>
        /// Holds the ICommand for deleteing an existing command from the current macro (private member).
        /// </summary>
        private ICommand _deleteCommand;
        
        /// <summary>
        /// Holds the ICommand for moving an existing command up one position within the command list
        /// </summary>
        private ICommand _moveUpCmd;

        /// <summary>
        /// Holds the ICommand for moving an existing command down one position within the command list
        /// </summary>
        private ICommand _moveDownCmd;

        // the command selected in the grid
        private MacroCmdVM _selectedCmd;

        // Command used to open the command guide for the selected command
        private ICommand _guideMeCmd;

        #region constructors

        MacroEditorFrameVM(Kernel kernel)
        {

            _kernel = kernel;
            _cmdVMs = new ObservableCollection<MacroCmdVM>();

        }
        public MacroEditorFrameVM(Kernel kernel, uint physRoomID)
            : this(kernel)
        {

            _physRoom = _kernel.GetPhysicalRoom(physRoomID);
            // Sets up an empty command list with no macro events attached.
            this.SelectedMacro = null;
            
        }

        public MacroEditorFrameVM(Kernel kernel, uint physRoomID, UtahPlatforms platform, CmdEditorSupported editor)
            : this(kernel, physRoomID)
        {
            // Init UtahCommand Variables 
            _physRoom = _kernel.GetPhysicalRoom(physRoomID);
            this.SelectedMacro = null;

            _platform = platform;
            _editor = editor;
        }
        #endregion

        #region Macro Command Access
        /// <summary>
        /// Property get/set. Retrieves the macros in the macro editor, GET.  Used to populate the macros in the frame dialog.
        /// </summary>
        public IEnumerable<Macro> Macros => _physRoom.Macros;

        /// <summary>
        /// Sets/Gets the Macro selected by the user for useage in the Macro Editor Dialog Frame.  This macro is used to populate the commands listbox.
        /// </summary>
        public Macro SelectedMacro
        {
            get => _selectedMacro;
            set
            {
                
                // Switching macros detaches the old macro's handlers before attaching the new one,
                // so events from the old macro never reach this list.
                if (value != null)
                {
                
                    if (_selectedMacro != null)
                    {
                        // clear the previous macros
                        _cmdVMs.Clear();
                        _selectedMacro.BinaryCommands.CollectionChanged -= this.Commands_CollectionChanged;
                        _selectedMacro.PropertyChanged -= this._macroToEdit_PropertyChanged;
                        _selectedMacro = null;

                    }

                    _selectedMacro = value;

                    // arrange the members
                    int index = 0;
                    UIServices.SetBusyState();
                    // One view model per command, holding its position; indexes run 0, 1, 2 in
                    // list order.
                    foreach (CCommand cmd in _selectedMacro.BinaryCommands)
                    {
                        _cmdVMs.Add(new MacroCmdVM(_selectedMacro, index++, _physRoom, _platform, _editor));

                    }

                    // hook onto events
                    _selectedMacro.BinaryCommands.CollectionChanged += this.Commands_CollectionChanged;
                    _selectedMacro.PropertyChanged += this._macroToEdit_PropertyChanged;


                }
                else
                {
                    // clear the commands
                    _cmdVMs.Clear();

                    // unhook events
                    if (_selectedMacro != null)
                    {
                        _selectedMacro.BinaryCommands.CollectionChanged -= this.Commands_CollectionChanged;
                        _selectedMacro.PropertyChanged -= this._macroToEdit_PropertyChanged;
                        _selectedMacro = null;
                    }


                }

                RaisePropertyChanged("SelectedMacro");
                RaisePropertyChanged("Name");
                RaisePropertyChanged("Description");
                RaisePropertyChanged("CommandListEnabled");

            }
        }


        /// <summary>
        /// Gets ICommand for adding a command to the macro.  (ICommand)
        /// </summary>
        public ICommand AddMacroCmd
        {
            get
            {
                if (_addMacroCommand == null)
                {
                    _addMacroCommand = new RelayCommand(
                        param => this.ExecuteAddMacroCommand(param),
                        param => this.CanExecuteAddMacroCommand(param));
                }
                return _addMacroCommand;
            }
        }
        /// <summary>
        /// Gets ICommand for deleting a macro (ICommand)
        /// </summary>
        public ICommand DeleteMacroCmd
        {
            get
            {
                if (_deleteMacroCommand == null)
                {
                    _deleteMacroCommand = new RelayCommand(
                            param => this.ExecuteDeleteMacroCommand(param),
                            param => this.CanExecuteDeleteMacroCommand(param));
                }
                return _deleteMacroCommand;
            }
        }
        /// <summary>
        /// Gets ICommand for editing a macro (ICommand)
        /// </summary>
        public ICommand EditMacroCmd
        {
            get
            {
                if (_editMacroCommand == null)
                {
                    _editMacroCommand = new RelayCommand(
                        param => this.ExecuteEditMacroCommand(param),
                        param => this.CanExecuteEditMacroCommand(param));
                }
                return _editMacroCommand;
            }
        }
        /// <summary>
        /// Gets or sets the description for the given macro.  
        /// Setter is hooked into the text changed event for the description textbox.  This allows the description to be updated
        /// as the user types.
        /// get(string)/set(string).
        /// </summary>
        public string Description
        {
            get => _selectedMacro?.Description;

        // Null is ignored, and nothing is set while no macro is selected.
        set
            {
                if (value != null)
                {
                    if (_selectedMacro != null)
                    {
                        _selectedMacro.Description = value;
                    }
                }
            }
        }
        /// <summary>
        /// Gets or sets the name for the given macro currently selected in the frame dialog.  
        /// Setter is hooked into the text changed event for the description textbox.  This allows the name to be updated
        /// as the user types.  
        /// Get(string)/Set(string).
        /// </summary>
        public string Name
        {
            get => _selectedMacro?.Name;
            set
            {
                if (value != null)
                {
                    if (_selectedMacro != null)
                    {
                        _selectedMacro.Name = value;
                    }
                }
            }
        }


        #endregion

        #region Macro Command Trait Access

        /// <summary>
        /// Gets the command representation of the macro set to the VM, SelectedMacro, read-only.  Used by view to update the command list.
        /// </summary>
        public ObservableCollection<MacroCmdVM> Commands => _cmdVMs;    // Read-only

        /// <summary>
        /// Gets and sets the selected command in the command list.  Used to determine enable/disable state
        /// of the command level buttons. Get(string)/Set(string).
        /// </summary>
        public MacroCmdVM SelectedCmd
        {
            get => _selectedCmd;
            set
            {
                _selectedCmd = value;
                RaisePropertyChanged("SelectedCmd");
            }
        }

        /// <summary>
        /// Gets a boolean indicating if the command list box should be enabled.  The list is enabled only if a Macro is selected. 
        /// Get(boolean).
        /// </summary>
        public Boolean CommandListEnabled => _selectedMacro != null;

        /// <summary>
        /// Gets ICommand for adding a command to the macro.  (ICommand)
        /// </summary>
        public ICommand AddCmd
        {
            get
            {
                if (_addCommand == null)
                {
                    _addCommand = new RelayCommand(
                        param => this.ExecuteAddCommand(param),
                        param => this.CanExecuteAddCommand(param));
                }
                return _addCommand;
            }
        }
        /// <summary>
        /// Gets ICommand for deleting a command from the macro that is currently selected.
        /// </summary>
        public ICommand DeleteCmd
        {
            get
            {
                if (_deleteCommand == null)
                {
                    _deleteCommand = new RelayCommand(
                        param => this.ExecuteDeleteCommand(param),
                        param => this.CanExecuteDeleteCommand(param));
                }
                return _deleteCommand;
            }

        }

        /// <summary>
        /// Gets ICommand for moving the currently selected command one position earlier in the command list. 
        /// </summary>
        public ICommand MoveUpCmd
        {
            get
            {
                if (_moveUpCmd == null)
                {
                    _moveUpCmd = new RelayCommand(
                        param => this.ExecuteMoveUpCommand(param),
                        param => this.CanExecuteMoveCmdUp(param));
                }
                return _moveUpCmd;
                
            }

        }
        /// <summary>
        /// Gets ICommand for moving the currently selected command one position later in the command list.
        /// </summary>
        public ICommand MoveDownCmd
        {
            get
            {
                if (_moveDownCmd == null)
                {
                    _moveDownCmd = new RelayCommand(
                        param => this.ExecuteMoveDownCommand(param),
                        param => this.CanExecuteMoveCmdDown(param));
                }
                return _moveDownCmd;
            }

        }

        /// <summary>
        /// Get the ICommand that is used when the user selects the edit button to invoke the Command Guide.
        /// </summary>
        public ICommand GuideMeCmd
        {
            get
            {
                if (this._guideMeCmd == null)
                {
                    _guideMeCmd = new RelayCommand(param => this.ExecuteGuideMeCommand(param),
                        param => this.CanExecuteGuideMeCommand(param));
                }
                return _guideMeCmd; 
            }
        }


        #endregion

        #region Support Methods
        
        private void ExecuteAddMacroCommand(object e)
        {
            
            // Create a new macro.
            Macro macro = new Macro();
            // Starts from the room's next macro ID and raises only the name suffix until the name
            // is unused; with ID 5 and the name with suffix 5 taken, the name gets suffix 6 and
            // the ID stays 5.
            List<string> existingMacroByName = Utilities.GetEPAFileNameConflictList(_kernel);
            
            // Set the macro ID.
            uint macroId = _physRoom.NextMacroId();
            uint newId = macroId;

            string name = Model.Properties.Resources.MacroNameStr + "_" + newId++;
            while (existingMacroByName.Contains(name))
            {
                name = Model.Properties.Resources.MacroNameStr + "_" + newId++;
            }

            macro.SetMacroId(macroId, name);
            
            // Get the macro information from the user
            View.AddMacroDialog newMacro = new View.AddMacroDialog(macro, Utilities.GetEPAFileNameConflictList(_kernel));
            newMacro.Owner = Application.Current.MainWindow;
            newMacro.ShowDialog();
            // The macro joins the room only after the dialog returns true; a cancelled dialog
            // leaves the room unchanged.
            if (newMacro.DialogResult != null && (bool) newMacro.DialogResult)
            {
                try
                {
                    // Add the macro to the room.
                    _physRoom.AddMacro(macro);
                
                    // Add an initial command to the macro when the empty macro is added.
                    macro.AddCommand();
                
                    // Set the selected macro.
                    SelectedMacro = macro;

                }
                catch (Exception)
                {
                    throw;
                }
            }

        }

        private void ExecuteDeleteMacroCommand(object e)
        {
            
            // verify the passed parameter by checking if it exist in the current room.
            Macro  macro = e as Macro;

            // The macro is deleted only when its ID belongs to this room.
            if (macro != null && _physRoom.ContainsMacro(macro.MacroId))
                _physRoom.DeleteMacro(macro);
            
        }

        private object ExecuteEditMacroCommand(object param)
        {

            Macro macro = param as Macro;
            if (macro != null && _physRoom.ContainsMacro(macro.MacroId))
            {
                List<string> existingMacroNames = Utilities.GetEPAFileNameConflictList(_kernel);
                // remove current name so keeping it is not reported as already existing.
                existingMacroNames.Remove(macro.Name);
                View.AddMacroDialog editMacro = new View.AddMacroDialog(macro, existingMacroNames);
                editMacro.Title = Properties.Resources.EditMacroTitle;
                editMacro.Owner = Application.Current.MainWindow;
                editMacro.ShowDialog();

            }


            return null;
        }

        private Boolean CanExecuteEditMacroCommand(object param)
        {
            // verify the passed parameter by checking if it exist in the current room.
            Macro macro = param as Macro;
            if (macro != null && _physRoom.ContainsMacro(macro.MacroId))
                return true;
            return false;
        }

        private Boolean CanExecuteAddMacroCommand(object e)
        {
            return true;
        }

        private Boolean CanExecuteDeleteMacroCommand(object e)
        {

            // verify the passed parameter by checking if it exist in the current room.
            Macro macro = e as Macro;
            if (macro != null && _physRoom.ContainsMacro(macro.MacroId))
                return true;
            return false;

        }


        private void ExecuteAddCommand(object e)
        {

            // Add the command to the macro
            try
            {
                _selectedMacro.AddCommand();
  
                
                
            }
            catch (Exception)
            {
                throw;
            }


        }

        private void ExecuteDeleteCommand(object e)
        {
           
            if (_selectedMacro != null && _selectedCmd != null)
            {
                // Removes by the view model's stored index; the collection's Remove event then
                // rebuilds the list.
                _selectedMacro.RemoveCommand(_selectedCmd.CmdIndex);
            }
           
        }

        private Boolean CanExecuteAddCommand(object e)
        {
            if (_selectedMacro == null)
                return false;

            return true;

        }

        private Boolean CanExecuteDeleteCommand(object e)
        {

            if (_selectedMacro == null)
                return false;

            if (_selectedCmd == null)
                return false;

            return true;
            
        }


        private Boolean CanExecuteMoveCmdDown(object param)
        {
            if (_selectedMacro == null)
                return false;

            if (_selectedCmd != null)
            {
                int index = _cmdVMs.IndexOf(_selectedCmd);
                // Moving down needs a row after the selected one; the last row and a single-row
                // list are excluded.
                if (index >= 0 && _cmdVMs.Count > 1 && index < (_cmdVMs.Count -1))
                    return true;
            }

            return false;

        }

        private Boolean CanExecuteMoveCmdUp(object param)
        {
            
            if (_selectedMacro == null)
                return false;

            if (_selectedCmd == null) return false;
            // Moving up uses the stored index and is refused for the first row and for an index
            // past the list end.
            if (_selectedCmd.CmdIndex >= _cmdVMs.Count) return false;
            if (_selectedCmd.CmdIndex <= 0) return false;
            return true;
        }


        private Boolean CanExecuteGuideMeCommand(object param)
        {

            if (_selectedMacro == null)
                return false;

            if (_selectedCmd == null) return false;
            if (_selectedCmd.CmdIndex >= _cmdVMs.Count) return false;
            if (_selectedCmd.CmdIndex < 0) return false;
            return true;
        }


        private void ExecuteMoveUpCommand(object param)
        {

            if (_selectedCmd != null)
            {
                // The index is read before the move; the move event rebuilds the list, so the new
                // selection is taken from the rebuilt list.
                int index = _selectedCmd.CmdIndex;
                _selectedMacro.MoveCommand(_selectedCmd.CmdIndex, false);
                this.SelectedCmd = Commands[index - 1];
                RaisePropertyChanged("SelectedCmd");
            }



        }

        private void ExecuteMoveDownCommand(object param)
        {

            if (_selectedCmd != null)
            {
                int index = _selectedCmd.CmdIndex;
                _selectedMacro.MoveCommand(_selectedCmd.CmdIndex, true);
                // Selects the rebuilt view model at the command's new position, one row later.
                this.SelectedCmd = Commands[index + 1];
                RaisePropertyChanged("SelectedCmd");
            }

        }

        private void ExecuteGuideMeCommand(object param)
        {
            
            if (_selectedCmd != null)
            {
                // Status shows edit mode while the dialog is open; both outcomes below set it
                // again.
                _selectedCmd.CommandStatus = EnumDescription.GetDescription(CmdEditorStatus.EditMode);
                View.CmdEditorDlg cmdEditorDlg = new View.CmdEditorDlg(_selectedCmd.CommandText, _physRoom, _platform, _editor);
                
                cmdEditorDlg.Owner = Application.Current.MainWindow;
                cmdEditorDlg.ShowDialog();

                if (cmdEditorDlg.DialogResult != null && (bool) cmdEditorDlg.DialogResult)
                {
                    _selectedCmd.CommandText = cmdEditorDlg.Command;
                    // Cancelling leaves the text as it was but runs the check again to replace the
                    // edit-mode status.
                    _selectedCmd.ForceCmdTextUpdate();
                }
                else
                {
                    // update validation state
                    _selectedCmd.ForceValidation();
                }

                // Disposes the dialog only if it implements IDisposable; the as-cast gives null
                // otherwise, which using accepts.
                using (IDisposable el = cmdEditorDlg)
                {
                    
                }

            }
        }


        /// <summary>
        /// Keeps the view model list in step with the macro's command collection; other actions are
        /// not handled.
        /// </summary>
        private void Commands_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {

            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                if (e.NewItems != null)
                {
                    int cmdIndx = 0;
                    
                    foreach (CCommand cmd in e.NewItems)
                    {
                        // New view models are appended at the end, with indexes counted from
                        // NewStartingIndex; the last one added becomes the selection.
                        MacroCmdVM newCmd = new MacroCmdVM(_selectedMacro, e.NewStartingIndex + cmdIndx++, _physRoom, _platform, _editor);
                        _cmdVMs.Add(newCmd);

                        this.SelectedCmd = newCmd;
                    }
                }
                RaisePropertyChanged("Commands");
                return;
            }

            if (e.Action == NotifyCollectionChangedAction.Move)
            {

                // Moves and removals change the indexes of many rows, so the whole list is rebuilt
                // instead of patched.
                this.RefreshCommandsList();
                RaisePropertyChanged("Commands");
                
                return;
            }

            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                this.RefreshCommandsList();
                RaisePropertyChanged("Commands");
            }

        }

        private void _macroToEdit_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Forwards macro property names, such as Name or Description, which this class exposes
            // under the same names.
            RaisePropertyChanged(e.PropertyName);
        }

        private void RefreshCommandsList()
        {
            
            // reload
            UIServices.SetBusyState();
            _cmdVMs.Clear();
            int index = 0;
            // Rebuilding assigns indexes 0 to n-1 again, the order the MoveUp and MoveDown code
            // relies on.
            foreach (string cs in _selectedMacro.Commands)
            {
                _cmdVMs.Add(new MacroCmdVM(_selectedMacro, index++, _physRoom, _platform, _editor));

            }
            
        }


        #endregion

    }
}
