using System;
using IxteLix;
using IxteLix.Constants;

namespace GRHandler.Helpers
    {
    /// <summary>
    /// Maps a received packet to a typed command object, keyed by the payload type in its header,
    /// so callers can switch on Item1 and cast Item2 to the matching class.
    /// </summary>
    public static class Decoders
        {
        public static Tuple<EPayloadType, object> CommandDecoder(IxteLix.C1Packet.SPacket cmdPacket)
            {
            Tuple<EPayloadType, object> rv = null;
            // Casting the header value to the enum never fails, even for a value with no named
            // member; such values reach the default case.
            EPayloadType payloadType = (EPayloadType) cmdPacket.Payload.Header.PayloadType;

            // To support a new payload type, add a case here with its command class. Without one,
            // the decoder returns null for that type.
            switch (payloadType)
                {
                // Each case builds a fresh command object, fills it from the whole packet with
                // SetPacketData, and pairs it with the payload type that chose it.
                case EPayloadType.eSetValue:
                    {
                    // Every case sits in its own braces so that decodedCmd can be declared again
                    // with a different type in each case.
                    IxteLix.CSetValue decodedCmd = new IxteLix.CSetValue();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.eGetValue:
                    {
                    IxteLix.CGetValue decodedCmd = new IxteLix.CGetValue();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.eConnect:
                    {
                    IxteLix.CConnect decodedCmd = new IxteLix.CConnect();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.eDisconnect:
                    {
                    IxteLix.CDisconnect decodedCmd = new IxteLix.CDisconnect();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.eDiscovery:
                    {
                    IxteLix.CDiscovery decodedCmd = new IxteLix.CDiscovery();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                // eFirmwareUpgradeStatus and eFirmwareUpgrade are separate payloads with separate
                // classes. Keep the two pairings distinct when editing.
                case EPayloadType.eFirmwareUpgradeStatus:
                    {
                    IxteLix.CFirmwareUpgradeStatus decodedCmd = new IxteLix.CFirmwareUpgradeStatus();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.eFirmwareUpgrade:
                    {
                    // The enum says Upgrade and the class says Update. This pairing is the one the
                    // decoder relies on.
                    IxteLix.CFirmwareUpdate decodedCmd = new IxteLix.CFirmwareUpdate();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.eGetLiveValues:
                    {
                    IxteLix.CGetLiveValues decodedCmd = new IxteLix.CGetLiveValues();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.eGetLog:
                    {
                    IxteLix.CGetLog decodedCmd = new IxteLix.CGetLog();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.eGetSystemFile:
                    {
                    // The system file classes carry a Cmd suffix that the enum members lack. The
                    // set variant pairs the same way.
                    IxteLix.CGetSystemFileCmd decodedCmd = new IxteLix.CGetSystemFileCmd();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.eGpioOutputPinUpdate:
                    {
                    IxteLix.CGpioOutputPinUpdate decodedCmd = new IxteLix.CGpioOutputPinUpdate();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.eMacroDelayUpdate:
                    {
                    // The enum member is eMacroDelayUpdate, but the class is CMacroDelay.
                    IxteLix.CMacroDelay decodedCmd = new IxteLix.CMacroDelay();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.eMatrixCmd:
                    {
                    IxteLix.CMatrixCmd decodedCmd = new IxteLix.CMatrixCmd();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.eMeterCmd:
                    {
                    IxteLix.CMeterCmd decodedCmd = new IxteLix.CMeterCmd();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.eRunCommand:
                    {
                    IxteLix.CRunCommand decodedCmd = new IxteLix.CRunCommand();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.eSetSystemFile:
                    {
                    IxteLix.CSetSystemFileCmd decodedCmd = new IxteLix.CSetSystemFileCmd();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.eSystemDefault:
                    {
                    IxteLix.CSystemDefault decodedCmd = new IxteLix.CSystemDefault();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.eSystemReset:
                    {
                    IxteLix.CSystemReset decodedCmd = new IxteLix.CSystemReset();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.eSystemShutdown:
                    {
                    IxteLix.CSystemShutdown decodedCmd = new IxteLix.CSystemShutdown();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.eVersionCmd:
                    {
                    IxteLix.CVersionCmd decodedCmd = new IxteLix.CVersionCmd();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.eVTableCmd:
                    {
                    IxteLix.CVTableCmd decodedCmd = new IxteLix.CVTableCmd();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                // Heartbeats decode like any other command. Callers that only want to confirm
                // liveness still get a CHeartBeat object back.
                case EPayloadType.eHeartBeat:
                    {
                    IxteLix.CHeartBeat decodedCmd = new IxteLix.CHeartBeat();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.eDeleteFiles:
                    {
                    IxteLix.CDeleteFiles decodedCmd = new IxteLix.CDeleteFiles();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.eTransferFile:
                    {
                    IxteLix.CTransferFile decodedCmd = new IxteLix.CTransferFile();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.eDanteGlobalPortCmd:
                    {
                    IxteLix.CDanteGlobalPortCmd decodedCmd = new IxteLix.CDanteGlobalPortCmd();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.eClearMatrix:
                    {
                    IxteLix.CClearMatrix decodedCmd = new IxteLix.CClearMatrix();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.ePassFilterCmd:
                    {
                    IxteLix.CPassFilterCmd decodedCmd = new IxteLix.CPassFilterCmd();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.ePeqFilterCmd:
                    {
                    IxteLix.CPeqFilterCmd decodedCmd = new IxteLix.CPeqFilterCmd();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.eShelvingFilterCmd:
                    {
                    IxteLix.CShelvingFilterCmd decodedCmd = new IxteLix.CShelvingFilterCmd();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.eCrossoverFilterCmd:
                    {
                    IxteLix.CCrossoverFilterCmd decodedCmd = new IxteLix.CCrossoverFilterCmd();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.eHornFilterCmd:
                    {
                    IxteLix.CHornFilterCmd decodedCmd = new IxteLix.CHornFilterCmd();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.eNotchFilterCmd:
                    {
                    IxteLix.CNotchFilterCmd decodedCmd = new IxteLix.CNotchFilterCmd();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                // A file container decodes as a single command here. Any files it holds are read
                // later from the CFileContainer object by the caller.
                case EPayloadType.eFileContainer:
                    {
                    IxteLix.CFileContainer decodedCmd = new IxteLix.CFileContainer();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.eClearFilter:
                    {
                    IxteLix.CClearFilter decodedCmd = new IxteLix.CClearFilter();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.eStackDateTimeCmd:
                    {
                    IxteLix.CStackDateTimeCmd decodedCmd = new IxteLix.CStackDateTimeCmd();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.eAudioPresenceCmd:
                    {
                    IxteLix.CAudioPresenceCmd decodedCmd = new IxteLix.CAudioPresenceCmd();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                // Payload types without a case, including values outside the enum, give null.
                // Callers must check for null before they read Item1 or Item2.
                default:
                    rv = null;
                    break;
                }
            return rv;
            }

        /// <summary>
        /// Overload for a command envelope whose Cmd field holds raw packet bytes. The bytes are
        /// turned into a packet and then decoded as above.
        /// </summary>
        public static Tuple<EPayloadType, object> CommandDecoder(IxteLix.CCommand cmdEnvelope)
            {
            // Parsing starts at offset 0 of Cmd. The index is passed by ref, but its final value
            // is thrown away here.
            uint index = 0;
            return CommandDecoder(IxteLix.C1Packet.ByteArrayToPacket(cmdEnvelope.Cmd, ref index));
            }
        }
    }
