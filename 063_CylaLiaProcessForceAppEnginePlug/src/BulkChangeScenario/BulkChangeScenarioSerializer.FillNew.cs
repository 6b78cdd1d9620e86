/*
 * Copies a bulk change scenario model onto a UDO bean for a new record and returns that same bean.
 * The header fields go first: each model value is written only when it is non-null, nullable
 * values are unwrapped with .Value and numeric codes are cast to the API's enum types. UDFsToUdo
 * then runs for the header. After that, ten child tables are filled in a fixed sequence using one
 * shared pattern: a null model list is replaced by an empty one, and existing rows are deleted
 * when WithDefauls is false. Each model row then goes to the table's last line or to a newly added
 * one, and gets its own UDFsToUdo call.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BulkChangeScenario;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario;
using BulkChangeScenarioModel = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario.BulkChangeScenario;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BulkChangeScenario
{
    public partial class BulkChangeScenarioSerializer : ProcessForceUdoBeanSerializer<BulkChangeScenarioModel, IBulkChangeScenario>
    {
        /// <summary>
        /// Fields the model leaves null keep whatever value the UDO already holds, so a null in the
        /// model can never clear a field. The udo argument is changed in place and then returned,
        /// so the caller's reference and the return value are the same object.
        /// </summary>
        public override IBulkChangeScenario FillNew(IBulkChangeScenario udo, BulkChangeScenarioModel model)
        {
            // This null guard is the pattern for every scalar below. Reference values are assigned
            // as they stand. Nullable value types are unwrapped with .Value only after the check,
            // so .Value is never read on an empty nullable.
            if (model.Code != null)
            {
                udo.Code = model.Code;
            }

            if (model.Name != null)
            {
                udo.Name = model.Name;
            }

            // UserSign, like the numeric and date fields that follow, is nullable on the model and
            // a plain value on the UDO. The guard chooses between writing the unwrapped value and
            // keeping the UDO's current one.
            if (model.UserSign != null)
            {
                udo.UserSign = model.UserSign.Value;
            }

            if (model.U_LastExecutedBy != null)
            {
                udo.U_LastExecutedBy = model.U_LastExecutedBy.Value;
            }

            // The date is copied only when present, and the unwrapped value is assigned directly,
            // with no conversion or formatting in this method.
            if (model.U_LastExecutedDate != null)
            {
                udo.U_LastExecutedDate = model.U_LastExecutedDate.Value;
            }

            // The model carries the scope as a number that is cast straight to the API enum. C#
            // does not check that the number names a defined member, so a value such as 99 is
            // stored as an unnamed enum value instead of raising an error.
            if (model.U_ChangeScope != null)
            {
                udo.U_ChangeScope = (global::CylaLia.ProcessForce.API.Documents.BulkChangeScenario.BulkChangeScope)(model.U_ChangeScope.Value);
            }

            if (model.U_Status != null)
            {
                udo.U_Status = (global::CylaLia.ProcessForce.API.Documents.BulkChangeScenario.BulkChangeScenarioStatus)(model.U_Status.Value);
            }

            if (model.U_FItemCodeFrom != null)
            {
                udo.U_FItemCodeFrom = model.U_FItemCodeFrom;
            }

            if (model.U_FItemCodeTo != null)
            {
                udo.U_FItemCodeTo = model.U_FItemCodeTo;
            }

            if (model.U_FItmsGrpCod != null)
            {
                udo.U_FItmsGrpCod = model.U_FItmsGrpCod;
            }

            // Revision status filters use BulkChangeRevisionStatus, while the flags just below use
            // BulkChangeYesNoType. Each cast must match the enum the UDO property declares,
            // because enum types do not convert into one another implicitly.
            if (model.U_FRevStatus != null)
            {
                udo.U_FRevStatus = (global::CylaLia.ProcessForce.API.Documents.BulkChangeScenario.BulkChangeRevisionStatus)(model.U_FRevStatus.Value);
            }

            if (model.U_FRevDefault != null)
            {
                udo.U_FRevDefault = (global::CylaLia.ProcessForce.API.Documents.BulkChangeScenario.BulkChangeYesNoType)(model.U_FRevDefault.Value);
            }

            if (model.U_FRevMrpDefault != null)
            {
                udo.U_FRevMrpDefault = (global::CylaLia.ProcessForce.API.Documents.BulkChangeScenario.BulkChangeYesNoType)(model.U_FRevMrpDefault.Value);
            }

            // From here the filter flags use the general YesNoType from the Enumerators namespace
            // instead of the scenario-specific enum. The number is cast the same way and passes
            // through unchecked.
            if (model.U_FIgnoreProperties != null)
            {
                udo.U_FIgnoreProperties = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FIgnoreProperties.Value);
            }

            if (model.U_FPropExactlyMatch != null)
            {
                udo.U_FPropExactlyMatch = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FPropExactlyMatch.Value);
            }

            if (model.U_FPropLinkAnd != null)
            {
                udo.U_FPropLinkAnd = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FPropLinkAnd.Value);
            }

            if (model.U_FTPPRtgAnd != null)
            {
                udo.U_FTPPRtgAnd = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FTPPRtgAnd.Value);
            }

            if (model.U_FTPPOprAnd != null)
            {
                udo.U_FTPPOprAnd = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FTPPOprAnd.Value);
            }

            if (model.U_FTItmRevStatus != null)
            {
                udo.U_FTItmRevStatus = (global::CylaLia.ProcessForce.API.Documents.BulkChangeScenario.BulkChangeRevisionStatus)(model.U_FTItmRevStatus.Value);
            }

            if (model.U_FTCpRevStatus != null)
            {
                udo.U_FTCpRevStatus = (global::CylaLia.ProcessForce.API.Documents.BulkChangeScenario.BulkChangeRevisionStatus)(model.U_FTCpRevStatus.Value);
            }

            if (model.U_FTScRevStatus != null)
            {
                udo.U_FTScRevStatus = (global::CylaLia.ProcessForce.API.Documents.BulkChangeScenario.BulkChangeRevisionStatus)(model.U_FTScRevStatus.Value);
            }

            if (model.U_FTItemsAnd != null)
            {
                udo.U_FTItemsAnd = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FTItemsAnd.Value);
            }

            if (model.U_FTCoproductsAnd != null)
            {
                udo.U_FTCoproductsAnd = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FTCoproductsAnd.Value);
            }

            if (model.U_FTItemsProdProcesAnd != null)
            {
                udo.U_FTItemsProdProcesAnd = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FTItemsProdProcesAnd.Value);
            }

			//UDO
            UDFsToUdo(udo, model, true);

            #region FilterItems

            // A null list is replaced on the caller's model itself, not in a local, so after this
            // call model.FilterItems is never null. The empty list turns the ForEach below into a
            // no-op instead of a NullReferenceException.
            if (model.FilterItems == null)
            {
                model.FilterItems = new System.Collections.Generic.List<BulkChangeScenarioFilterItems>();
            }

            // The rows to remove are taken from the Childs collection of the master bean, reached
            // through the IAdvancedUDOChildBean cast. The delete loop uses their CurrentPosition
            // values.
            var currentChilds = ((IAdvancedUDOChildBean)udo.FilterItems).IMasterBean.Childs;
            // When WithDefauls is false, every position gathered above is deleted before any model
            // row is written. When it is true, the existing rows stay and the model rows are
            // placed after them. The flag is read again for each child table below.
            bool ShouldDeleteDefaults = !model.WithDefauls.Value;

            if (ShouldDeleteDefaults)
            {
              // OrderByDescending reads its whole source when the loop starts, so all positions
              // are captured before the first deletion. Highest-first order means rows at 0, 1 and
              // 2 are removed as 2, 1, 0, and a lower position still pending never sits after a
              // removed row.
              foreach (int ii in (System.Collections.Generic.IEnumerable<int>)currentChilds.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i))
                    udo.FilterItems.DelRowAtPos(ii);
            }

            // Each model row is written to exactly one UDO row. The two steps below decide whether
            // that row is the existing last line or a freshly added one.
            model.FilterItems.ForEach(filterItems =>
            {
                var filterItemsAsAdvanced = ((IAdvancedUDOChildBean)udo.FilterItems);
                udo.FilterItems.SetCurrentLine(udo.FilterItems.Count - 1);
                // A new line is added only when the current last line already holds data, so the
                // table never gains an extra empty row per model row.
                if (filterItemsAsAdvanced.IsRowFilled())
                {
                    udo.FilterItems.Add();
                    udo.FilterItems.SetCurrentLine(udo.FilterItems.Count - 1);
                }



// Row fields use the same null guard as the header. A null here leaves the value the current line
// already has, which for a newly added line is whatever Add gave it.
if (filterItems.U_ItemCode != null)
{
udo.FilterItems.U_ItemCode = filterItems.U_ItemCode;
}

if (filterItems.U_ComponentType != null)
{
// The component type number is cast to ManufacturingComponentType, the same enum
// Items.U_BCComponentType uses later.
udo.FilterItems.U_ComponentType = (global::CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType)(filterItems.U_ComponentType.Value);
}


                // Row-level user fields are copied last, onto the line selected at the start of
                // this iteration.
                UDFsToUdo(udo.FilterItems, filterItems, true);
            });

            #endregion

            #region FilterProperties

            // FilterProperties repeats the FilterItems steps: an empty list for null, optional
            // deletion by descending position, then reuse-or-add for each model row.
            if (model.FilterProperties == null)
            {
                model.FilterProperties = new System.Collections.Generic.List<BulkChangeScenarioFilterProperties>();
            }

            // currentChilds and ShouldDeleteDefaults are reused variables, and both are reassigned
            // here, so nothing from the FilterItems pass carries over.
            currentChilds = ((IAdvancedUDOChildBean)udo.FilterProperties).IMasterBean.Childs;
            ShouldDeleteDefaults = !model.WithDefauls.Value;

            if (ShouldDeleteDefaults)
            {
              foreach (int ii in (System.Collections.Generic.IEnumerable<int>)currentChilds.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i))
                    udo.FilterProperties.DelRowAtPos(ii);
            }

            model.FilterProperties.ForEach(filterProperties =>
            {
                var filterPropertiesAsAdvanced = ((IAdvancedUDOChildBean)udo.FilterProperties);
                udo.FilterProperties.SetCurrentLine(udo.FilterProperties.Count - 1);
                if (filterPropertiesAsAdvanced.IsRowFilled())
                {
                    udo.FilterProperties.Add();
                    udo.FilterProperties.SetCurrentLine(udo.FilterProperties.Count - 1);
                }



if (filterProperties.U_PropertyCode != null)
{
udo.FilterProperties.U_PropertyCode = filterProperties.U_PropertyCode;
}

if (filterProperties.U_Selected != null)
{
// The Selected flag is held as a number on the model and cast to YesNoType without a range check.
udo.FilterProperties.U_Selected = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(filterProperties.U_Selected.Value);
}


                // As in every child table, user fields go onto the current line after its typed
                // fields.
                UDFsToUdo(udo.FilterProperties, filterProperties, true);
            });

            #endregion

            #region FilterRoutings

            // Routing filters have a single typed field, the routing code. Anything else on the
            // row reaches the UDO only through UDFsToUdo.
            if (model.FilterRoutings == null)
            {
                model.FilterRoutings = new System.Collections.Generic.List<BulkChangeScenarioFilterProdProcRoutings>();
            }

            currentChilds = ((IAdvancedUDOChildBean)udo.FilterRoutings).IMasterBean.Childs;
            ShouldDeleteDefaults = !model.WithDefauls.Value;

            if (ShouldDeleteDefaults)
            {
              foreach (int ii in (System.Collections.Generic.IEnumerable<int>)currentChilds.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i))
                    udo.FilterRoutings.DelRowAtPos(ii);
            }

            // The model's order becomes the row order, because each routing filter goes to the
            // last line or to a line added after it.
            model.FilterRoutings.ForEach(filterRoutings =>
            {
                var filterRoutingsAsAdvanced = ((IAdvancedUDOChildBean)udo.FilterRoutings);
                udo.FilterRoutings.SetCurrentLine(udo.FilterRoutings.Count - 1);
                if (filterRoutingsAsAdvanced.IsRowFilled())
                {
                    udo.FilterRoutings.Add();
                    udo.FilterRoutings.SetCurrentLine(udo.FilterRoutings.Count - 1);
                }



if (filterRoutings.U_RtgCode != null)
{
udo.FilterRoutings.U_RtgCode = filterRoutings.U_RtgCode;
}


                UDFsToUdo(udo.FilterRoutings, filterRoutings, true);
            });

            #endregion

            #region FilterOperations

            // Operation filters mirror the routing filters, with the operation code as their only
            // typed field.
            if (model.FilterOperations == null)
            {
                model.FilterOperations = new System.Collections.Generic.List<BulkChangeScenarioFilterProdProcOperations>();
            }

            currentChilds = ((IAdvancedUDOChildBean)udo.FilterOperations).IMasterBean.Childs;
            ShouldDeleteDefaults = !model.WithDefauls.Value;

            if (ShouldDeleteDefaults)
            {
              foreach (int ii in (System.Collections.Generic.IEnumerable<int>)currentChilds.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i))
                    udo.FilterOperations.DelRowAtPos(ii);
            }

            // Each operation filter row lands on the table's last line if that line is empty,
            // otherwise on a newly added line.
            model.FilterOperations.ForEach(filterOperations =>
            {
                var filterOperationsAsAdvanced = ((IAdvancedUDOChildBean)udo.FilterOperations);
                udo.FilterOperations.SetCurrentLine(udo.FilterOperations.Count - 1);
                if (filterOperationsAsAdvanced.IsRowFilled())
                {
                    udo.FilterOperations.Add();
                    udo.FilterOperations.SetCurrentLine(udo.FilterOperations.Count - 1);
                }



if (filterOperations.U_OprCode != null)
{
udo.FilterOperations.U_OprCode = filterOperations.U_OprCode;
}


                UDFsToUdo(udo.FilterOperations, filterOperations, true);
            });

            #endregion

            #region FilterResources

            // Resource filters follow the same layout, keyed only by resource code.
            if (model.FilterResources == null)
            {
                model.FilterResources = new System.Collections.Generic.List<BulkChangeScenarioFilterProdProcResources>();
            }

            currentChilds = ((IAdvancedUDOChildBean)udo.FilterResources).IMasterBean.Childs;
            ShouldDeleteDefaults = !model.WithDefauls.Value;

            if (ShouldDeleteDefaults)
            {
              foreach (int ii in (System.Collections.Generic.IEnumerable<int>)currentChilds.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i))
                    udo.FilterResources.DelRowAtPos(ii);
            }

            model.FilterResources.ForEach(filterResources =>
            {
                var filterResourcesAsAdvanced = ((IAdvancedUDOChildBean)udo.FilterResources);
                udo.FilterResources.SetCurrentLine(udo.FilterResources.Count - 1);
                if (filterResourcesAsAdvanced.IsRowFilled())
                {
                    udo.FilterResources.Add();
                    udo.FilterResources.SetCurrentLine(udo.FilterResources.Count - 1);
                }



if (filterResources.U_RscCode != null)
{
udo.FilterResources.U_RscCode = filterResources.U_RscCode;
}


                UDFsToUdo(udo.FilterResources, filterResources, true);
            });

            #endregion

            #region BOMs

            // BOMs is the first of the result tables. Its rows carry BOM code, item, revision and
            // new-revision settings, filled by the same reuse-or-add routine.
            if (model.BOMs == null)
            {
                model.BOMs = new System.Collections.Generic.List<BulkChangeBOMs>();
            }

            currentChilds = ((IAdvancedUDOChildBean)udo.BOMs).IMasterBean.Childs;
            ShouldDeleteDefaults = !model.WithDefauls.Value;

            if (ShouldDeleteDefaults)
            {
              foreach (int ii in (System.Collections.Generic.IEnumerable<int>)currentChilds.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i))
                    udo.BOMs.DelRowAtPos(ii);
            }

            // With WithDefauls true and a filled last row, every model BOM is appended after the
            // BOM rows the UDO already had.
            model.BOMs.ForEach(bOMs =>
            {
                var bOMsAsAdvanced = ((IAdvancedUDOChildBean)udo.BOMs);
                udo.BOMs.SetCurrentLine(udo.BOMs.Count - 1);
                if (bOMsAsAdvanced.IsRowFilled())
                {
                    udo.BOMs.Add();
                    udo.BOMs.SetCurrentLine(udo.BOMs.Count - 1);
                }




if (bOMs.U_BOMCode != null)
{
udo.BOMs.U_BOMCode = bOMs.U_BOMCode;
}

if (bOMs.U_ItemCode != null)
{
udo.BOMs.U_ItemCode = bOMs.U_ItemCode;
}

if (bOMs.U_Revision != null)
{
udo.BOMs.U_Revision = bOMs.U_Revision;
}

// Selected and NewRevision are numbers on the model that are cast to YesNoType.
if (bOMs.U_Selected != null)
{
udo.BOMs.U_Selected = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(bOMs.U_Selected.Value);
}

if (bOMs.U_NewRevision != null)
{
udo.BOMs.U_NewRevision = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(bOMs.U_NewRevision.Value);
}

if (bOMs.U_NewRevCode != null)
{
udo.BOMs.U_NewRevCode = bOMs.U_NewRevCode;
}

if (bOMs.U_NewRevStatus != null)
{
// The new revision status is cast to the ItemDetails RevisionStatus enum, not the
// BulkChangeRevisionStatus used by the header filters, so the model's number is read against a
// different enum here.
udo.BOMs.U_NewRevStatus = (global::CylaLia.ProcessForce.API.Documents.ItemDetails.RevisionStatus)(bOMs.U_NewRevStatus.Value);
}


                UDFsToUdo(udo.BOMs, bOMs, true);
            });

            #endregion

            #region Items

            // Items has the most typed fields of any table, but its null-list replacement and
            // deletion run exactly as before.
            if (model.Items == null)
            {
                model.Items = new System.Collections.Generic.List<BulkChangeItems>();
            }

            currentChilds = ((IAdvancedUDOChildBean)udo.Items).IMasterBean.Childs;
            ShouldDeleteDefaults = !model.WithDefauls.Value;

            if (ShouldDeleteDefaults)
            {
              foreach (int ii in (System.Collections.Generic.IEnumerable<int>)currentChilds.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i))
                    udo.Items.DelRowAtPos(ii);
            }

            model.Items.ForEach(items =>
            {
                var itemsAsAdvanced = ((IAdvancedUDOChildBean)udo.Items);
                udo.Items.SetCurrentLine(udo.Items.Count - 1);
                if (itemsAsAdvanced.IsRowFilled())
                {
                    udo.Items.Add();
                    udo.Items.SetCurrentLine(udo.Items.Count - 1);
                }








































if (items.U_ItemCode != null)
{
udo.Items.U_ItemCode = items.U_ItemCode;
}

if (items.U_Revision != null)
{
udo.Items.U_Revision = items.U_Revision;
}

if (items.U_BCComponentType != null)
{
udo.Items.U_BCComponentType = (global::CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType)(items.U_BCComponentType.Value);
}

// U_BCBaseLineNum is nullable on the model, and .Value is read only after the null check.
if (items.U_BCBaseLineNum != null)
{
udo.Items.U_BCBaseLineNum = items.U_BCBaseLineNum.Value;
}

if (items.U_BCBOMCode != null)
{
udo.Items.U_BCBOMCode = items.U_BCBOMCode;
}

if (items.U_BCBOMItemCode != null)
{
udo.Items.U_BCBOMItemCode = items.U_BCBOMItemCode;
}

if (items.U_BCBOMRevision != null)
{
udo.Items.U_BCBOMRevision = items.U_BCBOMRevision;
}

if (items.U_BCNewItemCode != null)
{
udo.Items.U_BCNewItemCode = items.U_BCNewItemCode;
}

if (items.U_BCNewRevision != null)
{
udo.Items.U_BCNewRevision = items.U_BCNewRevision;
}

// U_BCChangedFields is copied verbatim; this method neither parses nor checks its content.
if (items.U_BCChangedFields != null)
{
udo.Items.U_BCChangedFields = items.U_BCChangedFields;
}

if (items.U_BCSelected != null)
{
udo.Items.U_BCSelected = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(items.U_BCSelected.Value);
}

if (items.U_BCIsNew != null)
{
udo.Items.U_BCIsNew = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(items.U_BCIsNew.Value);
}

if (items.U_BCToDelete != null)
{
udo.Items.U_BCToDelete = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(items.U_BCToDelete.Value);
}

if (items.U_Sequence != null)
{
udo.Items.U_Sequence = items.U_Sequence.Value;
}

if (items.U_Description != null)
{
udo.Items.U_Description = items.U_Description;
}

// Factor, quantity, scrap percentage, price and yield each use an explicit cast to double. A null
// skips the cast and keeps the line's existing value.
if (items.U_Factor != null)
{
udo.Items.U_Factor = (double)items.U_Factor.Value;
}

if (items.U_FactorDescription != null)
{
udo.Items.U_FactorDescription = items.U_FactorDescription;
}

if (items.U_Quantity != null)
{
udo.Items.U_Quantity = (double)items.U_Quantity.Value;
}

if (items.U_Formula != null)
{
udo.Items.U_Formula = items.U_Formula;
}

if (items.U_InventoryUoM != null)
{
udo.Items.U_InventoryUoM = items.U_InventoryUoM;
}

if (items.U_ScrapPercentage != null)
{
udo.Items.U_ScrapPercentage = (double)items.U_ScrapPercentage.Value;
}

if (items.U_IssueType != null)
{
// The item issue type is assigned as it stands, with no cast. Resources.U_IssueType further down
// goes through the IssueType enum instead.
udo.Items.U_IssueType = items.U_IssueType;
}

if (items.U_Remarks != null)
{
udo.Items.U_Remarks = items.U_Remarks;
}

if (items.U_WhsCode != null)
{
udo.Items.U_WhsCode = items.U_WhsCode;
}

if (items.U_Price != null)
{
udo.Items.U_Price = (double)items.U_Price.Value;
}

// The price list is unwrapped with .Value and needs no cast, unlike the double-valued fields
// around it.
if (items.U_PriceList != null)
{
udo.Items.U_PriceList = items.U_PriceList.Value;
}

if (items.U_Currency != null)
{
udo.Items.U_Currency = items.U_Currency;
}

if (items.U_OccrCode != null)
{
udo.Items.U_OccrCode = items.U_OccrCode;
}

// OcrCode through OcrCode5 are guarded one by one. A model can therefore set OcrCode3 alone and
// leave the other four as they are on the line.
if (items.U_OcrCode != null)
{
udo.Items.U_OcrCode = items.U_OcrCode;
}

if (items.U_OcrCode2 != null)
{
udo.Items.U_OcrCode2 = items.U_OcrCode2;
}

if (items.U_OcrCode3 != null)
{
udo.Items.U_OcrCode3 = items.U_OcrCode3;
}

if (items.U_OcrCode4 != null)
{
udo.Items.U_OcrCode4 = items.U_OcrCode4;
}

if (items.U_OcrCode5 != null)
{
udo.Items.U_OcrCode5 = items.U_OcrCode5;
}

if (items.U_Project != null)
{
udo.Items.U_Project = items.U_Project;
}

if (items.U_SubRecepitItem != null)
{
udo.Items.U_SubRecepitItem = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(items.U_SubRecepitItem.Value);
}


if (items.U_Yield != null)
{
udo.Items.U_Yield = (double)items.U_Yield.Value;
}


                // Item row user fields are copied after all of the row's typed fields.
                UDFsToUdo(udo.Items, items, true);
            });

            #endregion

            #region Routings

            // Routings, Operations and Resources carry the U_BC tracking fields seen on Items.
            // Each is filled by the same reuse-or-add routine.
            if (model.Routings == null)
            {
                model.Routings = new System.Collections.Generic.List<BulkChangeRoutings>();
            }

            currentChilds = ((IAdvancedUDOChildBean)udo.Routings).IMasterBean.Childs;
            ShouldDeleteDefaults = !model.WithDefauls.Value;

            if (ShouldDeleteDefaults)
            {
              foreach (int ii in (System.Collections.Generic.IEnumerable<int>)currentChilds.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i))
                    udo.Routings.DelRowAtPos(ii);
            }

            model.Routings.ForEach(routings =>
            {
                var routingsAsAdvanced = ((IAdvancedUDOChildBean)udo.Routings);
                udo.Routings.SetCurrentLine(udo.Routings.Count - 1);
                if (routingsAsAdvanced.IsRowFilled())
                {
                    udo.Routings.Add();
                    udo.Routings.SetCurrentLine(udo.Routings.Count - 1);
                }









































if (routings.U_BCBaseLineNum != null)
{
udo.Routings.U_BCBaseLineNum = routings.U_BCBaseLineNum.Value;
}

if (routings.U_BCBOMCode != null)
{
udo.Routings.U_BCBOMCode = routings.U_BCBOMCode;
}

if (routings.U_BCBOMItemCode != null)
{
udo.Routings.U_BCBOMItemCode = routings.U_BCBOMItemCode;
}

if (routings.U_BCBOMRevision != null)
{
udo.Routings.U_BCBOMRevision = routings.U_BCBOMRevision;
}

if (routings.U_BCNewRtgCode != null)
{
udo.Routings.U_BCNewRtgCode = routings.U_BCNewRtgCode;
}

if (routings.U_BCChangedFields != null)
{
udo.Routings.U_BCChangedFields = routings.U_BCChangedFields;
}

if (routings.U_BCSelected != null)
{
udo.Routings.U_BCSelected = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routings.U_BCSelected.Value);
}

if (routings.U_BCIsNew != null)
{
udo.Routings.U_BCIsNew = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routings.U_BCIsNew.Value);
}

if (routings.U_BCToDelete != null)
{
udo.Routings.U_BCToDelete = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routings.U_BCToDelete.Value);
}

if (routings.U_RtgCode != null)
{
udo.Routings.U_RtgCode = routings.U_RtgCode;
}

if (routings.U_IsDefault != null)
{
// U_IsDefault and U_IsRollUpDefault are assigned without .Value or a cast, so the UDO properties
// accept the model's type directly, unlike the enum flags around them.
udo.Routings.U_IsDefault = routings.U_IsDefault;
}

if (routings.U_IsRollUpDefault != null)
{
udo.Routings.U_IsRollUpDefault = routings.U_IsRollUpDefault;
}

if (routings.U_TechInstructions != null)
{
udo.Routings.U_TechInstructions = routings.U_TechInstructions;
}

// ValidF and ValidT are guarded separately. A model may therefore set one end of the validity
// range and keep the other end's current value.
if (routings.U_ValidF != null)
{
udo.Routings.U_ValidF = routings.U_ValidF.Value;
}

if (routings.U_ValidT != null)
{
udo.Routings.U_ValidT = routings.U_ValidT.Value;
}

if (routings.U_Remarks != null)
{
udo.Routings.U_Remarks = routings.U_Remarks;
}


                UDFsToUdo(udo.Routings, routings, true);
            });

            #endregion

            #region Operations

            // Operations follow the same steps: the list is created if null, and old rows are
            // removed only when WithDefauls is false.
            if (model.Operations == null)
            {
                model.Operations = new System.Collections.Generic.List<BulkChangeOperations>();
            }

            currentChilds = ((IAdvancedUDOChildBean)udo.Operations).IMasterBean.Childs;
            ShouldDeleteDefaults = !model.WithDefauls.Value;

            if (ShouldDeleteDefaults)
            {
              foreach (int ii in (System.Collections.Generic.IEnumerable<int>)currentChilds.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i))
                    udo.Operations.DelRowAtPos(ii);
            }

            model.Operations.ForEach(operations =>
            {
                var operationsAsAdvanced = ((IAdvancedUDOChildBean)udo.Operations);
                udo.Operations.SetCurrentLine(udo.Operations.Count - 1);
                if (operationsAsAdvanced.IsRowFilled())
                {
                    udo.Operations.Add();
                    udo.Operations.SetCurrentLine(udo.Operations.Count - 1);
                }


















                
                
                

                


if (operations.U_BCBaseLineNum != null)
{
udo.Operations.U_BCBaseLineNum = operations.U_BCBaseLineNum.Value;
}

if (operations.U_BCBOMCode != null)
{
udo.Operations.U_BCBOMCode = operations.U_BCBOMCode;
}

if (operations.U_BCBOMItemCode != null)
{
udo.Operations.U_BCBOMItemCode = operations.U_BCBOMItemCode;
}

if (operations.U_BCBOMRevision != null)
{
udo.Operations.U_BCBOMRevision = operations.U_BCBOMRevision;
}

if (operations.U_BCNewOprCode != null)
{
udo.Operations.U_BCNewOprCode = operations.U_BCNewOprCode;
}

if (operations.U_BCChangedFields != null)
{
udo.Operations.U_BCChangedFields = operations.U_BCChangedFields;
}

if (operations.U_BCSelected != null)
{
udo.Operations.U_BCSelected = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(operations.U_BCSelected.Value);
}

if (operations.U_BCIsNew != null)
{
udo.Operations.U_BCIsNew = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(operations.U_BCIsNew.Value);
}

if (operations.U_BCToDelete != null)
{
udo.Operations.U_BCToDelete = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(operations.U_BCToDelete.Value);
}

if (operations.U_RtgCode != null)
{
udo.Operations.U_RtgCode = operations.U_RtgCode;
}

if (operations.U_OprCode != null)
{
udo.Operations.U_OprCode = operations.U_OprCode;
}

// OprSequence and OprOverlayId are unwrapped without conversion, whereas OprOverlayQty below needs
// an explicit double cast.
if (operations.U_OprSequence != null)
{
udo.Operations.U_OprSequence = operations.U_OprSequence.Value;
}

if (operations.U_OprOverlayId != null)
{
udo.Operations.U_OprOverlayId = operations.U_OprOverlayId.Value;
}

if (operations.U_OprOverlayCode != null)
{
udo.Operations.U_OprOverlayCode = operations.U_OprOverlayCode;
}

if (operations.U_OprOverlayQty != null)
{
udo.Operations.U_OprOverlayQty = (double)operations.U_OprOverlayQty.Value;
}

if (operations.U_Remarks != null)
{
udo.Operations.U_Remarks = operations.U_Remarks;
}

if (operations.U_IgnoreYield != null)
{
udo.Operations.U_IgnoreYield = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(operations.U_IgnoreYield.Value);
}

if (operations.U_TestProtocolNo != null)
{
udo.Operations.U_TestProtocolNo = operations.U_TestProtocolNo;
}

if (operations.U_QCActive != null)
{
udo.Operations.U_QCActive = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(operations.U_QCActive.Value);
}

if (operations.U_ForceExecOrder != null)
{
udo.Operations.U_ForceExecOrder = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(operations.U_ForceExecOrder.Value);
}

// The relation type number is cast to OperationRelationType, again with no check that it names a
// defined member.
if (operations.U_RelationType != null)
{
udo.Operations.U_RelationType = (global::CylaLia.ProcessForce.API.Enumerators.OperationRelationType)(operations.U_RelationType.Value);
}


                UDFsToUdo(udo.Operations, operations, true);
            });

            #endregion

            #region Resources

            // Resources is the last table. Besides the tracking fields, its rows hold times, rates
            // and cycle settings.
            if (model.Resources == null)
            {
                model.Resources = new System.Collections.Generic.List<BulkChangeResources>();
            }

            currentChilds = ((IAdvancedUDOChildBean)udo.Resources).IMasterBean.Childs;
            ShouldDeleteDefaults = !model.WithDefauls.Value;

            if (ShouldDeleteDefaults)
            {
              foreach (int ii in (System.Collections.Generic.IEnumerable<int>)currentChilds.Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition).OrderByDescending(i => i))
                    udo.Resources.DelRowAtPos(ii);
            }

            model.Resources.ForEach(resources =>
            {
                var resourcesAsAdvanced = ((IAdvancedUDOChildBean)udo.Resources);
                udo.Resources.SetCurrentLine(udo.Resources.Count - 1);
                if (resourcesAsAdvanced.IsRowFilled())
                {
                    udo.Resources.Add();
                    udo.Resources.SetCurrentLine(udo.Resources.Count - 1);
                }
























if (resources.U_RscCode != null)
{
udo.Resources.U_RscCode = resources.U_RscCode;
}

if (resources.U_BCBaseLineNum != null)
{
udo.Resources.U_BCBaseLineNum = resources.U_BCBaseLineNum.Value;
}

if (resources.U_BCBOMCode != null)
{
udo.Resources.U_BCBOMCode = resources.U_BCBOMCode;
}

if (resources.U_BCBOMItemCode != null)
{
udo.Resources.U_BCBOMItemCode = resources.U_BCBOMItemCode;
}

if (resources.U_BCBOMRevision != null)
{
udo.Resources.U_BCBOMRevision = resources.U_BCBOMRevision;
}

if (resources.U_BCNewRscCode != null)
{
udo.Resources.U_BCNewRscCode = resources.U_BCNewRscCode;
}

if (resources.U_BCChangedFields != null)
{
udo.Resources.U_BCChangedFields = resources.U_BCChangedFields;
}

if (resources.U_BCSelected != null)
{
udo.Resources.U_BCSelected = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(resources.U_BCSelected.Value);
}

if (resources.U_BCIsNew != null)
{
udo.Resources.U_BCIsNew = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(resources.U_BCIsNew.Value);
}

if (resources.U_BCToDelete != null)
{
udo.Resources.U_BCToDelete = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(resources.U_BCToDelete.Value);
}

if (resources.U_RtgCode != null)
{
udo.Resources.U_RtgCode = resources.U_RtgCode;
}

// U_RtgOprCode is nullable on the model and is unwrapped with .Value, while U_RtgCode and
// U_OprCode next to it are assigned directly.
if (resources.U_RtgOprCode != null)
{
udo.Resources.U_RtgOprCode = resources.U_RtgOprCode.Value;
}

if (resources.U_OprCode != null)
{
udo.Resources.U_OprCode = resources.U_OprCode;
}

if (resources.U_IsDefault != null)
{
udo.Resources.U_IsDefault = resources.U_IsDefault;
}

if (resources.U_MachineCode != null)
{
udo.Resources.U_MachineCode = resources.U_MachineCode;
}

// The four times are cast to double one by one. A resource row may update only its setup time and
// keep its current queue, run and stock times.
if (resources.U_QueueTime != null)
{
udo.Resources.U_QueueTime = (double)resources.U_QueueTime.Value;
}

if (resources.U_SetupTime != null)
{
udo.Resources.U_SetupTime = (double)resources.U_SetupTime.Value;
}

if (resources.U_RunTime != null)
{
udo.Resources.U_RunTime = (double)resources.U_RunTime.Value;
}

if (resources.U_StockTime != null)
{
udo.Resources.U_StockTime = (double)resources.U_StockTime.Value;
}

// Each time has a matching rate whose number is cast to RateType. A time and its rate are guarded
// separately, so either can change without the other.
if (resources.U_RunRate != null)
{
udo.Resources.U_RunRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(resources.U_RunRate.Value);
}

if (resources.U_StockRate != null)
{
udo.Resources.U_StockRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(resources.U_StockRate.Value);
}

if (resources.U_SetupRate != null)
{
udo.Resources.U_SetupRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(resources.U_SetupRate.Value);
}

if (resources.U_QueueRate != null)
{
udo.Resources.U_QueueRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(resources.U_QueueRate.Value);
}

if (resources.U_Remarks != null)
{
udo.Resources.U_Remarks = resources.U_Remarks;
}

if (resources.U_HasCycles != null)
{
udo.Resources.U_HasCycles = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(resources.U_HasCycles.Value);
}

// Cycle capacity is cast to double and the number of resources is unwrapped as it is. Both are
// written whether or not HasCycles is set in the same row.
if (resources.U_CycleCap != null)
{
udo.Resources.U_CycleCap = (double)resources.U_CycleCap.Value;
}

if (resources.U_NrOfResources != null)
{
udo.Resources.U_NrOfResources = resources.U_NrOfResources.Value;
}

if (resources.U_IssueType != null)
{
udo.Resources.U_IssueType = (global::CylaLia.ProcessForce.API.Enumerators.IssueType)(resources.U_IssueType.Value);
}

if (resources.U_Project != null)
{
udo.Resources.U_Project = resources.U_Project;
}

if (resources.U_OcrCode != null)
{
udo.Resources.U_OcrCode = resources.U_OcrCode;
}

if (resources.U_OcrCode2 != null)
{
udo.Resources.U_OcrCode2 = resources.U_OcrCode2;
}

if (resources.U_OcrCode3 != null)
{
udo.Resources.U_OcrCode3 = resources.U_OcrCode3;
}

if (resources.U_OcrCode4 != null)
{
udo.Resources.U_OcrCode4 = resources.U_OcrCode4;
}

if (resources.U_OcrCode5 != null)
{
udo.Resources.U_OcrCode5 = resources.U_OcrCode5;
}


                // Resource row user fields are copied last, after all the row's typed fields,
                // matching every other table.
                UDFsToUdo(udo.Resources, resources, true);
            });

            #endregion

            // The instance that was passed in is returned, now holding the header, its user fields
            // and all ten child tables.
            return udo;
        }
    }
}
