using System.Collections.Generic;
using Model;
using ViewModelSupport;

namespace SystemView.ViewModel
{
    /// <summary>
    /// The GPIO tab: the kernel's control pins and status pins, each listed with its port, pin
    /// number and name (renamed in place through the pin).
    /// </summary>
    public class GPIOVM : ViewModelBase
    {
        private Kernel _kernel;

        public GPIOVM(Kernel kernel)
        {
            _kernel = kernel;
        }

        public List<GPIOPin> ControlPins
        {
            get { return _kernel.GetAllGPIOPins(true); }
        }

        public List<GPIOPin> StatusPins
        {
            get { return _kernel.GetAllGPIOPins(false); }
        }
    }
}
