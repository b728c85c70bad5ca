using System.Xml.Linq;

namespace MacroCommand.CommandComposite
{
    /// <summary>
    /// The property a command reads or writes, such as Gain.
    /// </summary>
    public class PropertyLeaf : BaseLeaf
    {
        public PropertyLeaf(string name)
            : base(name, CommandTokenType.PROPERTY)
        {
        }

        public PropertyLeaf(PropertyLeaf lf)
            : this(lf.Name)
        {
            _displayName = lf._displayName;
        }

        public PropertyLeaf(XElement componentElement)
            : base(componentElement)
        {
        }
    }
}
