/****************************************************************************
	
	Module Name:
		GRHandler.cs

	Abstract:
		implementation of conversion device handler
		
	Environment:
		C# 4.5

*****************************************************************************/
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Linq;
using System.ComponentModel;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography;
using System.Timers;
using Tftp.Net;
using QuaneTia;
using static QuaneTia.ObveBexCommon;
using CalsaFen;
using static CalsaFen.C1LocatorCommon;
using static CalsaFen.ConversionLocator;
using BrilaTor;
using static BrilaTor.DataTunnelCommon;
using GRHandler.FileTransfer;
using IxteLix;
using Constants = IxteLix.Constants;
using static RmrProtocol.C1Packet;
using Slf;
using Common.Helpers;
using Common.Dialogs;
using GRHandler.Helpers;
using GRHandler.Properties;
using static Common.Utahsystem;

namespace GRHandler
{
	public class GRHandler : IAMDeviceFamilyHandler, IConversionDataTunnel, ISendCollectionOfLiveValues, IRequestExternalNamespace, ISerializeTranslation, IDisposable, IProgressProvider, ISendCommand
	{
		private readonly string SWCON_DIR = "swcon_dir.txt";
		private readonly string LIVE_DIR = "live_dir.txt";
		private readonly string LOG_DIR = "syslog_dir.txt";

		private readonly string _staticAudioConfigMacroName = "Audio_Config_1";
		private readonly string _defaultDeviceName = "MYDEVICE";

		private int _deviceType = -1;
		private int _deviceId = -1;
		private double ACTIVATION_TIMEOUT = 4 * 60 * 1000; // 4 minutes in milliseconds

		#region Constructors and finalizers
		public GRHandler()
		{
			_handlerCredentails = new NetworkCredential(string.Empty, string.Empty);
			_usingFTP = false;

			_conversionDT = new ConversionDataTunnel();
			_conversionDT.DataReceived_S += new DataTunnelCommon.DataReceivedDelegate_S(DataTunnelDataReceivedHandler);
			_conversionDT.DeviceDisconnected_S += new DataTunnelCommon.DisconnectedDelegate(HandleDisconnectEvent);
			_logger = LoggerService.GetLogger("network.handler");
			_liveValuesRequests = new Queue<FileDataContext>();
			_meterManager = new MeterManager(this);


		}

		~GRHandler()
		{
			Dispose(false);
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);    //remove call to finalizer since we have explicitly released the resources
		}

		#endregion

		#region Implmentation

		/// <summary>
		/// Managed objects are touched only when disposing is true. On the finalizer path they may
		/// already be finalized.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if(disposing)
			{
				// Release managed resources
				ReleaseManagedResources();
			}

			// Release unmanaged resources. If disposing is false,
			// only the following code is executed.

