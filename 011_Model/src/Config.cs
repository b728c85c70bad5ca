using Common;
using System;
using System.Collections.Generic;
using System.Linq;
using IxteLix;
using System.Xml.Linq;
using static Common.Utahsystem;
using Common.Interfaces;
using Common.Converters;
using RoomRWrappers;
using RoomRWrappers.Interfaces;
using Common.Devices;


namespace Model
{
	public abstract class Config : ModelNotifyChanged
	{
		public enum CrosspointChangeType { Add, Delete, Update, DeleteAll }
		public const string DEFAULT_ATTENUATION = "0";
		/// <summary>
		/// Marker value passed in place of a real level to mean "use the saved level". It is not an
		/// actual attenuation.
		/// </summary>
		public const decimal NO_ATTENUATION = 100000.0M;

		public enum ComponentType { Microphone, LogicalComponent, DeviceResource }
		protected string _name;
		protected uint _ID;

		//audio crosspoints stored in dictionary of inputs where value is dictionary of output crosspoints
		protected Dictionary<uint, Dictionary<uint, Crosspoint>> _crosspoints;
		protected Dictionary<uint, Dictionary<uint, Crosspoint>> _crosspointsOutputs;

		//channel property objects stores using local resource ID as the key or the dictionary
		protected Dictionary<uint, IWChannel> _propertyObjs;

		//Gating group property objects stored in dictionary that uses Gating group ID for key
		protected Dictionary<uint, GatingGroupProps> _gatingGrpPropObjs;

		protected Dictionary<uint, AECRef2> _aecRefs;

		//Dante Input and Output properties stored in dictionary with Activity Board Channel Location ID as key
		protected Dictionary<uint, IWBase> _basePropObjs;

		protected Dictionary<KeyValuePair<Common.Utahsystem.EventType, uint>, String> _eventActions;		
		protected Dictionary<KeyValuePair<Common.Utahsystem.EventType, uint>, CCommand> _eventActionsCmds;

		//Converge matrix event actions
		protected Dictionary<uint, ConvergeMatrixEvent> _convergeMatrixEvents;
		
		/// <summary>
		/// Levels remembered per input and output pair, so a crosspoint that is deleted and added
		/// again gets back its earlier level.
		/// </summary>
		private Dictionary<uint, Dictionary<uint, String>> _savedAttenuation;
		private ICommandConsumer _commandConsumer;
		private bool _saveAttenuation;

	public delegate void CrosspointChangeDelegate(CrosspointChangeType crosspointChangeType, Crosspoint cp);
	public event CrosspointChangeDelegate CrosspointChanged;

	public delegate void CrosspointChangedFromStackDelegate(CrosspointChangeType crosspointChangeType, Crosspoint cp);
	public event CrosspointChangedFromStackDelegate CrosspointChangedFromStack;

	public delegate void MultipleCrosspointsChangedDelegate(CrosspointChangeType crosspointChangeType, uint inputGroupID,
		uint InputID, RoutableType inputRoutableType, uint outputGroupID, uint outputID, RoutableType outputRoutableType, decimal attenuation, CrosspointType crosspointType);
	public event MultipleCrosspointsChangedDelegate MultipleCrosspointsChanged;

	#region Constructors

