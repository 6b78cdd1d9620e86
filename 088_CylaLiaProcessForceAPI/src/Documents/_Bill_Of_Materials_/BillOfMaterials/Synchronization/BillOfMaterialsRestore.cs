/*
 * Restores bill of materials data from query results, one record at a time.
 * RestoreDescriptionOnBOM and RestoreDescriptionOnBOMUI read Code and ItemName pairs from the same
 * system query. For each pair they load the bill of materials by its code, copy the item name into
 * U_Description and save it. The first method collects per-record failures into a Result for the
 * caller, while the second reports them through the status bar and the error handler.
 * RestoreAllBoms first recalculates and saves the boms that need rescheduling, then runs the
 * synchronizer over each unsynchronized bom, showing progress and registering failures.
 */
using System;
using System.Linq;
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Documents._Bill_Of_Materials_.BillOfMaterials.Synchronization
{
    internal class BillOfMaterialsRestore
    {
        [Log("detailed")]
        internal static CylaLia.Core.Exceptions.Result RestoreDescriptionOnBOM(string Token)
        {
            try
            {
                // Collects one Error per record that failed to load or save, so a single bad
                // record does not stop the rest.
                CylaLia.Core.Exceptions.Result result = new CylaLia.Core.Exceptions.Result();
                // The using block disposes the recordset once every row has been visited.
                using (CTRecordset rs = Queries.Query.SystemQueries.UpdateItemDescOnBOMAll(Token))
                {
                    while (!rs.EoF)
                    {
                        dynamic boCode = rs.Fields.Item("Code").Value;
                        dynamic boItemName = rs.Fields.Item("ItemName").Value;
                        try
                        {
                            IBillOfMaterial bom = UdoFactoryClass.CreateDocument(Token, ObjectTypes.BillOfMaterial);
                            bom.GetByKey(boCode);
                            bom.U_Description = boItemName;
                            bom.Update();
                        }
                        catch (Exception ex)
                        {
                            // The message carries the failing code and the exception text, and the
                            // loop then continues with the next row.
                            result.Add(new CylaLia.Core.Exceptions.Error(CylaLia.Core.Translations.Translation.GetTranslatedMessage("UpdateBOMDescriptionFailed", boCode, ex.Message)));
                        }
                        // The recordset advances outside the inner try, so a failed record is
                        // still skipped past; without this step the loop would repeat the same
                        // row.
                        rs.MoveNext();
                    }
                }
                // Holds no errors when every update succeeded or the query returned no rows.
                return result;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        [Log("detailed")]
        internal static void RestoreDescriptionOnBOMUI(string Token)
        {
            try
            {
                using (CTRecordset rs = Queries.Query.SystemQueries.UpdateItemDescOnBOMAll(Token))
                {
                    CylaLia.Core.UI.Tools.StatusBarTools.DisplayMessage("CT_PF_RestorewBillOfMaterialsNoDataToRestore");
                    // With no rows the method returns before any update and before the completion
                    // message.
                    if (rs.RecordCount == 0)
                        return;
                    CylaLia.Core.UI.Tools.StatusBarTools.DisplayMessage("CT_PF_RestorewBillOfMaterials", rs.RecordCount);
                    while (!rs.EoF)
                    {
                        dynamic boCode = rs.Fields.Item("Code").Value;
                        dynamic boItemName = rs.Fields.Item("ItemName").Value;
                        try
                        {
                            IBillOfMaterial bom = UdoFactoryClass.CreateDocument(string.Empty, ObjectTypes.BillOfMaterial);
                            ((UDOBean)bom).GetByKey(boCode);
                            bom.U_Description = boItemName;
                            bom.Update();
                        }
                        catch (Exception ex)
                        {
                            CylaLia.Core.Exceptions.ExceptionHandler.RegisterErrorAndDisplay(CylaLia.Core.Translations.Translation.GetTranslatedMessage("UpdateBOMDescriptionFailed", boCode, ex.Message), true, ex);
                        }
                        // The recordset advances outside the try, so a failing record does not
                        // stall the loop.
                        rs.MoveNext();
                    }
                    CylaLia.Core.UI.Tools.StatusBarTools.DisplayMessage("CT_PF_RestoreBillOfMaterialsDescriptionsCompleted");
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        [Log("detailed")]
        internal static void RestoreAllBoms(string Token)
        {
            try
            {
                var unsynced = Queries.Query.TechnologyQueries.GetUnsynchronizedBOM(Token);
                var toReschedule = Queries.Query.TechnologyQueries.GetBomsToReschedule(Token);
                // Returns early only when both lists are empty; either list alone is enough to
                // continue.
                if (!unsynced.Any() && !toReschedule.Any())
                {
                    CylaLia.Core.UI.Tools.StatusBarTools.DisplayMessage("CT_PF_RestorewBillOfMaterialsNoDataToRestore");
                    return;
                }
                // The progress total counts only the unsynchronized list. For example, 3
                // unsynchronized and 5 to reschedule give the messages 1 of 3 through 3 of 3.
                var boms = unsynced.Count;
                int i = 0;
                
                // Rescheduled boms are recalculated and saved before any synchronization starts.
                foreach (var bom in toReschedule)
                {
                    try
                    {
                        IBillOfMaterial billOfMaterial = UdoFactoryClass.CreateDocument(Token, ObjectTypes.BillOfMaterial);
                        billOfMaterial.GetByKey(bom);
                        (billOfMaterial as Documents.BillOfMaterials.BillOfMaterial).FieldDictionary["U_BatchSize"].IsValueChanged = true;

                        if (billOfMaterial.RecalcRequired())
                            billOfMaterial.RecalcFormulasNew();

                        // A nonzero result from Update counts as a failure, and the error text
                        // comes from the company connection's last error description.
                        if (billOfMaterial.Update() != 0)
                            CylaLia.Core.UI.Tools.StatusBarTools.DisplayMessage("CT_PF_CannotUpdateBOM", bom, CylaLia.Core.Connection.ConnectionHolder.Company.GetLastErrorDescription());
                    }
                    catch (Exception ex)
                    {
                        CylaLia.Core.UI.Tools.StatusBarTools.DisplayMessage("CT_PF_CannotUpdateBOM", bom, ex.Message);
                    }
                }
                foreach (var bom in unsynced)
                {
                    // The counter is incremented before the try, so the progress numbers still
                    // advance when a bom fails.
                    i++;
                    try
                    {
                        CylaLia.Core.UI.Tools.StatusBarTools.DisplayMessage("CT_PF_RestoreAllBOMsIteration", i, boms, bom);
                        // A nonzero return means the synchronization failed, and the reason comes
                        // back through errorMessage.
                        if (Documents.BillOfMaterials.Synchronization.BillOfMaterialsSynchronizer.Synchronize(Token, bom, out string errorMessage) != 0)
                        {
                            CylaLia.Core.UI.Tools.StatusBarTools.DisplayMessage("CT_PF_RestoreAllBOMsFail", bom, errorMessage);
                            // The failure is both shown on the status bar and registered, and the
                            // loop then moves on.
                            CylaLia.Core.Exceptions.ExceptionHandler.RegisterError(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_RestoreAllBOMsFail", bom, errorMessage), true);
                        }
                    }
                    catch (Exception ex)
                    {
                        CylaLia.Core.Exceptions.ExceptionHandler.RegisterErrorAndDisplay(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_RestoreAllBOMsFail", bom, ex.Message), true, ex);
                    }
                }
                // Shown after both loops end, whether or not any bom failed.
                CylaLia.Core.UI.Tools.StatusBarTools.DisplayMessage("CT_PF_RestoreAllBOMsNoDataCompleted");
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
