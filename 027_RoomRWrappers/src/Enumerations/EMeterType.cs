/*
 * Meter points valued 1 to 3; default 0 matches no member.
 */
namespace RoomRWrappers.Enumerations
{
    public enum EMeterType
    {
        PreGain = 1,
        PostGain = 2,
        PostProcess = 3
    }
}
