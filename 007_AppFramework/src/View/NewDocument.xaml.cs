using System.Windows;
using System.Windows.Controls;
using AppFramework.ViewModel;
using Model;

namespace AppFramework.View
{
    /// <summary>
    /// Interaction logic for NewDocument.xaml
    /// </summary>
    public partial class NewDocument : Window
    {
        private readonly NewDocumentVM _newDocumentViewModel;

        /// <summary>
        /// initialize GUI and build device list
        /// </summary>
        public NewDocument()
        {
            InitializeComponent();
            _newDocumentViewModel = new NewDocumentVM();
            // The view model closes the window through this event rather than by holding a window
            // reference.
            _newDocumentViewModel.RequestClose += _newDocumentViewModel_RequestClose;
            DataContext = _newDocumentViewModel;
        }

        private void _newDocumentViewModel_RequestClose(object sender, System.EventArgs e)
        {
            // Cancel clears the kernel, so the result is true only after Finish. Setting
            // DialogResult also closes the window.
            DialogResult = Result != null;
        }

        /// <summary>
        /// final okay to create kernel
        /// </summary>
        public Kernel Result
        {
            get { return _newDocumentViewModel.Kernel; }
        }
    }
}
