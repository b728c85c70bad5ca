/*
 * Holds a name and uses it as its text, falling back to the type name when null or empty.
 */
namespace MeldaVik
{
    class MacroData
    {
        public string Name { get; set; }

        public override string ToString()
        {
            if (Name != null && Name != string.Empty)
            {
                return Name;
            }
            return base.ToString();
        }
    }
}
