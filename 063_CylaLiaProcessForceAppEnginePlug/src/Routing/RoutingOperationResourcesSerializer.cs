/*
 * Maps routing operation resource rows between the ProcessForce document API and the plugin's
 * model, together with the property lines nested under each resource. ToModel reads one resource
 * row and converts its enum fields by casting between the API and model enum types. It also
 * gathers the parent routing's property rows whose routing, operation and resource codes all
 * match. Update and FillNew write a model back. Only non-null model fields overwrite the row, the
 * operation code is always taken from the parent's Operations collection, and the property lines
 * are then reconciled on the parent's OperationResourceProperties collection. Update keeps or
 * changes existing lines by line number, while FillNew writes every model line to a fresh or empty
 * row.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Routing;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Routing
{
    /// <summary>
    /// Every method first reaches the parent routing through the child bean's Parent, because the
    /// property lines are not held on the resource row but in a sibling collection on the routing.
    /// </summary>
    public class RoutingOperationResourcesSerializer : ProcessForceUdoChildBeanSerializer<RoutingOperationResources, IRoutingOperationResources>
    {
        /// <summary>
        /// Builds the model in two steps: the fixed fields and UDFs from the resource row, then a
        /// new list of property lines. The list is always created, so a resource with no matching
        /// property rows yields an empty list rather than null.
        /// </summary>
        public override RoutingOperationResources ToModel(IRoutingOperationResources udoChild)
        {
            // The row must be attached to a routing: if it is not an IAdvancedUDOChildBean whose
            // Parent is an IRouting, udo is null and reading its property collection below throws.
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IRouting;
            var model = new RoutingOperationResources
            {
                        U_RtgOprRscCode = udoChild.U_RtgOprRscCode,
                U_RscCode = udoChild.U_RscCode,
                U_IsDefault = udoChild.U_IsDefault,
                U_QueueTime = udoChild.U_QueueTime,
                U_SetupTime = udoChild.U_SetupTime,
                U_RunTime = udoChild.U_RunTime,
                U_StockTime = udoChild.U_StockTime,
                U_RscType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ResourceType)(udoChild.U_RscType),
                U_MachineCode = udoChild.U_MachineCode,
                U_QueueRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoChild.U_QueueRate),
                U_SetupRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoChild.U_SetupRate),
                U_RunRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoChild.U_RunRate),
                U_StockRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoChild.U_StockRate),
                U_HasCycles = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_HasCycles),
                U_CycleCap = udoChild.U_CycleCap,
                U_IssueType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.IssueType?)(udoChild.U_IssueType),
                U_Remarks = udoChild.U_Remarks,
                U_Project = udoChild.U_Project,
                U_OcrCode = udoChild.U_OcrCode,
                U_OcrCode2 = udoChild.U_OcrCode2,
                U_OcrCode3 = udoChild.U_OcrCode3,
                U_OcrCode4 = udoChild.U_OcrCode4,
                U_OcrCode5 = udoChild.U_OcrCode5,
                U_LineNum = udoChild.U_LineNum,
            };
            UDFsToModel(udoChild, model);
            model.OperationResourceProperties = new List<RoutingOperationResourceProperties>();
            // A property row belongs to this resource only when its routing, operation and
            // resource codes all match. Matching on the resource code alone would pull in lines
            // with the same resource code under other operations. Empty rows are skipped, such as
            // the blank trailing row that the write methods reuse. ToList is needed because
            // ForEach is a List method.
            udo.OperationResourceProperties
                .Where(udoOperationResourceProperties => udoChild.U_RtgCode == udoOperationResourceProperties.U_RtgCode
                                                         && udoChild.U_RtgOprCode == udoOperationResourceProperties.U_RtgOprCode
                                                         && udoChild.U_RtgOprRscCode == udoOperationResourceProperties.U_RtgOprRscCode
                                                         && (udoOperationResourceProperties as IAdvancedUDOChildBean).IsRowFilled()).ToList()
                .ForEach(udoOperationResourceProperties =>
                {
                    var operationResourceProperties = new RoutingOperationResourceProperties();
                    model.OperationResourceProperties.Add(operationResourceProperties);
                    operationResourceProperties.U_PrpCode = udoOperationResourceProperties.U_PrpCode;
                    operationResourceProperties.U_PrpConType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoOperationResourceProperties.U_PrpConType);
                    operationResourceProperties.U_PrpConValue = udoOperationResourceProperties.U_PrpConValue;
                    operationResourceProperties.U_PrpConValueTo = udoOperationResourceProperties.U_PrpConValueTo;
                    operationResourceProperties.U_UnitOfMeasure = udoOperationResourceProperties.U_UnitOfMeasure;
                    operationResourceProperties.U_WordCode = udoOperationResourceProperties.U_WordCode;
                    operationResourceProperties.U_Remarks = udoOperationResourceProperties.U_Remarks;
                    // The line number is carried so Update can find this row again. A line sent
                    // back with 0 is treated as new.
                    operationResourceProperties.U_LineNum = udoOperationResourceProperties.U_LineNum;
                    UDFsToModel(udoOperationResourceProperties, operationResourceProperties);
                });

            return model;
        }

        /// <summary>
        /// Applies a partial update: a null model field leaves the row's value unchanged, so no
        /// field can be cleared through this path. The property lines are then synchronised with
        /// the model's list, which is taken as the full set of lines for this resource.
        /// </summary>
        public override IRoutingOperationResources Update(IRoutingOperationResources udoChild, RoutingOperationResources model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IRouting;

            // The operation code does not come from the model. It comes from the Operations row
            // the parent currently points to, so that collection has to be positioned on the
            // owning operation first. Otherwise the resource is tied to whichever operation is
            // current.
            udoChild.U_RtgOprCode = udo.Operations.U_RtgOprCode;
            
            // The null-means-unchanged rule holds for every field below. Reference fields are
            // assigned directly, and nullable value fields are unwrapped with .Value after the
            // check.
            if (model.U_RtgOprRscCode != null)
                udoChild.U_RtgOprRscCode = model.U_RtgOprRscCode.Value;
            if (model.U_RscCode != null)
                udoChild.U_RscCode = model.U_RscCode;
            if (model.U_IsDefault != null)
                udoChild.U_IsDefault = model.U_IsDefault;
            if (model.U_QueueTime != null)
                udoChild.U_QueueTime = model.U_QueueTime.Value;
            if (model.U_SetupTime != null)
                udoChild.U_SetupTime = model.U_SetupTime.Value;
            if (model.U_RunTime != null)
                udoChild.U_RunTime = model.U_RunTime.Value;
            if (model.U_StockTime != null)
                udoChild.U_StockTime = model.U_StockTime.Value;
            if (model.U_MachineCode != null)
                udoChild.U_MachineCode = model.U_MachineCode;
            // This is the reverse of the cast in ToModel, so it relies on the same matching
            // underlying values.
            if (model.U_QueueRate != null)
                udoChild.U_QueueRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_QueueRate.Value);
            if (model.U_SetupRate != null)
                udoChild.U_SetupRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_SetupRate.Value);
            if (model.U_RunRate != null)
                udoChild.U_RunRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_RunRate.Value);
            if (model.U_StockRate != null)
                udoChild.U_StockRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_StockRate.Value);
            if (model.U_HasCycles != null)
                udoChild.U_HasCycles = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_HasCycles.Value);
            if (model.U_CycleCap != null)
                udoChild.U_CycleCap = model.U_CycleCap.Value;
            if (model.U_IssueType != null)
                udoChild.U_IssueType = (global::CylaLia.ProcessForce.API.Enumerators.IssueType)(model.U_IssueType.Value);
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;
            if (model.U_Project != null)
                udoChild.U_Project = model.U_Project;
            if (model.U_OcrCode != null)
                udoChild.U_OcrCode = model.U_OcrCode;
            if (model.U_OcrCode2 != null)
                udoChild.U_OcrCode2 = model.U_OcrCode2;
            if (model.U_OcrCode3 != null)
                udoChild.U_OcrCode3 = model.U_OcrCode3;
            if (model.U_OcrCode4 != null)
                udoChild.U_OcrCode4 = model.U_OcrCode4;
            if (model.U_OcrCode5 != null)
                udoChild.U_OcrCode5 = model.U_OcrCode5;
            UDFsToUdo(udoChild, model, true);

            // A null list is replaced by an empty one, and the deletion below then removes every
            // property line of this resource. A null list therefore does not mean "leave the lines
            // as they are".
            if (model.OperationResourceProperties == null) model.OperationResourceProperties = new List<RoutingOperationResourceProperties>();
            // These rows are not limited to this resource, which is why the filter below compares
            // all three codes.
            var operationResourcePropertiesMasterBean = (udo.OperationResourceProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
            // A row of this resource is deleted when the model lists no line with its line number,
            // or when the row is empty. Example: rows numbered 1, 2 and 3 and a model listing 2
            // and 0 delete rows 1 and 3, update row 2 and append one new row.
            var positionsToDelete = operationResourcePropertiesMasterBean.Where(
                    childBean =>
                        (childBean as IRoutingOperationResourceProperties).U_RtgCode == udoChild.U_RtgCode
                        && (childBean as IRoutingOperationResourceProperties).U_RtgOprCode == udoChild.U_RtgOprCode
                        && (childBean as IRoutingOperationResourceProperties).U_RtgOprRscCode == udoChild.U_RtgOprRscCode
                        && (!model.OperationResourceProperties.Any(operationResourceProperties => childBean.U_LineNum == operationResourceProperties.U_LineNum)
                            || !(childBean as IAdvancedUDOChildBean).IsRowFilled()))
                .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i);
            // Positions are removed from highest to lowest, so each removal leaves the positions
            // still pending unchanged. OrderByDescending also reads the whole filtered set before
            // yielding the first position, so the filter never runs against a collection that is
            // half modified.
            foreach (var position in positionsToDelete)
                udo.OperationResourceProperties.DelRowAtPos(position);
            model.OperationResourceProperties.ForEach(operationResourceProperties =>
            {
                IRoutingOperationResourceProperties operationResourceProperties1 = null;
                // Line number 0 marks a line that has no row yet. The last row is reused if it is
                // still empty; otherwise a row is added. Either way the collection's current row
                // becomes the target, and the writes below go through the collection itself.
                if (operationResourceProperties.U_LineNum == 0)
                {
                    udo.OperationResourceProperties.SetCurrentLine(udo.OperationResourceProperties.Count - 1);
                    if ((udo.OperationResourceProperties as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.OperationResourceProperties.Add();
                        udo.OperationResourceProperties.SetCurrentLine(udo.OperationResourceProperties.Count - 1);
                    }

                    operationResourceProperties1 = udo.OperationResourceProperties;
                }
                else
                {
                    // Existing lines are looked up by line number among all rows of the
                    // collection, not only this resource's. A number with no row ends the update
                    // with NotFoundException, after the deletions and any earlier lines in the
                    // list have already been applied.
                    operationResourceProperties1 = operationResourcePropertiesMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == operationResourceProperties.U_LineNum) 
                        as IRoutingOperationResourceProperties;
                    if (operationResourceProperties1 == null)
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.Routing.IRoutingOperationResourceProperties.U_LineNum", $"{operationResourceProperties.U_LineNum}");
                }

                // Both codes are always written, so the target row is tied to this resource
                // whatever codes it carried before.
                operationResourceProperties1.U_RtgOprCode = udoChild.U_RtgOprCode;
                operationResourceProperties1.U_RtgOprRscCode = udoChild.U_RtgOprRscCode;
                // Property fields follow the same null-means-unchanged rule as the resource
                // fields.
                if (operationResourceProperties.U_PrpCode != null)
                    operationResourceProperties1.U_PrpCode = operationResourceProperties.U_PrpCode;
                if (operationResourceProperties.U_PrpConType != null)
                    operationResourceProperties1.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(operationResourceProperties.U_PrpConType.Value);
                if (operationResourceProperties.U_PrpConValue != null)
                    operationResourceProperties1.U_PrpConValue = operationResourceProperties.U_PrpConValue.Value;
                if (operationResourceProperties.U_PrpConValueTo != null)
                    operationResourceProperties1.U_PrpConValueTo = operationResourceProperties.U_PrpConValueTo.Value;
                if (operationResourceProperties.U_UnitOfMeasure != null)
                    operationResourceProperties1.U_UnitOfMeasure = operationResourceProperties.U_UnitOfMeasure;
                if (operationResourceProperties.U_WordCode != null)
                    operationResourceProperties1.U_WordCode = operationResourceProperties.U_WordCode;
                if (operationResourceProperties.U_Remarks != null)
                    operationResourceProperties1.U_Remarks = operationResourceProperties.U_Remarks;

                UDFsToUdo(operationResourceProperties1, operationResourceProperties, true);
            });
            return udoChild;
        }

        /// <summary>
        /// Fills a resource row that is being created. Resource fields are written as in Update.
        /// For property lines, each model line gets a row of its own and its line number is
        /// ignored, so no existing line is ever updated in place.
        /// </summary>
        public override IRoutingOperationResources FillNew(IRoutingOperationResources udoChild, RoutingOperationResources model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IRouting;
            // As in Update, the operation code comes from the parent's current Operations row
            // rather than from the model.
            udoChild.U_RtgOprCode = udo.Operations.U_RtgOprCode;
            
            if (model.U_RtgOprRscCode != null)
                udoChild.U_RtgOprRscCode = model.U_RtgOprRscCode.Value;
            if (model.U_RscCode != null)
                udoChild.U_RscCode = model.U_RscCode;
            if (model.U_IsDefault != null)
                udoChild.U_IsDefault = model.U_IsDefault;
            if (model.U_QueueTime != null)
                udoChild.U_QueueTime = model.U_QueueTime.Value;
            if (model.U_SetupTime != null)
                udoChild.U_SetupTime = model.U_SetupTime.Value;
            if (model.U_RunTime != null)
                udoChild.U_RunTime = model.U_RunTime.Value;
            if (model.U_StockTime != null)
                udoChild.U_StockTime = model.U_StockTime.Value;
            if (model.U_MachineCode != null)
                udoChild.U_MachineCode = model.U_MachineCode;
            if (model.U_QueueRate != null)
                udoChild.U_QueueRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_QueueRate.Value);
            if (model.U_SetupRate != null)
                udoChild.U_SetupRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_SetupRate.Value);
            if (model.U_RunRate != null)
                udoChild.U_RunRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_RunRate.Value);
            if (model.U_StockRate != null)
                udoChild.U_StockRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_StockRate.Value);
            if (model.U_HasCycles != null)
                udoChild.U_HasCycles = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_HasCycles.Value);
            if (model.U_CycleCap != null)
                udoChild.U_CycleCap = model.U_CycleCap.Value;
            if (model.U_IssueType != null)
                udoChild.U_IssueType = (global::CylaLia.ProcessForce.API.Enumerators.IssueType)(model.U_IssueType.Value);
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;
            if (model.U_Project != null)
                udoChild.U_Project = model.U_Project;
            if (model.U_OcrCode != null)
                udoChild.U_OcrCode = model.U_OcrCode;
            if (model.U_OcrCode2 != null)
                udoChild.U_OcrCode2 = model.U_OcrCode2;
            if (model.U_OcrCode3 != null)
                udoChild.U_OcrCode3 = model.U_OcrCode3;
            if (model.U_OcrCode4 != null)
                udoChild.U_OcrCode4 = model.U_OcrCode4;
            if (model.U_OcrCode5 != null)
                udoChild.U_OcrCode5 = model.U_OcrCode5;
            UDFsToUdo(udoChild, model, true);
            if (model.OperationResourceProperties == null) model.OperationResourceProperties = new List<RoutingOperationResourceProperties>();
            var operationResourcePropertiesMasterBean = (udo.OperationResourceProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
            // When WithDefauls is false, every existing property line of this resource is removed
            // before the model's lines are written, so only the lines supplied remain. When it is
            // true, the existing lines are kept and the model's lines are appended after them. A
            // missing WithDefauls counts as false.
            if (!model.WithDefauls.GetValueOrDefault())
            {
                // Unlike in Update, every row matching this resource's three codes is removed,
                // filled or not, and line numbers in the model play no part.
                var positionsToDelete = operationResourcePropertiesMasterBean.Where(
                        childBean =>
                            (childBean as IRoutingOperationResourceProperties).U_RtgCode == udoChild.U_RtgCode
                            && (childBean as IRoutingOperationResourceProperties).U_RtgOprCode == udoChild.U_RtgOprCode
                            && (childBean as IRoutingOperationResourceProperties).U_RtgOprRscCode == udoChild.U_RtgOprRscCode)
                    .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i);
                // Descending order again keeps the pending positions valid while rows are removed.
                foreach (var position in positionsToDelete)
                    udo.OperationResourceProperties.DelRowAtPos(position);
            }

            // Each model line is written to the last row if that row is empty, and to a newly
            // added row otherwise. Example: with rows 0 and 1 filled, Count is 2, so position 1 is
            // checked, found filled, and a row is added at position 2 for the first model line.
            model.OperationResourceProperties.ForEach(operationResourceProperties =>
            {
                udo.OperationResourceProperties.SetCurrentLine(udo.OperationResourceProperties.Count - 1);
                if ((udo.OperationResourceProperties as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.OperationResourceProperties.Add();
                    udo.OperationResourceProperties.SetCurrentLine(udo.OperationResourceProperties.Count - 1);
                }

                // Fields are written through the collection, which acts as its current row, the
                // one just selected above.
                udo.OperationResourceProperties.U_RtgOprCode = udoChild.U_RtgOprCode;
                udo.OperationResourceProperties.U_RtgOprRscCode = udoChild.U_RtgOprRscCode;
                if (operationResourceProperties.U_PrpCode != null)
                    udo.OperationResourceProperties.U_PrpCode = operationResourceProperties.U_PrpCode;
                if (operationResourceProperties.U_PrpConType != null)
                    udo.OperationResourceProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(operationResourceProperties.U_PrpConType.Value);
                if (operationResourceProperties.U_PrpConValue != null)
                    udo.OperationResourceProperties.U_PrpConValue = operationResourceProperties.U_PrpConValue.Value;
                if (operationResourceProperties.U_PrpConValueTo != null)
                    udo.OperationResourceProperties.U_PrpConValueTo = operationResourceProperties.U_PrpConValueTo.Value;
                if (operationResourceProperties.U_UnitOfMeasure != null)
                    udo.OperationResourceProperties.U_UnitOfMeasure = operationResourceProperties.U_UnitOfMeasure;
                if (operationResourceProperties.U_WordCode != null)
                    udo.OperationResourceProperties.U_WordCode = operationResourceProperties.U_WordCode;
                if (operationResourceProperties.U_Remarks != null)
                    udo.OperationResourceProperties.U_Remarks = operationResourceProperties.U_Remarks;

                UDFsToUdo(udo.OperationResourceProperties, operationResourceProperties, true);
            });
            return udoChild;
        }
    }
}
