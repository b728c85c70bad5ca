/*
 * Builds the view model behind the audio filter editor for one or more channels that carry filter
 * lists. Each channel gets a FilterGroupVM that shares one LogGraphVM, and the group matching
 * Reference starts selected. When a group reports an edit, Reference's filter at that index is
 * copied onto every channel, and setIndeterminates then flags filter slots whose DsFilter differs
 * between channels. The AudioFilter view is shown either in an adorner, which is removed when the
 * view loses focus, or in a modal dialog. SizeChanged fits the graph to a 16:9 area and passes the
 * result on to the graph.
 */
using System;
using System.Collections.Generic;
using PropertyChannels.Interfaces;
using RoomRWrappers.Interfaces;
using System.Windows;
using PropertyChannels.Enumerations;
using RoomRWrappers;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Common;
using System.Windows.Input;
using System.ComponentModel;
using PropertyChannels.Helpers;
using PropertyChannels.View;
using PropertyChannels.Properties;
using System.Windows.Documents;

namespace PropertyChannels.ViewModel
{
    public class AudioFilterVM : ExtendedPropertiesBaseVM
    {
        /// <summary>
        /// Created only for the Grid, Vertical and Adorner layouts; it stays null in Dialog mode.
        /// </summary>
        PropertyAdorner _propertyAdorner;

        #region commands

        ICommand _Grid_SizeChangedCommand;
        #endregion

        /// <summary>
        /// The single AudioFilter view; in both layouts its DataContext is this object, so its
        /// bindings read the properties below.
        /// </summary>
        AudioFilter _vChannel;
        PropertyDialog propertyDialog;

        /// <summary>
        /// One group per channel, in _channels order at construction; setIndeterminates indexes
        /// each group's Filters by the same slot number it uses for the channels.
        /// </summary>
        ObservableCollection<FilterGroupVM> _filterGroups;
        FilterGroupVM _selectedFilterGroup;

        bool _showPhase = false;
        bool _showWatermark;
        bool _tableIsVisible = true;
        bool _maintainAspectRatio = true;
        bool _graphIsVisible = true;

        /// <summary>
        /// Subscribes to the property base before building groups, so Name and LiveStatus changes
        /// are forwarded from the start. In Dialog layout this constructor returns only after the
        /// user closes the dialog.
        /// </summary>
        public AudioFilterVM(IPropertyBase propertyBase, UIElement adornedElement, UIElement adornedLocationElement, IWChannel reference, bool isAutoApply, EEditMode editMode, EExtendedPropertiesLayoutType layoutType = EExtendedPropertiesLayoutType.Adorner)
            : base(propertyBase, reference, isAutoApply, editMode)
        {
            _layoutType = layoutType;
            _propertyBase.PropertyChanged += new PropertyChangedEventHandler(propertyBase_PropertyChanged);
            InitializeContructor(adornedElement, adornedLocationElement);
        }

