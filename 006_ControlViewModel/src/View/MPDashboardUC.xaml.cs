using System.Windows.Controls;

namespace Control.View
{
    /// <summary>
    /// The M/P dashboard: a button per preset and per macro of the running system.
    /// </summary>
    public partial class MPDashboardUC : UserControl
    {
        public MPDashboardUC()
        {
            InitializeComponent();
        }
    }
}
