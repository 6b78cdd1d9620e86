using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Resources;
using System;

namespace CylaLia.Core.DI.Queries
{
    /// <summary>
    /// Base class for generating queries
    /// </summary>
    public partial class BaseQueries
    {
        /// <summary>
        /// Gets last locations of the bins for given location
        /// </summary>
        /// <param name="Token">Sticky session Token ID (CTCore.Functions.Core.GetToken. Create once put inside session and valid during session live</param>
        public CTRecordset GetItemLastBinLocation(string Token, string itemCode, string whsCode, int a1, int a2, string isSystem)
        {
            // The query takes the bin entries and the system-bin flag directly from the caller and
            // does not look up the item's manage type.
            QueryManager qm = new CylaLia.Core.DI.Database.QueryManager();
            qm.CommandText = QueryResourceManager.GetResurce("GetItemLastBinLocation");
            qm.AddParameter("ItemCode", itemCode);
            qm.AddParameter("LocCode", whsCode);
            qm.AddParameter("A1", a1);
            qm.AddParameter("A2", a2);
            qm.AddParameter("SysBin", isSystem);

            // Token selects the session the query runs under; it must be the same token for the
            // whole session.
            return qm.Execute(Token);

        }
        /// <summary>
        /// Gets current bin location of item. Returns a1, a2, cnt, sys - Abs Entry, Abs Entry2, Count, flag isSystem
        /// </summary>
        /// <param name="Token">Sticky session Token ID (CTCore.Functions.Core.GetToken. Create once put inside session and valid during session live</param>
        public CTRecordset GetItemCurrentBinLocation(string Token, string ItemCode, string WhsCode)
        {
            // The manage type picks the bin-quantity table: "B" (batch) uses OBBQ, "S" (serial)
            // uses OSBQ, and any other value, including an unrecognised one, falls back to OIBQ.
            string mng = ItemUtils.GetItemManageType(Token, ItemCode);
            string stmt = string.Empty;

            if (mng == "B")
            {
                stmt = "OBBQ";
            }
            else if (mng == "S")
            {
                stmt = "OSBQ";
            }
            else
            {
                stmt = "OIBQ";
            }

            var qm = new CylaLia.Core.DI.Database.QueryManager();
            // The table name is spliced into the query text with String.Format because a table
            // name cannot be passed as a parameter; only the three fixed names above ever reach
            // it.
            qm.CommandText = String.Format(QueryResourceManager.GetResurce("GetItemCurrentBinLocation"), stmt);
            qm.AddParameter("ItemCode", ItemCode);
            qm.AddParameter("WhsCode", WhsCode);
            return qm.Execute(Token);
        }
        /// <summary>
        /// Gets current and all historical bin location of item. Returns a1, a2, cnt, sys - Abs Entry, Abs Entry2, Count, flag isSystem
        /// </summary>
        /// <param name="Token">Sticky session Token ID (CTCore.Functions.Core.GetToken. Create once put inside session and valid during session live</param>
        public CTRecordset GetItemCurrentAndHistoricalBinLocation(string Token, string ItemCode, string WhsCode)
        {
            

            string mng = ItemUtils.GetItemManageType(Token, ItemCode);
            string stmt = string.Empty;

            if (mng == "B")
            {
                stmt = "OBBQ";
            }
            else if (mng == "S")
            {
                stmt = "OSBQ";
            }
            else
            {
                stmt = "OIBQ";
            }

            var qm = new CylaLia.Core.DI.Database.QueryManager();
            // Same table choice as GetItemCurrentBinLocation, so both methods return rows with the
            // same columns for a given item.
            qm.CommandText = String.Format(QueryResourceManager.GetResurce("GetItemCurrentAndHistoricalBinLocation"), stmt);
            qm.AddParameter("ItemCode", ItemCode);
            qm.AddParameter("WhsCode", WhsCode);
            return qm.Execute(Token);
        }

        /// <summary>
        /// Gets LIFO bins with OH Quantity. Returns BinCode, BinAbsEntr, OnHandQuantity.
        /// </summary>
        /// <param name="Token">Sticky session Token ID (CTCore.Functions.Core.GetToken. Create once put inside session and valid during session live</param>
        public CTRecordset GetItemLIFOBinsWitnOnHandQty(string Token, string ItemCode, string WhsCode)
        {
            string mng = ItemUtils.GetItemManageType(Token, ItemCode);
            var qm = new CylaLia.Core.DI.Database.QueryManager();
            // Batch and serial items share one query template and differ only in the table
            // substituted into it; every other item uses a separate query that takes no table
            // name.
            if (mng == "B")
            {
                string source = "OBBQ";
                qm.CommandText = String.Format(QueryResourceManager.GetResurce("GetItemLIFOBinsWitnOnHandQty"), source);
            }
            else if (mng == "S")
            {
                string source = "OSBQ";
                qm.CommandText = String.Format(QueryResourceManager.GetResurce("GetItemLIFOBinsWitnOnHandQty"), source);
            }
            else
            {
                // This resource is used as it is, without String.Format, so it must not contain a
                // {0} placeholder.
                qm.CommandText = QueryResourceManager.GetResurce("GetItemLIFOBinsWitnOnHandQtyManagedByBins");
            }

            // The parameters are added after the branch because every variant of the query expects
            // both ItemCode and WhsCode.
            qm.AddParameter("ItemCode", ItemCode);
            qm.AddParameter("WhsCode", WhsCode);
            return qm.Execute(Token);
        }

        /// <summary>
        /// Gets FIFO bins with OH Quantity. Returns BinCode, BinAbsEntr, OnHandQuantity.
        /// </summary>
        /// <param name="Token">Sticky session Token ID (CTCore.Functions.Core.GetToken. Create once put inside session and valid during session live</param>
        public CTRecordset GetItemFIFOBinsWitnOnHandQty(string Token, string ItemCode, string WhsCode)
        {
            string mng = ItemUtils.GetItemManageType(Token, ItemCode);
            var qm = new CylaLia.Core.DI.Database.QueryManager();
            // Mirrors GetItemLIFOBinsWitnOnHandQty; only the resource names differ, so the bin
            // ordering comes from the query text.
            if (mng == "B")
            {
                string source = "OBBQ";
                qm.CommandText = String.Format(QueryResourceManager.GetResurce("GetItemFIFOBinsWitnOnHandQty"), source);
            }
            else if (mng == "S")
            {
                string source = "OSBQ";
                qm.CommandText = String.Format(QueryResourceManager.GetResurce("GetItemFIFOBinsWitnOnHandQty"), source);
            }
            else
            {
                qm.CommandText = QueryResourceManager.GetResurce("GetItemFIFOBinsWitnOnHandQtyManagedByBins");
            }

            qm.AddParameter("ItemCode", ItemCode);
            qm.AddParameter("WhsCode", WhsCode);
            return qm.Execute(Token);
        }
    }
}
