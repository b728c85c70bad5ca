/*
 * Picks the WPF template for macro items; SelectTemplate returns DefaultnDataTemplate for every
 * item, whatever its type, or null if that property is unset.
 */
using MacroCommand.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace MacroCommand.TemplateSelector
{
    public class MacroTemplateSelector : DataTemplateSelector
    {
        public MacroTemplateSelector()
        { 
        }

        public DataTemplate DefaultnDataTemplate { get; set; }
        public DataTemplate MacroEditorTemplate { get; set; }


        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            return DefaultnDataTemplate;
        }
    }
}
