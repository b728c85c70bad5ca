using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using AppFramework.Enumerations;
using AppFramework.Interfaces;
using AppFramework.NavigationModel;
using AppFramework.Properties;
using AppFramework.View;
using CommMgr;
using Common;
using Common.Dialogs;
using FileUpConvert;
using GRCommon;
using GRCommon.Interfaces;
using KernelManager;
using Microsoft.Win32;
using Model;
using ModelWrappers.Interfaces;
using ViewModelSupport;
using static Common.Utahsystem;

namespace AppFramework
{
    /// <summary>
    /// The main window's view model: owns the navigation maps, the kernel manager and the screen
    /// on show, and carries out the menu, toolbar and sidebar commands.
    /// </summary>
    public class MainVM : ViewModelBase, IMainVM
    {
        #region private data
        // V3.3 Kernel Backwards Compatability: the file version this program reads and writes.
        private const int ApplicationMajorVersion = 3;
        private const int ApplicationMinorVersion = 3;
        private const string DocumentFilter = "Solution (*.asw)|*.asw";
        private const string StackFileFilter = "Stack file (*.stk)|*.stk";
        // The system room's base subroom, which holds the presets.
        private const uint BaseSubroomID = SYS_SUBROOM_ID;

        private readonly Navigation _navigation;
        private readonly KernelMgr _kernelMgr;
        private readonly AppStateManager _appStateManager;
        private readonly MRU _fileMru;
        private readonly ConnectionMRU _connectMru;
        private EActiveMiniApp _activeMiniApp = EActiveMiniApp.None;
        private SelectedNavItem _selectedNavItem;
        private object _currentView;
        private ICommand _navCommand;
        private ICommand _miniAppCommand;
        #endregion

        #region constructors
        public MainVM()
        {
            _navigation = new Navigation();
            _kernelMgr = new KernelMgr(ApplicationMajorVersion);
            _kernelMgr.FailedSDFImportEvent += KernelMgr_FailedSDFImportEvent;
            _kernelMgr.RunningValuesWrapperStatusEvt += KernelMgr_RunningValuesWrapperStatusEvt;
            _appStateManager = new AppStateManager();

            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "AppFramework");
            _fileMru = new MRU(Path.Combine(folder, "RecentFiles.txt"));
            _connectMru = new ConnectionMRU(Path.Combine(folder, "RecentConnections.txt"));

            CommunicationManager.Instance.StackConnectEvt += CommManager_StackConnectEvt;
            CommunicationManager.Instance.StackDisconnectEvt += CommManager_StackDisconnectEvt;

            ActiveMiniApp = EActiveMiniApp.Select;
        }
        #endregion

        #region properties
        public ObservableCollection<NavigationData> MenubarNavigationMap { get { return _navigation.MenubarNavigationMap; } }
        public ObservableCollection<NavigationData> ToolbarNavigationMap { get { return _navigation.ToolbarNavigationMap; } }
        public ObservableCollection<NavigationData> SidebarNavigationMap { get { return _navigation.SidebarNavigationMap; } }

        public KernelMgr KernelMgr { get { return _kernelMgr; } }

        /// <summary>
        /// Changing the mini app rebuilds the sidebar and opens the mini app's default screen.
        /// </summary>
        public EActiveMiniApp ActiveMiniApp
        {
            get { return _activeMiniApp; }
            set
            {
                if (_activeMiniApp == value)
                {
                    return;
                }
                _activeMiniApp = value;
                _navigation.RebuildSidebarMap(value, _kernelMgr);
                RaisePropertyChanged("ActiveMiniApp");
                OpenNavItem(_navigation.DefaultItemView(value));
            }
        }

        public SelectedNavItem SelectedNavItem
        {
            get { return _selectedNavItem; }
            private set { _selectedNavItem = value; RaisePropertyChanged("SelectedNavItem"); }
        }

        /// <summary>
        /// The screen shown in the content area.
        /// </summary>
        public object CurrentView
        {
            get { return _currentView; }
            private set { _currentView = value; RaisePropertyChanged("CurrentView"); }
        }

        public MRU FileMru { get { return _fileMru; } }

        public ConnectionMRU ConnectMRU { get { return _connectMru; } }
        #endregion

