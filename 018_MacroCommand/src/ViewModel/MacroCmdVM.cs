using System;
using System.Collections.Generic;
using System.ComponentModel;
using Common;
using Common.Converters;
using Common.Helpers;
using Model.Interfaces;
using ViewModelSupport;
using System.Windows.Input;
using ICommand = System.Windows.Input.ICommand;
using System.Windows;

using System.Windows.Controls;

using IxteLix;
using PriveVel;

namespace MacroCommand.ViewModel
{
    /// <summary>
    /// View model for one command of a macro; the command text lives in the macro and is read and
    /// written through its index.
    /// </summary>
    public class MacroCmdVM : ViewModelBase, IUtahCommandVM
    {

        public delegate void SetInsertionPointSetDelegate(bool isInsertionPoint, int index);
        
        private IRoomResources  _roomResources;
        
        // Holds the index of the Macro Command in the parent Macro
        private int _cmdIndex = -1;

        private ICommand _editCommand;

        private Model.Macro _macroToEdit;

        private string _cmd = string.Empty;

        private CmdEditorStatus _cmdStatus;

        public event SetInsertionPointSetDelegate SetInsertionPoint;
        
        private IErrorReporter _reporter;

        private bool _isInsertionPoint;

        private readonly UtahPlatforms _platform;
        private readonly CmdEditorSupported _editor;

        /// <summary>
        /// Constructor used to create 
        /// </summary>
        public MacroCmdVM()
        {
            
            _reporter = new ErrorListener();
            
        }

        /// <summary>
        /// A null room is rejected here, before any command lookup needs it.
        /// </summary>
        MacroCmdVM(IRoomResources roomModel)
            : this()
        {
            if (roomModel == null)
                throw new InvalidOperationException("Did not receive a physical room object");
            
            // Assign parameters
            _roomResources = roomModel;
            
        }

        MacroCmdVM(Model.Macro macro, int cmdIndex, IRoomResources roomModel)
            : this(roomModel)
        {
            _macroToEdit = macro;
            _cmdIndex = cmdIndex;
        }

        /// <summary>
        /// This overload does not chain to the parameterless constructor, so _reporter is never
        /// created and UpdateCommandStatus would dereference null.
        /// </summary>
        MacroCmdVM(Model.Macro macro, string cmdString, int cmdIndex, IRoomResources roomModel)
        {

            // Init internal variables
            _macroToEdit = macro;
            _cmdIndex = cmdIndex;
            
            UpdateCommandStatus(cmdString);

        }

        /// <summary>
        /// Validates the stored command at once so status and hints are correct on first display.
        /// </summary>
        public MacroCmdVM(Model.Macro macro, int cmdIndex, IRoomResources roomModel, UtahPlatforms platform, CmdEditorSupported editor)
            : this(macro, cmdIndex, roomModel)
        {
            _platform = platform;
            _editor = editor;
            UpdateCommandStatus(Utils.CmdVMHelper.GetCmdFromMacro(_macroToEdit, _cmdIndex, _roomResources));
        }

        /********** Command Text Properties ****************/
        #region Command Text

        /// <summary>
        /// Gets the command data in textual form.  Will also update the GIS components on the room.  Get/Set
        /// </summary>
        public String CommandText
        {

            get
            {
                // Always re-read from the macro, so the text follows changes made elsewhere, such
                // as a reorder.
                _cmd = Utils.CmdVMHelper.GetCmdFromMacro(_macroToEdit, _cmdIndex, _roomResources);
                return _cmd;
            }

            set
            {
                _cmd = value;
                // The macro is written first, then the new text is validated and the status and
                // hints are refreshed.
                Utils.CmdVMHelper.SetCmdInMacro(_macroToEdit, _cmdIndex, _roomResources, value, this._platform, this._editor);
                UpdateCommandStatus(_cmd);
                RaisePropertyChanged("CommandText");
            }
        }

        // Used to indicate if this command vm is where cut/copy will be inserted/appended
        // to the macro.
        public Boolean IsInsertionPoint
        {
            get { return _isInsertionPoint; }
            set
            {
                _isInsertionPoint = value;
                // Tells the listener which index became, or stopped being, the insertion point.
                if (SetInsertionPoint != null)
                {
                    SetInsertionPoint(value, _cmdIndex);
                }
                RaisePropertyChanged("IsInsertionPoint");
            }
        }

        #endregion

        /********** Command Index ************/

        /// <summary>
        /// Gets or sets the index for the Command in the Macro.  Index is zero base. Get(integer)/Set(integer)
        /// </summary>
        public int CmdIndex
        {
            get => _cmdIndex;
            set
            {
                _cmdIndex = value;
                RaisePropertyChanged("CmdIndex");
                RaisePropertyChanged("CommandNumber");
            }
        }

