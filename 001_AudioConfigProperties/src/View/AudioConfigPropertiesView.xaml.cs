using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using AudioConfigProperties.ViewModel;

namespace AudioConfigProperties.View
{
    /// <summary>
    /// The audio configuration properties screen: the resource list, sorted by ChannelSortComparer,
    /// and the panels of the selection.
    /// </summary>
    public partial class AudioConfigPropertiesView : UserControl, IDisposable
    {
        public AudioConfigPropertiesView()
        {
            InitializeComponent();
            DataContextChanged += AudioConfigPropertiesView_DataContextChanged;
        }

        private void AudioConfigPropertiesView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            AudioConfigPropertiesViewVM vm = e.NewValue as AudioConfigPropertiesViewVM;
            if (vm != null)
            {
                ListCollectionView view = CollectionViewSource.GetDefaultView(vm.AudioConfigResourceVMs) as ListCollectionView;
                view.CustomSort = Comparer<AudioConfigResourceVM>.Create(new ChannelSortComparer().Compare);
            }
        }

        public void Dispose()
        {
            // Releases the view model once; the DataContext is cleared so a second call does nothing.
            IDisposable disposable = this.DataContext as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
                this.DataContext = null;
            }
        }
    }
}
