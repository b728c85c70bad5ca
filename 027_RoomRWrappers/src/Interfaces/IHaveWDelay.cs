namespace RoomRWrappers.Interfaces
{
    /// <summary>
    /// Description of IHaveWDelay.
    /// </summary>
    public interface IHaveWDelay
    {
        /// <summary>
        /// Delay block exposed by the implementing device.
        /// </summary>
        WDelay WDelay { get; }
    }
}
