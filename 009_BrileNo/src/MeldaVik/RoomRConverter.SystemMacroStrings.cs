using System;
using System.Collections.Generic;
using CommPacketStructure = ObveBex.CommPacketStructure;

namespace MeldaVik
{
    /// <summary>
    /// The macro-string overloads for the version-2 command classes that GetMacroString(SPacket)
    /// dispatches to and that no other piece holds, modelled on ObveBex's version-1 ones.
    /// </summary>
    public partial class RoomRConverter
    {
        private static bool GetMacroString(RmrProtocol_V2.CVTableCmd robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error, byte did)
        {
            bool ok = true;

            byte[] eptPacket;
            // Every typed overload first converts to the SOLRORA byte form, then decides by the
            // resulting command type.
            ok = CommandConverter.ConvertToEPA(packet, out eptPacket, did);

            if (ok)
            {
                CommPacketStructure cmd = new CommPacketStructure();
                cmd.SetDataFromStream(eptPacket);

                // No case fills the macro string here, so a VTable command never yields macro
                // text. Unlisted types fall through with ok still true and an empty string.
                switch ((BrileNo.Constants.EPayloadType)cmd.CommandType)
                {
                    case BrileNo.Constants.EPayloadType.ADVCMDTUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case BrileNo.Constants.EPayloadType.DISCOVERYCmd:
                    case BrileNo.Constants.EPayloadType.AUTHENTICATIONCmd:
                    case BrileNo.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    case BrileNo.Constants.EPayloadType.RAMPINFORMATIONCmd:
                    case BrileNo.Constants.EPayloadType.VBOXTABLECmd:
                    case BrileNo.Constants.EPayloadType.LEVELQUERYCmd:

                        ok = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;

                    case BrileNo.Constants.EPayloadType.EPCmd:
                    case BrileNo.Constants.EPayloadType.EPRCmd:
                    case BrileNo.Constants.EPayloadType.EPCFCmd:
                    case BrileNo.Constants.EPayloadType.MTXCmd:
                    case BrileNo.Constants.EPayloadType.MTCFCmd:
                    case BrileNo.Constants.EPayloadType.MCCFCmd:
                    case BrileNo.Constants.EPayloadType.BOXCmd:
                    case BrileNo.Constants.EPayloadType.UPLOADCmd:
                    case BrileNo.Constants.EPayloadType.DNLOADCmd:
                    case BrileNo.Constants.EPayloadType.LOADSTATCmd:
                    case BrileNo.Constants.EPayloadType.FACTORYDEFAULTCmd:
                    case BrileNo.Constants.EPayloadType.RESETCmd:
                    case BrileNo.Constants.EPayloadType.VERSIONCmd:
                    case BrileNo.Constants.EPayloadType.GPCmd:
                    case BrileNo.Constants.EPayloadType.WAITCmd:
                    case BrileNo.Constants.EPayloadType.RAMPCmd:
                    case BrileNo.Constants.EPayloadType.BCEPCmd:
                    case BrileNo.Constants.EPayloadType.GPIOCmd:
                    case BrileNo.Constants.EPayloadType.SHUTDOWNCmd:
                    case BrileNo.Constants.EPayloadType.MFGCmd:
                    case BrileNo.Constants.EPayloadType.GPIOATUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                }
            }
            else
            {
                error = EErrorCodes.MacroTranslationFailed;
            }

            return ok;
        }