        void InitializeContructor(UIElement adornedElement, UIElement adornedLocationElement)
        {
            Graph = new LogGraphVM();
            _filterGroups = new ObservableCollection<FilterGroupVM>();

            // Each channel yields a group, and the one equal to Reference becomes selected. Each
            // group and each of its WFilter nodes is hooked, so edits reach makeSame and field
            // changes reach setIndeterminates.
            foreach (IWChannel node in _channels)
            {
                IHaveWFilters haveFilters = (IHaveWFilters)node;
                if (haveFilters != null)
                {
                    FilterGroupVM newGroup = new FilterGroupVM(_propertyBase, haveFilters, Graph, IsAutoApply, EditMode);

                    FilterGroups.Add(newGroup);

                    if (haveFilters == Reference)
                        SelectedFilterGroup = newGroup;

                    newGroup.PropertyChanged += new PropertyChangedEventHandler(groupVM_PropertyChanged);

                    foreach (WFilter node1 in haveFilters.WFilters)
                    {
                        node1.PropertyChanged += new PropertyChangedEventHandler(node_PropertyChanged);
                    }
                }
            }

            // Channels added or removed later add or drop groups through
            // _wFilters_CollectionChanged.
            _channels.CollectionChanged += new NotifyCollectionChangedEventHandler(_wFilters_CollectionChanged);

            // If no channel matched Reference, the first group is selected, so the view has a
            // current group whenever any exist.
            if (FilterGroups.Count > 0 && SelectedFilterGroup == null)
            {
                SelectedFilterGroup = FilterGroups[0];
            }

            // Runs once here so that mixed values already show as indeterminate before the first
            // edit.
            setIndeterminates();

            _adornedUIElement = adornedElement;
            _vChannel = new AudioFilter();

            // Grid, Vertical and Adorner share the adorner path; Dialog hosts the same view in a
            // window instead.
            switch (_layoutType)
            {
                case EExtendedPropertiesLayoutType.Grid:
                case EExtendedPropertiesLayoutType.Vertical:
                case EExtendedPropertiesLayoutType.Adorner:
                    _propertyAdorner = new PropertyAdorner(adornedElement, adornedLocationElement, _vChannel, PropertyAdorner.ERelativeOrigin.BottomRight, PropertyAdorner.ERelativeOrigin.TopLeft);
                    // If the element has no adorner layer, the adorner is still created and hooked
                    // but is never added to a layer.
                    AdornerLayer aLayer = AdornerLayer.GetAdornerLayer(_adornedUIElement);
                    if (aLayer != null)
                    {
                        aLayer.Add(_propertyAdorner); 
                    }

                    // Loaded moves focus into the view. LostFocus then removes the adorner, so the
                    // editor closes as soon as focus leaves it.
                    _propertyAdorner.Loaded += new RoutedEventHandler(_propertyAdorner_Loaded);
                    _vChannel.AudioFilterLostFocus += new RoutedEventHandler(_vChannel_LostFocus);

                    _vChannel.DataContext = this;
                    break;

                case EExtendedPropertiesLayoutType.Dialog:
                    propertyDialog = new PropertyDialog();
                    propertyDialog.ResizeMode = ResizeMode.CanResizeWithGrip;
                    // set the dialog title so we can see which channel we are editing.

                    if (_propertyBase is IPropertyGroup)
                        propertyDialog.Title = String.Format("{0} {1} ({2})", Resources.FiltersDlgTitle, (_propertyBase as IPropertyGroup).GroupName, Reference.Name);

                    // The checks run in order, so if the property base implemented more than one
                    // of these interfaces, the last match would decide the title.
                    if (_propertyBase is IPropertyAdHocGroup)
                        propertyDialog.Title = String.Format("{0} {1} ({2})", Resources.FiltersDlgTitle, Resources.CombinedChannelLabel, Reference.Name);

                    if (_propertyBase is IPropertyChannel)
                        propertyDialog.Title = String.Format("{0} {1}", Resources.FiltersDlgTitle, Reference.Name);

                    propertyDialog.presenter.Content = _vChannel;

                    _vChannel.DataContext = this;

                    // set the content's IsAdorner property to false
                    if (_vChannel != null)
                        ((IPropertyChannelView)_vChannel).IsAdorner = false;

                    // ShowDialog blocks until the window closes, so the rest of the constructor
                    // runs only after that.
                    propertyDialog.ShowDialog();
                    break;
            }
        }

        /// <summary>
        /// Unhooks every handler attached at construction. Removing a newly created delegate works
        /// because delegates with the same target and method compare equal. The nodes are read from
        /// each group's _refChannel before that group is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            _propertyBase.PropertyChanged -= new PropertyChangedEventHandler(propertyBase_PropertyChanged);
            foreach (FilterGroupVM _group in FilterGroups)
            {
                _group.PropertyChanged -= new PropertyChangedEventHandler(groupVM_PropertyChanged);

                // get the nodes directly so we don't create another node filter collection
                foreach (WFilter node in _group._refChannel.WFilters)
                {
                    node.PropertyChanged -= new PropertyChangedEventHandler(node_PropertyChanged);
                }

                _group.Dispose();
            }

            _channels.CollectionChanged -= new NotifyCollectionChangedEventHandler(_wFilters_CollectionChanged);
        }

