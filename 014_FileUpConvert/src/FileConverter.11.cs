namespace FileUpConvert
{
    using IxteLix;
    using System;
    using System.IO.Compression;
    using System.Runtime.Serialization.Formatters.Binary;

    public partial class FileConverter
    {
        /// <summary>
        /// Maps an object read from an older protocol namespace to a fresh, empty instance of its
        /// current IxteLix counterpart and reports which category it belongs to. Nothing is
        /// copied from the old object here; the caller gets only a blank target of the right type
        /// and must move the field values itself. Command classes set payloadType and leave
        /// dataType untouched, while data classes set dataType and leave payloadType untouched, so
        /// a caller has to know which of the two carries meaning for a given object. When the type
        /// name matches no case, newCommand, payloadType and dataType all keep whatever values the
        /// caller passed in, so those initial values act as the "not recognised" result.
        /// </summary>
        private void GetRoomRInformationFromClass(object oldCommand, ref int version, ref object newCommand, ref Constants.EPayloadType payloadType, ref Constants.EDataType dataType)
        {
            // A null oldCommand throws NullReferenceException here, before any ref argument is
            // written.
            Type type = oldCommand.GetType();
            // Only the namespace is examined for the version, so the matching is exact: a class in
            // any other namespace, including a nested one such as RmrProtocol.Sub, leaves version
            // at the value the caller passed in. The version is still set even when the type name
            // below turns out to be unknown.
            switch (type.Namespace)
            {
                case "RmrProtocol":
                    // The bare namespace name with no suffix is the first protocol generation.
                    version = 1;
                    break;

                case "RmrProtocol_V2":
                    version = 2;
                    break;

                // An object that is already in the current namespace still reports version 3 and
                // still receives a new empty instance, so callers that want to skip conversion for
                // current objects must test version themselves.
                case "IxteLix":
                    version = 3;
                    break;
            }
            // Matching is on the short class name alone, ignoring the namespace, which is why each
            // class has to keep the same name across all three protocol versions to be found. A
            // class renamed in an older namespace needs its own case label, as CDevice and CDante
            // show further down. Adding a case for a new class also needs the matching enum member
            // in Constants, or the project will not compile.
            switch (type.Name)
            {
                // Every case from here through CAudioPresenceCmd is a command message and sets
                // only payloadType; dataType keeps its incoming value.
                case "CDiscovery":
                    newCommand = new CDiscovery();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_DISCOVERY;
                    break;

                case "CDisconnect":
                    newCommand = new CDisconnect();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_DISCONNECT;
                    break;

                case "CConnect":
                    newCommand = new CConnect();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_CONNECT;
                    break;

                case "CFirmwareUpdate":
                    newCommand = new CFirmwareUpdate();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_FW_UPDATE;
                    break;

                case "CFirmwareUpgradeStatus":
                    newCommand = new CFirmwareUpgradeStatus();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_FW_UPGRADE_STATUS;
                    break;

                case "CSystemReset":
                    newCommand = new CSystemReset();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_SYSTEM_RESET;
                    break;

                case "CMeterCmd":
                    newCommand = new CMeterCmd();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_METER_CMD;
                    break;

                case "CGetValue":
                    newCommand = new CGetValue();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_GET_VALUE_CMD;
                    break;

                case "CSetValue":
                    newCommand = new CSetValue();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_SET_VALUE_CMD;
                    break;

                case "CGetLog":
                    newCommand = new CGetLog();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_GET_LOG_CMD;
                    break;

                case "CGetSystemFileCmd":
                    newCommand = new CGetSystemFileCmd();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_GET_SYSTEM_FILE_CMD;
                    break;

                case "CSetSystemFileCmd":
                    newCommand = new CSetSystemFileCmd();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_SET_SYSTEM_FILE_CMD;
                    break;

                case "CVTableCmd":
                    newCommand = new CVTableCmd();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_VTABLE;
                    break;

                case "CSystemShutdown":
                    newCommand = new CSystemShutdown();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_SYSTEM_SHUTDOWN;
                    break;

                case "CSystemDefault":
                    newCommand = new CSystemDefault();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_SYSTEM_DEFAULT;
                    break;

                case "CMatrixCmd":
                    newCommand = new CMatrixCmd();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_MATRIX_CMD;
                    break;

                case "CVersionCmd":
                    newCommand = new CVersionCmd();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_VERSION;
                    break;

                case "CMacroDelay":
                    newCommand = new CMacroDelay();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_MACRO_DELAY;
                    break;

                case "CGetLiveValues":
                    newCommand = new CGetLiveValues();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_GET_LIVE_CMD;
                    break;

                case "CGpioOutputPinUpdate":
                    newCommand = new CGpioOutputPinUpdate();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_GPIO_OUT_PIN_UPDATE;
                    break;

                case "CRunCommand":
                    newCommand = new CRunCommand();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_RUN_COMMAND;
                    break;

                case "CDanteGlobalPortCmd":
                    newCommand = new CDanteGlobalPortCmd();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_DANTE_GLOBAL_PORT_CMD;
                    break;

                case "CDeleteFiles":
                    newCommand = new CDeleteFiles();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_DELETE_FILES;
                    break;

                case "CClearMatrix":
                    newCommand = new CClearMatrix();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_CLEAR_MATRIX;
                    break;

                case "CTransferFile":
                    newCommand = new CTransferFile();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_TRANSFER_FILE;
                    break;

                case "CHeartBeat":
                    newCommand = new CHeartBeat();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_HEARTBEAT;
                    break;

                case "CFileContainer":
                    newCommand = new CFileContainer();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_FILE_CONTAINER;
                    break;

                case "CPassFilterCmd":
                    newCommand = new CPassFilterCmd();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_PASS_FILTER;
                    break;

                case "CShelvingFilterCmd":
                    newCommand = new CShelvingFilterCmd();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_SHELVING_FILTER;
                    break;

                case "CPeqFilterCmd":
                    newCommand = new CPeqFilterCmd();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_PEQ_FILTER;
                    break;

                case "CHornFilterCmd":
                    newCommand = new CHornFilterCmd();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_HORN_FILTER;
                    break;

                case "CCrossoverFilterCmd":
                    newCommand = new CCrossoverFilterCmd();
                    // The enum member is spelled CROSSVOER and has to be written that way here to
                    // compile.
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_CROSSVOER_FILTER;
                    break;

                case "CNotchFilterCmd":
                    newCommand = new CNotchFilterCmd();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_NOTCH_FILTER;
                    break;

                case "CClearFilter":
                    newCommand = new CClearFilter();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_CLEAR_FILTER;
                    break;

                case "CStackDateTimeCmd":
                    newCommand = new CStackDateTimeCmd();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_STACK_DATETIME;
                    break;

                case "CAudioPresenceCmd":
                    newCommand = new CAudioPresenceCmd();
                    payloadType = Constants.EPayloadType.PAYLOAD_TYPE_AP_CMD;
                    break;

                // Every case from here to the end of the switch is a data object and sets only
                // dataType; payloadType keeps its incoming value.
                case "CChannel":
                    newCommand = new CChannel();
                    dataType = Constants.EDataType.DATA_TYPE_CHANNEL;
                    break;

                case "CInput":
                    newCommand = new CInput();
                    dataType = Constants.EDataType.DATA_TYPE_INPUT;
                    break;

                case "CAutomaticGainControl":
                    newCommand = new CAutomaticGainControl();
                    dataType = Constants.EDataType.DATA_TYPE_PROCESSING_OBJECT_AGC_INFO;
                    break;

                case "CMicrophone":
                    newCommand = new CMicrophone();
                    dataType = Constants.EDataType.DATA_TYPE_PROCESSING_OBJECT_MIC_INFO;
                    break;

                case "COutput":
                    newCommand = new COutput();
                    dataType = Constants.EDataType.DATA_TYPE_OUTPUT;
                    break;

                case "CTelcoReceive":
                    newCommand = new CTelcoReceive();
                    dataType = Constants.EDataType.DATA_TYPE_DEVICE_TELCO_RECEIVE;
                    break;

                case "CTelcoTransmit":
                    newCommand = new CTelcoTransmit();
                    dataType = Constants.EDataType.DATA_TYPE_DEVICE_TELCO_TRANSMIT;
                    break;

                case "CVoipTransmit":
                    newCommand = new CVoipTransmit();
                    dataType = Constants.EDataType.DATA_TYPE_DEVICE_VOIP_TRANSMIT;
                    break;

                case "CUsbTransmit":
                    newCommand = new CUsbTransmit();
                    dataType = Constants.EDataType.DATA_TYPE_DEVICE_USB_TRANSMIT;
                    break;

                case "CFilter":
                    newCommand = new CFilter();
                    dataType = Constants.EDataType.DATA_TYPE_DEVICE_FILTER;
                    break;

                case "CCompressor":
                    newCommand = new CCompressor();
                    dataType = Constants.EDataType.DATA_TYPE_DEVICE_COMPRESSOR;
                    break;

                case "CSubmix":
                    newCommand = new CSubmix();
                    dataType = Constants.EDataType.DATA_TYPE_DEVICE_SUBMIX;
                    break;

                case "CFader":
                    newCommand = new CFader();
                    dataType = Constants.EDataType.DATA_TYPE_DEVICE_FADER;
                    break;

                case "CEthernetValues":
                    newCommand = new CEthernetValues();
                    dataType = Constants.EDataType.DATA_TYPE_ETHERNET_VALUES;
                    break;

                case "CUsbReceive":
                    newCommand = new CUsbReceive();
                    dataType = Constants.EDataType.DATA_TYPE_DEVICE_USB_RECEIVE;
                    break;

                case "CVoipReceive":
                    newCommand = new CVoipReceive();
                    dataType = Constants.EDataType.DATA_TYPE_DEVICE_VOIP_RECEIVE;
                    break;

                case "CVoipCommon":
                    newCommand = new CVoipCommon();
                    dataType = Constants.EDataType.DATA_TYPE_DEVICE_VOIP_COMMON;
                    break;

                case "CVoipProxy":
                    newCommand = new CVoipProxy();
                    dataType = Constants.EDataType.DATA_TYPE_DEVICE_VOIP_PROXY;
                    break;

                case "CVoipDialPlan":
                    newCommand = new CVoipDialPlan();
                    dataType = Constants.EDataType.DATA_TYPE_DEVICE_VOIP_DIAL_PLAN;
                    break;

                case "CSignalGenerator":
                    newCommand = new CSignalGenerator();
                    dataType = Constants.EDataType.DATA_TYPE_PROCESSING_OBJECT_SIG_GEN;
                    break;

                case "CAdaptiveVolume":
                    newCommand = new CAdaptiveVolume();
                    dataType = Constants.EDataType.DATA_TYPE_PROCESSING_OBJECT_AV_INFO;
                    break;

                case "CFeedbackElimination":
                    newCommand = new CFeedbackElimination();
                    dataType = Constants.EDataType.DATA_TYPE_PROCESSING_OBJECT_FE_INFO;
                    break;

                case "CNoiseGate":
                    newCommand = new CNoiseGate();
                    dataType = Constants.EDataType.DATA_TYPE_PROCESSING_OBJECT_NG;
                    break;

                case "CSoundMask":
                    newCommand = new CSoundMask();
                    dataType = Constants.EDataType.DATA_TYPE_DEVICE_SOUND_MASK;
                    break;

                case "CDelay":
                    newCommand = new CDelay();
                    dataType = Constants.EDataType.DATA_TYPE_PROCESSING_OBJECT_DLY_INFO;
                    break;

                case "CGraphicEqualizer":
                    newCommand = new CGraphicEqualizer();
                    dataType = Constants.EDataType.DATA_TYPE_PROCESSING_OBJECT_GEQ_INFO;
                    break;

                case "CPowerAmp":
                    newCommand = new CPowerAmp();
                    dataType = Constants.EDataType.DATA_TYPE_PROCESSING_OBJECT_PWR_AMP;
                    break;

                case "CLimiter":
                    newCommand = new CLimiter();
                    dataType = Constants.EDataType.DATA_TYPE_PROCESSING_OBJECT_LMTR;
                    break;

                case "CBeamFormingMicrophone":
                    newCommand = new CBeamFormingMicrophone();
                    dataType = Constants.EDataType.DATA_TYPE_PROCESSING_OBJECT_BMF;
                    break;

                case "CVersion":
                    newCommand = new CVersion();
                    dataType = Constants.EDataType.DATA_TYPE_VERSION;
                    break;

                case "CTimedEvent":
                    newCommand = new CTimedEvent();
                    dataType = Constants.EDataType.DATA_TYPE_METER_TIMED_EVENT;
                    break;

                // Two old names lead to one current class. An object stored as CDevice in an older
                // namespace is rebuilt as CGRDevice, so fields have to be copied by matching
                // member, not by assuming the two types are identical.
                case "CGRDevice":
                case "CDevice":
                    // CDevice itself has no current class of its own here; every device object,
                    // whatever its old name, ends up as CGRDevice with DATA_TYPE_DEVICE.
                    newCommand = new CGRDevice();
                    dataType = Constants.EDataType.DATA_TYPE_DEVICE;
                    break;

                case "CGlobalSystem":
                    newCommand = new CGlobalSystem();
                    dataType = Constants.EDataType.DATA_TYPE_GLOBAL_SYSTEM;
                    break;

                case "CSNMPSettings":
                    newCommand = new CSNMPSettings();
                    dataType = Constants.EDataType.DATA_TYPE_SNMP_SETTINGS;
                    break;

                case "CGate":
                    newCommand = new CGate();
                    dataType = Constants.EDataType.DATA_TYPE_PROCESSING_OBJECT_GATE;
                    break;

                case "CNoiseCancellation":
                    newCommand = new CNoiseCancellation();
                    dataType = Constants.EDataType.DATA_TYPE_PROCESSING_OBJECT_NC;
                    break;

                case "CVoipTLS":
                    newCommand = new CVoipTLS();
                    dataType = Constants.EDataType.DATA_TYPE_VOIP_TLS;
                    break;

                case "CVoipOutboundProxy":
                    newCommand = new CVoipOutboundProxy();
                    dataType = Constants.EDataType.DATA_TYPE_VOIP_OUTBOUND_PROXY;
                    break;

                case "CPowerAmpCommon":
                    newCommand = new CPowerAmpCommon();
                    dataType = Constants.EDataType.DATA_TYPE_PWR_AMP_COMMON;
                    break;

                case "CGLink":
                    newCommand = new CGLink();
                    dataType = Constants.EDataType.DATA_TYPE_DEVICE_GLINK;
                    break;

                case "CGatingGroupProps":
                    newCommand = new CGatingGroupProps();
                    dataType = Constants.EDataType.DATA_TYPE_GATING_GROUP_PROPS;
                    break;

                case "CVirtualReference":
                    newCommand = new CVirtualReference();
                    dataType = Constants.EDataType.DATA_TYPE_DEVICE_VIRTUAL_REFERENCE;
                    break;

                case "CGPIOProps":
                    newCommand = new CGPIOProps();
                    dataType = Constants.EDataType.DATA_TYPE_GPIO_PROPS;
                    break;

                case "CCrosspoint":
                    newCommand = new CCrosspoint();
                    dataType = Constants.EDataType.DATA_TYPE_SYSTEM_CROSSPOINT;
                    break;

                case "CBasicMicrophone":
                    newCommand = new CBasicMicrophone();
                    dataType = Constants.EDataType.DATA_TYPE_PROCESSING_OBJECT_BMIC_INFO;
                    break;

                case "CCommand":
                    newCommand = new CCommand();
                    dataType = Constants.EDataType.DATA_TYPE_SYSTEM_COMMAND;
                    break;

                case "CAVB":
                    newCommand = new CAVB();
                    dataType = Constants.EDataType.DATA_TYPE_AVB;
                    break;

                case "CClassDOutput":
                    newCommand = new CClassDOutput();
                    dataType = Constants.EDataType.DATA_TYPE_PWR_OUTPUT;
                    break;

                case "CDucker":
                    newCommand = new CDucker();
                    dataType = Constants.EDataType.DATA_TYPE_DUCKER;
                    break;

                case "CCobraNet":
                    newCommand = new CCobraNet();
                    dataType = Constants.EDataType.DATA_TYPE_COBRANET;
                    break;

                case "CAVBStream":
                    newCommand = new CAVBStream();
                    dataType = Constants.EDataType.DATA_TYPE_AVB_STREAM;
                    break;

                case "CVTable":
                    newCommand = new CVTable();
                    dataType = Constants.EDataType.DATA_TYPE_VTABLE;
                    break;

                case "CVTableDevice":
                    newCommand = new CVTableDevice();
                    dataType = Constants.EDataType.DATA_TYPE_VTABLE_DEVICE;
                    break;

                case "CPhoneBookEntry":
                    newCommand = new CPhoneBookEntry();
                    dataType = Constants.EDataType.DATA_TYPE_PHONE_BOOK_ENTRY;
                    break;

                case "CPhoneBook":
                    newCommand = new CPhoneBook();
                    dataType = Constants.EDataType.DATA_TYPE_PHONE_BOOK;
                    break;

                case "CLocationID":
                    newCommand = new CLocationID();
                    dataType = Constants.EDataType.DATA_TYPE_LOCATION_ID;
                    break;

                case "CIDNode":
                    newCommand = new CIDNode();
                    dataType = Constants.EDataType.DATA_TYPE_ID_NODE;
                    break;

                case "CConnection":
                    newCommand = new CConnection();
                    dataType = Constants.EDataType.DATA_TYPE_CONNECTION;
                    break;

                case "CTimedEvents":
                    newCommand = new CTimedEvents();
                    dataType = Constants.EDataType.DATA_TYPE_METER_TIMED_EVENTS;
                    break;

                case "CMeter":
                    newCommand = new CMeter();
                    dataType = Constants.EDataType.DATA_TYPE_METER;
                    break;

                case "CPhysicalRoom":
                    newCommand = new CPhysicalRoom();
                    dataType = Constants.EDataType.DATA_TYPE_PHYSICALROOM;
                    break;

                case "CSubroom":
                    newCommand = new CSubroom();
                    dataType = Constants.EDataType.DATA_TYPE_SUBROOM;
                    break;

                case "CPhysicalComponent":
                    newCommand = new CPhysicalComponent();
                    dataType = Constants.EDataType.DATA_TYPE_PHY_COMPONENT;
                    break;

                case "CDivider":
                    newCommand = new CDivider();
                    dataType = Constants.EDataType.DATA_TYPE_DIVIDER;
                    break;

                case "CComponentGroup":
                    newCommand = new CComponentGroup();
                    dataType = Constants.EDataType.DATA_TYPE_COMPONENT_GROUP;
                    break;

                case "CLogicalComponent":
                    newCommand = new CLogicalComponent();
                    dataType = Constants.EDataType.DATA_TYPE_LOG_COMPONENT;
                    break;

                case "CRoomChannel":
                    newCommand = new CRoomChannel();
                    dataType = Constants.EDataType.DATA_TYPE_ROOMCHANNEL;
                    break;

                case "CDeviceResource":
                    newCommand = new CDeviceResource();
                    dataType = Constants.EDataType.DATA_TYPE_DEVICE_RESOURCE;
                    break;

                case "CAudioConfiguration":
                    newCommand = new CAudioConfiguration();
                    dataType = Constants.EDataType.DATA_TYPE_AUDIO_CONFIGURATION;
                    break;

                case "CConfig":
                    newCommand = new CConfig();
                    dataType = Constants.EDataType.DATA_TYPE_CONFIG;
                    break;

                case "CPreset":
                    newCommand = new CPreset();
                    dataType = Constants.EDataType.DATA_TYPE_PRESET;
                    break;

                case "CIDList":
                    newCommand = new CIDList();
                    dataType = Constants.EDataType.DATA_TYPE_IDLIST;
                    break;

                // Same idea as the device case: the older name CDante becomes CDanteInput with the
                // input data category. Output objects are not folded in here; CDanteOutput has its
                // own case with DATA_TYPE_DANTE_OUTPUT.
                case "CDante":
                case "CDanteInput":
                    newCommand = new CDanteInput();
                    dataType = Constants.EDataType.DATA_TYPE_DANTE_INPUT;
                    break;

                case "CKernel":
                    newCommand = new CKernel();
                    dataType = Constants.EDataType.DATA_TYPE_KERNEL;
                    break;

                case "CConnectorsInUse":
                    newCommand = new CConnectorsInUse();
                    dataType = Constants.EDataType.DATA_TYPE_CONNECTORS_IN_USE;
                    break;

                case "CDevicePoolResource":
                    newCommand = new CDevicePoolResource();
                    dataType = Constants.EDataType.DATA_TYPE_DEVICE_POOL_RESOURCE;
                    break;

                case "CChannelConnector":
                    newCommand = new CChannelConnector();
                    dataType = Constants.EDataType.DATA_TYPE_CHANNEL_CONNECTOR;
                    break;

                case "CPLinkDeviceAllocation":
                    newCommand = new CPLinkDeviceAllocation();
                    dataType = Constants.EDataType.DATA_TYPE_PLINK_DEVICE_ALLOCATION;
                    break;

                case "CGPIOPin":
                    newCommand = new CGPIOPin();
                    dataType = Constants.EDataType.DATA_TYPE_GPIO_PIN;
                    break;

                case "CKernelRoomChannel":
                    newCommand = new CKernelRoomChannel();
                    dataType = Constants.EDataType.DATA_TYPE_KERNELROOMCHANNEL;
                    break;

                case "CStackSettings":
                    newCommand = new CStackSettings();
                    dataType = Constants.EDataType.DATA_TYPE_STACK_SETTINGS;
                    break;

                case "CGatingGroup":
                    newCommand = new CGatingGroup();
                    dataType = Constants.EDataType.DATA_TYPE_GATING_GROUP;
                    break;

                case "CAECRef":
                    newCommand = new CAECRef();
                    dataType = Constants.EDataType.DATA_TYPE_AEC_REF;
                    break;

                case "CEventAction":
                    newCommand = new CEventAction();
                    dataType = Constants.EDataType.DATA_TYPE_TIMEDEVENT_EVTACT;
                    break;

                case "CMacro":
                    newCommand = new CMacro();
                    dataType = Constants.EDataType.DATA_TYPE_MACRO;
                    break;

                case "CCommandString":
                    newCommand = new CCommandString();
                    dataType = Constants.EDataType.DATA_TYPE_COMMAND_STRING;
                    break;

                case "CController":
                    newCommand = new CController();
                    dataType = Constants.EDataType.DATA_TYPE_CONTROLLER;
                    break;

                case "CControllerAllocationObj":
                    newCommand = new CControllerAllocationObj();
                    dataType = Constants.EDataType.DATA_TYPE_CONTROLLER_ALLOCATION_OBJ;
                    break;

                case "CDeviceCardPair":
                    newCommand = new CDeviceCardPair();
                    dataType = Constants.EDataType.DATA_TYPE_DEVICE_CARD_PAIR;
                    break;

                // COutputGR is a separate class and category from COutput; the two are never
                // merged, so each keeps its own target type.
                case "COutputGR":
                    newCommand = new COutputGR();
                    dataType = Constants.EDataType.DATA_TYPE_OUTPUT_GR;
                    break;

                case "CConvergeMatrixEvent":
                    newCommand = new CConvergeMatrixEvent();
                    dataType = Constants.EDataType.DATA_TYPE_CONVERGE_MATRIX_EVENT;
                    break;

                case "CConvMatrixEvtCommand":
                    newCommand = new CConvMatrixEvtCommand();
                    dataType = Constants.EDataType.DATA_TYPE_CONVERGE_MATRIX_EVENT_COMMAND;
                    break;

                case "CSerialPort":
                    newCommand = new CSerialPort();
                    dataType = Constants.EDataType.DATA_TYPE_SERIAL_PORT;
                    break;

                case "CDanteCardInfo":
                    newCommand = new CDanteCardInfo();
                    dataType = Constants.EDataType.DATA_TYPE_DANTE_CARD_INFO;
                    break;

                case "CRedundantDevInfo":
                    newCommand = new CRedundantDevInfo();
                    dataType = Constants.EDataType.DATA_TYPE_REDUNDANT_DEV_INFO;
                    break;

                case "CDanteOutput":
                    newCommand = new CDanteOutput();
                    dataType = Constants.EDataType.DATA_TYPE_DANTE_OUTPUT;
                    break;

                case "CSMTP":
                    newCommand = new CSMTP();
                    dataType = Constants.EDataType.DATA_TYPE_SMTP;
                    break;

                case "CEQBand":
                    newCommand = new CEQBand();
                    dataType = Constants.EDataType.DATA_TYPE_DEVICE_EQ_BAND;
                    break;

                // Kernel objects come in two separate classes, CKernel and CSundanceKernel, each
                // with its own data category, so they are not interchangeable during conversion.
                case "CSundanceKernel":
                    newCommand = new CSundanceKernel();
                    dataType = Constants.EDataType.DATA_TYPE_SUNDANCE_KERNEL;
                    break;

                // Audio presence appears twice in the switch: CAudioPresenceCmd is treated as a
                // command with PAYLOAD_TYPE_AP_CMD, and CAudioPresence is treated as data with
                // DATA_TYPE_DEVICE_AP. Swapping the two would send a converted object under the
                // wrong category.
                case "CAudioPresence":
                    newCommand = new CAudioPresence();
                    dataType = Constants.EDataType.DATA_TYPE_DEVICE_AP;
                    break;

                // The expansion Dante classes are kept apart from CDanteInput and CDanteOutput and
                // have their own categories, so an expansion input is never rebuilt as a plain
                // Dante input.
                case "CExpDanteInput":
                    newCommand = new CExpDanteInput();
                    dataType = Constants.EDataType.DATA_TYPE_EXP_DANTE_INPUT;
                    break;

                case "CExpDanteOutput":
                    newCommand = new CExpDanteOutput();
                    dataType = Constants.EDataType.DATA_TYPE_EXP_DANTE_OUTPUT;
                    break;

                // Last case in the switch. A type name that appears in none of the cases falls
                // through without any default branch, so newCommand stays whatever the caller
                // supplied, possibly null, and the caller has to check for that before using it.
                case "CDevCard":
                    newCommand = new CDevCard();
                    dataType = Constants.EDataType.DATA_TYPE_DEV_CARD;
                    break;
            }
        }
    }
}
