namespace PropertyChannels.View
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for Fader.xaml
    /// </summary>
    public partial class Fader : UserControl
    {
        public Fader()
        {
            // All behaviour comes from the XAML bindings; there is no code-behind logic.
            this.InitializeComponent();
        }
    }
}
