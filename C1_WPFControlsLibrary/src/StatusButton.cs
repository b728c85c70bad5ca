using System.Windows.Controls;

namespace C1_WPFControlsLibrary
{
    /// <summary>
    /// Button that opens a processing block's panel and shows whether the block is on.
    /// </summary>
    public class StatusButton : Button
    {
    }
}
