namespace PropertyChannels.Enumerations
{
    /// <summary>
    /// How extended properties are shown: not at all, over the control in an adorner, or in a
    /// separate dialog.
    /// </summary>
    public enum EExtendedPropertiesLayoutType
    {
        None,
        Adorner,
        Dialog
    }
}
