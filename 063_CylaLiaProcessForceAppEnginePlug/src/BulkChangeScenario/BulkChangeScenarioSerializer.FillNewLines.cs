/*
 * Fills a new bulk change scenario bean from its model by copying each item and each routing line
 * into the bean's child collections. Both loops use the same row pattern. They move to the last
 * row of the child collection and reuse it if it is still empty; otherwise they add a row and move
 * to it, then write that row. A few fields go through the untyped indexer without a guard, the
 * rest only when the model supplies a non-null string or a nullable with a value, and each row
 * ends with the base UDF copy. A null Items or Routings list is skipped, leaving that collection
 * untouched.
 */
using CylaLia.ProcessForce.API.Documents.BulkChangeScenario;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BulkChangeScenario
{
    public partial class BulkChangeScenarioSerializer : ProcessForceUdoBeanSerializer<Models.Models.BulkChangeScenario.BulkChangeScenario, IBulkChangeScenario>
    {
        /// <summary>
        /// Every write below targets the collection's current line, so the row must be selected
        /// before any field is set. Selecting it after the writes would put the values on the wrong
        /// row.
        /// </summary>
        public override IBulkChangeScenario FillNew(IBulkChangeScenario udo, Models.Models.BulkChangeScenario.BulkChangeScenario model)
        {
            // A null list skips the loop entirely, and an empty list also writes nothing.
            if (model.Items != null)
            {
                foreach (Models.Models.BulkChangeScenario.BulkChangeItems items in model.Items)
                {
                    // Each item starts from the last row. Example: with one blank row, the first
                    // model item is written into row 0. For the second item row 0 is filled, so a
                    // row is added, Count becomes 2 and the current line moves to 1.
                    udo.Items.SetCurrentLine(((IUDOChildBean)udo.Items).Count - 1);
                    // Reusing an unfilled last row means the collection does not keep an empty row
                    // ahead of the copied lines.
                    if (((IUDOChildBean)udo.Items as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        ((IUDOChildBean)udo.Items).Add();
                        ((IUDOChildBean)udo.Items).SetCurrentLine(((IUDOChildBean)udo.Items).Count - 1);
                    }
                    ((IUDOChildBean)udo.Items)["U_Result"] = (object)items.U_Result;
                    ((IUDOChildBean)udo.Items)["U_BatchResult"] = (object)items.U_BatchResult;
                    ((IUDOChildBean)udo.Items)["U_LineNum"] = (object)items.U_LineNum;
                    // U_Result, U_BatchResult and U_LineNum were just written through the indexer
                    // with no null check, so a null model value reaches the bean. The typed fields
                    // from here on are guarded.
                    if (items.U_ItemCode != null)
                        udo.Items.U_ItemCode = items.U_ItemCode;
                    if (items.U_Revision != null)
                        udo.Items.U_Revision = items.U_Revision;
                    // Flags and numbers such as U_BCComponentType, U_BCSelected, U_BCIsNew and
                    // U_BCToDelete are copied only when set, so an unset value keeps whatever the
                    // row already holds.
                    if (items.U_BCComponentType.HasValue)
                        udo.Items.U_BCComponentType = items.U_BCComponentType.Value;
                    if (items.U_BCBaseLineNum.HasValue)
                        udo.Items.U_BCBaseLineNum = items.U_BCBaseLineNum.Value;
                    if (items.U_BCBOMCode != null)
                        udo.Items.U_BCBOMCode = items.U_BCBOMCode;
                    if (items.U_BCBOMItemCode != null)
                        udo.Items.U_BCBOMItemCode = items.U_BCBOMItemCode;
                    if (items.U_BCBOMRevision != null)
                        udo.Items.U_BCBOMRevision = items.U_BCBOMRevision;
                    if (items.U_BCNewItemCode != null)
                        udo.Items.U_BCNewItemCode = items.U_BCNewItemCode;
                    if (items.U_BCNewRevision != null)
                        udo.Items.U_BCNewRevision = items.U_BCNewRevision;
                    if (items.U_BCChangedFields != null)
                        udo.Items.U_BCChangedFields = items.U_BCChangedFields;
                    if (items.U_BCSelected.HasValue)
                        udo.Items.U_BCSelected = items.U_BCSelected.Value;
                    if (items.U_BCIsNew.HasValue)
                        udo.Items.U_BCIsNew = items.U_BCIsNew.Value;
                    if (items.U_BCToDelete.HasValue)
                        udo.Items.U_BCToDelete = items.U_BCToDelete.Value;
                    if (items.U_Sequence.HasValue)
                        udo.Items.U_Sequence = items.U_Sequence.Value;
                    if (items.U_Description != null)
                        udo.Items.U_Description = items.U_Description;
                    if (items.U_Factor.HasValue)
                        udo.Items.U_Factor = (double)items.U_Factor.Value;
                    if (items.U_FactorDescription != null)
                        udo.Items.U_FactorDescription = items.U_FactorDescription;
                    if (items.U_Quantity.HasValue)
                        udo.Items.U_Quantity = (double)items.U_Quantity.Value;
                    if (items.U_Formula != null)
                        udo.Items.U_Formula = items.U_Formula;
                    if (items.U_InventoryUoM != null)
                        udo.Items.U_InventoryUoM = items.U_InventoryUoM;
                    if (items.U_ScrapPercentage.HasValue)
                        udo.Items.U_ScrapPercentage = (double)items.U_ScrapPercentage.Value;
                    if (items.U_IssueType != null)
                        udo.Items.U_IssueType = items.U_IssueType;
                    if (items.U_Remarks != null)
                        udo.Items.U_Remarks = items.U_Remarks;
                    if (items.U_WhsCode != null)
                        udo.Items.U_WhsCode = items.U_WhsCode;
                    if (items.U_Price.HasValue)
                        udo.Items.U_Price = (double)items.U_Price.Value;
                    if (items.U_PriceList.HasValue)
                        udo.Items.U_PriceList = items.U_PriceList.Value;
                    if (items.U_Currency != null)
                        udo.Items.U_Currency = items.U_Currency;
                    if (items.U_OccrCode != null)
                        udo.Items.U_OccrCode = items.U_OccrCode;
                    if (items.U_OcrCode != null)
                        udo.Items.U_OcrCode = items.U_OcrCode;
                    if (items.U_OcrCode2 != null)
                        udo.Items.U_OcrCode2 = items.U_OcrCode2;
                    if (items.U_OcrCode3 != null)
                        udo.Items.U_OcrCode3 = items.U_OcrCode3;
                    if (items.U_OcrCode4 != null)
                        udo.Items.U_OcrCode4 = items.U_OcrCode4;
                    if (items.U_OcrCode5 != null)
                        udo.Items.U_OcrCode5 = items.U_OcrCode5;
                    if (items.U_Project != null)
                        udo.Items.U_Project = items.U_Project;
                    if (items.U_SubRecepitItem.HasValue)
                        udo.Items.U_SubRecepitItem = items.U_SubRecepitItem.Value;
                    if (items.U_Yield.HasValue)
                        udo.Items.U_Yield = (double)items.U_Yield.Value;
                    // Copies UDFs for the current item row, after its fixed fields, before the
                    // loop moves on to the next item.
                    this.UDFsToUdo(udo.Items, items, true);
                }
            }
            // Routings are filled after items, using the same last-row reuse pattern on their own
            // collection.
            if (model.Routings != null)
            {
                foreach (Models.Models.BulkChangeScenario.BulkChangeRoutings routings in model.Routings)
                {
                    // The same selection step as for items. It must run before the indexer writes
                    // below, which target the current routing row.
                    udo.Routings.SetCurrentLine(((IUDOChildBean)udo.Routings).Count - 1);
                    if (((IUDOChildBean)udo.Routings as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        ((IUDOChildBean)udo.Routings).Add();
                        ((IUDOChildBean)udo.Routings).SetCurrentLine(((IUDOChildBean)udo.Routings).Count - 1);
                    }
                    ((IUDOChildBean)udo.Routings)["U_NextRtgOprCode"] = (object)routings.U_NextRtgOprCode;
                    ((IUDOChildBean)udo.Routings)["U_LineNum"] = (object)routings.U_LineNum;
                    // U_NextRtgOprCode and U_LineNum were written through the indexer without a
                    // guard. The remaining routing fields are copied only when the model supplies
                    // them.
                    if (routings.U_BCBaseLineNum.HasValue)
                        udo.Routings.U_BCBaseLineNum = routings.U_BCBaseLineNum.Value;
                    if (routings.U_BCBOMCode != null)
                        udo.Routings.U_BCBOMCode = routings.U_BCBOMCode;
                    if (routings.U_BCBOMItemCode != null)
                        udo.Routings.U_BCBOMItemCode = routings.U_BCBOMItemCode;
                    if (routings.U_BCBOMRevision != null)
                        udo.Routings.U_BCBOMRevision = routings.U_BCBOMRevision;
                    if (routings.U_BCNewRtgCode != null)
                        udo.Routings.U_BCNewRtgCode = routings.U_BCNewRtgCode;
                    if (routings.U_BCChangedFields != null)
                        udo.Routings.U_BCChangedFields = routings.U_BCChangedFields;
                    if (routings.U_BCSelected.HasValue)
                        udo.Routings.U_BCSelected = routings.U_BCSelected.Value;
                    if (routings.U_BCIsNew.HasValue)
                        udo.Routings.U_BCIsNew = routings.U_BCIsNew.Value;
                    if (routings.U_BCToDelete.HasValue)
                        udo.Routings.U_BCToDelete = routings.U_BCToDelete.Value;
                    if (routings.U_RtgCode != null)
                        udo.Routings.U_RtgCode = routings.U_RtgCode;
                    if (routings.U_IsDefault != null)
                        udo.Routings.U_IsDefault = routings.U_IsDefault;
                    if (routings.U_IsRollUpDefault != null)
                        udo.Routings.U_IsRollUpDefault = routings.U_IsRollUpDefault;
                    if (routings.U_TechInstructions != null)
                        udo.Routings.U_TechInstructions = routings.U_TechInstructions;
                    // The validity dates U_ValidF and U_ValidT are written only when the model has
                    // a value for them.
                    if (routings.U_ValidF.HasValue)
                        udo.Routings.U_ValidF = routings.U_ValidF.Value;
                    if (routings.U_ValidT.HasValue)
                        udo.Routings.U_ValidT = routings.U_ValidT.Value;
                    if (routings.U_Remarks != null)
                        udo.Routings.U_Remarks = routings.U_Remarks;
                    // Copies UDFs for the routing row just filled.
                    this.UDFsToUdo(udo.Routings, routings, true);
                }
            }
            // Returns the same bean that was passed in, now holding the added or reused child
            // rows.
            return udo;
        }
    }
}
