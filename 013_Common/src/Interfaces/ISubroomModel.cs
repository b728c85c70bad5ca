namespace Common.Interfaces
{
    /// <summary>
    /// Marks a subroom of the model.
    /// </summary>
    public interface ISubroomModel
    {
    }
}
