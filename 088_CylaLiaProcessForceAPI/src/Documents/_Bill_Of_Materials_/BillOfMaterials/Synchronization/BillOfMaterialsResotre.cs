/*
 * Copies item names onto bill-of-materials records and re-synchronizes bills of materials, one
 * record at a time. Both description methods read Code/ItemName rows from the same query, load
 * each bill of materials by Code, set U_Description to ItemName and save it. One returns the
 * errors it collects; the other reports progress and errors to the user. RestoreAllBoms runs the
 * synchronizer on each code from the unsynchronized-BOM query. Each loop catches failures per
 * record, so one bad record does not stop the rest.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using CylaLia.Core.UI;
using System.Data.SqlClient;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials.Synchronization;

namespace CylaLia.ProcessForce.API.Documents._Bill_Of_Materials_.BillOfMaterials.Synchronization
{
    internal class BillOfMaterialsResotre
    {
        internal static CylaLia.Core.Exceptions.Result RestoreDescriptionOnBOM(string Token)
        {
            // Gains one error per failing row, so it stays empty when every row updates.
            Result result = new Result();
            // The recordset is disposed when the loop ends, including when an exception escapes
            // outside the per-row try.
            using (CTRecordset recordSet = Query.SystemQueries.UpdateItemDescOnBOMAll(Token))
                while (!recordSet.EoF)
                {
                    dynamic code = recordSet.Fields.Item("Code").Value;
                    dynamic itemName = recordSet.Fields.Item("ItemName").Value;
                    try
                    {
                        // A new document object is created for each row, so each row is loaded
                        // into its own instance.
                        IBillOfMaterial bom = (IBillOfMaterial)UdoFactoryClass.CreateDocument(Token, CylaLia.ProcessForce.API.Core.ObjectTypes.BillOfMaterial);
                        bom.GetByKey(code);
                        bom.U_Description = itemName;
                        bom.Update();
                    }
                    catch (Exception ex)
                    {
                        result.Add(new CylaLia.Core.Exceptions.Error(Translation.GetTranslatedMessage("UpdateBOMDescriptionFailed", code, ex.Message)));
                    }
                    // MoveNext sits outside the try, so a failing row still advances the cursor;
                    // without this the loop would retry the same row forever.
                    recordSet.MoveNext();
                }
            return result;
        }

        internal static void RestoreDescriptionOnBOMUI(string Token)
        {
            using (CTRecordset records = Query.SystemQueries.UpdateItemDescOnBOMAll(Token))
            {
                // Shown before the count check, so it appears even when rows follow; the count
                // message comes after it when there is data.
                StatusBarTools.DisplayMessage("CT_PF_RestorewBillOfMaterialsNoDataToRestore");
                if (records.RecordCount != 0)
                {
                    StatusBarTools.DisplayMessage("CT_PF_RestorewBillOfMaterials", records.RecordCount);
                    while (!records.EoF)
                    {
                        dynamic code = records.Fields.Item("Code").Value;
                        dynamic itemName = records.Fields.Item("ItemName").Value;
                        try
                        {
                            // Unlike RestoreDescriptionOnBOM, this passes an empty token, and the
                            // key lookup goes through the UDOBean cast rather than the interface.
                            IBillOfMaterial bom = (IBillOfMaterial)UdoFactoryClass.CreateDocument(string.Empty, CylaLia.ProcessForce.API.Core.ObjectTypes.BillOfMaterial);
                            UDOBean udoBom = (UDOBean)bom;
                            udoBom.GetByKey(code);
                            bom.U_Description = itemName;
                            bom.Update();
                        }
                        catch (Exception ex)
                        {
                            // Errors are registered and displayed per row, and the loop continues
                            // to the next record.
                            ExceptionHandler.RegisterErrorAndDisplay(Translation.GetTranslatedMessage("UpdateBOMDescriptionFailed", code, ex.Message), true, ex);
                        }

                        records.MoveNext();
                    }
                    StatusBarTools.DisplayMessage("CT_PF_RestoreBillOfMaterialsDescriptionsCompleted");
                }
            }
        }

        internal static void RestoreAllBoms(string Token)
        {
            List<string> bomsToSynchronize = Query.TechnologyQueries.GetUnsynchronizedBOM(Token);
            if (bomsToSynchronize.Count == 0)
            {
                StatusBarTools.DisplayMessage("CT_PF_RestorewBillOfMaterialsNoDataToRestore");
                return;
            }
            else
            {
                int totalCount = bomsToSynchronize.Count;
                int iteration = 0;
                foreach (var bom in bomsToSynchronize)
                {
                    // A 1-based counter shown with the total: the third of ten codes displays 3
                    // and 10.
                    iteration++;
                    try
                    {
                        CylaLia.Core.UI.Tools.StatusBarTools.DisplayMessage("CT_PF_RestoreAllBOMsIteration", iteration, totalCount, bom);

                        SynchronizationResult synchronizationResult = BillOfMaterialsSynchronizer.Synchronize(Token, bom);
                        // A non-OK result throws nothing; it is reported with the iteration and
                        // the result name, and the loop moves on.
                        if (synchronizationResult != SynchronizationResult.OK)
                        {
                            CylaLia.Core.UI.Tools.StatusBarTools.DisplayMessage("CT_PF_RestoreAllBOMsFail", iteration, synchronizationResult.ToString());
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.RegisterErrorAndDisplay(Translation.GetTranslatedMessage("CT_PF_RestoreAllBOMsFail", bom, ex.Message), true, ex);
                    }
                }
                // Shown after the loop even when some codes failed or threw.
                StatusBarTools.DisplayMessage("CT_PF_RestoreAllBOMsNoDataCompleted");
            }

        }
    }
}
