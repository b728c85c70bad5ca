/*
 * Languages; None is 0, so an unassigned field reads as None.
 */
namespace AppFramework.Enumerations
{
    public enum ELanguage
    {
        None = 0,
        English,
        SimpleChinese,
        Japanese,
        French,
        Spanish,
        German,
        Korean,
        Russian
    }
}
