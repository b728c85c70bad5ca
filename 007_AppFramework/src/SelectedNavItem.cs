/*
 * Stores a navigation item and two unsigned arguments, all freely settable.
 */
using AppFramework.Enumerations;

namespace AppFramework
{
    public class SelectedNavItem
    {
        public ENavigationItem NavigationItem { get; set; }
        public uint Arg1 { get; set; }
        public uint Arg2 { get; set; }
    }

}
