using CommMgr.Interfaces;
using System.ComponentModel;
using IxteLix;
using RoomRWrappers.Enumerations;

namespace RoomRWrappers
{
    /// <summary>
    /// Wraps a CAudioPresence for one channel location and forwards its notifications.
    /// </summary>
    public class WAudioPresence : INotifyPropertyChanged
    {
        #region Fields

        private CAudioPresence _dsAudioPresence;
        private IMeterManager _meterConsumer;

        #endregion Fields


        #region Constructors

        public WAudioPresence(CLocationID locationID, IMeterManager meterConsumer)
        {
            _dsAudioPresence = new CAudioPresence();
            _dsAudioPresence.PropertyChanged += new PropertyChangedEventHandler(_dsAudioPresence_PropertyChanged);

            _dsAudioPresence.LocationID = locationID;

            _meterConsumer = meterConsumer;
        }

        #endregion Constructors


        #region Controller Events

        private void _dsAudioPresence_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
        }

        #endregion Controller Events


        #region Properties

        public EAudioPresenceValue PresenceValue
        {
            get { return (EAudioPresenceValue)_dsAudioPresence.PresenceValue; }
            set { _dsAudioPresence.PresenceValue = (byte)value; }
        }

        public IMeterManager MeterConsumer
        {
            get { return _meterConsumer; }
            set { _meterConsumer = value; }
        }

        #endregion Properties


        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion Events
    }
}
