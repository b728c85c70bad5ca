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
    /// <summary>
    /// Byte-valued leaf with its own range, step and default; its token type is INTEGERVALUE, so it
    /// is written as a plain integer.
    /// </summary>
    public class ByteValueLeaf : ValueLeaf, ICmdViewModel
    {
        private byte _value;

        #region construction
        public ByteValueLeaf(string name) : base(name) 
        {
            _tokenType = CommandTokenType.INTEGERVALUE;
        }
        /// <summary>
        /// Built with an empty name, so all such leaves of one token type compare equal whatever
        /// their values.
        /// </summary>
        public ByteValueLeaf(byte leafValue) : this(string.Empty)
        {
            _value = leafValue;
        }

        public ByteValueLeaf(ByteValueLeaf vlf)
            : this(vlf._name)
        {
            _value = vlf._value;
            DefaultValue = vlf.DefaultValue;
            Max = vlf.Max;
            Min = vlf.Min;
            Increment = vlf.Increment;
            Precesion = vlf.Precesion;
            PropertyId = vlf.PropertyId;
        }

        /// <summary>
        /// The value is not read from XML, so it starts at 0.
        /// </summary>
        public ByteValueLeaf(XElement componentElement) : base(componentElement)
        { }

        public ByteValueLeaf(byte initValue, byte defValue, byte max, byte min, byte increment, byte precesion, uint propertyId) : this(initValue)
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

        public byte Value 
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
                // Notifies on every set, even when the value does not change.
                RaisePropertyChanged("Value");
            }
        }
        public byte Max { get; protected set; }

        public byte Increment { get; protected set; }

        public byte Min { get; protected set; }

        public byte DefaultValue { get; protected set; }

        public byte Precesion { get; protected set; }

        public uint PropertyId { get; protected set; }

        public string Description { get; protected set; }

        #endregion public properties

        public override string ToString()
        {
            // Uses the current culture, unlike the fixed culture used to build command text.
            return String.Format("{0}", _value.ToString(CultureInfo.CurrentCulture));
        }

        #region public interface
        public void SetSelected(AbstractCmdComponent comp)
        {
            ByteValueLeaf vl = comp as ByteValueLeaf;
            if (null != vl)
            {
                Value = vl.Value;
            }
        }

        public void SetSelected(string valString)
        {
            try
            {
                // Text that is empty, not a number or outside 0 to 255 throws and is replaced by
                // DefaultValue, so bad input never leaves the old value.
                byte i = Convert.ToByte(valString);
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
