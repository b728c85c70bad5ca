/*
 * Hosts the resources tab area, where each tab index maps to a user control paired with its view
 * model. Changing the selected tab rebuilds that tab's pair from the active kernel and raises a
 * property change so the bound content updates. The selected index is stored in the kernel
 * wrapper's view state under a fixed key and restored in the constructor, which triggers the first
 * build through the CurrentTabIndex setter. The groups, channel and recorder tabs tear down their
 * previous instance before building a new one, while the timers tab is built once and reused. The
 * channel and macro editor controls can also be built lazily by their getters.
 */
namespace SystemView.ViewModel
{
	using Common.Helpers;
	using ComponentGroupMgr.View;
	using ComponentGroupMgr.ViewModel;
	using GRCommon.Interfaces;
	using KernelManager;
	using MacroCommand.View;
	using MacroCommand.ViewModel;
	using Model;
	using ModelWrappers.Interfaces;
	using ScheduledEvents.View;
	using ScheduledEvents.ViewModel;
	using System;
	using System.Collections.Generic;
	using System.Windows;
	using SystemView.View;
	using ViewModelSupport;

    public class ResourcesTabViewVM : ViewModelBase
    {
		public delegate void SelectedCrosspointChangedDelegate(int xIndex, int yIndex);
		public delegate void RefreshMatrixDelegate();

		/// <summary>
		/// Values of _currentTabIndex that choose which control pair UpdateCurrentTabInfo rebuilds;
		/// any other value rebuilds nothing.
		/// </summary>
		private const int CHANNEL_INDEX = 0;
		private const int CHANNEL_GROUPS_INDEX = 1;
		private const int GPIO_INDEX = 2;
		private const int TIMERS_INDEX = 3;
		private const int MACROS_INDEX = 4;
		private const int MACRO_RECORD_INDEX = 5;

        /// <summary>
        /// Key under which the selected tab is kept in the view state manager, so the constructor
        /// can restore it.
        /// </summary>
        private const string VSID_TAB_INDEX = "ResourcesTabViewVM_TabIndex";

		private KernelMgr _kernelMgr = null;
		private IKernelWrapper _kernelWrapper;
		private Kernel _kernel;
		/// <summary>
		/// -1 matches no tab, so assigning any other stored index differs from it and triggers a
		/// build.
		/// </summary>
		private int _currentTabIndex = -1;

		private ComponentGroupEditorCoreUC2 _groupsUC2;
		private ComponentGroupEditorVM2 _groupsVM2;
		private ScheduledEventsUC _timersUC;
		private ScheduledEventsVM _timersVM;
		private View.ChannelUC _channelUC;
		private ChannelVM _channelVM;
		private View.GPIOUC _gpioUC;
		private GPIOVM _gpioVM;

		private MacroEditorFrame _macroEditorUC;
		private MacroEditorFrameVM _macroContainerEditorVM;

		private MacroRecorderTabView _macroRecorderTabView;
		private MacroRecorderVM _macroRecorderVM;

		public event SelectedCrosspointChangedDelegate SelectedCrosspointChangedEvt;
		public event RefreshMatrixDelegate RefreshMatrixRequest;

        public ResourcesTabViewVM(IMainVM mainWindowInterface, KernelMgr kernelMgr)
        {
			_kernelMgr = kernelMgr;
			_kernelWrapper = kernelMgr.ActiveKernelWrapper;
			_kernel = _kernelWrapper.TheKernel;

			// Goes through the setter so the restored tab is built immediately, unless the stored
			// value equals -1.
			CurrentTabIndex = _kernelWrapper.ViewStateMgr.GetStateInt(VSID_TAB_INDEX);
        }

		/// <summary>
		/// Null until the timers tab is first selected.
		/// </summary>
		public ScheduledEventsUC TimersUserControl
		{ 
			get { return _timersUC; }
		}

		public ComponentGroupEditorCoreUC2 GroupsUserControl
		{ 
			get { return _groupsUC2; }
		}

		public View.GPIOUC GPIOUserControl
		{ 
			get { return _gpioUC; }
		}

		public View.ChannelUC ChannelUserControl
		{
			get
			{
                // Built on demand if a binding reads it before the channel tab is selected; later
                // selections of the channel tab replace it.
                if (_channelUC == null)
                {
                    _channelUC = new View.ChannelUC();
                    _channelVM = new ChannelVM(_kernel);
                    _channelUC.DataContext = _channelVM;
                }
				return _channelUC;
			}
		}

		public MacroEditorFrame MacroEditorControl
		{
			get
			{
                if (_macroEditorUC == null)
                {
                    _macroEditorUC = new MacroEditorFrame();
                    _macroContainerEditorVM = new MacroEditorFrameVM(_kernel, Common.Utahsystem.SYSTEM_ROOM_ID, PriveVel.UtahPlatforms.GreenRiver, PriveVel.CmdEditorSupported.MacroEditor);
                    _macroEditorUC.DataContext = _macroContainerEditorVM;
                }
				return _macroEditorUC;
			}
		}

		public MacroRecorderTabView MacroRecorderControl
		{
			get { return _macroRecorderTabView; }
		}

		public int CurrentTabIndex
		{
			get { return _currentTabIndex; }

			set
			{
				// Assigning the current index again does nothing, so reselecting a tab neither
				// saves state nor rebuilds its control.
				if (value != _currentTabIndex)
				{
					// Save the state of the select tab for later.
					_currentTabIndex = value;
					_kernelWrapper.ViewStateMgr.SetStateInt(VSID_TAB_INDEX, _currentTabIndex);

					// Update the UI elements with the current state.
					UpdateCurrentTabInfo();
				}
			}
		}

