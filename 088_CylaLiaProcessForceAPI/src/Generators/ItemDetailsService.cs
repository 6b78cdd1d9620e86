/*
 * Rebuilds item-details records for an item code. It first calls the removal query for each
 * item-details table, then creates and adds one item-details document per row returned for the
 * item code. It then updates inventory lines and returns a Result. Errors from fetching or adding
 * are reported inside the Result rather than thrown.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.ItemDetails;
using static CylaLia.ProcessForce.API.Queries.Query;
using System;

namespace CylaLia.ProcessForce.API.Generators
{
    public class ItemDetailsService
    {
        public static Result RestoreItemDetails(string token, string itemCode)
        {
            var result = new Result();
            bool isItemFound = true;
            int numberOfRestoredItems = 0;
            try
            {
                // The loop builds the table names "@CT_PF_IDT1" through "@CT_PF_IDT13". Each call
                // has its own try, so an exception for one table does not stop the others or the
                // outer process.
                for (var loop = 1; loop <= 13; loop++)
                {
                    try
                    {
                        SystemQueries.RestoreItemDetailsRemoveOldData(token, string.Format("@CT_PF_IDT{0}", loop));
                    }
                    catch { }
                }

                try
                {
                    SystemQueries.RestoreItemDetailsRemoveOldData(token, "@CT_PF_OIDT");
                }
                catch { }

                // The using block disposes the recordset on every exit, including the early return
                // when nothing is found.
                using (CTRecordset rs = SystemQueries.GetItemsToRestoreItemDetails(token, itemCode))
                {
                    if (rs.RecordCount == 0)
                    {
                        isItemFound = false;
                    }
                    if (isItemFound)
                    {
                        // Each pass reads field 0 of the current row as the item code and then
                        // calls MoveNext, so rows are used in order, one document per row.
                        for (var i = 0; i < rs.RecordCount; i++)
                        {
                            IItemDetails itemDetails = UdoFactoryClass.CreateDocument(token, ObjectTypes.ItemDetails);
                            var cItemDetails = itemDetails;

                            cItemDetails.U_ItemCode = rs.Fields.Item(0).Value;
                            itemDetails.Add();
                            numberOfRestoredItems++;
                            rs.MoveNext();
                        }
                    }
                    // This update runs even when no rows were found, because it comes before the
                    // early return.
                    ItemDetailsQueries.UpdateInventoryLines(token, itemCode);

                    if (!isItemFound)
                    {
                        return result;
                    }
                }
            }
            catch (Exception)
            {
                string errorMessage = Translation.GetTranslatedMessage("CT_PF_ItemDetailsResorationProcessFailedMessage");
                result.Add(new Error(null, errorMessage, false));
            }


            return result;
        }
    }
}
