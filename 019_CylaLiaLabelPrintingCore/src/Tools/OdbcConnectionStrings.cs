using System;
using System.Collections.Generic;
using System.Text;

namespace CylaLia.LabelPrinting.Core.Tools
{
    /// <summary>
    /// Builds, parses and amends ODBC / OLE DB style connection strings.
    /// </summary>
    public static class OdbcConnectionStrings
    {
        /// <summary>Composes a connection string out of `key, value` pairs.</summary>
        /// <param name="keysAndValues">Alternating keys and values, say "A", "1", "B", "2".</param>
        /// <returns>The composed string without a trailing separator.</returns>
        public static string Build(params string[] keysAndValues)
        {
            if (keysAndValues == null) throw new ArgumentNullException("keysAndValues");
            if (keysAndValues.Length % 2 != 0) throw new ArgumentException("Expected alternating keys and values, so an even number of entries.", "keysAndValues");

            List<KeyValuePair<string, string>> pairs = new List<KeyValuePair<string, string>>();
            // The even count is checked above, so every key has its value. No arguments compose to
            // an empty string.
            for (int i = 0; i + 1 < keysAndValues.Length; i += 2)
                pairs.Add(new KeyValuePair<string, string>(keysAndValues[i], keysAndValues[i + 1]));
            return Compose(pairs);
        }

        /// <summary>Returns the value of `key`, or `null` when the string does not define it.</summary>
        public static string Get(string connectionString, string key)
        {
            // Keys match case-insensitively, and the first match wins when a key repeats.
            foreach (var pair in Parse(connectionString))
            {
                if (string.Equals(pair.Key, key, StringComparison.OrdinalIgnoreCase)) return pair.Value;
            }
            return null;
        }

        /// <summary>Returns a copy of `connectionString` with `key` set to `value`.</summary>
        /// <param name="connectionString">The string to amend, it may be null.</param>
        /// <param name="key">The key to set, case-insensitively.</param>
        /// <param name="value">The new value, quoted as need arises.</param>
        /// <returns>The amended string. The input is never modified.</returns>
        public static string Set(string connectionString, string key, string value)
        {
            List<KeyValuePair<string, string>> pairs = Parse(connectionString);
            bool found = false;
            for (int i = 0; i < pairs.Count; i++)
            {
                // Only the first matching pair changes, and it keeps its original key spelling.
                // Later duplicates stay as they are, and a missing key is appended at the end.
                if (!string.Equals(pairs[i].Key, key, StringComparison.OrdinalIgnoreCase)) continue;
                pairs[i] = new KeyValuePair<string, string>(pairs[i].Key, value);
                found = true;
                break;
            }
            if (!found) pairs.Add(new KeyValuePair<string, string>(key, value));
            return Compose(pairs);
        }

        /// <summary>Returns a copy of `connectionString` with `key` removed.</summary>
        public static string Remove(string connectionString, string key)
        {
            List<KeyValuePair<string, string>> pairs = Parse(connectionString);
            // Unlike Set, this drops every pair with the key, duplicates included.
            pairs.RemoveAll(p => string.Equals(p.Key, key, StringComparison.OrdinalIgnoreCase));
            return Compose(pairs);
        }

