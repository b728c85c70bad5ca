namespace CommMgr.Interfaces
{
    /// <summary>
    /// A command consumer that also hands out the meter manager (the communication manager);
    /// meter wrappers reach the manager through it.
    /// </summary>
    public interface IMeterManager
    {
        MeterManager MeterMgr { get; }
    }
}
