/*
 * Acts as the application's single link to stack devices. A locator finds devices on the network,
 * a data tunnel connects to one and carries command packets, and replies are routed by payload
 * type to subscription lists and public events. Tunnel calls and event raising are marshalled onto
 * the WPF dispatcher, while two background threads drain queues of matrix-select and set-value
 * packets at a fixed pace. Connecting is a chain of replies: Connect marks a connection pending,
 * the Connect reply raises StackConnectEvt and requests the system file, and that file's reply
 * reaches subscribers and, when pullToLoad is set, triggers a live-values request. ShutDown
 * disconnects, disposes the locator and tunnel, stops the threads and clears the singleton.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using System.Threading;
using System.Net;
using System.IO;
using System.Security.Cryptography;

using Common.Interfaces;
using Common.Helpers;
using Common.Dialogs;
using Slf;

using CalsaFen;
using RoomRSmartQ;
using IxteLix;
using C1Networking = IxteLix;
using Constants = IxteLix.Constants;

namespace CommMgr
{
    /// <summary>
    /// Besides the manager interfaces, the class implements IProgress&lt;uint&gt; through Report.
    /// The constructor hands this object to the tunnel's progress provider, so transfer progress
    /// reaches the progress subscription list.
    /// </summary>
    public class CommunicationManager : IProgress<uint>, ICommandConsumer, Interfaces.IMeterManager, Interfaces.IRequestExternalDeviceNamespace
    {
        /// <summary>
        /// Only the SetDividerState signature uses this enum.
        /// </summary>
        public enum DividerState { open, closed };
        /// <summary>
        /// Pause in milliseconds after each packet the outgoing thread sends. At 200 ms, a burst of
        /// ten queued changes takes at least two seconds to drain.
        /// </summary>
        private const int OUTGOING_QUEUE_RATE = 200;
        /// <summary>
        /// Pause in milliseconds after each queued incoming PanelMatrixSelect packet is processed,
        /// pacing that path the same way as the outgoing one.
        /// </summary>
        private const int INCOMING_QUEUE_RATE = 200;

        /// <summary>
        /// Discovers devices. Its Devices dictionary is read by GetDeviceInfoList, and its arrival
        /// and removal callbacks feed the DeviceArrival and DeviceRemoval events.
        /// </summary>
        private ConversionLocator _convLocator;
        /// <summary>
        /// Carries every connect, command and disconnect packet. Its callbacks deliver replies,
        /// live-value collections, disconnects and progress. The constructor and ShutDown hook and
        /// unhook its events in matching pairs.
        /// </summary>
        private BrilaTor.IConversionDataTunnel _convDataTunnel;
        /// <summary>
        /// Rebuilt from the locator's device dictionary on each GetDeviceInfoList call. Connect
        /// searches it by IP string to pick the active descriptor.
        /// </summary>
        private List<DevDescriptor> _devDescriptors = new List<DevDescriptor>();
        /// <summary>
        /// The device being connected or already connected. Its ConnectionString addresses every
        /// send. Null means no target: SendCommandToStack and PullSDFRequest return false in that
        /// case.
        /// </summary>
        private DevDescriptor _activeDevDescriptor;
        /// <summary>
        /// Snapshot of the locator's Devices, taken on the UI thread and keyed by device address.
        /// </summary>
        Dictionary<IPAddress, DiscoveryPackage> _deviceDictionary;

        /// <summary>
        /// Set only when ConnectToDevice_S reports ConnectionPending. A Connect reply is acted on
        /// only while this is true, and any Connect reply clears it.
        /// </summary>
        private bool _connectionPending = false;

        /// <summary>
        /// Receives every set-value, meter, filter, matrix, VTable and version reply. Its delegates
        /// are IncomingCmdDelegate instances called synchronously on the UI thread.
        /// </summary>
        private List<Subscription> _commandSetValueMatrixSubList;
        private List<Subscription> _incomingFilesSubList;
        private List<Subscription> _incomingLogFileSubList;
        private List<Subscription> _progressSubList;
        private List<Subscription> _firmwareSubList;
        private List<Subscription> _stackDateTimeSubList;
        private List<Subscription> _danteChannelNamesSubList;

        /// <summary>
        /// Keyed by physical room ID, each holding that room's subscriptions. IDs are unique across
        /// rooms, so removal searches every list.
        /// </summary>
        private Dictionary<uint, List<Subscription>> _paritionActivSubDictionary;
        private Dictionary<uint, List<Subscription>> _audioConfigActivSubDictionary;

        /// <summary>
        /// Pairs an ID with a handler. Handlers are called through DynamicInvoke, so the arguments
        /// passed at each call site must match the stored delegate's signature at run time, or the
        /// call throws.
        /// </summary>
        internal class Subscription
        {
            public uint SubscriptionID;
            public Delegate SubscriptionDelegate;

            public Subscription(uint subscriptionID, Delegate subscriptionDelegate)
            {
                this.SubscriptionID = subscriptionID;
                this.SubscriptionDelegate = subscriptionDelegate;
            }
        }

        /// <summary>
        /// Set true in the successful Connect reply branch. Cleared by Disconnect and
        /// HandleDisconnectEvent. It decides whether Connect disconnects first and whether an SDF
        /// push reply triggers RequestUpdates.
        /// </summary>
        private bool _isConnected = false;
        private StagedFileStatus _SDFstatus = StagedFileStatus.unknown;
        /// <summary>
        /// Held from PushSDF until the SetSystemFileCmd reply, which passes it to FileUploadStatus
        /// and then sets it back to null. A reply that arrives while it is null does not raise
        /// FileUploadStatus.
        /// </summary>
        byte[] _pushedSDFByteArray = null;
        /// <summary>
        /// Name of device 0 in the last pushed or pulled system file. ActivateConfig sends it in
        /// place of the literal "MYDEVICE".
        /// </summary>
        private string _savedSDFDevice0Name;
        /// <summary>
        /// Holds PanelMatrixSelect replies until the incoming thread processes them one at a time.
        /// </summary>
        private RoomRSmartQueue _incomingQueue;
        /// <summary>
        /// Holds the set-value and matrix-select commands that SendCommandToStack queues for the
        /// outgoing thread.
        /// </summary>
        private RoomRSmartQueue _outgoingQueue;
        private Thread _outgoingThread;
        private Thread _incomingThread;
        /// <summary>
        /// Both queue loops test this on every pass. ShutDown sets it, so each thread ends after
        /// its current sleep.
        /// </summary>
        private bool _quitThreads = false;
        private bool _reloadingLiveValues = false;
        private bool _rebooting = false;
        private static CommunicationManager _instance;
        /// <summary>
        /// Each Subscribe method takes the current value and then increments it. The first
        /// subscription gets 5000, the next 5001, and so on across every list.
        /// </summary>
        private uint _nextSubscriptionID = 5000;
        private SessionInfo _sessionInfo;
        private MeterManager _meterMgr;
        /// <summary>
        /// Passed to incoming-file subscribers and used to decide whether live values are requested
        /// after a system file arrives. Reset to true after each file, on Disconnect and on
        /// HandleDisconnectEvent.
        /// </summary>
        private bool _pullToLoad = true;

        #region "Events"
        /// <summary>
        /// Most events in this region are raised through Dispatcher.BeginInvoke, so handlers run
        /// later on the UI thread, after the raising method has returned. FileUploadStatus and
        /// ConnectionWithoutSDFEvent are raised directly from within the reply processor.
        /// </summary>
        public delegate void ConnectionEventDelegate(bool connectionSuccessful, string stackName, string ipAddress, CommunicationManager.ConnectionErrorType connError);
        public event ConnectionEventDelegate StackConnectEvt;

        public delegate void LiveValuesFilesReceivedDelegate(bool stackHasLiveValuesFiles);
        public event LiveValuesFilesReceivedDelegate LiveValuesFilesReceivedEvt;

        public delegate void DisconnectEventDelegate(bool userInitiated);
        public event DisconnectEventDelegate StackDisconnectEvt;

        public delegate void DeviceArrivalEventDelegate(ConnectDeviceInfo devInfo);
        public event DeviceArrivalEventDelegate DeviceArrival;

        public delegate void DeviceRemovalEvent(string IPAddress);
        public event DeviceRemovalEvent DeviceRemoval;

        public delegate void FileUploadStatusEvt(string fileName, bool successfulUpload, string message, byte[] pushedKernelByteArray);
        public event FileUploadStatusEvt FileUploadStatus;

        public delegate void GetStackDateTimeHandlerDelegate(DateTime stackDateTime);

        public delegate void ProgressEvent(uint progress);
        public event ProgressEvent ReportProgress;

        public delegate void ConnectionWithoutSDF();
        public event ConnectionWithoutSDF ConnectionWithoutSDFEvent;

        public delegate void LiveValuesFileArrival(IEnumerable<C1Packet.SPacket> liveValue, BrilaTor.LiveValuesType liveValuesType);
        public event LiveValuesFileArrival LiveValuesFileEvent;

        public delegate void DanteNameLabelsFileArrival(IEnumerable<C1Packet.SPacket> liveValue, BrilaTor.LiveValuesType liveValuesType);
        public event DanteNameLabelsFileArrival DanteNameLabelsEvent;

        public delegate void RunCommandArrived(IxteLix.CRunCommand cRunCommand);
        public event RunCommandArrived RunCommandArrivedEvent;
        #endregion

        #region Singleton Pattern
        /// <summary>
        /// Order matters here. The tunnel and the subscription lists exist before any callback is
        /// hooked. The locator is configured and started on the UI thread before the queue threads
        /// start. SessionInfo and MeterManager receive this object last, once everything they might
        /// call is ready.
        /// </summary>
        private CommunicationManager()
        {
            _convLocator = new ConversionLocator();
            _convDataTunnel = new GRHandler.GRHandler();

            // hook the progress
            BrilaTor.IProgressProvider provider = _convDataTunnel as BrilaTor.IProgressProvider;
            if (provider != null)
            {
                provider.Receive(this);
            }            
            
            _commandSetValueMatrixSubList = new List<Subscription>();
            _incomingFilesSubList = new List<Subscription>();
            _incomingLogFileSubList = new List<Subscription>();
            _progressSubList = new List<Subscription>();
            _firmwareSubList = new List<Subscription>();
            _stackDateTimeSubList = new List<Subscription>();
            _danteChannelNamesSubList = new List<Subscription>();
            _paritionActivSubDictionary = new Dictionary<uint, List<Subscription>>();
            _audioConfigActivSubDictionary = new Dictionary<uint, List<Subscription>>();

            //register the Live Values Files Handler
            ((BrilaTor.ISendCollectionOfLiveValues)_convDataTunnel).LiveDataReceive += LiveValuesFileHandler;

            // Without a WPF application, the constructor stops here. The locator is then never
            // started, and the queues, threads, SessionInfo and MeterManager stay null.
            if(Application.Current == null)
            {
                return;
            }

            // Invoke blocks until the UI thread has run this block. That keeps every locator and
            // tunnel setup call on the dispatcher thread, like all later tunnel calls.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() => 
            {
                _convLocator.DevicesToLocate = CalsaFen.C1LocatorCommon.EDeviceType.Timpanogos;

                // The /EMULATOR switch selects RoomR packets as they stand (the emulator's language);
                // otherwise a GR device's EPA frames. Locator and tunnel always get the same one.
                if(CommandLineHelper.DoCommandLineArgsContain("/EMULATOR"))
                {
                    _convLocator.DeviceLanguage = ConversionLocator.EDeviceLanguage.RoomR;
                    _convDataTunnel.DeviceLanguage = ConversionLocator.EDeviceLanguage.RoomR;
                }
                else
                {
                    _convLocator.DeviceLanguage = ConversionLocator.EDeviceLanguage.Epa;
                    _convDataTunnel.DeviceLanguage = ConversionLocator.EDeviceLanguage.Epa;
                }

                _convLocator.DeviceArrival_S += Locator_DeviceArrival;
                _convLocator.DeviceRemoval += Locator_DeviceRemoval;

                // An empty CDiscovery is serialized and registered with the locator as the
                // discovery data for the Timpanogos device type.
                IxteLix.CDiscovery cDiscovery = new IxteLix.CDiscovery();
                C1Packet.SPacket sPacket = cDiscovery.GetPacketData();
                _convLocator.SetDiscoveryData_S(CalsaFen.C1LocatorCommon.EDeviceType.Timpanogos, sPacket);

                _convDataTunnel.DataReceived_S += DataTunnelDataReceivedHandler;
                _convDataTunnel.DeviceDisconnected_S += HandleDisconnectEvent;

                // Locating starts only after both locator handlers and both tunnel handlers are
                // attached, so results from the first search reach them.
                _convLocator.StartLocating();
            }));

            // Both threads start at once and poll every 5 ms while their queue is empty. Each
            // processes its packets on the UI thread through Dispatcher.Invoke.
            _outgoingQueue = new RoomRSmartQueue();
            _incomingQueue = new RoomRSmartQueue();

            //To improve reliablity, create a separate thread for OutgoingQueue
            System.Threading.ThreadStart outThreadStart = new System.Threading.ThreadStart(OutgoingQueue);
            _outgoingThread = new System.Threading.Thread(outThreadStart);
            _outgoingThread.Name = "OutgoingThread";
            _outgoingThread.Priority = System.Threading.ThreadPriority.Normal;
            _outgoingThread.Start();

            //To improve reliablity, create a separate thread for IncomingQueue
            System.Threading.ThreadStart incomingThreadStart = new System.Threading.ThreadStart(IncomingQueue);
            _incomingThread = new System.Threading.Thread(incomingThreadStart);
            _incomingThread.Name = "IncomingThread";
            _incomingThread.Priority = System.Threading.ThreadPriority.Normal;
            _incomingThread.Start();

            //initialize the sessionInfo object
            _sessionInfo = new SessionInfo(this);
            _sessionInfo.PropertyChanged += _sessionInfo_PropertyChanged; //bubble the changes up through communicationMgr

            //initialize the meter manager
            _meterMgr = new MeterManager(this);
        }
        #endregion

        #region Public Members
        /// <summary>
        /// Created lazily on first access. ShutDown sets _instance back to null, so a later access
        /// runs the constructor again, building a new locator and tunnel and starting two new
        /// threads.
        /// </summary>
        public static CommunicationManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new CommunicationManager();
                }
                return _instance;
            }
        }

        public SessionInfo SessionInfo
        {
            get { return _sessionInfo; }
        }

        public MeterManager MeterMgr
        {
            get { return _meterMgr; }
        }

        /// <summary>
        /// Forwards unchanged to SendCommandToStack. GetStackTime and SetStackTime send through
        /// this method.
        /// </summary>
        public bool SendCommand(C1Packet.SPacket commandByteArray)
        {
            return this.SendCommandToStack(commandByteArray);
        }


        /// <summary>
        /// For the eight listed payload types, true means only that the packet was queued; the
        /// outgoing thread sends it later, at least 200 ms after the one before. Every other type
        /// is sent synchronously on the UI thread, and the tunnel's status decides the result.
        /// </summary>
        public bool SendCommandToStack(C1Packet.SPacket commandByteArray)
        {
            switch ((IxteLix.Constants.EPayloadType) commandByteArray.Payload.Header.PayloadType)
            {
                // These are queued with Medium priority. Replies to PanelMatrixSelect likewise go
                // through the incoming queue rather than being processed at once.
                case Constants.EPayloadType.PanelMatrixSelect:
                case Constants.EPayloadType.SetValueLeftRightDBAmount:
                case Constants.EPayloadType.SetValueLeftRightDBAmountAudioPath:
                case Constants.EPayloadType.SetValueLeftRightDBAmountZone:
                case Constants.EPayloadType.SetValueLeftRightDBGain:
                case Constants.EPayloadType.SetValueLeftRightDBGainZone:
                case Constants.EPayloadType.SetValueSignalRouterAudioSource:
                case Constants.EPayloadType.SetValueSignalRouterVideoSource:
                    {
                        //sending
                        this._outgoingQueue.AddItem(commandByteArray, RoomRSmartQueue.EPriority.Medium);
                    }
                    return true;
                default:
                    {
                        BrilaTor.DataTunnelCommon.EStatusValue statusValue = BrilaTor.DataTunnelCommon.EStatusValue.ConnectionFailure;

                        // Sending a SystemReset command sets _rebooting, which
                        // HandleDisconnectEvent reads and then clears.
                        if (commandByteArray.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.SystemReset)
                        {
                            this._rebooting = true;
                        }

                        // The SystemReset flag is already set at this point, even when this check
                        // returns false without sending.
                        string connectedDeviceIP = string.Empty;
                        if (_activeDevDescriptor != null)
                        {
                            connectedDeviceIP = _activeDevDescriptor.ConnectionString;
                        }

                        if (connectedDeviceIP == string.Empty)
                        {
                            return false;
                        }

                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                            {
                                statusValue = this._convDataTunnel.SendCommandToDevice_S(connectedDeviceIP, BrilaTor.DataTunnelCommon.EDataType.Command, commandByteArray);
                            })
                        );


                        // MessagePending counts as success because large transfers report progress
                        // before they complete.
                        return (statusValue == BrilaTor.DataTunnelCommon.EStatusValue.Success) ||
                               (statusValue == BrilaTor.DataTunnelCommon.EStatusValue.MessagePending);
                    }
            }
        }

        /// <summary>
        /// Gives the tunnel the stack's kernel and the map from group names to object types. The
        /// assignment runs on the UI thread like other tunnel access.
        /// </summary>
        public void InitializeStackCommunication(IxteLix.CKernel stackKernel, Dictionary<string, C1Networking.Constants.EObjects> groupNameTypeDictionary)
        {
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                {
                    _convDataTunnel.Kernel = stackKernel;
                    _convDataTunnel.GroupTypes = groupNameTypeDictionary;
                })
            );
        }

        /// <summary>
        /// Refreshes _devDescriptors from the locator and fills the out list with address, name and
        /// discovery reply for each device. Returns true only when at least one device is known.
        /// With no WPF application, it returns false and leaves _devDescriptors as it was.
        /// </summary>
        public bool GetDeviceInfoList(out List<ConnectDeviceInfo> connectionStringList)
        {
            bool returnValue = false;
            connectionStringList = new List<ConnectDeviceInfo>();

            if (Application.Current == null)
            {
                return false;
            }

            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal,
            new Action(() =>
            {
                this._deviceDictionary = this._convLocator.Devices;
            }));

            // Cleared and rebuilt on every call, so a device the locator has dropped stops being
            // selectable in Connect.
            _devDescriptors.Clear();
            foreach (var device in this._deviceDictionary)
            {
                DevDescriptor newDevDescriptor = new DevDescriptor(device.Key, device.Value);
                _devDescriptors.Add(newDevDescriptor);
            }

            if (_deviceDictionary.Count > 0)
            {
                returnValue = true;

                foreach (var device in _devDescriptors)
                {
                    connectionStringList.Add(new ConnectDeviceInfo(device.IPAddressString, device.Name, device.DiscoveryResponse));
                }
            }

            return returnValue;
        }


        /// <summary>
        /// A user-initiated call sends a CDisconnect packet and closes the tunnel connection. Any
        /// other call only raises StackDisconnectEvt. Either way, the connection state, SDF status
        /// and pullToLoad are reset, even when no device was active.
        /// </summary>
        public void Disconnect(bool userInitiated)
        {
            if (_activeDevDescriptor != null)
            {
                if (userInitiated)
                {
                    IxteLix.CDisconnect disconnectCommand = new IxteLix.CDisconnect();
                    C1Packet.SPacket sPacket = disconnectCommand.GetPacketData();

                    // The send, the 200 ms pause and the close all run inside one Invoke, so the
                    // UI thread is held for at least 200 ms.
                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                        {
                            this._convDataTunnel.SendCommandToDevice_S(this._activeDevDescriptor.ConnectionString, BrilaTor.DataTunnelCommon.EDataType.Connection, sPacket);
                            Thread.Sleep(200);
                            this._convDataTunnel.DisconnectFromDevice(this._activeDevDescriptor.ConnectionString);
                        })
                    );
                }

                if (this.StackDisconnectEvt != null)
                {
                    Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                    new Action(() =>
                    {
                        // Handlers get userInitiated as passed here. HandleDisconnectEvent passes
                        // the rebooting flag in the same position instead.
                        this.StackDisconnectEvt(userInitiated);
                    }));
                }

                _activeDevDescriptor = null;
            }

            _isConnected = false;
            SetSDFStatus(CommunicationManager.StagedFileStatus.unknown);
            this._pullToLoad = true;
        }

        public bool IsConnected()
        {
            return _isConnected;
        }

        /// <summary>
        /// The instance must not be used after this call, because the locator and tunnel fields are
        /// null. A later Instance access builds a fresh manager.
        /// </summary>
        public void ShutDown()
        {
            // Sent and closed while the tunnel is still open; it is disposed below.
            this.Disconnect(true);
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal,
            new Action(() =>
            {
                if (this._convLocator != null)
                {
                    this._convLocator.DeviceArrival_S -= Locator_DeviceArrival;
                    this._convLocator.DeviceRemoval -= Locator_DeviceRemoval;
                    this._convLocator.StopLocating();
                    this._convLocator.Dispose();
                }

                if (this._convDataTunnel != null)
                {
                    ((BrilaTor.ISendCollectionOfLiveValues)this._convDataTunnel).LiveDataReceive -= LiveValuesFileHandler;
                    this._convDataTunnel.DataReceived_S -= DataTunnelDataReceivedHandler;
                    this._convDataTunnel.DeviceDisconnected_S -= HandleDisconnectEvent;
                    

                    var disposable = this._convDataTunnel as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }));

            // The queue threads see this flag only after their current sleep, up to 200 ms later,
            // and are not joined.
            this._quitThreads = true;
            this._convLocator = null;
            this._convDataTunnel = null;
            CommunicationManager._instance = null;
        }

        /// <summary>
        /// The bytes are expected in packet form: GetDeviceName parses them as a packet holding a
        /// file container. The push is sent directly, not queued, and its result arrives later as a
        /// SetSystemFileCmd reply. _activeDevDescriptor is read without a null check, so call this
        /// only while a device is active.
        /// </summary>
        public bool PushSDF(byte[] cKernelByteArray, string sdfFileName)
        {
            C1Networking.CSetSystemFileCmd cSetSystemFile = new C1Networking.CSetSystemFileCmd();
            cSetSystemFile.BinaryFilename = sdfFileName;
            cSetSystemFile.SDFValueArrayLength = (uint)cKernelByteArray.Length;
            cSetSystemFile.SDFValueArray = cKernelByteArray;

            C1Packet.SPacket sPacket = cSetSystemFile.GetPacketData();

            BrilaTor.DataTunnelCommon.EStatusValue statusValue = BrilaTor.DataTunnelCommon.EStatusValue.ConnectionFailure;

            // Kept so the SetSystemFileCmd reply can hand the pushed bytes back through
            // FileUploadStatus.
            this._pushedSDFByteArray = cKernelByteArray;

            this._savedSDFDevice0Name = this.GetDeviceName(cKernelByteArray, 0);

            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                        {
                            statusValue = this._convDataTunnel.SendCommandToDevice_S(this._activeDevDescriptor.ConnectionString, BrilaTor.DataTunnelCommon.EDataType.Command, sPacket);
                        })
                    );

            return (statusValue == BrilaTor.DataTunnelCommon.EStatusValue.Success) ||
                   (statusValue == BrilaTor.DataTunnelCommon.EStatusValue.MessagePending);

        }

        /// <summary>
        /// The flag is stored before the active-device check, so even a call that returns false
        /// changes what the next system-file reply does. errorString is not written here. The file
        /// itself arrives later as a GetSystemFileCmd reply.
        /// </summary>
        public bool PullSDFRequest(ref string errorString, bool pullToLoad)
        {
            this._pullToLoad = pullToLoad;

            //create a getSystemFile command
            C1Networking.CGetSystemFileCmd cGetSystemFile = new C1Networking.CGetSystemFileCmd();
            C1Packet.SPacket sPacket = cGetSystemFile.GetPacketData();

            string connectString = string.Empty;
            BrilaTor.DataTunnelCommon.EStatusValue statusValue = BrilaTor.DataTunnelCommon.EStatusValue.ConnectionFailure;
            if (this._activeDevDescriptor == null)
            {
                return false;
            }

            connectString = this._activeDevDescriptor.ConnectionString;

            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                            {
                                statusValue = this._convDataTunnel.SendCommandToDevice_S(connectString, BrilaTor.DataTunnelCommon.EDataType.Command, sPacket);
                            })
                        );

            return (statusValue == BrilaTor.DataTunnelCommon.EStatusValue.Success) ||
                   (statusValue == BrilaTor.DataTunnelCommon.EStatusValue.MessagePending);
        }

        public StagedFileStatus GetSDFStatus()
        {
            return this._SDFstatus;
        }

        /// <summary>
        /// Returns the status it stored. In this class, Disconnect sets unknown, a received or
        /// successfully pushed system file sets deployed, and a failed push sets none.
        /// </summary>
        public StagedFileStatus SetSDFStatus(CommunicationManager.StagedFileStatus status)
        {
            this._SDFstatus = status;
            return this._SDFstatus;
        }

        /// <summary>
        /// Sends two CRunCommand packets of type 0 in order: "Audio_Config_1_Run", then the saved
        /// device-0 name, or the literal "MYDEVICE" when that name is empty. Both go straight to
        /// the tunnel on the calling thread, and their status is not read.
        /// </summary>
        public void ActivateConfig()
        {
            //run Audio_Config_1_Run / MyDevice Config
            string[] commandSequence = { "Audio_Config_1_Run", "MYDEVICE" };
            foreach (string command in commandSequence)
            {
                IxteLix.CRunCommand cRunCommand = new IxteLix.CRunCommand();
                cRunCommand.CommandName = command;
                if (command == "MYDEVICE")
                {
                    cRunCommand.CommandName = this._savedSDFDevice0Name;
                    if (cRunCommand.CommandName == "")
                    {
                        cRunCommand.CommandName = command;
                    }
                }
                cRunCommand.CommandType = 0;
                C1Packet.SPacket sPacket = cRunCommand.GetPacketData();
                this._convDataTunnel.SendCommandToDevice_S(this._activeDevDescriptor.ConnectionString, BrilaTor.DataTunnelCommon.EDataType.Command, sPacket);
            }
        }

        /// <summary>
        /// Parses the bytes as one packet starting at offset 0 and unwraps its file container.
        /// Returns null if the container rejects the packet. Returns the device's name only when
        /// the kernel holds exactly one device, because the count test passes only for 1. A
        /// two-device kernel, null input or a blank name all give "".
        /// </summary>
        private string GetDeviceName(byte[] sdfData, int device)
        {
            if (sdfData != null)
            {
                UInt32 indexVar = 0;

                C1Packet.SPacket packetData = C1Packet.ByteArrayToPacket(sdfData, ref indexVar);
                
                C1Networking.CFileContainer fileContainer = new C1Networking.CFileContainer();

                if (!fileContainer.SetPacketData(packetData))
                {
                    return null;
                }

                var kernel = fileContainer.Kernel;

                if (kernel != null)
                {
                    if (kernel.Devices.Count() > 0 && kernel.Devices.Count() < 2)
                    {
                        if (!string.IsNullOrWhiteSpace(kernel.Devices[device].Name))
                        {
                            return kernel.Devices[device].Name;
                        }
                    }
                }
            }
            return "";

        }

        /// <summary>
        /// Only the file-name part of the path is sent as the update's name, so "C:\fw\image.bin"
        /// becomes "image.bin". The reply is handed to the firmware subscription list. This method
        /// needs an active device.
        /// </summary>
        public bool PushFirmware(string firmwarePath)
        {
            C1Networking.CFirmwareUpdate cFirmwareUpdate = new C1Networking.CFirmwareUpdate();
            cFirmwareUpdate.Name = Path.GetFileName(firmwarePath);
            cFirmwareUpdate.Firmware = new byte[16];
            cFirmwareUpdate.FirmwareLength = 16;
            C1Packet.SPacket sPacket = cFirmwareUpdate.GetPacketData();

            BrilaTor.DataTunnelCommon.EStatusValue statusValue = BrilaTor.DataTunnelCommon.EStatusValue.ConnectionFailure;
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                        {
                            statusValue = this._convDataTunnel.SendCommandToDevice_S(this._activeDevDescriptor.ConnectionString, BrilaTor.DataTunnelCommon.EDataType.Command, sPacket);
                        })
                    );

            return (statusValue == BrilaTor.DataTunnelCommon.EStatusValue.Success) ||
                   (statusValue == BrilaTor.DataTunnelCommon.EStatusValue.MessagePending);
        }

        /// <summary>
        /// ToDevice = false makes this a query. The stack's reply is converted in the
        /// StackDateTimeCmd case and passed to each date-time subscriber.
        /// </summary>
        public bool GetStackTime()
        {
            C1Networking.CStackDateTimeCmd cStackDateTimeCmd = new C1Networking.CStackDateTimeCmd();
            cStackDateTimeCmd.ToDevice = false;
            return SendCommand(cStackDateTimeCmd.GetPacketData());
        }

        /// <summary>
        /// Converts the time to whole seconds since 0001-01-01. The cast to UInt64 happens before
        /// the division, so the remainder is truncated. For example, 25,000,000 ticks becomes 2,500
        /// ms, which becomes Time 2. That value reads back in the reply handler as 20,000,000
        /// ticks.
        /// </summary>
        public bool SetStackTime(DateTime dateTime)
        {
            C1Networking.CStackDateTimeCmd cStackDateTimeCmd = new C1Networking.CStackDateTimeCmd();
            TimeSpan tgtDateTimeTickSpan = new TimeSpan(dateTime.Ticks);
            double dTgtDateTimeMSec = tgtDateTimeTickSpan.TotalMilliseconds;
            cStackDateTimeCmd.Time = (UInt64)dTgtDateTimeMSec / 1000;
            cStackDateTimeCmd.ToDevice = true;

            return SendCommand(cStackDateTimeCmd.GetPacketData());
        }

        public bool RequestDeviceInfo()
        {
            return false;
        }

        public bool RequestDeviceIPSettings()
        {
            return false;
        }

        public bool RequestGPIOPinStates()
        {
            return false;
        }

        /// <summary>
        /// Goes through the direct send path, since GetLiveValues is not a queued type. The reply
        /// is handled in the GetLiveValues case, which reports its success flag through
        /// LiveValuesFilesReceivedEvt.
        /// </summary>
        public bool RequestLiveValuesFromStack()
        {
            IxteLix.CGetLiveValues cGetLiveValue = new IxteLix.CGetLiveValues();
            return this.SendCommandToStack(cGetLiveValue.GetPacketData());
        }

        /// <summary>
        /// Returns quietly when the tunnel lacks the external-namespace interface or no device is
        /// active. Otherwise it forwards the active connection string without marshalling to the UI
        /// thread.
        /// </summary>
        public void RequestDanteNamespace()
        {
            var ern = this._convDataTunnel as BrilaTor.IRequestExternalNamespace;

            if(ern == null)
            {
                return;
            }

            if(this._activeDevDescriptor == null)
            {
                return;
            }

            ern.RequestDanteNameSpace(this._activeDevDescriptor.ConnectionString);
        }

        public bool SetDividerState(DividerState divState)
        {
            return false;
        }

        public bool UpdateProperty()
        {
            return false;
        }

        public bool UpdateCrosspoint()
        {
            return false;
        }

        /// <summary>
        /// Runs on the UI thread and returns whatever the locator reports for sending discovery to
        /// that single address.
        /// </summary>
        public bool ManualDiscovery(string ipAddress)
        {
            bool result = false;
        
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal,
            new Action(() =>
            {
                result = this._convLocator.SendDiscoveryToSpecificIP(ipAddress);
            }));

            return result;
        }

        /// <summary>
        /// SubscribeToIncomingCommands handles only the first three values. GetStackDateTime has
        /// its own Subscribe and Unsubscribe methods.
        /// </summary>
        public enum CommandSubscriptionType { SetValue_Matrix, GetlogFile, FirmwareUpdate, GetStackDateTime };
        public delegate void IncomingCmdDelegate(C1Packet.SPacket sPacket);

        /// <summary>
        /// The ID is taken before the type is checked, so a GetStackDateTime request returns false
        /// with an ID that was handed out but not registered.
        /// </summary>
        public bool SubscribeToIncomingCommands(CommandSubscriptionType commandType, IncomingCmdDelegate incomingCmdHandler, out uint subscriptionID)
        {
            subscriptionID = this._nextSubscriptionID++;

            switch (commandType)
            {
                case CommandSubscriptionType.SetValue_Matrix:
                    {
                        _commandSetValueMatrixSubList.Add(new Subscription(subscriptionID, incomingCmdHandler));
                    }
                    return true;
                case CommandSubscriptionType.GetlogFile:
                    {
                        _incomingLogFileSubList.Add(new Subscription(subscriptionID, incomingCmdHandler));
                    }
                    return true;
                case CommandSubscriptionType.FirmwareUpdate:
                    {
                        _firmwareSubList.Add(new Subscription(subscriptionID, incomingCmdHandler));
                    }
                    return true;
            }

            return false;
        }
        public bool SubscribeToStackDateTime(GetStackDateTimeHandlerDelegate dateTimeDelegate, out uint subscriptionID)
        {
            subscriptionID = this._nextSubscriptionID++;
            _stackDateTimeSubList.Add(new Subscription(subscriptionID, dateTimeDelegate));
            return true;
        }

        public delegate void PartitionActivationDelegate(uint physRoomID, uint subroomID, uint audioConfigID);
        public delegate void AudioConfigActivationDelegate(uint physRoomID, uint subroomID, uint audioConfigID);

        /// <summary>
        /// Each branch removes the first matching subscription and breaks at once, because
        /// continuing a foreach over a List after Remove throws. An unknown ID, or the
        /// GetStackDateTime type, leaves every list unchanged.
        /// </summary>
        public void UnsubscribeToIncomingCommands(CommandSubscriptionType commandType, uint subscriptionID)
        {
            switch (commandType)
            {
                case CommandSubscriptionType.SetValue_Matrix:
                    {
                        LoggerService.GetLogger().Debug("Subscribing to Incoming Commands");
                        
                        foreach (Subscription sub in _commandSetValueMatrixSubList)
                        {
                            //check id
                            if (sub.SubscriptionID == subscriptionID)
                            {
                                this._commandSetValueMatrixSubList.Remove(sub);
                                break;
                            }
                        }
                        
                        break;
                    }
                case CommandSubscriptionType.GetlogFile:
                    {
                        foreach (Subscription sub in _incomingLogFileSubList)
                        {
                            //check id
                            if (sub.SubscriptionID == subscriptionID)
                            {
                                this._incomingLogFileSubList.Remove(sub);
                                break;
                            }
                        }
                        break;
                    }
                case CommandSubscriptionType.FirmwareUpdate:
                    {
                        foreach (Subscription sub in _firmwareSubList)
                        {
                            //check id
                            if (sub.SubscriptionID == subscriptionID)
                            {
                                this._firmwareSubList.Remove(sub);
                                break;
                            }
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Removes the first matching entry and stops enumerating immediately after the Remove, for
        /// the same reason as in UnsubscribeToIncomingCommands.
        /// </summary>
        public void UnsubscribeStackDateTime(uint subscriptionID)
        {
            foreach (Subscription sub in _stackDateTimeSubList)
            {
                //check id
                if (sub.SubscriptionID == subscriptionID)
                {
                    this._stackDateTimeSubList.Remove(sub);
                    break;
                }
            }
        }

        /// <summary>
        /// A room's list is created on its first subscription. For example, the first subscription
        /// for room 3 adds an empty list under key 3 and then appends to it.
        /// </summary>
        public bool SubscribePartitionActivationEvts(uint physRoomID, PartitionActivationDelegate partitionActivationHandler, out uint subscriptionID)
        {
            subscriptionID = this._nextSubscriptionID++;

            //setup a new subscription ID (UInt32)
            if (!this._paritionActivSubDictionary.ContainsKey(physRoomID))
            {
                this._paritionActivSubDictionary.Add(physRoomID, new List<Subscription>());
            }

            this._paritionActivSubDictionary[physRoomID].Add(new Subscription(subscriptionID, partitionActivationHandler));

            return true;
        }

        /// <summary>
        /// Searches every room's list, because the caller supplies only the ID. Lists left empty
        /// stay in the dictionary.
        /// </summary>
        public void UnsubscribePartitionActivationEvts(uint subscriptionID)
        {
            RemoveSubscription(this._paritionActivSubDictionary, subscriptionID);
        }

        public bool SubscribeAudioConfigActivationEvts(uint physRoomID, AudioConfigActivationDelegate audioConfigActivationHandler, out uint subscriptionID)
        {
            subscriptionID = this._nextSubscriptionID++;

            if (!this._audioConfigActivSubDictionary.ContainsKey(physRoomID))
            {
                this._audioConfigActivSubDictionary.Add(physRoomID, new List<Subscription>());
            }

            this._audioConfigActivSubDictionary[physRoomID].Add(new Subscription(subscriptionID, audioConfigActivationHandler));

            return true;
        }

        public void UnsubscribeAudioConfigActivationEvts(uint subscriptionID)
        {
            RemoveSubscription(this._audioConfigActivSubDictionary, subscriptionID);
        }

        public delegate void IncomingFileHandlerDelegate(C1Packet.SPacket packetData, string fileName, bool pullToLoad);

        /// <summary>
        /// Handlers receive the rebuilt system-file packet, its file name and the pullToLoad flag
        /// captured when the reply was processed.
        /// </summary>
        public void SubscribeIncomingFileEvent(IncomingFileHandlerDelegate incomingFileHandlerDelegate, out uint subscriptionID)
        {
            subscriptionID = this._nextSubscriptionID++;
            _incomingFilesSubList.Add(new Subscription(subscriptionID, incomingFileHandlerDelegate));
        }

        public void SubscribeProgressEvent(ProgressEvent progessDelegate, out uint subscriptionID)
        {
            subscriptionID = this._nextSubscriptionID;
            _progressSubList.Add(new Subscription(subscriptionID, progessDelegate));
        }

        /// <summary>
        /// Removes the first entry with this ID. An unknown ID changes nothing.
        /// </summary>
        public void UnSubscribeIncomingFileEvent(uint subscriptionID)
        {
            foreach (Subscription sub in _incomingFilesSubList)
            {
                //check id
                if (sub.SubscriptionID == subscriptionID)
                {
                    this._incomingFilesSubList.Remove(sub);

                    break;
                }
            }
        }

        /// <summary>
        /// Returns null when the tunnel does not implement ISerializeTranslation, or after ShutDown
        /// has cleared the tunnel.
        /// </summary>
        public BrilaTor.ISerializeTranslation GetConversionDataTunnel()
        {
            return this._convDataTunnel as BrilaTor.ISerializeTranslation;
        }
        #endregion


        #region Private Members

        /// <summary>
        /// Returning right after Remove ends both loops, so the modified list is not enumerated
        /// further.
        /// </summary>
        private void RemoveSubscription(Dictionary<uint, List<Subscription>> targetSubscriptionDictionary, uint subscriptionID)
        {
            foreach (var subscriptionTable in targetSubscriptionDictionary)
            {
                foreach (Subscription sub in subscriptionTable.Value)
                {
                    //check id
                    if (sub.SubscriptionID == subscriptionID)
                    {
                        subscriptionTable.Value.Remove(sub);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Raises ReportProgress synchronously on the caller's thread. Report, by contrast, serves
        /// the progress subscription list.
        /// </summary>
        private void SendReportProgress(uint progress)
        {
            if (ReportProgress != null)
            {
                this.ReportProgress(progress);
            }
        }

        private bool ConnectToRoom(string connectionString)
        {
            return false;
        }

        /// <summary>
        /// Called by the tunnel when the device drops. The event's argument is the rebooting flag,
        /// so handlers see true when the drop followed a SystemReset sent through
        /// SendCommandToStack. _activeDevDescriptor is kept, so the event still fires on a later
        /// drop until Disconnect clears it.
        /// </summary>
        private void HandleDisconnectEvent(string disconnectMessage)
        {
            this._isConnected = false;
            LoggerService.GetLogger().Warn("[CommunicationManager:HandleDisconnectEvent]: " + disconnectMessage);

            if (this._activeDevDescriptor != null)
            {
                // The queued action runs after the flag is reset below, so it takes the value now.
                bool rebooting = this._rebooting;
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                new Action(() =>
                {
                    if (this.StackDisconnectEvt != null)
                    {
                        this.StackDisconnectEvt(rebooting);
                    }
                }));
            }

            this._pullToLoad = true;
            this._rebooting = false;
        }

        /// <summary>
        /// Chooses between three routes. A non-success status goes to ProcessSystemUpdateMessage
        /// and the packet is not read. A PanelMatrixSelect reply is queued for the paced incoming
        /// thread. Any other reply is processed synchronously on the UI thread.
        /// </summary>
        private void DataTunnelDataReceivedHandler(string connectionString, CalsaFen.C1LocatorCommon.EDeviceType devType, BrilaTor.DataTunnelCommon.EStatusValue status, BrilaTor.DataTunnelCommon.EDataType dataType, C1Packet.SPacket sPacket)
        {
            if (status != BrilaTor.DataTunnelCommon.EStatusValue.Success)
            {
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal,
                    new Action(() =>
                    {
                        ProcessSystemUpdateMessage(status);
                    }));

                return;
            }
            else if (sPacket.Payload.Header.PayloadType == (ushort)IxteLix.Constants.EPayloadType.PanelMatrixSelect)
            {
                this._incomingQueue.AddItem(sPacket, RoomRSmartQueue.EPriority.Medium);
            }
            else
            {
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal,
                new Action(() =>
                {
                    DataTunnelDataReceivedHandlerProcessor(sPacket);
                }));
            }
            return;
        }

        /// <summary>
        /// Runs on the UI thread, reached either by Invoke from the receive handler or from the
        /// incoming queue thread. Each case reads the packet through its payload's command class
        /// and then feeds subscriptions, events or follow-up requests.
        /// </summary>
        private void DataTunnelDataReceivedHandlerProcessor(C1Packet.SPacket sPacket)
        {
            var log = Slf.LoggerService.GetLogger();
            switch ((IxteLix.Constants.EPayloadType)sPacket.Payload.Header.PayloadType)
            {
                case IxteLix.Constants.EPayloadType.PanelMatrixSelect:
                case IxteLix.Constants.EPayloadType.GetDualChannelMeters:
                case IxteLix.Constants.EPayloadType.GetSignalRouterAudioSource:
                case IxteLix.Constants.EPayloadType.GetSignalRouterVideoSource:
                case IxteLix.Constants.EPayloadType.SetValueLeftRightDBAmount:
                case IxteLix.Constants.EPayloadType.SetValueLeftRightDBAmountAudioPath:
                case IxteLix.Constants.EPayloadType.SetValueLeftRightDBAmountZone:
                case IxteLix.Constants.EPayloadType.SetValueLeftRightDBGain:
                case IxteLix.Constants.EPayloadType.SetValueLeftRightDBGainZone:
                case IxteLix.Constants.EPayloadType.SetValueSignalRouterAudioSource:
                case IxteLix.Constants.EPayloadType.SetValueSignalRouterVideoSource:
                // The replies the subscribers (SessionInfo, the running-values wrapper) handle.
                case IxteLix.Constants.EPayloadType.SetValue:
                case IxteLix.Constants.EPayloadType.MeterCmd:
                case IxteLix.Constants.EPayloadType.AudioPresenceCmd:
                case IxteLix.Constants.EPayloadType.MatrixCmd:
                case IxteLix.Constants.EPayloadType.ClearMatrix:
                case IxteLix.Constants.EPayloadType.ClearFilter:
                case IxteLix.Constants.EPayloadType.PassFilterCmd:
                case IxteLix.Constants.EPayloadType.ShelvingFilterCmd:
                case IxteLix.Constants.EPayloadType.PeqFilterCmd:
                case IxteLix.Constants.EPayloadType.HornFilterCmd:
                case IxteLix.Constants.EPayloadType.CrossoverFilterCmd:
                case IxteLix.Constants.EPayloadType.NotchFilterCmd:
                case IxteLix.Constants.EPayloadType.VTableCmd:
                case IxteLix.Constants.EPayloadType.VersionCmd:
                    {
                        // These handlers run synchronously and in subscription order, all with the
                        // same packet. The file, log and firmware cases instead rebuild the packet
                        // and queue each handler with BeginInvoke.
                        if (this._commandSetValueMatrixSubList.Count > 0)
                        {
                            foreach (Subscription sub in _commandSetValueMatrixSubList)
                            {
                                sub.SubscriptionDelegate.DynamicInvoke(sPacket);
                            }
                        }
                    }
                    break;
                // The flag is cleared after every Connect reply. If several replies arrive for one
                // request, only the first is acted on.
                case IxteLix.Constants.EPayloadType.Connect:
                    {
                        // if a connect is pending, handle the result
                        if (this._connectionPending)
                        {
                            // parse the result
                            IxteLix.CConnect cConnect = new IxteLix.CConnect();
                            cConnect.SetPacketData(sPacket);

                            // Check for Connection
                            if (cConnect.Connection.SuccessStatus)
                            {
                                // _isConnected and the RequestUpdates(true) call sit inside this
                                // subscriber check. Without a StackConnectEvt handler, neither
                                // happens, but the system-file pull below still runs.
                                if (this.StackConnectEvt != null)
                                {
                                    this._isConnected = true;
                                    string connectedDeviceName = "";
                                    string connectedDeviceIP = "";
                                    if (this._activeDevDescriptor != null)
                                    {
                                        connectedDeviceName = this._activeDevDescriptor.Name;
                                        connectedDeviceIP = this._activeDevDescriptor.IPAddressString.ToString();
                                    }

                                    this._sessionInfo.RequestUpdates(true);

                                    Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                                    new Action(() =>
                                    {
                                        this.StackConnectEvt(true, connectedDeviceName, connectedDeviceIP, ConnectionErrorType.noError);
                                    }));
                                }

                                string err = string.Empty;
                                // Pulling with pullToLoad = true means that the file's reply will
                                // also request live values, completing the connect sequence.
                                if (this.PullSDFRequest(ref err, true))
                                {
                                    log.Debug("Request for sdf sent successfully.");
                                }
                                else
                                {
                                    log.Error("Request for sdf failed to be sent.");
                                }
                            }
                            else
                            {
                                if (this.StackConnectEvt != null)
                                {
                                    Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                                    new Action(() =>
                                    {
                                        // A Connect reply with a failed status is reported as an
                                        // authentication error. A transport failure arrives
                                        // instead through ProcessSystemUpdateMessage as
                                        // unableToConnectError.
                                        this.StackConnectEvt(false, string.Empty, null, ConnectionErrorType.authenticationError);
                                    }));
                                }
                            }
                        }
                        this._connectionPending = false;
                    }
                    break;
                case IxteLix.Constants.EPayloadType.GetSystemFileCmd:
                    {
                        IxteLix.CGetSystemFileCmd fr = new IxteLix.CGetSystemFileCmd();
                        fr.SetPacketData(sPacket);

                        // An empty file means the stack has no layout. SDF status and pullToLoad
                        // are left as they were, and no file subscriber is called.
                        if (fr.SystemFileLength == 0)
                        {
                            //no layout.
                            this._sessionInfo.HasSolution = false;
                            if (this.ConnectionWithoutSDFEvent != null)
                            {
                                this.ConnectionWithoutSDFEvent();
                            }
                            break;
                        }
                        else
                        {
                            // The subscribers receive a packet rebuilt from the serialized bytes
                            // rather than the one passed into the handler.
                            byte[] sPacketByteArray = C1Packet.PacketToByteArray(sPacket);
                            uint indexVar = 0;
                            C1Packet.SPacket newSPacket = C1Packet.ByteArrayToPacket(sPacketByteArray, ref indexVar);

                            // The hash appears only in the debug log line.
                            var md5Hasher = MD5.Create();
                            log.Debug("Communication manager getSystemFile handler The file {0} has a md5sum of {1}", fr.BinaryFilename, BitConverter.ToString(md5Hasher.ComputeHash(fr.SystemFile)));

                            // Captured before _pullToLoad is reset to true below. The queued
                            // subscriber callbacks run later and must see the value that applied
                            // to this pull.
                            bool localPullToLoad = this._pullToLoad;

                            if(this._incomingFilesSubList.Count > 0)
                            {
                                foreach (Subscription sub in _incomingFilesSubList)
                                {
                                    Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                                        new Action(() =>
                                        {
                                            sub.SubscriptionDelegate.DynamicInvoke(newSPacket, fr.BinaryFilename, localPullToLoad);
                                        }));
                                }
                            }
                            this._sessionInfo.RequestUpdates(false);

                            this._pullToLoad = true;

                            // A file without exactly one device leaves "" here, so ActivateConfig
                            // then falls back to "MYDEVICE".
                            this._savedSDFDevice0Name = this.GetDeviceName(fr.SystemFile, 0);
                            SetSDFStatus(CommunicationManager.StagedFileStatus.deployed);

                            this._sessionInfo.HasSolution = true;
                            //if it is on the active config, get the rest of the data...
                            if (localPullToLoad)
                            {
                                RequestLiveValuesFromStack();
                            }
                        }
                    }
                    break;

                case IxteLix.Constants.EPayloadType.SetSystemFileCmd:
                    {
                        IxteLix.CSetSystemFileCmd pushSDFResult = new IxteLix.CSetSystemFileCmd();
                        pushSDFResult.SetPacketData(sPacket);

                        // Success marks the SDF deployed and failure marks it none. Both outcomes
                        // still reach FileUploadStatus and the live-values event below.
                        if (pushSDFResult.SuccessStatus)
                        {
                            log.Info("CommMgr recieved SDF {0}", pushSDFResult.BinaryFilename);
                            SetSDFStatus(CommunicationManager.StagedFileStatus.deployed);
                        }
                        else
                        {
                            log.Fatal(("Failed to push SDF file: " + pushSDFResult.BinaryFilename + " Reason: " + pushSDFResult.Message));
                            SetSDFStatus(CommunicationManager.StagedFileStatus.none);
                        }

                        if (this._pushedSDFByteArray != null)
                        {
                            // Raised synchronously and only after a PushSDF call, carrying the
                            // bytes that were pushed.
                            this.FileUploadStatus?.Invoke(pushSDFResult.BinaryFilename, pushSDFResult.SuccessStatus, pushSDFResult.Message, this._pushedSDFByteArray);
                        }

                        // After a push, live values are reported as absent (false) rather than
                        // requested.
                        if (this._isConnected)
                        {
                            this._sessionInfo.RequestUpdates(false);
                            if (this.LiveValuesFilesReceivedEvt != null)
                            {
                                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                                new Action(() =>
                                {
                                    this.LiveValuesFilesReceivedEvt(false);
                                }));
                            }
                        }

                        this._pushedSDFByteArray = null;

                    }
                    break;

                case IxteLix.Constants.EPayloadType.GetLiveValues:
                    {
                        IxteLix.CGetLiveValues liveValues = new IxteLix.CGetLiveValues(); 
                        // Replies that fail to parse are dropped. Otherwise handlers receive the
                        // reply's own SuccessStatus.
                        if (liveValues.SetPacketData(sPacket))
                        {
                            if (this.LiveValuesFilesReceivedEvt != null)
                            {
                                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                                    new Action(() =>
                                    {
                                        this.LiveValuesFilesReceivedEvt(liveValues.SuccessStatus);
                                    }));
                            }
                        }
                    }
                    break;

                case IxteLix.Constants.EPayloadType.GetLog:
                    {
                        IxteLix.CGetLog cGetLogFile = new IxteLix.CGetLog();
                        cGetLogFile.SetPacketData(sPacket);

                        // An empty successful log reply is ignored; a failed one reaches the
                        // subscribers, as other failed replies do.
                        if (cGetLogFile.SuccessStatus && cGetLogFile.SystemLogLength == 0)
                        {
                            break;
                        }
                        else
                        {
                            // One rebuilt packet is shared by all log subscribers, each invoked
                            // later through its own BeginInvoke.
                            C1Packet.SPacket newSPacket = DupeSPacket(ref sPacket);

                            var md5Hasher = MD5.Create();
                            log.Debug("Communication manager getLogFile handler The SystemLog file has a md5sum of {0}", BitConverter.ToString(md5Hasher.ComputeHash(cGetLogFile.SystemLog)));

                            this._incomingLogFileSubList.ForEach
                            (
                                delegate(Subscription sub)
                                {
                                    Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                                        new Action(() =>
                                        {
                                            sub.SubscriptionDelegate.DynamicInvoke(newSPacket);
                                        }));
                                }
                            );
                        }
                    }
                    break;

                case IxteLix.Constants.EPayloadType.FirmwareUpdate:
                    {
                        // As with logs, every firmware subscriber gets the same rebuilt packet.
                        C1Packet.SPacket dupePacket = DupeSPacket(ref sPacket);
                        this._firmwareSubList.ForEach
                        (
                            delegate(Subscription sub)
                            {
                                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                                    new Action(() =>
                                    {
                                        sub.SubscriptionDelegate.DynamicInvoke(dupePacket);
                                    }));
                            }
                        );
                    }
                    break;
                case Constants.EPayloadType.RunCommand:
                    {
                        // The reply is not parsed at all when nobody listens. A parse failure
                        // returns from the method, which has the same effect as break because
                        // nothing follows the switch.
                        if(this.RunCommandArrivedEvent == null)
                        {
                            break;
                        }

                        IxteLix.CRunCommand runCommand = new IxteLix.CRunCommand();
                        if(!runCommand.SetPacketData(sPacket))
                        {
                            return;
                        }

                        Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                                    new Action(() =>
                                    {
                                        this.RunCommandArrivedEvent(runCommand);
                                    }));
                    }
                    break;
                case Constants.EPayloadType.StackDateTimeCmd:
                {
                    IxteLix.CStackDateTimeCmd stackDateTime = new IxteLix.CStackDateTimeCmd();
                    stackDateTime.SetPacketData(sPacket);

                    // Converts whole seconds back to ticks: seconds × 1000 gives milliseconds, ×
                    // 10000 gives ticks. A reply with Time 2 becomes 20,000,000 ticks, two seconds
                    // after 0001-01-01.
                    DateTime dateTime = new DateTime((long)stackDateTime.Time * 1000 * 10000);
                    this._stackDateTimeSubList.ForEach
                    (
                        delegate(Subscription sub)
                        {
                            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                                new Action(() =>
                                {
                                    sub.SubscriptionDelegate.DynamicInvoke(dateTime);
                                }));
                        }
                    );

                }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Serializes the packet and parses it back from index 0. The ref parameter is only read.
        /// </summary>
        private static C1Packet.SPacket DupeSPacket(ref C1Packet.SPacket sPacket)
        {
            byte[] sPacketByteArray = C1Packet.PacketToByteArray(sPacket);
            uint indexVar = 0;
            return C1Packet.ByteArrayToPacket(sPacketByteArray, ref indexVar);
        }

        /// <summary>
        /// Runs on the UI thread for every non-success status the receive handler gets.
        /// </summary>
        private void ProcessSystemUpdateMessage(BrilaTor.DataTunnelCommon.EStatusValue status)
        {
            // Only ConnectionFailure is acted on. Other non-success statuses are dropped without any event.
            if (status == BrilaTor.DataTunnelCommon.EStatusValue.ConnectionFailure)
            {
                if (this.StackConnectEvt != null)
                {
                    Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                    new Action(() =>
                    {
                        this.StackConnectEvt(false, string.Empty, null, ConnectionErrorType.unableToConnectError);
                    }));
                }
            }

        }

        /// <summary>
        /// Returns true only when the tunnel reports ConnectionPending. The real outcome arrives
        /// later through StackConnectEvt. Null credentials return false before anything changes. An
        /// existing connection is closed with a user-initiated Disconnect first.
        /// </summary>
        public bool Connect(string ipAddress, string port, string userName, string password, bool connectToEmulator = false)
        {
            if (userName == null || password == null)
            {
                return false;
            }

            bool returnValue = false;

            //Check to see if already connected and disconnect if necessary
            if (this._isConnected)
            {
                this.Disconnect(true);
            }

            // Get a list of the detected devices; with none listed, the fallback descriptor below
            // serves a typed address.
            List<ConnectDeviceInfo> deviceInfoList = new List<ConnectDeviceInfo>();
            // The refresh rebuilds _devDescriptors so that the IP match below sees the locator's
            // current devices.
            this.GetDeviceInfoList(out deviceInfoList);

            _activeDevDescriptor = null;

            foreach (var device in _devDescriptors)
            {
                // The match is an exact string comparison. An address typed with extra spaces or a
                // port does not match a discovered device and falls through to a new descriptor.
                if (device.IPAddressString == ipAddress)
                {
                    _activeDevDescriptor = device;
                    break;
                }
            }

            if (_activeDevDescriptor == null)
            {
                // Builds a descriptor from the address and port alone, for a device that discovery
                // has not listed.
                _activeDevDescriptor = new DevDescriptor(ipAddress, port);
            }


            //Construct the packet
            IxteLix.CConnect cConnectCmd = new IxteLix.CConnect();

            // The credentials travel both inside the CConnect packet and as separate arguments to
            // ConnectToDevice_S. The caller identifies itself as a Control device with ID 0.
            IxteLix.CConnection connection = new IxteLix.CConnection();
            connection.Password = password;
            connection.UsrName = userName;
            connection.DeviceType = (ushort)Constants.EDeviceType.Control;
            connection.DeviceID = 0;
            cConnectCmd.Connection = connection;

            C1Packet.SPacket sPacketData = cConnectCmd.GetPacketData();

            BrilaTor.DataTunnelCommon.EStatusValue returnStatus = BrilaTor.DataTunnelCommon.EStatusValue.ConnectionFailure; 

            //Send the packet
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
            {
                returnStatus = this._convDataTunnel.ConnectToDevice_S(CalsaFen.C1LocatorCommon.EDeviceType.Timpanogos, _activeDevDescriptor.ConnectionString, sPacketData, userName, password);
            })
            );

            // ConnectionPending is the only accepted outcome. The real result arrives later as a CConnect
            // reply, handled only while _connectionPending is true.
            if (returnStatus == BrilaTor.DataTunnelCommon.EStatusValue.ConnectionPending)
            {
                this._connectionPending = true;
                // The busy state is set only on the pending path. The failure path below clears
                // the descriptor and shows a message box instead.
                UIServices.SetBusyState();
                returnValue = true;
            }
            else
            {
                this._activeDevDescriptor = null;
                C1MessageBox.Show(CommMgr.Properties.Resources.FailToConnectMsg, CommMgr.Properties.Resources.FailToConnectDlgTitle);
                switch (returnStatus)
                {

                    case BrilaTor.DataTunnelCommon.EStatusValue.ConnectionFailure:
                        break;

                    case BrilaTor.DataTunnelCommon.EStatusValue.DeviceDisconnected:
                        break;

                    case BrilaTor.DataTunnelCommon.EStatusValue.Success:
                        break;

                    case BrilaTor.DataTunnelCommon.EStatusValue.MessagePending:
                        break;

                    default:
                        break;

                }
            }

            return returnValue;
        }

        /// <summary>
        /// Forwards SessionInfo's PropertyChanged with the original sender and arguments, so
        /// listeners only need to subscribe on the manager.
        /// </summary>
        private void _sessionInfo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.SessionInfoPropertyChanged != null)
            {
                this.SessionInfoPropertyChanged(sender, e);
            }
        }

        public event PropertyChangedEventHandler SessionInfoPropertyChanged;


        /// <summary>
        /// Called by the tunnel's progress provider, which was hooked in the constructor. Each
        /// progress subscriber runs synchronously on the reporting thread. ReportProgress is not
        /// raised from here.
        /// </summary>
        public void Report(uint progress)
        {
            if (this._progressSubList.Count > 0)
            {
                foreach (Subscription sub in this._progressSubList)
                {
                    sub.SubscriptionDelegate.DynamicInvoke(progress);
                }
            }
        }

        public void Locator_DeviceArrival(C1LocatorCommon.EDeviceType deviceType, string connectionString, C1Packet.SPacket data)
        {
            IxteLix.CDiscovery cDiscovery = new IxteLix.CDiscovery();
            cDiscovery.SetPacketData(data);

            if (DeviceArrival != null)
            {
                string ipAddressString;

                int i = connectionString.IndexOf(":");


                if (i != -1)
                {
                    ipAddressString = connectionString.Substring(0, i).Trim();
                }
                else
                {
                    ipAddressString = connectionString;
                }

                if (Application.Current != null)
                {
                    Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                    new Action(() =>
                    {
                        // Checked again on the UI thread, because the handler may have been
                        // removed between queuing and running.
                        if (DeviceArrival != null)
                        {
                            DeviceArrival(new ConnectDeviceInfo(ipAddressString, cDiscovery.VTable.Name, cDiscovery));
                        }
                    }));
                }
            }
        }

        /// <summary>
        /// Raised on the UI thread with the address exactly as the locator reports it.
        /// </summary>
        public void Locator_DeviceRemoval(string ipAddress)
        {
            if (Application.Current != null)
            {
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                new Action(() =>
                {
                    if (DeviceRemoval != null)
                    {
                        DeviceRemoval(ipAddress);
                    }
                }));
            }
        }

        /// <summary>
        /// Collections of type DanteNameLabels go to DanteNameLabelsEvent and every other type goes
        /// to LiveValuesFileEvent. Both are raised on the UI thread with the collection and type
        /// unchanged.
        /// </summary>
        private void LiveValuesFileHandler(
            string connectionString,
            CalsaFen.C1LocatorCommon.EDeviceType devType,
            BrilaTor.DataTunnelCommon.EStatusValue status,
            BrilaTor.DataTunnelCommon.EDataType dataType,
           IEnumerable<C1Packet.SPacket> liveValue,
            BrilaTor.LiveValuesType liveValuesType)
        {
            if (liveValuesType == BrilaTor.LiveValuesType.DanteNameLabels)
            {
                if (this.DanteNameLabelsEvent != null)
                {
                    Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                    new Action(() =>
                    {
                        this.DanteNameLabelsEvent(liveValue, liveValuesType);
                    }));
                }
            }
            else
            {
                if (this.LiveValuesFileEvent != null)
                {
                    Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                    new Action(() =>
                    {
                        this.LiveValuesFileEvent(liveValue, liveValuesType);
                    }));
                }
            }
        }

        private void ExternalNamespaceFileHandler()
        {

        }
        #endregion

        public delegate void DisconnectDelegate();

        #region Queue Handling

        /// <summary>
        /// Takes one packet at a time and sends it on the UI thread. The send status is not read.
        /// After each send it waits OUTGOING_QUEUE_RATE, and when the queue is empty it polls every
        /// 5 ms. A null item is skipped without the pause.
        /// </summary>
        private void OutgoingQueue()
        {
            while (!this._quitThreads)
            {
                if (this._outgoingQueue.GetCount(RoomRSmartQueue.EPriority.All) > 0)
                {
                    C1Packet.SPacket? sPacket = this._outgoingQueue.GetNextItem();

                    if (sPacket.HasValue)
                    {
                        // SendCommandToDataTunnel calls Dispatcher.Invoke again. From the
                        // dispatcher's own thread, WPF runs that inner call inline rather than
                        // deadlocking.
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            this.SendCommandToDataTunnel(sPacket.Value);
                        });

                        Thread.Sleep(OUTGOING_QUEUE_RATE);
                    }
                }
                else
                {
                    Thread.Sleep(5);
                }
            }
        }

        /// <summary>
        /// Reads _activeDevDescriptor at send time, so a queued command goes to whichever device is
        /// active when it leaves the queue. The descriptor must not be null at that moment.
        /// </summary>
        private bool SendCommandToDataTunnel(C1Packet.SPacket commandByteArray)
        {
            BrilaTor.DataTunnelCommon.EStatusValue statusValue = BrilaTor.DataTunnelCommon.EStatusValue.ConnectionFailure;
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
            {
                statusValue = this._convDataTunnel.SendCommandToDevice_S(this._activeDevDescriptor.ConnectionString, BrilaTor.DataTunnelCommon.EDataType.Command, commandByteArray);
            })
            );

            return (statusValue == BrilaTor.DataTunnelCommon.EStatusValue.Success) ||
                   (statusValue == BrilaTor.DataTunnelCommon.EStatusValue.MessagePending);

        }

        /// <summary>
        /// Mirrors OutgoingQueue for received PanelMatrixSelect packets. Each one is processed on
        /// the UI thread and followed by an INCOMING_QUEUE_RATE pause.
        /// </summary>
        private void IncomingQueue()
        {
            while (!this._quitThreads)
            {
                if (this._incomingQueue.GetCount(RoomRSmartQueue.EPriority.All) > 0)
                {
                    C1Packet.SPacket? sPacket = this._incomingQueue.GetNextItem();

                    if (sPacket.HasValue)
                    {
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            this.DataTunnelDataReceivedHandlerProcessor(sPacket.Value);
                        });

                        Thread.Sleep(INCOMING_QUEUE_RATE);
                    }
                }
                else
                {
                    Thread.Sleep(5);
                }
            }
        }
        #endregion


        #region Connection
        /// <summary>
        /// noError accompanies a successful Connect reply. authenticationError accompanies a
        /// Connect reply whose status is not successful. unableToConnectError accompanies a
        /// ConnectionFailure status from the tunnel.
        /// </summary>
        public enum ConnectionErrorType { noError, unableToConnectError, authenticationError };
        #endregion

        /// <summary>
        /// Returned by GetSDFStatus. Disconnect resets it to unknown, and the system-file reply
        /// cases set deployed or none.
        /// </summary>
        public enum StagedFileStatus { unknown, none, staged, deployed };

    }
}
