/*
 * Presents an arbitrary list of channels as an ad-hoc property source for the property view
 * models, with a bindable live-status flag. The constructor copies the given list's items into its
 * own observable collection, so later changes to that list are not seen. Channels returns that
 * same collection each time.
 */
using PropertyChannels.Enumerations;
using PropertyChannels.Helpers;
using PropertyChannels.Interfaces;
using Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ViewModelSupport;
using RoomRWrappers.Interfaces;

namespace PropertyChannels.ViewModel
{
    public class PropertyListAdHocGroupVM : ViewModelBase, IPropertyAdHocGroup
    {
        #region Fields
        private ObservableCollection<IWChannel> _channels;
        private bool _liveStatus;
        #endregion

        #region Constructor
        public PropertyListAdHocGroupVM(PhysicalRoom physicalRoom, Config config, List<IWChannel> channels)
        {
            _channels = new ObservableCollection<IWChannel>(channels);
        }
        #endregion

        #region Interface
        public ObservableCollection<IWChannel> Channels
        {
            get { return _channels; }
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
