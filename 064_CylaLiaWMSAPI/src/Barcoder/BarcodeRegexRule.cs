/*
 * Processing rule that splits one input variable with a case-insensitive regular expression and
 * writes the pieces into its output variables. Calculate first lets the base class fill the
 * inputs, which may run upstream rules. It then matches, maps capture groups to outputs with the
 * same names, and copies the outputs into the header variables only when matching succeeded. Any
 * exception is logged and added to errors, and the rule is marked calculated in every case.
 */
using CylaLia.WMS.API.Barcoder.Enums;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;


namespace CylaLia.WMS.API.Barcoder
{
    public class BarcodeRegexRule : BaseBarcodeProcessingRule
    {
        private static Logger _log = LogManager.GetLogger("IBarcodeProcessingRule");
        string _pattern;
        public BarcodeRegexRule()
        {
            RuleType = BarcodeRuleTypeEnum.Regexp;
            AllowedInputVariables = AllowedBarcodeVariablesCountEnum.Single;
            AllowedOutputVariables = AllowedBarcodeVariablesCountEnum.Many;
        }
        public BarcodeRegexRule(string pattern)
        {
            RuleType = BarcodeRuleTypeEnum.Regexp;
            _pattern = pattern;
            AllowedInputVariables = AllowedBarcodeVariablesCountEnum.Single;
            AllowedOutputVariables = AllowedBarcodeVariablesCountEnum.Many;
        }

        public string Pattern
        {
            get { return _pattern; }
            set { _pattern = value; }
        }

        public override void Calculate(IEnumerable<BarcodeVariable> headerVariables, IEnumerable<IBarcodeProcessingRule> allRules, List<string> errors)
        {
            base.Calculate(headerVariables, allRules, errors);
            try
            {
                // Only the first input variable is matched; a null input or null value throws here
                // and ends in the catch.
                var matches = Regex.Matches(InputVariables.FirstOrDefault().Value.ToString(), _pattern, RegexOptions.IgnoreCase);
                if (matches.Count == 0)
                {
                    FailureDuringCalculate = true;
                    errors.Add("No matching found for rule " + Name);
                }
                // With several matches, each later match overwrites the values set by an earlier
                // one, so the last match wins.
                foreach (Match match in matches)
                {
                    // Groups always contains group 0, the whole match, named "0", so Count > 1
                    // means the pattern has capture groups. For example, (?<lot>\d+) on "L123"
                    // sets the output named "lot" to "123".
                    if (match.Groups != null && match.Groups.Count > 1)
                    {
                        for (int i = 0; i < match.Groups.Count; i++)
                        {
                            Group grp = match.Groups[i];
                            var oVar = OutputVariables.Where(x => x.Name.Equals(grp.Name, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                            if (oVar != null)
                                oVar.Value = grp.Value;
                        }
                    }
                    else if (OutputVariables.Any() && OutputVariables.Count == 1)
                        OutputVariables.FirstOrDefault().Value = match.Value;

                }
                if (!FailureDuringCalculate)
                    UpdateHeaderVariables(headerVariables);
            }
            catch (Exception ex)
            {
                _log.Error(ex, "Error BarcodeRegexRule " + Name);
                errors.Add("Error calculating rule " + Name + ": " + ex.Message);
                FailureDuringCalculate = true;
            }
            finally
            {
                // Set even after a failure, so the base class's producer loop does not run this
                // rule again.
                Calculated = true;
            }
        }
    }
}
