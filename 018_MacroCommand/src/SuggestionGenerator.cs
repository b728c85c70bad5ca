namespace MacroCommand
{
    using System;
    using System.Linq;
    using System.Reflection;

    using Common.Attributes;
    using PriveVel;
    using RoomRWrappers;

    /// <summary>
    /// What the editor offers while a command is typed, and what the command walkers ask about
    /// the model's display types.
    /// </summary>
    public static class SuggestionGenerator
    {
        /// <summary>
        /// The display type whose properties a filter of this type takes (frequency, gain,
        /// bandwidth, slope, ...); null for no filter.
        /// </summary>
        public static Type GetFilterType(FilterTypes filterType)
        {
            if (filterType == FilterTypes.None)
            {
                return null;
            }
            // A crossover's Slope and FilterSubType are the crossover command's own, with the ids
            // the crossover statement reads.
            if (filterType == FilterTypes.Bessel || filterType == FilterTypes.Butterworth || filterType == FilterTypes.LinkWitzRiely)
            {
                return typeof(IxteLix.CCrossoverFilterCmd);
            }
            return typeof(WFilter);
        }

        /// <summary>
        /// True when the command language edits the property with a toggle button, so its values
        /// are the toggle enumerations (EBooleanToggle, EOnOffToggle).
        /// </summary>
        public static bool HasTogglableAttribute(PropertyInfo propertyInfo)
        {
            if (propertyInfo == null)
            {
                return false;
            }
            return propertyInfo.GetCustomAttributes(typeof(UtahCmdLangAttribute), true)
                               .Cast<UtahCmdLangAttribute>()
                               .Any(a => a.ControlValue == UtahCmdLangControl.ToggleButton);
        }
    }
}
