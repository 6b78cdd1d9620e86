/*
 * Exposes the same base costing queries for SQL Server through ICostingQueries, with no overrides.
 */
using CylaLia.ProcessForce.API.Tools;
using static CylaLia.ProcessForce.API.Tools.CodeDescriptionContainer;

namespace CylaLia.ProcessForce.API.Queries.CostingQueries
{
    public class CostingSqlServerQuerties : CostingBaseQueries, ICostingQueries
    {
    }
}
