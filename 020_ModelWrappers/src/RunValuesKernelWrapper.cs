/*
 * Keeps a kernel's crosspoint matrix in step with a connected device's running configuration, in
 * both directions. The constructor clears the kernel's crosspoints unless it is loading from a
 * push file, and disables Dante channels beyond what the session reports. It then subscribes to
 * incoming matrix commands and to the live-value and Dante-name file events, and hooks the audio
 * configuration's crosspoint events. Local crosspoint edits become matrix or clear-matrix packets
 * sent to the stack. Incoming packets and file-delivered values go through the three-argument
 * IncomingCmdHandler together with the last group command. PrepareToShutdown removes every
 * subscription and hook and drops the kernel references, so it must run before the wrapper is
 * discarded.
 */
using System;
using System.Collections.Generic;
using Model;
using IxteLix;
using BrilaTor;
using static Common.Utahsystem;
using Common.Helpers;
using ModelWrappers.Interfaces;
using CommMgr;
using Common.Devices;

namespace ModelWrappers
{
    /// <summary>
    /// This is a kernel that is used to view the running config on an existing device
    /// </summary>
    public class RunValuesKernelWrapper : CmdHandlerWrapperBase, IKernelWrapper
    {
        /// <summary>
        /// Token filled in by SubscribeToIncomingCommands. PrepareToShutdown passes it back to
        /// unsubscribe, so it must not change after construction.
        /// </summary>
        uint _subscriptionID;

        /// <summary>
        /// False after construction and set true only by LiveValuesFilesReceivedHandler; nothing
        /// here sets it back to false.
        /// </summary>
        bool _liveValuesLoaded;

        public delegate void LiveValuesConsumed();
        /// <summary>
        /// Raised with no arguments after LiveValuesFilesReceivedHandler has set the loaded flag.
        /// </summary>
        public event LiveValuesConsumed LiveValuesConsumedEvt;
        /// <summary>
        /// Raised once per Dante name labels file, after all of its packets have been handed to the
        /// name handler.
        /// </summary>
        public event DanteChannelNamesConsumedDelegate DanteChannelNamesConsumedEvt;

        /// <summary>
        /// The most recent matrix command that named an input or output group. It is set to null
        /// when the last multi-crosspoint send named no group, and is passed along with every
        /// incoming packet so the device's echo of that command can be matched.
        /// </summary>
        private CMatrixCmd _lastGroupCommand;
        /// <summary>
        /// Null until the ViewStateMgr getter first creates it.
        /// </summary>
        ViewStateManager _viewStateMgr;

        public string FileName { get; set; }

        /// <summary>
        /// Reads the shared singleton each time rather than keeping a reference of its own.
        /// </summary>
        public CommunicationManager CommManager
        {
            get { return CommunicationManager.Instance; }
        }

        public bool LiveValuesLoaded
        {
            get { return _liveValuesLoaded; }
        }

        /// <summary>
        /// Gets the view state manager, creating it on first use.
        /// </summary>
        public ViewStateManager ViewStateMgr
        {
            get
            {
                if (_viewStateMgr == null)
                {
                    _viewStateMgr = new ViewStateManager();
                }

                return _viewStateMgr;
            }
        }

