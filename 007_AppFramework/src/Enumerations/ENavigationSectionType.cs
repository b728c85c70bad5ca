/*
 * Section roles; the menu style selector gives SubHeader its own style.
 */
namespace AppFramework.Enumerations
{
    public enum ENavigationSectionType
    {
        Header,
        SubHeader,
        Item
    }
}
