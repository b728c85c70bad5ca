using System.Windows.Controls;

namespace C1_WPFControlsLibrary
{
    /// <summary>
    /// Picker for a microphone's coarse gain step.
    /// </summary>
    public class CoarseGain : ComboBox
    {
    }
}
