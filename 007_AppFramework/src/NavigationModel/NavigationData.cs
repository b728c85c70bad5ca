/*
 * Serves as one node of the navigation trees, where the constructor chosen fixes its kind. A
 * header has a label and optional children, a sub-header adds a navigation item, and an item
 * carries a navigation item, a payload and a control type. Only Label and IsSelected can change
 * after construction, and only IsSelected raises a change notification.
 */
using ViewModelSupport;
using AppFramework.Enumerations;
using System.Collections.ObjectModel;
using AppFramework.Interfaces;

namespace AppFramework.NavigationModel
{
    /// <summary>
    /// This data class represents and structures the on screen menus and navigation items.
    /// </summary>
    public class NavigationData : ViewModelBase
    {
        #region private data
        private ENavigationItem _navigationItem;
        private ENavigationItemControl _navigationItemControl;
        private ENavigationSectionType _navigationSectionType;
        private string _label;
        private ICommandPayload _payload;
        private bool _isSelected;
        private ObservableCollection<NavigationData> _children;
        #endregion

        #region constructors
        /// <summary>
        /// Constructor for a section header.
        /// </summary>
        public NavigationData(string sectionLabel)
        {
            // A header leaves its navigation item at the enum default and its payload null.
            // Lookups by item or command therefore pass over header nodes.
            this._navigationSectionType = ENavigationSectionType.Header;
            this._label = sectionLabel;
        }

        /// <summary>
        /// Constructor for a section header with Children.
        /// </summary>
        public NavigationData(string sectionLabel, ObservableCollection<NavigationData> children) : this(sectionLabel)
        {
            this._children = children;
        }

        /// <summary>
        /// Constructor for a sub header with Children.
        /// </summary>
        public NavigationData(ENavigationItem navigationItem, string submenuLabel, ObservableCollection<NavigationData> children)
        {
            // A sub-header has no payload, so command searches descend into its children instead
            // of matching it.
            this._navigationSectionType = ENavigationSectionType.SubHeader;
            this._label = submenuLabel;
            this._children = children;
            this._navigationItem = navigationItem;
        }

        /// <summary>
        /// Constructor for a navigation item.
        /// </summary>
        public NavigationData(ENavigationItem navigationItem, ICommandPayload payload, ENavigationItemControl navigationItemType = ENavigationItemControl.Default)
        {
            this._navigationItem = navigationItem;
            // The control type stays Default unless a caller such as the locale submenu passes
            // RadioButton.
            this._navigationItemControl = navigationItemType;

            this._navigationSectionType = ENavigationSectionType.Item;

            this._payload = payload;
        }
        #endregion

        #region properties
        public ENavigationItem NavigationItem { get { return this._navigationItem; } }
        public ENavigationItemControl NavigationItemControl { get { return this._navigationItemControl; } }
        public ENavigationSectionType NavigationSectionType { get { return this._navigationSectionType; } }
        public string Label
        {
            get { return this._label; }
            // This setter raises no change notification, so labels are expected to be set before
            // display, as the Navigation builders do.
            set { this._label = value; }
        }
        /// <summary>
        /// Command payload 
        /// </summary>
        public ICommandPayload payload { get { return this._payload; } }
        /// <summary>
        /// For View modeling.  needed for proper selected highlight.
        /// </summary>
        public bool IsSelected { get { return this._isSelected; } set { this._isSelected = value; this.RaisePropertyChanged("IsSelected"); } }
        public ObservableCollection<NavigationData> Children
        {
            get
            {
                // Children is allocated lazily on first read and the same instance is returned
                // afterwards. Leaves therefore expose an empty collection instead of null, which
                // the recursive searches rely on.
                if (this._children == null)
                    this._children = new ObservableCollection<NavigationData>();

                return this._children;
            }
        }
        #endregion

    }
}
