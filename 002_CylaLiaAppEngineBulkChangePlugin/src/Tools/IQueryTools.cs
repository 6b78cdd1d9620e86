using System.Collections.Generic;
using CylaLia.AppEngine.BulkChangePlugin.Tools.Query;

namespace CylaLia.AppEngine.BulkChangePlugin.Tools
{
    public interface IQueryTools
    {
        /// <summary>
        /// qm is passed by ref, so an implementation may replace the caller's query manager.
        /// </summary>
        string GetWhereStatementForConditions(ref CylaLia.Core2.DI.Database.QueryManager qm, List<Condition> conditonsList);
    }
}
