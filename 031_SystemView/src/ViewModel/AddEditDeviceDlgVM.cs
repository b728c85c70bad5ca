using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Common.Interfaces;
using ViewModelSupport;
using Model;
using Model.Data;

namespace SystemView.ViewModel
{
    public class AddEditDeviceDlgVM : ViewModelBase, IDialogVM
    {             
        /// <summary>
        /// A deviceID of 0 means add mode; any other value is treated as an existing device and is
        /// looked up in the kernel, so it must be a valid ID.
        /// </summary>
        public AddEditDeviceDlgVM(Kernel kernel, uint deviceID = 0)
        {
            _kernel = kernel;
            _deviceID = deviceID;
            var devIDs = kernel.GetDeviceIDs();

            // Add mode shows the type drop-down; edit mode shows the fixed type name instead,
            // because an existing device's type is not changed here.
            if (_deviceID == 0)
            {
                IsDeviceTypeDropDownVisible = Visibility.Visible;
                IsDeviceTypeTextBlockVisible = Visibility.Collapsed;
            }
            else
            {
                IsDeviceTypeDropDownVisible = Visibility.Collapsed;
                IsDeviceTypeTextBlockVisible = Visibility.Visible;
            }

            _deviceTypesDictionary = DeviceFactory.GetDeviceTypesDictionary(false);
            DeviceTypeList = _deviceTypesDictionary.Keys.ToList();
            // Device names are limited to 15 characters; the view is expected to bind this as the
            // text box maximum.
            MaxDeviceNameLength = 15;

            if (_deviceID == 0)
            {
                AddEditDlgTitle = SystemView.Properties.Resources.AddDeviceDlgTitle;
            }
            else
            {
                AddEditDlgTitle = SystemView.Properties.Resources.EditDeviceDlgTitle;
                Device device = _kernel.GetDevice(deviceID);
                DeviceTypeName = device.DeviceTypeName;
                DeviceName = device.Name;
            }

            // Always starts on the first type in the list, in both modes.
            SelectedDeviceTypeIndex = 0;
        }

        /// <summary>
        /// common dialog close event handler
        /// </summary>
        public event EventHandler RequestClose;
        /// <summary>
        /// handle dialog close request from View
        /// </summary>
        private void OnRequestClose()
        {
            var handler = RequestClose;

            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
      
        /// <summary>
        /// OK button handler
        /// 
        /// Renames the device when editing an existing one, then closes the dialog.
        /// </summary>
        public void OnOK()
        {

            //
            //trim whitespace from client UI - device name enterted
            //
            DeviceName = (DeviceName ?? string.Empty).Trim();

            // Only edit mode writes anything back; in add mode OK just closes and leaves creation
            // to whoever handles RequestClose.
            if (_deviceID > 0)
            {
                var device=_kernel.GetDevice(_deviceID);
                device.Name = DeviceName;
                // The DID is reset to 0 whenever the device is renamed.
                device.DID = 0;
            }

            OnRequestClose();
        }

        public string DeviceName { get; set; }

        public List<string> DeviceTypeList { get; private set; }

        public string AddEditDlgTitle { get; private set; }

        /// <summary>
        /// Gets the name of the device type.
        /// </summary>
        /// <value>The name of the device type.</value>
        public string DeviceTypeName { get; private set; }

        /// <summary>
        /// Gets the max length of the device name.
        /// </summary>
        /// <value>The max length of the device name.</value>
        public int MaxDeviceNameLength
        {
            get;
            private set;
        }

        /// <summary>
        /// Sets visibility of drop down combobox for device type.
        /// </summary>
        /// <value>The device type drop down visible.</value>
        public Visibility IsDeviceTypeDropDownVisible { get; private set; }

        /// <summary>
        /// Sets Visibility of textblock that displays the name of the device type when dialog displayed in rename mode.
        /// </summary>
        /// <value>TextBlock visibility.</value>
        public Visibility IsDeviceTypeTextBlockVisible { get; private set; }

        int _selectedDeviceTypeIndex;
        public int SelectedDeviceTypeIndex
        {
            get { return _selectedDeviceTypeIndex; }
            set
            {
                // Setting the same index again is ignored, and no change notification is raised
                // either way.
                if (value != _selectedDeviceTypeIndex)
                {
                    _selectedDeviceTypeIndex = value;
                }
            }
        }        

        #region declarations

        Kernel _kernel;
        uint _deviceID;
        Dictionary<string, Common.Devices.DeviceInfo.ProductID> _deviceTypesDictionary;

        #endregion
    }
}
