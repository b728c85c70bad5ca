/*
 * Turns the runtime type of an object from an older protocol into a version number, a blank
 * instance of the matching class and a payload category. GetRoomRInformationFromClass reads the
 * type twice. It reads the namespace to pick the version, then the simple name to pick the target,
 * and neither lookup depends on the other. Results travel only through the ref parameters, and
 * nothing here reads or writes a field. The caller has to preset those parameters, because a
 * namespace or name that matches no case leaves them exactly as they came in.
 */
namespace FileUpConvert
{
    using IxteLix;
    using Constants = IxteLix.Constants;
    using CLocationID = RmrProtocol.CLocationID;
    using CIDNode = RmrProtocol.CIDNode;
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
        private void GetRoomRInformationFromClass(object oldCommand, ref int version, ref object newCommand, ref Constants.EPayloadType payloadType, ref Constants.EPayloadType dataType)
        {
            // GetType returns the concrete runtime type, so an object typed only as object still
            // reports its real class. A null oldCommand throws NullReferenceException here, before
            // any ref parameter has been written.
            Type type = oldCommand.GetType();
            // The namespace is compared by exact, case-sensitive string equality, and only three
            // values set version. For example, an object whose type is RmrProtocol_V2.CMeterCmd
            // gives version 2. A type from any other namespace, or one declared outside any
            // namespace (where Namespace is null), matches no case, so version keeps the value the
            // caller passed.
            switch (type.Namespace)
            {
                case "RmrProtocol":
                    version = 1;
                    break;

                case "RmrProtocol_V2":
                    version = 2;
                    break;

                case "IxteLix":
                    // Objects already in the IxteLix namespace are still accepted. They get
                    // version 3 and, through the name switch below, a fresh empty instance of a
                    // class with the same simple name, so the same path serves old and current
                    // objects.
                    version = 3;
                    break;
            }
            // Only the simple Name is compared, without the namespace. RmrProtocol.CConnect,
            // RmrProtocol_V2.CConnect and IxteLix.CConnect therefore all reach the same case. The
            // comparison is case-sensitive, so a name that differs only in capitals falls through.
            // C# rejects duplicate case labels, so each name leads to exactly one branch, and
            // adding a name that is already listed will not compile.
            switch (type.Name)
            {
                // Every case from here down to CAudioPresenceCmd is a command: it writes
                // newCommand and payloadType only. Trace: an RmrProtocol.CDiscovery yields version
                // 1, a new CDiscovery and payloadType Discovery, while dataType stays at whatever
                // the caller supplied.
                case "CDiscovery":
                    // The unqualified class names resolve through the using directives at the top
                    // of the namespace body, so the same spelling picks the target type in every
                    // case that has no alias of its own.
                    newCommand = new CDiscovery();
                    payloadType = Constants.EPayloadType.Discovery;
                    // Every section ends in break because C# does not let control run from one
                    // non-empty case into the next. Only empty labels, such as the CGRDevice and
                    // CDevice pair below, may be stacked on one body.
                    break;

                case "CDisconnect":
                    newCommand = new CDisconnect();
                    payloadType = Constants.EPayloadType.Disconnect;
                    break;

                case "CConnect":
                    newCommand = new CConnect();
                    payloadType = Constants.EPayloadType.Connect;
                    break;

                case "CFirmwareUpdate":
                    newCommand = new CFirmwareUpdate();
                    payloadType = Constants.EPayloadType.FirmwareUpdate;
                    break;

                case "CFirmwareUpgradeStatus":
                    newCommand = new CFirmwareUpgradeStatus();
                    payloadType = Constants.EPayloadType.FirmwareUpgradeStatus;
                    break;

                case "CSystemReset":
                    newCommand = new CSystemReset();
                    payloadType = Constants.EPayloadType.SystemReset;
                    break;

                // CMeterCmd is a command with MeterCmd. CMeter further down is data with Meter.
                // They are separate names with separate cases, so an old meter object is
                // classified by which of the two class names it carries.
                case "CMeterCmd":
                    newCommand = new CMeterCmd();
                    payloadType = Constants.EPayloadType.MeterCmd;
                    break;

                case "CGetValue":
                    newCommand = new CGetValue();
                    payloadType = Constants.EPayloadType.GetValue;
                    break;

                case "CSetValue":
                    newCommand = new CSetValue();
                    payloadType = Constants.EPayloadType.SetValue;
                    break;

                case "CGetLog":
                    newCommand = new CGetLog();
                    payloadType = Constants.EPayloadType.GetLog;
                    break;

                case "CGetSystemFileCmd":
                    newCommand = new CGetSystemFileCmd();
                    payloadType = Constants.EPayloadType.GetSystemFileCmd;
                    break;

                case "CSetSystemFileCmd":
                    newCommand = new CSetSystemFileCmd();
                    payloadType = Constants.EPayloadType.SetSystemFileCmd;
                    break;

                // CVTableCmd is the command form. CVTable and CVTableDevice are matched later as
                // data with their own categories, so the three never share a branch.
                case "CVTableCmd":
                    newCommand = new CVTableCmd();
                    payloadType = Constants.EPayloadType.VTableCmd;
                    break;

                case "CSystemShutdown":
                    newCommand = new CSystemShutdown();
                    payloadType = Constants.EPayloadType.SystemShutdown;
                    break;

                case "CSystemDefault":
                    newCommand = new CSystemDefault();
                    payloadType = Constants.EPayloadType.SystemDefault;
                    break;

                case "CMatrixCmd":
                    newCommand = new CMatrixCmd();
                    payloadType = Constants.EPayloadType.MatrixCmd;
                    break;

                // CVersionCmd lands here as a command. CVersion is a separate data case with the
                // Version category, so objects with these two names take different routes.
                case "CVersionCmd":
                    newCommand = new CVersionCmd();
                    payloadType = Constants.EPayloadType.VersionCmd;
                    break;

                case "CMacroDelay":
                    newCommand = new CMacroDelay();
                    payloadType = Constants.EPayloadType.MacroDelay;
                    break;

                case "CGetLiveValues":
                    newCommand = new CGetLiveValues();
                    payloadType = Constants.EPayloadType.GetLiveValues;
                    break;

                // This name spells Gpio in mixed case, while the data cases CGPIOProps and
                // CGPIOPin spell GPIO in capitals. Because matching is case-sensitive, each
                // spelling reaches only its own case.
                case "CGpioOutputPinUpdate":
                    newCommand = new CGpioOutputPinUpdate();
                    payloadType = Constants.EPayloadType.GpioOutputPinUpdate;
                    break;

                case "CRunCommand":
                    newCommand = new CRunCommand();
                    payloadType = Constants.EPayloadType.RunCommand;
                    break;

                case "CDanteGlobalPortCmd":
                    newCommand = new CDanteGlobalPortCmd();
                    payloadType = Constants.EPayloadType.DanteGlobalPortCmd;
                    break;

                case "CDeleteFiles":
                    newCommand = new CDeleteFiles();
                    payloadType = Constants.EPayloadType.DeleteFiles;
                    break;

                case "CClearMatrix":
                    newCommand = new CClearMatrix();
                    payloadType = Constants.EPayloadType.ClearMatrix;
                    break;

                // CTransferFile and CFileContainer are both commands with distinct categories;
                // neither is mapped onto the other.
                case "CTransferFile":
                    newCommand = new CTransferFile();
                    payloadType = Constants.EPayloadType.TransferFile;
                    break;

                case "CHeartBeat":
                    newCommand = new CHeartBeat();
                    payloadType = Constants.EPayloadType.HeartBeat;
                    break;

                case "CFileContainer":
                    newCommand = new CFileContainer();
                    payloadType = Constants.EPayloadType.FileContainer;
                    break;

                // The filter-shaped commands run from here through CNotchFilterCmd, plus
                // CClearFilter, and each has its own payloadType. CFilter, by contrast, is matched
                // in the data section and sets dataType.
                case "CPassFilterCmd":
                    newCommand = new CPassFilterCmd();
                    payloadType = Constants.EPayloadType.PassFilterCmd;
                    break;

                case "CShelvingFilterCmd":
                    newCommand = new CShelvingFilterCmd();
                    payloadType = Constants.EPayloadType.ShelvingFilterCmd;
                    break;

                case "CPeqFilterCmd":
                    newCommand = new CPeqFilterCmd();
                    payloadType = Constants.EPayloadType.PeqFilterCmd;
                    break;

                case "CHornFilterCmd":
                    newCommand = new CHornFilterCmd();
                    payloadType = Constants.EPayloadType.HornFilterCmd;
                    break;

                case "CCrossoverFilterCmd":
                    newCommand = new CCrossoverFilterCmd();
                    payloadType = Constants.EPayloadType.CrossoverFilterCmd;
                    break;

                case "CNotchFilterCmd":
                    newCommand = new CNotchFilterCmd();
                    payloadType = Constants.EPayloadType.NotchFilterCmd;
                    break;

                case "CClearFilter":
                    newCommand = new CClearFilter();
                    payloadType = Constants.EPayloadType.ClearFilter;
                    break;

                case "CStackDateTimeCmd":
                    newCommand = new CStackDateTimeCmd();
                    payloadType = Constants.EPayloadType.StackDateTimeCmd;
                    break;

                // This is the last case that writes payloadType. Every case after it writes
                // dataType instead.
                case "CAudioPresenceCmd":
                    newCommand = new CAudioPresenceCmd();
                    payloadType = Constants.EPayloadType.AudioPresenceCmd;
                    break;

                // From here to the end, every case is data: it writes newCommand and dataType and
                // leaves payloadType alone. Trace: an RmrProtocol_V2.CChannel gives version 2, a
                // new CChannel and dataType Channel, with payloadType unchanged.
                case "CChannel":
                    newCommand = new CChannel();
                    dataType = Constants.EPayloadType.Channel;
                    break;

                case "CInput":
                    newCommand = new CInput();
                    dataType = Constants.EPayloadType.Input;
                    break;

                case "CAutomaticGainControl":
                    newCommand = new CAutomaticGainControl();
                    dataType = Constants.EPayloadType.AutomaticGainControl;
                    break;

                case "CMicrophone":
                    newCommand = new CMicrophone();
                    dataType = Constants.EPayloadType.Microphone;
                    break;

                // COutput maps to Output. COutputGR and CClassDOutput are matched separately
                // further down with their own categories, so none of them is folded into this one.
                case "COutput":
                    newCommand = new COutput();
                    dataType = Constants.EPayloadType.Output;
                    break;

                case "CTelcoReceive":
                    newCommand = new CTelcoReceive();
                    dataType = Constants.EPayloadType.TelcoReceive;
                    break;

                case "CTelcoTransmit":
                    newCommand = new CTelcoTransmit();
                    dataType = Constants.EPayloadType.TelcoTransmit;
                    break;

                // Transmit and receive stay apart. CVoipTransmit, CUsbTransmit and CTelcoTransmit
                // each have their own category, distinct from the matching receive cases below.
                case "CVoipTransmit":
                    newCommand = new CVoipTransmit();
                    dataType = Constants.EPayloadType.VoipTransmit;
                    break;

                case "CUsbTransmit":
                    newCommand = new CUsbTransmit();
                    dataType = Constants.EPayloadType.UsbTransmit;
                    break;

                // CFilter is data with Filter, unlike the filter command cases above, which set
                // payloadType.
                case "CFilter":
                    newCommand = new CFilter();
                    dataType = Constants.EPayloadType.Filter;
                    break;

                case "CCompressor":
                    newCommand = new CCompressor();
                    dataType = Constants.EPayloadType.Compressor;
                    break;

                case "CSubmix":
                    newCommand = new CSubmix();
                    dataType = Constants.EPayloadType.Submix;
                    break;

                case "CFader":
                    newCommand = new CFader();
                    dataType = Constants.EPayloadType.Fader;
                    break;

                case "CEthernetValues":
                    newCommand = new CEthernetValues();
                    dataType = Constants.EPayloadType.EthernetValues;
                    break;

                case "CUsbReceive":
                    newCommand = new CUsbReceive();
                    dataType = Constants.EPayloadType.UsbReceive;
                    break;

                // The VoIP classes CVoipReceive, CVoipCommon, CVoipProxy, CVoipDialPlan, CVoipTLS
                // and CVoipOutboundProxy are matched one by one, each with its own dataType value.
                case "CVoipReceive":
                    newCommand = new CVoipReceive();
                    dataType = Constants.EPayloadType.VoipReceive;
                    break;

                case "CVoipCommon":
                    newCommand = new CVoipCommon();
                    dataType = Constants.EPayloadType.VoipCommon;
                    break;

                case "CVoipProxy":
                    newCommand = new CVoipProxy();
                    dataType = Constants.EPayloadType.VoipProxy;
                    break;

                case "CVoipDialPlan":
                    newCommand = new CVoipDialPlan();
                    dataType = Constants.EPayloadType.VoipDialPlan;
                    break;

                case "CSignalGenerator":
                    newCommand = new CSignalGenerator();
                    dataType = Constants.EPayloadType.SignalGenerator;
                    break;

                case "CAdaptiveVolume":
                    newCommand = new CAdaptiveVolume();
                    dataType = Constants.EPayloadType.AdaptiveVolume;
                    break;

                case "CFeedbackElimination":
                    newCommand = new CFeedbackElimination();
                    dataType = Constants.EPayloadType.FeedbackElimination;
                    break;

                case "CNoiseGate":
                    newCommand = new CNoiseGate();
                    dataType = Constants.EPayloadType.NoiseGate;
                    break;

                case "CSoundMask":
                    newCommand = new CSoundMask();
                    dataType = Constants.EPayloadType.SoundMask;
                    break;

                case "CDelay":
                    newCommand = new CDelay();
                    dataType = Constants.EPayloadType.Delay;
                    break;

                case "CGraphicEqualizer":
                    newCommand = new CGraphicEqualizer();
                    dataType = Constants.EPayloadType.GraphicEqualizer;
                    break;

                // CPowerAmp and CPowerAmpCommon, matched later, are separate cases with separate
                // categories.
                case "CPowerAmp":
                    newCommand = new CPowerAmp();
                    dataType = Constants.EPayloadType.PowerAmp;
                    break;

                case "CLimiter":
                    newCommand = new CLimiter();
                    dataType = Constants.EPayloadType.Limiter;
                    break;

                case "CBeamFormingMicrophone":
                    newCommand = new CBeamFormingMicrophone();
                    dataType = Constants.EPayloadType.BeamFormingMicrophone;
                    break;

                case "CVersion":
                    newCommand = new CVersion();
                    dataType = Constants.EPayloadType.Version;
                    break;

                // CTimedEvent (singular) maps to TimedEvent. CTimedEvents (plural) has its own
                // case with TimedEvents, and the two names are not merged.
                case "CTimedEvent":
                    newCommand = new CTimedEvent();
                    dataType = Constants.EPayloadType.TimedEvent;
                    break;

                case "CGRDevice":
                case "CDevice":
                    // CDevice itself has no current class of its own here; every device object,
                    // whatever its old name, ends up as CGRDevice with GRDevice.
                    newCommand = new CGRDevice();
                    // Trace: an RmrProtocol.CDevice gives version 1, a new CGRDevice and dataType
                    // GRDevice. For this input the type name of newCommand differs from the old
                    // type name, unlike most cases, where the two names are equal.
                    dataType = Constants.EPayloadType.GRDevice;
                    break;

                case "CGlobalSystem":
                    newCommand = new CGlobalSystem();
                    dataType = Constants.EPayloadType.GlobalSystem;
                    break;

                case "CSNMPSettings":
                    newCommand = new CSNMPSettings();
                    dataType = Constants.EPayloadType.SNMPSettings;
                    break;

                case "CGate":
                    newCommand = new CGate();
                    dataType = Constants.EPayloadType.Gate;
                    break;

                case "CNoiseCancellation":
                    newCommand = new CNoiseCancellation();
                    dataType = Constants.EPayloadType.NoiseCancellation;
                    break;

                case "CVoipTLS":
                    newCommand = new CVoipTLS();
                    dataType = Constants.EPayloadType.VoipTLS;
                    break;

                case "CVoipOutboundProxy":
                    newCommand = new CVoipOutboundProxy();
                    dataType = Constants.EPayloadType.VoipOutboundProxy;
                    break;

                case "CPowerAmpCommon":
                    newCommand = new CPowerAmpCommon();
                    dataType = Constants.EPayloadType.PowerAmpCommon;
                    break;

                case "CGLink":
                    newCommand = new CGLink();
                    dataType = Constants.EPayloadType.GLink;
                    break;

                // CGatingGroupProps maps to GatingGroupProps. CGatingGroup is a different case
                // further down with GatingGroup.
                case "CGatingGroupProps":
                    newCommand = new CGatingGroupProps();
                    dataType = Constants.EPayloadType.GatingGroupProps;
                    break;

                case "CVirtualReference":
                    newCommand = new CVirtualReference();
                    dataType = Constants.EPayloadType.VirtualReference;
                    break;

                case "CGPIOProps":
                    newCommand = new CGPIOProps();
                    dataType = Constants.EPayloadType.GPIOProps;
                    break;

                case "CCrosspoint":
                    newCommand = new CCrosspoint();
                    dataType = Constants.EPayloadType.Crosspoint;
                    break;

                // CBasicMicrophone, CMicrophone and CBeamFormingMicrophone are three separate
                // cases, each with its own dataType, so none is treated as a variant of another.
                case "CBasicMicrophone":
                    newCommand = new CBasicMicrophone();
                    dataType = Constants.EPayloadType.BasicMicrophone;
                    break;

                // Despite its name, CCommand is handled as data: it sets dataType, not
                // payloadType. CCommandString and CConvMatrixEvtCommand further down behave the
                // same way, so a Command or Cmd suffix does not decide the category in this
                // switch.
                case "CCommand":
                    newCommand = new CCommand();
                    dataType = Constants.EPayloadType.Command;
                    break;

                case "CAVB":
                    newCommand = new CAVB();
                    dataType = Constants.EPayloadType.AVB;
                    break;

                case "CClassDOutput":
                    newCommand = new CClassDOutput();
                    dataType = Constants.EPayloadType.ClassDOutput;
                    break;

                case "CDucker":
                    newCommand = new CDucker();
                    dataType = Constants.EPayloadType.Ducker;
                    break;

                case "CCobraNet":
                    newCommand = new CCobraNet();
                    dataType = Constants.EPayloadType.CobraNet;
                    break;

                case "CAVBStream":
                    newCommand = new CAVBStream();
                    dataType = Constants.EPayloadType.AVBStream;
                    break;

                // CVTable is the data counterpart of the CVTableCmd command above. A caller
                // looking at payloadType for it sees only the value it passed in.
                case "CVTable":
                    newCommand = new CVTable();
                    dataType = Constants.EPayloadType.VTable;
                    break;

                case "CVTableDevice":
                    newCommand = new CVTableDevice();
                    dataType = Constants.EPayloadType.VTableDevice;
                    break;

                // CPhoneBookEntry and CPhoneBook are matched separately, with PhoneBookEntry and
                // PhoneBook respectively.
                case "CPhoneBookEntry":
                    newCommand = new CPhoneBookEntry();
                    dataType = Constants.EPayloadType.PhoneBookEntry;
                    break;

                case "CPhoneBook":
                    newCommand = new CPhoneBook();
                    dataType = Constants.EPayloadType.PhoneBook;
                    break;

                case "CLocationID":
                    // The alias directives at the top bind CLocationID to RmrProtocol.CLocationID.
                    // The instance built here therefore belongs to that namespace, not IxteLix,
                    // even though the lookup came from the name alone.
                    newCommand = new CLocationID();
                    dataType = Constants.EPayloadType.LocationID;
                    break;

                case "CIDNode":
                    // CIDNode is aliased the same way, so this target is an RmrProtocol.CIDNode
                    // instance.
                    newCommand = new CIDNode();
                    dataType = Constants.EPayloadType.IDNode;
                    break;

                case "CConnection":
                    newCommand = new CConnection();
                    dataType = Constants.EPayloadType.Connection;
                    break;

                case "CTimedEvents":
                    newCommand = new CTimedEvents();
                    dataType = Constants.EPayloadType.TimedEvents;
                    break;

                // CMeter is data with Meter, the counterpart of the CMeterCmd command case, which
                // sets payloadType instead.
                case "CMeter":
                    newCommand = new CMeter();
                    dataType = Constants.EPayloadType.Meter;
                    break;

                case "CPhysicalRoom":
                    newCommand = new CPhysicalRoom();
                    dataType = Constants.EPayloadType.PhysicalRoom;
                    break;

                case "CSubroom":
                    newCommand = new CSubroom();
                    dataType = Constants.EPayloadType.Subroom;
                    break;

                case "CPhysicalComponent":
                    newCommand = new CPhysicalComponent();
                    dataType = Constants.EPayloadType.PhysicalComponent;
                    break;

                case "CDivider":
                    newCommand = new CDivider();
                    dataType = Constants.EPayloadType.Divider;
                    break;

                case "CComponentGroup":
                    newCommand = new CComponentGroup();
                    dataType = Constants.EPayloadType.ComponentGroup;
                    break;

                case "CLogicalComponent":
                    newCommand = new CLogicalComponent();
                    dataType = Constants.EPayloadType.LogicalComponent;
                    break;

                case "CRoomChannel":
                    newCommand = new CRoomChannel();
                    dataType = Constants.EPayloadType.RoomChannel;
                    break;

                case "CDeviceResource":
                    newCommand = new CDeviceResource();
                    dataType = Constants.EPayloadType.DeviceResource;
                    break;

                case "CAudioConfiguration":
                    newCommand = new CAudioConfiguration();
                    dataType = Constants.EPayloadType.AudioConfiguration;
                    break;

                case "CConfig":
                    newCommand = new CConfig();
                    dataType = Constants.EPayloadType.Config;
                    break;

                case "CPreset":
                    newCommand = new CPreset();
                    dataType = Constants.EPayloadType.Preset;
                    break;

                case "CIDList":
                    newCommand = new CIDList();
                    dataType = Constants.EPayloadType.IDList;
                    break;

                // Same idea as the device case: the older name CDante becomes CDanteInput with the
                // input data category. Output objects are not folded in here; CDanteOutput has its
                // own case with DanteOutput.
                case "CDante":
                // Trace: an RmrProtocol.CDante gives version 1, a new CDanteInput and dataType
                // DanteInput. A CDanteInput from any namespace reaches the same result.
                case "CDanteInput":
                    newCommand = new CDanteInput();
                    dataType = Constants.EPayloadType.DanteInput;
                    break;

                // CKernel, CKernelRoomChannel and CSundanceKernel are three independent cases with
                // three different dataType values.
                case "CKernel":
                    newCommand = new CKernel();
                    dataType = Constants.EPayloadType.Kernel;
                    break;

                case "CConnectorsInUse":
                    newCommand = new CConnectorsInUse();
                    dataType = Constants.EPayloadType.ConnectorsInUse;
                    break;

                case "CDevicePoolResource":
                    newCommand = new CDevicePoolResource();
                    dataType = Constants.EPayloadType.DevicePoolResource;
                    break;

                case "CChannelConnector":
                    newCommand = new CChannelConnector();
                    dataType = Constants.EPayloadType.ChannelConnector;
                    break;

                case "CPLinkDeviceAllocation":
                    newCommand = new CPLinkDeviceAllocation();
                    dataType = Constants.EPayloadType.PLinkDeviceAllocation;
                    break;

                case "CGPIOPin":
                    newCommand = new CGPIOPin();
                    dataType = Constants.EPayloadType.GPIOPin;
                    break;

                case "CKernelRoomChannel":
                    newCommand = new CKernelRoomChannel();
                    dataType = Constants.EPayloadType.KernelRoomChannel;
                    break;

                case "CStackSettings":
                    newCommand = new CStackSettings();
                    dataType = Constants.EPayloadType.StackSettings;
                    break;

                case "CGatingGroup":
                    newCommand = new CGatingGroup();
                    dataType = Constants.EPayloadType.GatingGroup;
                    break;

                case "CAECRef":
                    newCommand = new CAECRef();
                    dataType = Constants.EPayloadType.AECRef;
                    break;

                case "CEventAction":
                    newCommand = new CEventAction();
                    dataType = Constants.EPayloadType.EventAction;
                    break;

                case "CMacro":
                    newCommand = new CMacro();
                    dataType = Constants.EPayloadType.Macro;
                    break;

                case "CCommandString":
                    newCommand = new CCommandString();
                    dataType = Constants.EPayloadType.CommandString;
                    break;

                case "CController":
                    newCommand = new CController();
                    dataType = Constants.EPayloadType.Controller;
                    break;

                case "CControllerAllocationObj":
                    newCommand = new CControllerAllocationObj();
                    dataType = Constants.EPayloadType.ControllerAllocationObj;
                    break;

                case "CDeviceCardPair":
                    newCommand = new CDeviceCardPair();
                    dataType = Constants.EPayloadType.DeviceCardPair;
                    break;

                case "COutputGR":
                    newCommand = new COutputGR();
                    dataType = Constants.EPayloadType.OutputGR;
                    break;

                case "CConvergeMatrixEvent":
                    newCommand = new CConvergeMatrixEvent();
                    dataType = Constants.EPayloadType.ConvergeMatrixEvent;
                    break;

                // CConvMatrixEvtCommand is data with ConvMatrixEvtCommand. It has its own case
                // next to CConvergeMatrixEvent, which maps to ConvergeMatrixEvent.
                case "CConvMatrixEvtCommand":
                    newCommand = new CConvMatrixEvtCommand();
                    dataType = Constants.EPayloadType.ConvMatrixEvtCommand;
                    break;

                case "CSerialPort":
                    newCommand = new CSerialPort();
                    dataType = Constants.EPayloadType.SerialPort;
                    break;

                case "CDanteCardInfo":
                    newCommand = new CDanteCardInfo();
                    dataType = Constants.EPayloadType.DanteCardInfo;
                    break;

                case "CRedundantDevInfo":
                    newCommand = new CRedundantDevInfo();
                    dataType = Constants.EPayloadType.RedundantDevInfo;
                    break;

                case "CDanteOutput":
                    newCommand = new CDanteOutput();
                    dataType = Constants.EPayloadType.DanteOutput;
                    break;

                case "CSMTP":
                    newCommand = new CSMTP();
                    dataType = Constants.EPayloadType.SMTP;
                    break;

                case "CEQBand":
                    newCommand = new CEQBand();
                    dataType = Constants.EPayloadType.EQBand;
                    break;

                case "CSundanceKernel":
                    newCommand = new CSundanceKernel();
                    dataType = Constants.EPayloadType.SundanceKernel;
                    break;

                // Audio presence appears twice in the switch: CAudioPresenceCmd is treated as a
                // command with AudioPresenceCmd, and CAudioPresence is treated as data with
                // AudioPresence. Swapping the two would send a converted object under the
                // wrong category.
                case "CAudioPresence":
                    newCommand = new CAudioPresence();
                    dataType = Constants.EPayloadType.AudioPresence;
                    break;

                // CExpDanteInput and CExpDanteOutput are matched by their full names and are not
                // folded into CDanteInput or CDanteOutput; each keeps its own category.
                case "CExpDanteInput":
                    newCommand = new CExpDanteInput();
                    dataType = Constants.EPayloadType.ExpDanteInput;
                    break;

                case "CExpDanteOutput":
                    newCommand = new CExpDanteOutput();
                    dataType = Constants.EPayloadType.ExpDanteOutput;
                    break;

                case "CDevCard":
                    // This is the last case. A name that matches none of the cases leaves
                    // newCommand, payloadType and dataType untouched, and the method returns
                    // without any error. Version may still have been set by the namespace switch,
                    // so an RmrProtocol type with an unlisted name returns version 1 and nothing
                    // else changed.
                    newCommand = new CDevCard();
                    dataType = Constants.EPayloadType.DevCard;
                    break;
            }
        }
    }
}
