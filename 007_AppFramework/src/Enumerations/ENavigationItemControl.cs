/*
 * Item control kinds; the menu style selector checks only for RadioButton.
 */
namespace AppFramework.Enumerations
{
    public enum ENavigationItemControl
    {
        Default,
        CheckBox,
        RadioButton
    }
}
