using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Model;
using Common;
using static Common.Utahsystem;
using Common.Dialogs;
using SystemView.Properties;
using SystemView.View;
using GRCommon;
using ViewModelSupport;


namespace SystemView.ViewModel
{
    /// <summary>
    /// Lists the mic, line output and Dante channels of the room so they can be renamed, keeping a
    /// list of names already in use to check new names against.
    /// </summary>
    public class ChannelVM : ViewModelBase
    {
        #region Constructors

        public ChannelVM(Kernel kernel)
        {
            _kernel = kernel;

            // Get the system room
            _sysRoom = _kernel.GetSystemRoom();

            // Get the devices by stack order
            List<Device> devices = _kernel.GetAllDevicesByStackOrder();

            // Get the mic and output connector info of the first device
            _micConnectorInfoObjs = _kernel.GetConnectorInfoObjects(devices[0].ID, Common.Devices.DeviceInfo.ConnectorType.Microphone);
            // Connector info comes only from the first device in stack order, so at least one
            // device must exist or devices[0] throws.
            _outputConnectorInfoObjs = _kernel.GetConnectorInfoObjects(devices[0].ID, Common.Devices.DeviceInfo.ConnectorType.LineOutput);
            // A GreenRiver's outputs are on LineOutputGR connectors (none on other devices)
            _outputConnectorInfoObjs.AddRange(_kernel.GetConnectorInfoObjects(devices[0].ID, Common.Devices.DeviceInfo.ConnectorType.LineOutputGR));

            // Get a list of file name and the component names to check for naming conflicts.
            _compareNameList = Utilities.GetEPAFileNameConflictList(_kernel);

            // Keep the name conflict list current when a component is renamed
            _sysRoom.PhysicalComponentRenamed += new PhysicalRoom.PhysicalComponentRenamedDelegate(sysRoom_PhysicalComponentRenamedHandler);
            // Get all the physical components
            _allPhysComps = _sysRoom.GetAllPhysicalComponents();

            // Get a list of all the Microphone and Output physical components (a GreenRiver's
            // built-in mics are BasicMicrophones, its outputs OutputGRs)
            List<PhysicalComponent> micPhysComps = _allPhysComps.Where(physComp => physComp.PhysicalComponentType == PhysicalComponentType.Microphone || physComp.PhysicalComponentType == PhysicalComponentType.BasicMicrophone).ToList();
            List<PhysicalComponent> outputPhysComps = _allPhysComps.Where(physComp => physComp.PhysicalComponentType == PhysicalComponentType.Output || physComp.PhysicalComponentType == PhysicalComponentType.OutputGR).ToList();

            _micsDictionary = new Dictionary<uint,PhysicalComponent>();
            _outputsDictionary = new Dictionary<uint, PhysicalComponent>();

            // Add the Microphone and Output Physical Components to the dictionary.
            foreach (PhysicalComponent pc in micPhysComps)
            {
                // Dictionary.Add throws on a repeated ID, so component IDs must be unique within
                // each type.
                _micsDictionary.Add(pc.ID, pc);
            }
            foreach (PhysicalComponent pc in outputPhysComps)
            {
                _outputsDictionary.Add(pc.ID, pc);
            }

            // Must run after the dictionaries are filled, because it looks each connector up by ID
            // and a missing ID throws KeyNotFoundException.
            LoadChannelObjectLists();
        }

        #endregion

        #region Properties

        public ICommand RenameMultipleCommand
        {
            get
            {
                if (_renameMultipleCmd == null)
                {
                    _renameMultipleCmd = new RelayCommand(param => RenameMultipleCmdHandler(), param => true);
                }

                return _renameMultipleCmd;
            }
        }

        public List<ChannelInfoObj> MicList
        {
            get { return _micList; }
        }

        public List<ChannelInfoObj> OutputList
        {
            get { return _outputList; }
        }

        public List<ChannelInfoObj> DanteInputChannels
        {
            get { return _danteInputs; }
        }

        public List<ChannelInfoObj> DanteOutputChannels
        {
            get { return _danteOutputs; }
        }

        public List<string> CompareNameList
        {
            get { return _compareNameList; }
        }

        #endregion

        #region Methods - commands

