/*
 * Builds a new Kernel for a new document and exposes its solution name, author, version and
 * description for binding, together with their length limits, plus a device type choice and a
 * device name. The cancel command clears the kernel and the finish command adds the chosen device
 * to it; both then raise RequestClose, so a listener can tell the outcome by whether Kernel is
 * null. Finishing is only allowed while the document name is not an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AppFramework.Properties;
using Common.Devices;
using Model;
using Model.Data;
using ViewModelSupport;

namespace AppFramework.ViewModel
{
    public class NewDocumentVM : ViewModelBase
    {
        private Dictionary<string, DeviceInfo.ProductID> _deviceTypesDictionary;
        private Kernel _kernel;
        private int _selectedDeviceTypeIndex = 0;

        public NewDocumentVM()
        {
            // The kernel exists from construction on; every getter except DocumentName
            // dereferences it without a null check.
            _kernel = new Kernel(false, Kernel.UtahMode.GreenRiver);
            _kernel.SolutionName = Resources.Default_SolutionName;
            Author = Environment.UserName;
            _deviceTypesDictionary = DeviceFactory.GetDeviceTypesDictionary(false);
            // Device type names are listed in the dictionary's key order; SelectedDeviceTypeIndex
            // indexes this list, and FinishDocumentCreation maps the chosen name back through the
            // same dictionary.
            DeviceTypeList = _deviceTypesDictionary.Keys.ToList();
            // Preselects the third name in key order; the setter does no range check on the index.
            SelectedDeviceTypeIndex = 2;
            MaxDeviceNameLength = Common.Utahsystem.MAX_DEVICE_NAME_LENGTH;
            DeviceName = Resources.Default_DeviceName;
        }

        public Kernel Kernel { get { return _kernel; } }

        public string DocumentName 
        { 
            get
            {
                // The null check covers the state after CancelDocumentCreation has cleared the
                // kernel.
                if (_kernel != null)
                {
                    return _kernel.SolutionName;
                }
                return null;
            }
            set
            {
                _kernel.SolutionName = value;
                // Raising IsDocumentNameBlank lets bindings and the finish command's can-execute
                // check see the new blank state; the setter itself does not guard against a null
                // kernel.
                RaisePropertyChanged("IsDocumentNameBlank");
            }
        }

        public int DocumentNameLength { get { return Common.Utahsystem.MAX_SOLUTION_NAME_LEN; } }

        /// <summary>
        /// Only an empty string counts as blank, so a null name does not block finishing.
        /// </summary>
        public bool IsDocumentNameBlank { get { return DocumentName == ""; } }

        public string Author
        {
            get { return _kernel.Author; }
            set { _kernel.Author = value; } 
        }

        public int AuthorLength { get { return Common.Utahsystem.MAX_AUTHOR_NAME_LEN; } }

        public string MajorVersion
        {
            get { return Kernel.MajorVersion; }
            set { Kernel.MajorVersion = value; }
        }

        public int MajorVersionLength { get { return Common.Utahsystem.MAX_MAJOR_VERSION_LEN; } }

        public string MinorVersion
        {
            get { return Kernel.MinorVersion; }
            set { Kernel.MinorVersion = value; }
        }

        public int MinorVersionLength { get { return Common.Utahsystem.MAX_MINOR_VERSION_LEN; } }

        public string Description
        {
            get { return Kernel.Description; }
            set { Kernel.Description = value; }
        }

        public int DescriptionLength { get { return Common.Utahsystem.MAX_DESCRIPTION_LEN; } } 
        
        public List<string> DeviceTypeList { get; private set; }

        public bool HasDanteCard256 { get; set; }

        public bool HasRedundantDevice { get; set; }
        
        public int SelectedDeviceTypeIndex
        {
            get
            {
                return _selectedDeviceTypeIndex;
            }
            set
            {
                // The value is stored without any change notification; the comparison only skips
                // same-value writes.
                if(value != _selectedDeviceTypeIndex)
                {
                    _selectedDeviceTypeIndex = value;
                }
            }
        }

        public int MaxDeviceNameLength { get; private set; }

        public string DeviceName { get; set; }


        // Event that gets fired when we request to close the window
        // This tells the View to close itself
        public event EventHandler RequestClose;
        private void OnRequestClose()
        {
            // Copying the delegate to a local keeps the null check and the call on the same
            // handler list.
            EventHandler handler = this.RequestClose;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private bool AreAllFieldsValid()
        {
            return !IsDocumentNameBlank;
        }

        private Common.RelayCommand _cancelCommand;

        public System.Windows.Input.ICommand CancelCommand
        {
            get
            {
                if (_cancelCommand == null)
                {
                    // Cancel is always executable.
                    _cancelCommand = new Common.RelayCommand(param => this.CancelDocumentCreation(), param => true);
                }
                return _cancelCommand;
            }
        }

        private void CancelDocumentCreation()
        {
            // Clearing the kernel makes NewDocument.Result null, so the dialog closes with
            // DialogResult false.
            _kernel = null;
            this.OnRequestClose();
        }

        private Common.RelayCommand _finishCommand;

        public System.Windows.Input.ICommand FinishCommand
        {
            get
            {
                if (_finishCommand == null)
                {
                    // The can-execute delegate reads CanFinish each time it is queried, so it
                    // follows the current document name.
                    _finishCommand = new Common.RelayCommand(param => this.FinishDocumentCreation(), param => CanFinish);
                }
                return _finishCommand;
            }
        }

        private bool CanFinish { get { return AreAllFieldsValid(); } }

        private void FinishDocumentCreation()
        {
            // The stack takes the solution name as entered.
            _kernel.StackName = _kernel.SolutionName;
            // The selected index gives a device type name, which the dictionary turns into a
            // ProductID; that product is added under DeviceName.
            _kernel.AddDevice(_deviceTypesDictionary[DeviceTypeList[SelectedDeviceTypeIndex]], DeviceName, 0);
            
            if(this.HasDanteCard256)
            {
                // The card goes to the first device in stack order.
                var devices = _kernel.GetAllDevicesByStackOrder();
                _kernel.AddDeviceCard(devices[0].ID, DeviceCardInfo.DeviceCardType.DanteCard256, 0);
            }

            if (this.HasRedundantDevice)
            {
                _kernel.HasRedundantGRDevice = true;
            }

            // The kernel is still set here, so NewDocument.Result is non-null and the dialog
            // closes with DialogResult true.
            this.OnRequestClose();
        }
    }
}
