/*
 * Presents a component group as a named group property source with a bindable live-status flag.
 * The constructor copies the group's ID and name and resolves each member ID, in MemberIDs order,
 * to a channel through the physical room and config. This is the same lookup a single-channel
 * source uses. GroupName and GroupID are read-only after that, and Channels returns the collection
 * built here, which PropertyBaseVM keeps and iterates.
 */
using PropertyChannels.Enumerations;
using PropertyChannels.Helpers;
using PropertyChannels.Interfaces;
using Model;
using System;
using System.Collections.ObjectModel;

using RoomRWrappers.Interfaces;
using ViewModelSupport;

namespace PropertyChannels.ViewModel
{
    public class PropertyListGroupVM : ViewModelBase, IPropertyGroup
    {
        #region Fields
        private ObservableCollection<IWChannel> _channels;
        private bool _liveStatus;
        private string _groupName;
        private uint _groupID;
        #endregion

        #region Constructor
        public PropertyListGroupVM(PhysicalRoom physicalRoom, Config config, ComponentGroup group)
        {
            _groupID = group.ID;
            _groupName = group.Name;
            _channels = new ObservableCollection<IWChannel>();

            foreach (uint id in @group.MemberIDs)
            {
                _channels.Add(config.GetPropertyObject(physicalRoom.GetIRoutableObject(id)));
            }
        }
        #endregion

        #region Interface
        public ObservableCollection<IWChannel> Channels
        {
            get { return _channels; }
        }

        public String GroupName
        {
            get { return _groupName; }
        }

        public uint GroupID
        {
            get
            {
                return _groupID;
            }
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
