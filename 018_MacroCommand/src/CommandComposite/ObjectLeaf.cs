using System.Xml.Linq;

namespace MacroCommand.CommandComposite
{
    /// <summary>
    /// An object of a location, such as the Mic1 of Room.Mic1.
    /// </summary>
    public class ObjectLeaf : BaseLeaf
    {
        public ObjectLeaf(string name)
            : base(name, CommandTokenType.OBJECT)
        {
        }

        public ObjectLeaf(ObjectLeaf lf)
            : this(lf.Name)
        {
            _displayName = lf._displayName;
        }

        public ObjectLeaf(XElement componentElement)
            : base(componentElement)
        {
        }
    }
}
