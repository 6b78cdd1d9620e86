/*
 * Once an item details record has been updated or deleted successfully, pushes the item's changes
 * to dependent data. It recalculates item costing, but only when the named event-bus job is
 * disabled. It then refreshes item properties in QC test protocols, the MRP-default bill of
 * materials and the item revision table. AfterUpdate also runs the inventory-line query update
 * when IsUpdateBySQLProcedure is set. UpdateBOM depends on the isDefaultMRPChanged flag and the
 * Revisions collection.
 */
using System;
using System.Linq;
using CylaLia.Core.AppEngine.Jobs;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.DynamicCosting.Synchronization;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.QualityControl;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetails : UDOBean, IItemDetails
    {
        public override void AfterUpdate(bool sucess)
        {
            {


                try
                {
                    // On a failed save nothing is propagated, so dependent data keeps matching
                    // what is stored.
                    if (sucess)
                    {
                        Synchronize();
                        if (IsUpdateBySQLProcedure)
                        {
                            UpdateInventoryLinesByQuery();
                            // Clearing the flag after the query update means a later update
                            // repeats it only if the flag is set again.
                            IsUpdateBySQLProcedure = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw;
                }
                finally { }
            }
        }

        public override void AfterDelete(bool success)
        {
            {
               


                try
                {
                    if (success)
                    {
                        // Deletion uses the same synchronization path as update, keyed on the
                        // current U_ItemCode.
                        Synchronize();
                    }
                }
                catch (Exception ex)
                {
                    throw;
                }
                finally { }
            }
        }

        private void Synchronize()
        {
            // An empty or null item code skips every synchronization step, because each one is
            // keyed on the item code.
            if (!string.IsNullOrEmpty(U_ItemCode))
            {
                // The costing synchronizer runs here only when RestoreItemCostingEventBusJob is
                // disabled.
                AEJobManager.ExecuteIfJobIsDisabled(Token, "ProcessForce", "RestoreItemCostingEventBusJob", () =>
                {
                    var itemCostingDbSyncronizer = new ItemCostingDbSynchronizer(Token, U_ItemCode);
                    itemCostingDbSyncronizer.Execute();
                }, true);

                QualityControlTools.UpdateItemProperiesInQCTestProtocols(Token, U_ItemCode);
                UpdateBOM();
                this.UpdateItemRevisionObjectTable();
            }
        }

        private bool ConvertEnumToBool(YesNoType type)
        {
            // Only Yes maps to true; every other YesNoType value maps to false.
            return type == YesNoType.Yes;
        }

        private void UpdateBOM()
        {
            if (isDefaultMRPChanged)
            {
                try
                {
                    QueryManager queryManager = new QueryManager();
                    queryManager.SimpleTableName = "@CT_PF_OBOM";
                    queryManager.SetSimpleResultFields("Code");
                    queryManager.SetSimpleWhereFields("U_ItemCode", "U_Revision");
                    // If several revisions are marked as MRP default, the first one in Revisions
                    // is used.
                    var revision = Revisions.Where(r => r.U_IsMrpDefault == YesNoType.Yes).FirstOrDefault();
                    if (revision != null && !String.IsNullOrEmpty(revision.U_Code))
                    {

                        using (var r = queryManager.ExecuteSimpleParameters(Token, this.U_ItemCode, revision.U_Code))
                        {

                            // Only a single matching BOM header is synchronized; zero or several
                            // matches leave every BOM untouched without an error.
                            if (r.RecordCount == 1)
                            {
                                var key = r.Fields.Item("Code").Value;
                                if (!string.IsNullOrEmpty(key))
                                {
                                    {
                                        // The inner handler reports a synchronization failure with
                                        // the BOM key in a translated message, so the outer
                                        // handler only sees query failures.
                                        try
                                        {
                                            IBillOfMaterial bom = (IBillOfMaterial)UdoFactoryClass.CreateDocument(Token, ObjectTypes.BillOfMaterial);
                                            bom.GetByKey(key);
                                            bom.SynchronizeSAPBOM(Token, false);
                                        }
                                        catch (Exception ex)
                                        {
                                            ExceptionHandler.RegisterErrorAndDisplay(
                                                Translation.GetTranslatedMessage("UpdateBOMDescriptionFailed",
                                                    key, ex.Message), true, ex);
                                        }
                                    }
                                }
                                
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.RegisterErrorAndDisplay(ex.Message, true, ex);
                }
            }
        }
    }
}
