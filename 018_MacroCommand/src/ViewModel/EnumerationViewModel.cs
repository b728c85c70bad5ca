/*
 * Turns an enum type into a list of display-name/value pairs for binding, and tracks the pair the
 * user selects. A member's display name is its first DescriptionAttribute text when one exists,
 * otherwise the member's name. SelectedValue holds the chosen pair as an object, and SelectedEnum
 * unwraps it back to the enum value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common;

namespace MacroCommand.ViewModel
{
    public class EnumerationViewModel : ModelNotifyChanged
    {

        private Object _selectedValue;
        
        private Type _enumType;

        private List<NameValue> _enumeration;

        public EnumerationViewModel(Type enumType)
        {
            // This field must be set before GetNameValue runs, because that method reads _enumType
            // rather than its argument.
            _enumType = enumType;
            _enumeration = GetNameValue(_enumType);
        }

        public EnumerationViewModel(Type enumType, Object initValue)
            : this(enumType)
        {

            Enum val = initValue as Enum;
            // Null entries are skipped. If initValue is not an Enum, val is null, nothing matches,
            // and the selection stays null.
            var selected =
                from nvp in _enumeration
                where nvp != null && nvp.Value.Equals(val)
                select nvp;

            this.SelectedValue = selected.FirstOrDefault();

        }

        public IEnumerable EnumValues
        {
            get
            {
                
                // Returns an array copy, so binders cannot change the internal list.
                return _enumeration.ToArray();
            }
        }

        public Object SelectedValue
        {
            get { return _selectedValue; }
            set 
            {
                _selectedValue = value;

                RaisePropertyChanged("SelectedValue");
                // SelectedEnum is derived from _selectedValue, so both notifications are raised on
                // every set.
                RaisePropertyChanged("SelectedEnum");
            }
        }

        public Enum SelectedEnum
        {
            get
            {
                NameValue nameVal = _selectedValue as NameValue;

                // A null selection gives null, but a non-null value that is not a NameValue
                // throws.
                if (_selectedValue != null && nameVal == null)
                    throw new InvalidCastException("Casting object to NameValue failed");

                return nameVal == null ? null : nameVal.Value as Enum;
            }
        }

        List<NameValue> GetNameValue(Type enumType)
        {
            List<NameValue> result = new List<NameValue>();
            var nullableType = Nullable.GetUnderlyingType(_enumType) ?? _enumType;
            // For a Nullable<T> type the underlying type differs from _enumType. Such a type, like
            // any non-enum type, gives a one-entry list holding null.
            if (nullableType != _enumType || !nullableType.IsEnum)
            {
                result.Add(null);
            }
            else
            {
                foreach (Enum item in Enum.GetValues(_enumType))
                {
                    string description = item.ToString();
                    // Looks up the enum field whose name matches the member and reads its
                    // DescriptionAttribute, ignoring inherited attributes.
                    object[] attributes = _enumType.GetField(description).GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if (attributes != null && attributes.Length > 0)
                    {
                        description = ((DescriptionAttribute)attributes[0]).Description;
                    }
                    result.Add(new NameValue(description, item));
                }
            }
            return result;
        }


        internal class NameValue
        {

            public NameValue(String n, Object v)
            {
                Name = n; Value = v;
            }
            public String Name { get; protected set; }

            public Object Value { get; protected set; }
        }

    }

}
