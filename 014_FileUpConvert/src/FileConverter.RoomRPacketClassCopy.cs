/*
 * Converts one stored packet object, written under protocol version 1, 2 or 3, into a new IxteLix
 * object of the same payload type. A single method first branches on the payload type and then on
 * the old version. It casts the incoming object to that version's class and passes it to the
 * matching IxteLix constructor. The only state shared with the caller is the ref success flag,
 * which this code clears for any unsupported type or version but never sets to true. A version-2
 * FileContainer is the one case that calls a second converter, passing the same flag, to rebuild
 * its nested kernel.
 */
using RmrProtocol;
using RmrProtocol_V2;
using IxteLix;
using ObveBex;
using QuaneTia;

namespace FileUpConvert
{
    public partial class FileConverter
    {
        /// <summary>
        /// Maps one saved packet object, written under protocol version 1, 2 or 3, onto a new
        /// IxteLix packet object of the same payload type. The caller must pass payloadType
        /// already expressed as a version-3 enum value, even when oldVersion is 1 or 2, because
        /// every case label below compares against IxteLix.Constants.EPayloadType. oldClass
        /// must be an instance of the class in the namespace that matches oldVersion (RmrProtocol
        /// for 1, RmrProtocol_V2 for 2, IxteLix for 3); a mismatched object makes the
        /// explicit cast throw InvalidCastException rather than report failure through success.
        /// </summary>
        private object CopyRoomROldPacketClassToNewClass(int oldVersion, object oldClass, IxteLix.Constants.EPayloadType payloadType, ref bool success)
        {
            // Starts as null and is assigned only inside a supported version branch. Every path
            // that clears success leaves it null, so a caller that gets null back also finds
            // success false. The reverse does not hold in one case, explained at the FileContainer
            // branch.
            object newClass = null;