        #region commands
        /// <summary>
        /// Parameter: the NavigationData of a menu, toolbar or sidebar item.
        /// </summary>
        public ICommand NavCommand
        {
            get
            {
                if (_navCommand == null)
                {
                    // A toolbar button passes its ENavigationCommand itself.
                    _navCommand = new RelayCommand(param =>
                    {
                        if (param is ENavigationCommand)
                        {
                            ExecuteCommand((ENavigationCommand)param);
                        }
                        else
                        {
                            ExecuteNavCommand(param as NavigationData);
                        }
                    });
                }
                return _navCommand;
            }
        }

        /// <summary>
        /// Parameter: an EActiveMiniApp name (the mini app radio buttons). Control opens only over
        /// the device's running values and Edit only over an open document, whose kernels their
        /// screens read.
        /// </summary>
        public ICommand MiniAppCommand
        {
            get
            {
                if (_miniAppCommand == null)
                {
                    _miniAppCommand = new RelayCommand(param => ActiveMiniApp = (EActiveMiniApp)Enum.Parse(typeof(EActiveMiniApp), param.ToString()),
                                                       param => CanOpenMiniApp((EActiveMiniApp)Enum.Parse(typeof(EActiveMiniApp), param.ToString())));
                }
                return _miniAppCommand;
            }
        }

        private bool CanOpenMiniApp(EActiveMiniApp miniApp)
        {
            switch (miniApp)
            {
                case EActiveMiniApp.Control: return _kernelMgr.RunningValuesWrapper != null;
                case EActiveMiniApp.Edit: return _kernelMgr.HaveActiveKernelWrapper();
                default: return true;
            }
        }

        private void ExecuteNavCommand(NavigationData navData)
        {
            if (navData == null || navData.payload == null)
            {
                return;
            }

            if (navData.payload.PayloadType == EPayloadType.View)
            {
                OpenView((ViewPayload)navData.payload);
            }
            else
            {
                ExecuteCommand(((CommandPayload)navData.payload).NavCommand);
            }
        }

        private void ExecuteCommand(ENavigationCommand command)
        {
            switch (command)
            {
                case ENavigationCommand.NewDocument: NewDocument(); break;
                case ENavigationCommand.OpenDocument: OpenDocument(); break;
                case ENavigationCommand.OpenStackFile: OpenStackFile(); break;
                case ENavigationCommand.CloseDocument: CloseDocument(); break;
                case ENavigationCommand.SaveDocument: SaveDocument(); break;
                case ENavigationCommand.SaveAsDocument: SaveAsDocument(); break;
                case ENavigationCommand.Commit: Commit(); break;
                case ENavigationCommand.SaveCopyToLocal: SaveCopyToLocal(); break;
                case ENavigationCommand.Connect:
                    {
                        string address = string.Empty;
                        if (IPAddressDlg.GetIPAddress(ref address))
                        {
                            Connect(address);
                        }
                        break;
                    }
                case ENavigationCommand.Disconnect: Disconnect(); break;
                case ENavigationCommand.About:
                    new AboutDialog() { Owner = Application.Current.MainWindow }.ShowDialog();
                    break;
                case ENavigationCommand.Locale_en_US: SetLocale("en-US"); break;
                case ENavigationCommand.Locale_fr_FR: SetLocale("fr-FR"); break;
                case ENavigationCommand.Locale_es_ES: SetLocale("es-ES"); break;
                case ENavigationCommand.ExitApp: Application.Current.MainWindow.Close(); break;
                case ENavigationCommand.NewPreset: NewPreset(); break;
                case ENavigationCommand.ImportNames: CommunicationManager.Instance.RequestDanteNamespace(); break;
                default: break;
            }
        }
        #endregion

        #region screens
        /// <summary>
        /// Opens the sidebar item of the active mini app, if the sidebar holds it.
        /// </summary>
        private void OpenNavItem(ENavigationItem item)
        {
            NavigationData navData = _navigation.GetSideBarNavDataByNavItem(_navigation.SidebarNavigationMap, item);
            if (navData != null && navData.payload is ViewPayload)
            {
                navData.IsSelected = true;
                OpenView((ViewPayload)navData.payload);
            }
        }

