using System.Collections.Generic;
using Model;
using ModelWrappers.Interfaces;
using ViewModelSupport;

namespace Matrix.ViewModel
{
    /// <summary>
    /// View model of PresetMatrixUC: the crosspoints a preset of the system room's subroom sets.
    /// </summary>
    public class PresetMatrixVM : ViewModelBase
    {
        // The configuration tab keeps presets in the SubroomRegistry subroom, ID 10001.
        private const uint SUBROOM_REGISTRY_ID = 10001u;

        private Preset _preset;

        public PresetMatrixVM(Kernel kernel, IKernelWrapper kernelWrapper, uint presetID)
        {
            _preset = kernel.GetSystemRoom().GetSubroom(SUBROOM_REGISTRY_ID).GetPreset(presetID);
        }

        /// <summary>
        /// The preset's crosspoints, for the view's list; none when the preset is not found.
        /// </summary>
        public List<Crosspoint> Crosspoints
        {
            get { return _preset != null ? _preset.GetAllCrosspoints() : new List<Crosspoint>(); }
        }
    }
}
