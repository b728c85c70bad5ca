/*
 * Configures sorting and grouping for the preset list whenever a view model is assigned. The
 * constructor subscribes to DataContextChanged, and the handler changes the collection's default
 * view so the bound list displays the rows that way.
 */
namespace PresetProperties.View
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using PresetProperties.ViewModel;

    /// <summary>
    /// Interaction logic for PresetPropertiesView.xaml
    /// </summary>
    public partial class PresetPropertiesView : UserControl
    {
        #region ctor

        /// <summary>
        /// Constructor.
        /// </summary>
        public PresetPropertiesView()
        {
            InitializeComponent();
            DataContextChanged += PresetPropertiesView_DataContextChanged;
        }
        #endregion // ctor

        /// <summary>
        /// The rows are sorted by ChannelSortComparer and grouped under their GroupName headers.
        /// </summary>
        private void PresetPropertiesView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A null or non-view-model value skips setup and leaves the previous view's settings
            // as they were.
            PresetPropertiesViewVM vm = e.NewValue as PresetPropertiesViewVM;
            if (vm != null)
            {
                // The default view is shared by every binding to this collection.
                ListCollectionView view = CollectionViewSource.GetDefaultView(vm.PresetResources) as ListCollectionView;
                view.CustomSort = Comparer<PresetResourceVM>.Create(new ChannelSortComparer().Compare);
                // The default view persists per collection, so a repeated assignment must not add
                // a second grouping level.
                if (view.GroupDescriptions.Count == 0)
                    view.GroupDescriptions.Add(new PropertyGroupDescription("GroupName"));
            }
        }
    }
}
