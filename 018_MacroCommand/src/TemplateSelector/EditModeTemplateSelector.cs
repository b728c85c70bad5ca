/*
 * Picks the WPF template for command editor items; SelectTemplate returns CmdDisplayTemplate for
 * every item, or null if that property is unset.
 */
using MacroCommand.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace MacroCommand.TemplateSelector
{
    public class EditModeTemplateSelector : DataTemplateSelector
    {

        public EditModeTemplateSelector()
        { 
        }

        public DataTemplate CmdDisplayTemplate { get; set; }
        public DataTemplate CmdEditorTemplate { get; set; }


        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            CmdEditorVM editorVm = item as CmdEditorVM;

            return CmdDisplayTemplate;
        }
    }
}
