/*
 * Maps a bulk change scenario between its document object (IBulkChangeScenario) and the plug-in's
 * model, in both directions. UdoToModel copies every header field as it is, converts each child
 * collection through serializerHelper, merges the result with the model's existing list via
 * JoinLists, and finishes with the user-defined fields. ModelToUdo writes only the model values
 * that are set, so a null leaves the document's value in place. It fills the five filter
 * collections first, then routings, operations and resources, and writes the header's user-defined
 * fields last. Child rows are matched by U_LineNum, and a line numbered 0 goes to the last row or
 * to a newly added one; for routings, operations and resources, an unmatched non-zero number
 * throws NotFoundException, and operations and resources first drop document rows that the model
 * does not carry.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BulkChangeScenario;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BulkChangeScenario
{
    using BulkChangeScenario = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario.BulkChangeScenario;

    public partial class BulkChangeScenarioSerializer : ProcessForceUdoBeanSerializer<BulkChangeScenario, IBulkChangeScenario>
    {
        /// <summary>
        /// Reads the document into the model. Each header field is assigned even when the document
        /// value is empty or default, so the model's previous value is always replaced. For each
        /// child collection, serializerHelper.ConvertUdoChildBeansToModel converts the document
        /// rows using the same options. JoinLists then combines them with the model's current list,
        /// and its result becomes the model's list. UDFsFromUdo runs only after all standard fields
        /// and child lists are in place.
        /// </summary>
        public override void UdoToModel(IBulkChangeScenario udo, BulkChangeScenario model, ModelGenerationOptions options)
        {
            // Header fields are copied one to one with no null check, so for these fields the
            // model mirrors the document exactly.
            model.U_RtgCodeFilter = udo.U_RtgCodeFilter;
            model.U_RtgCodesFilter = udo.U_RtgCodesFilter;
            model.U_BOMCode = udo.U_BOMCode;
            model.U_BOMCodes = udo.U_BOMCodes;
            model.U_BOMItemCode = udo.U_BOMItemCode;
            model.U_NewRtgCode = udo.U_NewRtgCode;
            model.U_Status = udo.U_Status;
            model.U_MaxItemLevel = udo.U_MaxItemLevel;
            model.U_ConsiderPhantoms = udo.U_ConsiderPhantoms;
            model.U_BOMFilter = udo.U_BOMFilter;
            model.U_RoutingFilter = udo.U_RoutingFilter;
            model.U_OperationFilter = udo.U_OperationFilter;
            model.U_ResourceFilter = udo.U_ResourceFilter;
            // Every child list is rebuilt the same way: converted document rows plus the model's
            // existing list go through JoinLists, and the type arguments name the model row type
            // and its document row interface for that collection.
            model.FilterItems = JoinLists(model.FilterItems, serializerHelper.ConvertUdoChildBeansToModel<BulkChangeScenarioFilterItems, IBulkChangeScenarioFilterItems>(udo.FilterItems, options), options);
            model.FilterProperties = JoinLists(model.FilterProperties, serializerHelper.ConvertUdoChildBeansToModel<BulkChangeScenarioFilterProperties, IBulkChangeScenarioFilterProperties>(udo.FilterProperties, options), options);
            model.FilterRoutings = JoinLists(model.FilterRoutings, serializerHelper.ConvertUdoChildBeansToModel<BulkChangeScenarioFilterProdProcRoutings, IBulkChangeScenarioFilterProdProcRoutings>(udo.FilterRoutings, options), options);
            model.FilterOperations = JoinLists(model.FilterOperations, serializerHelper.ConvertUdoChildBeansToModel<BulkChangeScenarioFilterProdProcOperations, IBulkChangeScenarioFilterProdProcOperations>(udo.FilterOperations, options), options);
            model.FilterResources = JoinLists(model.FilterResources, serializerHelper.ConvertUdoChildBeansToModel<BulkChangeScenarioFilterProdProcResources, IBulkChangeScenarioFilterProdProcResources>(udo.FilterResources, options), options);
            // BOMs and Items are read into the model here; ModelToUdo writes back only the filter,
            // routing, operation and resource collections.
            model.BOMs = JoinLists(model.BOMs, serializerHelper.ConvertUdoChildBeansToModel<BulkChangeBOMs, IBulkChangeBOMs>(udo.BOMs, options), options);
            model.Items = JoinLists(model.Items, serializerHelper.ConvertUdoChildBeansToModel<BulkChangeItems, IBulkChangeItems>(udo.Items, options), options);
            model.Routings = JoinLists(model.Routings, serializerHelper.ConvertUdoChildBeansToModel<BulkChangeRoutings, IBulkChangeRoutings>(udo.Routings, options), options);
            model.Operations = JoinLists(model.Operations, serializerHelper.ConvertUdoChildBeansToModel<BulkChangeOperations, IBulkChangeOperations>(udo.Operations, options), options);
            model.Resources = JoinLists(model.Resources, serializerHelper.ConvertUdoChildBeansToModel<BulkChangeResources, IBulkChangeResources>(udo.Resources, options), options);
            UDFsFromUdo(udo, model, options);
        }

        /// <summary>
        /// Writes the model into an existing document. A field is written only when its model value
        /// is non-null, or HasValue for nullable values, so partial input updates just the fields
        /// it carries and cannot clear a document field. Collections follow in a fixed order: the
        /// five filters, then routings, operations and resources, and the header's user-defined
        /// fields last. A NotFoundException in the routing, operation or resource section stops the
        /// method after the earlier sections have already been written to the document.
        /// </summary>
        public override void ModelToUdo(BulkChangeScenario model, IBulkChangeScenario udo)
        {
            if (model.U_RtgCodeFilter != null)
            {
                udo.U_RtgCodeFilter = model.U_RtgCodeFilter;
            }
            if (model.U_RtgCodesFilter != null)
            {
                udo.U_RtgCodesFilter = model.U_RtgCodesFilter;
            }
            if (model.U_BOMCode != null)
            {
                udo.U_BOMCode = model.U_BOMCode;
            }
            if (model.U_BOMCodes != null)
            {
                udo.U_BOMCodes = model.U_BOMCodes;
            }
            if (model.U_BOMItemCode != null)
            {
                udo.U_BOMItemCode = model.U_BOMItemCode;
            }
            if (model.U_NewRtgCode != null)
            {
                udo.U_NewRtgCode = model.U_NewRtgCode;
            }
            // Nullable values are unwrapped with Value only after HasValue, so an unset status,
            // item level or phantom flag leaves the document value as it is.
            if (model.U_Status.HasValue)
            {
                udo.U_Status = model.U_Status.Value;
            }
            if (model.U_MaxItemLevel.HasValue)
            {
                udo.U_MaxItemLevel = model.U_MaxItemLevel.Value;
            }
            if (model.U_ConsiderPhantoms.HasValue)
            {
                udo.U_ConsiderPhantoms = model.U_ConsiderPhantoms.Value;
            }
            if (model.U_BOMFilter != null)
            {
                udo.U_BOMFilter = model.U_BOMFilter;
            }
            if (model.U_RoutingFilter != null)
            {
                udo.U_RoutingFilter = model.U_RoutingFilter;
            }
            if (model.U_OperationFilter != null)
            {
                udo.U_OperationFilter = model.U_OperationFilter;
            }
            if (model.U_ResourceFilter != null)
            {
                udo.U_ResourceFilter = model.U_ResourceFilter;
            }
            // For each filter line, a document row with the same U_LineNum is updated. Otherwise
            // (and always for U_LineNum 0, a new line) the line is written to the last row, or to
            // a new row added when that row is filled.
            foreach (var filterItems in model.FilterItems)
            {
                var childBean = udo.FilterItems.FirstOrDefault(childBean => filterItems.U_LineNum != 0 && (childBean as IBulkChangeScenarioFilterItems).U_LineNum == filterItems.U_LineNum) as IBulkChangeScenarioFilterItems;

                if (childBean == null)
                {
                    // Moves the cursor to the last row; if that row is already filled, a row is
                    // added and the cursor moves to the new last index, so an unfilled trailing
                    // row is reused. Example: with 3 rows and the row at index 2 filled, Add makes
                    // 4 rows and the cursor moves to index 3.
                    udo.FilterItems.SetCurrentLine((udo.FilterItems as IUDOChildBean).Count - 1);
                    if ((udo.FilterItems as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.FilterItems.Add();
                        udo.FilterItems.SetCurrentLine((udo.FilterItems as IUDOChildBean).Count - 1);
                    }
                    // The collection itself is used as the row to write, so the assignments below
                    // go through whichever line SetCurrentLine selected last.
                    childBean = udo.FilterItems;
                }
                // Only set model values are written, and U_LineNum itself is never copied to the
                // row.
                if (filterItems.U_ItemCode != null)
                {
                    childBean.U_ItemCode = filterItems.U_ItemCode;
                }
                if (filterItems.U_ComponentType.HasValue)
                {
                    childBean.U_ComponentType = filterItems.U_ComponentType.Value;
                }
                // Row-level user-defined fields follow the standard fields of the same row, while
                // the cursor still points at an appended row.
                UDFsToUdo(childBean, filterItems, true);
            }

            // Same row handling as the item filter lines: a row with the same line number is
            // updated, and otherwise the line is written to the trailing or a newly added row.
            foreach (var filterProperties in model.FilterProperties)
            {
                var childBean = udo.FilterProperties.FirstOrDefault(childBean => filterProperties.U_LineNum != 0 && (childBean as IBulkChangeScenarioFilterProperties).U_LineNum == filterProperties.U_LineNum) as IBulkChangeScenarioFilterProperties;

                if (childBean == null)
                {
                    udo.FilterProperties.SetCurrentLine((udo.FilterProperties as IUDOChildBean).Count - 1);
                    if ((udo.FilterProperties as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.FilterProperties.Add();
                        udo.FilterProperties.SetCurrentLine((udo.FilterProperties as IUDOChildBean).Count - 1);
                    }
                    childBean = udo.FilterProperties;
                }
                if (filterProperties.U_PropertyCode != null)
                {
                    childBean.U_PropertyCode = filterProperties.U_PropertyCode;
                }
                if (filterProperties.U_Selected.HasValue)
                {
                    childBean.U_Selected = filterProperties.U_Selected.Value;
                }
                UDFsToUdo(childBean, filterProperties, true);
            }

            // Routing, operation and resource filter lines use the same match-or-append handling
            // as the item filter lines. Each copies only its code field and then its user-defined
            // fields, and an unmatched line number never raises an error here.
            foreach (var filterRoutings in model.FilterRoutings)
            {
                var childBean = udo.FilterRoutings.FirstOrDefault(childBean => filterRoutings.U_LineNum != 0 && (childBean as IBulkChangeScenarioFilterProdProcRoutings).U_LineNum == filterRoutings.U_LineNum) as IBulkChangeScenarioFilterProdProcRoutings;

                if (childBean == null)
                {
                    udo.FilterRoutings.SetCurrentLine((udo.FilterRoutings as IUDOChildBean).Count - 1);
                    if ((udo.FilterRoutings as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.FilterRoutings.Add();
                        udo.FilterRoutings.SetCurrentLine((udo.FilterRoutings as IUDOChildBean).Count - 1);
                    }
                    childBean = udo.FilterRoutings;
                }
                if (filterRoutings.U_RtgCode != null)
                {
                    childBean.U_RtgCode = filterRoutings.U_RtgCode;
                }
                UDFsToUdo(childBean, filterRoutings, true);
            }

            foreach (var filterOperations in model.FilterOperations)
            {
                var childBean = udo.FilterOperations.FirstOrDefault(childBean => filterOperations.U_LineNum != 0 && (childBean as IBulkChangeScenarioFilterProdProcOperations).U_LineNum == filterOperations.U_LineNum) as IBulkChangeScenarioFilterProdProcOperations;

                if (childBean == null)
                {
                    udo.FilterOperations.SetCurrentLine((udo.FilterOperations as IUDOChildBean).Count - 1);
                    if ((udo.FilterOperations as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.FilterOperations.Add();
                        udo.FilterOperations.SetCurrentLine((udo.FilterOperations as IUDOChildBean).Count - 1);
                    }
                    childBean = udo.FilterOperations;
                }
                if (filterOperations.U_OprCode != null)
                {
                    childBean.U_OprCode = filterOperations.U_OprCode;
                }
                UDFsToUdo(childBean, filterOperations, true);
            }

            foreach (var filterResources in model.FilterResources)
            {
                var childBean = udo.FilterResources.FirstOrDefault(childBean => filterResources.U_LineNum != 0 && (childBean as IBulkChangeScenarioFilterProdProcResources).U_LineNum == filterResources.U_LineNum) as IBulkChangeScenarioFilterProdProcResources;

                if (childBean == null)
                {
                    udo.FilterResources.SetCurrentLine((udo.FilterResources as IUDOChildBean).Count - 1);
                    if ((udo.FilterResources as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.FilterResources.Add();
                        udo.FilterResources.SetCurrentLine((udo.FilterResources as IUDOChildBean).Count - 1);
                    }
                    childBean = udo.FilterResources;
                }
                if (filterResources.U_RscCode != null)
                {
                    childBean.U_RscCode = filterResources.U_RscCode;
                }
                UDFsToUdo(childBean, filterResources, true);
            }

            // Snapshot of the routing rows taken before any row is added. Lookups for non-zero
            // line numbers see only rows that already existed, so a row appended for a 0-numbered
            // line cannot be matched by a later model line. No routing rows are removed first, so
            // document routings absent from the model stay as they are.
            var routingsMasterBean = udo.Routings.ToList();
            foreach (var routings in model.Routings)
            {
                IBulkChangeRoutings childBean;

                // U_LineNum 0 marks a new routing line: it takes the last row when that row is
                // unfilled, and otherwise a newly added row.
                if (routings.U_LineNum == 0)
                {
                    udo.Routings.SetCurrentLine((udo.Routings as IUDOChildBean).Count - 1);
                    if ((udo.Routings as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Routings.Add();
                        udo.Routings.SetCurrentLine((udo.Routings as IUDOChildBean).Count - 1);
                    }
                    childBean = udo.Routings;
                }
                else
                {
                    // A non-zero line number must name a row in the snapshot; the first row with
                    // that U_LineNum is updated in place.
                    childBean = routingsMasterBean.FirstOrDefault(childBean => (childBean as IBulkChangeRoutings).U_LineNum == routings.U_LineNum) as IBulkChangeRoutings;
                    if (childBean == null)
                    {
                        // The exception carries the row property path and the line number that was
                        // not found. Example: a model routing with U_LineNum 5 against document
                        // rows 1 and 2 throws here, after the header, the filters and any earlier
                        // routings have already been written.
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.BulkChangeScenario.IBulkChangeRoutings.U_LineNum", $"{routings.U_LineNum}");
                    }
                }
                
                // From here on, each routing field is copied only when set, following the same
                // rule as the header.
                if (routings.U_BCBaseLineNum.HasValue)
                {
                    childBean.U_BCBaseLineNum = routings.U_BCBaseLineNum.Value;
                }
                if (routings.U_BCBOMCode != null)
                {
                    childBean.U_BCBOMCode = routings.U_BCBOMCode;
                }
                if (routings.U_BCBOMItemCode != null)
                {
                    childBean.U_BCBOMItemCode = routings.U_BCBOMItemCode;
                }
                if (routings.U_BCBOMRevision != null)
                {
                    childBean.U_BCBOMRevision = routings.U_BCBOMRevision;
                }
                if (routings.U_BCNewRtgCode != null)
                {
                    childBean.U_BCNewRtgCode = routings.U_BCNewRtgCode;
                }
                if (routings.U_BCChangedFields != null)
                {
                    childBean.U_BCChangedFields = routings.U_BCChangedFields;
                }
                if (routings.U_BCSelected.HasValue)
                {
                    childBean.U_BCSelected = routings.U_BCSelected.Value;
                }
                if (routings.U_BCIsNew.HasValue)
                {
                    childBean.U_BCIsNew = routings.U_BCIsNew.Value;
                }
                if (routings.U_BCToDelete.HasValue)
                {
                    childBean.U_BCToDelete = routings.U_BCToDelete.Value;
                }
                if (routings.U_RtgCode != null)
                {
                    childBean.U_RtgCode = routings.U_RtgCode;
                }
                // U_IsDefault and U_IsRollUpDefault are compared with null and assigned as they
                // are, without the Value unwrapping used for the validity dates below.
                if (routings.U_IsDefault != null)
                {
                    childBean.U_IsDefault = routings.U_IsDefault;
                }
                if (routings.U_IsRollUpDefault != null)
                {
                    childBean.U_IsRollUpDefault = routings.U_IsRollUpDefault;
                }
                if (routings.U_TechInstructions != null)
                {
                    childBean.U_TechInstructions = routings.U_TechInstructions;
                }
                // Validity dates are unwrapped only when present, so a model without a date leaves
                // the document's date untouched.
                if (routings.U_ValidF.HasValue)
                {
                    childBean.U_ValidF = routings.U_ValidF.Value;
                }
                if (routings.U_ValidT.HasValue)
                {
                    childBean.U_ValidT = routings.U_ValidT.Value;
                }
                if (routings.U_Remarks != null)
                {
                    childBean.U_Remarks = routings.U_Remarks;
                }
                UDFsToUdo(childBean, routings, true);
            }

            // Snapshot of the operation rows taken before pruning; it also serves as the lookup
            // source for non-zero line numbers below.
            var operationsMasterBean = udo.Operations.ToList();
            foreach (var childBean in operationsMasterBean.Where(childBean => !model.Operations.Any(operations => (childBean as IBulkChangeOperations).U_LineNum == operations.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled())
                .ToList())
            {
                // Removal goes through the document collection, while the snapshot still holds the
                // removed rows.
                udo.Operations.Remove(childBean);
            }

            foreach (var operations in model.Operations)
            {
                IBulkChangeOperations childBean;

                // A 0-numbered line takes the last remaining row after pruning if that row is
                // unfilled, and otherwise a newly added row.
                if (operations.U_LineNum == 0)
                {
                    udo.Operations.SetCurrentLine((udo.Operations as IUDOChildBean).Count - 1);
                    if ((udo.Operations as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Operations.Add();
                        udo.Operations.SetCurrentLine((udo.Operations as IUDOChildBean).Count - 1);
                    }
                    childBean = udo.Operations;
                }
                else
                {
                    // Looked up in the pre-pruning snapshot; the number must match a row, or the
                    // method stops with NotFoundException.
                    childBean = operationsMasterBean.FirstOrDefault(childBean => (childBean as IBulkChangeOperations).U_LineNum == operations.U_LineNum) as IBulkChangeOperations;
                    if (childBean == null)
                    {
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.BulkChangeScenario.IBulkChangeOperations.U_LineNum", $"{operations.U_LineNum}");
                    }
                }

                if (operations.U_BCBaseLineNum.HasValue)
                {
                    childBean.U_BCBaseLineNum = operations.U_BCBaseLineNum.Value;
                }
                if (operations.U_BCBOMCode != null)
                {
                    childBean.U_BCBOMCode = operations.U_BCBOMCode;
                }
                if (operations.U_BCBOMItemCode != null)
                {
                    childBean.U_BCBOMItemCode = operations.U_BCBOMItemCode;
                }
                if (operations.U_BCBOMRevision != null)
                {
                    childBean.U_BCBOMRevision = operations.U_BCBOMRevision;
                }
                if (operations.U_BCNewOprCode != null)
                {
                    childBean.U_BCNewOprCode = operations.U_BCNewOprCode;
                }
                if (operations.U_BCChangedFields != null)
                {
                    childBean.U_BCChangedFields = operations.U_BCChangedFields;
                }
                if (operations.U_BCSelected.HasValue)
                {
                    childBean.U_BCSelected = operations.U_BCSelected.Value;
                }
                if (operations.U_BCIsNew.HasValue)
                {
                    childBean.U_BCIsNew = operations.U_BCIsNew.Value;
                }
                if (operations.U_BCToDelete.HasValue)
                {
                    childBean.U_BCToDelete = operations.U_BCToDelete.Value;
                }
                if (operations.U_RtgCode != null)
                {
                    childBean.U_RtgCode = operations.U_RtgCode;
                }
                if (operations.U_OprCode != null)
                {
                    childBean.U_OprCode = operations.U_OprCode;
                }
                if (operations.U_OprSequence.HasValue)
                {
                    childBean.U_OprSequence = operations.U_OprSequence.Value;
                }
                if (operations.U_OprOverlayId.HasValue)
                {
                    childBean.U_OprOverlayId = operations.U_OprOverlayId.Value;
                }
                if (operations.U_OprOverlayCode != null)
                {
                    childBean.U_OprOverlayCode = operations.U_OprOverlayCode;
                }
                if (operations.U_OprOverlayQty.HasValue)
                {
                    // The overlay quantity is converted with an explicit double cast before it is
                    // stored in the document row.
                    childBean.U_OprOverlayQty = (double)operations.U_OprOverlayQty.Value;
                }
                if (operations.U_Remarks != null)
                {
                    childBean.U_Remarks = operations.U_Remarks;
                }
                if (operations.U_IgnoreYield.HasValue)
                {
                    childBean.U_IgnoreYield = operations.U_IgnoreYield.Value;
                }
                if (operations.U_TestProtocolNo != null)
                {
                    childBean.U_TestProtocolNo = operations.U_TestProtocolNo;
                }
                if (operations.U_QCActive.HasValue)
                {
                    childBean.U_QCActive = operations.U_QCActive.Value;
                }
                if (operations.U_ForceExecOrder.HasValue)
                {
                    childBean.U_ForceExecOrder = operations.U_ForceExecOrder.Value;
                }
                if (operations.U_RelationType.HasValue)
                {
                    childBean.U_RelationType = operations.U_RelationType.Value;
                }
                UDFsToUdo(childBean, operations, true);
            }

            // Resource rows are pruned and then written under the same rules as operations. Rows
            // whose U_LineNum is not in the model, or that are not filled, are removed first,
            // using a snapshot that also serves the lookups below.
            var resourcesMasterBean = udo.Resources.ToList();
            foreach (var childBean in resourcesMasterBean.Where(childBean => !model.Resources.Any(resources => (childBean as IBulkChangeResources).U_LineNum == resources.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled())
                .ToList())
            {
                udo.Resources.Remove(childBean);
            }

            foreach (var resources in model.Resources)
            {
                IBulkChangeResources childBean;

                // New resource line: it reuses the last row if that row is unfilled, and otherwise
                // adds one.
                if (resources.U_LineNum == 0)
                {
                    udo.Resources.SetCurrentLine((udo.Resources as IUDOChildBean).Count - 1);
                    if ((udo.Resources as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Resources.Add();
                        udo.Resources.SetCurrentLine((udo.Resources as IUDOChildBean).Count - 1);
                    }
                    childBean = udo.Resources;
                }
                else
                {
                    // A non-zero line number must exist in the snapshot; otherwise
                    // NotFoundException reports the missing number.
                    childBean = resourcesMasterBean.FirstOrDefault(childBean => (childBean as IBulkChangeResources).U_LineNum == resources.U_LineNum) as IBulkChangeResources;
                    if (childBean == null)
                    {
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.BulkChangeScenario.IBulkChangeResources.U_LineNum", $"{resources.U_LineNum}");
                    }
                }
                if (resources.U_RscCode != null)
                {
                    childBean.U_RscCode = resources.U_RscCode;
                }
                if (resources.U_BCBaseLineNum.HasValue)
                {
                    childBean.U_BCBaseLineNum = resources.U_BCBaseLineNum.Value;
                }
                if (resources.U_BCBOMCode != null)
                {
                    childBean.U_BCBOMCode = resources.U_BCBOMCode;
                }
                if (resources.U_BCBOMItemCode != null)
                {
                    childBean.U_BCBOMItemCode = resources.U_BCBOMItemCode;
                }
                if (resources.U_BCBOMRevision != null)
                {
                    childBean.U_BCBOMRevision = resources.U_BCBOMRevision;
                }
                if (resources.U_BCNewRscCode != null)
                {
                    childBean.U_BCNewRscCode = resources.U_BCNewRscCode;
                }
                if (resources.U_BCChangedFields != null)
                {
                    childBean.U_BCChangedFields = resources.U_BCChangedFields;
                }
                if (resources.U_BCSelected.HasValue)
                {
                    childBean.U_BCSelected = resources.U_BCSelected.Value;
                }
                if (resources.U_BCIsNew.HasValue)
                {
                    childBean.U_BCIsNew = resources.U_BCIsNew.Value;
                }
                if (resources.U_BCToDelete.HasValue)
                {
                    childBean.U_BCToDelete = resources.U_BCToDelete.Value;
                }
                if (resources.U_RtgCode != null)
                {
                    childBean.U_RtgCode = resources.U_RtgCode;
                }
                if (resources.U_RtgOprCode.HasValue)
                {
                    childBean.U_RtgOprCode = resources.U_RtgOprCode.Value;
                }
                if (resources.U_OprCode != null)
                {
                    childBean.U_OprCode = resources.U_OprCode;
                }
                if (resources.U_IsDefault != null)
                {
                    childBean.U_IsDefault = resources.U_IsDefault;
                }
                if (resources.U_MachineCode != null)
                {
                    childBean.U_MachineCode = resources.U_MachineCode;
                }
                if (resources.U_QueueTime.HasValue )
                {
                    // The queue, setup, run and stock times are cast explicitly to double, while
                    // the four rates below are assigned from Value without a cast.
                    childBean.U_QueueTime = (double)resources.U_QueueTime.Value;
                }
                if (resources.U_SetupTime.HasValue)
                {
                    childBean.U_SetupTime = (double)resources.U_SetupTime.Value;
                }
                if (resources.U_RunTime.HasValue)
                {
                    childBean.U_RunTime = (double)resources.U_RunTime.Value;
                }
                if (resources.U_StockTime.HasValue)
                {
                    childBean.U_StockTime = (double)resources.U_StockTime.Value;
                }
                if (resources.U_RunRate.HasValue)
                {
                    childBean.U_RunRate = resources.U_RunRate.Value;
                }
                if (resources.U_StockRate.HasValue)
                {
                    childBean.U_StockRate = resources.U_StockRate.Value;
                }
                if (resources.U_SetupRate.HasValue)
                {
                    childBean.U_SetupRate = resources.U_SetupRate.Value;
                }
                if (resources.U_QueueRate.HasValue)
                {
                    childBean.U_QueueRate = resources.U_QueueRate.Value;
                }
                if (resources.U_Remarks != null)
                {
                    childBean.U_Remarks = resources.U_Remarks;
                }
                if (resources.U_HasCycles.HasValue)
                {
                    childBean.U_HasCycles = resources.U_HasCycles.Value;
                }
                // The cycle capacity is also cast to double; the resource count and issue type are
                // unwrapped without a cast.
                if (resources.U_CycleCap.HasValue)
                {
                    childBean.U_CycleCap = (double)resources.U_CycleCap.Value;
                }
                if (resources.U_NrOfResources.HasValue)
                {
                    childBean.U_NrOfResources = resources.U_NrOfResources.Value;
                }
                if (resources.U_IssueType.HasValue)
                {
                    childBean.U_IssueType = resources.U_IssueType.Value;
                }
                // U_Project and U_OcrCode through U_OcrCode5 are written only when non-null, so
                // each can be left out of the model on its own.
                if (resources.U_Project != null)
                {
                    childBean.U_Project = resources.U_Project;
                }
                if (resources.U_OcrCode != null)
                {
                    childBean.U_OcrCode = resources.U_OcrCode;
                }
                if (resources.U_OcrCode2 != null)
                {
                    childBean.U_OcrCode2 = resources.U_OcrCode2;
                }
                if (resources.U_OcrCode3 != null)
                {
                    childBean.U_OcrCode3 = resources.U_OcrCode3;
                }
                if (resources.U_OcrCode4 != null)
                {
                    childBean.U_OcrCode4 = resources.U_OcrCode4;
                }
                if (resources.U_OcrCode5 != null)
                {
                    childBean.U_OcrCode5 = resources.U_OcrCode5;
                }
                // Row-level user-defined fields go last for each resource row, after its standard
                // fields.
                UDFsToUdo(childBean, resources, true);
            }

            // The header's user-defined fields are written only after every child collection has
            // been processed, so a NotFoundException in any child section leaves them unwritten.
            UDFsToUdo(udo, model, true);
        }
    }
}
