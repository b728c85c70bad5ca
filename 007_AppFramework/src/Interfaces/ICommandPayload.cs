/*
 * Marks a payload as either a command or a view through PayloadType.
 */
namespace AppFramework.Interfaces
{
    public enum EPayloadType
    {
        Command = 0,
        View = 1,
    }

    public interface ICommandPayload
    {
        EPayloadType PayloadType { get; }
    }
}
