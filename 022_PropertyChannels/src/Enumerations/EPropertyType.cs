/*
 * Distinguishes property kinds: none, single, group, or ad hoc.
 */
namespace PropertyChannels.Enumerations
{
    public enum EPropertyType
    {
        None,
        Single,
        Group,
        AdHoc
    }
}
