namespace RmrProtocol.Constants
{
	/// <summary>
	/// Value kinds of a property, as C1Packet.BytesToObject/ObjectToBytes read them. The same
	/// numbers as the first eleven members of the EPA data-type list.
	/// </summary>
	public enum EDataType
	{
		UTF8_String,
		UInt_8,
		Int_16,
		Int_32,
		Float,
		Int_64,
		UInt_16,
		UInt_32,
		UInt_64,
		BinaryBlob,
		Boolean,
	}

	/// <summary>
	/// Payload types of version 1. The packet (command) types come first; they share the number
	/// space of a packet's outer payload only. An object's payload type is its node type
	/// (EObjects) + 10.
	/// </summary>
	public enum EPayloadType : ushort
	{
		// Packets
		Discovery = 0,
		Disconnect = 1,
		Connect = 2,
		FirmwareUpdate = 3,
		FirmwareUpgradeStatus = 4,
		SystemReset = 5,
		Meter = 6,
		GetValue = 7,
		SetValue = 8,
		GetLog = 9,
		GetSystemFileCmd = 10,
		SetSystemFileCmd = 11,
		VTableCmd = 12,
		SystemShutdown = 13,
		SystemDefault = 14,
		MatrixCmd = 15,
		VersionCmd = 16,
		GetLiveValues = 17,
		MacroDelay = 18,
		GpioOutputPinUpdate = 19,
		RunCommand = 20,
		DanteGlobalPortCmd = 21,
		DeleteFiles = 22,
		ClearMatrix = 23,
		TransferFile = 24,
		HeartBeat = 25,

		// Payloads inside packets and objects
		VariableLengthByteArray = 9,
		LocationID = 81,
		// No file gives it: 83 is DanteInput's (CDanteInput checks 83), so the node payload takes a free number.
		IDNode = 90,

		Channel = EObjects.Channel + 10,
		Input = EObjects.Input + 10,
		Microphone = EObjects.Microphone + 10,
		TelcoReceive = EObjects.TelcoReceive + 10,
		VoipTransmit = EObjects.VoipTransmit + 10,
		Filter = EObjects.Filter + 10,
		Compressor = EObjects.Compressor + 10,
		UsbReceive = EObjects.UsbReceive + 10,
		VoipProxy = EObjects.VoipProxy + 10,
		SignalGenerator = EObjects.SignalGenerator + 10,
		AdaptiveVolume = EObjects.AdaptiveVolume + 10,
		FeedbackElimination = EObjects.FeedbackElimination + 10,
		NoiseGate = EObjects.NoiseGate + 10,
		SoundMask = EObjects.SoundMask + 10,
		GraphicEqualizer = EObjects.GraphicEqualizer + 10,
		PowerAmp = EObjects.PowerAmp + 10,
		BeamFormingMicrophone = EObjects.BeamFormingMicrophone + 10,
		Version = EObjects.Version + 10,
		Device = EObjects.Device + 10,
		GlobalSystem = EObjects.GlobalSystem + 10,
		SNMPSettings = EObjects.SNMPSettings + 10,
		Gate = EObjects.Gate + 10,
		VoipOutboundProxy = EObjects.VoipOutboundProxy + 10,
		PowerAmpCommon = EObjects.PowerAmpCommon + 10,
		GLink = EObjects.GLink + 10,
		VirtualReference = EObjects.VirtualReference + 10,
		GPIOProps = EObjects.GPIOProps + 10,
		Crosspoint = EObjects.Crosspoint + 10,
		BasicMicrophone = EObjects.BasicMicrophone + 10,
		Command = EObjects.Command + 10,
		AVB = EObjects.AVB + 10,
		ClassDOutput = EObjects.ClassDOutput + 10,
		Ducker = EObjects.Ducker + 10,
		AVBStream = EObjects.AVBStream + 10,
		VTable = EObjects.VTable + 10,
		PhoneBookEntry = EObjects.PhoneBookEntry + 10,
		PhoneBook = EObjects.PhoneBook + 10,
		Connection = EObjects.Connection + 10,
		TimedEvents = EObjects.TimedEvents + 10,
		MeterObject = EObjects.Meter + 10,
		PhysicalRoom = EObjects.PhysicalRoom + 10,
		PhysicalComponent = EObjects.PhysicalComponent + 10,
		Divider = EObjects.Divider + 10,
		ComponentGroup = EObjects.ComponentGroup + 10,
		LogicalComponent = EObjects.LogicalComponent + 10,
		RoomChannel = EObjects.RoomChannel + 10,
		DeviceResource = EObjects.DeviceResource + 10,
		AudioConfiguration = EObjects.AudioConfiguration + 10,
		Config = EObjects.Config + 10,
		IDList = EObjects.IDList + 10,
		Dante = EObjects.Dante + 10,
		Kernel = EObjects.Kernel + 10,
		ConnectorsInUse = EObjects.ConnectorsInUse + 10,
		DevicePoolResource = EObjects.DevicePoolResource + 10,
		ChannelConnector = EObjects.ChannelConnector + 10,
		PLinkDeviceAllocation = EObjects.PLinkDeviceAllocation + 10,
		GPIOPin = EObjects.GPIOPin + 10,
		StackSettings = EObjects.StackSettings + 10,
		GatingGroup = EObjects.GatingGroup + 10,
		AECRef = EObjects.AECRef + 10,
		EventAction = EObjects.EventAction + 10,
		CommandString = EObjects.CommandString + 10,
		Controller = EObjects.Controller + 10,
		ControllerAllocationObj = EObjects.ControllerAllocationObj + 10,
		DeviceCardPair = EObjects.DeviceCardPair + 10,
		ConvMatrixEvtCommand = EObjects.ConvMatrixEvtCommand + 10,
		Subroom = EObjects.Subroom + 10,
		Delay = EObjects.Delay + 10,
		Macro = EObjects.Macro + 10,
		NoiseCancellation = EObjects.NoiseCancellation + 10,
		VTableDevice = EObjects.VTableDevice + 10,
		ConvergeMatrixEvent = EObjects.ConvergeMatrixEvent + 10,
		EthernetValues = EObjects.EthernetValues + 10,
		GatingGroupProps = EObjects.GatingGroupProps + 10,
		CobraNet = EObjects.CobraNet + 10,
		Fader = EObjects.Fader + 10,
		Submix = EObjects.Submix + 10,
		TelcoTransmit = EObjects.TelcoTransmit + 10,
		OutputGR = EObjects.OutputGR + 10,
		Output = EObjects.Output + 10,
		TimedEvent = EObjects.TimedEvent + 10,
		KernelRoomChannel = EObjects.KernelRoomChannel + 10,
		AutomaticGainControl = EObjects.AutomaticGainControl + 10,
		UsbTransmit = EObjects.UsbTransmit + 10,
		Limiter = EObjects.Limiter + 10,
		SystemCommand = EObjects.SystemCommand + 10,
		Preset = EObjects.Preset + 10,
		VoipCommon = EObjects.VoipCommon + 10,
		VoipDialPlan = EObjects.VoipDialPlan + 10,
		VoipReceive = EObjects.VoipReceive + 10,
		VoipTLS = EObjects.VoipTLS + 10,
	}

