/*
 * Chooses a style for each item in a device list. A DeviceInfo whose VirtualID is "0" gets the
 * resource "groupStyle", any other DeviceInfo gets "normalStyle", and items of other types fall
 * back to the base selector.
 */
using System.Windows;
using System.Windows.Controls;
using Select.ViewModel;

namespace Select.Helpers
{
    public class DeviceInfoStyleSelector : StyleSelector
    {
        public override Style SelectStyle(object item, DependencyObject container)
        {
            DeviceInfo di = item as DeviceInfo;

            // FindResource searches upward from the container to the application resources and
            // throws if the key is absent, so both style keys must be defined on that path.
            if (di != null)
            {
                // a Comm-Server II
                if (di.VirtualID == "0")
                {
                    // a Comm-Server II
                    return (container as FrameworkElement).FindResource("groupStyle") as Style;
                }
                else
                {
                    // a D-MAX
                    return (container as FrameworkElement).FindResource("normalStyle") as Style;
                }
            }
            else
            {
                // something is wrong
                return base.SelectStyle(item, container);
            }

        }
    }
}
