namespace RoomRWrappers.Interfaces
{
    /// <summary>
    /// Describe a device with noise cancellation.
    /// </summary>
    public interface IHaveWNoiseCancellation
    {
        /// <summary>
        /// Noise cancellation block exposed by the implementing device.
        /// </summary>
        WNoiseCancellation WNoiseCancellation { get; }
    }
}
