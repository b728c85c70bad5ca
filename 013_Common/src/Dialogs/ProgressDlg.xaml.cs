using System;
using System.ComponentModel;
using System.Windows;

namespace Common.Dialogs
{
    /// <summary>
    /// Modal dialog that runs an operation on a background worker and closes when it ends.
    /// </summary>
    public partial class ProgressDlg : Window
    {
        private readonly BackgroundWorker _worker = new BackgroundWorker();
        private RunWorkerCompletedEventArgs _completedArgs;

        private ProgressDlg(ProgressDialogSettings settings)
        {
            InitializeComponent();

            SubTextLabel.Visibility = settings.ShowSubLabel ? Visibility.Visible : Visibility.Collapsed;
            CancelButton.Visibility = settings.ShowCancelButton ? Visibility.Visible : Visibility.Collapsed;
            CancelButton.Content = Properties.Resources.Cancel;
            ProgressBar.IsIndeterminate = settings.ShowProgressBarIndeterminate;

            _worker.WorkerSupportsCancellation = true;
            _worker.RunWorkerCompleted += worker_RunWorkerCompleted;
        }

        /// <summary>
        /// Shows the dialog over owner with the label while operation runs, and returns how the
        /// run ended. Without settings the dialog shows the label, an indeterminate bar and a
        /// Cancel button.
        /// </summary>
        public static ProgressDialogResult Execute(Window owner, string label, Action operation, ProgressDialogSettings settings = null)
        {
            ProgressDlg dlg = new ProgressDlg(settings ?? new ProgressDialogSettings(false, true, true));
            dlg.Owner = owner;
            dlg.TextLabel.Text = label;
            dlg._worker.DoWork += (sender, e) => operation();
            dlg._worker.RunWorkerAsync();
            dlg.ShowDialog();

            return new ProgressDialogResult(dlg._completedArgs);
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancel request is reported as cancelled once the operation has ended.
            _completedArgs = new RunWorkerCompletedEventArgs(null, e.Error, _worker.CancellationPending);
            Close();
        }

        /// <summary>
        /// Closing the window while the operation runs is a cancel request: the dialog stays until it ends.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (_completedArgs == null)
            {
                e.Cancel = true;
                CancelButton_Click(this, null);
            }
            base.OnClosing(e);
        }

        /// <summary>
        /// The operation is not interrupted: the dialog says so and waits for it to end.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            _worker.CancelAsync();
            CancelButton.IsEnabled = false;
            SubTextLabel.Visibility = Visibility.Visible;
            SubTextLabel.Text = Properties.Resources.ProgressDlg_WaitForCancelMsg;
        }
    }
}
