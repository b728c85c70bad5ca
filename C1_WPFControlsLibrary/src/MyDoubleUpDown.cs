namespace C1_WPFControlsLibrary
{
    /// <summary>
    /// Up/down for a decimal setting (ratio, hold time, attenuation).
    /// </summary>
    public class MyDoubleUpDown : GainControl
    {
    }
}
