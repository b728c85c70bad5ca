using Common.Devices;

namespace Common.Interfaces
{
    /// <summary>
    /// A device attached to a processor's P-Link port (beamforming mic, CobraNet card).
    /// </summary>
    public interface IPLinkDevice : ISerialize
    {
        uint ID { get; }
        string Name { get; set; }
        int DID { get; set; }
        int PLinkOrderIndex { get; set; }
        PlinkDeviceInfo.PlinkDeviceType PLinkDevType { get; }
    }
}
