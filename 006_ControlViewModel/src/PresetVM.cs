/*
 * Wraps one preset for binding and asks the device, through the CommunicationManager singleton, to
 * execute it. After a successful send, the command subscribes for the next run-command reply. The
 * handler removes itself on any reply type and shows an error box when the reply reports failure.
 * On success it subscribes to the live-values-files-received event, whose handler removes itself
 * after firing. Private helpers block a thread on an auto-reset event until another call sets it.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using ICommand = System.Windows.Input.ICommand;
using Common;
using CommMgr;
using Common.Dialogs;
using Model;
using Control.Properties;
using IxteLix;

namespace Control.ViewModel
{
    public class PresetVM
    {
        #region Data Members

        private ICommand _executePresetCmd;
        ProgressDialogResult _progressDlg;
        private AutoResetEvent _autoEvent;
        #endregion

        #region Constructor
        public PresetVM(Preset preset)
        {
            ThePreset = preset;
        }
        #endregion

        #region Public Properties
        public Preset ThePreset { get; set; }

        public string Name
        {
            get { return ThePreset.Name; }
        }

        #endregion

        #region Command Properties

        public ICommand ExecutePresetCommand
        {
            get
            {
                // Created on first read and reused; the can-execute lambda returns true, so the
                // command is always enabled.
                if (_executePresetCmd == null)
                {
                    _executePresetCmd = new RelayCommand((param) => this.ExecutePresetCmd(),
                                                       (param) => true);
                }

                return _executePresetCmd;
            }
        }
        #endregion

        #region Command delegates
        private void ExecutePresetCmd()
        {
            CommunicationManager commMgr = CommunicationManager.Instance;

            if (commMgr != null)
            {
                CRunCommand runCommand = new CRunCommand();
                runCommand.CommandType = (byte)CRunCommand.COMMAND_TYPE.PRESET;
                // The preset's Name is the only preset field sent, alongside the preset type byte.
                runCommand.CommandName = this.ThePreset.Name;

                // A failed send returns here, before any handler is attached.
                if (!commMgr.SendCommandToStack(runCommand.GetPacketData()))
                {
                    C1MessageBox.Show(Resources.RunPresetCommandFailedToSend, Resources.Error);
                    return;
                }

                // Every successful send adds one more subscription, and each reply removes one.
                commMgr.RunCommandArrivedEvent += new CommunicationManager.RunCommandArrived(commMgr_RunCommandArrivedEvent);
            }
        }

        void commMgr_RunCommandArrivedEvent(CRunCommand runCommand)
        {
            CommunicationManager commMgr = CommunicationManager.Instance;
            // The handler unsubscribes before looking at the reply, so the first run-command reply
            // of any type or result ends this subscription.
            commMgr.RunCommandArrivedEvent -= commMgr_RunCommandArrivedEvent;
            if (!runCommand.SuccessStatus)
            {
                C1MessageBox.Show(Resources.MacroFailedToRun, Resources.Error);
                return;
            }
            else
            {
                // Only a successful run goes on to wait for live values files; a failed run leaves
                // no further handler attached.
                commMgr.LiveValuesFilesReceivedEvt+=new CommunicationManager.LiveValuesFilesReceivedDelegate(commMgr_LiveValuesLoadedEvt);
            }
        }

        void commMgr_LiveValuesLoadedEvt(bool containedLiveValues)
        {
            // The handler ignores its containedLiveValues flag and only removes one subscription
            // per firing.
            CommunicationManager.Instance.LiveValuesFilesReceivedEvt -= commMgr_LiveValuesLoadedEvt;
        }
        #endregion

        #region Progress Dialog Support
        /// <summary>
        /// Causes the calling thread to wait till release has been called.
        /// </summary>
        private void ProgressWaitForRelease()
        {
            // A new non-signaled event is made per wait, so only a Set issued after this point
            // releases the thread; ProgressStopWaiting then nulls the field so repeated stops do
            // nothing.
            _autoEvent = new AutoResetEvent(false);
            _autoEvent.WaitOne();
        }

        /// <summary>
        /// Releases the calling thread so it can continue proccessing.
        /// </summary>
        private void ProgressStopWaiting()
        {
            if (_autoEvent != null)
            {
                _autoEvent.Set();
                _autoEvent = null;
            }
        }
        #endregion

    }
}
