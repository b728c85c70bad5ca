/*
 * Handles exceptions that reach the UI dispatcher: it sets a flag, logs the error, marks it
 * handled, warns the user, then closes the main window and shuts down.
 */
using System;
using System.Windows;
using System.Windows.Threading;


namespace AppFramework
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private bool _handlingUnexpectedException;

        public bool HandlingUnexpectedException
        {
            get { return _handlingUnexpectedException; }
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            
        }

        private void App_DispatcherUnhandledException(
            object sender,
            DispatcherUnhandledExceptionEventArgs e)
        {
            // Set first, so code that runs during the dialog or while the window closes can tell
            // an error shutdown is under way.
            _handlingUnexpectedException = true;
            
            Slf.LoggerService.GetLogger().Error(
                string.Format("[AppDispatcher] Exception: \r\n{0}",
                              e.Exception.ToString()));
            
            // Marking it handled stops WPF from ending the process itself, so the dialog and
            // orderly close below still run.
            e.Handled = true;
            
            MessageBox.Show(
                AppFramework.Properties.Resources.UnrecoverableError,
                AppFramework.Properties.Resources.ErrorDlgTitle,
                MessageBoxButton.OK,
                MessageBoxImage.Hand);

            MainWindow.Close();
            Shutdown();
        }
    }
}
