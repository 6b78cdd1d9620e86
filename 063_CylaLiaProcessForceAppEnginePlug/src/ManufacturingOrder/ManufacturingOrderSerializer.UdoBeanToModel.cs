/*
 * Copies the routing part of a manufacturing order business object into a tree of plugin models,
 * with one model operation for each source operation row. For each operation the method copies its
 * scalar fields, passes the pair to UDFsToModel, and then builds four child lists: input/output,
 * properties, relations and resources. Each list is built by filtering a flat child table of the
 * business object on key fields read from the source rows, never from the model. Input/output rows
 * and resource rows each build one more nested property list the same way. Every level follows the
 * same order: fields, then UDFs, then child lists.
 */
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrder
{
    public partial class ManufacturingOrderSerializer : ProcessForceUdoBeanSerializer<Models.Models.ManufacturingOrder.ManufacturingOrder, IManufacturingOrder>
    {
        /// <summary>
        /// Fills the given model from the order's routing tables. It appends to
        /// model.RoutingOperations, which must already exist, and runs nothing else on the model.
        /// Calling it twice on the same model adds every operation a second time. Child rows are
        /// attached to an operation by key matching, not by position, so the order of rows inside
        /// each business object table does not matter for grouping.
        /// </summary>
        public override void UdoBeanToModel(IManufacturingOrder udo, Models.Models.ManufacturingOrder.ManufacturingOrder model)
        {
            // Each routing operation row becomes one model operation, appended in the order the
            // business object yields them. Operation rows are not checked with IsRowFilled, unlike
            // every child collection below, so an empty operation row still produces a model
            // entry. ToList is needed only to reach List.ForEach. Each child collection is scanned
            // in full once per operation, so the work grows with operations times child rows. For
            // example, 20 operations and 200 resource property rows mean 4,000 comparisons at that
            // level alone, for each resource.
            udo.RoutingOperations.ToList().ForEach(udoRoutingOperations =>
            {
                // A new model object is created inside the lambda on each pass. No operation model
                // is reused between iterations, and the closures below always refer to the current
                // pair of source row and model.
                ManufacturingOrderRoutingOperations routingOperations = new ManufacturingOrderRoutingOperations();
                // The new operation is added to the model before its fields are set. This works
                // because the list holds the reference, so later assignments still show in the
                // model. A failure partway through leaves a half-filled operation in the list.
                model.RoutingOperations.Add(routingOperations);

                // Only fields are copied here, with no conversion or defaulting, so nulls and
                // zeros pass through unchanged.
                routingOperations.U_MorCode = udoRoutingOperations.U_MorCode;
                // U_MorCode and U_RevCode are copied but play no part in any match below. A child
                // row whose U_MorCode or U_RevCode differs from the operation's still attaches to
                // it when the routing keys agree.
                routingOperations.U_RevCode = udoRoutingOperations.U_RevCode;
                // U_RtgCode, U_RtgOprCode and U_OprCode are also the keys the child collections
                // are matched on below.
                routingOperations.U_RtgCode = udoRoutingOperations.U_RtgCode;
                // Every match below reads its keys from udoRoutingOperations, not from
                // routingOperations. Reordering these assignments, or changing what the model
                // stores, does not change which child rows are grouped here. For example, an
                // operation with keys (R1, O1, P1) takes an input/output row keyed (R1, O1, P1)
                // but not one keyed (R1, O1, P2), whatever the model fields hold.
                routingOperations.U_RtgOprCode = udoRoutingOperations.U_RtgOprCode;
                // U_OprCode is the last of the three matching keys. Two operation rows that agree
                // on all three each collect the same input/output, property and resource rows, so
                // those child rows appear twice in the model.
                routingOperations.U_OprCode = udoRoutingOperations.U_OprCode;
                // U_OprSequence is only copied. Operations stay in source order and are not sorted
                // by it, so rows with sequences 20 and then 10 appear in the model as 20 and then
                // 10.
                routingOperations.U_OprSequence = udoRoutingOperations.U_OprSequence;
                // The three overlay fields are copied one by one. They are not checked against
                // each other or against any other operation, so an overlay id without an overlay
                // code passes through unchanged.
                routingOperations.U_OprOverlayId = udoRoutingOperations.U_OprOverlayId;
                // U_OprOverlayCode is not used as a key, so operations that share it do not share
                // child rows through it.
                routingOperations.U_OprOverlayCode = udoRoutingOperations.U_OprOverlayCode;
                // U_OprOverlayQty is not applied to any quantity on the input/output or resource
                // rows copied below.
                routingOperations.U_OprOverlayQty = udoRoutingOperations.U_OprOverlayQty;
                // U_Status is not used as a filter. Operations of every status are copied and
                // still receive all of their child rows.
                routingOperations.U_Status = udoRoutingOperations.U_Status;
                // The operation's own U_BaseLine takes no part in the relation match further down.
                // That match compares the relation row's U_BaseLine with this operation's
                // U_LineNum instead.
                routingOperations.U_BaseLine = udoRoutingOperations.U_BaseLine;
                // U_Remarks is passed through as read, with no trimming or length check in this
                // method.
                routingOperations.U_Remarks = udoRoutingOperations.U_Remarks;
                // U_Origin is copied and does not affect which child rows are gathered.
                routingOperations.U_Origin = udoRoutingOperations.U_Origin;
                // The test protocol and QC fields are copied as separate values.
                routingOperations.U_TestProtocolNo = udoRoutingOperations.U_TestProtocolNo;
                // U_QCActive is not consulted here, so U_TestProtocolNo and U_QCTestDocEntry are
                // copied whatever it holds.
                routingOperations.U_QCActive = udoRoutingOperations.U_QCActive;
                // U_Rounding is copied, and no value in this method is rounded or otherwise
                // changed on its way to the model.
                routingOperations.U_Rounding = udoRoutingOperations.U_Rounding;
                // U_ForceExecOrder does not affect the order in which operations or their children
                // are added. That order always follows the source tables.
                routingOperations.U_ForceExecOrder = udoRoutingOperations.U_ForceExecOrder;
                // U_QCTestDocEntry is copied without any lookup of the entry it holds.
                routingOperations.U_QCTestDocEntry = udoRoutingOperations.U_QCTestDocEntry;
                // The start and end times and dates are copied as four separate fields. They are
                // never combined or compared, so an end that lies before the start reaches the
                // model unchanged.
                routingOperations.U_OperStartTime = udoRoutingOperations.U_OperStartTime;
                // U_OperStartDate is copied next to U_OperStartTime. Neither value is joined with
                // the other here.
                routingOperations.U_OperStartDate = udoRoutingOperations.U_OperStartDate;
                // U_OperEndTime and U_OperEndDate follow the same rule as the start pair above.
                routingOperations.U_OperEndTime = udoRoutingOperations.U_OperEndTime;
                routingOperations.U_OperEndDate = udoRoutingOperations.U_OperEndDate;
                // U_TotalSeconds is copied as stored and is not derived from the start and end
                // values above, so it can disagree with them without any error.
                routingOperations.U_TotalSeconds = udoRoutingOperations.U_TotalSeconds;
                // U_Result is copied and is not used for filtering or ordering.
                routingOperations.U_Result = udoRoutingOperations.U_Result;
                // The four U_Base fields are copied but are not used as keys anywhere in this
                // method, so they do not affect grouping.
                routingOperations.U_BaseMorCode = udoRoutingOperations.U_BaseMorCode;
                routingOperations.U_BaseRevCode = udoRoutingOperations.U_BaseRevCode;
                // U_BaseRtgCode and U_BaseRtgOprCode look like key fields, but child rows are
                // matched only on U_RtgCode, U_RtgOprCode and U_OprCode.
                routingOperations.U_BaseRtgCode = udoRoutingOperations.U_BaseRtgCode;
                routingOperations.U_BaseRtgOprCode = udoRoutingOperations.U_BaseRtgOprCode;
                // U_IgnoreYield is copied only. No value in this method is adjusted according to
                // it.
                routingOperations.U_IgnoreYield = udoRoutingOperations.U_IgnoreYield;
                // U_HasRelations is not consulted when relations are gathered below. The relation
                // list comes from the U_LineNum match alone, so the flag and the list can
                // disagree, for example a false flag next to two relation models.
                routingOperations.U_HasRelations = udoRoutingOperations.U_HasRelations;
                // U_RelationType is copied and is not applied to the relation rows, which receive
                // only U_POprLine and U_LineNum. UDFsToModel runs after all these fields and
                // before the child lists are assigned. Any child list it set on this operation
                // would be replaced by the new empty lists below.
                routingOperations.U_RelationType = udoRoutingOperations.U_RelationType;
                // U_LineNum is the key that relation rows point to through their U_BaseLine.
                routingOperations.U_LineNum = udoRoutingOperations.U_LineNum;

                //UDF
                UDFsToModel(udoRoutingOperations, routingOperations);

                // A fresh list is assigned every time, which replaces any list the model
                // constructor may have created. The list is set even when no row matches, so
                // consumers can enumerate it without a null check.
                routingOperations.RoutingOperationInputOutput = new System.Collections.Generic.List<ManufacturingOrderRoutingOperationInputOutput>();
                // An input/output row belongs to this operation only when routing code, routing
                // operation code and operation code all match. Comparison uses the == operator on
                // the field type, so two nulls count as a match and null never matches a value.
                // Rows for which IsRowFilled returns false are skipped even when the keys match.
                udo.RoutingOperationInputOutput.Where(udoRoutingOperationInputOutput => udoRoutingOperations.U_RtgCode == udoRoutingOperationInputOutput.U_RtgCode
                                                                                        && udoRoutingOperations.U_RtgOprCode == udoRoutingOperationInputOutput.U_RtgOprCode
                                                                                        && udoRoutingOperations.U_OprCode == udoRoutingOperationInputOutput.U_OprCode
                                                                                        && udoRoutingOperationInputOutput.IsRowFilled()).ToList().ForEach(udoRoutingOperationInputOutput =>
                                                                                        {
                                                                                            // One model per matching filled input/output row,
                                                                                            // kept in the order of the source table.
                                                                                            ManufacturingOrderRoutingOperationInputOutput routingOperationInputOutput = new ManufacturingOrderRoutingOperationInputOutput();
                                                                                            // The row is added to its parent before its fields
                                                                                            // are copied, the same pattern used for every level.
                                                                                            // An exception in a later assignment or in
                                                                                            // UDFsToModel leaves a partly filled entry behind.
                                                                                            routingOperations.RoutingOperationInputOutput.Add(routingOperationInputOutput);

                                                                                            // U_IOOprCode is the extra key that ties the
                                                                                            // properties below to this input/output line.
                                                                                            routingOperationInputOutput.U_IOOprCode = udoRoutingOperationInputOutput.U_IOOprCode;
                                                                                            // U_ItemCode is copied without lookup. Two
                                                                                            // input/output rows for the same item both become
                                                                                            // entries.
                                                                                            routingOperationInputOutput.U_ItemCode = udoRoutingOperationInputOutput.U_ItemCode;
                                                                                            // As at the operation level, U_MorCode and U_RevCode
                                                                                            // on this row are not matching keys and need not
                                                                                            // agree with the operation's values.
                                                                                            routingOperationInputOutput.U_MorCode = udoRoutingOperationInputOutput.U_MorCode;
                                                                                            routingOperationInputOutput.U_RevCode = udoRoutingOperationInputOutput.U_RevCode;
                                                                                            // U_Direction does not split the rows. Inputs and
                                                                                            // outputs share one list in source table order, so
                                                                                            // telling them apart means reading U_Direction on
                                                                                            // each entry.
                                                                                            routingOperationInputOutput.U_Direction = udoRoutingOperationInputOutput.U_Direction;
                                                                                            // U_ItemType is copied and is not used to leave out
                                                                                            // any row.
                                                                                            routingOperationInputOutput.U_ItemType = udoRoutingOperationInputOutput.U_ItemType;
                                                                                            // This row's U_BaseLine is copied but does not link
                                                                                            // the row to its operation. That link is made only
                                                                                            // through the three routing keys.
                                                                                            routingOperationInputOutput.U_BaseLine = udoRoutingOperationInputOutput.U_BaseLine;
                                                                                            // U_InTimeCalc is copied as a plain value. No time
                                                                                            // on the operation or its resources is computed from
                                                                                            // it here.
                                                                                            routingOperationInputOutput.U_InTimeCalc = udoRoutingOperationInputOutput.U_InTimeCalc;
                                                                                            // U_Quantity and U_Ratio are copied independently.
                                                                                            // Neither is multiplied by the other or by the
                                                                                            // operation's U_OprOverlayQty in this method.
                                                                                            routingOperationInputOutput.U_Quantity = udoRoutingOperationInputOutput.U_Quantity;
                                                                                            routingOperationInputOutput.U_Ratio = udoRoutingOperationInputOutput.U_Ratio;
                                                                                            // UDFsToModel runs on this row before its property
                                                                                            // list is assigned. A value it placed in
                                                                                            // RoutingOperationInputOutputProperties would be
                                                                                            // replaced by the new empty list.
                                                                                            routingOperationInputOutput.U_LineNum = udoRoutingOperationInputOutput.U_LineNum;

                                                                                            //UDF
                                                                                            UDFsToModel(udoRoutingOperationInputOutput, routingOperationInputOutput);

                                                                                            // The list is assigned before the properties loop so
                                                                                            // each input/output model has its own list, empty
                                                                                            // when nothing matches.
                                                                                            routingOperationInputOutput.RoutingOperationInputOutputProperties = new System.Collections.Generic.List<ManufacturingOrderRoutingOperationInputOutputProperties>();
                                                                                            // Input/output properties need four matching keys.
                                                                                            // Besides the three operation keys, U_IOOprCode must
                                                                                            // match, so each input or output line gets only its
                                                                                            // own properties. The keys are read from the
                                                                                            // input/output row here, not from the operation, but
                                                                                            // the outer filter has already made those three
                                                                                            // equal to the operation's keys.
                                                                                            udo.RoutingOperationInputOutputProperties.Where(udoRoutingOperationInputOutputProperties => udoRoutingOperationInputOutput.U_RtgCode == udoRoutingOperationInputOutputProperties.U_RtgCode
                                                                                                                                                                                        && udoRoutingOperationInputOutput.U_RtgOprCode == udoRoutingOperationInputOutputProperties.U_RtgOprCode
                                                                                                                                                                                        && udoRoutingOperationInputOutput.U_OprCode == udoRoutingOperationInputOutputProperties.U_OprCode
                                                                                                                                                                                        && udoRoutingOperationInputOutput.U_IOOprCode == udoRoutingOperationInputOutputProperties.U_IOOprCode
                                                                                                                                                                                        && udoRoutingOperationInputOutputProperties.IsRowFilled()).ToList().ForEach(udoRoutingOperationInputOutputProperties =>
                                                                                                                                                                                        {
                                                                                                                                                                                            // Properties are appended in the order of the
                                                                                                                                                                                            // business object table, filtered but never sorted.
                                                                                                                                                                                            ManufacturingOrderRoutingOperationInputOutputProperties i = new ManufacturingOrderRoutingOperationInputOutputProperties();
                                                                                                                                                                                            // Each property list is filled only inside the loop
                                                                                                                                                                                            // for its own input/output row. Properties of one
                                                                                                                                                                                            // line never land in another line's list, even when
                                                                                                                                                                                            // the two lines share all three operation keys but
                                                                                                                                                                                            // differ in U_IOOprCode.
                                                                                                                                                                                            routingOperationInputOutput.RoutingOperationInputOutputProperties.Add(i);

                                                                                                                                                                                            // Fields are copied without conversion. The key
                                                                                                                                                                                            // fields used for matching above are not copied onto
                                                                                                                                                                                            // the property model.
                                                                                                                                                                                            i.U_PrpCode = udoRoutingOperationInputOutputProperties.U_PrpCode;
                                                                                                                                                                                            // Every value here comes from the property row
                                                                                                                                                                                            // itself. None is inherited from the parent
                                                                                                                                                                                            // input/output row or the operation, so an empty
                                                                                                                                                                                            // U_MorCode on the property stays empty.
                                                                                                                                                                                            i.U_MorCode = udoRoutingOperationInputOutputProperties.U_MorCode;
                                                                                                                                                                                            i.U_RevCode = udoRoutingOperationInputOutputProperties.U_RevCode;
                                                                                                                                                                                            // U_PrpConType, U_PrpConValue and U_PrpConValueTo
                                                                                                                                                                                            // pass through as read. Nothing at this level checks
                                                                                                                                                                                            // U_PrpConValueTo against U_PrpConValue or against
                                                                                                                                                                                            // U_PrpConType.
                                                                                                                                                                                            i.U_PrpConType = udoRoutingOperationInputOutputProperties.U_PrpConType;
                                                                                                                                                                                            i.U_PrpConValue = udoRoutingOperationInputOutputProperties.U_PrpConValue;
                                                                                                                                                                                            i.U_PrpConValueTo = udoRoutingOperationInputOutputProperties.U_PrpConValueTo;
                                                                                                                                                                                            // U_UnitOfMeasure is copied, and no conversion is
                                                                                                                                                                                            // applied to the values above based on it.
                                                                                                                                                                                            i.U_UnitOfMeasure = udoRoutingOperationInputOutputProperties.U_UnitOfMeasure;
                                                                                                                                                                                            // U_WordCode is copied without any lookup.
                                                                                                                                                                                            i.U_WordCode = udoRoutingOperationInputOutputProperties.U_WordCode;
                                                                                                                                                                                            i.U_Remarks = udoRoutingOperationInputOutputProperties.U_Remarks;
                                                                                                                                                                                            // U_LineNum is copied, not renumbered. Line numbers
                                                                                                                                                                                            // within a model list follow the source values and
                                                                                                                                                                                            // need not run 0, 1, 2.
                                                                                                                                                                                            i.U_LineNum = udoRoutingOperationInputOutputProperties.U_LineNum;

                                                                                                                                                                                            //UDF
                                                                                                                                                                                            UDFsToModel(udoRoutingOperationInputOutputProperties, i);
                                                                                                                                                                                        });
                                                                                        });

                // Assigned anew for each operation, so an operation never shares a property list
                // with another one.
                routingOperations.RoutingOperationProperties = new System.Collections.Generic.List<ManufacturingOrderRoutingOperationProperties>();
                // Operation properties use the same three-key match as input/output. Rows that are
                // not filled are left out, so an operation with no matching filled rows ends up
                // with an empty list, never null.
                udo.RoutingOperationProperties.Where(udoRoutingOperationProperties => udoRoutingOperations.U_RtgCode == udoRoutingOperationProperties.U_RtgCode
                                                                                    && udoRoutingOperations.U_RtgOprCode == udoRoutingOperationProperties.U_RtgOprCode
                                                                                    && udoRoutingOperations.U_OprCode == udoRoutingOperationProperties.U_OprCode
                                                                                    && udoRoutingOperationProperties.IsRowFilled()).ToList().ForEach(udoRoutingOperationProperties =>
                                                                                    {
                                                                                        // One model per matching filled row. Two rows with
                                                                                        // the same U_PrpCode both appear.
                                                                                        ManufacturingOrderRoutingOperationProperties i = new ManufacturingOrderRoutingOperationProperties();
                                                                                        // If UDFsToModel throws for this row, the
                                                                                        // half-filled entry stays in the list. The remaining
                                                                                        // property rows of this operation are not processed,
                                                                                        // because List.ForEach stops at the first exception
                                                                                        // and passes it on.
                                                                                        routingOperations.RoutingOperationProperties.Add(i);

                                                                                        // Fields are copied as is, with U_PrpConValue and
                                                                                        // U_PrpConValueTo left as stored and not checked
                                                                                        // against each other.
                                                                                        i.U_PrpCode = udoRoutingOperationProperties.U_PrpCode;
                                                                                        // U_MorCode and U_RevCode of the property row are
                                                                                        // not compared with the operation's, so they may
                                                                                        // differ from it.
                                                                                        i.U_MorCode = udoRoutingOperationProperties.U_MorCode;
                                                                                        i.U_RevCode = udoRoutingOperationProperties.U_RevCode;
                                                                                        // U_PrpConType is copied next to the two value
                                                                                        // fields and does not decide which of them is kept.
                                                                                        i.U_PrpConType = udoRoutingOperationProperties.U_PrpConType;
                                                                                        i.U_PrpConValue = udoRoutingOperationProperties.U_PrpConValue;
                                                                                        i.U_PrpConValueTo = udoRoutingOperationProperties.U_PrpConValueTo;
                                                                                        // U_UnitOfMeasure is carried as a plain value, with
                                                                                        // no unit conversion of U_PrpConValue or
                                                                                        // U_PrpConValueTo.
                                                                                        i.U_UnitOfMeasure = udoRoutingOperationProperties.U_UnitOfMeasure;
                                                                                        // U_WordCode and U_Remarks are copied as stored.
                                                                                        i.U_WordCode = udoRoutingOperationProperties.U_WordCode;
                                                                                        i.U_Remarks = udoRoutingOperationProperties.U_Remarks;
                                                                                        // The property row's own U_LineNum is kept, so two
                                                                                        // operations can hold properties with equal line
                                                                                        // numbers.
                                                                                        i.U_LineNum = udoRoutingOperationProperties.U_LineNum;

                                                                                        //UDF
                                                                                        UDFsToModel(udoRoutingOperationProperties, i);
                                                                                    });

                // Relations carry only the predecessor line and their own line number. The key
                // fields are not copied onto the model.
                routingOperations.RoutingOperationRelations = new System.Collections.Generic.List<ManufacturingOrderRoutingOperationRelations>();
                // Relations are linked by line number rather than by code: a relation row belongs
                // to this operation when its U_BaseLine equals the operation's U_LineNum. If two
                // operations carry the same U_LineNum, both receive the same relation rows, and a
                // relation whose U_BaseLine matches no operation line is dropped without notice.
                udo.RoutingOperationRelations.Where(udoRoutingOperationRelations => udoRoutingOperations.U_LineNum == udoRoutingOperationRelations.U_BaseLine
                                                                                    && udoRoutingOperationRelations.IsRowFilled()).ToList().ForEach(udoRoutingOperationRelations =>
                                                                                    {
                                                                                        // One model per matching filled relation row, kept
                                                                                        // in table order.
                                                                                        ManufacturingOrderRoutingOperationRelations i = new ManufacturingOrderRoutingOperationRelations();
                                                                                        // U_BaseLine is not copied. The only way to tell
                                                                                        // which operation a relation model belongs to is the
                                                                                        // operation whose list holds it.
                                                                                        routingOperations.RoutingOperationRelations.Add(i);

                                                                                        // U_POprLine is copied as is. Nothing here checks
                                                                                        // that the line it points to exists among the copied
                                                                                        // operations.
                                                                                        i.U_POprLine = udoRoutingOperationRelations.U_POprLine;
                                                                                        // Besides U_POprLine, U_LineNum is the only fixed
                                                                                        // field the relation model receives here. Anything
                                                                                        // else comes only from UDFsToModel.
                                                                                        i.U_LineNum = udoRoutingOperationRelations.U_LineNum;

                                                                                        //UDF
                                                                                        UDFsToModel(udoRoutingOperationRelations, i);
                                                                                    });

                // The resource list is built per operation. Each resource then builds its own
                // property list from the shared table below.
                routingOperations.RoutingOperationResources = new System.Collections.Generic.List<ManufacturingOrderRoutingOperationResources>();
                // Resources use the same three-key match as input/output and properties. A
                // resource row whose keys match no operation is never copied. If two operations
                // share all three keys, each gets its own copy of the same resource rows.
                udo.RoutingOperationResources.Where(udoRoutingOperationResources => udoRoutingOperations.U_RtgCode == udoRoutingOperationResources.U_RtgCode
                                                                                    && udoRoutingOperations.U_RtgOprCode == udoRoutingOperationResources.U_RtgOprCode
                                                                                    && udoRoutingOperations.U_OprCode == udoRoutingOperationResources.U_OprCode
                                                                                    && udoRoutingOperationResources.IsRowFilled()).ToList().ForEach(udoRoutingOperationResources =>
                                                                                    {

                                                                                        // Resource models are created once per matching row
                                                                                        // and are never merged, so duplicate rows in the
                                                                                        // source give duplicate resource models.
                                                                                        ManufacturingOrderRoutingOperationResources routingOperationResources = new ManufacturingOrderRoutingOperationResources();
                                                                                        // The resource is added to its operation before its
                                                                                        // properties are gathered. An exception while
                                                                                        // copying fields, in UDFsToModel, or while building
                                                                                        // the property list leaves the resource in place
                                                                                        // with a partial property list or none.
                                                                                        routingOperations.RoutingOperationResources.Add(routingOperationResources);

                                                                                        // All resource fields are copied one to one. Times,
                                                                                        // totals, rates and costs are not recalculated here.
                                                                                        routingOperationResources.U_RscCode = udoRoutingOperationResources.U_RscCode;
                                                                                        // U_RtgOprRscCode is copied, and its source value
                                                                                        // also ties resource property rows to this resource.
                                                                                        // Two resource rows of one operation with the same
                                                                                        // U_RtgOprRscCode both receive the same property
                                                                                        // rows.
                                                                                        routingOperationResources.U_RtgOprRscCode = udoRoutingOperationResources.U_RtgOprRscCode;
                                                                                        // U_MorCode and U_RevCode are copied and, as at the
                                                                                        // other levels, are not used for matching.
                                                                                        routingOperationResources.U_MorCode = udoRoutingOperationResources.U_MorCode;
                                                                                        routingOperationResources.U_RevCode = udoRoutingOperationResources.U_RevCode;
                                                                                        // Each assignment reads only its own source field.
                                                                                        // None of these sixteen time and cost values depends
                                                                                        // on another, so the order of these lines can change
                                                                                        // freely.
                                                                                        routingOperationResources.U_QueueTime = udoRoutingOperationResources.U_QueueTime;
                                                                                        routingOperationResources.U_QTimeCost = udoRoutingOperationResources.U_QTimeCost;
                                                                                        routingOperationResources.U_QFixedCost = udoRoutingOperationResources.U_QFixedCost;
                                                                                        routingOperationResources.U_QVariableCost = udoRoutingOperationResources.U_QVariableCost;
                                                                                        routingOperationResources.U_SetupTime = udoRoutingOperationResources.U_SetupTime;
                                                                                        routingOperationResources.U_STimeCost = udoRoutingOperationResources.U_STimeCost;
                                                                                        routingOperationResources.U_SFixedCost = udoRoutingOperationResources.U_SFixedCost;
                                                                                        routingOperationResources.U_SVariableCost = udoRoutingOperationResources.U_SVariableCost;
                                                                                        routingOperationResources.U_RunTime = udoRoutingOperationResources.U_RunTime;
                                                                                        routingOperationResources.U_RTimeCost = udoRoutingOperationResources.U_RTimeCost;
                                                                                        routingOperationResources.U_RFixedCost = udoRoutingOperationResources.U_RFixedCost;
                                                                                        routingOperationResources.U_RVariableCost = udoRoutingOperationResources.U_RVariableCost;
                                                                                        routingOperationResources.U_StockTime = udoRoutingOperationResources.U_StockTime;
                                                                                        routingOperationResources.U_LTimeCost = udoRoutingOperationResources.U_LTimeCost;
                                                                                        routingOperationResources.U_LFixedCost = udoRoutingOperationResources.U_LFixedCost;
                                                                                        routingOperationResources.U_LVariableCost = udoRoutingOperationResources.U_LVariableCost;
                                                                                        // U_RscType does not choose which fields are copied.
                                                                                        // Every resource row receives the same full set of
                                                                                        // fields whatever its type.
                                                                                        routingOperationResources.U_RscType = udoRoutingOperationResources.U_RscType;
                                                                                        // U_MachineCode and U_MachineLineNum are copied
                                                                                        // without looking anything up, and neither takes
                                                                                        // part in matching.
                                                                                        routingOperationResources.U_MachineCode = udoRoutingOperationResources.U_MachineCode;
                                                                                        routingOperationResources.U_MachineLineNum = udoRoutingOperationResources.U_MachineLineNum;
                                                                                        // The four rate fields are copied as stored. None of
                                                                                        // the time fields above is multiplied by them here.
                                                                                        routingOperationResources.U_RunRate = udoRoutingOperationResources.U_RunRate;
                                                                                        routingOperationResources.U_StockRate = udoRoutingOperationResources.U_StockRate;
                                                                                        routingOperationResources.U_SetupRate = udoRoutingOperationResources.U_SetupRate;
                                                                                        routingOperationResources.U_QueueRate = udoRoutingOperationResources.U_QueueRate;
                                                                                        routingOperationResources.U_Remarks = udoRoutingOperationResources.U_Remarks;
                                                                                        // U_HasCycles, U_CycleCap and U_NrOfResources are
                                                                                        // copied independently. The cycle capacity is kept
                                                                                        // even when U_HasCycles is false, because no
                                                                                        // condition guards it.
                                                                                        routingOperationResources.U_HasCycles = udoRoutingOperationResources.U_HasCycles;
                                                                                        routingOperationResources.U_CycleCap = udoRoutingOperationResources.U_CycleCap;
                                                                                        routingOperationResources.U_NrOfResources = udoRoutingOperationResources.U_NrOfResources;
                                                                                        // U_TotalSeconds and the four total fields are
                                                                                        // copied, not summed from the times above. For
                                                                                        // example, U_RunTotal can differ from U_RunTime
                                                                                        // without any error.
                                                                                        routingOperationResources.U_TotalSeconds = udoRoutingOperationResources.U_TotalSeconds;
                                                                                        routingOperationResources.U_RunTotal = udoRoutingOperationResources.U_RunTotal;
                                                                                        routingOperationResources.U_SetupTotal = udoRoutingOperationResources.U_SetupTotal;
                                                                                        routingOperationResources.U_QueueTotal = udoRoutingOperationResources.U_QueueTotal;
                                                                                        routingOperationResources.U_StockTotal = udoRoutingOperationResources.U_StockTotal;
                                                                                        // The start and end dates and times are sixteen
                                                                                        // separate fields, copied in pairs. No date is
                                                                                        // joined with its time or compared with its end.
                                                                                        routingOperationResources.U_RunStartDate = udoRoutingOperationResources.U_RunStartDate;
                                                                                        routingOperationResources.U_RunStartTime = udoRoutingOperationResources.U_RunStartTime;
                                                                                        routingOperationResources.U_SetupStartDate = udoRoutingOperationResources.U_SetupStartDate;
                                                                                        routingOperationResources.U_SetupStartTime = udoRoutingOperationResources.U_SetupStartTime;
                                                                                        routingOperationResources.U_QueueStartDate = udoRoutingOperationResources.U_QueueStartDate;
                                                                                        routingOperationResources.U_QueueStartTime = udoRoutingOperationResources.U_QueueStartTime;
                                                                                        routingOperationResources.U_StockStartDate = udoRoutingOperationResources.U_StockStartDate;
                                                                                        routingOperationResources.U_StockStartTime = udoRoutingOperationResources.U_StockStartTime;
                                                                                        // The end pairs follow the start pairs. Their order
                                                                                        // has no effect, since no assignment reads another
                                                                                        // model field.
                                                                                        routingOperationResources.U_RunEndDate = udoRoutingOperationResources.U_RunEndDate;
                                                                                        routingOperationResources.U_RunEndTime = udoRoutingOperationResources.U_RunEndTime;
                                                                                        routingOperationResources.U_SetupEndDate = udoRoutingOperationResources.U_SetupEndDate;
                                                                                        routingOperationResources.U_SetupEndTime = udoRoutingOperationResources.U_SetupEndTime;
                                                                                        routingOperationResources.U_QueueEndDate = udoRoutingOperationResources.U_QueueEndDate;
                                                                                        routingOperationResources.U_QueueEndTime = udoRoutingOperationResources.U_QueueEndTime;
                                                                                        routingOperationResources.U_StockEndDate = udoRoutingOperationResources.U_StockEndDate;
                                                                                        routingOperationResources.U_StockEndTime = udoRoutingOperationResources.U_StockEndTime;
                                                                                        // U_IssueType is copied and does not change how
                                                                                        // U_Qty or U_PlannedQty are handled.
                                                                                        routingOperationResources.U_IssueType = udoRoutingOperationResources.U_IssueType;
                                                                                        // U_Qty and U_PlannedQty are copied side by side.
                                                                                        // Nothing checks one against the other, so a
                                                                                        // quantity above the planned one passes through.
                                                                                        routingOperationResources.U_Qty = udoRoutingOperationResources.U_Qty;
                                                                                        routingOperationResources.U_PlannedQty = udoRoutingOperationResources.U_PlannedQty;
                                                                                        // U_BaseRscLine is copied but plays no part in
                                                                                        // matching, unlike U_RtgOprRscCode.
                                                                                        routingOperationResources.U_BaseRscLine = udoRoutingOperationResources.U_BaseRscLine;
                                                                                        // U_Active is not used as a filter. Resources with
                                                                                        // any U_Active value are copied and still get their
                                                                                        // property rows.
                                                                                        routingOperationResources.U_Active = udoRoutingOperationResources.U_Active;
                                                                                        // U_Project and the five U_OcrCode fields are copied
                                                                                        // as stored, with no lookup or check between them.
                                                                                        routingOperationResources.U_Project = udoRoutingOperationResources.U_Project;
                                                                                        routingOperationResources.U_OcrCode = udoRoutingOperationResources.U_OcrCode;
                                                                                        routingOperationResources.U_OcrCode2 = udoRoutingOperationResources.U_OcrCode2;
                                                                                        routingOperationResources.U_OcrCode3 = udoRoutingOperationResources.U_OcrCode3;
                                                                                        routingOperationResources.U_OcrCode4 = udoRoutingOperationResources.U_OcrCode4;
                                                                                        routingOperationResources.U_OcrCode5 = udoRoutingOperationResources.U_OcrCode5;
                                                                                        // U_Freeze stops nothing here. A resource row is
                                                                                        // copied, and its properties gathered, whatever
                                                                                        // U_Freeze holds.
                                                                                        routingOperationResources.U_Freeze = udoRoutingOperationResources.U_Freeze;
                                                                                        // The U_Act fields are copied next to the planned
                                                                                        // values and are not compared with them or added
                                                                                        // into any total.
                                                                                        routingOperationResources.U_ActRun = udoRoutingOperationResources.U_ActRun;
                                                                                        routingOperationResources.U_ActSetup = udoRoutingOperationResources.U_ActSetup;
                                                                                        routingOperationResources.U_ActQueue = udoRoutingOperationResources.U_ActQueue;
                                                                                        routingOperationResources.U_ActStock = udoRoutingOperationResources.U_ActStock;
                                                                                        routingOperationResources.U_ActCost = udoRoutingOperationResources.U_ActCost;
                                                                                        // The resource's U_LineNum is copied but is not used
                                                                                        // in the property match, which relies on
                                                                                        // U_RtgOprRscCode instead.
                                                                                        routingOperationResources.U_LineNum = udoRoutingOperationResources.U_LineNum;

                                                                                        //UDF
                                                                                        UDFsToModel(udoRoutingOperationResources, routingOperationResources);

                                                                                        // Assigned per resource, so each resource has its
                                                                                        // own list, empty when no row matches.
                                                                                        routingOperationResources.RoutingOperationResourceProperties = new System.Collections.Generic.List<ManufacturingOrderRoutingOperationResourceProperties>();
                                                                                        // Resource properties are matched on routing code,
                                                                                        // routing operation code and operation code, and
                                                                                        // U_RtOpRscCode must equal the resource's
                                                                                        // U_RtgOprRscCode, so each resource receives only
                                                                                        // its own filled resource property rows.
                                                                                        udo.RoutingOperationResourceProperties.Where(udoRoutingOperationResourceProperties => udoRoutingOperationResources.U_RtgCode == udoRoutingOperationResourceProperties.U_RtgCode
                                                                                                                                                                                    && udoRoutingOperationResources.U_RtgOprCode == udoRoutingOperationResourceProperties.U_RtgOprCode
                                                                                                                                                                                    && udoRoutingOperationResources.U_OprCode == udoRoutingOperationResourceProperties.U_OprCode
                                                                                                                                                                                    && udoRoutingOperationResources.U_RtgOprRscCode == udoRoutingOperationResourceProperties.U_RtOpRscCode
                                                                                                                                                                                    && udoRoutingOperationResourceProperties.IsRowFilled()).ToList().ForEach(udoRoutingOperationResourceProperties =>
                                                                                                                                                                                    {

                                                                                                                                                                                        // A new model is created for each matching filled
                                                                                                                                                                                        // property row of this resource.
                                                                                                                                                                                        ManufacturingOrderRoutingOperationResourceProperties i = new ManufacturingOrderRoutingOperationResourceProperties();
                                                                                                                                                                                        // Properties go only to the current resource, and
                                                                                                                                                                                        // each resource's list is built anew. For example,
                                                                                                                                                                                        // three resources of one operation with two matching
                                                                                                                                                                                        // property rows each give three lists of two
                                                                                                                                                                                        // entries, not one list of six.
                                                                                                                                                                                        routingOperationResources.RoutingOperationResourceProperties.Add(i);

                                                                                                                                                                                        // U_RtOpRscCode is copied and also takes part in the
                                                                                                                                                                                        // match above. The copied value shows which resource
                                                                                                                                                                                        // the row was entered for.
                                                                                                                                                                                        i.U_RtOpRscCode = udoRoutingOperationResourceProperties.U_RtOpRscCode;
                                                                                                                                                                                        // Apart from U_RtOpRscCode, the fields match those
                                                                                                                                                                                        // of the other property levels and are copied the
                                                                                                                                                                                        // same way, with no conversion.
                                                                                                                                                                                        i.U_PrpCode = udoRoutingOperationResourceProperties.U_PrpCode;
                                                                                                                                                                                        i.U_MorCode = udoRoutingOperationResourceProperties.U_MorCode;
                                                                                                                                                                                        i.U_RevCode = udoRoutingOperationResourceProperties.U_RevCode;
                                                                                                                                                                                        // U_PrpConType, U_PrpConValue and U_PrpConValueTo
                                                                                                                                                                                        // are passed on as read, with no check between them.
                                                                                                                                                                                        i.U_PrpConType = udoRoutingOperationResourceProperties.U_PrpConType;
                                                                                                                                                                                        i.U_PrpConValue = udoRoutingOperationResourceProperties.U_PrpConValue;
                                                                                                                                                                                        i.U_PrpConValueTo = udoRoutingOperationResourceProperties.U_PrpConValueTo;
                                                                                                                                                                                        // U_UnitOfMeasure is copied, and no value on this
                                                                                                                                                                                        // property or its resource is converted by it.
                                                                                                                                                                                        i.U_UnitOfMeasure = udoRoutingOperationResourceProperties.U_UnitOfMeasure;
                                                                                                                                                                                        i.U_WordCode = udoRoutingOperationResourceProperties.U_WordCode;
                                                                                                                                                                                        i.U_Remarks = udoRoutingOperationResourceProperties.U_Remarks;
                                                                                                                                                                                        // U_LineNum is the last fixed field. UDFsToModel
                                                                                                                                                                                        // then runs for this row, and no deeper child list
                                                                                                                                                                                        // is built below resource properties.
                                                                                                                                                                                        i.U_LineNum = udoRoutingOperationResourceProperties.U_LineNum;

                                                                                                                                                                                        //UDF
                                                                                                                                                                                        UDFsToModel(udoRoutingOperationResourceProperties, i);
                                                                                                                                                                                    });
                                                                                    });
            });
        }
    }
}
