using System;
using System.Collections.Generic;
using System.Windows;
using Common.Dialogs;
using Model;

namespace MacroCommand.View
{
    /// <summary>
    /// Names a new macro or renames one: OK writes the name and description to the macro and
    /// closes with DialogResult true, unless the name is empty or one of the names already in use.
    /// </summary>
    public partial class AddMacroDialog : Window
    {
        private Macro _macro;
        private List<string> _existingNames;

        public AddMacroDialog(Macro macro, List<string> existingNames)
        {
            InitializeComponent();

            _macro = macro;
            _existingNames = existingNames;
            NameTB.Text = macro.Name;
            DescriptionTB.Text = macro.Description;
        }

        private void OKBtn_Click(object sender, RoutedEventArgs e)
        {
            string name = NameTB.Text.Trim();
            if (name == String.Empty)
            {
                return;
            }
            if (_existingNames.Contains(name))
            {
                C1MessageBox.Show(String.Format(Common.Properties.Resources.ItemNameExistsError, "macro"),
                                  Properties.Resources.Error);
                return;
            }

            _macro.Name = name;
            _macro.Description = DescriptionTB.Text;
            DialogResult = true;
        }
    }
}
