/*
 * Copies a bill-of-materials model and its nested routing tree into the UDO object taken from the
 * model, and returns that object. Data flows down five levels: each routing, then its operations,
 * then each operation's resources with their properties, operation properties, inputs/outputs and
 * relations. Each level writes into one flat collection on the UDO. It reuses the last row when
 * that row is empty and appends otherwise, then stamps the current parent row's key codes onto the
 * child row. Unless a node's WithDefauls flag is true, existing child rows that match the parent's
 * keys are deleted before new ones are written. The parent row must therefore be current and keyed
 * before its children are processed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
    public partial class BillOfMaterialSerializer : ProcessForceUdoBeanSerializer<BillOfMaterial, IBillOfMaterial>
    {
        /// <summary>
        /// Returns null when the model yields no bill-of-materials UDO; otherwise returns that same
        /// UDO after changing it in place. When Routings is null, the UDO comes back with no
        /// routing-level changes. Typed fields whose model value is null are skipped, so they keep
        /// whatever the row already held instead of being cleared.
        /// </summary>
        public override IBillOfMaterial Serialize(BillOfMaterial models)
        {
            // The as cast gives null instead of throwing when GetUdoBase returns something that is
            // not an IBillOfMaterial, and the check below turns that into a null result.
            var udo = models.GetUdoBase() as IBillOfMaterial;

            if (udo == null)
                return null;

            if (models.Routings != null)
            {
                // Routings are processed in list order. Each iteration leaves udo.Routings on the
                // row it just wrote, and the nested operation code below reads U_RtgCode from that
                // row.
                models.Routings.ForEach(routings =>
                {
                    udo.Routings.SetCurrentLine(udo.Routings.Count - 1);
                    if (udo.Routings.IsRowFilled())
                    {
                        udo.Routings.Add();
                        udo.Routings.SetCurrentLine(udo.Routings.Count - 1);
                    }
                    // These two values are written through the indexer without a null check, so a
                    // null in the model is passed on. The typed fields below are instead skipped
                    // when null.
                    udo.Routings["U_NextRtgOprCode"] = routings.U_NextRtgOprCode;
                    udo.Routings["U_LineNum"] = routings.U_LineNum;

                    // Each typed field is copied only when the model supplies a value. The casts
                    // below unwrap nullable values after that check.
                    if (routings.U_RtgCode != null)
                        udo.Routings.U_RtgCode = routings.U_RtgCode;
                    if (routings.U_IsDefault != null)
                        udo.Routings.U_IsDefault = routings.U_IsDefault;
                    if (routings.U_IsRollUpDefault != null)
                        udo.Routings.U_IsRollUpDefault = routings.U_IsRollUpDefault;
                    if (routings.U_Remarks != null)
                        udo.Routings.U_Remarks = routings.U_Remarks;
                    if (routings.U_TechInstructions != null)
                        udo.Routings.U_TechInstructions = routings.U_TechInstructions;
                    if (routings.U_ValidF != null)
                        udo.Routings.U_ValidF = (DateTime) routings.U_ValidF;
                    if (routings.U_ValidT != null)
                        udo.Routings.U_ValidT = (DateTime) routings.U_ValidT;

                    // Copies user-defined fields from the routing model onto the current routing
                    // row. It runs after the typed fields and before any child rows are touched.
                    UDFsToUdo(udo.Routings, routings, true);

                    // A null operations list is replaced with an empty one, so the loop below runs
                    // zero times. The deletion step still runs, so a routing sent with no
                    // operations and WithDefauls false loses its existing operation rows.
                    if (routings.RoutingOperations == null)
                        routings.RoutingOperations = new List<BillOfMaterialRoutingOperations>();
                    // Candidate rows for deletion come from the children of the operations
                    // collection's master bean. The filter keeps those whose routing code equals
                    // the current routing row's code, which was just set above, so a new code from
                    // the model drives the match.
                    var deletedRoutingOperations = (udo.RoutingOperations as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
                    // WithDefauls must hold a value here, because .Value on an empty nullable
                    // throws InvalidOperationException. Matching rows become positions via IndexOf
                    // and are deleted highest first, so lower positions stay valid. With matches
                    // at 1 and 3, deleting 1 first would shift the other match to 2.
                    // OrderByDescending buffers every position before the first DelRowAtPos runs.
                    // When the flag is true, existing rows stay and new ones are added after them.
                    if (!routings.WithDefauls.Value)
                        foreach (var toDelete in deletedRoutingOperations.Where(childBean =>
                                (childBean as IBillOfMaterialRoutingOperations).U_RtgCode ==
                                udo.Routings.U_RtgCode)
                            .Select(deletedRoutingOperations.IndexOf).OrderByDescending(pos => pos))
                            udo.RoutingOperations.DelRowAtPos(toDelete);

                    // Each operation row is written while udo.Routings still points at its routing
                    // row. This is what lets the routing code be copied from that row.
                    routings.RoutingOperations.ForEach(routingOperations =>
                    {
                        // Same reuse-or-append step as for routings, applied to the operations
                        // collection.
                        udo.RoutingOperations.SetCurrentLine(udo.RoutingOperations.Count - 1);
                        if (udo.RoutingOperations.IsRowFilled())
                        {
                            udo.RoutingOperations.Add();
                            udo.RoutingOperations.SetCurrentLine(udo.RoutingOperations.Count - 1);
                        }
                        // The operation code and line number go through the indexer even when
                        // null.
                        udo.RoutingOperations["U_RtgOprCode"] = routingOperations.U_RtgOprCode;
                        udo.RoutingOperations["U_LineNum"] = routingOperations.U_LineNum;
                        // The routing code is taken from the current routing row and never from
                        // the operation model, so every operation written here carries its
                        // parent's key.
                        udo.RoutingOperations.U_RtgCode = udo.Routings.U_RtgCode;

                        if (routingOperations.U_OprCode != null)
                            udo.RoutingOperations.U_OprCode = routingOperations.U_OprCode;

                        // Nullable numbers are unwrapped with explicit casts, and each cast runs
                        // only after its null check.
                        if (routingOperations.U_OprSequence != null)
                            udo.RoutingOperations.U_OprSequence = (int) routingOperations.U_OprSequence;

                        if (routingOperations.U_OprOverlayCode != null)
                            udo.RoutingOperations.U_OprOverlayCode = routingOperations.U_OprOverlayCode;

                        if (routingOperations.U_OprOverlayId != null)
                            udo.RoutingOperations.U_OprOverlayId = (int) routingOperations.U_OprOverlayId;

                        if (routingOperations.U_OprOverlayQty != null)
                            udo.RoutingOperations.U_OprOverlayQty = (double) routingOperations.U_OprOverlayQty;

                        if (routingOperations.U_Remarks != null)
                            udo.RoutingOperations.U_Remarks = routingOperations.U_Remarks;

                        // The YesNoType casts and the OperationRelationType cast below convert
                        // model values into the API's enum types, each only when a value is
                        // present.
                        if (routingOperations.U_IgnoreYield != null)
                            udo.RoutingOperations.U_IgnoreYield = (YesNoType) routingOperations.U_IgnoreYield;

                        if (routingOperations.U_HasRelations != null)
                            udo.RoutingOperations.U_HasRelations = ( YesNoType) routingOperations.U_HasRelations;

                        if (routingOperations.U_TestProtocolNo != null)
                            udo.RoutingOperations.U_TestProtocolNo = routingOperations.U_TestProtocolNo;

                        if (routingOperations.U_QCActive != null)
                            udo.RoutingOperations.U_QCActive = (YesNoType) routingOperations.U_QCActive;

                        if (routingOperations.U_Rounding != null)
                            udo.RoutingOperations.U_Rounding = (YesNoType) routingOperations.U_Rounding;

                        if (routingOperations.U_ForceExecOrder != null)
                            udo.RoutingOperations.U_ForceExecOrder = (YesNoType) routingOperations.U_ForceExecOrder;

                        if (routingOperations.U_RelationType != null)
                            udo.RoutingOperations.U_RelationType = (OperationRelationType)routingOperations.U_RelationType;

                        if (routingOperations.U_PhantomBOMCode != null)
                            udo.RoutingOperations.U_PhantomBOMCode = routingOperations.U_PhantomBOMCode;

                        if (routingOperations.U_BindPhantom != null)
                            udo.RoutingOperations.U_BindPhantom = (YesNoType) routingOperations.U_BindPhantom;

                        // User-defined fields are copied once the operation's typed fields are set
                        // and before its five child collections are processed.
                        UDFsToUdo(udo.RoutingOperations, routingOperations, true);

                        // A null resource list becomes empty, but the deletion below still applies
                        // to this operation's existing resources.
                        if (routingOperations.RoutingOperationResources == null)
                            routingOperations.RoutingOperationResources =
                                new List<BillOfMaterialRoutingOperationResources>();
                        // Resources are deleted only when they match both the routing code and the
                        // routing operation code of the current operation row, so resources of
                        // other operations in the same routing survive.
                        var deletedRoutingsOperationResources = (udo.RoutingOperationResources as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
                        // Same WithDefauls requirement and highest-position-first deletion as for
                        // operations.
                        if (!routingOperations.WithDefauls.Value)
                            foreach (var toDelete in deletedRoutingsOperationResources.Where(childBean =>
                                        (childBean as IBillOfMaterialRoutingOperationResources).U_RtgCode ==
                                        udo.RoutingOperations.U_RtgCode &&
                                        (childBean as IBillOfMaterialRoutingOperationResources).U_RtgOprCode ==
                                        udo.RoutingOperations.U_RtgOprCode)
                                    .Select(deletedRoutingsOperationResources.IndexOf).OrderByDescending(pos => pos))
                                udo.RoutingOperationResources.DelRowAtPos(toDelete);

                        // Each resource row inherits two codes from the current operation row. Its
                        // own U_RtgOprRscCode then serves as the third key for its property rows.
                        routingOperations.RoutingOperationResources.ForEach(routingsOperationResources =>
                        {
                                // Reuses an empty last resource row or appends a new one, leaving
                                // it current.
                                udo.RoutingOperationResources.SetCurrentLine(udo.RoutingOperationResources.Count -
                                                                             1);
                                if (udo.RoutingOperationResources.IsRowFilled())
                                {
                                    udo.RoutingOperationResources.Add();
                                    udo.RoutingOperationResources.SetCurrentLine(
                                        udo.RoutingOperationResources.Count - 1);
                                }

                                // The resource code and line number are written through the
                                // indexer even when null.
                                udo.RoutingOperationResources["U_RtgOprRscCode"] =
                                    routingsOperationResources.U_RtgOprRscCode;
                                udo.RoutingOperationResources["U_LineNum"] = routingsOperationResources.U_LineNum;

                                // Both parent keys come from the current operation row and must be
                                // set before the property rows below read them from this resource
                                // row.
                                udo.RoutingOperationResources.U_RtgOprCode = udo.RoutingOperations.U_RtgOprCode;
                                udo.RoutingOperationResources.U_RtgCode = udo.RoutingOperations.U_RtgCode;

                                if (routingsOperationResources.U_RscCode != null)
                                    udo.RoutingOperationResources.U_RscCode = routingsOperationResources.U_RscCode;

                                if (routingsOperationResources.U_QtyIndTime != null)
                                    udo.RoutingOperationResources.U_QtyIndTime =
                                        (double) routingsOperationResources.U_QtyIndTime;

                                if (routingsOperationResources.U_FixedTime != null)
                                    udo.RoutingOperationResources.U_FixedTime =
                                        (double) routingsOperationResources.U_FixedTime;

                                if (routingsOperationResources.U_ProcessTime != null)
                                    udo.RoutingOperationResources.U_ProcessTime =
                                        (double) routingsOperationResources.U_ProcessTime;

                                if (routingsOperationResources.U_QueueTime != null)
                                    udo.RoutingOperationResources.U_QueueTime =
                                        (double) routingsOperationResources.U_QueueTime;

                                if (routingsOperationResources.U_YieldWaitTime != null)
                                    udo.RoutingOperationResources.U_YieldWaitTime =
                                        (double) routingsOperationResources.U_YieldWaitTime;

                                if (routingsOperationResources.U_MoveTime != null)
                                    udo.RoutingOperationResources.U_MoveTime =
                                        (double) routingsOperationResources.U_MoveTime;

                                if (routingsOperationResources.U_IncludeCalendar != null)
                                    udo.RoutingOperationResources.U_IncludeCalendar =
                                        (YesNoType) routingsOperationResources.U_IncludeCalendar;

                                if (routingsOperationResources.U_Capacity != null)
                                    udo.RoutingOperationResources.U_Capacity =
                                        (double) routingsOperationResources.U_Capacity;

                                if (routingsOperationResources.U_TimeOption != null)
                                    udo.RoutingOperationResources.U_TimeOption =
                                        (TimeOptionType) routingsOperationResources.U_TimeOption;

                                if (routingsOperationResources.U_RqstOnlyOnFC != null)
                                    udo.RoutingOperationResources.U_RqstOnlyOnFC =
                                        (YesNoType) routingsOperationResources.U_RqstOnlyOnFC;

                                if (routingsOperationResources.U_RqstOnlyFirst != null)
                                    udo.RoutingOperationResources.U_RqstOnlyFirst =
                                        (YesNoType) routingsOperationResources.U_RqstOnlyFirst;

                                if (routingsOperationResources.U_RqstOnlyLast != null)
                                    udo.RoutingOperationResources.U_RqstOnlyLast =
                                        (YesNoType) routingsOperationResources.U_RqstOnlyLast;

                                if (routingsOperationResources.U_SetupTime != null)
                                    udo.RoutingOperationResources.U_SetupTime =
                                        (double) routingsOperationResources.U_SetupTime;

                                if (routingsOperationResources.U_Remarks != null)
                                    udo.RoutingOperationResources.U_Remarks = routingsOperationResources.U_Remarks;

                                // Unlike the routing, operation and property calls, this call
                                // omits the trailing true argument.
                                UDFsToUdo(udo.RoutingOperationResources, routingsOperationResources);

                                // A null property list becomes empty, and the deletion step still
                                // runs.
                                if (routingsOperationResources.RoutingsOperationResourceProperties == null)
                                    routingsOperationResources.RoutingsOperationResourceProperties =
                                        new List<BillOfMaterialRoutingOperationResourceProperties>();
                                // Property rows are matched on three keys: routing code, routing
                                // operation code, and the resource's U_RtgOprRscCode compared
                                // against the property's U_RtOpRscCode.
                                var deletedRoutingOperationResourceProperties = (udo.RoutingsOperationResourceProperties as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
                                // This level tests WithDefauls == false instead of reading .Value.
                                // A null flag therefore keeps existing rows without throwing, and
                                // only an explicit false deletes. Positions are again removed
                                // highest first.
                                if (routingsOperationResources.WithDefauls == false)
                                    foreach (var toDelete in deletedRoutingOperationResourceProperties.Where(
                                                childBean =>
                                                    (childBean as IBillOfMaterialRoutingOperationResourceProperties)
                                                    .U_RtgCode == udo.RoutingOperationResources.U_RtgCode &&
                                                    (childBean as IBillOfMaterialRoutingOperationResourceProperties)
                                                    .U_RtgOprCode == udo.RoutingOperationResources.U_RtgOprCode &&
                                                    (childBean as IBillOfMaterialRoutingOperationResourceProperties)
                                                    .U_RtOpRscCode == udo.RoutingOperationResources.U_RtgOprRscCode)
                                        .Select(deletedRoutingOperationResourceProperties.IndexOf)
                                        .OrderByDescending(pos => pos))
                                        udo.RoutingsOperationResourceProperties.DelRowAtPos(toDelete);

                                // Property rows are written under whichever resource row is
                                // current on udo.RoutingOperationResources, and that row stays
                                // fixed for the whole loop.
                                routingsOperationResources.RoutingsOperationResourceProperties.ForEach(
                                    routingsOperationResourceProperties =>
                                    {
                                        // Same reuse-or-append step for the resource property
                                        // collection.
                                        udo.RoutingsOperationResourceProperties.SetCurrentLine(
                                            udo.RoutingsOperationResourceProperties.Count - 1);

                                        if (udo.RoutingsOperationResourceProperties.IsRowFilled())
                                        {
                                            udo.RoutingsOperationResourceProperties.Add();
                                            udo.RoutingsOperationResourceProperties.SetCurrentLine(
                                                udo.RoutingsOperationResourceProperties.Count - 1);
                                        }

                                        // At this level only the line number goes through the
                                        // indexer, even when null.
                                        udo.RoutingsOperationResourceProperties["U_LineNum"] =
                                            routingsOperationResourceProperties.U_LineNum;

                                        // All three parent keys come from the current resource row
                                        // and are the same keys the deletion filter compares. Rows
                                        // written now are therefore found by a later run with
                                        // WithDefauls false.
                                        udo.RoutingsOperationResourceProperties.U_RtgOprCode = udo.RoutingOperationResources.U_RtgOprCode;
                                        udo.RoutingsOperationResourceProperties.U_RtgCode = udo.RoutingOperationResources.U_RtgCode;
                                        udo.RoutingsOperationResourceProperties.U_RtOpRscCode = udo.RoutingOperationResources.U_RtgOprRscCode;

                                        if (routingsOperationResourceProperties.U_PrpCode != null)
                                            udo.RoutingsOperationResourceProperties.U_PrpCode =
                                                routingsOperationResourceProperties.U_PrpCode;
                                        if (routingsOperationResourceProperties.U_OprCode != null)
                                            udo.RoutingsOperationResourceProperties.U_OprCode =
                                                routingsOperationResourceProperties.U_OprCode;
                                        // PrpConType is unwrapped to BoolOperatorEnum, and the
                                        // value and value-to bounds are unwrapped to double, each
                                        // only when supplied.
                                        if (routingsOperationResourceProperties.U_PrpConType != null)
                                            udo.RoutingsOperationResourceProperties.U_PrpConType =
                                                (BoolOperatorEnum) routingsOperationResourceProperties.U_PrpConType;
                                        if (routingsOperationResourceProperties.U_PrpConValue != null)
                                            udo.RoutingsOperationResourceProperties.U_PrpConValue =
                                                (double) routingsOperationResourceProperties.U_PrpConValue;
                                        if (routingsOperationResourceProperties.U_PrpConValueTo != null)
                                            udo.RoutingsOperationResourceProperties.U_PrpConValueTo =
                                                (double) routingsOperationResourceProperties.U_PrpConValueTo;
                                        if (routingsOperationResourceProperties.U_UnitOfMeasure != null)
                                            udo.RoutingsOperationResourceProperties.U_UnitOfMeasure =
                                                routingsOperationResourceProperties.U_UnitOfMeasure;
                                        if (routingsOperationResourceProperties.U_WordCode != null)
                                            udo.RoutingsOperationResourceProperties.U_WordCode =
                                                routingsOperationResourceProperties.U_WordCode;
                                        if (routingsOperationResourceProperties.U_Remarks != null)
                                            udo.RoutingsOperationResourceProperties.U_Remarks =
                                                routingsOperationResourceProperties.U_Remarks;

                                        // Copying user-defined fields finishes the deepest level
                                        // before the next resource is handled.
                                        UDFsToUdo(udo.RoutingsOperationResourceProperties, routingsOperationResourceProperties, true);
                                    });
                            }
                        );
                        // Operation properties are handled after all resources of this operation,
                        // still against the same current operation row. A null list becomes empty.
                        if (routingOperations.RoutingOperationProperties == null)
                            routingOperations.RoutingOperationProperties = new List<BillOfMaterialRoutingOperationProperties>();
                        // The filter uses the current operation's routing code and routing
                        // operation code, as the resource filter does.
                        var deletedRoutingOperationProperties = (udo.RoutingOperationProperties as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
                        // WithDefauls must have a value here; deletion again runs from the highest
                        // position down.
                        if (!routingOperations.WithDefauls.Value)
                            foreach (var toDelete in deletedRoutingOperationProperties.Where(childBean =>
                                    (childBean as IBillOfMaterialRoutingOperationProperties).U_RtgCode ==
                                    udo.RoutingOperations.U_RtgCode &&
                                    (childBean as IBillOfMaterialRoutingOperationProperties).U_RtgOprCode ==
                                    udo.RoutingOperations.U_RtgOprCode)
                                .Select(deletedRoutingOperationProperties.IndexOf).OrderByDescending(
                                    pos =>
                                        pos))
                                udo.RoutingOperationProperties.DelRowAtPos(toDelete);

                        // Each row gets the routing and routing operation codes from the current
                        // operation row. No third key applies at this level.
                        routingOperations.RoutingOperationProperties.ForEach(
                            routingOperationProperties =>
                            {
                                // Reuses an empty last property row or appends one.
                                udo.RoutingOperationProperties.SetCurrentLine(
                                    udo.RoutingOperationProperties.Count - 1);
                                if (udo.RoutingOperationProperties.IsRowFilled())
                                {
                                    udo.RoutingOperationProperties.Add();
                                    udo.RoutingOperationProperties.SetCurrentLine(
                                        udo.RoutingOperationProperties.Count - 1);
                                }

                                // The line number is written through the indexer even when null.
                                udo.RoutingOperationProperties["U_LineNum"] = routingOperationProperties.U_LineNum;

                                // Parent keys are written before the optional fields, so they
                                // match the deletion filter above.
                                udo.RoutingOperationProperties.U_RtgCode = udo.RoutingOperations.U_RtgCode;
                                udo.RoutingOperationProperties.U_RtgOprCode = udo.RoutingOperations.U_RtgOprCode;

                                if (routingOperationProperties.U_OprCode != null)
                                    udo.RoutingOperationProperties.U_OprCode = routingOperationProperties.U_OprCode;
                                if (routingOperationProperties.U_PrpCode != null)
                                    udo.RoutingOperationProperties.U_PrpCode =
                                        routingOperationProperties.U_PrpCode;
                                if (routingOperationProperties.U_PrpConType != null)
                                    udo.RoutingOperationProperties.U_PrpConType =
                                        (BoolOperatorEnum) routingOperationProperties.U_PrpConType;
                                if (routingOperationProperties.U_PrpConValue != null)
                                    udo.RoutingOperationProperties.U_PrpConValue =
                                        (double) routingOperationProperties.U_PrpConValue;
                                if (routingOperationProperties.U_PrpConValueTo != null)
                                    udo.RoutingOperationProperties.U_PrpConValueTo =
                                        (double) routingOperationProperties.U_PrpConValueTo;
                                if (routingOperationProperties.U_UnitOfMeasure != null)
                                    udo.RoutingOperationProperties.U_UnitOfMeasure =
                                        routingOperationProperties.U_UnitOfMeasure;
                                if (routingOperationProperties.U_WordCode != null)
                                    udo.RoutingOperationProperties.U_WordCode =
                                        routingOperationProperties.U_WordCode;

                                if (routingOperationProperties.U_Remarks != null)
                                    udo.RoutingOperationProperties.U_Remarks =
                                        routingOperationProperties.U_Remarks;

                                // User-defined fields are copied with the trailing true argument,
                                // as at the routing and operation levels.
                                UDFsToUdo(udo.RoutingOperationProperties, routingOperationProperties, true);
                            });

                        // A null input/output list becomes empty, and the deletion step still
                        // runs.
                        if (routingOperations.RoutingsOperationInputOutput == null)
                            routingOperations.RoutingsOperationInputOutput = new List<BillOfMaterialRoutingOperationInputOutput>();

                        // Matching here also requires U_OprCode to equal the current operation
                        // row's value, which is whatever that row holds after the optional copy
                        // above.
                        var deletedRoutingOperationInputOutput = (udo.RoutingsOperationInputOutput as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
                        // WithDefauls must have a value here, and positions are deleted highest
                        // first.
                        if (!routingOperations.WithDefauls.Value)
                            foreach (var toDelete in deletedRoutingOperationInputOutput.Where(childBean =>
                                    (childBean as IBillOfMaterialRoutingOperationInputOutput).U_RtgCode ==
                                    udo.RoutingOperations.U_RtgCode &&
                                    (childBean as IBillOfMaterialRoutingOperationInputOutput).U_RtgOprCode ==
                                    udo.RoutingOperations.U_RtgOprCode &&
                                    (childBean as IBillOfMaterialRoutingOperationInputOutput).U_OprCode ==
                                    udo.RoutingOperations.U_OprCode)
                                .Select(deletedRoutingOperationInputOutput.IndexOf)
                                .OrderByDescending(pos => pos))
                                udo.RoutingsOperationInputOutput.DelRowAtPos(toDelete);

                        // Each input/output row copies the routing code, routing operation code
                        // and operation code from the current operation row.
                        routingOperations.RoutingsOperationInputOutput.ForEach(routingsOperationInputOutput =>
                        {
                            // Reuses an empty last input/output row or appends one.
                            udo.RoutingsOperationInputOutput.SetCurrentLine(
                                udo.RoutingsOperationInputOutput.Count -
                                1);

                            if (udo.RoutingsOperationInputOutput.IsRowFilled())
                            {
                                udo.RoutingsOperationInputOutput.Add();
                                udo.RoutingsOperationInputOutput.SetCurrentLine(
                                    udo.RoutingsOperationInputOutput.Count -
                                    1);
                            }

                            // The line number is written through the indexer even when null.
                            udo.RoutingsOperationInputOutput["U_LineNum"] =
                                routingsOperationInputOutput.U_LineNum;

                            // These three keys are the same ones the deletion filter compares.
                            udo.RoutingsOperationInputOutput.U_RtgOprCode = udo.RoutingOperations.U_RtgOprCode;
                            udo.RoutingsOperationInputOutput.U_RtgCode = udo.RoutingOperations.U_RtgCode;
                            udo.RoutingsOperationInputOutput.U_OprCode = udo.RoutingOperations.U_OprCode;

                            if (routingsOperationInputOutput.U_ItemCode != null)
                                udo.RoutingsOperationInputOutput.U_ItemCode = routingsOperationInputOutput.U_ItemCode;
                            if (routingsOperationInputOutput.U_Direction != null)
                                udo.RoutingsOperationInputOutput.U_Direction =
                                    (OprInputOutputDirectionEnum) routingsOperationInputOutput.U_Direction;

                            if (routingsOperationInputOutput.U_IOType != null)
                                udo.RoutingsOperationInputOutput.U_IOType =
                                    (OprInputOutputTypeEnum) routingsOperationInputOutput.U_IOType;
                            if (routingsOperationInputOutput.U_QtyType != null)
                                udo.RoutingsOperationInputOutput.U_QtyType =
                                    (IOQuantityTypeEnum) routingsOperationInputOutput.U_QtyType;
                            // U_QtyPerBase is assigned without a cast, unlike the other optional
                            // fields at this level.
                            if (routingsOperationInputOutput.U_QtyPerBase != null)
                                udo.RoutingsOperationInputOutput.U_QtyPerBase =
                                    routingsOperationInputOutput.U_QtyPerBase;
                            if (routingsOperationInputOutput.U_Notes != null)
                                udo.RoutingsOperationInputOutput.U_Notes = routingsOperationInputOutput.U_Notes;
                            if (routingsOperationInputOutput.U_CostWriteOff != null)
                                udo.RoutingsOperationInputOutput.U_CostWriteOff =
                                    (YesNoType) routingsOperationInputOutput.U_CostWriteOff;
                            if (routingsOperationInputOutput.U_AutoIssue != null)
                                udo.RoutingsOperationInputOutput.U_AutoIssue =
                                    (AutoIssue) routingsOperationInputOutput.U_AutoIssue;
                            if (routingsOperationInputOutput.U_IsPrimary != null)
                                udo.RoutingsOperationInputOutput.U_IsPrimary =
                                    (YesNoType) routingsOperationInputOutput.U_IsPrimary;
                            if (routingsOperationInputOutput.U_WhsCode != null)
                                udo.RoutingsOperationInputOutput.U_WhsCode = routingsOperationInputOutput.U_WhsCode;

                            // This call omits the trailing true argument, as the resource-level
                            // call does.
                            UDFsToUdo(udo.RoutingsOperationInputOutput, routingsOperationInputOutput);
                        });
                        // Relations are processed last for each operation. A null list becomes
                        // empty, and the deletion step still runs.
                        if (routingOperations.RoutingsOperationRelation == null)
                            routingOperations.RoutingsOperationRelation = new List<BillOfMaterialRoutingOperationRelations>();

                        // Uses the same three-key match as input/output rows: routing code,
                        // routing operation code and operation code.
                        var deletedRoutingOperationRelations = (udo.RoutingsOperationRelation as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
                        // WithDefauls must have a value here, and matching rows are deleted from
                        // the highest position down.
                        if (!routingOperations.WithDefauls.Value)
                            foreach (var toDelete in deletedRoutingOperationRelations.Where(childBean =>
                                    (childBean as IBillOfMaterialRoutingOperationRelations).U_RtgCode ==
                                    udo.RoutingOperations.U_RtgCode &&
                                    (childBean as IBillOfMaterialRoutingOperationRelations).U_RtgOprCode ==
                                    udo.RoutingOperations.U_RtgOprCode &&
                                    (childBean as IBillOfMaterialRoutingOperationRelations).U_OprCode ==
                                    udo.RoutingOperations.U_OprCode)
                                .Select(deletedRoutingOperationRelations.IndexOf).OrderByDescending(pos => pos))
                                udo.RoutingsOperationRelation.DelRowAtPos(toDelete);

                        // Each relation row is keyed by three codes taken from the current
                        // operation row.
                        routingOperations.RoutingsOperationRelation.ForEach(routingsOperationRelation =>
                        {
                            // Reuses an empty last relation row or appends one.
                            udo.RoutingsOperationRelation.SetCurrentLine(
                                udo.RoutingsOperationRelation.Count - 1);

                            if (udo.RoutingsOperationRelation.IsRowFilled())
                            {
                                udo.RoutingsOperationRelation.Add();
                                udo.RoutingsOperationRelation.SetCurrentLine(
                                    udo.RoutingsOperationRelation.Count - 1);
                            }

                            // The line number is written through the indexer even when null.
                            udo.RoutingsOperationRelation["U_LineNum"] =
                                routingsOperationRelation.U_LineNum;

                            // The parent keys are copied before the optional relation fields.
                            udo.RoutingsOperationRelation.U_RtgOprCode = udo.RoutingOperations.U_RtgOprCode;
                            udo.RoutingsOperationRelation.U_RtgCode = udo.RoutingOperations.U_RtgCode;
                            udo.RoutingsOperationRelation.U_OprCode = udo.RoutingOperations.U_OprCode;

                            // U_RelType is cast to OperationRelationTimeType only when present.
                            if (routingsOperationRelation.U_RelType != null)
                                udo.RoutingsOperationRelation.U_RelType = (OperationRelationTimeType) routingsOperationRelation.U_RelType;
                            
                            if (routingsOperationRelation.U_RelOprCode != null)
                                udo.RoutingsOperationRelation.U_RelOprCode = routingsOperationRelation.U_RelOprCode;

                            if (routingsOperationRelation.U_IsPartOfDoc != null)
                                udo.RoutingsOperationRelation.U_IsPartOfDoc = (YesNoType) routingsOperationRelation.U_IsPartOfDoc;

                            if (routingsOperationRelation.U_Remarks != null)
                                udo.RoutingsOperationRelation.U_Remarks = routingsOperationRelation.U_Remarks;

                            // This is the final step for the operation, after which the next
                            // operation or routing begins. The call omits the trailing true
                            // argument.
                            UDFsToUdo(udo.RoutingsOperationRelation, routingsOperationRelation);
                        });
                    });
                });
            }
            // Returns the same UDO obtained at the start, now carrying every row written above.
            return udo;
        }       
    }
}
