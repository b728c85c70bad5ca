/*
 * Turns an EDeviceStatus binding value into a background brush: green for Good, yellow for
 * Warning, red for Error. Unknown, null and any value that is not an EDeviceStatus get black. The
 * converter supports one-way binding only.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;
using Select.ViewModel;

namespace Select.Converters
{
    public class EDeviceStatusToBackgroundBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The as-cast yields null instead of throwing when value holds some other boxed type,
            // which routes it to the black fallback.
            EDeviceStatus? ds = value as EDeviceStatus?;

            if (ds.HasValue)
            {
                switch (ds)
                {
                    case EDeviceStatus.Good:
                        return new SolidColorBrush(Color.FromRgb(0, 255, 0));

                    case EDeviceStatus.Warning:
                        return new SolidColorBrush(Color.FromRgb(255, 255, 0));

                    case EDeviceStatus.Error:
                        return new SolidColorBrush(Color.FromRgb(255, 0, 0));
                }

            }
            return new SolidColorBrush(Color.FromRgb(0, 0, 0));
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any two-way binding that writes back through this converter ends up here and throws.
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
