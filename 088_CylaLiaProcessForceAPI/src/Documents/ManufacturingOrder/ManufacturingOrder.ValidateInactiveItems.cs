/*
 * Rejects a manufacturing order when any of its items is inactive. It gathers item codes with the
 * kind of line each comes from, queries those items' frozen status, and throws a translated
 * UDOException for the first frozen item, picking the message by that item's line kind.
 */
using System.Collections.Generic;
using System.Linq;

using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Queries.Scheduling;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.Scheduling.Task;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder {
    partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder, IManufacturingOrderTask, IDoc
    {
        private void ValidateInactiveItems()
        {
            // Keys are item codes and values the line kind; an empty map ends the check before any
            // query runs.
            Dictionary<string, string> itemsValidationData = GetInactiveItemsValidationData();

            if (itemsValidationData.Count == 0)
                return;

            using (CTRecordset rs = new SchedulingBaseQueries().GetInactiveItemsSqlQuery(this.Token, itemsValidationData.Keys.ToList()))
            {
                int recordsCount = rs.RecordCount;

                // With no rows returned there is nothing to reject.
                if (recordsCount == 0)
                    return;

                for (int i = 0; i < recordsCount; i++)
                {
                    // The first record flagged "Y" throws, so each call reports at most one
                    // inactive item.
                    if (rs.Fields.Item("frozenFor").Value == "Y")
                    {
                        var itemCode = rs.Fields.Item("ItemCode").Value;
                        var linecode = itemsValidationData[itemCode];
                        if (linecode == "HEADER")
                            throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_Validation_HeaderItemIsInactiveError", itemCode), UDOCode);
                        if (linecode == "ITEM")
                            throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_Validation_ItemIsInactiveError", itemCode), UDOCode);
                        if (linecode == "COPRODUCT")
                            throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_Validation_CoproductIsInactiveError", itemCode), UDOCode);
                        if (linecode == "SCRAP")
                            throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_Validation_ScrapIsInactiveError", itemCode), UDOCode);
                        // Any line kind other than the four named above gets the phantom message.
                        throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_Validation_PhantomIsInactiveError", itemCode), UDOCode);
                    }
                    // Reached only for records that are not frozen, since a frozen one always
                    // throws first.
                    rs.MoveNext();
                }
            }                   
        }
    }
}