        /// <summary>
        /// Makes the view and its view model; a payload with arguments (the configuration screen)
        /// passes them on, with isRuntime true under Control (the live system).
        /// </summary>
        private void OpenView(ViewPayload payload)
        {
            object viewModel;
            if (payload.Arag1 != 0)
            {
                viewModel = Activator.CreateInstance(payload.ViewModelType, this, _kernelMgr, payload.Arag1, payload.Arg2, ActiveMiniApp == EActiveMiniApp.Control);
            }
            else
            {
                viewModel = Activator.CreateInstance(payload.ViewModelType, this, _kernelMgr);
            }

            FrameworkElement view = (FrameworkElement)Activator.CreateInstance(payload.ViewType);
            view.DataContext = viewModel;

            IDisposable oldView = CurrentView as IDisposable;
            CurrentView = view;
            if (oldView != null)
            {
                oldView.Dispose();
            }

            SelectedNavItem = new SelectedNavItem() { NavigationItem = payload.NavigationItem, Arg1 = payload.Arag1, Arg2 = payload.Arg2 };
        }

        /// <summary>
        /// Shows the screen again (with a new view model), e.g. after the active kernel changed.
        /// </summary>
        private void ReopenMiniApp(EActiveMiniApp miniApp)
        {
            _activeMiniApp = EActiveMiniApp.None;
            ActiveMiniApp = miniApp;
        }
        #endregion

        #region documents
        public void NewDocument()
        {
            NewDocument dlg = new NewDocument() { Owner = Application.Current.MainWindow };
            if (dlg.ShowDialog() == true)
            {
                CloseActiveWrapper();
                _kernelMgr.AddKernelWrapper(dlg.Result, KernelType.Planning, true);
                ReopenMiniApp(EActiveMiniApp.Edit);
            }
        }

        public void OpenDocument()
        {
            OpenFileDialog dlg = new OpenFileDialog() { Filter = DocumentFilter };
            if (dlg.ShowDialog() == true)
            {
                OpenMru(dlg.FileName);
            }
        }

        public void OpenMru(string file)
        {
            if (LoadDocument(file))
            {
                _fileMru.AddFilePath(file);
            }
            else
            {
                _fileMru.RemoveFilePath(file);
            }
        }

        private void OpenStackFile()
        {
            OpenFileDialog dlg = new OpenFileDialog() { Filter = StackFileFilter };
            if (dlg.ShowDialog() == true)
            {
                LoadDocument(dlg.FileName);
            }
        }

        /// <summary>
        /// Reads a solution or stack file into a new plan kernel and makes it the active one.
        /// </summary>
        private bool LoadDocument(string file)
        {
            Kernel kernel = null;
            try
            {
                byte[] bytes = SolutionBytes(File.ReadAllBytes(file));
                if (bytes != null)
                {
                    kernel = new Serializer().DeserializeDSSDF(bytes);
                }
            }
            catch (Exception)
            {
                kernel = null;
            }

            if (kernel == null)
            {
                C1MessageBox.Show(Resources.FileOpenError, Resources.ErrorDlgTitle);
                return false;
            }

            CloseActiveWrapper();
            IKernelWrapper wrapper = _kernelMgr.AddKernelWrapper(kernel, KernelType.Planning, true);
            wrapper.FileName = file;
            ReopenMiniApp(EActiveMiniApp.Edit);
            return true;
        }

        /// <summary>
        /// A solution or stack file's bytes as this program loads them, or null. A file of an older
        /// protocol version is first up-converted (FileUpConvert) and stamped with this program's
        /// version; then, as KernelMgr checks a device's file, a file whose major version is not
        /// this program's is refused. This program's files are of protocol version 3, as its major
        /// version.
        /// </summary>
        internal static byte[] SolutionBytes(byte[] bytes)
        {
            FileConverter converter = new FileConverter();
            ushort fileVersion;
            if (converter.FileNeedsConverting(bytes, ApplicationMajorVersion, out fileVersion) && fileVersion < ApplicationMajorVersion)
            {
                object converted;
                if (!converter.ConvertFile(bytes, out converted, ApplicationMajorVersion))
                {
                    return null;
                }
                // A file saved with its container comes back as one, a bare kernel as the kernel.
                IxteLix.CFileContainer container = converted as IxteLix.CFileContainer ?? new IxteLix.CFileContainer() { Kernel = converted as IxteLix.CKernel };
                if (container.Kernel == null)
                {
                    return null;
                }
                container.Version.Major = ApplicationMajorVersion;
                container.Version.Minor = ApplicationMinorVersion;
                bytes = RmrProtocol.C1Packet.PacketToByteArray(container.GetPacketData());
            }

            uint index = 0;
            IxteLix.CFileContainer file = new IxteLix.CFileContainer();
            if (!file.SetPacketData(RmrProtocol.C1Packet.ByteArrayToPacket(bytes, ref index)) || file.Version.Major != ApplicationMajorVersion)
            {
                return null;
            }
            return bytes;
        }

