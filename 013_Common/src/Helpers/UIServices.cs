using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace Common.Helpers
{
    /// <summary>
    /// Shows the wait cursor while the UI thread is busy.
    /// </summary>
    public static class UIServices
    {
        private static bool _isBusy;

        /// <summary>
        /// Sets the wait cursor until the dispatcher is next idle, i.e. until the work the caller
        /// is doing on the UI thread has finished.
        /// </summary>
        public static void SetBusyState()
        {
            if (_isBusy)
            {
                return;
            }

            _isBusy = true;
            Mouse.OverrideCursor = Cursors.Wait;
            new DispatcherTimer(TimeSpan.Zero, DispatcherPriority.ApplicationIdle, dispatcherTimer_Tick, Application.Current.Dispatcher);
        }

        private static void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            _isBusy = false;
            Mouse.OverrideCursor = null;
            ((DispatcherTimer)sender).Stop();
        }
    }
}
