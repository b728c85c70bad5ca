namespace RoomRWrappers.Interfaces
{
    /// <summary>
    /// Description of IHaveWLimiter.
    /// </summary>
    public interface IHaveWLimiter
    {
        /// <summary>
        /// Limiter block exposed by the implementing device.
        /// </summary>
        WLimiter WLimiter { get; }
    }
}
