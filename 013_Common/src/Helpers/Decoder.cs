/*
 * Decodes a received command packet into a typed command object. It reads the payload type number
 * from the packet header and creates the IxteLix class named after it, which fills itself from the
 * packet through SetPacketData. The result pairs the payload type with that object in a Tuple, so
 * callers switch on Item1 and cast Item2 to the matching class. The second overload takes a
 * command envelope holding raw bytes, turns them into a packet with C1Packet.ByteArrayToPacket and
 * sends them through the same switch. Unknown payload types and empty envelopes both give null.
 */
using System;
using IxteLix;
using IxteLix.Constants;
using C1Packet = RmrProtocol.C1Packet;

namespace Common.Helpers
    {
    /// <summary>
    /// Holds no fields, so both overloads depend only on their arguments and on the IxteLix classes
    /// they create.
    /// </summary>
    public static class Decoder
        {
        /// <summary>
        /// Dispatches on the header's payload type alone and never reads the payload bytes itself;
        /// the chosen class's SetPacketData does that. Payload and Header are read without checks,
        /// so the packet is expected to have both populated.
        /// </summary>
        public static Tuple<EPayloadType, object> CommandDecoder(C1Packet.SPacket cmdPacket)
            {
            // Starts as null and stays null only in the default branch; every named case replaces
            // it with a tuple.
            Tuple<EPayloadType, object> rv = null;
            // The raw header number is cast straight to EPayloadType, and C# accepts values that
            // have no named member. Those values reach the default branch, so a header value that
            // matches none of the cases below gives a null result.
            EPayloadType payloadType = (EPayloadType) cmdPacket.Payload.Header.PayloadType;

            // Every case takes the same three steps: create the class named after the payload
            // type, let it parse the whole packet through SetPacketData, and pair it with
            // payloadType. A payload type added to EPayloadType without a case here decodes to
            // null.
            switch (payloadType)
                {
                // SetValue and GetValue map to CSetValue and CGetValue, the same classes
                // SPacketHelpers fills and turns into outgoing packets with GetPacketData.
                case EPayloadType.SetValue:
                    {
                    // A new object on each call, so no decoded result is shared between callers.
                    IxteLix.CSetValue decodedCmd = new IxteLix.CSetValue();
                    // SetPacketData has to run before the tuple is built; without it the caller
                    // would get an object holding only what its constructor set.
                    decodedCmd.SetPacketData(cmdPacket);
                    // Item1 is the header value read above, not a value read back from the decoded
                    // object; callers rely on the two matching when they cast Item2.
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.GetValue:
                    {
                    IxteLix.CGetValue decodedCmd = new IxteLix.CGetValue();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                // Connect and Disconnect take the same construct-and-fill steps as every other
                // case; this method keeps no connection state of its own.
                case EPayloadType.Connect:
                    {
                    IxteLix.CConnect decodedCmd = new IxteLix.CConnect();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.Disconnect:
                    {
                    IxteLix.CDisconnect decodedCmd = new IxteLix.CDisconnect();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.Discovery:
                    {
                    IxteLix.CDiscovery decodedCmd = new IxteLix.CDiscovery();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                // FirmwareUpgradeStatus and FirmwareUpdate are separate payloads with separate
                // classes. Keep the two pairings distinct when editing.
                case EPayloadType.FirmwareUpgradeStatus:
                    {
                    IxteLix.CFirmwareUpgradeStatus decodedCmd = new IxteLix.CFirmwareUpgradeStatus();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.FirmwareUpdate:
                    {
                    // CFirmwareUpdate, not CFirmwareUpgradeStatus. Swapping the two would give
                    // callers an object of the wrong type for the Item1 they switch on, and their
                    // cast to the expected class would fail.
                    IxteLix.CFirmwareUpdate decodedCmd = new IxteLix.CFirmwareUpdate();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.GetLiveValues:
                    {
                    IxteLix.CGetLiveValues decodedCmd = new IxteLix.CGetLiveValues();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.GetLog:
                    {
                    IxteLix.CGetLog decodedCmd = new IxteLix.CGetLog();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.GetSystemFileCmd:
                    {
                    IxteLix.CGetSystemFileCmd decodedCmd = new IxteLix.CGetSystemFileCmd();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.GpioOutputPinUpdate:
                    {
                    IxteLix.CGpioOutputPinUpdate decodedCmd = new IxteLix.CGpioOutputPinUpdate();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.MacroDelay:
                    {
                    IxteLix.CMacroDelay decodedCmd = new IxteLix.CMacroDelay();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.MatrixCmd:
                    {
                    IxteLix.CMatrixCmd decodedCmd = new IxteLix.CMatrixCmd();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.MeterCmd:
                    {
                    IxteLix.CMeterCmd decodedCmd = new IxteLix.CMeterCmd();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.RunCommand:
                    {
                    IxteLix.CRunCommand decodedCmd = new IxteLix.CRunCommand();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.SetSystemFileCmd:
                    {
                    IxteLix.CSetSystemFileCmd decodedCmd = new IxteLix.CSetSystemFileCmd();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.SystemDefault:
                    {
                    IxteLix.CSystemDefault decodedCmd = new IxteLix.CSystemDefault();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.SystemReset:
                    {
                    IxteLix.CSystemReset decodedCmd = new IxteLix.CSystemReset();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.SystemShutdown:
                    {
                    IxteLix.CSystemShutdown decodedCmd = new IxteLix.CSystemShutdown();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.VersionCmd:
                    {
                    IxteLix.CVersionCmd decodedCmd = new IxteLix.CVersionCmd();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.VTableCmd:
                    {
                    IxteLix.CVTableCmd decodedCmd = new IxteLix.CVTableCmd();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                // HeartBeat is decoded into a full CHeartBeat object like any other command; no
                // case skips SetPacketData.
                case EPayloadType.HeartBeat:
                    {
                    IxteLix.CHeartBeat decodedCmd = new IxteLix.CHeartBeat();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.DeleteFiles:
                    {
                    IxteLix.CDeleteFiles decodedCmd = new IxteLix.CDeleteFiles();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.TransferFile:
                    {
                    IxteLix.CTransferFile decodedCmd = new IxteLix.CTransferFile();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.DanteGlobalPortCmd:
                    {
                    IxteLix.CDanteGlobalPortCmd decodedCmd = new IxteLix.CDanteGlobalPortCmd();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                // ClearMatrix decodes to its own class, CClearMatrix, separate from MatrixCmd
                // above.
                case EPayloadType.ClearMatrix:
                    {
                    IxteLix.CClearMatrix decodedCmd = new IxteLix.CClearMatrix();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                // Each of the six filter payloads (pass, PEQ, shelving, crossover, horn, notch)
                // has its own class. ClearFilter, further down, is another separate payload with
                // its own class.
                case EPayloadType.PassFilterCmd:
                    {
                    IxteLix.CPassFilterCmd decodedCmd = new IxteLix.CPassFilterCmd();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.PeqFilterCmd:
                    {
                    IxteLix.CPeqFilterCmd decodedCmd = new IxteLix.CPeqFilterCmd();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.ShelvingFilterCmd:
                    {
                    IxteLix.CShelvingFilterCmd decodedCmd = new IxteLix.CShelvingFilterCmd();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.CrossoverFilterCmd:
                    {
                    IxteLix.CCrossoverFilterCmd decodedCmd = new IxteLix.CCrossoverFilterCmd();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.HornFilterCmd:
                    {
                    IxteLix.CHornFilterCmd decodedCmd = new IxteLix.CHornFilterCmd();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.NotchFilterCmd:
                    {
                    IxteLix.CNotchFilterCmd decodedCmd = new IxteLix.CNotchFilterCmd();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                // FileContainer is separate from TransferFile and DeleteFiles above, and each has
                // its own class.
                case EPayloadType.FileContainer:
                    {
                    IxteLix.CFileContainer decodedCmd = new IxteLix.CFileContainer();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.ClearFilter:
                    {
                    IxteLix.CClearFilter decodedCmd = new IxteLix.CClearFilter();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.StackDateTimeCmd:
                    {
                    IxteLix.CStackDateTimeCmd decodedCmd = new IxteLix.CStackDateTimeCmd();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                case EPayloadType.AudioPresenceCmd:
                    {
                    IxteLix.CAudioPresenceCmd decodedCmd = new IxteLix.CAudioPresenceCmd();
                    decodedCmd.SetPacketData(cmdPacket);
                    rv = new Tuple<EPayloadType, object>(payloadType, decodedCmd);
                    }
                    break;
                // Unhandled payload types give null, so callers must test for null before reading
                // Item1 or Item2.
                default:
                    rv = null;
                    break;
                }
            // Every branch only assigns rv, so the result is either null or a tuple whose Item2
            // has already been filled from the packet.
            return rv;
            }

        /// <summary>
        /// Overload for a command envelope whose Cmd field holds raw packet bytes. The bytes are
        /// turned into a packet and then decoded as above; an empty envelope gives null.
        /// </summary>
        public static Tuple<EPayloadType, object> CommandDecoder(IxteLix.CCommand cmdEnvelope)
            {
            // Offset into Cmd where packet parsing starts. It is passed by reference, and the
            // value the call leaves in it is not used afterwards.
            uint index = 0;
            // The test is on CmdLength, not on the Cmd array. A zero length returns null without
            // reading Cmd, so Cmd may be null in that case.
            if (cmdEnvelope.CmdLength > 0)
                {
                // Parsing starts at byte 0 of Cmd. A null result from the packet overload, caused
                // by an unknown payload type, is passed straight through.
                return CommandDecoder(C1Packet.ByteArrayToPacket(cmdEnvelope.Cmd, ref index));
                }
            return null;
            }
        }
    }
