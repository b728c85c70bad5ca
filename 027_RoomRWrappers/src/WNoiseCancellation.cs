/*
 * Wraps a CNoiseCancellation data object, passing its level, enable flag and ID straight through.
 * Each PropertyChanged event the data object raises is raised again under the same name, with this
 * wrapper as sender. The subscription is made in the constructor and removed only in the
 * finalizer.
 */
using IxteLix;
using System.ComponentModel;
using RoomRWrappers.Helper;
using RoomRWrappers.Enumerations;
using Common.Attributes;

namespace RoomRWrappers
{
    /// <summary>
    /// Wrapper for NoiseCancellation data structure
    /// </summary>
    [DisplayName("NoiseCancellation")]
    [RmrTypeMap(typeof(CNoiseCancellation))]
    public class WNoiseCancellation : INotifyPropertyChanged
    {
        /// <summary>
        /// Set once in the constructor. All properties read and write it directly.
        /// </summary>
        private CNoiseCancellation _dsNoiseCancellation;
        public WNoiseCancellation(CNoiseCancellation dsNoiseCancellation)
        {
            _dsNoiseCancellation = dsNoiseCancellation;
            // From here on, every change the data object reports is forwarded to this wrapper's
            // listeners.
            _dsNoiseCancellation.PropertyChanged += new PropertyChangedEventHandler(_dsNoiseCancellation_PropertyChanged);
        }

        ~WNoiseCancellation()
        {
            // Removing a new delegate with the same target and method unhooks the handler added in
            // the constructor.
            _dsNoiseCancellation.PropertyChanged -= new PropertyChangedEventHandler(_dsNoiseCancellation_PropertyChanged);
        }

        void _dsNoiseCancellation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
        }

        public byte NoiseCancellationLevel
        {
            get { return _dsNoiseCancellation.NoiseCancellationLevel; }
            set { _dsNoiseCancellation.NoiseCancellationLevel = value; }
        }

        /// <summary>
        /// A byte shown through EBoolean rather than a bool.
        /// </summary>
        [DisplayName("Enable")]
        [DisplayType(typeof(EBoolean))]
        [UtahCmdLangAttribute(UtahCmdLangControl.PROP_ENA_BIT_RO)]
        public byte Enable
        {
            get { return _dsNoiseCancellation.Enable; }
            set { _dsNoiseCancellation.Enable = value; }
        }

        public uint ID
        {
            get { return _dsNoiseCancellation.ID; }
            set { _dsNoiseCancellation.ID = value; }
        }

        /// <summary>
        /// Private pass-through to the data object's location, readable and writable only inside
        /// this class.
        /// </summary>
        private CLocationID LocationID
        {
            get { return _dsNoiseCancellation.LocationID; }
            set { _dsNoiseCancellation.LocationID = value; }
        }

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises nothing when no handler is attached.
        /// </summary>
        protected void RaisePropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
