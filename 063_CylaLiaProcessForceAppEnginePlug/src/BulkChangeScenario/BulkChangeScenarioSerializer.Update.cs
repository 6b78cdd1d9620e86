/*
 * Applies a BulkChangeScenario model onto an existing IBulkChangeScenario object as a patch and
 * returns that same object. Header fields are copied first, then user-defined fields through
 * UDFsToUdo, then ten child collections in a fixed order from FilterItems to Resources. Each
 * collection is reconciled the same way. Rows whose position no model key maps to are deleted,
 * highest first. Each model row is then found by its Key or appended, and its non-null fields are
 * written. Null scalars leave targets unchanged, but a null collection becomes an empty list,
 * which deletes every existing row.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BulkChangeScenario;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BulkChangeScenario
{
    public partial class BulkChangeScenarioSerializer : ProcessForceUdoBeanSerializer<Models.Models.BulkChangeScenario.BulkChangeScenario, IBulkChangeScenario>
    {
        /// <summary>
        /// Mutates both arguments: the UDO receives every non-null model value, and each null child
        /// list on the model is replaced by an empty list that stays on the model after the call.
        /// Nothing in this method validates values; whatever the UDO setters and child bean methods
        /// accept is what gets stored.
        /// </summary>
        public override IBulkChangeScenario Update(IBulkChangeScenario udo, Models.Models.BulkChangeScenario.BulkChangeScenario model)
        {
            // Only null skips a write, so an empty string from the model still overwrites the
            // stored Code or Name.
            if (model.Code != null)
                udo.Code = model.Code;
            if (model.Name != null)
                udo.Name = model.Name;
            // Nullable value fields are unwrapped with .Value only after the null check, so an
            // absent value never reaches the UDO as a default such as zero.
            if (model.UserSign != null)
                udo.UserSign = model.UserSign.Value;
            if (model.U_LastExecutedBy != null)
                udo.U_LastExecutedBy = model.U_LastExecutedBy.Value;
            if (model.U_LastExecutedDate != null)
                udo.U_LastExecutedDate = model.U_LastExecutedDate.Value;
            // The model value is converted by a plain C# enum cast, which maps by underlying
            // number and does not check that the number names a member, so an out-of-range value
            // is stored as is rather than rejected.
            if (model.U_ChangeScope != null)
                udo.U_ChangeScope = (global::CylaLia.ProcessForce.API.Documents.BulkChangeScenario.BulkChangeScope)(model.U_ChangeScope.Value);
            if (model.U_Status != null)
                udo.U_Status = (global::CylaLia.ProcessForce.API.Documents.BulkChangeScenario.BulkChangeScenarioStatus)(model.U_Status.Value);
            // These string fields are copied without trimming or case change whenever they are
            // non-null; an empty string clears the stored value.
            if (model.U_FItemCodeFrom != null)
                udo.U_FItemCodeFrom = model.U_FItemCodeFrom;
            if (model.U_FItemCodeTo != null)
                udo.U_FItemCodeTo = model.U_FItemCodeTo;
            if (model.U_FItmsGrpCod != null)
                udo.U_FItmsGrpCod = model.U_FItmsGrpCod;
            // The remaining casts follow the same rule with different target types; the target
            // enum, not the model's type, decides how each number is read.
            if (model.U_FRevStatus != null)
                udo.U_FRevStatus = (global::CylaLia.ProcessForce.API.Documents.BulkChangeScenario.BulkChangeRevisionStatus)(model.U_FRevStatus.Value);
            if (model.U_FRevDefault != null)
                udo.U_FRevDefault = (global::CylaLia.ProcessForce.API.Documents.BulkChangeScenario.BulkChangeYesNoType)(model.U_FRevDefault.Value);
            if (model.U_FRevMrpDefault != null)
                udo.U_FRevMrpDefault = (global::CylaLia.ProcessForce.API.Documents.BulkChangeScenario.BulkChangeYesNoType)(model.U_FRevMrpDefault.Value);
            // The YesNoType flags use the shared API.Enumerators type rather than the
            // BulkChangeScenario enums, so each model value must follow that type's numbering for
            // the cast to land on the intended member.
            if (model.U_FIgnoreProperties != null)
                udo.U_FIgnoreProperties = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FIgnoreProperties.Value);
            if (model.U_FPropExactlyMatch != null)
                udo.U_FPropExactlyMatch = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FPropExactlyMatch.Value);
            if (model.U_FPropLinkAnd != null)
                udo.U_FPropLinkAnd = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FPropLinkAnd.Value);
            if (model.U_FTPPRtgAnd != null)
                udo.U_FTPPRtgAnd = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FTPPRtgAnd.Value);
            if (model.U_FTPPOprAnd != null)
                udo.U_FTPPOprAnd = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FTPPOprAnd.Value);
            if (model.U_FTItmRevStatus != null)
                udo.U_FTItmRevStatus = (global::CylaLia.ProcessForce.API.Documents.BulkChangeScenario.BulkChangeRevisionStatus)(model.U_FTItmRevStatus.Value);
            if (model.U_FTCpRevStatus != null)
                udo.U_FTCpRevStatus = (global::CylaLia.ProcessForce.API.Documents.BulkChangeScenario.BulkChangeRevisionStatus)(model.U_FTCpRevStatus.Value);
            if (model.U_FTScRevStatus != null)
                udo.U_FTScRevStatus = (global::CylaLia.ProcessForce.API.Documents.BulkChangeScenario.BulkChangeRevisionStatus)(model.U_FTScRevStatus.Value);
            if (model.U_FTItemsAnd != null)
                udo.U_FTItemsAnd = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FTItemsAnd.Value);
            if (model.U_FTCoproductsAnd != null)
                udo.U_FTCoproductsAnd = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FTCoproductsAnd.Value);
            if (model.U_FTItemsProdProcesAnd != null)
                udo.U_FTItemsProdProcesAnd = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FTItemsProdProcesAnd.Value);

            // User-defined fields are copied here, after the fixed header fields above and before
            // any child collection is touched.
            UDFsToUdo(udo, model, true);

            // A null list is normalised to empty before reconciliation, so with no FilterItems in
            // the model the Any test below is false for every existing row and all of them are
            // deleted; a caller that wants to keep rows must send them.
            if (model.FilterItems == null)
                model.FilterItems = new System.Collections.Generic.List<BulkChangeScenarioFilterItems>();

            // The child bean must implement IAdvancedUDOChildBean; otherwise the as-cast gives
            // null and reading IMasterBean throws NullReferenceException. Childs serves both as
            // the row set to prune and as the index that FilterKeys searches.
            var filterItemsMasterBean = (udo.FilterItems as IAdvancedUDOChildBean).IMasterBean.Childs;
            // An existing row survives only if some model row's Key maps through FilterKeys to its
            // SystemRowPos. OrderByDescending buffers the whole query before the first deletion,
            // so Childs is not enumerated while rows are removed. Deleting from the top also keeps
            // the lower pending positions valid if a removal renumbers later rows. Example: rows
            // at 0 to 3 with model keys resolving to 0 and 2 give deletions of 3, then 1. Each
            // check repeats FilterKeys for every model row, so cost grows with existing rows times
            // model rows.
            foreach (var i in filterItemsMasterBean.Where(q => model.FilterItems.Any(e => filterItemsMasterBean.FilterKeys(e.Key) == q.SystemRowPos) == false).Select(q => q.SystemRowPos).OrderByDescending(q => q))
                udo.FilterItems.DelRowAtPos(i);

            // Runs after pruning, so keys are looked up against the rows that remain; a model row
            // whose key is not found is appended rather than rejected.
            model.FilterItems.ForEach(e =>
            {
                // FilterKeys returns -1 when no existing row matches this key, and the check below
                // treats exactly that value as absent.
                var rowPos = filterItemsMasterBean.FilterKeys(e.Key);

                // New rows are created with the model's Key, the same value FilterKeys is queried
                // with.
                if (rowPos == -1)
                    rowPos = udo.FilterItems.AddNewRow(e.Key);

                // Row fields follow the header rule: null keeps the current value, so on a newly
                // added row any field the model leaves unset keeps whatever the new row starts
                // with.
                if (e.FItmsGrpCod != null)
                    udo.FilterItems.U_FItmsGrpCod = e.FItmsGrpCod;
                if (e.FItemCode != null)
                    udo.FilterItems.U_FItemCode = e.FItemCode;
            });

            // FilterProperties repeats the FilterItems steps exactly; a null list clears every
            // property row before the surviving and new rows receive their non-null strings.
            if (model.FilterProperties == null)
                model.FilterProperties = new System.Collections.Generic.List<BulkChangeScenarioFilterProperties>();

            var filterPropertiesMasterBean = (udo.FilterProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Rows are matched by key position only, never by content, so a row whose property and
            // value equal a model row's is still deleted if no model key maps to it.
            foreach (var i in filterPropertiesMasterBean.Where(q => model.FilterProperties.Any(e => filterPropertiesMasterBean.FilterKeys(e.Key) == q.SystemRowPos) == false).Select(q => q.SystemRowPos).OrderByDescending(q => q))
                udo.FilterProperties.DelRowAtPos(i);

            model.FilterProperties.ForEach(e =>
            {
                var rowPos = filterPropertiesMasterBean.FilterKeys(e.Key);

                if (rowPos == -1)
                    rowPos = udo.FilterProperties.AddNewRow(e.Key);

                // Both fields are assigned directly, so an empty string is written and only null
                // is skipped.
                if (e.FProperty != null)
                    udo.FilterProperties.U_FProperty = e.FProperty;
                if (e.FPropertyValue != null)
                    udo.FilterProperties.U_FPropertyValue = e.FPropertyValue;
            });

            // FilterRoutings reuses the same reconcile steps; its rows mix directly assigned codes
            // with nullable values unwrapped by .Value.
            if (model.FilterRoutings == null)
                model.FilterRoutings = new System.Collections.Generic.List<BulkChangeScenarioFilterProdProcRoutings>();

            var filterRoutingsMasterBean = (udo.FilterRoutings as IAdvancedUDOChildBean).IMasterBean.Childs;
            // All deletions complete before any FilterRoutings row is looked up or added in the
            // ForEach below.
            foreach (var i in filterRoutingsMasterBean.Where(q => model.FilterRoutings.Any(e => filterRoutingsMasterBean.FilterKeys(e.Key) == q.SystemRowPos) == false).Select(q => q.SystemRowPos).OrderByDescending(q => q))
                udo.FilterRoutings.DelRowAtPos(i);

            model.FilterRoutings.ForEach(e =>
            {
                var rowPos = filterRoutingsMasterBean.FilterKeys(e.Key);

                if (rowPos == -1)
                    rowPos = udo.FilterRoutings.AddNewRow(e.Key);

                // FVersion is assigned directly here, while the BOMs block unwraps it with .Value,
                // so the row classes hold version in different types; keep each assignment matched
                // to its model type.
                if (e.FPrRtgCode != null)
                    udo.FilterRoutings.U_FPrRtgCode = e.FPrRtgCode;
                if (e.FVersion != null)
                    udo.FilterRoutings.U_FVersion = e.FVersion;
                // FRevStatus, FDefault and FMrpDefault are assigned straight from .Value with no
                // cast, unlike the header enums, so the model and row property types must already
                // agree.
                if (e.FRevStatus != null)
                    udo.FilterRoutings.U_FRevStatus = e.FRevStatus.Value;
                if (e.FDefault != null)
                    udo.FilterRoutings.U_FDefault = e.FDefault.Value;
                if (e.FMrpDefault != null)
                    udo.FilterRoutings.U_FMrpDefault = e.FMrpDefault.Value;
            });

            // FilterOperations carries the five routing fields plus FOperation, FOTCType,
            // FPptCost, FCalCost and FProcOver; a null list again deletes every existing operation
            // filter row.
            if (model.FilterOperations == null)
                model.FilterOperations = new System.Collections.Generic.List<BulkChangeScenarioFilterProdProcOperations>();

            var filterOperationsMasterBean = (udo.FilterOperations as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Pruning again finishes before any lookup, so a model key that matched a deleted
            // position cannot occur; only positions no key produces are removed.
            foreach (var i in filterOperationsMasterBean.Where(q => model.FilterOperations.Any(e => filterOperationsMasterBean.FilterKeys(e.Key) == q.SystemRowPos) == false).Select(q => q.SystemRowPos).OrderByDescending(q => q))
                udo.FilterOperations.DelRowAtPos(i);

            model.FilterOperations.ForEach(e =>
            {
                var rowPos = filterOperationsMasterBean.FilterKeys(e.Key);

                if (rowPos == -1)
                    rowPos = udo.FilterOperations.AddNewRow(e.Key);
                // Each field is checked separately, so a model row can change just one column of a
                // matched row and leave the others as they were.
                if (e.FPrRtgCode != null)
                    udo.FilterOperations.U_FPrRtgCode = e.FPrRtgCode;
                if (e.FVersion != null)
                    udo.FilterOperations.U_FVersion = e.FVersion;
                if (e.FRevStatus != null)
                    udo.FilterOperations.U_FRevStatus = e.FRevStatus.Value;
                if (e.FDefault != null)
                    udo.FilterOperations.U_FDefault = e.FDefault.Value;
                if (e.FMrpDefault != null)
                    udo.FilterOperations.U_FMrpDefault = e.FMrpDefault.Value;
                // FOperation is a direct assignment, and the four fields after it are unwrapped
                // values written only when present.
                if (e.FOperation != null)
                    udo.FilterOperations.U_FOperation = e.FOperation;
                if (e.FOTCType != null)
                    udo.FilterOperations.U_FOTCType = e.FOTCType.Value;
                if (e.FPptCost != null)
                    udo.FilterOperations.U_FPptCost = e.FPptCost.Value;
                if (e.FCalCost != null)
                    udo.FilterOperations.U_FCalCost = e.FCalCost.Value;
                if (e.FProcOver != null)
                    udo.FilterOperations.U_FProcOver = e.FProcOver.Value;
            });

            // FilterResources carries every FilterOperations field plus six more in Pre/Cal pairs
            // for setup, process and cleanup, all nullable values unwrapped only when present.
            if (model.FilterResources == null)
                model.FilterResources = new System.Collections.Generic.List<BulkChangeScenarioFilterProdProcResources>();

            var filterResourcesMasterBean = (udo.FilterResources as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Same descending deletion as above: for rows at 0 to 2 with only position 1 claimed
            // by a model key, positions 2 and then 0 are removed.
            foreach (var i in filterResourcesMasterBean.Where(q => model.FilterResources.Any(e => filterResourcesMasterBean.FilterKeys(e.Key) == q.SystemRowPos) == false).Select(q => q.SystemRowPos).OrderByDescending(q => q))
                udo.FilterResources.DelRowAtPos(i);

            model.FilterResources.ForEach(e =>
            {
                var rowPos = filterResourcesMasterBean.FilterKeys(e.Key);

                if (rowPos == -1)
                    rowPos = udo.FilterResources.AddNewRow(e.Key);

                if (e.FPrRtgCode != null)
                    udo.FilterResources.U_FPrRtgCode = e.FPrRtgCode;
                if (e.FVersion != null)
                    udo.FilterResources.U_FVersion = e.FVersion;
                if (e.FRevStatus != null)
                    udo.FilterResources.U_FRevStatus = e.FRevStatus.Value;
                if (e.FDefault != null)
                    udo.FilterResources.U_FDefault = e.FDefault.Value;
                if (e.FMrpDefault != null)
                    udo.FilterResources.U_FMrpDefault = e.FMrpDefault.Value;
                if (e.FOperation != null)
                    udo.FilterResources.U_FOperation = e.FOperation;
                if (e.FOTCType != null)
                    udo.FilterResources.U_FOTCType = e.FOTCType.Value;
                if (e.FPptCost != null)
                    udo.FilterResources.U_FPptCost = e.FPptCost.Value;
                if (e.FCalCost != null)
                    udo.FilterResources.U_FCalCost = e.FCalCost.Value;
                if (e.FProcOver != null)
                    udo.FilterResources.U_FProcOver = e.FProcOver.Value;
                // The six Pre/Cal fields are independent, so sending FPreSetup without FCalSetup
                // updates one and keeps the other's current value.
                if (e.FPreSetup != null)
                    udo.FilterResources.U_FPreSetup = e.FPreSetup.Value;
                if (e.FCalSetup != null)
                    udo.FilterResources.U_FCalSetup = e.FCalSetup.Value;
                if (e.FPreProcess != null)
                    udo.FilterResources.U_FPreProcess = e.FPreProcess.Value;
                if (e.FCalProcess != null)
                    udo.FilterResources.U_FCalProcess = e.FCalProcess.Value;
                if (e.FPreCleanup != null)
                    udo.FilterResources.U_FPreCleanup = e.FPreCleanup.Value;
                if (e.FCalCleanup != null)
                    udo.FilterResources.U_FCalCleanup = e.FCalCleanup.Value;
            });

            // The remaining collections, BOMs, Items, Routings, Operations and Resources, use the
            // same delete-then-upsert steps as the filter collections; a null BOMs list removes
            // every BOM row.
            if (model.BOMs == null)
                model.BOMs = new System.Collections.Generic.List<BulkChangeBOMs>();

            var bOMsMasterBean = (udo.BOMs as IAdvancedUDOChildBean).IMasterBean.Childs;
            // A model row with an unknown key resolves to -1 here and so protects no existing row
            // unless some SystemRowPos equals -1.
            foreach (var i in bOMsMasterBean.Where(q => model.BOMs.Any(e => bOMsMasterBean.FilterKeys(e.Key) == q.SystemRowPos) == false).Select(q => q.SystemRowPos).OrderByDescending(q => q))
                udo.BOMs.DelRowAtPos(i);
            model.BOMs.ForEach(e =>
            {
                var rowPos = bOMsMasterBean.FilterKeys(e.Key);

                if (rowPos == -1)
                    rowPos = udo.BOMs.AddNewRow(e.Key);

                if (e.TL1 != null)
                    udo.BOMs.U_TL1 = e.TL1;
                if (e.FL2 != null)
                    udo.BOMs.U_FL2 = e.FL2;
                // FLine through FOpeOff are unwrapped values, while FClndrID and FWhsCode below
                // are assigned directly, so only null skips them.
                if (e.FLine != null)
                    udo.BOMs.U_FLine = e.FLine.Value;
                if (e.FType != null)
                    udo.BOMs.U_FType = e.FType.Value;
                if (e.FMStep != null)
                    udo.BOMs.U_FMStep = e.FMStep.Value;
                if (e.FOffset != null)
                    udo.BOMs.U_FOffset = e.FOffset.Value;
                if (e.FOpeOff != null)
                    udo.BOMs.U_FOpeOff = e.FOpeOff.Value;
                if (e.FClndrID != null)
                    udo.BOMs.U_FClndrID = e.FClndrID;
                if (e.FWhsCode != null)
                    udo.BOMs.U_FWhsCode = e.FWhsCode;
                // FVersion is unwrapped here, unlike the direct assignment in the routing-related
                // blocks.
                if (e.FVersion != null)
                    udo.BOMs.U_FVersion = e.FVersion.Value;
                if (e.FPrRtgCode != null)
                    udo.BOMs.U_FPrRtgCode = e.FPrRtgCode;
                if (e.FMrpDefault != null)
                    udo.BOMs.U_FMrpDefault = e.FMrpDefault.Value;
                if (e.FProdUOM != null)
                    udo.BOMs.U_FProdUOM = e.FProdUOM;
                // Date and time are separate fields written independently, so a model that sends
                // only FEffFromDate keeps the row's existing time.
                if (e.FEffFromDate != null)
                    udo.BOMs.U_FEffFromDate = e.FEffFromDate.Value;
                if (e.FEffFromTime != null)
                    udo.BOMs.U_FEffFromTime = e.FEffFromTime.Value;
                if (e.FUomEntry != null)
                    udo.BOMs.U_FUomEntry = e.FUomEntry.Value;
            });

            // Items follows the same pattern; a null Items list deletes every existing item row.
            if (model.Items == null)
                model.Items = new System.Collections.Generic.List<BulkChangeItems>();
            var itemsMasterBean = (udo.Items as IAdvancedUDOChildBean).IMasterBean.Childs;
            foreach (var i in itemsMasterBean.Where(q => model.Items.Any(e => itemsMasterBean.FilterKeys(e.Key) == q.SystemRowPos) == false).Select(q => q.SystemRowPos).OrderByDescending(q => q))
                udo.Items.DelRowAtPos(i);

            model.Items.ForEach(e =>
            {
                var rowPos = itemsMasterBean.FilterKeys(e.Key);

                if (rowPos == -1)
                    rowPos = udo.Items.AddNewRow(e.Key);

                // FItemCode, FChildPos, FFormula and FWhsCode are direct assignments; the quantity
                // and flag fields after them are unwrapped values.
                if (e.FItemCode != null)
                    udo.Items.U_FItemCode = e.FItemCode;
                if (e.FChildPos != null)
                    udo.Items.U_FChildPos = e.FChildPos;
                if (e.FFormula != null)
                    udo.Items.U_FFormula = e.FFormula;
                if (e.FWhsCode != null)
                    udo.Items.U_FWhsCode = e.FWhsCode;
                if (e.FBaseQty != null)
                    udo.Items.U_FBaseQty = e.FBaseQty.Value;
                if (e.FDedStAct != null)
                    udo.Items.U_FDedStAct = e.FDedStAct.Value;
                if (e.FOfsStAct != null)
                    udo.Items.U_FOfsStAct = e.FOfsStAct.Value;
                if (e.FAutoAdd != null)
                    udo.Items.U_FAutoAdd = e.FAutoAdd.Value;
                if (e.FPrConsumption != null)
                    udo.Items.U_FPrConsumption = e.FPrConsumption.Value;
                if (e.FStockQuantity != null)
                    udo.Items.U_FStockQuantity = e.FStockQuantity.Value;
                if (e.FCoProduct != null)
                    udo.Items.U_FCoProduct = e.FCoProduct.Value;
                if (e.FSideProduct != null)
                    udo.Items.U_FSideProduct = e.FSideProduct.Value;
                if (e.FUoMEntry != null)
                    udo.Items.U_FUoMEntry = e.FUoMEntry.Value;
                // FSource is assigned directly while FObjType is unwrapped; each is written only
                // when present.
                if (e.FSource != null)
                    udo.Items.U_FSource = e.FSource;
                if (e.FObjType != null)
                    udo.Items.U_FObjType = e.FObjType.Value;
                if (e.FProduction != null)
                    udo.Items.U_FProduction = e.FProduction.Value;
                if (e.FWhsType != null)
                    udo.Items.U_FWhsType = e.FWhsType.Value;
                // From FPrRtgCode on, Items repeats the ten operation-level fields of
                // FilterOperations, assigned the same way.
                if (e.FPrRtgCode != null)
                    udo.Items.U_FPrRtgCode = e.FPrRtgCode;
                if (e.FVersion != null)
                    udo.Items.U_FVersion = e.FVersion;
                if (e.FRevStatus != null)
                    udo.Items.U_FRevStatus = e.FRevStatus.Value;
                if (e.FDefault != null)
                    udo.Items.U_FDefault = e.FDefault.Value;
                if (e.FMrpDefault != null)
                    udo.Items.U_FMrpDefault = e.FMrpDefault.Value;
                if (e.FOperation != null)
                    udo.Items.U_FOperation = e.FOperation;
                if (e.FOTCType != null)
                    udo.Items.U_FOTCType = e.FOTCType.Value;
                if (e.FPptCost != null)
                    udo.Items.U_FPptCost = e.FPptCost.Value;
                if (e.FCalCost != null)
                    udo.Items.U_FCalCost = e.FCalCost.Value;
                if (e.FProcOver != null)
                    udo.Items.U_FProcOver = e.FProcOver.Value;
            });

            // Routings follows the same pattern; a null list deletes every existing routing row.
            if (model.Routings == null)
                model.Routings = new System.Collections.Generic.List<BulkChangeRoutings>();

            var routingsMasterBean = (udo.Routings as IAdvancedUDOChildBean).IMasterBean.Childs;
            foreach (var i in routingsMasterBean.Where(q => model.Routings.Any(e => routingsMasterBean.FilterKeys(e.Key) == q.SystemRowPos) == false).Select(q => q.SystemRowPos).OrderByDescending(q => q))
                udo.Routings.DelRowAtPos(i);

            model.Routings.ForEach(e =>
            {
                // Matching uses Key alone, so a routing whose code and version equal an existing
                // row's is still added as a new row if its key is not found.
                var rowPos = routingsMasterBean.FilterKeys(e.Key);

                if (rowPos == -1)
                    rowPos = udo.Routings.AddNewRow(e.Key);
                if (e.FPrRtgCode != null)
                    udo.Routings.U_FPrRtgCode = e.FPrRtgCode;
                if (e.FVersion != null)
                    udo.Routings.U_FVersion = e.FVersion;
                if (e.FRevStatus != null)
                    udo.Routings.U_FRevStatus = e.FRevStatus.Value;
                if (e.FDefault != null)
                    udo.Routings.U_FDefault = e.FDefault.Value;
                if (e.FMrpDefault != null)
                    udo.Routings.U_FMrpDefault = e.FMrpDefault.Value;
                // FCalcFormula is the only field this block adds beyond the FilterRoutings set,
                // and it is assigned directly.
                if (e.FCalcFormula != null)
                    udo.Routings.U_FCalcFormula = e.FCalcFormula;
            });

            // Operations follows the same pattern; a null list deletes every existing operation
            // row.
            if (model.Operations == null)
                model.Operations = new System.Collections.Generic.List<BulkChangeOperations>();

            var operationsMasterBean = (udo.Operations as IAdvancedUDOChildBean).IMasterBean.Childs;
            foreach (var i in operationsMasterBean.Where(q => model.Operations.Any(e => operationsMasterBean.FilterKeys(e.Key) == q.SystemRowPos) == false).Select(q => q.SystemRowPos).OrderByDescending(q => q))
                udo.Operations.DelRowAtPos(i);

            model.Operations.ForEach(e =>
            {
                var rowPos = operationsMasterBean.FilterKeys(e.Key);

                if (rowPos == -1)
                    rowPos = udo.Operations.AddNewRow(e.Key);
                // Operations writes the same ten fields as FilterOperations, in the same order and
                // with the same direct or unwrapped assignments.
                if (e.FPrRtgCode != null)
                    udo.Operations.U_FPrRtgCode = e.FPrRtgCode;
                if (e.FVersion != null)
                    udo.Operations.U_FVersion = e.FVersion;
                if (e.FRevStatus != null)
                    udo.Operations.U_FRevStatus = e.FRevStatus.Value;
                if (e.FDefault != null)
                    udo.Operations.U_FDefault = e.FDefault.Value;
                if (e.FMrpDefault != null)
                    udo.Operations.U_FMrpDefault = e.FMrpDefault.Value;
                if (e.FOperation != null)
                    udo.Operations.U_FOperation = e.FOperation;
                if (e.FOTCType != null)
                    udo.Operations.U_FOTCType = e.FOTCType.Value;
                if (e.FPptCost != null)
                    udo.Operations.U_FPptCost = e.FPptCost.Value;
                if (e.FCalCost != null)
                    udo.Operations.U_FCalCost = e.FCalCost.Value;
                if (e.FProcOver != null)
                    udo.Operations.U_FProcOver = e.FProcOver.Value;
            });

            // Resources is the last collection reconciled; a null list deletes every existing
            // resource row.
            if (model.Resources == null)
                model.Resources = new System.Collections.Generic.List<BulkChangeResources>();

            var resourcesMasterBean = (udo.Resources as IAdvancedUDOChildBean).IMasterBean.Childs;
            foreach (var i in resourcesMasterBean.Where(q => model.Resources.Any(e => resourcesMasterBean.FilterKeys(e.Key) == q.SystemRowPos) == false).Select(q => q.SystemRowPos).OrderByDescending(q => q))
                udo.Resources.DelRowAtPos(i);

            model.Resources.ForEach(e =>
            {
                var rowPos = resourcesMasterBean.FilterKeys(e.Key);

                if (rowPos == -1)
                    rowPos = udo.Resources.AddNewRow(e.Key);

                if (e.FPrRtgCode != null)
                    udo.Resources.U_FPrRtgCode = e.FPrRtgCode;
                if (e.FVersion != null)
                    udo.Resources.U_FVersion = e.FVersion;
                if (e.FRevStatus != null)
                    udo.Resources.U_FRevStatus = e.FRevStatus.Value;
                if (e.FDefault != null)
                    udo.Resources.U_FDefault = e.FDefault.Value;
                if (e.FMrpDefault != null)
                    udo.Resources.U_FMrpDefault = e.FMrpDefault.Value;
                if (e.FOperation != null)
                    udo.Resources.U_FOperation = e.FOperation;
                // FItemCode is the one field Resources has beyond FilterResources; the other
                // sixteen match that block.
                if (e.FItemCode != null)
                    udo.Resources.U_FItemCode = e.FItemCode;
                if (e.FOTCType != null)
                    udo.Resources.U_FOTCType = e.FOTCType.Value;
                if (e.FPptCost != null)
                    udo.Resources.U_FPptCost = e.FPptCost.Value;
                if (e.FCalCost != null)
                    udo.Resources.U_FCalCost = e.FCalCost.Value;
                if (e.FProcOver != null)
                    udo.Resources.U_FProcOver = e.FProcOver.Value;
                if (e.FPreSetup != null)
                    udo.Resources.U_FPreSetup = e.FPreSetup.Value;
                if (e.FCalSetup != null)
                    udo.Resources.U_FCalSetup = e.FCalSetup.Value;
                if (e.FPreProcess != null)
                    udo.Resources.U_FPreProcess = e.FPreProcess.Value;
                if (e.FCalProcess != null)
                    udo.Resources.U_FCalProcess = e.FCalProcess.Value;
                if (e.FPreCleanup != null)
                    udo.Resources.U_FPreCleanup = e.FPreCleanup.Value;
                if (e.FCalCleanup != null)
                    udo.Resources.U_FCalCleanup = e.FCalCleanup.Value;
            });
            // Returns the same UDO instance passed in, now carrying every change; no save or
            // commit call is made in this method.
            return udo;
        }
    }
}
