using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Common;
using ConfigurationView.View;
using Model;
using ModelWrappers.Interfaces;
using ViewModelSupport;

namespace ConfigurationView.ViewModel
{
    /// <summary>
    /// The Programmable Events tab: the custom events (numbers 1 to 255) of an audio configuration
    /// or preset, added and edited through AddCustomEventDialog.
    /// </summary>
    public class ProgrammableEvtsTabViewVM : ViewModelBase
    {
        // The configuration tab keeps configurations and presets in the SubroomRegistry subroom.
        const uint SUBROOM_REGISTRY_ID = 10001u;
        const uint MAX_EVENT_ID = 255;

        Config _config;
        ConvergeMatrixEvent _selectedEvent;
        ICommand _addEventCmd;
        ICommand _editEventCmd;

        public ProgrammableEvtsTabViewVM(IKernelWrapper kernelWrapper, uint configID, ConfigurationsTabViewVM.ConfigMode mode)
        {
            Subroom subroom = kernelWrapper.TheKernel.GetSystemRoom().GetSubroom(SUBROOM_REGISTRY_ID);
            if (mode == ConfigurationsTabViewVM.ConfigMode.AudioConfig)
                _config = subroom.GetAudioConfiguration(configID);
            else
                _config = subroom.GetPreset(configID);

            Events = new ObservableCollection<ConvergeMatrixEvent>(_config.GetConvergeMatrixEventsList());
        }

        public ObservableCollection<ConvergeMatrixEvent> Events { get; private set; }

        public ConvergeMatrixEvent SelectedEvent
        {
            get { return _selectedEvent; }
            set
            {
                _selectedEvent = value;
                RaisePropertyChanged("SelectedEvent");
            }
        }

        public ICommand AddEventCmd
        {
            get
            {
                if (_addEventCmd == null)
                    _addEventCmd = new RelayCommand(param => AddEvent());
                return _addEventCmd;
            }
        }

        public ICommand EditEventCmd
        {
            get
            {
                if (_editEventCmd == null)
                    _editEventCmd = new RelayCommand(param => EditEvent(), param => _selectedEvent != null);
                return _editEventCmd;
            }
        }

        /// <summary>
        /// The lowest event number from 1 to 255 that no event has, or 0 when all are taken (the
        /// dialog then keeps OK disabled).
        /// </summary>
        uint GetNextFreeEventID()
        {
            List<uint> ids = GetEventIDs();
            for (uint id = 1; id <= MAX_EVENT_ID; id++)
            {
                if (!ids.Contains(id))
                    return id;
            }
            return 0;
        }

        /// <summary>
        /// Adds the event the dialog confirms; the configuration refuses a number already taken.
        /// </summary>
        void AddEvent(uint eventID, string description)
        {
            if (_config.AddConvergeMatrixEvent(eventID, description, null))
                Events.Add(_config.GetConvergeMatrixEvent(eventID));
        }

        List<uint> GetEventIDs()
        {
            return _config.GetConvergeMatrixEventsList().Select(e => e.EventID).ToList();
        }

        void AddEvent()
        {
            AddCustomEventDialog dlg = new AddCustomEventDialog(GetNextFreeEventID(), GetEventIDs());
            if (dlg.ShowDialog() == true)
                AddEvent(uint.Parse(dlg.CustomEventName), dlg.CustomEventDescription);
        }

        void EditEvent()
        {
            AddCustomEventDialog dlg = new AddCustomEventDialog(_selectedEvent, GetEventIDs());
            if (dlg.ShowDialog() == true)
                _config.UpdateConvergeMatrixEventInfo(_selectedEvent.EventID, uint.Parse(dlg.CustomEventName), dlg.CustomEventDescription);
        }
    }
}
