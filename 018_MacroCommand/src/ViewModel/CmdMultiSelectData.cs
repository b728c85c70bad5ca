using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Common;
using MacroCommand.CommandComposite;

namespace MacroCommand.ViewModel
{
    /// <summary>
    /// A token of the editor offered as a choice among components (commands, groups, objects,
    /// properties); the chosen one is the token's value.
    /// </summary>
    public class CmdMultiSelectData : ModelNotifyChanged, ICmdViewModel
    {
        private readonly ObservableCollection<AbstractCmdComponent> _possibleValues = new ObservableCollection<AbstractCmdComponent>();
        private AbstractCmdComponent _selectedValue;

        public ObservableCollection<AbstractCmdComponent> PossibleValues
        {
            get { return _possibleValues; }
        }

        public AbstractCmdComponent SelectedValue
        {
            get { return _selectedValue; }
            set
            {
                _selectedValue = value;
                RaisePropertyChanged("SelectedValue");
            }
        }

        /// <summary>
        /// Appends the choices that are not offered yet.
        /// </summary>
        public void AddPossibilities(IEnumerable<AbstractCmdComponent> possibilities)
        {
            foreach (AbstractCmdComponent comp in possibilities.ToList())
            {
                if (!_possibleValues.Contains(comp))
                {
                    _possibleValues.Add(comp);
                }
            }
        }

        /// <summary>
        /// Selects the choice whose name is the text, case ignored; no match clears the selection.
        /// </summary>
        public void SetSelected(string valString)
        {
            SelectedValue = _possibleValues.FirstOrDefault(c => string.Equals(c.Name, valString, StringComparison.OrdinalIgnoreCase));
        }
    }
}
