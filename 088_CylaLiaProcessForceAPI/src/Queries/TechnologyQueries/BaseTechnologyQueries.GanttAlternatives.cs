/*
 * Gets alternative resources for the Gantt view, order row details and semi-product manufacturing
 * orders. Each method loads SQL text from the query resource store, binds its parameters and runs
 * it under the caller's token. Every method builds its own QueryManager, so no state is shared.
 * Most of them look up their SQL by their own method name, so renaming one of them breaks its
 * resource lookup.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Technology;
using System;
using System.Collections.Generic;
using System.Reflection;


using PostSharp.Patterns.Diagnostics;
namespace CylaLia.ProcessForce.API.Queries.TechnologyQueries
{
    public partial class BaseTechnologyQueries
    {
        public CTRecordset GetAlternativeResourcesFromOperationsGant(string Token, string OprCode)
        {
            var query = new QueryManager {CommandText = QueryResourceManager.GetResurce(MethodBase.GetCurrentMethod().Name)};
            query.AddParameter("OprCode", OprCode);

            return query.Execute(Token);
        }

        public CTRecordset GetAlternativeResourcesGant(string Token, string BomCode, string Revision, int RtgOprCode,
            string RtgCode, string OprCode, string RscType)
        {
            var query = new QueryManager { CommandText = QueryResourceManager.GetResurce(MethodBase.GetCurrentMethod().Name) };
            query.AddParameter("BomCode", BomCode);
            query.AddParameter("Revision", Revision);
            query.AddParameter("RtgOprCode", RtgOprCode);
            query.AddParameter("RtgCode", RtgCode);
            query.AddParameter("OprCode", OprCode);
            query.AddParameter("RscType", RscType);
            return query.Execute(Token);
        }

        public CTRecordset GetAlternativeResourcesGant(string Token, string BomCode, string Revision, int RtgOprCode,
            string RtgCode, string OprCode)
        {
            // Both overloads share one method name, so this one names its resource explicitly. A
            // lookup by method name would load the SQL of the overload that also filters by
            // RscType.
            var query = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetAlternativeResourcesGant2") };
            query.AddParameter("BomCode", BomCode);
            query.AddParameter("Revision", Revision);
            query.AddParameter("RtgOprCode", RtgOprCode);
            query.AddParameter("RtgCode", RtgCode);
            query.AddParameter("OprCode", OprCode);
            return query.Execute(Token);
        }


        public CTRecordset GetMorRowDetails(string Token, IEnumerable<string> ItemCodes)
        {
            var query = new QueryManager { CommandText = QueryResourceManager.GetResurce(MethodBase.GetCurrentMethod().Name) };
            // The item codes are bound as one text value built by GenerateSqlInStatment, not as
            // one parameter per code.
            query.AddParameter("ItemCodes", QueryManager.GenerateSqlInStatment(ItemCodes));
            return query.Execute(Token);
        }

        public CTRecordset CreateManufacturingOrdersForSemiProducts(string Token, int DocEntry)
        {
            // The U_SumSemiFG setting is read from @CT_PF_CONFIG in a separate query before the
            // main one. A value of "Y" in any casing selects the GRP variant of the SQL, and any
            // other value selects the plain one.
            var query = new QueryManager
            {
                CommandText = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG",
                    "U_SumSemiFG")
                    .Equals("Y", StringComparison.InvariantCultureIgnoreCase)
                    ? QueryResourceManager.GetResurce("CreateManufacturingOrdersForSemiProductsGRP")
                    : QueryResourceManager.GetResurce("CreateManufacturingOrdersForSemiProducts")
            };

            query.AddParameter("DocEntry", DocEntry);
            return query.Execute(Token);
        }
    }
}
