/*
 * Turns a template's configured parameter rows into a RunParametersTR for one print request.
 * GetParameters loads the rows for the template code and the request's detail key/value pairs,
 * then resolves each row to text: a literal, a template view field, or the scalar result of a
 * predefined or inline SQL query. Before a query runs, ReplaceString swaps @-placeholders for SQL
 * literals that GetValuePairs builds from the template view and request details, and
 * ExecuteParameterQuery picks the HANA or SQL Server path. The text is then converted according to
 * the parameter name's prefix, and each step goes to the request's process log.
 */
using CylaLia.LabelPrinting.API.Services.DbServices;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Checkers;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.Database.DataTier.Views;
using CylaLia.LabelPrinting.Core.ProcessLog;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Core.Services;
using CylaLia.LabelPrinting.Core.Services.Mappers.Raw;
using CylaLia.LabelPrinting.Core.Tools;
using CylaLia.LabelPrinting.API.Models.BaseModels;
using CylaLia.LabelPrinting.API.Models.SAPBaseModels;
using CylaLia.LabelPrinting.API.Utilities;

namespace CylaLia.LabelPrinting.API.Checkers._2._0_Checkers
{
    /// <summary>
    /// Keeps no fields; everything a call needs comes from its arguments and the CoreFactory,
    /// PrintingServiceLog and CurrentProfile singletons.
    /// </summary>
    public class Parameter2Checker : IParameterChecker
    {
        public Parameter2Checker()
        {
        }

        /// <summary>
        /// Null or empty text is returned as it is; otherwise the text is wrapped as N'...' unless
        /// its first character is already N, so ABC becomes N'ABC'.
        /// </summary>
        private static string addNPrefixToStringWhenNone(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            if (value.First() != 'N')
                return $"N'{value}'";
            return value;
        }

