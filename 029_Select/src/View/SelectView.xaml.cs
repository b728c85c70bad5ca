/*
 * Code-behind for a WPF user control that turns mouse gestures into calls on the SelectVM held in
 * DataContext. Double-clicking a recent-file entry opens that document. Double-clicking a device
 * tree node or a recent-connection entry connects to that entry's address. Changing the tree
 * selection updates the view model's SelectedDevice. Each handler does nothing when DataContext is
 * not a SelectVM or the clicked item holds an unexpected type.
 */
using GRCommon;
using static GRCommon.MRU;
using Select.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace Select.View
{
    /// <summary>
    /// Interaction logic for SelectView.xaml
    /// </summary>
    public partial class SelectView : UserControl, IDisposable
    {
        /// <summary>
        /// MRUのダブルクリック時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MRUListViewItem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ListViewItem item = sender as ListViewItem;
            RecentFileData file_data = item.Content as RecentFileData;
            SelectVM vm = this.DataContext as SelectVM;
            // The `as` casts give null for other item types, so this check drops those clicks
            // instead of calling the view model.
            if (file_data != null && vm != null)
            {
                vm.OpenDocument(file_data.Filepath); //  ドキュメント読み込み処理を呼ぶ
            }
        }
        /// <summary>
        /// デバイス一覧ダブルクリック時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeviceTreeViewItem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            TreeViewItem item = sender as TreeViewItem;
            // A TreeViewItem carries its bound object in Header rather than Content, so the header
            // is checked for DeviceInfo.
            DeviceInfo device_info = item.Header as DeviceInfo;
            SelectVM vm = this.DataContext as SelectVM;
            if (device_info != null && vm != null)
            {
                vm.Connect(device_info.IPAddress);
            }
        }
        /// <summary>
        /// 最近接続したデバイスのダブルクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RecentDeviceListViewItem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ListViewItem item = sender as ListViewItem;
            RecentConnectInfo connectInfo = item.Content as RecentConnectInfo;
            SelectVM vm = this.DataContext as SelectVM;
            if (connectInfo != null && vm != null)
            {
                // Recent connections pass NetworkAddress, while tree nodes pass IPAddress, but
                // both go to the same Connect.
                vm.Connect(connectInfo.NetworkAddress);
            }
        }

        public SelectView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The tree's selection (a family or a device) is what the Connect button connects to.
        /// </summary>
        private void DeviceTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            SelectVM vm = this.DataContext as SelectVM;
            if (vm != null)
            {
                // A new value that is not IDiscovered becomes null, which clears the selection.
                vm.SelectedDevice = e.NewValue as IDiscovered;
            }
        }

        public void Dispose()
        {
            IDisposable disposableData = this.DataContext as IDisposable;
            if (disposableData != null)
            {
                disposableData.Dispose();
                // DataContext is cleared only when it was disposable, so bindings no longer reach
                // a disposed view model.
                this.DataContext = null;
            }
        }
    }
}
