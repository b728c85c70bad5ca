using System;

namespace MacroCommand.Utils
{
    /// <summary>
    /// Data structure used to get and set the value of a property
    /// </summary>
    public struct PropertyData
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="instance"></param>
        public PropertyData(string name, Type type, object instance, Func<object, object> getter, Func<object, object, object> setter)
        {
            // Because this is a struct, every copy holds its own _instance.
            _name = name;
            _instance = instance;
            _type = type;
            _getter = getter;
            _setter = setter;
        }

        /// <summary>
        /// Gets the name of this property
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
        }

        /// <summary>
        /// Gets the type of this property
        /// </summary>
        public Type Type
        {
            get
            {
                return _type;
            }
        }

        /// <summary>
        /// Set the instance of this property
        /// </summary>
        /// <param name="instance">the instance that relates to this PropertyData</param>
        public void SetInstance(object instance)
        {
            // Calling this on a copy, such as one read from a list, leaves the original's instance
            // unchanged.
            _instance = instance;
        }

        /// <summary>
        /// Gets or sets the value of this property
        /// </summary>
        public object Value
        {
            get
            {
                // A default PropertyData, or one built without a getter, reads as null.
                if (_getter != null)
                {
                    return _getter(_instance);
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Without a setter the assignment is silently dropped. The setter's return value
                // is always discarded.
                if (_setter != null)
                {
                    _setter(_instance, value);
                }
            }
        }

        //The property/field name
        readonly string _name;

        //The instance that this property belongs to
        object _instance;

        //The type of the thing
        readonly Type _type;

        //The function to use to get the value
        readonly Func<object, object> _getter;

        //The function to use to set the value
        readonly Func<object, object, object> _setter;
    }
}
