/*
 * Turns a property source (a single channel, a named group or an ad-hoc channel list) into a
 * bindable view model whose commands act on all of its channels at once. The constructor
 * classifies the source by interface and fills _channels, and the overload then pushes edit mode
 * and runtime-edit permission down to every channel. Copy, paste, reset-to-default and
 * apply-reference commands loop over _channels. The exception is a group outside Normal edit mode,
 * which is driven through its first channel after temporarily giving it the group's name, and when
 * applying a reference also the group's ID. After changes the view model raises a notification
 * with an empty name so bound views reread every property, and ChannelComparer orders the
 * reference list by channel name.
 */
using PropertyChannels.Enumerations;
using PropertyChannels.Interfaces;
using PropertyChannels.Properties;
using RoomRWrappers.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using Common;
using Common.Helpers;
using ViewModelSupport;

namespace PropertyChannels.ViewModel
{
    public class PropertyBaseVM : ViewModelBase
    {
        #region Properties
        #region Internal members
        // Fields
        protected ObservableCollection<IWChannel> _channels;
        protected EPropertyType _propertyType;
        protected IPropertyBase _propertyBase;
        /// <summary>
        /// Layout context set by derived classes through the protected Context setter.
        /// IsFlowChannel is true only for the Adorner layout.
        /// </summary>
        private EExtendedPropertiesLayoutType _context;
        private UIElement _adornedLocationElement;
        /// <summary>
        /// Not assigned in this class; ViewChannel returns whatever a derived class stores.
        /// </summary>
        protected FrameworkElement _vChannel; // Keep a reference to the UI partner element.
        #endregion

        #region Fields
        private IWChannel _reference;
        /// <summary>
        /// Built lazily by ReferenceList and then cached, so it reflects _channels only as they
        /// were on the first read.
        /// </summary>
        private List<IWChannel> _referenceList;
        private EEditMode _editMode;
        private Boolean _canEditRuntime;
        private bool _isAutoApply = true;
        #endregion

        private ICommand _copyCommand;
        private ICommand _pasteCommand;
        private ICommand _defaultChannelCommand;
        private ICommand _applyRefAllCommand;
        #endregion

        #region Constructors
        public PropertyBaseVM(IPropertyBase propertyBase, IWChannel reference)
        {
            this._propertyBase = propertyBase;
            this._reference = reference;

            // Assign the VM type based on this element's type with respect to the IPropery? interfaces.
            if (_propertyBase is IPropertyAdHocGroup)
            {
                // Interfaces are tested ad-hoc first, then single, then group, so a source
                // implementing several takes the first match.
                _propertyType = EPropertyType.AdHoc;
            }
            else if (_propertyBase is IPropertyChannel)
            {
                _propertyType = EPropertyType.Single;
            }
            else if (_propertyBase is IPropertyGroup)
            {
                _propertyType = EPropertyType.Group;
            }
            else // Invalid object???!
            {
                // Sources implementing none of the three interfaces are rejected, which guarantees
                // that the switch below fills _channels.
                throw new Exception("Invalid property type: " + _propertyBase.ToString());
            }

            // Once the propety type has been determined, finish constructing the object.
            switch (_propertyType)
            {
                case EPropertyType.AdHoc:
                    // Keeps the collection returned by Channels itself, not a copy.
                    _channels = (_propertyBase as IPropertyAdHocGroup).Channels;
                    break;
                case EPropertyType.Group:
                    _channels = (_propertyBase as IPropertyGroup).Channels;
                    // Groups start with auto-apply on, single channels with it off, and ad-hoc
                    // lists keep the field's default of true. The setter also raises the
                    // IsAutoApply change notification.
                    IsAutoApply = true;
                    break;
                case EPropertyType.Single:
                    _channels = new ObservableCollection<IWChannel>();
                    // Wraps the single channel in a one-item list so every command can loop over
                    // _channels the same way.
                    _channels.Add((_propertyBase as IPropertyChannel).Channel);
                    IsAutoApply = false;
                    break;
            }
        }

