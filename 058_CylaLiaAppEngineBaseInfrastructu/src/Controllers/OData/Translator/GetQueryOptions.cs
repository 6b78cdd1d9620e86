/*
 * Carries the inputs for one OData-to-SQL translation: the parsed OData options, object name,
 * columns, count and apply flags, optional custom SQL and date columns.
 */
using System.Collections.Generic;
using System.Net.Http;
using Microsoft.AspNet.OData.Query;

namespace CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Translator
{
    public class GetQueryOptions
    {
        public ODataQueryOptions ODataQuery;

        public string ObjectName;

        public List<string> Columns;

        public bool Count;

        public bool SkipApply;

        public string CustomSqlQuery;

        public IEnumerable<string> DatePartsColumns = null;
    }
}
