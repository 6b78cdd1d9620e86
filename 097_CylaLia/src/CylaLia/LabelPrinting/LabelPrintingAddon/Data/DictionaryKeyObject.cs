/*
 * Holds a string key paired with two untyped values, ParameterValue and ParameterValueEx.
 */
namespace CylaLia.LabelPrinting.LabelPrintingAddon.Data
{
    public class DictionaryKeyObject
    {
        public string ParameterKey { get; set; }
        public object ParameterValue { get; set; }
        public object ParameterValueEx { get; set; }
    }
}
