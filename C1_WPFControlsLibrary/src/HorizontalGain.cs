using System.Windows.Controls;

namespace C1_WPFControlsLibrary
{
    /// <summary>
    /// Horizontal slider for a gain, a threshold or a time.
    /// </summary>
    public class HorizontalGain : Slider
    {
    }
}
