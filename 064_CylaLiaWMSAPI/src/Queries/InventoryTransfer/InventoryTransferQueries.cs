/*
 * Reads the open lines of a base document for an inventory transfer and copies each row into an
 * InventoryTransferBaseDocData object. The SQL text comes from a resource lookup that takes the
 * _isHana flag set in the constructor, so one instance always issues the same variant.
 */
using System.Collections.Generic;
using CylaLia.Core2.DI.Database;
using CylaLia.BaseLayer.DI;
using CylaLia.WMS.API.BusinessObjects.BaseDocuments;
using CylaLia.WMS.API.Resources;

namespace CylaLia.WMS.API.Queries.InventoryTransfer
{
    public class InventoryTransferQueries
    {
        private bool _isHana;
        public InventoryTransferQueries(bool isHana)
        {
            _isHana = isHana;
        }
        public IEnumerable<InventoryTransferBaseDocData> GetInventoryTransferBaseDocData(int docEntry, string token)
        {
            var inventoryTransferBasePurchaseData = new List<InventoryTransferBaseDocData>();
            var queryMgr = new QueryManager();
            queryMgr.CommandText = WMSAPIResourceManager.GetResource(_isHana, "InventoryTransferBaseDocData");
            queryMgr.AddParameter("DocEntry", docEntry);
            // The recordset is walked and disposed before returning, so callers get a fully built
            // list; a query with no rows yields an empty list.
            using (var cTRecordset = queryMgr.Execute(token))
            {
                var rcCount = cTRecordset.RecordCount;
                for (var i = 0; i < rcCount; i++)
                {
                    // Any UseBaseUn value other than "Y", null included, maps to tNO;
                    // RemainingOpenQuantity is cast to double.
                    var inventoryTransferBaseDocData = new InventoryTransferBaseDocData
                    {
                        ItemCode = cTRecordset.Fields.Item("ItemCode").Value,
                        DocNum = cTRecordset.Fields.Item("DocNum").Value,
                        LineNum = cTRecordset.Fields.Item("LineNum").Value,
                        RemainingOpenQuantity = (double)cTRecordset.Fields.Item("RemainingOpenQuantity").Value,
                        UoMEntry = cTRecordset.Fields.Item("UomEntry").Value,
                        UseBaseUnits = cTRecordset.Fields.Item("UseBaseUn").Value == "Y" ? BoYesNoEnum.tYES : BoYesNoEnum.tNO
                    };
                    inventoryTransferBasePurchaseData.Add(inventoryTransferBaseDocData);
                    // MoveNext advances to the next row; the loop count is RecordCount, read once
                    // before the loop.
                    cTRecordset.MoveNext();
                }
            }
            return inventoryTransferBasePurchaseData;
        }
    }
}