		private void SendSelectedCrosspointChangedEvt(int xIndex, int yIndex)
		{
			// Checked first because invoking an event with no subscribers would throw
			// NullReferenceException.
			if (SelectedCrosspointChangedEvt != null)
			{
				SelectedCrosspointChangedEvt(xIndex, yIndex);
			}
		}

		private void SendRefreshMatrixRequest()
		{
			if (RefreshMatrixRequest != null)
			{
				RefreshMatrixRequest();
			}
		}

		/// <summary>
		/// Sets the busy state, then rebuilds the control for the selected tab; each case ends by
		/// raising PropertyChanged for that tab's control property so the bound view swaps in the
		/// new instance.
		/// </summary>
		private void UpdateCurrentTabInfo()
		{
			UIServices.SetBusyState();

			switch (_currentTabIndex)
			{
				case CHANNEL_GROUPS_INDEX:
					// Events link the control and VM in both directions, so all links are removed
					// before the old VM is disposed; otherwise the old objects would stay
					// reachable and keep receiving input and matrix events.
					if (_groupsUC2 != null)
					{
						_groupsUC2.MouseUpEvt -= _groupsVM2.MouseUpHandler;
						_groupsUC2.ScrollChangedEvt -= _groupsVM2.ScrollChangedHandler;
						_groupsUC2.KeyUpEvt               -= _groupsVM2.KeyUpEvtHandler;
						_groupsUC2.KeyDownEvt             -= _groupsVM2.KeyDownEvtHandler;
						_groupsVM2.SelectedCrosspointChangedEvt -= _groupsUC2.matrixVM_SelectedCrosspointChangeEvt;
						_groupsVM2.RefreshMatrixRequest         -= _groupsUC2.matrixVM_RefreshMatrixRequest;

						_groupsVM2.Dispose();
						_groupsUC2 = null;
						_groupsVM2 = null;
					}

					_groupsUC2 = new ComponentGroupEditorCoreUC2();

					_groupsVM2 = new ComponentGroupEditorVM2(_kernel, Common.Utahsystem.SYSTEM_ROOM_ID, _kernelWrapper);
					_groupsUC2.DataContext = _groupsVM2;
					_groupsVM2.SelectedCrosspointChangedEvt += _groupsUC2.matrixVM_SelectedCrosspointChangeEvt;
					_groupsVM2.RefreshMatrixRequest         += _groupsUC2.matrixVM_RefreshMatrixRequest;

					_groupsUC2.MouseUpEvt += _groupsVM2.MouseUpHandler;
					_groupsUC2.ScrollChangedEvt += _groupsVM2.ScrollChangedHandler;
					_groupsUC2.KeyUpEvt               += _groupsVM2.KeyUpEvtHandler;
					_groupsUC2.KeyDownEvt             += _groupsVM2.KeyDownEvtHandler;
					// Runs after the DataContext and both sets of event links are in place, so the
					// grid initialises against the new VM.
					_groupsUC2.InitMatrixGrid();
					this.RaisePropertyChanged("GroupsUserControl");
					break;

				case MACROS_INDEX:
					if (_macroEditorUC != null)
					{
						_macroEditorUC = null;
						_macroEditorUC = null;
					}

					// A fresh editor and VM are built on every visit, replacing any pair built
					// lazily by MacroEditorControl.
					_macroEditorUC = new MacroEditorFrame();
					_macroContainerEditorVM = new MacroEditorFrameVM(_kernel, Common.Utahsystem.SYSTEM_ROOM_ID, PriveVel.UtahPlatforms.GreenRiver, PriveVel.CmdEditorSupported.MacroEditor);
					_macroEditorUC.DataContext = _macroContainerEditorVM;
					this.RaisePropertyChanged("MacroEditorControl");
					break;

				case TIMERS_INDEX:
					// Timers keep their first instance; later visits only raise the notification
					// again.
					if (_timersUC == null)
					{
						_timersUC = new ScheduledEventsUC();
						_timersVM = new ScheduledEventsVM(_kernel, Common.Utahsystem.SYSTEM_ROOM_ID);
						_timersUC.DataContext = _timersVM;
					}
					this.RaisePropertyChanged("TimersUserControl");
					break;

				case GPIO_INDEX:
					_gpioUC = new View.GPIOUC();
					_gpioVM = new GPIOVM(_kernel);
					_gpioUC.DataContext = _gpioVM;
					this.RaisePropertyChanged("GPIOUserControl");
					break;

				case CHANNEL_INDEX:
					_channelUC = new View.ChannelUC();
                    // The old channel VM gets PrepareToDispose before it is replaced; it may be
                    // null on the first visit, or already built by ChannelUserControl.
                    if (_channelVM != null)
                    {
                        _channelVM.PrepareToDispose();
                    }
                    _channelVM = new ChannelVM(_kernel);
                    _channelUC.DataContext = _channelVM;
					this.RaisePropertyChanged("ChannelUserControl");
					break;

				case MACRO_RECORD_INDEX:
					if (_macroRecorderTabView != null)
					{
						_macroRecorderTabView.Dispose();
					}

					_macroRecorderTabView = new MacroRecorderTabView();
					// The recorder is bound to the ID of the system subroom's first audio
					// configuration; this chain needs the system room, the subroom and a
					// configuration to exist.
					uint presetBankID = (_kernel.GetSystemRoom().GetSubroom(Common.Utahsystem.SYS_SUBROOM_ID).GetFirstAudioConfiguration()).ID;
					_macroRecorderVM = new MacroRecorderVM(_kernelMgr, Common.Utahsystem.SYSTEM_ROOM_ID, Common.Utahsystem.SYS_SUBROOM_ID, presetBankID);
					_macroRecorderTabView.DataContext = _macroRecorderVM;
					this.RaisePropertyChanged("MacroRecorderControl");
					break;
			}
		}
    }
}