        public RunValuesKernelWrapper(Kernel kernel, UInt32 id, string fileName, bool isFromPushFile)
            : base(kernel, id)
        {
            this.FileName = fileName;

            // The system room, used below to disable Dante channels that the session does not
            // cover.
            var kernelAsset = _kernel.GetSystemRoom();
            this._liveValuesLoaded = false;
           
            if (!isFromPushFile)
            {
                // Clear out the crosspoints in the config.
                _audioConfig.DeleteAllCrosspoints(false);
            }

            // Index 0 is read without a check, so the kernel must report at least one device; only
            // that first device's product and card are examined.
            var devIDs = _kernel.GetDeviceIDs();
            var device = _kernel.GetDevice(devIDs[0]);
            var mainBoardDanteChannelCount = new DeviceInfo().GetDanteChannelCount(device.ProductID);

            // Stays 0 when Slot1 holds no card, which makes the card comparison below false.
            var cardDanteChannelCount = 0;
            if (_kernel.HasDeviceCardInSlot(device.ID, (ushort)Common.Constants.CardSlot.Slot1))
            {
                cardDanteChannelCount = DeviceCardInfo.GetDanteChannelCount(_kernel.GetCardType(device.ID, (ushort)Common.Constants.CardSlot.Slot1));
            }

            // Disables the main-board channels past the session's count, passing count+1 and the
            // board's full count. For example, a board count of 64 and a session count of 32
            // passes 33 and 64, with false as the last argument.
            if (mainBoardDanteChannelCount > CommunicationManager.Instance.SessionInfo.DanteMainBoardChannelCount)
            {
                kernelAsset.DisableDanteChannels(CommunicationManager.Instance.SessionInfo.DanteMainBoardChannelCount + 1, mainBoardDanteChannelCount, false);
            }

            // The same trimming for the card in Slot1, compared against ExpansionCardCount and
            // with true as the last argument.
            if (cardDanteChannelCount > CommunicationManager.Instance.SessionInfo.ExpansionCardCount)
            {
                kernelAsset.DisableDanteChannels(CommunicationManager.Instance.SessionInfo.ExpansionCardCount + 1, cardDanteChannelCount, true);
            }

            // Listen for updates sent by the device when connected.
            CommunicationManager.Instance.SubscribeToIncomingCommands(CommunicationManager.CommandSubscriptionType.SetValue_Matrix, new CommunicationManager.IncomingCmdDelegate(IncomingCmdHandler), out _subscriptionID);

            // Listen for live values from a file.
            CommunicationManager.Instance.LiveValuesFileEvent += IncomingLiveValuesFileHandler;
            // Fires when the stack reports that live value files have arrived; the handler sets
            // the loaded flag and raises LiveValuesConsumedEvt.
            CommunicationManager.Instance.LiveValuesFilesReceivedEvt += LiveValuesFilesReceivedHandler;
            // Dante channel name labels arrive through their own event and are applied to the
            // system room, not through the matrix path.
            CommunicationManager.Instance.DanteNameLabelsEvent += IncomingDanteNameLabelsFileHandler;

            // Send the matrix changes made on the running configuration to the device.
            SetRunningConfig(_audioConfig);
        }

        ~RunValuesKernelWrapper()
        {
        }

        public override KernelType GetKernelType()
        {
            return KernelType.RunningValues;
        }

        /// <summary>
        /// Set the running configuration
        /// </summary>
        /// <param name="config"></param>
        public void SetRunningConfig(AudioConfiguration config)
        {
            // Stored so that ReleaseRunningConfig can later detach the same two handlers from this
            // object.
            _activeCrosspointAudioConfig = config;
            _activeCrosspointAudioConfig.CrosspointChanged += new Config.CrosspointChangeDelegate(activeCrosspointAudioConfig_CrosspointChanged);
            _activeCrosspointAudioConfig.MultipleCrosspointsChanged += new Config.MultipleCrosspointsChangedDelegate(ActiveCrosspointAudioConfig_MultipleCrosspointsChanged);
        }

        public void ReleaseRunningConfig()
        {
            if (_activeCrosspointAudioConfig != null)
            {
                // A newly built delegate still removes the earlier one, because delegate equality
                // compares the target and the method.
                _activeCrosspointAudioConfig.CrosspointChanged -= new Config.CrosspointChangeDelegate(activeCrosspointAudioConfig_CrosspointChanged);
                _activeCrosspointAudioConfig.MultipleCrosspointsChanged -= new Config.MultipleCrosspointsChangedDelegate(ActiveCrosspointAudioConfig_MultipleCrosspointsChanged);
            }
        }

