/*
 * Converts command objects between the DorbeMex, BrileNo and GardeLor type families, which the
 * method names call V1, V2 and V3. Each public method builds the outer command wrapper and passes
 * its one payload to a private method that copies that payload field by field. Numeric fields go
 * through Convert.ToDecimal into BrileNo and through Convert.ToSingle back into DorbeMex, while
 * BrileNo to GardeLor assigns fields unchanged. A failure sets the ref success flag instead of
 * throwing, and the partly built object is still returned. No method goes from DorbeMex straight
 * to GardeLor, so that path has to chain through BrileNo.
 */
using System;

namespace FileUpConvert
{
    /// <summary>
    /// Declares no fields, so every method depends only on its arguments; one instance can be
    /// reused for any number of conversions and the public methods can be called in any order.
    /// </summary>
    class EPACommandConverter
    {
        /// <summary>
        /// Upgrades an ADVCMDTU command. Like every typed public wrapper here, it returns a
        /// non-null wrapper unless the wrapper constructor itself throws: with a null oldClass, the
        /// read of oldClass.ADVCMDTU throws after construction, so the caller gets an empty wrapper
        /// and success false. Callers must test success, not the returned reference.
        /// </summary>
        public BrileNo.CADVCMDTUCmd CopyADVCMDTUCmdV1ToADVCMDTUCmdV2(DorbeMex.CADVCMDTUCmd oldClass, ref bool success)
        {
            BrileNo.CADVCMDTUCmd newClass = null;

            // Set before the try so that a conversion that raises no exception reports true, even
            // when the caller reuses a flag left false by an earlier call.
            success = true;

            try
            {
                // Built before oldClass is read; this ordering is what lets a failed read still
                // return a non-null object.
                newClass = new BrileNo.CADVCMDTUCmd();

                // The private copy sets success to true again itself and lowers it on its own
                // failure without rethrowing, so payload errors never reach the catch below; the
                // flag the caller sees is the one the private method left.
                newClass.ADVCMDTU = CopyADVCMDTUV1ToADVCMDTUV2(oldClass.ADVCMDTU, ref success);
            }
            catch
            {
                // Reached, for example, when oldClass is null; the ADVCMDTU field then keeps
                // whatever the wrapper constructor gave it.
                success = false;
            }

            // Success and failure return the same kind of reference, so only the flag tells them
            // apart.
            return newClass;
        }

