/*
 * Shows a solution's name, author, major and minor version and description for editing, and hands
 * the edited text back by raising UpdateSolutionInfo when the confirm button is clicked. Cancel
 * closes the window without raising it.
 */
using System.Windows;

namespace SystemView.View
{
    /// <summary>
    /// Interaction logic for EditSolutionSettingsDlg.xaml
    /// </summary>
    public partial class EditSolutionSettingsDlg : Window
    {
        #region Events

        /// <summary>
        /// All five values are the raw text box strings, so the version parts are not checked as
        /// numbers here.
        /// </summary>
        public delegate void UpdateSolutionInfoDelegate(string solutionName, string author, string majorVersion, string minorVersion, string description);
        public event UpdateSolutionInfoDelegate UpdateSolutionInfo;

        #endregion

        #region Constructors

        public EditSolutionSettingsDlg(string solutionName, string author, string majorVersion, string minorVersion, string description)
        {
            InitializeComponent();

            this.SolutionNameTB.Text = solutionName;
            this.AuthorTB.Text = author;
            this.MajorVersionTB.Text = majorVersion;
            this.MinorVersionTB.Text = minorVersion;
            this.DescriptionTB.Text = description;
        }

        #endregion

        #region Methods - event handlers

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // With no subscriber, the edits are dropped but the dialog still closes.
            if (UpdateSolutionInfo != null)
            {
                UpdateSolutionInfo(this.SolutionNameTB.Text, this.AuthorTB.Text, this.MajorVersionTB.Text, this.MinorVersionTB.Text, this.DescriptionTB.Text);
            }
            this.Close();
        }

        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        #endregion
    }
}
