/*
 * Reads values from incoming HTTP requests. It turns the "$filter" query string into a SQL WHERE
 * fragment of LIKE tests joined with OR, written for HANA or the other server according to the
 * request's connection. It also reads filter values into a dictionary, plain headers, a terminal
 * address taken from a base64 Authorization value, and scanner settings with defaults. Both
 * ComposeWhereQuery overloads parse alike and differ only in qualifying columns with a table
 * alias.
 */
using CylaLia.Base.Extensions.Http;
using System;
using System.Linq;
using System.Net.Http;

namespace CylaLia.Base.Tools.Http
{
    public class RequestTools
    {
        public static string ComposeWhereQuery(HttpRequestMessage request)
        {
            // The connection decides the date syntax: HANA uses TO_VARCHAR with the HANA format
            // from FormattingSapSettings, otherwise CONVERT with the configured style number.
            bool isHana = request.GetWMSConnection(true).IsHana;
            string query = request.GetQueryString("$filter");
            System.Text.StringBuilder whereSQLString = new System.Text.StringBuilder();
            if (!string.IsNullOrEmpty(query))
            {
                // Conditions are separated by " || " including the spaces. Each one becomes one
                // LIKE test, and every test after the first is prefixed with OR, so an empty
                // $filter returns an empty string.
                string[] queryConditions = query.Split(new string[] { " || " }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < queryConditions.Length; i++)
                {
                    if (i > 0)
                    {
                        whereSQLString.Append(" OR ");
                    }
                    // Each condition drops its first nine characters, trims parentheses from both
                    // ends and splits on commas: piece 0 is the value, piece 1 the column.
                    // Example: a remainder of "('abc',CardCode)" gives UPPER("CardCode") LIKE
                    // UPPER(N'%abc%'). A condition shorter than nine characters or without a comma
                    // throws.
                    string[] condition = queryConditions[i].Trim().Remove(0, 9).Trim(new char[] { '(', ')' }).Split(',');
                    // Double quotes in the column name are doubled before it goes inside a
                    // double-quoted identifier. Single quotes are removed from the value before it
                    // goes inside N'...'.
                    string coditionFieldName = condition[1].Trim().Replace("\"", "\"\"");
                    if (coditionFieldName.Equals("DocEntry", StringComparison.InvariantCultureIgnoreCase) || coditionFieldName.Equals("DocNum", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // DocEntry and DocNum are cast to VARCHAR(10) so LIKE compares their text
                        // form.
                        whereSQLString.AppendFormat("CAST(\"{0}\" AS VARCHAR(10)) LIKE N'%{1}%'", coditionFieldName, condition[0].Replace("'", ""));
                    }
                    else if (coditionFieldName.Equals("DocDate", StringComparison.InvariantCultureIgnoreCase) || coditionFieldName.Equals("DocDueDate", StringComparison.InvariantCultureIgnoreCase) || coditionFieldName.ToLower(System.Globalization.CultureInfo.InvariantCulture).Contains("date"))
                    {
                        // Any column whose name contains "date" in any case takes this branch,
                        // DocDate and DocDueDate included. The date is rendered as text in the
                        // configured format and then matched with LIKE.
                        if (isHana)
                        {
                            whereSQLString.AppendFormat("UPPER(TO_VARCHAR(To_DATE(\"{0}\"), '{2}')) LIKE UPPER(N'%{1}%')", coditionFieldName, condition[0].Replace("'", ""), CylaLia.Tools.WMSConfiguration.FormattingSapSettings.Manager.DateFormatHANAQuery);
                        }
                        else
                        {
                            // When a replace character is configured, it is stripped from the
                            // converted date text before matching.
                            if (!string.IsNullOrEmpty(CylaLia.Tools.WMSConfiguration.FormattingSapSettings.Manager.DateFormatSQLReplaceChar))
                            {
                                whereSQLString.AppendFormat("REPLACE(CONVERT(VARCHAR(255), \"{0}\", {2}), '{3}', '') LIKE N'%{1}%'", coditionFieldName, condition[0].Replace("'", ""), CylaLia.Tools.WMSConfiguration.FormattingSapSettings.Manager.DateFormatSQLQuery, CylaLia.Tools.WMSConfiguration.FormattingSapSettings.Manager.DateFormatSQLReplaceChar);
                            }
                            else
                            {
                                whereSQLString.AppendFormat("CONVERT(VARCHAR(255), \"{0}\", {2}) LIKE N'%{1}%'", coditionFieldName, condition[0].Replace("'", ""), CylaLia.Tools.WMSConfiguration.FormattingSapSettings.Manager.DateFormatSQLQuery);
                            }
                        }
                    }
                    else
                    {
                        // All other columns are compared without regard to case by applying UPPER
                        // to both sides.
                        whereSQLString.AppendFormat("UPPER(\"{0}\") LIKE UPPER(N'%{1}%')", coditionFieldName, condition[0].Replace("'", ""));
                    }
                }
            }
            return whereSQLString.ToString();
        }

        /// <summary>
        /// Works like the single-argument overload, but each column is qualified with an alias. The
        /// alias is defaultTableId, inserted as given, or the prefix of a dotted column name.
        /// Example: "T1.DocDate" gives alias T1 and column DocDate.
        /// </summary>
        public static string ComposeWhereQuery(HttpRequestMessage request, string defaultTableId)
        {
            bool isHana = request.GetWMSConnection(true).IsHana;
            string query = request.GetQueryString("$filter");            
            System.Text.StringBuilder whereSQLString = new System.Text.StringBuilder();
            if (!string.IsNullOrEmpty(query))
            {
                string[] queryConditions = query.Split(new string[] { " || " }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < queryConditions.Length; i++)
                {
                    if (i > 0)
                    {
                        whereSQLString.Append(" OR ");
                    }
                    string tableId = defaultTableId;
                    string[] condition = queryConditions[i].Trim().Remove(0, 9).Trim('(', ')').Split(',');
                    string coditionFieldName = condition[1].Trim();
                    string[] splitCoditionFieldName = coditionFieldName.Split('.');
                    // Only a name with exactly one dot is split; a name with more dots keeps
                    // defaultTableId and its full text as the column.
                    if (splitCoditionFieldName.Length == 2)
                    {
                        tableId = SanitizeIdentifier(splitCoditionFieldName[0]);
                        coditionFieldName = splitCoditionFieldName[1];
                    }
                    // Quote doubling runs after the split, so it applies to the column part only.
                    coditionFieldName = coditionFieldName.Replace("\"", "\"\"");
                    if (coditionFieldName.Equals("DocEntry", StringComparison.InvariantCultureIgnoreCase) || coditionFieldName.Equals("DocNum", StringComparison.InvariantCultureIgnoreCase))
                    {
                        whereSQLString.AppendFormat("CAST({2}.\"{0}\" AS VARCHAR(10)) LIKE N'%{1}%'", coditionFieldName, condition[0].Replace("'", ""), tableId);
                    }
                    else if (coditionFieldName.Equals("DocDate", StringComparison.InvariantCultureIgnoreCase) || coditionFieldName.Equals("DocDueDate", StringComparison.InvariantCultureIgnoreCase) || coditionFieldName.ToLower(System.Globalization.CultureInfo.InvariantCulture).Contains("date"))
                    {
                        if (isHana)
                        {
                            whereSQLString.AppendFormat("UPPER(TO_VARCHAR(To_DATE({2}.\"{0}\"), '{3}')) LIKE UPPER(N'%{1}%')", coditionFieldName, condition[0].Replace("'", ""), tableId, CylaLia.Tools.WMSConfiguration.FormattingSapSettings.Manager.DateFormatHANAQuery);
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(CylaLia.Tools.WMSConfiguration.FormattingSapSettings.Manager.DateFormatSQLReplaceChar))
                            {
                                whereSQLString.AppendFormat("REPLACE(CONVERT(VARCHAR(255), {2}.\"{0}\", {3}), '{4}', '') LIKE N'%{1}%'", coditionFieldName, condition[0].Replace("'", ""), tableId, CylaLia.Tools.WMSConfiguration.FormattingSapSettings.Manager.DateFormatSQLQuery, CylaLia.Tools.WMSConfiguration.FormattingSapSettings.Manager.DateFormatSQLReplaceChar);
                            }
                            else
                            {
                                whereSQLString.AppendFormat("CONVERT(VARCHAR(255), {2}.\"{0}\", {3}) LIKE N'%{1}%'", coditionFieldName, condition[0].Replace("'", ""), tableId, CylaLia.Tools.WMSConfiguration.FormattingSapSettings.Manager.DateFormatSQLQuery);
                            }
                        }
                    }
                    else
                    {
                        whereSQLString.AppendFormat("UPPER({2}.\"{0}\") LIKE UPPER(N'%{1}%')", coditionFieldName, condition[0].Replace("'", ""), tableId);
                    }
                }
            }
            return whereSQLString.ToString();
        }

