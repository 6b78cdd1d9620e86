/*
 * Finds, lists and replaces placeholders of the form [{...}] with one shared compiled pattern.
 */
using System;
using System.Text.RegularExpressions;

namespace CylaLia.Base.Tools
{
    static class TextTools
    {
        /// <summary>
        /// Greedy: in "[{a}] and [{b}]" one match spans from the first [{ to the last }].
        /// </summary>
        static Regex regex = new Regex(@"\[\{(.*)\}\]", RegexOptions.Compiled);
        internal static bool ExistsTextToReplace(this string source)
        {
            return regex.IsMatch(source);
        }
        internal static MatchCollection Match(string value)
        {
            return regex.Matches(value);
        }
        internal static string ReplaceValue(this string oldValue, string newValue)
        {
            return regex.Replace(oldValue, newValue);
        }
    }
}
