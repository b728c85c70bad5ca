/*
 * Holds a typed value T with a default, a range, an increment, a precision and a property id, for
 * command-tree leaves of several numeric types and bool. The constructor derives the token type
 * from T, and FormatSpec and ToString use that token type and Precision to render the value. Every
 * metadata setter raises change notification. ValueType exposes T so that CmdComponentFactory can
 * pick the matching closed type when cloning.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Common;
using PriveVel;

namespace MacroCommand.CommandComposite
{
    public class GenericIntergalTypeLeaf<T> : ValueLeaf, ICmdViewModel, ISetPropertyValue
    {
        private T _value;
        public GenericIntergalTypeLeaf(T initValue)
            : base(String.Empty)
        {
            _value = initValue;
            // The token type starts as NONE, and a T outside the lists below, such as long or
            // char, keeps it.
            TokenType = CommandTokenType.NONE;
            Type type = typeof(T);

            // bool is grouped with the integer types, so a bool leaf is INTEGERVALUE and ToString
            // writes it as "1" or "0".
            if (type == typeof(bool) ||
                type == typeof(Int16) ||
                type == typeof(UInt16) ||
                type == typeof(UInt32) ||
                type == typeof(Int32) ||
                type == typeof(short) ||
                type == typeof(ushort) ||
                type == typeof(uint) ||
                type == typeof(int) ||
                type == typeof(sbyte) ||
                type == typeof(byte))
            {
                _tokenType = CommandTokenType.INTEGERVALUE;
            }
            else if (type == typeof(Single) ||
                     type == typeof(float) ||
                     type == typeof(double))
            {
                _tokenType = CommandTokenType.FLOATVALUE;
            }
            else if (type == typeof(String))
            {
                _tokenType = CommandTokenType.STRINGVALUE;
                // For a string T the name is the initial text, and a null initial string throws
                // NullReferenceException here.
                _name = initValue.ToString();
            }
            else if (type == typeof(decimal))
            {
                _tokenType = CommandTokenType.DECIMALVALUE;
            }
        }

        /// <summary>
        /// Goes through the full constructor, so the metadata setters raise change notifications
        /// while the copy is built.
        /// </summary>
        public GenericIntergalTypeLeaf(GenericIntergalTypeLeaf<T> lf)
            : this(lf._value, lf.DefaultValue, lf.Max, lf.Min, lf.Increment, lf.Precision, lf.PropertyId)
        {
            _value = lf._value;

        }

        public GenericIntergalTypeLeaf(T initValue, T defValue, T max, T min, T increment, byte precesion, uint propertyId)
            : this(initValue)
        {
            DefaultValue = defValue;
            Max = max;
            Min = min;
            Increment = increment;
            Precision = precesion;
            PropertyId = propertyId;
        }

        public T Value
        {
            get { return _value; }
            set
            {
                _value = value;
                RaisePropertyChanged("Value");
            }
        }

   

        private T _increment;
        public T Increment
        {
            get { return _increment; }
            protected set
            {
                _increment = value;
                RaisePropertyChanged("Increment");
            }
        }

        private T _max;
        public T Max
        {
            get { return _max; } 
            protected set
            {
                _max = value;
                RaisePropertyChanged("Max");
            }
        }

        private T _min;
        public T Min
        {
            get { return _min; }
            protected set
            {
                _min = value;
                RaisePropertyChanged("Min");
            }
        }

        private T _defualtValue;
        public T DefaultValue
        {
            get { return _defualtValue; }
            protected set
            {
                _defualtValue = value;
                RaisePropertyChanged("DefaultValue");
            }
        }

        private byte _precision;
        public byte Precision
        {
            get { return _precision; }
            protected set
            {
                _precision = value;
                RaisePropertyChanged("Precision");
            }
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

        #region ISetPropertyValue

        /// <summary>
        /// CmdComponentFactory compares this against a fixed list of types to choose which closed
        /// GenericIntergalTypeLeaf copy constructor to call.
        /// </summary>
        public Type ValueType
        {
            get
            {
                return typeof(T);
            }
        }

        #endregion

        public string FormatSpec
        {
            // Float and decimal tokens get fixed-point with Precision places, so Precision 2 gives
            // "F2". Integer tokens get "N" with Precision, and "N0" renders 12345 as "12,345"
            // under en-US. Other tokens get an empty string.
            get
            {
                if (TokenType == CommandTokenType.FLOATVALUE ||
                    TokenType == CommandTokenType.DECIMALVALUE)
                {
                    return string.Format("F{0}", Precision);
                }
                else if (TokenType == CommandTokenType.INTEGERVALUE)
                {
                    return string.Format("N{0}", Precision);
                }

                return string.Empty;
            }
        }

        public override string ToString()
        {
            if (TokenType == CommandTokenType.FLOATVALUE ||
                TokenType == CommandTokenType.DECIMALVALUE)
            {
                // Float and decimal values are converted to double before formatting; for example,
                // 1.5f with Precision 2 gives "1.50".
                return Convert.ToDouble(_value).ToString(FormatSpec, CultureInfo.GetCultureInfo("en-US"));
            }
            else if (typeof(Boolean) == typeof(T))
            {
                return Convert.ToBoolean(_value) ? "1" : "0";
            }

            // Integer types use the default text of the current culture, with no FormatSpec
            // applied.
            return _value.ToString();
        }

        public void SetSelected(AbstractCmdComponent comp)
        {
            GenericIntergalTypeLeaf<T> mvl = comp as GenericIntergalTypeLeaf<T>;

            // An argument of another type, including a leaf with a different T, is ignored without
            // error.
            if (mvl != null)
            {
                Value = mvl.Value;
            }
        }

        public void SetValue(Object newValue)
        {
            // This is an unboxing cast, so newValue must box exactly T; a boxed int passed to a
            // GenericIntergalTypeLeaf<short> throws InvalidCastException.
            T v = (T)newValue;
            Value = v;
        }

        public void SetSelected(string valString)
        {
        }
    }
}