        /// <summary>
        /// Compares filter slot i of every channel with channel 0 and sets slot i in every group to
        /// Visible if any DsFilter differs, otherwise Hidden. Example: with three channels where
        /// only channel 2 differs at slot 4, every group's Filters[4].Indeterminate becomes
        /// Visible. With a single channel nothing changes. The slot count comes from Reference, so
        /// every channel and every group needs at least that many filters.
        /// </summary>
        void setIndeterminates()
        {
            if (_channels.Count > 1)
            {
                for (int i = 0; i < (Reference as IHaveWFilters).WFilters.Count; i++)
                {
                    bool thereIsADifference = false;
                    for (int j = 1; j < _channels.Count; j++)
                    {
                        if (!(_channels[j] as IHaveWFilters).WFilters[i].DsFilter.Equals((_channels[0] as IHaveWFilters).WFilters[i].DsFilter))
                        {
                            thereIsADifference = true;
                        }
                    }

                    
                    foreach (FilterGroupVM group in FilterGroups)
                    {
                        group.Filters[i].Indeterminate = thereIsADifference? Visibility.Visible: Visibility.Hidden;
                    }
                }
            }
        }

        #region Event Handlers

        #region Public Command Properties

        public ICommand Grid_SizeChangedCommand
        {
            get
            {
                if (_Grid_SizeChangedCommand == null)
                {
                    // The command can always execute; it runs ExecuteApplyRefFilterCommand with
                    // the command parameter.
                    _Grid_SizeChangedCommand = new RelayCommand((param) => this.ExecuteApplyRefFilterCommand(param), (param) => true);
                }
                return _Grid_SizeChangedCommand;
            }
        }
        #endregion

        void ExecuteApplyRefFilterCommand(object param)
        {
        }



