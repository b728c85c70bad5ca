/*
 * Stores a name and returns it as the object's text.
 */
namespace ObveBex
{
    class MacroData
    {
        public string Name { get; set; }

        public override string ToString()
        {
            // A null or empty name falls back to the default type name.
            if (Name != null && Name != string.Empty) return Name;
            return base.ToString();
        }
    }
}
