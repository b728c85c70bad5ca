using System.Xml.Linq;

namespace Common.Interfaces
{
    /// <summary>
    /// A model object that writes itself as an XML element of the solution file.
    /// </summary>
    public interface ISerialize
    {
        XElement Serialize();
    }
}
