/*
 * Blocks saving a bill of material that uses a frozen item. Item codes are collected with their
 * line type and passed to a scheduling query. The first returned row marked frozen throws a
 * UDOException whose translated message depends on that item's line type.
 */
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Queries.Scheduling;
using CylaLia.ProcessForce.Scheduling.Task;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.Translations;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    partial class BillOfMaterial : ExtendedUDO, IBillOfMaterial
    {
        private void ValidateInactiveItems()
        {
            var inactiveItemsValidationData = GetInactiveItemsValidationData();
            // An empty map means there is nothing to check, so the query is never run.
            if (inactiveItemsValidationData.Count == 0)
            {
                return;
            }
            // The using block disposes the recordset even when a validation exception leaves the
            // loop early.
            using (var rs = new SchedulingBaseQueries().GetInactiveItemsSqlQuery(this.Token, inactiveItemsValidationData.Keys.ToList()))
            {
                var recordCount = rs.RecordCount;
                if (recordCount == 0) { return; }
                for (var i = 0; i < recordCount; i++)
                {
                    // Only rows whose frozenFor is "Y" stop the save. Other rows just move the
                    // cursor on.
                    if (rs.Fields.Item("frozenFor").Value == "Y")
                    {
                        var itemCode = rs.Fields.Item("ItemCode").Value;
                        // The line type picks which translated message names the item.
                        var lineType = inactiveItemsValidationData[itemCode];
                        if (lineType == "HEADER")
                        {
                            throw new UDOException(Translation.GetTranslatedMessage("CT_PF_Validation_HeaderItemIsInactiveError", itemCode), UDOCode);
                        }
                        if (lineType == "ITEM")
                        {
                            throw new UDOException(Translation.GetTranslatedMessage("CT_PF_Validation_ItemIsInactiveError", itemCode), UDOCode);
                        }
                        if (lineType == "COPRODUCT")
                        {
                            throw new UDOException(Translation.GetTranslatedMessage("CT_PF_Validation_CoproductIsInactiveError", itemCode), UDOCode);
                        }
                        if (lineType == "SCRAP")
                        {
                            throw new UDOException(Translation.GetTranslatedMessage("CT_PF_Validation_ScrapIsInactiveError", itemCode), UDOCode);
                        }
                        // Any line type other than the four checked above gets the phantom
                        // message.
                        throw new UDOException(Translation.GetTranslatedMessage("CT_PF_Validation_PhantomIsInactiveError", itemCode), UDOCode);
                    }
                    // Without MoveNext the loop would read the first row recordCount times.
                    rs.MoveNext();
                }
            }
        }
    }
}
