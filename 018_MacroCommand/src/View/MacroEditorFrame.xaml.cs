using System.Windows.Controls;

namespace MacroCommand.View
{
    /// <summary>
    /// The macros tab: the room's macros with add, edit and delete, and the selected macro's name,
    /// description and command list. ResourcesTabViewVM creates it with a MacroEditorFrameVM as
    /// its DataContext.
    /// </summary>
    public partial class MacroEditorFrame : UserControl
    {
        public MacroEditorFrame()
        {
            InitializeComponent();
        }
    }
}
