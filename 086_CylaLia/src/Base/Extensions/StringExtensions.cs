using System;

namespace CylaLia.Base.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Throws NullReferenceException when strObj is null; a null other just gives false.
        /// </summary>
        public static Boolean EqualsICIC(this string strObj, string other) => strObj.Equals(other, StringComparison.InvariantCultureIgnoreCase);
    }

}
