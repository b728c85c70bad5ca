// Plainest form: nothing in the code says what this screen shows beyond its name; the view model
// has only the constructor the main window calls.
namespace StkSettings.ViewModel
{
	using GRCommon.Interfaces;
	using KernelManager;
	using ViewModelSupport;

	public class StackSettingsTabViewVM : ViewModelBase
	{
		public StackSettingsTabViewVM(IMainVM mainWindowInterface, KernelMgr kernelMgr)
		{
		}
	}
}
