/*
 * Supplies the bindable state and commands for choosing either a document to open or a device to
 * connect to. At construction it takes the devices already known to the shared
 * CommunicationManager and feeds each into a DeviceList. It then keeps that list current through
 * the manager's DeviceArrival and DeviceRemoval events. The file MRU feeds RecentFiles and the
 * connection MRU feeds RecentConnectionList. Every device or connection-MRU change rebuilds
 * RecentConnectionList, so each entry's Discovered flag tracks the found devices. The commands
 * pass the actual opening and connecting to IMainVM, and Dispose detaches every handler the
 * constructor attached.
 */
using GRCommon;
using GRCommon.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows.Input;
using Common;
using Common.Dialogs;
using Common.ValidationRules;
using CommMgr;
using Select.Properties;
using Slf;

namespace Select.ViewModel
{
    public class SelectVM : ViewModelSupport.ViewModelBase
    {
        #region variables

        private IMainVM _mainWindowInterface;
        private GRCommon.MRU _fileMru;
        private ConnectionMRU _connectMru;

        /// <summary>
        /// The shared manager instance; its events outlive this view model, which is why Dispose
        /// must unsubscribe.
        /// </summary>
        private CommunicationManager _commManager = CommunicationManager.Instance;
        /// <summary>
        /// Created once in the constructor and then updated in place by the arrival and removal
        /// handlers.
        /// </summary>
        private DeviceList _foundDevices;
        private DeviceInfo _selectedConnectDevice;
        private IDiscovered _selectedDevice;
        private MRU.RecentFileData _selectedRecentFile;
        private string _manualConnectAddress = string.Empty;
        private ObservableCollection<RecentConnectInfo> _recentConnectionList;
        private RecentConnectInfo _selectedRecentConnectDevice;

        #region commands
        private ICommand _connectCommand;
        private ICommand _deviceConnectCommand;
        private ICommand _recentConnectCommand;
        private ICommand _manualConnectCommand;
        private ICommand _newCommand;
        private ICommand _browseCommand;
        private ICommand _openCommand;
        private ICommand _locateCommand;
        private ICommand _removeMRUCommand;
        private ICommand _removeAllMRUCommand;
        private ICommand _removeConnectMRUCommand;
        private ICommand _removeALLConnectMRUCommand;
        #endregion

        #region Ctors
        /// <summary>
        /// Order matters here. _foundDevices is filled before UpdateRecentConnectionList reads
        /// FoundDevices.Families. The arrival and removal handlers are attached only after that, so
        /// they find the list already built.
        /// </summary>
        public SelectVM(IMainVM mainWindowInterface, KernelManager.KernelMgr kernelMgr)
        {
            _mainWindowInterface = mainWindowInterface;
            _fileMru = mainWindowInterface.FileMru;
            _connectMru = mainWindowInterface.ConnectMRU;

            UpdateMostRecentlyUsedFiles();

            //We only want to update the MRU Grid between SelectVM and EntryView
            //Changes only need to take effect after EntryView had been closed
           _fileMru.Changed += _fileMru_Changed;
            _connectMru.Changed += _connectMru_Changed;

            // Start Discovery. Find all Comm-Server II devices
            List<ConnectDeviceInfo> foundDevices;
            // Snapshot of the devices the manager already knows; later changes arrive through the
            // events subscribed below.
            _commManager.GetDeviceInfoList(out foundDevices);

            _foundDevices = new DeviceList();

            foreach (ConnectDeviceInfo connectDevice in foundDevices)
            {
                _foundDevices.HandleDeviceArrival(connectDevice);
            }

            UpdateRecentConnectionList();

            CommManager.DeviceArrival += CommManager_DeviceArrival;
            CommManager.DeviceRemoval += CommManager_DeviceRemoval;
        }

        /// <summary>
        /// Undoes each subscription made in the constructor. Otherwise the MRU objects and the
        /// communication manager would keep calling into, and keeping alive, a discarded view
        /// model.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            _fileMru.Changed -= _fileMru_Changed;
            _connectMru.Changed -= _connectMru_Changed;
           CommManager.DeviceArrival -= CommManager_DeviceArrival;
            CommManager.DeviceRemoval -= CommManager_DeviceRemoval;
        }
        #endregion

        #endregion

        #region properties
        public CommunicationManager CommManager
        {
            get { return _commManager; }
        }

        public DeviceList FoundDevices
        {
            get { return _foundDevices; }
        }

        public DeviceInfo SelectedConnectDevice
        {
            get { return _selectedConnectDevice; }
            set
            {
                _selectedConnectDevice = value;
                RaisePropertyChanged("SelectedConnectDevice");
            }
        }

        public IDiscovered SelectedDevice
        {
            get { return _selectedDevice; }
            set
            {
                _selectedDevice = value;
                RaisePropertyChanged("SelectedDevice");
            }
        }

