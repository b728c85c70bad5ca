/*
 * Converts packet data between format versions 0 to 3. GetCommPacketStructure builds a packet
 * structure from raw bytes for a given old version,
 * CopyOldCommPacketStructureToNewCommPacketStructure moves its fields into a structure for the
 * target version, and GetEPAClassFromPacket hands a packet to a per-version routine that extracts
 * a payload object. Every version shown uses the same ObveBex.CommPacketStructure type, so the
 * version pair only decides which fields are carried over and how Revision is set. Values travel
 * as object and must be cast by the caller, and failures come back through a ref bool or a null
 * result; the methods share no state.
 */
namespace FileUpConvert
{
    public partial class FileConverter
    {        
        /// <summary>
        /// Returns null for any oldVersion outside 0 to 3 and sets no success flag, so callers must
        /// test the result for null. A non-null originalCommand must be a byte array, because the
        /// cast throws InvalidCastException otherwise. A null originalCommand yields a freshly
        /// constructed structure with no stream data applied.
        /// </summary>
        private object GetCommPacketStructure(object originalCommand, int oldVersion)
        {
            object cps = null;
            switch (oldVersion)
            {
                // Versions 0 and 1 share one branch. All three branches do the same work, but a
                // new version still needs its own case, or it falls through and returns null.
                case 0:
                case 1:
                    cps = new ObveBex.CommPacketStructure();                    
                    if (originalCommand != null)
                    {
                        ((ObveBex.CommPacketStructure)cps).SetDataFromStream((byte[])originalCommand);
                    }
                    break;
                case 2:
                    cps = new ObveBex.CommPacketStructure();
                    if (originalCommand != null)
                    {
                        ((ObveBex.CommPacketStructure)cps).SetDataFromStream((byte[])originalCommand);
                    }
                    break;
                case 3:
                    cps = new ObveBex.CommPacketStructure();
                    if (originalCommand != null)
                    {
                        ((ObveBex.CommPacketStructure)cps).SetDataFromStream((byte[])originalCommand);
                    }
                    break;
            }
            // Still null here when oldVersion matched no case.
            return cps;
        }

