namespace PropertyChannels.View
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for LineInput.xaml
    /// </summary>
    public partial class LineInput : UserControl
    {
        public LineInput()
        {
            // Pure view; gain, meters, mute and AGC state come from the XAML bindings.
            this.InitializeComponent();
        }
    }
}
