/*
 * View contract with a settable flag marking adorner display.
 */
namespace PropertyChannels.Interfaces
{
    public interface IPropertyChannelView
    {
        bool IsAdorner { get; set; }
    }
}
