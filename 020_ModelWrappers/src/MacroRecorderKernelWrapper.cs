using System;
using System.Linq;
using ModelWrappers.Interfaces;
using Model;
using RoomRWrappers;
using IxteLix;
using static Common.Utahsystem;
using CommMgr;
using Common;

namespace ModelWrappers
{
    /// <summary>
    /// Provides an interface for the Macro Recorder to interact with the kernel.
    /// </summary>
    public class MacroRecorderKernelWrapper : CmdHandlerWrapperBase, IKernelWrapper
    {
        #region -----  Member Data  -----

        /// <summary>
        /// This is a copy of the configuration made when the context was set.
        /// RestoreAudioConfiguration puts it back into the subroom.
        /// </summary>
        private CAudioConfiguration _baselineAudioConfig;
        /// <summary>
        /// These IDs are kept so RestoreAudioConfiguration can find the same subroom and
        /// configuration slot again.
        /// </summary>
        private uint _contextPhysRoomID, _contextSubroomID, _contextAudioConfigID;
        private Common.Helpers.ViewStateManager _viewStateMgr;

        #endregion

        #region -----  Events  -----

        /// <summary>
        /// Each recorded model change is raised as one protocol packet.
        /// </summary>
        public delegate void NewCommand(C1Packet.SPacket commandSPacket);
        public event NewCommand NewCommandGenerated;

        public event DanteChannelNamesConsumedDelegate DanteChannelNamesConsumedEvt;

        #endregion

        #region -----  Constructor  -----

        public MacroRecorderKernelWrapper(Kernel kernel, uint id) : base(kernel, id) { }

        ~MacroRecorderKernelWrapper()
        {

        }

        #endregion

        #region -----  Properties  -----

        /// <summary>
        /// Returns a string containing the name of the file used to read/write the macro to disk.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Provides access to the managed view state.
        /// </summary>
        public Common.Helpers.ViewStateManager ViewStateMgr
        {
            get
            {
                // This is created on first access and reused after that.
                if (_viewStateMgr == null)
                {
                    _viewStateMgr = new Common.Helpers.ViewStateManager();
                }
                return _viewStateMgr;
            }
        }

        /// <summary>
        /// This property always returns false. Live values are not supported in the Macro Recorder.
        /// </summary>
        public bool LiveValuesLoaded { get { return false; } }

        #endregion

        #region -----  Public Methods  -----

        /// <summary>
        /// Initializes the macro recorder configuration from <b>existing</b> context in the kernel.
        /// </summary>
        /// <param name="physicalRoomID"></param>
        /// <param name="subroomID"></param>
        /// <param name="audioConfigID"></param>
        public void SetRecorderContext(uint physicalRoomID, uint subroomID, uint audioConfigID)
        {
            _contextPhysRoomID = physicalRoomID;
            _contextSubroomID = subroomID;
            _contextAudioConfigID = audioConfigID;

            // The baseline copy is taken before the handlers are attached, so it reflects the
            // configuration before any recorded change.
            this._audioConfig = _kernel.GetPhysicalRoom(physicalRoomID).GetSubroom(subroomID).GetAudioConfiguration(audioConfigID);

            //Duplicate the audio config object using copy constructor so we can restore it when we're done
            _baselineAudioConfig = new CAudioConfiguration(_audioConfig.GetRmrObject());

            _activeCrosspointAudioConfig = this._audioConfig;

            _activeCrosspointAudioConfig.CrosspointChanged += new Config.CrosspointChangeDelegate(activeCrosspointAudioConfig_CrosspointChanged);

            _activeCrosspointAudioConfig.MultipleCrosspointsChanged += new Config.MultipleCrosspointsChangedDelegate(ActiveCrosspointAudioConfig_MultipleCrosspointsChanged);
        }

