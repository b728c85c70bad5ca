/*
 * Shows one room's scheduled events as rows of display text and lets the user add, edit or delete
 * events through commands. The constructor looks up the room once from the kernel and subscribes
 * to the kernel's PropertyChanged event. The ScheduledEventItems getter rebuilds every row from
 * the room each time it is read, so raising "ScheduledEventItems" is how the view gets refreshed.
 * Add and edit open a modal dialog whose view model raises RequestClose when it is done. Edit and
 * delete act on the selected row, finding its event in the room by the row's event name.
 */
using System;
using System.Collections.Generic;
using ViewModelSupport;
using Common;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Common.Dialogs;
using System.Windows;
using static Common.Utahsystem;
using Model;
using ScheduledEvents.Properties;
using ScheduledEvents.View;


namespace ScheduledEvents.ViewModel
{
    public class ScheduledEventsVM : ViewModelBase
    {
        #region Data

        /// <summary>
        /// The kernel supplies the room at construction and raises the change notifications handled
        /// in kernel_PropertyChanged.
        /// </summary>
        private Kernel _kernel;
        /// <summary>
        /// The room is resolved once in the constructor, and every later read, edit and delete goes
        /// to this same object.
        /// </summary>
        private PhysicalRoom _physRoom;
        /// <summary>
        /// Reloaded from the room at construction, on every list rebuild and on kernel changes;
        /// only LoadDescriptors reads it.
        /// </summary>
        private List<ScheduledEvent> _scheduledEventItems;
        /// <summary>
        /// The row bound as the current selection; while it is null, edit and delete do nothing.
        /// </summary>
        private ScheduledEventDescriptor _selectedScheduledEventValue;
        /// <summary>
        /// Created on first read and then reused, so bound views keep one collection that is
        /// cleared and refilled in place.
        /// </summary>
        private ObservableCollection<ScheduledEventDescriptor> _schedEvtDescriptors;

        private RelayCommand _addScheduledEventCommand;
        private RelayCommand _editScheduledEventCommand;
        private RelayCommand _deleteScheduledEventCommand;

        #endregion // Data

        #region Constructor
        /// <summary>
        /// The room ID must identify a room in the kernel, because the result of the lookup is used
        /// at once without a check.
        /// </summary>
        public ScheduledEventsVM(Kernel kernel, uint physRoomID)
        {
            _kernel = kernel;
            _physRoom = _kernel.GetPhysicalRoom(physRoomID);
            _scheduledEventItems = _physRoom.GetAllScheduledEvents();

            // Lets changes made to the kernel's scheduled events elsewhere refresh this list,
            // through kernel_PropertyChanged.
            _kernel.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(kernel_PropertyChanged);

            _selectedScheduledEventValue = null;
        }

        #endregion // Constructor

        #region Public Interface

        /// <summary>
        /// Each command is created on first read and cached. Its can-execute always returns true,
        /// so the command stays enabled with no selection and the target method does its own check.
        /// </summary>
        public ICommand AddEventCommand
        {
            get
            {
                if (_addScheduledEventCommand == null)
                {
                    _addScheduledEventCommand = new RelayCommand(param => this.AddScheduledEvent(), param => true);
                }
                return _addScheduledEventCommand;
            }
        }

        public ICommand EditEventCommand
        {
            get
            {
                if (_editScheduledEventCommand == null)
                {
                    _editScheduledEventCommand = new RelayCommand(param => this.EditScheduledEvent(), param => true);
                }
                return _editScheduledEventCommand;
            }
        }

        public ICommand DeleteEventCommand
        {
            get
            {
                if (_deleteScheduledEventCommand == null)
                {
                    _deleteScheduledEventCommand = new RelayCommand(param => this.DeleteScheduledEvent(), param => true);
                }
                return _deleteScheduledEventCommand;
            }
        }

