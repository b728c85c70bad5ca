/*
 * Edits an attenuation with gainControl, limited to -20 to 12 in 0.5 steps and started at the
 * current value; OK stores the result in NewAttenuation, and the other button closes without
 * setting it.
 */
using System.Windows;
using C1_WPFControlsLibrary;

namespace Matrix.View
{
    /// <summary>
    /// Interaction logic for SetAttenuationDlg.xaml
    /// </summary>
    public partial class SetAttenuationDlg : Window
    {
        public decimal NewAttenuation;

        public SetAttenuationDlg(decimal currentAttenuation)
        {
            InitializeComponent();
            gainControl.Minimum = -20.0;
            gainControl.Maximum = 12.0;
            gainControl.Increment = 0.5;
            gainControl.Value = (double)currentAttenuation;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void OKBtn_Click(object sender, RoutedEventArgs e)
        {
            NewAttenuation = (decimal)gainControl.Value;
            // Setting DialogResult closes a window opened with ShowDialog, which then returns
            // true.
            DialogResult = true;
        }
    }
}
