/*
 * Converts .NET values into SQL literal text that is spliced into query strings. The object
 * overload picks a typed overload by exact runtime type. Strings are checked against a static list
 * of blocked keyword chains, then quote-escaped and wrapped as N'...'. Dates become null or a
 * conversion call chosen by ConnectionHolder.DbType. Any other type falls back to
 * invariant-culture conversion.
 */
using CylaLia.Core2.Connection;
using System;
using System.Globalization;

namespace CylaLia.Core2.DI.Database
{
    [Obsolete("Please Use ParamBuilder or QueryManager for Parsing SQL Parameters")]
    public class Parameters
    {
        #region SQL Parameters

        [Obsolete("Please Use ParamBuilder or QueryManager for Parsing SQL Parameters")]
        public static string ParseParameter(object parameter)
        {
            // A null argument throws NullReferenceException here. Matching is by exact type, so
            // long or decimal values use the invariant fallback instead.
            Type type = parameter.GetType();
            string parsedString;
            if (type == typeof(double))
                parsedString = ParseParameter((double)parameter);
            else if (type == typeof(string))
                parsedString = ParseParameter(((string)parameter));
            else if (type == typeof(DateTime))
                parsedString = ParseParameter(((DateTime)parameter));
            else if (type == typeof(int))
                parsedString = ParseParameter(((int)parameter));
            else if (type == typeof(QueryManager.Instentment))
                parsedString = ParseParameter(((QueryManager.Instentment)parameter));
            else
                parsedString = Convert.ToString(parameter, CultureInfo.InvariantCulture);
            return parsedString;
        }

        [Obsolete]
        public static string ParseParameter(DateTime parameter)
        {
            string result;
            // MinValue, MaxValue and anything at or before the OLE Automation epoch are written as
            // SQL null.
            if (parameter == DateTime.MinValue || parameter == DateTime.MaxValue || parameter <= DateTime.FromOADate(0))
                result = "null";
            else if (ConnectionHolder.DbType == DatabaseType.Hana)
            {
                // Only the yyyyMMdd part is kept, so any time of day is dropped.
                result = $"TO_DATS('{ parameter.ToString("yyyyMMdd")}')";
            }
            else
            {
                string dateString = parameter.ToString("yyyyMMdd");
                // Style 112 is SQL Server's ISO yyyymmdd format, matching the string built above.
                result = $"Convert(DATETIME,'{dateString}',112)";
            }

            return result;
        }

        [Obsolete("Please Use ParamBuilder or QueryManager for Parsing SQL Parameters")]
        public static string ParseParameter(QueryManager.Instentment parameter)
        {
            // Value is inserted as-is, without quoting or the keyword check.
            string converted = parameter.Value;
            return converted;
        }

        [Obsolete("Please Use ParamBuilder or QueryManager for Parsing SQL Parameters")]
        public static string ParseParameter(int parameter)
        {
            string converted = parameter.ToString();
            return converted;
        }

        [Obsolete("Please Use ParamBuilder or QueryManager for Parsing SQL Parameters")]
        public static string ParseParameter(double parameter)
        {
            // Invariant culture keeps '.' as the decimal point, so 1.5 becomes "1.5", never "1,5".
            string converted = parameter.ToString(CultureInfo.InvariantCulture);
            return converted;
        }

        [Obsolete("Please Use ParamBuilder or QueryManager for Parsing SQL Parameters")]
        public static string ParseParameter(string parameter)
        {
            // A match with any blocked chain throws IncorrectSQLParameterException.
            if (!PreventInjection(parameter))
                throw new IncorrectSQLParameterException();
            // O'Brien becomes N'O''Brien'.
            string convertedString = String.Format("N'{0}'", parameter.Replace("'", "''"));
            return convertedString;
        }

        private static string[] NotAllowedChainsINStringParameter;

        private static bool PreventInjection(string parameter)
        {
            // Both sides are lowercased. Contains catches a keyword inside the text, as in "x drop
            // y". StartsWith, with the chain's leading space trimmed, catches text opening with
            // "drop y".
            foreach (string chain in NotAllowedChainsINStringParameter)
                if (parameter.ToLower().Contains(chain.ToLower()))
                    return false;

                else if (parameter.ToLower().StartsWith(chain.TrimStart().ToLower()))
                    return false;

            return true;
        }

        #endregion SQL Parameters

        static Parameters()
        {
            // The spaces around each keyword keep words such as "dropped" from matching.
            NotAllowedChainsINStringParameter = new string[] { " DELETE ", " CREATE ", " DROP ", " ALTER " };
        }

        public Parameters()
        {
        }
    }
}
