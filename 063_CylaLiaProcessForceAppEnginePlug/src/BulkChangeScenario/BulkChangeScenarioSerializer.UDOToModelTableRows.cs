/*
 * Copies a bulk change scenario UDO into its model object by walking each child table in turn and
 * turning every filled row into a new model row. The method runs ten blocks of the same shape.
 * Each block filters rows with IsRowFilled, builds the matching model row type, appends it to the
 * model collection, assigns the fixed U_ fields one by one, and then hands the pair to
 * UDFsToModel. The first six sources hang straight off udo.S. The last four come from
 * udo.S.ManufacturingProceduresBulkChange and land in flat collections on the model.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BulkChangeScenario
{
    using System.Linq;

    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Documents.BulkChangeScenario;

    public partial class BulkChangeScenarioSerializer : ProcessForceUdoBeanSerializer<BulkChangeScenario, IBulkChangeScenario>
    {
        /// <summary>
        /// Fills only the row collections of model, in a fixed order: filter items, filter
        /// properties, filter routings, filter operations, filter resources, BOMs, then items,
        /// routings, operations and resources. Rows are appended with Add and nothing is cleared
        /// first, so anything a collection already holds stays in front of the new rows. An empty
        /// source table leaves its model collection unchanged.
        /// </summary>
        protected override void UDOToModelTableRows(IBulkChangeScenario udo, BulkChangeScenario model)
        {
            // Each row is cast to IAdvancedUDOChildBean so IsRowFilled can be called, and rows
            // that report false are dropped. With five UDO rows whose last one is blank, four
            // model rows come out. ToList is needed because ForEach is a List<T> method, not a
            // LINQ operator.
            udo.S.FilterItems.Where(udoFilterItems => (udoFilterItems as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoFilterItems =>
            {
                var modelFilterItems = new BulkChangeScenarioFilterItems();
                // The new row is added to the collection first and its fields are assigned
                // afterwards, on the same object reference the collection holds.
                model.FilterItems.Add(modelFilterItems);
                modelFilterItems.U_ItemCode = udoFilterItems.U_ItemCode;
                modelFilterItems.U_FilterType = udoFilterItems.U_FilterType;
                modelFilterItems.U_FilterOwnBOMs = udoFilterItems.U_FilterOwnBOMs;
                modelFilterItems.U_FilterGlobal = udoFilterItems.U_FilterGlobal;
                modelFilterItems.U_FilterPRP = udoFilterItems.U_FilterPRP;
                modelFilterItems.U_FilterBOM = udoFilterItems.U_FilterBOM;
                modelFilterItems.U_BCBOMCode = udoFilterItems.U_BCBOMCode;
                modelFilterItems.U_BCBOMItemCode = udoFilterItems.U_BCBOMItemCode;
                modelFilterItems.U_BCBOMRevision = udoFilterItems.U_BCBOMRevision;
                modelFilterItems.U_IsSelected = udoFilterItems.U_IsSelected;
                // The UDO's own line number is kept rather than the position in the filtered list.
                // If a UDO with line numbers 1, 2, 3 and 4 has row 3 unfilled, the model rows
                // carry 1, 2 and 4.
                modelFilterItems.U_LineNum = udoFilterItems.U_LineNum;

                // Runs after the fixed fields and receives the same UDO row and model row pair, so
                // whatever it copies ends up on the row just built.
                UDFsToModel(udoFilterItems, modelFilterItems);
            });

            // Same pattern for filter properties: only the property type, the property, the
            // selection flag and the line number are copied by name.
            udo.S.FilterProperties.Where(udoFilterProperties => (udoFilterProperties as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoFilterProperties =>
            {
                var modelFilterProperties = new BulkChangeScenarioFilterProperties();
                model.FilterProperties.Add(modelFilterProperties);
                modelFilterProperties.U_PropertyType = udoFilterProperties.U_PropertyType; ;
                modelFilterProperties.U_Property = udoFilterProperties.U_Property;
                modelFilterProperties.U_IsSelected = udoFilterProperties.U_IsSelected;
                modelFilterProperties.U_LineNum = udoFilterProperties.U_LineNum;

                // The same pass over the remaining fields as for filter items, here on the
                // property row.
                UDFsToModel(udoFilterProperties, modelFilterProperties);
            });

            // Filter routings are mapped into BulkChangeScenarioFilterProdProcRoutings, carrying
            // only the selection flag, the routing and the line number.
            udo.S.FilterRoutings.Where(udoFilterRoutings => (udoFilterRoutings as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoFilterRoutings =>
            {
                var modelFilterRoutings = new BulkChangeScenarioFilterProdProcRoutings();
                model.FilterRoutings.Add(modelFilterRoutings);
                modelFilterRoutings.U_IsSelected = udoFilterRoutings.U_IsSelected;
                modelFilterRoutings.U_Routing = udoFilterRoutings.U_Routing;
                modelFilterRoutings.U_LineNum = udoFilterRoutings.U_LineNum;

                UDFsToModel(udoFilterRoutings, modelFilterRoutings);
            });

            // Filter operations follow the routing pattern exactly, with U_Operation as the single
            // payload field.
            udo.S.FilterOperations.Where(udoFilterOperations => (udoFilterOperations as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoFilterOperations =>
            {
                var modelFilterOperations = new BulkChangeScenarioFilterProdProcOperations();
                model.FilterOperations.Add(modelFilterOperations);
                modelFilterOperations.U_Operation = udoFilterOperations.U_Operation;
                modelFilterOperations.U_IsSelected = udoFilterOperations.U_IsSelected;
                modelFilterOperations.U_LineNum = udoFilterOperations.U_LineNum;

                UDFsToModel(udoFilterOperations, modelFilterOperations);
            });

            // Filter resources mirror the operation block, with U_Resource as the payload.
            udo.S.FilterResources.Where(udoFilterResources => (udoFilterResources as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoFilterResources =>
            {
                var modelFilterResources = new BulkChangeScenarioFilterProdProcResources();
                model.FilterResources.Add(modelFilterResources);
                modelFilterResources.U_Resource = udoFilterResources.U_Resource;
                modelFilterResources.U_IsSelected = udoFilterResources.U_IsSelected;
                modelFilterResources.U_LineNum = udoFilterResources.U_LineNum;

                UDFsToModel(udoFilterResources, modelFilterResources);
            });

            // BOM rows are the first block without a U_LineNum assignment. Each BOM row is tied to
            // its source by U_BCBaseLineNum and by the BOM code, item and revision triple instead.
            udo.S.BOMs.Where(udoBOMs => (udoBOMs as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoBOMs =>
            {
                var modelBOMs = new BulkChangeBOMs();
                model.BOMs.Add(modelBOMs);
                modelBOMs.U_BCBaseLineNum = udoBOMs.U_BCBaseLineNum;
                modelBOMs.U_BCBOMCode = udoBOMs.U_BCBOMCode;
                modelBOMs.U_BCBOMItemCode = udoBOMs.U_BCBOMItemCode;
                modelBOMs.U_BCBOMRevision = udoBOMs.U_BCBOMRevision;
                // The U_BCNew* fields hold the replacement BOM target, next to the U_BCBOM* fields
                // of the current BOM above.
                modelBOMs.U_BCNewBomCode = udoBOMs.U_BCNewBomCode;
                modelBOMs.U_BCNewBomItemCode = udoBOMs.U_BCNewBomItemCode;
                modelBOMs.U_BCNewBomItemRevision = udoBOMs.U_BCNewBomItemRevision;
                // U_BCChangedFields, U_BCSelected, U_BCIsNew and U_BCToDelete are the per-row
                // change state. The items, routings, operations and resources blocks below copy
                // the same four fields.
                modelBOMs.U_BCChangedFields = udoBOMs.U_BCChangedFields;
                modelBOMs.U_BCSelected = udoBOMs.U_BCSelected;
                modelBOMs.U_BCIsNew = udoBOMs.U_BCIsNew;
                modelBOMs.U_BCToDelete = udoBOMs.U_BCToDelete;

                UDFsToModel(udoBOMs, modelBOMs);
            });

            // The source is nested under ManufacturingProceduresBulkChange, while the target is
            // the flat model.Items collection. From here on the model does not mirror the UDO's
            // nesting.
            udo.S.ManufacturingProceduresBulkChange.Items.Where(udoItems => (udoItems as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoItems =>
            {
                var modelItems = new BulkChangeItems();
                model.Items.Add(modelItems);
                // Item rows start with the current item and revision, followed by the same U_BC*
                // block that the BOM rows carry.
                modelItems.U_ItemCode = udoItems.U_ItemCode;
                modelItems.U_Revision = udoItems.U_Revision;       
                modelItems.U_BCComponentType = udoItems.U_BCComponentType;
                modelItems.U_BCBaseLineNum = udoItems.U_BCBaseLineNum;
                modelItems.U_BCBOMCode = udoItems.U_BCBOMCode;
                modelItems.U_BCBOMItemCode = udoItems.U_BCBOMItemCode;
                modelItems.U_BCBOMRevision = udoItems.U_BCBOMRevision;
                modelItems.U_BCNewItemCode = udoItems.U_BCNewItemCode;
                modelItems.U_BCNewRevision = udoItems.U_BCNewRevision;
                modelItems.U_BCChangedFields = udoItems.U_BCChangedFields;
                modelItems.U_BCSelected = udoItems.U_BCSelected;
                modelItems.U_BCIsNew = udoItems.U_BCIsNew;
                modelItems.U_BCToDelete = udoItems.U_BCToDelete;

                //extended
                modelItems.U_Sequence = udoItems.U_Sequence;
                // The fields from here to U_Yield are copied as they are, with no conversion or
                // recomputation. For example, U_Result, U_BatchResult and U_Formula arrive exactly
                // as the UDO holds them and are not derived from U_Quantity or U_Factor here.
                modelItems.U_Description = udoItems.U_Description;
                modelItems.U_Factor = udoItems.U_Factor;
                modelItems.U_FactorDescription = udoItems.U_FactorDescription;
                modelItems.U_Quantity = udoItems.U_Quantity;
                modelItems.U_Result = udoItems.U_Result;
                modelItems.U_BatchResult = udoItems.U_BatchResult;
                modelItems.U_Formula = udoItems.U_Formula;
                modelItems.U_InventoryUoM = udoItems.U_InventoryUoM;
                modelItems.U_ScrapPercentage = udoItems.U_ScrapPercentage;
                modelItems.U_IssueType = udoItems.U_IssueType;
                modelItems.U_Remarks = udoItems.U_Remarks;
                modelItems.U_WhsCode = udoItems.U_WhsCode;
                modelItems.U_Price = udoItems.U_Price;
                modelItems.U_PriceList = udoItems.U_PriceList;
                modelItems.U_Currency = udoItems.U_Currency;
                modelItems.U_OccrCode = udoItems.U_OccrCode;
                modelItems.U_OcrCode = udoItems.U_OcrCode;
                modelItems.U_OcrCode2 = udoItems.U_OcrCode2;
                modelItems.U_OcrCode3 = udoItems.U_OcrCode3;
                modelItems.U_OcrCode4 = udoItems.U_OcrCode4;
                modelItems.U_OcrCode5 = udoItems.U_OcrCode5;
                modelItems.U_Project = udoItems.U_Project;
                modelItems.U_SubRecepitItem = udoItems.U_SubRecepitItem;
                modelItems.U_Yield = udoItems.U_Yield;

                // In these four nested blocks U_LineNum is assigned after the extended fields. As
                // a plain assignment its position among the others does not change the result.
                modelItems.U_LineNum = udoItems.U_LineNum;

                UDFsToModel(udoItems, modelItems);
            });

            // Routing rows use the same U_BC* layout, with U_BCNewRtgCode as the replacement
            // target.
            udo.S.ManufacturingProceduresBulkChange.Routings.Where(udoRoutings => (udoRoutings as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoRoutings =>
            {
                var modelRoutings = new BulkChangeRoutings();
                model.Routings.Add(modelRoutings);
                modelRoutings.U_BCBaseLineNum = udoRoutings.U_BCBaseLineNum;
                modelRoutings.U_BCBOMCode = udoRoutings.U_BCBOMCode;
                modelRoutings.U_BCBOMItemCode = udoRoutings.U_BCBOMItemCode;
                modelRoutings.U_BCBOMRevision = udoRoutings.U_BCBOMRevision;
                modelRoutings.U_BCNewRtgCode = udoRoutings.U_BCNewRtgCode;
                modelRoutings.U_BCChangedFields = udoRoutings.U_BCChangedFields;
                modelRoutings.U_BCSelected = udoRoutings.U_BCSelected;
                modelRoutings.U_BCIsNew = udoRoutings.U_BCIsNew;
                modelRoutings.U_BCToDelete = udoRoutings.U_BCToDelete;

                //extended
                modelRoutings.U_RtgCode = udoRoutings.U_RtgCode;
                // U_ValidF and U_ValidT are copied as a pair without any check that one comes
                // before the other.
                modelRoutings.U_IsDefault = udoRoutings.U_IsDefault;
                modelRoutings.U_IsRollUpDefault = udoRoutings.U_IsRollUpDefault;
                modelRoutings.U_NextRtgOprCode = udoRoutings.U_NextRtgOprCode;
                modelRoutings.U_TechInstructions = udoRoutings.U_TechInstructions;
                modelRoutings.U_ValidF = udoRoutings.U_ValidF;
                modelRoutings.U_ValidT = udoRoutings.U_ValidT;
                modelRoutings.U_Remarks = udoRoutings.U_Remarks;

                modelRoutings.U_LineNum = udoRoutings.U_LineNum;

                UDFsToModel(udoRoutings, modelRoutings);
            });

            // Operation rows follow the routing layout, with U_BCNewOprCode as the replacement
            // target.
            udo.S.ManufacturingProceduresBulkChange.Operations.Where(udoOperations => (udoOperations as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoOperations =>
            {
                var modelOperations = new BulkChangeOperations();
                model.Operations.Add(modelOperations);
                modelOperations.U_BCBaseLineNum = udoOperations.U_BCBaseLineNum;
                modelOperations.U_BCBOMCode = udoOperations.U_BCBOMCode;
                modelOperations.U_BCBOMItemCode = udoOperations.U_BCBOMItemCode;
                modelOperations.U_BCBOMRevision = udoOperations.U_BCBOMRevision;
                modelOperations.U_BCNewOprCode = udoOperations.U_BCNewOprCode;
                modelOperations.U_BCChangedFields = udoOperations.U_BCChangedFields;
                modelOperations.U_BCSelected = udoOperations.U_BCSelected;
                modelOperations.U_BCIsNew = udoOperations.U_BCIsNew;
                modelOperations.U_BCToDelete = udoOperations.U_BCToDelete;

                //extended
                modelOperations.U_RtgCode = udoOperations.U_RtgCode;
                modelOperations.U_RtgOprCode = udoOperations.U_RtgOprCode;
                modelOperations.U_OprCode = udoOperations.U_OprCode;
                modelOperations.U_OprSequence = udoOperations.U_OprSequence;
                modelOperations.U_OprOverlayId = udoOperations.U_OprOverlayId;
                modelOperations.U_OprOverlayCode = udoOperations.U_OprOverlayCode;
                modelOperations.U_OprOverlayQty = udoOperations.U_OprOverlayQty;
                modelOperations.U_Remarks = udoOperations.U_Remarks;
                modelOperations.U_IgnoreYield = udoOperations.U_IgnoreYield;
                modelOperations.U_HasRelations = udoOperations.U_HasRelations;
                modelOperations.U_TestProtocolNo = udoOperations.U_TestProtocolNo;
                modelOperations.U_QCActive = udoOperations.U_QCActive;
                modelOperations.U_ForceExecOrder = udoOperations.U_ForceExecOrder;
                modelOperations.U_RelationType = udoOperations.U_RelationType;

                modelOperations.U_LineNum = udoOperations.U_LineNum;

                UDFsToModel(udoOperations, modelOperations);
            });

            // Resource rows have the widest mapping. The U_BC* state is followed by the routing,
            // operation and resource keys, and then timing, rate and total fields.
            udo.S.ManufacturingProceduresBulkChange.Resources.Where(udoResources => (udoResources as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoResources =>
            {
                var modelResources = new BulkChangeResources();
                model.Resources.Add(modelResources);
                // U_RscCode is copied ahead of the U_BC* block, unlike the other nested tables,
                // where the current code sits among the extended fields. The order has no effect
                // on the result.
                modelResources.U_RscCode = udoResources.U_RscCode;
                modelResources.U_BCBaseLineNum = udoResources.U_BCBaseLineNum;
                modelResources.U_BCBOMCode = udoResources.U_BCBOMCode;
                modelResources.U_BCBOMItemCode = udoResources.U_BCBOMItemCode;
                modelResources.U_BCBOMRevision = udoResources.U_BCBOMRevision;
                modelResources.U_BCNewRscCode = udoResources.U_BCNewRscCode;
                modelResources.U_BCChangedFields = udoResources.U_BCChangedFields;
                modelResources.U_BCSelected = udoResources.U_BCSelected;
                modelResources.U_BCIsNew = udoResources.U_BCIsNew;
                modelResources.U_BCToDelete = udoResources.U_BCToDelete;

                //extended
                modelResources.U_RtgCode = udoResources.U_RtgCode;
                modelResources.U_RtgOprCode = udoResources.U_RtgOprCode;
                modelResources.U_OprCode = udoResources.U_OprCode;
                modelResources.U_RtgOprRscCode = udoResources.U_RtgOprRscCode;
                modelResources.U_RscType = udoResources.U_RscType;
                modelResources.U_IsDefault = udoResources.U_IsDefault;
                modelResources.U_MachineCode = udoResources.U_MachineCode;
                modelResources.U_QueueTime = udoResources.U_QueueTime;
                modelResources.U_SetupTime = udoResources.U_SetupTime;
                modelResources.U_RunTime = udoResources.U_RunTime;
                modelResources.U_StockTime = udoResources.U_StockTime;
                modelResources.U_RunRate = udoResources.U_RunRate;
                modelResources.U_StockRate = udoResources.U_StockRate;
                modelResources.U_SetupRate = udoResources.U_SetupRate;
                modelResources.U_QueueRate = udoResources.U_QueueRate;
                modelResources.U_Remarks = udoResources.U_Remarks;
                modelResources.U_HasCycles = udoResources.U_HasCycles;
                modelResources.U_CycleCap = udoResources.U_CycleCap;
                modelResources.U_NrOfResources = udoResources.U_NrOfResources;
                modelResources.U_IssueType = udoResources.U_IssueType;
                modelResources.U_Project = udoResources.U_Project;
                modelResources.U_OcrCode = udoResources.U_OcrCode;
                modelResources.U_OcrCode2 = udoResources.U_OcrCode2;
                modelResources.U_OcrCode3 = udoResources.U_OcrCode3;
                modelResources.U_OcrCode4 = udoResources.U_OcrCode4;
                modelResources.U_OcrCode5 = udoResources.U_OcrCode5;
                modelResources.U_QueueTotal = udoResources.U_QueueTotal;
                modelResources.U_SetupTotal = udoResources.U_SetupTotal;
                modelResources.U_RunTotal = udoResources.U_RunTotal;
                modelResources.U_StockTotal = udoResources.U_StockTotal;

                // As in the other nested blocks, the UDO line number is kept, so unfilled rows
                // leave gaps instead of renumbering.
                modelResources.U_LineNum = udoResources.U_LineNum;

                // The last of the ten row copies. Once it returns, every filled child row of every
                // table has a model counterpart.
                UDFsToModel(udoResources, modelResources);
            });
        }
    }
}
