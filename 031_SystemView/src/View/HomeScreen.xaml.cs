using System.Windows.Controls;

namespace SystemView.View
{
    /// <summary>
    /// The System home screen: the solution's name, author, version and description, the devices
    /// and the card. Navigation creates it with a HomeScreenVM as its DataContext.
    /// </summary>
    public partial class HomeScreen : UserControl
    {
        public HomeScreen()
        {
            InitializeComponent();
        }
    }
}
