namespace Common.Dialogs
{
    /// <summary>
    /// The choice made in DisconnectDlg: one per button, Cancel also for closing the window.
    /// </summary>
    public enum EDisconnectType
    {
        Cancel,
        SaveToStack,
        SaveLocal,
        NoSave
    }
}