        /// <summary>
        /// Gets the Command Index +1.  This for display purposes. (integer)
        /// </summary>
        public int CommandNumber => _cmdIndex + 1;

        /********** Accessor for Command Edit  ************/
        /// <summary>
        /// Gets Relay Command for the Command Editor.  (RelayCommand)
        /// </summary>
        public ICommand EditCommand
        {
            get
            {
                if (_editCommand == null)
                {
                    _editCommand = new RelayCommand(param => this.ExecuteEditCommand(param),
                        param => this.CanExecuteEditCommand(param));
                }
                return _editCommand; 
            }
        }

        #region Command Status Properties
        
        // Determine if the UI should display a quasi-tooltip
        public Boolean ShowCommandTextHint => _reporter != null && (_reporter.HasErrors || _reporter.HasWarnings);

        // If ToolTip is displaying, should be a list of error messages and or warning messages
        // The caller should combine all into one messages for display
        public IEnumerable<String> HintText
        {
            get
            {

                if (_reporter != null)
                {
                    List<string> result = new List<string>();
                    if (_reporter.HasErrors)
                    {

                        foreach( string s in _reporter.Errors)
                            result.Add(s);
                        
                    }

                    if (_reporter.HasWarnings)
                    {
                        foreach( string s in _reporter.Warnings)
                            result.Add(s);
                    }
                
                    return result;

                }
                else
                {
                    return new List<string>();
                }
                

            }

        }

        #endregion

        /// <summary>
        /// Display the Description of the CmdEditorStatus enum; SetProperty evaluates CmdEditorStatus when setting the string. get(string)/Set(string).
        /// String evaluates to a CmdEditorStatus enum
        /// </summary>
        public String CommandStatus
        {
            // Shown as the enum description; the setter parses a description string back to
            // CmdEditorStatus.
            get => EnumDescription.GetDescription(_cmdStatus);
        set
        {
            _cmdStatus = EnumDescription.ValueOf<CmdEditorStatus>(value);
            RaisePropertyChanged("CommandStatus");
        }
        }

        #region Private

        /// <summary>
        /// Call this method to force a validation of the current text currently in _cmd. 
        /// </summary>
        public void ForceValidation()
        {
            UpdateCommandStatus(_cmd);
        }

        /// <summary>
        /// Call this method to force the textual representation of the command vm to be updated.
        /// This is used to support AV version
        /// </summary>
        public void ForceCmdTextUpdate()
        {
            
            RaisePropertyChanged("CommandText");
        }
        /// <summary>
        /// Sets the flag without raising SetInsertionPoint, so a listener can update other rows
        /// without being called back.
        /// </summary>
        public void SetIsInsertionPoint(Boolean setInsertionPoint)
        {
            _isInsertionPoint = setInsertionPoint;
            RaisePropertyChanged("IsInsertionPoint");
        }

        /// <summary>
        /// This method always returns true, indicating that the edit method can always be executed.
        /// </summary>
        /// <returns></returns>
        private Boolean CanExecuteEditCommand(Object param)
        {
            
            return true;
        }


        private void ExecuteEditCommand(Object e)
        {

            View.CmdEditorDlg cmdEditorDlg = new View.CmdEditorDlg(CommandText, _roomResources, _platform, _editor);
            cmdEditorDlg.Owner = Application.Current.MainWindow;
            cmdEditorDlg.ShowDialog();

            // DialogResult is nullable; only an explicit true applies the edited command.
            if (cmdEditorDlg.DialogResult != null && (bool) cmdEditorDlg.DialogResult)
            {
                CommandText = cmdEditorDlg.Command;
            }

        }

        private void UpdateCommandStatus(string s)
        {
            
            // clear the status
            _reporter.ClearAll();
            
            // Blank or whitespace text is reported as Empty and is not sent to the validator.
            if( string.IsNullOrWhiteSpace(s))
                _cmdStatus = CmdEditorStatus.Empty;
            else
            {

                // Valid needs both a true result from the validator and no reported errors;
                // warnings alone still allow Valid.
                if (CmdTranslator.ValidateStringCommand(s, _roomResources, _reporter, _platform, _editor) && !_reporter.HasErrors)
                    _cmdStatus = CmdEditorStatus.Valid;
                else               
                    _cmdStatus = CmdEditorStatus.Invalid;

            }

            RaisePropertyChanged("CommandStatus");
            RaisePropertyChanged("ShowCommandTextHint");
            RaisePropertyChanged("HintText");

        }
        #endregion
    }
}
