/*
 * Mini-app modes; the converter's default branch handles both Null and None.
 */
namespace AppFramework.Enumerations
{
    public enum EActiveMiniApp
    {
        Null,
        Select,
        Info,
        Admin,
        Control,
        Edit,
        None,
    }
}
