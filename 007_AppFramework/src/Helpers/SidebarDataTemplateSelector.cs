/*
 * Picks a sidebar item template from the item's NavigationData. Configuration, Preset and
 * ConfigNew each get a dedicated template, and every other entry gets the normal one. Templates
 * are found by key through FindResource on the container.
 */
using AppFramework.Enumerations;
using AppFramework.NavigationModel;
using System.Windows;
using System.Windows.Controls;

namespace AppFramework.Helpers
{
    public class SidebarDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            NavigationData navigationData = item as NavigationData;
            if (navigationData != null)
            {
                // FindResource throws if a key is missing, and the cast throws if the container is
                // not a FrameworkElement.
                if (navigationData.NavigationItem == ENavigationItem.Configuration)
                {
                    return ((FrameworkElement)container).FindResource("sidebarConfigurationDataTemplate") as DataTemplate;
                }
                else if (navigationData.NavigationItem == ENavigationItem.Preset)
                {
                    return ((FrameworkElement)container).FindResource("sidebarPresetDataTemplate") as DataTemplate;
                }
                else if (navigationData.NavigationItem == ENavigationItem.ConfigNew)
                {
                    return ((FrameworkElement)container).FindResource("sidebarAddButtonDataTemplate") as DataTemplate;
                }
                else
                {
                    // Everything else, including PresetNew, uses the normal template.
                    return ((FrameworkElement)container).FindResource("sidebarNormalDataTemplate") as DataTemplate;
                }
            }

            // Non-NavigationData items get the base result, which is null.
            return base.SelectTemplate(item, container);
        }
    }
}
