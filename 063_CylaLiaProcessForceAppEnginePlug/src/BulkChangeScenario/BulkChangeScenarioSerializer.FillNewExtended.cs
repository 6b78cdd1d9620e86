/*
 * Copies a bulk change scenario model into a ProcessForce UDO bean when a new object is filled:
 * header fields first, then ten child collections. Each header or line field is written only when
 * the model holds a value; nullable values are unwrapped, and some values are cast into API enum
 * types. For each child collection, a null model list is replaced by an empty one. Existing rows
 * are all removed unless WithDefauls is true, and then each model line deletes, appends or updates
 * a row through the child bean's current-line cursor. User-defined fields follow the fixed fields
 * of the header and of each line, and the same udo is returned.
 */
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BulkChangeScenario;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BulkChangeScenario
{
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario;
    public partial class BulkChangeScenarioSerializer : ProcessForceUdoBeanSerializer<BulkChangeScenario, IBulkChangeScenario>
    {
        /// <summary>
        /// Mutates the passed udo in place and may also replace null child lists on the model. Each
        /// child collection on the udo must implement IAdvancedUDOChildBean, because the result of
        /// each as-cast below is dereferenced at once.
        /// </summary>
        protected override IBulkChangeScenario FillNewExtended(IBulkChangeScenario udo, BulkChangeScenario model)
        {
            #region BulkChangeScenario

            // Null means the value was not supplied, so the udo keeps whatever it already holds
            // for that field; an empty string is not null and is copied.
            if (model.Code != null) udo.Code = model.Code;
            if (model.Name != null) udo.Name = model.Name;
            // UserSign and the two last-executed fields are nullable on the model, and .Value
            // unwraps them only after the null check has passed.
            if (model.UserSign != null) udo.UserSign = model.UserSign.Value;
            if (model.U_LastExecutedBy != null) udo.U_LastExecutedBy = model.U_LastExecutedBy.Value;
            if (model.U_LastExecutedDate != null) udo.U_LastExecutedDate = model.U_LastExecutedDate.Value;
            // These casts convert the model's value into the API enum by its underlying value; a
            // C# enum cast does not check that the result is a defined member.
            if (model.U_ChangeScope != null) udo.U_ChangeScope = (global::CylaLia.ProcessForce.API.Documents.BulkChangeScenario.BulkChangeScope)(model.U_ChangeScope.Value);
            if (model.U_Status != null) udo.U_Status = (global::CylaLia.ProcessForce.API.Documents.BulkChangeScenario.BulkChangeScenarioStatus)(model.U_Status.Value);
            if (model.U_FItemCodeFrom != null) udo.U_FItemCodeFrom = model.U_FItemCodeFrom;
            if (model.U_FItemCodeTo != null) udo.U_FItemCodeTo = model.U_FItemCodeTo;
            if (model.U_FItmsGrpCod != null) udo.U_FItmsGrpCod = model.U_FItmsGrpCod;
            if (model.U_FRevStatus != null) udo.U_FRevStatus = (global::CylaLia.ProcessForce.API.Documents.BulkChangeScenario.BulkChangeRevisionStatus)(model.U_FRevStatus.Value);
            if (model.U_FRevDefault != null) udo.U_FRevDefault = (global::CylaLia.ProcessForce.API.Documents.BulkChangeScenario.BulkChangeYesNoType)(model.U_FRevDefault.Value);
            if (model.U_FRevMrpDefault != null) udo.U_FRevMrpDefault = (global::CylaLia.ProcessForce.API.Documents.BulkChangeScenario.BulkChangeYesNoType)(model.U_FRevMrpDefault.Value);
            // The filter flags from here on use the shared YesNoType enum, not the
            // BulkChangeYesNoType used just above for the revision defaults.
            if (model.U_FIgnoreProperties != null) udo.U_FIgnoreProperties = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FIgnoreProperties.Value);
            if (model.U_FPropExactlyMatch != null) udo.U_FPropExactlyMatch = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FPropExactlyMatch.Value);
            if (model.U_FPropLinkAnd != null) udo.U_FPropLinkAnd = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FPropLinkAnd.Value);
            if (model.U_FTPPRtgAnd != null) udo.U_FTPPRtgAnd = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FTPPRtgAnd.Value);
            if (model.U_FTPPOprAnd != null) udo.U_FTPPOprAnd = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FTPPOprAnd.Value);
            if (model.U_FTItmRevStatus != null) udo.U_FTItmRevStatus = (global::CylaLia.ProcessForce.API.Documents.BulkChangeScenario.BulkChangeRevisionStatus)(model.U_FTItmRevStatus.Value);
            if (model.U_FTCpRevStatus != null) udo.U_FTCpRevStatus = (global::CylaLia.ProcessForce.API.Documents.BulkChangeScenario.BulkChangeRevisionStatus)(model.U_FTCpRevStatus.Value);
            if (model.U_FTScRevStatus != null) udo.U_FTScRevStatus = (global::CylaLia.ProcessForce.API.Documents.BulkChangeScenario.BulkChangeRevisionStatus)(model.U_FTScRevStatus.Value);
            if (model.U_FTItemsAnd != null) udo.U_FTItemsAnd = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FTItemsAnd.Value);
            if (model.U_FTCoproductsAnd != null) udo.U_FTCoproductsAnd = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FTCoproductsAnd.Value);
            if (model.U_FTItemsProdProcesAnd != null) udo.U_FTItemsProdProcesAnd = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_FTItemsProdProcesAnd.Value);
            // Runs after every fixed header field, so if it writes a field that was also set
            // above, its value is the one that remains.
            UDFsToUdo(udo, model, true);

            #endregion BulkChangeScenario

            #region FilterItems Child

            // The null list is replaced on the model itself, so the caller sees an empty list
            // afterwards; with no lines the loop below does nothing, but the clearing step still
            // runs.
            if (model.FilterItems == null)
                model.FilterItems = new System.Collections.Generic.List<BulkChangeScenarioFilterItems>();

            // Childs is read from the collection's master bean; if the as-cast gave null, the
            // IMasterBean access would throw before any row is touched.
            var udoFilterItemsList = (udo.FilterItems as IAdvancedUDOChildBean).IMasterBean.Childs;
            // When WithDefauls is false, every existing row is removed before the model lines are
            // applied. OrderByDescending reads all positions before the first deletion. Deleting
            // the highest position first keeps the pending positions valid if a removal shifts
            // later rows down; rows at 0, 1 and 2 are removed as 2, 1, 0. WithDefauls is read
            // through .Value, so it must carry a value.
            if (!model.WithDefauls.Value)
                foreach (var i in udoFilterItemsList.Select(x => ((IAdvancedUDOChildBean)x).CurrentPosition).OrderByDescending(x => x))
                    udo.FilterItems.DelRowAtPos(i);
            // Lines are applied in list order, and each IndexOf call sees the rows as earlier
            // deletions and appends in this loop have left them.
            foreach (var udoFilterItems in model.FilterItems)
            {
                // The position is looked up before the null check, and for a null line the result
                // is not used.
                var i = udo.FilterItems.IMasterBean.IndexOf(udoFilterItems);
                if (udoFilterItems == null)
                    continue;
                // A line flagged for deletion removes its matching row and writes no fields; the
                // model line itself stays in the model's list.
                if (udoFilterItems.State == ModelState.ForDeletion)
                {
                    // No matching row means there is nothing to remove, so the deletion request is
                    // dropped without effect.
                    if (i == -1)
                        continue;
                    udo.FilterItems.DelRowAtPos(i);
                    continue;
                }
                // A line with no matching row is appended, and the new row becomes the current
                // one; a matched line moves the cursor to its row i. Either way the fields below
                // are written to the line's own row.
                if (i == -1)
                {
                    udo.FilterItems.Add();
                }
                else
                    udo.FilterItems.IMasterBean.SetCurrentLine(i);
                // Like the header, each line field is written only when supplied, so an updated
                // row keeps its old values for fields the line leaves null.
                if (udoFilterItems.U_ItemCode != null) udo.FilterItems.U_ItemCode = udoFilterItems.U_ItemCode;
                // The component type is cast into ManufacturingComponentType here, while the Items
                // child below assigns its component type with no cast.
                if (udoFilterItems.U_ComponentType != null)
                    udo.FilterItems.U_ComponentType = (global::CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType)(udoFilterItems.U_ComponentType.Value);
                // Zero counts as unset for U_LineNum: a line with 0 leaves the row's number as it
                // is, so a matched row keeps its old number and an appended row keeps whatever the
                // bean gave it.
                if (udoFilterItems.U_LineNum != 0) udo.FilterItems.U_LineNum = udoFilterItems.U_LineNum;
                // Line user-defined fields are copied onto the same current row after the fixed
                // fields.
                UDFsToUdo(udo.FilterItems, udoFilterItems);
            }
            #endregion FilterItems Child
            #region FilterProperties Child

            // Every child region from here on repeats the FilterItems steps in the same order:
            // replace a null list, clear unless WithDefauls, then delete, append or update for
            // each line.
            if (model.FilterProperties == null)
                model.FilterProperties = new System.Collections.Generic.List<BulkChangeScenarioFilterProperties>();

            var udoFilterPropertiesList = (udo.FilterProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Has the same WithDefauls rule as the filter items. Existing property rows are
            // cleared from the highest position down unless defaults are kept.
            if (!model.WithDefauls.Value)
                foreach (var i in udoFilterPropertiesList.Select(x => ((IAdvancedUDOChildBean)x).CurrentPosition).OrderByDescending(x => x))
                    udo.FilterProperties.DelRowAtPos(i);
            foreach (var udoFilterProperties in model.FilterProperties)
            {
                // For example, a property line whose IndexOf is 3 and which has only U_Selected
                // set selects row 3 and changes just that flag.
                var i = udo.FilterProperties.IMasterBean.IndexOf(udoFilterProperties);
                if (udoFilterProperties == null)
                    continue;
                if (udoFilterProperties.State == ModelState.ForDeletion)
                {
                    if (i == -1)
                        continue;
                    udo.FilterProperties.DelRowAtPos(i);
                    continue;
                }
                if (i == -1)
                {
                    udo.FilterProperties.Add();
                }
                else
                    udo.FilterProperties.IMasterBean.SetCurrentLine(i);
                if (udoFilterProperties.U_PropertyCode != null)
                    udo.FilterProperties.U_PropertyCode = udoFilterProperties.U_PropertyCode;
                // The selection flag is cast into YesNoType; the property code is copied as it is.
                if (udoFilterProperties.U_Selected != null) udo.FilterProperties.U_Selected = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(udoFilterProperties.U_Selected.Value);
                if (udoFilterProperties.U_LineNum != 0) udo.FilterProperties.U_LineNum = udoFilterProperties.U_LineNum;
                UDFsToUdo(udo.FilterProperties, udoFilterProperties);
            }
            #endregion FilterProperties Child
            #region FilterRoutings Child

            // Routing filter lines carry only a routing code and a line number, besides their
            // user-defined fields.
            if (model.FilterRoutings == null)
                model.FilterRoutings = new System.Collections.Generic.List<BulkChangeScenarioFilterProdProcRoutings>();

            var udoFilterRoutingsList = (udo.FilterRoutings as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Clearing reads the same header WithDefauls value, so one flag controls all ten
            // collections together; no collection has a setting of its own.
            if (!model.WithDefauls.Value)
                foreach (var i in udoFilterRoutingsList.Select(x => ((IAdvancedUDOChildBean)x).CurrentPosition).OrderByDescending(x => x))
                    udo.FilterRoutings.DelRowAtPos(i);
            foreach (var udoFilterRoutings in model.FilterRoutings)
            {
                var i = udo.FilterRoutings.IMasterBean.IndexOf(udoFilterRoutings);
                if (udoFilterRoutings == null)
                    continue;
                // A deletion request uses the position IndexOf returned at the start of this
                // iteration.
                if (udoFilterRoutings.State == ModelState.ForDeletion)
                {
                    if (i == -1)
                        continue;
                    udo.FilterRoutings.DelRowAtPos(i);
                    continue;
                }
                // The row is appended before any field is checked, so a line with every field null
                // still adds a row.
                if (i == -1)
                {
                    udo.FilterRoutings.Add();
                }
                else
                    udo.FilterRoutings.IMasterBean.SetCurrentLine(i);
                if (udoFilterRoutings.U_RtgCode != null) udo.FilterRoutings.U_RtgCode = udoFilterRoutings.U_RtgCode;
                if (udoFilterRoutings.U_LineNum != 0) udo.FilterRoutings.U_LineNum = udoFilterRoutings.U_LineNum;
                UDFsToUdo(udo.FilterRoutings, udoFilterRoutings);
            }
            #endregion FilterRoutings Child
            #region FilterOperations Child

            // Operation filter lines follow the routing filter steps, with U_OprCode in place of
            // the routing code.
            if (model.FilterOperations == null)
                model.FilterOperations = new System.Collections.Generic.List<BulkChangeScenarioFilterProdProcOperations>();

            var udoFilterOperationsList = (udo.FilterOperations as IAdvancedUDOChildBean).IMasterBean.Childs;
            // With WithDefauls false, operation filter rows are cleared even when the model list
            // is empty, leaving the collection with no rows.
            if (!model.WithDefauls.Value)
                foreach (var i in udoFilterOperationsList.Select(x => ((IAdvancedUDOChildBean)x).CurrentPosition).OrderByDescending(x => x))
                    udo.FilterOperations.DelRowAtPos(i);
            foreach (var udoFilterOperations in model.FilterOperations)
            {
                var i = udo.FilterOperations.IMasterBean.IndexOf(udoFilterOperations);
                if (udoFilterOperations == null)
                    continue;
                if (udoFilterOperations.State == ModelState.ForDeletion)
                {
                    if (i == -1)
                        continue;
                    udo.FilterOperations.DelRowAtPos(i);
                    continue;
                }
                if (i == -1)
                {
                    udo.FilterOperations.Add();
                }
                else
                    udo.FilterOperations.IMasterBean.SetCurrentLine(i);
                if (udoFilterOperations.U_OprCode != null) udo.FilterOperations.U_OprCode = udoFilterOperations.U_OprCode;
                if (udoFilterOperations.U_LineNum != 0) udo.FilterOperations.U_LineNum = udoFilterOperations.U_LineNum;
                UDFsToUdo(udo.FilterOperations, udoFilterOperations);
            }
            #endregion FilterOperations Child
            #region FilterResources Child

            // Resource filter lines carry U_RscCode and a line number, and their loop keeps the
            // same order of checks as the other filters.
            if (model.FilterResources == null)
                model.FilterResources = new System.Collections.Generic.List<BulkChangeScenarioFilterProdProcResources>();

            var udoFilterResourcesList = (udo.FilterResources as IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
                foreach (var i in udoFilterResourcesList.Select(x => ((IAdvancedUDOChildBean)x).CurrentPosition).OrderByDescending(x => x))
                    udo.FilterResources.DelRowAtPos(i);
            foreach (var udoFilterResources in model.FilterResources)
            {
                var i = udo.FilterResources.IMasterBean.IndexOf(udoFilterResources);
                if (udoFilterResources == null)
                    continue;
                // Deletion is checked before the append branch, so a flagged line never adds a
                // row, even when it has no match.
                if (udoFilterResources.State == ModelState.ForDeletion)
                {
                    if (i == -1)
                        continue;
                    udo.FilterResources.DelRowAtPos(i);
                    continue;
                }
                if (i == -1)
                {
                    udo.FilterResources.Add();
                }
                else
                    udo.FilterResources.IMasterBean.SetCurrentLine(i);
                if (udoFilterResources.U_RscCode != null) udo.FilterResources.U_RscCode = udoFilterResources.U_RscCode;
                if (udoFilterResources.U_LineNum != 0) udo.FilterResources.U_LineNum = udoFilterResources.U_LineNum;
                UDFsToUdo(udo.FilterResources, udoFilterResources);
            }
            #endregion FilterResources Child
            #region BOMs Child

            // The BOM lines begin the children that carry selection and new-revision fields as
            // well as their codes.
            if (model.BOMs == null)
                model.BOMs = new System.Collections.Generic.List<BulkChangeBOMs>();

            var udoBOMsList = (udo.BOMs as IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
                foreach (var i in udoBOMsList.Select(x => ((IAdvancedUDOChildBean)x).CurrentPosition).OrderByDescending(x => x))
                    udo.BOMs.DelRowAtPos(i);
            // For example, with WithDefauls true and two existing rows, a list holding a flagged
            // line whose IndexOf is 1 and then an unmatched line deletes row 1 and then appends
            // one row.
            foreach (var udoBOMs in model.BOMs)
            {
                var i = udo.BOMs.IMasterBean.IndexOf(udoBOMs);
                if (udoBOMs == null)
                    continue;
                if (udoBOMs.State == ModelState.ForDeletion)
                {
                    if (i == -1)
                        continue;
                    udo.BOMs.DelRowAtPos(i);
                    continue;
                }
                if (i == -1)
                {
                    udo.BOMs.Add();
                }
                else
                    udo.BOMs.IMasterBean.SetCurrentLine(i);
                if (udoBOMs.U_BOMCode != null) udo.BOMs.U_BOMCode = udoBOMs.U_BOMCode;
                if (udoBOMs.U_ItemCode != null) udo.BOMs.U_ItemCode = udoBOMs.U_ItemCode;
                if (udoBOMs.U_Revision != null) udo.BOMs.U_Revision = udoBOMs.U_Revision;
                // Both flags are cast into YesNoType.
                if (udoBOMs.U_Selected != null) udo.BOMs.U_Selected = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(udoBOMs.U_Selected.Value);
                if (udoBOMs.U_NewRevision != null) udo.BOMs.U_NewRevision = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(udoBOMs.U_NewRevision.Value);
                if (udoBOMs.U_NewRevCode != null) udo.BOMs.U_NewRevCode = udoBOMs.U_NewRevCode;
                // The new revision status is cast into the ItemDetails RevisionStatus enum, not
                // the BulkChangeRevisionStatus used by the header filters.
                if (udoBOMs.U_NewRevStatus != null) udo.BOMs.U_NewRevStatus = (global::CylaLia.ProcessForce.API.Documents.ItemDetails.RevisionStatus)(udoBOMs.U_NewRevStatus.Value);
                // A U_LineNum of 0 is never written here either.
                if (udoBOMs.U_LineNum != 0) udo.BOMs.U_LineNum = udoBOMs.U_LineNum;
                UDFsToUdo(udo.BOMs, udoBOMs);
            }
            #endregion BOMs Child
            #region Items Child

            // Item lines carry the widest set of fields of any child: codes, group, revision,
            // selection and new-revision data.
            if (model.Items == null)
                model.Items = new System.Collections.Generic.List<BulkChangeItems>();

            var udoItemsList = (udo.Items as IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
                foreach (var i in udoItemsList.Select(x => ((IAdvancedUDOChildBean)x).CurrentPosition).OrderByDescending(x => x))
                    udo.Items.DelRowAtPos(i);
            // For example, a line whose IndexOf is 2, with U_Selected set and U_Revision null,
            // selects row 2, updates the flag and leaves the row's revision unchanged.
            foreach (var udoItems in model.Items)
            {
                var i = udo.Items.IMasterBean.IndexOf(udoItems);
                if (udoItems == null)
                    continue;
                if (udoItems.State == ModelState.ForDeletion)
                {
                    if (i == -1)
                        continue;
                    udo.Items.DelRowAtPos(i);
                    continue;
                }
                if (i == -1)
                {
                    udo.Items.Add();
                }
                else
                    udo.Items.IMasterBean.SetCurrentLine(i);
                if (udoItems.U_ItemCode != null) udo.Items.U_ItemCode = udoItems.U_ItemCode;
                // The Items, Routings, Operations and Resources children assign unwrapped values
                // with no cast, so the model's property types are already assignable to the
                // bean's.
                if (udoItems.U_ComponentType != null) udo.Items.U_ComponentType = udoItems.U_ComponentType.Value;
                if (udoItems.U_IssueType != null) udo.Items.U_IssueType = udoItems.U_IssueType.Value;
                if (udoItems.U_ItmsGrpCod != null) udo.Items.U_ItmsGrpCod = udoItems.U_ItmsGrpCod;
                if (udoItems.U_Revision != null) udo.Items.U_Revision = udoItems.U_Revision;
                if (udoItems.U_Selected != null) udo.Items.U_Selected = udoItems.U_Selected.Value;
                if (udoItems.U_NewRevision != null) udo.Items.U_NewRevision = udoItems.U_NewRevision.Value;
                if (udoItems.U_NewRevCode != null) udo.Items.U_NewRevCode = udoItems.U_NewRevCode;
                if (udoItems.U_NewRevStatus != null) udo.Items.U_NewRevStatus = udoItems.U_NewRevStatus.Value;
                if (udoItems.U_LineNum != 0) udo.Items.U_LineNum = udoItems.U_LineNum;
                UDFsToUdo(udo.Items, udoItems);
            }
            #endregion Items Child
            #region Routings Child

            // Routing lines pair a routing code with the selection and new-revision fields.
            if (model.Routings == null)
                model.Routings = new System.Collections.Generic.List<BulkChangeRoutings>();

            var udoRoutingsList = (udo.Routings as IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
                foreach (var i in udoRoutingsList.Select(x => ((IAdvancedUDOChildBean)x).CurrentPosition).OrderByDescending(x => x))
                    udo.Routings.DelRowAtPos(i);
            foreach (var udoRoutings in model.Routings)
            {
                var i = udo.Routings.IMasterBean.IndexOf(udoRoutings);
                if (udoRoutings == null)
                    continue;
                if (udoRoutings.State == ModelState.ForDeletion)
                {
                    if (i == -1)
                        continue;
                    udo.Routings.DelRowAtPos(i);
                    continue;
                }
                if (i == -1)
                {
                    udo.Routings.Add();
                }
                else
                    udo.Routings.IMasterBean.SetCurrentLine(i);
                // Each of the five fixed routing fields is written only when the line supplies it,
                // and the line number only when it is nonzero.
                if (udoRoutings.U_RtgCode != null) udo.Routings.U_RtgCode = udoRoutings.U_RtgCode;
                if (udoRoutings.U_Selected != null) udo.Routings.U_Selected = udoRoutings.U_Selected.Value;
                if (udoRoutings.U_NewRevision != null) udo.Routings.U_NewRevision = udoRoutings.U_NewRevision.Value;
                if (udoRoutings.U_NewRevCode != null) udo.Routings.U_NewRevCode = udoRoutings.U_NewRevCode;
                if (udoRoutings.U_NewRevStatus != null) udo.Routings.U_NewRevStatus = udoRoutings.U_NewRevStatus.Value;
                if (udoRoutings.U_LineNum != 0) udo.Routings.U_LineNum = udoRoutings.U_LineNum;
                UDFsToUdo(udo.Routings, udoRoutings);
            }
            #endregion Routings Child
            #region Operations Child

            // Operation lines copy the same fields as routing lines, with U_OprCode as their code.
            if (model.Operations == null)
                model.Operations = new System.Collections.Generic.List<BulkChangeOperations>();

            var udoOperationsList = (udo.Operations as IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
                foreach (var i in udoOperationsList.Select(x => ((IAdvancedUDOChildBean)x).CurrentPosition).OrderByDescending(x => x))
                    udo.Operations.DelRowAtPos(i);
            foreach (var udoOperations in model.Operations)
            {
                var i = udo.Operations.IMasterBean.IndexOf(udoOperations);
                if (udoOperations == null)
                    continue;
                // An operation line flagged for deletion writes nothing, whether or not it matched
                // a row.
                if (udoOperations.State == ModelState.ForDeletion)
                {
                    if (i == -1)
                        continue;
                    udo.Operations.DelRowAtPos(i);
                    continue;
                }
                if (i == -1)
                {
                    udo.Operations.Add();
                }
                else
                    udo.Operations.IMasterBean.SetCurrentLine(i);
                if (udoOperations.U_OprCode != null) udo.Operations.U_OprCode = udoOperations.U_OprCode;
                if (udoOperations.U_Selected != null) udo.Operations.U_Selected = udoOperations.U_Selected.Value;
                if (udoOperations.U_NewRevision != null) udo.Operations.U_NewRevision = udoOperations.U_NewRevision.Value;
                if (udoOperations.U_NewRevCode != null) udo.Operations.U_NewRevCode = udoOperations.U_NewRevCode;
                if (udoOperations.U_NewRevStatus != null) udo.Operations.U_NewRevStatus = udoOperations.U_NewRevStatus.Value;
                if (udoOperations.U_LineNum != 0) udo.Operations.U_LineNum = udoOperations.U_LineNum;
                UDFsToUdo(udo.Operations, udoOperations);
            }
            #endregion Operations Child
            #region Resources Child

            // Resource lines close the children with the same selection and new-revision fields,
            // keyed by U_RscCode.
            if (model.Resources == null)
                model.Resources = new System.Collections.Generic.List<BulkChangeResources>();

            var udoResourcesList = (udo.Resources as IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
                foreach (var i in udoResourcesList.Select(x => ((IAdvancedUDOChildBean)x).CurrentPosition).OrderByDescending(x => x))
                    udo.Resources.DelRowAtPos(i);
            foreach (var udoResources in model.Resources)
            {
                var i = udo.Resources.IMasterBean.IndexOf(udoResources);
                if (udoResources == null)
                    continue;
                if (udoResources.State == ModelState.ForDeletion)
                {
                    if (i == -1)
                        continue;
                    udo.Resources.DelRowAtPos(i);
                    continue;
                }
                // An unmatched resource line is appended and becomes the row the writes below go
                // to.
                if (i == -1)
                {
                    udo.Resources.Add();
                }
                else
                    udo.Resources.IMasterBean.SetCurrentLine(i);
                if (udoResources.U_RscCode != null) udo.Resources.U_RscCode = udoResources.U_RscCode;
                if (udoResources.U_Selected != null) udo.Resources.U_Selected = udoResources.U_Selected.Value;
                if (udoResources.U_NewRevision != null) udo.Resources.U_NewRevision = udoResources.U_NewRevision.Value;
                if (udoResources.U_NewRevCode != null) udo.Resources.U_NewRevCode = udoResources.U_NewRevCode;
                if (udoResources.U_NewRevStatus != null) udo.Resources.U_NewRevStatus = udoResources.U_NewRevStatus.Value;
                if (udoResources.U_LineNum != 0) udo.Resources.U_LineNum = udoResources.U_LineNum;
                UDFsToUdo(udo.Resources, udoResources);
            }
            #endregion Resources Child

            // Returns the same udo instance that was passed in, now holding the header and child
            // data; the model may also have gained empty child lists.
            return udo;
        }
    }
}
