/*
 * Picks a container style for each preset resource row. Group rows get the groupStyle resource and
 * other rows get normalStyle, each looked up from the container upward. Items of any other type
 * fall through to the base selector.
 */
using System.Windows;
using System.Windows.Controls;
using PresetProperties.ViewModel;

namespace PresetProperties.Helpers
{
    public class ResourceStyleSelector : StyleSelector
    {
        public override Style SelectStyle(object item, DependencyObject container)
        {

            PresetResourceVM presetResource = item as PresetResourceVM;
            if (presetResource != null)
            {
                if (presetResource.IsGroup)
                {
                    return ((FrameworkElement)container).FindResource("groupStyle") as Style;
                }
                else
                {
                    return ((FrameworkElement)container).FindResource("normalStyle") as Style;
                }
            }
            return base.SelectStyle(item, container);
        }
    }
}
