/*
 * Groups a version object and a kernel object, each given ID 1 by default, and carries them as one
 * packet of type FileContainer. GetPacketData writes the version sub-payload followed by the
 * kernel sub-payload with nothing between them. SetPacketData reads them back in that same order,
 * so the two methods must change together.
 */
using System;
using System.Collections.Generic;

using RmrProtocol_V2;

namespace IxteLix
{
    public class CFileContainer : IFileContainer
    {
        /// <summary>
        /// Replaces the default parts with a new CKernel and a new CVersion converted from the
        /// source's parts.
        /// </summary>
        public CFileContainer(RmrProtocol_V2.CFileContainer obj)
            : this()
        {
            Kernel = new CKernel(obj.Kernel);
            Version = new CVersion(obj.Version);
        }

        private CVersion _Version = new CVersion();
        private CKernel _Kernel = new CKernel();

        public CFileContainer()
        {
            SetDefaultValues();
        }

        public CFileContainer(CFileContainer filecontainer)
            : this()
        {
            SetValues(filecontainer);
        }

        ~CFileContainer()
        {
        }

        public CVersion Version
        {
            get
            {
                return _Version;
            }
            set
            {
                _Version = value;
            }
        }

        public CKernel Kernel
        {
            get
            {
                return _Kernel;
            }
            set
            {
                _Kernel = value;
            }
        }

        /// <summary>
        /// Resets both parts in place, then sets each ID to 1, overriding whatever ID their own
        /// defaults gave.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            Version.SetDefaultValues();
            Version.ID = 1;
            Kernel.SetDefaultValues();
            Kernel.ID = 1;
        }

        /// <summary>
        /// Replaces both parts with new copies, so the two containers share no objects.
        /// </summary>
        public void SetValues(CFileContainer filecontainer)
        {
            Version = new CVersion(filecontainer.Version);
            Kernel = new CKernel(filecontainer.Kernel);
        }

        /// <summary>
        /// Equal when both parts compare equal; anything that is not a CFileContainer gives false.
        /// </summary>
        public override bool Equals(Object other)
        {
            if (!(other is CFileContainer))
                return false;

            if (!_Version.Equals(((CFileContainer)other)._Version)) return false;
            if (!_Kernel.Equals(((CFileContainer)other)._Kernel)) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return true;
        }

        /// <summary>
        /// The body length is the sum of the two sub-payloads' header lengths, and each sub-payload
        /// is copied at the running offset. Unlike SetPacketData, there is no try/catch here, so
        /// serialization exceptions reach the caller.
        /// </summary>
        public virtual RmrProtocol.C1Packet.SPacket GetPacketData()
        {
            RmrProtocol.C1Packet.SPacket packet;
            RmrProtocol.C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.FileContainer, 3);

            RmrProtocol.C1Packet.SPayload subPayload;
            _Version.GetPayloadData(out subPayload);
            RmrProtocol.C1Packet.SPayload subPayload1;
            _Kernel.GetPayloadData(out subPayload1);

            UInt32 idx = 0;
            UInt32 payloadLength = subPayload.Header.PayloadLength + subPayload1.Header.PayloadLength;
            packet.Payload.Payload = new byte[payloadLength];
            RmrProtocol.C1Packet.PayloadToByteArray(subPayload).CopyTo(packet.Payload.Payload, idx);
            idx += subPayload.Header.PayloadLength;
            RmrProtocol.C1Packet.PayloadToByteArray(subPayload1).CopyTo(packet.Payload.Payload, idx);
            idx += subPayload1.Header.PayloadLength;
            RmrProtocol.C1Packet.CalculatePacketLength(ref packet);

            return packet;
        }

        public virtual bool SetPacketData(RmrProtocol.C1Packet.SPacket packet)
        {
            bool retVal = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.FileContainer)
            {
                try
                {
                    UInt32 idx = 0;
                    // ByteArrayToPayload advances idx past the version, so the kernel read starts
                    // where the version ended.
                    RmrProtocol.C1Packet.SPayload subPayload = RmrProtocol.C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref idx);
                    Version.SetPayloadData(subPayload, false);
                    RmrProtocol.C1Packet.SPayload subPayload1 = RmrProtocol.C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref idx);
                    Kernel.SetPayloadData(subPayload1, false);
                }
                catch
                {
                    // Any exception returns false, and a version that has already been loaded
                    // stays loaded.
                    retVal = false;
                }
            }
            else
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Compares only the version part.
        /// </summary>
        public bool VersionEquals(CVersion other)
        {
            bool retVal = true;
            retVal = _Version.Equals(other);
            return retVal;
        }

        public bool KernelEquals(CKernel other)
        {
            bool retVal = true;
            retVal = _Kernel.Equals(other);
            return retVal;
        }
    }
}
