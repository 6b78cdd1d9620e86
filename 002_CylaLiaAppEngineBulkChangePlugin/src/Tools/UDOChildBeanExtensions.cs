using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.AppEngine.BulkChangePlugin.Tools
{
    /// <summary>Reading and comparing the current lines of ProcessForce line collections (BTMUpdater).</summary>
    public static class UDOChildBeanExtensions
    {
        /// <summary>The field of the current line as T.</summary>
        public static T GetValue<T>(this IUDOChildBean bean, string fieldName)
        {
            object value = bean[fieldName];
            if (value == null || value is T) return (T)value;
            return (T)Convert.ChangeType(value, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The user fields (writable U_ properties) whose values differ between the current lines of the two
        /// collections, each with its value in the first and in the second.
        /// </summary>
        public static Dictionary<string, (object OldValue, object NewValue)> GetAllDifferencies<T>(this T first, T second) where T : IUDOChildBean
        {
            return first.GetType().GetProperties()
                .Where(p => p.CanRead && p.CanWrite && p.Name.StartsWith("U_") && p.GetIndexParameters().Length == 0)
                .Select(p => (p.Name, OldValue: p.GetValue(first), NewValue: p.GetValue(second)))
                .Where(d => !Equals(d.OldValue, d.NewValue))
                .ToDictionary(d => d.Name, d => (d.OldValue, d.NewValue));
        }
    }
}
