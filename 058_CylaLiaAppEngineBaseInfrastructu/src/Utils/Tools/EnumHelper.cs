/*
 * Parses text into an enum value, returning null for null, empty or unmatched text; matching is
 * case-sensitive and numeric strings parse.
 */
using System;

namespace CylaLia.AppEngine.Base.Infrastructure.Utils.Tools
{
    public class EnumHelper
    {
        public static T? TryParse<T>(string text) where T : struct
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            T status;
            if (Enum.TryParse(text, out status))
            {
                return status;
            }
            return null;
        }
    }
}