        /// <summary>
        /// Every group property change goes through makeSame, with the property name as its
        /// argument.
        /// </summary>
        void groupVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            makeSame(e.PropertyName);
        }

        /// <summary>
        /// A property name that parses as an integer is taken as a filter index. Reference's
        /// payload at that index is written into the same index of every channel, Reference
        /// included, through SetPayloadData(..., true). For example, a name of "3" copies
        /// Reference's filter 3 to all channels. Names that are not numbers copy nothing, but
        /// indeterminates are still recomputed.
        /// </summary>
        void makeSame(string p)
        {
            int intValue;

            if (Int32.TryParse(p, out intValue))
            {
                foreach (IWChannel ch in _channels)
                {
                    ((IHaveWFilters)ch).WFilters[intValue].SetPayloadData((Reference as IHaveWFilters).WFilters[intValue].Payload, true);
                }
            }

            setIndeterminates();
        }

        /// <summary>
        /// Only these filter fields trigger a recompute of indeterminates; other property names are
        /// ignored.
        /// </summary>
        void node_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string s = e.PropertyName;
            switch (s)
            {
                case "Enable":
                case "Frequency":
                case "Bandwidth":
                case "FilterGain":
                case "FilterType":
                case "FilterSubType":
                case "FilterSlope":
                    setIndeterminates();
                    break;
            }
        }

        /// <summary>
        /// Re-raises Name and LiveStatus so the view's bindings on this object refresh when the
        /// property base changes them.
        /// </summary>
        void propertyBase_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string s = e.PropertyName;
            switch (s)
            {
                case "Name":
                    RaisePropertyChanged("Name");
                    break;
                case "LiveStatus":
                    RaisePropertyChanged("LiveStatus");
                    break;
            }
        }

        /// <summary>
        /// Each new channel gets a group that shares Graph. For each removed channel, the first
        /// group whose _refChannel matches is removed.
        /// </summary>
        void _wFilters_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (IHaveWFilters _channel in e.NewItems)
                {
                    FilterGroupVM newGroup = new FilterGroupVM(_propertyBase, _channel, Graph, IsAutoApply, EditMode);
                    FilterGroups.Add(newGroup);
                }
            }

            if (e.OldItems != null)
            {
                foreach (IHaveWFilters _channel in e.OldItems)
                {
                    foreach (FilterGroupVM group in FilterGroups)
                    {
                        if (group._refChannel == _channel)
                        {
                            FilterGroups.Remove(group);

                            // The break is required: removing from FilterGroups while still
                            // enumerating it would throw on the next iteration.
                            break;
                        }
                    }
                }
            }
        }

        #endregion

        #region Public Properties

        public AudioFilter ViewChannel
        {
            get
            {
                return _vChannel;
            }
        }
        #region Dialog section header?

        public ObservableCollection<FilterGroupVM> FilterGroups
        {
            get
            {
                return _filterGroups;
            }
        }
        /// <summary>
        /// Clears IsSelected on the old group before setting it on the new one, so selecting
        /// through this setter leaves at most one group flagged. Null is accepted.
        /// </summary>
        public FilterGroupVM SelectedFilterGroup
        {
            get
            {
                return _selectedFilterGroup;
            }
            set
            {
                if (_selectedFilterGroup != null)
                    _selectedFilterGroup.IsSelected = false;

                _selectedFilterGroup = value;

                if (_selectedFilterGroup != null)
                    _selectedFilterGroup.IsSelected = true;

                RaisePropertyChanged("SelectedFilterGroup");
            }
        }

        /// <summary>
        /// Raises the three derived properties that read this flag; nothing is raised under the
        /// property's own name.
        /// </summary>
        public bool TableIsVisible
        {
            get
            {
                return _tableIsVisible;
            }
            set
            {
                _tableIsVisible = value;
                RaisePropertyChanged("TableVisibility");
                RaisePropertyChanged("TableExpanderDirection");
                RaisePropertyChanged("MinimizedTableVisibility");
            }
        }

        /// <summary>
        /// Right when the table is hidden, Up when it is shown. The setter stores nothing, so the
        /// value follows TableIsVisible alone.
        /// </summary>
        public System.Windows.Controls.ExpandDirection TableExpanderDirection
        {
            get
            {
                if (!TableIsVisible)
                    return System.Windows.Controls.ExpandDirection.Right;
                else
                    return System.Windows.Controls.ExpandDirection.Up;
            }

            set
            {
            }
        }

        public Visibility TableVisibility
        {
            get
            {
                if (!TableIsVisible)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }

        /// <summary>
        /// The opposite of TableVisibility: the minimized element is visible exactly when the table
        /// is collapsed.
        /// </summary>
        public Visibility MinimizedTableVisibility
        {
            get
            {
                if (!TableIsVisible)
                    return Visibility.Visible;
                else
                    return Visibility.Collapsed;
            }
        }
        #endregion

        #region BoundRight there

        public LogGraphVM Graph 
        {
            get; set;
        }

        /// <summary>
        /// True as soon as any filter group exists.
        /// </summary>
        public bool WatermarkIsEnabled
        {
            get { return FilterGroups.Count > 0; }
        }

        /// <summary>
        /// The right and bottom margins that SizeChanged sets to keep the graph at 16:9.
        /// </summary>
        public Thickness AspectMargin
        {
            get;
            set;
        }
        /// <summary>
        /// Read by SizeChanged; changing it raises no notification, so the new value takes effect
        /// at the next resize.
        /// </summary>
        public bool MaintainAspectRatio
        {
            get
            {
                return _maintainAspectRatio;
            }
            set
            {
                _maintainAspectRatio = value;
            }
        }

        /// <summary>
        /// Raises the four derived graph properties; nothing is raised under GraphIsVisible itself.
        /// </summary>
        public bool GraphIsVisible
        {
            get
            {
                return _graphIsVisible;
            }
            set
            {
                _graphIsVisible = value;
                RaisePropertyChanged("GraphVisibility");
                RaisePropertyChanged("PhaseButtonVisibility");
                RaisePropertyChanged("WatermarkButtonVisibility");
                RaisePropertyChanged("GraphExpanderDirection");
            }
        }

        /// <summary>
        /// Affects only the currently selected group: it shows or hides that group's phase path and
        /// clears PhasePath. With no selection, only the flag is stored.
        /// </summary>
        public bool ShowPhase
        {
            get
            {
                return _showPhase;
            }
            set
            {
                _showPhase = value;

                if (SelectedFilterGroup != null)
                {
                    SelectedFilterGroup.PhasePathVisibility = _showPhase ? Visibility.Visible : Visibility.Hidden;
                    SelectedFilterGroup.PhasePath = null;
                }
            }
        }

        /// <summary>
        /// Whatever value is assigned, each call shows the filter path of the selected group and
        /// hides it for every other group. The getter returns _showWatermark.
        /// </summary>
        public bool ShowWatermark
        {
            get
            {
                return _showWatermark;
            }
            set
            {
                foreach (FilterGroupVM group in FilterGroups)
                {
                    if (group == SelectedFilterGroup)
                    {
                        group.FilterPathVisibility = Visibility.Visible;
                    }
                    else
                    {
                        group.FilterPathVisibility = Visibility.Hidden;
                    }
                }
            }
        }

        public System.Windows.Controls.ExpandDirection GraphExpanderDirection
        {
            get
            {
                if (!GraphIsVisible)
                    return System.Windows.Controls.ExpandDirection.Right;
                else
                    return System.Windows.Controls.ExpandDirection.Up;
            }
            set
            {
            }
        }
        public Visibility PhaseButtonVisibility
        {
            get
            {
                if (!GraphIsVisible)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }

        /// <summary>
        /// Always Collapsed, whatever GraphIsVisible is.
        /// </summary>
        public Visibility WatermarkButtonVisibility
        {
            get
            {
                return Visibility.Collapsed;
            }
        }
        public Visibility GraphVisibility
        {
            get
            {
                if (!GraphIsVisible)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }
        #endregion

        #region TOWARD the View, contracted areas, can disable combo


        /// <summary>
        /// True only when Reference is a WOutputGR; IsHighLowVisible uses the same test.
        /// </summary>
        public bool IsSlopeVisible
        {
            get
            {
                if (Reference is WOutputGR)
                    return true;
                else
                    return false;
            }
        }

        public bool IsHighLowVisible
        {
            get
            {
                if (Reference is WOutputGR)
                    return true;
                else
                    return false;
            }
        }

        #endregion
        #endregion

        /// <summary>
        /// When MaintainAspectRatio is on, fits the area to 16:9 and turns the excess into a right
        /// or bottom margin. Example with w=800, h=300: high=450 is greater than 300, so
        /// grid_w=266.7, w=533.3 and the graph gets 463.3 by 250. With w=800, h=600: high=450, so
        /// grid_h=150 and h=450.
        /// </summary>
        internal void SizeChanged(double w, double h)
        {
            double grid_h = 0.0, grid_w = 0.0;
            if (MaintainAspectRatio)
            {
                double aspect = 16.0 / 9.0;
                // wide = height * aspect
                double wide = (h * aspect);
                // high = width / aspect
                double high = (w / aspect);

                if (high > h)
                {
                    // too wide, shrink width, graph will left justify on h
                    grid_w = w - wide; // shift off of the right, note: can be zero
                    w = wide;
                }
                else
                {
                    // too high, shrink height, graph will top justify
                    grid_h = h - high; // shift off of the bottom
                    h = high;
                }

            }

            AspectMargin = new Thickness(0, 0, grid_w, grid_h);
            // AspectMargin is an auto-property that raises nothing itself, so the change is
            // announced here.
            RaisePropertyChanged("AspectMargin");

            // The graph receives the fitted size less 70 in width and 50 in height.
            Graph.SizeChanged(w - 70, h - 50);
        }

        internal void MakeSame()
        {
            foreach (FilterGroupVM group in FilterGroups)
            {
            }
        }

        #region Embedded Transient Graph, proxy to overlaid section of UI?

        void _propertyAdorner_Loaded(object sender, RoutedEventArgs e)
        {
            // Need to use the dispatcher to set the focus AFTER the initial focus sequence (gets us to the window but thats not enough)
            _propertyAdorner.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate { 
                _vChannel.buttonClose.Focus(); 
            }));
        }



        /// <summary>
        /// Removes the property adorner from the adorned element whenever the view reports that it
        /// has lost focus.
        /// </summary>
        void _vChannel_LostFocus(object sender, RoutedEventArgs e)
        {
            PropertyAdorner.RemovePropertyAdorner(_adornedUIElement);
        }

        #endregion

    }
}
