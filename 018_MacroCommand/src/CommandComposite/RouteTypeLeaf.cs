using System.Xml.Linq;

namespace MacroCommand.CommandComposite
{
    /// <summary>
    /// The type of a route (crosspoint type) in a route command.
    /// </summary>
    public class RouteTypeLeaf : BaseLeaf
    {
        public RouteTypeLeaf(string name)
            : base(name, CommandTokenType.ROUTETYPE)
        {
        }

        public RouteTypeLeaf(RouteTypeLeaf lf)
            : this(lf.Name)
        {
            _displayName = lf._displayName;
        }

        public RouteTypeLeaf(XElement componentElement)
            : base(componentElement)
        {
        }
    }
}
