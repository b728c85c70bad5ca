using System;
using System.Windows.Controls;

namespace SystemView.View
{
    /// <summary>
    /// The macro recorder tab: new/open/close a macro, the recorded commands, and the properties
    /// and matrix views whose edits are recorded. ResourcesTabViewVM creates it with a
    /// MacroRecorderVM as its DataContext and disposes it before building the next one.
    /// </summary>
    public partial class MacroRecorderTabView : UserControl, IDisposable
    {
        public MacroRecorderTabView()
        {
            InitializeComponent();
        }

        public void Dispose()
        {
            // Releases the view model once; the DataContext is cleared so a second call does nothing.
            IDisposable disposable = this.DataContext as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
                this.DataContext = null;
            }
        }
    }
}
