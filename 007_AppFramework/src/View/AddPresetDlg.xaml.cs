using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Common.ValidationRules;
using Common.Dialogs;

namespace AppFramework.View
{
    /// <summary>
    /// Interaction logic for AddPresetDlg.xaml
    /// </summary>
    public partial class AddPresetDlg : Window
    {
        #region -- Enums --

        public enum ItemChangeType
        {
            Rename,
            New,
            DefaultNew
        } // ItemChangeType enum

        #endregion -- Enums --

        #region -- Fields --

        private List<string> _compareNameList;

        #endregion -- Fields --

        /// <summary>
        /// AddPresetDlg constructor.
        /// </summary>
        /// <param name="initialPresetName">The default preset name to populate the dialog textbox.</param>
        /// <param name="itemNames"></param>
        public AddPresetDlg(string initialPresetName, List<string> itemNames)
        {
            // Keeps the caller's list itself, not a copy, and the OK handler checks duplicates
            // against it. A null list throws there.
            _compareNameList = itemNames;

            InitializeComponent();

            newItemNameTB.Text = initialPresetName;
            // Only limits what the user types. A longer initial name is kept as given.
            newItemNameTB.MaxLength = Common.Utahsystem.MAX_PRESET_NAME_LENGTH;
            // Defaults are an empty preset that includes both channels and crosspoints.
            useEmptyPreset.IsChecked = true;
            includeChannels.IsChecked = true;
            includeMatrixCrosspoints.IsChecked = true;
            // The layout pass runs before SelectAll, so the whole initial name starts selected and
            // typing replaces it.
            newItemNameTB.UpdateLayout();
            newItemNameTB.SelectAll();
        }

        #region -- Properties --

        /// <summary>
        /// Get a list of preset names to compare against for name-collision prevention.
        /// </summary>
        public List<String> CompareNameList { get { return _compareNameList; } }

        /// <summary>
        /// Get or set the name of the selected preset.
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// Get the newly provided preset name.
        /// </summary>
        public string NewPresetName { get { return newItemNameTB.Text; } }

        /// <summary>
        /// Get if the new preset is an empty preset or based on an existing preset.
        /// </summary>
        public bool UseEmptyPreset { get { return useEmptyPreset.IsChecked.Value; } }

        /// <summary>
        /// Get if the new audio configuration is an empty one or based on an existing one.
        /// </summary>
        public bool UseAudioConfiguration { get { return useAudioConfiguration.IsChecked.Value; } }

        /// <summary>
        /// Get if the new preset includes channel assignments.
        /// </summary>
        public bool IncludeChannels { get { return includeChannels.IsChecked.Value; } }

        /// <summary>
        /// Get if the new preset includes matrix crosspoints.
        /// </summary>
        public bool IncludeMatrixCrosspoints { get { return includeMatrixCrosspoints.IsChecked.Value; } }

        #endregion -- Properties --

        #region -- Button Handlers --

        /// <summary>
        /// OK button event handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void okBtn_Click(object sender, RoutedEventArgs e)
        {
            if (DialogValidator.IsValid(this))
            {
                // List.Contains compares ordinally and is case-sensitive, so a name that differs
                // only in case is accepted.
                if (CompareNameList.Contains(NewPresetName))
                {
                    // The dialog stays open after the error, and focus goes back to the name so it
                    // can be corrected.
                    C1MessageBox.Show(AppFramework.Properties.Resources.ItemNameAlreadyExistsError, AppFramework.Properties.Resources.NameErrDlgTitle);
                    FocusManager.SetFocusedElement(this, newItemNameTB);
                }
                else
                {
                    // The caller should read the name and options only when the result is true.
                    DialogResult = true;
                    Close();
                }
            }
        }

        /// <summary>
        /// Cancel button event handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cancelBtn_Click(object sender, RoutedEventArgs e)
        {
            // Closing without setting DialogResult makes ShowDialog return false.
            Close();
        }

        #endregion -- Button Handlers --
    }
}
