using System;

namespace Common.Attributes
{
    /// <summary>
    /// The control the command language editor shows for a wrapper property; Ignore leaves the
    /// property out of the editor.
    /// </summary>
    public enum UtahCmdLangControl
    {
        Ignore,
        CheckBox,
        TextBox,
        NumericUpDown,
        RadioButton,
        ToggleButton,
        SliderGroup,
        EnableBypass,
        gain,
        PROP_ENA_BIT_RO,
        PROP_EXP_RO
    }

    /// <summary>
    /// Tags a wrapper property or method with the control that edits it in the command language.
    /// </summary>
    public class UtahCmdLangAttribute : Attribute
    {
        public UtahCmdLangAttribute(UtahCmdLangControl controlValue)
        {
            ControlValue = controlValue;
        }

        public UtahCmdLangControl ControlValue { get; private set; }
    }
}
