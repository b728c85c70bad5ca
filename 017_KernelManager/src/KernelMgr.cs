namespace KernelManager
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Common.Devices;
	using Common.Interfaces;
	using static Common.Utahsystem;
	using CommMgr;
	using Model;
	using ModelWrappers;
	using ModelWrappers.Interfaces;
	using IxteLix;
	using IxteLix.Constants;
	using C1Packet = RmrProtocol.C1Packet;
	public class KernelMgr
	{
		#region Delegates and Enumerations

		public enum FailedToImportSDFReasons
		{
			UnknownError = 0,
			IncompatibleFileVersion = 1,
		}

		public delegate void ActiveKernelWrapperChangedDelegate(IKernelWrapper oldKernelWrapper, IKernelWrapper newKernelWrapper);

		public enum RunningValuesWrapperStatus
		{
			Active = 0,
			Inactive = 1,
			LiveValuesConsumed = 2,
		}

		public delegate void RunningValuesKernelWrapperStatusChange(RunningValuesWrapperStatus status);

		public delegate void FailedToImportSDF(FailedToImportSDFReasons importFailureReason, uint wrongFileVersionNumber);

		#endregion Delegates and Enumerations

		#region Member Attributes

		public event ActiveKernelWrapperChangedDelegate ActiveKernelWrapperChanged;
		public event RunningValuesKernelWrapperStatusChange RunningValuesWrapperStatusEvt;
		public event FailedToImportSDF FailedSDFImportEvent;

		private Dictionary<uint, IKernelWrapper> _kernelDictionary;
		private uint _nextKernelWrapperID;

		private IKernelWrapper _activeKernelWrapper;
		private IKernelWrapper _runningValuesWrapper;
		private IKernelWrapper _macroRecorderWrapper;

		private uint _incomingFileSubscriptionID;

		private int _applicationMajorVersion;   // V3.3 Kernel Backwards Compatability

		#endregion Member Attributes

		#region Constructor

		public KernelMgr(int applicationMajorVersion)
		{
			this._applicationMajorVersion = applicationMajorVersion;    // V3.3 Kernel Backwards Compatability

			this._kernelDictionary = new Dictionary<uint, IKernelWrapper>();

			CommunicationManager.Instance.SubscribeIncomingFileEvent(this.HandleIncomingSDF, out this._incomingFileSubscriptionID);
		} // End of constructor **********************

		#endregion Constructor

		public IKernelWrapper ActiveKernelWrapper
		{
			get { return this._activeKernelWrapper; }
		}

		public IKernelWrapper RunningValuesWrapper
		{
			get { return this._runningValuesWrapper; }
		}

		/// <summary>
		/// Returns null when there is no active wrapper. Each call adds a new copy to the
		/// dictionary that stays until deleted.
		/// </summary>
		public IKernelWrapper GetMacroRecorderWrapper(ICommandConsumer commandConsumer)
		{
			MacroRecorderKernelWrapper macroKernelWrapper = null;

			// Make a copy of the active kernel for the macro recorder.
			if (this._activeKernelWrapper != null)
			{
				// Round-tripping through the protocol object gives a deep copy, so recording does
				// not change the active plan.
				CKernel ckernel = new CKernel(Serializer.ProduceCKernel(this._activeKernelWrapper.TheKernel));

				Model.Kernel kernel =
					new Model.Kernel(true, Model.Kernel.UtahMode.MacroRecorder);

				kernel.PopulateKernelFromRmrObject(ckernel, commandConsumer);

				// When we first create the macro version, make sure it doesn't attenuate.
				kernel.GetSystemRoom().GetSubroom(Common.Utahsystem.SYS_SUBROOM_ID).GetFirstAudioConfiguration().SaveAttenuation = false;

				// Macro wrappers take their IDs from the same counter and are stored in the
				// dictionary, yet GetKernelWrapper by type never returns them.
				macroKernelWrapper = new MacroRecorderKernelWrapper(kernel, this._nextKernelWrapperID++);
				this._kernelDictionary.Add(macroKernelWrapper.ID, macroKernelWrapper);
			}

			return macroKernelWrapper;
		}


		public void DeactivateRunningValuesWrapper()
		{
			if (this._runningValuesWrapper != null)
			{
				// Unsubscribing stops a shut-down wrapper from still raising LiveValuesConsumed.
				this._runningValuesWrapper.PrepareToShutdown();

				((RunValuesKernelWrapper)this._runningValuesWrapper).LiveValuesConsumedEvt -=
					this.LiveValuesConsumedHandler;

				this._runningValuesWrapper = null;
			}
		} // End of DeactivateRunningValuesWrapper *******************************

		public bool HaveActiveKernelWrapper()
		{
			if (this._activeKernelWrapper == null)
			{
				return (false);
			}

			return (true);
		} // End of HaveActiveKernelWrapper ******************

		public void SetActiveKernelWrapper(uint kernelWrapperID)
		{
			IKernelWrapper oldWrapper = this._activeKernelWrapper;
			if (kernelWrapperID != 0)
			{
				// A missing ID throws KeyNotFoundException. ID 0 means "none", so no wrapper may
				// be given ID 0 while it is meant to be selectable.
				this._activeKernelWrapper = this._kernelDictionary[kernelWrapperID];
			}
			else
			{
				this._activeKernelWrapper = null;
			}

			if (this.ActiveKernelWrapperChanged != null)
			{
				this.ActiveKernelWrapperChanged.Invoke(oldWrapper, this._activeKernelWrapper);
			}
		}

		public IKernelWrapper AddKernelWrapper(Model.Kernel kernel, KernelType kernelType, bool activateNewWrapper = false)
		{
			this._nextKernelWrapperID++;

			// Macro-recorder kernels are refused here, but the ID counter has already advanced.
			if (kernelType == KernelType.MacroRecorder)
			{
				return null;
			}

			// The counter was already bumped at the top and the post-increment bumps it again, so
			// each plan wrapper skips one ID and the counter advances by two. Example: starting at
			// 5, this wrapper gets ID 6 and the counter ends at 7.
			IKernelWrapper newKernelWrapper = new PlanKernelWrapper(kernel, _nextKernelWrapperID++, "");
			this._kernelDictionary.Add(newKernelWrapper.ID, newKernelWrapper);
			
			if (activateNewWrapper == true)
			{
				this.SetActiveKernelWrapper(newKernelWrapper.ID);
			}

			return newKernelWrapper;
		} // AddKernelWrapper ****************


		public void DeleteKernelWrapper(uint kernelWrapperID)
		{
			// If we are deleting the active wrapper, set the active wrapper pointer to null.
			if ((this._activeKernelWrapper != null) && (this._activeKernelWrapper.ID == kernelWrapperID))
			{
				// Going through SetActiveKernelWrapper(0) makes listeners see the active wrapper
				// change to null. Removing an unknown ID is a no-op.
				this.SetActiveKernelWrapper(0);
			}

			// Remove it from the dictionary.
			this._kernelDictionary.Remove(kernelWrapperID);
		} // End of DeleteKernelWrapper ************************

		public IKernelWrapper GetKernelWrapper(uint wrapperID)
		{
			return (this._kernelDictionary[wrapperID]);
		}

		public IKernelWrapper GetKernelWrapper(KernelType kernelType)
		{
			if (KernelType.MacroRecorder == kernelType)
			{
				return null;
			}
			// Returns the first match in dictionary order, or null if none.
			return (from pair in this._kernelDictionary where pair.Value.GetKernelType() == kernelType select pair.Value).FirstOrDefault();
		}

		#region Kernel Import Functions

		private void HandleIncomingSDF(C1Packet.SPacket packetData, string fileName, bool pullToLoad)
		{
			// Files not marked for loading, or arriving while disconnected, are dropped.
			if (pullToLoad == false)
			{
				return;
			}

			if (!CommunicationManager.Instance.IsConnected()){
				return;
			}

			// Anything other than a system-file GET response, a failed parse or an unsuccessful
			// status is ignored silently with no failure event.
			if (packetData.Payload.Header.PayloadType == (byte)EPayloadType.GetSystemFileCmd)
			// It is a response to a GET command, and more specifically the GET_SYSTEM_FILE_EXTENDED_CMD
			{
				CGetSystemFileCmd cmdGetSysFile = new CGetSystemFileCmd();

				if (cmdGetSysFile.SetPacketData(packetData))
				{
					// Import SDF If present.
					if (cmdGetSysFile.SuccessStatus == true)
					{
						// V3.3 Kernel Backwards Compatability
						Tuple<int, int, int, DeviceInfo.ProductID, DeviceCardInfo.DeviceCardType> applicationVersion = new Serializer().GetFileVersionAndCardTypeInfo(_applicationMajorVersion, cmdGetSysFile.SystemFile, 1u);
						if (applicationVersion == null)
						{
							// These two raises are skipped when no handler is subscribed, like the
							// one below.
							if (FailedSDFImportEvent != null) FailedSDFImportEvent(FailedToImportSDFReasons.IncompatibleFileVersion, 1);
							return;
						}
						// Only the major version must match the application; minor and build parts
						// are not compared here.
						if (applicationVersion.Item1 != _applicationMajorVersion)
						{
							if (FailedSDFImportEvent != null) FailedSDFImportEvent(FailedToImportSDFReasons.IncompatibleFileVersion, (uint) applicationVersion.Item1);
							return;
						}

						if (this.LoadWrappers(cmdGetSysFile.SystemFile, cmdGetSysFile.BinaryFilename, false) == false)
						{
							if (this.FailedSDFImportEvent != null)
							{
								this.FailedSDFImportEvent.Invoke(FailedToImportSDFReasons.UnknownError, 0);
							}

							return;
						}
					}
				}
			}
		}

		public bool LoadWrappers(byte[] sdfByteArray, string fileName, bool isFromPushFile)
		{
			Serializer serializer = new Serializer();

			Model.Kernel serverKernel = null;
			try
			{
				// Deserialize a kernel to be modified for MSW and a kernel to be sent to the DS.
				serverKernel = serializer.DeserializeDSSDF(sdfByteArray, CommunicationManager.Instance);
			}
			catch
			{
				return false;   // Failure!
			}

			Model.Kernel panelKernel = null;
			try
			{
				// Deserialize a kernel to be modified for MSW and a kernel to be sent to the DS.
				// We pass in null for the ICommandConsumer argument because we don't want to
				//   send messages about the attenuation to the DS.
				panelKernel = serializer.DeserializeDSSDF(sdfByteArray, null);
			}
			catch
			{
				return false;
			}

			// A file the model refuses deserializes to null.
			if (serverKernel == null || panelKernel == null)
			{
				return false;
			}

			if (this._activeKernelWrapper != null)
			{
				this._activeKernelWrapper.PrepareToShutdown();
				this._activeKernelWrapper = null;
			}
			// This wrapper is assigned directly instead of being added to _kernelDictionary, so
			// SetActiveKernelWrapper and GetKernelWrapper by its ID will throw
			// KeyNotFoundException. Listeners are told the old wrapper was null even when one was
			// replaced.
			this._activeKernelWrapper = new PlanKernelWrapper(panelKernel, this._nextKernelWrapperID++, fileName);

			if (this.ActiveKernelWrapperChanged != null)
			{
				this.ActiveKernelWrapperChanged.Invoke(null, this._activeKernelWrapper);
			}

			// Deactivate the running values wrapper and change the tabbed control so that it isn't active.
			if (this._runningValuesWrapper != null)
			{
				if (this.RunningValuesWrapperStatusEvt != null) this.RunningValuesWrapperStatusEvt.Invoke(RunningValuesWrapperStatus.Inactive);

				DeactivateRunningValuesWrapper();

				// Redundant after DeactivateRunningValuesWrapper, which already clears the field.
				this._runningValuesWrapper = null;
			}

			// The running-values copy is built from serverKernel, which was deserialized with the
			// communication manager as its command consumer, while the plan uses panelKernel with
			// a null consumer. Swapping the two would route plan edits to the device.
			this._runningValuesWrapper
				= new RunValuesKernelWrapper(serverKernel, this._nextKernelWrapperID++, fileName, isFromPushFile);

			((RunValuesKernelWrapper)this._runningValuesWrapper).LiveValuesConsumedEvt += this.LiveValuesConsumedHandler;


			// Only serverKernel is converted for stack communication; the object map, however, is
			// built from panelKernel's component groups. Both come from the same bytes, so their
			// names should match.
			CKernel rmrKernel = Serializer.ProduceCKernel(serverKernel);
			Dictionary<string, EObjects> objects = new Dictionary<string, EObjects>();
			foreach (ComponentGroup component in panelKernel.GetSystemRoom().ComponentGroups.Values)
			{
				// 8- and 16-button mask groups are left out of the map; program masks map to
				// ProgramPdt and every other group to ComponentPdt. A duplicate component name
				// throws ArgumentException from Add after the wrappers have already been replaced.
				if (component.LogicalCompGroupType != LogicalComponentType.MASK_8_BUTTON &&
					component.LogicalCompGroupType != LogicalComponentType.MASK_16_BUTTON)
				{
					EObjects eobject = component.LogicalCompGroupType == LogicalComponentType.MASK_PROGRAM ?
						EObjects.ProgramPdt : EObjects.ComponentPdt;

					objects.Add(component.Name, eobject);
				}
			}

			// The status event must fire only after stack communication is initialized with the
			// new kernel.
			CommunicationManager.Instance.InitializeStackCommunication(rmrKernel, objects);

			// We don't activate the wrapper here, we must wait for the DS to tell us
			//   that the kernel is ready for running values.

			if (this.RunningValuesWrapperStatusEvt != null)
			{
				this.RunningValuesWrapperStatusEvt.Invoke(RunningValuesWrapperStatus.Active);
			}

			return true;
		} // End of LoadWrappers **********************************

		private void LiveValuesConsumedHandler()
		{
			if (this.RunningValuesWrapperStatusEvt != null)
			{
				this.RunningValuesWrapperStatusEvt.Invoke(RunningValuesWrapperStatus.LiveValuesConsumed);
			}
		}
		#endregion Kernel Import Functions

	} // End of class
} // End of namespace
