/*
 * Presents one channel as a single-channel property source with a bindable live-status flag. The
 * channel is resolved once at construction: the routable object for the ID is looked up in the
 * physical room, and the config is asked for its property object. Channel then returns that same
 * object.
 */
using PropertyChannels.Enumerations;
using PropertyChannels.Helpers;
using PropertyChannels.Interfaces;
using Model;
using ViewModelSupport;
using RoomRWrappers.Interfaces;

namespace PropertyChannels.ViewModel
{
    public class PropertyListChannelVM : ViewModelBase, IPropertyChannel
    {
        #region Fields
        private IWChannel _channel;
        private bool _liveStatus;
        #endregion

        #region Constructor
        public PropertyListChannelVM(PhysicalRoom physicalRoom, Config config, uint id)
        {
            _channel = config.GetPropertyObject(physicalRoom.GetIRoutableObject(id));
        }
        #endregion

        #region Interface
        public IWChannel Channel
        {
            get { return _channel; }
        }
        #endregion

        #region Bindings
        public bool LiveStatus
        {
            get { return _liveStatus; }
            set
            {
                _liveStatus = value;
                RaisePropertyChanged("LiveStatus");
            }
        }
        #endregion
    }
}
