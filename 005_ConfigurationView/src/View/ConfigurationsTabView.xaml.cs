using System.Windows.Controls;

namespace ConfigurationView.View
{
    /// <summary>
    /// The Configuration screen: Properties, Matrix and Programmable Events tabs of an audio
    /// configuration or preset (DataContext = ConfigurationsTabViewVM).
    /// </summary>
    public partial class ConfigurationsTabView : UserControl
    {
        public ConfigurationsTabView()
        {
            InitializeComponent();
        }
    }
}
