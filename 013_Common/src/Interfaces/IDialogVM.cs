using System;

namespace Common.Interfaces
{
    /// <summary>
    /// A dialog's view model, which asks its view to close.
    /// </summary>
    public interface IDialogVM
    {
        event EventHandler RequestClose;
    }
}
