/*
 * Asks the user how to handle a disconnect in a modal window owned by the main window and returns
 * the choice as an EDisconnectType. Each button handler stores its choice in ReturnType and closes
 * the window, and Show reads ReturnType once ShowDialog returns.
 */
using System.Windows;
using System.Windows.Controls;

namespace Common.Dialogs
{
    /// <summary>
    /// Interaction logic for DisconnectDlg.xaml
    /// </summary>
    public partial class DisconnectDlg : Window
    {
        #region Constructor

        public DisconnectDlg()
        {
            InitializeComponent();

            // Cancel is preset so that closing the window without pressing any button still
            // reports Cancel.
            ReturnType = EDisconnectType.Cancel;
        }
        #endregion //Constructor

        #region Public Properties

        public EDisconnectType ReturnType { get; set; }
        #endregion //Public Properties

        #region Public Methods

        public static EDisconnectType Show(bool haveActiveKernelWrapper)
        {
            DisconnectDlg dlg = new DisconnectDlg();
            // Without an active kernel wrapper only the no-save and cancel buttons stay enabled.
            if (!haveActiveKernelWrapper)
            {
                dlg.buttonSave.IsEnabled = false;
                dlg.buttonSaveAs.IsEnabled = false;
            }

            dlg.Owner = Application.Current.MainWindow;
            // ShowDialog blocks until the window closes, so ReturnType below holds the value set
            // by the last handler that ran.
            dlg.ShowDialog();

            return dlg.ReturnType;
        }
        #endregion //Public Methods

        #region Event Handlers

        private void buttonSave_Click(object sender, RoutedEventArgs e)
        {
            ReturnType = EDisconnectType.SaveToStack;
            this.Close();
        }

        private void buttonSaveAs_Click(object sender, RoutedEventArgs e)
        {
            ReturnType = EDisconnectType.SaveLocal;
            this.Close();
        }

        private void buttonNoSave_Click(object sender, RoutedEventArgs e)
        {
            ReturnType = EDisconnectType.NoSave;
            this.Close();
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            ReturnType = EDisconnectType.Cancel;
            this.Close();
        }
        #endregion //Event Handlers
    }
}
