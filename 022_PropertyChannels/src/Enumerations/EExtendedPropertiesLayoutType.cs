namespace PropertyChannels.Enumerations
{
    /// <summary>
    /// How extended properties are shown: not at all, over the control in an adorner, in a
    /// separate dialog, on the main layout, as a vertical strip in the property screens, or as
    /// a panel in the grid of the audio configuration screen.
    /// </summary>
    public enum EExtendedPropertiesLayoutType
    {
        None,
        Adorner,
        Dialog,
        Main,
        Vertical,
        Grid
    }
}
