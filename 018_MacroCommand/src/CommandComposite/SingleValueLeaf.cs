namespace MacroCommand.CommandComposite
{
    using System.Globalization;
    using System.Xml.Linq;

    /// <summary>
    /// A single precision value leaf with the limits and step its editor offers; written with three decimals.
    /// </summary>
    public class SingleValueLeaf : ValueLeaf
    {
        private float _value;

        public SingleValueLeaf(string name) : base(name)
        {
            _tokenType = CommandTokenType.FLOATVALUE;
        }

        /// <summary>
        /// Copies the name and the current value; the limits go back to zero.
        /// </summary>
        public SingleValueLeaf(SingleValueLeaf vlf)
            : this(vlf._name)
        {
            _value = vlf._value;
        }

        public SingleValueLeaf(XElement componentElement)
            : base(componentElement)
        {
        }

        public float Value
        {
            get { return _value; }
            set
            {
                _value = value;
                RaisePropertyChanged("Value");
            }
        }

        public float Max { get; protected set; }

        public float Min { get; protected set; }

        public float Increment { get; protected set; }

        public override string ToString()
        {
            return _value.ToString("F3", CultureInfo.GetCultureInfo("en-US"));
        }
    }
}
