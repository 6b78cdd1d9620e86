/*
 * Produces a parenthesised OR of LIKE tests that searches one user value as a substring across
 * several columns, usable as one of the conditions passed to QueryBuilder.BuildWhereQuery. The
 * constructor cleans the value once, and GetSQL then picks a comparison for each column by its
 * name. Document number columns are cast to VARCHAR, columns whose name contains "date" are
 * formatted with the date settings of FormattingSapSettings.Manager, and all others are compared
 * case-insensitively as NVARCHAR text. isHana selects HANA functions for dates, and a non-empty
 * tableId qualifies every column.
 */
using CylaLia.Tools.SQL;
using CylaLia.WebAPI.Model.BusinessItem;
using System.Net.Http;
using CylaLia.WMS.API.Dimensions;
using CylaLia.Base.DBTools.SQL;
using System;
using System.Text;
using CylaLia.Tools.WMSConfiguration;

namespace CylaLia.Base.DBTools.SQL
{
    public class SimpleSQLcondition : ISQLCondition
    {
        private HttpRequestMessage _request;
        private string[] _columns;
        private bool _isHana;
        private string _tableId;
        private string _value;
        /// <summary>
        /// value must not be null, since Trim is called on it. Surrounding single quotes are
        /// stripped and inner ones doubled, so 'it's' becomes it''s, ready to sit inside N'%...%'.
        /// </summary>
        public SimpleSQLcondition(HttpRequestMessage request, string[] columns, bool isHana, string value, string tableID = "T0")
        {
            _request = request;
            _columns = columns;
            _isHana = isHana;
            _tableId = tableID;
            _value = value.Trim(new char[] { '\'' }).Replace("'", "''");

        }
        public string GetSQL()
        {

            var query = new StringBuilder();
            // No columns gives "", which BuildWhereQuery skips.
            if (_columns.Length > 0)
            {
                query.Append("(");
                for (int i = 0; i < _columns.Length; i++)
                {
                    string column = _columns[i];
                    // The two branches mirror each other: without an alias columns are written
                    // unqualified, otherwise as alias."column", and the comparisons are the same.
                    if (string.IsNullOrEmpty(_tableId))
                    {
                        // DocEntry and DocNum are compared as VARCHAR(10) text without UPPER, so a
                        // value of 12 matches any number containing those digits.
                        if (column.Equals("DocEntry", StringComparison.InvariantCultureIgnoreCase) || column.Equals("DocNum", StringComparison.InvariantCultureIgnoreCase))
                        {
                            query.AppendFormat("CAST(\"{0}\" AS VARCHAR(10)) LIKE N'%{1}%'", column, _value);
                        }
                        else
                        if (column.Equals("DocDate", StringComparison.InvariantCultureIgnoreCase) || column.Equals("DocDueDate", StringComparison.InvariantCultureIgnoreCase) ||
                            column.ToLower(System.Globalization.CultureInfo.InvariantCulture).Contains("date"))
                        {
                            // Any column name containing "date" in any case lands here, which also
                            // covers DocDate and DocDueDate. The date is turned into text with the
                            // configured format, read when GetSQL runs rather than at
                            // construction, and matched as a substring.
                            if (_isHana)
                            {
                                query.AppendFormat("UPPER(TO_VARCHAR(To_DATE(\"{0}\"), '{2}')) LIKE UPPER(N'%{1}%')", column, _value, FormattingSapSettings.Manager.DateFormatHANAQuery);
                            }
                            else
                            {
                                // When a replace character is configured, it is removed from the
                                // converted date text, so a search value only matches if it omits
                                // that character too.
                                if (!string.IsNullOrEmpty(FormattingSapSettings.Manager.DateFormatSQLReplaceChar))
                                {
                                    query.AppendFormat("REPLACE(CONVERT(VARCHAR(255), \"{0}\", {2}), '{3}', '') LIKE N'%{1}%'", column, _value, FormattingSapSettings.Manager.DateFormatSQLQuery,
                                                                            FormattingSapSettings.Manager.DateFormatSQLReplaceChar);
                                }
                                else
                                {
                                    query.AppendFormat("CONVERT(VARCHAR(255), \"{0}\", {2}) LIKE N'%{1}%'", column, _value, FormattingSapSettings.Manager.DateFormatSQLQuery);
                                }
                            }
                        }
                        else
                        {
                            // Other columns are cast to NVARCHAR(4000) and both sides are
                            // uppercased for a case-insensitive match.
                            query.AppendFormat("UPPER(CAST(\"{0}\" AS NVARCHAR(4000))) LIKE UPPER(N'%{1}%')", _columns[i], _value);
                        }
                    }
                    else
                    {
                        if (column.Equals("DocEntry", StringComparison.InvariantCultureIgnoreCase) || column.Equals("DocNum", StringComparison.InvariantCultureIgnoreCase))
                        {
                            query.AppendFormat("CAST({2}.\"{0}\" AS VARCHAR(10)) LIKE N'%{1}%'", column, _value, _tableId);
                        }
                        else
                        if (column.Equals("DocDate", StringComparison.InvariantCultureIgnoreCase) || column.Equals("DocDueDate", StringComparison.InvariantCultureIgnoreCase) ||
                            column.ToLower(System.Globalization.CultureInfo.InvariantCulture).Contains("date"))
                        {
                            if (_isHana)
                            {
                                query.AppendFormat("UPPER(TO_VARCHAR(To_DATE({2}.\"{0}\"), '{3}')) LIKE UPPER(N'%{1}%')", column, _value, _tableId, FormattingSapSettings.Manager.DateFormatHANAQuery);
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(FormattingSapSettings.Manager.DateFormatSQLReplaceChar))
                                {
                                    query.AppendFormat("REPLACE(CONVERT(VARCHAR(255), {2}.\"{0}\", {3}), '{4}', '') LIKE N'%{1}%'", column, _value
                                    , _tableId, FormattingSapSettings.Manager.DateFormatSQLQuery,
                                    FormattingSapSettings.Manager.DateFormatSQLReplaceChar);
                                }
                                else
                                {
                                    query.AppendFormat("CONVERT(VARCHAR(255), {2}.\"{0}\", {3}) LIKE N'%{1}%'", column, _value, _tableId, FormattingSapSettings.Manager.DateFormatSQLQuery);
                                }
                            }
                        }
                        else
                        {
                            // Same comparison as the unqualified branch, with the alias as format
                            // argument {1} and the value as {2}.
                            query.AppendFormat("UPPER(CAST({1}.\"{0}\" AS NVARCHAR(4000))) LIKE UPPER(N'%{2}%')", _columns[i], _tableId, _value);
                        }
                    }
                    // For DocNum and CardName with alias T0 and value 12 the result is
                    // (CAST(T0."DocNum" AS VARCHAR(10)) LIKE N'%12%' OR UPPER(CAST(T0."CardName"
                    // AS NVARCHAR(4000))) LIKE UPPER(N'%12%')).
                    if (i < _columns.Length - 1)
                    {
                        query.Append(" OR ");
                    }

                }
                query.Append(")");
            }

            return query.ToString();
        }
    }
}
