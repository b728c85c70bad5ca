/*
 * Code-behind for the TelcoTx user control; it only loads its XAML content.
 */
using System.Windows.Controls;

namespace PropertyChannels.View
{
    public partial class TelcoTx : UserControl
    {
        public TelcoTx()
        {
            InitializeComponent();
        }
    }
}
