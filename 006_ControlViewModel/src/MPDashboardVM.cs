/*
 * Builds the dashboard's preset and macro view model lists once, in the constructor, from the
 * kernel held by the kernel manager's running values wrapper. Presets come from the system room's
 * subroom found under key 10001u, and macros come from the system room itself. Each model object
 * gets its own view model, and both lists are exposed by reference through getter-only properties.
 */
using System.Collections.Generic;
using GRCommon.Interfaces;
using KernelManager;
using Model;
using ViewModelSupport;

namespace Control.ViewModel
{
    /// <summary>
    /// MP Dashboard View Model
    /// </summary>
    public class MPDashboardVM : ViewModelBase
    {
        #region Data Members
        private KernelMgr _kernelMgr;
        private Kernel _kernel;
        private List<MacroVM> _macroVMList;
        private List<PresetVM> _presetVMList;
        #endregion

        #region Constructor
        public MPDashboardVM(IMainVM mainWindowInterface, KernelMgr kernelMgr)
        {
            _kernelMgr = kernelMgr;
            _presetVMList = new List<PresetVM>();
            _macroVMList = new List<MacroVM>();

            _kernel = _kernelMgr.RunningValuesWrapper.TheKernel;
            PhysicalRoom systemRoom = _kernel.GetSystemRoom();
            // Only this one subroom's presets are listed, and the view models keep the order of
            // its PresetList.
            foreach (Preset preset in systemRoom.Subrooms[10001u].PresetList)
            {
                _presetVMList.Add(new PresetVM(preset));
            }

            foreach (Macro macro in systemRoom.Macros)
            {
                _macroVMList.Add(new MacroVM(macro));
            }
        }
        #endregion

        #region Properties
        public List<MacroVM> MacroVMList
        {
            get { return _macroVMList; }
        }

        public List<PresetVM> PresetVMList
        {
            get { return _presetVMList; }
        }
        #endregion
    }
}
