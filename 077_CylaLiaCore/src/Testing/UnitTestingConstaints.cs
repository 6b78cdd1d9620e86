/*
 * Keeps test state in static dictionaries keyed by token: a collection mode per token and a list
 * of captured query records per token, with a null token stored under the empty-string key.
 * SetData appends records after removing all whitespace from their query text. GetData returns the
 * first record whose stored text equals the given text, and Clear empties a token's list but keeps
 * its key. All members are static, so state lasts for the life of the process.
 */
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Patterns.Diagnostics.Backends.NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace CylaLia.Core.Testing
{
    [Log]
    public class UnitTestingConstaints
    {
        /// <summary>
        /// Held apart from the per-token Modes map; GetMode and SetMode neither read nor write it.
        /// </summary>
        public static UnitTestingConstaints.DataCollectionMode QueryCollectionMode { get; set; } = DataCollectionMode.Disabled;

        private static Dictionary<string, DataCollectionMode> Modes = new Dictionary<string, DataCollectionMode>();

        /// <summary>
        /// Turns null into the empty string so a null token still gets a dictionary key; other
        /// tokens pass through unchanged.
        /// </summary>
        private static string NormalizeToken(string token)
        {
            return token ?? string.Empty;
        }

        public static DataCollectionMode GetMode(string token)
        {
            var tokenKey = NormalizeToken(token);
            if (Modes.TryGetValue(tokenKey, out var mode))
            {
                return mode;
            }

            // A token never given a mode through SetMode reports Disabled.
            return DataCollectionMode.Disabled;
        }

        public static void Clear(string Token)
        {
            var tokenKey = NormalizeToken(Token);
            // A token with no list does nothing; an existing list is emptied but stays registered,
            // so GetQueries then returns an empty list instead of null.
            if (Queries.TryGetValue(tokenKey, out var items))
            {
                items.Clear();
            }
        }

        public static void SetMode(UnitTestingConstaints.DataCollectionMode mode, string Token)
        {
            var tokenKey = NormalizeToken(Token);
            if (!Modes.ContainsKey(tokenKey))
                Modes.Add(tokenKey, mode);
            else
                Modes[tokenKey] = mode;
        }

        private static Dictionary<string, List<QueryCachedData>> Queries { get; set; } = new Dictionary<string, List<QueryCachedData>>();

        public static List<QueryCachedData> GetQueries(string Token)
        {
            var tokenKey = NormalizeToken(Token);
            Queries.TryGetValue(tokenKey, out var value);
            // Null when the token has no list; otherwise the stored list itself, so changes made
            // through it change the registry.
            return value;
        }

        internal static QueryCachedData GetData(string token, string query)
        {
            QueryCachedData value;
            var tokenKey = NormalizeToken(token);

            if (Queries.ContainsKey(tokenKey))
            {
                var queries = Queries[tokenKey];

                // The given text is compared unchanged, so "SELECT 1" does not match a record that
                // SetData stored as "SELECT1".
                value = queries.FirstOrDefault(p => p.Query.Equals(query, StringComparison.InvariantCulture));
            }
            else
                value = null;

            return value;
        }

        public static void SetData(string token, QueryCachedData query)
        {
            // Changes the caller's record, for example "SELECT * FROM t" becomes "SELECT*FROMt";
            // duplicates are appended, and GetData returns the earliest one.
            query.Query = Regex.Replace(query.Query, @"\s+", "");
            var tokenKey = NormalizeToken(token);

            if (Queries.ContainsKey(tokenKey))
            {
                var queries = Queries[tokenKey];
                queries.Add(query);
            }
            else
            {
                var queries = new List<QueryCachedData>();
                Queries.Add(tokenKey, queries);
                queries.Add(query);
            }
        }

        public static void SetData(string token, List<QueryCachedData> query)
        {
            foreach (var q in query)
            {
                q.Query = Regex.Replace(q.Query, @"\s+", "");
            }

            var tokenKey = NormalizeToken(token);
            if (Queries.ContainsKey(tokenKey))
            {
                var queries = Queries[tokenKey];
                // Copies the elements into the stored list, so later changes to the caller's list
                // don't reach the registry.
                queries.AddRange(query);
            }
            else
            {
                var queries = new List<QueryCachedData>();
                Queries.Add(tokenKey, queries);
                queries.AddRange(query);
            }
        }

        public enum DataCollectionMode
        {
            Disabled,
            Collecting,
            Enabled
        }
    }
}
