using System.Windows.Controls;

namespace Matrix.View
{
    /// <summary>
    /// The preset's matrix: its crosspoints as a list (DataContext = PresetMatrixVM).
    /// </summary>
    public partial class PresetMatrixUC : UserControl
    {
        public PresetMatrixUC()
        {
            InitializeComponent();
        }
    }
}
