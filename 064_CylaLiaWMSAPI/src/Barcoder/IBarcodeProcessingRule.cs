/*
 * Base for barcode processing rules: an empty partial interface plus an abstract class holding the
 * shared rule state. Calculate copies header values into the inputs by Id. For each input other
 * than the raw barcode (Id 0), it then runs every rule that outputs that input and is not yet
 * calculated. UpdateHeaderVariables pushes the outputs back to the header by Id.
 */
using CylaLia.WMS.API.Barcoder.Enums;
using NLog;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.WMS.API.Barcoder
{
    public partial interface IBarcodeProcessingRule
    {
    }


    public abstract class BaseBarcodeProcessingRule : IBarcodeProcessingRule
    {
        public string Name { get; set; }


        public bool Calculated { get; set; }

        public bool Enabled { get; set; }

        public BarcodeRuleTypeEnum RuleType { get; set; }
        public AllowedBarcodeVariablesCountEnum AllowedInputVariables { get; set; }
        public AllowedBarcodeVariablesCountEnum AllowedOutputVariables { get; set; }

        public List<BarcodeVariable> InputVariables { get; set; }

        public List<BarcodeVariable> OutputVariables { get; set; }

        public bool StopProcessingNextOnFailure { get; set; }
        public bool FailureDuringCalculate { get; set; }
        public virtual void Calculate(IEnumerable<BarcodeVariable> headerVariables, IEnumerable<IBarcodeProcessingRule> allRules, List<string> errors)
        {
            foreach (var inVar in InputVariables)
            {
                var header = headerVariables.Where(h => h.Id == inVar.Id).FirstOrDefault();
                // Every input Id must exist among the header variables; otherwise header is null
                // and this line throws.
                inVar.Value = header.Value;
            }
            foreach (var inVar in InputVariables.Where(x => x.Id != 0))
            {
                var rules = allRules.Where(p => p.OutputVariables.Any(x => x.Id == inVar.Id)).ToArray();
                // Each pass runs the first uncalculated producer; derived rules set Calculated in
                // finally, so the loop ends even when a producer fails.
                while (rules.Any(x => !x.Calculated))
                {
                    var rule = rules.Where(x => !x.Calculated).FirstOrDefault();
                    rule.Calculate(headerVariables, allRules, errors);
                }
                // When several rules output the same Id, the last one in allRules order supplies
                // the value.
                var lastRule = rules.LastOrDefault();
                if (lastRule != null)
                    inVar.Value = lastRule.OutputVariables.Where(x => x.Id == inVar.Id).FirstOrDefault().Value;
            }
        }

        protected void UpdateHeaderVariables(IEnumerable<BarcodeVariable> headerVariables)
        {
            foreach (var outputVar in OutputVariables)
            {
                var header = headerVariables.Where(h => h.Id == outputVar.Id).FirstOrDefault();
                // Same precondition as in Calculate: every output Id needs a matching header
                // variable.
                header.Value = outputVar.Value;
            }
        }
    }
}
