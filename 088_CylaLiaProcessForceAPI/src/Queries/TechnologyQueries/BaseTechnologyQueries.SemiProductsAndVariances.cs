/*
 * Runs database queries for technology documents: creating manufacturing orders for semi-product
 * rows, calculating WiP variances when a manufacturing order is closed, checking item and revision
 * pairs against @CT_PF_OBOM, reading completed time, and listing available routings. Most methods
 * load SQL text from QueryResourceManager by key, bind named parameters on a new QueryManager and
 * execute it with the caller's Token. ValidateCoproductsScraps instead builds its SQL inline.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Technology;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Queries.TechnologyQueries
{
    public partial class BaseTechnologyQueries
    {
        public CTRecordset CreateManufacturingOrdersForSemiProductsRows(string Token, int DocEntry, IEnumerable<int> rows)
        {
            // The config value U_SumSemiFG picks the query: "Y", compared case-insensitively so
            // "y" also matches, selects the GRP variant, and any other value selects the plain
            // one.
            var qrManager = new QueryManager
            {
                CommandText = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_SumSemiFG").Equals("Y", System.StringComparison.InvariantCultureIgnoreCase)
                ? QueryResourceManager.GetResurce("CreateManufacturingOrdersForSemiProductsRowsGRP")
                : QueryResourceManager.GetResurce("CreateManufacturingOrdersForSemiProductsRows"),
            };
            qrManager.AddParameter("DocEntry", DocEntry);
            // The row numbers are turned into one IN-list string and bound as a single Rows
            // parameter.
            qrManager.AddParameter("Rows", QueryManager.GenerateSqlInStatment(rows));
            return qrManager.Execute(Token);
        }

        public CTRecordset CallCT_PF_CalculateWiPVariancesOnMORClose(string Token, int DocEntry)
        {
            var qrManager = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("CallCT_PF_CalculateWiPVariancesOnMORClose")

            };
            // DocEntry is the only value passed to the resource query.
            qrManager.AddParameter("DocEntry", DocEntry);
            return qrManager.Execute(Token);
        }

        public CTRecordset ValidateCoproductsScraps(string Token, List<System.Tuple<string, string>> itmcodes)
        {
            // TOP 1 returns at most one row, so any result means at least one given pair exists.
            System.Text.StringBuilder sb = new System.Text.StringBuilder("SELECT TOP 1 T0.\"U_ItemCode\", T0.\"U_Revision\" FROM \"@CT_PF_OBOM\" T0 WHERE ");
            var counter = 1;
            foreach (System.Tuple<string, string> item in itmcodes)
            {
                // Only the first pair has no OR prefix, so two pairs give "(A) OR (B)".
                if (counter == 1)
                    sb.Append(string.Format("(T0.\"U_ItemCode\" = {0} AND T0.\"U_Revision\" = {1}) ", CylaLia.Core.DI.Database.Parameters.ParseParameter(item.Item1), CylaLia.Core.DI.Database.Parameters.ParseParameter(item.Item2)));
                else
                    sb.Append(string.Format("OR (T0.\"U_ItemCode\" = {0} AND T0.\"U_Revision\" = {1}) ", CylaLia.Core.DI.Database.Parameters.ParseParameter(item.Item1), CylaLia.Core.DI.Database.Parameters.ParseParameter(item.Item2)));
                counter++;
            }
            var qrManager = new QueryManager
            {
                CommandText = sb.ToString()
            };
            return qrManager.Execute(Token);
        }

        public CTRecordset GetCompleatedTime(string Token, int DocEntry, int LineNum, string TimeType, string RscCode)
        {
            var qrManager = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetCompleatedTime")

            };
            qrManager.AddParameter("DocEntry", DocEntry);
            qrManager.AddParameter("LineNum", LineNum);
            qrManager.AddParameter("TimeType", TimeType);
            qrManager.AddParameter("RscCode", RscCode);
            return qrManager.Execute(Token);
        }

        public CTRecordset GetAvalibleRouting(string Token, string itemcode, string revision)
        {
            var qrManager = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetAvalibleRouting")
            };
            // These parameter names must match the placeholders in the GetAvalibleRouting query,
            // which binds revision as RevCode.
            qrManager.AddParameter("ItemCode", itemcode);
            qrManager.AddParameter("RevCode", revision);
            return qrManager.Execute(Token);
        }
    }
}
