using MacroCommand.CommandComposite;

namespace MacroCommand.ViewModel
{
    /// <summary>
    /// A token of the editor that edits the value of a property; the subclasses expose the value's
    /// limits to the editor control.
    /// </summary>
    public class CmdPropertyData : ICmdViewModel
    {
        protected AbstractCmdComponent _componentValue;

        public CmdPropertyData(AbstractCmdComponent componentValue)
        {
            _componentValue = componentValue;
        }

        public AbstractCmdComponent Value
        {
            get { return _componentValue; }
        }

        /// <summary>
        /// The text goes to the value, when the value takes text.
        /// </summary>
        public void SetSelected(string valString)
        {
            ICmdViewModel value = _componentValue as ICmdViewModel;
            if (value != null)
            {
                value.SetSelected(valString);
            }
        }
    }

    /// <summary>
    /// The command editor's view model, as the editor templates see it.
    /// </summary>
    public class CmdEditorVM
    {
    }

    /// <summary>
    /// A command line of an editor list (macro command, configuration command).
    /// </summary>
    public interface IUtahCommandVM
    {
    }

    /// <summary>
    /// State of a command line in the editor; the Description is the text shown.
    /// </summary>
    public enum CmdEditorStatus
    {
        Empty,
        Valid,
        Invalid,
        EditMode
    }
}