			//Release unmanaged if any added
			ReleaseUnmangedResources();
		}

		private void ReleaseManagedResources()
		{
			Console.WriteLine("Releasing Managed Resources");
			if(_meterManager != null)
			{
				_meterManager.Dispose();
			}

			for(int i = 0; i < _liveValuesRequests.Count; i++)
			{
				var val = _liveValuesRequests.Dequeue();
				if(val != null)
				{
					val.Dispose();
				}
			}

			DeleteConnectionTempDir();
			_liveValuesRequests.Clear();

			if(_conversionDT != null)
			{
				// Removing a newly created delegate works because delegates compare equal by
				// target and method.
				_conversionDT.DataReceived_S -= new DataTunnelCommon.DataReceivedDelegate_S(DataTunnelDataReceivedHandler);
				_conversionDT.DeviceDisconnected_S -= new DataTunnelCommon.DisconnectedDelegate(HandleDisconnectEvent);

				IDisposable dispose = _conversionDT as IDisposable;
				if(dispose != null)
				{
					dispose.Dispose();
				}
				dispose = null;
			}
		}

		private void ReleaseUnmangedResources()
		{
		}

		#endregion

		//handles
		#region IAMDeviceFamilyHandler members

		//member variables
		private bool _receivedFURestReq;
		private ConversionLocator.EDeviceLanguage _deviceLang;
		private bool _haveDeviceIdType;
		private Slf.ILogger _logger;
		private IConversionDataTunnel _conversionDT;
		private IProgress<uint> _progressObserver;
		private ProgressDialogResult _progressDlg;
		private AutoResetEvent _autoEvent;
		private BackgroundWorker _currentWorker;
		private PushDataContext _pushDataContext;
		private FileDataContext _currLiveValuesContext;
		private Queue<FileDataContext> _liveValuesRequests;
		private int _logFilesReceived;
		private NetworkCredential _handlerCredentails;
		private MeterManager _meterManager;
		private bool _usingFTP;
		private System.Timers.Timer _operationTimer;

		//properties
		public event DataTunnelCommon.DataReceivedDelegate_S DataReceived_S;
		public event DataTunnelCommon.DisconnectedDelegate DeviceDisconnected_S;
		public event CollectionOfLiveData_Receive LiveDataReceive;

		public ConversionLocator.EDeviceLanguage DeviceLanguage
		{
			get
			{
				if(_conversionDT != null)
				{
					return _conversionDT.DeviceLanguage;
				}
				else
				{
					return ConversionLocator.EDeviceLanguage.None;
				}
			}
			set
			{
				_logger.Debug("[GRHandler] DeviceLanguage changing from {0} to {1}", _deviceLang, value);
				_deviceLang = value;
				if(_conversionDT != null)
				{
					_conversionDT.DeviceLanguage = value;
				}
			}
		}

		public CKernel Kernel
		{
			get
			{
				if(_conversionDT != null)
				{
					return _conversionDT.Kernel;
				}
				else
				{
					return null;
				}
			}
			set
			{
				if(_conversionDT != null)
				{
					_conversionDT.Kernel = value;

					// Clearing the kernel on a GR connection also clears the stored device id and
					// type. Live values cannot be translated until they are received again.
					if(DeviceLanguage == ConversionLocator.EDeviceLanguage.Epa)
					{
						if(value != null)
						{
							CGRDevice device = _conversionDT.Kernel.Devices[0];
						}
						else
						{
							ClearDeviceIDandType();
						}
					}
				}
			}
		}

		public Dictionary<string, Constants.EObjects> GroupTypes
		{
			get
			{
				if(_conversionDT != null)
				{
					return _conversionDT.GroupTypes;
				}
				else
				{
					return null;
				}
			}
			set
			{
				if(_conversionDT != null)
				{
					_conversionDT.GroupTypes = value;
				}
			}
		}

		private int DeviceId
		{
			get
			{
				return _deviceId;
			}
			set
			{
				_deviceId = value;
			}
		}

		private int DeviceType
		{
			set
			{
				_deviceType = value;
			}
			get
			{
				return _deviceType;
			}
		}

		public void Receive(IProgress<uint> pObserver)
		{
			_progressObserver = pObserver;
		}

		public DataTunnelCommon.EStatusValue ConnectToDevice_S(CalsaFen.C1LocatorCommon.EDeviceType devType, string connectionString, C1Packet.SPacket data, string userName = "", string password = "")
		{
			DataTunnelCommon.EStatusValue status = DataTunnelCommon.EStatusValue.EStatusValueUnexpected;
			if(_conversionDT != null)
			{
				// Created empty before connecting, because files fetched after connect, such as
				// the vbox table, are stored in it.
				CreateConnectionTempDir();
				status = _conversionDT.ConnectToDevice_S(devType, connectionString, data, userName, password);
			}

			return status;
		}

		public DataTunnelCommon.EStatusValue DisconnectFromDevice(string connectionString)
		{
			// For GR, meters are stopped and the stored id and type cleared before the tunnel
			// disconnects, so later replies are not translated with this device's values.
			if(_deviceLang == ConversionLocator.EDeviceLanguage.Epa)
			{
				_meterManager.StopAll();
				ClearDeviceIDandType();
				DeleteConnectionTempDir();
			}

			if(_conversionDT != null)
			{
				return _conversionDT.DisconnectFromDevice(connectionString);
			}
			else
			{
				return DataTunnelCommon.EStatusValue.EStatusValueComError;
			}
		}

		public DataTunnelCommon.EStatusValue SendCommandToDevice_S(string connectionString, DataTunnelCommon.EDataType dataType, C1Packet.SPacket data)
		{
			DataTunnelCommon.EStatusValue status = DataTunnelCommon.EStatusValue.DataSendFailed;
			bool haveHandled = false;
			_logger.Warn("[GRHandler] Enter SendCommandToDevice_S {0} msg to the device.", (Constants.EPayloadType) data.Payload.Header.PayloadType);
			// Only GR-language connections are intercepted. For any other language every command
			// goes straight through to the tunnel.
			if(_deviceLang == ConversionLocator.EDeviceLanguage.Epa)
			{
				_logger.Info("[GRHandler] Sending a {0} language message of {1} from DataRecievedHandler attempting to handle message.", DeviceLanguage, (Constants.EPayloadType) data.Payload.Header.PayloadType);

				Constants.EPayloadType payloadType = (Constants.EPayloadType) data.Payload.Header.PayloadType;
				switch(payloadType)
				{
					// Cases that set haveHandled are not passed on to the tunnel. Disconnect,
					// RunCommand, MeterCmd and AudioPresence do local work and are then still sent
					// through below.
					case Constants.EPayloadType.GetLiveValues:
						status = SendLiveValuesRequest(connectionString, true);
						haveHandled = true;
						break;

					case Constants.EPayloadType.GetLog:
						_autoEvent = new AutoResetEvent(false);
						if(SendGetLogCommand(connectionString, data) == true)
						{
							status = DataTunnelCommon.EStatusValue.Success;
						}
						else
						{
							// No reply will come to release the dialog below.
							StopWaiting();
						}

						haveHandled = true;
						// The dialog stays up until a reply handler, or a failed send above, calls StopWaiting.
						// WaitForRelease blocks on the event, made before the send, that StopWaiting sets.
						_progressDlg = ProgressDlg.Execute(System.Windows.Application.Current.MainWindow, Resources.RetreivingSystemLogs, this.WaitForRelease);
						break;

					case Constants.EPayloadType.GetSystemFileCmd:
						status = SendGetSystemFileRequest(connectionString, data);
						haveHandled = true;
						break;

					case Constants.EPayloadType.SetSystemFileCmd:
						// The push runs on a background worker. The returned status is whatever
						// the completion callback has written by the time this method returns, and
						// BadSend until then.
						_autoEvent = new AutoResetEvent(false);
						_currentWorker = RunAsync<string, C1Packet.SPacket, DataTunnelCommon.EStatusValue>(PushSDF_Step1, connectionString, data,
							(s) =>
							{
								status = s;
							});

						haveHandled = true;
						_progressDlg = ProgressDlg.Execute(System.Windows.Application.Current.MainWindow, Resources.PushingSolution, this.WaitForRelease, new ProgressDialogSettings(false, false, true));
						break;

					case Constants.EPayloadType.FirmwareUpdate:
						_autoEvent = new AutoResetEvent(false);
						_currentWorker = RunAsync<string, C1Packet.SPacket, bool>(this.SendFirmwareUpdateCmd, connectionString, data,
						  (success) =>
						  {
							  if(success)
							  {
								  status = DataTunnelCommon.EStatusValue.Success;
							  }
							  else
							  {
								  status = DataTunnelCommon.EStatusValue.DataSendFailed;
								  StopWaiting();
							  }
						  });

						haveHandled = true;
						_progressDlg = ProgressDlg.Execute(System.Windows.Application.Current.MainWindow, Resources.PerformingFirmwareUpdate, this.WaitForRelease, new ProgressDialogSettings(false, false, true));
						break;

					case Constants.EPayloadType.Disconnect:
						_meterManager.StopAll();
						_logger.Info("[GRHandler] Sending Disconnect Command message to data tunnel -- passing through");
						break;

					case Constants.EPayloadType.RunCommand:
						CRunCommand cmd = new CRunCommand();
						cmd.SetPacketData(data);
						_logger.Info("[GRHandler] Sending Run Command message to device to run {0} and type {1}", cmd.CommandName, cmd.CommandType);
						break;

					case Constants.EPayloadType.MeterCmd:
						CMeterCmd meterCmd = new CMeterCmd();
						meterCmd.SetPacketData(data);
						_meterManager.MeterRequest(connectionString, meterCmd);
						break;

					case Constants.EPayloadType.AudioPresenceCmd:
						CAudioPresenceCmd audioPresence = new CAudioPresenceCmd();
						audioPresence.SetPacketData(data);
						_meterManager.AudioPresenceRequest(connectionString, audioPresence);
						break;
				}
			}
			else
			{
				_logger.Warn("[GRHandler] Received a {0} message of {1} passing message through NOT handling.", dataType, (Constants.EPayloadType) data.Payload.Header.PayloadType);
				haveHandled = false;
			}

			if(_conversionDT != null)
			{
				if(!haveHandled)
				{
					_logger.Warn("[GRHandler] Sending a {0} message of {1} passing message through NOT handling.", dataType, (Constants.EPayloadType) data.Payload.Header.PayloadType);
					status = _conversionDT.SendCommandToDevice_S(connectionString, dataType, data);
				}
				else
				{
					_logger.Warn("[GRHandler] A {0} message of {1} was handled by the facade. Status is {2}", dataType, (Constants.EPayloadType) data.Payload.Header.PayloadType, status);
				}
			}
			else
			{
				_logger.Error("[GRHandler] No conversion data tunnel handling by return send failure.");
				status = DataTunnelCommon.EStatusValue.DataSendFailed;
			}
			return status;
		}

		/// <summary>
		/// Returns false only for a blank connection string. Otherwise it reports true whatever the
		/// send status was.
		/// </summary>
		public bool SendCommand(string connectString, C1Packet.SPacket commandByteArray)
		{
			if(String.IsNullOrWhiteSpace(connectString))
			{
				return false;
			}

			SendToConversionDT(connectString, EDataType.Command, commandByteArray);
			return true;
		}

		public bool SerializeTranslation(string sdfPathFileName)
		{
			RoomRConverter.EErrorCodes errorCode = QuaneTia.RoomRConverter.EErrorCodes.NoError;
			// Only the converter's code decides success. The folder path returned is not used
			// here.
			ConvertSolutionToCSV(sdfPathFileName, ref errorCode);
			return errorCode == QuaneTia.RoomRConverter.EErrorCodes.NoError;
		}

		/// <summary>
		/// Translates into a CSVTranslation folder next to the solution file, which is emptied
		/// first. Returns that folder's path, or an empty string on any failure, with the
		/// converter's code in errorCodes.
		/// </summary>
		public static string ConvertSolutionToCSV(string sdfPathFileName, ref RoomRConverter.EErrorCodes errorCodes)
		{
			Slf.ILogger logger = Slf.LoggerService.GetLogger("network.handler");
			string csvTempName = Path.Combine(System.IO.Path.GetDirectoryName(sdfPathFileName), "CSVTranslation");

			if(!Directory.Exists(csvTempName))
			{
				Directory.CreateDirectory(csvTempName);
			}
			else
			{
				try
				{
					// A failed delete is only logged. Conversion then proceeds into whatever the
					// folder still holds.
					Directory.Delete(csvTempName, true);
					logger.Debug("[GRHandler] {0} exists....removing", csvTempName);
					Directory.CreateDirectory(csvTempName);
				}
				catch(Exception ex)
				{
					logger.Error(ex.ToString());
				}
			}

			bool success = false;
			try
			{
				byte[] sdfByteArray = GRHandlerUtils.ReadBinaryFile(sdfPathFileName);
				CKernel cKernel = GetCKernelFromByteArray(sdfByteArray);
				success = RoomRConverter.ConvertToCSV(cKernel, csvTempName, out errorCodes);
			}
			catch(Exception ex)
			{
				logger.Error("CSV Translation failed due to exception:\n {0}", ex.ToString());
				errorCodes = RoomRConverter.EErrorCodes.ConversionFailed;
				csvTempName = string.Empty;
			}
			finally
			{
				if(!success)
				{
					logger.Error("CSV Translation was not successful.");
					csvTempName = string.Empty;
				}
			}

			return csvTempName;
		}

		private void DataTunnelDataReceivedHandler(
			string connectionString,
			EDeviceType devType,
			DataTunnelCommon.EStatusValue status,
			DataTunnelCommon.EDataType dataType,
			C1Packet.SPacket packet)
		{
			// A reply packet, when set, replaces the device's packet. Otherwise forwardOn decides
			// whether the device's packet is passed on unchanged.
			SPacket? replySPacket = null;
			bool forwardOn = true;
			DataTunnelCommon.EStatusValue sendStatus = DataTunnelCommon.EStatusValue.DataSendFailed;

			Tuple<IxteLix.Constants.EPayloadType, object> decodeTuple = Common.Helpers.Decoder.CommandDecoder(packet);
			if(decodeTuple == null)
			{
				_logger.Error("[GRHandler][DataTunnelDataReceivedHandler] Received a unknown type {0} packet from network", packet.Payload.Header.PayloadType);
				//shouldn't happen might as well check the mud out
				return;
			}

			_logger.Info("[GRHandler][DataTunnelDataReceivedHandler] Received a {0} message from network", decodeTuple.Item1);

			if(DeviceLanguage == EDeviceLanguage.Epa)
			{
				//gr hands us this packet as a indicator of internal switching of exchange between
				//A and B libs.
				//because of the exchange lib does not understand this packet and will throw an exception
				//we intercept this packet and drop it here
				if(packet.Payload.Header.PayloadType == (byte) Constants.EPayloadType.DispatchTableRequest)
				{
					return;
				}

				_logger.Debug("[GRHandler] Received a {0} message of {1} from DataRecievedHandler attempting to translate message.", dataType, decodeTuple.Item1);

				Constants.EPayloadType payloadType = decodeTuple.Item1;
				switch(payloadType)
				{
					case Constants.EPayloadType.GetLiveValues:
						CGetLiveValues cGetLiveValues = decodeTuple.Item2 as CGetLiveValues;
						forwardOn = false;
						SPacket? tempReply = HandleLiveValuesReply(connectionString, ref sendStatus, cGetLiveValues);

						if(tempReply.HasValue)
						{
							replySPacket = tempReply;
							forwardOn = true;
						}
						break;

					case Constants.EPayloadType.GetLog:
						CGetLog cGetLog = decodeTuple.Item2 as CGetLog;
						if(cGetLog.SuccessStatus)
						{
							// The reply for the list file does not go to the caller. One CGetLog
							// request per listed log is sent instead, and each comes back here
							// with that log's name.
							if(LOG_DIR.Equals(cGetLog.Name, StringComparison.InvariantCultureIgnoreCase))
							{
								_logger.Debug("[GRHandler] Received a response to upload log_dir.txt");
								string tempDirName = CreateTempDirectory();
								string logFileName = GetFileFromGRBox(connectionString, tempDirName, cGetLog.Name);

								IEnumerable<string> logsList = ExtractFileListFromFile(tempDirName, logFileName);
								if(logsList.Count() > 0)
								{
									_logger.Warn("Asking for {0} logs", logsList.Count());
									foreach(string log in logsList)
									{
										CGetLog logGetCommand = new CGetLog();
										logGetCommand.Name = Path.GetFileName(log);
										SendToConversionDT(connectionString, EDataType.Command, logGetCommand.GetPacketData());
									}
									forwardOn = false;
								}
								else
								{
									CGetLog reply = new CGetLog();
									reply.Message = "There are no log file(s) to retrieve.";
									reply.SuccessStatus = false;
									replySPacket = reply.GetPacketData();
									forwardOn = true;
									StopWaiting();
								}

								RemoveTempDirectory(tempDirName);
								break;
							}
							else if(string.IsNullOrWhiteSpace(cGetLog.Name))
							{
								_logger.Error("Log file request failed");

								cGetLog.Message = string.Format("Request of the log file from {0} failed.", connectionString);
							}
							else
							{
								string tempDirName = CreateTempDirectory();
								string logFileName = GetFileFromGRBox(connectionString, tempDirName, cGetLog.Name);

								if(string.IsNullOrWhiteSpace(logFileName))
								{
									_logger.Error("[GRHandler] Transfer of log file {0} has failed from {1}", cGetLog.Name, connectionString);

									cGetLog.Message = string.Format("Transfer of log file {0} has failed from {1}", cGetLog.Name, connectionString);
									cGetLog.SuccessStatus = false;
									replySPacket = cGetLog.GetPacketData();
								}
								else if(HaveAccessToFile(logFileName))
								{
									CGetLog reply = new CGetLog();
									reply.Name = cGetLog.Name;
									byte[] logBytes = GRHandlerUtils.ReadBinaryFile(logFileName);
									reply.SystemLogLength = (uint) logBytes.Length;
									reply.SystemLog = logBytes;
									reply.SuccessStatus = true;
									replySPacket = reply.GetPacketData();
									_logFilesReceived--;
								}

								RemoveTempDirectory(tempDirName);
							}

							// The first log reply releases the progress dialog. Replies for the
							// remaining logs are still converted and forwarded as they arrive.
							StopWaiting();
						}
						else
						{
							_logger.Error("[GRHandler] Received Get Log command response SuccessStatus == FALSE");
							cGetLog.Message = string.Format("Request of the log file from {0} failed.", connectionString);
							StopWaiting();
						}
						break;

					case Constants.EPayloadType.GetSystemFileCmd:
						CGetSystemFileCmd cmdSysFile = decodeTuple.Item2 as CGetSystemFileCmd;
						if(cmdSysFile.SuccessStatus)
						{
							// Same two-stage fetch as logs. The reply for the list file triggers
							// one request per listed solution, and each solution reply is turned
							// into a CGetSystemFileCmd carrying the file bytes.
							if(SWCON_DIR.Equals(cmdSysFile.BinaryFilename, StringComparison.InvariantCultureIgnoreCase))
							{
								string tempDirName = CreateTempDirectory();
								string solutionFileName = GetFileFromGRBox(connectionString, tempDirName, cmdSysFile.BinaryFilename);

								IEnumerable<string> solutionList = ExtractFileListFromFile(tempDirName, solutionFileName);
								if(solutionList.Count() > 0)
								{
									foreach(string solution in solutionList)
									{
										CGetSystemFileCmd solutionGetCommand = new CGetSystemFileCmd();
										solutionGetCommand.BinaryFilename = Path.GetFileName(solution);
										SendToConversionDT(connectionString, EDataType.Command, solutionGetCommand.GetPacketData());
									}
									forwardOn = false;
								}
								else
								{
									_logger.Info("[GRHandler] There is NOT a SDF to retrieve from the stack.");
									CGetSystemFileCmd noSolutionReply = new CGetSystemFileCmd();
									noSolutionReply.SuccessStatus = false;
									noSolutionReply.Message = "NO SDF";
									replySPacket = noSolutionReply.GetPacketData();
									StopWaiting();
								}
							}
							else if(string.IsNullOrWhiteSpace(cmdSysFile.BinaryFilename))
							{
								_logger.Error("[GRHandler] Solution file request failed");

								cmdSysFile.Message = string.Format("Request of the solution file from {0} failed.", connectionString);
								StopWaiting();
							}
							else
							{
								string tempDirName = CreateTempDirectory();
								string solutionFileName = GetFileFromGRBox(connectionString, tempDirName, cmdSysFile.BinaryFilename);
								if(string.IsNullOrWhiteSpace(solutionFileName))
								{
									_logger.Error("[GRHandler] Transfer of solution file {0} has failed from {1}", cmdSysFile.BinaryFilename, connectionString);
								}
								else if(HaveAccessToFile(solutionFileName))
								{
									replySPacket = CreateSystemConfigFromFile(solutionFileName);
								}

								RemoveTempDirectory(tempDirName);
								StopWaiting();
							}
						}
						else
						{
							replySPacket = cmdSysFile.GetPacketData();
							_logger.Warn("[GRHandler] Failed to retrieve the solution file from the stack");
							StopWaiting();
						}

						break;

					case Constants.EPayloadType.SetSystemFileCmd:
						CSetSystemFileCmd cmdSetSysFile = decodeTuple.Item2 as CSetSystemFileCmd;

						if(cmdSetSysFile.SuccessStatus)
						{
							_logger.Debug("[GRHandler] Successfully sent file {0} to the stack.", cmdSetSysFile.BinaryFilename);

							// Only the reply for a .pccm file starts activation (step 4). A
							// successful SetSystemFile reply for any other file is swallowed.
							if(cmdSetSysFile.BinaryFilename.Contains(".pccm"))
							{
								_logger.Debug("[GRHandler] Received device response for SetSystemFile for {0} forwarding to comm mgr.", cmdSetSysFile.BinaryFilename);
								forwardOn = false;

								if(_pushDataContext != null)
								{
									_pushDataContext.SetSysCmdReply = cmdSetSysFile;
								}

								//Attempts to clean up the logic to allow timeout of CP response to failed activation
								//so that an update notification of the setsystem message does not cause a hang in comms manager
								//when the control points fails to activate
								PushSDF_Step4();
							}
							else
							{
								forwardOn = false;
							}
						}
						else
						{
							_logger.Error("[GRHandler] Device rejected file {0} with message: {1}", cmdSetSysFile.BinaryFilename, cmdSetSysFile.Message);

							//Failure to push solution message back to comms manager from handler
							replySPacket = PushSDF_Failure(cmdSetSysFile.BinaryFilename, string.Format("Device rejected file {0}", cmdSetSysFile.BinaryFilename));
							forwardOn = true;
						}

						break;

					case Constants.EPayloadType.FirmwareUpdate:
						bool localForward = true;
						// The firmware reply may be replaced, and forwardOn is taken from the
						// reply handler rather than from the default above.
						packet = HandleFirmwareUpdateReply(packet, out localForward);
						forwardOn = localForward;
						break;

					case Constants.EPayloadType.DeleteFiles:
						_logger.Warn("[GRHandler] Delete Files response handled and not forwarding.");
						replySPacket = HandleDeleteFileReply(decodeTuple.Item2 as CDeleteFiles);
						break;

					case Constants.EPayloadType.TransferFile:
						forwardOn = false;
						CTransferFile transferFile = decodeTuple.Item2 as CTransferFile;
						if(transferFile.SuccessStatus)
						{
							if(transferFile.FileType == (byte)  EUploadDownloadFileTypes.VBOX)
							{
								_logger.Debug("[GRHandler] Received a response to upload vboxtable.txt");
                                //Handler crashes when virtualbox created & input block
                                //pulled from GR2CameraFirmware235551 using vboxtable.txt generateed from "Box live" activation of a
                                //new configuration
                                //1) New T-Sqeuence would create a mic and source with the new tempory [local] instance id
                                //2) Box goes to "Box live" when activation completes
                                //3) GRHander gets vbox table from box and requests live_dir.txt
                                //4) Output blocks get genrated from live_dir.txt causing set log gain and latency requests to be sent to handler
                                //5) Boxes reactive state does not happen before the log gain and latency requests are sent causing the dan
                                //tangle functions find no virtualbox' and returns last virtual box causing a item out of range.
                                string tempDirName = GetConnectionDirName();
                                string rawVBoxTable = GetFileFromGRBox(connectionString, tempDirName, transferFile.Name);

                                //Convert raw vbox table
                                var liveValuesTuple = TranslateLiveValuesToSPacket(rawVBoxTable);
								if(liveValuesTuple.Item2.Count() > 0)
								{
									_logger.Info("[GRHandler] LiveValues Step 3 -- processed {0} and resulted in {1} values.", rawVBoxTable, liveValuesTuple.Item2.Count());
									if(LiveDataReceive != null)
									{
										LiveDataReceive(connectionString, devType, status, dataType, liveValuesTuple.Item2, liveValuesTuple.Item1);
									}
									else
									{
										foreach(var item in liveValuesTuple.Item2)
										{
											DataReceived_S(connectionString, devType, status, dataType, item);
										}
									}
								}
								else
								{
									_logger.Info("[GRHandler]  Connection received vbox table. There were NO live values in the file {0}", rawVBoxTable);
								}
							}
							else if(transferFile.FileType == (byte)EUploadDownloadFileTypes.Config)
							{
								_logger.Debug("[GRHandler] Successfully transferred file {0} of type {1} to the stack.",
									  transferFile.Name, (ObveBexCommon.EUploadDownloadFileTypes) transferFile.FileType);


								// Only the transfer reply whose file name equals the archive's
								// file name advances to step 3. This is the reply to the
								// notification sent in step 2. Other SDF transfer replies are only
								// logged.
								if(_pushDataContext != null && transferFile.Name == Path.GetFileName(_pushDataContext.CsvArchiveName))
								{
									PushSDF_Step3();
								}
							}
						}
						else
						{
							_logger.Warn("[GRHandler] Failed to  transferred file {0} of type {1} to the stack.",
									  transferFile.Name, (ObveBexCommon.EUploadDownloadFileTypes) transferFile.FileType);

							_logger.Error("[GRHandler] Failed to Push the file {0}.", transferFile.Name);
							replySPacket = PushSDF_Failure(transferFile.Name, transferFile.Message);
							forwardOn = true;
						}
						break;
					case Constants.EPayloadType.SetValue:
						CSetValue setValue = decodeTuple.Item2 as CSetValue;
						if(setValue == null) break;

						_logger.Info("[GRHandler] SetValue: Success {0} LocationID of {1} PropertyValueID of {2}", setValue.SuccessStatus, LocationIdHelper.LocationIDToString(setValue.LocationID), setValue.PropertyID);

						CGreenRiver gr = new CGreenRiver();
						if(gr.GRDevice.LocationID.Equals(setValue.LocationID))
						{
							if(setValue.PropertyID == CGRDevice.DeviceID_PropertyID)
							{
								// The value bytes are decoded according to PropertyTypeID, then
								// converted to int. Id and type arrive in separate replies.
								DeviceId = Convert.ToInt32(C1Packet.BytesToObject(setValue.PropertyTypeID, setValue.ValueArray));
							}
							else if(setValue.PropertyID == CGRDevice.DeviceType_PropertyID)
							{
								DeviceType = Convert.ToInt32(C1Packet.BytesToObject(setValue.PropertyTypeID, setValue.ValueArray));
							}
							// Live values are translated only once both have arrived.
							_haveDeviceIdType = DeviceId != -1 && DeviceType != -1;
						}
						break;
					case Constants.EPayloadType.RunCommand:
						CRunCommand runCmd = decodeTuple.Item2 as CRunCommand;
						replySPacket = HandleRunCommandReply(connectionString, runCmd);
						// A null reply means the run-command reply was consumed here and must not
						// be forwarded.
						if(!replySPacket.HasValue) forwardOn = false;
						break;

					case Constants.EPayloadType.DispatchTableRequest:
						forwardOn = false;
						break;
					case Constants.EPayloadType.VTableCmd:
						break;
					case Constants.EPayloadType.Connect:
						_logger.Warn("[GRHandler] Received a connection reply sending VTable request.");
                        //Handling failure from the stack where no box is attached.  Doing this
                        //will allow us to put up a dialog letting the end user know there is no payload
                        //to connect to
                        CConnect cConnect = decodeTuple.Item2 as CConnect;
                        // The vbox-table request is sent only when the connect succeeded. A failed
                        // connect reply is forwarded unchanged, so the caller can report that no
                        // box is attached.
                        if(cConnect.SuccessStatus)
                        {
                            SendVTableRequest(connectionString);
                        }
						break;
					default:
						_logger.Info("[GRHandler] Received a {0} message of {1} passing message through NOT handling.", dataType, decodeTuple.Item1);
						break;
				}
			}
			else
			{
				_logger.Info("[GRHandler] Received a {0} message of {1} passing message through NOT handling.", dataType, decodeTuple.Item1);
				forwardOn = true;
			}

			if(DataReceived_S != null)
			{
				if(replySPacket.HasValue && replySPacket.HasValue)
				{
					DataReceived_S(connectionString, devType, status, dataType, replySPacket.Value);
				}
				else if(forwardOn)
				{
					DataReceived_S(connectionString, devType, status, dataType, packet);
				}
			}
		}

		/// <summary>
		/// Returns a packet only when a live-values transaction ends, with success or failure. Null
		/// tells the caller not to forward the device's reply.
		/// </summary>
		private SPacket? HandleLiveValuesReply(string connectionString, ref EStatusValue sendStatus, CGetLiveValues getLiveValues)
		{
			SPacket? retVal = null;
			DataTunnelCommon.EStatusValue liveStatus = DataTunnelCommon.EStatusValue.Success;

			// If the status value indicates failure early out
			if(getLiveValues == null || getLiveValues.SuccessStatus == false)
			{
				_logger.Error("[GRHandler] LiveValues Step 2 -- Received Get Live Values response SuccessStatus == FALSE");
				CGetLiveValues resultResponse = new CGetLiveValues();
				resultResponse.SuccessStatus = false;
				retVal = resultResponse.GetPacketData();
			}
			else
			{
				//live values may come from multiple boxes, need to queue live value requests
				//context for filedatacontext should contain connection string
				FileDataContext lvContext = GetLiveContext();
				// Step 2 is the reply for the list file. Each listed file is requested separately,
				// and each of those replies comes back here as step 3 with the file's own name.
				if(LIVE_DIR.Equals(getLiveValues.Name, StringComparison.InvariantCultureIgnoreCase))
				{
					_logger.Debug("[GRHandler] LiveValues Step 2 -- Received List File ");
					string dnldDirName = GetFileFromGRBox(lvContext.ConnectString, lvContext.TempDirName, getLiveValues.Name);
					IEnumerable<string> liveValuesList = ExtractFileListFromFile(lvContext.TempDirName, dnldDirName);
					if(liveValuesList.Count() > 0)
					{
						foreach(string liveValuesFile in liveValuesList)
						{
							CGetLiveValues liveValuesFileReq = new CGetLiveValues();
							liveValuesFileReq.Name = Path.GetFileName(liveValuesFile);
							sendStatus = SendToConversionDT(connectionString, EDataType.Command, liveValuesFileReq.GetPacketData());
							// Pending counts as sent. Only files whose request went out are
							// recorded on the context, so a failed send does not leave the context
							// waiting for that file.
							if(sendStatus != EStatusValue.Success
							&& (byte) sendStatus != (byte) EStatusValue.MessagePending)
							{

								_logger.Error("[GRHandler] LiveValues Step 2 -- Failed to send request for file for {0}", Path.GetFileName(liveValuesFile));
							}
							else
							{
								if(lvContext != null) lvContext.AddFile(liveValuesFile);
								_logger.Debug("[GRHandler] LiveValues Step 2 -- Successfully sent GetLiveValues command for {0}", Path.GetFileName(liveValuesFile));
							}
						}

						_logger.Debug("[GRHandler] LiveValues Step 2 -- Requested {0} live values files Step 2 finished ", liveValuesList.Count());
					}
					else
					{
						// An empty list drops this request and moves on to the next queued one.
						// Only when none is left does the caller receive a failed CGetLiveValues
						// reply.
						ClearCurrentLiveContext();
						lvContext = GetLiveContext();
						if(lvContext != null)
						{
							_logger.Debug("[GRHandler] LiveValues Step 2 -- pulled another context off the queue -- processing");
							SendLiveValuesRequest(lvContext.ConnectString);
						}
						else
						{
							_logger.Debug("[GRHandler] LiveValues Step 2 -- There are no live values to retrieve.");

							CGetLiveValues resultResponse = new CGetLiveValues();
							resultResponse.SuccessStatus = false;
							retVal = resultResponse.GetPacketData();
						}
					}
				}
				else
				{
					//actual firmware A will create up to 50 live values files
					//under version numbered live value directies, we need
					//to transfer these to the handler.  Can have up to 50 diretories to visit
					_logger.Debug("[GRHandler] LiveValues Step 3 -- Received GetLiveValues for {0}", getLiveValues.Name);

					string danglesFile = string.Empty;
					danglesFile = GetFileFromGRBox(connectionString, lvContext.TempDirName, getLiveValues.Name);

					if(string.IsNullOrWhiteSpace(danglesFile))
					{
						_logger.Warn(string.Format("[GRHandler][DTDataReceivedHandler] Failed to retrieve live values file {0}", getLiveValues.Name));
					}
					else
					{
						var liveValuesTuple = TranslateLiveValuesToSPacket(danglesFile);
						if(liveValuesTuple.Item2.Count() > 0)
						{
							_logger.Info("[GRHandler] LiveValues Step 3 -- processed {0} and resulted in {1} values.", danglesFile, liveValuesTuple.Item2.Count());
							if(LiveDataReceive != null)
							{
								LiveDataReceive(connectionString, EDeviceType.Timpanogos, liveStatus, EDataType.Command, liveValuesTuple.Item2, liveValuesTuple.Item1);
							}
							else
							{
								foreach(var item in liveValuesTuple.Item2)
								{
									DataReceived_S(connectionString, EDeviceType.Timpanogos, liveStatus, EDataType.Command, item);
								}
							}
						}
						else
						{
							_logger.Info("[GRHandler] LiveValues Step 3 -- There were NO live values in the file {0}", danglesFile);
						}
					}

					// One listed file is removed per step-3 reply. When none remain, the request
					// is disposed and the next queued request is started, or the final success
					// reply is returned.
					lvContext.RemoveFile(danglesFile);

					if(lvContext.MoreToProcess)
					{
						_logger.Debug("[GRHandler] lvContext.MoreToProcess == true");
					}
					else
					{
						//check context for more work if it has more work move onto the next perform send live request
						//otherwise send success
						ClearCurrentLiveContext();
						lvContext = GetLiveContext();
						if(lvContext != null)
						{
							_logger.Debug("[GRHandler] LiveValues Step 3 -- pulled another context off the queue -- processing");
							SendLiveValuesRequest(lvContext.ConnectString);
						}
						else
						{
							_logger.Debug("[GRHandler] LiveValues Step 3 -- Received all live values sending CGetLiveValues with SuccessStatus == true");
							CGetLiveValues resultResponse = new CGetLiveValues();
							resultResponse.SuccessStatus = true;
							retVal = resultResponse.GetPacketData();
						}
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// Returns the request currently being worked on. If there is none, it takes the next one
		/// off the queue. It returns null when nothing is current and nothing is queued.
		/// </summary>
		private FileDataContext GetLiveContext()
		{
			lock(_liveValuesRequests)
			{
				if(_currLiveValuesContext != null)
				{
					return _currLiveValuesContext;
				}
				else if(_liveValuesRequests.Count() > 0)
				{
					_currLiveValuesContext = _liveValuesRequests.Dequeue();
				}
				else
				{
					_currLiveValuesContext = null;
				}
			}
			_logger.Info("[GRHandler] getting another live value request context making the count {0}", _liveValuesRequests.Count);
			return _currLiveValuesContext;
		}
		private void AddLiveContext(FileDataContext ctxt)
		{
			lock(_liveValuesRequests)
			{
				// A request is queued only when the queue is empty. With one request already
				// waiting, a further request is not stored. It only triggers another send of the
				// list request through the overload below.
				if(_liveValuesRequests.Count < 1)
				{
					_liveValuesRequests.Enqueue(ctxt);
				}
			}
			_logger.Info("[GRHandler] Adding another live value request context making the count {0}", _liveValuesRequests.Count);
		}

		private void ClearCurrentLiveContext()
		{
			lock(_currLiveValuesContext)
			{
				//the current context did have items to process so we
				//delete it now and pull off the next context
				_currLiveValuesContext.Dispose();
				_currLiveValuesContext = null;
			}
		}

		private SPacket? HandleRunCommandReply(string connectString, CRunCommand runCmd)
		{
			RunCmdType cmdType = (RunCmdType) runCmd.CommandType;

			_logger.Info("[GRHandler] Received RunCommand message of file {0} of type {1} was run {2}", runCmd.CommandName, (RunCmdType) runCmd.CommandType, runCmd.SuccessStatus);

			if(_pushDataContext != null)
			{
				// A run-command reply counts as part of the current push only if its name contains
				// the audio-config macro name or the pushed device name. ActivateConfiguration
				// sends exactly these two commands. Any other reply falls through to the general
				// handling below.
				if(runCmd.CommandName.Contains(_staticAudioConfigMacroName) || runCmd.CommandName.Contains(_pushDataContext.DeviceName))
				{
					if(!runCmd.SuccessStatus)
					{
						_logger.Error("[GRHandler] Failed to run file {0} of type {1}.", runCmd.CommandName, runCmd.CommandType);

						SPacket? failure = PushSDF_Failure(_pushDataContext.SolutionName, runCmd.Message);
						CleanupPushContext(_pushDataContext);

						return failure;
					}
					else if(_pushDataContext.FinisedRunningActiviation(runCmd.CommandName))
					{
						//NOTE: the activation timeout set in PushSDF_Step4 is cleared here.

						CleanupActivationTimeout();
						// The success packet must be built before PushSDF_Step5. Step 5 clears
						// _pushDataContext, and SolutionName comes from it.
						SPacket? retVal = PushSDF_GenerateSetSystemFileCmd(_pushDataContext.SolutionName);
						PushSDF_Step5();

						return retVal;
					}
					else
					{
						return runCmd.GetPacketData();
					}
				}
			}

			// Outside a push, a successful custom run command queues a fresh live-values request,
			// so that values changed by the command are read back.
			if(!String.IsNullOrWhiteSpace(runCmd.CommandName) && RunCmdType.Custom == cmdType)
			{
				_logger.Debug("[GRHandler] push_context is NULL {0} and command name is {1}", _pushDataContext == null, runCmd.CommandName);
				if(runCmd.SuccessStatus)
				{
					_logger.Info("[GRHandler] Queuing a request for live values caused by {0} which is {1}.", runCmd.CommandName, runCmd.CommandType);
					SendLiveValuesRequest(connectString, true);
				}
			}

			if(!runCmd.SuccessStatus)
			{
				_logger.Warn("[GRHandler] Failed to run file {0} of type {1}.", runCmd.CommandName, runCmd.CommandType);
			}
			return runCmd.GetPacketData();
		}

		private SPacket? HandleDeleteFileReply(CDeleteFiles delFiles)
		{
			if(_pushDataContext != null)
			{
				_pushDataContext.AddDeleteReplyCount((ObveBexCommon.EUploadDownloadFileTypes) delFiles.CommandType);
				// Step 2 starts only when the recorded delete requests are all answered. Until
				// then each reply is counted and null is returned. Because forwardOn is still true
				// in the caller, the original delete reply is then passed on.
				if(_pushDataContext.DirectoriesClean())
				{
					PushSDF_Step2();
				}
				else
				{
					_logger.Info("[GRHandler] Handler waiting for more delete file replies.");
				}
			}
			else
			{
				// With no push in progress, the reply becomes a failed SetSystemFile named
				// NO_CONTEXT. Listeners therefore see a push failure rather than a bare delete
				// reply.
				PushSDF_Failure("NO CONTEXT", "NO_CONTEXT");
				CleanupPushContext(_pushDataContext);
				CSetSystemFileCmd csyscmd = new CSetSystemFileCmd();
				csyscmd.BinaryFilename = "NO_CONTEXT";
				csyscmd.SuccessStatus = false;

				return csyscmd.GetPacketData();
			}

			return null;
		}

		private DataTunnelCommon.EStatusValue SendGetSystemFileRequest(string connectionString, C1Packet.SPacket data)
		{
			CGetSystemFileCmd cmdGetSysFile = new CGetSystemFileCmd();
			if(cmdGetSysFile.SetPacketData(data))
			{
				// The caller's request is rewritten to ask for the list file first. If the packet
				// cannot be parsed, it is sent unchanged.
				cmdGetSysFile.BinaryFilename = SWCON_DIR;
				data = cmdGetSysFile.GetPacketData();
			}

			DataTunnelCommon.EStatusValue sendStatus = SendToConversionDT(connectionString, EDataType.Command, data);
			switch(sendStatus)
			{
				case DataTunnelCommon.EStatusValue.Success:
				case DataTunnelCommon.EStatusValue.MessagePending:
					break;

				default:
					_logger.Error("[GRHandler] FAILED to send get system file command to {0} with error of {1}", connectionString, sendStatus.ToString());
					break;
			}

			return sendStatus;
		}

		//added to support connect to server were we want to reconnect and refresh values --- this also resets the contexts
		private DataTunnelCommon.EStatusValue SendLiveValuesRequest(string connectionString, bool AddToQ = false)
		{
			if(AddToQ)
			{
				AddLiveContext(new FileDataContext(connectionString));
			}
			return SendLiveValuesRequest(connectionString);
		}

		private DataTunnelCommon.EStatusValue SendLiveValuesRequest(string connectionString)
		{
			DataTunnelCommon.EStatusValue status = DataTunnelCommon.EStatusValue.DataSendFailed;
			CGetLiveValues getLiveValues = new CGetLiveValues();
			getLiveValues.Name = LIVE_DIR;
			C1Packet.SPacket data = getLiveValues.GetPacketData();

			status = SendToConversionDT(connectionString, EDataType.Command, data);
			switch(status)
			{
				case DataTunnelCommon.EStatusValue.Success:
				case DataTunnelCommon.EStatusValue.MessagePending:
					break;

				default:
					_logger.Error("[GRHandler] FAILED to send get live values command to {0} with error of {1}", connectionString, status.ToString());
					break;
			}

			return status;
		}

		public void RequestDanteNameSpace(string connectionString)
		{
			DataTunnelCommon.EStatusValue status = DataTunnelCommon.EStatusValue.DataSendFailed;
			var transferFileCmd = new CTransferFile();
			// The vbox-table file type is used on purpose. The reply then takes the vboxtable
			// branch of the receive handler, which fetches the file by its name and translates it.
			// There it is recognised as Dante labels by name.
			transferFileCmd.FileType = (byte)EUploadDownloadFileTypes.VBOX;
			transferFileCmd.ToDevice = false;
			transferFileCmd.Name = "DanteLabels.txt";
			C1Packet.SPacket data = transferFileCmd.GetPacketData();

			status = SendToConversionDT(connectionString, EDataType.Command, data);
			switch(status)
			{
				case DataTunnelCommon.EStatusValue.Success:
				case DataTunnelCommon.EStatusValue.MessagePending:
					break;

				default:
					_logger.Error("[GRHandler] FAILED to send request for Dante names command to {0} with error of {1}", connectionString, status.ToString());
					break;
			}
		}

		private bool SendFirmwareUpdateCmd(string connectionString, C1Packet.SPacket data)
		{
			//ConnectionString is <device IP address>: <port number> for now I will keep the same of equating the IP address
			//to the device machine name
			string tftpServerHostName = connectionString.Split(':')[0];

			DataTunnelCommon.EStatusValue sendStatus = DataTunnelCommon.EStatusValue.DataSendFailed;

			CFirmwareUpdate cmd = new CFirmwareUpdate();
			if(cmd.SetPacketData(data))
			{

				string firmwareTgz = System.IO.Path.Combine(CreateTempDirectory(), cmd.Name);
				GRHandlerUtils.WriteBinaryFile(firmwareTgz, cmd.Firmware, cmd.FirmwareLength);

				IFileTransferError tftpError = null;
				IFileTransfer transferTool = null;
				if(_usingFTP && _handlerCredentails != null)
				{
					transferTool = new FileTransfer.FileTransfer(_handlerCredentails);
				}
				else
				{
					transferTool = new FileTransfer.FileTransfer();
				}

                //use the converted tar.gz from solution sent as the firmware transfer to GR
				if(File.Exists(firmwareTgz))
				{
					tftpError = transferTool.Put(tftpServerHostName, firmwareTgz);
				}
				transferTool.Dispose();
				transferTool = null;

				//execute sequence
				if(tftpError != null)
				{
					_logger.Error("[GRHandler] {0}", tftpError.ToString());
					return false;
				}
				else
				{
					//fake out the box to look like it has received the firmware
					CFirmwareUpdate fwCmd = new CFirmwareUpdate();
					fwCmd.Name = cmd.Name;
					fwCmd.FirmwareLength = 16;
					byte[] newArray = new byte[16];
					fwCmd.Firmware = newArray;

					data = fwCmd.GetPacketData();

					sendStatus = SendToConversionDT(connectionString, EDataType.Command, data);

					switch(sendStatus)
					{
						case DataTunnelCommon.EStatusValue.Success:
						case DataTunnelCommon.EStatusValue.MessagePending:
							break;

						default:
							_logger.Error("[GRHandler] FAILED to send firmware update command to {0} with error of {1}", connectionString, sendStatus.ToString());
							return false;
					}
					//set back to false, we are not in ok receive state for firmware updates
					_receivedFURestReq = false;
				}
			}

			return true;
		}

		private bool SendGetLogCommand(string connectionString, C1Packet.SPacket data)
		{
			DataTunnelCommon.EStatusValue sendStatus = DataTunnelCommon.EStatusValue.DataSendFailed;

			CGetLog cmdLog = new CGetLog();
			if(cmdLog.SetPacketData(data))
			{
				// Rewritten to ask for the log list file first. If the packet cannot be parsed,
				// nothing is sent.
				cmdLog.Name = LOG_DIR;
				data = cmdLog.GetPacketData();
			}
			else
			{
				_logger.Error("[GRHandler] CGetLog.SetPacketData failed.");
				return false;
			}

			sendStatus = SendToConversionDT(connectionString, EDataType.Command, data);
			switch(sendStatus)
			{
				case DataTunnelCommon.EStatusValue.Success:
				case DataTunnelCommon.EStatusValue.MessagePending:
					return true;

				default:
					_logger.Error("[GRHandler] FAILED to send get log command to {0} with error of {1}", connectionString, sendStatus.ToString());
					return false;
			}
		}

		private SPacket HandleFirmwareUpdateReply(SPacket packet, out bool forwardOn)
		{
			_logger.Debug("[GRHandler] Firmware reply");
			forwardOn = true;
			CFirmwareUpdate cmdFwUpdate = new CFirmwareUpdate();
			if(cmdFwUpdate.SetPacketData(packet))
			{
				// A "DOWNLOAD Starting" reply is dropped and does not release the progress dialog.
				// Every other parsed reply is forwarded and releases it.
				if(cmdFwUpdate.Name.Contains("DOWNLOAD Starting"))
				{
					//I think we need to ignore this because this is not useful to our interface.  Secondly, the elephant in the room that
					//causes problems with comms is that it does not have the logic to hanlde small messages coming back from the network
					//without large payload.  I would rather keep the code in-house for no dependencies on code in the stack.
					_logger.Debug("Ignore Start message as this is useless to us.");
					forwardOn = false;
				}
				else
				{
					//kind of midway in the process, but if we are here we know that the update worked for uploading
					//to the target box.  lets keep track of it, but lets not forward it on to the next level
					if(cmdFwUpdate.SuccessStatus && !this._receivedFURestReq)
					{
						_receivedFURestReq = true;
						_logger.Info("[GRHandler] Firmware update success.");
					}
					else if(!cmdFwUpdate.SuccessStatus)
					{
						_logger.Error("[GRHandler] Firmware update failed: {0}", cmdFwUpdate.Message);
					}

					StopWaiting();
				}
			}
			else
			{
				_logger.Error("[GRHandler] Received FirmwareUpload reply, SetPacketData failed");
				StopWaiting();
			}

			_receivedFURestReq = false;

			return packet;
		}

        /// <summary>
        /// Returns the kind of file recognised and the translated packets. Whenever the converter's
        /// code is not NoError, including when device id and type were never received (the code
        /// starts out as an error), it returns no packets.
        /// </summary>
        private Tuple<LiveValuesType, IEnumerable<SPacket>> TranslateLiveValuesToSPacket(string valuesFileName)
        {
            //VBOX information sent after each activation
            //this is being used as class member functions because it is
            //difficult to pass information.  May revisit when clean
            //class member?
            LiveValuesType valname = LiveValuesType.None;
            string endpointFile = null;
            string matrixFile = null;
            string vboxTableFile = null;
            string boxLvFile = null;
            string danteLabelsFile = null;
            RoomRConverter.EErrorCodes codes = RoomRConverter.EErrorCodes.InvalidLiveValueSourceDevice;
            List<SPacket> retVal = new List<SPacket>();

            if(!HaveAccessToFile(valuesFileName))
            {
                return new Tuple<LiveValuesType, IEnumerable<SPacket>>(LiveValuesType.None, retVal);
            }

            // The tests run on the whole path, not just the file name, and the first match wins. A
            // name containing both "matrix" and "endpoint" is treated as a matrix file.
            if(valuesFileName.Contains("matrix"))
            {
                matrixFile = valuesFileName;
                valname = LiveValuesType.MatrixValues;
            }
            else if(valuesFileName.Contains("endpoint"))
            {
                endpointFile = valuesFileName;
                valname = LiveValuesType.ChannelPropertiesValues;
            }
            else if(valuesFileName.Contains("vboxtable.txt"))
            {
                vboxTableFile = valuesFileName;
                valname = LiveValuesType.VTableValues;
            }
            else if(valuesFileName.Contains("boxLV"))
            {
                boxLvFile = valuesFileName;
                valname = LiveValuesType.DeviceValues;
            }
            else if(valuesFileName.Contains("DanteLabels.txt"))
            {
                danteLabelsFile = valuesFileName;
                valname = LiveValuesType.DanteNameLabels;
            }

            try
            {
                if(_haveDeviceIdType)
                {
                    // Exactly one of the five file arguments is non-null, selected above. If none
                    // matched, all five are null.
                    if(RoomRConverter.ConvertLiveValues((byte)DeviceType, (byte)DeviceId, endpointFile, matrixFile, boxLvFile, vboxTableFile, danteLabelsFile, out retVal, out codes))
                    {
                        _logger.Info("ConvertLiveValues completed Successfully.");
                    }
                    else
                    {
                        _logger.Info(string.Format("ConvertLiveValues completed FAILED. Error: {0}", codes));
                    }
                }
                else
                {
                    _logger.Error("[GRHandler] Cannot Translate live values with no device id and type.");
                }
            }
            catch(System.IndexOutOfRangeException ie)
            {
                _logger.Error(ie.ToString());
                retVal.Clear();
            }

            if(codes == (byte)QuaneTia.RoomRConverter.EErrorCodes.NoError)
            {
                return new Tuple<LiveValuesType, IEnumerable<SPacket>>(valname, retVal);
            }
            else
            {
                _logger.Error("[GRHandler] Failed to translate live values from {0} caused by {1}", valuesFileName, codes);
                return new Tuple<LiveValuesType, IEnumerable<SPacket>>(LiveValuesType.None, new List<SPacket>());
            }
        }

		/// <summary>
		/// Device id and type are requested before the vbox table. If the replies come back in that
		/// order, both values are stored by the SetValue branch before the table is translated, and
		/// translation gives no packets without them.
		/// </summary>
		private void SendVTableRequest(string connectionString)
		{
            //Check for boxed connected before sending sending VTable
            //request that has data
			CGreenRiver cGR = new CGreenRiver();
			CGetValue cGetValue = new CGetValue();
			cGetValue.LocationID = cGR.GRDevice.LocationID;
			cGetValue.PropertyID = CGRDevice.DeviceID_PropertyID;
			SendToConversionDT(connectionString, EDataType.Command, cGetValue.GetPacketData());

			cGetValue = new CGetValue();
			cGetValue.LocationID = cGR.GRDevice.LocationID;
			cGetValue.PropertyID = CGRDevice.DeviceType_PropertyID;
			SendToConversionDT(connectionString, EDataType.Command, cGetValue.GetPacketData());

			CTransferFile vTableTx = new CTransferFile();
			vTableTx.ToDevice = false;
			vTableTx.FileType = (byte) EUploadDownloadFileTypes.VBOX;
			vTableTx.Name = "vboxtable.txt";

			// This goes through SendCommandToDevice_S rather than straight to the tunnel. A
			// TransferFile payload is not handled there, so it is passed through.
			SendCommandToDevice_S(connectionString, EDataType.Command, vTableTx.GetPacketData());
		}

		private void SetDeviceIDAndType(bool haveInfo, int deviceId, int deviceType)
		{
			lock(this)
			{
				_haveDeviceIdType = haveInfo;
				DeviceId = deviceId;
				DeviceType = deviceType;
			}
			_logger.Debug("[GRHandler] SetDeviceIDAndType {0} {1} {2}", haveInfo, deviceId, deviceType);
		}

		private void ClearDeviceIDandType()
		{
			SetDeviceIDAndType(false, -1, -1);
		}

		private DataTunnelCommon.EStatusValue SendToConversionDT(string connectionString, DataTunnelCommon.EDataType dataType, SPacket data)
		{
			// Pass through the other
			if(_conversionDT != null)
			{
				_logger.Info("Sending msg of {0} to {1}", (IxteLix.Constants.EPayloadType) data.Payload.Header.PayloadType, connectionString);
				return _conversionDT.SendCommandToDevice_S(connectionString, dataType, data);
			}
			else
			{
				return DataTunnelCommon.EStatusValue.DataSendFailed;
			}
		}

		private void HandleDisconnectEvent(string message)
		{
			// A disconnect during a push runs step 5 to clear the context and release the waiting
			// dialog. Otherwise the dialog and the context would wait for replies that can no
			// longer arrive.
			if(_pushDataContext != null)
			{
				PushSDF_Step5();
			}

			if(_deviceLang == ConversionLocator.EDeviceLanguage.Epa)
			{
				ClearDeviceIDandType();
				if(_meterManager != null)
				{
					_meterManager.StopAll();
				}
			}

			if(DeviceDisconnected_S != null)
			{
				DeviceDisconnected_S(message);
			}
		}

		/// <summary>
		/// Only the first call after a request has made the event has any effect. The event is
		/// cleared, so later calls from other reply paths do nothing.
		/// </summary>
		private void StopWaiting()
		{
			if(_autoEvent != null)
			{
				_autoEvent.Set();
				_autoEvent = null;
			}
		}

		private void WaitForRelease()
		{
			// A null event means StopWaiting has already released this wait.
			AutoResetEvent autoEvent = _autoEvent;
			if(autoEvent != null) autoEvent.WaitOne();
		}



		private void ReportProgress(uint progress)
		{
			if(_progressObserver != null)
			{
				_progressObserver.Report(progress);
			}
		}

		#endregion

		#region File handling

		private bool HaveAccessToFile(string fileToTest)
		{
			if(String.IsNullOrWhiteSpace(fileToTest))
			{
				return false;
			}

			//like to retry/pause for waiting to download to complete because does elapse too much time before readpacketFromFile attemps to read print
			//[GRHandler] Unable to read packet from file c://2015-01-27-16-27-enc.dante2device.syslog.txt caused by Data length 0 is less than 36
			FileStream fileStream = null;

			// 20 attempts with a 1-second sleep after each failure except the last, so at most
			// about 19 seconds of waiting. A missing file raises FileNotFoundException, an
			// IOException, so it is retried the same way.
			int retry = 20;
			bool haveFileAccess = false;
			do
			{
				try
				{
					retry--;
					_logger.Debug("retry is {0}", retry);
					// FileMode.Open alone asks for read/write access and allows only read sharing.
					// It therefore fails while another handle still has the file open for writing,
					// such as a transfer that has not finished.
					fileStream = new FileStream(fileToTest, FileMode.Open);
					haveFileAccess = true;
				}
				catch(IOException)
				{
					if(retry < 1)
					{
						_logger.Debug("Retries exhausted. Did not read from {0}", fileToTest);
						break;
					}

					_logger.Debug("Can't access file. Sleep then try again.");
					Thread.Sleep(1000);
				}
				catch(Exception ex)
				{
					if(retry < 1)
					{
						_logger.Debug("Retries exhausted. Did not read from {0}", fileToTest);
						break;
					}

					Thread.Sleep(1000);
					_logger.Debug(ex.ToString());
				}
			}
			while(!haveFileAccess);

			if(fileStream != null)
			{
				fileStream.Dispose();
			}

			return haveFileAccess;
		}

		/// <summary>
		/// An unreadable file still yields a reply, marked as failed.
		/// </summary>
		private SPacket? CreateSystemConfigFromFile(string solutionFileName)
		{
			CGetSystemFileCmd cfg = new CGetSystemFileCmd();
			byte[] sdfByteArray = GRHandlerUtils.ReadBinaryFile(solutionFileName);
			if(sdfByteArray != null)
			{
				cfg.BinaryFilename = Path.GetFileName(solutionFileName);
				cfg.SystemFileLength = (uint) sdfByteArray.Length;
				cfg.SystemFile = sdfByteArray;
				cfg.SuccessStatus = true;
				cfg.Message = string.Empty;
			}
			else
			{
				cfg.SuccessStatus = false;
				cfg.Message = "no sdf";
			}
			return cfg.GetPacketData();
		}

		/// <summary>
		/// Returns the local path of the fetched file, or empty when the name is blank, resolves
		/// outside pathName, or the transfer reports an error.
		/// </summary>
		private string GetFileFromGRBox(string connectionString, string pathName, string fileName)
		{
			if(String.IsNullOrWhiteSpace(fileName))
			{
				return string.Empty;
			}
			//ConnectionString is <device IP address>: <port number> for now I will keep the same of equating the IP address
			//to the device machine name
			string tftpServerHostName = connectionString.Split(':')[0];
			string filePath = Path.Combine(pathName, fileName);
			if(String.IsNullOrWhiteSpace(filePath))
			{
				_logger.Error("[FileTransfer] -- fullFileName empty, pathName {0} filename {1}", pathName, fileName);
			}

			// A device-supplied name with ".." segments or a rooted path resolves outside the temp
			// folder and is refused with an empty result.
			if(!IsPathInsideDirectory(pathName, filePath))
			{
				_logger.Error("[FileTransfer] -- file name {0} resolves outside of {1}", fileName, pathName);
				return string.Empty;
			}

			try
			{
				IFileTransfer transferTool = null;
				if(_usingFTP && _handlerCredentails != null)
				{
					transferTool = new FileTransfer.FileTransfer(_handlerCredentails);
				}
				else
				{
					transferTool = new FileTransfer.FileTransfer();
				}
				IFileTransferError retrievalError = transferTool.Get(tftpServerHostName, filePath);
				transferTool.Dispose();
				transferTool = null;

				if(retrievalError != null)
				{
					_logger.Error("Retrieving a file from device FAILED due to exception:\n {0}", retrievalError.ToString());
					filePath = string.Empty;
				}
			}
			catch(Exception ex)
			{
				_logger.Error("Retrieving a file from device FAILED due to exception:\n {0}", ex.ToString());
			}
			return filePath;
		}

		private static bool IsPathInsideDirectory(string baseDir, string candidate)
		{
			try
			{
				// An empty base directory stands for the current directory. Any path that cannot
				// be resolved counts as outside.
				string basePath = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
				if(!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
				{
					basePath += Path.DirectorySeparatorChar;
				}
				string fullPath = Path.GetFullPath(candidate);
				// The trailing separator stops a sibling folder from passing the prefix test. For
				// example, a base of "tmp\abc" would otherwise accept "tmp\abc2\x". Matching
				// ignores case, like Windows paths.
				return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
			}
			catch(Exception)
			{
				return false;
			}
		}

		private IEnumerable<string> ExtractFileListFromFile(string pathName, string listFile)
		{
			List<string> retVal = new List<string>();
			IEnumerable<string> linesOfText = null;
			if(HaveAccessToFile(listFile))
			{
				// A list file that is missing or still locked gives an empty list, which callers
				// treat as "nothing to fetch".
				linesOfText = File.ReadAllLines(listFile, Encoding.UTF8);
			}

			if(linesOfText != null && linesOfText.Count() > 0)
			{
				foreach(string absoluteFile in linesOfText)
				{
					// Each line is "name,other fields". Only the first field is kept, trimmed and
					// joined to pathName. For example, "live_a.txt, 12" becomes
					// pathName\live_a.txt. Blank lines are skipped.
					string[] results = absoluteFile.Split(',');
					if(results.Count() >= 1)
					{
						//result[0] is the relative file name in the stack
						string result = results[0];
						if(!String.IsNullOrWhiteSpace(result) && result.Length > 0)
						{
							string fullFileOrDirName = Path.Combine(pathName, result.Trim());
							retVal.Add(fullFileOrDirName);
						}
					}
				}
			}
			return retVal;
		}

		private string ConvertFileToCSV(string connectionString, string sdfFileName, ref RoomRConverter.EErrorCodes errorCodes)
		{
			//the temp directory was accumulating a huge amount of sdf files.  There is no need to convert the entire
			//solution file to TAR.GZ.  Just convert the CSVs.
			string csvFilesTempName = ConvertSolutionToCSV(sdfFileName, ref errorCodes);

			// Any non-zero converter code is treated as failure, even when a folder path came
			// back.
			if(String.IsNullOrWhiteSpace(csvFilesTempName) || errorCodes != 0)
			{
				_logger.Error("[GRHandler][PUSHSDF][ConvertFileToCSV] Failed to convert solution to a set of CSV Files because {0}", errorCodes);
				return string.Empty;
			}

			// The archive is named after the solution file without its extension.
			Tuple<string, GRHandlerReturnCodes> csvTgzChk = GRHandlerUtils.CompressTranslatedFiles(Path.GetFileNameWithoutExtension(sdfFileName), csvFilesTempName);
			if(csvTgzChk.Item2 != GRHandlerReturnCodes.NoError)
			{
				_logger.Error("Failed to create tar.gz file");
				return string.Empty;
			}

			return csvTgzChk.Item1;
		}

		private bool TFTPSingleFile(string connectionString, string fileToTransfer)
		{
			bool retVal = true;

            //make more concrete comparison between the file being sent and it received.
			var md5 = MD5.Create();

			_logger.Debug("[GRHandler][PushSDF][TFTPSingleFile] download The file {0} has a md5sum of {1}",
				fileToTransfer, BitConverter.ToString(GRHandlerUtils.ComputeMD5Sum(fileToTransfer)));

			try
			{
				//ConnectionString is <device IP address>: <port number> for now I will keep the same of equating the IP address
				//to the device machine name
				string tftpServerHostName = connectionString.Split(':')[0];

				IFileTransferError tftpError = null;
				IFileTransfer transferTool = null;
				if(_usingFTP && _handlerCredentails != null)
				{
					transferTool = new FileTransfer.FileTransfer(_handlerCredentails);
				}
				else
				{
					transferTool = new FileTransfer.FileTransfer();
				}

				tftpError = transferTool.Put(tftpServerHostName, fileToTransfer);
				transferTool.Dispose();
				transferTool = null;

				if(tftpError != null)
				{
					_logger.Error("[GRHandler] {0}", tftpError.ToString());
					return false;
				}
			}
			catch(Exception ex)
			{
				_logger.Error("[GRHandler][PUSHSDF][ConvertFileToCSV][SendCSVFiles][TFTPSingleFile] Failed to transfer file {0} caused by {1}", Path.GetFileName(fileToTransfer), ex.ToString());
				retVal = false;
			}
			return retVal;
		}

		//needs access to the connection
		public bool SendFilePushNotification(
			string connectionString,
			string name,
			ObveBexCommon.EUploadDownloadFileTypes fileType
		)
		{
            //SetFile notification is not correct for Firmware
			//The device has something set-up as it transitions from ::conntention a new cmd is sent
			//as it goes to operation.  This has to do with using the right TFTP Credentials for
			//firmware download.  Secondly, the firmware can be for the Nav8/Headend and will not be
			//in /pushStaging/[device]/[Type]/firmware.tgz.  I stil have not researched the location
			CTransferFile transferCmd = new CTransferFile();
			transferCmd.FileType = (byte) fileType;

			transferCmd.Name = name;
			transferCmd.ToDevice = true;
			SPacket packet = transferCmd.GetPacketData();

			DataTunnelCommon.EStatusValue status = DataTunnelCommon.EStatusValue.EStatusValueUnexpected;

			//The massaging is now in the device, we simply need to revert back to
			//the sending the packet to the device.

			status = SendToConversionDT(connectionString, EDataType.Command, packet);
			switch(status)
			{
				case DataTunnelCommon.EStatusValue.Success:
				case DataTunnelCommon.EStatusValue.MessagePending:
					break;

				default:
					_logger.Debug("[GRHandler] Failed to notify {1} of file {0}", name, connectionString);
					break;
			}

			// Ok, tested by its byte value, and Pending both count as delivered.
			return status == 0 || status == EStatusValue.MessagePending;
		}

		#endregion

		#region Push Solution File Implementation

		/// <summary>
		/// Push sequence, each step triggered by a device reply. Step 1 (worker thread) extracts
		/// the solution, converts it to a CSV archive and asks the device to delete three file
		/// types. Each delete reply goes to HandleDeleteFileReply, which runs step 2 once all are
		/// in. Step 2 sends the archive. The transfer reply for the archive runs step 3, which
		/// sends the solution file. The .pccm SetSystemFile reply runs step 4, which activates.
		/// Run-command replies finish the push in step 5.
		/// </summary>
		private DataTunnelCommon.EStatusValue PushSDF_Step1(string connectionString, SPacket data)
		{
			_logger.Debug("[GRHandler][PushSDF] Starting PushSDF");

			//handle multiple pushes being stalled in the handler causing comms manager to return
			//status bar hangs and inability to cancel.  Setup a push data context, create the temp directories etc,
			//These temp directories need to be created in the application space
			_pushDataContext = null;
			// Any earlier push context is dropped here. Replies that still arrive for an older
			// push then find no context, or the new one, and cannot resume the old push's steps.
			DataTunnelCommon.EStatusValue retVal = DataTunnelCommon.EStatusValue.Success;

			string tempDirName = CreateTempDirectory();
			Tuple<GRHandlerReturnCodes, string, string> extractTuple = ExtractSolutionFileFromCommand(data, tempDirName);

			if(extractTuple.Item1 == GRHandlerReturnCodes.NoError)
			{
				string solutionFile = extractTuple.Item2;
				RoomRConverter.EErrorCodes eRoomRConverter = QuaneTia.RoomRConverter.EErrorCodes.NoError;
				string tgzPathFileName = ConvertFileToCSV(connectionString, solutionFile, ref eRoomRConverter);
				if(!String.IsNullOrWhiteSpace(tgzPathFileName))
				{
					//successful transaltion of the file
					if(eRoomRConverter == QuaneTia.RoomRConverter.EErrorCodes.NoError)
					{
						//we need to attack the solution file to the push data context to remain thread
						//safe
						_pushDataContext = new PushDataContext(connectionString, extractTuple.Item3, solutionFile, tgzPathFileName);
						GRHandlerReturnCodes remoteDirCleanupChk = CleanDeviceDirectories(connectionString);
						if(remoteDirCleanupChk == GRHandlerReturnCodes.NoError)
						{
							_pushDataContext.HaveNotEntered(1);
						}
						else
						{
							_logger.Error("[GRHandler][PushSDF] FAILED to send commands to clean device directories.", eRoomRConverter.ToString());
							SPacket? failure = PushSDF_Failure(Path.GetFileName(extractTuple.Item2), remoteDirCleanupChk.ToString());
							DataReceived_S(connectionString, EDeviceType.Timpanogos, DataTunnelCommon.EStatusValue.DataSendFailed, EDataType.Command, failure.Value);
							return DataTunnelCommon.EStatusValue.DataSendFailed;
						}
					}
					else
					{
						//Error handling for conversion
						_logger.Error("[GRHandler][PushSDF] FAILED to convert solution file to CSV. Cause: {0}", eRoomRConverter.ToString());
						SPacket? eTranslationFailed = PushSDF_Failure(Path.GetFileName(extractTuple.Item2), eRoomRConverter.ToString());
						DataReceived_S(connectionString, EDeviceType.Timpanogos, DataTunnelCommon.EStatusValue.DataSendFailed, EDataType.Command, eTranslationFailed.Value);
						retVal = DataTunnelCommon.EStatusValue.DataSendFailed;
						StopWaiting();
					}
				}
				else
				{
					_logger.Error("[GRHandler][PushSDF] FAILED to convert solution file to CSV. Cause: no solution file to translate.");
					SPacket? eTranslationFailed = PushSDF_Failure(Path.GetFileName(extractTuple.Item2), "No solution file to translate.");
					DataReceived_S(connectionString, EDeviceType.Timpanogos, DataTunnelCommon.EStatusValue.DataSendFailed, EDataType.Command, eTranslationFailed.Value);
					retVal = DataTunnelCommon.EStatusValue.DataSendFailed;
					StopWaiting();
				}
			}
			else
			{
				_logger.Error("[GRHandler][PushSDF] error getting the solution file extracted from the command status is {0}", retVal);
				SPacket? eNoData = PushSDF_Failure(string.Empty, "No data in command");
				DataReceived_S(connectionString, EDeviceType.Timpanogos, DataTunnelCommon.EStatusValue.DataSendFailed, EDataType.Command, eNoData.Value);
				retVal = DataTunnelCommon.EStatusValue.DataSendFailed;
			}

			_logger.Debug("[GRHandler][PushSDF] returning from PUSHSDF status is {0}", retVal);
			return retVal;
		}

		private void PushSDF_Step2()
		{
			_logger.Debug("[GRHandler] Entering PushSDF_Step2");

			DataTunnelCommon.EStatusValue status = DataTunnelCommon.EStatusValue.Success;

			if(_pushDataContext != null)
			{
				if(_pushDataContext.HaveNotEntered(2))
				{
					// The archive goes out by file transfer first. The device is notified only
					// after the transfer succeeded. That notification's reply is what triggers
					// step 3.
					if(!TFTPSingleFile(_pushDataContext.ConnectString, _pushDataContext.CsvArchiveName))
					{
						//allow tightfloat on the tgz file before sending
						_logger.Error("[GRHandler][PushSDF] FAILED to TFTP transfer {0} to {1}", _pushDataContext.CsvArchiveName, _pushDataContext.ConnectString);
						status = DataTunnelCommon.EStatusValue.DataSendFailed;
					}
					else if(!SendFilePushNotification(_pushDataContext.ConnectString, Path.GetFileName(_pushDataContext.CsvArchiveName), ObveBexCommon.EUploadDownloadFileTypes.Config))
					{
						status = DataTunnelCommon.EStatusValue.DataSendFailed;
						_logger.Error("[GRHandler][PushSDF] FAILED to send SetSystemFileCmd to {0} with error of {1}", _pushDataContext.ConnectString, status.ToString());
					}

					if(status != DataTunnelCommon.EStatusValue.Success)
					{
						PushSDF_StepFailed(_pushDataContext.CsvArchiveName);
					}
				}
			}

			_logger.Debug("[GRHandler] Exiting PushSDF_Step2");
		}

		private void PushSDF_Step3()
		{
			_logger.Debug("[GRHandler] Entering PushSDF_Step3");

			DataTunnelCommon.EStatusValue status = DataTunnelCommon.EStatusValue.Success;
			if(_pushDataContext != null)
			{
				if(_pushDataContext.HaveNotEntered(3))
				{
					if(!TFTPSingleFile(_pushDataContext.ConnectString, _pushDataContext.SolutionName))
					{
						_logger.Error("[GRHandler][PushSDF] FAILED to TFTP transfer {0} to {1}", _pushDataContext.SolutionName, _pushDataContext.ConnectString);
						status = DataTunnelCommon.EStatusValue.DataSendFailed;
					}
					else if(!SendFilePushNotification(_pushDataContext.ConnectString, Path.GetFileName(_pushDataContext.SolutionName), ObveBexCommon.EUploadDownloadFileTypes.Software))
					{
						status = DataTunnelCommon.EStatusValue.DataSendFailed;
						_logger.Error("[GRHandler][PushSDF] FAILED to send {0} to {01} with error of {2}", _pushDataContext.SolutionName, _pushDataContext.ConnectString, status.ToString());
					}

					if(status != DataTunnelCommon.EStatusValue.Success)
					{
						PushSDF_StepFailed(_pushDataContext.SolutionName);
					}
				}
			}

			_logger.Debug("[GRHandler] Exiting PushSDF_Step3");
		}

		/// <summary>
		/// A failed step 2 or 3 ends the push as a failed step 1 does: listeners get a failed
		/// SetSystemFile reply, the dialog is released, and the context is cleared.
		/// </summary>
		private void PushSDF_StepFailed(string fileName)
		{
			string connectionString = _pushDataContext.ConnectString;
			SPacket failure = PushSDF_Failure(Path.GetFileName(_pushDataContext.SolutionName), string.Format("Failed to send {0}", Path.GetFileName(fileName)));
			CleanupPushContext(_pushDataContext);
			DataReceived_S(connectionString, EDeviceType.Timpanogos, DataTunnelCommon.EStatusValue.DataSendFailed, EDataType.Command, failure);
		}

		private void PushSDF_Step4()
		{
			_logger.Debug("[GRHandler] Entering PushSDF_Step4");

			//We need some form of timeout here to allow us to drop out of the transaction with a failure message
			//being delivered to comms manager to finish the whole thing and finish up the transation caused by a failure to activate
			//Token alert this s the true proper approach to things.
			DataTunnelCommon.EStatusValue status = DataTunnelCommon.EStatusValue.Success;
			if(_pushDataContext != null)
			{
				if(_pushDataContext.HaveNotEntered(4))
				{
					SetupActiviationTimeout();
					_logger.Debug("[GRHandler][PushSDF] Sending Activate Configuration");
					status = ActivateConfiguration(_pushDataContext.ConnectString, _pushDataContext.DeviceName);
					_logger.Debug("[GRHandler][PushSDF] status of send is {0}", status);
				}
			}

			_logger.Debug("[GRHandler] Exiting PushSDF_Step4");
		}

		private void SetupActiviationTimeout()
		{
			// 4 * 60 * 1000 = 240000 ms. A new timer is created on every activation.
			// CleanupActivationTimeout stops and disposes whichever timer this field holds at that
			// moment.
			_operationTimer = new System.Timers.Timer(ACTIVATION_TIMEOUT);
			_operationTimer.Elapsed += OnTimedEvent;
			_operationTimer.Start();
		}
		private void CleanupActivationTimeout()
		{
			_operationTimer.Stop();
			_operationTimer.Dispose();
		}
		private void OnTimedEvent(object sender, ElapsedEventArgs e)
		{
			//execute timeout clean up, activation of the
			if(_pushDataContext != null && !_pushDataContext.FinisedRunningActiviation(string.Empty))
			{
				CleanupActivationTimeout();
				_logger.Error("ACTIVATION TIMEOUT ELAPSED ---- stopping activation of configuration.");
				SPacket? eNoData = PushSDF_Failure(_pushDataContext.SolutionName, "Configuration activation timeout elapsed");
				string connectionString = _pushDataContext.ConnectString;
				CleanupPushContext(_pushDataContext);
				// The failure packet is fed through the receive handler as if the device had sent
				// it. It lands in the failed SetSystemFile branch there, so listeners get the same
				// kind of failure reply as a device rejection. The connection string is copied
				// first because CleanupPushContext sets the context to null.
				DataTunnelDataReceivedHandler(connectionString, EDeviceType.Timpanogos, EStatusValue.Success, EDataType.Command, eNoData.Value);
			}
		}

		private void PushSDF_Step5()
		{
			if(_pushDataContext != null)
			{
				if(_pushDataContext.HaveNotEntered(5))
				{
					_logger.Debug("[GRHandler] Entering PushSDF_Step5");

					SendVTableRequest(_pushDataContext.ConnectString);

					CleanupPushContext(_pushDataContext);
				}
			}
		}

		/// <summary>
		/// Stops the activation timeout, removes the push's temp folder, releases the dialog and
		/// clears the context. Later replies for this push then take the no-context paths.
		/// </summary>
		private void CleanupPushContext(PushDataContext context)
		{
			_logger.Debug("[GRHandler] CleanupPushContext");
			if(_pushDataContext != null)
			{
				// A push that ends in activation, failed or disconnected, must not leave its
				// timeout running to fail a later push.
				if(_operationTimer != null) CleanupActivationTimeout();
				RemoveTempDirectory(_pushDataContext.TempDirName);
				StopWaiting();
				_logger.Debug("[GRHandler][PushSDF] Stop progress spinner");

				//Handler will get a busy state if no partner notified of push end
				//the solution here is to clear out the contents of the push_context.
				//handle multiple pushes being stalled in the handler causing comms manager to return
				//status bar hangs and inability to cancel.
				_pushDataContext = null;
				_logger.Debug("[GRHandler] Exiting PushSDF_Step5");
			}
		}

		/// <summary>
		/// Also releases the waiting progress dialog, so every failure path ends the wait.
		/// </summary>
		private SPacket PushSDF_Failure(string pccmName, string error)
		{
			_logger.Error("[GRHandler] Failed to Push the file {0} to the stack with error of '{1}'", pccmName, error);
			CSetSystemFileCmd pccmFailureMsg = new CSetSystemFileCmd();
			pccmFailureMsg.BinaryFilename = pccmName;
			pccmFailureMsg.Message = error;
			pccmFailureMsg.SuccessStatus = false;
			StopWaiting();
			return pccmFailureMsg.GetPacketData();
		}

		private SPacket PushSDF_GenerateSetSystemFileCmd(string pccmName)
		{
			CSetSystemFileCmd pccmSuccessMsg = new CSetSystemFileCmd();
			pccmSuccessMsg.BinaryFilename = Path.GetFileName(pccmName);
			pccmSuccessMsg.SuccessStatus = true;
			StopWaiting();
			return pccmSuccessMsg.GetPacketData();
		}

		/// <summary>
		/// Returns (result code, local path of the written solution file, device name taken from
		/// its kernel). A blank file name sets NoSolutionName but does not stop the extraction.
		/// </summary>
		private Tuple<GRHandlerReturnCodes, string, string> ExtractSolutionFileFromCommand(SPacket data, string tempDirPath)
		{
			GRHandlerReturnCodes retVal = GRHandlerReturnCodes.NoError;
			string fullFileName = string.Empty;
			string virtualDID = string.Empty;

			CSetSystemFileCmd cmd = new CSetSystemFileCmd();
			if(cmd.SetPacketData(data))
			{
				if(String.IsNullOrWhiteSpace(cmd.BinaryFilename))
				{
					_logger.Debug("[GRHandler][PushSDF][ExtractSolutionFileFromCommand] Throwing InvalidDataException Binary File name missing.");
					retVal = GRHandlerReturnCodes.NoSolutionName;
				}

				fullFileName = Path.Combine(tempDirPath, cmd.BinaryFilename);

				try
				{
					_logger.Debug("[GRHandler][PushSDF][ExtractSolutionFileFromCommand] Extracting Binary solution from command");
					//need to inject virtual did into the kernel once the solution has arrived
					//from the HEC.  Solution file from the hec does not have virtual did assigned.
					byte[] rawSolutionArray = EmbedVirtualDIDInFileContainer(cmd.SDFValueArray);
					// A null array means the payload was empty or was not a file container. The
					// push is then reported as having no data.
					if(rawSolutionArray != null)
					{
						cmd.SDFValueArrayLength = (uint) rawSolutionArray.Length;
						cmd.SDFValueArray = rawSolutionArray;
						GRHandlerUtils.WriteBinaryFile(fullFileName, cmd.SDFValueArray, cmd.SDFValueArrayLength);
					}
					else
					{
						_logger.Debug("[GRHandler][PushSDF][ExtractSolutionFileFromCommand] unable to embed virtual did into file {0}", cmd.BinaryFilename);
						PushSDF_Failure(cmd.BinaryFilename, "There was no data in the command.");
						return new Tuple<GRHandlerReturnCodes, string, string>(GRHandlerReturnCodes.SetSystemFilePacketDataFailure, string.Empty, string.Empty);
					}
				}
				catch(Exception ex)
				{
					_logger.Error("[GRHandler][PushSDF][Exception] {0}", ex.ToString());
					retVal = GRHandlerReturnCodes.SetSystemFilePacketDataFailure;
				}
				// The device name is read after the virtual DID was embedded, so it comes from the
				// same kernel bytes that were written to disk. If extraction threw,
				// cmd.SDFValueArray may still hold the bytes from the command.
				virtualDID = GetGRDeviceName(cmd.SDFValueArray);
			}
			else
			{
				_logger.Error("[GRHandler][PushSDF] SetPacketData Failure");
				retVal = GRHandlerReturnCodes.SetSystemFilePacketDataFailure;
			}
			return new Tuple<GRHandlerReturnCodes, string, string>(retVal, fullFileName, virtualDID);
		}

		private DataTunnelCommon.EStatusValue ActivateConfiguration(string connectionString, string deviceName)
		{
			DataTunnelCommon.EStatusValue status = DataTunnelCommon.EStatusValue.DataSendFailed;
			List<string> cmdList = new List<string>();
			// The commands are sent in order: the macro name with "_Run" appended, then the device
			// name. If the first send fails, the second is never sent, and the failed status is
			// returned.
			cmdList.Add(_staticAudioConfigMacroName + "_Run");
			cmdList.Add(deviceName);

			foreach(string cmdName in cmdList)
			{
				CRunCommand runCfg = new CRunCommand();
				runCfg.CommandName = cmdName;
				runCfg.CommandType = 0;
				C1Packet.SPacket data = runCfg.GetPacketData();

				status = SendToConversionDT(connectionString, EDataType.Command, data);
				switch(status)
				{
					case EStatusValue.Success:
					case EStatusValue.MessagePending:
						//just continue on this isn't the failure we are looking for move along
						break;

					default:
						_logger.Error("[GRHandler] FAILED to Send Run command of {0} to {1} with error of {2}", cmdName, connectionString, status.ToString());
						return status;
				}
			}
			return status;
		}

		//not constrained pack it up and ship it out type of thing
		private string GetGRDeviceName(byte[] sdfByteArray)
		{
			CKernel cKernel = GetCKernelFromByteArray(sdfByteArray);
			if(cKernel != null)
			{
				return GetGRDeviceNameFromKernel(cKernel);
			}
			else
			{
				return _defaultDeviceName;
			}
		}

		private string GetGRDeviceNameFromKernel(CKernel cKernel)
		{
			// A name is used only for a kernel with exactly one device whose name is not blank.
			// Zero devices, several devices or a blank name all give the default device name.
			if(cKernel != null &&
				cKernel.Devices.Count() > 0 &&
				cKernel.Devices.Count() < 2 &&//more than one device is not supported currently, we need to know which one to perform the deletion on
				!string.IsNullOrWhiteSpace(cKernel.Devices[0].Name))
			{
				return cKernel.Devices[0].Name;
			}
			else
			{
				return _defaultDeviceName;
			}
		}

		/// <summary>
		/// Returns null for empty data or data that does not parse as a file container. Otherwise
		/// it returns the re-serialized container with the updated kernel.
		/// </summary>
		private byte[] EmbedVirtualDIDInFileContainer(byte[] data)
		{
			byte[] retVal = null;
			if(data != null && data.Length > 0)
			{
				UInt32 nIndex = 0;
				C1Packet.SPacket packet = C1Packet.ByteArrayToPacket(data, ref nIndex);
				CFileContainer cFileContainer = new CFileContainer();
				if(cFileContainer.SetPacketData(packet))
				{
					CKernel cKernel = EmbedVirtualDIDInKernel(cFileContainer.Kernel);
					cFileContainer.Kernel = cKernel;
					retVal = C1Packet.PacketToByteArray(cFileContainer.GetPacketData());
				}
			}
			return retVal;
		}

		private CKernel EmbedVirtualDIDInKernel(CKernel cKernel)
		{
			if(cKernel != null && cKernel.Devices.Length > 0)
			{
				// One ten-character value is shared by every device in the kernel. A kernel with
				// no devices is returned unchanged.
				string vdid = RandomString(10);

				for(int x = 0; x < cKernel.Devices.Length; x++)
				{
					cKernel.Devices[x].VirtualDID = vdid;
				}
			}
			return cKernel;
		}

		/// <summary>
		/// Null input, or bytes that are not a file container, give null.
		/// </summary>
		private static CKernel GetCKernelFromByteArray(byte[] sdfByteArray)
		{
			if(sdfByteArray != null)
			{
				UInt32 nIndex = 0;
				C1Packet.SPacket packet = C1Packet.ByteArrayToPacket(sdfByteArray, ref nIndex);
				CFileContainer cFileContainer = new CFileContainer();
				if(!cFileContainer.SetPacketData(packet))
				{
					return null;
				}
				return cFileContainer.Kernel;
			}
			return null;
		}

		/// <summary>
		/// Method that creates a temporary directory in the current user's temp folder.
		/// </summary>
		/// <returns>The file system path to the temporary directory that can be used for the purposes required.  NOTE: The importer
		/// is expected to delete this directory when all files are processed.</returns>
		/// 
		/// Created Directories is in %USERPROFILE%\AppData\Local\TEMP
		private string CreateTempDirectory()
		{
			string tempDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			return CreateDirectory(tempDir);
		}

		//this call does not really validated its opertion based upon the return of the Directory.Delete method
		//according to msdn
		// You can catch an IOException if the specified directory is not empty, or a DirectoryNotFoundException
		// if the specified directory does not exist.
		private void RemoveTempDirectory(string tempDirPath)
		{
			// The directory must exist, or the enumeration throws. Only the final delete of
			// tempDirPath swallows exceptions.
			foreach(var file in Directory.EnumerateFiles(tempDirPath, "*.*", SearchOption.AllDirectories))
			{
				File.Delete(file);
			}
			foreach(var dir in Directory.EnumerateDirectories(tempDirPath))
			{
				Directory.Delete(dir);
			}
			//finishing by deleting the temp directory on the path
			try
			{
				Directory.Delete(tempDirPath);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Always returns an existing, empty directory, since existing contents are removed first.
		/// </summary>
		private string CreateDirectory(string dirName)
		{
			if(Directory.Exists(dirName))
			{
				RemoveTempDirectory(dirName);
			}

			Directory.CreateDirectory(dirName);
			return dirName;
		}

		private string GetConnectionDirName()
		{
			// A single fixed folder under the user's documents, shared by all connections of this
			// handler.
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ExampleVendor\\Converge Matrix\\Temp");
		}

		private void DeleteConnectionTempDir()
		{
			string temp = GetConnectionDirName();
			if(Directory.Exists(temp))
			{
				RemoveTempDirectory(temp);
			}
		}

		private void CreateConnectionTempDir()
		{
			CreateDirectory(GetConnectionDirName());
		}

		/// <summary>
		/// DoWork runs on a pool thread. RunWorkerCompleted runs on the synchronization context
		/// captured at RunWorkerAsync, which is the UI thread when started from it. If the function
		/// throws, reading e.Result rethrows, and the callback is never reached.
		/// </summary>
		public static BackgroundWorker RunAsync<T1, T2, TResult>(Func<T1, T2, TResult> function, T1 param1, T2 param2, Action<TResult> callback)
		{
			var worker = new BackgroundWorker
			{
				WorkerReportsProgress = true
			};

			worker.DoWork += (sender, e) => e.Result = function(param1, param2);

			worker.RunWorkerCompleted += (sender, e) =>
			{
				var result = (TResult) e.Result;

				callback(result);
			};

			worker.RunWorkerAsync();

			return worker;
		}
		#endregion

		#region Remote Directory Cleanup

		private GRHandlerReturnCodes CleanDeviceDirectories(string connectionString)
		{
			_logger.Debug("[GRHandler][PushSDF_Step1][CleanDeviceDirectories] Send DeleteFile commands");

			DataTunnelCommon.EStatusValue sendStatus = DataTunnelCommon.EStatusValue.Success;

			// The order is Dante config (TFTP), then the translated tables (Config), then the
			// solution file (Software), the types the failure logs below name. Each type is recorded
			// on the context only after its send returned Ok or Pending. The first send that fails
			// stops the chain and reports RemoteDirectoryCleanupFailure.
			sendStatus = DeleteFiles(connectionString, ObveBexCommon.EUploadDownloadFileTypes.TFTP);

			switch(sendStatus)
			{
				case DataTunnelCommon.EStatusValue.Success:
				case DataTunnelCommon.EStatusValue.MessagePending:
					_pushDataContext.AddDeleteRequest(ObveBexCommon.EUploadDownloadFileTypes.TFTP);
					sendStatus = DeleteFiles(connectionString, ObveBexCommon.EUploadDownloadFileTypes.Config);
					switch(sendStatus)
					{
						case DataTunnelCommon.EStatusValue.Success:
						case DataTunnelCommon.EStatusValue.MessagePending:
							_pushDataContext.AddDeleteRequest(ObveBexCommon.EUploadDownloadFileTypes.Config);
							sendStatus = DeleteFiles(connectionString, ObveBexCommon.EUploadDownloadFileTypes.Software);
							switch(sendStatus)
							{
								case DataTunnelCommon.EStatusValue.Success:
								case DataTunnelCommon.EStatusValue.MessagePending:
									_pushDataContext.AddDeleteRequest(ObveBexCommon.EUploadDownloadFileTypes.Software);
									return GRHandlerReturnCodes.NoError;
							}

							_logger.Error("[GRHandler][PushSDF_Step1][CleanDeviceDirectories] DeleteFiles Software FAILED with error of {0}", sendStatus.ToString());
							return GRHandlerReturnCodes.RemoteDirectoryCleanupFailure;
					}

					_logger.Error("[GRHandler][PushSDF_Step1][CleanDeviceDirectories] DeleteFiles Config FAILED with error of {0}", sendStatus.ToString());
					return GRHandlerReturnCodes.RemoteDirectoryCleanupFailure;
			}

			_logger.Error("[GRHandler][PushSDF_Step1][CleanDeviceDirectories] DeleteFiles TFTP FAILED with error of {0}", sendStatus.ToString());
			return GRHandlerReturnCodes.RemoteDirectoryCleanupFailure;
		}

		private DataTunnelCommon.EStatusValue DeleteFiles(string connectionString, ObveBexCommon.EUploadDownloadFileTypes filetype)
		{
			EStatusValue retVal = EStatusValue.DataSendFailed;
			CDeleteFiles delFile = new CDeleteFiles();
			delFile.CommandType = (byte) filetype;

			SPacket data = delFile.GetPacketData();

			retVal = SendToConversionDT(connectionString, EDataType.Command, data);
			switch(retVal)
			{
				case EStatusValue.Success:
				case EStatusValue.MessagePending:
					//just continue on this isn't the failure we are looking for move along
					break;

				default:
					_logger.Error("[GRHandler] FAILED to send Delete command {0} to {1} with error of {2}", delFile, connectionString, retVal.ToString());
					break;
			}

			return retVal;
		}
		#endregion

		#region random implmementation

		private static Random CreateRandom()
		{
			byte[] array = new byte[4];
			RNGCryptoServiceProvider oRNGCryptoServiceProvider = new RNGCryptoServiceProvider();
			oRNGCryptoServiceProvider.GetBytes(array);
			// The first byte is masked with 127 so the seed fits in 0..2^31-1. For bytes
			// 0xFF,0x01,0x02,0x03 the seed is 0x7F010203. A fresh generator is seeded this way on
			// every call.
			return new Random((((array[0] & 127) << 24) | (array[1] << 16) | (array[2] << 8) | (array[3])));
		}

		private string RandomString(int stringLength)
		{
			var r = CreateRandom();
			StringBuilder builder = new StringBuilder();
			for(int i = 0; i < stringLength; i++)
			{
				// Random.Next(9) returns 0 through 8, so every character is one of those nine
				// digits.
				builder.AppendFormat("{0}", r.Next(9));
			}
			return builder.ToString();
		}

		#endregion
	}
}
