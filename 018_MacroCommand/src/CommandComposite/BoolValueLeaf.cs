/*
 * Holds a boolean command value with default, range, precision and property id settings for
 * editing, and raises a change notification whenever Value is assigned. SetSelected updates the
 * value from another leaf or from text, and falls back to DefaultValue when the text cannot be
 * parsed.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Linq;

using Common;
using Common.Constants;
using Common.Helpers;

using MacroCommand.Properties;

namespace MacroCommand.CommandComposite
{
    public class BoolValueLeaf : ValueLeaf, ICmdViewModel
    {
        private bool _value;

        #region construction
        public BoolValueLeaf(string name) : base(name) 
        {
            // The value and copy constructors pass through here, so those leaves are tagged
            // INTEGERVALUE. The command string builder then appends ToString(), which gives True
            // or False.
            _tokenType = CommandTokenType.INTEGERVALUE;
        }
        public BoolValueLeaf(bool leafValue) : this(string.Empty)
        {
            _value = leafValue;
        }

        /// <summary>
        /// Copies the name and value only; DefaultValue, the range settings and PropertyId keep
        /// their type defaults.
        /// </summary>
        public BoolValueLeaf(BoolValueLeaf vlf)
            : this(vlf._name)
        {
            _value = vlf._value;
        }

        /// <summary>
        /// Token type and name come from the XML; the value stays false.
        /// </summary>
        public BoolValueLeaf(XElement componentElement) : base(componentElement)
        { }

        public BoolValueLeaf(bool initValue, bool defValue, bool max, bool min, bool increment, byte precesion, uint propertyId) : this(initValue)
        {
            DefaultValue = defValue;
            Max = max;
            Min = min;
            Increment = increment;
            Precesion = precesion;
            PropertyId = propertyId;
        }

        #endregion construction
        
        #region public properties

        public bool Value 
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
                RaisePropertyChanged("Value");
            }
        }
        public bool Max { get; protected set; }

        public bool Increment { get; protected set; }

        public bool Min { get; protected set; }

        public bool DefaultValue { get; protected set; }

        public byte Precesion { get; protected set; }

        public uint PropertyId { get; protected set; }

        public string Description { get; protected set; }

        #endregion public properties

        public override string ToString()
        {
            return String.Format("{0}", _value.ToString(CultureInfo.CurrentCulture));
        }

        #region public interface
        public void SetSelected(AbstractCmdComponent comp)
        {
            // A component of any other type is ignored and the current value is kept.
            BoolValueLeaf vl = comp as BoolValueLeaf;
            if (null != vl)
            {
                Value = vl.Value;
            }
        }

        public void SetSelected(string valString)
        {
            try
            {
                // Convert.ToBoolean accepts "true" or "false" in any letter case and returns false
                // for null. Other text throws FormatException, which is caught, and the value
                // becomes DefaultValue.
                bool i = Convert.ToBoolean(valString);
                Value = i;
            }
            catch (Exception)
            {
                Value = DefaultValue;
            }
        }

        #endregion 

    }
}
