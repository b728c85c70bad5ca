using System.Windows;

namespace SystemView.View
{
    /// <summary>
    /// The device properties dialog; HomeScreenVM gives it a DevicePropertiesDlgVM as its
    /// DataContext. The name is written to the device as it is edited.
    /// </summary>
    public partial class DevicePropertiesDlg : Window
    {
        public DevicePropertiesDlg()
        {
            InitializeComponent();
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
