using System.Windows.Controls;

namespace C1_WPFControlsLibrary
{
    /// <summary>
    /// Level meter of a channel.
    /// </summary>
    public class NewMeterControl : ProgressBar
    {
    }
}
