/*
 * Copies the child collections of a BulkChangeScenario model onto an IBulkChangeScenario UDO so
 * the UDO matches the model line for line. Ten child tables are handled in a fixed order: five
 * filter tables (items, properties, routings, operations, resources), then BOMs, Items, Routings,
 * Operations and Resources. Each table is cleared, then gets one row per model entry through the
 * same cursor routine: move to the last line, append a line only if that one is already filled,
 * then write the fields. A typed field is written only when the model value is non-null, and
 * UDFsToUdo then copies the row's user-defined fields. Header fields are not touched here; only
 * the child tables are rebuilt.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BulkChangeScenario;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BulkChangeScenario
{
    public partial class BulkChangeScenarioSerializer : ProcessForceUdoBeanSerializer<Models.Models.BulkChangeScenario.BulkChangeScenario, IBulkChangeScenario>
    {
        /// <summary>
        /// Fills the child tables of the given UDO from the serializer's Object model and returns
        /// the same udo instance it was given, not a copy. Callers can use the returned reference
        /// or the argument interchangeably. Each table is rebuilt on its own, so a table whose
        /// model collection is empty ends up cleared and gets no rows written.
        /// </summary>
        protected override IBulkChangeScenario UdoUpdate(IBulkChangeScenario udo)
        {
            // Clearing first means the rows written below replace what the UDO held before instead
            // of adding to it. Without this, updating a scenario twice would leave the first
            // update's rows followed by duplicates from the second.
            udo.FilterItems.Clear();
            // Each pass turns one model filter-item entry into one UDO line. The order of the
            // model collection becomes the row order in the UDO.
            foreach (var filterItems in Object.BulkChangeScenarioFilterItems)
            {
                ((IUDOChildBean)udo.FilterItems).SetCurrentLine(((IUDOChildBean)udo.FilterItems).Count - 1);
                // The cursor is first placed on the last line; a new line is added only when that
                // line already holds data, so an unfilled last line is written in place instead of
                // being left blank ahead of the data. If the table starts with a single unfilled
                // line, three model entries give three lines: the first fills it in place and the
                // next two each trigger Add and a move to the new last line. The child table must
                // implement IAdvancedUDOChildBean, because the result of the as-cast is used
                // directly.
                if ((udo.FilterItems as IAdvancedUDOChildBean).IsRowFilled())
                {
                    ((IUDOChildBean)udo.FilterItems).Add();
                    ((IUDOChildBean)udo.FilterItems).SetCurrentLine(((IUDOChildBean)udo.FilterItems).Count - 1);
                }
                ((IUDOChildBean)udo.FilterItems)["U_LineNum"] = filterItems.U_LineNum;
                // U_LineNum has just been written through the string indexer without a null check.
                // The typed fields from here on are copied only when the model has a value, so a
                // null leaves the new line's default in place rather than clearing it.
                if (filterItems.U_ItemCode != null)
                {
                    udo.FilterItems.U_ItemCode = filterItems.U_ItemCode;
                }

                if (filterItems.U_ComponentType != null)
                {
                    // The model holds a nullable value, which .Value unwraps. The null check above
                    // keeps that call from throwing InvalidOperationException.
                    udo.FilterItems.U_ComponentType = filterItems.U_ComponentType.Value;
                }

                // Copies the entry's user-defined fields onto the current line. It has to come
                // after the cursor is positioned and the typed fields are set so that every value
                // lands on the same row. The same call with the same true flag ends every loop in
                // this method.
                UDFsToUdo(udo.FilterItems, filterItems, true);
            }

            // The filter-properties table gets the same clear-then-append treatment as filter
            // items, so any old property rows are dropped before the model's rows are written.
            udo.FilterProperties.Clear();
            foreach (var filterProperties in Object.BulkChangeScenarioFilterProperties)
            {
                ((IUDOChildBean)udo.FilterProperties).SetCurrentLine(((IUDOChildBean)udo.FilterProperties).Count - 1);
                // This is the same reuse-or-append check as in the filter-items loop. An unfilled
                // last line takes the entry's values; a filled one causes a new line to be added
                // first.
                if ((udo.FilterProperties as IAdvancedUDOChildBean).IsRowFilled())
                {
                    ((IUDOChildBean)udo.FilterProperties).Add();
                    ((IUDOChildBean)udo.FilterProperties).SetCurrentLine(((IUDOChildBean)udo.FilterProperties).Count - 1);
                }
                ((IUDOChildBean)udo.FilterProperties)["U_LineNum"] = filterProperties.U_LineNum;
                if (filterProperties.U_PropertyCode != null)
                {
                    udo.FilterProperties.U_PropertyCode = filterProperties.U_PropertyCode;
                }

                if (filterProperties.U_Selected != null)
                {
                    udo.FilterProperties.U_Selected = filterProperties.U_Selected.Value;
                }

                // User-defined fields are copied after U_PropertyCode and U_Selected so they go to
                // the line just written.
                UDFsToUdo(udo.FilterProperties, filterProperties, true);
            }

            // Filter routings carry only U_LineNum and U_RtgCode besides user-defined fields, so
            // each line here is small.
            udo.FilterRoutings.Clear();
            foreach (var filterRoutings in Object.BulkChangeScenarioFilterProdProcRoutings)
            {
                ((IUDOChildBean)udo.FilterRoutings).SetCurrentLine(((IUDOChildBean)udo.FilterRoutings).Count - 1);
                if ((udo.FilterRoutings as IAdvancedUDOChildBean).IsRowFilled())
                {
                    ((IUDOChildBean)udo.FilterRoutings).Add();
                    ((IUDOChildBean)udo.FilterRoutings).SetCurrentLine(((IUDOChildBean)udo.FilterRoutings).Count - 1);
                }
                ((IUDOChildBean)udo.FilterRoutings)["U_LineNum"] = filterRoutings.U_LineNum;
                // A null routing code leaves the line with only its line number and user-defined
                // fields set.
                if (filterRoutings.U_RtgCode != null)
                {
                    udo.FilterRoutings.U_RtgCode = filterRoutings.U_RtgCode;
                }

                UDFsToUdo(udo.FilterRoutings, filterRoutings, true);
            }

            // Filter operations follow the same pattern, with U_OprCode as their only typed field
            // besides the line number.
            udo.FilterOperations.Clear();
            foreach (var filterOperations in Object.BulkChangeScenarioFilterProdProcOperations)
            {
                ((IUDOChildBean)udo.FilterOperations).SetCurrentLine(((IUDOChildBean)udo.FilterOperations).Count - 1);
                if ((udo.FilterOperations as IAdvancedUDOChildBean).IsRowFilled())
                {
                    ((IUDOChildBean)udo.FilterOperations).Add();
                    ((IUDOChildBean)udo.FilterOperations).SetCurrentLine(((IUDOChildBean)udo.FilterOperations).Count - 1);
                }
                ((IUDOChildBean)udo.FilterOperations)["U_LineNum"] = filterOperations.U_LineNum;
                if (filterOperations.U_OprCode != null)
                {
                    udo.FilterOperations.U_OprCode = filterOperations.U_OprCode;
                }

                UDFsToUdo(udo.FilterOperations, filterOperations, true);
            }

            // Filter resources are the last of the five filter tables, with U_RscCode as their
            // only typed field besides the line number.
            udo.FilterResources.Clear();
            foreach (var filterResources in Object.BulkChangeScenarioFilterProdProcResources)
            {
                ((IUDOChildBean)udo.FilterResources).SetCurrentLine(((IUDOChildBean)udo.FilterResources).Count - 1);
                if ((udo.FilterResources as IAdvancedUDOChildBean).IsRowFilled())
                {
                    ((IUDOChildBean)udo.FilterResources).Add();
                    ((IUDOChildBean)udo.FilterResources).SetCurrentLine(((IUDOChildBean)udo.FilterResources).Count - 1);
                }
                ((IUDOChildBean)udo.FilterResources)["U_LineNum"] = filterResources.U_LineNum;
                if (filterResources.U_RscCode != null)
                {
                    udo.FilterResources.U_RscCode = filterResources.U_RscCode;
                }

                UDFsToUdo(udo.FilterResources, filterResources, true);
            }

            // The BOM table is rebuilt from Object.BulkChangeBOMs. Like the filter tables, it gets
            // an unconditional U_LineNum through the indexer.
            udo.BOMs.Clear();
            // The collection is read once into a local and then iterated. The same form is used
            // for Items, Routings, Operations and Resources.
            var bulkChangeBOMs = Object.BulkChangeBOMs;
            foreach (var bulkChangeBOM in bulkChangeBOMs)
            {
                ((IUDOChildBean)udo.BOMs).SetCurrentLine(((IUDOChildBean)udo.BOMs).Count - 1);
                // This is the same reuse-or-append step, so the number of BOM lines equals the
                // number of model BOM entries.
                if ((udo.BOMs as IAdvancedUDOChildBean).IsRowFilled())
                {
                    ((IUDOChildBean)udo.BOMs).Add();
                    ((IUDOChildBean)udo.BOMs).SetCurrentLine(((IUDOChildBean)udo.BOMs).Count - 1);
                }
                ((IUDOChildBean)udo.BOMs)["U_LineNum"] = bulkChangeBOM.U_LineNum;
                if (bulkChangeBOM.U_BOMCode != null)
                {
                    udo.BOMs.U_BOMCode = bulkChangeBOM.U_BOMCode;
                }

                if (bulkChangeBOM.U_ItemCode != null)
                {
                    udo.BOMs.U_ItemCode = bulkChangeBOM.U_ItemCode;
                }

                if (bulkChangeBOM.U_Revision != null)
                {
                    udo.BOMs.U_Revision = bulkChangeBOM.U_Revision;
                }

                if (bulkChangeBOM.U_Selected != null)
                {
                    udo.BOMs.U_Selected = bulkChangeBOM.U_Selected.Value;
                }

                if (bulkChangeBOM.U_NewRevision != null)
                {
                    // U_NewRevision and U_NewRevStatus are nullable in the model and unwrapped.
                    // U_NewRevCode, below, is assigned directly.
                    udo.BOMs.U_NewRevision = bulkChangeBOM.U_NewRevision.Value;
                }

                if (bulkChangeBOM.U_NewRevCode != null)
                {
                    udo.BOMs.U_NewRevCode = bulkChangeBOM.U_NewRevCode;
                }

                if (bulkChangeBOM.U_NewRevStatus != null)
                {
                    udo.BOMs.U_NewRevStatus = bulkChangeBOM.U_NewRevStatus.Value;
                }

                // User-defined fields for the BOM line are copied once all typed BOM fields are
                // set on the current line.
                UDFsToUdo(udo.BOMs, bulkChangeBOM, true);
            }

            // The Items table is cleared and rebuilt from Object.BulkChangeItems. Its loop writes
            // the largest set of typed fields in this method.
            udo.Items.Clear();
            var bulkChangeItems = Object.BulkChangeItems;
            // One UDO item line is produced per model item, in collection order.
            foreach (var bulkChangeItem in bulkChangeItems)
            {
                ((IUDOChildBean)udo.Items).SetCurrentLine(((IUDOChildBean)udo.Items).Count - 1);
                // This is the same reuse-or-append check. After it, the cursor is on the line that
                // receives this item's values.
                if ((udo.Items as IAdvancedUDOChildBean).IsRowFilled())
                {
                    ((IUDOChildBean)udo.Items).Add();
                    ((IUDOChildBean)udo.Items).SetCurrentLine(((IUDOChildBean)udo.Items).Count - 1);
                }
                // Unlike the filter and BOM loops, no U_LineNum is written for Items. The same
                // holds for Routings, Operations and Resources, so these lines get no line number
                // from this method.
                if (bulkChangeItem.U_ItemCode != null)
                {
                    udo.Items.U_ItemCode = bulkChangeItem.U_ItemCode;
                }

                if (bulkChangeItem.U_Revision != null)
                {
                    udo.Items.U_Revision = bulkChangeItem.U_Revision;
                }

                if (bulkChangeItem.U_BCComponentType != null)
                {
                    udo.Items.U_BCComponentType = bulkChangeItem.U_BCComponentType.Value;
                }

                // U_BCBaseLineNum is nullable in the model and unwrapped with .Value. The same
                // field is copied the same way in the Routings, Operations and Resources loops.
                if (bulkChangeItem.U_BCBaseLineNum != null)
                {
                    udo.Items.U_BCBaseLineNum = bulkChangeItem.U_BCBaseLineNum.Value;
                }

                if (bulkChangeItem.U_BCBOMCode != null)
                {
                    udo.Items.U_BCBOMCode = bulkChangeItem.U_BCBOMCode;
                }

                if (bulkChangeItem.U_BCBOMItemCode != null)
                {
                    udo.Items.U_BCBOMItemCode = bulkChangeItem.U_BCBOMItemCode;
                }

                if (bulkChangeItem.U_BCBOMRevision != null)
                {
                    udo.Items.U_BCBOMRevision = bulkChangeItem.U_BCBOMRevision;
                }

                if (bulkChangeItem.U_BCNewItemCode != null)
                {
                    udo.Items.U_BCNewItemCode = bulkChangeItem.U_BCNewItemCode;
                }

                if (bulkChangeItem.U_BCNewRevision != null)
                {
                    udo.Items.U_BCNewRevision = bulkChangeItem.U_BCNewRevision;
                }

                // U_BCChangedFields is copied as is when present. A null leaves the line's
                // default.
                if (bulkChangeItem.U_BCChangedFields != null)
                {
                    udo.Items.U_BCChangedFields = bulkChangeItem.U_BCChangedFields;
                }

                if (bulkChangeItem.U_BCSelected != null)
                {
                    udo.Items.U_BCSelected = bulkChangeItem.U_BCSelected.Value;
                }

                if (bulkChangeItem.U_BCIsNew != null)
                {
                    udo.Items.U_BCIsNew = bulkChangeItem.U_BCIsNew.Value;
                }

                if (bulkChangeItem.U_BCToDelete != null)
                {
                    udo.Items.U_BCToDelete = bulkChangeItem.U_BCToDelete.Value;
                }

                if (bulkChangeItem.U_Sequence != null)
                {
                    udo.Items.U_Sequence = bulkChangeItem.U_Sequence.Value;
                }

                if (bulkChangeItem.U_Description != null)
                {
                    udo.Items.U_Description = bulkChangeItem.U_Description;
                }

                if (bulkChangeItem.U_Factor != null)
                {
                    // The explicit (System.Double) cast turns the nullable model value into the
                    // double the UDO field takes. It is reached only when the value is non-null,
                    // because a cast of a null nullable would throw. U_Quantity,
                    // U_ScrapPercentage, U_Price and U_Yield follow the same pattern.
                    udo.Items.U_Factor = (System.Double)bulkChangeItem.U_Factor;
                }

                if (bulkChangeItem.U_FactorDescription != null)
                {
                    udo.Items.U_FactorDescription = bulkChangeItem.U_FactorDescription;
                }

                if (bulkChangeItem.U_Quantity != null)
                {
                    udo.Items.U_Quantity = (System.Double)bulkChangeItem.U_Quantity;
                }

                if (bulkChangeItem.U_Formula != null)
                {
                    udo.Items.U_Formula = bulkChangeItem.U_Formula;
                }

                if (bulkChangeItem.U_InventoryUoM != null)
                {
                    udo.Items.U_InventoryUoM = bulkChangeItem.U_InventoryUoM;
                }

                if (bulkChangeItem.U_ScrapPercentage != null)
                {
                    udo.Items.U_ScrapPercentage = (System.Double)bulkChangeItem.U_ScrapPercentage;
                }

                if (bulkChangeItem.U_IssueType != null)
                {
                    udo.Items.U_IssueType = bulkChangeItem.U_IssueType;
                }

                if (bulkChangeItem.U_Remarks != null)
                {
                    udo.Items.U_Remarks = bulkChangeItem.U_Remarks;
                }

                if (bulkChangeItem.U_WhsCode != null)
                {
                    udo.Items.U_WhsCode = bulkChangeItem.U_WhsCode;
                }

                if (bulkChangeItem.U_Price != null)
                {
                    udo.Items.U_Price = (System.Double)bulkChangeItem.U_Price;
                }

                if (bulkChangeItem.U_PriceList != null)
                {
                    // U_PriceList is unwrapped with .Value, while U_Currency, next, is assigned
                    // directly. The model's nullability differs between fields even inside one
                    // row.
                    udo.Items.U_PriceList = bulkChangeItem.U_PriceList.Value;
                }

                if (bulkChangeItem.U_Currency != null)
                {
                    udo.Items.U_Currency = bulkChangeItem.U_Currency;
                }

                if (bulkChangeItem.U_OccrCode != null)
                {
                    udo.Items.U_OccrCode = bulkChangeItem.U_OccrCode;
                }

                if (bulkChangeItem.U_OcrCode != null)
                {
                    udo.Items.U_OcrCode = bulkChangeItem.U_OcrCode;
                }

                if (bulkChangeItem.U_OcrCode2 != null)
                {
                    udo.Items.U_OcrCode2 = bulkChangeItem.U_OcrCode2;
                }

                if (bulkChangeItem.U_OcrCode3 != null)
                {
                    udo.Items.U_OcrCode3 = bulkChangeItem.U_OcrCode3;
                }

                if (bulkChangeItem.U_OcrCode4 != null)
                {
                    udo.Items.U_OcrCode4 = bulkChangeItem.U_OcrCode4;
                }

                if (bulkChangeItem.U_OcrCode5 != null)
                {
                    udo.Items.U_OcrCode5 = bulkChangeItem.U_OcrCode5;
                }

                if (bulkChangeItem.U_Project != null)
                {
                    udo.Items.U_Project = bulkChangeItem.U_Project;
                }

                if (bulkChangeItem.U_SubRecepitItem != null)
                {
                    // U_SubRecepitItem is the model's nullable value, unwrapped. The name is used
                    // exactly as the UDO and model declare it.
                    udo.Items.U_SubRecepitItem = bulkChangeItem.U_SubRecepitItem.Value;
                }

                if (bulkChangeItem.U_Yield != null)
                {
                    udo.Items.U_Yield = (System.Double)bulkChangeItem.U_Yield;
                }

                // This copies the item line's user-defined fields after all the typed item fields
                // are set.
                UDFsToUdo(udo.Items, bulkChangeItem, true);
            }

            // The Routings table is cleared and rebuilt from Object.BulkChangeRoutings, with no
            // U_LineNum written to it.
            udo.Routings.Clear();
            var bulkChangeRoutings = Object.BulkChangeRoutings;
            foreach (var bulkChangeRouting in bulkChangeRoutings)
            {
                ((IUDOChildBean)udo.Routings).SetCurrentLine(((IUDOChildBean)udo.Routings).Count - 1);
                if ((udo.Routings as IAdvancedUDOChildBean).IsRowFilled())
                {
                    ((IUDOChildBean)udo.Routings).Add();
                    ((IUDOChildBean)udo.Routings).SetCurrentLine(((IUDOChildBean)udo.Routings).Count - 1);
                }
                // Each routing line first gets the U_BC* fields that the Items, Operations and
                // Resources loops also copy, then its routing-specific fields.
                if (bulkChangeRouting.U_BCBaseLineNum != null)
                {
                    udo.Routings.U_BCBaseLineNum = bulkChangeRouting.U_BCBaseLineNum.Value;
                }

                if (bulkChangeRouting.U_BCBOMCode != null)
                {
                    udo.Routings.U_BCBOMCode = bulkChangeRouting.U_BCBOMCode;
                }

                if (bulkChangeRouting.U_BCBOMItemCode != null)
                {
                    udo.Routings.U_BCBOMItemCode = bulkChangeRouting.U_BCBOMItemCode;
                }

                if (bulkChangeRouting.U_BCBOMRevision != null)
                {
                    udo.Routings.U_BCBOMRevision = bulkChangeRouting.U_BCBOMRevision;
                }

                if (bulkChangeRouting.U_BCNewRtgCode != null)
                {
                    udo.Routings.U_BCNewRtgCode = bulkChangeRouting.U_BCNewRtgCode;
                }

                if (bulkChangeRouting.U_BCChangedFields != null)
                {
                    udo.Routings.U_BCChangedFields = bulkChangeRouting.U_BCChangedFields;
                }

                if (bulkChangeRouting.U_BCSelected != null)
                {
                    udo.Routings.U_BCSelected = bulkChangeRouting.U_BCSelected.Value;
                }

                if (bulkChangeRouting.U_BCIsNew != null)
                {
                    udo.Routings.U_BCIsNew = bulkChangeRouting.U_BCIsNew.Value;
                }

                if (bulkChangeRouting.U_BCToDelete != null)
                {
                    udo.Routings.U_BCToDelete = bulkChangeRouting.U_BCToDelete.Value;
                }

                if (bulkChangeRouting.U_RtgCode != null)
                {
                    udo.Routings.U_RtgCode = bulkChangeRouting.U_RtgCode;
                }

                if (bulkChangeRouting.U_IsDefault != null)
                {
                    // U_IsDefault and U_IsRollUpDefault are assigned without .Value. The UDO
                    // accepts the model's type here as it is, but the null check still skips the
                    // assignment when the value is absent.
                    udo.Routings.U_IsDefault = bulkChangeRouting.U_IsDefault;
                }

                if (bulkChangeRouting.U_IsRollUpDefault != null)
                {
                    udo.Routings.U_IsRollUpDefault = bulkChangeRouting.U_IsRollUpDefault;
                }

                if (bulkChangeRouting.U_TechInstructions != null)
                {
                    udo.Routings.U_TechInstructions = bulkChangeRouting.U_TechInstructions;
                }

                // U_ValidF and U_ValidT are copied independently. A null in either one leaves only
                // that field at the line default, and no check between the two is made here.
                if (bulkChangeRouting.U_ValidF != null)
                {
                    udo.Routings.U_ValidF = bulkChangeRouting.U_ValidF.Value;
                }

                if (bulkChangeRouting.U_ValidT != null)
                {
                    udo.Routings.U_ValidT = bulkChangeRouting.U_ValidT.Value;
                }

                if (bulkChangeRouting.U_Remarks != null)
                {
                    udo.Routings.U_Remarks = bulkChangeRouting.U_Remarks;
                }

                // This copies user-defined fields onto the routing line just filled.
                UDFsToUdo(udo.Routings, bulkChangeRouting, true);
            }

            // The Operations table is cleared and rebuilt from Object.BulkChangeOperations in the
            // same way as Routings.
            udo.Operations.Clear();
            var bulkChangeOperations = Object.BulkChangeOperations;
            foreach (var bulkChangeOperation in bulkChangeOperations)
            {
                ((IUDOChildBean)udo.Operations).SetCurrentLine(((IUDOChildBean)udo.Operations).Count - 1);
                if ((udo.Operations as IAdvancedUDOChildBean).IsRowFilled())
                {
                    ((IUDOChildBean)udo.Operations).Add();
                    ((IUDOChildBean)udo.Operations).SetCurrentLine(((IUDOChildBean)udo.Operations).Count - 1);
                }
                // The U_BC* block matches the Routings loop, except that the new code field here
                // is U_BCNewOprCode.
                if (bulkChangeOperation.U_BCBaseLineNum != null)
                {
                    udo.Operations.U_BCBaseLineNum = bulkChangeOperation.U_BCBaseLineNum.Value;
                }

                if (bulkChangeOperation.U_BCBOMCode != null)
                {
                    udo.Operations.U_BCBOMCode = bulkChangeOperation.U_BCBOMCode;
                }

                if (bulkChangeOperation.U_BCBOMItemCode != null)
                {
                    udo.Operations.U_BCBOMItemCode = bulkChangeOperation.U_BCBOMItemCode;
                }

                if (bulkChangeOperation.U_BCBOMRevision != null)
                {
                    udo.Operations.U_BCBOMRevision = bulkChangeOperation.U_BCBOMRevision;
                }

                if (bulkChangeOperation.U_BCNewOprCode != null)
                {
                    udo.Operations.U_BCNewOprCode = bulkChangeOperation.U_BCNewOprCode;
                }

                if (bulkChangeOperation.U_BCChangedFields != null)
                {
                    udo.Operations.U_BCChangedFields = bulkChangeOperation.U_BCChangedFields;
                }

                if (bulkChangeOperation.U_BCSelected != null)
                {
                    udo.Operations.U_BCSelected = bulkChangeOperation.U_BCSelected.Value;
                }

                if (bulkChangeOperation.U_BCIsNew != null)
                {
                    udo.Operations.U_BCIsNew = bulkChangeOperation.U_BCIsNew.Value;
                }

                if (bulkChangeOperation.U_BCToDelete != null)
                {
                    udo.Operations.U_BCToDelete = bulkChangeOperation.U_BCToDelete.Value;
                }

                if (bulkChangeOperation.U_RtgCode != null)
                {
                    udo.Operations.U_RtgCode = bulkChangeOperation.U_RtgCode;
                }

                if (bulkChangeOperation.U_OprCode != null)
                {
                    udo.Operations.U_OprCode = bulkChangeOperation.U_OprCode;
                }

                if (bulkChangeOperation.U_OprSequence != null)
                {
                    udo.Operations.U_OprSequence = bulkChangeOperation.U_OprSequence.Value;
                }

                // U_OprOverlayId is unwrapped with .Value, U_OprOverlayCode is assigned directly,
                // and U_OprOverlayQty is cast to double. Each follows the model's type for that
                // field.
                if (bulkChangeOperation.U_OprOverlayId != null)
                {
                    udo.Operations.U_OprOverlayId = bulkChangeOperation.U_OprOverlayId.Value;
                }

                if (bulkChangeOperation.U_OprOverlayCode != null)
                {
                    udo.Operations.U_OprOverlayCode = bulkChangeOperation.U_OprOverlayCode;
                }

                if (bulkChangeOperation.U_OprOverlayQty != null)
                {
                    // The cast to double runs only when the quantity is present, so a missing
                    // quantity never throws here.
                    udo.Operations.U_OprOverlayQty = (System.Double)bulkChangeOperation.U_OprOverlayQty;
                }

                if (bulkChangeOperation.U_Remarks != null)
                {
                    udo.Operations.U_Remarks = bulkChangeOperation.U_Remarks;
                }

                if (bulkChangeOperation.U_IgnoreYield != null)
                {
                    udo.Operations.U_IgnoreYield = bulkChangeOperation.U_IgnoreYield.Value;
                }

                if (bulkChangeOperation.U_TestProtocolNo != null)
                {
                    udo.Operations.U_TestProtocolNo = bulkChangeOperation.U_TestProtocolNo;
                }

                if (bulkChangeOperation.U_QCActive != null)
                {
                    udo.Operations.U_QCActive = bulkChangeOperation.U_QCActive.Value;
                }

                if (bulkChangeOperation.U_ForceExecOrder != null)
                {
                    udo.Operations.U_ForceExecOrder = bulkChangeOperation.U_ForceExecOrder.Value;
                }

                if (bulkChangeOperation.U_RelationType != null)
                {
                    udo.Operations.U_RelationType = bulkChangeOperation.U_RelationType.Value;
                }

                // This copies the operation line's user-defined fields once its typed fields are
                // set.
                UDFsToUdo(udo.Operations, bulkChangeOperation, true);
            }

            // The Resources table is the last table rebuilt, from Object.BulkChangeResources.
            udo.Resources.Clear();
            var bulkChangeResources = Object.BulkChangeResources;
            foreach (var bulkChangeResource in bulkChangeResources)
            {
                ((IUDOChildBean)udo.Resources).SetCurrentLine(((IUDOChildBean)udo.Resources).Count - 1);
                if ((udo.Resources as IAdvancedUDOChildBean).IsRowFilled())
                {
                    ((IUDOChildBean)udo.Resources).Add();
                    ((IUDOChildBean)udo.Resources).SetCurrentLine(((IUDOChildBean)udo.Resources).Count - 1);
                }
                // U_RscCode is copied first, ahead of the U_BC* block. Field order within a line
                // does not matter, because every assignment goes to the same current line.
                if (bulkChangeResource.U_RscCode != null)
                {
                    udo.Resources.U_RscCode = bulkChangeResource.U_RscCode;
                }

                if (bulkChangeResource.U_BCBaseLineNum != null)
                {
                    udo.Resources.U_BCBaseLineNum = bulkChangeResource.U_BCBaseLineNum.Value;
                }

                if (bulkChangeResource.U_BCBOMCode != null)
                {
                    udo.Resources.U_BCBOMCode = bulkChangeResource.U_BCBOMCode;
                }

                if (bulkChangeResource.U_BCBOMItemCode != null)
                {
                    udo.Resources.U_BCBOMItemCode = bulkChangeResource.U_BCBOMItemCode;
                }

                if (bulkChangeResource.U_BCBOMRevision != null)
                {
                    udo.Resources.U_BCBOMRevision = bulkChangeResource.U_BCBOMRevision;
                }

                if (bulkChangeResource.U_BCNewRscCode != null)
                {
                    udo.Resources.U_BCNewRscCode = bulkChangeResource.U_BCNewRscCode;
                }

                if (bulkChangeResource.U_BCChangedFields != null)
                {
                    udo.Resources.U_BCChangedFields = bulkChangeResource.U_BCChangedFields;
                }

                if (bulkChangeResource.U_BCSelected != null)
                {
                    udo.Resources.U_BCSelected = bulkChangeResource.U_BCSelected.Value;
                }

                if (bulkChangeResource.U_BCIsNew != null)
                {
                    udo.Resources.U_BCIsNew = bulkChangeResource.U_BCIsNew.Value;
                }

                if (bulkChangeResource.U_BCToDelete != null)
                {
                    udo.Resources.U_BCToDelete = bulkChangeResource.U_BCToDelete.Value;
                }

                if (bulkChangeResource.U_RtgCode != null)
                {
                    udo.Resources.U_RtgCode = bulkChangeResource.U_RtgCode;
                }

                // U_RtgOprCode is nullable in the model and unwrapped, while U_OprCode, below, is
                // assigned directly.
                if (bulkChangeResource.U_RtgOprCode != null)
                {
                    udo.Resources.U_RtgOprCode = bulkChangeResource.U_RtgOprCode.Value;
                }

                if (bulkChangeResource.U_OprCode != null)
                {
                    udo.Resources.U_OprCode = bulkChangeResource.U_OprCode;
                }

                if (bulkChangeResource.U_IsDefault != null)
                {
                    udo.Resources.U_IsDefault = bulkChangeResource.U_IsDefault;
                }

                if (bulkChangeResource.U_MachineCode != null)
                {
                    udo.Resources.U_MachineCode = bulkChangeResource.U_MachineCode;
                }

                if (bulkChangeResource.U_QueueTime != null)
                {
                    // The queue, setup, run and stock times are cast to double. The four rate
                    // fields that follow are unwrapped with .Value without a cast.
                    udo.Resources.U_QueueTime = (System.Double)bulkChangeResource.U_QueueTime;
                }

                if (bulkChangeResource.U_SetupTime != null)
                {
                    udo.Resources.U_SetupTime = (System.Double)bulkChangeResource.U_SetupTime;
                }

                if (bulkChangeResource.U_RunTime != null)
                {
                    udo.Resources.U_RunTime = (System.Double)bulkChangeResource.U_RunTime;
                }

                if (bulkChangeResource.U_StockTime != null)
                {
                    udo.Resources.U_StockTime = (System.Double)bulkChangeResource.U_StockTime;
                }

                if (bulkChangeResource.U_RunRate != null)
                {
                    udo.Resources.U_RunRate = bulkChangeResource.U_RunRate.Value;
                }

                if (bulkChangeResource.U_StockRate != null)
                {
                    udo.Resources.U_StockRate = bulkChangeResource.U_StockRate.Value;
                }

                if (bulkChangeResource.U_SetupRate != null)
                {
                    udo.Resources.U_SetupRate = bulkChangeResource.U_SetupRate.Value;
                }

                if (bulkChangeResource.U_QueueRate != null)
                {
                    udo.Resources.U_QueueRate = bulkChangeResource.U_QueueRate.Value;
                }

                if (bulkChangeResource.U_Remarks != null)
                {
                    udo.Resources.U_Remarks = bulkChangeResource.U_Remarks;
                }

                if (bulkChangeResource.U_HasCycles != null)
                {
                    udo.Resources.U_HasCycles = bulkChangeResource.U_HasCycles.Value;
                }

                if (bulkChangeResource.U_CycleCap != null)
                {
                    udo.Resources.U_CycleCap = (System.Double)bulkChangeResource.U_CycleCap;
                }

                if (bulkChangeResource.U_NrOfResources != null)
                {
                    udo.Resources.U_NrOfResources = bulkChangeResource.U_NrOfResources.Value;
                }

                // Here U_IssueType is unwrapped with .Value, whereas the Items loop assigns its
                // U_IssueType directly. The two tables use different types for the same-named
                // field.
                if (bulkChangeResource.U_IssueType != null)
                {
                    udo.Resources.U_IssueType = bulkChangeResource.U_IssueType.Value;
                }

                if (bulkChangeResource.U_Project != null)
                {
                    udo.Resources.U_Project = bulkChangeResource.U_Project;
                }

                if (bulkChangeResource.U_OcrCode != null)
                {
                    udo.Resources.U_OcrCode = bulkChangeResource.U_OcrCode;
                }

                if (bulkChangeResource.U_OcrCode2 != null)
                {
                    udo.Resources.U_OcrCode2 = bulkChangeResource.U_OcrCode2;
                }

                if (bulkChangeResource.U_OcrCode3 != null)
                {
                    udo.Resources.U_OcrCode3 = bulkChangeResource.U_OcrCode3;
                }

                if (bulkChangeResource.U_OcrCode4 != null)
                {
                    udo.Resources.U_OcrCode4 = bulkChangeResource.U_OcrCode4;
                }

                if (bulkChangeResource.U_OcrCode5 != null)
                {
                    udo.Resources.U_OcrCode5 = bulkChangeResource.U_OcrCode5;
                }

                // This copies user-defined fields onto the resource line, finishing the last
                // table.
                UDFsToUdo(udo.Resources, bulkChangeResource, true);
            }

            // All ten child tables have now been rebuilt in the order above. The same instance
            // that was passed in is returned.
            return udo;
        }
    }
}
