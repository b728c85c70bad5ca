namespace CommMgr.Interfaces
{
    /// <summary>
    /// Asks the connected device for the names of its external (Dante) channels.
    /// </summary>
    public interface IRequestExternalDeviceNamespace
    {
        void RequestDanteNamespace();
    }
}
