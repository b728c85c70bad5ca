/*
 * Prepares the lists a property-action dialog chooses from: the routable channels in a subroom,
 * the output pull-down GPIO pins, and the public properties of the chosen channel's wrapper type.
 * The constructor fills ChannelList and GPIOList once from the kernel and the subroom.
 * ChannelPropertyList stays null until SelectedChannel is set to a channel of a new type, when
 * reflection rebuilds it and the change is announced. Only wrapper properties that carry a
 * DisplayNameAttribute are offered.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Documents;
using Common;
using Common.Interfaces;
using static Common.Utahsystem;
using ConfigurationView.Properties;
using GRCommon.Interfaces;
using Model;
using ModelWrappers;
using RoomRWrappers;
using ViewModelSupport;

namespace ConfigurationView.ViewModel
{
    class AddEditPropertyActionDlgVM : ViewModelBase
    {
        #region private vars

        private Kernel _kernel;
        private Subroom _subroom;
        private Common.Interfaces.IRoutable _selectedChannel;
        private GPIOPin _selectedGPIO;
        private PropertyInfo _selectedChannelProperty;
        #endregion private vars

        #region properties

        public ObservableCollection<Common.Interfaces.IRoutable> ChannelList { get; set; }

        public Common.Interfaces.IRoutable SelectedChannel
        {
            get { return _selectedChannel; }
            set
            {
                // Starting from None means the first non-null channel triggers a rebuild, unless
                // its own type is None.
                RoutableType originalType = RoutableType.None;
                if (_selectedChannel != null)
                {
                    originalType = _selectedChannel.RoutableType;
                }
                _selectedChannel = value;
                // For example, changing from one Microphone to another keeps the property list and
                // raises nothing, while changing from a Microphone to an OutputGR rebuilds it;
                // setting null raises nothing and leaves the old list.
                if(_selectedChannel != null && _selectedChannel.RoutableType != originalType)
                {
                    BuildChannelPropertyList();
                    // The list is replaced rather than changed in place, so bindings need this
                    // notification to pick up the new collection.
                    this.RaisePropertyChanged("ChannelPropertyList");
                    this.RaisePropertyChanged("SelectedChannel");
                }
            }
        }

        public bool OK_Enable
        {
            get
            {
                return false;
            }
        }
        public ObservableCollection<PropertyInfo> ChannelPropertyList { get; set; }
        public ObservableCollection<string> ComparatorList { get; set; }
        public ObservableCollection<GPIOPin> GPIOList { get; set; }


        public GPIOPin SelectedGPIO
        {
            get { return _selectedGPIO; }
            set
            {
                _selectedGPIO = value;
                RaisePropertyChanged("SelectedGPIO");
            }
        }

        public PropertyInfo SelectedChannelProperty
        {
            get { return _selectedChannelProperty; }
            set
            {
                _selectedChannelProperty = value;

                RaisePropertyChanged("SelectedChannelProperty");
            }
        }
        #endregion properties

        #region constructor
        public AddEditPropertyActionDlgVM(Kernel kernel, Subroom subroom)
        {
            // Both fields must be set before the list builders run, because the builders read
            // them.
            _kernel = kernel;
            _subroom = subroom;
            BuildChannelList();
            BuildGPIOList();
        }
        #endregion constructor



        #region private functions
        private void BuildChannelList()
        {
            // Logical components come first, then display power resources, then camera preset
            // resources.
            List<Common.Interfaces.IRoutable> chs = new List<Common.Interfaces.IRoutable>(_kernel.GetSystemRoom().GetLogicalComponentsForSubroom(_subroom.SubroomID, LogicalComponentType.None));

            chs.AddRange(_subroom.GetDeviceResources(DeviceResourceType.DisplayPowerBase));
            chs.AddRange(_subroom.GetDeviceResources(DeviceResourceType.CameraPresetBase));
            ChannelList = new ObservableCollection<Common.Interfaces.IRoutable>(chs);
        }
        private void BuildGPIOList()
        {
            List<GPIOPin> pins = new List<GPIOPin>(_kernel.GetGPIOPinsOfType(GPIOPinType.OutputPullDown));
            // Sort receives the comparison method as a Comparison delegate; List.Sort is not
            // stable, but the comparison returns a tie only for pins with the same port and pin
            // number.
            if (pins.Count > 0)
            {
                // Sort by Port and then PinNumber
                pins.Sort(OrderByPortNumber);
            }
            GPIOList = new ObservableCollection<GPIOPin>(pins);
        }

        private void BuildChannelPropertyList()
        {
            List<PropertyInfo> props = new List<PropertyInfo>();
            // Only Microphone and OutputGR channels yield properties, and any other type leaves an
            // empty list.
            if (_selectedChannel.RoutableType == RoutableType.Microphone)
            {
                props = new List<PropertyInfo>(typeof(RoomRWrappers.WBasicMicrophone).GetProperties(BindingFlags.Instance | BindingFlags.Public));
            }
            else if(_selectedChannel.RoutableType == RoutableType.OutputGR)
            {
                props = new List<PropertyInfo>(typeof(RoomRWrappers.WOutputGR).GetProperties(BindingFlags.Instance | BindingFlags.Public));

            }
            // Walking backwards lets RemoveAt drop items without shifting the entries still to be
            // visited.
            for(var i=props.Count-1; i>=0; i--)
            {
                var attrib = props[i].GetCustomAttributes(true);
                // A property with no DisplayNameAttribute is dropped, so adding that attribute to
                // a wrapper property makes the property appear here.
                if(props[i].GetCustomAttributes(typeof(DisplayNameAttribute),true).Count()==0)
                {
                    props.RemoveAt(i);
                }
            }
            ChannelPropertyList = new ObservableCollection<PropertyInfo>(props);
        }

        /// <summary>
        /// Port "A" comes first, then the other ports in ordinal order; within a port pins sort
        /// by PinNumber. Equal pins return 0.
        /// </summary>
        private int OrderByPortNumber(GPIOPin pin1, GPIOPin pin2)
        {
            // Pairs on the same port, including two pins on port A, go to the pin comparison; for
            // example, ports "C", "A" and "B" sort as A, B, C, and pins 3 and 1 on port B sort as
            // 1, 3.
            if (pin1.Port != pin2.Port)
            {
                if (pin1.Port == "A")
                    return -1;
                if (pin2.Port == "A")
                    return 1;
                return string.CompareOrdinal(pin1.Port, pin2.Port);
            }
            else
            {
                if (pin1.PinNumber < pin2.PinNumber)
                    return -1;
                if (pin1.PinNumber > pin2.PinNumber)
                    return 1;
                return 0;
            }
        }
        #endregion private functions
    }
}
