/*
 * Converts parameter values into SQL literal text that can be spliced into query strings. The
 * object overload picks a typed overload by exact runtime type, and each typed overload formats
 * one kind of value. Date output depends on the database type held in ConnectionHolder.
 */
using CylaLia.Core.Connection;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Globalization;
using static CylaLia.Core.DI.Database.QueryManager;

namespace CylaLia.Core.DI.Database
{
    public class Parameters
    {
        private static string[] NotAllowedChainsINStringParameter = new string[]{ 
                " delete ",
                " create ",
                " drop ",
                " alter "
            };

        [Log]
        public static string ParseParameter(object parameter)
        {
            // A null parameter throws here. Matching is by exact type, so types not listed, such
            // as long or bool, fall through to ToString.
            Type type = parameter.GetType();

            if (type == typeof(double))
                return Parameters.ParseParameter((double)parameter);
            if (type == typeof(decimal))
                return Parameters.ParseParameter((decimal)parameter);
            if (type == typeof(string))
                return Parameters.ParseParameter((string)parameter);
            if (type == typeof(DateTime))
                return Parameters.ParseParameter((DateTime)parameter);
            if (type == typeof(int))
                return Parameters.ParseParameter((int)parameter);
            if (type == typeof(Instentment))
                return Parameters.ParseParameter((Instentment)parameter);

            // Uses the current culture, unlike the double and decimal overloads.
            return parameter.ToString();
        }

        [Log]
        public static string ParseParameter(DateTime parameter)
        {
            // Only the time of day is dropped; the date is written as eight digits, yyyyMMdd.
            // Every non-Hana database gets the SQL Server style-112 conversion.
            if (ConnectionHolder.DbType == DatabaseType.Hana)
            {
                return string.Format("TO_DATS('{0}')", (object)parameter.ToString("yyyyMMdd"));
            }
            else
            {
                return string.Format("Convert(DATETIME,'{0}',112)", (object)parameter.ToString("yyyyMMdd"));
            }
        }

        [Log]
        public static string ParseParameter(Instentment parameter)
        {
            // Returned as is, with no quoting, so the Value text goes straight into the SQL.
            return parameter.Value;
        }

        [Log]
        public static string ParseParameter(int parameter)
        {
            return parameter.ToString();
        }

        [Log]
        public static string ParseParameter(double parameter)
        {
            // Invariant culture keeps the decimal point, so 1.5 gives "1.5" and never "1,5".
            return parameter.ToString(CultureInfo.InvariantCulture);
        }

        [Log]
        public static string ParseParameter(decimal parameter)
        {
            return parameter.ToString(CultureInfo.InvariantCulture);
        }

        [Log]
        public static string ParseParameter(string parameter)
        {
            // Single quotes are doubled inside an N-prefixed Unicode literal, so O'Brien becomes
            // N'O''Brien'.
            return string.Format("N'{0}'", parameter.Replace("'", "''"));
        }

        private static bool PreventInjection(string parameter)
        {
            var smalled = parameter.ToLower();
            foreach (string str in NotAllowedChainsINStringParameter)
            {
                if (smalled.Contains(str))
                {
                    return false;
                }
                else
                {
                    if (smalled.StartsWith(str.TrimStart()))
                        return false;
                }
            }
            return true;
        }
    }
}
