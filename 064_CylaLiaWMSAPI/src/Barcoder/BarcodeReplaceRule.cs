/*
 * Processing rule that copies its single input into its single output with each occurrence of
 * OldValue replaced by NewValue, then writes the output into the header variables. The base class
 * resolves the inputs first and may run upstream rules to do so. Errors are logged and added to
 * the shared error list.
 */
using CylaLia.WMS.API.Barcoder.Enums;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;


namespace CylaLia.WMS.API.Barcoder
{
    public class BarcodeReplaceRule : BaseBarcodeProcessingRule
    {
        private static Logger _log = LogManager.GetLogger("IBarcodeProcessingRule");
        string _oldValue;
        string _newValue;

        public BarcodeReplaceRule()
        {
            RuleType = BarcodeRuleTypeEnum.Replace;
            AllowedInputVariables = AllowedBarcodeVariablesCountEnum.Single;
            AllowedOutputVariables = AllowedBarcodeVariablesCountEnum.Single;
        }
        public BarcodeReplaceRule(string oldvalue, string newvalue)
        {
            RuleType = BarcodeRuleTypeEnum.Replace;
            _oldValue = oldvalue;
            _newValue = newvalue;
            AllowedInputVariables = AllowedBarcodeVariablesCountEnum.Single;
            AllowedOutputVariables = AllowedBarcodeVariablesCountEnum.Single;
        }

        public string OldValue
        {
            get { return _oldValue; }
            set { _oldValue = value; }
        }

        public string NewValue
        {
            get { return _newValue; }
            set { _newValue = value; }
        }

        public override void Calculate(IEnumerable<BarcodeVariable> headerVariables, IEnumerable<IBarcodeProcessingRule> allRules, List<string> errors)
        {
            base.Calculate(headerVariables, allRules, errors);
            try
            {
                // An input whose Value is null throws on ToString and is reported through the
                // catch; an empty string takes the else branch instead.
                var v = InputVariables.FirstOrDefault().Value.ToString();
                if (!string.IsNullOrEmpty(v))
                    OutputVariables.FirstOrDefault().Value = v.Replace(_oldValue, _newValue);
                else
                {
                    _log.Error("Source empty", "Error BarcodeReplaceRule " + Name);
                    errors.Add("Source empty for rule " + Name);
                }
                // Runs on the empty-source path too, so the header receives whatever the output
                // variable already held.
                UpdateHeaderVariables(headerVariables);
            }
            catch (Exception ex)
            {
                // Unlike the regex rule, failures here never set FailureDuringCalculate.
                _log.Error(ex, "Error BarcodeReplaceRule " + Name);
                errors.Add("Error calculating rule " + Name + ": " + ex.Message);
            }
            finally
            {
                Calculated = true;
            }
        }
    }
}
