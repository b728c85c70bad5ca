/*
 * Wraps one macro for binding and runs it on the device through the CommunicationManager
 * singleton. The command sends a macro run packet, and only after a successful send does it
 * subscribe to the run-command-arrived event. The handler unsubscribes on the first reply typed
 * macro or preset and shows an error box if that reply reports failure. Two private helpers block
 * a thread on an auto-reset event until another call sets it.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using ICommand = System.Windows.Input.ICommand;
using CommMgr;
using Common.Dialogs;
using Model;
using Control.Properties;
using IxteLix;
using Common;
namespace Control.ViewModel
{
    public class MacroVM
    {
        #region Data Members
        private ICommand _runMacroCmd;
        ProgressDialogResult _progressDlg;
        private AutoResetEvent _autoEvent;
        #endregion

        #region Constructor
        public MacroVM(Macro macro)
        {
            TheMacro = macro;
        }
        #endregion

        #region Public Properties
        public Macro TheMacro { get; set; }

        public string Name
        {
            get { return TheMacro.Name; }
        }
        #endregion

        #region Command Properties

        public ICommand RunMacroCommand
        {
            get
            {
                // Built once and reused; the can-execute lambda returns true, so running a macro
                // is never disabled.
                if (_runMacroCmd == null)
                {
                    _runMacroCmd = new RelayCommand((param) => this.RunMacroCmd(),
                                                       (param) => true);
                }

                return _runMacroCmd;
            }
        }
        #endregion

        #region Command delegates
        private void RunMacroCmd()
        {
            CommunicationManager commMgr = CommunicationManager.Instance;

            if (commMgr != null)
            {
                CRunCommand runCommand = new CRunCommand();
                runCommand.CommandType = (byte)CRunCommand.COMMAND_TYPE.MACRO;
                // The macro's Name is the only macro field placed in the packet, alongside the
                // macro type byte.
                runCommand.CommandName = this.TheMacro.Name;

                // A failed send returns before the subscription below, so no reply handler is
                // attached for that attempt.
                if (!commMgr.SendCommandToStack(runCommand.GetPacketData()))
                {
                    C1MessageBox.Show(Resources.RunMacroCommandFailedToSend, Resources.Error);
                    return;
                }

                // Each successful send adds another subscription of the same handler, and each
                // accepted reply removes one of them.
                commMgr.RunCommandArrivedEvent += new CommunicationManager.RunCommandArrived(commMgr_RunCommandArrivedEvent);
            }
        }

        void commMgr_RunCommandArrivedEvent(CRunCommand runCommand)
        {
            CommunicationManager commMgr = CommunicationManager.Instance;
            // Replies of any other type are ignored and leave the handler attached; a preset-typed
            // reply is accepted here just like a macro reply.
            if (runCommand.CommandType != (byte)CRunCommand.COMMAND_TYPE.MACRO && runCommand.CommandType != (byte)CRunCommand.COMMAND_TYPE.PRESET)
            {
                return;
            }
            else   // remove handler
            {
                commMgr.RunCommandArrivedEvent -= commMgr_RunCommandArrivedEvent;
            }

            // A successful reply needs no further action once the handler has been removed.
            if (!runCommand.SuccessStatus)
            {
                C1MessageBox.Show(Resources.MacroFailedToRun, Resources.Error);
                return;
            }

        }

        void commMgr_LiveValuesLoadedEvt(bool containedLiveValues)
        {
        }
        #endregion

        #region Progress Dialog Support
        /// <summary>
        /// Causes the calling thread to wait till release has been called.
        /// </summary>
        private void ProgressWaitForRelease()
        {
            // Each wait creates a fresh non-signaled event, so a Set from an earlier wait does not
            // carry over. ProgressStopWaiting sets it and clears the field, so a second stop call
            // does nothing until the next wait.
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
