/*
 * Holds one parameter as three plain strings: key, value and type.
 */
namespace CylaLia.LabelPrinting.WebApiData
{
    public class DictionaryKeyValue
    {
        public string ParameterKey { get; set; }
        public string ParameterValue { get; set; }
        public string ParameterType { get; set; }
    }
}
