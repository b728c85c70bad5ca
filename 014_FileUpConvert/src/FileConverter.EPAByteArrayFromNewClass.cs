/*
 * Serializes one command that has already been converted to a target protocol version from 0 to 3.
 * A packet structure is built from the original command at its source version, and a fresh one is
 * built for the target version. The first is copied into the second, then an arm is picked by
 * command kind and by target version. Each arm takes the payload string from the command object,
 * stamps that version's command byte and packet kind onto the new structure, and returns what
 * GetDataStream yields. Unsupported combinations clear the caller's ref success flag and return
 * null.
 */
using ObveBex;
using QuaneTia;
using DorbeMex;
using BrileNo;
using GardeLor;


namespace FileUpConvert
{
    public partial class FileConverter
    {
        #region GetEPAByteArrayFromNewClass()
        /// <summary>
        /// Builds the target-version packet for one command and returns whatever GetDataStream
        /// gives for it. newClass must already be the command object of the target version's
        /// namespace for payloadType: versions 0 and 1 expect the DorbeMex class, version 2 the
        /// BrileNo class and version 3 the GardeLor class, each with the same
        /// command name. If the class does not match, the cast in the arm throws
        /// InvalidCastException. payloadType is always a value of the V3 enum, whatever newVersion
        /// is, so the dispatch uses V3 names for every target. This method only ever sets success
        /// to false and never sets it to true, so the caller has to set it to true before the call.
        /// On every failure path it returns null.
        /// </summary>
        object GetEPAByteArrayFromNewClass(object newClass, GardeLor.Constants.EPayloadType payloadType, ref bool success, ushort newVersion, object originalCommand, int oldVersion)
        {
            // Holds the result, and only an arm that reaches GetDataStream assigns it. Every path
            // that just clears success therefore returns null, and callers receive the stream
            // typed as object.
            object obj = null;
            // Passed by ref into GetEPACommandPayload. If that call leaves it untouched,
            // PayloadData is set to this empty string rather than to null.
            string payloaddata = string.Empty;

