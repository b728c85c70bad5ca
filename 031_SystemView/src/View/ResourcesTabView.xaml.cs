using System.Windows.Controls;

namespace SystemView.View
{
    /// <summary>
    /// The System resources screen: one tab per resource, each showing the control its view model
    /// builds when the tab is selected. Navigation creates it with a ResourcesTabViewVM as its
    /// DataContext.
    /// </summary>
    public partial class ResourcesTabView : UserControl
    {
        public ResourcesTabView()
        {
            InitializeComponent();
        }
    }
}
