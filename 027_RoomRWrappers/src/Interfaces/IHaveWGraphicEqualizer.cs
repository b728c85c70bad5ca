namespace RoomRWrappers.Interfaces
{
    /// <summary>
    /// Description of IHaveWGraphicEqualizer.
    /// </summary>
    public interface IHaveWGraphicEqualizer
    {
        /// <summary>
        /// Graphic equalizer block exposed by the implementing device.
        /// </summary>
        WGraphicEqualizer WGraphicEqualizer { get; }
    }
}
