using System;
using System.Reflection;

namespace Common.Attributes
{
    /// <summary>
    /// A description read from a strongly typed resource class: the static string property of
    /// resourceType named resourceKey, looked up each time so it follows the resource culture.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class LocalizableDescriptionAttribute : Attribute
    {
        private readonly string _resourceKey;
        private readonly Type _resourceType;

        public LocalizableDescriptionAttribute(string resourceKey, Type resourceType)
        {
            _resourceKey = resourceKey;
            _resourceType = resourceType;
        }

        /// <summary>
        /// The resource text, or the key itself when the class has no such property.
        /// </summary>
        public string Description
        {
            get
            {
                PropertyInfo property = _resourceType.GetProperty(_resourceKey, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (property == null)
                {
                    return _resourceKey;
                }
                return (string)property.GetValue(null, null);
            }
        }
    }
}
