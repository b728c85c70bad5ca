/*
 * Nameless ENDLOCATION leaf of the command tree. Its copy constructor takes nothing from its
 * argument, and its XML constructor leaves all reading to BaseLeaf.
 */
namespace MacroCommand.CommandComposite
{
    using System.Xml.Linq;
    using static Common.Utahsystem;
    using PriveVel;

    public class EndLocationLeaf : BaseLeaf
    {
        public EndLocationLeaf()
            : base(string.Empty, CommandTokenType.ENDLOCATION)
        {
        }

        public EndLocationLeaf(EndLocationLeaf lf)
            : this()
        {
        }

       
        
        public EndLocationLeaf(XElement componentElement)
            : base(componentElement)
        {
        }
    }
}
