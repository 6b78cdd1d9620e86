/*
 * Reflection helpers that resolve a type from its name across the loaded assemblies and tell
 * whether a type counts as a simple value type by the list below.
 */
using CylaLia.AppEngine.Base.Infrastructure.Utils.Extensions;
using System;
using System.Linq;

namespace CylaLia.AppEngine.Base.Infrastructure
{
    public static class TypeHelper
    {
        public static Type GetType(string typeName)
        {
            var type = Type.GetType(typeName);
            if (type != null) return type;
            // Type.GetType alone finds only types in this assembly and the core library unless the
            // name is assembly-qualified. So each assembly already loaded into the domain is asked
            // in turn: the first match wins, no match gives null, and no new assembly is loaded.
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(typeName);
                if (type != null)
                    return type;
            }
            return null;
        }

        public static bool IsPrimitiveType(Type type)
        {
            // IsAssignableFrom also accepts derived types, so every enum type passes through
            // typeof(Enum).
            if (new[]{
                typeof(Enum),
                typeof(String),
                typeof(Char),
                typeof(Guid),
                typeof(bool),
                typeof(byte),
                typeof(short),
                typeof(int),
                typeof(long),
                typeof(float),
                typeof(double),
                typeof(decimal),
                typeof(sbyte),
                typeof(ushort),
                typeof(uint),
                typeof(ulong),
                typeof(DateTime),
                typeof(DateTimeOffset),
                typeof(TimeSpan),
                typeof(TimeZoneInfo),
                typeof(Version),
                typeof(Type)
            }.ToList().Any(x => x.IsAssignableFrom(type)))
            {
                return true;
            }
            var underlyingType = type.GetUnderlyingType();
            return underlyingType != null && underlyingType.IsEnum;
        }
    }
}
