namespace Common.Interfaces
{
    /// <summary>
    /// Marks a physical room of the model.
    /// </summary>
    public interface IRoomModel
    {
    }
}
