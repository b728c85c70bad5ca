/*
 * Chooses the WPF data template for a command item from a type: the declared ValueType for
 * ISetPropertyValue items, otherwise the item's runtime type. The checks run in order, so enums
 * and EnumerationValueLeaf are matched first. Leaf types are compared by exact type, so a subclass
 * that is not listed falls through to DefaultDataTemplate. Each template is a settable property,
 * and one left unset is returned as null.
 */
#region Includes
using System;
using System.Windows;
using System.Windows.Controls;
using MacroCommand.ViewModel;
using MacroCommand.CommandComposite;
#endregion

namespace MacroCommand.TemplateSelector
{
    public class CmdDataTemplateSelector : DataTemplateSelector
    {
        public CmdDataTemplateSelector() 
        { 
        }
        public DataTemplate DefaultDataTemplate { get; set; }
        public DataTemplate ByteDataTemplate { get; set; }
        public DataTemplate BooleanDataTemplate { get; set; }
        public DataTemplate EnumDataTemplate { get; set; }
        public DataTemplate StringListDataTemplate { get; set; }
        public DataTemplate IntegerDataTemplate { get; set; }
        public DataTemplate FloatDataTemplate { get; set; }
        public DataTemplate MessageDataTemplate { get; set; }
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            Type t = null;

            // A null item reaches item.GetType() and throws; a setter whose ValueType is null
            // throws at t.IsEnum.
            if( item is ISetPropertyValue)
            {
                ISetPropertyValue setter = item as ISetPropertyValue;
                t = setter.ValueType;
            }
            else
            {
                t = item.GetType();
            }


            if(t.IsEnum || t == typeof(EnumerationValueLeaf))
            {
                return EnumDataTemplate;
            }
            else if( t == typeof(Boolean) || t == typeof(bool))
            {
                return BooleanDataTemplate;
            }
            else if (t == typeof(string) || t == typeof(CmdComposite) || t == typeof(ObjectLeaf) || t == typeof(GroupLeaf) || t == typeof(AudioConfigLeaf) || t == typeof(CmdMultiSelectData) || t == typeof(IdLeaf)) 
            {
                // String values and the listed selection leaves, such as CmdComposite, ObjectLeaf,
                // GroupLeaf and IdLeaf, share the string list template.
                return StringListDataTemplate;
            }

            else if (t == typeof(UInt32) || t == typeof(Int32) || t == typeof(UInt16) ||
                   t == typeof(Int16) || t == typeof(byte) || t == typeof(sbyte) ||
                   t == typeof(IntValueLeaf) || t == typeof(UIntValueLeaf) )
            {
                return IntegerDataTemplate;
            }
            else if( t == typeof(double) || t == typeof(float) || t == typeof(decimal))
            {
                // double, float and decimal values all get the float template.
                return FloatDataTemplate;
            }
            else if( t == typeof(ByteValueLeaf))
            {
                // ByteValueLeaf has its own template, while a plain byte type was already matched
                // by the integer branch above.
                return ByteDataTemplate;
            }
            else if( t == typeof(ValueLeaf))
            {
                return DefaultDataTemplate;
            }
            else if (t == typeof(MessageLeaf))
            {
                return MessageDataTemplate;
            }
            else
            {
                // unknown type
                return DefaultDataTemplate;
            }
        }
    }
}
