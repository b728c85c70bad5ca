/*
 * Chooses the row style for each item in a WPF list, so that group header rows and ordinary
 * resource rows can look different; any other item gets the base class's style.
 */
using AudioConfigProperties.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace AudioConfigProperties.Helpers
{
    public class ResourceStyleSelector : StyleSelector
    {
        public override Style SelectStyle(object item, DependencyObject container)
        {

            AudioConfigResourceVM resource = item as AudioConfigResourceVM;
            if (resource != null)
            {
                if (resource.IsGroup)
                {
                    // FindResource searches upward from the container and throws if no resource
                    // with that key is found.
                    return (container as FrameworkElement).FindResource("groupStyle") as Style;
                }
                return (container as FrameworkElement).FindResource("normalStyle") as Style;
            }
            return base.SelectStyle(item, container);
        }

    }
}
