namespace RoomRWrappers.Interfaces
{
    /// <summary>
    /// Describes a device which has a compressor.
    /// </summary>
    public interface IHaveWCompressor
    {
        /// <summary>
        /// Compressor block exposed by the implementing device.
        /// </summary>
        WCompressor WCompressor { get; }
    }
}
