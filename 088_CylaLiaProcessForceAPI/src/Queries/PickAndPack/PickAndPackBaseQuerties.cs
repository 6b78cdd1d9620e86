/*
 * Builds SQL text that lists an item's batches in a warehouse, and runs two lookups used in
 * pick-receipt handling. The two static batch methods choose a stored query by the item's batch
 * queue type (FIFO, FEFO or FMFO) and by whether bins apply. They then bind parameters and return
 * the prepared SQL without running it, so the caller decides when it executes. The two instance
 * methods load a stored query, bind values, execute it under the given token and return the
 * recordset. Every method reads its query text by key from PickAndPackResourceManager.
 */
namespace CylaLia.ProcessForce.API.Queries.PickAndPack
{
    using CylaLia.Core.DI.Database;
    using CylaLia.ProcessForce.API.Resources.PickAndPack;

    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Enumerators;
    using CylaLia.ProcessForce.API.Exceptions;
    using CylaLia.ProcessForce.API.Tools;

    using SAPbobsCOM;

    public partial class PickAndPackBaseQuerties
    {
        public static string GetQueryBatchForItemCode(string Token,
           string itemCode, string whscode, IssuePrimarilyByEnum issueBy, int PorEntry, string RevisionCode, bool enableBinLocation)
        {
            #region Resources
            // The token is used here only to read the item's queue type, since this method returns
            // SQL text rather than executing it.
            var queueType = ItemUtils.GetBatchQueueType(Token, itemCode);

            var FIFOBatchesWithoutBin = PickAndPackResourceManager.GetResurce("FIFOBatchesWithoutBin");
            var FEFOBatchesQuery = PickAndPackResourceManager.GetResurce("FEFOBatchesQuery");
            var FMFOBatchesWithoutBin = PickAndPackResourceManager.GetResurce("FMFOBatchesWithoutBin");




            var selectBatchForFIFOResource = string.Empty;

            // Issuing primarily by serial and batch numbers, or having bin locations disabled,
            // selects the no-bin queries. Only the remaining case uses the bin-aware variants.
            // Example: a FEFO item with bins enabled but issued by serial and batch numbers gets
            // FEFOBatchesQuery.
            if (issueBy == IssuePrimarilyByEnum.ipbSerialAndBatchNumbers || !enableBinLocation)
            {
                switch (queueType)
                {
                    case BatchQueueType.FIFO:
                        selectBatchForFIFOResource = FIFOBatchesWithoutBin;
                        break;

                    case BatchQueueType.FEFO:
                        selectBatchForFIFOResource = FEFOBatchesQuery;
                        break;

                    case BatchQueueType.FMFO:
                        selectBatchForFIFOResource = FMFOBatchesWithoutBin;
                        break;

                    // Any other queue type leaves the command text as an empty string.
                    default:
                        break;
                }
            }
            else
            {
                switch (queueType)
                {
                    case BatchQueueType.FIFO:
                        selectBatchForFIFOResource = PickAndPackResourceManager.GetResurce("FIFOBatchesWithBins");
                        break;

                    case BatchQueueType.FEFO:
                        selectBatchForFIFOResource = PickAndPackResourceManager.GetResurce("FEFOBatchesWithBins");
                        break;

                    case BatchQueueType.FMFO:
                        selectBatchForFIFOResource = PickAndPackResourceManager.GetResurce("FMFOBatchesWithBins");
                        break;

                    default:
                        break;
                }
            }
            #endregion Resources
            var prep = new QueryManager()
            {
                CommandText = selectBatchForFIFOResource
            };
            // Parameter names must match the placeholders in the chosen resource text. Every query
            // that either branch can select is given these same four values.
            prep.AddParameter("ItemCode", itemCode);
            prep.AddParameter("WhsCode", whscode);
            prep.AddParameter("PorEntry", PorEntry);
            prep.AddParameter("Revision", RevisionCode);

            // The prepared SQL, with its parameters bound, is the method's result.
            var sql = prep.GetPreparedSQL();
            return sql;
        }

        /// <summary>
        /// Chooses only bin-aware queries, narrowed to the single bin given by BinAbs. The issue
        /// mode plays no part in the choice, and a queue type outside the three cases leaves the
        /// resource empty.
        /// </summary>
        public static string GetQueryBatchForItemCodeByBin(string Token,
           string itemCode, string whscode, IssuePrimarilyByEnum issueBy, string RevisionCode, int BinAbs)
        {
            #region Resources

            string resource = string.Empty;
            var queueType = ItemUtils.GetBatchQueueType(Token, itemCode);
            switch (queueType)
            {
                case BatchQueueType.FIFO:
                    resource = PickAndPackResourceManager.GetResurce("FIFOBatchesWithBinsByBin");
                    break;

                case BatchQueueType.FEFO:
                    resource = PickAndPackResourceManager.GetResurce("FEFOBatchesWithBinsByBin");
                    break;

                case BatchQueueType.FMFO:
                    resource = PickAndPackResourceManager.GetResurce("FMFOBatchesWithBinsByBin");
                    break;
            }

            #endregion Resources
            var prep = new QueryManager() { CommandText = resource };
            prep.AddParameter("ItemCode", itemCode);
            prep.AddParameter("WhsCode", whscode);
            prep.AddParameter("BinAbs", BinAbs);
            prep.AddParameter("Revision", RevisionCode);

            var sql = prep.GetPreparedSQL();
            return sql;
        }

        /// <summary>
        /// Unlike the static builders, this executes at once under Token and returns the recordset
        /// for the given pick document entry.
        /// </summary>
        public CTRecordset GetMORDocToUpdateByCopyFromOnPickReceipt(string Token, int pickDocEntry)
        {
            var query = new QueryManager();
            var strQuery = PickAndPackResourceManager.GetResurce("GetMORDocToUpdateByCopyFromOnPickReceipt");
            query.CommandText = strQuery;
            query.AddParameter("PickDocEntry", pickDocEntry);
            var res = query.Execute(Token);
            return res;
        }

        /// <summary>
        /// Looks up a price by item, revision, warehouse and document entry. This stored query
        /// names its revision placeholder RevCode, not Revision as the batch queries do.
        /// </summary>
        public CTRecordset GetPriceForItemForDocument(string token, string itemCode, string revision, string whsCode, int MorDocEntry)
        {
            var query = new QueryManager();
            var strQuery = PickAndPackResourceManager.GetResurce("GetPriceForItemForDocument");
            query.CommandText = strQuery;
            query.AddParameter("ItemCode", itemCode);
            query.AddParameter("RevCode", revision);
            query.AddParameter("WhsCode", whsCode);
            query.AddParameter("DocEntry", MorDocEntry);
            var res = query.Execute(token);
            return res;
        }
    }
}