        /// <summary>
        /// Restores the audio config used by the macro recorder to the subroom's original.
        /// </summary>
        public void RestoreAudioConfiguration()
        {
            // Unhook first so that handlers stay attached only to the configuration the subroom
            // now holds, not to the one being replaced.
            _activeCrosspointAudioConfig.CrosspointChanged -= activeCrosspointAudioConfig_CrosspointChanged;
            _activeCrosspointAudioConfig.MultipleCrosspointsChanged -= ActiveCrosspointAudioConfig_MultipleCrosspointsChanged;

            Subroom subroom = _kernel.GetPhysicalRoom(_contextPhysRoomID).GetSubroom(_contextSubroomID);

            subroom.ReplaceAudioConfig(_baselineAudioConfig, _contextAudioConfigID);

            // The configuration is fetched again after the replace so that the handlers below
            // attach to whatever the subroom now holds.
            this._audioConfig = this._activeCrosspointAudioConfig = subroom.GetAudioConfigurationByID(_contextAudioConfigID);

            _activeCrosspointAudioConfig.CrosspointChanged += new Config.CrosspointChangeDelegate(activeCrosspointAudioConfig_CrosspointChanged);

            _activeCrosspointAudioConfig.MultipleCrosspointsChanged += new Config.MultipleCrosspointsChangedDelegate(ActiveCrosspointAudioConfig_MultipleCrosspointsChanged);
        }

        public override Common.Utahsystem.KernelType GetKernelType()
        {
            return KernelType.MacroRecorder;
        }

        /// <summary>
        /// Disconnets event handlers
        /// </summary>
        public void ReleaseRunningConfig()
        {
            // This is null until SetRecorderContext has run, so it is safe to call before any
            // context is set.
            if (_activeCrosspointAudioConfig != null)
            {
                _activeCrosspointAudioConfig.CrosspointChanged -= activeCrosspointAudioConfig_CrosspointChanged;
                _activeCrosspointAudioConfig.MultipleCrosspointsChanged -= ActiveCrosspointAudioConfig_MultipleCrosspointsChanged;
            }
        }

        /// <summary>
        /// Releases the reference to the kernel.
        /// </summary>
        public void PrepareToShutdown()
        {
            // Call this last. Restoring or handling group crosspoints afterwards needs _kernel.
            _kernel = null;
            _audioConfig = null;
        }

        /// <summary>
        /// Handler for crossponit changes.  Translate model events into commands
        /// </summary>
        /// <param name="crosspointChangeType"></param>
        /// <param name="cp"></param>
        private void activeCrosspointAudioConfig_CrosspointChanged(Config.CrosspointChangeType crosspointChangeType, Crosspoint cp)
        {
            CMatrixCmd cmdCM = new CMatrixCmd();
            CCrosspoint cmdCP = new CCrosspoint();

            cmdCM = new CMatrixCmd();
            // The command stores attenuation as a decimal.
            cmdCP.Attenuation = Convert.ToDecimal(cp.Attenuation);
            cmdCP.InputChannelID = cp.InputID;
            cmdCP.OutputChannelID = cp.OutputID;
            cmdCP.CrosspointType = (ushort)cp.CPType;
            cmdCP.InputRoutableType = (ushort)cp.InputRoutableType;
            cmdCP.OutputRoutableType = (ushort)cp.OutputRoutableType;
            cmdCM.Crosspoint = cmdCP;
            // Single crosspoint changes always carry attenuation, unlike the multiple-crosspoint
            // handler.
            cmdCM.UseAttenuation = true;
            if (crosspointChangeType == Config.CrosspointChangeType.Delete)
                cmdCP.CrosspointType = (ushort)CrosspointType.None;
            // If nothing subscribes, the change is not recorded.
            if (NewCommandGenerated != null)
                NewCommandGenerated(cmdCM.GetPacketData());
        }

