/*
 * Builds and runs resource-stored SQL queries for bin on-hand quantities, generated codes, holiday
 * info and formatted-search lookups. Each method creates a fresh QueryManager, takes its command
 * text from QueryResourceManager by key, adds named parameters and executes with the caller's
 * token. The methods return the resulting CTRecordset unchanged.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Resources;


namespace CylaLia.Core.DI.Queries
{
    public partial class BaseQueries
    {
        /// <summary>
        /// The item's manage type is looked up first. For "B" or "S" the same batch template is
        /// used, with "OBBQ" or "OSBQ" placed into its {0} slot and BatchCode bound. Any other
        /// value, including an empty one, selects the bin template, and batchCode is then never
        /// bound. ItemCode and WhsCode are added in every branch.
        /// </summary>
        public CTRecordset GetItemLIFOBinsWitnOnHandQty(string Token, string ItemCode, string batchCode, string WhsCode)
        {
            string sManageType = ItemUtils.GetItemManageType(Token, ItemCode);

            QueryManager qM = new QueryManager();
            if (sManageType == "B")
            {
                string sBatchTable = "OBBQ";
                qM.CommandText = String.Format(QueryResourceManager.GetResurce("GetItemLIFOBinsWitnOnHandQtyBatches"), sBatchTable);
                qM.AddParameter("BatchCode", batchCode);
            }
            else if (sManageType == "S")
            {
                string sBatchTable = "OSBQ";
                qM.CommandText = String.Format(QueryResourceManager.GetResurce("GetItemLIFOBinsWitnOnHandQtyBatches"), sBatchTable);
                qM.AddParameter("BatchCode", batchCode);
            }
            else
            {
                qM.CommandText = QueryResourceManager.GetResurce("GetItemLIFOBinsWitnOnHandQtyManagedByBins");
            }
            qM.AddParameter("ItemCode", ItemCode);
            qM.AddParameter("WhsCode", WhsCode);
            return qM.Execute(Token);
        }
        /// <summary>
        /// Same branching as the LIFO method; only the resource keys differ. A change to the table
        /// choice or the parameters in one method is not picked up by the other.
        /// </summary>
        public CTRecordset GetItemFIFOBinsWitnOnHandQty(string Token, string ItemCode, string batchCode, string WhsCode)
        {
            string sManageType = ItemUtils.GetItemManageType(Token, ItemCode);

            QueryManager qM = new QueryManager();
            if (sManageType == "B")
            {
                string sBatchTable = "OBBQ";
                qM.CommandText = String.Format(QueryResourceManager.GetResurce("GetItemFIFOBinsWitnOnHandQtyBatches"), sBatchTable);
                qM.AddParameter("BatchCode", batchCode);
            }
            else if (sManageType == "S")
            {
                string sBatchTable = "OSBQ";
                qM.CommandText = String.Format(QueryResourceManager.GetResurce("GetItemFIFOBinsWitnOnHandQtyBatches"), sBatchTable);
                qM.AddParameter("BatchCode", batchCode);
            }
            else
            {
                qM.CommandText = QueryResourceManager.GetResurce("GetItemFIFOBinsWitnOnHandQtyManagedByBins");
            }
            qM.AddParameter("ItemCode", ItemCode);
            qM.AddParameter("WhsCode", WhsCode);
            return qM.Execute(Token);
        }

        /// <summary>
        /// TableName is spliced into the template text by string.Format rather than bound as a
        /// parameter. Its value therefore becomes part of the executed SQL.
        /// </summary>
        public CTRecordset GenerateCode(string token, string TableName)
        {
            QueryManager qM = new QueryManager();
            qM.CommandText = string.Format(QueryResourceManager.GetResurce("GenerateCode"), TableName);
            return qM.Execute(token);
        }
        /// <summary>
        /// Binds no parameters, so the result depends only on the stored query text and the token's
        /// connection.
        /// </summary>
        public CTRecordset GenerateHolidayInfo(string token)
        {
            QueryManager qM = new QueryManager();
            qM.CommandText = QueryResourceManager.GetResurce("GenerateHolidayInfo");
            return qM.Execute(token);
        }

        /// <summary>
        /// All five values are bound as named parameters. The raw recordset is returned, so callers
        /// must read existence from its rows.
        /// </summary>
        public CTRecordset FormatedSerchExists(string token, string FormID, string ItemID, string ColID, string QName, string CatName)
        {
            QueryManager qM = new QueryManager();
            qM.CommandText = QueryResourceManager.GetResurce("FormatedSerchExists");
            qM.AddParameter("FormID", FormID);
            qM.AddParameter("ItemID", ItemID);
            qM.AddParameter("ColID", ColID);
            qM.AddParameter("QName", QName);
            qM.AddParameter("CatName", CatName);
            return qM.Execute(token);
        }
    }
}