	/// <summary>
	/// Node types of a location path (CIDNode.Type): an object's payload type less 10.
	/// </summary>
	public enum EObjects : ushort
	{
		Channel = 1,
		Input = 2,
		Microphone = 4,
		TelcoReceive = 6,
		VoipTransmit = 8,
		Filter = 10,
		Compressor = 11,
		UsbReceive = 15,
		VoipProxy = 18,
		SignalGenerator = 20,
		AdaptiveVolume = 21,
		FeedbackElimination = 22,
		NoiseGate = 23,
		SoundMask = 24,
		GraphicEqualizer = 26,
		PowerAmp = 27,
		BeamFormingMicrophone = 29,
		Version = 30,
		Device = 32,
		GlobalSystem = 33,
		SNMPSettings = 34,
		Gate = 35,
		VoipOutboundProxy = 38,
		PowerAmpCommon = 39,
		GLink = 40,
		VirtualReference = 42,
		GPIOProps = 43,
		Crosspoint = 44,
		BasicMicrophone = 45,
		Command = 46,
		AVB = 47,
		ClassDOutput = 48,
		Ducker = 49,
		AVBStream = 51,
		VTable = 52,
		PhoneBookEntry = 54,
		PhoneBook = 55,
		Connection = 58,
		TimedEvents = 59,
		Meter = 60,
		PhysicalRoom = 61,
		PhysicalComponent = 63,
		Divider = 64,
		ComponentGroup = 65,
		LogicalComponent = 66,
		RoomChannel = 67,
		DeviceResource = 68,
		AudioConfiguration = 69,
		Config = 70,
		IDList = 72,
		Dante = 73,
		Kernel = 74,
		ConnectorsInUse = 75,
		DevicePoolResource = 76,
		ChannelConnector = 77,
		PLinkDeviceAllocation = 78,
		GPIOPin = 79,
		StackSettings = 81,
		GatingGroup = 82,
		AECRef = 83,
		EventAction = 84,
		CommandString = 86,
		Controller = 87,
		ControllerAllocationObj = 88,
		DeviceCardPair = 89,
		ConvMatrixEvtCommand = 92,
		// Objects whose numbers no file of this part gives: the numbers of the same objects in
		// versions 2 and 3.
		Subroom = 104,
		Delay = 105,
		Macro = 106,
		NoiseCancellation = 107,
		VTableDevice = 108,
		ConvergeMatrixEvent = 109,
		EthernetValues = 110,
		GatingGroupProps = 111,
		CobraNet = 112,
		Fader = 113,
		Submix = 114,
		TelcoTransmit = 115,
		OutputGR = 117,
		Output = 118,
		TimedEvent = 120,
		KernelRoomChannel = 121,
		AutomaticGainControl = 122,
		UsbTransmit = 123,
		Limiter = 124,
		SystemCommand = 125,
		Preset = 127,
		VoipCommon = 130,
		VoipDialPlan = 131,
		VoipReceive = 132,
		VoipTLS = 133,
		// The node types that the version-1 command converter (ObveBex) sends as an EPA end point
		// command (Box, Processor, Port, Group) or a box command (Router). No file gives their
		// numbers: numbered on after the last object.
		Box = 134,
		Processor = 135,
		Port = 136,
		Group = 137,
		Router = 138,
	}