        /// <summary>
        /// Handler for crossponit changes.  Translate model events into commands
        /// </summary>
        /// <param name="crosspointChangeType"></param>
        /// <param name="inputGroupID"></param>
        /// <param name="inputID"></param>
        /// <param name="inputRoutableType"></param>
        /// <param name="outputGroupID"></param>
        /// <param name="outputID"></param>
        /// <param name="outputRoutableType"></param>
        /// <param name="attenuation"></param>
        /// <param name="crosspointType"></param>
        private void ActiveCrosspointAudioConfig_MultipleCrosspointsChanged(
            Config.CrosspointChangeType crosspointChangeType,
            uint inputGroupID,
            uint inputID,
            RoutableType inputRoutableType,
            uint outputGroupID,
            uint outputID,
            RoutableType outputRoutableType,
            decimal attenuation,
            CrosspointType crosspointType)
        {
            // Clearing everything becomes one clear-matrix command, and the other arguments are
            // ignored. Returning here keeps a crosspoint command from following it.
            if (crosspointChangeType == Config.CrosspointChangeType.DeleteAll)
            {
                CClearMatrix cmdClearMatrix = new CClearMatrix();
                if (NewCommandGenerated != null)
                    NewCommandGenerated(cmdClearMatrix.GetPacketData());
                return;
            }

            CMatrixCmd cmdCM = new CMatrixCmd();
            CCrosspoint cmdCP = new CCrosspoint();

            // A group ID of 0 addresses the channel directly. A nonzero ID addresses the group
            // instead, and the channel ID is left unset.
            if (inputGroupID == 0)
                cmdCP.InputChannelID = inputID;
            else
            {
                cmdCM.InputGroupID = inputGroupID;
                // The group's name and type come from the system room, so this needs a live kernel
                // and is unusable after PrepareToShutdown.
                cmdCM.InputGroupName = _kernel.GetSystemRoom().GetComponentGroupByID(inputGroupID).Name;
                cmdCM.InputGroupType = (ushort)_kernel.GetSystemRoom().GetComponentGroupByID(inputGroupID).RoutableType;
            }
            if (outputGroupID == 0)
                cmdCP.OutputChannelID = outputID;
            else
            {
                cmdCM.OutputGroupID = outputGroupID;
                cmdCM.OutputGroupName = _kernel.GetSystemRoom().GetComponentGroupByID(outputGroupID).Name;
                cmdCM.OutputGroupType = (ushort)_kernel.GetSystemRoom().GetComponentGroupByID(outputGroupID).RoutableType;
            }
            cmdCP.CrosspointType = (ushort)crosspointType;
            // Exactly 100000.0m leaves UseAttenuation false, so the command carries no
            // attenuation. Any other value, including 0, is sent.
            if (attenuation != 100000.0m)
            {
                cmdCM.UseAttenuation = true;
                cmdCP.Attenuation = attenuation;
            }
            else
                cmdCM.UseAttenuation = false;
            cmdCP.InputRoutableType = (ushort)inputRoutableType;
            cmdCP.OutputRoutableType = (ushort)outputRoutableType;
            // This has to come after the type is copied at the top, so that an "off" change
            // overrides the type the event supplied.
            if (crosspointChangeType == Config.CrosspointChangeType.Delete)
                cmdCP.CrosspointType = (ushort)CrosspointType.None;
            cmdCM.Crosspoint = cmdCP;
            if (NewCommandGenerated != null)
                NewCommandGenerated(cmdCM.GetPacketData());
        }

        #endregion

        #region -----  Kernel Stuff  -----

        /// <summary>
        /// Generic handler for all incoming commands.
        /// </summary>
        /// <param name="sPacket"></param>
        public void ProcessCommand(C1Packet.SPacket sPacket)
        {
            // Every incoming packet goes to the shared base handler.
            IncomingCmdHandler(sPacket, true, null);
        }

        /// <summary>
        /// Replaces the location ID's channel subtype with the channel's current location ID subtype (chan num).  This is
        ///	necessary because any or all of the channel name changes could have generated channel renumbering.
        /// </summary>
        /// <param name="setValueLocationId"></param>
        /// <param name="channelLocationId"></param>
        private CLocationID SetChannelId(CLocationID setValueLocationId, CLocationID channelLocationId)
        {
            // Index 1 is the channel node. When either ID is null or has fewer than two nodes,
            // setValueLocationId is returned unchanged.
            if (setValueLocationId != null && channelLocationId != null && setValueLocationId.Count >= 2 && channelLocationId.Count >= 2)
            {
                setValueLocationId.IDNode[1].ObjectID = channelLocationId.IDNode[1].ObjectID;
            }
            return setValueLocationId;
        }

        #endregion
    }
}