        /// <summary>
        /// Upgrades an authentication command; the payload copy has one Convert call, on
        /// AUTHENTICATION_MSGL, and the message text and ID go across by plain assignment.
        /// </summary>
        public BrileNo.CAUTHENTICATIONCmd CopyAUTHENTICATIONCmdV1ToAUTHENTICATIONCmdV2(DorbeMex.CAUTHENTICATIONCmd oldClass, ref bool success)
        {
            BrileNo.CAUTHENTICATIONCmd newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CAUTHENTICATIONCmd();

                newClass.AUTHENTICATION = CopyAUTHENTICATIONV1ToAUTHENTICATIONV2(oldClass.AUTHENTICATION, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Takes a BrileNo authentication command back down to DorbeMex, the reverse of the method
        /// above; its numeric field passes through Convert.ToSingle, so a value needing more digits
        /// than a float holds does not survive the trip unchanged.
        /// </summary>
        public DorbeMex.CAUTHENTICATIONCmd CopyAUTHENTICATIONCmdV2ToAUTHENTICATIONCmdV1(BrileNo.CAUTHENTICATIONCmd oldClass, ref bool success)
        {
            DorbeMex.CAUTHENTICATIONCmd newClass = null;

            success = true;

            try
            {
                newClass = new DorbeMex.CAUTHENTICATIONCmd();

                newClass.AUTHENTICATION = CopyAUTHENTICATIONV2ToAUTHENTICATIONV1(oldClass.AUTHENTICATION, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Moves a BrileNo authentication command on to GardeLor with no Convert call; a null
        /// oldClass or a null AUTHENTICATION payload still ends with success false.
        /// </summary>
        public GardeLor.CAUTHENTICATIONCmd CopyAUTHENTICATIONCmdV2ToAUTHENTICATIONCmdV3(BrileNo.CAUTHENTICATIONCmd oldClass, ref bool success)
        {
            GardeLor.CAUTHENTICATIONCmd newClass = null;

            success = true;

            try
            {
                newClass = new GardeLor.CAUTHENTICATIONCmd();

                // A null source payload does not arrive here as null: the private copy builds a
                // new, empty GardeLor.CAUTHENTICATION before it fails, and that empty object is
                // what gets stored.
                newClass.AUTHENTICATION = CopyAUTHENTICATIONV2ToAUTHENTICATIONV3(oldClass.AUTHENTICATION, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Upgrades a BCEP command; the payload copy converts seven numeric fields, so this path
        /// has more points at which a conversion can throw than most of the payload copies here.
        /// </summary>
        public BrileNo.CBCEPCmd CopyBCEPCmdV1ToBCEPCmdV2(DorbeMex.CBCEPCmd oldClass, ref bool success)
        {
            BrileNo.CBCEPCmd newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CBCEPCmd();

                newClass.BCEP = CopyBCEPV1ToBCEPV2(oldClass.BCEP, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// BOX is one of five command types here with all three directions (with AUTHENTICATION,
        /// DISCOVERY, DNLOAD and UPLOAD); this one goes from DorbeMex to BrileNo.
        /// </summary>
        public BrileNo.CBOXCmd CopyBOXCmdV1ToBOXCmdV2(DorbeMex.CBOXCmd oldClass, ref bool success)
        {
            BrileNo.CBOXCmd newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CBOXCmd();

                newClass.BOX = CopyBOXV1ToBOXV2(oldClass.BOX, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Takes a BOX command from BrileNo back to DorbeMex; a BOX that goes up and then back down
        /// can come back different in any numeric field that needed more than float precision.
        /// </summary>
        public DorbeMex.CBOXCmd CopyBOXCmdV2ToBOXCmdV1(BrileNo.CBOXCmd oldClass, ref bool success)
        {
            DorbeMex.CBOXCmd newClass = null;

            success = true;

            try
            {
                newClass = new DorbeMex.CBOXCmd();

                newClass.BOX = CopyBOXV2ToBOXV1(oldClass.BOX, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Moves a BOX command from BrileNo to GardeLor; since the payload is assigned field for
        /// field, this direction loses no precision.
        /// </summary>
        public GardeLor.CBOXCmd CopyBOXCmdV2ToBOXCmdV3(BrileNo.CBOXCmd oldClass, ref bool success)
        {
            GardeLor.CBOXCmd newClass = null;

            success = true;

            try
            {
                newClass = new GardeLor.CBOXCmd();

                newClass.BOX = CopyBOXV2ToBOXV3(oldClass.BOX, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Upgrades a BXCF command whose payload holds only a message, its MSGL value and ID.
        /// </summary>
        public BrileNo.CBXCFCmd CopyBXCFCmdV1ToBXCFCmdV2(DorbeMex.CBXCFCmd oldClass, ref bool success)
        {
            BrileNo.CBXCFCmd newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CBXCFCmd();

                newClass.BXCF = CopyBXCFV1ToBXCFV2(oldClass.BXCF, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Upgrades a CLRMATRIX command; the payload has the same message, MSGL and ID shape as
        /// BXCF.
        /// </summary>
        public BrileNo.CCLRMATRIXCmd CopyCLRMATRIXCmdV1ToCLRMATRIXCmdV2(DorbeMex.CCLRMATRIXCmd oldClass, ref bool success)
        {
            BrileNo.CCLRMATRIXCmd newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CCLRMATRIXCmd();

                newClass.CLRMATRIX = CopyCLRMATRIXV1ToCLRMATRIXV2(oldClass.CLRMATRIX, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Upgrades a DEFAULTCMD command, whose payload adds one numeric field, DEFAULTCMD_BXN, to
        /// the usual message, MSGL and ID.
        /// </summary>
        public BrileNo.CDEFAULTCMDCmd CopyDEFAULTCMDCmdV1ToDEFAULTCMDCmdV2(DorbeMex.CDEFAULTCMDCmd oldClass, ref bool success)
        {
            BrileNo.CDEFAULTCMDCmd newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CDEFAULTCMDCmd();

                newClass.DEFAULTCMD = CopyDEFAULTCMDV1ToDEFAULTCMDV2(oldClass.DEFAULTCMD, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Upgrades a DELFILE command; DELFILE has up and down conversions but no GardeLor form in
        /// this class.
        /// </summary>
        public BrileNo.CDELFILECmd CopyDELFILECmdV1ToDELFILECmdV2(DorbeMex.CDELFILECmd oldClass, ref bool success)
        {
            BrileNo.CDELFILECmd newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CDELFILECmd();

                newClass.DELFILE = CopyDELFILEV1ToDELFILEV2(oldClass.DELFILE, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Takes a DELFILE command back to DorbeMex; its three numeric fields each pass through
        /// Convert.ToSingle on the way.
        /// </summary>
        public DorbeMex.CDELFILECmd CopyDELFILECmdV2ToDELFILECmdV1(BrileNo.CDELFILECmd oldClass, ref bool success)
        {
            DorbeMex.CDELFILECmd newClass = null;

            success = true;

            try
            {
                newClass = new DorbeMex.CDELFILECmd();

                newClass.DELFILE = CopyDELFILEV2ToDELFILEV1(oldClass.DELFILE, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Upgrades a DISCOVERY command; DISCOVERY_ST is assigned without any Convert call in both
        /// DorbeMex directions, unlike DISCOVERY_PA.
        /// </summary>
        public BrileNo.CDISCOVERYCmd CopyDISCOVERYCmdV1ToDISCOVERYCmdV2(DorbeMex.CDISCOVERYCmd oldClass, ref bool success)
        {
            BrileNo.CDISCOVERYCmd newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CDISCOVERYCmd();

                newClass.DISCOVERY = CopyDISCOVERYV1ToDISCOVERYV2(oldClass.DISCOVERY, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Takes a DISCOVERY command back to DorbeMex; any BrileNo-only member such as
        /// DISCOVERY_VDID has no place in the result and is dropped.
        /// </summary>
        public DorbeMex.CDISCOVERYCmd CopyDISCOVERYCmdV2ToDISCOVERYCmdV1(BrileNo.CDISCOVERYCmd oldClass, ref bool success)
        {
            DorbeMex.CDISCOVERYCmd newClass = null;

            success = true;

            try
            {
                newClass = new DorbeMex.CDISCOVERYCmd();

                newClass.DISCOVERY = CopyDISCOVERYV2ToDISCOVERYV1(oldClass.DISCOVERY, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Moves a DISCOVERY command to GardeLor; this is the only direction that carries
        /// DISCOVERY_VDID.
        /// </summary>
        public GardeLor.CDISCOVERYCmd CopyDISCOVERYCmdV2ToDISCOVERYCmdV3(BrileNo.CDISCOVERYCmd oldClass, ref bool success)
        {
            GardeLor.CDISCOVERYCmd newClass = null;

            success = true;

            try
            {
                newClass = new GardeLor.CDISCOVERYCmd();

                newClass.DISCOVERY = CopyDISCOVERYV2ToDISCOVERYV3(oldClass.DISCOVERY, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Upgrades a DNLOAD command; the payload copy converts DNLOAD_BXN, DNLOAD_FT and
        /// DNLOAD_MSGL to decimal, in that order.
        /// </summary>
        public BrileNo.CDNLOADCmd CopyDNLOADCmdV1TDNLOADCmdV2(DorbeMex.CDNLOADCmd oldClass, ref bool success)
        {
            BrileNo.CDNLOADCmd newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CDNLOADCmd();

                newClass.DNLOAD = CopyDNLOADV1ToDNLOADV2(oldClass.DNLOAD, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Takes a DNLOAD command back to DorbeMex with each numeric field narrowed through
        /// Convert.ToSingle.
        /// </summary>
        public DorbeMex.CDNLOADCmd CopyDNLOADCmdV2ToDNLOADCmdV1(BrileNo.CDNLOADCmd oldClass, ref bool success)
        {
            DorbeMex.CDNLOADCmd newClass = null;

            success = true;

            try
            {
                newClass = new DorbeMex.CDNLOADCmd();

                newClass.DNLOAD = CopyDNLOADV2ToDNLOADV1(oldClass.DNLOAD, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Moves a DNLOAD command to GardeLor by plain assignment of every payload field.
        /// </summary>
        public GardeLor.CDNLOADCmd CopyDNLOADCmdV2ToDNLOADCmdV3(BrileNo.CDNLOADCmd oldClass, ref bool success)
        {
            GardeLor.CDNLOADCmd newClass = null;

            success = true;

            try
            {
                newClass = new GardeLor.CDNLOADCmd();

                newClass.DNLOAD = CopyDNLOADV2ToDNLOADV3(oldClass.DNLOAD, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Upgrades an EPCF command, whose payload is only a message, MSGL and ID.
        /// </summary>
        public BrileNo.CEPCFCmd CopyEPCFCmdV1ToEPCFCmdV2(DorbeMex.CEPCFCmd oldClass, ref bool success)
        {
            BrileNo.CEPCFCmd newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CEPCFCmd();

                newClass.EPCF = CopyEPCFV1ToEPCFV2(oldClass.EPCF, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Upgrades an EP command; EP, EPR and BCEP carry overlapping EPN, EPT, PN and PV fields,
        /// but each has its own copy method and its own assignment order.
        /// </summary>
        public BrileNo.CEPCmd CopyEPCmdV1ToEPCmdV2(DorbeMex.CEPCmd oldClass, ref bool success)
        {
            BrileNo.CEPCmd newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CEPCmd();

                newClass.EP = CopyEPV1ToEPV2(oldClass.EP, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Upgrades an EPR command; its payload copy follows the same field order as the EP copy.
        /// </summary>
        public BrileNo.CEPRCmd CopyEPRCmdV1ToEPRCmdV2(DorbeMex.CEPRCmd oldClass, ref bool success)
        {
            BrileNo.CEPRCmd newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CEPRCmd();

                newClass.EPR = CopyEPRV1ToEPRV2(oldClass.EPR, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Upgrades a FACTORYDEFAULT command; only FACTORYDEFAULT_BXN and FACTORYDEFAULT_MSGL pass
        /// through Convert.ToDecimal.
        /// </summary>
        public BrileNo.CFACTORYDEFAULTCmd CopyFACTORYDEFAULTCmdV1ToFACTORYDEFAULTCmdV2(DorbeMex.CFACTORYDEFAULTCmd oldClass, ref bool success)
        {
            BrileNo.CFACTORYDEFAULTCmd newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CFACTORYDEFAULTCmd();

                newClass.FACTORYDEFAULT = CopyFACTORYDEFAULTV1ToFACTORYDEFAULTV2(oldClass.FACTORYDEFAULT, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Takes and returns plain object and always returns null without assigning success, so the
        /// flag keeps whatever value the caller passed in; a caller cannot tell this result from a
        /// successful one by the flag alone.
        /// </summary>
        public object CopyFILTERCmdV1ToFILTERCmdV2(object oldClass, ref bool success)
        {
            return null;
        }

        /// <summary>
        /// Upgrades a GP command; its payload carries GP_EN alongside the usual message fields.
        /// </summary>
        public BrileNo.CGPCmd CopyGPCmdV1ToGPCmdV2(DorbeMex.CGPCmd oldClass, ref bool success)
        {
            BrileNo.CGPCmd newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CGPCmd();

                newClass.GP = CopyGPV1ToGPV2(oldClass.GP, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Upgrades a GPIOATU command, whose payload is only a message, MSGL and ID.
        /// </summary>
        public BrileNo.CGPIOATUCmd CopyGPIOATUCmdV1ToGPIOATUCmdV2(DorbeMex.CGPIOATUCmd oldClass, ref bool success)
        {
            BrileNo.CGPIOATUCmd newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CGPIOATUCmd();

                newClass.GPIOATU = CopyGPIOATUV1ToGPIOATUV2(oldClass.GPIOATU, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Upgrades a GPIO command; its payload has four numeric fields besides MSGL, each
        /// converted separately.
        /// </summary>
        public BrileNo.CGPIOCmd CopyGPIOCmdV1ToGPIOCmdV2(DorbeMex.CGPIOCmd oldClass, ref bool success)
        {
            BrileNo.CGPIOCmd newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CGPIOCmd();

                newClass.GPIO = CopyGPIOV1ToGPIOV2(oldClass.GPIO, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Upgrades a GPIOI command; the payload copy converts GPIOI_BXN and GPIOI_IC before the
        /// message fields.
        /// </summary>
        public BrileNo.CGPIOICmd CopyGPIOICmdV1ToGPIOICmdV2(DorbeMex.CGPIOICmd oldClass, ref bool success)
        {
            BrileNo.CGPIOICmd newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CGPIOICmd();

                newClass.GPIOI = CopyGPIOIV1ToGPIOIV2(oldClass.GPIOI, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Upgrades a HEARTBEAT command; HEARTBEAT has up and GardeLor conversions but no method
        /// back down to DorbeMex.
        /// </summary>
        public BrileNo.CHEARTBEATCmd CopyHEARTBEATCmdV1ToHEARTBEATCmdV2(DorbeMex.CHEARTBEATCmd oldClass, ref bool success)
        {
            BrileNo.CHEARTBEATCmd newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CHEARTBEATCmd();

                newClass.HEARTBEAT = CopyHEARTBEATV1ToHEARTBEATV2(oldClass.HEARTBEAT, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Moves a HEARTBEAT command from BrileNo to GardeLor with plain assignment of all four
        /// payload fields.
        /// </summary>
        public GardeLor.CHEARTBEATCmd CopyHEARTBEATCmdV2ToHEARTBEATCmdV3(BrileNo.CHEARTBEATCmd oldClass, ref bool success)
        {
            GardeLor.CHEARTBEATCmd newClass = null;

            success = true;

            try
            {
                newClass = new GardeLor.CHEARTBEATCmd();

                newClass.HEARTBEAT = CopyHEARTBEATV2ToHEARTBEATV3(oldClass.HEARTBEAT, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Upgrades an INTERNALHANDLERPING command; INTERNALHANDLERPING_TN is the payload's only
        /// numeric field other than MSGL.
        /// </summary>
        public BrileNo.CINTERNALHANDLERPINGCmd CopyINTERNALHANDLERPINGCmdV1ToINTERNALHANDLERPINGCmdV2(DorbeMex.CINTERNALHANDLERPINGCmd oldClass, ref bool success)
        {
            BrileNo.CINTERNALHANDLERPINGCmd newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CINTERNALHANDLERPINGCmd();

                newClass.INTERNALHANDLERPING = CopyINTERNALHANDLERPINGV1ToINTERNALHANDLERPINGV2(oldClass.INTERNALHANDLERPING, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Upgrades a LEVELQUERY command; its payload copy makes seven Convert.ToDecimal calls, any
        /// of which can end the copy early.
        /// </summary>
        public BrileNo.CLEVELQUERYCmd CopyLEVELQUERYCmdV1ToLEVELQUERYCmdV2(DorbeMex.CLEVELQUERYCmd oldClass, ref bool success)
        {
            BrileNo.CLEVELQUERYCmd newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CLEVELQUERYCmd();

                newClass.LEVELQUERY = CopyLEVELQUERYV1ToLEVELQUERYV2(oldClass.LEVELQUERY, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Upgrades a LOADSTAT command; LOADSTAT has up and down conversions but no GardeLor form
        /// here.
        /// </summary>
        public BrileNo.CLOADSTATCmd CopyLOADSTATCmdV1ToLOADSTATCmdV2(DorbeMex.CLOADSTATCmd oldClass, ref bool success)
        {
            BrileNo.CLOADSTATCmd newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CLOADSTATCmd();

                newClass.LOADSTAT = CopyLOADSTATV1ToLOADSTATV2(oldClass.LOADSTAT, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Takes a LOADSTAT command back to DorbeMex, narrowing LOADSTAT_BXN, LOADSTAT_FT and
        /// LOADSTAT_MSGL through Convert.ToSingle.
        /// </summary>
        public DorbeMex.CLOADSTATCmd CopyLOADSTATCmdV2ToLOADSTATCmdV1(BrileNo.CLOADSTATCmd oldClass, ref bool success)
        {
            DorbeMex.CLOADSTATCmd newClass = null;

            success = true;

            try
            {
                newClass = new DorbeMex.CLOADSTATCmd();

                newClass.LOADSTAT = CopyLOADSTATV2ToLOADSTATV1(oldClass.LOADSTAT, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Upgrades an MCCF command, whose payload is only a message, MSGL and ID.
        /// </summary>
        public BrileNo.CMCCFCmd CopyMCCFCmdV1ToMCCFCmdV2(DorbeMex.CMCCFCmd oldClass, ref bool success)
        {
            BrileNo.CMCCFCmd newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CMCCFCmd();

                newClass.MCCF = CopyMCCFV1ToMCCFV2(oldClass.MCCF, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Upgrades an MFG command; MFG_BXN is its only numeric field other than MSGL.
        /// </summary>
        public BrileNo.CMFGCmd CopyMFGCmdV1ToMFGCmdV2(DorbeMex.CMFGCmd oldClass, ref bool success)
        {
            BrileNo.CMFGCmd newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CMFGCmd();

                newClass.MFG = CopyMFGV1ToMFGV2(oldClass.MFG, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Upgrades an MTCF command, whose payload is only a message, MSGL and ID.
        /// </summary>
        public BrileNo.CMTCFCmd CopyMTCFCmdV1ToMTCFCmdV2(DorbeMex.CMTCFCmd oldClass, ref bool success)
        {
            BrileNo.CMTCFCmd newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CMTCFCmd();

                newClass.MTCF = CopyMTCFV1ToMTCFV2(oldClass.MTCF, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Upgrades an MTX command; its payload copy converts six paired input and output fields
        /// before the message.
        /// </summary>
        public BrileNo.CMTXCmd CopyMTXCmdV1ToMTXCmdV2(DorbeMex.CMTXCmd oldClass, ref bool success)
        {
            BrileNo.CMTXCmd newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CMTXCmd();

                newClass.MTX = CopyMTXV1ToMTXV2(oldClass.MTX, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Upgrades a RAMP command; the payload copy has the same field shape as RAMPINFORMATION
        /// but is a separate method.
        /// </summary>
        public BrileNo.CRAMPCmd CopyRAMPCmdV1ToRAMPCmdV2(DorbeMex.CRAMPCmd oldClass, ref bool success)
        {
            BrileNo.CRAMPCmd newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CRAMPCmd();

                newClass.RAMP = CopyRAMPV1ToRAMPV2(oldClass.RAMP, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Upgrades a RAMPINFORMATION command through its own payload copy.
        /// </summary>
        public BrileNo.CRAMPINFORMATIONCmd CopyRAMPINFORMATIONCmdV1ToRAMPINFORMATIONCmdV2(DorbeMex.CRAMPINFORMATIONCmd oldClass, ref bool success)
        {
            BrileNo.CRAMPINFORMATIONCmd newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CRAMPINFORMATIONCmd();

                newClass.RAMPINFORMATION = CopyRAMPINFORMATIONV1ToRAMPINFORMATIONV2(oldClass.RAMPINFORMATION, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Upgrades a RESET command; RESET has up and down conversions but no GardeLor form here.
        /// </summary>
        public BrileNo.CRESETCmd CopyRESETCmdV1ToRESETCmdV2(DorbeMex.CRESETCmd oldClass, ref bool success)
        {
            BrileNo.CRESETCmd newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CRESETCmd();

                newClass.RESET = CopyRESETV1ToRESETV2(oldClass.RESET, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Takes a RESET command back to DorbeMex, narrowing RESET_BXN and RESET_MSGL to single
        /// precision.
        /// </summary>
        public DorbeMex.CRESETCmd CopyRESETCmdV2ToRESETCmdV1(BrileNo.CRESETCmd oldClass, ref bool success)
        {
            DorbeMex.CRESETCmd newClass = null;

            success = true;

            try
            {
                newClass = new DorbeMex.CRESETCmd();

                newClass.RESET = CopyRESETV2ToRESETV1(oldClass.RESET, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Upgrades a SHUTDOWN command, whose payload adds SHUTDOWN_BXN to the message fields.
        /// </summary>
        public BrileNo.CSHUTDOWNCmd CopySHUTDOWNCmdV1ToSHUTDOWNCmdV2(DorbeMex.CSHUTDOWNCmd oldClass, ref bool success)
        {
            BrileNo.CSHUTDOWNCmd newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CSHUTDOWNCmd();

                newClass.SHUTDOWN = CopySHUTDOWNV1ToSHUTDOWNV2(oldClass.SHUTDOWN, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Like the FILTER method, it accepts and returns object, always returns null and never
        /// writes success, so the flag keeps the caller's value.
        /// </summary>
        public object CopyTELNETCmdV1ToTELNETCmdV2(object oldClass, ref bool success)
        {
            return null;
        }

        /// <summary>
        /// Upgrades an UPLOAD command; UPLOAD converts the same three numeric fields as DNLOAD,
        /// through its own methods.
        /// </summary>
        public BrileNo.CUPLOADCmd CopyUPLOADCmdV1ToUPLOADCmdV2(DorbeMex.CUPLOADCmd oldClass, ref bool success)
        {
            BrileNo.CUPLOADCmd newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CUPLOADCmd();

                newClass.UPLOAD = CopyUPLOADV1ToUPLOADV2(oldClass.UPLOAD, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Takes an UPLOAD command back to DorbeMex with each numeric field narrowed through
        /// Convert.ToSingle.
        /// </summary>
        public DorbeMex.CUPLOADCmd CopyUPLOADCmdV2ToUPLOADCmdV1(BrileNo.CUPLOADCmd oldClass, ref bool success)
        {
            DorbeMex.CUPLOADCmd newClass = null;

            success = true;

            try
            {
                newClass = new DorbeMex.CUPLOADCmd();

                newClass.UPLOAD = CopyUPLOADV2ToUPLOADV1(oldClass.UPLOAD, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Moves an UPLOAD command to GardeLor by plain assignment of every payload field.
        /// </summary>
        public GardeLor.CUPLOADCmd CopyUPLOADCmdV2ToUPLOADCmdV3(BrileNo.CUPLOADCmd oldClass, ref bool success)
        {
            GardeLor.CUPLOADCmd newClass = null;

            success = true;

            try
            {
                newClass = new GardeLor.CUPLOADCmd();

                newClass.UPLOAD = CopyUPLOADV2ToUPLOADV3(oldClass.UPLOAD, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Upgrades a VBOXTABLE command; the payload copy converts VBOXTABLE_BL, VBOXTABLE_BT and
        /// VBOXTABLE_DID before the message fields.
        /// </summary>
        public BrileNo.CVBOXTABLECmd CopyVBOXTABLECmdV1ToVBOXTABLECmdV2(DorbeMex.CVBOXTABLECmd oldClass, ref bool success)
        {
            BrileNo.CVBOXTABLECmd newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CVBOXTABLECmd();

                newClass.VBOXTABLE = CopyVBOXTABLEV1ToVBOXTABLEV2(oldClass.VBOXTABLE, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Upgrades a VERSION command; VERSION has up and down conversions but no GardeLor form
        /// here.
        /// </summary>
        public BrileNo.CVERSIONCmd CopyVERSIONCmdV1ToVERSIONCmdV2(DorbeMex.CVERSIONCmd oldClass, ref bool success)
        {
            BrileNo.CVERSIONCmd newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CVERSIONCmd();

                newClass.VERSION = CopyVERSIONV1ToVERSIONV2(oldClass.VERSION, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Takes a VERSION command back to DorbeMex, narrowing four numeric fields through
        /// Convert.ToSingle.
        /// </summary>
        public DorbeMex.CVERSIONCmd CopyVERSIONCmdV2ToVERSIONCmdV1(BrileNo.CVERSIONCmd oldClass, ref bool success)
        {
            DorbeMex.CVERSIONCmd newClass = null;

            success = true;

            try
            {
                newClass = new DorbeMex.CVERSIONCmd();

                newClass.VERSION = CopyVERSIONV2ToVERSIONV1(oldClass.VERSION, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Upgrades a WAIT command; WAIT_DLY is its only numeric field other than MSGL.
        /// </summary>
        public BrileNo.CWAITCmd CopyWAITCmdV1ToWAITCmdV2(DorbeMex.CWAITCmd oldClass, ref bool success)
        {
            BrileNo.CWAITCmd newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CWAITCmd();

                newClass.WAIT = CopyWAITV1ToWAITV2(oldClass.WAIT, ref success);
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        #region Private Methods

        /// <summary>
        /// Carries over only ID; any other member that BrileNo.CADVCMDTU may declare keeps its
        /// constructor value.
        /// </summary>
        private BrileNo.CADVCMDTU CopyADVCMDTUV1ToADVCMDTUV2(DorbeMex.CADVCMDTU oldClass, ref bool success)
        {
            BrileNo.CADVCMDTU newClass = null;

            // Set here as well as in the wrapper, because the wrapper hands over its own flag by
            // ref and relies on this method to leave the final value.
            success = true;

            try
            {
                // Built before oldClass is read, so a null oldClass returns this empty object
                // rather than null.
                newClass = new BrileNo.CADVCMDTU();

                newClass.ID = oldClass.ID;
            }
            catch
            {
                // A bare catch takes every exception type; nothing is logged or rethrown, so the
                // flag is the only trace of the failure.
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Assignments run top to bottom and stop at the first exception: if the
        /// AUTHENTICATION_MSGL conversion throws, AUTHENTICATION_MSG is already set but ID is not.
        /// </summary>
        private BrileNo.CAUTHENTICATION CopyAUTHENTICATIONV1ToAUTHENTICATIONV2(DorbeMex.CAUTHENTICATION oldClass, ref bool success)
        {
            BrileNo.CAUTHENTICATION newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CAUTHENTICATION();

                newClass.AUTHENTICATION_MSG = oldClass.AUTHENTICATION_MSG;
                // Convert.ToDecimal throws for a value it cannot represent as a decimal, for
                // example one beyond decimal's range; that exception lands in the catch below.
                newClass.AUTHENTICATION_MSGL = Convert.ToDecimal(oldClass.AUTHENTICATION_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                // The half-filled object built so far is still returned after this point.
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Reverse of the method above; it keeps the same assignment order, so a failure leaves the
        /// same fields unset.
        /// </summary>
        private DorbeMex.CAUTHENTICATION CopyAUTHENTICATIONV2ToAUTHENTICATIONV1(BrileNo.CAUTHENTICATION oldClass, ref bool success)
        {
            DorbeMex.CAUTHENTICATION newClass = null;

            success = true;

            try
            {
                newClass = new DorbeMex.CAUTHENTICATION();

                newClass.AUTHENTICATION_MSG = oldClass.AUTHENTICATION_MSG;
                // A float holds about seven significant digits, so a stored 16777217 comes back as
                // 16777216, and converting it up again does not restore the lost 1.
                newClass.AUTHENTICATION_MSGL = Convert.ToSingle(oldClass.AUTHENTICATION_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Plain assignments only, so every field must have an assignable type in both BrileNo and
        /// GardeLor; if either side's type changes, this method needs a Convert call like the
        /// DorbeMex ones.
        /// </summary>
        private GardeLor.CAUTHENTICATION CopyAUTHENTICATIONV2ToAUTHENTICATIONV3(BrileNo.CAUTHENTICATION oldClass, ref bool success)
        {
            GardeLor.CAUTHENTICATION newClass = null;

            success = true;

            try
            {
                newClass = new GardeLor.CAUTHENTICATION();

                newClass.AUTHENTICATION_MSG = oldClass.AUTHENTICATION_MSG;
                // No conversion is done here, so the value crosses with no change in precision.
                newClass.AUTHENTICATION_MSGL = oldClass.AUTHENTICATION_MSGL;
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Converts seven numeric fields; if, say, BCEP_EPT throws, BCEP_BN, BCEP_BXN and BCEP_EPN
        /// are already set, while BCEP_MSG, BCEP_MSGL, BCEP_PN, BCEP_PV and ID keep their defaults.
        /// </summary>
        private BrileNo.CBCEP CopyBCEPV1ToBCEPV2(DorbeMex.CBCEP oldClass, ref bool success)
        {
            BrileNo.CBCEP newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CBCEP();

                // If this first conversion throws, the returned CBCEP has no copied field at all.
                newClass.BCEP_BN = Convert.ToDecimal(oldClass.BCEP_BN);
                newClass.BCEP_BXN = Convert.ToDecimal(oldClass.BCEP_BXN);
                newClass.BCEP_EPN = Convert.ToDecimal(oldClass.BCEP_EPN);
                newClass.BCEP_EPT = Convert.ToDecimal(oldClass.BCEP_EPT);
                // The message is assigned directly, not converted, between the numeric fields; its
                // place in the order decides whether it survives a later failure.
                newClass.BCEP_MSG = oldClass.BCEP_MSG;
                newClass.BCEP_MSGL = Convert.ToDecimal(oldClass.BCEP_MSGL);
                newClass.BCEP_PN = Convert.ToDecimal(oldClass.BCEP_PN);
                newClass.BCEP_PV = Convert.ToDecimal(oldClass.BCEP_PV);
                // Every payload copy in this class assigns ID last, so a conversion failure
                // anywhere leaves ID at its default and the failed object cannot be matched back
                // to its source by ID.
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Converts BOX_BN, BOX_BXN, BOX_MSGL and BOX_PN to decimal and copies BOX_MSG and ID as
        /// they are.
        /// </summary>
        private BrileNo.CBOX CopyBOXV1ToBOXV2(DorbeMex.CBOX oldClass, ref bool success)
        {
            BrileNo.CBOX newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CBOX();

                newClass.BOX_BN = Convert.ToDecimal(oldClass.BOX_BN);
                newClass.BOX_BXN = Convert.ToDecimal(oldClass.BOX_BXN);
                newClass.BOX_MSG = oldClass.BOX_MSG;
                newClass.BOX_MSGL = Convert.ToDecimal(oldClass.BOX_MSGL);
                newClass.BOX_PN = Convert.ToDecimal(oldClass.BOX_PN);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// The same field order as the upgrade, with Convert.ToSingle in place of
        /// Convert.ToDecimal.
        /// </summary>
        private DorbeMex.CBOX CopyBOXV2ToBOXV1(BrileNo.CBOX oldClass, ref bool success)
        {
            DorbeMex.CBOX newClass = null;

            success = true;

            try
            {
                newClass = new DorbeMex.CBOX();

                // Each narrowing is independent: a value such as 16777217 becomes 16777216 here,
                // and the other fields are unaffected by that loss.
                newClass.BOX_BN = Convert.ToSingle(oldClass.BOX_BN);
                newClass.BOX_BXN = Convert.ToSingle(oldClass.BOX_BXN);
                newClass.BOX_MSG = oldClass.BOX_MSG;
                newClass.BOX_MSGL = Convert.ToSingle(oldClass.BOX_MSGL);
                newClass.BOX_PN = Convert.ToSingle(oldClass.BOX_PN);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies all six BOX fields by plain assignment.
        /// </summary>
        private GardeLor.CBOX CopyBOXV2ToBOXV3(BrileNo.CBOX oldClass, ref bool success)
        {
            GardeLor.CBOX newClass = null;

            success = true;

            try
            {
                newClass = new GardeLor.CBOX();

                // Direct assignment means this direction loses nothing; any loss happens only on
                // the way into or out of DorbeMex.
                newClass.BOX_BN = oldClass.BOX_BN;
                newClass.BOX_BXN = oldClass.BOX_BXN;
                newClass.BOX_MSG = oldClass.BOX_MSG;
                newClass.BOX_MSGL = oldClass.BOX_MSGL;
                newClass.BOX_PN = oldClass.BOX_PN;
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// BXCF_MSG and BXCF_MSGL are copied independently; the code does not compare them or
        /// derive one from the other.
        /// </summary>
        private BrileNo.CBXCF CopyBXCFV1ToBXCFV2(DorbeMex.CBXCF oldClass, ref bool success)
        {
            BrileNo.CBXCF newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CBXCF();

                newClass.BXCF_MSG = oldClass.BXCF_MSG;
                // The only Convert call in this copy, and so the only step here that can fail on a
                // non-null source through conversion.
                newClass.BXCF_MSGL = Convert.ToDecimal(oldClass.BXCF_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Same message, MSGL and ID shape as the BXCF copy, with MSGL the one converted field.
        /// </summary>
        private BrileNo.CCLRMATRIX CopyCLRMATRIXV1ToCLRMATRIXV2(DorbeMex.CCLRMATRIX oldClass, ref bool success)
        {
            BrileNo.CCLRMATRIX newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CCLRMATRIX();

                newClass.CLRMATRIX_MSG = oldClass.CLRMATRIX_MSG;
                newClass.CLRMATRIX_MSGL = Convert.ToDecimal(oldClass.CLRMATRIX_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// DEFAULTCMD_BXN is converted before the message, so a failure there leaves DEFAULTCMD_MSG
        /// unset as well.
        /// </summary>
        private BrileNo.CDEFAULTCMD CopyDEFAULTCMDV1ToDEFAULTCMDV2(DorbeMex.CDEFAULTCMD oldClass, ref bool success)
        {
            BrileNo.CDEFAULTCMD newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CDEFAULTCMD();

                newClass.DEFAULTCMD_BXN = Convert.ToDecimal(oldClass.DEFAULTCMD_BXN);
                newClass.DEFAULTCMD_MSG = oldClass.DEFAULTCMD_MSG;
                newClass.DEFAULTCMD_MSGL = Convert.ToDecimal(oldClass.DEFAULTCMD_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Converts DELFILE_BXN and DELFILE_FT before the message; a failure in either leaves
        /// DELFILE_MSG, DELFILE_MSGL and ID at their defaults.
        /// </summary>
        private BrileNo.CDELFILE CopyDELFILEV1ToDELFILEV2(DorbeMex.CDELFILE oldClass, ref bool success)
        {
            BrileNo.CDELFILE newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CDELFILE();

                newClass.DELFILE_BXN = Convert.ToDecimal(oldClass.DELFILE_BXN);
                newClass.DELFILE_FT = Convert.ToDecimal(oldClass.DELFILE_FT);
                newClass.DELFILE_MSG = oldClass.DELFILE_MSG;
                newClass.DELFILE_MSGL = Convert.ToDecimal(oldClass.DELFILE_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Mirror of the DELFILE upgrade with single-precision conversions in the same order.
        /// </summary>
        private DorbeMex.CDELFILE CopyDELFILEV2ToDELFILEV1(BrileNo.CDELFILE oldClass, ref bool success)
        {
            DorbeMex.CDELFILE newClass = null;

            success = true;

            try
            {
                newClass = new DorbeMex.CDELFILE();

                newClass.DELFILE_BXN = Convert.ToSingle(oldClass.DELFILE_BXN);
                newClass.DELFILE_FT = Convert.ToSingle(oldClass.DELFILE_FT);
                newClass.DELFILE_MSG = oldClass.DELFILE_MSG;
                newClass.DELFILE_MSGL = Convert.ToSingle(oldClass.DELFILE_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// DISCOVERY_PA is converted first, then DISCOVERY_ST is assigned with no conversion, so
        /// the two families must declare assignable types for ST.
        /// </summary>
        private BrileNo.CDISCOVERY CopyDISCOVERYV1ToDISCOVERYV2(DorbeMex.CDISCOVERY oldClass, ref bool success)
        {
            BrileNo.CDISCOVERY newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CDISCOVERY();

                newClass.DISCOVERY_PA = Convert.ToDecimal(oldClass.DISCOVERY_PA);
                // No Convert call here, unlike DISCOVERY_PA on the line above.
                newClass.DISCOVERY_ST = oldClass.DISCOVERY_ST;
                newClass.DISCOVERY_MSG = oldClass.DISCOVERY_MSG;
                newClass.DISCOVERY_MSGL = Convert.ToDecimal(oldClass.DISCOVERY_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Writes only the five fields the DorbeMex type shares with BrileNo; DISCOVERY_VDID is not
        /// read.
        /// </summary>
        private DorbeMex.CDISCOVERY CopyDISCOVERYV2ToDISCOVERYV1(BrileNo.CDISCOVERY oldClass, ref bool success)
        {
            DorbeMex.CDISCOVERY newClass = null;

            success = true;

            try
            {
                newClass = new DorbeMex.CDISCOVERY();

                // Narrowed to float before the direct copy of DISCOVERY_ST; a failure here leaves
                // ST, MSG, MSGL and ID unset.
                newClass.DISCOVERY_PA = Convert.ToSingle(oldClass.DISCOVERY_PA);
                newClass.DISCOVERY_ST = oldClass.DISCOVERY_ST;
                newClass.DISCOVERY_MSG = oldClass.DISCOVERY_MSG;
                newClass.DISCOVERY_MSGL = Convert.ToSingle(oldClass.DISCOVERY_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies six fields, one more than either DorbeMex direction, by plain assignment.
        /// </summary>
        private GardeLor.CDISCOVERY CopyDISCOVERYV2ToDISCOVERYV3(BrileNo.CDISCOVERY oldClass, ref bool success)
        {
            GardeLor.CDISCOVERY newClass = null;

            success = true;

            try
            {
                newClass = new GardeLor.CDISCOVERY();

                newClass.DISCOVERY_PA = oldClass.DISCOVERY_PA;
                newClass.DISCOVERY_ST = oldClass.DISCOVERY_ST;
                // DISCOVERY_VDID is copied only here; neither DorbeMex conversion touches it, so a
                // BrileNo object built from DorbeMex passes on whatever value its constructor gave
                // VDID.
                newClass.DISCOVERY_VDID = oldClass.DISCOVERY_VDID;
                newClass.DISCOVERY_MSG = oldClass.DISCOVERY_MSG;
                newClass.DISCOVERY_MSGL = oldClass.DISCOVERY_MSGL;
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Converts DNLOAD_BXN and DNLOAD_FT before the message, so the message survives only if
        /// both succeed.
        /// </summary>
        private BrileNo.CDNLOAD CopyDNLOADV1ToDNLOADV2(DorbeMex.CDNLOAD oldClass, ref bool success)
        {
            BrileNo.CDNLOAD newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CDNLOAD();

                newClass.DNLOAD_BXN = Convert.ToDecimal(oldClass.DNLOAD_BXN);
                newClass.DNLOAD_FT = Convert.ToDecimal(oldClass.DNLOAD_FT);
                newClass.DNLOAD_MSG = oldClass.DNLOAD_MSG;
                newClass.DNLOAD_MSGL = Convert.ToDecimal(oldClass.DNLOAD_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Same order as the upgrade; each Convert.ToSingle narrows one field, and the message and
        /// ID are copied as they are.
        /// </summary>
        private DorbeMex.CDNLOAD CopyDNLOADV2ToDNLOADV1(BrileNo.CDNLOAD oldClass, ref bool success)
        {
            DorbeMex.CDNLOAD newClass = null;

            success = true;

            try
            {
                newClass = new DorbeMex.CDNLOAD();

                newClass.DNLOAD_BXN = Convert.ToSingle(oldClass.DNLOAD_BXN);
                newClass.DNLOAD_FT = Convert.ToSingle(oldClass.DNLOAD_FT);
                newClass.DNLOAD_MSG = oldClass.DNLOAD_MSG;
                newClass.DNLOAD_MSGL = Convert.ToSingle(oldClass.DNLOAD_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Copies the five DNLOAD fields unchanged; no precision is lost in this direction.
        /// </summary>
        private GardeLor.CDNLOAD CopyDNLOADV2ToDNLOADV3(BrileNo.CDNLOAD oldClass, ref bool success)
        {
            GardeLor.CDNLOAD newClass = null;

            success = true;

            try
            {
                newClass = new GardeLor.CDNLOAD();

                newClass.DNLOAD_BXN = oldClass.DNLOAD_BXN;
                newClass.DNLOAD_FT = oldClass.DNLOAD_FT;
                newClass.DNLOAD_MSG = oldClass.DNLOAD_MSG;
                newClass.DNLOAD_MSGL = oldClass.DNLOAD_MSGL;
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Only EPCF_MSGL is converted; EPCF_MSG and ID are assigned as they are.
        /// </summary>
        private BrileNo.CEPCF CopyEPCFV1ToEPCFV2(DorbeMex.CEPCF oldClass, ref bool success)
        {
            BrileNo.CEPCF newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CEPCF();

                newClass.EPCF_MSG = oldClass.EPCF_MSG;
                newClass.EPCF_MSGL = Convert.ToDecimal(oldClass.EPCF_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// In this copy EP_MSG comes after the five numeric fields, so a failure in any of them
        /// leaves the message unset too, unlike BCEP, whose message sits in the middle.
        /// </summary>
        private BrileNo.CEP CopyEPV1ToEPV2(DorbeMex.CEP oldClass, ref bool success)
        {
            BrileNo.CEP newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CEP();

                newClass.EP_BN = Convert.ToDecimal(oldClass.EP_BN);
                newClass.EP_EPN = Convert.ToDecimal(oldClass.EP_EPN);
                newClass.EP_EPT = Convert.ToDecimal(oldClass.EP_EPT);
                newClass.EP_PN = Convert.ToDecimal(oldClass.EP_PN);
                newClass.EP_PV = Convert.ToDecimal(oldClass.EP_PV);
                newClass.EP_MSG = oldClass.EP_MSG;
                newClass.EP_MSGL = Convert.ToDecimal(oldClass.EP_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Same order as the EP copy: five numeric fields, then the message, then MSGL and ID.
        /// </summary>
        private BrileNo.CEPR CopyEPRV1ToEPRV2(DorbeMex.CEPR oldClass, ref bool success)
        {
            BrileNo.CEPR newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CEPR();

                newClass.EPR_BN = Convert.ToDecimal(oldClass.EPR_BN);
                newClass.EPR_EPN = Convert.ToDecimal(oldClass.EPR_EPN);
                newClass.EPR_EPT = Convert.ToDecimal(oldClass.EPR_EPT);
                newClass.EPR_PN = Convert.ToDecimal(oldClass.EPR_PN);
                newClass.EPR_PV = Convert.ToDecimal(oldClass.EPR_PV);
                newClass.EPR_MSG = oldClass.EPR_MSG;
                newClass.EPR_MSGL = Convert.ToDecimal(oldClass.EPR_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// FACTORYDEFAULT_BXN is converted first; if it throws, the returned object has no copied
        /// field.
        /// </summary>
        private BrileNo.CFACTORYDEFAULT CopyFACTORYDEFAULTV1ToFACTORYDEFAULTV2(DorbeMex.CFACTORYDEFAULT oldClass, ref bool success)
        {
            BrileNo.CFACTORYDEFAULT newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CFACTORYDEFAULT();

                newClass.FACTORYDEFAULT_BXN = Convert.ToDecimal(oldClass.FACTORYDEFAULT_BXN);
                newClass.FACTORYDEFAULT_MSG = oldClass.FACTORYDEFAULT_MSG;
                newClass.FACTORYDEFAULT_MSGL = Convert.ToDecimal(oldClass.FACTORYDEFAULT_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// GP_EN is converted before the message, so a failure there leaves every other field at
        /// its default.
        /// </summary>
        private BrileNo.CGP CopyGPV1ToGPV2(DorbeMex.CGP oldClass, ref bool success)
        {
            BrileNo.CGP newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CGP();

                newClass.GP_EN = Convert.ToDecimal(oldClass.GP_EN);
                newClass.GP_MSG = oldClass.GP_MSG;
                newClass.GP_MSGL = Convert.ToDecimal(oldClass.GP_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Only GPIOATU_MSGL is converted; the message is copied first and survives a failure in
        /// that conversion.
        /// </summary>
        private BrileNo.CGPIOATU CopyGPIOATUV1ToGPIOATUV2(DorbeMex.CGPIOATU oldClass, ref bool success)
        {
            BrileNo.CGPIOATU newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CGPIOATU();

                newClass.GPIOATU_MSG = oldClass.GPIOATU_MSG;
                newClass.GPIOATU_MSGL = Convert.ToDecimal(oldClass.GPIOATU_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Four numeric fields precede the message; a failure in GPIO_OPN, for example, leaves
        /// GPIO_BXN and GPIO_OPC set and the rest at their defaults.
        /// </summary>
        private BrileNo.CGPIO CopyGPIOV1ToGPIOV2(DorbeMex.CGPIO oldClass, ref bool success)
        {
            BrileNo.CGPIO newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CGPIO();

                newClass.GPIO_BXN = Convert.ToDecimal(oldClass.GPIO_BXN);
                newClass.GPIO_OPC = Convert.ToDecimal(oldClass.GPIO_OPC);
                newClass.GPIO_OPN = Convert.ToDecimal(oldClass.GPIO_OPN);
                newClass.GPIO_OPS = Convert.ToDecimal(oldClass.GPIO_OPS);
                newClass.GPIO_MSG = oldClass.GPIO_MSG;
                newClass.GPIO_MSGL = Convert.ToDecimal(oldClass.GPIO_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Two numeric fields precede the message; a failure in GPIOI_IC leaves only GPIOI_BXN set.
        /// </summary>
        private BrileNo.CGPIOI CopyGPIOIV1ToGPIOIV2(DorbeMex.CGPIOI oldClass, ref bool success)
        {
            BrileNo.CGPIOI newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CGPIOI();

                newClass.GPIOI_BXN = Convert.ToDecimal(oldClass.GPIOI_BXN);
                newClass.GPIOI_IC = Convert.ToDecimal(oldClass.GPIOI_IC);
                newClass.GPIOI_MSG = oldClass.GPIOI_MSG;
                newClass.GPIOI_MSGL = Convert.ToDecimal(oldClass.GPIOI_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// HEARTBEAT_BXN is converted before the message, so the message is copied only if that
        /// conversion succeeds.
        /// </summary>
        private BrileNo.CHEARTBEAT CopyHEARTBEATV1ToHEARTBEATV2(DorbeMex.CHEARTBEAT oldClass, ref bool success)
        {
            BrileNo.CHEARTBEAT newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CHEARTBEAT();

                newClass.HEARTBEAT_BXN = Convert.ToDecimal(oldClass.HEARTBEAT_BXN);
                newClass.HEARTBEAT_MSG = oldClass.HEARTBEAT_MSG;
                newClass.HEARTBEAT_MSGL = Convert.ToDecimal(oldClass.HEARTBEAT_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Plain assignment of the four HEARTBEAT fields; this is the only conversion that reaches
        /// GardeLor for HEARTBEAT.
        /// </summary>
        private GardeLor.CHEARTBEAT CopyHEARTBEATV2ToHEARTBEATV3(BrileNo.CHEARTBEAT oldClass, ref bool success)
        {
            GardeLor.CHEARTBEAT newClass = null;

            success = true;

            try
            {
                newClass = new GardeLor.CHEARTBEAT();

                newClass.HEARTBEAT_BXN = oldClass.HEARTBEAT_BXN;
                newClass.HEARTBEAT_MSG = oldClass.HEARTBEAT_MSG;
                newClass.HEARTBEAT_MSGL = oldClass.HEARTBEAT_MSGL;
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// INTERNALHANDLERPING_TN is converted before the message, so a failure there leaves the
        /// message, MSGL and ID unset.
        /// </summary>
        private BrileNo.CINTERNALHANDLERPING CopyINTERNALHANDLERPINGV1ToINTERNALHANDLERPINGV2(DorbeMex.CINTERNALHANDLERPING oldClass, ref bool success)
        {
            BrileNo.CINTERNALHANDLERPING newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CINTERNALHANDLERPING();

                newClass.INTERNALHANDLERPING_TN = Convert.ToDecimal(oldClass.INTERNALHANDLERPING_TN);
                newClass.INTERNALHANDLERPING_MSG = oldClass.INTERNALHANDLERPING_MSG;
                newClass.INTERNALHANDLERPING_MSGL = Convert.ToDecimal(oldClass.INTERNALHANDLERPING_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Six numeric fields come before the message; a failure at LEVELQUERY_MV leaves the first
        /// four set and LEVELQUERY_NLQ, the message, MSGL and ID at their defaults.
        /// </summary>
        private BrileNo.CLEVELQUERY CopyLEVELQUERYV1ToLEVELQUERYV2(DorbeMex.CLEVELQUERY oldClass, ref bool success)
        {
            BrileNo.CLEVELQUERY newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CLEVELQUERY();

                newClass.LEVELQUERY_BXN = Convert.ToDecimal(oldClass.LEVELQUERY_BXN);
                newClass.LEVELQUERY_EPN = Convert.ToDecimal(oldClass.LEVELQUERY_EPN);
                newClass.LEVELQUERY_EPT = Convert.ToDecimal(oldClass.LEVELQUERY_EPT);
                newClass.LEVELQUERY_MT = Convert.ToDecimal(oldClass.LEVELQUERY_MT);
                newClass.LEVELQUERY_MV = Convert.ToDecimal(oldClass.LEVELQUERY_MV);
                newClass.LEVELQUERY_NLQ = Convert.ToDecimal(oldClass.LEVELQUERY_NLQ);
                newClass.LEVELQUERY_MSG = oldClass.LEVELQUERY_MSG;
                newClass.LEVELQUERY_MSGL = Convert.ToDecimal(oldClass.LEVELQUERY_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Converts LOADSTAT_BXN and LOADSTAT_FT before the message; the shape matches the DELFILE
        /// and DNLOAD copies.
        /// </summary>
        private BrileNo.CLOADSTAT CopyLOADSTATV1ToLOADSTATV2(DorbeMex.CLOADSTAT oldClass, ref bool success)
        {
            BrileNo.CLOADSTAT newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CLOADSTAT();

                newClass.LOADSTAT_BXN = Convert.ToDecimal(oldClass.LOADSTAT_BXN);
                newClass.LOADSTAT_FT = Convert.ToDecimal(oldClass.LOADSTAT_FT);
                newClass.LOADSTAT_MSG = oldClass.LOADSTAT_MSG;
                newClass.LOADSTAT_MSGL = Convert.ToDecimal(oldClass.LOADSTAT_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Mirror of the LOADSTAT upgrade, with the same field order and single-precision
        /// conversions.
        /// </summary>
        private DorbeMex.CLOADSTAT CopyLOADSTATV2ToLOADSTATV1(BrileNo.CLOADSTAT oldClass, ref bool success)
        {
            DorbeMex.CLOADSTAT newClass = null;

            success = true;

            try
            {
                newClass = new DorbeMex.CLOADSTAT();

                newClass.LOADSTAT_BXN = Convert.ToSingle(oldClass.LOADSTAT_BXN);
                newClass.LOADSTAT_FT = Convert.ToSingle(oldClass.LOADSTAT_FT);
                newClass.LOADSTAT_MSG = oldClass.LOADSTAT_MSG;
                newClass.LOADSTAT_MSGL = Convert.ToSingle(oldClass.LOADSTAT_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Only MCCF_MSGL is converted; the message is copied first and survives a failure in that
        /// conversion.
        /// </summary>
        private BrileNo.CMCCF CopyMCCFV1ToMCCFV2(DorbeMex.CMCCF oldClass, ref bool success)
        {
            BrileNo.CMCCF newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CMCCF();

                newClass.MCCF_MSG = oldClass.MCCF_MSG;
                newClass.MCCF_MSGL = Convert.ToDecimal(oldClass.MCCF_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// MFG_BXN is converted before the message, so a failure there leaves every other field at
        /// its default.
        /// </summary>
        private BrileNo.CMFG CopyMFGV1ToMFGV2(DorbeMex.CMFG oldClass, ref bool success)
        {
            BrileNo.CMFG newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CMFG();

                newClass.MFG_BXN = Convert.ToDecimal(oldClass.MFG_BXN);
                newClass.MFG_MSG = oldClass.MFG_MSG;
                newClass.MFG_MSGL = Convert.ToDecimal(oldClass.MFG_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Only MTCF_MSGL is converted; the message is copied before it.
        /// </summary>
        private BrileNo.CMTCF CopyMTCFV1ToMTCFV2(DorbeMex.CMTCF oldClass, ref bool success)
        {
            BrileNo.CMTCF newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CMTCF();

                newClass.MTCF_MSG = oldClass.MTCF_MSG;
                newClass.MTCF_MSGL = Convert.ToDecimal(oldClass.MTCF_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Six numeric fields precede the message; a failure at MTX_EPNO leaves MTX_CPAT, MTX_CPAV
        /// and MTX_EPNI set and everything after at its default.
        /// </summary>
        private BrileNo.CMTX CopyMTXV1ToMTXV2(DorbeMex.CMTX oldClass, ref bool success)
        {
            BrileNo.CMTX newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CMTX();

                newClass.MTX_CPAT = Convert.ToDecimal(oldClass.MTX_CPAT);
                newClass.MTX_CPAV = Convert.ToDecimal(oldClass.MTX_CPAV);
                newClass.MTX_EPNI = Convert.ToDecimal(oldClass.MTX_EPNI);
                newClass.MTX_EPNO = Convert.ToDecimal(oldClass.MTX_EPNO);
                newClass.MTX_EPTI = Convert.ToDecimal(oldClass.MTX_EPTI);
                newClass.MTX_EPTO = Convert.ToDecimal(oldClass.MTX_EPTO);
                newClass.MTX_MSG = oldClass.MTX_MSG;
                newClass.MTX_MSGL = Convert.ToDecimal(oldClass.MTX_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Four numeric fields precede the message; a failure at RAMP_PVG leaves RAMP_EPN and
        /// RAMP_EPT set.
        /// </summary>
        private BrileNo.CRAMP CopyRAMPV1ToRAMPV2(DorbeMex.CRAMP oldClass, ref bool success)
        {
            BrileNo.CRAMP newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CRAMP();

                newClass.RAMP_EPN = Convert.ToDecimal(oldClass.RAMP_EPN);
                newClass.RAMP_EPT = Convert.ToDecimal(oldClass.RAMP_EPT);
                newClass.RAMP_PVG = Convert.ToDecimal(oldClass.RAMP_PVG);
                newClass.RAMP_PVR = Convert.ToDecimal(oldClass.RAMP_PVR);
                newClass.RAMP_MSG = oldClass.RAMP_MSG;
                newClass.RAMP_MSGL = Convert.ToDecimal(oldClass.RAMP_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Same four-numeric-fields-then-message order as the RAMP copy.
        /// </summary>
        private BrileNo.CRAMPINFORMATION CopyRAMPINFORMATIONV1ToRAMPINFORMATIONV2(DorbeMex.CRAMPINFORMATION oldClass, ref bool success)
        {
            BrileNo.CRAMPINFORMATION newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CRAMPINFORMATION();

                newClass.RAMPINFORMATION_EPN = Convert.ToDecimal(oldClass.RAMPINFORMATION_EPN);
                newClass.RAMPINFORMATION_EPT = Convert.ToDecimal(oldClass.RAMPINFORMATION_EPT);
                newClass.RAMPINFORMATION_PVG = Convert.ToDecimal(oldClass.RAMPINFORMATION_PVG);
                newClass.RAMPINFORMATION_PVR = Convert.ToDecimal(oldClass.RAMPINFORMATION_PVR);
                newClass.RAMPINFORMATION_MSG = oldClass.RAMPINFORMATION_MSG;
                newClass.RAMPINFORMATION_MSGL = Convert.ToDecimal(oldClass.RAMPINFORMATION_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// RESET_BXN is converted before the message; a failure there leaves every other field at
        /// its default.
        /// </summary>
        private BrileNo.CRESET CopyRESETV1ToRESETV2(DorbeMex.CRESET oldClass, ref bool success)
        {
            BrileNo.CRESET newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CRESET();

                newClass.RESET_BXN = Convert.ToDecimal(oldClass.RESET_BXN);
                newClass.RESET_MSG = oldClass.RESET_MSG;
                newClass.RESET_MSGL = Convert.ToDecimal(oldClass.RESET_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Mirror of the RESET upgrade; both numeric fields are narrowed through Convert.ToSingle.
        /// </summary>
        private DorbeMex.CRESET CopyRESETV2ToRESETV1(BrileNo.CRESET oldClass, ref bool success)
        {
            DorbeMex.CRESET newClass = null;

            success = true;

            try
            {
                newClass = new DorbeMex.CRESET();

                newClass.RESET_BXN = Convert.ToSingle(oldClass.RESET_BXN);
                newClass.RESET_MSG = oldClass.RESET_MSG;
                newClass.RESET_MSGL = Convert.ToSingle(oldClass.RESET_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// SHUTDOWN_BXN is converted before the message, so the message, MSGL and ID are copied
        /// only if it succeeds.
        /// </summary>
        private BrileNo.CSHUTDOWN CopySHUTDOWNV1ToSHUTDOWNV2(DorbeMex.CSHUTDOWN oldClass, ref bool success)
        {
            BrileNo.CSHUTDOWN newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CSHUTDOWN();

                newClass.SHUTDOWN_BXN = Convert.ToDecimal(oldClass.SHUTDOWN_BXN);
                newClass.SHUTDOWN_MSG = oldClass.SHUTDOWN_MSG;
                newClass.SHUTDOWN_MSGL = Convert.ToDecimal(oldClass.SHUTDOWN_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Converts UPLOAD_BXN and UPLOAD_FT before the message; the same shape as DNLOAD, through
        /// separate methods.
        /// </summary>
        private BrileNo.CUPLOAD CopyUPLOADV1ToUPLOADV2(DorbeMex.CUPLOAD oldClass, ref bool success)
        {
            BrileNo.CUPLOAD newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CUPLOAD();

                newClass.UPLOAD_BXN = Convert.ToDecimal(oldClass.UPLOAD_BXN);
                newClass.UPLOAD_FT = Convert.ToDecimal(oldClass.UPLOAD_FT);
                newClass.UPLOAD_MSG = oldClass.UPLOAD_MSG;
                newClass.UPLOAD_MSGL = Convert.ToDecimal(oldClass.UPLOAD_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Mirror of the UPLOAD upgrade, with each numeric field narrowed to float in the same
        /// order.
        /// </summary>
        private DorbeMex.CUPLOAD CopyUPLOADV2ToUPLOADV1(BrileNo.CUPLOAD oldClass, ref bool success)
        {
            DorbeMex.CUPLOAD newClass = null;

            success = true;

            try
            {
                newClass = new DorbeMex.CUPLOAD();

                newClass.UPLOAD_BXN = Convert.ToSingle(oldClass.UPLOAD_BXN);
                newClass.UPLOAD_FT = Convert.ToSingle(oldClass.UPLOAD_FT);
                newClass.UPLOAD_MSG = oldClass.UPLOAD_MSG;
                newClass.UPLOAD_MSGL = Convert.ToSingle(oldClass.UPLOAD_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Plain assignment of the five UPLOAD fields; no precision changes here.
        /// </summary>
        private GardeLor.CUPLOAD CopyUPLOADV2ToUPLOADV3(BrileNo.CUPLOAD oldClass, ref bool success)
        {
            GardeLor.CUPLOAD newClass = null;

            success = true;

            try
            {
                newClass = new GardeLor.CUPLOAD();

                newClass.UPLOAD_BXN = oldClass.UPLOAD_BXN;
                newClass.UPLOAD_FT = oldClass.UPLOAD_FT;
                newClass.UPLOAD_MSG = oldClass.UPLOAD_MSG;
                newClass.UPLOAD_MSGL = oldClass.UPLOAD_MSGL;
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Three numeric fields precede the message; a failure at VBOXTABLE_DID leaves VBOXTABLE_BL
        /// and VBOXTABLE_BT set.
        /// </summary>
        private BrileNo.CVBOXTABLE CopyVBOXTABLEV1ToVBOXTABLEV2(DorbeMex.CVBOXTABLE oldClass, ref bool success)
        {
            BrileNo.CVBOXTABLE newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CVBOXTABLE();

                newClass.VBOXTABLE_BL = Convert.ToDecimal(oldClass.VBOXTABLE_BL);
                newClass.VBOXTABLE_BT = Convert.ToDecimal(oldClass.VBOXTABLE_BT);
                newClass.VBOXTABLE_DID = Convert.ToDecimal(oldClass.VBOXTABLE_DID);
                newClass.VBOXTABLE_MSG = oldClass.VBOXTABLE_MSG;
                newClass.VBOXTABLE_MSGL = Convert.ToDecimal(oldClass.VBOXTABLE_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// VERSION_BXN, VERSION_DT and VERSION_DTN are converted before the message, so a failure
        /// in any of them leaves the message unset.
        /// </summary>
        private BrileNo.CVERSION CopyVERSIONV1ToVERSIONV2(DorbeMex.CVERSION oldClass, ref bool success)
        {
            BrileNo.CVERSION newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CVERSION();

                newClass.VERSION_BXN = Convert.ToDecimal(oldClass.VERSION_BXN);
                newClass.VERSION_DT = Convert.ToDecimal(oldClass.VERSION_DT);
                newClass.VERSION_DTN = Convert.ToDecimal(oldClass.VERSION_DTN);
                newClass.VERSION_MSG = oldClass.VERSION_MSG;
                newClass.VERSION_MSGL = Convert.ToDecimal(oldClass.VERSION_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// Mirror of the VERSION upgrade; four fields are narrowed to float, each with float's
        /// limit of about seven significant digits.
        /// </summary>
        private DorbeMex.CVERSION CopyVERSIONV2ToVERSIONV1(BrileNo.CVERSION oldClass, ref bool success)
        {
            DorbeMex.CVERSION newClass = null;

            success = true;

            try
            {
                newClass = new DorbeMex.CVERSION();

                newClass.VERSION_BXN = Convert.ToSingle(oldClass.VERSION_BXN);
                newClass.VERSION_DT = Convert.ToSingle(oldClass.VERSION_DT);
                newClass.VERSION_DTN = Convert.ToSingle(oldClass.VERSION_DTN);
                newClass.VERSION_MSG = oldClass.VERSION_MSG;
                newClass.VERSION_MSGL = Convert.ToSingle(oldClass.VERSION_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        /// <summary>
        /// WAIT_DLY is converted first; if it throws, the returned CWAIT has no copied field, and
        /// the wrapper still stores it with success false.
        /// </summary>
        private BrileNo.CWAIT CopyWAITV1ToWAITV2(DorbeMex.CWAIT oldClass, ref bool success)
        {
            BrileNo.CWAIT newClass = null;

            success = true;

            try
            {
                newClass = new BrileNo.CWAIT();

                newClass.WAIT_DLY = Convert.ToDecimal(oldClass.WAIT_DLY);
                newClass.WAIT_MSG = oldClass.WAIT_MSG;
                newClass.WAIT_MSGL = Convert.ToDecimal(oldClass.WAIT_MSGL);
                newClass.ID = oldClass.ID;
            }
            catch
            {
                success = false;
            }

            return newClass;
        }

        #endregion
    }
}
