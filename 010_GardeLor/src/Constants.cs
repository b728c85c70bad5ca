namespace GardeLor
{
    /// <summary>
    /// Numbers of version 3 of the EPA parameter-block model. Where version 2 (BrileNo.Constants)
    /// has the command, its number stands here too; the commands new in version 3 are numbered on
    /// from the last version-2 one, in the order QuaneTia.CommandConverter.ConvertFromEpa lists them.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// Command byte of an EPA frame (CommPacketStructure.CommandType) and packet type of a
        /// command wrapper's SPacket.
        /// </summary>
        public enum EPayloadType : int
        {
            EPCmd = 1,
            EPRCmd,
            EPCFCmd,
            MTXCmd,
            MTCFCmd,
            MCCFCmd,
            BOXCmd,
            UPLOADCmd,
            DNLOADCmd,
            LOADSTATCmd,
            FACTORYDEFAULTCmd,
            RESETCmd,
            VERSIONCmd,
            GPCmd,
            DISCOVERYCmd,
            AUTHENTICATIONCmd,
            INTERNALHANDLERPINGCmd,
            WAITCmd,
            RAMPCmd,
            RAMPINFORMATIONCmd,
            BCEPCmd,
            GPIOCmd,
            VBOXTABLECmd,
            LEVELQUERYCmd,
            SHUTDOWNCmd,
            MFGCmd,
            GPIOATUCmd,
            ADVCMDTUCmd,
            GPIOICmd,
            BXCFCmd,
            DELFILECmd,
            FILTERCmd,
            CLRMATRIXCmd,
            DEFAULTCMDCmd,
            HEARTBEATCmd,
            TELNETCmd,
            // New in version 3.
            METERCmd,
            LEVELCmd,
            METERTABLECmd,
            LEVELTABLECmd,
            METERPRESENTCmd,
            LEVELPRESENTCmd,
            TIMEDEVENTSCmd,

            // What the file converter (FileUpConvert) holds while a command's type is not known yet.
            Error = -1
        }

        /// <summary>
        /// Payload type of each command's payload (SPayload.Header.PayloadType), as version 2
        /// numbers its command objects: EP 2 to DNLOAD 11, LOADSTAT 139 to TELNET 165, then the
        /// version-3 ones.
        /// </summary>
        public enum EObjects : int
        {
            EP = 2,
            EPR = 3,
            EPCF = 4,
            MTX = 5,
            MTCF = 6,
            MCCF = 8,
            BOX = 9,
            UPLOAD = 10,
            DNLOAD = 11,
            LOADSTAT = 139,
            FACTORYDEFAULT,
            RESET,
            VERSION,
            GP,
            DISCOVERY,
            AUTHENTICATION,
            INTERNALHANDLERPING,
            WAIT,
            RAMP,
            RAMPINFORMATION,
            BCEP,
            GPIO,
            VBOXTABLE,
            LEVELQUERY,
            SHUTDOWN,
            MFG,
            GPIOATU,
            ADVCMDTU,
            GPIOI,
            BXCF,
            DELFILE,
            FILTER,
            CLRMATRIX,
            DEFAULTCMD,
            HEARTBEAT,
            TELNET,
            METER,
            LEVEL,
            METERTABLE,
            LEVELTABLE,
            METERPRESENT,
            LEVELPRESENT,
            TIMEDEVENTS
        }

        /// <summary>
        /// Packet type of an EPA frame (CommPacketStructure.PacketType), numbered as version 1
        /// numbers its write, read and request frames: commands that set are CMD (1, as in version
        /// 2), reads and transfers DirectAccess, authentication and discovery CommandStatus.
        /// </summary>
        public enum EPacketType : int
        {
            CMD = 1,
            DirectAccess = 2,
            CommandStatus = 3
        }

        /// <summary>
        /// Data kind of an EPA object, as the file converter holds it (FileUpConvert); an EPA
        /// frame carries none, so the converter only ever holds Error.
        /// </summary>
        public enum EDataType : int
        {
            Error = -1
        }

        /// <summary>
        /// Endpoint types (the EPT field). SW, the switch or input channel, is 1 and CUE, the
        /// output, is 7, the numbers ObveBexCommon.GetRoomrChannelTypeFromEPA reads; the receive
        /// (RX) and send (BX) sides of the presence table are those two. ROOM and SUBSWITCHPATCH
        /// are numbers no file gives, chosen apart from the others.
        /// </summary>
        public enum EPointTypes : int
        {
            SW = 1,
            RX = 1,
            ROOM = 3,
            SUBSWITCHPATCH = 4,
            CUE = 7,
            BX = 7
        }

        /// <summary>
        /// Block numbers (BN) of the filter blocks of a switch and of a subswitch patch. For a
        /// subswitch patch only the high byte names the block, so each SP_ value has its own high
        /// byte. No file gives the SP_ numbers. The four switch filter blocks are a channel's
        /// filter blocks 7 to 10 (ObveBexCommon.GetBlockNumberForFilter), not block 1, its level.
        /// </summary>
        public enum SubswitchPatchEndpointEnums : int
        {
            SUBSWITCH_PATCH_BIQUADA = 7,
            SUBSWITCH_PATCH_BIQUADB = 8,
            SUBSWITCH_PATCH_FIRFILTERA = 9,
            SUBSWITCH_PATCH_FIRFILTERB = 10,
            SP_LOWPASS_FILTERCUTOFF_EN = 0x0101,
            SP_LOWPASS_FILTERCUTOFF_MANUAL_EN = 0x0201,
            SP_HIGHPASS_FILTERCUTOFF_EN = 0x0301,
            SP_HIGHPASS_FILTERCUTOFF_MANUAL_EN = 0x0401,
            SP_CROSSOVER_FILTER_PRE = 0x0501,
            SP_CROSSOVER_FILTER_POST = 0x0601
        }

        /// <summary>
        /// Parameter numbers (PN) of a patch; the filter-type label is the one a filter reply
        /// carries.
        /// </summary>
        public enum PatchPropertyEnums : int
        {
            PATCH_PROP_PREAMPTYPELABEL = 1
        }
    }
}
