/*
 * Locator item kinds; the explicit numbers stay fixed even if members are reordered.
 */
namespace AppFramework.Enumerations
{
    public enum ELocatorItemType
    {
        Offline = 0,
        DiscoveredItem = 1,
        Manual = 2
    }
}
