namespace RoomRWrappers.Interfaces
{
    /// <summary>
    /// Describe a device which has a gate.
    /// </summary>
    public interface IHaveWGate
    {
        /// <summary>
        /// Gate block exposed by the implementing device.
        /// </summary>
        WGate WGate { get; }
    }
}
