using System.Collections.Generic;
using System.Windows;

namespace SystemView.View
{
    /// <summary>
    /// Lists the room's macros; OK with a macro chosen closes with DialogResult true and
    /// SelectedItemIndex its position in the given list.
    /// </summary>
    public partial class OpenMacroInRecorderDlg : Window
    {
        public OpenMacroInRecorderDlg(List<string> macroNames)
        {
            InitializeComponent();
            MacroLB.ItemsSource = macroNames;
        }

        public int SelectedItemIndex
        {
            get { return MacroLB.SelectedIndex; }
        }

        private void OKBtn_Click(object sender, RoutedEventArgs e)
        {
            // Nothing chosen: the dialog stays open.
            if (MacroLB.SelectedIndex < 0)
            {
                return;
            }
            DialogResult = true;
        }
    }
}