        private static bool GetMacroString(RmrProtocol_V2.CVersionCmd robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error, byte did)
        {
            bool ok = true;

            byte[] eptPacket;
            ok = CommandConverter.ConvertToEPA(packet, out eptPacket, did);

            if (ok)
            {
                CommPacketStructure cmd = new CommPacketStructure();
                cmd.SetDataFromStream(eptPacket);

                BrileNo.Constants.EPayloadType cmdType = (BrileNo.Constants.EPayloadType)cmd.CommandType;
                switch (cmdType)
                {
                    case BrileNo.Constants.EPayloadType.VERSIONCmd:
                    {
                        BrileNo.CVERSIONCmd cmdData = new BrileNo.CVERSIONCmd();
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref cmdData);
                        cmdData.VERSION.GetEPAMacroString("VERSION", 0, 0, ref macrostring);
                        break;
                    }

                    case BrileNo.Constants.EPayloadType.ADVCMDTUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case BrileNo.Constants.EPayloadType.DISCOVERYCmd:
                    case BrileNo.Constants.EPayloadType.AUTHENTICATIONCmd:
                    case BrileNo.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    case BrileNo.Constants.EPayloadType.RAMPINFORMATIONCmd:
                    case BrileNo.Constants.EPayloadType.VBOXTABLECmd:
                    case BrileNo.Constants.EPayloadType.LEVELQUERYCmd:

                        ok = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;

                    case BrileNo.Constants.EPayloadType.EPCmd:
                    case BrileNo.Constants.EPayloadType.EPRCmd:
                    case BrileNo.Constants.EPayloadType.EPCFCmd:
                    case BrileNo.Constants.EPayloadType.MTXCmd:
                    case BrileNo.Constants.EPayloadType.MTCFCmd:
                    case BrileNo.Constants.EPayloadType.MCCFCmd:
                    case BrileNo.Constants.EPayloadType.BOXCmd:
                    case BrileNo.Constants.EPayloadType.UPLOADCmd:
                    case BrileNo.Constants.EPayloadType.DNLOADCmd:
                    case BrileNo.Constants.EPayloadType.LOADSTATCmd:
                    case BrileNo.Constants.EPayloadType.FACTORYDEFAULTCmd:
                    case BrileNo.Constants.EPayloadType.RESETCmd:
                    case BrileNo.Constants.EPayloadType.GPCmd:
                    case BrileNo.Constants.EPayloadType.WAITCmd:
                    case BrileNo.Constants.EPayloadType.RAMPCmd:
                    case BrileNo.Constants.EPayloadType.BCEPCmd:
                    case BrileNo.Constants.EPayloadType.GPIOCmd:
                    case BrileNo.Constants.EPayloadType.SHUTDOWNCmd:
                    case BrileNo.Constants.EPayloadType.MFGCmd:
                    case BrileNo.Constants.EPayloadType.GPIOATUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                }
            }
            else
            {
                error = EErrorCodes.MacroTranslationFailed;
            }

            return ok;
        }

        private static bool GetMacroString(RmrProtocol_V2.CSystemShutdown robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error, byte did)
        {
            bool ok = true;

            byte[] eptPacket;
            ok = CommandConverter.ConvertToEPA(packet, out eptPacket, did);

            if (ok)
            {
                CommPacketStructure cmd = new CommPacketStructure();
                cmd.SetDataFromStream(eptPacket);

                BrileNo.Constants.EPayloadType cmdType = (BrileNo.Constants.EPayloadType)cmd.CommandType;
                switch (cmdType)
                {
                    case BrileNo.Constants.EPayloadType.SHUTDOWNCmd:
                    {
                        BrileNo.CSHUTDOWNCmd cmdData = new BrileNo.CSHUTDOWNCmd();
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref cmdData);
                        // Produces "SHUTDOWN,<box number>".
                        macrostring = String.Format("{0},{1}", _ShutdownPrefix, cmdData.SHUTDOWN.SHUTDOWN_BXN);
                        break;
                    }

                    case BrileNo.Constants.EPayloadType.ADVCMDTUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case BrileNo.Constants.EPayloadType.DISCOVERYCmd:
                    case BrileNo.Constants.EPayloadType.AUTHENTICATIONCmd:
                    case BrileNo.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    case BrileNo.Constants.EPayloadType.RAMPINFORMATIONCmd:
                    case BrileNo.Constants.EPayloadType.VBOXTABLECmd:
                    case BrileNo.Constants.EPayloadType.LEVELQUERYCmd:

                        ok = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;

                    case BrileNo.Constants.EPayloadType.EPCmd:
                    case BrileNo.Constants.EPayloadType.EPRCmd:
                    case BrileNo.Constants.EPayloadType.EPCFCmd:
                    case BrileNo.Constants.EPayloadType.MTXCmd:
                    case BrileNo.Constants.EPayloadType.MTCFCmd:
                    case BrileNo.Constants.EPayloadType.MCCFCmd:
                    case BrileNo.Constants.EPayloadType.BOXCmd:
                    case BrileNo.Constants.EPayloadType.UPLOADCmd:
                    case BrileNo.Constants.EPayloadType.DNLOADCmd:
                    case BrileNo.Constants.EPayloadType.LOADSTATCmd:
                    case BrileNo.Constants.EPayloadType.FACTORYDEFAULTCmd:
                    case BrileNo.Constants.EPayloadType.RESETCmd:
                    case BrileNo.Constants.EPayloadType.VERSIONCmd:
                    case BrileNo.Constants.EPayloadType.GPCmd:
                    case BrileNo.Constants.EPayloadType.WAITCmd:
                    case BrileNo.Constants.EPayloadType.RAMPCmd:
                    case BrileNo.Constants.EPayloadType.BCEPCmd:
                    case BrileNo.Constants.EPayloadType.GPIOCmd:
                    case BrileNo.Constants.EPayloadType.MFGCmd:
                    case BrileNo.Constants.EPayloadType.GPIOATUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                }
            }
            else
            {
                error = EErrorCodes.MacroTranslationFailed;
            }