            // Built from the original command at its source version. It serves only as the copy
            // source for the next call and is not read again afterwards.
            object oldCommPacketStructure = GetCommPacketStructure(originalCommand, oldVersion);
            // Requested with a null command and only the target version. Every supported arm below
            // casts it to ObveBex.CommPacketStructure, so for targets 0 to 3 this call has to
            // return that type or a subtype. Otherwise the arm throws InvalidCastException before
            // the structure is changed.
            object newCommPacketStructure = GetCommPacketStructure(null, newVersion);
            // Runs for every newVersion, including values the switch later rejects, and it may
            // clear success. Nothing below checks success again, so a packet can still be built
            // and returned after the copy reported a problem; callers need to test success and not
            // only the returned value. The arms assign CommandType, PacketType and PayloadData
            // after this call, so whatever the copy left in those three properties is replaced.
            CopyOldCommPacketStructureToNewCommPacketStructure(oldVersion, newVersion, oldCommPacketStructure, newCommPacketStructure, ref success);
            // Dispatch has two levels: the outer switch picks the command kind from the V3 enum
            // and the inner one picks the target version. Worked example: EPCmd with newVersion 2
            // reaches the BrileNo arm. It casts newClass to BrileNo.CEPCmd, writes BrileNo's EPCmd
            // byte and the packet kind CMD, then serializes.
            switch (payloadType)
            {
                // For ADVCMDTUCmd the caller must pass DorbeMex.CADVCMDTUCmd for targets 0 and 1,
                // BrileNo.CADVCMDTUCmd for target 2 and GardeLor.CADVCMDTUCmd for target 3.
                case GardeLor.Constants.EPayloadType.ADVCMDTUCmd:
                    // newVersion is a ushort, so every value from 4 to 65535 reaches the default
                    // arm of this inner switch.
                    switch (newVersion)
                    {
                        // Versions 0 and 1 share the unversioned namespaces DorbeMex and
                        // ObveBex, so they produce the same packet layout. The command byte
                        // comes from the target version's own EPayloadType and not from the V3
                        // payloadType value, so the byte written follows that namespace's
                        // numbering.
                        case 0:
                        // Stacked empty case labels are legal in C#, so 0 and 1 run one block.
                        // Each byte cast below applies to a constant enum member, so it is checked
                        // at compile time; the code would not build if any of these values lay
                        // outside 0 to 255.
                        case 1: // no break
                            ((DorbeMex.CADVCMDTUCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)DorbeMex.Constants.EPayloadType.ADVCMDTUCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)DorbeMex.Constants.EPacketType.TypeWrite;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            // Serialization happens last, after CommandType, PacketType and
                            // PayloadData have all been assigned, so the stream is taken from the
                            // fully stamped structure.
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            // Leaves only the inner switch; the outer break after it then ends the
                            // command case.
                            break;
                        // Version 2 uses BrileNo for the command class and constants, and
                        // MeldaVik for the structure. All three must come from the same
                        // version, or the cast fails or the command byte is wrong.
                        case 2:
                            ((BrileNo.CADVCMDTUCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.ADVCMDTUCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            // Uses the same ObveBex structure type as targets 0 and 1. Between
                            // targets, only the command class, the namespace of the byte values
                            // and the payload change.
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Version 3 reads the command byte from GardeLor, the same enum as
                        // payloadType, so the byte written here equals (byte)payloadType. For the
                        // other targets it need not.
                        case 3:
                            ((GardeLor.CADVCMDTUCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.ADVCMDTUCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Target versions above 3 clear success and leave obj null. The two
                        // structures built before the switch are simply dropped.
                        default:
                            success = false;
                            break;
                    }
                    // C# forbids falling through from one non-empty case to the next, so each
                    // command case ends with this break after its inner switch.
                    break;
                // AUTHENTICATIONCmd needs DorbeMex.CAUTHENTICATIONCmd for targets 0 and 1,
                // BrileNo.CAUTHENTICATIONCmd for 2 and GardeLor.CAUTHENTICATIONCmd for 3.
                case GardeLor.Constants.EPayloadType.AUTHENTICATIONCmd:
                    switch (newVersion)
                    {
                        // Targets 0 and 1 both build an ObveBex packet for this command.
                        case 0:
                        // For these two targets the packet kind is DorbeMex TypeWrite, while
                        // targets 2 and 3 write their own CMD value instead.
                        case 1: // no break
                            ((DorbeMex.CAUTHENTICATIONCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)DorbeMex.Constants.EPayloadType.AUTHENTICATIONCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)DorbeMex.Constants.EPacketType.TypeWrite;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            // The payload string is read from newClass first but stored in
                            // PayloadData only after the two header bytes are set. All three are
                            // in place before the structure is serialized here.
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Worked example: a V3 AUTHENTICATIONCmd with newVersion 2 lands here, so
                        // newClass must be a BrileNo.CAUTHENTICATIONCmd. A GardeLor object would
                        // make the cast throw before the structure is touched.
                        case 2:
                            ((BrileNo.CAUTHENTICATIONCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.AUTHENTICATIONCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        case 3:
                            ((GardeLor.CAUTHENTICATIONCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.AUTHENTICATIONCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Versions 4 and up clear success and return null for this command.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // BCEPCmd accepts DorbeMex.CBCEPCmd for targets 0 and 1, BrileNo.CBCEPCmd for 2
                // and GardeLor.CBCEPCmd for 3.
                case GardeLor.Constants.EPayloadType.BCEPCmd:
                    switch (newVersion)
                    {
                        case 0:
                        // A null newClass makes this arm, like every other, throw
                        // NullReferenceException when the payload is requested, before any
                        // property of the structure is set.
                        case 1: // no break
                            ((DorbeMex.CBCEPCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)DorbeMex.Constants.EPayloadType.BCEPCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)DorbeMex.Constants.EPacketType.TypeWrite;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // The BrileNo command byte comes from BrileNo's own enum, so it may differ
                        // from the V3 value that chose this case.
                        case 2:
                            ((BrileNo.CBCEPCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.BCEPCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // GardeLor.CBCEPCmd is required here; its command byte comes from the same
                        // enum that selected this case.
                        case 3:
                            ((GardeLor.CBCEPCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.BCEPCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Out-of-range targets clear success without casting newClass, so its type
                        // is not checked on this path.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // BOXCmd takes DorbeMex.CBOXCmd for targets 0 and 1, BrileNo.CBOXCmd for 2 and
                // GardeLor.CBOXCmd for 3.
                case GardeLor.Constants.EPayloadType.BOXCmd:
                    switch (newVersion)
                    {
                        case 0:
                        // Worked example: BOXCmd with newVersion 1 comes here, casts newClass to
                        // DorbeMex.CBOXCmd and sets PacketType to TypeWrite rather than CMD.
                        case 1: // no break
                            ((DorbeMex.CBOXCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)DorbeMex.Constants.EPayloadType.BOXCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)DorbeMex.Constants.EPacketType.TypeWrite;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            // obj is assigned only by this statement in the arm. An exception from
                            // the casts or from GetEPACommandPayload leaves the method by
                            // throwing, not by returning null.
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Target 2 writes packet kind CMD from BrileNo, the same rule that target
                        // 3 follows with GardeLor.
                        case 2:
                            ((BrileNo.CBOXCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.BOXCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        case 3:
                            ((GardeLor.CBOXCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.BOXCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Targets above 3 end here; success becomes false and the method returns
                        // null.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // BXCFCmd uses DorbeMex.CBXCFCmd, BrileNo.CBXCFCmd and GardeLor.CBXCFCmd for
                // targets 0 and 1, 2 and 3 respectively.
                case GardeLor.Constants.EPayloadType.BXCFCmd:
                    switch (newVersion)
                    {
                        case 0:
                        // Versions 0 and 1 produce identical bytes for this command because both
                        // read the DorbeMex enums.
                        case 1: // no break
                            ((DorbeMex.CBXCFCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)DorbeMex.Constants.EPayloadType.BXCFCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)DorbeMex.Constants.EPacketType.TypeWrite;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            // The three assignments above all finish before serialization, so the
                            // payload and both header bytes are in the stream this call returns.
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Worked example: BXCFCmd with newVersion 2 writes BrileNo's BXCFCmd byte
                        // and BrileNo's CMD packet kind into the shared ObveBex structure.
                        case 2:
                            ((BrileNo.CBXCFCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.BXCFCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        case 3:
                            ((GardeLor.CBXCFCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.BXCFCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // A newVersion of 4 or more gives success false and a null result.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // CLRMATRIXCmd expects DorbeMex.CCLRMATRIXCmd for targets 0 and 1,
                // BrileNo.CCLRMATRIXCmd for 2 and GardeLor.CCLRMATRIXCmd for 3.
                case GardeLor.Constants.EPayloadType.CLRMATRIXCmd:
                    switch (newVersion)
                    {
                        case 0:
                        // Targets 0 and 1 read both header bytes from DorbeMex, so the packet kind
                        // here is TypeWrite.
                        case 1: // no break
                            ((DorbeMex.CCLRMATRIXCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)DorbeMex.Constants.EPayloadType.CLRMATRIXCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)DorbeMex.Constants.EPacketType.TypeWrite;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        case 2:
                            ((BrileNo.CCLRMATRIXCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.CLRMATRIXCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // For version 3 the command and packet bytes come from GardeLor, the
                        // namespace of payloadType itself.
                        case 3:
                            ((GardeLor.CCLRMATRIXCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.CLRMATRIXCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Unknown targets clear success and skip serialization entirely.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // DEFAULTCMDCmd takes DorbeMex.CDEFAULTCMDCmd for targets 0 and 1,
                // BrileNo.CDEFAULTCMDCmd for 2 and GardeLor.CDEFAULTCMDCmd for 3.
                case GardeLor.Constants.EPayloadType.DEFAULTCMDCmd:
                    switch (newVersion)
                    {
                        case 0:
                        // Worked example: DEFAULTCMDCmd with newVersion 0 falls into this shared
                        // block and writes DorbeMex's DEFAULTCMDCmd byte with TypeWrite.
                        case 1: // no break
                            ((DorbeMex.CDEFAULTCMDCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)DorbeMex.Constants.EPayloadType.DEFAULTCMDCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)DorbeMex.Constants.EPacketType.TypeWrite;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // The payload comes from BrileNo.CDEFAULTCMDCmd, so its content follows
                        // that class's own GetEPACommandPayload.
                        case 2:
                            ((BrileNo.CDEFAULTCMDCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.DEFAULTCMDCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        case 3:
                            ((GardeLor.CDEFAULTCMDCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.DEFAULTCMDCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Values above 3 clear success; obj is still null here.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // DELFILECmd needs DorbeMex.CDELFILECmd for targets 0 and 1, BrileNo.CDELFILECmd
                // for 2 and GardeLor.CDELFILECmd for 3.
                case GardeLor.Constants.EPayloadType.DELFILECmd:
                    switch (newVersion)
                    {
                        case 0:
                        // One block serves both legacy targets, so a DELFILECmd converted to
                        // version 0 or to version 1 yields the same header bytes.
                        case 1: // no break
                            ((DorbeMex.CDELFILECmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)DorbeMex.Constants.EPayloadType.DELFILECmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)DorbeMex.Constants.EPacketType.TypeWrite;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Worked example: DELFILECmd with newVersion 2 casts newClass to
                        // BrileNo.CDELFILECmd and stamps BrileNo's DELFILECmd byte and CMD.
                        case 2:
                            ((BrileNo.CDELFILECmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.DELFILECmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        case 3:
                            ((GardeLor.CDELFILECmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.DELFILECmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Any other target clears success and returns null for DELFILECmd.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // DISCOVERYCmd uses DorbeMex.CDISCOVERYCmd for targets 0 and 1,
                // BrileNo.CDISCOVERYCmd for 2 and GardeLor.CDISCOVERYCmd for 3.
                case GardeLor.Constants.EPayloadType.DISCOVERYCmd:
                    switch (newVersion)
                    {
                        case 0:
                        case 1: // no break
                            ((DorbeMex.CDISCOVERYCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)DorbeMex.Constants.EPayloadType.DISCOVERYCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)DorbeMex.Constants.EPacketType.TypeWrite;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            // Serialization runs only after every header field is set, the same
                            // order as every other arm.
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        case 2:
                            ((BrileNo.CDISCOVERYCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.DISCOVERYCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Worked example: DISCOVERYCmd with newVersion 3 requires
                        // GardeLor.CDISCOVERYCmd, and the byte written equals (byte)payloadType.
                        case 3:
                            ((GardeLor.CDISCOVERYCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.DISCOVERYCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Targets from 4 upward give success false and a null result.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // DNLOADCmd expects DorbeMex.CDNLOADCmd for targets 0 and 1, BrileNo.CDNLOADCmd
                // for 2 and GardeLor.CDNLOADCmd for 3.
                case GardeLor.Constants.EPayloadType.DNLOADCmd:
                    switch (newVersion)
                    {
                        case 0:
                        // Versions 0 and 1 write PacketType TypeWrite from DorbeMex; only targets
                        // 2 and 3 use CMD.
                        case 1: // no break
                            ((DorbeMex.CDNLOADCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)DorbeMex.Constants.EPayloadType.DNLOADCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)DorbeMex.Constants.EPacketType.TypeWrite;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // BrileNo supplies the command class, the command byte and the packet kind
                        // here, while the structure type stays ObveBex.
                        case 2:
                            ((BrileNo.CDNLOADCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.DNLOADCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        case 3:
                            ((GardeLor.CDNLOADCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.DNLOADCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // An unsupported target leaves obj null and clears success.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // EPCFCmd takes DorbeMex.CEPCFCmd for targets 0 and 1, BrileNo.CEPCFCmd for 2 and
                // GardeLor.CEPCFCmd for 3.
                case GardeLor.Constants.EPayloadType.EPCFCmd:
                    switch (newVersion)
                    {
                        case 0:
                        // Worked example: EPCFCmd with newVersion 1 casts newClass to
                        // DorbeMex.CEPCFCmd and writes DorbeMex's EPCFCmd byte with TypeWrite.
                        case 1: // no break
                            ((DorbeMex.CEPCFCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)DorbeMex.Constants.EPayloadType.EPCFCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)DorbeMex.Constants.EPacketType.TypeWrite;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            // The payload string obtained at the top of the arm is the same one
                            // stored in PayloadData before this call.
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        case 2:
                            ((BrileNo.CEPCFCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.EPCFCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // GardeLor.CEPCFCmd is required here, and a BrileNo object passed by
                        // mistake makes the cast throw.
                        case 3:
                            ((GardeLor.CEPCFCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.EPCFCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Targets above 3 clear success for EPCFCmd and return null.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // EPCmd requires DorbeMex.CEPCmd for targets 0 and 1, BrileNo.CEPCmd for 2 and
                // GardeLor.CEPCmd for 3.
                case GardeLor.Constants.EPayloadType.EPCmd:
                    switch (newVersion)
                    {
                        case 0:
                        // These two targets share one block, so their command byte and packet kind
                        // for EPCmd are the same.
                        case 1: // no break
                            ((DorbeMex.CEPCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)DorbeMex.Constants.EPayloadType.EPCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)DorbeMex.Constants.EPacketType.TypeWrite;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // The command byte is read from BrileNo's enum, so it may differ from the
                        // V3 EPCmd value that chose this case.
                        case 2:
                            ((BrileNo.CEPCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.EPCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        case 3:
                            ((GardeLor.CEPCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.EPCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Values of 4 and above end here with success false.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // EPRCmd uses DorbeMex.CEPRCmd for targets 0 and 1, BrileNo.CEPRCmd for 2 and
                // GardeLor.CEPRCmd for 3.
                case GardeLor.Constants.EPayloadType.EPRCmd:
                    switch (newVersion)
                    {
                        case 0:
                        // Worked example: EPRCmd with newVersion 0 builds a DorbeMex-numbered
                        // packet with TypeWrite as its packet kind.
                        case 1: // no break
                            ((DorbeMex.CEPRCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)DorbeMex.Constants.EPayloadType.EPRCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)DorbeMex.Constants.EPacketType.TypeWrite;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Target 2 uses CMD as the packet kind, not the TypeWrite of the legacy
                        // targets.
                        case 2:
                            ((BrileNo.CEPRCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.EPRCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        case 3:
                            ((GardeLor.CEPRCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.EPRCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // An unknown target clears success and returns null.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // FACTORYDEFAULTCmd expects DorbeMex.CFACTORYDEFAULTCmd for targets 0 and 1,
                // BrileNo.CFACTORYDEFAULTCmd for 2 and GardeLor.CFACTORYDEFAULTCmd for 3.
                case GardeLor.Constants.EPayloadType.FACTORYDEFAULTCmd:
                    switch (newVersion)
                    {
                        case 0:
                        // The command object is cast and asked for its payload before any header
                        // field is written, so a wrong type throws with the structure unchanged.
                        case 1: // no break
                            ((DorbeMex.CFACTORYDEFAULTCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)DorbeMex.Constants.EPayloadType.FACTORYDEFAULTCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)DorbeMex.Constants.EPacketType.TypeWrite;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        case 2:
                            ((BrileNo.CFACTORYDEFAULTCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.FACTORYDEFAULTCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Worked example: FACTORYDEFAULTCmd with newVersion 3 writes GardeLor's
                        // FACTORYDEFAULTCmd byte, identical to (byte)payloadType, and GardeLor's
                        // CMD.
                        case 3:
                            ((GardeLor.CFACTORYDEFAULTCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.FACTORYDEFAULTCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Targets past 3 clear success for this command too.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // FILTERCmd differs from most other command cases because its legacy targets have
                // no arm.
                case GardeLor.Constants.EPayloadType.FILTERCmd:
                    switch (newVersion)
                    {
                        // Targets 0 and 1 only clear success and return null, although the
                        // structures were already built and the copy already ran. newClass is not
                        // cast on this path.
                        case 0:
                        case 1:
                            success = false;
                            break;
                        // For CFILTER, version 2 is the lowest target with a command class,
                        // BrileNo.CFILTERCmd.
                        case 2:
                            ((BrileNo.CFILTERCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.FILTERCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            // Serialized only after the BrileNo header bytes and payload are set;
                            // this and the version 3 arm are the only ones that give FILTERCmd a
                            // packet.
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Version 3 needs GardeLor.CFILTERCmd. With versions 0, 1 and above 3
                        // rejected, FILTERCmd is serialized only for targets 2 and 3.
                        case 3:
                            ((GardeLor.CFILTERCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.FILTERCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Targets of 4 or more fail the same way as 0 and 1.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // GPCmd takes DorbeMex.CGPCmd for targets 0 and 1, BrileNo.CGPCmd for 2 and
                // GardeLor.CGPCmd for 3.
                case GardeLor.Constants.EPayloadType.GPCmd:
                    switch (newVersion)
                    {
                        case 0:
                        // Worked example: GPCmd with newVersion 1 casts to DorbeMex.CGPCmd and
                        // stamps DorbeMex's GPCmd byte with TypeWrite.
                        case 1: // no break
                            ((DorbeMex.CGPCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)DorbeMex.Constants.EPayloadType.GPCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)DorbeMex.Constants.EPacketType.TypeWrite;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // BrileNo provides the class and both header bytes for target 2.
                        case 2:
                            ((BrileNo.CGPCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.GPCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        case 3:
                            ((GardeLor.CGPCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.GPCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Other targets clear success and return null.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // GPIOATUCmd expects DorbeMex.CGPIOATUCmd for targets 0 and 1, BrileNo.CGPIOATUCmd
                // for 2 and GardeLor.CGPIOATUCmd for 3.
                case GardeLor.Constants.EPayloadType.GPIOATUCmd:
                    switch (newVersion)
                    {
                        case 0:
                        // Both legacy targets run this block, so they give GPIOATUCmd the same
                        // header bytes.
                        case 1: // no break
                            ((DorbeMex.CGPIOATUCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)DorbeMex.Constants.EPayloadType.GPIOATUCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)DorbeMex.Constants.EPacketType.TypeWrite;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        case 2:
                            ((BrileNo.CGPIOATUCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.GPIOATUCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Worked example: GPIOATUCmd with newVersion 3 casts newClass to
                        // GardeLor.CGPIOATUCmd and writes the GardeLor byte and CMD.
                        case 3:
                            ((GardeLor.CGPIOATUCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.GPIOATUCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // A target above 3 leaves obj null with success false.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // GPIOCmd uses DorbeMex.CGPIOCmd for targets 0 and 1, BrileNo.CGPIOCmd for 2 and
                // GardeLor.CGPIOCmd for 3.
                case GardeLor.Constants.EPayloadType.GPIOCmd:
                    switch (newVersion)
                    {
                        case 0:
                        // PacketType for the legacy targets is DorbeMex TypeWrite, unlike the CMD
                        // of targets 2 and 3.
                        case 1: // no break
                            ((DorbeMex.CGPIOCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)DorbeMex.Constants.EPayloadType.GPIOCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)DorbeMex.Constants.EPacketType.TypeWrite;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Worked example: GPIOCmd with newVersion 2 needs BrileNo.CGPIOCmd and
                        // writes BrileNo's GPIOCmd byte.
                        case 2:
                            ((BrileNo.CGPIOCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.GPIOCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        case 3:
                            ((GardeLor.CGPIOCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.GPIOCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Unsupported targets clear success here.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // GPIOICmd requires DorbeMex.CGPIOICmd for targets 0 and 1, BrileNo.CGPIOICmd for
                // 2 and GardeLor.CGPIOICmd for 3.
                case GardeLor.Constants.EPayloadType.GPIOICmd:
                    switch (newVersion)
                    {
                        case 0:
                        case 1: // no break
                            ((DorbeMex.CGPIOICmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)DorbeMex.Constants.EPayloadType.GPIOICmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)DorbeMex.Constants.EPacketType.TypeWrite;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            // This call comes after all three assignments above, so the returned
                            // stream reflects the DorbeMex header bytes and the payload.
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        case 2:
                            ((BrileNo.CGPIOICmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.GPIOICmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // GardeLor's GPIOICmd byte equals (byte)payloadType, since both come from
                        // one enum.
                        case 3:
                            ((GardeLor.CGPIOICmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.GPIOICmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Targets from 4 up return null with success false.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // HEARTBEATCmd expects DorbeMex.CHEARTBEATCmd for targets 0 and 1,
                // BrileNo.CHEARTBEATCmd for 2 and GardeLor.CHEARTBEATCmd for 3.
                case GardeLor.Constants.EPayloadType.HEARTBEATCmd:
                    switch (newVersion)
                    {
                        case 0:
                        // Worked example: HEARTBEATCmd with newVersion 0 produces the same packet
                        // bytes as newVersion 1 would.
                        case 1: // no break
                            ((DorbeMex.CHEARTBEATCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)DorbeMex.Constants.EPayloadType.HEARTBEATCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)DorbeMex.Constants.EPacketType.TypeWrite;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // The BrileNo byte for HEARTBEATCmd comes from BrileNo's own enum, so it
                        // may differ from the V3 value that picked this case.
                        case 2:
                            ((BrileNo.CHEARTBEATCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.HEARTBEATCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        case 3:
                            ((GardeLor.CHEARTBEATCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.HEARTBEATCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Other targets clear success and return null.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // INTERNALHANDLERPINGCmd needs DorbeMex.CINTERNALHANDLERPINGCmd for targets 0 and
                // 1, BrileNo.CINTERNALHANDLERPINGCmd for 2 and GardeLor.CINTERNALHANDLERPINGCmd
                // for 3.
                case GardeLor.Constants.EPayloadType.INTERNALHANDLERPINGCmd:
                    switch (newVersion)
                    {
                        case 0:
                        // The payload is taken from the command object before the header is
                        // stamped; a null newClass throws NullReferenceException at that call.
                        case 1: // no break
                            ((DorbeMex.CINTERNALHANDLERPINGCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)DorbeMex.Constants.EPayloadType.INTERNALHANDLERPINGCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)DorbeMex.Constants.EPacketType.TypeWrite;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        case 2:
                            ((BrileNo.CINTERNALHANDLERPINGCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.INTERNALHANDLERPINGCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Worked example: newVersion 3 here writes GardeLor's
                        // INTERNALHANDLERPINGCmd byte with GardeLor's CMD.
                        case 3:
                            ((GardeLor.CINTERNALHANDLERPINGCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.INTERNALHANDLERPINGCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Targets above 3 clear success.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // LEVELQUERYCmd takes DorbeMex.CLEVELQUERYCmd for targets 0 and 1,
                // BrileNo.CLEVELQUERYCmd for 2 and GardeLor.CLEVELQUERYCmd for 3.
                case GardeLor.Constants.EPayloadType.LEVELQUERYCmd:
                    switch (newVersion)
                    {
                        case 0:
                        // Legacy targets write TypeWrite from DorbeMex as the packet kind.
                        case 1: // no break
                            ((DorbeMex.CLEVELQUERYCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)DorbeMex.Constants.EPayloadType.LEVELQUERYCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)DorbeMex.Constants.EPacketType.TypeWrite;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Worked example: LEVELQUERYCmd with newVersion 2 casts to
                        // BrileNo.CLEVELQUERYCmd and writes BrileNo's byte and CMD.
                        case 2:
                            ((BrileNo.CLEVELQUERYCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.LEVELQUERYCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        case 3:
                            ((GardeLor.CLEVELQUERYCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.LEVELQUERYCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Out-of-range targets return null with success false.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // LOADSTATCmd requires DorbeMex.CLOADSTATCmd for targets 0 and 1,
                // BrileNo.CLOADSTATCmd for 2 and GardeLor.CLOADSTATCmd for 3.
                case GardeLor.Constants.EPayloadType.LOADSTATCmd:
                    switch (newVersion)
                    {
                        case 0:
                        // Worked example: LOADSTATCmd with newVersion 1 stamps DorbeMex's
                        // LOADSTATCmd byte and TypeWrite, then serializes.
                        case 1: // no break
                            ((DorbeMex.CLOADSTATCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)DorbeMex.Constants.EPayloadType.LOADSTATCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)DorbeMex.Constants.EPacketType.TypeWrite;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        case 2:
                            ((BrileNo.CLOADSTATCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.LOADSTATCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // The version 3 byte is identical to (byte)payloadType.
                        case 3:
                            ((GardeLor.CLOADSTATCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.LOADSTATCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Other targets fail with success false.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // MCCFCmd uses DorbeMex.CMCCFCmd for targets 0 and 1, BrileNo.CMCCFCmd for 2 and
                // GardeLor.CMCCFCmd for 3.
                case GardeLor.Constants.EPayloadType.MCCFCmd:
                    switch (newVersion)
                    {
                        case 0:
                        // Both legacy targets share this block and its DorbeMex numbering.
                        case 1: // no break
                            ((DorbeMex.CMCCFCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)DorbeMex.Constants.EPayloadType.MCCFCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)DorbeMex.Constants.EPacketType.TypeWrite;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Worked example: MCCFCmd with newVersion 2 writes BrileNo's MCCFCmd byte
                        // and CMD into the ObveBex structure.
                        case 2:
                            ((BrileNo.CMCCFCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.MCCFCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        case 3:
                            ((GardeLor.CMCCFCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.MCCFCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // A target above 3 clears success and leaves obj null.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // MFGCmd expects DorbeMex.CMFGCmd for targets 0 and 1, BrileNo.CMFGCmd for 2 and
                // GardeLor.CMFGCmd for 3.
                case GardeLor.Constants.EPayloadType.MFGCmd:
                    switch (newVersion)
                    {
                        case 0:
                        case 1: // no break
                            ((DorbeMex.CMFGCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)DorbeMex.Constants.EPayloadType.MFGCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)DorbeMex.Constants.EPacketType.TypeWrite;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            // Serialization follows the three writes above, as in every arm.
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        case 2:
                            ((BrileNo.CMFGCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.MFGCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Worked example: MFGCmd with newVersion 3 casts to GardeLor.CMFGCmd and
                        // writes (byte)payloadType as the command byte.
                        case 3:
                            ((GardeLor.CMFGCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.MFGCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Unsupported targets return null.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // MTCFCmd takes DorbeMex.CMTCFCmd for targets 0 and 1, BrileNo.CMTCFCmd for 2 and
                // GardeLor.CMTCFCmd for 3.
                case GardeLor.Constants.EPayloadType.MTCFCmd:
                    switch (newVersion)
                    {
                        case 0:
                        // Worked example: MTCFCmd with newVersion 0 casts to DorbeMex.CMTCFCmd and
                        // writes TypeWrite as the packet kind.
                        case 1: // no break
                            ((DorbeMex.CMTCFCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)DorbeMex.Constants.EPayloadType.MTCFCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)DorbeMex.Constants.EPacketType.TypeWrite;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // BrileNo numbering applies to both header bytes for target 2.
                        case 2:
                            ((BrileNo.CMTCFCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.MTCFCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        case 3:
                            ((GardeLor.CMTCFCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.MTCFCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Targets of 4 and more clear success.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // MTXCmd requires DorbeMex.CMTXCmd for targets 0 and 1, BrileNo.CMTXCmd for 2 and
                // GardeLor.CMTXCmd for 3.
                case GardeLor.Constants.EPayloadType.MTXCmd:
                    switch (newVersion)
                    {
                        case 0:
                        // The legacy block writes DorbeMex's MTXCmd byte and TypeWrite.
                        case 1: // no break
                            ((DorbeMex.CMTXCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)DorbeMex.Constants.EPayloadType.MTXCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)DorbeMex.Constants.EPacketType.TypeWrite;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        case 2:
                            ((BrileNo.CMTXCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.MTXCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Worked example: MTXCmd with newVersion 3 stamps GardeLor's MTXCmd byte
                        // and CMD onto the structure.
                        case 3:
                            ((GardeLor.CMTXCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.MTXCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Other targets return null with success false.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // RAMPCmd uses DorbeMex.CRAMPCmd for targets 0 and 1, BrileNo.CRAMPCmd for 2 and
                // GardeLor.CRAMPCmd for 3.
                case GardeLor.Constants.EPayloadType.RAMPCmd:
                    switch (newVersion)
                    {
                        case 0:
                        // Worked example: RAMPCmd with newVersion 1 builds a DorbeMex-numbered
                        // TypeWrite packet from DorbeMex.CRAMPCmd.
                        case 1: // no break
                            ((DorbeMex.CRAMPCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)DorbeMex.Constants.EPayloadType.RAMPCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)DorbeMex.Constants.EPacketType.TypeWrite;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Target 2 uses BrileNo's RAMPCmd byte, which may differ from the V3
                        // numbering.
                        case 2:
                            ((BrileNo.CRAMPCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.RAMPCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        case 3:
                            ((GardeLor.CRAMPCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.RAMPCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Targets above 3 clear success.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // RAMPINFORMATIONCmd expects DorbeMex.CRAMPINFORMATIONCmd for targets 0 and 1,
                // BrileNo.CRAMPINFORMATIONCmd for 2 and GardeLor.CRAMPINFORMATIONCmd for 3.
                case GardeLor.Constants.EPayloadType.RAMPINFORMATIONCmd:
                    switch (newVersion)
                    {
                        case 0:
                        case 1: // no break
                            ((DorbeMex.CRAMPINFORMATIONCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)DorbeMex.Constants.EPayloadType.RAMPINFORMATIONCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)DorbeMex.Constants.EPacketType.TypeWrite;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            // The stream is produced only after the legacy header bytes and
                            // payload are written.
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Worked example: RAMPINFORMATIONCmd with newVersion 2 casts to
                        // BrileNo.CRAMPINFORMATIONCmd and writes BrileNo's byte and CMD.
                        case 2:
                            ((BrileNo.CRAMPINFORMATIONCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.RAMPINFORMATIONCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        case 3:
                            ((GardeLor.CRAMPINFORMATIONCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.RAMPINFORMATIONCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Unsupported targets end with success false and a null result.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // RESETCmd takes DorbeMex.CRESETCmd for targets 0 and 1, BrileNo.CRESETCmd for 2
                // and GardeLor.CRESETCmd for 3.
                case GardeLor.Constants.EPayloadType.RESETCmd:
                    switch (newVersion)
                    {
                        case 0:
                        // Worked example: RESETCmd with newVersion 0 writes DorbeMex's RESETCmd
                        // byte and TypeWrite.
                        case 1: // no break
                            ((DorbeMex.CRESETCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)DorbeMex.Constants.EPayloadType.RESETCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)DorbeMex.Constants.EPacketType.TypeWrite;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        case 2:
                            ((BrileNo.CRESETCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.RESETCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // The GardeLor command byte here equals (byte)payloadType.
                        case 3:
                            ((GardeLor.CRESETCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.RESETCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Targets from 4 up clear success.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // SHUTDOWNCmd requires DorbeMex.CSHUTDOWNCmd for targets 0 and 1,
                // BrileNo.CSHUTDOWNCmd for 2 and GardeLor.CSHUTDOWNCmd for 3.
                case GardeLor.Constants.EPayloadType.SHUTDOWNCmd:
                    switch (newVersion)
                    {
                        case 0:
                        // Both legacy targets share this block's DorbeMex header bytes.
                        case 1: // no break
                            ((DorbeMex.CSHUTDOWNCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)DorbeMex.Constants.EPayloadType.SHUTDOWNCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)DorbeMex.Constants.EPacketType.TypeWrite;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Worked example: SHUTDOWNCmd with newVersion 2 casts to
                        // BrileNo.CSHUTDOWNCmd and writes BrileNo's SHUTDOWNCmd byte.
                        case 2:
                            ((BrileNo.CSHUTDOWNCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.SHUTDOWNCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        case 3:
                            ((GardeLor.CSHUTDOWNCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.SHUTDOWNCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Other targets clear success and return null.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // TELNETCmd, like FILTERCmd, is serialized only for targets 2 and 3, using
                // BrileNo.CTELNETCmd and GardeLor.CTELNETCmd.
                case GardeLor.Constants.EPayloadType.TELNETCmd:
                    switch (newVersion)
                    {
                        case 0:
                        case 1: // no break
                            // Targets 0 and 1 share this block, which only clears success.
                            // newClass is never cast here, so its type does not matter.
                            success = false;
                            break;
                        case 2:
                            ((BrileNo.CTELNETCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.TELNETCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            // BrileNo's TELNETCmd byte and CMD are set before the stream is taken.
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Worked example: TELNETCmd with newVersion 3 writes GardeLor's TELNETCmd
                        // byte, equal to (byte)payloadType.
                        case 3:
                            ((GardeLor.CTELNETCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.TELNETCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Targets above 3 fail like the legacy ones.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // UPLOADCmd expects DorbeMex.CUPLOADCmd for targets 0 and 1, BrileNo.CUPLOADCmd
                // for 2 and GardeLor.CUPLOADCmd for 3.
                case GardeLor.Constants.EPayloadType.UPLOADCmd:
                    switch (newVersion)
                    {
                        case 0:
                        // Worked example: UPLOADCmd with newVersion 1 casts to DorbeMex.CUPLOADCmd
                        // and writes TypeWrite as the packet kind.
                        case 1: // no break
                            ((DorbeMex.CUPLOADCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)DorbeMex.Constants.EPayloadType.UPLOADCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)DorbeMex.Constants.EPacketType.TypeWrite;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // BrileNo numbering applies to both header bytes for this target.
                        case 2:
                            ((BrileNo.CUPLOADCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.UPLOADCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        case 3:
                            ((GardeLor.CUPLOADCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.UPLOADCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Unsupported targets clear success.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // VBOXTABLECmd uses DorbeMex.CVBOXTABLECmd for targets 0 and 1,
                // BrileNo.CVBOXTABLECmd for 2 and GardeLor.CVBOXTABLECmd for 3.
                case GardeLor.Constants.EPayloadType.VBOXTABLECmd:
                    switch (newVersion)
                    {
                        case 0:
                        // The legacy block writes DorbeMex's VBOXTABLECmd byte with TypeWrite.
                        case 1: // no break
                            ((DorbeMex.CVBOXTABLECmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)DorbeMex.Constants.EPayloadType.VBOXTABLECmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)DorbeMex.Constants.EPacketType.TypeWrite;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        case 2:
                            ((BrileNo.CVBOXTABLECmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.VBOXTABLECmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Worked example: VBOXTABLECmd with newVersion 3 casts to
                        // GardeLor.CVBOXTABLECmd and writes GardeLor's CMD.
                        case 3:
                            ((GardeLor.CVBOXTABLECmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.VBOXTABLECmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Targets above 3 return null with success false.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // VERSIONCmd requires DorbeMex.CVERSIONCmd for targets 0 and 1,
                // BrileNo.CVERSIONCmd for 2 and GardeLor.CVERSIONCmd for 3.
                case GardeLor.Constants.EPayloadType.VERSIONCmd:
                    switch (newVersion)
                    {
                        case 0:
                        // Worked example: VERSIONCmd with newVersion 0 yields the same packet
                        // bytes as newVersion 1.
                        case 1: // no break
                            ((DorbeMex.CVERSIONCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)DorbeMex.Constants.EPayloadType.VERSIONCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)DorbeMex.Constants.EPacketType.TypeWrite;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Target 2 writes BrileNo's VERSIONCmd byte, which may differ from the V3
                        // value.
                        case 2:
                            ((BrileNo.CVERSIONCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.VERSIONCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        case 3:
                            ((GardeLor.CVERSIONCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.VERSIONCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Other targets clear success.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // WAITCmd takes DorbeMex.CWAITCmd for targets 0 and 1, BrileNo.CWAITCmd for 2 and
                // GardeLor.CWAITCmd for 3.
                case GardeLor.Constants.EPayloadType.WAITCmd:
                    switch (newVersion)
                    {
                        case 0:
                        // The legacy targets write DorbeMex's WAITCmd byte with TypeWrite.
                        case 1: // no break
                            ((DorbeMex.CWAITCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)DorbeMex.Constants.EPayloadType.WAITCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)DorbeMex.Constants.EPacketType.TypeWrite;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        case 2:
                            ((BrileNo.CWAITCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)BrileNo.Constants.EPayloadType.WAITCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)BrileNo.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Worked example: WAITCmd with newVersion 3 stamps GardeLor's WAITCmd
                        // byte, equal to (byte)payloadType, and CMD.
                        case 3:
                            ((GardeLor.CWAITCmd)newClass).GetEPACommandPayload(ref payloaddata);
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).CommandType = (byte)GardeLor.Constants.EPayloadType.WAITCmd;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PacketType = (byte)GardeLor.Constants.EPacketType.CMD;
                            ((ObveBex.CommPacketStructure)newCommPacketStructure).PayloadData = payloaddata;
                            obj = ((ObveBex.CommPacketStructure)newCommPacketStructure).GetDataStream();
                            break;
                        // Targets of 4 or more clear success and leave obj null.
                        default:
                            success = false;
                            break;
                    }
                    break;
                // Any command kind without a case above clears success whatever newVersion is.
                // newClass is not cast, and obj stays null.
                default:
                    success = false;
                    break;
            }
            // Returns the serialized packet from the single arm that ran. It is null when an arm
            // or a default only cleared success.
            return obj;
        }
        #endregion GetEPAByteArrayFromNewClass()
    }
}
