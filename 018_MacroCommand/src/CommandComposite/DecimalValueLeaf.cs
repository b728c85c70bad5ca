/*
 * Holds a decimal value for a command-tree leaf, together with range metadata. Max, Min,
 * Increment, DefaultValue, Precision and PropertyId have protected setters and are filled only by
 * the constructors. Value raises change notification on each set, and the two SetSelected methods
 * fill it from another leaf or from text.
 */
namespace MacroCommand.CommandComposite
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Xml.Linq;

    using Common.Converters;
    using static Common.Utahsystem;
    using PriveVel;

    public class DecimalValueLeaf : ValueLeaf, ICmdViewModel
    {
        #region Construction

        /// <summary>
        /// Sets every range field to zero; Precision is not assigned and keeps its default of 0.
        /// </summary>
        public DecimalValueLeaf(string name) : base(name)
        {
            this._tokenType = CommandTokenType.DECIMALVALUE;

            Max = 0.0m;
            Min = 0.0m;
            Increment = 0.0m;
            DefaultValue = 0.0m;
            Description = String.Empty;
            PropertyId = 0;
        }

        public DecimalValueLeaf(DecimalValueLeaf vlf)
            : this(vlf._name)
        {
            _value = vlf._value;
        }

        public DecimalValueLeaf(XElement componentElement)
            : base(componentElement)
        {
        }

        /// <summary>
        /// Builds an unnamed leaf. _value is written directly to the field, so no change
        /// notification is raised during construction.
        /// </summary>
        public DecimalValueLeaf(decimal initValue)
            : this (String.Empty)
        {
            _value = initValue;
        }

        /// <summary>
        /// The chain runs the name constructor first, so its zero defaults are overwritten by the
        /// arguments here.
        /// </summary>
        public DecimalValueLeaf(decimal initValue, decimal defValue, decimal max, decimal min, decimal increment, byte precesion, uint propertyId) : this(initValue)
        {
            DefaultValue = defValue;
            Max = max;
            Min = min;
            Increment = increment;
            Precision = precesion;
            PropertyId = propertyId;
        }

        #endregion

        #region

        private decimal _value = 0.0m;

        public decimal Value
        {
            get { return _value; }
            set
            {
                _value = value;
                RaisePropertyChanged("Value");
            }
        }

        public decimal Max
        {
            get;
            protected set;
        }

        private decimal _increment = 0;

        public decimal Increment
        {
            get { return _increment; }
            protected set { _increment = value; }
        }

        public decimal Min
        {
            get;
            protected set;
        }

        public decimal DefaultValue
        {
            get;
            protected set;
        }

        public byte Precision
        {
            get;
            protected set;
        }

        public uint PropertyId
        {
            get;
            protected set;
        }

        public string Description
        {
            get;
            protected set;
        }

        #endregion

        public override string ToString()
        {
            // Always uses three decimal places with en-US formatting, so 2.5m gives "2.500" and
            // 1.23456m gives "1.235".
            return String.Format("{0}", _value.ToString("F3", CultureInfo.GetCultureInfo("en-US")));
        }

        /// <summary>
        /// comp must be a DecimalValueLeaf; for any other argument svf is null and reading
        /// svf.Value throws NullReferenceException.
        /// </summary>
        public void SetSelected(AbstractCmdComponent comp)
        {
            DecimalValueLeaf svf = comp as DecimalValueLeaf;

            Value = svf.Value;
        }

        /// <summary>
        /// Text that cannot be converted, including null-free garbage or overflow, falls back to
        /// DefaultValue instead of throwing. The conversion uses the invariant culture, matching ToString.
        /// </summary>
        public void SetSelected(string floatString)
        {
            try
            {
                // A null string converts to 0 rather than throwing, so null sets Value to 0, not
                // to DefaultValue.
                decimal floatValue = Convert.ToDecimal(floatString, CultureInfo.InvariantCulture);

                Value = floatValue;
            }
            catch (Exception)
            {
                Value = DefaultValue;
            }
        }
    }

}