            return ok;
        }

        private static bool GetMacroString(RmrProtocol_V2.CSystemReset robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error, byte did)
        {
            bool ok = true;

            byte[] eptPacket;
            ok = CommandConverter.ConvertToEPA(packet, out eptPacket, did);

            if (ok)
            {
                CommPacketStructure cmd = new CommPacketStructure();
                cmd.SetDataFromStream(eptPacket);

                BrileNo.Constants.EPayloadType cmdType = (BrileNo.Constants.EPayloadType)cmd.CommandType;
                switch (cmdType)
                {
                    case BrileNo.Constants.EPayloadType.RESETCmd:
                    {
                        BrileNo.CRESETCmd cmdData = new BrileNo.CRESETCmd();
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref cmdData);
                        macrostring = String.Format("{0}", _ResetPrefix, cmdData.RESET.RESET_BXN);
                        break;
                    }

                    case BrileNo.Constants.EPayloadType.ADVCMDTUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case BrileNo.Constants.EPayloadType.DISCOVERYCmd:
                    case BrileNo.Constants.EPayloadType.AUTHENTICATIONCmd:
                    case BrileNo.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    case BrileNo.Constants.EPayloadType.RAMPINFORMATIONCmd:
                    case BrileNo.Constants.EPayloadType.VBOXTABLECmd:
                    case BrileNo.Constants.EPayloadType.LEVELQUERYCmd:

                        ok = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;

                    case BrileNo.Constants.EPayloadType.EPCmd:
                    case BrileNo.Constants.EPayloadType.EPRCmd:
                    case BrileNo.Constants.EPayloadType.EPCFCmd:
                    case BrileNo.Constants.EPayloadType.MTXCmd:
                    case BrileNo.Constants.EPayloadType.MTCFCmd:
                    case BrileNo.Constants.EPayloadType.MCCFCmd:
                    case BrileNo.Constants.EPayloadType.BOXCmd:
                    case BrileNo.Constants.EPayloadType.UPLOADCmd:
                    case BrileNo.Constants.EPayloadType.DNLOADCmd:
                    case BrileNo.Constants.EPayloadType.LOADSTATCmd:
                    case BrileNo.Constants.EPayloadType.FACTORYDEFAULTCmd:
                    case BrileNo.Constants.EPayloadType.VERSIONCmd:
                    case BrileNo.Constants.EPayloadType.GPCmd:
                    case BrileNo.Constants.EPayloadType.WAITCmd:
                    case BrileNo.Constants.EPayloadType.RAMPCmd:
                    case BrileNo.Constants.EPayloadType.BCEPCmd:
                    case BrileNo.Constants.EPayloadType.GPIOCmd:
                    case BrileNo.Constants.EPayloadType.SHUTDOWNCmd:
                    case BrileNo.Constants.EPayloadType.MFGCmd:
                    case BrileNo.Constants.EPayloadType.GPIOATUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                }
            }
            else
            {
                error = EErrorCodes.MacroTranslationFailed;
            }

            return ok;
        }

        private static bool GetMacroString(RmrProtocol_V2.CSystemDefault robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error, byte did)
        {
            bool ok = true;

            byte[] eptPacket;
            ok = CommandConverter.ConvertToEPA(packet, out eptPacket, did);

            if (ok)
            {
                CommPacketStructure cmd = new CommPacketStructure();
                cmd.SetDataFromStream(eptPacket);

                BrileNo.Constants.EPayloadType cmdType = (BrileNo.Constants.EPayloadType)cmd.CommandType;
                switch (cmdType)
                {
                    case BrileNo.Constants.EPayloadType.FACTORYDEFAULTCmd:
                    {
                        BrileNo.CFACTORYDEFAULTCmd cmdData = new BrileNo.CFACTORYDEFAULTCmd();
                        ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref cmdData);
                        cmdData.FACTORYDEFAULT.GetEPAMacroString("FACTORYDEFAULT", 0, 0, ref macrostring);
                        break;
                    }

                    case BrileNo.Constants.EPayloadType.ADVCMDTUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case BrileNo.Constants.EPayloadType.DISCOVERYCmd:
                    case BrileNo.Constants.EPayloadType.AUTHENTICATIONCmd:
                    case BrileNo.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    case BrileNo.Constants.EPayloadType.RAMPINFORMATIONCmd:
                    case BrileNo.Constants.EPayloadType.VBOXTABLECmd:
                    case BrileNo.Constants.EPayloadType.LEVELQUERYCmd:

                        ok = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;

                    case BrileNo.Constants.EPayloadType.EPCmd:
                    case BrileNo.Constants.EPayloadType.EPRCmd:
                    case BrileNo.Constants.EPayloadType.EPCFCmd:
                    case BrileNo.Constants.EPayloadType.MTXCmd:
                    case BrileNo.Constants.EPayloadType.MTCFCmd:
                    case BrileNo.Constants.EPayloadType.MCCFCmd:
                    case BrileNo.Constants.EPayloadType.BOXCmd:
                    case BrileNo.Constants.EPayloadType.UPLOADCmd:
                    case BrileNo.Constants.EPayloadType.DNLOADCmd:
                    case BrileNo.Constants.EPayloadType.LOADSTATCmd:
                    case BrileNo.Constants.EPayloadType.RESETCmd:
                    case BrileNo.Constants.EPayloadType.VERSIONCmd:
                    case BrileNo.Constants.EPayloadType.GPCmd:
                    case BrileNo.Constants.EPayloadType.WAITCmd:
                    case BrileNo.Constants.EPayloadType.RAMPCmd:
                    case BrileNo.Constants.EPayloadType.BCEPCmd:
                    case BrileNo.Constants.EPayloadType.GPIOCmd:
                    case BrileNo.Constants.EPayloadType.SHUTDOWNCmd:
                    case BrileNo.Constants.EPayloadType.MFGCmd:
                    case BrileNo.Constants.EPayloadType.GPIOATUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                }
            }
            else
            {
                error = EErrorCodes.MacroTranslationFailed;
            }

            return ok;
        }

        private static bool GetMacroString(RmrProtocol_V2.CSetSystemFileCmd robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error, byte did)
        {
            bool ok = true;

            byte[] eptPacket;
            ok = CommandConverter.ConvertToEPA(packet, out eptPacket, did);

            if (ok)
            {
                CommPacketStructure cmd = new CommPacketStructure();
                cmd.SetDataFromStream(eptPacket);

                switch ((BrileNo.Constants.EPayloadType)cmd.CommandType)
                {
                    case BrileNo.Constants.EPayloadType.ADVCMDTUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case BrileNo.Constants.EPayloadType.DISCOVERYCmd:
                    case BrileNo.Constants.EPayloadType.AUTHENTICATIONCmd:
                    case BrileNo.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    case BrileNo.Constants.EPayloadType.RAMPINFORMATIONCmd:
                    case BrileNo.Constants.EPayloadType.VBOXTABLECmd:
                    case BrileNo.Constants.EPayloadType.LEVELQUERYCmd:

                        ok = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;

                    case BrileNo.Constants.EPayloadType.EPCmd:
                    case BrileNo.Constants.EPayloadType.EPRCmd:
                    case BrileNo.Constants.EPayloadType.EPCFCmd:
                    case BrileNo.Constants.EPayloadType.MTXCmd:
                    case BrileNo.Constants.EPayloadType.MTCFCmd:
                    case BrileNo.Constants.EPayloadType.MCCFCmd:
                    case BrileNo.Constants.EPayloadType.BOXCmd:
                    case BrileNo.Constants.EPayloadType.UPLOADCmd:
                    case BrileNo.Constants.EPayloadType.DNLOADCmd:
                    case BrileNo.Constants.EPayloadType.LOADSTATCmd:
                    case BrileNo.Constants.EPayloadType.FACTORYDEFAULTCmd:
                    case BrileNo.Constants.EPayloadType.RESETCmd:
                    case BrileNo.Constants.EPayloadType.VERSIONCmd:
                    case BrileNo.Constants.EPayloadType.GPCmd:
                    case BrileNo.Constants.EPayloadType.WAITCmd:
                    case BrileNo.Constants.EPayloadType.RAMPCmd:
                    case BrileNo.Constants.EPayloadType.BCEPCmd:
                    case BrileNo.Constants.EPayloadType.GPIOCmd:
                    case BrileNo.Constants.EPayloadType.SHUTDOWNCmd:
                    case BrileNo.Constants.EPayloadType.MFGCmd:
                    case BrileNo.Constants.EPayloadType.GPIOATUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                }
            }
            else
            {
                error = EErrorCodes.MacroTranslationFailed;
            }

            return ok;
        }

        private static bool GetMacroString(RmrProtocol_V2.CRunCommand robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error, byte did)
        {
            bool ok = true;

            byte[] eptPacket;
            ok = CommandConverter.ConvertToEPA(packet, out eptPacket, did);

            if (ok)
            {
                // A run command may convert into several SOLRORA commands. Each one is handled
                // separately and ends its own line.
                List<byte[]> commands = GetCommands(eptPacket);
                foreach (byte[] command in commands)
                {
                    CommPacketStructure cmd = new CommPacketStructure();
                    cmd.SetDataFromStream(command);

                    BrileNo.Constants.EPayloadType cmdType = (BrileNo.Constants.EPayloadType)cmd.CommandType;
                    switch (cmdType)
                    {
                        case BrileNo.Constants.EPayloadType.ADVCMDTUCmd:

                            ok = false;
                            error = EErrorCodes.MacroCommandTranslationNotImplemented;
                            break;

                        case BrileNo.Constants.EPayloadType.DISCOVERYCmd:
                        case BrileNo.Constants.EPayloadType.AUTHENTICATIONCmd:
                        case BrileNo.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                        case BrileNo.Constants.EPayloadType.RAMPINFORMATIONCmd:
                        case BrileNo.Constants.EPayloadType.VBOXTABLECmd:
                        case BrileNo.Constants.EPayloadType.LEVELQUERYCmd:

                            ok = false;
                            error = EErrorCodes.CommandCannotBeMacro;
                            break;

                        case BrileNo.Constants.EPayloadType.EPCmd:
                        case BrileNo.Constants.EPayloadType.EPRCmd:
                        case BrileNo.Constants.EPayloadType.MTXCmd:
                        case BrileNo.Constants.EPayloadType.BOXCmd:
                        case BrileNo.Constants.EPayloadType.UPLOADCmd:
                        case BrileNo.Constants.EPayloadType.DNLOADCmd:
                        case BrileNo.Constants.EPayloadType.LOADSTATCmd:
                        case BrileNo.Constants.EPayloadType.FACTORYDEFAULTCmd:
                        case BrileNo.Constants.EPayloadType.RESETCmd:
                        case BrileNo.Constants.EPayloadType.VERSIONCmd:
                        case BrileNo.Constants.EPayloadType.GPCmd:
                        case BrileNo.Constants.EPayloadType.WAITCmd:
                        case BrileNo.Constants.EPayloadType.RAMPCmd:
                        case BrileNo.Constants.EPayloadType.BCEPCmd:
                        case BrileNo.Constants.EPayloadType.GPIOCmd:
                        case BrileNo.Constants.EPayloadType.SHUTDOWNCmd:
                        case BrileNo.Constants.EPayloadType.MFGCmd:

                            ok = false;
                            error = EErrorCodes.MacroCommandTranslationNotImplemented;
                            break;

                        case BrileNo.Constants.EPayloadType.EPCFCmd:
                        {
                            BrileNo.CEPCFCmd cmdData = new BrileNo.CEPCFCmd();
                            ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref cmdData);
                            // Produces "EPCF,<name>_EPCF", matching the "<key>_EPCF" file names
                            // that WriteEndPointsToFile creates.
                            macrostring = macrostring + String.Format("{0},{1}_{0}", _EndPointFilePrefix, cmdData.EPCF.EPCF_MSG);
                            break;
                        }

                        case BrileNo.Constants.EPayloadType.GPIOATUCmd:
                        {
                            BrileNo.CGPIOATUCmd cmdData = new BrileNo.CGPIOATUCmd();
                            ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref cmdData);
                            macrostring = macrostring + String.Format("{0},{1}", _GpioFilePrefix, cmdData.GPIOATU.GPIOATU_MSG);
                            break;
                        }

                        case BrileNo.Constants.EPayloadType.MCCFCmd:
                        {
                            BrileNo.CMCCFCmd cmdData = new BrileNo.CMCCFCmd();
                            C1Packet.SPacket newPacket;
                            // Rebuilds a run command for the first device in the design so that
                            // CopyRoomRCmdToEPACmd can read the macro name from it.
                            CommandConverter.ConvertFromEpa((byte)_MainObject.Devices[0].DeviceType, did, command, out newPacket);
                            RmrProtocol_V2.CRunCommand rmrObj = new RmrProtocol_V2.CRunCommand();
                            rmrObj.SetPacketData(newPacket);
                            ObveBexCommon.CopyRoomRCmdToEPACmd(rmrObj, ref cmdData);
                            macrostring = macrostring + String.Format("{0},{1}", _MacroFilePrefix, cmdData.MCCF.MCCF_MSG);
                            break;
                        }

                        case BrileNo.Constants.EPayloadType.MTCFCmd:
                        {
                            BrileNo.CMTCFCmd cmdData = new BrileNo.CMTCFCmd();
                            ObveBexCommon.CopyRoomRCmdToEPACmd(robj, ref cmdData);
                            // Produces "MTCF,<name>_MTCF", matching the "<name>_MTCF" matrix file
                            // names.
                            macrostring = macrostring + String.Format("{0},{1}_{0}", _MatrixFilePrefix, cmdData.MTCF.MTCF_MSG);
                            break;
                        }
                    }

                    // A line break is added after every command, even failed or unhandled ones.
                    // The GPIO writer counts these breaks to detect multi-command results.
                    macrostring = macrostring + Environment.NewLine;
                }
            }
            else
            {
                error = EErrorCodes.MacroTranslationFailed;
            }

            return ok;
        }

        private static bool GetMacroString(RmrProtocol_V2.CMeterCmd robj, C1Packet.SPacket packet, ref string macrostring, ref EErrorCodes error, byte did)
        {
            bool ok = true;

            byte[] eptPacket;
            ok = CommandConverter.ConvertToEPA(packet, out eptPacket, did);

            if (ok)
            {
                CommPacketStructure cmd = new CommPacketStructure();
                cmd.SetDataFromStream(eptPacket);

                switch ((BrileNo.Constants.EPayloadType)cmd.CommandType)
                {
                    case BrileNo.Constants.EPayloadType.ADVCMDTUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;

                    case BrileNo.Constants.EPayloadType.DISCOVERYCmd:
                    case BrileNo.Constants.EPayloadType.AUTHENTICATIONCmd:
                    case BrileNo.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    case BrileNo.Constants.EPayloadType.RAMPINFORMATIONCmd:
                    case BrileNo.Constants.EPayloadType.VBOXTABLECmd:
                    case BrileNo.Constants.EPayloadType.LEVELQUERYCmd:

                        ok = false;
                        error = EErrorCodes.CommandCannotBeMacro;
                        break;

                    case BrileNo.Constants.EPayloadType.EPCmd:
                    case BrileNo.Constants.EPayloadType.EPRCmd:
                    case BrileNo.Constants.EPayloadType.EPCFCmd:
                    case BrileNo.Constants.EPayloadType.MTXCmd:
                    case BrileNo.Constants.EPayloadType.MTCFCmd:
                    case BrileNo.Constants.EPayloadType.MCCFCmd:
                    case BrileNo.Constants.EPayloadType.BOXCmd:
                    case BrileNo.Constants.EPayloadType.UPLOADCmd:
                    case BrileNo.Constants.EPayloadType.DNLOADCmd:
                    case BrileNo.Constants.EPayloadType.LOADSTATCmd:
                    case BrileNo.Constants.EPayloadType.FACTORYDEFAULTCmd:
                    case BrileNo.Constants.EPayloadType.RESETCmd:
                    case BrileNo.Constants.EPayloadType.VERSIONCmd:
                    case BrileNo.Constants.EPayloadType.GPCmd:
                    case BrileNo.Constants.EPayloadType.WAITCmd:
                    case BrileNo.Constants.EPayloadType.RAMPCmd:
                    case BrileNo.Constants.EPayloadType.BCEPCmd:
                    case BrileNo.Constants.EPayloadType.GPIOCmd:
                    case BrileNo.Constants.EPayloadType.SHUTDOWNCmd:
                    case BrileNo.Constants.EPayloadType.MFGCmd:
                    case BrileNo.Constants.EPayloadType.GPIOATUCmd:

                        ok = false;
                        error = EErrorCodes.MacroCommandTranslationNotImplemented;
                        break;
                }
            }
            else
            {
                error = EErrorCodes.MacroTranslationFailed;
            }

            return ok;
        }
    }
}