        /// <summary>
        /// Every read rebuilds the rows from the room. For example, a room with three events gives
        /// a Clear followed by three Adds on the same collection, and the collection raises a
        /// change notification for each of these steps.
        /// </summary>
        public ObservableCollection<ScheduledEventDescriptor> ScheduledEventItems
        {
            get
            {
                if (_schedEvtDescriptors == null)
                {
                    _schedEvtDescriptors = new ObservableCollection<ScheduledEventDescriptor>();
                }
                
                // Clearing first keeps repeated reads from piling up duplicate rows.
                _schedEvtDescriptors.Clear();
                // The rows are built in a separate list and then copied in, so LoadDescriptors
                // never touches the bound collection directly.
                List<ScheduledEventDescriptor> schedEventDescrips = new List<ScheduledEventDescriptor>();
                LoadDescriptors(schedEventDescrips);

                foreach (ScheduledEventDescriptor sed in schedEventDescrips)
                {
                    _schedEvtDescriptors.Add(sed);
                }

                return _schedEvtDescriptors;
                
            }
        }

        /// <summary>
        /// The setter only stores the row and raises no change notification. The value is read only
        /// when edit or delete runs.
        /// </summary>
        public ScheduledEventDescriptor SelectedScheduledEventValue
        {
            get
            {
                return _selectedScheduledEventValue;
            }
            set
            {
                if (_selectedScheduledEventValue != value)
                {
                    _selectedScheduledEventValue = value;
                }
            }
        }

        #endregion // Public Interface

        #region Helpers

        private void AddScheduledEvent()
        {
            View.AddEditScheduledEventDlg addEvtDlg = new View.AddEditScheduledEventDlg();
            // Add passes 0 where edit passes the ID of an existing event.
            AddEditScheduledEventVM addEvtDlgVM = new AddEditScheduledEventVM(_physRoom, 0);
            addEvtDlg.DataContext = addEvtDlgVM;

            // The handler is declared as null first so that the delegate can refer to itself and
            // unsubscribe, which keeps a dialog view model from calling it twice.
            EventHandler handler = null;
            handler = delegate
            {
                addEvtDlgVM.RequestClose -= handler;
                addEvtDlg.Close();
                
                //if the model was updated, this property change will occur when te kernel changes and we will pick it up there
                //otherwise we won't know if to get them or not, so need to raise it here as well.
                this.RaisePropertyChanged("ScheduledEventItems");
            };
            addEvtDlgVM.RequestClose += handler;
            
            // Setting the owner keeps the dialog in front of the main window.
            addEvtDlg.Owner = Application.Current.MainWindow;
            // ShowDialog blocks until the window closes. The RequestClose handler is what closes
            // it and triggers the refresh.
            addEvtDlg.ShowDialog();
           
        }

        private void EditScheduledEvent()
        {
            //make sure there is a selected item
            if (_selectedScheduledEventValue != null)
            {
                View.AddEditScheduledEventDlg addEvtDlg = new View.AddEditScheduledEventDlg();
                // The event is looked up by the selected row's name. If no event matches, no
                // dialog opens.
                ScheduledEvent se = _physRoom.GetScheduledEvent(_selectedScheduledEventValue.EventName);
                if (se != null)
                {
                    AddEditScheduledEventVM addEvtDlgVM = new AddEditScheduledEventVM(_physRoom, se.ID);
                    addEvtDlg.DataContext = addEvtDlgVM;

                    EventHandler handler = null;
                    handler = delegate
                    {
                        addEvtDlgVM.RequestClose -= handler;
                        addEvtDlg.Close();
                        this.RaisePropertyChanged("ScheduledEventItems");
                    };
                    addEvtDlgVM.RequestClose += handler;

                    addEvtDlg.ShowDialog();
                }
            }
        }

