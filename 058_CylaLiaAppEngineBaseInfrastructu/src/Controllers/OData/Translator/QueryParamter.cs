/*
 * Holds one named query parameter as a key and value string pair.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Translator.Semantic;

namespace CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Translator
{
    public class QueryParamter
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
