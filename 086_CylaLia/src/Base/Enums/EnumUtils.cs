/*
 * Reflection helpers that map enum members to and from their Description text or their name.
 * Lookups fall back to a supplied text or to default(T) when nothing matches. The list helpers
 * enumerate their own method-level T in Enum.GetValues order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ComponentModel;

namespace CylaLia.Base.Enums
{
	public class EnumUtils<T>
	{
		public static string GetDescription(T enumValue, string defDesc)
		{
			// The field is found by the value's name, so a value that matches no declared member
			// finds no field and returns defDesc.
			FieldInfo fi = enumValue.GetType().GetField(enumValue.ToString());

			if (null != fi)
			{
				// Only the first Description attribute is used.
				object[] attributes = fi.GetCustomAttributes(typeof(DescriptionAttribute), true);
				if (attributes != null && attributes.Length > 0)
					return ((DescriptionAttribute)attributes[0]).Description;
			}
			return defDesc;
		}
		public static string GetDescription(T enumValue)
		{
			return GetDescription(enumValue, string.Empty);
		}

		public static T FromDescription(string description)
		{
			FieldInfo[] fis = typeof(T).GetFields();
			foreach (FieldInfo fi in fis)
			{
				object[] attributes = fi.GetCustomAttributes(typeof(DescriptionAttribute), true);
				if (attributes != null && attributes.Length > 0)
					foreach (object attr in attributes)
					{
						// The comparison is exact and case-sensitive, and the first match in field
						// order wins. No match returns default(T), the zero member, e.g.
						// ToAndFromBinCode for FilterInventoryTranRequestTypeEnum.
						if (((DescriptionAttribute)attr).Description.Equals(description))
							return (T)fi.GetValue(null);
					}
			}
			return default(T);
		}

		public static T FromName(string name)
		{
			FieldInfo[] fis = typeof(T).GetFields();
			foreach (FieldInfo fi in fis)
				if (fi.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase))
					return (T)fi.GetValue(null);
			
			return default(T);
		}

		public static IEnumerable<T> GetValues<T>()
		{
			return Enum.GetValues(typeof(T)).Cast<T>();
		}

		public static IEnumerable<string> GetDescriptions<T>()
		{
			List<string> list = new List<string>();
			foreach (T val in Enum.GetValues(typeof(T)).Cast<T>())
				list.Add(GetDescription((dynamic)val, ""));
			return list.AsEnumerable();
		}

		public static List<KeyValuePair<string, int>> GetDescriptionsWithValues<T>()
		{
			List<KeyValuePair<string, int>> list = new List<KeyValuePair<string, int>>();
			foreach (T val in Enum.GetValues(typeof(T)).Cast<T>())
				list.Add(
					new KeyValuePair<string, int>(GetDescription((dynamic)val, ""), (int)(dynamic)val)
					);
			return list;
		}
	}
}
