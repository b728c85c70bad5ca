using System.Xml.Linq;

namespace MacroCommand.CommandComposite
{
    /// <summary>
    /// Marks where a location starts in the command tree; writes nothing itself.
    /// </summary>
    public class StartLocationLeaf : BaseLeaf
    {
        public StartLocationLeaf(string name)
            : base(name, CommandTokenType.STARTLOCATION)
        {
        }

        public StartLocationLeaf(StartLocationLeaf lf)
            : this(lf.Name)
        {
            _displayName = lf._displayName;
        }

        public StartLocationLeaf(XElement componentElement)
            : base(componentElement)
        {
        }
    }
}
