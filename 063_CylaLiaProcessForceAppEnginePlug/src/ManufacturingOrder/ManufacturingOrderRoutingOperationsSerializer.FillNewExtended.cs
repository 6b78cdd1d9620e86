/*
 * Fills a newly created routing-operation row of a manufacturing order from its model, then
 * rebuilds the parent order's child collections that belong to that operation. Header fields are
 * written first, because the later row matching reads them back from the operation row. Some
 * header fields are copied unconditionally through the string indexer; others are set through
 * typed properties only when the model supplies a value. For input/output, properties, relations
 * and resources, rows already tied to this operation are deleted from the highest position down
 * when the model's WithDefauls is false, and then rows are appended from the model lists in order.
 * Null model lists are replaced with empty lists, so the caller's model is changed as a side
 * effect.
 */
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrder
{
    public partial class ManufacturingOrderRoutingOperationsSerializer : ProcessForceUdoChildBeanSerializer<ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder.ManufacturingOrderRoutingOperations, IManufacturingOrderRoutingOperations>
    {
        /// <summary>
        /// Reaches the parent order through the child's Parent, writes into the operation row and
        /// into shared collections on that parent, and returns the same udoChild it was given.
        /// </summary>
        protected override IManufacturingOrderRoutingOperations FillNewExtended(IManufacturingOrderRoutingOperations udoChild, ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder.ManufacturingOrderRoutingOperations model)
        {
            // Precondition: udoChild must implement IAdvancedUDOChildBean, or this line throws
            // NullReferenceException. Its Parent must be an IManufacturingOrder, or udo is null
            // and the first access to one of its collections throws.
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IManufacturingOrder;
            ((IUDOChildBean)udoChild)["U_MorCode"] = model.U_MorCode;
            ((IUDOChildBean)udoChild)["U_RevCode"] = model.U_RevCode;
            ((IUDOChildBean)udoChild)["U_RtgCode"] = model.U_RtgCode;
            ((IUDOChildBean)udoChild)["U_OperStartTime"] = model.U_OperStartTime;
            ((IUDOChildBean)udoChild)["U_OperStartDate"] = model.U_OperStartDate;
            ((IUDOChildBean)udoChild)["U_OperEndTime"] = model.U_OperEndTime;
            ((IUDOChildBean)udoChild)["U_OperEndDate"] = model.U_OperEndDate;
            ((IUDOChildBean)udoChild)["U_TotalSeconds"] = model.U_TotalSeconds;
            ((IUDOChildBean)udoChild)["U_Result"] = model.U_Result;
            ((IUDOChildBean)udoChild)["U_BaseMorCode"] = model.U_BaseMorCode;
            ((IUDOChildBean)udoChild)["U_BaseRevCode"] = model.U_BaseRevCode;
            ((IUDOChildBean)udoChild)["U_BaseRtgCode"] = model.U_BaseRtgCode;
            ((IUDOChildBean)udoChild)["U_BaseRtgOprCode"] = model.U_BaseRtgOprCode;
            ((IUDOChildBean)udoChild)["U_LineNum"] = model.U_LineNum;
            // Each guarded copy skips absent values, so the row keeps its current value for that
            // field. Casts such as the U_Status one map an integer onto the API enum by numeric
            // value, so a model value of 2 becomes the enum member whose value is 2.
            if (model.U_RtgOprCode.HasValue)
                udoChild.U_RtgOprCode = model.U_RtgOprCode.Value;
            if (model.U_OprCode != null)
                udoChild.U_OprCode = model.U_OprCode;
            if (model.U_OprSequence.HasValue)
                udoChild.U_OprSequence = model.U_OprSequence.Value;
            if (model.U_OprOverlayId.HasValue)
                udoChild.U_OprOverlayId = model.U_OprOverlayId.Value;
            if (model.U_OprOverlayCode != null)
                udoChild.U_OprOverlayCode = model.U_OprOverlayCode;
            if (model.U_OprOverlayQty.HasValue)
                udoChild.U_OprOverlayQty = (double)model.U_OprOverlayQty.Value;
            if (model.U_Status.HasValue)
                udoChild.U_Status = (global::CylaLia.ProcessForce.API.Documents.ManufacturingOrder.PFOperationStatus)(model.U_Status.Value);
            if (model.U_BaseLine.HasValue)
                udoChild.U_BaseLine = model.U_BaseLine.Value;
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;
            if (model.U_Origin.HasValue)
                udoChild.U_Origin = (global::CylaLia.ProcessForce.API.Enumerators.ItemOriginType)(model.U_Origin.Value);
            if (model.U_TestProtocolNo != null)
                udoChild.U_TestProtocolNo = model.U_TestProtocolNo;
            if (model.U_QCActive.HasValue)
                udoChild.U_QCActive = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_QCActive.Value);
            if (model.U_Rounding.HasValue)
                udoChild.U_Rounding = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Rounding.Value);
            if (model.U_ForceExecOrder.HasValue)
                udoChild.U_ForceExecOrder = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ForceExecOrder.Value);
            if (model.U_QCTestDocEntry.HasValue)
                udoChild.U_QCTestDocEntry = model.U_QCTestDocEntry.Value;
            if (model.U_IgnoreYield.HasValue)
                udoChild.U_IgnoreYield = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IgnoreYield.Value);
            if (model.U_HasRelations.HasValue)
                udoChild.U_HasRelations = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_HasRelations.Value);
            if (model.U_RelationType.HasValue)
                udoChild.U_RelationType = (global::CylaLia.ProcessForce.API.Enumerators.OperationRelationType)(model.U_RelationType.Value);
            // The same helper is called with true for every child row written below, always after
            // that row's standard fields have been set.
            UDFsToUdo(udoChild, model, true);

            // Replacing null with an empty list lets ForEach run with nothing to add, instead of
            // throwing.
            if (model.RoutingOperationInputOutput == null)
                model.RoutingOperationInputOutput = new System.Collections.Generic.List<ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder.ManufacturingOrderRoutingOperationInputOutput>();
            // Childs comes from the master bean, so it holds the rows of every operation in the
            // order, not only this one. The filter below narrows it to this operation.
            var childsTypeWORoutingOperationInputOutput = (udo.RoutingOperationInputOutput as IAdvancedUDOChildBean).IMasterBean.Childs;
            // WithDefauls must have a value, or .Value throws InvalidOperationException. When it
            // is true, nothing is deleted and the model rows are appended to the existing ones;
            // when it is false, the model rows replace this operation's existing rows.
            if (!((AppEngineUdo)model).WithDefauls.Value)
            {
                // A row matches when its routing code, routing-operation code and operation code
                // equal this operation's values, which were set above, and it is filled.
                // OrderByDescending buffers all matches before yielding the first one, so the
                // deletions cannot disturb the scan of Childs. Deleting highest first keeps lower
                // positions valid: matches at 1, 3 and 4 are removed as 4, 3, 1, whereas removing
                // 1 first would shift the other two rows down.
                foreach (var i in childsTypeWORoutingOperationInputOutput.Where(udoRoutingOperationInputOutput => udoChild.U_RtgCode == (udoRoutingOperationInputOutput as IManufacturingOrderRoutingOperationInputOutput).U_RtgCode && udoChild.U_RtgOprCode == (udoRoutingOperationInputOutput as IManufacturingOrderRoutingOperationInputOutput).U_RtgOprCode && udoChild.U_OprCode == (udoRoutingOperationInputOutput as IManufacturingOrderRoutingOperationInputOutput).U_OprCode && ((udoRoutingOperationInputOutput as IAdvancedUDOChildBean).IsRowFilled())).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                    udo.RoutingOperationInputOutput.DelRowAtPos(i);
            }

            // Rows are appended in model list order, one per item, after any deletions above.
            model.RoutingOperationInputOutput.ForEach(routingOperationInputOutput =>
            {
                // Add makes the new row the current row of the collection, so every setter that
                // follows in this lambda writes into that row.
                udo.RoutingOperationInputOutput.Add();
                // This value is written without a presence check, unlike the fields that follow
                // it.
                udo.RoutingOperationInputOutput.U_IOOprCode = (int)routingOperationInputOutput.U_IOOprCode;
                if (routingOperationInputOutput.U_ItemCode != null)
                    udo.RoutingOperationInputOutput.U_ItemCode = routingOperationInputOutput.U_ItemCode;
                if (routingOperationInputOutput.U_MorCode != null)
                    ((IUDOChildBean)udo.RoutingOperationInputOutput)["U_MorCode"] = routingOperationInputOutput.U_MorCode;
                if (routingOperationInputOutput.U_RevCode != null)
                    ((IUDOChildBean)udo.RoutingOperationInputOutput)["U_RevCode"] = routingOperationInputOutput.U_RevCode;
                if (routingOperationInputOutput.U_Direction.HasValue)
                    udo.RoutingOperationInputOutput.U_Direction = (global::CylaLia.ProcessForce.API.Enumerators.ItemDirection)(routingOperationInputOutput.U_Direction.Value);
                if (routingOperationInputOutput.U_ItemType.HasValue)
                    udo.RoutingOperationInputOutput.U_ItemType = (global::CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType)(routingOperationInputOutput.U_ItemType.Value);
                // Casting the nullable value is guarded by HasValue, so the cast cannot throw
                // here.
                if (routingOperationInputOutput.U_BaseLine.HasValue)
                    udo.RoutingOperationInputOutput.U_BaseLine = (int)routingOperationInputOutput.U_BaseLine;
                if (routingOperationInputOutput.U_InTimeCalc.HasValue)
                    udo.RoutingOperationInputOutput.U_InTimeCalc = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routingOperationInputOutput.U_InTimeCalc.Value);
                if (routingOperationInputOutput.U_Quantity.HasValue)
                    udo.RoutingOperationInputOutput.U_Quantity = (double)routingOperationInputOutput.U_Quantity;
                if (routingOperationInputOutput.U_Ratio.HasValue)
                    udo.RoutingOperationInputOutput.U_Ratio = (double)routingOperationInputOutput.U_Ratio;
                ((IUDOChildBean)udo.RoutingOperationInputOutput)["U_LineNum"] = routingOperationInputOutput.U_LineNum;

                // Applies to the row just added, which is still the collection's current row.
                UDFsToUdo(udo.RoutingOperationInputOutput, routingOperationInputOutput, true);


                if (routingOperationInputOutput.RoutingOperationInputOutputProperties == null)
                    routingOperationInputOutput.RoutingOperationInputOutputProperties = new System.Collections.Generic.List<ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder.ManufacturingOrderRoutingOperationInputOutputProperties>();
            });

            // Same null-to-empty step for the properties list, so the ForEach below is always
            // safe.
            if (model.RoutingOperationProperties == null)
                model.RoutingOperationProperties = new System.Collections.Generic.List<ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder.ManufacturingOrderRoutingOperationProperties>();
            // As with input/output, the candidate rows come from every operation of the order.
            var childsTypeWORoutingOperationProperties = (udo.RoutingOperationProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
            // The same WithDefauls rule decides whether existing property rows are replaced or
            // kept.
            if (!((AppEngineUdo)model).WithDefauls.Value)
            {
                // Matches on the same three codes and the same filled-row check as the
                // input/output cleanup, deleting from the highest position down so earlier
                // positions stay correct.
                foreach (var i in childsTypeWORoutingOperationProperties.Where(udoRoutingOperationProperties => udoChild.U_RtgCode == (udoRoutingOperationProperties as IManufacturingOrderRoutingOperationProperties).U_RtgCode && udoChild.U_RtgOprCode == (udoRoutingOperationProperties as IManufacturingOrderRoutingOperationProperties).U_RtgOprCode && udoChild.U_OprCode == (udoRoutingOperationProperties as IManufacturingOrderRoutingOperationProperties).U_OprCode && ((udoRoutingOperationProperties as IAdvancedUDOChildBean).IsRowFilled())).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                    udo.RoutingOperationProperties.DelRowAtPos(i);
            }


            // Appends one property row per model item in list order.
            model.RoutingOperationProperties.ForEach(routingOperationProperties =>
            {

                // As with input/output rows, the setters that follow write into the row this Add
                // creates.
                udo.RoutingOperationProperties.Add();
                if (routingOperationProperties.U_PrpCode != null)
                    udo.RoutingOperationProperties.U_PrpCode = routingOperationProperties.U_PrpCode;
                if (routingOperationProperties.U_MorCode != null)
                    ((IUDOChildBean)udo.RoutingOperationProperties)["U_MorCode"] = routingOperationProperties.U_MorCode;
                if (routingOperationProperties.U_RevCode != null)
                    ((IUDOChildBean)udo.RoutingOperationProperties)["U_RevCode"] = routingOperationProperties.U_RevCode;
                // The condition type is cast to the API enum by numeric value. The value and
                // value-to bounds below are written only when present, so a missing bound keeps
                // the row's current value.
                if (routingOperationProperties.U_PrpConType.HasValue)
                    udo.RoutingOperationProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(routingOperationProperties.U_PrpConType.Value);
                if (routingOperationProperties.U_PrpConValue.HasValue)
                    udo.RoutingOperationProperties.U_PrpConValue = (double)routingOperationProperties.U_PrpConValue;
                if (routingOperationProperties.U_PrpConValueTo.HasValue)
                    udo.RoutingOperationProperties.U_PrpConValueTo = (double)routingOperationProperties.U_PrpConValueTo;
                if (routingOperationProperties.U_UnitOfMeasure != null)
                    udo.RoutingOperationProperties.U_UnitOfMeasure = routingOperationProperties.U_UnitOfMeasure;
                if (routingOperationProperties.U_WordCode != null)
                    udo.RoutingOperationProperties.U_WordCode = routingOperationProperties.U_WordCode;
                if (routingOperationProperties.U_Remarks != null)
                    udo.RoutingOperationProperties.U_Remarks = routingOperationProperties.U_Remarks;
                ((IUDOChildBean)udo.RoutingOperationProperties)["U_LineNum"] = routingOperationProperties.U_LineNum;
                // Applied last, to the property row just added.
                UDFsToUdo(udo.RoutingOperationProperties, routingOperationProperties, true);

            });


            // Same null-to-empty step for relations.
            if (model.RoutingOperationRelations == null)
                model.RoutingOperationRelations = new System.Collections.Generic.List<ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder.ManufacturingOrderRoutingOperationRelations>();
            // Candidate relation rows come from the whole order.
            var childsTypeWORoutingOperationRelations = (udo.RoutingOperationRelations as IAdvancedUDOChildBean).IMasterBean.Childs;
            // The same WithDefauls rule applies to relations.
            if (!((AppEngineUdo)model).WithDefauls.Value)
            {
                foreach (var i in childsTypeWORoutingOperationRelations.Where(udoRoutingOperationRelations => ((IUDOChildBean)udoChild).U_LineNum == (udoRoutingOperationRelations as IManufacturingOrderRoutingOperationRelations).U_BaseLine && ((udoRoutingOperationRelations as IAdvancedUDOChildBean).IsRowFilled())).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                    udo.RoutingOperationRelations.DelRowAtPos(i);
            }


            // Each model relation becomes one appended row.
            model.RoutingOperationRelations.ForEach(routingOperationRelations =>
            {

                udo.RoutingOperationRelations.Add();
                // U_POprLine is written only when present, and the line number is written even
                // when it is null.
                if (routingOperationRelations.U_POprLine.HasValue)
                    udo.RoutingOperationRelations.U_POprLine = (int)routingOperationRelations.U_POprLine;
                ((IUDOChildBean)udo.RoutingOperationRelations)["U_LineNum"] = routingOperationRelations.U_LineNum;
                // Applied to the relation row just added.
                UDFsToUdo(udo.RoutingOperationRelations, routingOperationRelations, true);

            });


            // Same null-to-empty step for resources.
            if (model.RoutingOperationResources == null)
                model.RoutingOperationResources = new System.Collections.Generic.List<ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder.ManufacturingOrderRoutingOperationResources>();
            // Candidate resource rows come from the whole order.
            var childsTypeWORoutingOperationResources = (udo.RoutingOperationResources as IAdvancedUDOChildBean).IMasterBean.Childs;
            // The same WithDefauls rule applies to resources.
            if (!((AppEngineUdo)model).WithDefauls.Value)
            {
                // Resource rows are matched on routing code, routing-operation code, operation
                // code and the filled-row check, and are deleted from the highest position down.
                foreach (var i in childsTypeWORoutingOperationResources.Where(udoRoutingOperationResources => udoChild.U_RtgCode == (udoRoutingOperationResources as IManufacturingOrderRoutingOperationResources).U_RtgCode && udoChild.U_RtgOprCode == (udoRoutingOperationResources as IManufacturingOrderRoutingOperationResources).U_RtgOprCode && udoChild.U_OprCode == (udoRoutingOperationResources as IManufacturingOrderRoutingOperationResources).U_OprCode && ((udoRoutingOperationResources as IAdvancedUDOChildBean).IsRowFilled())).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                    udo.RoutingOperationResources.DelRowAtPos(i);
            }


            model.RoutingOperationResources.ForEach(routingOperationResources =>
            {

            });


            // Returns the instance that was passed in, now filled. The sibling collections have
            // been changed in place on the parent order.
            return udoChild;
        }
    }
}