        /// <summary>Splits a connection string into its `key, value` pairs.</summary>
        /// <remarks>
        /// Unquoting is applied to values that are delimited with `{` and `}`
        /// only, doubled closing braces come out as a single one, in accordance
        /// with the OLE DB connection string syntax. Quoted values keep both
        /// their internal semicolons and their internal equal signs.
        /// </remarks>
        /// <param name="connectionString">The string to parse, it may be null or empty.</param>
        public static List<KeyValuePair<string, string>> Parse(string connectionString)
        {
            // " A = {x;}}y} ;B=2" yields A = "x;}y" and B = "2".
            List<KeyValuePair<string, string>> pairs = new List<KeyValuePair<string, string>>();
            if (string.IsNullOrEmpty(connectionString)) return pairs;

            int i = 0, length = connectionString.Length;
            while (i < length)
            {
                // Skip separators and squeeze out whatever white space happens to be there
                while (i < length && (connectionString[i] == ';' || char.IsWhiteSpace(connectionString[i]))) i++;
                if (i >= length) break;

                int delimiter = connectionString.IndexOf(';', i);
                int segmentEnd = delimiter < 0 ? length : delimiter;
                // This may find an '=' beyond the next ';', hence the check against segmentEnd.
                int separator = connectionString.IndexOf('=', i);
                if (separator < 0 || separator > segmentEnd)
                {
                    // A stray segment with no key/value pair in it, skip it
                    i = segmentEnd + 1;
                    continue;
                }

                // Keys are trimmed but never unquoted.
                string key = connectionString.Substring(i, separator - i).Trim();
                i = separator + 1;
                while (i < length && char.IsWhiteSpace(connectionString[i])) i++;

                string value = (i < length && connectionString[i] == '{')
                    ? ReadQuotedValue(connectionString, ref i)
                    : ReadPlainValue(connectionString, ref i);

                // A segment such as "=x" has an empty key and is dropped, though its value is
                // still consumed. Duplicate keys are kept in order.
                if (key.Length > 0) pairs.Add(new KeyValuePair<string, string>(key, value));
            }
            return pairs;
        }

        /// <summary>
        /// Reads a `{`-quoted run out of the string, starting at the `{` it
        /// leaves `position` pointing at.
        /// </summary>
        private static string ReadQuotedValue(string connectionString, ref int position)
        {
            System.Text.StringBuilder value = new System.Text.StringBuilder();
            int length = connectionString.Length;

            position++;         // past the opening `{`
            // Without a closing brace, the value runs to the end of the string.
            while (position < length)
            {
                if (connectionString[position] == '}')
                {
                    if (position + 1 < length && connectionString[position + 1] == '}')
                    {
                        value.Append('}');
                        position += 2;
                        continue;
                    }
                    position++; // the closing `}` itself, it is not part of the value
                    break;
                }
                value.Append(connectionString[position]);
                position++;
            }

            // Whatever trails the closing brace, stray spaces included, is skipped up to the next `;`
            while (position < length && connectionString[position] != ';') position++;
            return value.ToString();
        }

        /// <summary>Reads a plain, unquoted value up to the next `;`, trimming it.</summary>
        private static string ReadPlainValue(string connectionString, ref int position)
        {
            int end = connectionString.IndexOf(';', position);
            if (end < 0) end = connectionString.Length;
            string value = connectionString.Substring(position, end - position).Trim();
            position = end; // the next loop round skips the `;` preceding the next key
            return value;
        }

        /// <summary>Composes `pairs` back into a connection string.</summary>
        private static string Compose(IEnumerable<KeyValuePair<string, string>> pairs)
        {
            System.Text.StringBuilder connectionString = new System.Text.StringBuilder();
            foreach (var pair in pairs)
            {
                // An empty list composes to an empty string. Values are quoted as needed, while
                // keys are written as they are.
                if (connectionString.Length > 0) connectionString.Append(';');
                connectionString.Append(pair.Key).Append('=').Append(Quote(pair.Value));
            }
            return connectionString.ToString();
        }

        /// <summary>
        /// Quotes `value` with `{` `}` when it has to, a closing brace inside the
        /// value being doubled, in accordance with the OLE DB connection string
        /// syntax.
        /// </summary>
        private static string Quote(string value)
        {
            // Null and empty both compose as "key=", which parses back as an empty value, not
            // null.
            if (string.IsNullOrEmpty(value)) return string.Empty;
            // Quoting is needed for a ';', a leading '{', or leading or trailing white space,
            // since Parse trims plain values. "{a}" becomes "{{a}}}", which parses back to "{a}".
            if (value.IndexOf(';') < 0 && value[0] != '{' && !char.IsWhiteSpace(value[0]) && !char.IsWhiteSpace(value[value.Length - 1]))
                return value;

            return "{" + value.Replace("}", "}}") + "}";
        }
    }
}
