using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

namespace CylaLia.AppEngine.Base.Infrastructure.Utils.Extensions
{
    public static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
                action(item);
        }

        /// <summary>
        /// Adds (or overwrites) every entry of the other dictionary; a null one adds nothing.
        /// </summary>
        public static void AddRange<TKey, TValue>(this IDictionary<TKey, TValue> target, IDictionary<TKey, TValue> other)
        {
            if (other == null) return;
            foreach (var pair in other)
                target[pair.Key] = pair.Value;
        }
    }

    public static class TypeExtensions
    {
        /// <summary>
        /// The types of the assembly that could be loaded; types whose dependencies are missing are skipped.
        /// </summary>
        public static IEnumerable<Type> GetTypesIgnoreExcaptions(this Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(type => type != null);
            }
        }

        public static bool IsNullable(this Type type) =>
            !type.IsValueType || Nullable.GetUnderlyingType(type) != null;

        /// <summary>
        /// The type inside Nullable&lt;T&gt;, else the type itself.
        /// </summary>
        public static Type GetUnderlyingType(this Type type) => Nullable.GetUnderlyingType(type) ?? type;

        /// <summary>
        /// Primitives, enums, strings, decimals, dates, times and Guids (also as nullables): the setting leaves.
        /// </summary>
        public static bool IsPrimitiveType(this Type type)
        {
            var t = type.GetUnderlyingType();
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime)
                   || t == typeof(DateTimeOffset) || t == typeof(TimeSpan) || t == typeof(Guid);
        }

        public static bool IsDictionary(this Type type) =>
            type.IsGenericType && type.GetInterfaces().Concat(new[] { type })
                .Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IDictionary<,>));

        public static bool IsCollection(this Type type) =>
            type != typeof(string) && !type.IsDictionary() && typeof(IEnumerable).IsAssignableFrom(type) && type.IsGenericType;

        public static object GetDefaultValue(this Type type) =>
            type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
    }

    public static class JsonExtensions
    {
        public static string ToJson(this object value) => JsonConvert.SerializeObject(value);

        public static T JsonToObject<T>(this string json) => JsonConvert.DeserializeObject<T>(json);
    }
}
