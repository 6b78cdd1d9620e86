/*
 * Holds one decoder rule record as a BaseModel. The constructor fixes its table name and key, and
 * each property reads and writes a value under a string key through GetDataProperty and
 * SetDataProperty, with no backing fields in this class.
 */
using CylaLia.Base.Packaging;

namespace CustomCofiguration.Barcoder
{
    public class BarcodeDecoderRuleCCModel : BaseModel
    {
        /// <summary>
        /// The table name is the key with an "@" prefix, and both are set before any property can
        /// be used.
        /// </summary>
        public BarcodeDecoderRuleCCModel()
        {
            TableName = "@CT_WMS_BAR1";
            UdoKey = "CT_WMS_BAR1";
        }

        /// <summary>
        /// Enabled and StopProcessingNextOnFailure are int-typed flags rather than bool.
        /// </summary>
        public int Enabled { get => GetDataProperty("Enabled"); set => SetDataProperty(value, "Enabled"); }

        public string RuleType { get => GetDataProperty("RuleType"); set => SetDataProperty(value, "RuleType"); }

        public string RegexPattern { get => GetDataProperty("RegexPattern"); set => SetDataProperty(value, "RegexPattern"); }

        public string ReplaceOldValue { get => GetDataProperty("ReplaceOldValue"); set => SetDataProperty(value, "ReplaceOldValue"); }

        public string ReplaceNewValue { get => GetDataProperty("ReplaceNewValue"); set => SetDataProperty(value, "ReplaceNewValue"); }

        /// <summary>
        /// Each key literal is a separate string from its property name, so renaming a property
        /// does not change the key it uses.
        /// </summary>
        public string SQlQuery { get => GetDataProperty("SQlQuery"); set => SetDataProperty(value, "SQlQuery"); }

        public string InputVariables { get => GetDataProperty("InputVariables"); set => SetDataProperty(value, "InputVariables"); }

        public string OutputVariables { get => GetDataProperty("OutputVariables"); set => SetDataProperty(value, "OutputVariables"); }

        public int StopProcessingNextOnFailure { get => GetDataProperty("StopProcessingNextOnFailure"); set => SetDataProperty(value, "StopProcessingNextOnFailure"); }
    }
}