        private void CloseDocument()
        {
            CloseActiveWrapper();
            ReopenMiniApp(EActiveMiniApp.Select);
        }

        private void CloseActiveWrapper()
        {
            IKernelWrapper active = _kernelMgr.ActiveKernelWrapper;
            if (active != null && active != _kernelMgr.RunningValuesWrapper)
            {
                active.PrepareToShutdown();
                _kernelMgr.DeleteKernelWrapper(active.ID);
            }
        }

        /// <summary>
        /// False when there is nothing to save or the user cancelled the file dialog.
        /// </summary>
        private bool SaveDocument()
        {
            IKernelWrapper active = _kernelMgr.ActiveKernelWrapper;
            if (active == null)
            {
                return false;
            }
            if (string.IsNullOrEmpty(active.FileName) || !active.FileName.EndsWith(".asw", StringComparison.OrdinalIgnoreCase))
            {
                return SaveAsDocument();
            }
            WriteKernel(active.TheKernel, active.FileName);
            return true;
        }

        private bool SaveAsDocument()
        {
            IKernelWrapper active = _kernelMgr.ActiveKernelWrapper;
            if (active == null)
            {
                return false;
            }
            SaveFileDialog dlg = new SaveFileDialog() { Filter = DocumentFilter, FileName = active.TheKernel.SolutionName };
            if (dlg.ShowDialog() != true)
            {
                return false;
            }
            WriteKernel(active.TheKernel, dlg.FileName);
            active.FileName = dlg.FileName;
            _fileMru.AddFilePath(dlg.FileName);
            return true;
        }

        /// <summary>
        /// Saves the device's system (the running values, else the active kernel) to a stack file.
        /// </summary>
        private void SaveCopyToLocal()
        {
            IKernelWrapper wrapper = _kernelMgr.RunningValuesWrapper ?? _kernelMgr.ActiveKernelWrapper;
            if (wrapper == null)
            {
                return;
            }
            SaveFileDialog dlg = new SaveFileDialog() { Filter = StackFileFilter, FileName = wrapper.TheKernel.SolutionName };
            if (dlg.ShowDialog() == true)
            {
                WriteKernel(wrapper.TheKernel, dlg.FileName);
            }
        }

        private static void WriteKernel(Kernel kernel, string file)
        {
            File.WriteAllBytes(file, Serializer.GenerateSDFForFileSerialization(kernel, ApplicationMajorVersion, ApplicationMinorVersion));
        }

        /// <summary>
        /// Sends the active kernel to the connected device as its system file.
        /// </summary>
        private bool Commit()
        {
            IKernelWrapper active = _kernelMgr.ActiveKernelWrapper;
            if (active == null || !CommunicationManager.Instance.IsConnected())
            {
                return false;
            }
            byte[] sdf = Serializer.GenerateSDFForFileSerialization(active.TheKernel, ApplicationMajorVersion, ApplicationMinorVersion);
            return CommunicationManager.Instance.PushSDF(sdf, active.TheKernel.SolutionName + ".pccm");
        }

