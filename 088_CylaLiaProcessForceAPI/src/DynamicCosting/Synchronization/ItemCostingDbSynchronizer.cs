/*
 * Runs database stored procedures that rebuild costing data, either for one item (optionally
 * narrowed to one revision) through an instance, or for all items through the static method. Each
 * path picks CALL syntax with a trailing output placeholder on HANA, or EXEC otherwise, binds
 * named parameters and executes under the given connection token. The results are disposed without
 * being read.
 */
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.DynamicCosting.Synchronization
{
    using CylaLia.Core.Connection;
    using PostSharp.Patterns.Diagnostics;
    internal class ItemCostingDbSynchronizer
    {
        string Token { get; set; }
        public string ItemCode { get; set; }
        public string RevisionCode { get; set; }
        public string NewItemCode { get; set; }
        public string NewRevisionCode { get; set; }
        public int UserSign { get; private set; }

        /// <summary>
        /// The user signature is read from the token's company right away, so that connection must
        /// already exist when the object is built; codes not passed in start as empty strings.
        /// </summary>
        public ItemCostingDbSynchronizer(string token)
        {
            Token = token;
            ItemCode = "";
            RevisionCode = "";
            NewItemCode = "";
            NewRevisionCode = "";
            UserSign = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).UserSignature;
        }
        public ItemCostingDbSynchronizer(string token,string itemCode) : this(token)
        {
            ItemCode = itemCode;
        }
        public ItemCostingDbSynchronizer(string token, string itemCode,string revisionCode) : this(token,itemCode)
        {
            RevisionCode = revisionCode;
        }

        /// <summary>
        /// NewItemCode and NewRevisionCode have no constructor argument, so they are sent as empty
        /// strings unless set before this call.
        /// </summary>
        public void Execute()
        {
            QueryManager queryManager = new QueryManager();
            string queryText = ConnectionHolder.DbType == DatabaseType.Hana
               ? "CALL \"CT_PF_CostingDataForItemProc\" (@ItemCode, @NewItemCode, @RevisionCode, @NewRevisionCode, @UserSign, ?)"
               : "EXEC CT_PF_CostingDataForItemProc @ItemCode, @NewItemCode, @RevisionCode, @NewRevisionCode, @UserSign";
            queryManager.CommandText = queryText;
            queryManager.AddParameter("ItemCode", ItemCode);
            queryManager.AddParameter("NewItemCode", NewItemCode);
            queryManager.AddParameter("RevisionCode", RevisionCode);
            queryManager.AddParameter("NewRevisionCode", NewRevisionCode);
            queryManager.AddParameter("UserSign", UserSign);

            // The using block disposes the result at once, so only the procedure's effects in the
            // database matter.
            using (var result = queryManager.Execute(Token))
            {
            }
        }
        public static void SynchronizeCosting(string token, string costCategory = "")
        {
            QueryManager queryManager = new QueryManager();
            // costCategory defaults to an empty string; the second argument is always an empty
            // literal and the third is always 1.
            string queryText = ConnectionHolder.DbType == DatabaseType.Hana
                ? "CALL \"CT_PF_CostingDataForAllItemsProc\" (@CostCategory, N'', 1, @UserSign, ?)"
                : "EXEC CT_PF_CostingDataForAllItemsProc @CostCategory, N'', 1, @UserSign";
            queryManager.CommandText = queryText;
            queryManager.AddParameter("CostCategory", costCategory);
            queryManager.AddParameter("UserSign", ConnectionHolder.GetCompany(token).UserSignature);

            using (var result = queryManager.Execute(token))
            {
            }
        }
    }
}
