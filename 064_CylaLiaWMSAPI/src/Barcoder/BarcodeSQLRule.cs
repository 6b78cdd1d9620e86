/*
 * Runs a rule's SQL query after putting its input variables into the text, and copies the returned
 * columns into output variables whose names match. Calculate takes the normal path: it fills
 * placeholders from Value and copies results into the outputs. If no failure occurred, it then
 * pushes the results to the header variables. RunTestQuery takes TestValue instead and only builds
 * a readable result string. Both methods read the same InputVariables, token and query, and both
 * set FailureDuringCalculate.
 */
using CylaLia.Core2.DI.Database;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WMS.API.Barcoder.Enums;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace CylaLia.WMS.API.Barcoder
{
    public class BarcodeSQLRule : BaseBarcodeProcessingRule
    {
        private static Logger _log = LogManager.GetLogger("IBarcodeProcessingRule");

        /// <summary>
        /// Handed to QueryManager.Execute on every run, in both Calculate and RunTestQuery.
        /// </summary>
        string _token;
        public BarcodeSQLRule()
        {
            RuleType = BarcodeRuleTypeEnum.SQL;
            AllowedInputVariables = AllowedBarcodeVariablesCountEnum.Many;
            AllowedOutputVariables = AllowedBarcodeVariablesCountEnum.Many;
        }
        public BarcodeSQLRule(string token, string query)
        {
            RuleType = BarcodeRuleTypeEnum.SQL;
            _token = token;
            _query = query;
            AllowedInputVariables = AllowedBarcodeVariablesCountEnum.Many;
            AllowedOutputVariables = AllowedBarcodeVariablesCountEnum.Many;
        }

        public string Token
        {
            get { return _token; }
            set { _token = value; }
        }
        string _query;

        public string Query
        {
            get { return _query; }
            set { _query = value; }
        }

        /// <summary>
        /// Only RunTestQuery writes this; Calculate leaves it unchanged.
        /// </summary>
        string _queryResult;
        public string QueryResult
        {
            get { return _queryResult; }
            set { _queryResult = value; }
        }


        /// <summary>
        /// Runs the base calculation first, then builds and runs the query, and marks the rule
        /// Calculated whether it succeeds or fails.
        /// </summary>
        public override void Calculate(IEnumerable<BarcodeVariable> headerVariables, IEnumerable<IBarcodeProcessingRule> allRules, List<string> errors)
        {
            base.Calculate(headerVariables, allRules, errors);
            QueryManager qm = new QueryManager();
            string query = _query;
            // A placeholder inside quotes takes the value with its quotes doubled; one outside quotes takes it as a literal.
            foreach (var inVar in InputVariables)
            {
                // Quoted literals are listed first in the pattern, so a placeholder inside one is
                // matched as part of the whole literal. For example, with Value O'B, the literal
                // '@code' becomes 'O''B'.
                query = Regex.Replace(query, "'[^']*'|@" + Regex.Escape(inVar.Name), m => m.Value.StartsWith("'") ? m.Value.Replace("@" + inVar.Name, string.Format("{0}", inVar.Value).Replace("'", "''")) : ParamBuilder.ParseParameter(inVar.Value ?? ""));
            }
            qm.CommandText = query;
            try
            {
                using (CTRecordset rec = qm.Execute(_token))
                {
                    int count = rec.Fields.Count;
                    // Finding no columns or no rows counts as a failure, so the header variables
                    // are not updated below.
                    if (count == 0 || rec.RecordCount == 0)
                    {
                        FailureDuringCalculate = true;
                    }
                    // Every row writes to the same outputs, so with two rows the values from the
                    // second row are the ones kept.
                    while (!rec.EoF)
                    {
                        SimpleBusinessItem bi = new SimpleBusinessItem();
                        for (int i = 0; i < count; i++)
                        {
                            // Columns are matched to outputs by name, ignoring case; a column with
                            // no matching output is skipped.
                            var oVar = OutputVariables.FirstOrDefault(x => x.Name.Equals(rec.Fields.Item(i).Name, StringComparison.InvariantCultureIgnoreCase));
                            if (oVar != null)
                                oVar.Value = rec.Fields.Item(i).Value;
                        }
                        rec.MoveNext();
                    }
                }
                // Header variables change only after a full, error-free read.
                if (!FailureDuringCalculate)
                    UpdateHeaderVariables(headerVariables);
            }
            catch (Exception ex)
            {
                _log.Error(ex, "Error BarcodeSQLRule " + Name + " - " + _query);
                // The message is added to the caller's error list instead of being thrown, so
                // other rules can still run.
                errors.Add("Error calculating rule " + Name + ": " + ex.Message);
                FailureDuringCalculate = true;
            }
            finally
            {
                Calculated = true;
            }
        }

        /// <summary>
        /// Uses TestValue instead of Value and does not touch the outputs, the header variables or
        /// Calculated.
        /// </summary>
        public void RunTestQuery()
        {
            QueryManager qm = new QueryManager();
            string query = _query;
            foreach (var inVar in InputVariables)
            {
                query = Regex.Replace(query, "'[^']*'|@" + Regex.Escape(inVar.Name), m => m.Value.StartsWith("'") ? m.Value.Replace("@" + inVar.Name, (inVar.TestValue ?? "").Replace("'", "''")) : ParamBuilder.ParseParameter(inVar.TestValue ?? ""));
            }
            qm.CommandText = query;
            QueryResult = string.Empty;
            try
            {
                using (CTRecordset rec = qm.Execute(_token))
                {
                    int count = rec.Fields.Count;
                    if (count == 0 || rec.RecordCount == 0)
                    {
                        FailureDuringCalculate = true;
                    }
                    while (!rec.EoF)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            // Every field is followed by one space and rows are joined directly,
                            // so rows (A,1) and (B,2) give "A 1 B 2 ".
                            QueryResult += string.Format("{0} ", rec.Fields.Item(i).Value.ToString());
                        }
                        rec.MoveNext();
                    }
                }
            }
            catch (Exception ex)
            {
                // On error, the exception message replaces any partial result already built.
                QueryResult = ex.Message ?? "";
            }
        }
    }
}