        /// <summary>
        /// Both oldCps and newCps must be ObveBex.CommPacketStructure instances, or the casts
        /// throw. newCps must already exist, since the method only writes into it and never creates
        /// it. The outer switch picks the source version and the inner switch the target version,
        /// and both accept only 0 to 3.
        /// </summary>
        private void CopyOldCommPacketStructureToNewCommPacketStructure(int oldVersion, ushort newVersion, object oldCps, object newCps, ref bool success)
        {
            // Set before the switch so that only the default branches, for an unknown old or new
            // version, can clear it. On failure newCps is left untouched.
            success = true;
            switch (oldVersion)
            {
                // A version 0 or 1 source never writes Revision, whatever the target is. For a
                // target of 2 or 3, newCps keeps whatever Revision it already held.
                case 0:
                case 1:
                    switch (newVersion)
                    {
                        case 0:
                        case 1:
                            ((ObveBex.CommPacketStructure)newCps).CommandType = ((ObveBex.CommPacketStructure)oldCps).CommandType;
                            ((ObveBex.CommPacketStructure)newCps).PacketType = ((ObveBex.CommPacketStructure)oldCps).PacketType;
                            ((ObveBex.CommPacketStructure)newCps).PayloadData = ((ObveBex.CommPacketStructure)oldCps).PayloadData;
                            ((ObveBex.CommPacketStructure)newCps).Response = ((ObveBex.CommPacketStructure)oldCps).Response;
                            ((ObveBex.CommPacketStructure)newCps).Status = ((ObveBex.CommPacketStructure)oldCps).Status;
                            break;
                        // Example: old version 1 to new version 2 copies CommandType, PacketType,
                        // PayloadData, Response and Status. Revision is not assigned at all.
                        case 2:
                            ((ObveBex.CommPacketStructure)newCps).CommandType = ((ObveBex.CommPacketStructure)oldCps).CommandType;
                            ((ObveBex.CommPacketStructure)newCps).PacketType = ((ObveBex.CommPacketStructure)oldCps).PacketType;
                            ((ObveBex.CommPacketStructure)newCps).PayloadData = ((ObveBex.CommPacketStructure)oldCps).PayloadData;
                            ((ObveBex.CommPacketStructure)newCps).Response = ((ObveBex.CommPacketStructure)oldCps).Response;
                            ((ObveBex.CommPacketStructure)newCps).Status = ((ObveBex.CommPacketStructure)oldCps).Status;
                            break;
                        // Same five fields as the other 0/1 targets; again nothing sets Revision
                        // on the version 3 structure.
                        case 3:
                            ((ObveBex.CommPacketStructure)newCps).CommandType = ((ObveBex.CommPacketStructure)oldCps).CommandType;
                            ((ObveBex.CommPacketStructure)newCps).PacketType = ((ObveBex.CommPacketStructure)oldCps).PacketType;
                            ((ObveBex.CommPacketStructure)newCps).PayloadData = ((ObveBex.CommPacketStructure)oldCps).PayloadData;
                            ((ObveBex.CommPacketStructure)newCps).Response = ((ObveBex.CommPacketStructure)oldCps).Response;
                            ((ObveBex.CommPacketStructure)newCps).Status = ((ObveBex.CommPacketStructure)oldCps).Status;
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                // A version 2 source is the first case where Revision comes into play, and how it
                // is handled depends on the target.
                case 2:
                    switch (newVersion)
                    {
                        // Downgrading 2 to 0 or 1 leaves Revision out of the copy.
                        case 0:
                        case 1:
                            ((ObveBex.CommPacketStructure)newCps).CommandType = ((ObveBex.CommPacketStructure)oldCps).CommandType;
                            ((ObveBex.CommPacketStructure)newCps).PacketType = ((ObveBex.CommPacketStructure)oldCps).PacketType;
                            ((ObveBex.CommPacketStructure)newCps).PayloadData = ((ObveBex.CommPacketStructure)oldCps).PayloadData;
                            ((ObveBex.CommPacketStructure)newCps).Response = ((ObveBex.CommPacketStructure)oldCps).Response;
                            ((ObveBex.CommPacketStructure)newCps).Status = ((ObveBex.CommPacketStructure)oldCps).Status;
                            break;
                        // Same-version copy: Revision is carried over unchanged from the source.
                        case 2:
                            ((ObveBex.CommPacketStructure)newCps).CommandType = ((ObveBex.CommPacketStructure)oldCps).CommandType;
                            ((ObveBex.CommPacketStructure)newCps).PacketType = ((ObveBex.CommPacketStructure)oldCps).PacketType;
                            ((ObveBex.CommPacketStructure)newCps).PayloadData = ((ObveBex.CommPacketStructure)oldCps).PayloadData;
                            ((ObveBex.CommPacketStructure)newCps).Response = ((ObveBex.CommPacketStructure)oldCps).Response;
                            ((ObveBex.CommPacketStructure)newCps).Revision = ((ObveBex.CommPacketStructure)oldCps).Revision;
                            ((ObveBex.CommPacketStructure)newCps).Status = ((ObveBex.CommPacketStructure)oldCps).Status;
                            break;
                        // Upgrading 2 to 3 does not copy the source Revision. It writes
                        // newVersion, so Revision becomes 3.
                        case 3:
                            ((ObveBex.CommPacketStructure)newCps).CommandType = ((ObveBex.CommPacketStructure)oldCps).CommandType;
                            ((ObveBex.CommPacketStructure)newCps).PacketType = ((ObveBex.CommPacketStructure)oldCps).PacketType;
                            ((ObveBex.CommPacketStructure)newCps).PayloadData = ((ObveBex.CommPacketStructure)oldCps).PayloadData;
                            ((ObveBex.CommPacketStructure)newCps).Response = ((ObveBex.CommPacketStructure)oldCps).Response;
                            ((ObveBex.CommPacketStructure)newCps).Revision = newVersion;
                            ((ObveBex.CommPacketStructure)newCps).Status = ((ObveBex.CommPacketStructure)oldCps).Status;
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                // Downgrading from 3 to 2 writes the new version as the Revision, as the 2 to 3
                // copy does.
                case 3:
                    // A version 3 source follows the same pattern as a version 2 source, with the
                    // target version deciding how Revision is handled.
                    switch (newVersion)
                    {
                        // Downgrading 3 to 0 or 1 drops Revision, just as a 2 to 0 or 1 downgrade
                        // does.
                        case 0:
                        case 1:
                            ((ObveBex.CommPacketStructure)newCps).CommandType = ((ObveBex.CommPacketStructure)oldCps).CommandType;
                            ((ObveBex.CommPacketStructure)newCps).PacketType = ((ObveBex.CommPacketStructure)oldCps).PacketType;
                            ((ObveBex.CommPacketStructure)newCps).PayloadData = ((ObveBex.CommPacketStructure)oldCps).PayloadData;
                            ((ObveBex.CommPacketStructure)newCps).Response = ((ObveBex.CommPacketStructure)oldCps).Response;
                            ((ObveBex.CommPacketStructure)newCps).Status = ((ObveBex.CommPacketStructure)oldCps).Status;
                            break;
                        case 2:
                            ((ObveBex.CommPacketStructure)newCps).CommandType = ((ObveBex.CommPacketStructure)oldCps).CommandType;
                            ((ObveBex.CommPacketStructure)newCps).PacketType = ((ObveBex.CommPacketStructure)oldCps).PacketType;
                            ((ObveBex.CommPacketStructure)newCps).PayloadData = ((ObveBex.CommPacketStructure)oldCps).PayloadData;
                            ((ObveBex.CommPacketStructure)newCps).Response = ((ObveBex.CommPacketStructure)oldCps).Response;
                            ((ObveBex.CommPacketStructure)newCps).Revision = newVersion;
                            ((ObveBex.CommPacketStructure)newCps).Status = ((ObveBex.CommPacketStructure)oldCps).Status;
                            break;
                        // Same-version copy: the source Revision is kept as it is.
                        case 3:
                            ((ObveBex.CommPacketStructure)newCps).CommandType = ((ObveBex.CommPacketStructure)oldCps).CommandType;
                            ((ObveBex.CommPacketStructure)newCps).PacketType = ((ObveBex.CommPacketStructure)oldCps).PacketType;
                            ((ObveBex.CommPacketStructure)newCps).PayloadData = ((ObveBex.CommPacketStructure)oldCps).PayloadData;
                            ((ObveBex.CommPacketStructure)newCps).Response = ((ObveBex.CommPacketStructure)oldCps).Response;
                            ((ObveBex.CommPacketStructure)newCps).Revision = ((ObveBex.CommPacketStructure)oldCps).Revision;
                            ((ObveBex.CommPacketStructure)newCps).Status = ((ObveBex.CommPacketStructure)oldCps).Status;
                            break;
                        default:
                            success = false;
                            break;
                    }
                    break;
                // An unknown old version skips every copy and only clears success.
                default:
                    success = false;
                    break;
            }
        }                

        /// <summary>
        /// Chooses the extractor by version and returns whatever it produces. success is not reset
        /// to true here, so for versions 0 to 3 its final value is whatever the called routine
        /// leaves in it. For any other version the result is null and success is false.
        /// </summary>
        private object GetEPAClassFromPacket(int version, object packet, GardeLor.Constants.EPayloadType payloadType, ref bool success)
        {
            object epa = null;
            switch (version)
            {
                // Versions 0 and 1 share the V1 extractor, matching how the other methods group
                // them.
                case 0:
                case 1:
                    epa = GetEPAV1ClassFromV1Packet(packet, payloadType, ref success);
                    break;
                case 2:
                    epa = GetEPAV2ClassFromV2Packet(packet, payloadType, ref success);
                    break;
                case 3:
                    epa = GetEPAV3ClassFromV3Packet(packet, payloadType, ref success);
                    break;
                // An unsupported version leaves epa null and signals failure.
                default:                    
                    success = false;
                    break;
            }

            return epa;
        }
    }
}
