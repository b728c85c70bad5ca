using System.Windows.Controls;

namespace SystemView.View
{
    /// <summary>
    /// The channels tab: mics, line outputs and Dante channels, renamed in the grid or many at
    /// once. ResourcesTabViewVM creates it with a ChannelVM as its DataContext.
    /// </summary>
    public partial class ChannelUC : UserControl
    {
        public ChannelUC()
        {
            InitializeComponent();
        }
    }
}
