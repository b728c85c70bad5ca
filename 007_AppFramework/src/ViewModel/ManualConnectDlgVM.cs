/*
 * Holds an IP address for binding and raises a change notification named "IPAddress" on every
 * assignment, even when the value is unchanged.
 */
using ViewModelSupport;

namespace AppFramework.ViewModel
{
    public class ManualConnectDlgVM : ViewModelBase
    {
        #region -- Data --

        private string _ipAddress;

        #endregion

        #region Properties

        public string IPAddress
        {
            get
            {
                return _ipAddress;
            }
            set
            {
                _ipAddress = value;
                RaisePropertyChanged("IPAddress");
            }
        }
        #endregion
    }
}
