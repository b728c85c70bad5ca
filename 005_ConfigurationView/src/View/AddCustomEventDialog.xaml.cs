/*
 * Lets the user enter or edit a custom event's number and description, and accepts the input only
 * when the number is from 1 to 255 and does not clash with an existing ID. The window binds to
 * itself, so the text boxes read and write the private fields through CustomEventName and
 * CustomEventDescription. One constructor sets up add mode with a suggested ID and the other sets
 * up edit mode from an existing event; both run the parameterless constructor first.
 * CanExecuteOKCommand disables the OK button while the number is out of range, and
 * ExecuteOKCommand checks parsing and duplicates before closing with DialogResult true.
 */
using Common;
using Common.Dialogs;
using static Common.Utahsystem;
using ConfigurationView.ViewModel;
using GRCommon;
using GRCommon.Interfaces;
using Model;
using MacroCommand;
using ModelWrappers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using PriveVel;


namespace ConfigurationView.View
{
    /// <summary>
    /// Interaction logic for AddCustomEventDialog.xaml
    /// </summary>
    public partial class AddCustomEventDialog : Window
    {
        #region local members
        private ConvergeMatrixEvent _eventToEdit;
        private string _eventNumber = string.Empty;
        private string _originalEditEventNumber = string.Empty;
        private string _eventDescription = string.Empty;
        private ICommand _cmdEditorClickCmd;
        private List<uint> _existingEventIDList;
        private bool _isAdd = false;
        #endregion local members

        #region constructors
        public AddCustomEventDialog()
        {
            InitializeComponent();
            // Binding to the window itself makes the XAML binding paths resolve against this
            // class's properties.
            this.DataContext = this;
            // The getter creates the RelayCommand on first use, so the button and any later reads
            // share one instance.
            OKBtn.Command = CmdEditorClickCmd;
        }

        /// <summary>
        /// Add mode shows the suggested ID as text, and every ID entered is checked against the
        /// existing list.
        /// </summary>
        public AddCustomEventDialog(uint defaultEventID, List<uint> existingEventIDList)
            : this()
        {
            _isAdd = true;
            _eventNumber = defaultEventID.ToString();
            _eventDescription = string.Empty;
            _existingEventIDList = existingEventIDList;
        }

        /// <summary>
        /// Edit mode keeps the starting ID in _originalEditEventNumber, so leaving the ID unchanged
        /// skips the duplicate check even if the list holds the event's own ID.
        /// </summary>
        public AddCustomEventDialog(ConvergeMatrixEvent m, List<uint> existingEventIDList)
            : this()
        {
            _isAdd = false;
            _eventToEdit = m;

            if (!string.IsNullOrWhiteSpace(m.EventID.ToString()))
            {
                _eventNumber = m.EventID.ToString();
            }

            if (!string.IsNullOrWhiteSpace(m.Description))
            {
                _eventDescription = m.Description;
            }

            _originalEditEventNumber = _eventNumber;
            _existingEventIDList = existingEventIDList;
        }
        #endregion constructors

        #region binding properties
        public string CustomEventName
        {
            get { return _eventNumber; }
            set { _eventNumber = value; }
        }

        public string CustomEventDescription
        {
            get { return _eventDescription; }
            set { _eventDescription = value; }
        }
        #endregion binding properties

        #region public properties
        public ICommand CmdEditorClickCmd
        {
            get
            {
                if (_cmdEditorClickCmd == null)
                {
                    _cmdEditorClickCmd = new RelayCommand(param => this.ExecuteOKCommand(param),
                        param => this.CanExecuteOKCommand(param));
                }
                return _cmdEditorClickCmd;
            }
        }
        #endregion public properties

        #region private functions
        private void ExecuteOKCommand(object param)
        {
            uint eventIDNum;
            // For example, when editing event 12, keeping 12 leaves checkDuplicate false and the
            // entry is accepted, while changing it to 13 when 13 is listed shows ExistsError; in
            // add mode every ID is checked.
            bool checkDuplicate = _isAdd;
            //check to make sure its a valid number and between 1 -255, reject double entries
            try
            {
                // Convert throws on text with non-digits, negative text or text too large for
                // uint, and the catch also covers a failure converting the original number.
                eventIDNum = Convert.ToUInt32(_eventNumber);

                if (!_isAdd && (eventIDNum != Convert.ToUInt32(_originalEditEventNumber)))
                    checkDuplicate = true;
            }
            catch
            {
                C1MessageBox.Show(Properties.Resources.NonNumericError, Properties.Resources.ErrorTitle, MessageBoxButton.OK);
                return;
            }

            if (checkDuplicate && _existingEventIDList.Contains(eventIDNum))
            {
                C1MessageBox.Show(Properties.Resources.ExistsError, Properties.Resources.ErrorTitle, MessageBoxButton.OK);
                return;
            }

            // Setting DialogResult closes a window opened with ShowDialog and returns true to its
            // caller.
            this.DialogResult = true;
        }

        private bool CanExecuteOKCommand(object param)
        {
            uint eventIDNum;
            try
            {
                eventIDNum = Convert.ToUInt32(_eventNumber);
            }
            catch
            {
                return false;
            }

            // Convert.ToUInt32 gives 0 for null text, so the range check also disables OK in that
            // case; for example, "0" or "256" disable the button, while "1" and "255" enable it.
            if ((_eventNumber != "") &&
                eventIDNum > 0 &&
                eventIDNum <= 255)
                return true;

            return false;
        }

        #endregion private functions
    }
}
