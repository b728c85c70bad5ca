using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;

namespace AppFramework
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private MainVM _vm;

        /// <summary>
        /// Constructor for MainWindow
        /// </summary>
        public MainWindow()
        {
            // initialize the view
            _vm = new MainVM();
            // InitializeComponent runs after _vm exists, so any binding created while loading the
            // XAML, including to NavCommand, finds a view model rather than null.
            InitializeComponent();

            // set the dataContext for the main window
            DataContext = _vm;

            // Preferences receive the minimum size from the loaded XAML, so they are read only
            // after InitializeComponent.
            _userPrefs = new Helpers.UserPreferences(this.MinHeight, this.MinWidth);
            Height = _userPrefs.WindowHeight;
            Width = _userPrefs.WindowWidth;
            Top = _userPrefs.WindowTop;
            Left = _userPrefs.WindowLeft;
            WindowState = _userPrefs.WindowState;
        }

        /// <summary>
        /// Exposes the view model's command on the window itself so XAML can bind to it through the
        /// window.
        /// </summary>
        public ICommand NavCommand
        {
            get
            {
                return _vm.NavCommand;
            }
        }

        /// <summary>
        /// Routine handling MainWindow closing event.
        /// </summary>
        /// <param name="sender">object which initiated the event</param>
        /// <param name="e">event arguments</param>
        private void mainWindow_Closing(object sender, CancelEventArgs e)
        {
            // confirm we should close
            e.Cancel = !_vm.CanExitApp();
            // Preferences are saved and the view model shut down only when closing goes ahead; a
            // cancelled close keeps everything running.
            if (!e.Cancel)
            {
                // set preferences
                _userPrefs.WindowHeight = Height;
                _userPrefs.WindowWidth = Width;
                _userPrefs.WindowTop = Top;
                _userPrefs.WindowLeft = Left;
                _userPrefs.WindowState = WindowState;
                _userPrefs.Save();

                // ok to close so shutdown the app
                _vm.ShutDown();
            }
        }

        private AppFramework.Helpers.UserPreferences _userPrefs;
    }
}
