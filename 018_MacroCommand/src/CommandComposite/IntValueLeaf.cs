namespace MacroCommand.CommandComposite
{
    using System.Globalization;
    using System.Xml.Linq;

    /// <summary>
    /// A signed integer value leaf with the limits and step its editor offers.
    /// </summary>
    public class IntValueLeaf : ValueLeaf
    {
        private int _value;

        public IntValueLeaf(string name) : base(name)
        {
            _tokenType = CommandTokenType.INTEGERVALUE;
        }

        /// <summary>
        /// Copies the name and the current value; the limits go back to zero.
        /// </summary>
        public IntValueLeaf(IntValueLeaf vlf)
            : this(vlf._name)
        {
            _value = vlf._value;
        }

        public IntValueLeaf(XElement componentElement)
            : base(componentElement)
        {
        }

        public int Value
        {
            get { return _value; }
            set
            {
                _value = value;
                RaisePropertyChanged("Value");
            }
        }

        public int Max { get; protected set; }

        public int Min { get; protected set; }

        public int Increment { get; protected set; }

        public override string ToString()
        {
            return _value.ToString( CultureInfo.GetCultureInfo("en-US"));
        }
    }
}
