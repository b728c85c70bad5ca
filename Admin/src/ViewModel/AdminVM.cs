// Plainest form: nothing in the code says what this screen shows beyond its name; the view model
// has only the constructor the main window calls.
namespace Admin.ViewModel
{
	using GRCommon.Interfaces;
	using KernelManager;
	using ViewModelSupport;

	public class AdminVM : ViewModelBase
	{
		public AdminVM(IMainVM mainWindowInterface, KernelMgr kernelMgr)
		{
		}
	}
}