        private void RenameMultipleCmdHandler()
        {
            // Ask the user which items they want to rename
            RenameMultipleDlg renameMultDlg = new RenameMultipleDlg(Resources.Microphone, Resources.LineOutput, "", "");

            renameMultDlg.RenameMultipleReq += RenameMultipleResultsHandler;
            renameMultDlg.Owner = Application.Current.MainWindow;
            renameMultDlg.ShowDialog();
        }
        
        private void RenameMultipleResultsHandler(RenameMultipleDlg.RenameItemType itemType, string name, int nameIndex, bool useUnderscoreInName, Window renameDlg)
        {
            // Dante inputs are the fallback if the item type matches no case.
            List<ChannelInfoObj> chanList = _danteInputs;
            
            // Setup for looping through the device items
            switch (itemType)
            {
                case RenameMultipleDlg.RenameItemType.First:
                    chanList = _micList;
                    break;
                case RenameMultipleDlg.RenameItemType.Second:
                    chanList = _outputList;
                    break;
                case RenameMultipleDlg.RenameItemType.Third:
                    chanList = _danteInputs;
                    break;
                case RenameMultipleDlg.RenameItemType.Fourth:
                    chanList = _danteOutputs;
                    break;
            }

            // Names are numbered upward from nameIndex in list order; for example "Mic", 1 and an
            // underscore give Mic_1, Mic_2, Mic_3 for three channels.
            int tempIndex = nameIndex;

            // The conflict list is fetched again here instead of using _compareNameList, so the
            // check sees the kernel's current names.
            List<string> _blackList = Utilities.GetEPAFileNameConflictList(_kernel);
            string underscore = useUnderscoreInName ? "_" : "";

            // Every generated name is checked before any rename, so a single clash leaves the
            // whole list unchanged and the dialog stays open.
            foreach (var chan in chanList)
            {
                if (_blackList.Contains(name + underscore + tempIndex++))
                {
                    // tempIndex has already been incremented by the check, so subtracting 1 gives
                    // the number that clashed.
                    C1MessageBox.Show(Resources.ExistingNameErrMsg + name + underscore + (tempIndex - 1) + "\n" + Resources.NameErrorPleaseChooseDifferent,
                                                    Resources.NamingError, MessageBoxButton.OK, MessageBoxImage.Stop);
                    return;
                }
            }

            // Reset so the rename pass produces the same names that were just checked.
            tempIndex = nameIndex;

            // Rename the devices
            foreach (var chan in chanList)
            {
                // update name in master
                /// triggers bound to the channel and name properties - updated the view model and UI vew - changed in the system view
                chan.Name = name + underscore + tempIndex++;
            }

            //Update lists
            LoadChannelObjectLists();


            renameDlg.Close();

            // causes UI to re-send bound commands after name change
            RaisePropertyChanged(string.Empty);
        }

        private void LoadChannelObjectLists()
        {
            _micList = new List<ChannelInfoObj>();

            // Add all the mic items to a list - gets info for Room view, and device view tab.
            foreach (Kernel.ConnectorInfoObj conInfoObj in _micConnectorInfoObjs)
            {
                _micList.Add(new ChannelInfoObj(_kernel, _sysRoom, conInfoObj, _micsDictionary[conInfoObj.ID]));
            }

            _outputList = new List<ChannelInfoObj>();
            
            // Add all the output items to a list - gets info for Room view, and device view tab.
            foreach (Kernel.ConnectorInfoObj conInfoObj in _outputConnectorInfoObjs)
            {
                _outputList.Add(new ChannelInfoObj(_kernel, _sysRoom, conInfoObj, _outputsDictionary[conInfoObj.ID]));
            }

            // Generate a list of Dante-enabled inputs  
            _danteInputs = new List<ChannelInfoObj>();
            _danteOutputs = new List<ChannelInfoObj>();

            // Third tab: This is a merged collection holding all the Dante inputs & outputs
            //                 - gets info for Dante view tab
            List<PhysicalComponent> danteInputComponents = _allPhysComps.Where(physComp => physComp.PhysicalComponentType == PhysicalComponentType.DanteLineInput)
                                                               .OrderBy(physComp => physComp.DanteConnectorNum)
                                                               .ThenBy(physComp => physComp.DanteIndex)
                                                               .ToList();

            List<PhysicalComponent> danteOutputComponents = _allPhysComps.Where(physComp => physComp.PhysicalComponentType == PhysicalComponentType.DanteOutput)
                                                               .OrderBy(physComp => physComp.DanteConnectorNum)
                                                               .ThenBy(physComp => physComp.DanteIndex)
                                                               .ToList();

            foreach (PhysicalComponent danteInputComponet in danteInputComponents)
            {
                // Dante channels have no connector info, so ConnectorName throws for these objects
                // and must not be bound for them.
                _danteInputs.Add(new ChannelInfoObj(_kernel, _sysRoom, null, danteInputComponet));
            }

            foreach (PhysicalComponent danteOutputComponet in danteOutputComponents)
            {
                _danteOutputs.Add(new ChannelInfoObj(_kernel, _sysRoom, null, danteOutputComponet));
            }
        }

