/*
 * Wraps a planning-mode Kernel together with an id and file name, and reports the Planning kernel
 * type with no live values loaded. The constructor subscribes to the CommunicationManager
 * singleton's Dante name labels event. Each arriving batch of packets is applied to the kernel's
 * system room, then DanteChannelNamesConsumedEvt is raised. PrepareToShutdown removes that
 * subscription; until it runs, the singleton holds a reference to this wrapper and keeps calling
 * it. SyncCompletedEvt fires only when a caller invokes NotifySyncComplete.
 */
using System.Collections.Generic;
using ModelWrappers.Interfaces;
using Model;
using Common.Helpers;
using static Common.Utahsystem;
using CommMgr;
using static RmrProtocol.C1Packet;
using BrilaTor;

namespace ModelWrappers
{
    public class PlanKernelWrapper : IKernelWrapper
    {
        public delegate void SyncCompleted();
        public event SyncCompleted SyncCompletedEvt;
        public event DanteChannelNamesConsumedDelegate DanteChannelNamesConsumedEvt;

        private Kernel _kernel = null;
        private uint _ID;
        private ViewStateManager _viewStateMgr;

        public PlanKernelWrapper(Kernel kernel, uint id, string fileName = "")
        {
            FileName = fileName;
            _kernel = kernel;
            this._ID = id;
            CommunicationManager.Instance.DanteNameLabelsEvent += new CommunicationManager.DanteNameLabelsFileArrival(IncomingDanteNameLabelsFileHandler);
        }

        public Kernel TheKernel
        {
            get
            {
                return _kernel;
            }
        }

        public uint ID
        {
            get
            {
                return _ID;
            }
        }

        #region Notifier
        public void NotifySyncComplete()
        {
            // Raising is skipped when no handler is subscribed.
            if (SyncCompletedEvt != null)
                SyncCompletedEvt();
        }
        #endregion Notifier

        public string FileName { get; set; }

        public bool LiveValuesLoaded
        {
            get
            {
                // Always false for this kernel type.
                return false;
            }
        }

        public ViewStateManager ViewStateMgr
        {
            get
            {
                // Created on first read and the same instance is reused afterwards.
                if (null == _viewStateMgr)
                    _viewStateMgr = new ViewStateManager();

                return _viewStateMgr;
            }
        }

        public KernelType GetKernelType()
        {
            return KernelType.Planning;
        }

        public void PrepareToShutdown()
        {
            // Unsubscribing is skipped when Instance returns null.
            if (null != CommunicationManager.Instance)
                CommunicationManager.Instance.DanteNameLabelsEvent -= IncomingDanteNameLabelsFileHandler;
        }

        #region Mgr Event Handlers
        private void IncomingDanteNameLabelsFileHandler(IEnumerable<SPacket> liveValue, LiveValuesType liveValuesType)
        {
            Utilities util = new Utilities();
            PhysicalRoom sysRoom = _kernel.GetSystemRoom();

            // The system room is fetched once and reused for every packet. The consumed
            // notification below fires once per batch, even when the batch is empty.
            foreach (var pk in liveValue)
            {
                util.IncomingDanteNameHandler(pk, sysRoom, false);
            }

            // fire updated channel namee
            if (null != DanteChannelNamesConsumedEvt)
                DanteChannelNamesConsumedEvt();
        }
        #endregion Mgr Event Handlers

    }
}
