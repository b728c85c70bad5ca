/*
 * Converts one command payload object between format versions, choosing the route by payload kind,
 * then by source version, then by target version. Most routes end in one of three ways. A new
 * object of the same type is built from the old one, or one of the CopyXxx routines on
 * _EPACommandConverter moves the payload from 1 to 2, 2 to 1 or 2 to 3 and shares the success
 * flag, or success is set to false and the result stays null. Source versions 0 and 1 take the
 * same branches and the same DorbeMex types. No branch moves a version 0 or 1 object straight to
 * 3, and a version 3 source yields an object only when the target is also 3.
 */
using DorbeMex;
using static GardeLor.Constants;

namespace FileUpConvert
{
    public partial class FileConverter
    {
        /// <summary>
        /// Builds the command object for targetVersion from oldClass, or returns null when the
        /// version pair has no branch. The ref flag success is only ever set to false in this
        /// method and never to true. The caller therefore has to set it to true before the call and
        /// check it afterwards. Versions 0 and 1 both use the classes in the DorbeMex
        /// namespace. Version 2 uses BrileNo and version 3 uses GardeLor. oldClass
        /// must be an instance of the class for payloadType in the namespace that matches
        /// oldVersion. Otherwise the cast in the chosen branch throws InvalidCastException instead
        /// of reporting failure through success.
        /// </summary>
        private object CopyEPAOldClassToNewClass(int oldVersion, object oldClass, EPayloadType payloadType, ref bool success, ushort targetVersion)
        {
            // newClass starts as null and is replaced only by a copy branch or a converter call.
            // Every branch that just clears success, and the outer default, therefore hands null
            // back to the caller.
            object newClass = null;
            // The payload kind is switched on first because each kind has its own classes in
            // DorbeMex, BrileNo and GardeLor and its own table of supported version moves. A kind
            // without a case here reaches the outer default and fails without either version
            // number being looked at.
            switch (payloadType)
            {
                // ADVCMDTU uses what the later comments call the basic table. It has a
                // same-version copy for sources 0/1, 2 and 3, plus the upgrade from 0/1 to 2, and
                // nothing else. Trace: oldVersion 2 with targetVersion 1 enters the version 2
                // block and hits its first inner case. It sets success to false and returns null.
                case EPayloadType.ADVCMDTUCmd:
                    // oldVersion is an int, so the default of this switch also catches negative
                    // values. Any value other than 0 to 3 fails before oldClass is cast or read.
                    switch (oldVersion)
                    {
                        // Labels 0 and 1 are stacked on one block. A version 0 object and a
                        // version 1 object therefore follow identical routes and are cast to the
                        // same DorbeMex type.
                        case 0:
                        case 1:
                            // targetVersion is a ushort, so it is never negative, and every value
                            // from 4 upward lands in this switch's default.
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    // The same-version branch still builds a new object through
                                    // the constructor that takes the same type. The caller gets a
                                    // new instance created with new, not the oldClass reference
                                    // handed back.
                                    newClass = new DorbeMex.CADVCMDTUCmd((DorbeMex.CADVCMDTUCmd)oldClass);
                                    break;

                                case 2:
                                    // The 0/1-to-2 move is handed to the converter with success
                                    // passed by ref, so any failure it writes reaches the caller
                                    // through the same flag. This method stores the converter's
                                    // return value as the result without checking the flag.
                                    newClass = _EPACommandConverter.CopyADVCMDTUCmdV1ToADVCMDTUCmdV2((DorbeMex.CADVCMDTUCmd)oldClass, ref success);
                                    break;

                                case 3:
                                    // There is no 0/1-to-3 route. The method does not chain a
                                    // 1-to-2 step with a 2-to-3 step, so a request for 3 from an
                                    // older source ends here with null.
                                    success = false;
                                    break;

                                default:
                                    // Reached for target versions 4 and above, which no namespace
                                    // used here handles.
                                    success = false;
                                    break;
                            }
                            break;

                        // A version 2 source must be an BrileNo object, or the cast in the
                        // chosen branch throws.
                        case 2:
                            // For a version 2 ADVCMDTU source the only accepted target is 2,
                            // because no downgrade or upgrade routine is called for this kind.
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    success = false;
                                    break;

                                case 2:
                                    // Version 2 to 2 is a plain rebuild through the BrileNo
                                    // constructor. No converter is involved, and success keeps
                                    // whatever value the caller gave it.
                                    newClass = new BrileNo.CADVCMDTUCmd((BrileNo.CADVCMDTUCmd)oldClass);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        // The version 3 block rejects every lower target. No routine that starts
                        // from version 3 is called anywhere in this method.
                        case 3:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;

                                case 3:
                                    // Version 3 to 3 rebuilds through the GardeLor constructor
                                    // that takes the same type, again leaving success as it was.
                                    newClass = new GardeLor.CADVCMDTUCmd((GardeLor.CADVCMDTUCmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;
                        // For ADVCMDTU, an oldVersion outside 0 to 3 stops here, so the object is
                        // never cast.
                        default:
                            success = false;
                            break;
                    }
                    // Every payload case ends in break, so a single call consults exactly one
                    // kind's table.
                    break;

                // AUTHENTICATION is one of the kinds whose version 2 form can go both down and up,
                // besides the same-version copies. Trace: oldVersion 2 with targetVersion 3 casts
                // oldClass to BrileNo.CAUTHENTICATIONCmd and returns whatever
                // CopyAUTHENTICATIONCmdV2ToAUTHENTICATIONCmdV3 produces. success changes only if
                // that routine writes it.
                case EPayloadType.AUTHENTICATIONCmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    // For AUTHENTICATION, a version 0 source asking for version 1,
                                    // or the reverse, is still a copy inside DorbeMex. Nothing on
                                    // this path tells 0 apart from 1.
                                    newClass = new DorbeMex.CAUTHENTICATIONCmd((DorbeMex.CAUTHENTICATIONCmd)oldClass);
                                    break;

                                case 2:
                                    // The 1-to-2 routine takes the DorbeMex object, the same type
                                    // the copy branch above uses. Its outcome flows back through
                                    // the ref flag the caller passed in.
                                    newClass = _EPACommandConverter.CopyAUTHENTICATIONCmdV1ToAUTHENTICATIONCmdV2((DorbeMex.CAUTHENTICATIONCmd)oldClass, ref success);
                                    break;

                                case 3:
                                    // AUTHENTICATION has both a 1-to-2 and a 2-to-3 routine, but
                                    // this branch does not run them in sequence. A direct 0/1-to-3
                                    // request returns null with success false.
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;
                        case 2:
                            switch (targetVersion)
                            {
                                // Targets 0 and 1 share one downgrade. The converter returns an
                                // DorbeMex class, which serves both version numbers.
                                case 0:
                                case 1:
                                    // The downgrade call carries no target number, so the routine
                                    // cannot tell a request for 0 from a request for 1.
                                    newClass = _EPACommandConverter.CopyAUTHENTICATIONCmdV2ToAUTHENTICATIONCmdV1((BrileNo.CAUTHENTICATIONCmd)oldClass, ref success);
                                    break;

                                case 2:
                                    newClass = new BrileNo.CAUTHENTICATIONCmd((BrileNo.CAUTHENTICATIONCmd)oldClass);
                                    break;
                                case 3:
                                    // This upgrade is the only AUTHENTICATION route that reaches
                                    // version 3 from another version. A version 3 source can
                                    // afterwards only be copied.
                                    newClass = _EPACommandConverter.CopyAUTHENTICATIONCmdV2ToAUTHENTICATIONCmdV3((BrileNo.CAUTHENTICATIONCmd)oldClass, ref success);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;
                        case 3:
                            // A 2-to-1 routine exists for this kind, yet a version 3
                            // AUTHENTICATION object still cannot go down to 2, 1 or 0, because no
                            // routine starting from version 3 is called.
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;
                                case 3:
                                    // The GardeLor copy is the only way a version 3 AUTHENTICATION
                                    // object leaves this method as a non-null result.
                                    newClass = new GardeLor.CAUTHENTICATIONCmd((GardeLor.CAUTHENTICATIONCmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;
                        // An AUTHENTICATION request with oldVersion outside 0 to 3 fails here
                        // without any cast.
                        default:
                            success = false;
                            break;
                    }
                    break;

                // BCEP uses the basic table, meaning copies within each version family plus the
                // 0/1-to-2 upgrade. Trace: oldVersion 0 with targetVersion 2 falls into the shared
                // 0/1 block and casts to DorbeMex.CBCEPCmd. It returns the result of
                // CopyBCEPCmdV1ToBCEPCmdV2, so a version 0 object goes through the routine named
                // for version 1.
                case EPayloadType.BCEPCmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    newClass = new DorbeMex.CBCEPCmd((DorbeMex.CBCEPCmd)oldClass);
                                    break;

                                case 2:
                                    newClass = _EPACommandConverter.CopyBCEPCmdV1ToBCEPCmdV2((DorbeMex.CBCEPCmd)oldClass, ref success);
                                    break;

                                case 3:
                                    success = false;
                                    break;
                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 2:
                            switch (targetVersion)
                            {
                                // No 2-to-1 routine is called for BCEP, so an object already in
                                // version 2 form cannot be brought back to the DorbeMex types by
                                // this method.
                                case 0:
                                case 1:
                                    success = false;
                                    break;

                                case 2:
                                    newClass = new BrileNo.CBCEPCmd((BrileNo.CBCEPCmd)oldClass);
                                    break;

                                // BCEP has no 2-to-3 routine here either, so any target other than
                                // 2 from a version 2 source returns null.
                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 3:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                case 2:
                                    // A version 3 BCEP object rejects targets 0, 1 and 2 through
                                    // one set of stacked labels.
                                    success = false;
                                    break;

                                case 3:
                                    newClass = new GardeLor.CBCEPCmd((GardeLor.CBCEPCmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                // BOX has the fullest version 2 table: down to 0/1, copy to 2 and up to 3. Trace:
                // oldVersion 1 with targetVersion 3 still fails, because the 0/1 block has no
                // route to 3. The caller gets null and success false even though a 2-to-3 routine
                // exists for BOX.
                case EPayloadType.BOXCmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    newClass = new DorbeMex.CBOXCmd((DorbeMex.CBOXCmd)oldClass);
                                    break;

                                case 2:
                                    // The BOX upgrade from the DorbeMex form stops at version 2,
                                    // and this branch does not go on to call the 2-to-3 routine.
                                    newClass = _EPACommandConverter.CopyBOXCmdV1ToBOXCmdV2((DorbeMex.CBOXCmd)oldClass, ref success);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 2:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    // The downgrade call does not include targetVersion, so
                                    // requests for 0 and for 1 reach the routine in exactly the
                                    // same form.
                                    newClass = _EPACommandConverter.CopyBOXCmdV2ToBOXCmdV1((BrileNo.CBOXCmd)oldClass, ref success);
                                    break;

                                case 2:
                                    newClass = new BrileNo.CBOXCmd((BrileNo.CBOXCmd)oldClass);
                                    break;

                                case 3:
                                    // The BOX 2-to-3 routine takes the BrileNo object and reports
                                    // through the shared success flag. Its return value becomes
                                    // the method's result as it is.
                                    newClass = _EPACommandConverter.CopyBOXCmdV2ToBOXCmdV3((BrileNo.CBOXCmd)oldClass, ref success);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 3:
                            switch (targetVersion)
                            {
                                // A version 3 BOX object is not lowered, even though BOX has
                                // routines linking versions 1 and 2, because none of them starts
                                // from 3.
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;

                                case 3:
                                    newClass = new GardeLor.CBOXCmd((GardeLor.CBOXCmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                // BXCF uses the basic table. Trace: oldVersion 3 with targetVersion 3 casts to
                // GardeLor.CBXCFCmd and returns a new GardeLor.CBXCFCmd built from it, with
                // success untouched.
                case EPayloadType.BXCFCmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    newClass = new DorbeMex.CBXCFCmd((DorbeMex.CBXCFCmd)oldClass);
                                    break;

                                case 2:
                                    // For BXCF this upgrade is the only move that leaves the
                                    // DorbeMex namespace.
                                    newClass = _EPACommandConverter.CopyBXCFCmdV1ToBXCFCmdV2((DorbeMex.CBXCFCmd)oldClass, ref success);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 2:
                            switch (targetVersion)
                            {
                                // BXCF has no 2-to-1 routine in this switch, so lowering a version
                                // 2 object returns null with success false.
                                case 0:
                                case 1:
                                    success = false;
                                    break;

                                case 2:
                                    newClass = new BrileNo.CBXCFCmd((BrileNo.CBXCFCmd)oldClass);
                                    break;

                                // There is no BXCF 2-to-3 route either, so only the copy at 2
                                // succeeds from this block.
                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 3:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;

                                case 3:
                                    newClass = new GardeLor.CBXCFCmd((GardeLor.CBXCFCmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                // CLRMATRIX uses the basic table. Trace: oldVersion 1 with targetVersion 0 stays
                // inside the shared DorbeMex block. It returns a new DorbeMex.CCLRMATRIXCmd built
                // from the old one, since 0 and 1 are handled as one format.
                case EPayloadType.CLRMATRIXCmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    newClass = new DorbeMex.CCLRMATRIXCmd((DorbeMex.CCLRMATRIXCmd)oldClass);
                                    break;

                                case 2:
                                    // The 0/1-to-2 upgrade is the only route in the CLRMATRIX
                                    // table that changes namespace. Every other successful route
                                    // is a copy.
                                    newClass = _EPACommandConverter.CopyCLRMATRIXCmdV1ToCLRMATRIXCmdV2((DorbeMex.CCLRMATRIXCmd)oldClass, ref success);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 2:
                            switch (targetVersion)
                            {
                                // CLRMATRIX version 2 objects cannot be lowered, because no
                                // routine is called on this path.
                                case 0:
                                case 1:
                                    success = false;
                                    break;

                                case 2:
                                    newClass = new BrileNo.CCLRMATRIXCmd((BrileNo.CCLRMATRIXCmd)oldClass);
                                    break;

                                // Nor can a version 2 CLRMATRIX object be raised to 3.
                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 3:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;

                                case 3:
                                    newClass = new GardeLor.CCLRMATRIXCmd((GardeLor.CCLRMATRIXCmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        // For CLRMATRIX, an oldVersion of 4 or more, or below 0, fails here.
                        default:
                            success = false;
                            break;
                    }
                    break;

                // DEFAULTCMD uses the basic table. Trace: oldVersion 2 with targetVersion 2 casts
                // to BrileNo.CDEFAULTCMDCmd and returns a new BrileNo.CDEFAULTCMDCmd built from
                // it. success keeps whatever value the caller set.
                case EPayloadType.DEFAULTCMDCmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    newClass = new DorbeMex.CDEFAULTCMDCmd((DorbeMex.CDEFAULTCMDCmd)oldClass);
                                    break;

                                case 2:
                                    // Upgrading DEFAULTCMD from the DorbeMex form is left to the
                                    // converter, and a source of 0 uses the same routine as a
                                    // source of 1.
                                    newClass = _EPACommandConverter.CopyDEFAULTCMDCmdV1ToDEFAULTCMDCmdV2((DorbeMex.CDEFAULTCMDCmd)oldClass, ref success);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 2:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    success = false;
                                    break;

                                case 2:
                                    newClass = new BrileNo.CDEFAULTCMDCmd((BrileNo.CDEFAULTCMDCmd)oldClass);
                                    break;

                                // DEFAULTCMD has no 2-to-3 routine here, so the only target a
                                // version 2 source can reach is 2.
                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 3:
                            switch (targetVersion)
                            {
                                // A version 3 DEFAULTCMD object is accepted only when the target
                                // is also 3.
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;

                                case 3:
                                    newClass = new GardeLor.CDEFAULTCMDCmd((GardeLor.CDEFAULTCMDCmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        default:
                            success = false;
                            break;
                    }
                    break;

                // DELFILE can lower a version 2 object to 0/1 but cannot raise it to 3. Trace:
                // oldVersion 2 with targetVersion 3 reaches the version 2 block's third case, sets
                // success to false and returns null. oldVersion 2 with targetVersion 0 instead
                // returns the output of CopyDELFILECmdV2ToDELFILECmdV1.
                case EPayloadType.DELFILECmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    newClass = new DorbeMex.CDELFILECmd((DorbeMex.CDELFILECmd)oldClass);
                                    break;

                                case 2:
                                    // The DELFILE upgrade works on the DorbeMex object, and its
                                    // result is returned whatever the routine did with success.
                                    newClass = _EPACommandConverter.CopyDELFILECmdV1ToDELFILECmdV2((DorbeMex.CDELFILECmd)oldClass, ref success);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 2:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    // One downgrade call serves both the 0 and 1 targets for
                                    // DELFILE, and the call carries no target number.
                                    newClass = _EPACommandConverter.CopyDELFILECmdV2ToDELFILECmdV1((BrileNo.CDELFILECmd)oldClass, ref success);
                                    break;

                                case 2:
                                    newClass = new BrileNo.CDELFILECmd((BrileNo.CDELFILECmd)oldClass);
                                    break;

                                // Unlike BOX or DISCOVERY, DELFILE has no 2-to-3 routine, so this
                                // case only clears success.
                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 3:
                            switch (targetVersion)
                            {
                                // A version 3 DELFILE object has no way down, because the routines
                                // called for this kind only link versions 1 and 2.
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;

                                case 3:
                                    newClass = new GardeLor.CDELFILECmd((GardeLor.CDELFILECmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        default:
                            success = false;
                            break;
                    }
                    break;

                // DISCOVERY has routines in both directions from version 2. Trace: oldVersion 2
                // with targetVersion 1 casts to BrileNo.CDISCOVERYCmd and returns the result of
                // CopyDISCOVERYCmdV2ToDISCOVERYCmdV1. The same source with targetVersion 3 returns
                // the result of CopyDISCOVERYCmdV2ToDISCOVERYCmdV3.
                case EPayloadType.DISCOVERYCmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    newClass = new DorbeMex.CDISCOVERYCmd((DorbeMex.CDISCOVERYCmd)oldClass);
                                    break;

                                case 2:
                                    // The DISCOVERY upgrade from 0/1 stops at version 2, and this
                                    // branch does not go on to the 2-to-3 routine.
                                    newClass = _EPACommandConverter.CopyDISCOVERYCmdV1ToDISCOVERYCmdV2((DorbeMex.CDISCOVERYCmd)oldClass, ref success);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 2:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    // Targets 0 and 1 share this one downgrade call, which
                                    // receives no target number.
                                    newClass = _EPACommandConverter.CopyDISCOVERYCmdV2ToDISCOVERYCmdV1((BrileNo.CDISCOVERYCmd)oldClass, ref success);
                                    break;

                                case 2:
                                    newClass = new BrileNo.CDISCOVERYCmd((BrileNo.CDISCOVERYCmd)oldClass);
                                    break;

                                case 3:
                                    // A DISCOVERY object reaches version 3 through this method
                                    // only from a version 2 source, or by a copy when it is
                                    // already at 3.
                                    newClass = _EPACommandConverter.CopyDISCOVERYCmdV2ToDISCOVERYCmdV3((BrileNo.CDISCOVERYCmd)oldClass, ref success);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 3:
                            switch (targetVersion)
                            {
                                // DISCOVERY objects already at 3 are not lowered, even though
                                // lower forms exist for this kind.
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;

                                case 3:
                                    newClass = new GardeLor.CDISCOVERYCmd((GardeLor.CDISCOVERYCmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        default:
                            success = false;
                            break;
                    }
                    break;

                // DNLOAD has the same shape as DISCOVERY: from 2 it can go to 0/1, stay at 2 or go
                // to 3. Trace: oldVersion 1 with targetVersion 2 casts to DorbeMex.CDNLOADCmd and
                // returns what the 1-to-2 routine builds from it.
                case EPayloadType.DNLOADCmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    newClass = new DorbeMex.CDNLOADCmd((DorbeMex.CDNLOADCmd)oldClass);
                                    break;

                                case 2:
                                    newClass = _EPACommandConverter.CopyDNLOADCmdV1TDNLOADCmdV2((DorbeMex.CDNLOADCmd)oldClass, ref success);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 2:
                            switch (targetVersion)
                            {
                                // The DNLOAD downgrade from 2 serves targets 0 and 1 alike,
                                // because both use the DorbeMex classes.
                                case 0:
                                case 1:
                                    newClass = _EPACommandConverter.CopyDNLOADCmdV2ToDNLOADCmdV1((BrileNo.CDNLOADCmd)oldClass, ref success);
                                    break;

                                case 2:
                                    newClass = new BrileNo.CDNLOADCmd((BrileNo.CDNLOADCmd)oldClass);
                                    break;

                                case 3:
                                    // The DNLOAD 2-to-3 routine is called on the BrileNo object.
                                    // If it reports failure through success, its return value is
                                    // still passed back as the result.
                                    newClass = _EPACommandConverter.CopyDNLOADCmdV2ToDNLOADCmdV3((BrileNo.CDNLOADCmd)oldClass, ref success);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 3:
                            switch (targetVersion)
                            {
                                // No DNLOAD routine starts from version 3, so these targets only
                                // clear success.
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;

                                case 3:
                                    newClass = new GardeLor.CDNLOADCmd((GardeLor.CDNLOADCmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        default:
                            success = false;
                            break;
                    }
                    break;

                // EPCF uses the basic table. Trace: oldVersion 0 with targetVersion 3 enters the
                // shared 0/1 block and reaches the target 3 case. It sets success to false and
                // returns null, since no kind in this method has a 0/1-to-3 route.
                case EPayloadType.EPCFCmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    newClass = new DorbeMex.CEPCFCmd((DorbeMex.CEPCFCmd)oldClass);
                                    break;

                                case 2:
                                    // The EPCF upgrade to 2 is the only call in this kind's table
                                    // that hands the flag to another method.
                                    newClass = _EPACommandConverter.CopyEPCFCmdV1ToEPCFCmdV2((DorbeMex.CEPCFCmd)oldClass, ref success);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 2:
                            switch (targetVersion)
                            {
                                // EPCF objects in version 2 form cannot be lowered by this method.
                                case 0:
                                case 1:
                                    success = false;
                                    break;

                                case 2:
                                    newClass = new BrileNo.CEPCFCmd((BrileNo.CEPCFCmd)oldClass);
                                    break;

                                // There is no EPCF 2-to-3 routine either.
                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 3:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;

                                case 3:
                                    newClass = new GardeLor.CEPCFCmd((GardeLor.CEPCFCmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        default:
                            success = false;
                            break;
                    }
                    break;

                // EP uses the basic table. Trace: oldVersion 2 with targetVersion 5 enters the
                // version 2 block. Since 5 matches none of 0 to 3, it reaches that block's
                // default, which clears success and returns null.
                case EPayloadType.EPCmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    newClass = new DorbeMex.CEPCmd((DorbeMex.CEPCmd)oldClass);
                                    break;

                                case 2:
                                    // The EP upgrade accepts only a DorbeMex.CEPCmd, so a version
                                    // 0 or 1 EP source must already be that type when it arrives
                                    // here.
                                    newClass = _EPACommandConverter.CopyEPCmdV1ToEPCmdV2((DorbeMex.CEPCmd)oldClass, ref success);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 2:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    success = false;
                                    break;

                                case 2:
                                    newClass = new BrileNo.CEPCmd((BrileNo.CEPCmd)oldClass);
                                    break;

                                // EP has no route from version 2 to 3.
                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 3:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;

                                case 3:
                                    newClass = new GardeLor.CEPCmd((GardeLor.CEPCmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        default:
                            success = false;
                            break;
                    }
                    break;

                // EPR uses the basic table. Trace: oldVersion 3 with targetVersion 2 enters the
                // version 3 block and hits the stacked 0/1/2 labels. It sets success to false and
                // returns null.
                case EPayloadType.EPRCmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    newClass = new DorbeMex.CEPRCmd((DorbeMex.CEPRCmd)oldClass);
                                    break;

                                case 2:
                                    // This upgrade is EPR's only cross-version move.
                                    newClass = _EPACommandConverter.CopyEPRCmdV1ToEPRCmdV2((DorbeMex.CEPRCmd)oldClass, ref success);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 2:
                            switch (targetVersion)
                            {
                                // Lowering an EPR object from version 2 is not supported here.
                                case 0:
                                case 1:
                                    success = false;
                                    break;

                                case 2:
                                    newClass = new BrileNo.CEPRCmd((BrileNo.CEPRCmd)oldClass);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 3:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;

                                case 3:
                                    newClass = new GardeLor.CEPRCmd((GardeLor.CEPRCmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                // FACTORYDEFAULT uses the basic table. Trace: oldVersion 1 with targetVersion 1
                // returns a new DorbeMex.CFACTORYDEFAULTCmd built from the old one. No converter
                // is involved and success is not written.
                case EPayloadType.FACTORYDEFAULTCmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    newClass = new DorbeMex.CFACTORYDEFAULTCmd((DorbeMex.CFACTORYDEFAULTCmd)oldClass);
                                    break;

                                case 2:
                                    newClass = _EPACommandConverter.CopyFACTORYDEFAULTCmdV1ToFACTORYDEFAULTCmdV2((DorbeMex.CFACTORYDEFAULTCmd)oldClass, ref success);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 2:
                            switch (targetVersion)
                            {
                                // FACTORYDEFAULT has no downgrade routine from version 2.
                                case 0:
                                case 1:
                                    success = false;
                                    break;

                                case 2:
                                    newClass = new BrileNo.CFACTORYDEFAULTCmd((BrileNo.CFACTORYDEFAULTCmd)oldClass);
                                    break;

                                // Nor is there an upgrade from version 2 to 3.
                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 3:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;

                                case 3:
                                    newClass = new GardeLor.CFACTORYDEFAULTCmd((GardeLor.CFACTORYDEFAULTCmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        default:
                            success = false;
                            break;
                    }
                    break;

                // FILTER keeps the basic version 2 and 3 blocks, but its 0/1 block reaches version
                // 2 differently from most kinds. Trace: oldVersion 1 with targetVersion 2 passes
                // oldClass uncast to CopyFILTERCmdV1ToFILTERCmdV2 and returns its result, with
                // success shared by ref.
                case EPayloadType.FILTERCmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    break;

                                case 2:
                                    // Unlike the other 1-to-2 calls, this passes oldClass as a
                                    // plain object with no cast to an DorbeMex class. Which
                                    // input types are accepted is therefore decided inside the
                                    // converter, not here.
                                    newClass = _EPACommandConverter.CopyFILTERCmdV1ToFILTERCmdV2(oldClass, ref success);
                                    break;

                                case 3:
                                    // A FILTER object in the 0/1 form cannot be taken to version 3
                                    // directly.
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 2:
                            switch (targetVersion)
                            {
                                // A version 2 FILTER object cannot be lowered here, because the
                                // only routine called for this kind goes from 1 to 2.
                                case 0:
                                case 1:
                                    success = false;
                                    break;

                                case 2:
                                    // Unlike the 0/1-to-2 call, the version 2 copy casts oldClass
                                    // to BrileNo.CFILTERCmd, so a wrong input type throws
                                    // InvalidCastException in this method.
                                    newClass = new BrileNo.CFILTERCmd((BrileNo.CFILTERCmd)oldClass);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 3:
                            switch (targetVersion)
                            {
                                // FILTER at version 3 can only be copied.
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;

                                case 3:
                                    newClass = new GardeLor.CFILTERCmd((GardeLor.CFILTERCmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                // GP uses the basic table. Trace: oldVersion 0 with targetVersion 0 returns a new
                // DorbeMex.CGPCmd built from the old one, which is the same type a request for 1
                // would produce.
                case EPayloadType.GPCmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    newClass = new DorbeMex.CGPCmd((DorbeMex.CGPCmd)oldClass);
                                    break;

                                case 2:
                                    // The GP upgrade casts to the DorbeMex type first, so the type
                                    // check happens here before the converter is reached.
                                    newClass = _EPACommandConverter.CopyGPCmdV1ToGPCmdV2((DorbeMex.CGPCmd)oldClass, ref success);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 2:
                            switch (targetVersion)
                            {
                                // GP has no 2-to-1 routine called here, so both lower targets
                                // fail.
                                case 0:
                                case 1:
                                    success = false;
                                    break;

                                case 2:
                                    newClass = new BrileNo.CGPCmd((BrileNo.CGPCmd)oldClass);
                                    break;

                                // A version 2 GP object cannot be raised to 3.
                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 3:
                            switch (targetVersion)
                            {
                                // A version 3 GP object rejects targets 0, 1 and 2 together.
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;
                                case 3:
                                    newClass = new GardeLor.CGPCmd((GardeLor.CGPCmd)oldClass);
                                    break;
                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        default:
                            success = false;
                            break;
                    }
                    break;

                // GPIOATU uses the basic table. Trace: oldVersion 1 with targetVersion 2 casts to
                // DorbeMex.CGPIOATUCmd and returns what CopyGPIOATUCmdV1ToGPIOATUCmdV2 builds.
                // That routine receives success by ref.
                case EPayloadType.GPIOATUCmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    newClass = new DorbeMex.CGPIOATUCmd((DorbeMex.CGPIOATUCmd)oldClass);
                                    break;

                                case 2:
                                    newClass = _EPACommandConverter.CopyGPIOATUCmdV1ToGPIOATUCmdV2((DorbeMex.CGPIOATUCmd)oldClass, ref success);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 2:
                            switch (targetVersion)
                            {
                                // No GPIOATU downgrade from version 2 exists in this switch.
                                case 0:
                                case 1:
                                    success = false;
                                    break;

                                case 2:
                                    newClass = new BrileNo.CGPIOATUCmd((BrileNo.CGPIOATUCmd)oldClass);
                                    break;

                                // No GPIOATU 2-to-3 upgrade exists either.
                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 3:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;

                                case 3:
                                    newClass = new GardeLor.CGPIOATUCmd((GardeLor.CGPIOATUCmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        default:
                            success = false;
                            break;
                    }
                    break;

                // GPIO uses the basic table. Trace: oldVersion 3 with targetVersion 3 returns a
                // new GardeLor.CGPIOCmd built from the old one, and success is not touched on this
                // path.
                case EPayloadType.GPIOCmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    newClass = new DorbeMex.CGPIOCmd((DorbeMex.CGPIOCmd)oldClass);
                                    break;

                                case 2:
                                    // GPIO sources of version 0 and 1 both reach version 2 through
                                    // this single routine.
                                    newClass = _EPACommandConverter.CopyGPIOCmdV1ToGPIOCmdV2((DorbeMex.CGPIOCmd)oldClass, ref success);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 2:
                            switch (targetVersion)
                            {
                                // A version 2 GPIO object either stays at 2 or fails.
                                case 0:
                                case 1:
                                    success = false;
                                    break;

                                case 2:
                                    newClass = new BrileNo.CGPIOCmd((BrileNo.CGPIOCmd)oldClass);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 3:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;

                                case 3:
                                    newClass = new GardeLor.CGPIOCmd((GardeLor.CGPIOCmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        default:
                            success = false;
                            break;
                    }
                    break;

                // GPIOI uses the basic table. Trace: oldVersion 2 with targetVersion 0 enters the
                // version 2 block and matches the stacked 0/1 labels. It sets success to false and
                // returns null, because no GPIOI downgrade routine is called.
                case EPayloadType.GPIOICmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    newClass = new DorbeMex.CGPIOICmd((DorbeMex.CGPIOICmd)oldClass);
                                    break;

                                case 2:
                                    // The GPIOI upgrade works only from the DorbeMex form.
                                    newClass = _EPACommandConverter.CopyGPIOICmdV1ToGPIOICmdV2((DorbeMex.CGPIOICmd)oldClass, ref success);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 2:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    success = false;
                                    break;

                                case 2:
                                    newClass = new BrileNo.CGPIOICmd((BrileNo.CGPIOICmd)oldClass);
                                    break;

                                // GPIOI has no route from version 2 to 3.
                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 3:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;

                                case 3:
                                    newClass = new GardeLor.CGPIOICmd((GardeLor.CGPIOICmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        default:
                            success = false;
                            break;
                    }
                    break;

                // HEARTBEAT can raise a version 2 object to 3 but cannot lower it. Trace:
                // oldVersion 2 with targetVersion 3 returns the result of
                // CopyHEARTBEATCmdV2ToHEARTBEATCmdV3. oldVersion 2 with targetVersion 1 returns
                // null with success false.
                case EPayloadType.HEARTBEATCmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    newClass = new DorbeMex.CHEARTBEATCmd((DorbeMex.CHEARTBEATCmd)oldClass);
                                    break;

                                case 2:
                                    // The HEARTBEAT upgrade from 0/1 ends at version 2, and the
                                    // 2-to-3 routine below is not chained after it.
                                    newClass = _EPACommandConverter.CopyHEARTBEATCmdV1ToHEARTBEATCmdV2((DorbeMex.CHEARTBEATCmd)oldClass, ref success);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 2:
                            switch (targetVersion)
                            {
                                // HEARTBEAT has an upgrade from 2 but no downgrade, so both 0 and
                                // 1 fail here.
                                case 0:
                                case 1:
                                    success = false;
                                    break;

                                case 2:
                                    newClass = new BrileNo.CHEARTBEATCmd((BrileNo.CHEARTBEATCmd)oldClass);
                                    break;
                                case 3:
                                    // This is HEARTBEAT's only route into version 3 from another
                                    // version. It takes the BrileNo object, so a 0/1 source cannot
                                    // use it through this method.
                                    newClass = _EPACommandConverter.CopyHEARTBEATCmdV2ToHEARTBEATCmdV3((BrileNo.CHEARTBEATCmd)oldClass, ref success);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }

                            break;

                        case 3:
                            switch (targetVersion)
                            {
                                // A HEARTBEAT object at version 3 is not lowered.
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;

                                case 3:
                                    newClass = new GardeLor.CHEARTBEATCmd((GardeLor.CHEARTBEATCmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        default:
                            success = false;
                            break;
                    }
                    break;

                // INTERNALHANDLERPING uses the basic table. Trace: oldVersion 0 with targetVersion
                // 2 casts to DorbeMex.CINTERNALHANDLERPINGCmd. It returns the output of the 1-to-2
                // routine, which also serves version 0 sources.
                case EPayloadType.INTERNALHANDLERPINGCmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    newClass = new DorbeMex.CINTERNALHANDLERPINGCmd((DorbeMex.CINTERNALHANDLERPINGCmd)oldClass);
                                    break;

                                case 2:
                                    newClass = _EPACommandConverter.CopyINTERNALHANDLERPINGCmdV1ToINTERNALHANDLERPINGCmdV2((DorbeMex.CINTERNALHANDLERPINGCmd)oldClass, ref success);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 2:
                            switch (targetVersion)
                            {
                                // No downgrade routine for INTERNALHANDLERPING is called.
                                case 0:
                                case 1:
                                    success = false;
                                    break;

                                case 2:
                                    newClass = new BrileNo.CINTERNALHANDLERPINGCmd((BrileNo.CINTERNALHANDLERPINGCmd)oldClass);
                                    break;

                                // No upgrade from version 2 to 3 is called for this kind.
                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 3:
                            switch (targetVersion)
                            {
                                // A version 3 INTERNALHANDLERPING object can only be copied.
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;

                                case 3:
                                    newClass = new GardeLor.CINTERNALHANDLERPINGCmd((GardeLor.CINTERNALHANDLERPINGCmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        default:
                            success = false;
                            break;
                    }
                    break;

                // LEVELQUERY uses the basic table. Trace: oldVersion 2 with targetVersion 2
                // returns a new BrileNo.CLEVELQUERYCmd built from the old one.
                case EPayloadType.LEVELQUERYCmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    newClass = new DorbeMex.CLEVELQUERYCmd((DorbeMex.CLEVELQUERYCmd)oldClass);
                                    break;

                                case 2:
                                    // The LEVELQUERY upgrade is the one place in its table where
                                    // the converter decides the result.
                                    newClass = _EPACommandConverter.CopyLEVELQUERYCmdV1ToLEVELQUERYCmdV2((DorbeMex.CLEVELQUERYCmd)oldClass, ref success);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 2:
                            switch (targetVersion)
                            {
                                // A version 2 LEVELQUERY object cannot be lowered.
                                case 0:
                                case 1:
                                    success = false;
                                    break;

                                case 2:
                                    newClass = new BrileNo.CLEVELQUERYCmd((BrileNo.CLEVELQUERYCmd)oldClass);
                                    break;

                                // Nor can it be raised to 3.
                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 3:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;

                                case 3:
                                    newClass = new GardeLor.CLEVELQUERYCmd((GardeLor.CLEVELQUERYCmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        default:
                            success = false;
                            break;
                    }
                    break;

                // LOADSTAT, like DELFILE, RESET and VERSION, can lower a version 2 object but not
                // raise it. Trace: oldVersion 2 with targetVersion 1 returns what
                // CopyLOADSTATCmdV2ToLOADSTATCmdV1 builds from the BrileNo object. With
                // targetVersion 3 it returns null and success false.
                case EPayloadType.LOADSTATCmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    newClass = new DorbeMex.CLOADSTATCmd((DorbeMex.CLOADSTATCmd)oldClass);
                                    break;

                                case 2:
                                    newClass = _EPACommandConverter.CopyLOADSTATCmdV1ToLOADSTATCmdV2((DorbeMex.CLOADSTATCmd)oldClass, ref success);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 2:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    // As with the other downgrades, one call covers both 0 and 1
                                    // and receives no target number.
                                    newClass = _EPACommandConverter.CopyLOADSTATCmdV2ToLOADSTATCmdV1((BrileNo.CLOADSTATCmd)oldClass, ref success);
                                    break;

                                case 2:
                                    newClass = new BrileNo.CLOADSTATCmd((BrileNo.CLOADSTATCmd)oldClass);
                                    break;

                                // LOADSTAT has no 2-to-3 routine.
                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 3:
                            switch (targetVersion)
                            {
                                // LOADSTAT at version 3 has no way down.
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;

                                case 3:
                                    newClass = new GardeLor.CLOADSTATCmd((GardeLor.CLOADSTATCmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        default:
                            success = false;
                            break;
                    }
                    break;

                // MCCF uses the basic table. Trace: oldVersion 1 with targetVersion 3 reaches the
                // 0/1 block's target 3 case and returns null with success false.
                case EPayloadType.MCCFCmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    newClass = new DorbeMex.CMCCFCmd((DorbeMex.CMCCFCmd)oldClass);
                                    break;

                                case 2:
                                    // The MCCF upgrade is its only cross-namespace route.
                                    newClass = _EPACommandConverter.CopyMCCFCmdV1ToMCCFCmdV2((DorbeMex.CMCCFCmd)oldClass, ref success);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 2:
                            switch (targetVersion)
                            {
                                // MCCF has no downgrade from version 2.
                                case 0:
                                case 1:
                                    success = false;
                                    break;

                                case 2:
                                    newClass = new BrileNo.CMCCFCmd((BrileNo.CMCCFCmd)oldClass);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 3:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;

                                case 3:
                                    newClass = new GardeLor.CMCCFCmd((GardeLor.CMCCFCmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                // MFG uses the basic table. Trace: oldVersion 2 with targetVersion 2 returns a new
                // BrileNo.CMFGCmd. Any other target from version 2 returns null with success
                // false.
                case EPayloadType.MFGCmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    newClass = new DorbeMex.CMFGCmd((DorbeMex.CMFGCmd)oldClass);
                                    break;

                                case 2:
                                    // MFG's sole cross-version move is this upgrade from the 0/1
                                    // form.
                                    newClass = _EPACommandConverter.CopyMFGCmdV1ToMFGCmdV2((DorbeMex.CMFGCmd)oldClass, ref success);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 2:
                            switch (targetVersion)
                            {
                                // No MFG routine lowers a version 2 object.
                                case 0:
                                case 1:
                                    success = false;
                                    break;

                                case 2:
                                    newClass = new BrileNo.CMFGCmd((BrileNo.CMFGCmd)oldClass);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 3:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;

                                case 3:
                                    newClass = new GardeLor.CMFGCmd((GardeLor.CMFGCmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        default:
                            success = false;
                            break;
                    }
                    break;

                // MTCF uses the basic table. Trace: oldVersion 0 with targetVersion 1 returns a
                // new DorbeMex.CMTCFCmd built from the old one.
                case EPayloadType.MTCFCmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    newClass = new DorbeMex.CMTCFCmd((DorbeMex.CMTCFCmd)oldClass);
                                    break;

                                case 2:
                                    newClass = _EPACommandConverter.CopyMTCFCmdV1ToMTCFCmdV2((DorbeMex.CMTCFCmd)oldClass, ref success);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 2:
                            switch (targetVersion)
                            {
                                // No MTCF routine leaves version 2.
                                case 0:
                                case 1:
                                    success = false;
                                    break;

                                case 2:
                                    newClass = new BrileNo.CMTCFCmd((BrileNo.CMTCFCmd)oldClass);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 3:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;

                                case 3:
                                    newClass = new GardeLor.CMTCFCmd((GardeLor.CMTCFCmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                // MTX uses the basic table. Trace: oldVersion 3 with targetVersion 0 fails at the
                // stacked labels of the version 3 block and returns null.
                case EPayloadType.MTXCmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    newClass = new DorbeMex.CMTXCmd((DorbeMex.CMTXCmd)oldClass);
                                    break;

                                case 2:
                                    // The MTX upgrade takes the DorbeMex object, so oldVersion 0
                                    // or 1 must match the real object type.
                                    newClass = _EPACommandConverter.CopyMTXCmdV1ToMTXCmdV2((DorbeMex.CMTXCmd)oldClass, ref success);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 2:
                            switch (targetVersion)
                            {
                                // A version 2 MTX object stays at 2 or fails.
                                case 0:
                                case 1:
                                    success = false;
                                    break;

                                case 2:
                                    newClass = new BrileNo.CMTXCmd((BrileNo.CMTXCmd)oldClass);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 3:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;

                                case 3:
                                    newClass = new GardeLor.CMTXCmd((GardeLor.CMTXCmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        default:
                            success = false;
                            break;
                    }
                    break;

                // RAMP uses the basic table. Trace: oldVersion 1 with targetVersion 2 casts to
                // DorbeMex.CRAMPCmd and returns what CopyRAMPCmdV1ToRAMPCmdV2 builds.
                case EPayloadType.RAMPCmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    newClass = new DorbeMex.CRAMPCmd((DorbeMex.CRAMPCmd)oldClass);
                                    break;

                                case 2:
                                    newClass = _EPACommandConverter.CopyRAMPCmdV1ToRAMPCmdV2((DorbeMex.CRAMPCmd)oldClass, ref success);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 2:
                            switch (targetVersion)
                            {
                                // RAMP has no downgrade from version 2.
                                case 0:
                                case 1:
                                    success = false;
                                    break;

                                case 2:
                                    newClass = new BrileNo.CRAMPCmd((BrileNo.CRAMPCmd)oldClass);
                                    break;

                                // RAMP has no upgrade from version 2 to 3.
                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 3:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;

                                case 3:
                                    newClass = new GardeLor.CRAMPCmd((GardeLor.CRAMPCmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        default:
                            success = false;
                            break;
                    }
                    break;

                // RAMPINFORMATION uses the basic table, with its own classes and its own converter
                // call separate from RAMP's. Trace: oldVersion 2 with targetVersion 3 returns null
                // with success false.
                case EPayloadType.RAMPINFORMATIONCmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    newClass = new DorbeMex.CRAMPINFORMATIONCmd((DorbeMex.CRAMPINFORMATIONCmd)oldClass);
                                    break;

                                case 2:
                                    // The RAMPINFORMATION upgrade from 0/1 is its only converter
                                    // call.
                                    newClass = _EPACommandConverter.CopyRAMPINFORMATIONCmdV1ToRAMPINFORMATIONCmdV2((DorbeMex.CRAMPINFORMATIONCmd)oldClass, ref success);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 2:
                            switch (targetVersion)
                            {
                                // A version 2 RAMPINFORMATION object cannot be lowered.
                                case 0:
                                case 1:
                                    success = false;
                                    break;

                                case 2:
                                    newClass = new BrileNo.CRAMPINFORMATIONCmd((BrileNo.CRAMPINFORMATIONCmd)oldClass);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 3:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;

                                case 3:
                                    newClass = new GardeLor.CRAMPINFORMATIONCmd((GardeLor.CRAMPINFORMATIONCmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        default:
                            success = false;
                            break;
                    }
                    break;

                // RESET can lower a version 2 object but not raise it. Trace: oldVersion 2 with
                // targetVersion 0 returns what CopyRESETCmdV2ToRESETCmdV1 builds from the BrileNo
                // object.
                case EPayloadType.RESETCmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    newClass = new DorbeMex.CRESETCmd((DorbeMex.CRESETCmd)oldClass);
                                    break;

                                case 2:
                                    newClass = _EPACommandConverter.CopyRESETCmdV1ToRESETCmdV2((DorbeMex.CRESETCmd)oldClass, ref success);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 2:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    // The RESET downgrade gets no target number, so the 0 and 1
                                    // requests are indistinguishable to it.
                                    newClass = _EPACommandConverter.CopyRESETCmdV2ToRESETCmdV1((BrileNo.CRESETCmd)oldClass, ref success);
                                    break;

                                case 2:
                                    newClass = new BrileNo.CRESETCmd((BrileNo.CRESETCmd)oldClass);
                                    break;

                                // There is no RESET 2-to-3 routine.
                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 3:
                            switch (targetVersion)
                            {
                                // RESET at version 3 cannot be lowered.
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;

                                case 3:
                                    newClass = new GardeLor.CRESETCmd((GardeLor.CRESETCmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        default:
                            success = false;
                            break;
                    }
                    break;

                // SHUTDOWN uses the basic table. Trace: oldVersion 4 with any target reaches the
                // outer default of this kind's switch and fails without a cast.
                case EPayloadType.SHUTDOWNCmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    newClass = new DorbeMex.CSHUTDOWNCmd((DorbeMex.CSHUTDOWNCmd)oldClass);
                                    break;

                                case 2:
                                    // The SHUTDOWN upgrade is the only route in its table that
                                    // calls the converter.
                                    newClass = _EPACommandConverter.CopySHUTDOWNCmdV1ToSHUTDOWNCmdV2((DorbeMex.CSHUTDOWNCmd)oldClass, ref success);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 2:
                            switch (targetVersion)
                            {
                                // A version 2 SHUTDOWN object cannot be lowered.
                                case 0:
                                case 1:
                                    success = false;
                                    break;

                                case 2:
                                    newClass = new BrileNo.CSHUTDOWNCmd((BrileNo.CSHUTDOWNCmd)oldClass);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 3:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;

                                case 3:
                                    newClass = new GardeLor.CSHUTDOWNCmd((GardeLor.CSHUTDOWNCmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        default:
                            success = false;
                            break;
                    }
                    break;

                // TELNET has the same shape as FILTER: its 0/1-to-2 call takes oldClass uncast,
                // and its version 2 and 3 blocks follow the basic table. Trace: oldVersion 0 with
                // targetVersion 2 hands the object straight to CopyTELNETCmdV1ToTELNETCmdV2.
                case EPayloadType.TELNETCmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    break;

                                case 2:
                                    // oldClass is not cast here, so a wrong object type cannot
                                    // throw InvalidCastException in this method. The converter
                                    // receives the object as it is.
                                    newClass = _EPACommandConverter.CopyTELNETCmdV1ToTELNETCmdV2(oldClass, ref success);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 2:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    success = false;
                                    break;

                                case 2:
                                    // The version 2 copy does cast to BrileNo.CTELNETCmd, so
                                    // oldVersion 2 must match the object's real type.
                                    newClass = new BrileNo.CTELNETCmd((BrileNo.CTELNETCmd)oldClass);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 3:
                            switch (targetVersion)
                            {
                                // A version 3 TELNET object accepts only target 3.
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;

                                case 3:
                                    newClass = new GardeLor.CTELNETCmd((GardeLor.CTELNETCmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        default:
                            success = false;
                            break;
                    }
                    break;

                // UPLOAD has routines in both directions from version 2. Trace: oldVersion 2 with
                // targetVersion 3 returns the result of CopyUPLOADCmdV2ToUPLOADCmdV3. With
                // targetVersion 0 or 1 it returns the result of CopyUPLOADCmdV2ToUPLOADCmdV1.
                case EPayloadType.UPLOADCmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    newClass = new DorbeMex.CUPLOADCmd((DorbeMex.CUPLOADCmd)oldClass);
                                    break;

                                case 2:
                                    // The UPLOAD upgrade from 0/1 stops at 2, and the 2-to-3
                                    // routine is not run after it.
                                    newClass = _EPACommandConverter.CopyUPLOADCmdV1ToUPLOADCmdV2((DorbeMex.CUPLOADCmd)oldClass, ref success);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 2:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    // A single downgrade call serves targets 0 and 1.
                                    newClass = _EPACommandConverter.CopyUPLOADCmdV2ToUPLOADCmdV1((BrileNo.CUPLOADCmd)oldClass, ref success);
                                    break;

                                case 2:
                                    newClass = new BrileNo.CUPLOADCmd((BrileNo.CUPLOADCmd)oldClass);
                                    break;

                                case 3:
                                    // UPLOAD reaches version 3 only from a version 2 source here,
                                    // or by a copy when it is already at 3.
                                    newClass = _EPACommandConverter.CopyUPLOADCmdV2ToUPLOADCmdV3((BrileNo.CUPLOADCmd)oldClass, ref success);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 3:
                            switch (targetVersion)
                            {
                                // UPLOAD at version 3 cannot be lowered.
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;

                                case 3:
                                    newClass = new GardeLor.CUPLOADCmd((GardeLor.CUPLOADCmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        default:
                            success = false;
                            break;
                    }
                    break;

                // VBOXTABLE uses the basic table. Trace: oldVersion 0 with targetVersion 0 returns
                // a new DorbeMex.CVBOXTABLECmd built from the old one.
                case EPayloadType.VBOXTABLECmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    newClass = new DorbeMex.CVBOXTABLECmd((DorbeMex.CVBOXTABLECmd)oldClass);
                                    break;

                                case 2:
                                    // The VBOXTABLE upgrade is its only converter call.
                                    newClass = _EPACommandConverter.CopyVBOXTABLECmdV1ToVBOXTABLECmdV2((DorbeMex.CVBOXTABLECmd)oldClass, ref success);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 2:
                            switch (targetVersion)
                            {
                                // A version 2 VBOXTABLE object cannot be lowered.
                                case 0:
                                case 1:
                                    success = false;
                                    break;

                                case 2:
                                    newClass = new BrileNo.CVBOXTABLECmd((BrileNo.CVBOXTABLECmd)oldClass);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 3:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;

                                case 3:
                                    newClass = new GardeLor.CVBOXTABLECmd((GardeLor.CVBOXTABLECmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        default:
                            success = false;
                            break;
                    }
                    break;

                // VERSION can lower a version 2 object but not raise it. Trace: oldVersion 2 with
                // targetVersion 1 returns what CopyVERSIONCmdV2ToVERSIONCmdV1 builds. With
                // targetVersion 3 it returns null with success false.
                case EPayloadType.VERSIONCmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    newClass = new DorbeMex.CVERSIONCmd((DorbeMex.CVERSIONCmd)oldClass);
                                    break;

                                case 2:
                                    newClass = _EPACommandConverter.CopyVERSIONCmdV1ToVERSIONCmdV2((DorbeMex.CVERSIONCmd)oldClass, ref success);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 2:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    // Targets 0 and 1 share this downgrade, which gets no target
                                    // number.
                                    newClass = _EPACommandConverter.CopyVERSIONCmdV2ToVERSIONCmdV1((BrileNo.CVERSIONCmd)oldClass, ref success);
                                    break;

                                case 2:
                                    newClass = new BrileNo.CVERSIONCmd((BrileNo.CVERSIONCmd)oldClass);
                                    break;

                                // There is no VERSION 2-to-3 routine.
                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 3:
                            switch (targetVersion)
                            {
                                // VERSION at version 3 cannot be lowered.
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;

                                case 3:
                                    newClass = new GardeLor.CVERSIONCmd((GardeLor.CVERSIONCmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        default:
                            success = false;
                            break;
                    }
                    break;

                // WAIT uses the basic table. Trace: oldVersion 2 with targetVersion 2 returns a
                // new BrileNo.CWAITCmd built from the old one.
                case EPayloadType.WAITCmd:
                    switch (oldVersion)
                    {
                        case 0:
                        case 1:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                    newClass = new DorbeMex.CWAITCmd((DorbeMex.CWAITCmd)oldClass);
                                    break;

                                case 2:
                                    // The WAIT upgrade from 0/1 receives success by ref like every
                                    // other converter call here.
                                    newClass = _EPACommandConverter.CopyWAITCmdV1ToWAITCmdV2((DorbeMex.CWAITCmd)oldClass, ref success);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 2:
                            switch (targetVersion)
                            {
                                // A version 2 WAIT object cannot be lowered.
                                case 0:
                                case 1:
                                    success = false;
                                    break;

                                case 2:
                                    newClass = new BrileNo.CWAITCmd((BrileNo.CWAITCmd)oldClass);
                                    break;

                                case 3:
                                    success = false;
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        case 3:
                            switch (targetVersion)
                            {
                                case 0:
                                case 1:
                                case 2:
                                    success = false;
                                    break;

                                case 3:
                                    newClass = new GardeLor.CWAITCmd((GardeLor.CWAITCmd)oldClass);
                                    break;

                                default:
                                    success = false;
                                    break;
                            }
                            break;

                        default:
                            success = false;
                            break;
                    }
                    break;

                // Payload kinds with no case above land here. success is set to false and null is
                // returned without reading either version or oldClass.
                default:
                    success = false;
                    break;
            }

            // The result is null on every path that cleared success, and otherwise the new copy or
            // the converter's return value. Converter branches return the routine's value whatever
            // it did to the flag, so the caller must check success as well as null.
            return newClass;
        }
    }
}
