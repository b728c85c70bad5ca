/*
 * Pairs a recent connection's address and name with a Discovered flag for binding. Each setter
 * raises PropertyChanged with its own property name, so the view refreshes on any change,
 * including the assignments made in the constructor.
 */
using ViewModelSupport;

namespace Select.ViewModel
{
    /// <summary>
    /// Class to hold a RecentConnectDevice object and a flag that indicates whether
    /// the device has been discovered
    /// </summary>
    public class RecentConnectInfo : ViewModelBase
    {
        #region variables
        string _networkAddress;
        string _deviceName;
        /// <summary>
        /// Starts false; SelectVM.UpdateRecentConnectionList sets it true when a found device has
        /// the same IP address.
        /// </summary>
        bool _discovered;
        #endregion

        #region Ctors
        /// <summary>
        /// Discovered is not a parameter here, so every new entry starts undiscovered until the
        /// caller sets it.
        /// </summary>
        public RecentConnectInfo(string networkAddress, string deviceName)
        {
            NetworkAddress = networkAddress;
            DeviceName = deviceName;
        }
        #endregion

        #region properties
        public string NetworkAddress
        {
            get { return _networkAddress; }
            set
            {
                _networkAddress = value;
                RaisePropertyChanged("NetworkAddress");
            }
        }

        public string DeviceName
        {
            get { return _deviceName; }
            set
            {
                _deviceName = value;
                RaisePropertyChanged("DeviceName");
            }
        }

        public bool Discovered
        {
            get { return _discovered; }
            set
            {
                _discovered = value;
                RaisePropertyChanged("Discovered");
            }
        }
        #endregion
    }
}