        /// <summary>
        /// Always returns a model: a query fault leaves the row at its type's default and counts as
        /// a warning, while any other exception raises ErrorCount, records the row in innerMsg and
        /// stops the loop at that row.
        /// </summary>
        public RunParametersTR GetParameters<T>(IDbService dbService, TemplatesViewTR templateView) where T : BaseTR
        {
            // Rows are read from the company database named by the template view, filtered on
            // U_TemplateCode, and resolved in the order they are returned.
            var parameters = new List<ParameterMapperTR>(dbService.GetObjectModels<ParameterMapperBM, ParameterMapperTR>(new DbParameters(new BaseParameters
            {
                Name = $"{nameof(ParameterMapperTR.U_TemplateCode)}",
                ParameterType = typeof(string),
                Value = templateView.TemplateCode
            }) { DatabaseName = templateView.CompanyDatabase }).Select(c => c.TDT));

            // Request details are queried by RequestId without a DatabaseName, unlike the rows
            // above; they feed the @-placeholders and the NumberOfCopiesAutoManage override after
            // the loop.
            var details = dbService.GetObjectModels<RequestDetailsBM, RequestDetailsTR>(new DbParameters(
                new BaseParameters
                {
                    Name = "RequestId",
                    ParameterType = typeof(Int64),
                    Value = templateView.RequestId
                })).Select(d => d.TDT).ToList();

            var runParameters = new RunParametersTR();

            // Every step below is written to the log for this request id; phaseTimer measures the
            // whole phase and is reported in the final step.
            var log = RequestProcessLog.For(templateView.RequestId);
            var phaseTimer = Stopwatch.StartNew();
            // Counts rows whose query threw but which still received a default value; it is
            // separate from runParameters.ErrorCount, which counts the row that aborted the loop.
            var failedParameters = 0;
            log.Step(ProcessPhase.Parameters, "Label parameters have been found", StepStatus.Pending,
                RequestStepText.ParametersLoaded(parameters.Count, templateView.TemplateName));

            foreach (var item in parameters)
            {
                // Starting empty means an unknown U_Type, a template field not in paramlist or a
                // failed query all reach the typed conversion below as empty text and take its
                // default.
                var value = string.Empty;
                Exception faultCause = null;
                string faultedQuery = null;
                try
                {
                    // Type names compare exactly and case-sensitively; a Number row copies U_Value
                    // as text and leaves the parsing to the name-based branch below.
                    if (item.U_Type == "Number")
                    {
                        value = item.U_Value;
                    }
                    else if (item.U_Type == "Parameter")
                    {
                        //U_Value is key for predefined query
                        if (SingletonBaseClass<CoreFactory>.Instance.PredefinedQueries.ContainsKey(item.U_Value))
                        {
                            // The predefined query text is a format string whose {0} receives the
                            // company database name before the @-placeholders are replaced.
                            var query = string.Format(
                                SingletonBaseClass<CoreFactory>.Instance.PredefinedQueries[item.U_Value],
                                templateView.CompanyDatabase);
                            ReplaceString(ref query, templateView, details);
                            try
                            {
                                // A failure here is kept in faultCause instead of being rethrown,
                                // so the row is reported as a warning and the loop goes on; a null
                                // result becomes empty text.
                                var valueR = ExecuteParameterQuery(dbService, query, templateView.CompanyDatabase);
                                value = valueR != null ? valueR.ToString() : string.Empty;
                            }
                            catch (Exception ex)
                            {
                                faultCause = ex;
                                faultedQuery = query;
                            }
                        }
                        else
                        {
                            // Without a predefined query, U_Value names a template view field read
                            // through its indexer; if paramlist lacks it the value stays empty,
                            // and request-detail placeholders in the text are substituted
                            // afterwards.
                            if (templateView.paramlist.Contains(item.U_Value))
                            {
                                var valueR = templateView[item.U_Value];
                                value = valueR != null ? valueR.ToString() : "";
                            }

                            ReplaceStringWithRequestDetails(ref value, details);
                        }
                    }
                    else if (item.U_Type == "Sql")
                    {
                        // For Sql rows U_Value is the query itself; substitution sits inside the
                        // inner try, so an exception while replacing placeholders is also handled
                        // as a query fault.
                        var query = item.U_Value;
                        try
                        {
                            ReplaceString(ref query, templateView, details);
                            var valueR = ExecuteParameterQuery(dbService, query, templateView.CompanyDatabase);

                            // The trace shows the raw U_Value next to the substituted query and
                            // its result.
                            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(
                                $"SQL: {item.U_ParameterName}: {item.U_Value} => {query}, output [{valueR}]");

                            value = valueR != null ? valueR.ToString() : string.Empty;
                        }
                        catch (Exception ex)
                        {
                            faultCause = ex;
                            faultedQuery = query;
                        }
                    }

                    // The target is chosen by name: String prefixes match in any case,
                    // NumberOfCopies only exactly, Int with a case-sensitive StartsWith and
                    // StartFrom in any case; a name matching none of the branches is resolved but
                    // not stored.
                    if ((item.U_ParameterName).StartsWith("String", StringComparison.InvariantCultureIgnoreCase))
                    {
                        runParameters[item.U_ParameterName] = value;
                        SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(
                            $"{"String"}: {item.U_ParameterName} => {runParameters[item.U_ParameterName]}");
                    }
                    else if ((item.U_ParameterName).Equals("NumberOfCopies"))
                    {
                        // Text that is not a whole number gives 0 copies, for example 2.5 or the
                        // empty value left by a failed query.
                        runParameters.NoOfCopies = int.TryParse(value, out var temp) ? temp : 0;
                    }
                    else if ((item.U_ParameterName).StartsWith("Int") ||
                             (item.U_ParameterName).Equals(nameof(RunParametersTR.StartFrom),
                                 StringComparison.CurrentCultureIgnoreCase))
                    {
                        // Fractional text falls back to float parsing in the current culture: 12.7
                        // becomes 12 and -3.5 becomes 3, since the value is made absolute and then
                        // truncated by the cast; anything else becomes 0.
                        if (!int.TryParse(value, out var tempInt))
                        {
                            if (float.TryParse(value, out var floatValue))
                            {
                                tempInt = (int)Math.Abs(floatValue);
                            }
                            else
                            {
                                tempInt = 0;
                            }
                        }

                        runParameters[item.U_ParameterName] = tempInt;
                        SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(
                            $"{"Int"}: {item.U_ParameterName} => {runParameters[item.U_ParameterName]}");
                    }
                    else if ((item.U_ParameterName).StartsWith(
                        "Numeric",
                        StringComparison.CurrentCultureIgnoreCase))
                    {
                        // Text that does not parse as a decimal in the current culture is stored
                        // as 0.
                        runParameters[item.U_ParameterName] =
                            (decimal.TryParse(value, out var temp) ? temp : decimal.Zero);
                        SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(
                            $"{"Numeric"}: {item.U_ParameterName} => {runParameters[item.U_ParameterName]}");
                    }
                    else if ((item.U_ParameterName).StartsWith(
                        "Date",
                        StringComparison.CurrentCultureIgnoreCase))
                    {
                        // Text that does not parse as a date is stored as today's date.
                        runParameters[item.U_ParameterName] =
                            (DateTime.TryParse(value, out var temp) ? temp : DateTime.Today);
                        SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(
                            $"{"Date"}: {item.U_ParameterName} => {runParameters[item.U_ParameterName]}");
                    }

                    // Runs after the value was stored, so the warning reports the default that was
                    // actually written for the failed query.
                    if (faultCause != null)
                    {
                        failedParameters++;
                        var resolved = ParameterFaultText.Value(ResolvedValue(runParameters, item.U_ParameterName));
                        var fault = ParameterFaultText.Describe(faultedQuery, faultCause, resolved);
                        SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Warn(SingletonBaseClass<PrintingServiceLog>
                            .Instance.PrepareWarnStatement(fault, ParameterStepName(item)));
                        log.Step(ProcessPhase.Parameters, "Resolving label parameters", StepStatus.Warning,
                            RequestStepText.ParameterFailed(ParameterStepName(item), fault));
                    }
                    else
                    {
                        log.Step(ProcessPhase.Parameters, "Resolving label parameters", StepStatus.Pending,
                            RequestStepText.ParameterResolved(ParameterStepName(item),
                                ParameterFaultText.Value(
                                    ResolvedValue(runParameters, item.U_ParameterName))));
                    }
                }
                catch (Exception exception)
                {
                    // Reached for exceptions outside the two inner query try blocks, such as one
                    // thrown while storing the value or writing a log step.
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>
                        .Instance.PrepareStatement(exception, "Error getting parameters"));
                    runParameters.ErrorCount++;
                    try
                    {
                        // innerMsg is overwritten, and the loop breaks right after, so it
                        // describes only the row that stopped resolution; the surrounding try
                        // keeps a failure here from hiding the original error.
                        runParameters.innerMsg =
                            $"{Environment.NewLine}CurrentParameter:{Environment.NewLine} Name = {item.U_ParameterName}{Environment.NewLine} Type={item.U_Type}{Environment.NewLine} Value={item.U_Value}{Environment.NewLine}";
                    }
                    catch { }
                    log.Step(ProcessPhase.Parameters, "Resolving label parameters", StepStatus.Error,
                        RequestStepText.ParameterFailed(ParameterStepName(item), exception.Message));
                    // Breaking here leaves every later row unresolved by this call.
                    break;
                }
            }