        private void NewPreset()
        {
            IKernelWrapper active = _kernelMgr.ActiveKernelWrapper;
            if (active == null)
            {
                return;
            }
            PhysicalRoom room = active.TheKernel.GetSystemRoom();
            Subroom subroom = room.GetSubroom(BaseSubroomID);
            var presetNames = subroom.GetPresetNames();

            AddPresetDlg dlg = new AddPresetDlg(Resources.Default_PresetName + " " + (presetNames.Count + 1), presetNames) { Owner = Application.Current.MainWindow };
            if (dlg.ShowDialog() == true)
            {
                uint audioConfigID = dlg.UseAudioConfiguration ? subroom.GetFirstAudioConfiguration().ID : 0;
                room.AddPreset(BaseSubroomID, dlg.NewPresetName, audioConfigID, dlg.IncludeChannels, dlg.IncludeMatrixCrosspoints);

                // The new preset gets its sidebar entry and opens in the configuration screen.
                _navigation.RebuildSidebarMap(ActiveMiniApp, _kernelMgr);
                NavigationData navData = _navigation.GetPresetNavData(subroom.GetPreset(dlg.NewPresetName).ID);
                if (navData != null)
                {
                    navData.IsSelected = true;
                    OpenView((ViewPayload)navData.payload);
                }
            }
        }
        #endregion

        #region connection
        public void Connect(string address)
        {
            CommunicationManager.Instance.Connect(address, "0", string.Empty, string.Empty);
        }

        /// <summary>
        /// Asks what to do with the device's system, then disconnects; false when the user cancelled.
        /// </summary>
        private bool Disconnect()
        {
            if (!CommunicationManager.Instance.IsConnected())
            {
                return true;
            }
            switch (DisconnectDlg.Show(_kernelMgr.HaveActiveKernelWrapper()))
            {
                case EDisconnectType.Cancel:
                    return false;
                case EDisconnectType.SaveToStack:
                    Commit();
                    break;
                case EDisconnectType.SaveLocal:
                    if (!SaveAsDocument())
                    {
                        return false;
                    }
                    break;
                default:
                    break;
            }
            CommunicationManager.Instance.Disconnect(true);
            return true;
        }

        private void CommManager_StackConnectEvt(bool connectionSuccessful, string stackName, string ipAddress, CommunicationManager.ConnectionErrorType connError)
        {
            if (connectionSuccessful)
            {
                _connectMru.AddDevice(ipAddress, stackName);
            }
        }

        /// <summary>
        /// The device's system has been loaded (after connecting): show it under Control.
        /// </summary>
        private void KernelMgr_RunningValuesWrapperStatusEvt(KernelMgr.RunningValuesWrapperStatus status)
        {
            if (status == KernelMgr.RunningValuesWrapperStatus.Active)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() => ReopenMiniApp(EActiveMiniApp.Control)));
            }
        }

        private void CommManager_StackDisconnectEvt(bool userInitiated)
        {
            _kernelMgr.DeactivateRunningValuesWrapper();
            ReopenMiniApp(_kernelMgr.HaveActiveKernelWrapper() ? EActiveMiniApp.Edit : EActiveMiniApp.Select);
        }

        private void KernelMgr_FailedSDFImportEvent(KernelMgr.FailedToImportSDFReasons importFailureReason, uint wrongFileVersionNumber)
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() => C1MessageBox.Show(Resources.SDFImportFailed, Resources.ErrorDlgTitle)));
        }
        #endregion

        #region locale and shutdown
        private void SetLocale(string cultureName)
        {
            CultureInfo culture = new CultureInfo(cultureName);
            Thread.CurrentThread.CurrentUICulture = culture;
            Resources.Culture = culture;
            _navigation.RebuildNavigationMap();
            _navigation.RebuildSidebarMap(ActiveMiniApp, _kernelMgr);
        }

        /// <summary>
        /// While connected, the user is asked what to do with the device's system first, unless the
        /// program is closing on an unexpected exception.
        /// </summary>
        public bool CanExitApp()
        {
            App app = Application.Current as App;
            if (app != null && app.HandlingUnexpectedException)
            {
                return true;
            }
            return Disconnect();
        }

        public void ShutDown()
        {
            IDisposable view = CurrentView as IDisposable;
            if (view != null)
            {
                view.Dispose();
            }
            _appStateManager.PrepareToShutdown();
            CommunicationManager.Instance.StackConnectEvt -= CommManager_StackConnectEvt;
            CommunicationManager.Instance.StackDisconnectEvt -= CommManager_StackDisconnectEvt;
            if (_kernelMgr.ActiveKernelWrapper != null)
            {
                _kernelMgr.ActiveKernelWrapper.PrepareToShutdown();
            }
            _kernelMgr.DeactivateRunningValuesWrapper();
            CommunicationManager.Instance.ShutDown();
        }
        #endregion
    }
}