        /// <summary>
        /// Fired after a rename of a component has been done.
        /// </summary>
        /// <param name="oldPhysicalComponentName">Name replaced.</param>
        /// <param name="newPhysicalComponentName">New component name.</param>
        private void sysRoom_PhysicalComponentRenamedHandler(string oldPhysicalComponentName, string newPhysicalComponentName)
        {
            // Remove the old name
            _compareNameList.Remove(oldPhysicalComponentName);
            
            // Add the new name
            _compareNameList.Add(newPhysicalComponentName);
        }

        #endregion

        #region Methods

        public void PrepareToDispose()
        {
            // Must be called before the view model is dropped, or the room's event keeps it alive
            // and its handler keeps running.
            _sysRoom.PhysicalComponentRenamed -= new PhysicalRoom.PhysicalComponentRenamedDelegate(sysRoom_PhysicalComponentRenamedHandler);
        }

        #endregion

        #region Inner Class ChannelInfoObj

        public class ChannelInfoObj
        {
            #region Constructors

            public ChannelInfoObj(Kernel kernel, PhysicalRoom sysRoom, Kernel.ConnectorInfoObj conInfoObj, PhysicalComponent physComp)
            {
                _kernel = kernel;
                _sysRoom = sysRoom;
                _conInfoObj = conInfoObj;
                _physComp = physComp;
            }

            #endregion

            #region Properties

            // get the connector name - this is not editable so no need for a set.
            public string ConnectorName
            {
                get
                {
                    return _conInfoObj.ConnectorName;
                }
            }

            // This just like the above properties is bound to the UI high level grid.
            public string DanteConnector
            {
                get
                {
                    return _physComp.DanteConnectorNum.ToString();
                }
            }

            // This just like the above properties is bound to the UI high level grid.
            public string DanteIndex
            {
                get
                {
                    return _physComp.DanteIndex.ToString();
                }
            }

            public string PhysCompName
            {
                get
                {
                    return _physComp.Name;
                }
            }

            public string Name
            {
                get
                {
                    return _physComp.Name;
                }

                set
                {
                    // An empty name is ignored; all other names are passed to the room without a
                    // duplicate check here.
                    if (value == string.Empty)
                    {
                        return;
                    }

                    _sysRoom.RenamePhysicalComponent(_physComp.ID, value, false);
                }
            }

            #endregion

            #region Private Data

            Kernel.ConnectorInfoObj _conInfoObj;

            PhysicalComponent _physComp;
            PhysicalRoom _sysRoom;
            Kernel _kernel;

            #endregion
        }

        #endregion

        #region Private data

        Kernel _kernel;

        PhysicalRoom _sysRoom;
        List<PhysicalComponent> _allPhysComps;

        List<Kernel.ConnectorInfoObj> _micConnectorInfoObjs;
        List<Kernel.ConnectorInfoObj> _outputConnectorInfoObjs;

        List<ChannelInfoObj> _micList;
        List<ChannelInfoObj> _outputList;
        List<ChannelInfoObj> _danteInputs;
        List<ChannelInfoObj> _danteOutputs;

        Dictionary<uint, PhysicalComponent> _micsDictionary;
        Dictionary<uint, PhysicalComponent> _outputsDictionary;

        RelayCommand _renameMultipleCmd;
        
        List<string> _compareNameList;

        #endregion
    }
}