            // A NumberOfCopiesAutoManage detail wins over any NumberOfCopies row because it is
            // applied after the loop; the key comparison ignores case.
            var numberOfCopiesAutoManage = details.Where(e =>
                    e.PKey.Equals("NumberOfCopiesAutoManage", StringComparison.InvariantCultureIgnoreCase))
                .FirstOrDefault();
            if (numberOfCopiesAutoManage != null && numberOfCopiesAutoManage.PValue != null)
            {
                // The TryParse result is not checked, so non-numeric text sets NoOfCopies to 0
                // instead of keeping the value from the rows.
                int.TryParse(numberOfCopiesAutoManage.PValue, out int _numberOfCopiesAutoManage);
                runParameters.NoOfCopies = _numberOfCopiesAutoManage;
                log.Step(ProcessPhase.Parameters, "Resolving label parameters", StepStatus.Pending,
                    RequestStepText.ParameterResolved(
                        "NumberOfCopies (NumberOfCopiesAutoManage)",
                        ParameterFaultText.Value(runParameters.NoOfCopies)));
            }

            // An aborted row makes the phase Error; otherwise the status depends on how many rows
            // fell back after a query fault.
            log.Step(ProcessPhase.Parameters, "Label parameters have been resolved",
                runParameters.ErrorCount != 0 ? StepStatus.Error : RequestStepText.ParametersResolvedStatus(failedParameters),
                RequestStepText.ParametersResolved(parameters.Count, failedParameters), phaseTimer.Elapsed);
            return runParameters;
        }

        // Display name for a parameter row.
        private static string ParameterStepName(ParameterMapperTR item)
        {
            // The pending, warning and error steps all use this label, so every log entry for one
            // row carries the same name, type and value.
            return ParameterFaultText.StepName(item.U_ParameterName, item.U_Type, item.U_Value);
        }

