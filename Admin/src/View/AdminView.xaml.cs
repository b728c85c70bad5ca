// Plainest form: nothing in the code says what this screen shows beyond its name; the view holds
// only its title and, like the other screens, disposes its view model.
using System;
using System.Windows.Controls;

namespace Admin.View
{
    /// <summary>
    /// Interaction logic for AdminView.xaml
    /// </summary>
    public partial class AdminView : UserControl, IDisposable
    {
        public AdminView()
        {
            this.InitializeComponent();
        }

        public void Dispose()
        {
            IDisposable disposableViewModel = this.DataContext as IDisposable;
            if (disposableViewModel != null)
            {
                disposableViewModel.Dispose();
                this.DataContext = null;
            }
        }
    }
}
