/*
 * Exposes a laboratory command for the view: the parameterized constructor keeps the kernel
 * manager, and TestMeters hands out one cached command that calls ExecuteTestMeters.
 */
using System.Windows.Input;
using Common;
using GRCommon.Interfaces;
using KernelManager;
using Model;
using ViewModelSupport;

namespace Control.ViewModel
{
    /// <summary>
    /// Laboratory View Model
    /// </summary>
    public partial class IgorsLaboratoryVM : ViewModelBase
    {
        #region Data Members
        private KernelMgr _kernelMgr;
        private Kernel _kernel;

        private ICommand _testMetersCmd;
        #endregion

        #region Constructor
        public IgorsLaboratoryVM(IMainVM mainWindowInterface, KernelMgr kernelMgr)
        {
            _kernelMgr = kernelMgr;
        }

        public IgorsLaboratoryVM()
            : base()
        {

        }
        #endregion

        #region Command Properties

        public ICommand TestMeters
        {
            get
            {
                // The command is built on first read and reused, so every binding gets the same
                // instance; its can-execute lambda returns true, so it is never disabled.
                if (_testMetersCmd == null)
                {
                    _testMetersCmd = new RelayCommand((param) => this.ExecuteTestMeters(),
                                                       (param) => true);
                }

                return _testMetersCmd;
            }
        }
        #endregion
    }
}
