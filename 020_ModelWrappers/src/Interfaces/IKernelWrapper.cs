/*
 * Declares what a wrapper around a Model.Kernel exposes: its ID, file name, live-value load state,
 * view state manager, kernel type and a shutdown step, plus a Dante-names event.
 */
using System;

namespace ModelWrappers.Interfaces
{
    /// <summary>
    /// It takes no arguments, so handlers learn only that names were consumed, not which ones.
    /// </summary>
    public delegate void DanteChannelNamesConsumedDelegate();

    public interface IKernelWrapper
    {
        #region Properties
        Model.Kernel TheKernel { get; }
        UInt32 ID { get; }
        String FileName { get; set; }
        Boolean LiveValuesLoaded { get; }

        Common.Helpers.ViewStateManager ViewStateMgr { get; }

        #endregion
        #region Events
        event DanteChannelNamesConsumedDelegate DanteChannelNamesConsumedEvt;
        #endregion

        #region Methods
        Common.Utahsystem.KernelType GetKernelType();
        void PrepareToShutdown();
        #endregion
   
    }
}
