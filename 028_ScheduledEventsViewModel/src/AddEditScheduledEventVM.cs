using System;
using System.Collections.Generic;
using System.Windows.Input;
using Common;
using Common.Interfaces;
using Model;
using ViewModelSupport;
using static Common.Utahsystem;

namespace ScheduledEvents.ViewModel
{
    /// <summary>
    /// View model of the add/edit scheduled event dialog. An event ID of 0 adds a new event to the
    /// room on OK; any other ID edits that event. Missing from the first commit: written from
    /// ScheduledEventsVM, its only caller, and the model calls it leads to.
    /// </summary>
    public class AddEditScheduledEventVM : ViewModelBase, IDialogVM
    {
        private PhysicalRoom _physRoom;
        private uint _eventID;
        private int _weeklyRecurrence;
        private RelayCommand _okCommand;
        private RelayCommand _cancelCommand;

        public AddEditScheduledEventVM(PhysicalRoom physRoom, uint eventID)
        {
            _physRoom = physRoom;
            _eventID = eventID;

            EventTypes = new List<ScheduledEventType> { ScheduledEventType.OneTime, ScheduledEventType.Daily, ScheduledEventType.Weekly, ScheduledEventType.Monthly };
            MonthlyRecurrenceTypes = new List<MonthlyRecurrenceType> { MonthlyRecurrenceType.Specific, MonthlyRecurrenceType.First, MonthlyRecurrenceType.Second,
                MonthlyRecurrenceType.Third, MonthlyRecurrenceType.Fourth, MonthlyRecurrenceType.Last };

            ScheduledEvent se = _eventID == 0 ? null : _physRoom.GetScheduledEvent(_eventID);
            DateTime start = se != null ? se.StartTime : DateTime.Now;
            DateTime end = se != null && se.HasExpirationTime ? se.EndTime : start;
            EventName = se != null ? se.Name : string.Empty;
            Description = se != null ? se.Description : string.Empty;
            EventType = se != null ? se.EventType : ScheduledEventType.OneTime;
            MonthlyRecurrence = se != null ? se.MonthlyRecurrence : MonthlyRecurrenceType.Specific;
            HasExpirationTime = se != null && se.HasExpirationTime;
            StartDate = start.Date;
            StartTimeOfDay = new TimeSpan(start.Hour, start.Minute, 0);
            EndDate = end.Date;
            EndTimeOfDay = new TimeSpan(end.Hour, end.Minute, 0);
            _weeklyRecurrence = se != null ? se.WeeklyRecurrence : 0;
            // Monday first, as the model saves, loads and packs them.
            WeekDays = se != null && se.WeeklyRecurrenceDays != null ? new List<bool>(se.WeeklyRecurrenceDays) : new List<bool> { false, false, false, false, false, false, false };
        }

        public event EventHandler RequestClose;

        public List<ScheduledEventType> EventTypes { get; private set; }
        public List<MonthlyRecurrenceType> MonthlyRecurrenceTypes { get; private set; }

        public string EventName { get; set; }
        public string Description { get; set; }
        public ScheduledEventType EventType { get; set; }
        public MonthlyRecurrenceType MonthlyRecurrence { get; set; }
        public DateTime StartDate { get; set; }
        public TimeSpan StartTimeOfDay { get; set; }
        public bool HasExpirationTime { get; set; }
        public DateTime EndDate { get; set; }
        public TimeSpan EndTimeOfDay { get; set; }
        public List<bool> WeekDays { get; private set; }

        public ICommand OKCommand
        {
            get
            {
                if (_okCommand == null)
                {
                    _okCommand = new RelayCommand(param => this.OnOK(), param => true);
                }
                return _okCommand;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                if (_cancelCommand == null)
                {
                    _cancelCommand = new RelayCommand(param => this.OnRequestClose(), param => true);
                }
                return _cancelCommand;
            }
        }

        /// <summary>
        /// Writes the dialog's values to the room (a new event, or the edited one), then asks the view to close.
        /// </summary>
        public void OnOK()
        {
            DateTime start = StartDate.Date + StartTimeOfDay;
            DateTime end = EndDate.Date + EndTimeOfDay;
            if (_eventID == 0)
            {
                _physRoom.AddScheduledEvent(new ScheduledEvent(EventName, Description, start, end, HasExpirationTime, EventType, _weeklyRecurrence, new List<bool>(WeekDays), MonthlyRecurrence));
            }
            else
            {
                _physRoom.UpdateScheduledEvent(_eventID, EventName, Description, start, end, HasExpirationTime, EventType, _weeklyRecurrence, new List<bool>(WeekDays), MonthlyRecurrence);
            }
            OnRequestClose();
        }

        private void OnRequestClose()
        {
            EventHandler handler = RequestClose;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
