namespace RoomRWrappers.Interfaces
{
    /// <summary>
    /// Description of IHaveWAutomaticGainControl.
    /// </summary>
    public interface IHaveWAutomaticGainControl
    {
        /// <summary>
        /// Automatic gain control block exposed by the implementing device.
        /// </summary>
        WAutomaticGainControl WAutomaticGainControl { get; }
    }
}
