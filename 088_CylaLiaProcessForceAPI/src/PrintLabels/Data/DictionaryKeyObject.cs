/*
 * Pairs a parameter key string with an untyped value; both start null.
 */
namespace CylaLia.ProcessForce.API.PrintLabels.Data
{
    internal class DictionaryKeyObject
    {
        public string ParameterKey { get; set; }
        public object ParameterValue { get; set; }

        public DictionaryKeyObject()
        {
        }
    }
}
