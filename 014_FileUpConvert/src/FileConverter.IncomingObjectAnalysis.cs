using System.IO;
using C1Packet = RmrProtocol.C1Packet;

namespace FileUpConvert
{
    public partial class FileConverter
    {
        /// <summary>
        /// Works out what kind of EPA command was handed in (frame bytes, packet structure or
        /// command class), its version and its command type. Anything not recognised leaves the
        /// object type None and the version -1; an EPA frame carries no data type, so dataType
        /// stays Error.
        /// </summary>
        private void AnalyzeIncomingEPAObject(object incomingObject, out object newObject, out EObjectType objectType, out int version, out GardeLor.Constants.EPayloadType payloadType, out GardeLor.Constants.EDataType dataType)
        {
            newObject = null;
            objectType = EObjectType.None;
            version = -1;
            payloadType = GardeLor.Constants.EPayloadType.Error;
            dataType = GardeLor.Constants.EDataType.Error;

            if (incomingObject is byte[])
            {
                objectType = EObjectType.ByteArray;
                version = GetEPAVersionFromByteArray((byte[])incomingObject, ref payloadType, ref dataType);
            }
            else if (incomingObject is C1Packet.SPacket)
            {
                C1Packet.SPacket packet = (C1Packet.SPacket)incomingObject;
                objectType = EObjectType.PacketStructure;
                version = packet.Header.PacketVersion;
                payloadType = (GardeLor.Constants.EPayloadType)packet.Payload.Header.PayloadType;
            }
            else if (incomingObject != null)
            {
                GetEPAInformationFromClass(incomingObject, ref version, ref newObject, ref payloadType);
                if (version != -1)
                {
                    objectType = EObjectType.Class;
                }
            }
        }

        /// <summary>
        /// Works out what kind of protocol object was handed in (bytes, a path to a file of bytes,
        /// packet or payload structure, or class), its version, and its packet type (a command) or
        /// data type (an object). A path is read here, and ConvertFile reads it again. Anything not
        /// recognised leaves the object type None and the version -1.
        /// </summary>
        private void AnalyzeIncomingRoomRObject(object incomingObject, out object newObject, out EObjectType objectType, out int version, out IxteLix.Constants.EPayloadType payloadType, out IxteLix.Constants.EPayloadType dataType)
        {
            newObject = null;
            objectType = EObjectType.None;
            version = -1;
            payloadType = IxteLix.Constants.EPayloadType.Error;
            dataType = IxteLix.Constants.EPayloadType.Error;

            if (incomingObject is byte[])
            {
                objectType = EObjectType.ByteArray;
                version = GetRoomRVersionFromByteArray((byte[])incomingObject, ref payloadType, ref dataType);
            }
            else if (incomingObject is string)
            {
                if (File.Exists((string)incomingObject))
                {
                    objectType = EObjectType.FilePath;
                    version = GetRoomRVersionFromByteArray(GetBytesFromFile((string)incomingObject), ref payloadType, ref dataType);
                }
            }
            else if (incomingObject is C1Packet.SPacket)
            {
                C1Packet.SPacket packet = (C1Packet.SPacket)incomingObject;
                objectType = EObjectType.PacketStructure;
                // The one C1Packet writes packet version 1 for every version; the payload's is the command's.
                version = packet.Payload.Header.PayloadVersion;
                payloadType = (IxteLix.Constants.EPayloadType)packet.Payload.Header.PayloadType;
            }
            else if (incomingObject is C1Packet.SPayload)
            {
                C1Packet.SPayload payload = (C1Packet.SPayload)incomingObject;
                objectType = EObjectType.PayloadStructure;
                version = payload.Header.PayloadVersion;
                dataType = (IxteLix.Constants.EPayloadType)payload.Header.PayloadType;
            }
            else if (incomingObject != null)
            {
                GetRoomRInformationFromClass(incomingObject, ref version, ref newObject, ref payloadType, ref dataType);
                if (payloadType != IxteLix.Constants.EPayloadType.Error || dataType != IxteLix.Constants.EPayloadType.Error)
                {
                    objectType = EObjectType.Class;
                }
            }
        }

        /// <summary>
        /// Reads a whole saved file.
        /// </summary>
        private byte[] GetBytesFromFile(string filePath)
        {
            return File.ReadAllBytes(filePath);
        }
    }
}
