namespace Common.Interfaces
{
    /// <summary>
    /// A model object that can be routed (a channel, resource or group), found by its ID.
    /// </summary>
    public interface IRoutable
    {
        uint ID { get; }
        string Name { get; }
        Utahsystem.RoutableType RoutableType { get; }
    }
}