        /// <summary>
        /// Returns a new copy of the MRU's list on every read. A view therefore sees changes only
        /// when it re-reads RecentFiles after _fileMru_Changed raises the notification.
        /// </summary>
        public ObservableCollection<MRU.RecentFileData> RecentFiles
        {
            get { return new ObservableCollection<MRU.RecentFileData>(_fileMru.RecentFiles); }
        }

        public MRU.RecentFileData SelectedRecentFile
        {
            get { return _selectedRecentFile; }
            set
            {
                _selectedRecentFile = value;
                RaisePropertyChanged("SelectedRecentFile");
            }
        }

        public string ManualConnectAddress
        {
            get { return _manualConnectAddress; }
            set
            {
                _manualConnectAddress = value;
                RaisePropertyChanged("ManualConnectCommand");
            }
        }

        /// <summary>
        /// Created lazily and then reused; UpdateRecentConnectionList clears and refills this same
        /// instance, so bindings to it keep working.
        /// </summary>
        public ObservableCollection<RecentConnectInfo> RecentConnectionList
        {
            get
            {
                if (_recentConnectionList == null)
                    _recentConnectionList = new ObservableCollection<RecentConnectInfo>();
                return _recentConnectionList;
            }
        }

        public RecentConnectInfo SelectedRecentConnectDevice
        {
            get { return _selectedRecentConnectDevice; }
            set
            {
                _selectedRecentConnectDevice = value;
                RaisePropertyChanged("SelectedRecentConnectDevice");
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Public entry points that pass a file name or an address straight to the main view model,
        /// as the commands do.
        /// </summary>
        public void OpenDocument(string filename)
        {
            _mainWindowInterface.OpenMru(filename);
        }

        public void Connect(string networkAddress)
        {
            _mainWindowInterface.Connect(networkAddress);
        }

        #endregion

        #region private methods
        /// <summary>
        /// Adds the device, then rebuilds the recent-connection list so its Discovered flags
        /// include the new address. If _foundDevices is null, the event is only logged, with the
        /// method, file and line of each stack frame. File and line come back empty or zero when no
        /// symbol files are available.
        /// </summary>
        private void CommManager_DeviceArrival(ConnectDeviceInfo connectDevInfo)
        {
            if (_foundDevices != null)
            {
                _foundDevices.HandleDeviceArrival(connectDevInfo);
                UpdateRecentConnectionList();
            }
            else
            {
                var logger = LoggerService.GetLogger();
                var t = new StackTrace(true);
                var str = "~~~~~ CommManager_DeviceArrival - Stack Trace ~~~~~\r\n";
                str += "**** _foundDevices == null ****\r\n\r\n";
                for (int i = 0; i < t.FrameCount; i++)
                {
                    var frame = t.GetFrame(i);
                    str += string.Format("Method: {0}\r\nFile: {1}\r\nLine Number: {2}\r\n\r\n", frame.GetMethod(), frame.GetFileName(), frame.GetFileLineNumber());
                }
                logger.Info("\r\n{0}", str);
            }
        }

        /// <summary>
        /// Mirror of the arrival handler: it drops the address from FoundDevices, then recomputes
        /// the Discovered flags.
        /// </summary>
        private void CommManager_DeviceRemoval(String IPAddress)
        {
            _foundDevices.HandleDeviceRemoval(IPAddress);
            UpdateRecentConnectionList();
        }

        /// <summary>
        /// RecentFiles builds a fresh collection on every read, so raising its name is all a
        /// refresh needs.
        /// </summary>
        private void _fileMru_Changed()
        {
            RaisePropertyChanged("RecentFiles");
        }

        private void UpdateMostRecentlyUsedFiles()
        {
        }

        private void _connectMru_Changed()
        {
            UpdateRecentConnectionList();
        }

        /// <summary>
        /// Rebuilds the list from the connection MRU in the MRU's order. An entry is marked
        /// Discovered when any found device in any family has the same IP address; the break only
        /// ends the scan of one family. Example: the MRU holds addresses A and B and only A has
        /// been found, so the rebuilt list is A Discovered and B not Discovered.
        /// </summary>
        private void UpdateRecentConnectionList()
        {
            RecentConnectionList.Clear();
            foreach (ConnectionMRU.RecentConnectedDevice device in _connectMru.RecentConnectedDevices)
            {
                var rci = new RecentConnectInfo(device.NetworkAddress, device.DeviceName);
                foreach (DeviceFamily deviceFamily in FoundDevices.Families)
                {
                    foreach (DeviceInfo di in deviceFamily.Devices)
                    {
                        if (rci.NetworkAddress == di.IPAddress)
                        {
                            rci.Discovered = true;
                            break;
                        }
                    }
                }
                RecentConnectionList.Add(rci);
            }
            RaisePropertyChanged("RecentConnectionList");
        }
        #endregion

        #region Commands

        //Connect>
        public ICommand ConnectCommand
        {
            // Each command property builds its RelayCommand on first read and returns that same
            // instance afterwards; every command below follows this pattern.
            get
            {
                if (_connectCommand == null)
                {
                    _connectCommand = new RelayCommand(
                        (param) => ExecuteConnectCommand(param),
                        (param) => CanExecuteConnectCommand(param)
                        );
                }
                return _connectCommand;
            }
        }

        private void ExecuteConnectCommand(object e)
        {
            // Relies on CanExecuteConnectCommand having required a selected device.
            _mainWindowInterface.Connect(SelectedConnectDevice.IPAddress);
        }

        private bool CanExecuteConnectCommand(object e)
        {
            return SelectedConnectDevice != null;
        }
        //<Connect

        //DeviceConnect>
        public ICommand DeviceConnectCommand
        {
            get
            {
                if (_deviceConnectCommand == null)
                {
                    _deviceConnectCommand = new RelayCommand(
                        (param) => ExecuteDeviceConnectCommand(param),
                        (param) => CanExecuteDeviceConnectCommand(param)
                        );
                }
                return _deviceConnectCommand;
            }
        }

        private void ExecuteDeviceConnectCommand(object e)
        {
            _mainWindowInterface.Connect(SelectedDevice.IPAddress);
        }

        private bool CanExecuteDeviceConnectCommand(object e)
        {
            // A discovered entry can be selected yet still refuse connection through CanConnect.
            return (SelectedDevice != null && SelectedDevice.CanConnect);
        }
        //<DeviceConnect

        //RecentConnect>
        public ICommand RecentConnectCommand
        {
            get
            {
                if (_recentConnectCommand == null)
                {
                    _recentConnectCommand = new RelayCommand(
                        (param) => ExecuteRecentConnectCommand(param),
                        (param) => CanExecuteRecentConnectCommand(param)
                        );
                }
                return _recentConnectCommand;
            }
        }

        private void ExecuteRecentConnectCommand(object e)
        {
            // Connects by the MRU entry's stored address whether or not the entry is currently
            // Discovered, since CanExecute only requires a selection.
            _mainWindowInterface.Connect(SelectedRecentConnectDevice.NetworkAddress);
        }

        private bool CanExecuteRecentConnectCommand(object e)
        {
            return SelectedRecentConnectDevice != null;
        }
        //<RecentConnect

        //ManualConnectCommand>
        public ICommand ManualConnectCommand
        {
            get
            {
                if (_manualConnectCommand == null)
                {
                    _manualConnectCommand = new RelayCommand(
                        (param) => ExecuteManualConnectCommand(param),
                        (param) => CanExecuteManualConnectCommand(param)
                        );
                }
                return _manualConnectCommand;
            }
        }

        private void ExecuteManualConnectCommand(object e)
        {
            _mainWindowInterface.Connect(ManualConnectAddress);
        }

        /// <summary>
        /// Enables manual connect only when the typed text passes IPv4ValidationRule under the
        /// current culture; a new rule is built on each query.
        /// </summary>
        private bool CanExecuteManualConnectCommand(object e)
        {
            IPv4ValidationRule rule = new IPv4ValidationRule();
            return rule.Validate(ManualConnectAddress, System.Globalization.CultureInfo.CurrentCulture).IsValid;
        }
        //<ManualConnectCommand

        //NewCommand>
        public ICommand NewCommand
        {
            get
            {
                if (_newCommand == null)
                {
                    _newCommand = new RelayCommand(
                        (param) => ExecuteNewCommand(param),
                        (param) => CanExecuteNewCommand(param)
                        );
                }
                return _newCommand;
            }
        }

        private void ExecuteNewCommand(object e)
        {
            _mainWindowInterface.NewDocument();
        }

        private bool CanExecuteNewCommand(object e)
        {
            return true;
        }
        //<NewCommand

        //BrowseCommand>
        public ICommand BrowseCommand
        {
            get
            {
                if (_browseCommand == null)
                {
                    _browseCommand = new RelayCommand(
                        (param) => ExecuteBrowseCommand(param),
                        (param) => CanExecuteBrowseCommand(param)
                        );
                }
                return _browseCommand;
            }
        }

        private void ExecuteBrowseCommand(object e)
        {
            _mainWindowInterface.OpenDocument();
        }

        private bool CanExecuteBrowseCommand(object e)
        {
            return true;
        }
        //<BrowseCommand

        //OpenCommand>
        public ICommand OpenCommand
        {
            get
            {
                if (_openCommand == null)
                {
                    _openCommand = new RelayCommand(
                        (param) => ExecuteOpenCommand(param),
                        (param) => CanExecuteOpenCommand(param)
                        );
                }
                return _openCommand;
            }
        }

        private void ExecuteOpenCommand(object e)
        {
            // Opens by the selected entry's file path; CanExecuteOpenCommand requires a selection.
            _mainWindowInterface.OpenMru(SelectedRecentFile.Filepath);
        }

        private bool CanExecuteOpenCommand(object e)
        {
            return SelectedRecentFile != null;
        }
        //<OpenCommand

        //LocateCommand>
        public ICommand LocateCommand
        {
            get
            {
                if (_locateCommand == null)
                {
                    _locateCommand = new RelayCommand(
                        (param) => ExecuteLocateCommand(param),
                        (param) => CanExecuteLocateCommand(param)
                        );
                }
                return _locateCommand;
            }
        }

        private void ExecuteLocateCommand(object e)
        {
            string ipAddress = string.Empty;
            // GetIPAddress fills ipAddress through ref, and manual discovery for that address
            // starts only when it returns true.
            if (IPAddressDlg.GetIPAddress(ref ipAddress, Resources.NetworkLocate))
            {
                CommManager.ManualDiscovery(ipAddress);
            }
        }

        private bool CanExecuteLocateCommand(object e)
        {
            return true;
        }
        //<LocateCommand

        //RemoveMRUCommand>
        public ICommand RemoveMRUCommand
        {
            get
            {
                if (_removeMRUCommand == null)
                {
                    _removeMRUCommand = new RelayCommand(
                        (param) => ExecuteRemoveMRUCommand(param),
                        (param) => CanExecuteRemoveMRUCommand(param)
                        );
                }
                return _removeMRUCommand;
            }
        }

        private void ExecuteRemoveMRUCommand(object e)
        {
            // Removes the selected file from the file MRU; the list on screen refreshes through
            // _fileMru_Changed when the MRU raises Changed.
            _fileMru.RemoveFilePath(SelectedRecentFile.Filepath);
        }

        private bool CanExecuteRemoveMRUCommand(object e)
        {
            return SelectedRecentFile != null;
        }
        //<RemoveMRUCommand

        //RemoveAllMRUCommand>
        public ICommand RemoveAllMRUCommand
        {
            get
            {
                if (_removeAllMRUCommand == null)
                {
                    _removeAllMRUCommand = new RelayCommand(
                        (param) => ExecuteRemoveAllMRUCommand(param),
                        (param) => CanExecuteRemoveAllMRUCommand(param)
                        );
                }
                return _removeAllMRUCommand;
            }
        }

        private void ExecuteRemoveAllMRUCommand(object e)
        {
            _fileMru.RemoveAllFilePaths();
        }

        private bool CanExecuteRemoveAllMRUCommand(object e)
        {
            // Copies and counts the MRU's file list on each query.
            return RecentFiles.Count > 0;
        }
        //<RemoveAllMRUCommand

        //RemoveConnectMRUCommand>
        public ICommand RemoveConnectMRUCommand
        {
            get
            {
                if (_removeConnectMRUCommand == null)
                {
                    _removeConnectMRUCommand = new RelayCommand(
                        (param) => ExecuteRemoveConnectMRUCommand(param),
                        (param) => CanExecuteRemoveConnectMRUCommand(param)
                        );
                }
                return _removeConnectMRUCommand;
            }
        }

        private void ExecuteRemoveConnectMRUCommand(object e)
        {
            // Removes by network address; the visible list is rebuilt by _connectMru_Changed when
            // the MRU raises Changed.
            _connectMru.RemoveDevice(SelectedRecentConnectDevice.NetworkAddress);
        }

        private bool CanExecuteRemoveConnectMRUCommand(object e)
        {
            return SelectedRecentConnectDevice != null;
        }
        //<RemoveConnectMRUCommand

        //RemoveALLConnectMRUCommand>
        public ICommand RemoveALLConnectMRUCommand
        {
            get
            {
                if (_removeALLConnectMRUCommand == null)
                {
                    _removeALLConnectMRUCommand = new RelayCommand(
                        (param) => ExecuteRemoveALLConnectMRUCommand(param),
                        (param) => CanExecuteRemoveALLConnectMRUCommand(param)
                        );
                }
                return _removeALLConnectMRUCommand;
            }
        }

        private void ExecuteRemoveALLConnectMRUCommand(object e)
        {
            _connectMru.RemoveAllDevices();
        }

        private bool CanExecuteRemoveALLConnectMRUCommand(object e)
        {
            // Reads the field directly; it is not null here because the constructor's call to
            // UpdateRecentConnectionList already created it through RecentConnectionList.
            return _recentConnectionList.Count > 0;
        }
        //<RemoveALLConnectMRUCommand
        #endregion
    }
}
