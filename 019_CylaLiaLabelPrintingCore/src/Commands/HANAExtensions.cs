/*
 * Appends a WHERE clause of equality tests to a HANA query string. Each column name goes in double
 * quotes and each value in a single-quoted string literal.
 */
using System;
using System.Collections.Generic;
using CylaLia.LabelPrinting.Core.Database;

namespace CylaLia.LabelPrinting.Core.Commands
{
    public static class HANAExtensions
    {
        /// <summary>
        /// Each value is compared as a string literal whatever its type. A null list throws when
        /// Count is read, and an empty list returns the query unchanged.
        /// </summary>
        public static string HANAWhereCondition(this string query, IList<BaseParameters> parameters)
        {
            if (parameters.Count > 0)
            {
                query += string.Format(" WHERE \"{0}\" = '{1}'", EscapeName(parameters[0].Name), EscapeValue(parameters[0].Value));
                if (parameters.Count > 1)
                {
                    for (int paramCount = 1; paramCount < parameters.Count; paramCount++)
                    {
                        query += string.Format("AND \"{0}\" = '{1}'", EscapeName(parameters[paramCount].Name), EscapeValue(parameters[paramCount].Value));
                    }
                }
            }
            return query;
        }

        private static string EscapeValue(object value)
        {
            // Doubling single quotes keeps the value inside its literal, so O'Neil is written as
            // 'O''Neil'.
            return Convert.ToString(value).Replace("'", "''");
        }

        private static string EscapeName(string name)
        {
            // A null name becomes empty, and any embedded double quote is doubled.
            return (name ?? string.Empty).Replace("\"", "\"\"");
        }
    }
}
