using System;

namespace C1_WPFControlsLibrary
{
    /// <summary>
    /// What the controls share with the view models that feed them.
    /// </summary>
    public static class ControlsCommon
    {
        /// <summary>
        /// State of a LedToggleButton: off, on, or mixed over a group of channels.
        /// Active and Inactive are the bytes the device uses for on and off.
        /// </summary>
        public enum EActiveState
        {
            Inactive = 0,
            Active = 1,
            Indeterminate = 2
        }

        /// <summary>
        /// The value rounded to the nearest step of the increment an up-down moves by.
        /// </summary>
        public static double RoundInc(double value, double increment)
        {
            return Math.Round(value / increment) * increment;
        }
    }
}