        /// <summary>
        /// Keeps only letters, digits and the characters _ @ # $. Example: "T1);" becomes "T1".
        /// </summary>
        private static string SanitizeIdentifier(string identifier)
        {
            return new string(identifier.Where(ch => char.IsLetterOrDigit(ch) || ch == '_' || ch == '@' || ch == '#' || ch == '$').ToArray());
        }

        /// <summary>
        /// Maps each filter's column name to its value, parsed like ComposeWhereQuery but split on
        /// "||" without the spaces. Only single quotes at the ends of the value are removed, and
        /// the value is not trimmed of whitespace. A repeated column keeps its last value.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> GetFilterValues(HttpRequestMessage request)
        {
            string query = request.GetQueryString("$filter");

            System.Collections.Generic.Dictionary<string, string> filterValues = new System.Collections.Generic.Dictionary<string, string>();
            if (!string.IsNullOrEmpty(query))
            {
                string[] queryConditions = query.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string item in queryConditions)
                {
                    string[] condition = item.Trim().Remove(0, 9).Trim('(', ')').Split(',');
                    filterValues[condition[1].Trim()] = condition[0].Trim('\'');
                }
            }
            return filterValues;
        }
         /// <summary>
         /// These header accessors return GetHeader's result for a fixed header name, with no
         /// further checks.
         /// </summary>
         public static string GetToken(HttpRequestMessage request)
        {
            return request.GetHeader("token");
        }
        public static string GetUserNameWMS(HttpRequestMessage request)
        {
            return request.GetHeader("userWMS");
        }
        /// <summary>
        /// Uses the parsed Authorization parameter, or the raw "Authorization" header when there is
        /// no parameter. The value is base64-decoded as UTF-8, and the text between its first and
        /// second single quote is returned. Example: decoded x'TERM1'y gives TERM1. Text without a
        /// quote, invalid base64 or any other exception returns an empty string.
        /// </summary>
        public static string GetTerminalName(HttpRequestMessage request)
        {
            string queryString = string.Empty;
            string terminalAddress = string.Empty;
            try
            {
                if (request.Headers.Authorization!=null &&  request.Headers.Authorization.Parameter!=null)
                {
                    queryString = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(request.Headers.Authorization.Parameter));
                }
                else
                {
                    string authorization = request.GetHeader("Authorization");
                    if (!string.IsNullOrEmpty(authorization))
                    {
                        queryString = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(authorization));
                    }
                }
                string[] split = queryString.Split('\'');
                if (split.Length > 1)
                {
                    terminalAddress = split[1];
                }
            }
            catch (Exception)
            {
            }
            
            return terminalAddress;
        }
        public static string GetUserNameSAP(HttpRequestMessage request)
        {
            return request.GetHeader("userSAP");
        }

        public static string GetAddressIPv4(HttpRequestMessage request)
        {
            return request.GetHeader("addressIPv4");
        }
        public static string GetClientVersion(HttpRequestMessage request)
        {
            return request.GetHeader("clientVersion");
        }
        /// <summary>
        /// The value comes from the "ignoreQuestion" query string, not a header. Only text that
        /// bool.TryParse reads as true, such as "True", gives true; anything else gives false.
        /// </summary>
        public static bool GetConfirmationHeaderValue(HttpRequestMessage request)
        {
            string confirmationHeader = request.GetQueryString("ignoreQuestion");
            bool confirmation = false;
            if (!bool.TryParse(confirmationHeader, out confirmation))
                confirmation = false;

            return confirmation;
        }
        /// <summary>
        /// A missing, unparsable or zero header gives the default 2, so 0 cannot be chosen;
        /// negative values pass through.
        /// </summary>
        public static int GetScannerPrefix(HttpRequestMessage request)
        {
            int prefix;
            int.TryParse(request.GetHeader("scannerPrefix"), out prefix);
            if (prefix == 0)
            {
                prefix = 2;
            }
            return prefix;
        }

        /// <summary>
        /// Same defaulting as GetScannerPrefix, with default 3.
        /// </summary>
        public static int GetScannerSufix(HttpRequestMessage request)
        {
            int sufix;
            int.TryParse(request.GetHeader("scannerSufix"), out sufix);
            if (sufix == 0)
            {
                sufix = 3;
            }
            return sufix;
        }

        /// <summary>
        /// Same defaulting as GetScannerPrefix, with default 29.
        /// </summary>
        public static int GetScannerGroupSeparator(HttpRequestMessage request)
        {
            int groupSeparator;
            int.TryParse(request.GetHeader("scannerGroupSeparator"), out groupSeparator);
            if (groupSeparator == 0)
            {
                groupSeparator = 29;
            }
            return groupSeparator;
        }
    }
}