        public PropertyBaseVM(IPropertyBase propertyBase, IWChannel reference, EEditMode editMode, bool canEditRuntime)
            : this(propertyBase, reference)
        {
            // The chained constructor has already filled _channels, which both setters need
            // because they push their value to every channel. CanEditRuntime is pushed before
            // EditMode.
            this.CanEditRuntime = (canEditRuntime);
            this.EditMode = (editMode);
        }
        #endregion

        #region Interface
        // Refresh a UIPropertyBase to apply its commands
        public void RefreshAllProperties()
        {
            // By the usual INotifyPropertyChanged convention, an empty property name tells
            // bindings that every property may have changed.
            RaisePropertyChanged(string.Empty);
        }

        /// <summary>
        /// Returns the name of the Property, based on its class type.
        /// </summary>
        public string Name
        {
            get
            {
                if (_propertyType == EPropertyType.Group)
                {
                    return (_propertyBase as IPropertyGroup).GroupName;
                }
                else
                {
                    // Single and ad-hoc sources reach this branch. One channel shows its own name,
                    // while an ad-hoc list of zero or several shows the combined-channel label
                    // from resources. The group-mode paste and apply-reference paths rely on this
                    // returning the group name for groups.
                    if (_channels.Count == 1)
                    {
                        return _channels[0].Name;
                    }
                    else
                    {
                        return Resources.CombinedChannelLabel;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the ID of the Property, based on its class type.
        /// </summary>
        public UInt32 GroupID
        {
            get
            {
                if (_propertyType == EPropertyType.Group)
                {
                    return (_propertyBase as IPropertyGroup).GroupID;
                }
                else
                {
                    // Only groups carry an ID, so other sources report 0, which is also the value
                    // ExecuteApplyRefAllCommand resets a channel's GroupID to.
                    return 0;
                }
            }
        }

        /// <summary>
        /// Get and set the context for this property.
        /// </summary>
        public EExtendedPropertiesLayoutType Context
        {
            get
            {
                return _context;
            }
            protected set
            {
                _context = value;
            }
        }

        public UIElement AdornedLocationElement
        {
            get
            {
                return _adornedLocationElement;
            }
            protected set
            {
                _adornedLocationElement = value;
            }
        }

        /// <summary>
        /// Returns a reference to the FlowChannel, which when added to a canvas, includes reponsive behaviour bindings
        /// for each element within.
        /// </summary>
        public FrameworkElement ViewChannel
        {
            get
            {
                return _vChannel;
            }
        }

        public bool IsFlowChannel
        {
            get
            {
                return (_context == EExtendedPropertiesLayoutType.Adorner);
            }
        }
        #endregion

        #region Bindings
        #region Members
        /// <summary>
        /// Reference level dropdown
        /// </summary>
        public IWChannel Reference
        {
            get
            {
                return _reference;
            }

            set
            {
                _reference = value;
                // Raises a notification for all properties rather than just Reference, so
                // SelectedReference and anything else derived from it is reread too.
                RaisePropertyChanged(string.Empty);
            }
        }

        /// <summary>
        /// Logic for hiding and showing the Reference level dropdown
        /// </summary>
        public Boolean ReferenceVisible
        {
            get
            {
                // Choosing a reference only matters with several channels. For example, a group of
                // three shows the dropdown and a single channel hides it.
                return (_channels.Count > 1);
            }
        }

        /// <summary>
        /// Logic for hiding and showing the auto-apply option
        /// </summary>
        public Boolean IsAutoApplyVisible
        {
            get
            {
                // Groups hide the auto-apply option, while single and ad-hoc sources show it.
                return (_propertyType != EPropertyType.Group);
            }
        }

        /// <summary>
        /// Reference level dropdown
        /// </summary>
        public List<IWChannel> ReferenceList
        {
            get
            {
                if (_referenceList == null)
                {
                    _referenceList = new List<IWChannel>();

                    foreach (IWChannel chan in _channels)
                    {
                        _referenceList.Add(chan);
                    }

                    // Sorted by channel name with ChannelComparer; because this is a separate
                    // list, sorting leaves _channels in its own order.
                    _referenceList.Sort(new ChannelComparer());
                }

                return _referenceList;
            }
        }

        public IWChannel SelectedReference
        {
            get
            {
                // Alias of Reference, so setting it also triggers the full refresh in the
                // Reference setter.
                return Reference;
            }
            set
            {
                Reference = value;
            }

        }
        #endregion

        #region Channel properties
        /// <summary>
        /// Meters are only available in run mode.
        /// </summary>
        public Boolean AreMetersAvailable
        {
            get
            {
                // Only Runtime mode enables meters. The EditMode setter raises this property's
                // notification because its value is derived from _editMode.
                return (_editMode == EEditMode.Runtime);
            }
        }

        public EEditMode EditMode
        {
            get
            {
                return _editMode;
            }

            set
            {
                _editMode = value;
                // Every channel receives the new mode before the notifications go out, so bindings
                // that reread channel state see the updated mode.
                foreach (IWChannel chan in _channels)
                {
                    chan.EditMode = (_editMode);
                }
                RaisePropertyChanged("EditMode");
                RaisePropertyChanged("AreMetersAvailable");
            }

        }
        public bool CanEditRuntime
        {
            get
            {
                return _canEditRuntime;
            }

            set
            {
                _canEditRuntime = value;

                // Pushed to each channel; no change notification is raised for this property.
                foreach (IWChannel chan in _channels)
                {
                    chan.CanEditRuntime = (_canEditRuntime);
                }
            }
        }

        public bool IsAutoApply
        {
            get
            {
                return _isAutoApply;
            }
            set
            {
                _isAutoApply = value;
                RaisePropertyChanged("IsAutoApply");
            }
        }
        #endregion
        #endregion

        #region Helpers
        /// <summary>
        /// Attempts to find a faders channel from the source name.
        /// </summary>
        /// <param name="channelName"></param>
        /// <returns>The channel with that name; null otherwise.</returns>
        private IWChannel ChannelByName(String channelName)
        {
            // A linear scan that returns the first channel whose name is equal by ordinal string
            // comparison. It returns null when none match, including when _channels is empty.
            foreach (IWChannel chan in _channels)
            {
                if (chan.Name == channelName)
                {
                    return chan;
                }
            }

            return null;
        }
        #endregion

        #region Commands
        public ICommand CopyCommand
        {
            get
            {
                if (_copyCommand == null)
                {
                    // Created once on first read. The can-execute delegate lets bindings disable
                    // copy unless exactly one channel is present.
                    _copyCommand = new RelayCommand(param => ExecuteCopyCommand(param),
                        param => CanCopyCommand(param));
                }
                return _copyCommand;
            }
        }

        private void ExecuteCopyCommand(object e)
        {
            // Checked again because the command can be executed without its can-execute test being
            // consulted. With several channels, copy does nothing.
            if (_channels.Count == 1)
            {
                _channels[0].CopyToClipboard();
            }
        }

        public Boolean CanCopyCommand(object e)
        {
            return (_channels.Count == 1);
        }

        public ICommand PasteCommand
        {
            get
            {
                if (_pasteCommand == null)
                {
                    _pasteCommand = new RelayCommand(param => ExecutePasteCommand(param),
                        param => CanPasteCommand(param));
                }
                return _pasteCommand;
            }
        }

        private void ExecutePasteCommand(object e)
        {
            // Groups outside Normal edit mode paste through their first channel only, and an empty
            // group pastes nothing. Every other case pastes into each channel in turn.
            if (_propertyType == EPropertyType.Group && (EditMode != EEditMode.Normal))
            {
                // Handle Paste for Run-mode groups.
                if (_channels.Count > 0)
                {
                    _channels[0].GroupName = this.Name;
                    _channels[0].PasteFromClipboard();
                    // The first channel carries the group's name only for the duration of this
                    // paste and is cleared afterwards.
                    _channels[0].GroupName = string.Empty;
                }
            }
            else
            {
                foreach (IWChannel chan in _channels)
                {
                    chan.PasteFromClipboard();
                }
            }

            // Refreshes every binding, since pasted data can change any displayed value.
            RaisePropertyChanged(string.Empty);
        }

        public Boolean CanPasteCommand(object e)
        {
            // Only the first channel is asked whether the clipboard can be pasted, and an empty
            // collection disables paste.
            return _channels.Count > 0 && _channels[0].CanPasteFromClipboard();
        }

        /// <summary>
        /// Apply the item from the reference list.
        /// </summary>
        public ICommand DefaultChannelCommand
        {
            get
            {
                if (_defaultChannelCommand == null)
                {
                    _defaultChannelCommand = new RelayCommand(param => ExecuteDefaultChannelCommand(param),
                        param => CanDefaultChannelCommand(param));
                }
                return _defaultChannelCommand;
            }
        }

        private void ExecuteDefaultChannelCommand(object e)
        {
            foreach (IWChannel chan in _channels)
            {
                // Each channel is reset and a full refresh is raised after each one, so a group of
                // three raises three notifications.
                chan.DefaultChannel();
                RaisePropertyChanged(string.Empty);
            }
        }

        private Boolean CanDefaultChannelCommand(object e)
        {
            // Resetting to default is always enabled, even with no channels, in which case
            // executing does nothing.
            return true;
        }

        /// <summary>
        /// Apply the reference list to all channels.
        /// </summary>
        public ICommand ApplyRefAllCommand
        {
            get
            {
                if (_applyRefAllCommand == null)
                {
                    _applyRefAllCommand = new RelayCommand(param => ExecuteApplyRefAllCommand(param),
                        param => CanApplyRefAllCommand(param));
                }
                return _applyRefAllCommand;
            }
        }

        private void ExecuteApplyRefAllCommand(object e)
        {
            // Without a reference there is no payload to copy, so the command returns before
            // setting the busy state.
            if (Reference == null)
            {
                return;
            }
            UIServices.SetBusyState();
            // Apply to all channels.
            if ((_propertyType == EPropertyType.Group) && (EditMode != EEditMode.Normal))
            {
                // Apply to a group channel. This will automatically apply to all channels after.
                if (_channels.Count > 0)
                {
                    // The first channel is temporarily tagged with the group's ID and name before
                    // receiving the payload. Both are then reset, to an empty name and 0, so the
                    // channel does not keep the group identity.
                    _channels[0].GroupID = (this.GroupID);
                    _channels[0].GroupName = (Name);
                    // Reference was checked for null at the start of this method.
                    _channels[0].SetPayloadData(Reference.Payload, true);
                    _channels[0].GroupName = string.Empty;
                    _channels[0].GroupID = 0;
                }
            }
            else
            {
                // Apply to each channel, including single channels, in Config mode, and ad-hoc lists.
                foreach (IWChannel chan in _channels)
                {
                    // When the reference is one of these channels, as it is when picked from
                    // ReferenceList, it also receives its own payload.
                    chan.SetPayloadData(Reference.Payload, true);
                }
            }

            RaisePropertyChanged(string.Empty);
        }

        public Boolean CanApplyRefAllCommand(object e)
        {
            // Needs at least two channels and a chosen reference. For example, a single-channel
            // source never enables this even when Reference is set.
            return (_channels.Count > 1) && (Reference != null);
        }

        #endregion

        #region Destructor
        protected override void Dispose(Boolean disposing)
        {
            base.Dispose(disposing);
        }
        #endregion
    }

    /// <summary>
    /// Orders channels by Name using culture-sensitive String.Compare, where a null name sorts
    /// before any non-null one.
    /// </summary>
    public class ChannelComparer : IComparer<IWChannel>
    {
        public int Compare(IWChannel x, IWChannel y)
        {
            return String.Compare(x.Name, y.Name);
        }
    }
}
