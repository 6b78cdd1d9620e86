/*
 * Result of a translation: SQL text and its parameter values, keyed by name.
 */
using System.Collections.Generic;

namespace CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Translator
{
    public class TranslatedQuery
    {
        public string SQLQuery { get; set; }
        public IDictionary<string, object> QueryParameters { get; set; }
    }
}
