/*
 * Creates stock count headers only after checking that the name is free.
 * CreateNewStockCountingHeader first calls CheckIfHeaderNameExists, which runs the
 * open-headers-by-name query and reports true when that query returns any row. It then fills a new
 * UDO object with the name and status and adds it.
 */
using CylaLia.Core2.DI.Database;
using CylaLia.Tools.Translations;
using CylaLia.WMS.API.Queries.InventoryCounting;
using CylaLia.WMS.API.Services.InventoryCounting;

namespace CylaLia.WMS.API.Services.InventoryCounting
{
    public class StockCountingHeaderService
    {
        /// <summary>
        /// Returns an empty string on success, or a translated message when an open count already
        /// uses the name or the header cannot be added.
        /// </summary>
        public string CreateNewStockCountingHeader(string token, bool isHana, string name, BusinessObjects.InventoryCounting.Header.StatusType status, Translator translator)
        {
            string Result = string.Empty;
            // A duplicate name returns before any object is created.
            if (CheckIfHeaderNameExists(token, isHana, name))
            {
                Result = translator.Translate("Stock counting with that name already exists");
                return Result;
            }
            var headerForInsertion = Core2.CoreManager.GetUDO(token, "CT_WMS_OINC") as BusinessObjects.InventoryCounting.Header.IInventoryCountingHeader;
            headerForInsertion.Name = name;
            headerForInsertion.U_Status = status;
            // An Add result of zero counts as success and leaves the result empty; any other value
            // produces the translated failure message.
            if (headerForInsertion.Add() == 0)
            {
                headerForInsertion.GetLastObjectCode();
            }
            else
            {
                Result = translator.Translate("Stock counting could not be created");
            }

            return Result;
        }
        public bool CheckIfHeaderNameExists(string token, bool isHana, string name)
        {
            bool result = false;

            // The using block disposes the recordset once its count has been read; isHana is only
            // passed on to the query class.
            using (var rs = new InventoryCountingQueries(isHana).GetStockCountingOpenHeadersByName(token, name))
            {
                if (rs.RecordCount > 0)
                {
                    result = true;
                }
            }

            return result;
        }
    }
}
