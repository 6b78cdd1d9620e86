/*
 * Picks the report templates for one print request. It loads the enabled rule rows for the
 * request's transaction type and requester. It keeps each rule whose employee, user, business
 * partner, document type, card group and custom SQL checks all pass, then builds a template view
 * from it. That view fills the rule's printer, recipient, subject and body queries with request
 * header values and per-request detail values, and runs them against the database.
 * GetReportTemplates stores the request in a field that every later helper reads. Each query goes
 * through an ODBC mapper when the profile's database type is "HANA", otherwise through a SQL
 * mapper after a USE statement.
 */
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.API.Models.BaseModels;
using CylaLia.LabelPrinting.API.Models.SAPBaseModels;
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Checkers;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.Database.DataTier.Views;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Core.Services.Mappers.Raw;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;

namespace CylaLia.LabelPrinting.API.Checkers._2._0_Checkers
{
    public class TemplateReport2Checker : IReportTemplateChecker
    {
        /// <summary>
        /// Set by GetReportTemplates and read by the helpers below for the request id, header
        /// values and database name. Each call to GetReportTemplates overwrites it.
        /// </summary>
        private RequestBM request;

        public TemplateReport2Checker()
        {
        }

        /// <summary>
        /// Asks dbService for rule models with U_TransactionType and U_Requester taken from the
        /// request header and U_Enabled set to "Y", then passes them on for per-rule filtering.
        /// </summary>
        public IList<ReportTemplatesViewTR> GetReportTemplates<T>(IDbService dbService, RequestBM requestBM) where T : BaseTR
        {
            request = requestBM;

            IList<ReportDocumentRulesBM> templateRules = new List<ReportDocumentRulesBM>();

            templateRules = dbService.GetObjectModels<ReportDocumentRulesBM, ReportDocumentRulesTR>(new DbParameters(request.TDT.CompanyDatabase,
                new BaseParameters
                {
                    Name = "U_TransactionType",
                    ParameterType = typeof(string),
                    Value = request.TDT.TransactionType,
                },
                new BaseParameters
                {
                    Name = "U_Requester",
                    ParameterType = typeof(string),
                    Value = request.TDT.Requester,
                },
                new BaseParameters
                {
                    Name = "U_Enabled",
                    ParameterType = typeof(string),
                    Value = "Y",
                }) { DatabaseName = request.TDT.CompanyDatabase });

            // The request header passed here is the same object the helpers later reach through
            // the request field.
            return FilterTemplates(dbService, ref templateRules, request.TDT);
        }

        /// <summary>
        /// Checks run in this order: in-memory comparisons first, then the card group lookup query,
        /// then the custom rule queries, and only then CreateTemplateView, which runs more queries.
        /// A rule that fails any check is skipped with continue. An exception inside one rule is
        /// logged and drops only that rule; the loop goes on with the rest.
        /// </summary>
        private List<ReportTemplatesViewTR> FilterTemplates(IDbService dbService, ref IList<ReportDocumentRulesBM> templateRules, RequestTR requestTR)
        {
            List<ReportTemplatesViewTR> templateViews = new List<ReportTemplatesViewTR>();

            foreach (var tbm in templateRules)
            {
                try
                {
                    // A rule value of -666 skips this check. Any other value must equal the
                    // request's EmpID exactly.
                    if (tbm.TDT.U_EmpID != -666 && tbm.TDT.U_EmpID != request.TDT.EmpID)
                        continue;

                    if (tbm.TDT.U_UserSign != -666 && tbm.TDT.U_UserSign != request.TDT.UserSign)
                        continue;

                    // The literal "All" matches any card code. Otherwise the comparison is ordinal
                    // and case-sensitive.
                    if (tbm.TDT.U_CardCode != "All" && tbm.TDT.U_CardCode != request.TDT.CardCode)
                        continue;

                    if (tbm.TDT.U_DocumentType != "All" && tbm.TDT.U_DocumentType != request.TDT.DocumentType)
                        continue;

                    // "All" skips the check, and a null or empty rule value always rejects.
                    // Otherwise the rule's group must equal, ignoring case, the group name looked
                    // up for the request's card code. The lookup query runs again for every rule
                    // that reaches this line.
                    if (tbm.TDT.U_CardGroup != "All" && (string.IsNullOrEmpty(tbm.TDT.U_CardGroup) || !tbm.TDT.U_CardGroup.Equals(GetCardType(dbService, request.TDT.CardCode, requestTR.CompanyDatabase), StringComparison.InvariantCultureIgnoreCase)))
                        continue;

                    // Every custom rule of this rule row must pass. A rule row with no custom
                    // rules passes.
                    if (!CheckCustomReportRules(dbService, tbm.CustomRules, requestTR))
                        continue;

                    templateViews.Add(CreateTemplateView(dbService, tbm));
                }
                catch (Exception ex)
                {
                    SingletonBaseClass<CylaLia.LabelPrinting.Core.PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<CylaLia.LabelPrinting.Core.PrintingServiceLog>.Instance.PrepareStatement(ex, $"Error processing report rule '{tbm.TDT.U_RuleName}' for the request {request.TDT.RequestId} - rule skipped"));
                }
            }

