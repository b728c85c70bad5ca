/*
 * Picks a menu item style from the item's NavigationData. It tests, in order, for Separator,
 * SubMenu, the RadioButton control and the SubHeader section type, and otherwise falls back to the
 * normal style. Each style is found by key through FindResource on the container.
 */
using AppFramework.Enumerations;
using AppFramework.NavigationModel;
using System.Windows;
using System.Windows.Controls;

namespace AppFramework.Helpers
{
    public class MenuSeparatorStyleSelector : StyleSelector
    {
        public override Style SelectStyle(object item, DependencyObject container)
        {
            NavigationData navigationData = item as NavigationData;
            if (navigationData != null)
            {
                // Test order decides ties; for example, a Separator marked RadioButton still gets
                // the separator style. The container must be a FrameworkElement or the cast
                // throws, and FindResource throws if the key is not found.
                if (navigationData.NavigationItem == ENavigationItem.Separator) return ((FrameworkElement)container).FindResource("menuSeparatorStyle") as Style;
                else if (navigationData.NavigationItem == ENavigationItem.SubMenu) return ((FrameworkElement)container).FindResource("menuSubmenuStyle") as Style;
                else if (navigationData.NavigationItemControl == ENavigationItemControl.RadioButton) return ((FrameworkElement)container).FindResource("menuRadioButtonStyle") as Style;
                else if (navigationData.NavigationSectionType == ENavigationSectionType.SubHeader) return ((FrameworkElement)container).FindResource("menuSubmenuHeaderStyle") as Style;
                else return ((FrameworkElement)container).FindResource("menuNormalStyle") as Style;
            }

            // Items that are not NavigationData get the base result, which is null, so no style is
            // applied.
            return base.SelectStyle(item, container);
        }
    }
}
