/*
 * Contract for one barcode processing rule. It has a name, an enabled flag and a rule type, limits
 * on how many input and output variables it may hold, and the variable lists themselves.
 */
using CylaLia.WMS.API.Barcoder.Enums;
using System.Collections.Generic;

namespace CylaLia.WMS.API.Barcoder
{
    public partial interface IBarcodeProcessingRule
    {
        string Name { get; set; }
        bool Enabled { get; set; }
        bool StopProcessingNextOnFailure { get; set; }
        BarcodeRuleTypeEnum RuleType { get; set; }
        /// <summary>
        /// The call receives the header variables, the whole rule list and a shared errors list.
        /// Calculated, FailureDuringCalculate and StopProcessingNextOnFailure hold the state of the
        /// rule around this call.
        /// </summary>
        void Calculate(IEnumerable<BarcodeVariable> headerVariables, IEnumerable<IBarcodeProcessingRule> rules, List<string> errors);
        AllowedBarcodeVariablesCountEnum AllowedInputVariables { get;  set; }
        AllowedBarcodeVariablesCountEnum AllowedOutputVariables { get; set; }
        List<BarcodeVariable> InputVariables { get; set; }
        List<BarcodeVariable> OutputVariables { get; set; }
        bool Calculated { get; set; }
        bool FailureDuringCalculate { get; set; }
    }

}
