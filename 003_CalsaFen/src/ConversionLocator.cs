/*
 * Extends Locator with conversion between C1Packet.SPacket objects and the byte forms the hardware
 * speaks, RoomR or EPA. Outgoing packets pass through ConvertDataToByteArray, which picks RoomR
 * for Converge, Interact and NetStream and lets DeviceLanguage decide for Timpanogos. Depending on
 * CommandVersion, EPA output may be rewritten again by FileConverter. Incoming Timpanogos data is
 * recognised as EPA by its first byte and converted back to an SPacket. A payload type of 0 raises
 * DeviceArrival_S and stores a DiscoveryPackage; any other type raises DataArrival. DeviceLanguage
 * must be set before any Timpanogos conversion, or an exception is thrown.
 */
using System;
using FileUpConvert;
using IxteLix;
using System.Net;

namespace CalsaFen
{
    public class ConversionLocator : Locator, IDisposable
    {
        /// <param name="deviceFamily">EDeviceType type</param>
        /// <param name="connectionString">the device which found us</param>
        /// <param name="data">new data</param>
        public delegate void DeviceArrivalDelegate_S(C1LocatorCommon.EDeviceType deviceFamily, string connectionString, C1Packet.SPacket data);
        public event DeviceArrivalDelegate_S DeviceArrival_S;

        public delegate void DataArrivalDelegate(C1LocatorCommon.EDeviceType deviceFamily, string connectionString, C1Packet.SPacket data);
        public event DataArrivalDelegate DataArrival;

        private FileConverter _FileConverter = new FileConverter();

