/*
 * Builds SQL text by swapping @name tokens for property values of a business item and, in the UDF
 * variants, #name tokens for user-defined field values; two methods then run the result as a
 * scalar query. An @ token is looked up in the line properties first and then in the item's
 * header, and a token with no match stays in the text. The UDF variants run the @ pass first and
 * the # pass on its output. Methods with a try block log failures to the shared logger and return
 * a fallback value instead of throwing.
 */
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.Connection;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using CylaLia.WebAPI.Model.Documents;
using CylaLia.WebAPI.Model.Documents.Base;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using CylaLia.WebAPI.Model.Resulsets;
using CylaLia.WebAPI.Model.BusinessItem.Query;
using NLog;
using CylaLia.WebAPI.Model.BusinessItem.Base.Base;
using CylaLia.Core.DI.Database;

namespace CylaLia.Tools
{
    public class SQL
    {
        /// <summary>
        /// One static logger, named "SQL", shared by every method here.
        /// </summary>
        static Logger _log = LogManager.GetLogger("SQL");

        /// <summary>
        /// The query text comes from the custom config, and only header properties are searched.
        /// First throws when no header property has the token's name, so an unknown token ends in
        /// the catch and never reaches the database.
        /// </summary>
        public static object GetSQLValueFromCustomConfig(string customConfigProperty, BusinessItem value, WMSConnection conn)
        {
            try
            {
                // Matches "@" plus any run of letters, digits and underscores, so "@DocNum" in
                // "WHERE DocNum = '@DocNum'" gives the name "DocNum".
                var regex = new Regex("@[a-zA-Z_0-9]*");
                string sqlQuery = CustomConfigReader.ReadConfigValue(customConfigProperty);
                foreach (Match match in regex.Matches(sqlQuery))
                {
                    // Any token containing "@CT" (for example "@CT" or "@CTDate") is skipped and
                    // left unchanged in the SQL.
                    if (!match.Value.Contains("@CT"))
                    {
                        var propName = match.Value.Trim('@');
                        // The name match ignores case here; the other methods compare names with
                        // plain Equals, which is case-sensitive.
                        var propValue = value.Header.First(p => p.Name.Equals(propName, StringComparison.InvariantCultureIgnoreCase)).Value;
                        // Single quotes are doubled so the value fits inside a quoted SQL literal:
                        // O'Brien becomes O''Brien. A null Value throws here and is caught below.
                        sqlQuery = sqlQuery.Replace(match.Value, propValue.ToString().Replace("'", "''"));
                    }
                }

                return conn.ExecuteScalar<object>(sqlQuery);
            }
            catch (Exception ex)
            {
                _log.Error(ex, ex.Message);
                // The fallback is a message string returned as the result, so a caller sees a
                // string and not a database value.
                return "Error when executing query";
            }
        }