            SingletonBaseClass<CylaLia.LabelPrinting.Core.PrintingServiceLog>.Instance.Logger.Trace($"Found {templateViews.Count} Report templates for the request {request.TDT.RequestId}");

            return templateViews;

        }

        private string GetCardType(IDbService dbService, string cardCode, string dbname)
        {
            // The card code is escaped before it fills the quoted {0} slot of the format string.
            var queryRes = ExecuteParameterQuery(dbService, string.Format(GetQueryCardType(), EscapeSqlLiteral(cardCode)), dbname);

            return queryRes?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// The returned format string places {0} inside single quotes, so the argument must already
        /// have its quotes doubled.
        /// </summary>
        private string GetQueryCardType()
        {
            string query;

            if (SingletonBaseClass<CurrentProfile>.Instance.DbType == "HANA")
                query = @"select T1.""GroupName"" from ""OCRD"" T0 LEFT JOIN  ""OCRG"" T1 ON T0.""GroupCode"" = T1.""GroupCode"" WHERE ""CardCode"" = '{0}'";
            else
                query = @"select T1.""GroupName"" from ""OCRD"" T0 LEFT JOIN  ""OCRG"" T1 ON T0.""GroupCode"" = T1.""GroupCode"" WHERE ""CardCode"" = '{0}'";

            return query;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside one SQL string literal. For example,
        /// O'Neil becomes O''Neil. Null stays null, which the interpolations below render as
        /// nothing, so a quoted placeholder becomes ''.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Loads the request's key/value details once per call and shares them with every custom
        /// rule. It returns false at the first failing rule. The details query runs even when the
        /// list is empty.
        /// </summary>
        private bool CheckCustomReportRules(IDbService dbService, List<ReportDocumentCustomRulesBM> customRules, RequestTR requestTR)
        {
            var details = dbService.GetObjectModels<RequestDetailsBM, RequestDetailsTR>(new DbParameters(new BaseParameters()
            {
                Name = "RequestId",
                ParameterType = typeof(long),
                Value = request.TDT.RequestId,
            })).Select(d => d.TDT).ToList();

            foreach (var rdcr in customRules)
            {
                if (!CheckCustomReportRule(dbService, rdcr.TDT, requestTR, details))
                    return false;
            }

            return true;
        }
        /// <summary>
        /// Fills the rule query with placeholders, runs it against the rule's own DatabaseName, and
        /// reads the scalar result. The rule passes only when the result is non-null and its text
        /// is neither "N" nor "0". For example, "Y" or 1 passes, while "N", 0 or no row fails. A
        /// query error is logged and counts as a failure.
        /// </summary>
        private bool CheckCustomReportRule(IDbService dbService, ReportDocumentCustomRulesTR rdcr, RequestTR requestTR, IList<RequestDetailsTR> details)
        {
            string value = string.Empty;
            var ruleQuery = rdcr.U_Query;

            ReplaceString(ref ruleQuery, requestTR, details);

            SingletonBaseClass<CylaLia.LabelPrinting.Core.PrintingServiceLog>.Instance.Logger.Trace($"Check custom rule {rdcr.U_Query} for the request {request.TDT.RequestId}");
            SingletonBaseClass<CylaLia.LabelPrinting.Core.PrintingServiceLog>.Instance.Logger.Trace($"Check custom rule after replace {ruleQuery} for the request {request.TDT.RequestId}");
            try
            {          
                var res = ExecuteParameterQuery(dbService, ruleQuery, rdcr.DatabaseName);

                value = res?.ToString() ?? string.Empty;

                var result = !(res != null && !(value == "N")) || value == "0";

                return !result;
            }
            catch (Exception ex)
            {
                SingletonBaseClass<CylaLia.LabelPrinting.Core.PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<CylaLia.LabelPrinting.Core.PrintingServiceLog>.Instance.PrepareStatement(ex, "Error at check custom rules"));
            }

            return false;
        }

        private void ReplaceString(ref string value, RequestTR templateView, IList<RequestDetailsTR> details)
        {
            value = ReplaceInsensitive(value, "@Header", $"'{EscapeSqlLiteral(templateView.Header)}'");
            value = ReplaceInsensitive(value, "@CardCode", $"'{EscapeSqlLiteral(templateView.CardCode)}'");
            value = ReplaceInsensitive(value, "@ItemCode", $"'{EscapeSqlLiteral(templateView.ItemCode)}'");
            value = ReplaceInsensitive(value, "@DistNumber", $"'{EscapeSqlLiteral(templateView.DistNumber)}'");

            // Uses the invariant culture so the decimal separator is always a dot, for example
            // 1.5. The number goes in unquoted.
            value = ReplaceInsensitive(value, "@Weight", $"{templateView.Weight.ToString(CultureInfo.InvariantCulture)}");
            value = ReplaceInsensitive(value, "@Quantity", $"{templateView.Quantity.ToString(CultureInfo.InvariantCulture)}");
            // UoM, WhsCode and Branch are escaped but not wrapped in quotes, so the rule query
            // must write the quotes around these placeholders itself.
            value = ReplaceInsensitive(value, "@UoM", $"{EscapeSqlLiteral(templateView.UoM.ToString())}");

            value = ReplaceInsensitive(value, "@WhsCode", $"{EscapeSqlLiteral(templateView.WhsCode?.ToString())}");

            value = ReplaceInsensitive(value, "@Branch", $"{EscapeSqlLiteral(templateView.Branch?.ToString())}");

            value = ReplaceInsensitive(value, "@TransactionType", $"'{EscapeSqlLiteral(templateView.TransactionType)}'");
            value = ReplaceInsensitive(value, "@Requester", $"'{EscapeSqlLiteral(templateView.Requester)}'");
            value = ReplaceInsensitive(value, "@DocumentType", $"'{EscapeSqlLiteral(templateView.DocumentType)}'");

            // Numeric keys and ids go in as plain digits with no quotes.
            value = ReplaceInsensitive(value, "@DocumentKey", $"{templateView.DocumentKey.ToString()}");
            value = ReplaceInsensitive(value, "@DocumentSubKey", $"{templateView.DocumentSubKey.ToString()}");
            value = ReplaceInsensitive(value, "@EmpID", $"{templateView.EmpID.ToString()}");
            value = ReplaceInsensitive(value, "@UserSign", $"{templateView.UserSign.ToString()}");
            value = ReplaceInsensitive(value, "@Printer", $"'{EscapeSqlLiteral(templateView.Printer.ToString())}'");

            // RequestId is the only numeric value inserted inside quotes.
            value = ReplaceInsensitive(value, "@RequestId", $"'{templateView.RequestId.ToString()}'");

            // Details whose PType is "string" or "date" (ignoring case) are escaped and quoted.
            // All other types are checked by FormatNumericSqlValue and quoted only if the value
            // doesn't parse as a number.
            if (details != null)
            {
                for (int i = 0; i < details.Count; i++)
                {
                    if (details[i].PType.Equals("string", StringComparison.CurrentCultureIgnoreCase) || details[i].PType.Equals("date", StringComparison.CurrentCultureIgnoreCase))
                        value = ReplaceInsensitive(value, "@" + details[i].PKey, $"'{EscapeSqlLiteral(details[i].PValue?.ToString())}'");
                    else
                        value = ReplaceInsensitive(value, "@" + details[i].PKey, FormatNumericSqlValue($"{details[i].PValue}"));
                }
            }
        }

        /// <summary>
        /// Returns the text unchanged when it parses as a decimal under either the invariant or the
        /// current culture. Otherwise it returns the text escaped and quoted. For example, "12.5"
        /// stays 12.5 and "abc" becomes 'abc'. An empty value stays empty, so its placeholder
        /// simply disappears.
        /// </summary>
        private static string FormatNumericSqlValue(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;

            // Number allows a sign, surrounding white space, a decimal point and thousands
            // separators. AllowExponent also accepts forms such as 1E3.
            const NumberStyles styles = NumberStyles.Number | NumberStyles.AllowExponent;
            decimal number;
            if (decimal.TryParse(value, styles, CultureInfo.InvariantCulture, out number) || decimal.TryParse(value, styles, CultureInfo.CurrentCulture, out number))
                return value;

            return $"'{EscapeSqlLiteral(value)}'";
        }

        // Case-insensitive, single-pass replacement; the result isn't re-scanned.
        private static string ReplaceInsensitive(string source, string token, string replacement)
        {
            // An empty token has to return early, because IndexOf of an empty string always
            // matches at pos and the loop would never advance.
            if (string.IsNullOrEmpty(source) || string.IsNullOrEmpty(token))
                return source;

            var sb = new System.Text.StringBuilder();
            int pos = 0;

            while (true)
            {
                // Searching the source, not the output, is what keeps replaced text from being
                // scanned again. OrdinalIgnoreCase lets @cardcode match @CardCode.
                int idx = source.IndexOf(token, pos, StringComparison.OrdinalIgnoreCase);
                if (idx < 0)
                {
                    sb.Append(source, pos, source.Length - pos);
                    break;
                }

                sb.Append(source, pos, idx - pos);
                // A null replacement removes the token.
                sb.Append(replacement ?? "");
                pos = idx + token.Length;
            }

            return sb.ToString();
        }
        /// <summary>
        /// Runs the query as a scalar and returns the mapper's result as an object. For "HANA" the
        /// query goes to the ODBC mapper unchanged. For any other type it is prefixed with USE
        /// [dbname]; and sent to the SQL mapper. dbname is also passed to ExecuteScalar.
        /// </summary>
        private object ExecuteParameterQuery(IDbService dbService, string query, string dbname)
        {
            RawDataMapper _mapper;

            string ruleQuerry = string.Empty;

            if (SingletonBaseClass<CurrentProfile>.Instance.DbType == "HANA")
            {
                ruleQuerry = query;
                _mapper = new RawOdbcDataMapper(dbService.Connection);
            }
            else
            {
                ruleQuerry = $"USE [{dbname}]; {query}";
                _mapper = new RawSqlDataMapper(dbService.Connection);
            }

            return _mapper.ExecuteScalar(dbname, ruleQuerry);
        }

        /// <summary>
        /// Returns the scalar as text. An empty query returns "" without touching the database.
        /// Failures are logged and also return "". Used for the subject and printer lookups.
        /// </summary>
        private string GetValueNotNullFromQuery(IDbService dbService, string query, string dbname)
        {
            if (string.IsNullOrEmpty(query)) return "";

            LogResolvedQuery(query);

            try
            {
                var res = ExecuteParameterQuery(dbService, query, dbname);
                return res?.ToString() ?? "";
            }
            catch (Exception ex)
            {
                SingletonBaseClass<CylaLia.LabelPrinting.Core.PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<CylaLia.LabelPrinting.Core.PrintingServiceLog>.Instance.PrepareStatement(ex, $"Error executing rule query for the request {request.TDT.RequestId}: {query}"));
                return "";
            }
        }

