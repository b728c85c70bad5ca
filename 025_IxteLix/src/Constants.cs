namespace IxteLix.Constants
{
    // Numbers of protocol version 3. Version 1 and version 3 share the payload-type and node-type
    // numbering: where version 1 (RmrProtocol) has the object, its number stands here too.
        /// <summary>
        /// Value kinds of a property; the same numbers as RmrProtocol.Constants.EDataType, which
        /// C1Packet.BytesToObject/ObjectToBytes read.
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
            // Kinds of channel whose settings a wrapper holds (RoomRWrappers' IWChannel.DSObjectType).
            MICROPHONE_PROP_DATA,
            BASIC_MICROPHONE_PROP_DATA,
            INPUT_PROP_DATA,
            OUTPUT_PROP_DATA,
            OUTPUT_GPIO_RELAY_PROP_DATA,
            SUBMIX_PROP_DATA,
            FADER_PROP_DATA,
            TELCO_RX_PROP_DATA,
            TELCO_TX_PROP_DATA,
            BEAM_FORMING_MICROPHONE_PROP_DATA,
            DANTE_INPUT_PROP_DATA,
            DANTE_OUTPUT_PROP_DATA,
            // What the file converter holds while a value's kind is not known yet.
            Error = -1,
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
            Filter = 10,
            Compressor = 11,
            UsbReceive = 15,
            SignalGenerator = 20,
            AdaptiveVolume = 21,
            FeedbackElimination = 22,
            NoiseGate = 23,
            SoundMask = 24,
            GraphicEqualizer = 26,
            Version = 30,
            GRDevice = 32,
            GlobalSystem = 33,
            SNMPSettings = 34,
            Gate = 35,
            VoipOutboundProxy = 38,
            BeamFormingMicrophone = 29,
            GLink = 40,
            VirtualReference = 42,
            Crosspoint = 44,
            BasicMicrophone = 45,
            Command = 46,
            AVB = 47,
            AVBStream = 51,
            VTable = 52,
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
            DanteInput = 73,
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
            SerialPort = 93,
            RedundantDevInfo = 95,
            DanteOutput = 96,
            SMTP = 97,
            SundanceKernel = 99,
            AudioPresence = 100,
            ExpDanteInput = 101,
            ExpDanteOutput = 102,
            DevCard = 103,
            // Objects whose numbers no file gives: numbered on from the last one above.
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
            DanteCardInfo = 116,
            OutputGR = 117,
            Output = 118,
            EQBand = 119,
            TimedEvent = 120,
            KernelRoomChannel = 121,
            AutomaticGainControl = 122,
            UsbTransmit = 123,
            Limiter = 124,
            SystemCommand = 125,
            SNMP = 126,
            Preset = 127,
            // Objects the file converter (FileUpConvert) carries over from versions 1 and 2: version 1's numbers.
            VoipTransmit = 8,
            VoipProxy = 18,
            PowerAmp = 27,
            PowerAmpCommon = 39,
            GPIOProps = 43,
            ClassDOutput = 48,
            Ducker = 49,
            PhoneBookEntry = 54,
            PhoneBook = 55,
            Connection = 58,
            VoipCommon = 130,
            VoipDialPlan = 131,
            VoipReceive = 132,
            VoipTLS = 133,
            // Objects the EPA converter (010 QuaneTia) names and no file numbers: numbered on
            // from the last one above; INVALID is the 0 that its lookups return for no object.
            INVALID = 0,
            AnalogMeter = 134,
            BOX = 135,
            BoxInput = 136,
            BoxOutput = 137,
            ChannelFader = 138,
            ChannelGroup = 139,
            ChannelInput = 140,
            ChannelOutput = 141,
            Csp_HostCip = 142,
            CueData = 143,
            CueList = 144,
            CuePoint = 145,
            DIRECTORY_GLOBAL_INFO = 146,
            DSPFilter = 147,
            DSPGeneratorPreset = 148,
            Dante = 149,
            DeviceAudioSource = 150,
            DeviceFilter = 151,
            DeviceIO = 152,
            DeviceName = 153,
            DeviceSettings = 154,
            DeviceVideoSource = 155,
            DigitalGain = 156,
            DigitalInternalGeneratorPreset = 157,
            DigitalMeter = 158,
            DigitalObject = 159,
            Directory = 160,
            DspDevice = 161,
            DspLogicRouter = 162,
            DspSummerFader = 163,
            DynamicsProcessor = 164,
            FaderInfo = 165,
            GroupBoxInputs = 166,
            GroupBoxOutputs = 167,
            GroupChannelInputs = 168,
            GroupChannelOutputs = 169,
            GroupMyInputs = 170,
            InputLevelControl = 171,
            InternalGeneratorPreset = 172,
            LAN = 173,
            LineIn = 174,
            LogicCell = 175,
            LogicalAudio = 176,
            MTC = 177,
            MTX = 178,
            MatrixIO = 179,
            MatrixInput = 180,
            MatrixMixOutput = 181,
            MatrixOutput = 182,
            MeterBridge = 183,
            MeterInfo = 184,
            Metering = 185,
            Mix = 186,
            MixCell = 187,
            MuteLogicCell = 188,
            ParameterEqManage = 189,
            ProxyVnPort = 190,
            RXOutputMapping = 191,
            Redundant = 192,
            RoomConfig = 193,
            RoomSettings = 194,
            RoomStereoLink = 195,
            Router = 196,
            RouterCell = 197,
            Subsystem = 198,
            SystemSettings = 199,
            Tag = 200,
            TonePreset = 201,
            TonePresetGenerator = 202,
            TonePresetTable = 203,
            // Processing-block node types that MacroCommand's ModelWalker maps to logical
            // components and no file numbers: numbered on from the last one above.
            EO_GUI_PROCESS_GROUPS = 204,
            EO_USB_GROUPS = 205,
            EO_CONTROLGROUPS = 206,
            EO_MIXER = 207,
            EO_GAIN = 208,
            EO_SWITCHER = 209,
            EO_SWITCHERAUTOMIX = 210,
            EO_ECHOCANCELLER = 211,
            EO_DELAY = 212,
            EO_DANTE = 213,
            // The program-mask and component groups KernelMgr names to the stack (004): no file
            // numbers them either.
            ProgramPdt = 214,
            ComponentPdt = 215,
        }

        /// <summary>
        /// Device models; each is also the node type of the device in a template's location path
        /// (CGreenRiver, CSundance, CTimpanogosLite). GreenRiver is version 1's GreenRiver64 (5);
        /// the other two are numbered on after version 1's last device (GreenRiver512, 7).
        /// </summary>
        public enum EDevices : byte
        {
            GreenRiver = 5,
            Sundance = 8,
            TimpanogosLite = 9,
            // The Dante module and the expansion card a GreenRiver reports versions for (004
            // SessionInfo); no file gives their numbers: numbered on after version 1's last
            // device types (DanteInterface, 11).
            DeviceType_DanteBridgerDante = 12,
            DeviceType_DanteExpansionBridger = 13,
        }

        /// <summary>
        /// What a device object is (CGRDevice.DeviceType, 011 Device). Device is 1, the value 011's
        /// DeviceFactory and 013's DeviceChannelPropertyObjectFactory write there for the same device.
        /// </summary>
        public enum ObjectType : ushort
        {
            Device = 1,
        }

        /// <summary>
        /// What kind of client logs in (CConnection.DeviceType, set by 004 CommunicationManager.Connect).
        /// ConversionDataTunnel takes it as the box type of later conversions, and 010
        /// GetRoomrLocationIdFromEPA places channels only for box type 1.
        /// </summary>
        public enum EDeviceType : ushort
        {
            Control = 1,
        }

        /// <summary>
        /// Packet types of the commands, then the payload types of the objects (each its node type
        /// + 10). The two ranges overlap: a packet type is only compared with packet types, a
        /// payload type with payload types.
        /// </summary>
        public enum EPayloadType : ushort
        {
            Discovery = 0,
            Disconnect = 1,
            Connect = 2,
            FirmwareUpdate = 3,
            FirmwareUpgradeStatus = 4,
            SystemReset = 5,
            MeterCmd = 6,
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
            FileContainer = 26,
            PassFilterCmd = 27,
            ShelvingFilterCmd = 28,
            PeqFilterCmd = 29,
            HornFilterCmd = 30,
            CrossoverFilterCmd = 31,
            NotchFilterCmd = 32,
            ClearFilter = 33,
            StackDateTimeCmd = 34,
            // No file gives the audio-presence command's number: numbered on from the last one.
            AudioPresenceCmd = 35,
            // The matrix and left/right commands the communication manager (004) queues and fans
            // out; no file gives their numbers: numbered on from the last one.
            PanelMatrixSelect = 36,
            SetValueLeftRightDBAmount = 37,
            SetValueLeftRightDBAmountAudioPath = 38,
            SetValueLeftRightDBAmountZone = 39,
            SetValueLeftRightDBGain = 40,
            SetValueLeftRightDBGainZone = 41,
            SetValueSignalRouterAudioSource = 42,
            SetValueSignalRouterVideoSource = 43,
            GetSignalRouterAudioSource = 44,
            GetSignalRouterVideoSource = 45,
            GetDualChannelMeters = 46,
            // The GR device's dispatch-table switch notice (GRHandler drops it): no file gives its
            // number either.
            DispatchTableRequest = 47,
            // The stack error state the EPA converter (010) turns away: no file gives its number.
            STACKERRORSTATECmd = 48,
            // The volume/mute command ModelWrappers' handler lists (and ignores): no file gives its number.
            VolMuteCmd = 49,

            // What the file converter holds while a packet's type is not known yet.
            Error = 0xFFFF,

            // Payloads inside packets and objects
            VariableLengthByteArray = 9,
            LocationID = 81,
            // No file gives it: 83 is DanteInput's (CDanteInput checks 83), so the node payload takes a free number.
            IDNode = 90,

            Channel = EObjects.Channel + 10,
            Input = EObjects.Input + 10,
            Microphone = EObjects.Microphone + 10,
            TelcoReceive = EObjects.TelcoReceive + 10,
            Filter = EObjects.Filter + 10,
            Compressor = EObjects.Compressor + 10,
            UsbReceive = EObjects.UsbReceive + 10,
            SignalGenerator = EObjects.SignalGenerator + 10,
            AdaptiveVolume = EObjects.AdaptiveVolume + 10,
            FeedbackElimination = EObjects.FeedbackElimination + 10,
            NoiseGate = EObjects.NoiseGate + 10,
            SoundMask = EObjects.SoundMask + 10,
            GraphicEqualizer = EObjects.GraphicEqualizer + 10,
            Version = EObjects.Version + 10,
            GRDevice = EObjects.GRDevice + 10,
            GlobalSystem = EObjects.GlobalSystem + 10,
            SNMPSettings = EObjects.SNMPSettings + 10,
            Gate = EObjects.Gate + 10,
            VoipOutboundProxy = EObjects.VoipOutboundProxy + 10,
            BeamFormingMicrophone = EObjects.BeamFormingMicrophone + 10,
            GLink = EObjects.GLink + 10,
            VirtualReference = EObjects.VirtualReference + 10,
            Crosspoint = EObjects.Crosspoint + 10,
            BasicMicrophone = EObjects.BasicMicrophone + 10,
            Command = EObjects.Command + 10,
            AVB = EObjects.AVB + 10,
            AVBStream = EObjects.AVBStream + 10,
            VTable = EObjects.VTable + 10,
            TimedEvents = EObjects.TimedEvents + 10,
            Meter = EObjects.Meter + 10,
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
            DanteInput = EObjects.DanteInput + 10,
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
            SerialPort = EObjects.SerialPort + 10,
            RedundantDevInfo = EObjects.RedundantDevInfo + 10,
            DanteOutput = EObjects.DanteOutput + 10,
            SMTP = EObjects.SMTP + 10,
            SundanceKernel = EObjects.SundanceKernel + 10,
            AudioPresence = EObjects.AudioPresence + 10,
            ExpDanteInput = EObjects.ExpDanteInput + 10,
            ExpDanteOutput = EObjects.ExpDanteOutput + 10,
            DevCard = EObjects.DevCard + 10,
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
            DanteCardInfo = EObjects.DanteCardInfo + 10,
            OutputGR = EObjects.OutputGR + 10,
            Output = EObjects.Output + 10,
            EQBand = EObjects.EQBand + 10,
            TimedEvent = EObjects.TimedEvent + 10,
            KernelRoomChannel = EObjects.KernelRoomChannel + 10,
            AutomaticGainControl = EObjects.AutomaticGainControl + 10,
            UsbTransmit = EObjects.UsbTransmit + 10,
            Limiter = EObjects.Limiter + 10,
            SystemCommand = EObjects.SystemCommand + 10,
            SNMP = EObjects.SNMP + 10,
            Preset = EObjects.Preset + 10,
            VoipTransmit = EObjects.VoipTransmit + 10,
            VoipProxy = EObjects.VoipProxy + 10,
            PowerAmp = EObjects.PowerAmp + 10,
            PowerAmpCommon = EObjects.PowerAmpCommon + 10,
            GPIOProps = EObjects.GPIOProps + 10,
            ClassDOutput = EObjects.ClassDOutput + 10,
            Ducker = EObjects.Ducker + 10,
            PhoneBookEntry = EObjects.PhoneBookEntry + 10,
            PhoneBook = EObjects.PhoneBook + 10,
            Connection = EObjects.Connection + 10,
            VoipCommon = EObjects.VoipCommon + 10,
            VoipDialPlan = EObjects.VoipDialPlan + 10,
            VoipReceive = EObjects.VoipReceive + 10,
            VoipTLS = EObjects.VoipTLS + 10,
        }

        /// <summary>
        /// Property ids that GetValue/SetValue commands carry, as the EPA converter (010 QuaneTia)
        /// names them; no file gives their numbers. Numbered as version 2's (70001 on, above the
        /// block, parameter and property numbers the converter switches over next to them).
        /// </summary>
        public enum EProperties : uint
        {
            ActiveEQ = 70001,
            AmbienceLevel = 70002,
            AnnounceLevel = 70003,
            AttackTime = 70004,
            AutoCycle = 70005,
            Brand = 70006,
            Bypass = 70007,
            CompAttackTime = 70008,
            CompEnable = 70009,
            CompGain = 70010,
            CompKneeThreshold = 70011,
            CompMute = 70012,
            CompRatio = 70013,
            CompReleaseTime = 70014,
            CompThreshold = 70015,
            DecayTime = 70016,
            DelayAmount = 70017,
            DelayEnable = 70018,
            DelayGain = 70019,
            DelayMute = 70020,
            Duration = 70021,
            Enable = 70022,
            EnableBypass = 70023,
            Frequency = 70024,
            FrequencyOverride = 70025,
            Gain = 70026,
            HardwareVersion = 70027,
            IpAddress = 70028,
            MacAddress = 70029,
            MeterLevel = 70030,
            MeterType = 70031,
            MuteAll = 70032,
            Name = 70033,
            NoisesLevel = 70034,
            PostInfluence = 70035,
            PreInfluence = 70036,
            ReferenceLevel = 70037,
            RouterAddress = 70038,
            SecondaryRouterGateway = 70039,
            SecondaryRouterIpAddress = 70040,
            SecondaryRouterSubnetMask = 70041,
            SoftwareVersion = 70042,
            State = 70043,
            SubnetMask = 70044,
            Table = 70045,
            TargetLevel = 70046,
            Threshold = 70047,
            Type = 70048,
            Units = 70049,
            Volume = 70050,
        }

        /// <summary>
        /// Filter property ids that ModelWrappers sets on a channel from a filter reply: the
        /// *_PropertyID values of CFilter.
        /// </summary>
        public enum EPropertyID : uint
        {
            PropertyIDFrequency = 29,
            PropertyIDFilterGain = 30,
            PropertyIDFilterBandwidth = 31,
            PropertyIDFilterType = 32,
            PropertyIDFilterEnable = 178,
            PropertyIDFilterSlope = 190,
            PropertyIDFilterSubType = 65898,
        }

        /// <summary>
        /// Property ids that a device reports under its own name; the converter switches over them
        /// together with EProperties, so they are numbered clear of those (71001 on).
        /// </summary>
        public enum EOverriddenProperties : uint
        {
            AGCCeilingGain = 71001,
            AGCHoldTime = 71002,
            AGCMaxGain = 71003,
            AGCTargetUnity = 71004,
            CoarseGain = 71005,
            CompressorObjectID = 71006,
            MaxAtten = 71007,
            MeterBridgeEnable = 71008,
            NoiseLevel = 71009,
            NumberOfMeterPoints = 71010,
            ThresholdWidth = 71011,
        }

        /// <summary>
        /// Property ids of the box settings the converter sends as BOX commands; numbered clear of
        /// the two enums above.
        /// </summary>
        public enum ERoomrPropertyIds : uint
        {
            IDEVICEIO0_0 = 72001,
            IDEVICEIO1_0 = 72002,
            IMFPK = 72003,
            ISYSTEMOUTPUT_17 = 72004,
        }

        /// <summary>Where a RunCommand's string goes (CRunCommand.CommandType).</summary>
        public enum ERunCommandTypes : byte
        {
            CLocal,
            CRCerial,
            IRLearning,
            // The run commands whose replies the app watches (007 AppStateManager): no file gives
            // their numbers: numbered on from the last one.
            LiveValues = 3,
            HomeScreen = 4,
        }

        /// <summary>Channel-count codes of a Dante card, in the order the converter reads them.</summary>
        public enum EDanteCardChannelType
        {
            NONE,
            CH1,
            CH2,
            CH4,
            CH8,
            CH16,
            CH32,
            CH64,
            CH128,
            CH256,
        }

        /// <summary>What a firmware update carries (CFirmwareUpdate.FirmwareType).</summary>
        public enum EFirmwareType : ushort
        {
            FIRMWARETYPE_APPLICATION,
            FIRMWARETYPE_KERNEL,
        }

        /// <summary>Values of a device I/O setting the converter sends.</summary>
        public enum EDeviceIOSettingValues : ushort
        {
            OUTPUTENABLE = 1,
        }
    }
