/*
 * Reduces a set of preset resources to a three-state value for one group header. It returns true
 * when every member of the named group is in the preset, null when only some are, and false when
 * none are or either input is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using PresetProperties.ViewModel;
namespace PresetProperties.Helpers
{
    public class PresetResourceToBooleanConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            IEnumerable<PresetResourceVM> extendedCollection = values[0] as IEnumerable<PresetResourceVM>;
            string groupName = values[1] as string;
            // If either value fails its cast, such as an unset binding, the result is false.
            if (extendedCollection != null && groupName != null)
            {
                IEnumerable<PresetResourceVM> matchedChannels = extendedCollection.Where(c => c.GroupName.Equals(groupName));
                int matches = matchedChannels.Where(c => c.IncludedInPreset).Count();
                // An empty group gives 0 matches against a count of 0, so it reports true.
                if (matches.Equals(matchedChannels.Count()))
                {
                    return true;
                }
                else if(matches > 0) 
                {
                    // Null is the indeterminate state, for example when 2 of 5 channels are
                    // included.
                    return null;
                }
            }
            return false;
            
        }

        /// <summary>
        /// Binding is one-way only, and writing back through this converter throws.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
