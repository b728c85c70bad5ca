namespace PropertyChannels.View
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for Output.xaml
    /// </summary>
    public partial class Output : UserControl
    {
        public Output()
        {
            // Pure view; group, NOM and mute state come from the XAML bindings.
            this.InitializeComponent();
        }
    }
}
