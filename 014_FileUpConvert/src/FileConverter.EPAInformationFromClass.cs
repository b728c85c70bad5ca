/*
 * Identifies a command object from the DorbeMex (V1), BrileNo (V2) or GardeLor (V3) command
 * classes by a chain of type tests. It then reads the packet version and payload type from that
 * object's packet data, and hands back a new, empty command object of a matching class, all
 * through ref parameters. Tests run in a fixed order and the first match returns at once. Input
 * that matches no test, including null, leaves all three ref values as the caller passed them.
 * BrileNo and GardeLor inputs always get a new object from their own namespace. DorbeMex inputs
 * get a BrileNo object up to CHEARTBEATCmd and a DorbeMex object from CINTERNALHANDLERPINGCmd
 * onward.
 */
using C1Packet = RmrProtocol.C1Packet;
using DorbeMex;
using BrileNo;
using GardeLor;

namespace FileUpConvert
{
    public partial class FileConverter
    {
        /// <summary>
        /// Results go out through three ref parameters, so C# requires the caller's variables to be
        /// assigned before the call; those values survive untouched when nothing matches. For
        /// example, passing a BrileNo.CBOXCmd whose header holds PacketVersion 2 sets version to 2,
        /// newCommand to a new BrileNo.CBOXCmd and payloadType to the cast of its payload header
        /// field. The method never inspects newCommand's old value; it only replaces it on a match.
        /// </summary>
        private void GetEPAInformationFromClass(object oldCommand, ref int version, ref object newCommand, ref GardeLor.Constants.EPayloadType payloadType)
        {
            // All three locals have the same aliased C1Packet.SPacket type, so every namespace's
            // GetPacketData result lands in the same shape. The separate names only show which
            // family a branch handled. Each is assigned just before use, inside the branch that
            // matched.
            C1Packet.SPacket epackletv1;
            C1Packet.SPacket epackletv2;
            // The V3 local is written only in the GardeLor branches, just as the V1 and V2 locals
            // are written only in their own families' branches.
            C1Packet.SPacket epackletv3;

            #region CADVCMDTUCmd
            // The C# is operator is false for null, so a null oldCommand passes every test in this
            // chain and the method ends without writing to any ref parameter.
            if (oldCommand is DorbeMex.CADVCMDTUCmd)
            {
                // The as cast here cannot yield null, because the is test above has just succeeded
                // on the same reference; the same holds for every as-after-is pair below.
                epackletv1 = (oldCommand as DorbeMex.CADVCMDTUCmd).GetPacketData();
                // The version comes from the packet header itself, not from the namespace the
                // class belongs to. A DorbeMex object whose header carried some other number would
                // report that number.
                version = epackletv1.Header.PacketVersion;
                // A DorbeMex input in this group is paired with a BrileNo class, not a DorbeMex
                // one. The new object comes from its parameterless constructor, and nothing from
                // oldCommand is handed to it here.
                newCommand = new BrileNo.CADVCMDTUCmd();
                // The raw header field is cast straight to the GardeLor enum whatever family the
                // packet came from. C# enum casts do no range check, so a value with no named
                // member still passes through unchanged.
                payloadType = (GardeLor.Constants.EPayloadType)epackletv1.Payload.Header.PayloadType;
                // Returning here stops the later tests from running. Without it, a second matching
                // test further down could overwrite all three outputs.
                return;
            }
            // This test is reached only when oldCommand is not a DorbeMex.CADVCMDTUCmd. Because is
            // also matches subclasses, the order of the three tests decides which branch handles
            // an object that fits more than one.
            if (oldCommand is BrileNo.CADVCMDTUCmd)
            {
                epackletv2 = (oldCommand as BrileNo.CADVCMDTUCmd).GetPacketData();
                version = epackletv2.Header.PacketVersion;
                // A BrileNo input gets a fresh object of its own BrileNo class. This is the same
                // class the DorbeMex branch above produces.
                newCommand = new BrileNo.CADVCMDTUCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv2.Payload.Header.PayloadType;
                return;
            }
            // The GardeLor form is tested last in each group. Its packet data still goes into the
            // shared C1Packet.SPacket type.
            if (oldCommand is GardeLor.CADVCMDTUCmd)
            {
                epackletv3 = (oldCommand as GardeLor.CADVCMDTUCmd).GetPacketData();
                version = epackletv3.Header.PacketVersion;
                // A GardeLor input stays in GardeLor, so this is the only branch in the group that
                // hands back a V3 object.
                newCommand = new GardeLor.CADVCMDTUCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv3.Payload.Header.PayloadType;
                return;
            }
            #endregion
            #region CAUTHENTICATIONCmd
            // Authentication commands follow the same three-step read used for the group above:
            // header version, new object, payload type.
            if (oldCommand is DorbeMex.CAUTHENTICATIONCmd)
            {
                epackletv1 = (oldCommand as DorbeMex.CAUTHENTICATIONCmd).GetPacketData();
                version = epackletv1.Header.PacketVersion;
                // As in the first group, the DorbeMex authentication command is paired with the
                // BrileNo class.
                newCommand = new BrileNo.CAUTHENTICATIONCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv1.Payload.Header.PayloadType;
                return;
            }
            // Reached only after the DorbeMex authentication test has failed. The outputs are then
            // filled from the BrileNo object's own packet data.
            if (oldCommand is BrileNo.CAUTHENTICATIONCmd)
            {
                epackletv2 = (oldCommand as BrileNo.CAUTHENTICATIONCmd).GetPacketData();
                version = epackletv2.Header.PacketVersion;
                newCommand = new BrileNo.CAUTHENTICATIONCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv2.Payload.Header.PayloadType;
                return;
            }
            // A GardeLor authentication command is matched here. It yields a GardeLor object and
            // the payload type from its own header.
            if (oldCommand is GardeLor.CAUTHENTICATIONCmd)
            {
                epackletv3 = (oldCommand as GardeLor.CAUTHENTICATIONCmd).GetPacketData();
                version = epackletv3.Header.PacketVersion;
                newCommand = new GardeLor.CAUTHENTICATIONCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv3.Payload.Header.PayloadType;
                return;
            }
            #endregion
            #region CBCEPCmd
            // Tracing a DorbeMex.CBCEPCmd: GetPacketData fills epackletv1, version takes its
            // header's PacketVersion, a BrileNo.CBCEPCmd is created, and the payload type is cast
            // from its payload header.
            if (oldCommand is DorbeMex.CBCEPCmd)
            {
                epackletv1 = (oldCommand as DorbeMex.CBCEPCmd).GetPacketData();
                version = epackletv1.Header.PacketVersion;
                // The BrileNo target is used for a V1 input here as well, so a caller cannot tell
                // from newCommand's class alone whether the input was V1 or V2.
                newCommand = new BrileNo.CBCEPCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv1.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is BrileNo.CBCEPCmd)
            {
                epackletv2 = (oldCommand as BrileNo.CBCEPCmd).GetPacketData();
                version = epackletv2.Header.PacketVersion;
                newCommand = new BrileNo.CBCEPCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv2.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is GardeLor.CBCEPCmd)
            {
                // The GardeLor read uses the same field path, Payload.Header.PayloadType, as the
                // two older forms.
                epackletv3 = (oldCommand as GardeLor.CBCEPCmd).GetPacketData();
                version = epackletv3.Header.PacketVersion;
                newCommand = new GardeLor.CBCEPCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv3.Payload.Header.PayloadType;
                return;
            }
            #endregion
            #region CBOXCmd
            // Box commands are handled like every group before them. Only the exact class decides
            // the branch, not any field value in the packet.
            if (oldCommand is DorbeMex.CBOXCmd)
            {
                // GetPacketData is called once per matching branch. Nothing in this method caches
                // its result or reuses it across calls.
                epackletv1 = (oldCommand as DorbeMex.CBOXCmd).GetPacketData();
                version = epackletv1.Header.PacketVersion;
                newCommand = new BrileNo.CBOXCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv1.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is BrileNo.CBOXCmd)
            {
                epackletv2 = (oldCommand as BrileNo.CBOXCmd).GetPacketData();
                version = epackletv2.Header.PacketVersion;
                // Like the other V2 branches, this creates a BrileNo.CBOXCmd for a BrileNo input.
                newCommand = new BrileNo.CBOXCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv2.Payload.Header.PayloadType;
                return;
            }
            // A GardeLor.CBOXCmd falls through the two earlier tests and is caught here, producing
            // a GardeLor object.
            if (oldCommand is GardeLor.CBOXCmd)
            {
                epackletv3 = (oldCommand as GardeLor.CBOXCmd).GetPacketData();
                version = epackletv3.Header.PacketVersion;
                newCommand = new GardeLor.CBOXCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv3.Payload.Header.PayloadType;
                return;
            }
            #endregion
            #region CBXCFCmd
            // Each group's tests depend only on the class of oldCommand, so the relative order of
            // groups matters only for an object whose class could match tests in two groups.
            if (oldCommand is DorbeMex.CBXCFCmd)
            {
                epackletv1 = (oldCommand as DorbeMex.CBXCFCmd).GetPacketData();
                version = epackletv1.Header.PacketVersion;
                // A V1 CBXCFCmd input yields a BrileNo.CBXCFCmd.
                newCommand = new BrileNo.CBXCFCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv1.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is BrileNo.CBXCFCmd)
            {
                epackletv2 = (oldCommand as BrileNo.CBXCFCmd).GetPacketData();
                version = epackletv2.Header.PacketVersion;
                newCommand = new BrileNo.CBXCFCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv2.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is GardeLor.CBXCFCmd)
            {
                epackletv3 = (oldCommand as GardeLor.CBXCFCmd).GetPacketData();
                version = epackletv3.Header.PacketVersion;
                newCommand = new GardeLor.CBXCFCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv3.Payload.Header.PayloadType;
                return;
            }
            #endregion
            #region CCLRMATRIXCmd
            // Colour-matrix commands keep the same three-way split. The payload type is still read
            // from the packet rather than fixed per class.
            if (oldCommand is DorbeMex.CCLRMATRIXCmd)
            {
                epackletv1 = (oldCommand as DorbeMex.CCLRMATRIXCmd).GetPacketData();
                version = epackletv1.Header.PacketVersion;
                // The DorbeMex form maps to the BrileNo class here too.
                newCommand = new BrileNo.CCLRMATRIXCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv1.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is BrileNo.CCLRMATRIXCmd)
            {
                epackletv2 = (oldCommand as BrileNo.CCLRMATRIXCmd).GetPacketData();
                version = epackletv2.Header.PacketVersion;
                newCommand = new BrileNo.CCLRMATRIXCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv2.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is GardeLor.CCLRMATRIXCmd)
            {
                // For a GardeLor.CCLRMATRIXCmd whose header holds PacketVersion 3, version becomes
                // 3 and newCommand a new GardeLor.CCLRMATRIXCmd.
                epackletv3 = (oldCommand as GardeLor.CCLRMATRIXCmd).GetPacketData();
                version = epackletv3.Header.PacketVersion;
                newCommand = new GardeLor.CCLRMATRIXCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv3.Payload.Header.PayloadType;
                return;
            }
            #endregion
            #region CDEFAULTCMDCmd
            // The default-command group is an ordinary class test like the others. It is not a
            // catch-all for input that matches nothing; such input simply leaves the method with
            // no outputs changed.
            if (oldCommand is DorbeMex.CDEFAULTCMDCmd)
            {
                epackletv1 = (oldCommand as DorbeMex.CDEFAULTCMDCmd).GetPacketData();
                version = epackletv1.Header.PacketVersion;
                // A V1 default command is paired with the BrileNo class.
                newCommand = new BrileNo.CDEFAULTCMDCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv1.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is BrileNo.CDEFAULTCMDCmd)
            {
                epackletv2 = (oldCommand as BrileNo.CDEFAULTCMDCmd).GetPacketData();
                version = epackletv2.Header.PacketVersion;
                newCommand = new BrileNo.CDEFAULTCMDCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv2.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is GardeLor.CDEFAULTCMDCmd)
            {
                // The GardeLor form of the default command returns a GardeLor object.
                epackletv3 = (oldCommand as GardeLor.CDEFAULTCMDCmd).GetPacketData();
                version = epackletv3.Header.PacketVersion;
                newCommand = new GardeLor.CDEFAULTCMDCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv3.Payload.Header.PayloadType;
                return;
            }
            #endregion
            #region CDELFILECmd
            // File-delete commands follow the same read order. The version is written before
            // newCommand, but all three outputs are set before the branch returns.
            if (oldCommand is DorbeMex.CDELFILECmd)
            {
                epackletv1 = (oldCommand as DorbeMex.CDELFILECmd).GetPacketData();
                version = epackletv1.Header.PacketVersion;
                // The DorbeMex form of this command again yields a BrileNo object.
                newCommand = new BrileNo.CDELFILECmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv1.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is BrileNo.CDELFILECmd)
            {
                epackletv2 = (oldCommand as BrileNo.CDELFILECmd).GetPacketData();
                version = epackletv2.Header.PacketVersion;
                newCommand = new BrileNo.CDELFILECmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv2.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is GardeLor.CDELFILECmd)
            {
                // Only the header version and payload type are taken from the GardeLor packet
                // here; the rest of its data is left for other code.
                epackletv3 = (oldCommand as GardeLor.CDELFILECmd).GetPacketData();
                version = epackletv3.Header.PacketVersion;
                newCommand = new GardeLor.CDELFILECmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv3.Payload.Header.PayloadType;
                return;
            }
            #endregion
            #region CDISCOVERYCmd
            // Discovery commands are tested in the same DorbeMex, BrileNo, GardeLor order as every
            // other group.
            if (oldCommand is DorbeMex.CDISCOVERYCmd)
            {
                epackletv1 = (oldCommand as DorbeMex.CDISCOVERYCmd).GetPacketData();
                version = epackletv1.Header.PacketVersion;
                // The V1 discovery command maps to the BrileNo class.
                newCommand = new BrileNo.CDISCOVERYCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv1.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is BrileNo.CDISCOVERYCmd)
            {
                epackletv2 = (oldCommand as BrileNo.CDISCOVERYCmd).GetPacketData();
                version = epackletv2.Header.PacketVersion;
                newCommand = new BrileNo.CDISCOVERYCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv2.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is GardeLor.CDISCOVERYCmd)
            {
                // A GardeLor discovery command yields a GardeLor object and its own header values.
                epackletv3 = (oldCommand as GardeLor.CDISCOVERYCmd).GetPacketData();
                version = epackletv3.Header.PacketVersion;
                newCommand = new GardeLor.CDISCOVERYCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv3.Payload.Header.PayloadType;
                return;
            }
            #endregion
            #region CDNLOADCmd
            // Download commands use the same branch shape. The packet's version field is copied as
            // is, with no check against a known range.
            if (oldCommand is DorbeMex.CDNLOADCmd)
            {
                epackletv1 = (oldCommand as DorbeMex.CDNLOADCmd).GetPacketData();
                version = epackletv1.Header.PacketVersion;
                // The DorbeMex download command is paired with BrileNo.CDNLOADCmd.
                newCommand = new BrileNo.CDNLOADCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv1.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is BrileNo.CDNLOADCmd)
            {
                epackletv2 = (oldCommand as BrileNo.CDNLOADCmd).GetPacketData();
                version = epackletv2.Header.PacketVersion;
                newCommand = new BrileNo.CDNLOADCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv2.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is GardeLor.CDNLOADCmd)
            {
                // The GardeLor download form yields a GardeLor.CDNLOADCmd.
                epackletv3 = (oldCommand as GardeLor.CDNLOADCmd).GetPacketData();
                version = epackletv3.Header.PacketVersion;
                newCommand = new GardeLor.CDNLOADCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv3.Payload.Header.PayloadType;
                return;
            }
            #endregion
            #region CEPCFCmd
            // The V1, V2 and V3 forms of CEPCFCmd are each tested, as for the earlier commands.
            if (oldCommand is DorbeMex.CEPCFCmd)
            {
                // Only the V1 local is filled in this branch; the V2 and V3 locals stay unassigned
                // when a DorbeMex.CEPCFCmd is handled.
                epackletv1 = (oldCommand as DorbeMex.CEPCFCmd).GetPacketData();
                version = epackletv1.Header.PacketVersion;
                // The V1 CEPCFCmd is paired with a V2 object, like the earlier commands.
                newCommand = new BrileNo.CEPCFCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv1.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is BrileNo.CEPCFCmd)
            {
                // A BrileNo.CEPCFCmd reads its header through the same SPacket fields as the
                // DorbeMex form above.
                epackletv2 = (oldCommand as BrileNo.CEPCFCmd).GetPacketData();
                version = epackletv2.Header.PacketVersion;
                newCommand = new BrileNo.CEPCFCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv2.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is GardeLor.CEPCFCmd)
            {
                epackletv3 = (oldCommand as GardeLor.CEPCFCmd).GetPacketData();
                version = epackletv3.Header.PacketVersion;
                // The GardeLor form of CEPCFCmd produces a GardeLor.CEPCFCmd.
                newCommand = new GardeLor.CEPCFCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv3.Payload.Header.PayloadType;
                return;
            }
            #endregion
            #region CEPCmd
            // CEPCmd has its own three tests, separate from CEPCFCmd and CEPRCmd. Only the exact
            // class or a subclass of the named class matches each test.
            if (oldCommand is DorbeMex.CEPCmd)
            {
                epackletv1 = (oldCommand as DorbeMex.CEPCmd).GetPacketData();
                version = epackletv1.Header.PacketVersion;
                // A V1 CEPCmd input yields a BrileNo.CEPCmd.
                newCommand = new BrileNo.CEPCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv1.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is BrileNo.CEPCmd)
            {
                epackletv2 = (oldCommand as BrileNo.CEPCmd).GetPacketData();
                version = epackletv2.Header.PacketVersion;
                newCommand = new BrileNo.CEPCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv2.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is GardeLor.CEPCmd)
            {
                // The GardeLor CEPCmd branch fills version and payload type from epackletv3.
                epackletv3 = (oldCommand as GardeLor.CEPCmd).GetPacketData();
                version = epackletv3.Header.PacketVersion;
                newCommand = new GardeLor.CEPCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv3.Payload.Header.PayloadType;
                return;
            }
            #endregion
            #region CEPRCmd
            // CEPR commands repeat the same pattern. Each of the three tests sets all three
            // outputs before returning.
            if (oldCommand is DorbeMex.CEPRCmd)
            {
                epackletv1 = (oldCommand as DorbeMex.CEPRCmd).GetPacketData();
                version = epackletv1.Header.PacketVersion;
                // The DorbeMex CEPRCmd maps to the BrileNo class.
                newCommand = new BrileNo.CEPRCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv1.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is BrileNo.CEPRCmd)
            {
                epackletv2 = (oldCommand as BrileNo.CEPRCmd).GetPacketData();
                version = epackletv2.Header.PacketVersion;
                newCommand = new BrileNo.CEPRCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv2.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is GardeLor.CEPRCmd)
            {
                // A GardeLor.CEPRCmd is handled here and gets a GardeLor object.
                epackletv3 = (oldCommand as GardeLor.CEPRCmd).GetPacketData();
                version = epackletv3.Header.PacketVersion;
                newCommand = new GardeLor.CEPRCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv3.Payload.Header.PayloadType;
                return;
            }
            #endregion
            #region CFACTORYDEFAULTCmd
            // Factory-default commands are matched by class like the rest; the method only gathers
            // information and sends nothing to any device.
            if (oldCommand is DorbeMex.CFACTORYDEFAULTCmd)
            {
                epackletv1 = (oldCommand as DorbeMex.CFACTORYDEFAULTCmd).GetPacketData();
                version = epackletv1.Header.PacketVersion;
                // The V1 factory-default command is paired with a BrileNo object.
                newCommand = new BrileNo.CFACTORYDEFAULTCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv1.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is BrileNo.CFACTORYDEFAULTCmd)
            {
                epackletv2 = (oldCommand as BrileNo.CFACTORYDEFAULTCmd).GetPacketData();
                version = epackletv2.Header.PacketVersion;
                newCommand = new BrileNo.CFACTORYDEFAULTCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv2.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is GardeLor.CFACTORYDEFAULTCmd)
            {
                // The GardeLor factory-default command stays in GardeLor.
                epackletv3 = (oldCommand as GardeLor.CFACTORYDEFAULTCmd).GetPacketData();
                version = epackletv3.Header.PacketVersion;
                newCommand = new GardeLor.CFACTORYDEFAULTCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv3.Payload.Header.PayloadType;
                return;
            }
            #endregion
            #region CGPCmd
            // CGPCmd is a distinct class from the three CGPIO command classes that follow, so each
            // has its own set of tests.
            if (oldCommand is DorbeMex.CGPCmd)
            {
                epackletv1 = (oldCommand as DorbeMex.CGPCmd).GetPacketData();
                version = epackletv1.Header.PacketVersion;
                // The DorbeMex CGPCmd maps to BrileNo.CGPCmd.
                newCommand = new BrileNo.CGPCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv1.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is BrileNo.CGPCmd)
            {
                epackletv2 = (oldCommand as BrileNo.CGPCmd).GetPacketData();
                version = epackletv2.Header.PacketVersion;
                newCommand = new BrileNo.CGPCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv2.Payload.Header.PayloadType;
                return;
            }
            // A GardeLor.CGPCmd yields a GardeLor object with its own header values.
            if (oldCommand is GardeLor.CGPCmd)
            {
                epackletv3 = (oldCommand as GardeLor.CGPCmd).GetPacketData();
                version = epackletv3.Header.PacketVersion;
                newCommand = new GardeLor.CGPCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv3.Payload.Header.PayloadType;
                return;
            }
            #endregion
            #region CGPIOATUCmd
            // CGPIOATUCmd is tested before CGPIOCmd and CGPIOICmd. That order matters only if
            // these classes derive from one another.
            if (oldCommand is DorbeMex.CGPIOATUCmd)
            {
                epackletv1 = (oldCommand as DorbeMex.CGPIOATUCmd).GetPacketData();
                version = epackletv1.Header.PacketVersion;
                // The V1 form of this command gets a BrileNo object.
                newCommand = new BrileNo.CGPIOATUCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv1.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is BrileNo.CGPIOATUCmd)
            {
                epackletv2 = (oldCommand as BrileNo.CGPIOATUCmd).GetPacketData();
                version = epackletv2.Header.PacketVersion;
                newCommand = new BrileNo.CGPIOATUCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv2.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is GardeLor.CGPIOATUCmd)
            {
                epackletv3 = (oldCommand as GardeLor.CGPIOATUCmd).GetPacketData();
                version = epackletv3.Header.PacketVersion;
                newCommand = new GardeLor.CGPIOATUCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv3.Payload.Header.PayloadType;
                return;
            }
            #endregion
            #region CGPIOCmd
            // The CGPIOCmd group repeats the read: header version, new object, then payload type
            // cast to the GardeLor enum.
            if (oldCommand is DorbeMex.CGPIOCmd)
            {
                epackletv1 = (oldCommand as DorbeMex.CGPIOCmd).GetPacketData();
                version = epackletv1.Header.PacketVersion;
                // DorbeMex CGPIOCmd maps to BrileNo.CGPIOCmd.
                newCommand = new BrileNo.CGPIOCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv1.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is BrileNo.CGPIOCmd)
            {
                epackletv2 = (oldCommand as BrileNo.CGPIOCmd).GetPacketData();
                version = epackletv2.Header.PacketVersion;
                newCommand = new BrileNo.CGPIOCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv2.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is GardeLor.CGPIOCmd)
            {
                epackletv3 = (oldCommand as GardeLor.CGPIOCmd).GetPacketData();
                version = epackletv3.Header.PacketVersion;
                newCommand = new GardeLor.CGPIOCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv3.Payload.Header.PayloadType;
                return;
            }
            #endregion
            #region CGPIOICmd
            // CGPIOICmd is the third GPIO-style group, with the same three tests.
            if (oldCommand is DorbeMex.CGPIOICmd)
            {
                epackletv1 = (oldCommand as DorbeMex.CGPIOICmd).GetPacketData();
                version = epackletv1.Header.PacketVersion;
                // The V1 CGPIOICmd input yields a BrileNo object.
                newCommand = new BrileNo.CGPIOICmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv1.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is BrileNo.CGPIOICmd)
            {
                epackletv2 = (oldCommand as BrileNo.CGPIOICmd).GetPacketData();
                version = epackletv2.Header.PacketVersion;
                newCommand = new BrileNo.CGPIOICmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv2.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is GardeLor.CGPIOICmd)
            {
                epackletv3 = (oldCommand as GardeLor.CGPIOICmd).GetPacketData();
                version = epackletv3.Header.PacketVersion;
                newCommand = new GardeLor.CGPIOICmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv3.Payload.Header.PayloadType;
                return;
            }
            #endregion
            #region CHEARTBEATCmd
            // Heartbeat commands are the last group in which a DorbeMex input is paired with a
            // BrileNo class.
            if (oldCommand is DorbeMex.CHEARTBEATCmd)
            {
                epackletv1 = (oldCommand as DorbeMex.CHEARTBEATCmd).GetPacketData();
                version = epackletv1.Header.PacketVersion;
                // This is the final DorbeMex-to-BrileNo pairing in the chain; from the next group
                // on, DorbeMex inputs get DorbeMex objects.
                newCommand = new BrileNo.CHEARTBEATCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv1.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is BrileNo.CHEARTBEATCmd)
            {
                epackletv2 = (oldCommand as BrileNo.CHEARTBEATCmd).GetPacketData();
                version = epackletv2.Header.PacketVersion;
                newCommand = new BrileNo.CHEARTBEATCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv2.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is GardeLor.CHEARTBEATCmd)
            {
                epackletv3 = (oldCommand as GardeLor.CHEARTBEATCmd).GetPacketData();
                version = epackletv3.Header.PacketVersion;
                newCommand = new GardeLor.CHEARTBEATCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv3.Payload.Header.PayloadType;
                return;
            }
            #endregion
            #region CINTERNALHANDLERPINGCmd
            // From this group to the end, a DorbeMex input is paired with a new object of the same
            // DorbeMex class. A caller that checks newCommand's class will see a V1 type for these
            // commands.
            if (oldCommand is DorbeMex.CINTERNALHANDLERPINGCmd)
            {
                epackletv1 = (oldCommand as DorbeMex.CINTERNALHANDLERPINGCmd).GetPacketData();
                version = epackletv1.Header.PacketVersion;
                // A DorbeMex object is created here, unlike the BrileNo objects made for V1 inputs
                // in the groups above.
                newCommand = new DorbeMex.CINTERNALHANDLERPINGCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv1.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is BrileNo.CINTERNALHANDLERPINGCmd)
            {
                epackletv2 = (oldCommand as BrileNo.CINTERNALHANDLERPINGCmd).GetPacketData();
                version = epackletv2.Header.PacketVersion;
                // The BrileNo form still maps to BrileNo, the same as in every earlier group.
                newCommand = new BrileNo.CINTERNALHANDLERPINGCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv2.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is GardeLor.CINTERNALHANDLERPINGCmd)
            {
                epackletv3 = (oldCommand as GardeLor.CINTERNALHANDLERPINGCmd).GetPacketData();
                version = epackletv3.Header.PacketVersion;
                newCommand = new GardeLor.CINTERNALHANDLERPINGCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv3.Payload.Header.PayloadType;
                return;
            }
            #endregion
            #region CLEVELQUERYCmd
            // Level-query commands follow the same-namespace pairing for all three forms.
            if (oldCommand is DorbeMex.CLEVELQUERYCmd)
            {
                epackletv1 = (oldCommand as DorbeMex.CLEVELQUERYCmd).GetPacketData();
                version = epackletv1.Header.PacketVersion;
                // A V1 level query yields a DorbeMex.CLEVELQUERYCmd.
                newCommand = new DorbeMex.CLEVELQUERYCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv1.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is BrileNo.CLEVELQUERYCmd)
            {
                epackletv2 = (oldCommand as BrileNo.CLEVELQUERYCmd).GetPacketData();
                version = epackletv2.Header.PacketVersion;
                newCommand = new BrileNo.CLEVELQUERYCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv2.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is GardeLor.CLEVELQUERYCmd)
            {
                epackletv3 = (oldCommand as GardeLor.CLEVELQUERYCmd).GetPacketData();
                version = epackletv3.Header.PacketVersion;
                newCommand = new GardeLor.CLEVELQUERYCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv3.Payload.Header.PayloadType;
                return;
            }
            #endregion
            #region CLOADSTATCmd
            // Load-status commands keep each input in its own namespace.
            if (oldCommand is DorbeMex.CLOADSTATCmd)
            {
                epackletv1 = (oldCommand as DorbeMex.CLOADSTATCmd).GetPacketData();
                version = epackletv1.Header.PacketVersion;
                // The DorbeMex form creates a DorbeMex.CLOADSTATCmd.
                newCommand = new DorbeMex.CLOADSTATCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv1.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is BrileNo.CLOADSTATCmd)
            {
                epackletv2 = (oldCommand as BrileNo.CLOADSTATCmd).GetPacketData();
                version = epackletv2.Header.PacketVersion;
                newCommand = new BrileNo.CLOADSTATCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv2.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is GardeLor.CLOADSTATCmd)
            {
                epackletv3 = (oldCommand as GardeLor.CLOADSTATCmd).GetPacketData();
                version = epackletv3.Header.PacketVersion;
                newCommand = new GardeLor.CLOADSTATCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv3.Payload.Header.PayloadType;
                return;
            }
            #endregion
            #region CMCCFCmd
            // CMCCFCmd inputs are matched by class, with the version taken from each packet's
            // header as before.
            if (oldCommand is DorbeMex.CMCCFCmd)
            {
                epackletv1 = (oldCommand as DorbeMex.CMCCFCmd).GetPacketData();
                version = epackletv1.Header.PacketVersion;
                // A V1 CMCCFCmd yields a DorbeMex object of the same class.
                newCommand = new DorbeMex.CMCCFCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv1.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is BrileNo.CMCCFCmd)
            {
                epackletv2 = (oldCommand as BrileNo.CMCCFCmd).GetPacketData();
                version = epackletv2.Header.PacketVersion;
                newCommand = new BrileNo.CMCCFCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv2.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is GardeLor.CMCCFCmd)
            {
                epackletv3 = (oldCommand as GardeLor.CMCCFCmd).GetPacketData();
                version = epackletv3.Header.PacketVersion;
                newCommand = new GardeLor.CMCCFCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv3.Payload.Header.PayloadType;
                return;
            }
            #endregion
            #region CMFGCmd
            // CMFGCmd inputs use the same three tests. The payload type is cast from the packet
            // even for the DorbeMex form.
            if (oldCommand is DorbeMex.CMFGCmd)
            {
                epackletv1 = (oldCommand as DorbeMex.CMFGCmd).GetPacketData();
                version = epackletv1.Header.PacketVersion;
                // The DorbeMex CMFGCmd maps to a new DorbeMex.CMFGCmd.
                newCommand = new DorbeMex.CMFGCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv1.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is BrileNo.CMFGCmd)
            {
                epackletv2 = (oldCommand as BrileNo.CMFGCmd).GetPacketData();
                version = epackletv2.Header.PacketVersion;
                newCommand = new BrileNo.CMFGCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv2.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is GardeLor.CMFGCmd)
            {
                epackletv3 = (oldCommand as GardeLor.CMFGCmd).GetPacketData();
                version = epackletv3.Header.PacketVersion;
                newCommand = new GardeLor.CMFGCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv3.Payload.Header.PayloadType;
                return;
            }
            #endregion
            #region CMTCFCmd
            // CMTCFCmd keeps the same-namespace pairing for all three forms.
            if (oldCommand is DorbeMex.CMTCFCmd)
            {
                epackletv1 = (oldCommand as DorbeMex.CMTCFCmd).GetPacketData();
                version = epackletv1.Header.PacketVersion;
                // The V1 input gets a DorbeMex.CMTCFCmd.
                newCommand = new DorbeMex.CMTCFCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv1.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is BrileNo.CMTCFCmd)
            {
                epackletv2 = (oldCommand as BrileNo.CMTCFCmd).GetPacketData();
                version = epackletv2.Header.PacketVersion;
                newCommand = new BrileNo.CMTCFCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv2.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is GardeLor.CMTCFCmd)
            {
                epackletv3 = (oldCommand as GardeLor.CMTCFCmd).GetPacketData();
                version = epackletv3.Header.PacketVersion;
                newCommand = new GardeLor.CMTCFCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv3.Payload.Header.PayloadType;
                return;
            }
            #endregion
            #region CMTXCmd
            // CMTXCmd is handled the same way. Each branch writes all three outputs, so no partial
            // result is left after a match.
            if (oldCommand is DorbeMex.CMTXCmd)
            {
                epackletv1 = (oldCommand as DorbeMex.CMTXCmd).GetPacketData();
                version = epackletv1.Header.PacketVersion;
                // A DorbeMex CMTXCmd yields a DorbeMex object.
                newCommand = new DorbeMex.CMTXCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv1.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is BrileNo.CMTXCmd)
            {
                epackletv2 = (oldCommand as BrileNo.CMTXCmd).GetPacketData();
                version = epackletv2.Header.PacketVersion;
                newCommand = new BrileNo.CMTXCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv2.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is GardeLor.CMTXCmd)
            {
                epackletv3 = (oldCommand as GardeLor.CMTXCmd).GetPacketData();
                version = epackletv3.Header.PacketVersion;
                newCommand = new GardeLor.CMTXCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv3.Payload.Header.PayloadType;
                return;
            }
            #endregion
            #region CRAMPCmd
            // CRAMPCmd and CRAMPINFORMATIONCmd are separate classes, each with its own three
            // tests.
            if (oldCommand is DorbeMex.CRAMPCmd)
            {
                epackletv1 = (oldCommand as DorbeMex.CRAMPCmd).GetPacketData();
                version = epackletv1.Header.PacketVersion;
                // The V1 CRAMPCmd maps to DorbeMex.CRAMPCmd.
                newCommand = new DorbeMex.CRAMPCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv1.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is BrileNo.CRAMPCmd)
            {
                epackletv2 = (oldCommand as BrileNo.CRAMPCmd).GetPacketData();
                version = epackletv2.Header.PacketVersion;
                newCommand = new BrileNo.CRAMPCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv2.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is GardeLor.CRAMPCmd)
            {
                epackletv3 = (oldCommand as GardeLor.CRAMPCmd).GetPacketData();
                version = epackletv3.Header.PacketVersion;
                newCommand = new GardeLor.CRAMPCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv3.Payload.Header.PayloadType;
                return;
            }
            #endregion
            #region CRAMPINFORMATIONCmd
            // Ramp-information commands keep each form in its own namespace.
            if (oldCommand is DorbeMex.CRAMPINFORMATIONCmd)
            {
                epackletv1 = (oldCommand as DorbeMex.CRAMPINFORMATIONCmd).GetPacketData();
                version = epackletv1.Header.PacketVersion;
                // A DorbeMex input creates a DorbeMex.CRAMPINFORMATIONCmd.
                newCommand = new DorbeMex.CRAMPINFORMATIONCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv1.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is BrileNo.CRAMPINFORMATIONCmd)
            {
                epackletv2 = (oldCommand as BrileNo.CRAMPINFORMATIONCmd).GetPacketData();
                version = epackletv2.Header.PacketVersion;
                newCommand = new BrileNo.CRAMPINFORMATIONCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv2.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is GardeLor.CRAMPINFORMATIONCmd)
            {
                epackletv3 = (oldCommand as GardeLor.CRAMPINFORMATIONCmd).GetPacketData();
                version = epackletv3.Header.PacketVersion;
                newCommand = new GardeLor.CRAMPINFORMATIONCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv3.Payload.Header.PayloadType;
                return;
            }
            #endregion
            #region CRESETCmd
            // Reset commands are only matched and described here; no reset is performed.
            if (oldCommand is DorbeMex.CRESETCmd)
            {
                epackletv1 = (oldCommand as DorbeMex.CRESETCmd).GetPacketData();
                version = epackletv1.Header.PacketVersion;
                // The V1 reset command yields a DorbeMex object.
                newCommand = new DorbeMex.CRESETCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv1.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is BrileNo.CRESETCmd)
            {
                epackletv2 = (oldCommand as BrileNo.CRESETCmd).GetPacketData();
                version = epackletv2.Header.PacketVersion;
                newCommand = new BrileNo.CRESETCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv2.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is GardeLor.CRESETCmd)
            {
                epackletv3 = (oldCommand as GardeLor.CRESETCmd).GetPacketData();
                version = epackletv3.Header.PacketVersion;
                newCommand = new GardeLor.CRESETCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv3.Payload.Header.PayloadType;
                return;
            }
            #endregion
            #region CSHUTDOWNCmd
            // Shutdown commands follow the same pattern; matching one only reads its packet
            // header.
            if (oldCommand is DorbeMex.CSHUTDOWNCmd)
            {
                epackletv1 = (oldCommand as DorbeMex.CSHUTDOWNCmd).GetPacketData();
                version = epackletv1.Header.PacketVersion;
                // A DorbeMex CSHUTDOWNCmd maps to a new DorbeMex.CSHUTDOWNCmd.
                newCommand = new DorbeMex.CSHUTDOWNCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv1.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is BrileNo.CSHUTDOWNCmd)
            {
                epackletv2 = (oldCommand as BrileNo.CSHUTDOWNCmd).GetPacketData();
                version = epackletv2.Header.PacketVersion;
                newCommand = new BrileNo.CSHUTDOWNCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv2.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is GardeLor.CSHUTDOWNCmd)
            {
                epackletv3 = (oldCommand as GardeLor.CSHUTDOWNCmd).GetPacketData();
                version = epackletv3.Header.PacketVersion;
                newCommand = new GardeLor.CSHUTDOWNCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv3.Payload.Header.PayloadType;
                return;
            }
            #endregion
            #region CUPLOADCmd
            // Upload commands are tested in the usual DorbeMex, BrileNo, GardeLor order.
            if (oldCommand is DorbeMex.CUPLOADCmd)
            {
                epackletv1 = (oldCommand as DorbeMex.CUPLOADCmd).GetPacketData();
                version = epackletv1.Header.PacketVersion;
                // The V1 upload command stays in DorbeMex.
                newCommand = new DorbeMex.CUPLOADCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv1.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is BrileNo.CUPLOADCmd)
            {
                epackletv2 = (oldCommand as BrileNo.CUPLOADCmd).GetPacketData();
                version = epackletv2.Header.PacketVersion;
                newCommand = new BrileNo.CUPLOADCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv2.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is GardeLor.CUPLOADCmd)
            {
                epackletv3 = (oldCommand as GardeLor.CUPLOADCmd).GetPacketData();
                version = epackletv3.Header.PacketVersion;
                newCommand = new GardeLor.CUPLOADCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv3.Payload.Header.PayloadType;
                return;
            }
            #endregion
            #region CVBOXTABLECmd
            // CVBOXTABLECmd is a separate class from CBOXCmd above, so it gets its own tests.
            if (oldCommand is DorbeMex.CVBOXTABLECmd)
            {
                epackletv1 = (oldCommand as DorbeMex.CVBOXTABLECmd).GetPacketData();
                version = epackletv1.Header.PacketVersion;
                // A DorbeMex CVBOXTABLECmd yields a DorbeMex object.
                newCommand = new DorbeMex.CVBOXTABLECmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv1.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is BrileNo.CVBOXTABLECmd)
            {
                epackletv2 = (oldCommand as BrileNo.CVBOXTABLECmd).GetPacketData();
                version = epackletv2.Header.PacketVersion;
                newCommand = new BrileNo.CVBOXTABLECmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv2.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is GardeLor.CVBOXTABLECmd)
            {
                epackletv3 = (oldCommand as GardeLor.CVBOXTABLECmd).GetPacketData();
                version = epackletv3.Header.PacketVersion;
                newCommand = new GardeLor.CVBOXTABLECmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv3.Payload.Header.PayloadType;
                return;
            }
            #endregion
            #region CVERSIONCmd
            // Version commands are handled like the others. The version output still comes from
            // the packet header, not from the command's content.
            if (oldCommand is DorbeMex.CVERSIONCmd)
            {
                epackletv1 = (oldCommand as DorbeMex.CVERSIONCmd).GetPacketData();
                version = epackletv1.Header.PacketVersion;
                // The V1 version command maps to DorbeMex.CVERSIONCmd.
                newCommand = new DorbeMex.CVERSIONCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv1.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is BrileNo.CVERSIONCmd)
            {
                epackletv2 = (oldCommand as BrileNo.CVERSIONCmd).GetPacketData();
                version = epackletv2.Header.PacketVersion;
                newCommand = new BrileNo.CVERSIONCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv2.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is GardeLor.CVERSIONCmd)
            {
                epackletv3 = (oldCommand as GardeLor.CVERSIONCmd).GetPacketData();
                version = epackletv3.Header.PacketVersion;
                newCommand = new GardeLor.CVERSIONCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv3.Payload.Header.PayloadType;
                return;
            }
            #endregion
            #region CWAIT
            // The wait group closes the chain. Any object that fails these three tests leaves the
            // method with its ref values unchanged.
            if (oldCommand is DorbeMex.CWAITCmd)
            {
                epackletv1 = (oldCommand as DorbeMex.CWAITCmd).GetPacketData();
                version = epackletv1.Header.PacketVersion;
                // A DorbeMex CWAITCmd yields a DorbeMex object, as in the groups since
                // CINTERNALHANDLERPINGCmd.
                newCommand = new DorbeMex.CWAITCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv1.Payload.Header.PayloadType;
                return;
            }
            if (oldCommand is BrileNo.CWAITCmd)
            {
                epackletv2 = (oldCommand as BrileNo.CWAITCmd).GetPacketData();
                version = epackletv2.Header.PacketVersion;
                newCommand = new BrileNo.CWAITCmd();
                payloadType = (GardeLor.Constants.EPayloadType)epackletv2.Payload.Header.PayloadType;
                return;
            }
            // This is the last test, so the branch has no return of its own; control falls to the
            // end of the method straight after it.
            if (oldCommand is GardeLor.CWAITCmd)
            {
                epackletv3 = (oldCommand as GardeLor.CWAITCmd).GetPacketData();
                version = epackletv3.Header.PacketVersion;
                newCommand = new GardeLor.CWAITCmd();
                // After the payload type is set, nothing further runs, so the outputs match those
                // of every other matched branch.
                payloadType = (GardeLor.Constants.EPayloadType)epackletv3.Payload.Header.PayloadType;
            }
            #endregion
        }
    }
}
