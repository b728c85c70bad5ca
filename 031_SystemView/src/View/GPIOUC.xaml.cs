using System.Windows.Controls;

namespace SystemView.View
{
    /// <summary>
    /// The GPIO tab: the control and status pins with their names. ResourcesTabViewVM creates it
    /// with a GPIOVM as its DataContext.
    /// </summary>
    public partial class GPIOUC : UserControl
    {
        public GPIOUC()
        {
            InitializeComponent();
        }
    }
}
