using System.Windows.Controls;

namespace ConfigurationView.View
{
    /// <summary>
    /// The Programmable Events tab (DataContext = ProgrammableEvtsTabViewVM).
    /// </summary>
    public partial class ProgrammableEvtsTabView : UserControl
    {
        public ProgrammableEvtsTabView()
        {
            InitializeComponent();
        }
    }
}
