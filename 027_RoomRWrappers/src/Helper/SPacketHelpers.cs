using IxteLix;
using System;

namespace RoomRWrappers.Helper
{
	public static class SPacketHelpers
	{
		public static C1Packet.SPacket PropertyToSPacket(uint groupID, string groupName, CLocationID locationID,
														uint propertyID, Constants.EDataType dataType, object value)
		{
			// Builds a set command marked successful, carrying the value encoded by its data type,
			// and returns it as a packet.
			CSetValue theSet = new CSetValue
			{
				LocationID = locationID,
				PropertyID = propertyID,
				PropertyTypeID = (byte)dataType,
				GroupID = groupID,
				GroupName = groupName,
			};
			// ObjectToBytes unboxes to exactly the type the data type names, so the value is converted
			// to it first (a decimal gain sent as Float, a byte flag sent as Boolean).
			byte[] valueArray = C1Packet.ObjectToBytes((byte)dataType,
				Convert.ChangeType(value, C1Packet.RoomRTypeIDToCLRType[(RmrProtocol.Constants.EDataType)dataType]));
			// The length field must match the encoded value array.
			theSet.ValueArrayLength = (uint)valueArray.Length;
			theSet.ValueArray = valueArray;
			theSet.SuccessStatus = true;
			return theSet.GetPacketData();
		}

#if COMMAND_DECODER_REPEAT
		// Repeat of Common.Helpers.Decoder.CommandDecoder (both overloads), the one copy callers use.
		public static Tuple<Constants.EPayloadType, object> CommandDecoder(C1Packet.SPacket cmdPacket)
		{
			Tuple<Constants.EPayloadType, object> retVal = null;
			// The raw header byte is cast directly, so a value outside the enum reaches the
			// default case and gives null.
			Constants.EPayloadType et = (Constants.EPayloadType)cmdPacket.Payload.Header.PayloadType;
			// Each known payload type gets a fresh command object filled from the whole packet,
			// paired with its type in the result.
			switch (et)
			{
				case Constants.EPayloadType.SetCommand:
					{
						CSetValue cs = new CSetValue();
						cs.SetPacketData(cmdPacket);
						retVal = new Tuple<Constants.EPayloadType, object>(et, cs);
					}
					break;
				case Constants.EPayloadType.GetCommand:
					{
						CGetValue cg = new CGetValue();
						cg.SetPacketData(cmdPacket);
						retVal = new Tuple<Constants.EPayloadType, object>(et, cg);
					}
					break;
				case Constants.EPayloadType.ConnectionRequest:
					{
						CConnect cc = new CConnect();
						cc.SetPacketData(cmdPacket);
						retVal = new Tuple<Constants.EPayloadType, object>(et, cc);
					}
					break;
				case Constants.EPayloadType.DisconnectionRequest:
					{
						CDisconnect cd = new CDisconnect();
						cd.SetPacketData(cmdPacket);
						retVal = new Tuple<Constants.EPayloadType, object>(et, cd);
					}
					break;
				case Constants.EPayloadType.Discovery:
					{
						CDiscovery cd = new CDiscovery();
						cd.SetPacketData(cmdPacket);
						retVal = new Tuple<Constants.EPayloadType, object>(et, cd);
					}
					break;
				case Constants.EPayloadType.FirmwareUpgradeStatus:
					{
						CFirmwareUpgradeStatus cfus = new CFirmwareUpgradeStatus();
						cfus.SetPacketData(cmdPacket);
						retVal = new Tuple<Constants.EPayloadType, object>(et, cfus);
					}
					break;
				case Constants.EPayloadType.FirmwareUpline:
					{
						CFirmwareUpdate cfu = new CFirmwareUpdate();
						cfu.SetPacketData(cmdPacket);
						retVal = new Tuple<Constants.EPayloadType, object>(et, cfu);
					}
					break;
				case Constants.EPayloadType.GetLiveValues:
					{
						CGetLiveValues cglv = new CGetLiveValues();
						cglv.SetPacketData(cmdPacket);
						retVal = new Tuple<Constants.EPayloadType, object>(et, cglv);
					}
					break;
				case Constants.EPayloadType.GetLog:
					{
						CGetLog cgl = new CGetLog();
						cgl.SetPacketData(cmdPacket);
						retVal = new Tuple<Constants.EPayloadType, object>(et, cgl);
					}
					break;
				case Constants.EPayloadType.GetSystemFile:
					{
						CGetSystemFileCmd cgsf = new CGetSystemFileCmd();
						cgsf.SetPacketData(cmdPacket);
						retVal = new Tuple<Constants.EPayloadType, object>(et, cgsf);
					}
					break;
				case Constants.EPayloadType.GpioOutputPinUpdate:
					{
						CGpioOutputPinUpdate cgpiou = new CGpioOutputPinUpdate();
						cgpiou.SetPacketData(cmdPacket);
						retVal = new Tuple<Constants.EPayloadType, object>(et, cgpiou);
					}
					break;
				case Constants.EPayloadType.MacroDelay:
					{
						CMacroDelay cmd = new CMacroDelay();
						cmd.SetPacketData(cmdPacket);
						retVal = new Tuple<Constants.EPayloadType, object>(et, cmd);
					}
					break;
				case Constants.EPayloadType.MatrixCmd:
					{
						CMatrixCmd cmtxc = new CMatrixCmd();
						cmtxc.SetPacketData(cmdPacket);
						retVal = new Tuple<Constants.EPayloadType, object>(et, cmtxc);
					}
					break;
				case Constants.EPayloadType.MeterCmd:
					{
						CMeterCmd cmc = new CMeterCmd();
						cmc.SetPacketData(cmdPacket);
						retVal = new Tuple<Constants.EPayloadType, object>(et, cmc);
					}
					break;
				case Constants.EPayloadType.RunCommand:
					{
						CRunCommand crc = new CRunCommand();
						crc.SetPacketData(cmdPacket);
						retVal = new Tuple<Constants.EPayloadType, object>(et, crc);
					}
					break;
				case Constants.EPayloadType.SetSystemFile:
					{
						CSetSystemFileCmd cssf = new CSetSystemFileCmd();
						cssf.SetPacketData(cmdPacket);
						retVal = new Tuple<Constants.EPayloadType, object>(et, cssf);
					}
					break;
				case Constants.EPayloadType.SystemDefault:
					{
						CSystemDefault csd = new CSystemDefault();
						csd.SetPacketData(cmdPacket);
						retVal = new Tuple<Constants.EPayloadType, object>(et, csd);
					}
					break;
				case Constants.EPayloadType.SystemReset:
					{
						CSystemReset csr = new CSystemReset();
						csr.SetPacketData(cmdPacket);
						retVal = new Tuple<Constants.EPayloadType, object>(et, csr);
					}
					break;
				case Constants.EPayloadType.SystemShutdown:
					{
						CSystemShutdown css = new CSystemShutdown();
						css.SetPacketData(cmdPacket);
						retVal = new Tuple<Constants.EPayloadType, object>(et, css);
					}
					break;
				case Constants.EPayloadType.VersionCmd:
					{
						CVersionCmd cvc = new CVersionCmd();
						cvc.SetPacketData(cmdPacket);
						retVal = new Tuple<Constants.EPayloadType, object>(et, cvc);
					}
					break;
				case Constants.EPayloadType.VTableCmd:
					{
						CVTableCmd cvtc = new CVTableCmd();
						cvtc.SetPacketData(cmdPacket);
						retVal = new Tuple<Constants.EPayloadType, object>(et, cvtc);
					}
					break;
				case Constants.EPayloadType.HeartBeat:
					{
						CHeartBeat chb = new CHeartBeat();
						chb.SetPacketData(cmdPacket);
						retVal = new Tuple<Constants.EPayloadType, object>(et, chb);
					}
					break;
				case Constants.EPayloadType.DeleteFiles:
					{
						CDeleteFiles cdf = new CDeleteFiles();
						cdf.SetPacketData(cmdPacket);
						retVal = new Tuple<Constants.EPayloadType, object>(et, cdf);
					}
					break;
				case Constants.EPayloadType.TransferFile:
					{
						CTransferFile ctf = new CTransferFile();
						ctf.SetPacketData(cmdPacket);
						retVal = new Tuple<Constants.EPayloadType, object>(et, ctf);
					}
					break;
				case Constants.EPayloadType.DanteGlobalPortCmd:
					{
						CDanteGlobalPortCmd cdgp = new CDanteGlobalPortCmd();
						cdgp.SetPacketData(cmdPacket);
						retVal = new Tuple<Constants.EPayloadType, object>(et, cdgp);
					}
					break;
				case Constants.EPayloadType.ClearMatrix:
					{
						CClearMatrix ccm = new CClearMatrix();
						ccm.SetPacketData(cmdPacket);
						retVal = new Tuple<Constants.EPayloadType, object>(et, ccm);
					}
					break;
				case Constants.EPayloadType.PassFilterCmd:
					{
						CPassFilterCmd cpfc = new CPassFilterCmd();
						cpfc.SetPacketData(cmdPacket);
						retVal = new Tuple<Constants.EPayloadType, object>(et, cpfc);
					}
					break;
				case Constants.EPayloadType.PeqFilterCmd:
					{
						CPeqFilterCmd cpeqc = new CPeqFilterCmd();
						cpeqc.SetPacketData(cmdPacket);
						retVal = new Tuple<Constants.EPayloadType, object>(et, cpeqc);
					}
					break;
				case Constants.EPayloadType.ShelvingFilterCmd:
					{
						CShelvingFilterCmd csfc = new CShelvingFilterCmd();
						csfc.SetPacketData(cmdPacket);
						retVal = new Tuple<Constants.EPayloadType, object>(et, csfc);
					}
					break;
				case Constants.EPayloadType.CrossoverFilterCmd:
					{
						CCrossoverFilterCmd cxfc = new CCrossoverFilterCmd();
						cxfc.SetPacketData(cmdPacket);
						retVal = new Tuple<Constants.EPayloadType, object>(et, cxfc);
					}
					break;
				case Constants.EPayloadType.HornFilterCmd:
					{
						CHornFilterCmd chfc = new CHornFilterCmd();
						chfc.SetPacketData(cmdPacket);
						retVal = new Tuple<Constants.EPayloadType, object>(et, chfc);
					}
					break;
				case Constants.EPayloadType.NotchFilterCmd:
					{
						CNotchFilterCmd cnfc = new CNotchFilterCmd();
						cnfc.SetPacketData(cmdPacket);
						retVal = new Tuple<Constants.EPayloadType, object>(et, cnfc);
					}
					break;
				case Constants.EPayloadType.FileContainer:
					{
						CFileContainer cfc = new CFileContainer();
						cfc.SetPacketData(cmdPacket);
						retVal = new Tuple<Constants.EPayloadType, object>(et, cfc);
					}
					break;
				case Constants.EPayloadType.ClearFilter:
					{
						CClearFilter ccf = new CClearFilter();
						ccf.SetPacketData(cmdPacket);
						retVal = new Tuple<Constants.EPayloadType, object>(et, ccf);
					}
					break;
				// Unrecognised payload types return null rather than throwing.
				default:
					retVal = null;
					break;
			}
			return retVal;
		}

