/*
 * Leaf tagged ID that holds only a name. Its copy constructor copies that name, and its XML
 * constructor leaves reading to BaseLeaf.
 */
namespace MacroCommand.CommandComposite
{
    using static Common.Utahsystem;
    using PriveVel;
    using System.Xml.Linq;

    public class IdLeaf : BaseLeaf
    {
        public IdLeaf(string name)
            : base(name, CommandTokenType.ID)
        {
        }

        public IdLeaf(IdLeaf id)
            : this(id.Name)
        {
        }

        public IdLeaf(XElement componentElement)
            : base(componentElement)
        {
        }
    }
}