        #region IDisposable True
        ~ConversionLocator()
        {
            Dispose();
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        void IDisposable.Dispose()
        {
            Dispose();
        }
        #endregion

        public enum EDeviceLanguage : byte
        {
            None,
            RoomR,
            Epa
        }

        /// <summary>
        /// CommandVersion starts at 3, which keeps EPA output exactly as ConvertToEPA produced it;
        /// DeviceLanguage keeps its default, None.
        /// </summary>
        public ConversionLocator() : base()
        {
            CommandVersion = 3;
        }
        
        public ushort CommandVersion { get; set; }

        /// <summary>
        /// Defines the WordSet language used by the hardware we are searching for
        /// </summary>
        public EDeviceLanguage DeviceLanguage { get; set; }

        /// <summary>
        /// Returns false without sending when conversion fails, or when DevicesToLocate names none
        /// of Converge, Interact, NetStream or Timpanogos, because the helper then leaves
        /// convSuccess false.
        /// </summary>
        public bool BroadcastSpecificData_S(C1Packet.SPacket data)
        {
            bool status = false;

            bool convSuccess = false;
            byte[] convertedData = null;

            ConvertDataToByteArray(data, ref convSuccess, ref convertedData);
            if (convSuccess)
            {
                status = BroadcastSpecificData(convertedData);
            }

            return status;
        }

        /// <summary>
        /// Uses the same conversion as BroadcastSpecificData_S, then sends to one address and
        /// returns the base call's result as is.
        /// </summary>
        public bool SendSpecificDataToSpecificIP_S(string ipAddress, C1Packet.SPacket data)
        {
            bool status = false;

            bool convSuccess = false;
            byte[] convertedData = null;

            ConvertDataToByteArray(data, ref convSuccess, ref convertedData);

            if (convSuccess)
            {
                status = SendSpecificDataToSpecificIP(ipAddress, convertedData);
            }

            return status;
        }

        /// <summary>
        /// Chooses the encoding from the deviceType argument, not from DevicesToLocate as the send
        /// methods do. For None or an unlisted value convSuccess stays true, so SetDiscoveryData is
        /// called with null data.
        /// </summary>
        public void SetDiscoveryData_S(C1LocatorCommon.EDeviceType deviceType, C1Packet.SPacket data)
        {
            bool convSuccess = true;
            byte[] convertedData = null;
            // Converge, Interact and NetStream always get RoomR bytes. Only Timpanogos goes
            // through the DeviceLanguage selection.
            switch (deviceType)
            {
                case C1LocatorCommon.EDeviceType.Converge:
                case C1LocatorCommon.EDeviceType.Interact:
                case C1LocatorCommon.EDeviceType.NetStream:
                    convertedData = C1Packet.PacketToByteArray(data);
                    break;

                case C1LocatorCommon.EDeviceType.Timpanogos:
                    convSuccess = ConvertDataToByteArray(data, out convertedData);
                    break;

                case C1LocatorCommon.EDeviceType.None:
                default:
                    break;
            }

            if (convSuccess == true)
            {
                SetDiscoveryData(deviceType, convertedData);
            }
        }

        /// <summary>
        /// The Converge, Interact and NetStream handlers add nothing to the base behaviour; only
        /// the Timpanogos handler is replaced.
        /// </summary>
        protected override void CUdpLocator_GotData(IPAddress ipAddress, byte[] data)
        {
            base.CUdpLocator_GotData(ipAddress, data);
        }

        protected override void IUdpLocator_GotData(IPAddress ipAddress, byte[] data)
        {
            base.IUdpLocator_GotData(ipAddress, data);
        }

        protected override void NUdpLocator_GotData(IPAddress ipAddress, byte[] data)
        {
            base.NUdpLocator_GotData(ipAddress, data);
        }

        protected override void TUdpLocator_GotData(IPAddress ipAddress, byte[] data)
        {
            bool success = true;
            C1Packet.SPacket receivedPacket;

            // A first byte of 0x01 marks EPA; anything else is parsed as a RoomR packet, and a
            // parse that consumes no bytes counts as a failure. A failed conversion raises no
            // event.
            if (IsDataEPA(data))
            {
                receivedPacket = ConvertDataToSPacketFromEpa(data, out success);
            }
            else
            {
                uint dataUsed = 0;
                receivedPacket = C1Packet.ByteArrayToPacket(data, ref dataUsed);
                if (dataUsed == 0)
                {
                    success = false;
                }
            }

            if (success)
            {
                // Payload type 0 marks a discovery reply; any other type goes out through
                // DataArrival and does not touch the device list.
                if (receivedPacket.Payload.Header.PayloadType == 0)
                {
                    if (DeviceArrival_S != null)
                    {
                        DeviceArrival_S(C1LocatorCommon.EDeviceType.Timpanogos, ipAddress.ToString(), receivedPacket);
                    }

                    // Only a discovery reply is the device's record: it is kept re-serialized as
                    // RoomR, with the current time in ticks, even when it arrived as EPA.
                    DiscoveryPackage newPackage = new DiscoveryPackage(C1LocatorCommon.EDeviceType.Timpanogos, C1Packet.PacketToByteArray(receivedPacket), DateTime.Now.Ticks);
                    AddNewDevice(ipAddress, newPackage);
                }
                else
                {
                    if (DataArrival != null)
                    {
                        DataArrival(C1LocatorCommon.EDeviceType.Timpanogos, ipAddress.ToString(), receivedPacket);
                    }
                }
            }
        }

        private bool ConvertDataToByteArray(C1Packet.SPacket packet, out byte[] newData)
        {
            // DeviceLanguage defaults to None, so callers must set it before any Timpanogos
            // conversion or this throws.
            if (DeviceLanguage == EDeviceLanguage.None)
            {
                throw new Exception(string.Format("ConversionLocator: Device Language not defined."));
            }

            bool success = false;
            newData = null;

            switch (DeviceLanguage)
            {
                case EDeviceLanguage.RoomR:
                    newData = C1Packet.PacketToByteArray(packet);
                    success = true;
                    break;

                case EDeviceLanguage.Epa:
                    success = QuaneTia.CommandConverter.ConvertToEPA(packet, out newData, 0);

                    // CommandVersion decides the post-processing: 2 and 3 keep the EPA bytes, 1
                    // runs them through FileConverter with target 3, and any other value fails
                    // with null data. For example, CommandVersion 4 returns false even when
                    // ConvertToEPA succeeded.
                    switch (CommandVersion)
                    {
                        case 2:
                            // if incoming packet is version 2, we actually want to do nothing
                            break;

                        case 3:
                            // default for xml version 3, do nothing here
                            break;

                        case 1:
                            object tempCmd;
                            _FileConverter.ConvertEPACommand(newData, out tempCmd, 3);
                            // Only ConvertToEPA's result decides whether tempCmd replaces newData.
                            if (success)
                            {
                                newData = (byte[])tempCmd;
                            }
                            break;
                        default:
                            success = false;
                            newData = null;
                            break;
                    }
                    break;

                case EDeviceLanguage.None:
                default:
                    newData = null;
                    break;
            }

            return success;
        }

        /// <summary>
        /// This converts the byte array based on the selected DeviceLanguage. If
        /// the language option is not selected, there is no conversion.
        /// </summary>
        /// <param name="success">true if newData is valid</param>
        /// <param name="newData">new byte array of converted values</param>
        private void ConvertDataToByteArray(C1Packet.SPacket data, ref bool success, ref byte[] newData)
        {
            // Converge, Interact and NetStream are tested first, so a mask holding one of them
            // plus Timpanogos, such as 0x09, produces RoomR bytes and never consults
            // DeviceLanguage. With none of the four bits set, success and newData keep the
            // caller's values.
            if ((DevicesToLocate & C1LocatorCommon.EDeviceType.Converge) == C1LocatorCommon.EDeviceType.Converge ||
                (DevicesToLocate & C1LocatorCommon.EDeviceType.Interact) == C1LocatorCommon.EDeviceType.Interact ||
                (DevicesToLocate & C1LocatorCommon.EDeviceType.NetStream) == C1LocatorCommon.EDeviceType.NetStream)
            {
                newData = C1Packet.PacketToByteArray(data);
                success = true;
            }
            else if ((DevicesToLocate & C1LocatorCommon.EDeviceType.Timpanogos) == C1LocatorCommon.EDeviceType.Timpanogos)
            {
                success = ConvertDataToByteArray(data, out newData);
            }
        }

        /// <summary>
        /// Works in two steps. FileConverter first converts the EPA command using the current
        /// CommandVersion; the result is then printed and turned into an SPacket. If the first step
        /// fails, an empty SPacket is returned with success false.
        /// </summary>
        private C1Packet.SPacket ConvertDataToSPacketFromEpa(byte[] data, out bool success)
        {
            C1Packet.SPacket receivedPacket = new C1Packet.SPacket();
            object tempCmd;
            success = _FileConverter.ConvertEPACommand(data, out tempCmd, CommandVersion);
            if (success)
            {
                C1LocatorCommon.PrintEpaPacket(true, (byte[])tempCmd);
                success = QuaneTia.CommandConverter.ConvertFromEpa(0, 0, (byte[])tempCmd, out receivedPacket);
            }
            return receivedPacket;
        }

        private bool IsDataEPA(byte[] data)
        {
            bool status = false;
            // Only the first byte is examined; an empty array makes this index throw.
            if (data[0] == 0x01)
            {
                status = true;
            }

            return status;
        }
    }
}
