/*
 * Appends a T-SQL WHERE clause to a query string: one equality test for each BaseParameters entry,
 * joined by AND. Column names are bracket-quoted. Each value is written as a Unicode string
 * literal, a bare invariant-culture number or a plain quoted string, based on both the declared
 * ParameterType and the runtime type of Value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using CylaLia.LabelPrinting.Core.Database;

namespace CylaLia.LabelPrinting.Core.Commands
{
    public static class SQLExtensions
    {
        /// <summary>
        /// A null list throws when Count is read, and an empty list returns the query unchanged.
        /// </summary>
        public static string SQLWhereCondition(this string query, IList<BaseParameters> parameters)
        {
            if (parameters.Count > 0)
            {
                // The declared ParameterType, not the runtime type of Value, picks the N'...'
                // form. For example, ParameterType string with Value O'Neil gives WHERE [CardName]
                // = N'O''Neil'.
                if (parameters[0].ParameterType == typeof(string))
                    query += string.Format(" WHERE {0} = N'{1}'", QuoteName(parameters[0].Name), EscapeValue(parameters[0].Value));
                else
                    query += string.Format(" WHERE {0} = {1}", QuoteName(parameters[0].Name), LiteralValue(parameters[0].Value));
                if (parameters.Count > 1)
                {
                    for (int paramCount = 1; paramCount < parameters.Count; paramCount++)
                    {
                        if (parameters[paramCount].ParameterType == typeof(string))
                            query += string.Format(" AND {0} = N'{1}'", QuoteName(parameters[paramCount].Name), EscapeValue(parameters[paramCount].Value));
                        else
                            query += string.Format(" AND {0} = {1}", QuoteName(parameters[paramCount].Name), LiteralValue(parameters[paramCount].Value));
                    }
                }
            }
            return query;
        }

        private static string EscapeValue(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// A null name gives empty brackets, and a ] inside is doubled, so a]b becomes [a]]b].
        /// </summary>
        private static string QuoteName(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Used for any ParameterType other than string. Numeric values are written bare; anything
        /// else, such as a date or a string sent with a numeric ParameterType, is single-quoted
        /// without the N prefix.
        /// </summary>
        private static string LiteralValue(object value)
        {
            switch (value)
            {
                case byte _: case sbyte _: case short _: case ushort _:
                case int _: case uint _: case long _: case ulong _:
                case decimal _: case double _: case float _:
                    // Invariant culture keeps the decimal point, so 1.5 is written as 1.5 even
                    // under a culture that would write 1,5.
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
                default:
                    return "'" + EscapeValue(value) + "'";
            }
        }
    }
}
