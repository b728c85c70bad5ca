/*
 * View model for editing the command attached to one event of a Config, found by event type and
 * event id. The text shown is read back from the config on each access: the binary form translated
 * to text when present, else the stored text. Setting CommandText stores both the text and its
 * translation into the config. It then validates the text and raises change notifications for the
 * status, the hint flag and the hint list, all of which read the shared error reporter. The edit
 * command opens a modal editor dialog and feeds an accepted result back through that same setter.
 */
using Common;
using static Common.Utahsystem;
using MacroCommand.Utils;
using Model;
using Model.Interfaces;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using PriveVel;
using ViewModelSupport;

namespace MacroCommand.ViewModel
{
    public class ConfigCmdVM : ViewModelBase, IUtahCommandVM
    {
        private Config _config = null;
        private string _cmd = string.Empty;
        private uint _eventId;
        private EventType _eventType;
        private IRoomResources _room;
        private ICommand _editCommand;
        private CmdEditorStatus _cmdStatus;
        private IErrorReporter _reporter;
        private CmdEditorSupported _cmdEditorType = CmdEditorSupported.MacroEditor;
        public ConfigCmdVM(Config config, uint eventId, EventType eventType, IRoomResources room, CmdEditorSupported editorType)
        {
            _config = config;
            _eventId = eventId;
            _eventType = eventType;
            _room = room;
            // Each view model has its own reporter; it is cleared and refilled on every
            // validation.
            _reporter = new ErrorListener();
            _cmd = CmdVMHelper.GetStringCmd(_room,
                       _config.GetEventActionCmd(_eventType, _eventId),
                       _config.GetEventAction(_eventType, _eventId));
            // Set before UpdateCommandStatus because validation reads the editor type.
            _cmdEditorType = editorType;
            UpdateCommandStatus(_cmd);
        }

        public string CommandText
        {
            get
            {
                // Reads from the config rather than from _cmd, so the shown text follows what
                // translating the stored binary command gives.
                return CmdVMHelper.GetStringCmd(_room,
                       _config.GetEventActionCmd(_eventType, _eventId),
                       _config.GetEventAction(_eventType, _eventId));
            }
            set
            {
                _cmd = value;
                // The text is saved first, then the binary form; a null translation stores an
                // empty CCommand, so an earlier binary command is not left behind.
                _config.UpdateEventAction(_eventType, _eventId, _cmd);

                // Translation always targets the GreenRiver platform, as validation does.
                var result = CmdTranslator.ToCCommand(_cmd, _room, null, UtahPlatforms.GreenRiver, _cmdEditorType);
                _config.UpdateEventAction(_eventType, _eventId, result ?? new IxteLix.CCommand());

                UpdateCommandStatus(_cmd);
                this.RaisePropertyChanged("CommandText");
                this.RaisePropertyChanged("ShowCommandTextHint");
                this.RaisePropertyChanged("HintText");
            }
        }
        private void UpdateCommandStatus(string s)
        {
            _reporter.ClearErrors();

            // Blank text counts as Empty rather than Invalid; Valid needs the translator to accept
            // the text with no errors reported, while warnings are allowed.
            if (string.IsNullOrWhiteSpace(s))
            {
                _cmdStatus = CmdEditorStatus.Empty;
            }
            else if (CmdTranslator.ValidateStringCommand(s, _room, _reporter, UtahPlatforms.GreenRiver, _cmdEditorType) && false == _reporter.HasErrors)
            {
                _cmdStatus = CmdEditorStatus.Valid;
            }
            else
            {
                _cmdStatus = CmdEditorStatus.Invalid;
            }
            this.RaisePropertyChanged("CommandStatus");
            this.RaisePropertyChanged("ShowCommandTextHint");
            this.RaisePropertyChanged("HintText");
        }

        public int CmdIndex
        {
            get
            {
                // Always 0, since the view model holds a single command.
                return 0;
            }
        }

        public ICommand EditCommand
        {
            get
            {
                // Created once on first access and reused; it can always execute.
                if (_editCommand == null)
                {
                    _editCommand = new RelayCommand(
                                param => this.ExecuteEditCommand(param),
                                param => this.CanExecuteEditCommand(param));
                }
                return _editCommand;
            }
        }

        public string CommandStatus
        {
            get
            {
                return Common.Converters.EnumDescription.GetDescription(_cmdStatus);
            }
        }

        public bool ShowCommandTextHint
        {
            get
            {
                // True when the latest validation left errors or warnings in the reporter.
                return _reporter != null
                                                && (_reporter.HasErrors || _reporter.HasWarnings);
            }
        }

        public IEnumerable<string> HintText
        {
            get
            {
                if (_reporter != null)
                {
                    // Errors are listed before warnings.
                    List<string> results = new List<string>();
                    if (_reporter.HasErrors)
                    {
                        foreach (string s in _reporter.Errors)
                        {
                            results.Add(s);
                        }
                    }
                    if (_reporter.HasWarnings)
                    {
                        foreach (string w in _reporter.Warnings)
                        {
                            results.Add(w);
                        }
                    }
                    return results;
                }
                return new List<string>();
            }
        }
        private void ExecuteEditCommand(object e)
        {
            string currentCommand = string.Empty;
            // An invalid command opens the editor empty instead of with the current text.
            if (CmdEditorStatus.Invalid != _cmdStatus)
            {
                currentCommand = this.CommandText;
            }

            View.CmdEditorDlg editorDlg = new MacroCommand.View.CmdEditorDlg(currentCommand, _room, UtahPlatforms.GreenRiver, _cmdEditorType);

            // The dialog is owned by the main window and shown modally, so this method waits until
            // it closes.
            editorDlg.Owner = Application.Current.MainWindow;
            editorDlg.ShowDialog();

            // The dialog is disposed after its result is read; only an explicit true result
            // applies the command, through the CommandText setter, so it is both saved and
            // validated.
            using (var macroCmdDialog = editorDlg)
            {
                if (editorDlg.DialogResult.HasValue && editorDlg.DialogResult == true)
                {
                    CommandText = macroCmdDialog.Command;
                }
            }
        }

        private bool CanExecuteEditCommand(object e)
        {
            return true;
        }

    }
}
