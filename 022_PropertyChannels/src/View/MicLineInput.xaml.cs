namespace PropertyChannels.View
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for MicLineInput.xaml
    /// </summary>
    public partial class MicLineInput : UserControl
    {
        public MicLineInput()
        {
            // Pure view; phantom power, gain and processing indicators come from the XAML
            // bindings.
            this.InitializeComponent();
        }
    }
}
