namespace C1_WPFControlsLibrary
{
    /// <summary>
    /// The gain control of the newer panels.
    /// </summary>
    public class NewGainControl : GainControl
    {
    }
}