        private void DeleteScheduledEvent()
        {
            //make sure there is a selected item
            if (_selectedScheduledEventValue != null)
            {
                // Deletion goes ahead only on a Yes answer. A No answer or a closed box leaves
                // everything unchanged.
                var specDlgResult = C1MessageBox.Show(Properties.Resources.DeleteSchedEvent, Properties.Resources.ConfirmDeletionDlgTitle, System.Windows.MessageBoxButton.YesNo);
                if (specDlgResult == System.Windows.MessageBoxResult.Yes)
                {
                    ScheduledEvent se = _physRoom.GetScheduledEvent(_selectedScheduledEventValue.EventName);
                    if (se != null)
                    {
                        _physRoom.DeleteScheduledEvent(se.ID);
                    }

                    // The refresh is raised even when no event matched the name, so a stale row
                    // disappears from the list.
                    this.RaisePropertyChanged("ScheduledEventItems");
                }
            }
        }

        /// <summary>
        /// Turns each event of the room into a row of display strings and uses "-" where a column
        /// does not apply to that event type. For example, a Monthly event on the First pattern
        /// with only Monday set gives StartDate "-", Recurrence Resources.The plus Resources.First,
        /// Day "-" and Weekdays Monday.
        /// </summary>
        private void LoadDescriptors(List<ScheduledEventDescriptor> schedEventDescrips)
        {
            _scheduledEventItems = _physRoom.GetAllScheduledEvents();
            foreach (ScheduledEvent Evt in _scheduledEventItems)
            {
                ScheduledEventDescriptor sed = new ScheduledEventDescriptor();

                sed.EventName = Evt.Name;
                sed.EventDescription = Evt.Description;

                // There is no default case, so a type outside these four leaves EventType null.
                switch (Evt.EventType)
                {
                    case ScheduledEventType.OneTime:
                        sed.EventType = Resources.OneTime;
                        break;
                    case ScheduledEventType.Daily:
                        sed.EventType = Resources.Daily;
                        break;
                    case ScheduledEventType.Weekly:
                        sed.EventType = Resources.Weekly;
                        break;
                    case ScheduledEventType.Monthly:
                        sed.EventType = Resources.Monthly;
                        break;
                }
                // Monthly events show no start date. A Monthly event on a specific day shows that
                // day in the Day column.
                if (ScheduledEventType.Monthly == Evt.EventType)
                {
                    sed.StartDate = "-";
                }
                else
                {
                    sed.StartDate = Evt.StartTime.ToShortDateString();
                }
                sed.StartTime = Evt.StartTime.ToShortTimeString();
                // The end columns are filled only for events that have an expiration time.
                // Otherwise both show "-".
                if (Evt.HasExpirationTime)
                {
                    sed.EndDate = Evt.EndTime.ToShortDateString();
                    sed.EndTime = Evt.EndTime.ToShortTimeString();
                }
                else
                {
                    sed.EndDate = "-";
                    sed.EndTime = "-";
                }

                // Recurrence text appears only for Monthly events that use a weekday pattern.
                // Weekly events, Specific-day Monthly events and the remaining types show "-".
                if (ScheduledEventType.Weekly == Evt.EventType)
                {
                    sed.Recurrence = "-";
                }
                else if (ScheduledEventType.Monthly == Evt.EventType && MonthlyRecurrenceType.Specific != Evt.MonthlyRecurrence)
                {
                    string recurrence = "";
                    // Specific is already excluded by the condition above. A value that matches no
                    // case leaves the string empty, so the text is just Resources.The.
                    switch (Evt.MonthlyRecurrence)
                    {
                        case MonthlyRecurrenceType.First:
                            recurrence = Resources.First;
                            break;
                        case MonthlyRecurrenceType.Second:
                            recurrence = Resources.Second;
                            break;
                        case MonthlyRecurrenceType.Third:
                            recurrence = Resources.Third;
                            break;
                        case MonthlyRecurrenceType.Fourth:
                            recurrence = Resources.Fourth;
                            break;
                        case MonthlyRecurrenceType.Last:
                            recurrence = Resources.Last;
                            break;
                    }
                    sed.Recurrence = Resources.The + recurrence;
                }
                else
                {
                    sed.Recurrence = "-";
                }

                if (ScheduledEventType.Monthly == Evt.EventType && MonthlyRecurrenceType.Specific == Evt.MonthlyRecurrence)
                {
                    // For a Specific Monthly event the day of the month comes from the start time.
                    // A start on the 15th shows "15".
                    sed.Day = Evt.StartTime.Day.ToString();
                }
                else
                {
                    sed.Day = "-";
                }

                // Weekly events, and monthly events with a weekday pattern, list the selected
                // days, Sunday first. The model keeps them Monday first (index 0 Monday, 6 Sunday),
                // as it saves, loads and packs them, so the array must have at least 7 entries.
                if (ScheduledEventType.Weekly == Evt.EventType ||
                    (ScheduledEventType.Monthly == Evt.EventType && MonthlyRecurrenceType.Specific != Evt.MonthlyRecurrence))
                {
                    // Starts empty, and ", " is added only after a day has already been written.
                    // Sunday and Tuesday set give "Sunday, Tuesday". With no days set, the column
                    // stays empty and does not show "-".
                    sed.Weekdays = "";
                    if (Evt.WeeklyRecurrenceDays[6])
                    {
                        sed.Weekdays += Resources.Sunday;
                    }
                    if (Evt.WeeklyRecurrenceDays[0])
                    {
                        if (sed.Weekdays.Length > 0)
                        {
                            sed.Weekdays += ", ";
                        }
                        sed.Weekdays += Resources.Monday;
                    }
                    if (Evt.WeeklyRecurrenceDays[1])
                    {
                        if (sed.Weekdays.Length > 0)
                        {
                            sed.Weekdays += ", ";
                        }
                        sed.Weekdays += Resources.Tuesday;
                    }
                    if (Evt.WeeklyRecurrenceDays[2])
                    {
                        if (sed.Weekdays.Length > 0)
                        {
                            sed.Weekdays += ", ";
                        }
                        sed.Weekdays += Resources.Wednesday;
                    }
                    if (Evt.WeeklyRecurrenceDays[3])
                    {
                        if (sed.Weekdays.Length > 0)
                        {
                            sed.Weekdays += ", ";
                        }
                        sed.Weekdays += Resources.Thursday;
                    }
                    if (Evt.WeeklyRecurrenceDays[4])
                    {
                        if (sed.Weekdays.Length > 0)
                        {
                            sed.Weekdays += ", ";
                        }
                        sed.Weekdays += Resources.Friday;
                    }
                    if (Evt.WeeklyRecurrenceDays[5])
                    {
                        if (sed.Weekdays.Length > 0)
                        {
                            sed.Weekdays += ", ";
                        }
                        sed.Weekdays += Resources.Saturday;
                    }
                }
                else
                {
                    // OneTime, Daily and Specific-day Monthly events have no weekday list.
                    sed.Weekdays = "-";
                }
                
                schedEventDescrips.Add(sed);
            }
        }

