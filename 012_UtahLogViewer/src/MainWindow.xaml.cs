/*
 * Builds the main window, sets the log grid's theme and binds the window to a new view model that
 * supplies its commands and messages.
 */
using System.Windows;
using System.Windows.Controls;
using Syslog;
using Syslog.Parser;

namespace UtahLogViewer
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private MainWindowViewModel _vm;

        public MainWindow()
        {
            InitializeComponent();

            _vm = new MainWindowViewModel();
            LogGrid.Theme = ExtendedGrid.ExtendedGridControl.ExtendedDataGrid.Themes.Halloween;
            this.DataContext = _vm;
        }
    }
}