	/// <summary>
	/// Device models; each is also the node type of the device at the root of a template's
	/// location path (CTimpanogos*, CGreenRiver*).
	/// </summary>
	public enum EDevices : byte
	{
		Timpanogos8x8 = 0,
		TimpanogosVoip = 1,
		Timpanogos8x8Amp = 2,
		Timpanogos8x8Plus = 3,
		TimpanogosEmpty = 4,
		GreenRiver64 = 5,
		GreenRiver256 = 6,
		GreenRiver512 = 7,
		// The interface devices whose card channel counts the file converter (FileUpConvert) sets
		// (CobraNet 64, Dante 256). No file gives their numbers: numbered on after the last device
		// of any version (version 3's TimpanogosLite, 9).
		CobranetInterface = 10,
		DanteInterface = 11,
	}

	/// <summary>
	/// Limits of values carried in packets. A command's message is at most 256 characters, as in
	/// the other command classes' validators.
	/// </summary>
	public enum EValueRanges
	{
		MAX_MESSAGE_LENGTH = 256,
	}

	/// <summary>
	/// Property ids used as case labels and _PropertyID values. The ids of the feedback
	/// eliminator are those of its version-3 namesake, those of the gating group properties and
	/// the macro are the values their classes give; no file gives the dial plan's or the three box
	/// settings', so they are numbered on from 80118.
	/// </summary>
	public enum EPropertyId : uint
	{
		ID = 154,

		FeedbackMode = 85,
		NumberFixedFeedbackNodes = 86,
		FeedbackBandwidth = 87,
		FeedbackDepth = 88,
		FeedbackEnable = 65615,
		FeedbackRingEnable = 65616,
		FeedbackGain = 65617,

		LastMic = 124,
		MaxMics = 125,
		GatingGroupMode = 126,
		FirstMicPriorityEnable = 65690,
		GatingGroupID = 65691,

		MacroName = 0,
		MacroDescription = 65813,

		VoipDialPlanSendKey = 80118,
		VoipDialPlanDialTimeout = 80119,
		VoipDialPlanInterDigitShortTimer = 80120,
		VoipDialPlanInterDigitLongTimer = 80121,
		VoipDialPlanDialPlanString = 80122,
		VoipDialPlanDomainName = 80123,

		RouterSampleRate = 80124,
		ProcessBInSync = 80125,
		NetworkChecksum = 80126,
	}

	/// <summary>
	/// Property ids that a device reports under its own name; none is defined in version 1.
	/// </summary>
	public enum EOverriddenProperties : uint
	{
	}

	/// <summary>
	/// A byte switch that can also be toggled: writing Toggle flips Off and On (phantom power,
	/// speech level, serial enable).
	/// </summary>
	public enum EToggle : byte
	{
		Off = 0,
		On = 1,
		Toggle = 2,
	}

	/// <summary>
	/// Command ids (CCommand.CmdID) beyond the global system's command table (CGlobalSystem.RmrId,
	/// 0 to 254). A matrix event's paired command takes the one id left below CmdID_Max.
	/// </summary>
	public enum ECommands : ushort
	{
		PairEvent = 255,
	}
}
