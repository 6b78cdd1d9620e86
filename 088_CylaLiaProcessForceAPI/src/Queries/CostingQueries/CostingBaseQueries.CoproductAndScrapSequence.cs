/*
 * Runs costing lookups against the database for coproduct and scrap sequence numbers,
 * bill-of-materials scrap, and item costing by item group or item code. Each method looks up its
 * SQL text by key through QueryResourceManager.GetResurce, binds named parameters, executes with
 * the caller's token and returns the resulting recordset unchanged. Each call builds its own
 * QueryManager, so the methods share no state and can be called in any order.
 */
namespace CylaLia.ProcessForce.API.Queries.CostingQueries
{

    public partial class CostingBaseQueries
    {
        /// <summary>
        /// Finds the sequence number of one coproduct within the given item and revision.
        /// </summary>
        public CylaLia.Core.DI.Database.CTRecordset GetCoproductSequenceNo(string token, string itemCode, string revCode, string coproduct)
        {

            CylaLia.Core.DI.Database.CTRecordset rs;
            CylaLia.Core.DI.Database.QueryManager qm = new CylaLia.Core.DI.Database.QueryManager()
            {
                CommandText = Resources.Costing.QueryResourceManager.GetResurce("GetCoproductSequenceNo")
            };
            // Values are bound by name, so these names must stay in step with the stored query
            // text.
            qm.AddParameter("ItemCode", itemCode);
            qm.AddParameter("Revision", revCode);
            qm.AddParameter("Coproduct", coproduct);

            // The token is passed straight to Execute; an empty result is returned as is, without
            // a check.
            rs = qm.Execute(token);

            return rs;
        }
        /// <summary>
        /// Takes no scrap code, unlike GetScrapSequenceNo, so it returns the scrap rows for the
        /// whole item and revision.
        /// </summary>
        public CylaLia.Core.DI.Database.CTRecordset GetBillOfMaterialsScrap(string token, string itemCode, string revCode)
        {

            CylaLia.Core.DI.Database.CTRecordset rs;
            CylaLia.Core.DI.Database.QueryManager qm = new CylaLia.Core.DI.Database.QueryManager()
            {
                CommandText = Resources.Costing.QueryResourceManager.GetResurce("GetBillOfMaterialsScrap")
            };
            qm.AddParameter("ItemCode", itemCode);
            qm.AddParameter("Revision", revCode);

            rs = qm.Execute(token);

            return rs;
        }
        /// <summary>
        /// Finds the sequence number of one scrap entry within the given item and revision.
        /// </summary>
        public CylaLia.Core.DI.Database.CTRecordset GetScrapSequenceNo(string token, string itemCode, string revCode, string scrap)
        {

            CylaLia.Core.DI.Database.CTRecordset rs;
            CylaLia.Core.DI.Database.QueryManager qm = new CylaLia.Core.DI.Database.QueryManager()
            {
                CommandText = Resources.Costing.QueryResourceManager.GetResurce("GetScrapSequenceNo")
            };
            qm.AddParameter("ItemCode", itemCode);
            qm.AddParameter("Revision", revCode);
            qm.AddParameter("Scrap", scrap);

            rs = qm.Execute(token);

            return rs;
        }
        public CylaLia.Core.DI.Database.CTRecordset GetItemCostingByItemGroupCode(string token, int group)
        {

            CylaLia.Core.DI.Database.CTRecordset rs;
            CylaLia.Core.DI.Database.QueryManager qm = new CylaLia.Core.DI.Database.QueryManager()
            {
                CommandText = Resources.Costing.QueryResourceManager.GetResurce("GetItemCostingByItemGroupCode")
            };
            // The group is bound as an int, while every other key in this file is bound as a
            // string.
            qm.AddParameter("Group", group);
            rs = qm.Execute(token);

            return rs;
        }
        public CylaLia.Core.DI.Database.CTRecordset GetItemCostingByItemCode(string token, string itemCode)
        {

            CylaLia.Core.DI.Database.CTRecordset rs;
            CylaLia.Core.DI.Database.QueryManager qm = new CylaLia.Core.DI.Database.QueryManager()
            {
                CommandText = Resources.Costing.QueryResourceManager.GetResurce("GetItemCostingByItemCode")
            };
            qm.AddParameter("ItemCode", itemCode);
            rs = qm.Execute(token);

            return rs;
        }
    }
}
