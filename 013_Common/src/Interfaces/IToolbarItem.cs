using System.Windows.Input;

namespace Common.Interfaces
{
    /// <summary>
    /// A toolbar entry: its text, the command it runs and its image.
    /// </summary>
    public interface IToolbarItem
    {
        string Header { get; set; }
        ICommand Command { get; set; }
        object ItemImage { get; set; }
    }
}