        /// <summary>
        /// Reacts only to the "ScheduledEvents" property name and ignores all other kernel
        /// properties. Raising the list name makes bound views read the getter again, and that read
        /// rebuilds the rows.
        /// </summary>
        void kernel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ScheduledEvents")
            {
                _scheduledEventItems = _physRoom.GetAllScheduledEvents();
                RaisePropertyChanged("ScheduledEventItems");
            }
        }
        
        #endregion // Helpers

        #region Nested Class
        /// <summary>
        /// One display row of the scheduled event list. Every column is preformatted text, and "-"
        /// stands for a column that does not apply to the event.
        /// </summary>
        public class ScheduledEventDescriptor
        {
            public string EventName { get; set; }
            public string EventDescription { get; set; }
            /// <summary>
            /// Holds the localized type name taken from Resources, not a number.
            /// </summary>
            public string EventType { get; set; }    //0-OneTime, 1-Daily, 2-Weekly, 3-Monthly

            public string StartDate { get; set; }
            public string StartTime { get; set; }

            public string EndDate { get; set; }
            public string EndTime { get; set; }

            public string Recurrence { get; set; }
            public string Weekdays { get; set; }

            /// <summary>
            /// Holds the day of the month only for Specific Monthly events. Every other event shows
            /// "-".
            /// </summary>
            public string Day { get; set; }
        }
        #endregion // Nested Class
    }
}
