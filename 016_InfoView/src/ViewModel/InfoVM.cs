namespace Info.ViewModel
{
	using Common.Devices;
	using GRCommon.Interfaces;
	using KernelManager;
	using Model;
	using ModelWrappers.Interfaces;
	using System.Collections.Generic;
	using ViewModelSupport;

	/// <summary>
	/// Info screen view model: the solution name, SDF versions, description and card of the
	/// running kernel (the device's), or of the open document while no device is running. The
	/// values are read from the kernel on each get; the main window opens a new view model
	/// when the kernel changes.
	/// </summary>
	public class InfoVM : ViewModelBase
	{
		private Kernel _kernel;

		public InfoVM(IMainVM mainWindowInterface, KernelMgr kernelMgr)
		{
			IKernelWrapper wrapper = kernelMgr.RunningValuesWrapper ?? kernelMgr.ActiveKernelWrapper;
			// With no kernel at all, every value shows empty.
			if (wrapper != null)
			{
				_kernel = wrapper.TheKernel;
			}
		}

		public string SolutionName
		{
			get { return _kernel == null ? string.Empty : _kernel.SolutionName; }
		}

		public string MajorVersion
		{
			get { return _kernel == null ? string.Empty : _kernel.MajorVersion; }
		}

		public string MinorVersion
		{
			get { return _kernel == null ? string.Empty : _kernel.MinorVersion; }
		}

		public string Description
		{
			get { return _kernel == null ? string.Empty : _kernel.Description; }
		}

		/// <summary>
		/// Name of the card in slot 0 of the first device in stack order ("None" without a card),
		/// empty when there is no device.
		/// </summary>
		public string DeviceCardName
		{
			get
			{
				if (_kernel == null)
				{
					return string.Empty;
				}

				List<Device> devices = _kernel.GetAllDevicesByStackOrder();
				if (devices.Count == 0)
				{
					return string.Empty;
				}

				return DeviceCardInfo.GetDeviceTypeName(_kernel.GetCardType(devices[0].ID, 0));
			}
		}
	}
}
