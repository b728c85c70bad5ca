using System.Xml.Linq;

namespace MacroCommand.CommandComposite
{
    /// <summary>
    /// Leaf holding a value of a command; as itself a plain string value (STRINGVALUE), and the
    /// base of the typed value leaves, which set their own token type.
    /// </summary>
    public class ValueLeaf : BaseLeaf
    {
        public ValueLeaf(string name)
            : base(name, CommandTokenType.STRINGVALUE)
        {
        }

        public ValueLeaf(ValueLeaf vlf)
            : base(vlf.Name, vlf.TokenType)
        {
            _displayName = vlf._displayName;
        }

        public ValueLeaf(XElement componentElement)
            : base(componentElement)
        {
        }
    }
}
