/*
 * Shows one of two legends: the preset crosspoints legend is hidden for a regular matrix, and the
 * regular one otherwise; the close button just closes the window.
 */
using System.Windows;

namespace Matrix.View
{
    /// <summary>
    /// Interaction logic for MatrixLegendDlg.xaml
    /// </summary>
    public partial class MatrixLegendDlg : Window
    {
        public MatrixLegendDlg(bool IsRegularMatrix)
        {
            InitializeComponent();
            if (IsRegularMatrix)
                PresetCrosspointsLegend.Visibility = Visibility.Hidden;
            else
                RegularCrosspointsLegend.Visibility = Visibility.Hidden;
        }
        private void cancelBtn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