            // Dispatch has two levels: this outer switch picks the target IxteLix class from
            // payloadType, and each inner switch picks the source class from oldVersion. Because
            // success is only ever written as false, the caller must set it to true before the
            // call; otherwise a good conversion cannot be told apart from a bad one.
            switch (payloadType)
            {
                // This case and every case down to VTableCmd share one shape: versions 1, 2 and 3
                // are all accepted. Each version maps to the same-named class in RmrProtocol,
                // RmrProtocol_V2 or IxteLix respectively.
                case IxteLix.Constants.EPayloadType.ClearMatrix:
                    // Only the literal values 1, 2 and 3 are matched. Any other int, for example 0
                    // or 4, lands in the inner default.
                    switch (oldVersion)
                    {
                        case 1:
                            // A null oldClass passes this cast without throwing, so any null
                            // handling is left to the IxteLix constructor. A non-null object of
                            // another class throws InvalidCastException here instead of clearing
                            // success.
                            newClass = new IxteLix.CClearMatrix((RmrProtocol.CClearMatrix)oldClass);
                            break;
                        case 2:
                            newClass = new IxteLix.CClearMatrix((RmrProtocol_V2.CClearMatrix)oldClass);
                            break;
                        case 3:
                            // For version 3 the source and target classes are the same. The result
                            // is still a new object built by the IxteLix constructor rather than
                            // the incoming reference.
                            newClass = new IxteLix.CClearMatrix((IxteLix.CClearMatrix)oldClass);
                            break;
                        // Example: payloadType ClearMatrix with oldVersion 4 reaches this branch.
                        // success becomes false, newClass stays null, and the break below leaves
                        // the outer switch so null is returned.
                        default:
                            success = false;
                            break;
                    }
                    // Without this break C# would reject the fall-through into the next case
                    // label, so every outer case ends this way.
                    break;

                // Same three-version mapping as above; only the class name changes.
                case IxteLix.Constants.EPayloadType.Connect:
                    switch (oldVersion)
                    {
                        case 1:
                            newClass = new IxteLix.CConnect((RmrProtocol.CConnect)oldClass);
                            break;
                        case 2:
                            newClass = new IxteLix.CConnect((RmrProtocol_V2.CConnect)oldClass);
                            break;
                        case 3:
                            newClass = new IxteLix.CConnect((IxteLix.CConnect)oldClass);
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                // As with the cases around it, the source type is fixed by oldVersion alone. A
                // version-2 object arriving with oldVersion 1 fails at the cast rather than at the
                // switch.
                case IxteLix.Constants.EPayloadType.DanteGlobalPortCmd:
                    switch (oldVersion)
                    {
                        case 1:
                            newClass = new IxteLix.CDanteGlobalPortCmd((RmrProtocol.CDanteGlobalPortCmd)oldClass);
                            break;
                        case 2:
                            newClass = new IxteLix.CDanteGlobalPortCmd((RmrProtocol_V2.CDanteGlobalPortCmd)oldClass);
                            break;
                        case 3:
                            newClass = new IxteLix.CDanteGlobalPortCmd((IxteLix.CDanteGlobalPortCmd)oldClass);
                            break;
                        // Unsupported version: the flag is cleared and null is returned, matching
                        // every other inner default.
                        default:
                            success = false;
                            break;
                    }
                    break;

                // Three-version mapping; each branch calls a constructor overload chosen at
                // compile time by the cast type.
                case IxteLix.Constants.EPayloadType.DeleteFiles:
                    switch (oldVersion)
                    {
                        case 1:
                            newClass = new IxteLix.CDeleteFiles((RmrProtocol.CDeleteFiles)oldClass);
                            break;
                        case 2:
                            newClass = new IxteLix.CDeleteFiles((RmrProtocol_V2.CDeleteFiles)oldClass);
                            break;
                        case 3:
                            newClass = new IxteLix.CDeleteFiles((IxteLix.CDeleteFiles)oldClass);
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                // Three-version mapping for this payload type.
                case IxteLix.Constants.EPayloadType.Disconnect:
                    switch (oldVersion)
                    {
                        case 1:
                            newClass = new IxteLix.CDisconnect((RmrProtocol.CDisconnect)oldClass);
                            break;
                        case 2:
                            newClass = new IxteLix.CDisconnect((RmrProtocol_V2.CDisconnect)oldClass);
                            break;
                        case 3:
                            newClass = new IxteLix.CDisconnect((IxteLix.CDisconnect)oldClass);
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                // Three-version mapping for this payload type.
                case IxteLix.Constants.EPayloadType.Discovery:
                    switch (oldVersion)
                    {
                        case 1:
                            newClass = new IxteLix.CDiscovery((RmrProtocol.CDiscovery)oldClass);
                            break;
                        case 2:
                            newClass = new IxteLix.CDiscovery((RmrProtocol_V2.CDiscovery)oldClass);
                            break;
                        case 3:
                            newClass = new IxteLix.CDiscovery((IxteLix.CDiscovery)oldClass);
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                // Three-version mapping for this payload type.
                case IxteLix.Constants.EPayloadType.FirmwareUpgradeStatus:
                    switch (oldVersion)
                    {
                        case 1:
                            newClass = new IxteLix.CFirmwareUpgradeStatus((RmrProtocol.CFirmwareUpgradeStatus)oldClass);
                            break;
                        case 2:
                            newClass = new IxteLix.CFirmwareUpgradeStatus((RmrProtocol_V2.CFirmwareUpgradeStatus)oldClass);
                            break;
                        case 3:
                            newClass = new IxteLix.CFirmwareUpgradeStatus((IxteLix.CFirmwareUpgradeStatus)oldClass);
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                // Three-version mapping for this payload type.
                case IxteLix.Constants.EPayloadType.FirmwareUpdate:
                    switch (oldVersion)
                    {
                        case 1:
                            newClass = new IxteLix.CFirmwareUpdate((RmrProtocol.CFirmwareUpdate)oldClass);
                            break;
                        case 2:
                            newClass = new IxteLix.CFirmwareUpdate((RmrProtocol_V2.CFirmwareUpdate)oldClass);
                            break;
                        case 3:
                            newClass = new IxteLix.CFirmwareUpdate((IxteLix.CFirmwareUpdate)oldClass);
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                // Three-version mapping for this payload type.
                case IxteLix.Constants.EPayloadType.GetLiveValues:
                    switch (oldVersion)
                    {
                        case 1:
                            newClass = new IxteLix.CGetLiveValues((RmrProtocol.CGetLiveValues)oldClass);
                            break;
                        case 2:
                            newClass = new IxteLix.CGetLiveValues((RmrProtocol_V2.CGetLiveValues)oldClass);
                            break;
                        case 3:
                            newClass = new IxteLix.CGetLiveValues((IxteLix.CGetLiveValues)oldClass);
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                case IxteLix.Constants.EPayloadType.GetLog:
                    switch (oldVersion)
                    {
                        case 1:
                            newClass = new IxteLix.CGetLog((RmrProtocol.CGetLog)oldClass);
                            break;
                        case 2:
                            newClass = new IxteLix.CGetLog((RmrProtocol_V2.CGetLog)oldClass);
                            break;
                        case 3:
                            newClass = new IxteLix.CGetLog((IxteLix.CGetLog)oldClass);
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                // Three-version mapping; the same pattern repeats unchanged for the following
                // cases up to VTableCmd.
                case IxteLix.Constants.EPayloadType.GetSystemFileCmd:
                    switch (oldVersion)
                    {
                        case 1:
                            newClass = new IxteLix.CGetSystemFileCmd((RmrProtocol.CGetSystemFileCmd)oldClass);
                            break;
                        case 2:
                            newClass = new IxteLix.CGetSystemFileCmd((RmrProtocol_V2.CGetSystemFileCmd)oldClass);
                            break;
                        case 3:
                            newClass = new IxteLix.CGetSystemFileCmd((IxteLix.CGetSystemFileCmd)oldClass);
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                case IxteLix.Constants.EPayloadType.GetValue:
                    switch (oldVersion)
                    {
                        case 1:
                            newClass = new IxteLix.CGetValue((RmrProtocol.CGetValue)oldClass);
                            break;
                        case 2:
                            newClass = new IxteLix.CGetValue((RmrProtocol_V2.CGetValue)oldClass);
                            break;
                        case 3:
                            newClass = new IxteLix.CGetValue((IxteLix.CGetValue)oldClass);
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                // Three-version mapping for this payload type.
                case IxteLix.Constants.EPayloadType.GpioOutputPinUpdate:
                    switch (oldVersion)
                    {
                        case 1:
                            newClass = new IxteLix.CGpioOutputPinUpdate((RmrProtocol.CGpioOutputPinUpdate)oldClass);
                            break;
                        case 2:
                            newClass = new IxteLix.CGpioOutputPinUpdate((RmrProtocol_V2.CGpioOutputPinUpdate)oldClass);
                            break;
                        case 3:
                            newClass = new IxteLix.CGpioOutputPinUpdate((IxteLix.CGpioOutputPinUpdate)oldClass);
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                // Three-version mapping for this payload type.
                case IxteLix.Constants.EPayloadType.HeartBeat:
                    switch (oldVersion)
                    {
                        case 1:
                            newClass = new IxteLix.CHeartBeat((RmrProtocol.CHeartBeat)oldClass);
                            break;
                        case 2:
                            newClass = new IxteLix.CHeartBeat((RmrProtocol_V2.CHeartBeat)oldClass);
                            break;
                        case 3:
                            newClass = new IxteLix.CHeartBeat((IxteLix.CHeartBeat)oldClass);
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                case IxteLix.Constants.EPayloadType.MacroDelay:
                    switch (oldVersion)
                    {
                        case 1:
                            newClass = new IxteLix.CMacroDelay((RmrProtocol.CMacroDelay)oldClass);
                            break;
                        case 2:
                            newClass = new IxteLix.CMacroDelay((RmrProtocol_V2.CMacroDelay)oldClass);
                            break;
                        case 3:
                            newClass = new IxteLix.CMacroDelay((IxteLix.CMacroDelay)oldClass);
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                // Three-version mapping for this payload type.
                case IxteLix.Constants.EPayloadType.MatrixCmd:
                    switch (oldVersion)
                    {
                        case 1:
                            newClass = new IxteLix.CMatrixCmd((RmrProtocol.CMatrixCmd)oldClass);
                            break;
                        case 2:
                            newClass = new IxteLix.CMatrixCmd((RmrProtocol_V2.CMatrixCmd)oldClass);
                            break;
                        case 3:
                            newClass = new IxteLix.CMatrixCmd((IxteLix.CMatrixCmd)oldClass);
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                case IxteLix.Constants.EPayloadType.MeterCmd:
                    switch (oldVersion)
                    {
                        case 1:
                            newClass = new IxteLix.CMeterCmd((RmrProtocol.CMeterCmd)oldClass);
                            break;
                        case 2:
                            newClass = new IxteLix.CMeterCmd((RmrProtocol_V2.CMeterCmd)oldClass);
                            break;
                        case 3:
                            newClass = new IxteLix.CMeterCmd((IxteLix.CMeterCmd)oldClass);
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                // Three-version mapping for this payload type.
                case IxteLix.Constants.EPayloadType.RunCommand:
                    switch (oldVersion)
                    {
                        case 1:
                            newClass = new IxteLix.CRunCommand((RmrProtocol.CRunCommand)oldClass);
                            break;
                        case 2:
                            newClass = new IxteLix.CRunCommand((RmrProtocol_V2.CRunCommand)oldClass);
                            break;
                        case 3:
                            newClass = new IxteLix.CRunCommand((IxteLix.CRunCommand)oldClass);
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                case IxteLix.Constants.EPayloadType.SetSystemFileCmd:
                    switch (oldVersion)
                    {
                        case 1:
                            newClass = new IxteLix.CSetSystemFileCmd((RmrProtocol.CSetSystemFileCmd)oldClass);
                            break;
                        case 2:
                            newClass = new IxteLix.CSetSystemFileCmd((RmrProtocol_V2.CSetSystemFileCmd)oldClass);
                            break;
                        case 3:
                            newClass = new IxteLix.CSetSystemFileCmd((IxteLix.CSetSystemFileCmd)oldClass);
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                // Three-version mapping for this payload type.
                case IxteLix.Constants.EPayloadType.SetValue:
                    switch (oldVersion)
                    {
                        case 1:
                            newClass = new IxteLix.CSetValue((RmrProtocol.CSetValue)oldClass);
                            break;
                        case 2:
                            newClass = new IxteLix.CSetValue((RmrProtocol_V2.CSetValue)oldClass);
                            break;
                        case 3:
                            newClass = new IxteLix.CSetValue((IxteLix.CSetValue)oldClass);
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                case IxteLix.Constants.EPayloadType.SystemDefault:
                    switch (oldVersion)
                    {
                        case 1:
                            newClass = new IxteLix.CSystemDefault((RmrProtocol.CSystemDefault)oldClass);
                            break;
                        case 2:
                            newClass = new IxteLix.CSystemDefault((RmrProtocol_V2.CSystemDefault)oldClass);
                            break;
                        case 3:
                            newClass = new IxteLix.CSystemDefault((IxteLix.CSystemDefault)oldClass);
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                // Three-version mapping for this payload type.
                case IxteLix.Constants.EPayloadType.SystemReset:
                    switch (oldVersion)
                    {
                        case 1:
                            newClass = new IxteLix.CSystemReset((RmrProtocol.CSystemReset)oldClass);
                            break;
                        case 2:
                            newClass = new IxteLix.CSystemReset((RmrProtocol_V2.CSystemReset)oldClass);
                            break;
                        case 3:
                            newClass = new IxteLix.CSystemReset((IxteLix.CSystemReset)oldClass);
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                case IxteLix.Constants.EPayloadType.SystemShutdown:
                    switch (oldVersion)
                    {
                        case 1:
                            newClass = new IxteLix.CSystemShutdown((RmrProtocol.CSystemShutdown)oldClass);
                            break;
                        case 2:
                            newClass = new IxteLix.CSystemShutdown((RmrProtocol_V2.CSystemShutdown)oldClass);
                            break;
                        case 3:
                            newClass = new IxteLix.CSystemShutdown((IxteLix.CSystemShutdown)oldClass);
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                // Three-version mapping for this payload type.
                case IxteLix.Constants.EPayloadType.TransferFile:
                    switch (oldVersion)
                    {
                        case 1:
                            newClass = new IxteLix.CTransferFile((RmrProtocol.CTransferFile)oldClass);
                            break;
                        case 2:
                            newClass = new IxteLix.CTransferFile((RmrProtocol_V2.CTransferFile)oldClass);
                            break;
                        case 3:
                            newClass = new IxteLix.CTransferFile((IxteLix.CTransferFile)oldClass);
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                case IxteLix.Constants.EPayloadType.VersionCmd:
                    switch (oldVersion)
                    {
                        case 1:
                            newClass = new IxteLix.CVersionCmd((RmrProtocol.CVersionCmd)oldClass);
                            break;
                        case 2:
                            newClass = new IxteLix.CVersionCmd((RmrProtocol_V2.CVersionCmd)oldClass);
                            break;
                        case 3:
                            newClass = new IxteLix.CVersionCmd((IxteLix.CVersionCmd)oldClass);
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                // Last of the three-version cases. The cases after it accept fewer source
                // versions.
                case IxteLix.Constants.EPayloadType.VTableCmd:
                    switch (oldVersion)
                    {
                        case 1:
                            newClass = new IxteLix.CVTableCmd((RmrProtocol.CVTableCmd)oldClass);
                            break;
                        case 2:
                            newClass = new IxteLix.CVTableCmd((RmrProtocol_V2.CVTableCmd)oldClass);
                            break;
                        case 3:
                            newClass = new IxteLix.CVTableCmd((IxteLix.CVTableCmd)oldClass);
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                // Only version 3 is accepted for this payload type, since no RmrProtocol or
                // RmrProtocol_V2 branch exists here. Example: oldVersion 2 with AudioPresence goes
                // to the inner default, clears success and returns null.
                case IxteLix.Constants.EPayloadType.AudioPresence:

                    // Version 3 is the sole branch, so this inner switch acts as an equality test
                    // on oldVersion.
                    switch (oldVersion)
                    {
                        case 3:
                            newClass = new IxteLix.CAudioPresence((IxteLix.CAudioPresence)oldClass);
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                // From here through ShelvingFilterCmd, versions 2 and 3 are accepted and version 1
                // is not. Example: oldVersion 1 with ClearFilter hits the inner default and
                // returns null with success false.
                case IxteLix.Constants.EPayloadType.ClearFilter:

                    switch (oldVersion)
                    {
                        // Version-2 source comes from RmrProtocol_V2; no RmrProtocol counterpart
                        // is referenced for this type.
                        case 2:
                            newClass = new IxteLix.CClearFilter((RmrProtocol_V2.CClearFilter)oldClass);
                            break;
                        case 3:
                            newClass = new IxteLix.CClearFilter((IxteLix.CClearFilter)oldClass);
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                // Accepts versions 2 and 3 only, following the same pattern as ClearFilter.
                case IxteLix.Constants.EPayloadType.CrossoverFilterCmd:

                    switch (oldVersion)
                    {
                        case 2:
                            newClass = new IxteLix.CCrossoverFilterCmd((RmrProtocol_V2.CCrossoverFilterCmd)oldClass);
                            break;
                        case 3:
                            newClass = new IxteLix.CCrossoverFilterCmd((IxteLix.CCrossoverFilterCmd)oldClass);
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                // Accepts versions 2 and 3 only. Version 2 is the one branch that does more than a
                // single constructor call.
                case IxteLix.Constants.EPayloadType.FileContainer:

                    switch (oldVersion)
                    {
                        case 2:
                            // The constructor runs first, then the next statement replaces
                            // whatever Kernel value it set. This order matters: swapping the two
                            // steps would let the constructor overwrite the rebuilt kernel. The
                            // nested call gets the same ref success, so it can clear the flag, and
                            // its result is cast to IxteLix.CKernel. A null result leaves Kernel
                            // null, while an object of any other type throws InvalidCastException.
                            newClass = new IxteLix.CFileContainer((RmrProtocol_V2.CFileContainer)oldClass);
                            // The kernel is rebuilt as a bare version-2 kernel is, which gives its
                            // GreenRiver devices their channel counts.
                            ((IxteLix.CFileContainer)newClass).Kernel = (IxteLix.CKernel)CopyRoomROldPayloadClassToNewClass(oldVersion, ((RmrProtocol_V2.CFileContainer)oldClass).Kernel, IxteLix.Constants.EPayloadType.Kernel, ref success);
                            // If the nested kernel conversion clears success, newClass is still
                            // the non-null container built above. For this payload type a caller
                            // must therefore check success, not just test the return value for
                            // null.
                            break;
                        case 3:
                            // Version 3 is copied through the IxteLix constructor alone, with no
                            // separate kernel step. Whatever that constructor does with the kernel
                            // is the whole result.
                            newClass = new IxteLix.CFileContainer((IxteLix.CFileContainer)oldClass);
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;



                // Accepts versions 2 and 3 only; version 1 falls to the inner default.
                case IxteLix.Constants.EPayloadType.HornFilterCmd:

                    switch (oldVersion)
                    {
                        case 2:
                            newClass = new IxteLix.CHornFilterCmd((RmrProtocol_V2.CHornFilterCmd)oldClass);
                            break;
                        case 3:
                            newClass = new IxteLix.CHornFilterCmd((IxteLix.CHornFilterCmd)oldClass);
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                // Accepts versions 2 and 3 only; version 1 falls to the inner default.
                case IxteLix.Constants.EPayloadType.NotchFilterCmd:

                    switch (oldVersion)
                    {
                        case 2:
                            newClass = new IxteLix.CNotchFilterCmd((RmrProtocol_V2.CNotchFilterCmd)oldClass);
                            break;
                        case 3:
                            newClass = new IxteLix.CNotchFilterCmd((IxteLix.CNotchFilterCmd)oldClass);
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                // Accepts versions 2 and 3 only; version 1 falls to the inner default.
                case IxteLix.Constants.EPayloadType.PassFilterCmd:

                    switch (oldVersion)
                    {
                        case 2:
                            newClass = new IxteLix.CPassFilterCmd((RmrProtocol_V2.CPassFilterCmd)oldClass);
                            break;
                        case 3:
                            newClass = new IxteLix.CPassFilterCmd((IxteLix.CPassFilterCmd)oldClass);
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                // Accepts versions 2 and 3 only; version 1 falls to the inner default.
                case IxteLix.Constants.EPayloadType.PeqFilterCmd:

                    switch (oldVersion)
                    {
                        case 2:
                            newClass = new IxteLix.CPeqFilterCmd((RmrProtocol_V2.CPeqFilterCmd)oldClass);
                            break;
                        case 3:
                            newClass = new IxteLix.CPeqFilterCmd((IxteLix.CPeqFilterCmd)oldClass);
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                // Accepts versions 2 and 3 only, the last case of this group.
                case IxteLix.Constants.EPayloadType.ShelvingFilterCmd:

                    switch (oldVersion)
                    {
                        case 2:
                            newClass = new IxteLix.CShelvingFilterCmd((RmrProtocol_V2.CShelvingFilterCmd)oldClass);
                            break;
                        case 3:
                            newClass = new IxteLix.CShelvingFilterCmd((IxteLix.CShelvingFilterCmd)oldClass);
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                // Like AudioPresence, only version 3 is accepted; oldVersion 1 or 2 clears success
                // and returns null.
                case IxteLix.Constants.EPayloadType.StackDateTimeCmd:

                    switch (oldVersion)
                    {
                        case 3:
                            newClass = new IxteLix.CStackDateTimeCmd((IxteLix.CStackDateTimeCmd)oldClass);
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;

                // Reached for any payloadType not listed above. Kernel is one such value: this
                // method does not convert a bare Kernel itself, and the FileContainer branch sends
                // it to CopyRoomROldPayloadClassToNewClass instead. The result is success false
                // and a null return, whatever oldVersion is.
                default:
                    success = false;
                    break;
            }

            // On success this is a new IxteLix object whose concrete type is set by
            // payloadType; on failure it is null. The declared return type is object, so the
            // caller has to cast the result using the same payloadType it passed in.
            return newClass;
        }
    }
}
