using System;

namespace RmrProtocol_V2
{
    /// <summary>
    /// Version 2 FileContainer: holds only the values the version-2 converters read and write.
    /// It travels as a FILE_CONTAINER packet.
    /// </summary>
    public class CFileContainer
    {
        public CVersion Version { get; set; } = new CVersion();
        public CKernel Kernel { get; set; } = new CKernel();

        /// <summary>
        /// Fills this command from a FILE_CONTAINER packet, values in declaration order (a decimal is a float
        /// at the start of a 16-byte slot). Any other packet type returns false.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool result = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.FILE_CONTAINER)
            {
                try
                {
                    byte[] bytes = packet.Payload.Payload;
                    uint index = 0;
                    CVersion versionObject = new CVersion();
                    versionObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), false);
                    Version = versionObject;
                    CKernel kernelObject = new CKernel();
                    kernelObject.SetPayloadData(C1Packet.ByteArrayToPayload(bytes, ref index), false);
                    Kernel = kernelObject;
                }
                catch
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }
            return result;
        }
    }
}
