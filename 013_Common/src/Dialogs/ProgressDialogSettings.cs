namespace Common.Dialogs
{
    /// <summary>
    /// What ProgressDlg shows besides its label.
    /// </summary>
    public class ProgressDialogSettings
    {
        public ProgressDialogSettings(bool showSubLabel, bool showCancelButton, bool showProgressBarIndeterminate)
        {
            ShowSubLabel = showSubLabel;
            ShowCancelButton = showCancelButton;
            ShowProgressBarIndeterminate = showProgressBarIndeterminate;
        }

        public bool ShowSubLabel { get; private set; }
        public bool ShowCancelButton { get; private set; }
        public bool ShowProgressBarIndeterminate { get; private set; }
    }
}
