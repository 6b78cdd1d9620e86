using CylaLia.Core2.DI.Database;
using System.Collections.Generic;

namespace CylaLia.AppEngine.MOWizard.Api.Queries
{
    /// <summary>
    /// The queries of the wizard orders' extended information.
    /// </summary>
    public static class Query
    {
        public static IQueries Queries { get; } = new Queries();
    }

    public interface IQueries
    {
        /// <summary>ItemCode, U_Revision, ItemName, RevisionDescription, ItmsGrpCod of the items (one row per revision).</summary>
        CTRecordset GetItemsInfo(string token, List<string> itemCodes);
        /// <summary>WhsCode, WhsName of the warehouses.</summary>
        CTRecordset GetWhsInfo(string token, List<string> whsCodes);
        /// <summary>ItemCode, WhsCode, OnHand, IsCommited, OnOrder, AvailableQty of the items in each warehouse.</summary>
        CTRecordset GetAvailabilityInfo(string token, List<string> itemCodes);
        /// <summary>ItmsGrpCod, ItmsGrpNam of the item groups.</summary>
        CTRecordset GetGroupsInfo(string token, List<int> groupCodes);
        /// <summary>U_RtgCode, U_RtgName of the ProcessForce routings.</summary>
        CTRecordset GetRoutingInfo(string token, List<string> routingCodes);
    }

    /// <summary>
    /// The queries with their texts from the query resources (Resources/HANA.resx, MSSQL.resx) and the codes as parameters.
    /// </summary>
    public class Queries : IQueries
    {
        public CTRecordset GetItemsInfo(string token, List<string> itemCodes) => Run(token, "GetItemsInfo", "ItemCodes", itemCodes);

        public CTRecordset GetWhsInfo(string token, List<string> whsCodes) => Run(token, "GetWhsInfo", "WhsCodes", whsCodes);

        public CTRecordset GetAvailabilityInfo(string token, List<string> itemCodes) => Run(token, "GetAvailabilityInfo", "ItemCodes", itemCodes);

        public CTRecordset GetGroupsInfo(string token, List<int> groupCodes)
        {
            var qm = new QueryManager { CommandText = Resources.QueriesResourceManager.GetResurce("GetGroupsInfo") };
            // An empty list still gives a valid IN ( ).
            qm.AddParameter("GroupCodes", groupCodes.Count == 0 ? new QueryManager.Instentment { Value = "NULL" } : QueryManager.GenerateSqlInStatment(groupCodes));
            return qm.Execute(token);
        }

        public CTRecordset GetRoutingInfo(string token, List<string> routingCodes) => Run(token, "GetRoutingInfo", "RtgCodes", routingCodes);

        private static CTRecordset Run(string token, string name, string parameter, List<string> codes)
        {
            var qm = new QueryManager { CommandText = Resources.QueriesResourceManager.GetResurce(name) };
            qm.AddParameter(parameter, codes.Count == 0 ? new QueryManager.Instentment { Value = "NULL" } : QueryManager.GenerateSqlInStatment(codes));
            return qm.Execute(token);
        }
    }
}
