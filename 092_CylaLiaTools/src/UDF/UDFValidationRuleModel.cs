/*
 * Pairs a field description with a rule kind and the string value that rule uses.
 */
using CylaLia.Tools.UDF.Enums;

namespace CylaLia.Tools.UDF
{
    public class UDFValidationRuleModel
    {
        public UDFCorrectModel UDFCorrectModel { get; set; }
        public UDFValidationRuleEnum Rule { get; set; }
        public string Value { get; set; }
    }
}