        /// <summary>
        /// Line properties win over header properties, and a token found in neither is left as
        /// written. Returns an empty string on failure.
        /// </summary>
        public static object GetSQLValueExtraField(string sqlQuery, BusinessItem value, BusinessProperties lineProperties, WMSConnection conn)
        {
            try
            {
                var regex = new Regex("@[a-zA-Z_0-9]*");
                foreach (Match match in regex.Matches(sqlQuery))
                {
                    if (!match.Value.Contains("@CT"))
                    {
                        var propName = match.Value.Trim('@');
                        // Only the value is taken, so a line property whose Value is null counts
                        // as missing and the header is tried next.
                        var propValue = lineProperties.FirstOrDefault(p => p.Name.Equals(propName))?.Value;

                        if (propValue == null)
                        {
                            propValue = value.Header.FirstOrDefault(p => p.Name.Equals(propName))?.Value;
                        }
                        if (propValue != null)
                        {
                            sqlQuery = sqlQuery.Replace(match.Value, propValue.ToString().Replace("'", "''"));
                        }
                    }
                }
                return conn.ExecuteScalar<object>(sqlQuery);
            }
            catch (Exception ex)
            {
                _log.Error(ex, ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Unlike the static overload, this keeps the property object, so a line property with a
        /// null Value still wins over the header; its ToString then throws and the method returns
        /// an empty string.
        /// </summary>
        private object GetSQLValueExtraField(string sqlQuery, BusinessItem value, SubBusinessItemContainer line, WMSConnection conn)
        {
            try
            {
                var regex = new Regex("@[a-zA-Z_0-9]*");
                foreach (Match match in regex.Matches(sqlQuery))
                {
                    if (!match.Value.Contains("@CT"))
                    {
                        var propName = match.Value.Trim('@');
                        var propValue = line?.Properties?.FirstOrDefault(p => p.Name.Equals(propName));

                        if (propValue == null)
                        {
                            propValue = value?.Header?.FirstOrDefault(p => p.Name.Equals(propName));
                        }
                        if (propValue != null)
                        {
                            sqlQuery = sqlQuery.Replace(match.Value, propValue.Value.ToString().Replace("'", "''"));
                        }
                    }
                }
                return conn.ExecuteScalar<object>(sqlQuery);
            }
            catch (Exception ex)
            {
                _log.Error(ex, ex.Message);
                return "";
            }
        }

        /// <summary>
        /// If the @ pass fails it returns an empty string, and the # pass then has nothing to
        /// replace, so the result is empty too.
        /// </summary>
        public static string GetSQLQueryWithCustomParametersAndUDF(string sqlQuery, BusinessItem value, SubBusinessItemContainer lineProperties = null, BusinessProperties udf = null)
        {
            sqlQuery = GetSQLQueryWithCustomParameters(sqlQuery, value, lineProperties);
            var regexUDF = new Regex("#[a-zA-Z_0-9]*");
            foreach (Match matchUDF in regexUDF.Matches(sqlQuery))
            {
                var propNameUDF = matchUDF.Value.Trim('#');
                // TrimStart with a char array strips every leading 'U' and '_' character, not only
                // the "U_" prefix: "#U_Color" gives "Color", but "#UUnit" gives "nit".
                propNameUDF = propNameUDF.TrimStart("U_".ToCharArray());
                var propValueUDF = udf?.FirstOrDefault(p => p.Name.Equals(propNameUDF));
                // When no UDF has the name, the token is replaced by its own trimmed name, e.g.
                // "#U_Color" becomes "Color".
                if (propValueUDF == null) {
                    propValueUDF = new BusinessProperty();
                    propValueUDF.Value = propNameUDF;
                }
                // No quote doubling happens in this pass. A null Value passes null to Replace,
                // which removes the token from the text.
                sqlQuery = sqlQuery.Replace(matchUDF.Value, propValueUDF.Value?.ToString());
            }
            return sqlQuery;
        }

        /// <summary>
        /// Returns the substituted SQL without running it, or an empty string if an exception
        /// occurs (for example when value is null or a matched property has a null Value).
        /// </summary>
        public static string GetSQLQueryWithCustomParameters(string sqlQuery, BusinessItem value, SubBusinessItemContainer lineProperties = null)
        {
            try
            {
                var regex = new Regex("@[a-zA-Z_0-9]*");
                foreach (Match match in regex.Matches(sqlQuery))
                {
                    if (!match.Value.Contains("@CT"))
                    {
                        var propName = match.Value.Trim('@');
                        var propValue = lineProperties?.Properties?.FirstOrDefault(p => p.Name.Equals(propName));

                        if (propValue == null)
                        {
                            propValue = value.Header?.FirstOrDefault(p => p.Name.Equals(propName));
                        }
                        if (propValue != null)
                        {
                            sqlQuery = sqlQuery.Replace(match.Value, propValue.Value.ToString().Replace("'", "''"));
                        }
                    }
                }
                return sqlQuery;
            }
            catch (Exception ex)
            {
                _log.Error(ex,ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Same two passes as GetSQLQueryWithCustomParametersAndUDF, but each value is formatted by
        /// Parameters.ParseParameter instead of being inserted with ToString.
        /// </summary>
        public static string GetSQLQueryWithCustomParametersAndUDFUsePFParametsMethod(string sqlQuery, BusinessItem value, SubBusinessItemContainer lineProperties = null, BusinessProperties udf = null)
        {
            sqlQuery = GetSQLQueryWithCustomParametersUsePFParametsMethod(sqlQuery, value, lineProperties);
            var regexUDF = new Regex("#[a-zA-Z_0-9]*");
            foreach (Match matchUDF in regexUDF.Matches(sqlQuery))
            {
                var propNameUDF = matchUDF.Value.Trim('#');
                propNameUDF = propNameUDF.TrimStart("U_".ToCharArray());
                var propValueUDF = udf?.FirstOrDefault(p => p.Name.Equals(propNameUDF));
                if (propValueUDF == null)
                {
                    propValueUDF = new BusinessProperty();
                    propValueUDF.Value = propNameUDF;
                }

                // The text inserted here is whatever Parameters.ParseParameter returns, so any
                // quoting is left to that method.
                sqlQuery = sqlQuery.Replace(matchUDF.Value, Parameters.ParseParameter(propValueUDF.Value));
            }
            return sqlQuery;
        }

        public static string GetSQLQueryWithCustomParametersUsePFParametsMethod(string sqlQuery, BusinessItem value, SubBusinessItemContainer lineProperties = null)
        {
            try
            {
                var regex = new Regex("@[a-zA-Z_0-9]*");
                foreach (Match match in regex.Matches(sqlQuery))
                {
                    if (!match.Value.Contains("@CT"))
                    {
                        var propName = match.Value.Trim('@');
                        var propValue = lineProperties?.Properties?.FirstOrDefault(p => p.Name.Equals(propName));

                        if (propValue == null)
                        {
                            propValue = value.Header?.FirstOrDefault(p => p.Name.Equals(propName));
                        }
                        if (propValue != null)
                        {
                            // Quote doubling is not applied here; the inserted text comes only
                            // from Parameters.ParseParameter.
                            sqlQuery = sqlQuery.Replace(match.Value, Parameters.ParseParameter(propValue.Value));
                        }
                    }
                }
                return sqlQuery;
            }
            catch (Exception ex)
            {
                _log.Error(ex, ex.Message);
                return "";
            }
        }
    }
}
