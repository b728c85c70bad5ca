/*
 * Lets a leaf hold one selection from an enum type as a name-value pair. The constructor lists the
 * type's members once, using each member's Description text as its name where one is present.
 * SelectedEnum and the constructors route selections through SetSelectedValue, which matches by
 * integer value, by listed name or by enum value. It stores the matching pair in SelectedValue,
 * which notifies both SelectedValue and SelectedEnum.
 */
namespace MacroCommand.CommandComposite
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    using Common.Converters;
    using static Common.Utahsystem;

    public class EnumerationValueLeaf : ValueLeaf, ICmdViewModel
    {
        #region Construction

        /// <summary>
        /// Only sets the ENUMVALUE token type; every public path runs the Type constructor after
        /// it.
        /// </summary>
        private EnumerationValueLeaf()
            : base(String.Empty)
        {
            _tokenType = CommandTokenType.ENUMVALUE;
        }

        public EnumerationValueLeaf(Type enumType)
            : this()
        {

            if (enumType == null)
            {
                throw new ArgumentNullException("EnumerationValueLeaf cannot enumType cannot be null.");
            }

            _enumType = enumType;
            // GetNameValue reads the _enumType field rather than its argument, so the field must
            // be assigned first, as on the line above.
            _enumeration = GetNameValue(_enumType);
            
        }

        public EnumerationValueLeaf(EnumerationValueLeaf evlf)
            : this(evlf._enumType)
        {
            // The copy gets the source's enum type and re-selects the same member; a source with
            // no selection gives a copy with none.
            if (evlf.SelectedEnum != null)
            {
                SelectedEnum = evlf.SelectedEnum;
            }

        }

        public EnumerationValueLeaf(Type enumType, object initValue)
            : this(enumType)
        {
            SetSelectedValue(initValue);
        }

        #endregion
        #region Properties

        internal class NameValuePair
        {
            public NameValuePair(String n, object v)
            {
                Name = n;
                Value = v;
            }

            public string Name { get; protected set; }

            public object Value { get; protected set; }
        }

        public IEnumerable EnumValues
        {
            // Returns a new array on each read. It starts with a null entry for a nullable enum or
            // a non-enum type.
            get { return _enumeration.ToArray(); }
        }

        private object _selectedValue;
        public object SelectedValue
        {
            get { return _selectedValue; }
            set
            {
                _selectedValue = value;

                RaisePropertyChanged("SelectedValue");
                RaisePropertyChanged("SelectedEnum");
            }
        }

        public Enum SelectedEnum
        {
            get
            {
                // Throws if SelectedValue was set directly to something other than a
                // NameValuePair. Returns null when there is no selection or when the null entry of
                // a nullable type is selected.
                NameValuePair tempValue = _selectedValue as NameValuePair;
                if (_selectedValue != null && tempValue == null)
                {
                    throw new InvalidCastException("Casting object to NameValuePair failed");
                }

                if (tempValue == null)
                    return null;
                
                return tempValue.Value as Enum;
            }
            set
            {
                // Setting null changes nothing, since SetSelectedValue acts only on strings and
                // Enum values.
                SetSelectedValue(value);
            }
        }

        private Type _enumType;

        private List<NameValuePair> _enumeration;

        #endregion

        private List<NameValuePair> GetNameValue(Type enumType)
        {
            List<NameValuePair> nameValues = new List<NameValuePair>();
            // For a Nullable enum the list holds a null entry followed by the members; for a type
            // that is not an enum it holds a single null entry and no members.
            Type nutype = Nullable.GetUnderlyingType(_enumType) ?? _enumType;

            //check if null value is allowed
            if (nutype != _enumType || !nutype.IsEnum)
            {
                nameValues.Add(null);
            }
            if (nutype.IsEnum)
            {
                foreach (object obj in Enum.GetValues(nutype))
                {
                    // Gets the UI dataBinded name and Value from enum

                    string name = obj.ToString();
                    // Looks up the member's field by its ToString name to read its
                    // DescriptionAttribute; when the attribute is present, the list shows its
                    // description text instead of the member name.
                    object[] attribs = (nutype.GetField(name).GetCustomAttributes(typeof(DescriptionAttribute), false));
                    if (attribs != null && attribs.Length > 0)
                    {
                        name = ((DescriptionAttribute)attribs[0]).Description;
                    }

                    // store the value in helper class
                    nameValues.Add(new NameValuePair(name, obj));
                }
            }

            return nameValues;
        }
        
        private void SetSelectedValue(object newvalue)
        {
            // try to parse into int first - UI datacontext will return a string new enumvalue - however 
            // string value will return the byte values.

            String strVal = newvalue as String;
            if (strVal != null)
            {
                // Blank text is ignored and the current selection stays as it was.
                if (String.IsNullOrWhiteSpace(strVal))
                {
                    return;
                }

                try
                {
                    int intValue = 0;
                    // Take a member B = 1 described as "Bee". The text "1" matches it by integer
                    // value and "Bee" matches by listed name. "B" matches neither, so
                    // SelectedValue is first set to null and EnumDescription.ValueOf is then tried
                    // on the text.
                    if (int.TryParse(strVal, out intValue))
                    {
                        // Each candidate is compared through CompareAsInt, and the null entry is
                        // skipped by the nvp != null test.
                        IEnumerable<NameValuePair> values = _enumeration.Where(nvp => nvp != null && CompareAsInt(intValue, nvp.Value));
                        SelectedValue = values.FirstOrDefault();
                    }
                    else
                    {
                        var values = _enumeration.Where(nvp => nvp != null && nvp.Name.Equals(strVal));
                        SelectedValue = values.FirstOrDefault();
                    }

                    if (SelectedEnum == null)
                    {
                        // Assigning SelectedEnum re-enters this method through the Enum branch, so
                        // the result of ValueOf is stored only if it equals a listed member.
                        SelectedEnum = EnumDescription.ValueOf(_enumType, strVal);
                    }
                }
                catch (OverflowException)
                {
                    throw;
                }
                catch (InvalidCastException)
                {
                    throw;
                }
                if(SelectedValue == null)
                {
                    Console.Write("Jordan");
                }
            }
            else if (newvalue is Enum)
            {
                // The boxed enum's Equals also requires the same enum type, so a member of another
                // enum type matches nothing and clears the selection.
                var values = _enumeration.Where(nvp => nvp != null && nvp.Value.Equals(newvalue));
                SelectedValue = values.FirstOrDefault();
            }
            
        }

        /// <summary>
        /// Convert.ToInt32 reads the member's underlying number. For a member of a uint- or
        /// long-based enum above int.MaxValue this raises OverflowException, which is treated as no
        /// match.
        /// </summary>
        private bool CompareAsInt(int testValue, Object objValue)
        {
            int value = 0;
            try
            {
                value = Convert.ToInt32(objValue);
            }
            catch (OverflowException)
            {
                return false;
            }

            return testValue == value;

        }

        public void SetSelected(AbstractCmdComponent comp)
        {
            EnumerationValueLeaf evl = comp as EnumerationValueLeaf;
            if (evl == null)
            {
                throw new InvalidEnumArgumentException("SetSelected Failed passed in argument is not of class EnumerationValueLeaf.");
            }
            SelectedEnum = evl.SelectedEnum;
        }

        public void SetSelected(string valString)
        {
            // Blank text keeps the current selection. Other text is converted only by
            // EnumDescription.ValueOf, without the integer and name matching of SetSelectedValue.
            if (String.IsNullOrWhiteSpace(valString))
            {
                return;
            }

            Enum o = EnumDescription.ValueOf(_enumType, valString);
            SelectedEnum = o;
        }
    }
}