		public static Tuple<Constants.EPayloadType, object> CommandDecoder(CCommand cmdEnvelope)
		{
			uint idx = 0;
			// An empty command envelope is not parsed and returns null.
			if (cmdEnvelope.CmdLength > 0)
			{
				return CommandDecoder(C1Packet.ByteArrayToPacket(cmdEnvelope.Cmd, ref idx));
			}
			return null;
		}

#endif

		public static C1Packet.SPacket CCommandToSPacket(CCommand cmdEnvelope)
		{
			uint idx = 0;
			// Unlike CommandDecoder, this parses without checking CmdLength.
			return C1Packet.ByteArrayToPacket(cmdEnvelope.Cmd, ref idx);
		}

		public static CCommand SPacketToCComand(this C1Packet.SPacket packet)
		{
			CCommand cmd = new CCommand();
			// The command ID copies the payload type so the envelope can be routed without
			// parsing.
			cmd.CmdID = packet.Payload.Header.PayloadType;
			byte[] cmdBytes = C1Packet.PacketToByteArray(packet);
			// CmdLength is kept equal to the byte length so CommandDecoder sees a non-empty
			// envelope.
			cmd.CmdLength = (uint)cmdBytes.Length;
			cmd.Cmd = cmdBytes;
			return cmd;
		}
	}
}