	/// <summary>
	/// Initializes a new instance of the <see cref="Config"/> class.
	/// </summary>
	private Config()
	{
		_crosspoints = new Dictionary<uint, Dictionary<uint, Crosspoint>>();
		_crosspointsOutputs = new Dictionary<uint, Dictionary<uint, Crosspoint>>();
		_propertyObjs = new Dictionary<uint, IWChannel>();
		_gatingGrpPropObjs = new Dictionary<uint, GatingGroupProps>();
		_aecRefs = new Dictionary<uint, AECRef2>();
		_eventActions = new Dictionary<KeyValuePair<Common.Utahsystem.EventType, uint>, string>();
		_eventActionsCmds = new Dictionary<KeyValuePair<Common.Utahsystem.EventType, uint>, CCommand>();
		_convergeMatrixEvents = new Dictionary<uint, ConvergeMatrixEvent>();
		_savedAttenuation = new Dictionary<uint, Dictionary<uint, String>>();
		_basePropObjs = new Dictionary<uint, IWBase>();
		this._saveAttenuation = true;
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="Config"/> class.
	/// </summary>
	/// <param name="name">The name.</param>
	/// <param name="ID">The ID.</param>
	/// <param name="logicalAECMicsInSubroom">The logical AEC mics in subroom.</param>
	/// <param name="nonAECObjectsInSubroom">The non AEC objects in subroom.</param>
	/// <param name="commandConsumer">The command consumer.</param>
	public Config(string name, uint ID, List<LogicalComponent> logicalAECMicsInSubroom, List<LogicalComponent> nonAECObjectsInSubroom,
		ICommandConsumer commandConsumer)
		: this()
	{
		_name = name;
		_ID = ID;
		_commandConsumer = commandConsumer;

		if (logicalAECMicsInSubroom != null)
		{
			//create default mic  property objects to build room mic files and for the echo control visiualization
			foreach (LogicalComponent lc in logicalAECMicsInSubroom)
			{
				// Every AEC microphone gets an empty echo-cancel reference under its logical
				// component ID.
				_aecRefs.Add(lc.ID, new AECRef2(lc.ID));

				switch (lc.LogicalComponentType)
				{
					case LogicalComponentType.Microphone:

						// Default settings come from the factory for the mic's own device type and
						// are copied into a new protocol object before wrapping; a device type the
						// factory has no microphone for gives the microphone's own defaults, as
						// CreatePropertyObject does.
						var micPropObject = (CMicrophone)DeviceChannelPropertyObjectFactory.GetPropertyObject(
							lc.DeviceType,
							RoutableType.Microphone);

						_propertyObjs.Add(lc.ID, new WMicrophone(micPropObject != null ? new CMicrophone(micPropObject) : new CMicrophone()));
						break;

					case LogicalComponentType.BeamformingMic:

						var beamMicPropObject = (CBeamFormingMicrophone)DeviceChannelPropertyObjectFactory.GetPropertyObject(
							lc.DeviceType,
							RoutableType.BeamformingMic);

						_propertyObjs.Add(lc.ID, new WBeamFormingMicrophone(new CBeamFormingMicrophone(beamMicPropObject)));
						break;
				}

			}
		}

		if (nonAECObjectsInSubroom != null)
		{
			//create default mic and source prop objects to build room mic files
			foreach (LogicalComponent lc in nonAECObjectsInSubroom.Where(logComp => logComp.LogicalComponentType == LogicalComponentType.BasicMicrophone
																						 || logComp.LogicalComponentType == LogicalComponentType.OutputGR).ToList())
			{
				switch (lc.LogicalComponentType)
				{
					case LogicalComponentType.BasicMicrophone:

						var basmicPropObject = (CBasicMicrophone)DeviceChannelPropertyObjectFactory.GetPropertyObject(
							lc.DeviceType,
							RoutableType.BasicMicrophone);

						_propertyObjs.Add(lc.ID, new WBasicMicrophone(new CBasicMicrophone(basmicPropObject)));
						break;

					case LogicalComponentType.OutputGR:

						var outputGRPropObject = (COutputGR)DeviceChannelPropertyObjectFactory.GetPropertyObject(
							lc.DeviceType,
							RoutableType.OutputGR);

						_propertyObjs.Add(lc.ID, new WOutputGR(new COutputGR(outputGRPropObject)));
						break;
				}
			}
		}
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="Config"/> class.
	/// </summary>
	/// <param name="audioConfigElement">The audio configuration element.</param>
	public Config(XElement audioConfigElement)
		 : this()
	{
		this._name = (string)audioConfigElement.Attribute("Name");
		this._ID = (uint)audioConfigElement.Attribute("ID");

		// The CrosspointDictionaries, GatingGroupPropsObjects, AECRefs, PropertyObjects and
		// EventActions elements must all be present, because Element returns null for a missing
		// one and the loop then throws.
		foreach (XElement crosspointDictElement in audioConfigElement.Element("CrosspointDictionaries").Elements("CrosspointDictionary"))
		{
			Dictionary<uint, Crosspoint> crosspointDict = new Dictionary<uint, Crosspoint>();
			foreach (XElement crosspointElement in crosspointDictElement.Elements("Crosspoint"))
			{
				crosspointDict.Add((uint)crosspointElement.Attribute("OutputID"), new Crosspoint(
					(uint)crosspointElement.Attribute("InputID"), (RoutableType)(int)crosspointElement.Attribute("InputRoutableType"),
					(uint)crosspointElement.Attribute("OutputID"), (RoutableType)(int)crosspointElement.Attribute("OutputRoutableType"),
				   (string)crosspointElement.Attribute("Attenuation"), ((CrosspointType)(int)crosspointElement.Attribute("CrosspointType"))));
			}
			// The output-keyed crosspoint dictionary is filled from the same crosspoints.
			this._crosspoints.Add((uint)crosspointDictElement.Attribute("InputID"), crosspointDict);
			foreach (Crosspoint xmlCp in crosspointDict.Values)
			{
				if (!_crosspointsOutputs.ContainsKey(xmlCp.OutputID))
				{
					_crosspointsOutputs.Add(xmlCp.OutputID, new Dictionary<uint, Crosspoint>());
				}
				_crosspointsOutputs[xmlCp.OutputID][(uint)crosspointDictElement.Attribute("InputID")] = xmlCp;
			}
		}

		foreach (XElement gatingGroupPropObjsElement in audioConfigElement.Element("GatingGroupPropsObjects").Elements("GatingGroupProps"))
		{
			GatingGroupProps gatingGroupProps = new GatingGroupProps(gatingGroupPropObjsElement);
			if (gatingGroupProps != null)
			{
				//Currently we can have only one instance of gating group present in the room config file.
				//Any gating group that doesn't have any member microphones will not be serialized into the roomconfig file
				//so lets not add that object the Config object
				this._gatingGrpPropObjs.Add(gatingGroupProps.GatingGroupID, gatingGroupProps);
			}
		}

		foreach (XElement aecRefElement in audioConfigElement.Element("AECRefs").Elements("AECRef2"))
		{
			AECRef2 aecRef = new AECRef2(aecRefElement);
			if (aecRef != null)
			{
				this._aecRefs.Add(aecRef.LogicalComponentID, aecRef);
			}
		}

		this._propertyObjs.Clear();
		foreach (XElement wrapperObjElement in audioConfigElement.Element("PropertyObjects").Elements("WrapperObj"))
		{
			// An unknown WrapperType gives null and the element is skipped.
			IWChannel wrapObj = GenerateWrapperObject(wrapperObjElement, (string)wrapperObjElement.Attribute("WrapperType"));
			if (wrapObj != null)
			{
				_propertyObjs.Add((uint)wrapperObjElement.Attribute("IRoutableID"), wrapObj);
			}
		}

		_eventActions.Clear();
		foreach (XElement eventActionElement in audioConfigElement.Element("EventActions").Elements("Action"))
		{
			// EventType is read back from the description that Serialize writes for the enum
			// value.
			Common.Utahsystem.EventType eType = EnumDescription.ValueOf<Common.Utahsystem.EventType>(eventActionElement.Attribute("EventType").Value);
			uint eventId = Convert.ToUInt32(eventActionElement.Attribute("EventId").Value);
			string command = eventActionElement.Element("Command").Value;
			AddEventAction(eType, eventId, command);
		}
	}

	/// <summary>
	/// Serializes this instance into xml.
	/// </summary>
	/// <returns></returns>
	public virtual XElement Serialize()
	{
		// Only the input-keyed crosspoints are written. Element names and attributes must match
		// those read by the XElement constructor.
		XElement crosspointDictionaries = new XElement("CrosspointDictionaries");
		foreach (KeyValuePair<uint, Dictionary<uint, Crosspoint>> crosspointPair in _crosspoints)
		{
			XElement crosspointDictionary = new XElement("CrosspointDictionary", new XAttribute("InputID", crosspointPair.Key));
			foreach (KeyValuePair<uint, Crosspoint> crosspoint in crosspointPair.Value)
			{
				crosspointDictionary.Add(crosspoint.Value.Serialize());
			}
			crosspointDictionaries.Add(crosspointDictionary);
		}

		XElement gatingGroupPropsObjectsElement = new XElement("GatingGroupPropsObjects");
		foreach (KeyValuePair<uint, GatingGroupProps> kpr in _gatingGrpPropObjs)
		{
			gatingGroupPropsObjectsElement.Add(kpr.Value.Serialize());
		}

		XElement aecRefsElement = new XElement("AECRefs");
		foreach (var aecRef in _aecRefs)
		{
			aecRefsElement.Add(aecRef.Value.Serialize());
		}

		XElement propertyObjectsElement = new XElement("PropertyObjects");
		foreach (var channelPropObjPair in _propertyObjs)
		{
			XElement wrapperObject = channelPropObjPair.Value.Serialize();
			// The dictionary key is stored next to the wrapper so loading can restore it under the
			// same ID.
			wrapperObject.Add(new XAttribute("IRoutableID", channelPropObjPair.Key));
			propertyObjectsElement.Add(wrapperObject);
		}

		XElement eventActionsElement = new XElement("EventActions");
		foreach (KeyValuePair<Common.Utahsystem.EventType, uint> kpr in _eventActions.Keys)
		{
			XElement actionElement = new XElement("Action",
				  new XAttribute("EventType", kpr.Key),
				  new XAttribute("EventId", kpr.Value),
				  new XElement("Command", _eventActions[kpr]));

			eventActionsElement.Add(actionElement);
		}

		XElement config = new XElement("Config",
		  new XAttribute("ID", _ID),
		  new XAttribute("Name", _name),
		  crosspointDictionaries,
		  gatingGroupPropsObjectsElement,
		  aecRefsElement,
		  propertyObjectsElement,
		  eventActionsElement);

		return config;
	}

	/// <summary>
	/// Generates the wrapper object.
	/// </summary>
	/// <param name="propertyObjectElement">The property object element.</param>
	/// <param name="objectType">Type of the object.</param>
	/// <returns></returns>
	private IWChannel GenerateWrapperObject(XElement propertyObjectElement, string objectType)
	{
		IWChannel wrapperObject = null;
		switch (objectType)
		{
			case "WMicrophone":
				wrapperObject = new WMicrophone(propertyObjectElement);
				break;

			case "WBasicMicrophone":
				wrapperObject = new WBasicMicrophone(propertyObjectElement);
				break;

			case "WBeamFormingMicrophone":
				wrapperObject = new WBeamFormingMicrophone(propertyObjectElement);
				break;

			case "WInput":
				wrapperObject = new WInput(propertyObjectElement);
				break;

			case "WOutput":
				wrapperObject = new WOutput(propertyObjectElement);
				break;

			case "WOutputGR":
				wrapperObject = new WOutputGR(propertyObjectElement);
				break;

			case "WTelcoTransmit":
				wrapperObject = new WTelcoTransmit(propertyObjectElement);
				break;

			case "WTelcoReceive":
				wrapperObject = new WTelcoReceive(propertyObjectElement);
				break;

			case "WSubmix":
				wrapperObject = new WSubmix(propertyObjectElement);
				break;

			case "WFader":
				wrapperObject = new WFader(propertyObjectElement);
				break;
		}
		return wrapperObject;
	}


	/// <summary>
	/// Initializes a new instance of the <see cref="Config"/> class.
	/// </summary>
	/// <param name="cConfig">The c configuration.</param>
	/// <param name="commandConsumer">The command consumer.</param>
	public Config(CConfig cConfig, ICommandConsumer commandConsumer = null)
		 : this()
	{
		_name = cConfig.Name;
		_ID = cConfig.ID;
		_commandConsumer = commandConsumer;

		if (cConfig.Crosspoints.Length > 0)
		{
			// Crosspoints for one input must sit next to each other in the array. A new dictionary
			// starts each time InputChannelID changes, so an input that shows up again later would
			// be added a second time and Add throws ArgumentException.
			uint inputID = cConfig.Crosspoints[0].InputChannelID;
			Dictionary<uint, Crosspoint> cpList = new Dictionary<uint, Crosspoint>();
			foreach (CCrosspoint cp in cConfig.Crosspoints)
			{
				if (inputID == cp.InputChannelID)
				{
					Crosspoint newCrosspoint = new Crosspoint(cp);
					cpList.Add(newCrosspoint.OutputID, newCrosspoint);
				}
				else
				{
					_crosspoints.Add(inputID, cpList);
					cpList = new Dictionary<uint, Crosspoint>();
					inputID = cp.InputChannelID;

					Crosspoint crosspoint = new Crosspoint(cp);
					cpList.Add(crosspoint.OutputID, crosspoint);
				}
			}
			// Closes the last run of crosspoints, which the loop leaves open because no change of
			// input follows it.
			_crosspoints.Add(inputID, cpList);
		}

		// Initialize the crosspoints outputs dictionary
		_crosspointsOutputs = new Dictionary<uint, Dictionary<uint, Crosspoint>>();

		// Populate the crosspoints outputs dictionary
		foreach (var inputCrosspoints in _crosspoints)
		{
			var inputID = inputCrosspoints.Key;
			foreach (var crosspoint in inputCrosspoints.Value)
			{
				var outputID = crosspoint.Key;

				if (!_crosspointsOutputs.ContainsKey(outputID))
				{
					_crosspointsOutputs.Add(outputID, new Dictionary<uint, Crosspoint>());
				}

				_crosspointsOutputs[outputID].Add(inputID, crosspoint.Value);
			}
		}

		this._propertyObjs.Clear();
		LoadChannelPropsObjs(cConfig);
		LoadDantePropsObjs(cConfig);


		this._eventActions.Clear();
		foreach (CEventAction eventAction in cConfig.EventActions)
		{
			// Each event action goes into two stores: the text command through the string overload
			// and the CCommand through the other overload. Both keep the first entry for a
			// repeated event type and ID.
			AddEventAction((Common.Utahsystem.EventType)eventAction.EventType, eventAction.EventID,eventAction.Cmd);
			AddEventAction((Common.Utahsystem.EventType)eventAction.EventType, eventAction.EventID,eventAction.EventCommand);
		}

		foreach (CConvergeMatrixEvent convMatrixEvt in cConfig.ConvergeMatrixEvents)
		{
			ConvergeMatrixEvent cme = new ConvergeMatrixEvent(convMatrixEvt.EventID, convMatrixEvt.Description);
			List<ConvMatrixEvtCommand> cmdList = new List<ConvMatrixEvtCommand>();
			foreach (CConvMatrixEvtCommand evtCmd in convMatrixEvt.ConvMatrixEvtCommands)
			{
				ConvMatrixEvtCommand cec = new ConvMatrixEvtCommand(evtCmd.TargetDevice, evtCmd.IsLocalTarget, evtCmd.TextCommand,
					new CCommand(evtCmd.Command));
				cmdList.Add(cec);
			}
			cme.CommandList = cmdList;
			// A repeated EventID keeps the first event read and drops the later ones.
			if (!_convergeMatrixEvents.ContainsKey(cme.EventID))
			{
				_convergeMatrixEvents.Add(cme.EventID, cme);
			}
		}
	}

	/// <summary>
	/// Loads the channel props objects.
	/// </summary>
	/// <param name="cConfig">The c configuration.</param>
	private void LoadChannelPropsObjs(CConfig cConfig)
	{
		foreach (CMicrophone cMic in cConfig.Microphones)
		{
			GenerateWrapperObject(cMic);
		}

		foreach (CBasicMicrophone cBasicMic in cConfig.BasicMicrophones)
		{
			GenerateWrapperObject(cBasicMic);
		}

		foreach (CInput cInput in cConfig.Inputs)
		{
			GenerateWrapperObject(cInput);
		}

		foreach (COutput cOutput in cConfig.Outputs)
		{
			GenerateWrapperObject(cOutput);
		}

		foreach (COutputGR cOutputGr in cConfig.OutputGRs)
		{
			GenerateWrapperObject(cOutputGr);
		}

		foreach (CTelcoReceive cRX in cConfig.TelcoReceives)
		{
			GenerateWrapperObject(cRX);
		}

		foreach (CTelcoTransmit cTx in cConfig.TelcoTransmits)
		{
			GenerateWrapperObject(cTx);
		}

		foreach (CSubmix cSubmix in cConfig.Submixes)
		{
			GenerateWrapperObject(cSubmix);
		}

		foreach (CFader cFader in cConfig.Faders)
		{
			GenerateWrapperObject(cFader);
		}
	}

	/// <summary>
	/// Loads the Dante props objects.
	/// </summary>
	/// <param name="cConfig">The c configuration.</param>
	private void LoadDantePropsObjs(CConfig cConfig)
	{
		foreach (CDanteInput dInput in cConfig.DanteInput)
		{
			_basePropObjs.Add(dInput.ID, new WDanteInput(dInput));
		}



		foreach (CDanteOutput dOutput in cConfig.DanteOutput)
		{
			_basePropObjs.Add(dOutput.ID, new WDanteOutput(dOutput));
		}
	}
	#endregion Constructors
	#region Properties

	/// <summary>
	/// Gets or sets the name.
	/// </summary>
	public string Name { get { return this._name; } set { this._name = value; } }
	/// <summary>
	/// Gets Unique object identification
	/// </summary>
	public uint ID { get { return this._ID; } internal set { this._ID = value; } }
	/// <summary>
	/// Sets the Save Attenuation flag for this config.
	/// Used during the Import process.
	/// </summary>
	/// <value>
	/// The save attenuation.
	/// </value>
	public bool SaveAttenuation { set { this._saveAttenuation = value; } }

	/// <summary>
	/// Gets the command consumer.
	/// </summary>
	public ICommandConsumer CommandConsumer { get { return this._commandConsumer; } }

	#endregion


	#region Public Methods

	/// <summary>
	/// methods placed here so the code (aka calculations) is shared between all derived classes.
	/// </summary>
	/// <returns></returns>
	public bool Initialize()
	{
		return false;
	}

	/// <summary>
	/// Adds the saved attenuation.
	/// Called when importing crosspoints
	/// </summary>
	/// <param name="inputID">The input ID.</param>
	/// <param name="outputID">The output ID.</param>
	/// <param name="attenuation">The attenuation.</param>
	public void AddSavedAttenuation(uint inputID, uint outputID, string attenuation)
	{
		// When SaveAttenuation is false, levels are neither recorded here nor returned by
		// GetSavedAttenuation. Lookups then always give DEFAULT_ATTENUATION.
		if (!_saveAttenuation)
		{
			return;
		}
		if (!_savedAttenuation.ContainsKey(inputID))
		{
			_savedAttenuation.Add(inputID, new Dictionary<uint, string>());
		}

		// A later level for the same pair replaces the earlier one.
		_savedAttenuation[inputID][outputID] = attenuation;
	}

	/// <summary>
	/// Gets the saved attenuation.
	/// </summary>
	/// <param name="inputID">The input ID.</param>
	/// <param name="outputID">The output ID.</param>
	/// <returns></returns>
	public string GetSavedAttenuation(uint inputID, uint outputID)
	{
		if (this._saveAttenuation && _savedAttenuation.ContainsKey(inputID) && _savedAttenuation[inputID].ContainsKey(outputID))
		{
			return _savedAttenuation[inputID][outputID];
		}
		else
		{
			return DEFAULT_ATTENUATION;
		}
	}

	/// <summary>
	/// Adds the crosspoint internal.
	/// </summary>
	/// <param name="cp">The cp.</param>
	/// <param name="raiseCrosspointAddedEvent">if set to <c>true</c> [raise crosspoint added event].</param>
	/// <param name="liveValueCmdSource">if set to <c>true</c> [live value command source].</param>
	private void AddCrosspointInternal(Crosspoint cp, bool raiseCrosspointAddedEvent, bool liveValueCmdSource = false)
	{
		Dictionary<uint, Crosspoint> _crosspointsDictionaryObjectPointer;

		//VERY IMPORTANT! VERY IMPORTANT!
		//This code NEEDS to remain backwards compatible for older Config objects that don't have key/values pairs with a null
		//Dictionary<uint,Crosspoint> as a Value

		if (_crosspoints.ContainsKey(cp.InputID))
		{
			//Key/Value pair exists - Old Rev Code doesn't have a null Dictionary<uint,Crosspoint> for the Value
			if (_crosspoints.TryGetValue(cp.InputID, out _crosspointsDictionaryObjectPointer) && _crosspointsDictionaryObjectPointer != null)
			{
				if (_crosspointsDictionaryObjectPointer.ContainsKey(cp.OutputID))
				{
					// A pair already present under its input ends the method here, so the output
					// dictionary is not touched and no event is raised.
					return;
				}
				_crosspointsDictionaryObjectPointer.Add(cp.OutputID, cp);
			}
		}
		else
		{
			//Key/Value pair does not exist - Add
			_crosspoints.Add(cp.InputID, new Dictionary<uint, Crosspoint>());
			// The new inner dictionary is created before the lookup, so the TryGetValue always
			// finds it.
			if (_crosspoints.TryGetValue(cp.InputID, out _crosspointsDictionaryObjectPointer) && _crosspointsDictionaryObjectPointer != null)
			{
				_crosspointsDictionaryObjectPointer.Add(cp.OutputID, cp);
			}
		}


		//Handle _crosspoints.Output Dictionary
		if (_crosspointsOutputs.ContainsKey(cp.OutputID))
		{
			//Key/Value pair exists - Old Rev Code doesn't have a null Dictionary<uint,Crosspoint> for the Value
			if (_crosspointsOutputs.TryGetValue(cp.OutputID, out _crosspointsDictionaryObjectPointer) && _crosspointsDictionaryObjectPointer != null)
			{
				if (_crosspointsDictionaryObjectPointer.ContainsKey(cp.InputID))
				{
					// A pair already present under its output also ends the method before any
					// event.
					return;
				}
				_crosspointsDictionaryObjectPointer.Add(cp.InputID, cp);
			}
		}
		else
		{
			//Key/Value pair does not exist - Add
			_crosspointsOutputs.Add(cp.OutputID, new Dictionary<uint, Crosspoint>());
			if (_crosspointsOutputs.TryGetValue(cp.OutputID, out _crosspointsDictionaryObjectPointer) && _crosspointsDictionaryObjectPointer != null)
			{
				_crosspointsDictionaryObjectPointer.Add(cp.InputID, cp);
			}
		}

		// liveValueCmdSource chooses which event fires. The stack event is for changes that come
		// back from the device, the other event is for local edits.
		if (raiseCrosspointAddedEvent)
		{
			if (!liveValueCmdSource)
			{
				if (this.CrosspointChanged != null)
				{
					this.CrosspointChanged(Config.CrosspointChangeType.Add, cp);
				}
			}
			else
			{
				if (this.CrosspointChangedFromStack != null)
				{
					this.CrosspointChangedFromStack(Config.CrosspointChangeType.Add, cp);
				}
			}
		}
	}

	/// <summary>
	/// Adds the crosspoint.
	/// </summary>
	/// <param name="inputID">The input ID.</param>
	/// <param name="inputRouteType">Type of the input route.</param>
	/// <param name="outputID">The output ID.</param>
	/// <param name="outputRouteType">Type of the output route.</param>
	/// <param name="attenuation">The attenuation.</param>
	/// <param name="raiseCrosspointChangedEvent">if set to <c>true</c> [raise crosspoint changed event].</param>
	public void AddCrosspoint(uint inputID, RoutableType inputRouteType, uint outputID, RoutableType outputRouteType, Decimal attenuation, CrosspointType cpType,
							  bool raiseCrosspointChangedEvent, bool liveValueCmdSource = false)
	{
		string attString = attenuation.ToString();
		// NO_ATTENUATION (100000) is a marker value meaning no level was given. In that case the
		// level saved for this input and output pair is used, or "0" if none was saved.
		if (attenuation == Config.NO_ATTENUATION) //No attenuation passed, look up saved value
			attString = GetSavedAttenuation(inputID, outputID);

		AddCrosspoint(inputID, inputRouteType, outputID, outputRouteType, attString, cpType, raiseCrosspointChangedEvent, liveValueCmdSource);
	}

	public void AddCrosspoint(uint inputID, RoutableType inputRouteType, uint outputID, RoutableType outputRouteType, string attenuation, CrosspointType cpType,
							  bool raiseCrosspointChangedEvent, bool liveValueCmdSource = false)
	{
		//check for dups
		if (this._crosspoints.ContainsKey(inputID) && _crosspoints[inputID].ContainsKey(outputID))
		{
			return;
		}

		Crosspoint cp = new Crosspoint(inputID, inputRouteType, outputID, outputRouteType, attenuation, cpType);
		if (cp != null)
		{
			AddCrosspointInternal(cp, raiseCrosspointChangedEvent, liveValueCmdSource);
		}
	}

	/// <summary>
	/// Deletes the crosspoint.
	/// </summary>
	/// <param name="inputID">The input ID.</param>
	/// <param name="inputRouteType">Type of the input route.</param>
	/// <param name="outputID">The output ID.</param>
	/// <param name="outputRouteType">Type of the output route.</param>
	/// <param name="raiseChangeEvent">if set to <c>true</c> [raise change event].</param>
	public void DeleteCrosspoint(uint inputID, RoutableType inputRouteType, uint outputID, RoutableType outputRouteType, bool raiseChangeEvent, bool liveValueCmdSource = false)
	{
		Dictionary<uint, Crosspoint> crosspointDict;
		if (this._crosspoints.TryGetValue(inputID, out crosspointDict) && crosspointDict.ContainsKey(outputID))
		{
			Crosspoint cp = crosspointDict[outputID];
			crosspointDict.Remove(outputID);
			// Removes the same pair from the output-keyed view so the two dictionaries stay in
			// step.
			if (_crosspointsOutputs.TryGetValue(outputID, out crosspointDict) && crosspointDict.ContainsKey(inputID))
			{
				crosspointDict.Remove(inputID);
			}

			if (raiseChangeEvent)
			{
				if (!liveValueCmdSource)
				{
					if (this.CrosspointChanged != null)
					{
						this.CrosspointChanged(Config.CrosspointChangeType.Delete, cp);
					}
				}
				else
				{

					if (this.CrosspointChangedFromStack != null)
					{
						this.CrosspointChangedFromStack(Config.CrosspointChangeType.Delete, cp);
					}
				}
			}
		}
	}

	/// <summary>
	/// Updates the crosspoint.
	/// </summary>
	/// <param name="inputID">The input ID.</param>
	/// <param name="inputRouteType">Type of the input route.</param>
	/// <param name="outputID">The output ID.</param>
	/// <param name="outputRouteType">Type of the output route.</param>
	/// <param name="attenuation">The attenuation.</param>
	/// <param name="raiseChangeEvent">if set to <c>true</c> [raise change event].</param>
	public void UpdateCrosspoint(uint inputID, RoutableType inputRouteType, uint outputID, RoutableType outputRouteType, Decimal attenuation, CrosspointType cpType,
							 bool raiseChangeEvent, bool liveValueCmdSource = false)
	{
		string attString = attenuation.ToString();
		if (attenuation == Config.NO_ATTENUATION) //No attenuation passed, look up saved value
			attString = GetSavedAttenuation(inputID, outputID);

		UpdateCrosspoint(inputID, inputRouteType, outputID, outputRouteType, attString, cpType, raiseChangeEvent, liveValueCmdSource);
	}

	public void UpdateCrosspoint(uint inputID, RoutableType inputRouteType, uint outputID, RoutableType outputRouteType, string attenuation, CrosspointType cpType,
							 bool raiseChangeEvent, bool liveValueCmdSource = false)
	{
		Dictionary<uint, Crosspoint> crosspoint;
		Crosspoint cp;
		if (this._crosspoints.TryGetValue(inputID, out crosspoint) &&
			 crosspoint.ContainsKey(outputID) &&
			 crosspoint.TryGetValue(outputID, out cp))
		{
			// Nothing is stored or raised unless the level or the type actually changes.
			if (cp.Attenuation != attenuation || cp.CPType != cpType)
			{
				cp.Attenuation = attenuation;
				cp.CPType = cpType;

				if (raiseChangeEvent)
				{
					// Listeners get a new Crosspoint, not the stored instance, so changing the
					// argument does not change the config.
					Crosspoint crosspoint2send = new Crosspoint(inputID, inputRouteType, outputID, outputRouteType, attenuation, cpType);
					if (!liveValueCmdSource)
					{
						if (this.CrosspointChanged != null)
						{
							this.CrosspointChanged(Config.CrosspointChangeType.Update, crosspoint2send);
						}
					}
					else
					{
						if (this.CrosspointChangedFromStack != null)
						{
							this.CrosspointChangedFromStack(Config.CrosspointChangeType.Update, crosspoint2send);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Adds the multiple crosspoints.
	/// </summary>
	/// <param name="inputIDs">The input i ds.</param>
	/// <param name="inputRouteType">Type of the input route.</param>
	/// <param name="inputGroupID">The input group ID.</param>
	/// <param name="outputIDs">The output i ds.</param>
	/// <param name="outputRouteType">Type of the output route.</param>
	/// <param name="outputGroupID">The output group ID.</param>
	public void AddMultipleCrosspoints(List<uint> inputIDs, RoutableType inputRouteType, uint inputGroupID,
		List<uint> outputIDs, RoutableType outputRouteType, uint outputGroupID, CrosspointType cpType, String attenuation = "")
	{
		foreach (uint inputID in inputIDs)
		{
			foreach (uint outputID in outputIDs)
			{
				if ((!_crosspoints.ContainsKey(inputID)) || (!_crosspoints[inputID].ContainsKey(outputID)))
				{
					Crosspoint cp = null;
					// An empty attenuation means the saved or default level is used. A given level
					// is also saved for the pair so it can be restored later.
					if ("" == attenuation)
					{
						cp = new Crosspoint(inputID, inputRouteType, outputID, outputRouteType, GetSavedAttenuation(inputID, outputID), cpType);
					}
					else
					{
						cp = new Crosspoint(inputID, inputRouteType, outputID, outputRouteType, attenuation, cpType);
						AddSavedAttenuation(inputID, outputID, attenuation);
					}


					if (cp != null)
					{
						AddCrosspointInternal(cp, false);
					}
				}
			}
		}

		if (this.MultipleCrosspointsChanged != null)
		{
			// The summary event reports only the first input and output IDs together with the
			// group IDs, so both lists must hold at least one item. It fires even when every pair
			// already existed.
			this.MultipleCrosspointsChanged(Config.CrosspointChangeType.Add, inputGroupID, inputIDs[0], inputRouteType, outputGroupID, outputIDs[0], outputRouteType, Config.NO_ATTENUATION, cpType);
		}
	}

	public void UpdateMultipleCrosspoints(List<uint> inputIDs, RoutableType inputRouteType, uint inputGroupID, List<uint> outputIDs, RoutableType outputRouteType, uint outputGroupID, String attenuation, CrosspointType cpType)
	{
		Decimal att;
		att = new Decimal();
		try
		{
			// An empty string leaves att at 0 for the summary event only. A string that is not a
			// number stops the method before any crosspoint changes.
			if (attenuation != "")
			{
				att = Convert.ToDecimal(attenuation);
			}
		}
		catch
		{
			return;
		}

		bool raiseEvent = false;
		// When both group IDs are 0, each crosspoint raises its own Update event and no summary is
		// sent. When either group ID is set, only the one summary event follows the loop.
		if (inputGroupID == 0 && outputGroupID == 0)
		{
			raiseEvent = true;
		}

		foreach (uint inputID in inputIDs)
		{
			foreach (uint outputID in outputIDs)
			{
				// The original attenuation string is stored, not the parsed decimal. For example,
				// "-6.0" stays "-6.0".
				this.UpdateCrosspoint(inputID, inputRouteType, outputID, outputRouteType, attenuation, cpType, raiseEvent);
			}
		}

		if (!raiseEvent && this.MultipleCrosspointsChanged != null)
		{
			this.MultipleCrosspointsChanged(Config.CrosspointChangeType.Update, inputGroupID, inputIDs[0], inputRouteType, outputGroupID, outputIDs[0], outputRouteType, att, cpType);
		}
	}


	/// <summary>
	/// Deletes the multiple crosspoints.
	/// </summary>
	/// <param name="inputIDs">The input i ds.</param>
	/// <param name="inputRouteType">Type of the input route.</param>
	/// <param name="inputGroupID">The input group ID.</param>
	/// <param name="outputIDs">The output i ds.</param>
	/// <param name="outputRouteType">Type of the output route.</param>
	/// <param name="outputGroupID">The output group ID.</param>
	public void DeleteMultipleCrosspoints(List<uint> inputIDs, RoutableType inputRouteType, uint inputGroupID, List<uint> outputIDs, RoutableType outputRouteType, uint outputGroupID)
	{
		bool raiseEvent = false;
		if (inputGroupID == 0 && outputGroupID == 0)
		{
			raiseEvent = true;
		}

		foreach (uint inputID in inputIDs)
		{
			foreach (uint outputID in outputIDs)
			{
				this.DeleteCrosspoint(inputID, inputRouteType, outputID, outputRouteType, raiseEvent);
			}
		}

		if (!raiseEvent && this.MultipleCrosspointsChanged != null)
		{
			this.MultipleCrosspointsChanged(Config.CrosspointChangeType.Delete, inputGroupID, inputIDs[0], inputRouteType, outputGroupID, outputIDs[0], outputRouteType, Config.NO_ATTENUATION, 0);
		}
	}
	/// <summary>
	/// Retrieves a crosspoint
	/// </summary>
	/// <param name="inputID">The input IInput.</param>
	/// <param name="outputID">The output ID.</param>
	/// <returns></returns>
	public Crosspoint GetCrosspoint(uint inputID, RoutableType inputRouteType, uint outputID, RoutableType outputRouteType)
	{
		Crosspoint cp = null;
		Dictionary<uint, Crosspoint> crosspointDictionary;

		if (this._crosspoints.TryGetValue(inputID, out crosspointDictionary))
		{
			crosspointDictionary.TryGetValue(outputID, out cp);
		}

		return cp;
	}

	/// <summary>
	/// Deletes all crosspoints.
	/// </summary>
	public void DeleteAllCrosspoints(bool raiseEvent)
	{
		foreach (KeyValuePair<uint, Dictionary<uint, Crosspoint>> cpDictionary in _crosspoints)
		{
			// Copies the values first, because DeleteCrosspoint removes entries from the
			// dictionary being enumerated.
			foreach (Crosspoint cp in cpDictionary.Value.Values.ToList<Crosspoint>())
			{
				DeleteCrosspoint(cp.InputID, cp.InputRoutableType, cp.OutputID, cp.OutputRoutableType, false);
			}
		}
		// Clears the outer keys, which DeleteCrosspoint leaves in place as empty dictionaries.
		// Saved attenuations are dropped as well.
		_crosspoints.Clear();
		_crosspointsOutputs.Clear();
		_savedAttenuation = new Dictionary<uint, Dictionary<uint, String>>();
		// With raiseEvent, one DeleteAll summary goes to MultipleCrosspointsChanged. Without it,
		// CrosspointChangedFromStack gets DeleteAll with a null crosspoint, so its handlers must
		// accept null.
		if (raiseEvent)
		{
			if (this.MultipleCrosspointsChanged != null)
			{
				this.MultipleCrosspointsChanged(Config.CrosspointChangeType.DeleteAll, 0, 0, RoutableType.None, 0, 0, RoutableType.None, 0.0M, 0);
			}
		}
		if (!raiseEvent)
		{
			if (this.CrosspointChangedFromStack != null)
				this.CrosspointChangedFromStack(Config.CrosspointChangeType.DeleteAll, null);
		}

	}

	/// <summary>
	/// Gets all crosspoints.
	/// </summary>
	/// <returns></returns>
	public List<Crosspoint> GetAllCrosspoints()
	{
		List<Crosspoint> cpList = new List<Crosspoint>();
		foreach (KeyValuePair<uint, Dictionary<uint, Crosspoint>> cpDictionary in _crosspoints)
		{
			cpList.AddRange(cpDictionary.Value.Values.ToList<Crosspoint>());
		}
		return cpList;
	}
	/// <summary>
	/// Gets the output crosspoint dictionary.
	/// </summary>
	/// <param name="inputID">The input ID.</param>
	/// <returns></returns>
	public Dictionary<uint, Crosspoint> GetOutputCrosspointDictionary(uint inputID)
	{
		if (_crosspoints.ContainsKey(inputID))
		{
			return _crosspoints[inputID];
		}
		return null;
	}

	public Dictionary<uint, Crosspoint> GetInputCrosspointDictionary(uint outputID)
	{
		if (_crosspointsOutputs.ContainsKey(outputID))
		{
			return _crosspointsOutputs[outputID];
		}
		return null;
	}

	/// <summary>
	/// Adds the property object.
	/// </summary>
	/// <param name="logicalComponent">The logical component.</param>
	public void AddChannelPropObject(LogicalComponent logicalComponent)
	{
		// Microphones and beam-forming microphones also get an AEC reference. An ID already
		// present leaves everything unchanged.
		if (!_propertyObjs.ContainsKey(logicalComponent.ID))
		{
			if (logicalComponent.LogicalComponentType == LogicalComponentType.Microphone ||
				 logicalComponent.LogicalComponentType == LogicalComponentType.BeamformingMic)
			{
				this.AddAECRefObject(logicalComponent.ID);
			}

			this.CreatePropertyObject(logicalComponent);
		}
	}

	/// <summary>
	/// Gets the property object.
	/// </summary>	
	/// <param name="iRoutable">The device resource.</param>
	/// <returns></returns>
	public IWChannel GetPropertyObject(IRoutable iRoutable)
	{
		// Property objects are keyed by the routable's ID.
		if (!_propertyObjs.ContainsKey(iRoutable.ID))
		{
			// Creates a default object on first access, so iRoutable must be a LogicalComponent or
			// the cast throws. Types with no case here, and Dante types that go to _basePropObjs,
			// give null.
			CreatePropertyObject((LogicalComponent)iRoutable);
		}

		if (_propertyObjs.ContainsKey(iRoutable.ID))
		{
			return _propertyObjs[iRoutable.ID];
		}
		else
		{
			return null;
		}
	}

	public List<IWChannel> GetAllChannelPropertyObjects()
	{
		return _propertyObjs.Values.ToList();
	}

	/// <summary>
	/// Gets the property object.
	/// </summary>
	/// <param name="locationID">The location ID.</param>
	/// <returns></returns>
	public IWChannel GetPropertyObject(CLocationID locationID)
	{
		CIDNode targetChannelIDNode = GetPropertyChannelIDNode(locationID);
		if (targetChannelIDNode == null)
		{
			return null;
		}

		// Matches on channel node type and object ID rather than on the dictionary key, so two
		// locations that differ only in their first node find the same object.
		foreach (KeyValuePair<uint, IWChannel> propertyObjectKP in _propertyObjs)
		{
			CIDNode currentChannelIDNode = GetPropertyChannelIDNode(propertyObjectKP.Value.LocationID);
			if (currentChannelIDNode != null &&
				 currentChannelIDNode.Type == targetChannelIDNode.Type &&
				 currentChannelIDNode.ObjectID == targetChannelIDNode.ObjectID)
			{
				return propertyObjectKP.Value;
			}
		}
		return null;
	}

	#endregion Public Methods
	#region Private Methods


	/// <summary>
	/// The card a Dante channel sits on: none for the device's own channels (CardID 0). The factory
	/// takes a card's type only for the range of its channel indexes, so a card channel is looked up
	/// on the largest card, which holds every index a card has.
	/// </summary>
	private static DeviceCardInfo.DeviceCardType CardTypeOf(LogicalComponent logicalComponent)
	{
		return logicalComponent.CardID == 0 ? DeviceCardInfo.DeviceCardType.None : DeviceCardInfo.DeviceCardType.DanteCard256;
	}

	/// <summary>
	/// Builds default channel settings from the factory values of the component's device type for
	/// the connector index, names the object after the component and stores it under the component
	/// ID. A null component or an unlisted type adds nothing.
	/// </summary>
	private void CreatePropertyObject(LogicalComponent logicalComponent)
	{
		IWChannel propertyObject = null;
		if (logicalComponent != null)
		{
			switch (logicalComponent.RoutableType)
			{
				case RoutableType.Microphone:
					var micPropObject = (CMicrophone)DeviceChannelPropertyObjectFactory.GetPropertyObject(logicalComponent.DeviceType, RoutableType.Microphone, 0);

					// The factory result is not used in this case. The wrapper gets a new
					// CMicrophone with its own defaults.
					propertyObject = new WMicrophone(new CMicrophone());
					break;

				case RoutableType.BasicMicrophone:

					var basPropObject = (CBasicMicrophone)DeviceChannelPropertyObjectFactory.GetPropertyObject(logicalComponent.DeviceType,
						RoutableType.BasicMicrophone, (ushort)logicalComponent.DeviceConnectorIndex);

					propertyObject = new WBasicMicrophone(new CBasicMicrophone(basPropObject));
					break;

				case RoutableType.BeamformingMic:

					var bfPropOject = (CBeamFormingMicrophone)DeviceChannelPropertyObjectFactory.GetPropertyObject(logicalComponent.DeviceType,
						RoutableType.BeamformingMic);

					propertyObject = new WBeamFormingMicrophone(new CBeamFormingMicrophone(bfPropOject));
					break;

				case RoutableType.LineInput:

					var inPropObject = (CInput)DeviceChannelPropertyObjectFactory.GetPropertyObject(logicalComponent.DeviceType,
						RoutableType.LineInput, (ushort)logicalComponent.DeviceConnectorIndex);

					propertyObject = new WInput(new CInput(inPropObject));
					break;

				case RoutableType.Output:

					var outPropObject = (COutput)DeviceChannelPropertyObjectFactory.GetPropertyObject(logicalComponent.DeviceType,
						RoutableType.Output, (ushort)logicalComponent.DeviceConnectorIndex);

					propertyObject = new WOutput(new COutput(outPropObject));
					break;

				case RoutableType.OutputGR:

					var opgrPropObject = (COutputGR)DeviceChannelPropertyObjectFactory.GetPropertyObject(logicalComponent.DeviceType,
						RoutableType.OutputGR, (ushort)logicalComponent.DeviceConnectorIndex);

					propertyObject = new WOutputGR(new COutputGR(opgrPropObject));
					break;

				case RoutableType.TelcoRx:

					var telcoRXPropObject = (CTelcoReceive)DeviceChannelPropertyObjectFactory.GetPropertyObject(logicalComponent.DeviceType,
						RoutableType.TelcoRx, (ushort)logicalComponent.DeviceConnectorIndex);

					propertyObject = new WTelcoReceive(new CTelcoReceive(telcoRXPropObject));
					break;

				case RoutableType.TelcoTx:

					var telcoTXPropObject = (CTelcoTransmit)DeviceChannelPropertyObjectFactory.GetPropertyObject(logicalComponent.DeviceType,
						RoutableType.TelcoTx, (ushort)logicalComponent.DeviceConnectorIndex);

					propertyObject = new WTelcoTransmit(new CTelcoTransmit(telcoTXPropObject));
					break;

				case RoutableType.Submix:

					var submixPropObject = (CSubmix)DeviceChannelPropertyObjectFactory.GetPropertyObject(logicalComponent.DeviceType,
						RoutableType.Submix, (ushort)logicalComponent.DeviceConnectorIndex);

					propertyObject = new WSubmix(new CSubmix(submixPropObject));
					break;

				case RoutableType.Fader:

					var faderPropObject = (CFader)DeviceChannelPropertyObjectFactory.GetPropertyObject(logicalComponent.DeviceType,
						RoutableType.Fader, (ushort)logicalComponent.DeviceConnectorIndex);

					propertyObject = new WFader(new CFader(faderPropObject));
					break;

				case RoutableType.DanteLineInput:
					CDanteInput dInput = DeviceChannelPropertyObjectFactory.GetDanteInputPropObject(
						logicalComponent.DeviceType, CardTypeOf(logicalComponent), (ushort)(logicalComponent.DanteIndex - 1));
					dInput.Name = logicalComponent.Name;
					dInput.ID = logicalComponent.ID;

					IWBase iwDInput = new WDanteInput(dInput);
					// Dante channels are kept in _basePropObjs, not _propertyObjs. The return
					// skips the shared name and ID step below because both were already set on the
					// protocol object.
					if (!_basePropObjs.ContainsKey(dInput.ID))
					{
						_basePropObjs.Add(dInput.ID, iwDInput);
					}

					return;

				case RoutableType.DanteOutput:
					CDanteOutput dOutput = DeviceChannelPropertyObjectFactory.GetDanteOutputPropObject(
						logicalComponent.DeviceType, CardTypeOf(logicalComponent), (ushort)(logicalComponent.DanteIndex - 1));
					dOutput.Name = logicalComponent.Name;
					dOutput.ID = logicalComponent.ID;

					IWBase iwDOutput = new WDanteOutput(dOutput);
					if (!_basePropObjs.ContainsKey(dOutput.ID))
					{
						_basePropObjs.Add(dOutput.ID, iwDOutput);
					}
					return;
			}

			if (propertyObject != null)
			{
				propertyObject.Name = logicalComponent.Name;
				propertyObject.ID = logicalComponent.ID;
				_propertyObjs.Add(propertyObject.ID, propertyObject);
			}
		}
	}

	/// <summary>
	/// Generates the wrapper object.
	/// </summary>
	/// <param name="cChannel">The c channel.</param>
	/// <returns></returns>
	public IWChannel GenerateWrapperObject(CChannel cChannel)
	{
		// Any exception during wrapping is swallowed and null is returned.
		try
		{
			// A channel whose ID is already held keeps its existing wrapper, and the new protocol
			// object is ignored.
			if (!_propertyObjs.ContainsKey(cChannel.ID))
			{
				IWChannel propertyObject = null;

				if (cChannel is CMicrophone)
				{
					propertyObject = new WMicrophone((CMicrophone)cChannel);
				}
				else if (cChannel is CBasicMicrophone)
				{
					propertyObject = new WBasicMicrophone((CBasicMicrophone)cChannel);
				}
				else if (cChannel is CBeamFormingMicrophone)
				{
					propertyObject = new WBeamFormingMicrophone((CBeamFormingMicrophone)cChannel);
				}
				else if (cChannel is CInput)
				{
					propertyObject = new WInput((CInput)cChannel);
				}
				else if (cChannel is COutput)
				{
					propertyObject = new WOutput((COutput)cChannel);
				}
				else if (cChannel is COutputGR)
				{
					propertyObject = new WOutputGR((COutputGR)cChannel);
				}
				else if (cChannel is CTelcoReceive)
				{
					propertyObject = new WTelcoReceive((CTelcoReceive)cChannel);
				}
				else if (cChannel is CTelcoTransmit)
				{
					propertyObject = new WTelcoTransmit((CTelcoTransmit)cChannel);
				}
				else if (cChannel is CSubmix)
				{
					propertyObject = new WSubmix((CSubmix)cChannel);
				}
				else if (cChannel is CFader)
				{
					propertyObject = new WFader((CFader)cChannel);
				}

				if (propertyObject != null)
				{
					propertyObject.Name = cChannel.Name;
					_propertyObjs.Add(propertyObject.ID, propertyObject);
				}
			}

			if (_propertyObjs.ContainsKey(cChannel.ID))
			{
				// The command consumer is set again on every call, also for wrappers created
				// earlier.
				_propertyObjs[cChannel.ID].CommandConsumer = this._commandConsumer;
				return _propertyObjs[cChannel.ID];
			}
		}
		catch (Exception)
		{
		}
		return null;
	}

	internal void UpdatePropertyObjectName(IRoutable iRoutable)
	{
		if (_propertyObjs.ContainsKey(iRoutable.ID))
		{
			_propertyObjs[iRoutable.ID].Name = iRoutable.Name;
		}
	}

	public void UpdatePropsObjectWithTemplate(uint itemID, RoutableType routableType, String templateName)
	{
	}

	/// <summary>
	/// Imports the config prop objects and crosspoints.
	/// </summary>
	/// <param name="config">The config.</param>
	/// <param name="includeChannels">if set to <c>true</c> [include channels].</param>
	/// <param name="includeMatrixCrosspoints">if set to <c>true</c> [include matrix crosspoints].</param>
	protected void ImportConfigPropObjectsAndCrosspoints(Config config, bool includeChannels,
												bool includeMatrixCrosspoints)
	{
		if (includeChannels)
		{
			List<IWChannel> chanPropList = config.GetAllChannelPropertyObjects();
			C1Packet.SPayload bufferedDataStruct = new C1Packet.SPayload();
			foreach (IWChannel channelPropObj in chanPropList)
			{
				// Only the listed channel types copy their device payload. The matching local
				// channel, found by ID, then receives it.
				switch (channelPropObj.DSObjectType())
				{
					case Constants.EDataType.BASIC_MICROPHONE_PROP_DATA:
						channelPropObj.DsObject().GetPayloadData(out bufferedDataStruct);
						break;
					case Constants.EDataType.MICROPHONE_PROP_DATA:
						channelPropObj.DsObject().GetPayloadData(out bufferedDataStruct);
						break;
					case Constants.EDataType.INPUT_PROP_DATA:
						channelPropObj.DsObject().GetPayloadData(out bufferedDataStruct);
						break;
					case Constants.EDataType.OUTPUT_PROP_DATA:
						channelPropObj.DsObject().GetPayloadData(out bufferedDataStruct);
						break;
					case Constants.EDataType.SUBMIX_PROP_DATA:
						channelPropObj.DsObject().GetPayloadData(out bufferedDataStruct);
						break;
					case Constants.EDataType.FADER_PROP_DATA:
						channelPropObj.DsObject().GetPayloadData(out bufferedDataStruct);
						break;
					case Constants.EDataType.TELCO_RX_PROP_DATA:
						channelPropObj.DsObject().GetPayloadData(out bufferedDataStruct);
						break;
					case Constants.EDataType.TELCO_TX_PROP_DATA:
						channelPropObj.DsObject().GetPayloadData(out bufferedDataStruct);
						break;
					case Constants.EDataType.OUTPUT_GPIO_RELAY_PROP_DATA:
						channelPropObj.DsObject().GetPayloadData(out bufferedDataStruct);
						break;
					case Constants.EDataType.BEAM_FORMING_MICROPHONE_PROP_DATA:
						channelPropObj.DsObject().GetPayloadData(out bufferedDataStruct);
						break;
					case Constants.EDataType.DANTE_INPUT_PROP_DATA:
						channelPropObj.DsObject().GetPayloadData(out bufferedDataStruct);
						break;
					case Constants.EDataType.DANTE_OUTPUT_PROP_DATA:
						channelPropObj.DsObject().GetPayloadData(out bufferedDataStruct);
						break;
				}

				IWChannel myChannel = _propertyObjs.Where(pair => pair.Key == channelPropObj.ID).Select(pair => pair.Value).FirstOrDefault();
				if (myChannel != null)
				{
					myChannel.DsObject().SetPayloadData(bufferedDataStruct, false, true);
				}
			}
		}

		if (includeMatrixCrosspoints)
		{
			List<Crosspoint> crossPointList = config.GetAllCrosspoints();
			foreach (Crosspoint crosspoint in crossPointList)
			{
				// Imported crosspoints raise Add events. Pairs already present are skipped by
				// AddCrosspointInternal.
				AddCrosspointInternal(crosspoint, true);
			}
		}
	}

	protected void AddConfigPropObjects(Config config, bool includeChannels, bool includeMatrixCrosspoints)
	{
		if (includeChannels)
		{
			foreach (IWChannel channelPropObj in config.GetAllChannelPropertyObjects())
			{
				// Adds the other config's wrapper instances, not copies. An ID that is already
				// present makes Add throw.
				_propertyObjs.Add(channelPropObj.ID, channelPropObj);
			}
		}

		if (includeMatrixCrosspoints)
		{
			foreach (Crosspoint crosspoint in config.GetAllCrosspoints())
			{
				// Crosspoint instances are shared with the source config, and no events are
				// raised.
				AddCrosspointInternal(crosspoint, false);
			}
		}
	}

	/// <summary>
	/// Gets the gating group prop obj.
	/// </summary>
	/// <param name="gatingGroupID">The gating group ID.</param>
	/// <returns></returns>
	public GatingGroupProps GetGatingGroupPropObj(uint gatingGroupID)
	{
		// Asking for a missing gating group creates and stores an empty one.
		if (!_gatingGrpPropObjs.ContainsKey(gatingGroupID))
		{
			_gatingGrpPropObjs.Add(gatingGroupID, new GatingGroupProps(gatingGroupID));
		}
		return _gatingGrpPropObjs[gatingGroupID];
	}

	/// <summary>
	/// Deletes the gating group prop obj.
	/// </summary>
	/// <param name="gatingGroupID">The gating group ID.</param>
	public void DeleteGatingGroupPropObj(uint gatingGroupID)
	{
		if (_gatingGrpPropObjs.ContainsKey(gatingGroupID))
		{
			_gatingGrpPropObjs.Remove(gatingGroupID);
		}
	}

	/// <summary>
	/// Reserveds the gating group mic I ds.
	/// </summary>
	/// <returns></returns>
	public List<uint> ReservedGatingGroupMicIDs()
	{
		List<uint> reservedMics = new List<uint>();
		foreach (KeyValuePair<uint, GatingGroupProps> gatingGroupProps in _gatingGrpPropObjs)
		{
			reservedMics.AddRange(gatingGroupProps.Value.MemberMicIDs);
		}
		return reservedMics;
	}


	/// <summary>
	/// Adds the AEC referene object.
	/// </summary>
	/// <param name="micID">The mic ID.</param>
	internal void AddAECRefObject(uint micID)
	{
		if (!_aecRefs.ContainsKey(micID))
		{
			_aecRefs.Add(micID, new AECRef2(micID));
		}
	}

	/// <summary>
	/// Gets the AEC reference property object.
	/// </summary>
	/// <param name="logicalComponentID">The logical component ID.</param>
	/// <returns></returns>
	public AECRef2 GetAECRef(uint logicalComponentID)
	{
		// Asking for a missing AEC reference creates and stores an empty one.
		if (!_aecRefs.ContainsKey(logicalComponentID))
		{
			_aecRefs.Add(logicalComponentID, new AECRef2(logicalComponentID));
		}
		return _aecRefs[logicalComponentID];
	}

	/// <summary>
	/// Deletes the AECRef object.
	/// </summary>
	/// <param name="logicalComponentID">The logical component ID.</param>
	internal void DeleteAECRef(uint logicalComponentID)
	{
		if (_aecRefs.ContainsKey(logicalComponentID))
		{
			_aecRefs.Remove(logicalComponentID);
		}
	}



	/// <summary>
	/// Adds the event action.
	/// </summary>
	/// <param name="eType">The e type.</param>
	/// <param name="eventId">The event id.</param>
	/// <param name="command">The command.</param>	
	public void AddEventAction(Common.Utahsystem.EventType eType, uint eventId, string command)
	{
		KeyValuePair<Common.Utahsystem.EventType, uint> kpKey = new KeyValuePair<Common.Utahsystem.EventType, uint>(eType, eventId);
		// An existing action for this event type and ID is kept. Use UpdateEventAction to replace
		// it.
		if (!_eventActions.ContainsKey(kpKey))
		{
			_eventActions.Add(kpKey, command);
		}
	}

	public void AddEventAction(Common.Utahsystem.EventType eType, uint eventId, CCommand command)
	{
		KeyValuePair<Common.Utahsystem.EventType, uint> kpKey = new KeyValuePair<Common.Utahsystem.EventType, uint>(eType, eventId);
		if (!_eventActionsCmds.ContainsKey(kpKey))
		{
			_eventActionsCmds.Add(kpKey, command);
		}
	}

	/// <summary>
	/// Deletes the event action.
	/// </summary>
	/// <param name="eType">The e type.</param>
	/// <param name="eventId">The event id.</param>
	public void DeleteEventAction(Common.Utahsystem.EventType eType, uint eventId)
	{
		KeyValuePair<Common.Utahsystem.EventType, uint> kpKey = new KeyValuePair<Common.Utahsystem.EventType, uint>(eType, eventId);
		if (_eventActions.ContainsKey(kpKey))
		{
			_eventActions.Remove(kpKey);
		}

		if (_eventActionsCmds.ContainsKey(kpKey))
		{
			_eventActionsCmds.Remove(kpKey);
		}
	}

	/// <summary>
	/// Gets the event action.
	/// </summary>
	/// <param name="eType">The e type.</param>
	/// <param name="eventId">The event id.</param>
	/// <returns></returns>
	public string GetEventAction(Common.Utahsystem.EventType eType, uint eventId)
	{
		KeyValuePair<Common.Utahsystem.EventType, uint> kpKey = new KeyValuePair<Common.Utahsystem.EventType, uint>(eType, eventId);
		if (_eventActions.ContainsKey(kpKey))
		{
			return _eventActions[kpKey];
		}
		return null;
	}

	public CCommand GetEventActionCmd(Common.Utahsystem.EventType eType, uint eventId)
	{
		KeyValuePair<Common.Utahsystem.EventType, uint> kpKey = new KeyValuePair<Common.Utahsystem.EventType, uint>(eType, eventId);
		if (_eventActionsCmds.ContainsKey(kpKey))
		{
			return _eventActionsCmds[kpKey];
		}
		return null;
	}

	/// <summary>
	/// Updates the event action.
	/// </summary>
	/// <param name="eType">The e type.</param>
	/// <param name="eventId">The event id.</param>
	/// <param name="command">The command.</param>
	public void UpdateEventAction(Common.Utahsystem.EventType eType, uint eventId, string command)
	{
		KeyValuePair<Common.Utahsystem.EventType, uint> kpKey = new KeyValuePair<Common.Utahsystem.EventType, uint>(eType, eventId);
		if (_eventActions.ContainsKey(kpKey))
		{
			_eventActions[kpKey] = command;
		}
		else
		{
			AddEventAction(eType, eventId, command);
		}
	}

	public void UpdateEventAction(Common.Utahsystem.EventType eType, uint eventId, CCommand command)
	{
		if (command != null)
		{
			KeyValuePair<Common.Utahsystem.EventType, uint> kpKey = new KeyValuePair<Common.Utahsystem.EventType, uint>(eType, eventId);
			// Whether the key is present is checked in the text action store, while the command is
			// written to the command store.
			if (_eventActions.ContainsKey(kpKey))
			{
				_eventActionsCmds[kpKey] = command;
			}
			else
			{
				AddEventAction(eType, eventId, command);
			}
		}
	}

	/// <summary>
	/// Gets the convergenceMatrix event.
	/// </summary>
	/// <param name="eventID">The event ID.</param>
	/// <returns></returns>
	public ConvergeMatrixEvent GetConvergeMatrixEvent(uint eventID)
	{
		if (_convergeMatrixEvents.ContainsKey(eventID))
		{
			return _convergeMatrixEvents[eventID];
		}
		return null;
	}

	/// <summary>
	/// Adds the converge matrix event.
	/// </summary>
	/// <param name="eventID">The event ID.</param>
	/// <param name="description">The description.</param>
	/// <param name="command">The command.</param>
	/// <returns>True if item added false if already exist</returns>
	public bool AddConvergeMatrixEvent(uint eventID, String description, CCommand command)
	{
		bool added = false;
		if (!_convergeMatrixEvents.ContainsKey(eventID))
		{
			// The command argument is not stored, so the new event starts with no commands.
			_convergeMatrixEvents.Add(eventID, new ConvergeMatrixEvent(eventID, description));
			added = true;
		}
		return added;
	}

	/// <summary>
	/// Deletes the converge matrix event.
	/// </summary>
	/// <param name="eventID">The event ID.</param>
	public void DeleteConvergeMatrixEvent(uint eventID)
	{
		if (_convergeMatrixEvents.ContainsKey(eventID))
		{
			_convergeMatrixEvents.Remove(eventID);
		}
	}
	
	/// <summary>
	/// Updates the converge matrix event information.
	/// </summary>
	/// <param name="eventID">The event ID.</param>
	/// <param name="newEventID">The new event ID.</param>
	/// <param name="description">The description.</param>
	public void UpdateConvergeMatrixEventInfo(uint eventID, uint newEventID, String description)
	{
		if (_convergeMatrixEvents.ContainsKey(eventID))
		{
			//New event ID doesn't exist yet
			if (eventID == newEventID || !_convergeMatrixEvents.ContainsKey(newEventID))
			{
				if (eventID != newEventID)
				{
					ConvergeMatrixEvent cme = _convergeMatrixEvents[eventID];
					_convergeMatrixEvents.Remove(eventID);
					cme.EventID = newEventID;
					_convergeMatrixEvents.Add(newEventID, cme);
				}
				// An ID change moves the event to the new key. The description is updated in both
				// cases. A new ID that is already taken leaves everything unchanged.
				_convergeMatrixEvents[newEventID].Description = description;
			}
		}
	}

	/// <summary>
	/// Gets the converge matrix events list.
	/// </summary>
	/// <returns></returns>
	public List<ConvergeMatrixEvent> GetConvergeMatrixEventsList()
	{
		return _convergeMatrixEvents.Values.ToList();
	}
	/// <summary>
	/// validates the crosspoint passed.
	/// </summary>
	/// <param name="inputRouteType">Type of the input route.</param>
	/// <param name="cptType">Type of the cpt.</param>
	/// <returns></returns>
	private bool IsValidCrosspoint(RoutableType inputRouteType, CrosspointType cptType)
	{
		return true;
	}

	/// <summary>
	/// Deletes the property objects.
	/// </summary>
	/// <param name="componentIDs">The component Is.</param>
	/// <param name="componentDeleteType">Type of the component delete.</param>
	protected void DeletePropertyObjects(List<uint> componentIDs, ComponentType componentDeleteType)
	{
		// Channel objects are removed only for logical components and device resources. Dante
		// objects are removed for every component type.
		if (ComponentType.LogicalComponent == componentDeleteType || ComponentType.DeviceResource == componentDeleteType)
		{
			foreach (uint ID in componentIDs)
			{
				if (_propertyObjs.ContainsKey(ID))
				{
					_propertyObjs.Remove(ID);
				}
			}
		}

		foreach (uint ID in componentIDs)
		{
			if (_basePropObjs.ContainsKey(ID))
			{
				_basePropObjs.Remove(ID);
			}
		}
	}
	private CIDNode GetPropertyChannelIDNode(CLocationID locationID)
	{
		bool isFirstNode = true;
		foreach (CIDNode node in locationID.IDNode)
		{
			// The first node of a location path is never taken. The result is the first later node
			// whose type is a channel type.
			if (!isFirstNode && IsPropertyChannelIDNode(node))
			{
				return node;
			}
			isFirstNode = false;
		}
		return null;
	}

	private bool IsPropertyChannelIDNode(CIDNode node)
	{
		switch ((Constants.EObjects)node.Type)
		{
			case Constants.EObjects.Microphone:
			case Constants.EObjects.BasicMicrophone:
			case Constants.EObjects.Input:
			case Constants.EObjects.Output:
			case Constants.EObjects.OutputGR:
			case Constants.EObjects.BeamFormingMicrophone:
			case Constants.EObjects.TelcoTransmit:
			case Constants.EObjects.TelcoReceive:
			case Constants.EObjects.DanteInput:
			case Constants.EObjects.DanteOutput:

				return true;
		}
		return false;
	}


	/// <summary>
	/// Handles the Object deletion. 
	/// </summary>
	/// <param name="componentIDs">The component IDs.</param>
	/// <param name="componentDeleteType">Type of the component delete.</param>
	/// <remarks>Should be called only after all other aspects of removing an item have been handled</remarks>
	internal virtual void HandleComponentDeletion(List<uint> componentIDs, ComponentType componentDeleteType)
	{
		// A deleted component is first removed as an input key and as an output key, then removed
		// from every remaining inner dictionary.
		foreach (uint ID in componentIDs)
		{
			if (_crosspoints.ContainsKey(ID))
			{
				_crosspoints.Remove(ID);
			}
			if (_crosspointsOutputs.ContainsKey(ID))
			{
				_crosspointsOutputs.Remove(ID);
			}
		}

		foreach (KeyValuePair<uint, Dictionary<uint, Crosspoint>> kp in _crosspoints)
		{
			foreach (uint ID in componentIDs)
			{
				if (kp.Value.ContainsKey(ID))
				{
					kp.Value.Remove(ID);
				}
			}
		}

		foreach (KeyValuePair<uint, Dictionary<uint, Crosspoint>> kp in _crosspointsOutputs)
		{
			foreach (uint ID in componentIDs)
			{
				kp.Value.Remove(ID);
			}
		}

		DeletePropertyObjects(componentIDs, componentDeleteType);
		// Gating group members and AEC references are only cleaned up when logical components are
		// deleted.
		if (ComponentType.LogicalComponent == componentDeleteType)
		{
			if (_gatingGrpPropObjs.Count > 0)
			{
				//using the gating grp prop objects container, delete any mic refs
				foreach (KeyValuePair<uint, GatingGroupProps> kp in _gatingGrpPropObjs)
				{
					foreach (uint id in componentIDs)
					{
						kp.Value.DeleteMicrophoneRef(id);
					}
				}
			}
		}

		if (ComponentType.LogicalComponent == componentDeleteType)
		{
			if (_aecRefs.Count > 0)
			{
				//using the _aecRefs containger, delete any mic refs
				foreach (uint outputID in componentIDs)
				{
					foreach (KeyValuePair<uint, AECRef2> kp in _aecRefs)
					{
						kp.Value.RemoveOutputIDIfExists(outputID);
					}
				}
			}
		}
	}

	/// <summary>
	/// Only the Timer event action with this ID is removed.
	/// </summary>
	internal virtual void HandleTimerDeletion(uint timerID)
	{
		DeleteEventAction(Common.Utahsystem.EventType.Timer, timerID);
	}

	/// <summary>
	/// Gets the crosspoint object array.
	/// </summary>
	/// <returns></returns>
	protected CCrosspoint[] GetCrosspointObjectArray()
	{
		// The array is sized to the total number of crosspoints across all inputs before it is
		// filled in input order.
		int x = 0;
		int y = 0;

		foreach (KeyValuePair<uint, Dictionary<uint, Crosspoint>> kp in _crosspoints)
		{
			y += kp.Value.Count();
		}

		CCrosspoint[] cpArray = new CCrosspoint[y];
		foreach (KeyValuePair<uint, Dictionary<uint, Crosspoint>> kp in _crosspoints)
		{
			foreach (KeyValuePair<uint, Crosspoint> kpx in kp.Value)
			{
				cpArray[x++] = kpx.Value.GetRmrObject();
			}
		}
		return cpArray;
	}

	/// <summary>
	/// Gets the dante input array.
	/// </summary>
	/// <returns></returns>
	protected CDanteInput[] GetDanteInputsArray()
	{
		List<CDanteInput> dInputs = new List<CDanteInput>();
		foreach (KeyValuePair<uint, IWBase> kp in _basePropObjs)
		{
			if (kp.Value is WDanteInput)
			{
				dInputs.Add(((WDanteInput)kp.Value).DsObj);
			}
		}

		CDanteInput[] dInputArray = new CDanteInput[dInputs.Count];
		
		int inputsArrayCount = 0;
		foreach(CDanteInput dInput in dInputs)
		{
			dInputArray[inputsArrayCount++] = dInput;
		}

		return dInputArray;
	}

	/// <summary>
	/// Gets the dante output array.
	/// </summary>
	/// <returns></returns>
	protected CDanteOutput[] GetDanteOutputsArray()
	{
		List<CDanteOutput> dOutputs = new List<CDanteOutput>();
		foreach (KeyValuePair<uint, IWBase> kp in _basePropObjs)
		{
			if (kp.Value is WDanteOutput)
			{
				dOutputs.Add(((WDanteOutput)kp.Value).DsObj);
			}
		}

		CDanteOutput[] dOutputArray = new CDanteOutput[dOutputs.Count];

		int outputsArrayCount = 0;
		foreach (CDanteOutput dOutput in dOutputs)
		{
			dOutputArray[outputsArrayCount++] = dOutput;
		}

		return dOutputArray;
	}

	/// <summary>
	/// Gets the channel property objects array.
	/// </summary>
	/// <returns></returns>
	protected Array GetChannelPropertyObjectsArray(Constants.EDataType eDataType)
	{
		List<CChannel> cChannelList = new List<CChannel>();

		foreach (KeyValuePair<uint, IWChannel> kp in _propertyObjs)
		{
			if (kp.Value.DSObjectType() == eDataType)
			{
				cChannelList.Add(kp.Value.DsObject());
			}
		}

		// An empty result is null rather than an empty array. Only the listed data types build an
		// array, and any other type also gives null.
		if (!(cChannelList.Count > 0))
		{
			return null;
		}

		int objCount = 0;
		Array returnArray = null;
		switch (eDataType)
		{
			case Constants.EDataType.MICROPHONE_PROP_DATA:

				CMicrophone[] micArray = new CMicrophone[cChannelList.Count];
				foreach (CChannel cch in cChannelList)
				{
					micArray[objCount++] = (CMicrophone)cch;
				}
				returnArray = micArray;
				break;

			case Constants.EDataType.BASIC_MICROPHONE_PROP_DATA:

				CBasicMicrophone[] basicMicArray = new CBasicMicrophone[cChannelList.Count];
				foreach (CChannel cch in cChannelList)
				{
					basicMicArray[objCount++] = (CBasicMicrophone)cch;
				}
				returnArray = basicMicArray;
				break;

			case Constants.EDataType.INPUT_PROP_DATA:

				CInput[] inputArray = new CInput[cChannelList.Count];
				foreach (CChannel cch in cChannelList)
				{
					inputArray[objCount++] = (CInput)cch;
				}
				returnArray = inputArray;
				break;

			case Constants.EDataType.OUTPUT_PROP_DATA:

				COutput[] outputArray = new COutput[cChannelList.Count];
				foreach (CChannel cch in cChannelList)
				{
					outputArray[objCount++] = (COutput)cch;
				}
				returnArray = outputArray;
				break;

			case Constants.EDataType.OUTPUT_GPIO_RELAY_PROP_DATA:

				COutputGR[] outputGRArray = new COutputGR[cChannelList.Count];
				foreach (CChannel cch in cChannelList)
				{
					outputGRArray[objCount++] = (COutputGR)cch;
				}
				returnArray = outputGRArray;
				break;

			case Constants.EDataType.TELCO_RX_PROP_DATA:

				CTelcoReceive[] telcoRXArray = new CTelcoReceive[cChannelList.Count];
				foreach (CChannel cch in cChannelList)
				{
					telcoRXArray[objCount++] = (CTelcoReceive)cch;
				}
				returnArray = telcoRXArray;
				break;

			case Constants.EDataType.TELCO_TX_PROP_DATA:

				CTelcoTransmit[] telcoTXArray = new CTelcoTransmit[cChannelList.Count];
				foreach (CChannel cch in cChannelList)
				{
					telcoTXArray[objCount++] = (CTelcoTransmit)cch;
				}
				returnArray = telcoTXArray;
				break;

			case Constants.EDataType.SUBMIX_PROP_DATA:

				CSubmix[] submixArray = new CSubmix[cChannelList.Count];
				foreach (CChannel cch in cChannelList)
				{
					submixArray[objCount++] = (CSubmix)cch;
				}
				returnArray = submixArray;
				break;

			case Constants.EDataType.FADER_PROP_DATA:

				CFader[] faderArray = new CFader[cChannelList.Count];
				foreach (CChannel cch in cChannelList)
				{
					faderArray[objCount++] = (CFader)cch;
				}
				returnArray = faderArray;
				break;
		}

		return returnArray;
	}

	/// <summary>
	/// Gets the gating group properties object array.
	/// </summary>
	/// <returns></returns>
	protected CGatingGroupProps[] GetGatingGroupPropsObjectArray()
	{
		// The array is sized to the group count only, and its elements are left null.
		return new CGatingGroupProps[_gatingGrpPropObjs.Count];
	}

	/// <summary>
	/// Gets the AEC referernces object array.
	/// </summary>
	/// <returns></returns>
	protected CAECRef[] GetAECRefsObjectArray()
	{
		// One protocol reference per microphone, under the microphone's logical component ID.
		CAECRef[] aecRefArray = new CAECRef[_aecRefs.Count];
		int x = 0;
		foreach (AECRef2 aecRef in _aecRefs.Values)
		{
			aecRefArray[x++] = new CAECRef() { ID = aecRef.LogicalComponentID, LogicalComponentID = aecRef.LogicalComponentID,
				FirstOutputID = aecRef.GetOutputID(0), SecondOutputID = aecRef.GetOutputID(1) };
		}
		return aecRefArray;
	}

	/// <summary>
	/// Gets the event action array.
	/// </summary>
	/// <returns></returns>
	protected CEventAction[] GetEventActionArray()
	{
		CEventAction[] cEventActionArray = new CEventAction[this._eventActionsCmds.Count];
		int x = 0;
		if (_eventActionsCmds.Count > 0)
		{
			foreach (KeyValuePair<KeyValuePair<Common.Utahsystem.EventType, uint>, CCommand> kp in _eventActionsCmds)
			{
				CEventAction cEvtAct = new CEventAction();
				cEvtAct.EventID = kp.Key.Value;
				cEvtAct.EventType = (ushort)kp.Key.Key;
				KeyValuePair<Common.Utahsystem.EventType, uint> kpAct = new KeyValuePair<Common.Utahsystem.EventType, uint>(kp.Key.Key, kp.Key.Value);
				// Only actions that have both a CCommand and a text part in _eventActions under
				// the same key are written out.
				if (_eventActions.ContainsKey(kpAct))
				{
					cEvtAct.Cmd = _eventActions[kpAct];
					cEvtAct.EventCommand = this._eventActionsCmds[kpAct];
					cEventActionArray[x++] = cEvtAct;
				}
			}
		}
		Array.Resize(ref cEventActionArray, x);
		return cEventActionArray;
	}

	/// <summary>
	/// Gets the get converge matrix events array.
	/// </summary>
	/// <returns></returns>
	protected CConvergeMatrixEvent[] GetConvergeMatrixEventsArray()
	{
		CConvergeMatrixEvent[] ccmeArray = new CConvergeMatrixEvent[_convergeMatrixEvents.Count];
		List<ConvergeMatrixEvent> cmeList = _convergeMatrixEvents.Values.ToList();
		cmeList.Sort(OrderByKey);
		int arrayCnt = 0;
		foreach (ConvergeMatrixEvent cme in cmeList)
		{
			CConvergeMatrixEvent cconvMatrixEvt = new CConvergeMatrixEvent();
			// EventID is narrowed to ushort for the protocol object, so only IDs up to 65535 keep
			// their value.
			cconvMatrixEvt.EventID = (ushort)cme.EventID;
			cconvMatrixEvt.Description = cme.Description;
			CConvMatrixEvtCommand[] cconvMatrixEvtCmdArray = new CConvMatrixEvtCommand[cme.CommandList.Count];
			int cmdListCnt = 0;
			foreach (ConvMatrixEvtCommand convEvtCmd in cme.CommandList)
			{
				CConvMatrixEvtCommand cconvMatrixEvtCmd = new CConvMatrixEvtCommand();
				cconvMatrixEvtCmd.IsLocalTarget = convEvtCmd.IsLocalTarget;
				cconvMatrixEvtCmd.Command = new CCommand(convEvtCmd.Command);
				cconvMatrixEvtCmd.TargetDevice = convEvtCmd.TargetDevice;
				cconvMatrixEvtCmd.TextCommand = convEvtCmd.TextCommand;
				cconvMatrixEvtCmdArray[cmdListCnt++] = cconvMatrixEvtCmd;
			}
			cconvMatrixEvt.ConvMatrixEvtCommands = cconvMatrixEvtCmdArray;
			ccmeArray[arrayCnt++] = cconvMatrixEvt;
		}
		return ccmeArray;
	}

	/// <summary>
	/// Sorts by EventID in ascending order. Equal IDs, such as an element compared with itself,
	/// give 0.
	/// </summary>
	private int OrderByKey(ConvergeMatrixEvent e1, ConvergeMatrixEvent e2)
	{
		if (e1.EventID > e2.EventID)
		{
			return 1;
		}
		else
		{
			return e1.EventID.CompareTo(e2.EventID);
		}
	}

	#endregion Private Methods
}
}
