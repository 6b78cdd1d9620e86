using System;

namespace CylaLia.Base.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Throws NullReferenceException when strObj is null; a null other just gives false.
        /// </summary>
        public static Boolean EqualsICIC(this string strObj, string other) => strObj.Equals(other, StringComparison.InvariantCultureIgnoreCase);

        /// <summary>The value as a SQL literal (N'…' with quotes doubled), by Core2's Parameters.</summary>
        public static string ParseParameter(this string value) => CylaLia.Core2.DI.Database.Parameters.ParseParameter(value);

        public static string ParseParameter(this int value) => CylaLia.Core2.DI.Database.Parameters.ParseParameter(value);
    }

}
