/*
 * Dialog window, owned by the application's main window, that closes when its button is clicked.
 */
namespace PropertyChannels.View
{
    using System.Windows;

    /// <summary>
    /// Interaction logic for PropertyDialog.xaml
    /// </summary>
    public partial class PropertyDialog : Window
    {
        public PropertyDialog()
        {
            this.InitializeComponent();

            // Owner keeps the dialog above the main window.
            this.Owner = Application.Current.MainWindow;
        }
        
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