        private void LogResolvedQuery(string query)
        {
            SingletonBaseClass<CylaLia.LabelPrinting.Core.PrintingServiceLog>.Instance.Logger.Trace($"Rule query after replace for the request {request.TDT.RequestId}: {query}");
        }

        /// <summary>
        /// Reads the first column of every result row, skipping DBNull and blank values and
        /// trimming the rest, then joins them with semicolons. For example, rows "A ", NULL and "B"
        /// give "A;B".
        /// </summary>
        private string GetJoinedValuesFromQuery(IDbService dbService, string query, string dbname)
        {
            if (string.IsNullOrEmpty(query)) return "";

            LogResolvedQuery(query);

            try
            {
                RawDataMapper _mapper;
                string finalQuery;

                if (SingletonBaseClass<CurrentProfile>.Instance.DbType == "HANA")
                {
                    finalQuery = query;
                    _mapper = new RawOdbcDataMapper(dbService.Connection);
                }
                else
                {
                    finalQuery = $"USE [{dbname}]; {query}";
                    _mapper = new RawSqlDataMapper(dbService.Connection);
                }

                var values = new List<string>();

                // The using block disposes the reader even when a read throws, and the catch below
                // turns that failure into "".
                using (var reader = _mapper.ExecuteCustomReader(dbname, finalQuery))
                {
                    while (reader.Read())
                    {
                        if (reader.IsDBNull(0))
                            continue;

                        var val = reader.GetValue(0)?.ToString();
                        if (!string.IsNullOrWhiteSpace(val))
                            values.Add(val.Trim());
                    }
                }

                return string.Join(";", values);
            }
            catch (Exception ex)
            {
                SingletonBaseClass<CylaLia.LabelPrinting.Core.PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<CylaLia.LabelPrinting.Core.PrintingServiceLog>.Instance.PrepareStatement(ex, $"Error executing rule query for the request {request.TDT.RequestId}: {query}"));
                return "";
            }
        }

        /// <summary>
        /// Replaces @Table(query) tokens found in an HTML body with an HTML table
        /// rendered from the query's result set (column headers + rows, HTML-encoded).
        /// The paren scan is quote-aware and depth-counted, so SQL with parentheses
        /// inside string literals doesn't break the match.
        /// </summary>
        private string ReplaceTableTokens(IDbService dbService, string body, string dbname)
        {
            // Null or empty bodies are returned unchanged.
            if (string.IsNullOrEmpty(body)) return body;

            var sb = new StringBuilder();
            int pos = 0;

            while (pos < body.Length)
            {
                int idx = body.IndexOf("@Table(", pos, StringComparison.OrdinalIgnoreCase);
                if (idx < 0)
                {
                    sb.Append(body, pos, body.Length - pos);
                    break;
                }

                sb.Append(body, pos, idx - pos);

                // Starting at the '(' itself lets FindMatchingParen count it, so depth reaches 1
                // there.
                int open = idx + "@Table(".Length - 1; // position of '('
                int close = FindMatchingParen(body, open);
                // An unbalanced token is left in place: everything from "@Table(" to the end is
                // copied as is, and the scan stops.
                if (close < 0)
                {
                    sb.Append(body, idx, body.Length - idx);
                    break;
                }

                // For example, "@Table( select 1 )" yields the query "select 1".
                string innerQuery = body.Substring(open + 1, close - open - 1).Trim();
                sb.Append(RenderTable(dbService, innerQuery, dbname));
                pos = close + 1;
            }

            return sb.ToString();
        }

        /// <summary>
        /// Walks forward from the opening paren. Outside quotes, depth rises on '(' and falls on
        /// ')', and the method returns the index where depth returns to zero. Characters inside
        /// single quotes are ignored. For example, in "(select ')' x)" the quoted ')' is passed
        /// over and the last index is returned. If the parens never balance, it returns -1.
        /// </summary>
        private static int FindMatchingParen(string text, int openIndex)
        {
            int depth = 0;
            bool inQuote = false;

            for (int i = openIndex; i < text.Length; i++)
            {
                char ch = text[i];

                if (inQuote)
                {
                    if (ch == '\'')
                    {
                        // A doubled quote is an escaped quote, so both characters are consumed and
                        // the scan stays inside the literal.
                        if (i + 1 < text.Length && text[i + 1] == '\'')
                            i++;
                        else
                            inQuote = false;
                    }
                }
                else if (ch == '\'')
                {
                    inQuote = true;
                }
                else if (ch == '(')
                {
                    depth++;
                }
                else if (ch == ')')
                {
                    depth--;
                    if (depth == 0)
                        return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Runs the query through the same HANA/SQL choice as ExecuteParameterQuery and renders the
        /// reader as a table. An empty query or any failure returns "", so the token vanishes from
        /// the body.
        /// </summary>
        private string RenderTable(IDbService dbService, string query, string dbname)
        {
            if (string.IsNullOrEmpty(query)) return "";

            LogResolvedQuery(query);

            try
            {
                RawDataMapper mapper;
                string finalQuery;

                if (SingletonBaseClass<CurrentProfile>.Instance.DbType == "HANA")
                {
                    finalQuery = query;
                    mapper = new RawOdbcDataMapper(dbService.Connection);
                }
                else
                {
                    finalQuery = $"USE [{dbname}]; {query}";
                    mapper = new RawSqlDataMapper(dbService.Connection);
                }

                using (var reader = mapper.ExecuteCustomReader(dbname, finalQuery))
                {
                    return BuildHtmlTable(reader);
                }
            }
            catch (Exception ex)
            {
                SingletonBaseClass<CylaLia.LabelPrinting.Core.PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<CylaLia.LabelPrinting.Core.PrintingServiceLog>.Instance.PrepareStatement(ex, $"Error rendering @Table for the request {request.TDT.RequestId}"));
                return "";
            }
        }

        /// <summary>
        /// The header row comes from the column names, so a result with no rows still produces a
        /// table with headers. Each name and value is HTML-encoded, and DBNull becomes an empty
        /// cell.
        /// </summary>
        private static string BuildHtmlTable(IDataReader reader)
        {
            var sb = new StringBuilder();
            sb.Append("<table style=\"border-collapse:collapse;font-family:Segoe UI,Arial,sans-serif;font-size:13px;\">");
            sb.Append("<tr>");
            for (int i = 0; i < reader.FieldCount; i++)
            {
                sb.Append("<th style=\"border:1px solid #ddd;padding:6px 10px;background:#f2f2f2;text-align:left;\">");
                sb.Append(System.Net.WebUtility.HtmlEncode(reader.GetName(i)));
                sb.Append("</th>");
            }
            sb.Append("</tr>");

            while (reader.Read())
            {
                sb.Append("<tr>");
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    var val = reader.IsDBNull(i) ? "" : reader.GetValue(i)?.ToString();
                    sb.Append("<td style=\"border:1px solid #ddd;padding:6px 10px;\">");
                    sb.Append(System.Net.WebUtility.HtmlEncode(val ?? ""));
                    sb.Append("</td>");
                }
                sb.Append("</tr>");
            }

            sb.Append("</table>");
            return sb.ToString();
        }

        /// <summary>
        /// Runs the same details query as CheckCustomReportRules, but a failure is logged and
        /// yields an empty list, so template building goes on without detail substitution.
        /// </summary>
        private IList<RequestDetailsTR> GetRequestDetails(IDbService dbService)
        {
            try
            {
                return dbService.GetObjectModels<RequestDetailsBM, RequestDetailsTR>(new DbParameters(new BaseParameters()
                {
                    Name = "RequestId",
                    ParameterType = typeof(long),
                    Value = request.TDT.RequestId,
                })).Select(d => d.TDT).ToList();
            }
            catch (Exception ex)
            {
                SingletonBaseClass<CylaLia.LabelPrinting.Core.PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<CylaLia.LabelPrinting.Core.PrintingServiceLog>.Instance.PrepareStatement(ex, $"Error getting request details for the request {request.TDT.RequestId}"));
                return new List<RequestDetailsTR>();
            }
        }

        /// <summary>
        /// Substitutes placeholders using the stored request header. ReplaceString assigns value
        /// step by step through ref. If it throws partway, the text returned already holds the
        /// substitutions made before the error.
        /// </summary>
        private string SafeReplace(string value, IList<RequestDetailsTR> details, string fieldName)
        {
            if (string.IsNullOrEmpty(value)) return value;

            try
            {
                ReplaceString(ref value, request.TDT, details);
            }
            catch (Exception ex)
            {
                SingletonBaseClass<CylaLia.LabelPrinting.Core.PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<CylaLia.LabelPrinting.Core.PrintingServiceLog>.Instance.PrepareStatement(ex, $"Error replacing placeholders in {fieldName} for the request {request.TDT.RequestId}"));
            }

            return value;
        }

        private ReportTemplatesViewTR CreateTemplateView(IDbService dbService, ReportDocumentRulesBM tbm)
        {
            // One query for all placeholder replacements.
            var details = GetRequestDetails(dbService);

            // Placeholders are filled in every query text up front, even for fields whose fixed
            // value will win below.
            string printerCode = SafeReplace(tbm.TDT.U_PrinterQuery, details, "PrinterQuery");
            string mToQuery = SafeReplace(tbm.TDT.U_MToQuery, details, "MToQuery");
            string mccQuery = SafeReplace(tbm.TDT.U_MCCQuery, details, "MCCQuery");
            string mSubjectQuery = SafeReplace(tbm.TDT.U_MSubjectQuery, details, "MSubjectQuery");

            // Expand @Table tokens in the email body into HTML tables.
            string mBody = SafeReplace(tbm.TDT.U_MBody, details, "MBody");
            // Table expansion runs after placeholder substitution, so @Table queries can use
            // placeholders. The quoted values this inserts are why the paren scan has to be
            // quote-aware.
            if (!string.IsNullOrEmpty(mBody))
            {
                try
                {
                    // Table queries use CompanyDatabase, while the recipient, subject and printer
                    // queries below use DatabaseName.
                    mBody = ReplaceTableTokens(dbService, mBody, request.TDT.CompanyDatabase);
                }
                catch (Exception ex)
                {
                    SingletonBaseClass<CylaLia.LabelPrinting.Core.PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<CylaLia.LabelPrinting.Core.PrintingServiceLog>.Instance.PrepareStatement(ex, $"Error expanding @Table tokens in MBody for the request {request.TDT.RequestId}"));
                }
            }

            // A non-empty fixed field on the rule takes priority, and its query runs only when
            // that field is empty. MTo and MCC take every row, joined with semicolons, while
            // MSubject takes a single scalar. PrinterCode also falls back to its query when the
            // fixed code is "None" (ignoring case). CardCode and DocumentType come from the
            // request; the other fields come from the rule.
            return new ReportTemplatesViewTR
            {
                CardCode = request.TDT.CardCode,
                CardGroup = tbm.TDT.U_CardGroup,
                EmpID = tbm.TDT.U_EmpID,
                UserSign = tbm.TDT.U_UserSign,
                Requester = tbm.TDT.U_Requester,
                TransactionType = tbm.TDT.U_TransactionType,
                DocumentType = request.TDT.DocumentType,

                MTo = (!string.IsNullOrEmpty(tbm.TDT.U_MTo)) ? tbm.TDT.U_MTo : GetJoinedValuesFromQuery(dbService, mToQuery, request.TDT.DatabaseName),
                MCC = (!string.IsNullOrEmpty(tbm.TDT.U_MCC)) ? tbm.TDT.U_MCC : GetJoinedValuesFromQuery(dbService, mccQuery, request.TDT.DatabaseName),
                MSubject = (!string.IsNullOrEmpty(tbm.TDT.U_MSubject)) ? tbm.TDT.U_MSubject : GetValueNotNullFromQuery(dbService, mSubjectQuery, request.TDT.DatabaseName),
                SendEmail = tbm.TDT.U_SendEmail,
                AttachPDFToReqDoc = tbm.TDT.U_AttachPDFToReqDoc,
                MBody = mBody,
                EmailAccount = tbm.TDT.U_EmailAccount,

                PrinterCode = (!string.IsNullOrEmpty(tbm.TDT.U_PrinterCode) && !tbm.TDT.U_PrinterCode.Equals("None", System.StringComparison.CurrentCultureIgnoreCase)) ? tbm.TDT.U_PrinterCode : GetValueNotNullFromQuery(dbService, printerCode, request.TDT.DatabaseName),

                Report = tbm.TDT.U_Report,
            };
        }
    }
}
