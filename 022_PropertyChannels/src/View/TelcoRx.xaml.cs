/*
 * Code-behind for the TelcoRx user control; it only loads its XAML content.
 */
using System.Windows.Controls;

namespace PropertyChannels.View
{
    public partial class TelcoRx : UserControl
    {
        public TelcoRx()
        {
            InitializeComponent();
        }
    }
}
