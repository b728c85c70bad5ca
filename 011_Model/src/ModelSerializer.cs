using System;
using System.Xml.Linq;
using System.Reflection;
using Common;


namespace Model
{
    /// <summary>
    /// Reflection-based converter between public fields and XML attributes. Only public instance
    /// fields are handled; properties are ignored.
    /// </summary>
    public class ModelSerializer 
    {
        /// <summary>
        /// Converts a string from model.xml to the value of the field's type.
        /// Supported types are string, bool, TimeZoneInfo and int
        /// </summary>
        /// <param name="str"></param>
        /// <param name="field"></param>
        /// <returns></returns>
        internal static object stringToTypeValue(string str, FieldInfo field)
        {
            if (field.FieldType.Equals(typeof(string)))
            {
                return Convert.ChangeType(str, field.FieldType);
            }
            else if (field.FieldType.Equals(typeof(bool)))
            {
                return Convert.ChangeType(Boolean.Parse(str), field.FieldType);
            }

            else if (field.FieldType.Equals(typeof(TimeZoneInfo)))
            {
                TimeZoneInfo tzInfo = null;

                if (String.IsNullOrEmpty(str))
                {
                    return tzInfo;
                }

                else
                {
                    // This throws if the Id is unknown on this machine, for example when model.xml
                    // came from a host with a different time zone database.
                    tzInfo = TimeZoneInfo.FindSystemTimeZoneById(str);
                    return Convert.ChangeType(tzInfo, field.FieldType);
                }
            }

            else if (field.FieldType.Equals(typeof(Int32)))
            {
                return Convert.ChangeType(Int32.Parse(str), field.FieldType);
            }

            // Fields of any other type get null here. SetValue then fails for a value-type field,
            // and a reference-type field is cleared.
            return null;
        }

        /// <summary>
        /// Populates the public fields of obj from the attributes of the child element
        /// named after obj's type. Fields without a matching attribute keep their values
        /// </summary>
        /// <param name="xElement"></param>
        /// <param name="obj"></param>
        internal static void unserialize(XElement xElement, Object obj)
        {
            if (xElement != null)
            {
                
                foreach (FieldInfo field in obj.GetType().GetFields())
                {
                    // A missing child element named after the type, like a null xElement, leaves
                    // every field unchanged.
                    XAttribute value = xElement.Element(obj.GetType().Name)?.Attribute(field.Name);

                    if (value != null)
                    {
                        field.SetValue(obj, stringToTypeValue(value.Value, field));
                    }
                }
            }
        }

        /// <summary>
        /// This converts the value of a field of a data object to a string
        /// </summary>
        /// <param name="field"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        internal static string typeValueToString(FieldInfo field, Object obj)
        {
            if (field.GetValue(obj) == null)
            {
                return String.Empty;
            }

            else if (field.FieldType.Equals(typeof(TimeZoneInfo)))
            {
                return ((TimeZoneInfo)(field.GetValue(obj))).Id;
            }

            else
            {
                return field.GetValue(obj).ToString();
            }
        }


        /// <summary>
        /// This serializes out generic Data Objects
        /// </summary>
        /// <param name="obj"></param>
        internal static XElement serialize(Object obj)
        {
            XElement xElement = new XElement(obj.GetType().Name);

            /**************************
             *  Write OUT model data
             **************************/
            foreach (FieldInfo field in obj.GetType().GetFields())
            {
                // SetAttributeValue replaces any existing attribute of the same name, so each
                // field appears once.
                xElement.SetAttributeValue(field.Name, typeValueToString(field, obj));
            }

            return xElement;
        }
    }
}
