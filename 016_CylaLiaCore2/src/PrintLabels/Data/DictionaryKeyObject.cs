/*
 * Pairs a string parameter key with a value of any type.
 */
namespace CylaLia.Core2.PrintLabels.Data
{
    internal class DictionaryKeyObject
    {
        public string ParameterKey { get; set; }

        /// <summary>
        /// Typed as object, so readers must cast it.
        /// </summary>
        public object ParameterValue { get; set; }
    }
}
