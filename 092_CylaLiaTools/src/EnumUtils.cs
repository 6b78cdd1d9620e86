/*
 * Reflection helpers that convert between enum values, member names, DescriptionAttribute text and
 * StringValueAttribute text. Single-value methods work on the class parameter T. The list builders
 * enumerate a second type T1 and pass each value back through GetDescription by means of dynamic
 * binding. When a lookup finds nothing, the result is a caller-given fallback string, an empty
 * string, null or default(T).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace CylaLia.Tools
{
    public class EnumUtils<T>
    {
        /// <summary>
        /// Gets the enum as string.
        /// </summary>
        /// <param name="enumValue">The enum value.</param>
        /// <returns></returns>
        public static string GetDescription(T enumValue, string defDesc)
        {
            // ToString yields the member name, which is then used to find the field. A value with
            // no single matching member, such as a combined flags value "A, B" or an undefined
            // number "5", finds no field and returns defDesc.
            FieldInfo fieldInfo = enumValue.GetType().GetField(enumValue.ToString());
            if (fieldInfo != null)
            {
                // Inherited attributes are included, and when there are several the first one
                // found is used.
                object[] attribs = fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), true);

                if (attribs != null && attribs.Length > 0)
                    return ((DescriptionAttribute)attribs[0]).Description;
            }

            return defDesc;
        }
        public static string GetDescription(T enumValue  )
        {
            return GetDescription(enumValue, String.Empty);
        }

        public static T FromDescription(string description)
        {

            // GetFields returns the public fields of the type in no guaranteed order, so when two
            // members share a description, which one matches first is not fixed.
            FieldInfo[] fs = typeof(T).GetFields();

            foreach (var f in fs)
            {
                object[] attribs = f.GetCustomAttributes(typeof(DescriptionAttribute), true);
                if (attribs != null && attribs.Length > 0)
                {
                    foreach (object attrib in attribs)
                    {
                        // The comparison is ordinal and case-sensitive. If nothing matches, the
                        // method falls through to default(T), which for an enum is its zero value
                        // even if no member has that value.
                        if (((DescriptionAttribute)attrib).Description.Equals(description))
                        {
                            return (T)f.GetValue(null);
                        }                        
                    }
                }           
               
            }

            return default(T);
        }

        public static T FromName(string name)
        {

            FieldInfo[] fs = typeof(T).GetFields();

            foreach (var f in fs)
            {
                // Matching ignores case, so "red" finds a member named Red.
                if (f.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                {
                    return (T)f.GetValue(null);
                }
            }

            return default(T);
        }
        
        public static IEnumerable<T1> GetValues<T1>()
        {
            // Enum.GetValues returns members sorted by their underlying value, not in declaration
            // order.
            return Enum.GetValues(typeof(T1)).Cast<T1>();

        }

        /// <summary>
        /// Returns an array with descriptions. If an attribute is missing, <c>String.Empty</c> is used instead.
        /// </summary>
        /// <typeparam name="T1"></typeparam>
        /// <returns></returns>
        public static IEnumerable<string> GetDescriptions<T1>()
        {
            List<string> descriptions = new List<string>();

            foreach (T1 item in Enum.GetValues(typeof(T1)).Cast<T1>())
            {   
                // dynamic defers overload binding to run time. The call only succeeds when each T1
                // value can be passed as T, for example when T1 and T are the same enum.
                dynamic enumItem = item;
                descriptions.Add(EnumUtils<T>.GetDescription(enumItem, ""));
            }


            return descriptions.AsEnumerable();
        }

        /// <summary>
        /// Returns an array with descriptions and enumerator values. 
        /// If an attribute is missing, <c>String.Empty</c> is used instead.
        /// Values are casted into integers
        /// </summary>
        /// <returns></returns>
        public static List<KeyValuePair<string, int>> GetDescriptionsWithValues<T1>()
        {
           

            List<KeyValuePair<string, int>> descriptions = new List<KeyValuePair<string, int>>();

            foreach (T1 item in Enum.GetValues(typeof(T1)).Cast<T1>())
            {
                dynamic enumItem = item;
                dynamic s = EnumUtils<T>.GetDescription(enumItem, "");

                // The runtime cast turns each member into its numeric value, so a member valued 2
                // with description "X" becomes the pair ("X", 2).
                descriptions.Add(new KeyValuePair<string, int>(s, (int)enumItem));
            }
           
            return descriptions;
        }

        public static List<KeyValuePair<string, string>> GetDescriptionsWithStringValues<T1>()
        {

            List<KeyValuePair<string, string>> descriptions = new List<KeyValuePair<string, string>>();

            foreach (T1 item in Enum.GetValues(typeof(T1)).Cast<T1>())
            {
                dynamic enumItem = item;
                dynamic s = EnumUtils<T>.GetDescription(enumItem, "");
                // The member name is used to look up its StringValueAttribute, and the value is
                // null when the member has none.
                dynamic value = EnumUtils<T>.GetStringValue<T1>(enumItem.ToString());


                descriptions.Add(new KeyValuePair<string, string>(s, value));
            }

            return descriptions;
        }

        public static List<KeyValuePair<string, string>> GetDescriptionsWithName<T1>()
        {

            List<KeyValuePair<string, string>> descriptions = new List<KeyValuePair<string, string>>();

            foreach (T1 item in Enum.GetValues(typeof(T1)).Cast<T1>())
            {
                dynamic enumItem = item;
                dynamic s = EnumUtils<T>.GetDescription(enumItem, "");
                // The pair holds the description and the member name.
                dynamic v = Enum.GetName(typeof(T1), enumItem);


                descriptions.Add(new KeyValuePair<string, string>(s, v));
            }

            return descriptions;
        }


        public static string GetStringValue<TT>(string field)
        {

            // Inherited attributes are ignored. When a member carries several StringValue
            // attributes, the first one returned supplies the value.
            StringValueAttribute[] output  = typeof(TT).GetField(field).GetCustomAttributes(typeof(StringValueAttribute), false) as StringValueAttribute[];

            if (output.Length == 0)
            {
                return null;
            }
            else
            {
                return output[0].StringValue;
            }
        }
    }




   
}
