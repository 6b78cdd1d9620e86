namespace CylaLia.AppEngine.Base.Infrastructure.Controllers.OData
{
    using System.Linq;
    using Microsoft.AspNet.OData;
    using Microsoft.AspNet.OData.Query;

    public class AppEngineQueryAttribute : EnableQueryAttribute
    {
        /// <summary>
        /// Every query option the request carries is applied except $top and $skip, which are
        /// passed as ignored so the whole filtered set is returned.
        /// </summary>
        public override IQueryable ApplyQuery(IQueryable queryable, ODataQueryOptions queryOptions)
        {
            AllowedQueryOptions ignoredOptions = AllowedQueryOptions.Top | AllowedQueryOptions.Skip;
            return queryOptions.ApplyTo(queryable, ignoredOptions);
        }
    }
}