        public void PrepareToShutdown()
        {
            if (CommManager != null)
            {
                // Uses the token saved in the constructor. All three file-event handlers are
                // detached as well, so no device traffic reaches this wrapper afterwards.
                CommManager.UnsubscribeToIncomingCommands(CommunicationManager.CommandSubscriptionType.SetValue_Matrix, _subscriptionID);
                CommManager.LiveValuesFileEvent -= IncomingLiveValuesFileHandler;
                CommManager.LiveValuesFilesReceivedEvt -= this.LiveValuesFilesReceivedHandler;
                CommManager.DanteNameLabelsEvent -= IncomingDanteNameLabelsFileHandler;
            }
            ReleaseRunningConfig();
            // IncomingLiveValuesFileHandler tests _kernel for null and returns early once it has
            // been cleared here.
            _kernel = null;
            _subroom = null;
            _audioConfig = null;
        }

        #region Event Handlers

        /// <summary>
        /// Turns one crosspoint change into a matrix command, always with attenuation; a delete is
        /// sent with the type set to None.
        /// </summary>
        private void activeCrosspointAudioConfig_CrosspointChanged(Config.CrosspointChangeType crosspointChangeType, Crosspoint cp)
        {
            CMatrixCmd matrixCmd = new CMatrixCmd();
            CCrosspoint cpacket = new CCrosspoint();

            matrixCmd = new CMatrixCmd();
            // The crosspoint's attenuation is converted to decimal for the packet. UseAttenuation
            // is set to true below even for deletes.
            cpacket.Attenuation = Convert.ToDecimal(cp.Attenuation);
            cpacket.InputChannelID = cp.InputID;
            cpacket.OutputChannelID = cp.OutputID;

            cpacket.CrosspointType = (ushort)cp.CPType;
            cpacket.InputRoutableType = (ushort)cp.InputRoutableType;
            cpacket.OutputRoutableType = (ushort)cp.OutputRoutableType;

            matrixCmd.Crosspoint = cpacket;
            matrixCmd.UseAttenuation = true;

            // Runs after the type was copied from the crosspoint, so a delete still carries the
            // channels and attenuation and changes only the type.
            if (crosspointChangeType == Config.CrosspointChangeType.Delete)
            {
                cpacket.CrosspointType = (ushort)CrosspointType.None;
            }

            // Sends the serialized packet bytes; the return value, if any, is not used here.
            CommMgr.CommunicationManager.Instance.SendCommandToStack(matrixCmd.GetPacketData());
        }

        private void ActiveCrosspointAudioConfig_MultipleCrosspointsChanged(Config.CrosspointChangeType crosspointChangeType, uint inputGroupID, uint inputID, RoutableType inputRoutableType, uint outputGroupID, uint outputID, RoutableType outputRoutableType, Decimal attenuation, CrosspointType crosspointType)
        {
            // DeleteAll ignores every other argument and sends a single clear-matrix command in
            // place of a crosspoint.
            if (crosspointChangeType == Config.CrosspointChangeType.DeleteAll)
            {
                CClearMatrix cmd = new CClearMatrix();
                CommunicationManager.Instance.SendCommandToStack(cmd.GetPacketData());
            }
            else
            {
                CMatrixCmd matrixCmd = new CMatrixCmd();
                CCrosspoint cpacket = new CCrosspoint();

                // A group ID of 0 means a single channel. Otherwise the group's name and routable
                // type are looked up in the system room, and InputChannelID is left at the
                // packet's default.
                if (inputGroupID == 0)
                {
                    cpacket.InputChannelID = inputID;
                }
                else
                {
                    matrixCmd.InputGroupID = inputGroupID;
                    matrixCmd.InputGroupName = _kernel.GetSystemRoom().GetComponentGroupByID(inputGroupID).Name;
                    matrixCmd.InputGroupType = (UInt16)_kernel.GetSystemRoom().GetComponentGroupByID(inputGroupID).RoutableType;
                }

                // Same rule for the output side. For example, outputGroupID 0 with outputID 7 sets
                // OutputChannelID to 7 and leaves the output group fields alone.
                if (outputGroupID == 0)
                {
                    cpacket.OutputChannelID = outputID;
                }
                else
                {
                    matrixCmd.OutputGroupID = outputGroupID;
                    matrixCmd.OutputGroupName = _kernel.GetSystemRoom().GetComponentGroupByID(outputGroupID).Name;
                    matrixCmd.OutputGroupType = (UInt16)_kernel.GetSystemRoom().GetComponentGroupByID(outputGroupID).RoutableType;
                }

                cpacket.CrosspointType = (UInt16)crosspointType;

                // An attenuation of exactly 100000.0 sends the command without an attenuation
                // value; any other value, including 0, is sent.
                if (attenuation != 100000.0m)
                {
                    matrixCmd.UseAttenuation = true;
                    cpacket.Attenuation = attenuation;
                }
                else
                {
                    matrixCmd.UseAttenuation = false;
                }

                cpacket.InputRoutableType = (UInt16)inputRoutableType;
                cpacket.OutputRoutableType = (UInt16)outputRoutableType;

                // This runs after the crosspoint type is set above, so a delete always goes out as
                // the same packet with its type overridden to None.
                if (crosspointChangeType == Config.CrosspointChangeType.Delete)
                {
                    cpacket.CrosspointType = (UInt16)CrosspointType.None;
                }

                matrixCmd.Crosspoint = cpacket;

                // Save the last group command so that when it comes back
                // from the device, the loop can be detected and prevented.
                if ((matrixCmd.OutputGroupName != "") || (matrixCmd.InputGroupName != ""))
                {
                    _lastGroupCommand = matrixCmd;
                }
                else
                {
                    // Clearing the field keeps a later echoed packet from being matched against an
                    // older group command once a plain crosspoint has been sent.
                    _lastGroupCommand = null;
                }
                CommMgr.CommunicationManager.Instance.SendCommandToStack(matrixCmd.GetPacketData());
            }
        }

