/*
 * Tracks whether live values are being retrieved and reacts to events from the
 * CommunicationManager singleton. The constructor attaches handlers for run-command arrival and
 * live-values-file receipt, and PrepareToShutdown detaches the same two handlers. When the
 * live-values files arrive, the retrieving flag is cleared and any thread waiting on the
 * auto-reset event is released. The flag and the event are the only state the handlers share.
 */
using System;
using CommMgr;
using System.Threading;
using Common.Dialogs;
using IxteLix;
using RunCommandType = IxteLix.Constants.ERunCommandTypes;

namespace AppFramework
{
    /// <summary>
    /// This class tracks the state of the program and listens for
    /// run commands and live values arriving from the communication manager.
    /// </summary>
    class AppStateManager
    {
        private ProgressDialogResult _progressDlg = null;
        private AutoResetEvent  _autoEvent = null;
        private bool _retrievingLiveValues = false;

        public AppStateManager()
        {
            // If the singleton is null at construction, no handler is attached and this object
            // never reacts to either event.
            CommunicationManager commMgr = CommunicationManager.Instance;
            if (commMgr != null)
            {
                commMgr.RunCommandArrivedEvent += 
                    new CommunicationManager.RunCommandArrived(commMgr_RunCommandArrivedEvent);
                commMgr.LiveValuesFilesReceivedEvt += 
                    new CommunicationManager.LiveValuesFilesReceivedDelegate(commMgr_LiveValuesLoadedEvt);
            }
        }

        public void PrepareToShutdown()
        {
            CommunicationManager commMgr = CommunicationManager.Instance;
            if (commMgr != null)
            {
                // Removal with a freshly created delegate works because delegate equality compares
                // target and method. Calling this makes the singleton drop its references to this
                // object's handlers, so they stop firing.
                commMgr.RunCommandArrivedEvent -= 
                    new CommunicationManager.RunCommandArrived(commMgr_RunCommandArrivedEvent);
                commMgr.LiveValuesFilesReceivedEvt -= 
                    new CommunicationManager.LiveValuesFilesReceivedDelegate(commMgr_LiveValuesLoadedEvt);
            }
        }

        /// <summary>
        /// Handle command arrival for any command type.
        /// </summary>
        /// <param name="runCommand"></param>
        private void commMgr_RunCommandArrivedEvent(CRunCommand runCommand)
        {
            CommunicationManager commMgr = CommunicationManager.Instance;

            // LiveValues and HomeScreen share one block. Every other command type falls to default
            // and is ignored.
            switch (runCommand.CommandType)
            {
                case (byte)RunCommandType.LiveValues:
                case (byte)RunCommandType.HomeScreen:
                    {
                        if (runCommand.SuccessStatus)
                        {
                            if (_retrievingLiveValues)
                            {
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Called once the live values files have been received (or not).
        /// </summary>
        void commMgr_LiveValuesLoadedEvt(bool hadLiveValuesFiles)
        {
           // The flag is cleared before the waiter is released, so a thread woken by
           // ProgressStopWaiting already sees retrieval as finished.
           _retrievingLiveValues = false;
           ProgressStopWaiting();
        }

        #region Progress Dialog

        private void ProgressWaitForRelease()
        {
            // A new unsignaled event is created for each wait, and the calling thread blocks until
            // ProgressStopWaiting sets that instance.
            _autoEvent = new AutoResetEvent(false);
            _autoEvent.WaitOne();
        }


        private void ProgressStopWaiting()
        {
            // With no wait pending the field is null and the call does nothing. Nulling the field
            // after Set makes a second call before the next wait a no-op.
            if (_autoEvent != null)
            {
                _autoEvent.Set();
                _autoEvent = null;
            }
        }
        #endregion
    }
}
