/*
 * Code-behind for a WPF user control; its only behaviour is building the elements its XAML markup
 * declares.
 */
using System.Windows;
using System.Windows.Controls;
using PropertyChannels.ViewModel;
using C1_WPFControlsLibrary;

namespace PropertyChannels.View
{
    /// <summary>
    /// Interaction logic for Submix.xaml
    /// </summary>
    public partial class Submix : UserControl
    {
        public Submix()
        {
            // Loads the markup, so named elements exist only after this call.
            InitializeComponent();
        }
    }
}