        // The value written to the output model for a given parameter.
        private static object ResolvedValue(RunParametersTR runParameters, string parameterName)
        {
            // NumberOfCopies is stored in NoOfCopies rather than through the indexer, so it is
            // read back from there.
            return "NumberOfCopies".Equals(parameterName, StringComparison.OrdinalIgnoreCase)
                ? (object)runParameters.NoOfCopies
                : runParameters[parameterName];
        }

        /// <summary>
        /// Doubles single quotes so the text can sit inside a quoted SQL literal, turning A'1 into
        /// A''1; Convert.ToString gives an empty string for null, so a null field becomes N''.
        /// </summary>
        private static string EscapeSqlLiteral(object value)
        {
            var text = Convert.ToString(value);
            return text == null ? null : text.Replace("'", "''");
        }

        /// <summary>
        /// Turns a request-detail value into an unquoted invariant-culture number, so 1,234.50
        /// becomes 1234.50; null or empty text gives an empty string, and non-numeric text is
        /// escaped and single-quoted, so abc becomes 'abc'.
        /// </summary>
        private static string NumericSqlLiteral(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value ?? string.Empty;
            return decimal.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands,
                CultureInfo.InvariantCulture, out var number)
                ? number.ToString(CultureInfo.InvariantCulture)
                : string.Format("'{0}'", EscapeSqlLiteral(value));
        }

        /// <summary>
        /// Maps each @-placeholder to the SQL literal that replaces it: template view fields first,
        /// then request details, which replace a built-in entry that has the same name.
        /// </summary>
        private KeyLengthSortedDecendingDictionary GetValuePairs(TemplatesViewTR templateView,
            IList<RequestDetailsTR> details)
        {
            var valuePairs = new KeyLengthSortedDecendingDictionary();
            try
            {
                valuePairs = new KeyLengthSortedDecendingDictionary();
                {
                    // Text fields go inside N'...' so SQL Server reads them as Unicode literals;
                    // an ItemCode of A'1 becomes N'A''1'.
                    valuePairs.Add("@CardCode", string.Format("N'{0}'", EscapeSqlLiteral(templateView.CardCode)));
                    valuePairs.Add("@CardGroup", string.Format("N'{0}'", EscapeSqlLiteral(templateView.CardGroup)));
                    valuePairs.Add("@ItemCode", string.Format("N'{0}'", EscapeSqlLiteral(templateView.ItemCode)));
                    valuePairs.Add("@ItemName", string.Format("N'{0}'", EscapeSqlLiteral(templateView.ItemName)));
                    valuePairs.Add("@ItemGroup", string.Format("N'{0}'", EscapeSqlLiteral(templateView.ItemGroup)));
                    valuePairs.Add("@DistNumber", string.Format("N'{0}'", EscapeSqlLiteral(templateView.DistNumber)));
                    // Weight and Quantity use the invariant culture so the decimal separator is a
                    // point, giving 2.5 rather than 2,5 whatever the server's culture.
                    valuePairs.Add("@Weight",
                        string.Format("{0}", templateView.Weight.ToString(CultureInfo.InvariantCulture)));
                    valuePairs.Add("@Quantity",
                        string.Format("{0}", templateView.Quantity.ToString(CultureInfo.InvariantCulture)));
                    valuePairs.Add("@UoM", string.Format("{0}", templateView.UoM.ToString()));
                    // WhsCode and Branch are escaped but not quoted, so a query has to put its own
                    // quotes around these placeholders; null gives an empty replacement.
                    valuePairs.Add("@WhsCode",
                        string.Format("{0}", templateView.WhsCode != null ? EscapeSqlLiteral(templateView.WhsCode) : ""));
                    valuePairs.Add("@Branch",
                        string.Format("{0}", templateView.Branch != null ? EscapeSqlLiteral(templateView.Branch) : ""));
                    valuePairs.Add("@TemplateCode", string.Format("N'{0}'", EscapeSqlLiteral(templateView.TemplateCode)));
                    valuePairs.Add("@TransactionType", string.Format("N'{0}'", EscapeSqlLiteral(templateView.TransactionType)));
                    valuePairs.Add("@Requester", string.Format("N'{0}'", EscapeSqlLiteral(templateView.Requester)));
                    valuePairs.Add("@DocumentType", string.Format("N'{0}'", EscapeSqlLiteral(templateView.DocumentType)));
                    valuePairs.Add("@DocumentKey", string.Format("{0}", templateView.DocumentKey.ToString()));
                    valuePairs.Add("@DocumentSubKey", string.Format("{0}", templateView.DocumentSubKey.ToString()));
                    valuePairs.Add("@EmpID", string.Format("{0}", templateView.EmpID.ToString()));
                    valuePairs.Add("@UserSign", string.Format("{0}", templateView.UserSign.ToString()));
                    valuePairs.Add("@CompanyDatabase", string.Format("N'{0}'", EscapeSqlLiteral(templateView.CompanyDatabase)));
                    // RequestId is quoted as text and does not pass through EscapeSqlLiteral.
                    valuePairs.Add("@RequestId", string.Format("N'{0}'", templateView.RequestId));
                }
            }
            catch (Exception ex)
            {
                // If building an entry throws, such as calling ToString on a null field, the
                // entries added before it remain and the rest are skipped; the logged count shows
                // how far it got.
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>
                    .Instance.PrepareStatement(ex, "Error prepare GetValuePairs: "));
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Info(
                    $"valuePairs count {valuePairs.Count}");
            }

            // Each detail key becomes @Key; with duplicate keys the later detail replaces the
            // earlier one, and a detail named ItemCode, for example, replaces the template's
            // value.
            for (var i = 0; i < details.Count; i++)
            {
                try
                {
                    var variableName = "@" + details[i].PKey;
                    if (valuePairs.ContainsKey(variableName))
                    {
                        var temp = string.Empty;
                        valuePairs.TryGetValue(variableName, out temp);

                        valuePairs.Remove(variableName);
                    }

                    // String and date details are single-quoted without the N prefix, and every
                    // other type goes through NumericSqlLiteral; a null PType throws here and only
                    // that detail is skipped.
                    if (details[i].PType.Equals("string", StringComparison.InvariantCultureIgnoreCase) ||
                        details[i].PType.Equals("date", StringComparison.InvariantCultureIgnoreCase))
                        valuePairs.Add(variableName, string.Format("'{0}'", EscapeSqlLiteral(details[i].PValue)));
                    else
                        valuePairs.Add(variableName, NumericSqlLiteral(details[i].PValue));
                }
                catch (Exception ex)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>
                        .Instance.PrepareStatement(ex, "Error GetValuePairs: "));
                }
            }

            return valuePairs;
        }


        private void ReplaceString(ref string value, TemplatesViewTR templateView, IList<RequestDetailsTR> details)
        {
            var valuePairs = GetValuePairs(templateView, details);
            foreach (var pair in valuePairs.ToList())
            {
                value = value.Replace(pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// Called for template-field values: detail values are inserted as they are, single-quoted
        /// for string and date types and bare otherwise, in the order of the details list, with
        /// type names compared in the current culture ignoring case.
        /// </summary>
        private void ReplaceStringWithRequestDetails(ref string value, IList<RequestDetailsTR> details)
        {
            for (var i = 0; i < details.Count; i++)
            {
                if (details[i].PType.Equals("string", StringComparison.CurrentCultureIgnoreCase) ||
                    details[i].PType.Equals("date", StringComparison.CurrentCultureIgnoreCase))
                    value = value.Replace("@" + details[i].PKey, string.Format("'{0}'", details[i].PValue));
                else
                    value = value.Replace("@" + details[i].PKey, string.Format("{0}", details[i].PValue));
            }
        }

        /// <summary>
        /// Runs one query and returns its scalar result as it is; the callers in GetParameters turn
        /// null into empty text.
        /// </summary>
        private object ExecuteParameterQuery(IDbService dbService, string query, string dbname)
        {
            RawDataMapper rdm;
            var sql = string.Empty;
            // On HANA the query runs as given through the ODBC mapper, with no database switch
            // added in front of it.
            if (SingletonBaseClass<CurrentProfile>.Instance.DbType == "HANA")
            {
                sql = query;
                rdm = new RawOdbcDataMapper(dbService.Connection);
            }
            else
            {
                // On SQL Server the batch first switches to the company database; a ] in the name
                // is doubled inside the brackets, so A]B gives USE [A]]B];.
                sql = $"USE [{dbname?.Replace("]", "]]")}]; {query}";
                rdm = new RawSqlDataMapper(dbService.Connection);
            }

            return rdm.ExecuteScalar(dbname, sql);
        }
    }
}
