/*
 * Backs the home screen by exposing the active kernel's solution details and a list of device view
 * models sorted by OrderIndex, plus two commands that open modal dialogs. The edit-settings dialog
 * reports back through an event, and its handler writes the five fields into the kernel and raises
 * change notifications. The device-properties dialog is followed by a rebuild of the device list.
 * Card queries, the properties dialog and renaming all act on the first device in the sorted list.
 */
namespace SystemView.ViewModel
{
	using Common;
	using KernelManager;
	using Model;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using ViewModelSupport;
    using SystemView.View;
	using GRCommon.Interfaces;

	public class HomeScreenVM : ViewModelBase
	{
		/// <summary>
		/// Taken once from the active kernel wrapper at construction; every property reads it live
		/// instead of caching values.
		/// </summary>
		private Kernel _kernel;
		private RelayCommand _editSolutionInfoCommand;
		private ObservableCollection<DeviceVM> _devices;
		private RelayCommand _devicePropertiesCommand;

		public HomeScreenVM(IMainVM mainWindowInterface, KernelMgr kernelMgr)
		{
			 _kernel = kernelMgr.ActiveKernelWrapper.TheKernel;
			_devices = new ObservableCollection<DeviceVM>();
			InitDeviceList();
		}

		public ICommand EditSolutionInfoCommand
		{
			get
			{
				// Created on first access and reused; the can-execute predicate returns true, so
				// the command is always enabled.
				if (_editSolutionInfoCommand == null)
				{
					_editSolutionInfoCommand = new RelayCommand((param) =>
					{
						EditSolutionSettings();
					},
					(param) =>
					{
						return true;
					});
				}

				return _editSolutionInfoCommand;
			}
		}
		public ICommand DevicePropertiesCommand
		{
			get
			{
				if (_devicePropertiesCommand == null)
				{
					_devicePropertiesCommand = new RelayCommand((param) =>
					{
						DevicePropertiesDlg();
					},
					(param) =>
					{
						return true;
					});
				}

				return _devicePropertiesCommand;
			}
		}

		public string SolutionName
		{
			get
			{
				return _kernel.SolutionName;
			}
		}
		public string Author
		{
			get
			{
				return _kernel.Author;
			}
		}
		public string MajorVersion
		{
			get
			{
				return _kernel.MajorVersion;
			}
		}
		public string MinorVersion
		{
			get
			{
				return _kernel.MinorVersion;
			}
		}
		public string Description
		{
			get
			{
				return _kernel.Description;
			}
		}

        public ObservableCollection<DeviceVM> DeviceList
        {
            get
            {
                return _devices;
            }
        }

        /// <summary>
        /// Checks slot 0 of the first device in the sorted list; an empty device list makes the
        /// indexer throw ArgumentOutOfRangeException.
        /// </summary>
        public bool HasDanteCard
        {
            get
            {
                return _kernel.HasDeviceCardInSlot(_devices[0].ID, 0);
            }
        }

        public string DeviceCardName
        {
            get
            {
                // Maps the card type in slot 0 of the first device to a display label; any type
                // not listed yields an empty string.
                switch (_kernel.GetCardType(_devices[0].ID, 0))
                {
                    case Common.Devices.DeviceCardInfo.DeviceCardType.DanteCard256:
                        return "Dante (256 Channels)";

                    case Common.Devices.DeviceCardInfo.DeviceCardType.DanteCard128:
                        return "Dante (128 Channels)";

                    case Common.Devices.DeviceCardInfo.DeviceCardType.DanteCard64:
                        return "Dante (64 Channels)";

                    default:
                        return "";
                }
            }
        }

		private void EditSolutionSettings()
		{
			var vm = new EditSolutionSettingsDlg(_kernel.SolutionName, _kernel.Author, _kernel.MajorVersion,
				_kernel.MinorVersion, _kernel.Description);
			// Subscribing before ShowDialog lets the handler receive results raised while the
			// modal dialog is open.
			vm.UpdateSolutionInfo += EditSolutionSettingsDlgResultsHandler;
			vm.Owner = Application.Current.MainWindow;
			vm.ShowDialog();
		}

		private void EditSolutionSettingsDlgResultsHandler(string solutionName, string authorName, string majorVersion, string minorVersion, string description)
		{
			_kernel.SolutionName = solutionName;
			_kernel.Author = authorName;
			_kernel.MajorVersion = majorVersion;
			_kernel.MinorVersion = minorVersion;
			_kernel.Description = description;

			// The getters read straight from the kernel, so these notifications are how bound
			// views learn of the new values.
			this.RaisePropertyChanged("SolutionName");
			this.RaisePropertyChanged("Author");
			this.RaisePropertyChanged("MajorVersion");
			this.RaisePropertyChanged("MinorVersion");
			this.RaisePropertyChanged("Description");
		}

		/// <summary>
		/// Builds one DeviceVM per kernel device ID and sorts by OrderIndex; for example, devices
		/// with OrderIndex 2, 0, 1 end up ordered 0, 1, 2, so index 0 always holds the lowest
		/// OrderIndex, and OrderBy keeps kernel order for ties.
		/// </summary>
		private void InitDeviceList()
		{
            _devices.Clear();
			var devicesIds = _kernel.GetDeviceIDs();

            Device device;
			var orderedDevices = new List<DeviceVM>();

			foreach (var devicesId in devicesIds)
			{
				device = _kernel.GetDevice(devicesId);
				orderedDevices.Add(new DeviceVM(_kernel, device));
			}

			// Assigns a new collection rather than refilling the old one, so after construction
			// callers must raise PropertyChanged for DeviceList or bindings keep showing the old
			// instance.
			_devices = new ObservableCollection<DeviceVM>(orderedDevices.OrderBy(deviceVM => deviceVM.OrderIndex).ToList());
		}

        private void DevicePropertiesDlg()
        {
			Device device;
			
			// The dialog edits the kernel Device behind the first listed device.
			device = _kernel.GetDevice(_devices[0].ID);
            DevicePropertiesDlg newWindow = new DevicePropertiesDlg();
			DevicePropertiesDlgVM newVM = new DevicePropertiesDlgVM(device);
            newWindow.DataContext = newVM;
            newWindow.Owner = Application.Current.MainWindow;
            newWindow.ShowDialog();

            // Rebuilt after the modal dialog closes so the list reflects device changes made in
            // it.
            InitDeviceList();
            this.RaisePropertyChanged("DeviceList");
        }

		/// <summary>
		/// Renames the first listed device when the kernel returns it, then rebuilds and
		/// republishes the list; a null device leaves everything unchanged.
		/// </summary>
		private void RenameDlgResultsHandler(string newItemName)
		{
			Device device;

			device = _kernel.GetDevice(_devices[0].ID);
			if(device != null)
			{
				device.Name = newItemName;

				InitDeviceList();
				this.RaisePropertyChanged("DeviceList");
			}
		}
	}
}
