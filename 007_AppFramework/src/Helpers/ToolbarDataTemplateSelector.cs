/*
 * Chooses between two templates assigned through properties: the separator template for Separator
 * items and the button template for all other NavigationData items.
 */
using AppFramework.Enumerations;
using AppFramework.NavigationModel;
using System.Windows;
using System.Windows.Controls;

namespace AppFramework.Helpers
{
    public class ToolbarDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// If a property is left unset, the matching items get a null template.
        /// </summary>
        public DataTemplate ToolbarButtonItemDataTemplate { get; set; }
        public DataTemplate ToolbarSeperatorItemDataTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            NavigationData navigationData = item as NavigationData;
            FrameworkElement element = container as FrameworkElement;

            // Both checks must pass; other items or containers fall through to the base result,
            // which is null.
            if (navigationData != null && element != null)
            {
                if (navigationData.NavigationItem == ENavigationItem.Separator) return ToolbarSeperatorItemDataTemplate;
                else return ToolbarButtonItemDataTemplate; 
            }

            return base.SelectTemplate(item, container);    
        }
    }
}