        /// <summary>
        /// This method passes live values, read from a file, to the normal handler
        /// for incoming commands.
        /// </summary>
        /// <param name="liveValue"></param>
        /// <param name="liveValuesType"></param>
        private void IncomingLiveValuesFileHandler(IEnumerable<C1Packet.SPacket> liveValue, LiveValuesType liveValuesType)
        {
            // Guards against a kernel that PrepareToShutdown has already released.
            if (null == _kernel)
            {
                return;
            }

            // For crosspoints only.
            if (liveValuesType == LiveValuesType.MatrixValues)
            {
                // Clear out the existing configuration before retrieving new running config!
                _kernel.GetSystemRoom().GetSubroom(10001u).GetFirstAudioConfiguration().DeleteAllCrosspoints(false);
            }

            // Each file packet follows the same path as a command sent by the device, including
            // the check against _lastGroupCommand.
            foreach (var lv in liveValue)
            {
                IncomingCmdHandler(lv);
            }
        }

        private void IncomingDanteNameLabelsFileHandler(IEnumerable<C1Packet.SPacket> liveValue, LiveValuesType liveValuesType)
        {
            Utilities utilities = new Utilities();

            foreach (var lv in liveValue)
            {
                // Uses the base class's _systemRoom and passes false as the third argument for
                // every packet in the file.
                utilities.IncomingDanteNameHandler(lv, _systemRoom, false);
            }

            // Raised even when the file held no packets, so subscribers learn the file was
            // processed either way.
            if (this.DanteChannelNamesConsumedEvt != null)
            {
                this.DanteChannelNamesConsumedEvt();
            }
        }



        /// <summary>
        /// Matches the subscription's single-packet delegate and forwards the packet with false and
        /// the current last group command.
        /// </summary>
        private void IncomingCmdHandler(C1Packet.SPacket sPacket)
        {
            IncomingCmdHandler(sPacket, false, _lastGroupCommand);
        }

        /// <summary>
        /// Handle live values when they first arrive.
        /// </summary>
        public void LiveValuesFilesReceivedHandler(bool stackHasLiveValuesFiles)
        {
            // Mark the live values as loaded.
            _liveValuesLoaded = true;

            // Notify the consumer configuration state is known.
            if (LiveValuesConsumedEvt != null)
            {
                // Raised after the flag is set, so handlers that read LiveValuesLoaded see true.
                LiveValuesConsumedEvt();
            }
        }
        #endregion
    }
}
