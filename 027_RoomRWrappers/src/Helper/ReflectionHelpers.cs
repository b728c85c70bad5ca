using IxteLix;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace RoomRWrappers.Helper
{
	public static class ReflectionHelpers
	{
		public static bool IsInstantiable(this Type type)
		{
			return type.IsAbstract == false &&
			   type.IsGenericTypeDefinition == false &&
			   type.IsInterface == false;
		}

		public static IEnumerable<PropertyInfo> GetClassInstanceProperties(this object obj)
		{
			return obj.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
		}

		public static IEnumerable<PropertyInfo> GetDisplayableClassInstanceProperties(this Type objType)
		{
			return objType.GetProperties(BindingFlags.Instance | BindingFlags.Public)
				.Where(a => HasDisplayName(a));
		}

		private static bool HasDisplayName(PropertyInfo p)
		{
			// A display name on the property's type counts as well as one on the property itself.
			if (p.PropertyType.GetCustomAttributes(typeof(DisplayNameAttribute), false).Any())
			{
				return true;
			}
			return p.GetCustomAttributes(typeof(DisplayNameAttribute), false).Any();	
		}

		public static string GetDisplayName(this Type objType)
		{
			Attribute[] dsAttr = Attribute.GetCustomAttributes(objType, typeof(DisplayNameAttribute));
			if (dsAttr.Any())
			{
				return (dsAttr.First() as DisplayNameAttribute).DisplayName;
			}
			return string.Empty;
		}

		public static string GetDisplayName(this PropertyInfo propInfo)
		{
			object[] dsAttr = propInfo.GetCustomAttributes(typeof(DisplayNameAttribute), false);
			if (dsAttr.Any())
			{
				return (dsAttr.First() as DisplayNameAttribute).DisplayName;
			}
			return string.Empty;
		}

		public static string GetDisplayName(this object obj)
		{
			Type objType = obj.GetType();
			return GetDisplayName(objType);
		}

		public static T GetAttribute<T>(this MemberInfo member, bool isRequired)
			where T : Attribute
		{
			// SingleOrDefault throws if the member carries more than one attribute of type T.
			var attribute = member.GetCustomAttributes(typeof(T), false).SingleOrDefault();
			if (attribute == null && isRequired)
			{
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "The {0} attribute must be defined on member {1}", typeof(T).Name, member.Name));
			}
			return (T)attribute;
		}

		public static string GetPropertyDisplayName<T>(Expression<Func<T, object>> propertyExpression)
		{
			var memberInfo = GetPropertyInformation(propertyExpression.Body);
			if (memberInfo == null)
			{
				throw new ArgumentException("No property reference expression was found.", "propertyExpression");
			}

			DisplayNameAttribute dsAttr = memberInfo.GetAttribute<DisplayNameAttribute>(false);
			if (dsAttr == null)
			{
				return memberInfo.Name;
			}
			return dsAttr.DisplayName;
		}

		public static MemberInfo GetPropertyInformation(Expression propertyExpression)
		{
			// Lambdas returning value-type properties as object wrap the member access in a
			// Convert node, which is unwrapped here.
			var memberExpr = propertyExpression as MemberExpression;
			if (memberExpr == null)
			{
				var unaryExpr = propertyExpression as UnaryExpression;
				if (unaryExpr != null && unaryExpr.NodeType == ExpressionType.Convert)
				{
					memberExpr = unaryExpr.Operand as MemberExpression;
				}
			}

			// Fields and other members return null, so callers only ever get properties.
			if (memberExpr != null && memberExpr.Member.MemberType == MemberTypes.Property)
			{
				return memberExpr.Member;
			}

			return null;
		}

		public static Type GetDisplayType(this PropertyInfo propInfo)
		{
			object[] dsAttr = propInfo.GetCustomAttributes(typeof(DisplayTypeAttribute), false);
			if (dsAttr.Any())
			{
				return (dsAttr.First() as DisplayTypeAttribute).DisplayType;
			}
			return null;
		}

		public static Type GetDisplayType(this Type objType)
		{
			object[] dsAttr = objType.GetCustomAttributes(typeof(DisplayTypeAttribute), false);
			if (dsAttr.Any())
			{
				return (dsAttr.First() as DisplayTypeAttribute).DisplayType;
			}
			return null;
		}

		public static string GetDSConstantName(this Type objType)
		{
			object[] dsAttr = objType.GetCustomAttributes(typeof(RmrConstantNameAttribute), false);
			if (dsAttr.Any())
			{
				return (dsAttr.First() as RmrConstantNameAttribute).ConstantName;
			}
			return string.Empty;
		}

		public static string GetDSConstantName(this PropertyInfo propInfo)
		{
			object[] dsAttr = propInfo.GetCustomAttributes(typeof(RmrConstantNameAttribute), false);
			if (dsAttr.Any())
			{
				return (dsAttr.First() as RmrConstantNameAttribute).ConstantName;
			}
			return string.Empty;
		}

		public static PropertyInfo GetPropertyByName(this object obj, string propertyName)
		{
			Type objType = obj.GetType();
			return objType.GetProperty(propertyName);
		}

#if IXTELIX_CONSTANTS_CLASS
		// IxteLix.Constants is a namespace of enums in this version, not a class of constant fields;
		// nothing calls this overload (the C* classes hold the constants: use the Type overload).
		public static IDictionary<string, FieldInfo> GetLorneDexConstantsFromType(string constantName)
		{
			string[] suffixes = new string[] { "Max", "Min", "Increment", "Default", "Precision", "PropertyID", "Description" };
			return GetFieldInfoFromType(typeof(Constants), constantName, suffixes);
		}
#endif

		public static IDictionary<string, FieldInfo> GetLorneDexConstantsFromType(Type parentType, string constantBaseName)
		{
			string[] suffixes = new string[] { "Max", "Min", "Increment", "Default", "Precision", "PropertyID", "Description" };
			return GetFieldInfoFromType(parentType, constantBaseName, suffixes);
		}

		public static IDictionary<string, FieldInfo> GetFieldInfoFromType(Type type, string propertyName,
																	   IEnumerable<string> suffixes)
		{
			var dict = new Dictionary<string, FieldInfo>();
			List<FieldInfo> finfo = null;
			
			// Matching uses Contains, so a constant name that is a substring of another also picks
			// up that other name's fields.
			IEnumerable<FieldInfo> items = type.GetFields().Cast<FieldInfo>().Where(f => f.Name.Contains(propertyName));
			if (items != null)
			{
				finfo = items.ToList();
			}

			foreach (var s in suffixes)
			{
				// For each suffix, only the first field whose name contains "name_suffix" is kept;
				// e.g. name "Gain" with suffix "Max" matches "Gain_Max".
				IEnumerable<FieldInfo> suffixFields = finfo.Where(f => f.Name.Contains(String.Format("{0}_{1}", propertyName, s)));
				FieldInfo fi = null;
				if (suffixFields != null)
				{
					fi = suffixFields.FirstOrDefault();
				}
				
				// Suffixes with no matching field are left out of the dictionary rather than
				// mapped to null.
				if ((null != fi) && !dict.ContainsKey(s))
				{
					dict.Add(s, fi);
				}
			}
			return dict;
		}
	}
}
