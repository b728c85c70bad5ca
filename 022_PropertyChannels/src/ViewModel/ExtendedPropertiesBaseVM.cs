/*
 * Wraps one property source (a single channel, a named group or an ad-hoc channel list) as a
 * bindable view model that exposes every case through one channel collection. The constructor
 * first classifies the source by which interface it implements, then fills _channels from it. Name
 * and GroupID branch on that classification and read the collection afterwards. The adorned
 * element and layout type are protected fields that are read through properties here but not
 * assigned in this class. The RemoveAdorner command passes that element to PropertyAdorner when
 * run.
 */
using System;
using System.Collections.ObjectModel;

using Common;
using PropertyChannels.Enumerations;
using PropertyChannels.Helpers;
using PropertyChannels.Interfaces;
using RoomRWrappers.Interfaces;
using ViewModelSupport;
using System.Windows;
using System.Windows.Input;

namespace PropertyChannels.ViewModel
{
    public class ExtendedPropertiesBaseVM : ViewModelBase
    {
        #region Fields

        // Property Base Fields
        protected ObservableCollection<IWChannel> _channels;
        /// <summary>
        /// Set once by the constructor, and Name and GroupID branch on it.
        /// </summary>
        protected EPropertyType _propertyType;
        protected IPropertyBase _propertyBase;

        /// <summary>
        /// RemoveAdorner hands this to PropertyAdorner.RemovePropertyAdorner; it is not assigned in
        /// this class, so it holds whatever a derived class stores.
        /// </summary>
        protected UIElement _adornedUIElement;

        protected EExtendedPropertiesLayoutType _layoutType;
        #endregion

        #region Fields
        private IWChannel _reference;
        /// <summary>
        /// Defaults to true, but the constructor overwrites it with the caller's value.
        /// </summary>
        private bool _isAutoApply = true;
        private EEditMode _editMode;
        #endregion

        #region Constructors
        public ExtendedPropertiesBaseVM(IPropertyBase propertyBase, IWChannel reference, bool isAutoApply, EEditMode editMode)
        {
            this._propertyBase = propertyBase;
            this._reference = reference;
            // Goes through the setter, so the IsAutoApply change notification is already raised
            // during construction, before any view can be listening.
            this.IsAutoApply = (isAutoApply);
            this.EditMode = (editMode);

            // Assign the VM type based on this element's type with respect to the IPropery? interfaces.
            if (_propertyBase is IPropertyAdHocGroup)
            {
                // The interfaces are tested in the order ad-hoc, single, group, so a source
                // implementing more than one is classified by the first match.
                _propertyType = EPropertyType.AdHoc;
            }
            else
                if (_propertyBase is IPropertyChannel)
                {
                    _propertyType = EPropertyType.Single;
                }
                else
                    if (_propertyBase is IPropertyGroup)
                    {
                        _propertyType = EPropertyType.Group;
                    }
                    else //Invalid object???!
                    {
                        // A source implementing none of the three interfaces is rejected here, so
                        // later code can rely on _propertyType being one of the three cases.
                        throw new Exception("Invalid property type: " + _propertyBase.ToString());
                    }

            // Once the propety type has been determined, finish constructing the object.
            switch (_propertyType)
            {
                case EPropertyType.AdHoc:
                    // Keeps the collection object returned by Channels rather than a copy, so
                    // items later added to or removed from the source's collection are seen here.
                    _channels = (_propertyBase as IPropertyAdHocGroup).Channels;
                    break;
                case EPropertyType.Group:
                    _channels = (_propertyBase as IPropertyGroup).Channels;
                    break;
                case EPropertyType.Single:
                    // A single channel is wrapped in a fresh one-item collection so every case can
                    // be treated as a list. For example, a channel named X gives _channels.Count
                    // == 1, and Name returns X.
                    _channels = new ObservableCollection<IWChannel>();
                    _channels.Add((_propertyBase as IPropertyChannel).Channel);
                    break;
            }
        }
        #endregion

        #region Interface
        /// <summary>
        /// Returns the name of the Property, based on its class type.
        /// </summary>
        public String Name
        {
            get
            {
                if (_propertyType == EPropertyType.Group)
                {
                    return (_propertyBase as IPropertyGroup).GroupName;
                }
                else
                {
                    // Ad-hoc and single sources reach this branch. A single source always has
                    // exactly one channel and gets its name. An ad-hoc list of one also shows that
                    // channel's name, and an ad-hoc list of zero or several gets an empty string.
                    if (_channels.Count == 1)
                    {
                        return _channels[0].Name;
                    }
                    else
                    {
                        return string.Empty;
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
                    // Only groups carry an ID, so single and ad-hoc sources report 0.
                    return 0;
                }
            }
        }

        /// <summary>
        /// This is the pass-through element which will contain the bottom flow-channel.
        /// </summary>
        public UIElement AdornedControl
        {
            get
            {
                return _adornedUIElement;
            }
        }

        /// <summary>
        /// Get the layout type for the item.
        /// </summary>
        public EExtendedPropertiesLayoutType LayoutType
        {
            get
            {
                return _layoutType;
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
                // Stores the value without raising a change notification.
                _reference = value;
            }
        }
        #endregion

        #region Channel properties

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

        public EEditMode EditMode
        {
            get
            {
                return _editMode;
            }
            set
            {
                _editMode = value;
            }
        }

        #endregion
        #endregion

        #region Commands
        private RelayCommand _removeAdornerCommand;
        public ICommand RemoveAdorner
        {
            get
            {
                // Created lazily on first read and reused afterwards, so every binding gets the
                // same command object. Its can-execute test always returns true.
                if (_removeAdornerCommand == null)
                {
                    _removeAdornerCommand = new RelayCommand(param => PropertyAdorner.RemovePropertyAdorner(_adornedUIElement),
                        param => true);
                }
                return _removeAdornerCommand;
            }
        }
        #endregion

    }
}
