/*
 * Maps one routing operation row and its rows in the parent routing's sibling child tables between
 * API objects and model objects. ToModel copies the operation's fields and gathers its properties,
 * resources (each with its own properties) and relations by matching key columns. Update merges a
 * model into existing rows: child rows the model omits are deleted, the rest are found by
 * U_LineNum, and a U_LineNum of 0 adds a row. FillNew and FillNewExtended append the model's child
 * rows, clearing existing ones first unless a WithDefauls flag is true. New child rows are written
 * through each collection's current line.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Routing;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Routing;
using System;
using System.Collections.Generic;
using System.Linq;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Routing
{
    /// <summary>
    /// Works on one operation row at a time. The operation's properties, resources, resource
    /// properties and relations are not nested under it. They are separate child tables of the
    /// parent routing that hold rows for every operation. So each method reaches them through the
    /// parent and picks this operation's rows by key columns (routing code and operation code) or,
    /// for relations, by line number.
    /// </summary>
    public class RoutingOperationsSerializer : ProcessForceUdoChildBeanSerializer<RoutingOperations, IRoutingOperations>
    {
        /// <summary>
        /// Builds a model for the operation and for every filled child row linked to it. Each child
        /// table is scanned in full for every operation read, so the work grows with the routing's
        /// total row count. Child lists on the result are always created: they are empty when
        /// nothing matches and never null.
        /// </summary>
        public override RoutingOperations ToModel(IRoutingOperations udoChild)
        {
            // The child bean's Parent is the routing header, and the sibling tables are read from
            // it. A failed as-cast yields null, so a child not attached to an IRouting parent ends
            // in a NullReferenceException at the first use.
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IRouting;

            // The nullable enum casts convert by underlying numeric value, so each API enum and
            // its model counterpart must keep matching member values for a row to read back
            // correctly. U_RtgCode and U_LineNum are copied here, but among the write methods only
            // FillNewExtended writes them back to the operation row.
            var model = new RoutingOperations
            {
                U_RtgOprCode = udoChild.U_RtgOprCode,
                U_OprCode = udoChild.U_OprCode,
                U_RtgCode = udoChild.U_RtgCode,
                U_OprSequence = udoChild.U_OprSequence,
                U_OprOverlayId = udoChild.U_OprOverlayId,
                U_OprOverlayCode = udoChild.U_OprOverlayCode,
                U_OprOverlayQty = udoChild.U_OprOverlayQty,
                U_Remarks = udoChild.U_Remarks,
                U_TestProtocolNo = udoChild.U_TestProtocolNo,
                U_QCActive = (Enums.YesNoType?)udoChild.U_QCActive,
                U_Rounding = (Enums.YesNoType?)udoChild.U_Rounding,
                U_ForceExecOrder = (Enums.YesNoType?)udoChild.U_ForceExecOrder,
                U_HasRelations = (Enums.YesNoType?)udoChild.U_HasRelations,
                U_RelationType = (Enums.OperationRelationType?)udoChild.U_RelationType,
                U_IgnoreYield = (Enums.YesNoType?)udoChild.U_IgnoreYield,
                U_LineNum = udoChild.U_LineNum,
            };
            // UDFsToModel runs once per row at each level of this read, always after that row's
            // typed fields are set.
            UDFsToModel(udoChild, model);
            // Created before filtering so a caller always sees a list. With no matching rows it
            // stays empty.
            model.OperationProperties = new List<RoutingOperationProperties>();
            // A property row belongs to this operation when both U_RtgCode and U_RtgOprCode match
            // the operation row. Rows for which IsRowFilled is false are skipped. ToList
            // materializes the filter so List.ForEach can be used.
            udo.OperationProperties.Where(udoOperationProperties => { return udoChild.U_RtgCode == udoOperationProperties.U_RtgCode && udoChild.U_RtgOprCode == udoOperationProperties.U_RtgOprCode && (udoOperationProperties as IAdvancedUDOChildBean).IsRowFilled(); }).ToList().ForEach(udoOperationProperties =>
            {
                var operationProperties = new RoutingOperationProperties();
                // The new object is added before its fields are set. The list holds the reference,
                // so the later assignments still appear in the returned model.
                model.OperationProperties.Add(operationProperties);
                operationProperties.U_PrpCode = udoOperationProperties.U_PrpCode;
                operationProperties.Code = udoOperationProperties.Code;
                operationProperties.Object = udoOperationProperties.Object;
                operationProperties.LogInst = udoOperationProperties.LogInst;
                // Same value-based enum cast as on the operation fields. A difference in member
                // values between the two ConditionType enums would change the meaning without any
                // error.
                operationProperties.U_PrpConType = (Enums.ConditionType?)udoOperationProperties.U_PrpConType;
                operationProperties.U_PrpConValue = udoOperationProperties.U_PrpConValue;
                operationProperties.U_PrpConValueTo = udoOperationProperties.U_PrpConValueTo;
                operationProperties.U_UnitOfMeasure = udoOperationProperties.U_UnitOfMeasure;
                operationProperties.U_WordCode = udoOperationProperties.U_WordCode;
                operationProperties.U_Remarks = udoOperationProperties.U_Remarks;
                operationProperties.U_LineNum = udoOperationProperties.U_LineNum;
                UDFsToModel(udoOperationProperties, operationProperties);
            });
            model.OperationResources = new List<RoutingOperationResources>();
            // Resources match on the same two keys as properties. For each matching resource, the
            // nested step below collects its own properties before the next resource is processed.
            udo.OperationResources.Where(udoOperationResources => { return udoChild.U_RtgCode == udoOperationResources.U_RtgCode && udoChild.U_RtgOprCode == udoOperationResources.U_RtgOprCode && (udoOperationResources as IAdvancedUDOChildBean).IsRowFilled(); }).ToList().ForEach(udoOperationResources =>
            {
                var operationResources = new RoutingOperationResources();
                model.OperationResources.Add(operationResources);
                operationResources.U_RtgOprRscCode = udoOperationResources.U_RtgOprRscCode;
                operationResources.U_RscCode = udoOperationResources.U_RscCode;
                operationResources.U_IsDefault = udoOperationResources.U_IsDefault;
                operationResources.U_QueueTime = udoOperationResources.U_QueueTime;
                operationResources.U_SetupTime = udoOperationResources.U_SetupTime;
                operationResources.U_RunTime = udoOperationResources.U_RunTime;
                operationResources.U_StockTime = udoOperationResources.U_StockTime;
                // The one enum here cast to a non-nullable model type, so this field is set for
                // every resource read.
                operationResources.U_RscType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ResourceType)(udoOperationResources.U_RscType);
                operationResources.U_MachineCode = udoOperationResources.U_MachineCode;
                operationResources.U_QueueRate = (Enums.RateType?)udoOperationResources.U_QueueRate;
                operationResources.U_SetupRate = (Enums.RateType?)udoOperationResources.U_SetupRate;
                operationResources.U_RunRate = (Enums.RateType?)udoOperationResources.U_RunRate;
                operationResources.U_StockRate = (Enums.RateType?)udoOperationResources.U_StockRate;
                operationResources.U_HasCycles = (Enums.YesNoType?)udoOperationResources.U_HasCycles;
                operationResources.U_CycleCap = udoOperationResources.U_CycleCap;
                operationResources.U_IssueType = (Enums.IssueType?)udoOperationResources.U_IssueType;
                operationResources.U_Remarks = udoOperationResources.U_Remarks;
                operationResources.U_Project = udoOperationResources.U_Project;
                operationResources.U_OcrCode = udoOperationResources.U_OcrCode;
                operationResources.U_OcrCode2 = udoOperationResources.U_OcrCode2;
                operationResources.U_OcrCode3 = udoOperationResources.U_OcrCode3;
                operationResources.U_OcrCode4 = udoOperationResources.U_OcrCode4;
                operationResources.U_OcrCode5 = udoOperationResources.U_OcrCode5;
                operationResources.U_LineNum = udoOperationResources.U_LineNum;
                UDFsToModel(udoOperationResources, operationResources);
                // Each resource gets its own list, which is empty when no property rows match it.
                operationResources.OperationResourceProperties = new List<RoutingOperationResourceProperties>();
                // Resource properties need three keys: the routing code, the operation code and
                // U_RtgOprRscCode, all read from the source resource row. Example: with resources
                // coded 1 and 2 on the same operation, a property row whose U_RtgOprRscCode is 2
                // lands only under resource 2.
                udo.OperationResourceProperties.Where(udoOperationResourceProperties => { return udoOperationResources.U_RtgCode == udoOperationResourceProperties.U_RtgCode && udoOperationResources.U_RtgOprCode == udoOperationResourceProperties.U_RtgOprCode && udoOperationResources.U_RtgOprRscCode == udoOperationResourceProperties.U_RtgOprRscCode && (udoOperationResourceProperties as IAdvancedUDOChildBean).IsRowFilled(); }).ToList().ForEach(udoOperationResourceProperties =>
                {
                    var operationResourcesOperationResourceProperties = new RoutingOperationResourceProperties();
                    operationResources.OperationResourceProperties.Add(operationResourcesOperationResourceProperties);
                    operationResourcesOperationResourceProperties.U_PrpCode = udoOperationResourceProperties.U_PrpCode;
                    operationResourcesOperationResourceProperties.U_PrpConType = (Enums.ConditionType?)udoOperationResourceProperties.U_PrpConType;
                    operationResourcesOperationResourceProperties.U_PrpConValue = udoOperationResourceProperties.U_PrpConValue;
                    operationResourcesOperationResourceProperties.U_PrpConValueTo = udoOperationResourceProperties.U_PrpConValueTo;
                    operationResourcesOperationResourceProperties.U_UnitOfMeasure = udoOperationResourceProperties.U_UnitOfMeasure;
                    operationResourcesOperationResourceProperties.U_WordCode = udoOperationResourceProperties.U_WordCode;
                    operationResourcesOperationResourceProperties.U_Remarks = udoOperationResourceProperties.U_Remarks;
                    operationResourcesOperationResourceProperties.U_LineNum = udoOperationResourceProperties.U_LineNum;
                    UDFsToModel(udoOperationResourceProperties, operationResourcesOperationResourceProperties);
                });
            });
            // Relations are linked by line number, not by code.
            model.Relations = new List<RoutingOperationRelations>();
            // A relation belongs to this operation when its U_BaseLine equals the operation's
            // U_LineNum. Example: for an operation with U_LineNum 3, every filled relation row
            // with U_BaseLine 3 is returned, whatever its U_POprLine holds.
            udo.Relations.Where(udoRelations => { return udoChild.U_LineNum == udoRelations.U_BaseLine && (udoRelations as IAdvancedUDOChildBean).IsRowFilled(); }).ToList().ForEach(udoRelations =>
            {
                var relations = new RoutingOperationRelations();
                model.Relations.Add(relations);
                relations.Code = udoRelations.Code;
                relations.Object = udoRelations.Object;
                relations.LogInst = udoRelations.LogInst;
                relations.U_POprLine = udoRelations.U_POprLine;
                relations.U_LineNum = udoRelations.U_LineNum;
                UDFsToModel(udoRelations, relations);
            });return model;
        }

        /// <summary>
        /// Applies a model to an existing operation row. Scalar fields are overwritten only when
        /// the model supplies them. Each child table is synchronised in three passes. First, this
        /// operation's rows that the model omits, or that are unfilled, are deleted. Next, rows
        /// whose U_LineNum the model names are updated. Last, rows whose U_LineNum is 0 are
        /// appended. The operation's own U_RtgCode and U_LineNum are left as they are.
        /// </summary>
        public override IRoutingOperations Update(IRoutingOperations udoChild, RoutingOperations model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IRouting;

            // A null or missing value leaves the stored field unchanged, so this method cannot
            // clear a field. The same rule holds for every optional field below, on the operation
            // and on the child rows.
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
                udoChild.U_OprOverlayQty = model.U_OprOverlayQty.Value;

            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;

            if (model.U_TestProtocolNo != null)
                udoChild.U_TestProtocolNo = model.U_TestProtocolNo;

            if (model.U_QCActive.HasValue)
                udoChild.U_QCActive = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_QCActive.Value);

            if (model.U_Rounding.HasValue)
                udoChild.U_Rounding = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Rounding.Value);

            if (model.U_ForceExecOrder.HasValue)
                udoChild.U_ForceExecOrder = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ForceExecOrder.Value);

            if (model.U_HasRelations.HasValue)
                udoChild.U_HasRelations = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_HasRelations.Value);

            if (model.U_RelationType.HasValue)
                udoChild.U_RelationType = (global::CylaLia.ProcessForce.API.Enumerators.OperationRelationType)(model.U_RelationType.Value);

            if (model.U_IgnoreYield.HasValue)
                udoChild.U_IgnoreYield = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IgnoreYield.Value);
            // User fields are applied after the typed fields and before any child table is
            // touched.
            UDFsToUdo(udoChild, model, true);
            // A null list is treated as empty, not as "leave alone". The delete pass below then
            // finds no U_LineNum to keep and removes every property row of this operation.
            // Example: a request that omits OperationProperties clears all of them.
            if (model.OperationProperties == null)
                model.OperationProperties = new List<RoutingOperationProperties>();
            // Childs is the full set of rows in the properties table, across all operations of the
            // routing. It serves both the delete pass and the lookup by U_LineNum.
            var operationPropertiesMasterBean = (udo.OperationProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Selects this operation's rows whose U_LineNum is absent from the model, or that are
            // unfilled even if the model names them. OrderByDescending buffers every position
            // before the first delete runs. Deleting from the highest position down keeps the
            // lower positions valid. Example: positions 1, 4 and 2 are removed as 4, 2, 1. If
            // removal shifts later rows down, removing 1 first would move the row at 4 to 3, and
            // the next delete would hit the wrong row.
            foreach (int pos in operationPropertiesMasterBean.Where(childBean => { return (childBean as IRoutingOperationProperties).U_RtgCode == udoChild.U_RtgCode && (childBean as IRoutingOperationProperties).U_RtgOprCode == udoChild.U_RtgOprCode && (!model.OperationProperties.Any(operationProperties => { return childBean.U_LineNum == operationProperties.U_LineNum; }) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()); }).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                udo.OperationProperties.DelRowAtPos(pos);
            }
            // Model rows are processed in list order, so new rows are appended in that order.
            model.OperationProperties.ForEach(operationProperties =>
            {
                IRoutingOperationProperties udoOperationProperties = null;
                // A U_LineNum of 0 marks a row that does not exist yet. Any other value must name
                // an existing row.
                if (operationProperties.U_LineNum == 0)
                {
                    // Moves to the last row and reuses it if it is still empty, so a blank
                    // trailing row is filled rather than left behind with another row added after
                    // it. Example: with 3 rows and row 2 empty, the cursor stays on 2. If row 2 is
                    // filled, Add makes 4 rows and the cursor moves to 3.
                    udo.OperationProperties.SetCurrentLine(udo.OperationProperties.Count - 1);

                    if ((udo.OperationProperties as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.OperationProperties.Add();
                        udo.OperationProperties.SetCurrentLine(udo.OperationProperties.Count - 1);
                    }
                    // The collection object stands for its current row, so the field writes below
                    // go to the row just positioned.
                    udoOperationProperties = udo.OperationProperties;
                }
                else
                {
                    // Existing rows are found by U_LineNum alone, across the whole table, with no
                    // filter by operation. When no row carries that number, a NotFoundException
                    // names the field and the value. Rows already written earlier in this call
                    // stay changed.
                    udoOperationProperties = operationPropertiesMasterBean.FirstOrDefault(childBean => { return (childBean as IRoutingOperationProperties).U_LineNum == operationProperties.U_LineNum; }) as IRoutingOperationProperties;
                    if (udoOperationProperties == null)
                        throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException($"{typeof(IRoutingOperationProperties).FullName}.{nameof(IRoutingOperationProperties.U_LineNum)}", $"{ operationProperties.U_LineNum}");
                }

                // Re-links the row to this operation by code on every pass, including rows found
                // by number. U_RtgCode is not written here.
                udoOperationProperties.U_RtgOprCode = udoChild.U_RtgOprCode;
                if (operationProperties.U_PrpCode != null)
                    udoOperationProperties.U_PrpCode = operationProperties.U_PrpCode;
                if (operationProperties.U_PrpConType.HasValue)
                    udoOperationProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(operationProperties.U_PrpConType.Value);
                if (operationProperties.U_PrpConValue.HasValue)
                    udoOperationProperties.U_PrpConValue = operationProperties.U_PrpConValue.Value;
                if (operationProperties.U_PrpConValueTo.HasValue)
                    udoOperationProperties.U_PrpConValueTo = operationProperties.U_PrpConValueTo.Value;
                if (operationProperties.U_UnitOfMeasure != null)
                    udoOperationProperties.U_UnitOfMeasure = operationProperties.U_UnitOfMeasure;
                if (operationProperties.U_WordCode != null)
                    udoOperationProperties.U_WordCode = operationProperties.U_WordCode;
                if (operationProperties.U_Remarks != null)
                    udoOperationProperties.U_Remarks = operationProperties.U_Remarks;
                UDFsToUdo(udoOperationProperties, operationProperties, true);
            }); if (model.OperationResources == null)
                model.OperationResources = new List<RoutingOperationResources>();
            // The same three passes run for resources. A null list again deletes every resource
            // row of this operation.
            var operationResourcesMasterBean = (udo.OperationResources as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Only resource rows are removed by this pass. Property rows keyed to a removed
            // resource are not touched here.
            foreach (int pos in operationResourcesMasterBean.Where(childBean => { return (childBean as IRoutingOperationResources).U_RtgCode == udoChild.U_RtgCode && (childBean as IRoutingOperationResources).U_RtgOprCode == udoChild.U_RtgOprCode && (!model.OperationResources.Any(operationResources => { return childBean.U_LineNum == operationResources.U_LineNum; }) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()); }).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                udo.OperationResources.DelRowAtPos(pos);
            }
            // Each resource is written first and then its own properties, so the nested passes see
            // the resource's final codes.
            model.OperationResources.ForEach(operationResources =>
            {
                IRoutingOperationResources operationResourcesItem = null;
                // Same new-row rule as for properties: reuse an empty last row, otherwise add one.
                if (operationResources.U_LineNum == 0)
                {
                    udo.OperationResources.SetCurrentLine(udo.OperationResources.Count - 1);

                    if ((udo.OperationResources as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.OperationResources.Add();
                        udo.OperationResources.SetCurrentLine(udo.OperationResources.Count - 1);
                    }
                    // From here operationResourcesItem is either the collection's current row or a
                    // row object taken from Childs. The nested steps below read its codes from
                    // whichever one it is.
                    operationResourcesItem = udo.OperationResources;
                }
                else
                {
                    // Looked up by U_LineNum alone, as for properties. A number that matches no
                    // row throws NotFoundException.
                    operationResourcesItem = operationResourcesMasterBean.FirstOrDefault(childBean => { return (childBean as IRoutingOperationResources).U_LineNum == operationResources.U_LineNum; }) as IRoutingOperationResources;
                    if (operationResourcesItem == null)
                        throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException($"{typeof(IRoutingOperationResources).FullName}.{nameof(IRoutingOperationResources.U_LineNum)}", $"{ operationResources.U_LineNum}");
                }

                // Links the resource to this operation. U_RtgOprRscCode is overwritten only when
                // supplied, and the nested filter below keys on whatever value it holds after this
                // step.
                operationResourcesItem.U_RtgOprCode = udoChild.U_RtgOprCode;
                if (operationResources.U_RtgOprRscCode.HasValue)
                    operationResourcesItem.U_RtgOprRscCode = operationResources.U_RtgOprRscCode.Value;
                if (operationResources.U_RscCode != null)
                    operationResourcesItem.U_RscCode = operationResources.U_RscCode;
                if (operationResources.U_IsDefault != null)
                    operationResourcesItem.U_IsDefault = operationResources.U_IsDefault;
                if (operationResources.U_QueueTime.HasValue)
                    operationResourcesItem.U_QueueTime = operationResources.U_QueueTime.Value;
                if (operationResources.U_SetupTime.HasValue)
                    operationResourcesItem.U_SetupTime = operationResources.U_SetupTime.Value;
                if (operationResources.U_RunTime.HasValue)
                    operationResourcesItem.U_RunTime = operationResources.U_RunTime.Value;
                if (operationResources.U_StockTime.HasValue)
                    operationResourcesItem.U_StockTime = operationResources.U_StockTime.Value;
                if (operationResources.U_MachineCode != null)
                    operationResourcesItem.U_MachineCode = operationResources.U_MachineCode;
                if (operationResources.U_QueueRate.HasValue)
                    operationResourcesItem.U_QueueRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(operationResources.U_QueueRate.Value);
                if (operationResources.U_SetupRate.HasValue)
                    operationResourcesItem.U_SetupRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(operationResources.U_SetupRate.Value);
                if (operationResources.U_RunRate.HasValue)
                    operationResourcesItem.U_RunRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(operationResources.U_RunRate.Value);
                if (operationResources.U_StockRate.HasValue)
                    operationResourcesItem.U_StockRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(operationResources.U_StockRate.Value);
                if (operationResources.U_HasCycles.HasValue)
                    operationResourcesItem.U_HasCycles = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(operationResources.U_HasCycles.Value);
                if (operationResources.U_CycleCap.HasValue)
                    operationResourcesItem.U_CycleCap = operationResources.U_CycleCap.Value;
                if (operationResources.U_IssueType.HasValue)
                    operationResourcesItem.U_IssueType = (global::CylaLia.ProcessForce.API.Enumerators.IssueType)(operationResources.U_IssueType.Value);
                if (operationResources.U_Remarks != null)
                    operationResourcesItem.U_Remarks = operationResources.U_Remarks;
                if (operationResources.U_Project != null)
                    operationResourcesItem.U_Project = operationResources.U_Project;
                if (operationResources.U_OcrCode != null)
                    operationResourcesItem.U_OcrCode = operationResources.U_OcrCode;
                if (operationResources.U_OcrCode2 != null)
                    operationResourcesItem.U_OcrCode2 = operationResources.U_OcrCode2;
                if (operationResources.U_OcrCode3 != null)
                    operationResourcesItem.U_OcrCode3 = operationResources.U_OcrCode3;
                if (operationResources.U_OcrCode4 != null)
                    operationResourcesItem.U_OcrCode4 = operationResources.U_OcrCode4;
                if (operationResources.U_OcrCode5 != null)
                    operationResourcesItem.U_OcrCode5 = operationResources.U_OcrCode5;
                // User fields for the resource are written before its properties are synchronised.
                UDFsToUdo(operationResourcesItem, operationResources, true);
                // A null property list for this resource clears all of its existing property rows,
                // the same as for the other lists.
                if (operationResources.OperationResourceProperties == null)
                    operationResources.OperationResourceProperties = new List<RoutingOperationResourceProperties>();
                // Childs of the resource properties table spans every resource of every operation
                // in the routing.
                var operationResourcePropertiesMasterBean = (udo.OperationResourceProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
                // Selects property rows under this resource by three keys, read from
                // operationResourcesItem after the writes above. It then deletes the ones the
                // model omits or that are unfilled, highest position first. Example: if rows with
                // U_LineNum 7 and 9 sit under this resource and the model lists only 9, row 7 is
                // deleted and row 9 is updated below.
                foreach (int pos in operationResourcePropertiesMasterBean.Where(childBean => { return (childBean as IRoutingOperationResourceProperties).U_RtgCode == operationResourcesItem.U_RtgCode && (childBean as IRoutingOperationResourceProperties).U_RtgOprCode == operationResourcesItem.U_RtgOprCode && (childBean as IRoutingOperationResourceProperties).U_RtgOprRscCode == operationResourcesItem.U_RtgOprRscCode && (!operationResources.OperationResourceProperties.Any(operationResourceProperties => { return childBean.U_LineNum == operationResourceProperties.U_LineNum; }) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()); }).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.OperationResourceProperties.DelRowAtPos(pos);
                }
                operationResources.OperationResourceProperties.ForEach(operationResourceProperties =>
                {
                    IRoutingOperationResourceProperties udoOperationResourceProperties = null;
                    // A U_LineNum of 0 appends to the resource properties table, reusing an empty
                    // last row.
                    if (operationResourceProperties.U_LineNum == 0)
                    {
                        udo.OperationResourceProperties.SetCurrentLine(udo.OperationResourceProperties.Count - 1);

                        if ((udo.OperationResourceProperties as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.OperationResourceProperties.Add();
                            udo.OperationResourceProperties.SetCurrentLine(udo.OperationResourceProperties.Count - 1);
                        }
                        udoOperationResourceProperties = udo.OperationResourceProperties;
                    }
                    else
                    {
                        // Same lookup rule: U_LineNum alone, with a NotFoundException when it is
                        // absent.
                        udoOperationResourceProperties = operationResourcePropertiesMasterBean.FirstOrDefault(childBean => { return (childBean as IRoutingOperationResourceProperties).U_LineNum == operationResourceProperties.U_LineNum; }) as IRoutingOperationResourceProperties;
                        if (udoOperationResourceProperties == null)
                            throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException($"{typeof(IRoutingOperationResourceProperties).FullName}.{nameof(IRoutingOperationResourceProperties.U_LineNum)}", $"{ operationResourceProperties.U_LineNum}");
                    }

                    // Both codes are copied from the resource row, so the property stays attached
                    // to that resource even if the resource's U_RtgOprRscCode was just changed.
                    udoOperationResourceProperties.U_RtgOprCode = operationResourcesItem.U_RtgOprCode;
                    udoOperationResourceProperties.U_RtgOprRscCode = operationResourcesItem.U_RtgOprRscCode;
                    if (operationResourceProperties.U_PrpCode != null)
                        udoOperationResourceProperties.U_PrpCode = operationResourceProperties.U_PrpCode;
                    if (operationResourceProperties.U_PrpConType.HasValue)
                        udoOperationResourceProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(operationResourceProperties.U_PrpConType.Value);
                    if (operationResourceProperties.U_PrpConValue.HasValue)
                        udoOperationResourceProperties.U_PrpConValue = operationResourceProperties.U_PrpConValue.Value;
                    if (operationResourceProperties.U_PrpConValueTo.HasValue)
                        udoOperationResourceProperties.U_PrpConValueTo = operationResourceProperties.U_PrpConValueTo.Value;
                    if (operationResourceProperties.U_UnitOfMeasure != null)
                        udoOperationResourceProperties.U_UnitOfMeasure = operationResourceProperties.U_UnitOfMeasure;
                    if (operationResourceProperties.U_WordCode != null)
                        udoOperationResourceProperties.U_WordCode = operationResourceProperties.U_WordCode;
                    if (operationResourceProperties.U_Remarks != null)
                        udoOperationResourceProperties.U_Remarks = operationResourceProperties.U_Remarks;
                    UDFsToUdo(udoOperationResourceProperties, operationResourceProperties, true);
                });
            }); if (model.Relations == null)
                model.Relations = new List<RoutingOperationRelations>();
            // Relations follow the same passes. A null list removes every relation based on this
            // operation's line.
            var relationsMasterBean = (udo.Relations as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Keyed by U_BaseLine equal to the operation's U_LineNum instead of by codes.
            foreach (int pos in relationsMasterBean.Where(childBean => { return (childBean as IRoutingOperationRelations).U_BaseLine == udoChild.U_LineNum && (!model.Relations.Any(relations => { return childBean.U_LineNum == relations.U_LineNum; }) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()); }).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                udo.Relations.DelRowAtPos(pos);
            }
            model.Relations.ForEach(relations =>
            {
                IRoutingOperationRelations udoRelations = null;
                // New relation rows use the same reuse of an empty last row as the other tables.
                if (relations.U_LineNum == 0)
                {
                    udo.Relations.SetCurrentLine(udo.Relations.Count - 1);

                    if ((udo.Relations as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Relations.Add();
                        udo.Relations.SetCurrentLine(udo.Relations.Count - 1);
                    }
                    udoRelations = udo.Relations;
                }
                else
                {
                    // Found by U_LineNum alone; a number that matches no row throws
                    // NotFoundException.
                    udoRelations = relationsMasterBean.FirstOrDefault(childBean => { return (childBean as IRoutingOperationRelations).U_LineNum == relations.U_LineNum; }) as IRoutingOperationRelations;
                    if (udoRelations == null)
                        throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException($"{typeof(IRoutingOperationRelations).FullName}.{nameof(IRoutingOperationRelations.U_LineNum)}", $"{ relations.U_LineNum}");
                }

                // Always re-points the relation to this operation's line. U_POprLine changes only
                // when supplied.
                udoRelations.U_BaseLine = udoChild.U_LineNum;
                if (relations.U_POprLine.HasValue)
                    udoRelations.U_POprLine = relations.U_POprLine.Value;
                UDFsToUdo(udoRelations, relations, true);
            });return udoChild;
        }
        /// <summary>
        /// Fills a freshly added operation row from a model. The header fields follow the same
        /// only-when-supplied rule as Update. Child rows are handled differently from Update: no
        /// lookups by U_LineNum are made, so the model's U_LineNum values are ignored. Every model
        /// row is appended, and no NotFoundException can arise here. WithDefauls decides whether
        /// this operation's existing child rows are removed first.
        /// </summary>
        public override IRoutingOperations FillNew(IRoutingOperations udoChild, RoutingOperations model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IRouting;

            // U_RtgCode and U_LineNum are not written here. The child passes below key on whatever
            // values the operation row already holds.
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
                udoChild.U_OprOverlayQty = model.U_OprOverlayQty.Value;

            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;

            if (model.U_TestProtocolNo != null)
                udoChild.U_TestProtocolNo = model.U_TestProtocolNo;

            if (model.U_QCActive.HasValue)
                udoChild.U_QCActive = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_QCActive.Value);

            if (model.U_Rounding.HasValue)
                udoChild.U_Rounding = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Rounding.Value);

            if (model.U_ForceExecOrder.HasValue)
                udoChild.U_ForceExecOrder = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ForceExecOrder.Value);

            if (model.U_HasRelations.HasValue)
                udoChild.U_HasRelations = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_HasRelations.Value);

            if (model.U_RelationType.HasValue)
                udoChild.U_RelationType = (global::CylaLia.ProcessForce.API.Enumerators.OperationRelationType)(model.U_RelationType.Value);

            if (model.U_IgnoreYield.HasValue)
                udoChild.U_IgnoreYield = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IgnoreYield.Value);
            UDFsToUdo(udoChild, model, true);
            // A null list only means nothing is appended. Existing rows are still removed when
            // WithDefauls is not true.
            if (model.OperationProperties == null)
                model.OperationProperties = new List<RoutingOperationProperties>();
            var operationPropertiesMasterBean = (udo.OperationProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
            // A missing WithDefauls counts as false. When it is false, every property row already on this
            // operation is deleted, filled or not, so only the request rows remain. When it is
            // true, the existing rows are kept and the request rows are appended after them.
            if (!model.WithDefauls.GetValueOrDefault())
                foreach (int pos in operationPropertiesMasterBean.Where(childBean => { return (childBean as IRoutingOperationProperties).U_RtgCode == udoChild.U_RtgCode && (childBean as IRoutingOperationProperties).U_RtgOprCode == udoChild.U_RtgOprCode; }).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    // Deletes from the highest position down, as in Update, so the positions not
                    // yet deleted stay valid.
                    udo.OperationProperties.DelRowAtPos(pos);
                }
            // Each model row becomes a new table row, in list order. Its U_LineNum is not read.
            model.OperationProperties.ForEach(operationProperties =>
            {
                // Reuses an empty last row, otherwise adds one. The writes then go through the
                // collection's current row.
                udo.OperationProperties.SetCurrentLine(udo.OperationProperties.Count - 1);

                if ((udo.OperationProperties as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.OperationProperties.Add();
                    udo.OperationProperties.SetCurrentLine(udo.OperationProperties.Count - 1);
                }
                // Links the new property to this operation by code. U_RtgCode is not set here.
                udo.OperationProperties.U_RtgOprCode = udoChild.U_RtgOprCode;
                if (operationProperties.U_PrpCode != null)
                    udo.OperationProperties.U_PrpCode = operationProperties.U_PrpCode;
                if (operationProperties.U_PrpConType.HasValue)
                    udo.OperationProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(operationProperties.U_PrpConType.Value);
                if (operationProperties.U_PrpConValue.HasValue)
                    udo.OperationProperties.U_PrpConValue = operationProperties.U_PrpConValue.Value;
                if (operationProperties.U_PrpConValueTo.HasValue)
                    udo.OperationProperties.U_PrpConValueTo = operationProperties.U_PrpConValueTo.Value;
                if (operationProperties.U_UnitOfMeasure != null)
                    udo.OperationProperties.U_UnitOfMeasure = operationProperties.U_UnitOfMeasure;
                if (operationProperties.U_WordCode != null)
                    udo.OperationProperties.U_WordCode = operationProperties.U_WordCode;
                if (operationProperties.U_Remarks != null)
                    udo.OperationProperties.U_Remarks = operationProperties.U_Remarks;
                UDFsToUdo(udo.OperationProperties, operationProperties, true);
            }); if (model.OperationResources == null)
                model.OperationResources = new List<RoutingOperationResources>();
            // The operation's WithDefauls also governs its resources.
            var operationResourcesMasterBean = (udo.OperationResources as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Only resource rows are deleted by this pass. Their property rows are handled per
            // resource in the nested step, and only for resources listed in the model.
            if (!model.WithDefauls.GetValueOrDefault())
                foreach (int pos in operationResourcesMasterBean.Where(childBean => { return (childBean as IRoutingOperationResources).U_RtgCode == udoChild.U_RtgCode && (childBean as IRoutingOperationResources).U_RtgOprCode == udoChild.U_RtgOprCode; }).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.OperationResources.DelRowAtPos(pos);
                }
            // Each resource is appended, and its properties are then written while the resource
            // collection still points at it.
            model.OperationResources.ForEach(operationResources =>
            {
                // Same reuse of an empty last row as for properties.
                udo.OperationResources.SetCurrentLine(udo.OperationResources.Count - 1);

                if ((udo.OperationResources as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.OperationResources.Add();
                    udo.OperationResources.SetCurrentLine(udo.OperationResources.Count - 1);
                }
                // Links the new resource to this operation by code.
                udo.OperationResources.U_RtgOprCode = udoChild.U_RtgOprCode;
                if (operationResources.U_RtgOprRscCode.HasValue)
                    udo.OperationResources.U_RtgOprRscCode = operationResources.U_RtgOprRscCode.Value;
                if (operationResources.U_RscCode != null)
                    udo.OperationResources.U_RscCode = operationResources.U_RscCode;
                if (operationResources.U_IsDefault != null)
                    udo.OperationResources.U_IsDefault = operationResources.U_IsDefault;
                if (operationResources.U_QueueTime.HasValue)
                    udo.OperationResources.U_QueueTime = operationResources.U_QueueTime.Value;
                if (operationResources.U_SetupTime.HasValue)
                    udo.OperationResources.U_SetupTime = operationResources.U_SetupTime.Value;
                if (operationResources.U_RunTime.HasValue)
                    udo.OperationResources.U_RunTime = operationResources.U_RunTime.Value;
                if (operationResources.U_StockTime.HasValue)
                    udo.OperationResources.U_StockTime = operationResources.U_StockTime.Value;
                if (operationResources.U_MachineCode != null)
                    udo.OperationResources.U_MachineCode = operationResources.U_MachineCode;
                if (operationResources.U_QueueRate.HasValue)
                    udo.OperationResources.U_QueueRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(operationResources.U_QueueRate.Value);
                if (operationResources.U_SetupRate.HasValue)
                    udo.OperationResources.U_SetupRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(operationResources.U_SetupRate.Value);
                if (operationResources.U_RunRate.HasValue)
                    udo.OperationResources.U_RunRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(operationResources.U_RunRate.Value);
                if (operationResources.U_StockRate.HasValue)
                    udo.OperationResources.U_StockRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(operationResources.U_StockRate.Value);
                if (operationResources.U_HasCycles.HasValue)
                    udo.OperationResources.U_HasCycles = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(operationResources.U_HasCycles.Value);
                if (operationResources.U_CycleCap.HasValue)
                    udo.OperationResources.U_CycleCap = operationResources.U_CycleCap.Value;
                if (operationResources.U_IssueType.HasValue)
                    udo.OperationResources.U_IssueType = (global::CylaLia.ProcessForce.API.Enumerators.IssueType)(operationResources.U_IssueType.Value);
                if (operationResources.U_Remarks != null)
                    udo.OperationResources.U_Remarks = operationResources.U_Remarks;
                if (operationResources.U_Project != null)
                    udo.OperationResources.U_Project = operationResources.U_Project;
                if (operationResources.U_OcrCode != null)
                    udo.OperationResources.U_OcrCode = operationResources.U_OcrCode;
                if (operationResources.U_OcrCode2 != null)
                    udo.OperationResources.U_OcrCode2 = operationResources.U_OcrCode2;
                if (operationResources.U_OcrCode3 != null)
                    udo.OperationResources.U_OcrCode3 = operationResources.U_OcrCode3;
                if (operationResources.U_OcrCode4 != null)
                    udo.OperationResources.U_OcrCode4 = operationResources.U_OcrCode4;
                if (operationResources.U_OcrCode5 != null)
                    udo.OperationResources.U_OcrCode5 = operationResources.U_OcrCode5;
                UDFsToUdo(udo.OperationResources, operationResources, true);
                // A null property list for a resource means none are appended for it.
                if (operationResources.OperationResourceProperties == null)
                    operationResources.OperationResourceProperties = new List<RoutingOperationResourceProperties>();
                var operationResourcePropertiesMasterBean = (udo.OperationResourceProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
                // This test reads the resource's own WithDefauls, not the operation's. Example: an
                // operation sent with WithDefauls true, and one resource with the flag unset,
                // keeps the operation's existing resources. It still deletes the existing property
                // rows under that resource's codes.
                if (!operationResources.WithDefauls.GetValueOrDefault())
                    foreach (int pos in operationResourcePropertiesMasterBean.Where(childBean => { return (childBean as IRoutingOperationResourceProperties).U_RtgCode == udo.OperationResources.U_RtgCode && (childBean as IRoutingOperationResourceProperties).U_RtgOprCode == udo.OperationResources.U_RtgOprCode && (childBean as IRoutingOperationResourceProperties).U_RtgOprRscCode == udo.OperationResources.U_RtgOprRscCode; }).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                    {
                        // The three keys come from the resource collection's current row, the one
                        // just filled above. The resource cursor must not move between filling the
                        // resource and this filter.
                        udo.OperationResourceProperties.DelRowAtPos(pos);
                    }
                operationResources.OperationResourceProperties.ForEach(operationResourceProperties =>
                {
                    udo.OperationResourceProperties.SetCurrentLine(udo.OperationResourceProperties.Count - 1);

                    if ((udo.OperationResourceProperties as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.OperationResourceProperties.Add();
                        udo.OperationResourceProperties.SetCurrentLine(udo.OperationResourceProperties.Count - 1);
                    }
                    // Copies the codes from the resource row just written, linking each new
                    // property to it.
                    udo.OperationResourceProperties.U_RtgOprCode = udo.OperationResources.U_RtgOprCode;
                    udo.OperationResourceProperties.U_RtgOprRscCode = udo.OperationResources.U_RtgOprRscCode;
                    if (operationResourceProperties.U_PrpCode != null)
                        udo.OperationResourceProperties.U_PrpCode = operationResourceProperties.U_PrpCode;
                    if (operationResourceProperties.U_PrpConType.HasValue)
                        udo.OperationResourceProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(operationResourceProperties.U_PrpConType.Value);
                    if (operationResourceProperties.U_PrpConValue.HasValue)
                        udo.OperationResourceProperties.U_PrpConValue = operationResourceProperties.U_PrpConValue.Value;
                    if (operationResourceProperties.U_PrpConValueTo.HasValue)
                        udo.OperationResourceProperties.U_PrpConValueTo = operationResourceProperties.U_PrpConValueTo.Value;
                    if (operationResourceProperties.U_UnitOfMeasure != null)
                        udo.OperationResourceProperties.U_UnitOfMeasure = operationResourceProperties.U_UnitOfMeasure;
                    if (operationResourceProperties.U_WordCode != null)
                        udo.OperationResourceProperties.U_WordCode = operationResourceProperties.U_WordCode;
                    if (operationResourceProperties.U_Remarks != null)
                        udo.OperationResourceProperties.U_Remarks = operationResourceProperties.U_Remarks;
                    UDFsToUdo(udo.OperationResourceProperties, operationResourceProperties, true);
                });
            }); if (model.Relations == null)
                model.Relations = new List<RoutingOperationRelations>();
            var relationsMasterBean = (udo.Relations as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Deletes every relation whose U_BaseLine equals the operation's U_LineNum, highest
            // position first.
            if (!model.WithDefauls.GetValueOrDefault())
                foreach (int pos in relationsMasterBean.Where(childBean => { return (childBean as IRoutingOperationRelations).U_BaseLine == udoChild.U_LineNum; }).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Relations.DelRowAtPos(pos);
                }
            // Each model relation is appended; its U_LineNum is not read.
            model.Relations.ForEach(relations =>
            {
                udo.Relations.SetCurrentLine(udo.Relations.Count - 1);

                if ((udo.Relations as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Relations.Add();
                    udo.Relations.SetCurrentLine(udo.Relations.Count - 1);
                }
                // The base line is the operation's stored U_LineNum, which this method does not
                // set.
                udo.Relations.U_BaseLine = udoChild.U_LineNum;
                if (relations.U_POprLine.HasValue)
                    udo.Relations.U_POprLine = relations.U_POprLine.Value;
                UDFsToUdo(udo.Relations, relations, true);
            });return udoChild;
        }
        /// <summary>
        /// Works like FillNew, but also copies identity columns from the model through the string
        /// indexer. On the operation these are U_RtgCode and U_LineNum. On operation properties
        /// they are Code, Object, LogInst, U_RtgCode and U_LineNum. On resource properties they are
        /// U_RtgCode and U_LineNum, and on relations Code, Object, LogInst and U_LineNum. Rows are
        /// still appended, so the model's numbers are written onto new rows rather than used to
        /// find existing ones.
        /// </summary>
        protected override IRoutingOperations FillNewExtended(IRoutingOperations udoChild, RoutingOperations model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IRouting;

            udoChild["U_RtgCode"] = model.U_RtgCode;
            udoChild["U_LineNum"] = model.U_LineNum;
            // From here the header follows the only-when-supplied rule of FillNew.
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
                udoChild.U_OprOverlayQty = model.U_OprOverlayQty.Value;

            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;

            if (model.U_TestProtocolNo != null)
                udoChild.U_TestProtocolNo = model.U_TestProtocolNo;

            if (model.U_QCActive.HasValue)
                udoChild.U_QCActive = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_QCActive.Value);

            if (model.U_Rounding.HasValue)
                udoChild.U_Rounding = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Rounding.Value);

            if (model.U_ForceExecOrder.HasValue)
                udoChild.U_ForceExecOrder = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ForceExecOrder.Value);

            if (model.U_HasRelations.HasValue)
                udoChild.U_HasRelations = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_HasRelations.Value);

            if (model.U_RelationType.HasValue)
                udoChild.U_RelationType = (global::CylaLia.ProcessForce.API.Enumerators.OperationRelationType)(model.U_RelationType.Value);

            if (model.U_IgnoreYield.HasValue)
                udoChild.U_IgnoreYield = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IgnoreYield.Value);
            UDFsToUdo(udoChild, model, true);
            if (model.OperationProperties == null)
                model.OperationProperties = new List<RoutingOperationProperties>();
            var operationPropertiesMasterBean = (udo.OperationProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
            // The delete filter sees the U_RtgCode just written, so it targets the model's routing
            // code.
            if (!model.WithDefauls.GetValueOrDefault())
                foreach (int pos in operationPropertiesMasterBean.Where(childBean => { return (childBean as IRoutingOperationProperties).U_RtgCode == udoChild.U_RtgCode && (childBean as IRoutingOperationProperties).U_RtgOprCode == udoChild.U_RtgOprCode; }).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.OperationProperties.DelRowAtPos(pos);
                }
            model.OperationProperties.ForEach(operationProperties =>
            {
                udo.OperationProperties.SetCurrentLine(udo.OperationProperties.Count - 1);

                if ((udo.OperationProperties as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.OperationProperties.Add();
                    udo.OperationProperties.SetCurrentLine(udo.OperationProperties.Count - 1);
                }
                // Identity columns are taken from the model as given, with no null check, before
                // the typed fields.
                udo.OperationProperties["Code"] = operationProperties.Code;
                udo.OperationProperties["Object"] = operationProperties.Object;
                udo.OperationProperties["LogInst"] = operationProperties.LogInst;
                // U_RtgCode comes from the operation row, which was set from the model above.
                udo.OperationProperties["U_RtgCode"] = udoChild.U_RtgCode;
                // The model's U_LineNum is written onto the new row instead of being ignored as in
                // FillNew.
                udo.OperationProperties["U_LineNum"] = operationProperties.U_LineNum;
                udo.OperationProperties.U_RtgOprCode = udoChild.U_RtgOprCode;
                if (operationProperties.U_PrpCode != null)
                    udo.OperationProperties.U_PrpCode = operationProperties.U_PrpCode;
                if (operationProperties.U_PrpConType.HasValue)
                    udo.OperationProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(operationProperties.U_PrpConType.Value);
                if (operationProperties.U_PrpConValue.HasValue)
                    udo.OperationProperties.U_PrpConValue = operationProperties.U_PrpConValue.Value;
                if (operationProperties.U_PrpConValueTo.HasValue)
                    udo.OperationProperties.U_PrpConValueTo = operationProperties.U_PrpConValueTo.Value;
                if (operationProperties.U_UnitOfMeasure != null)
                    udo.OperationProperties.U_UnitOfMeasure = operationProperties.U_UnitOfMeasure;
                if (operationProperties.U_WordCode != null)
                    udo.OperationProperties.U_WordCode = operationProperties.U_WordCode;
                if (operationProperties.U_Remarks != null)
                    udo.OperationProperties.U_Remarks = operationProperties.U_Remarks;
                UDFsToUdo(udo.OperationProperties, operationProperties, true);
            }); if (model.OperationResources == null)
                model.OperationResources = new List<RoutingOperationResources>();
            // Resources are appended as in FillNew, with only their typed fields and user fields.
            var operationResourcesMasterBean = (udo.OperationResources as IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!model.WithDefauls.GetValueOrDefault())
                foreach (int pos in operationResourcesMasterBean.Where(childBean => { return (childBean as IRoutingOperationResources).U_RtgCode == udoChild.U_RtgCode && (childBean as IRoutingOperationResources).U_RtgOprCode == udoChild.U_RtgOprCode; }).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.OperationResources.DelRowAtPos(pos);
                }
            model.OperationResources.ForEach(operationResources =>
            {
                udo.OperationResources.SetCurrentLine(udo.OperationResources.Count - 1);

                if ((udo.OperationResources as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.OperationResources.Add();
                    udo.OperationResources.SetCurrentLine(udo.OperationResources.Count - 1);
                }
                udo.OperationResources.U_RtgOprCode = udoChild.U_RtgOprCode;
                if (operationResources.U_RtgOprRscCode.HasValue)
                    udo.OperationResources.U_RtgOprRscCode = operationResources.U_RtgOprRscCode.Value;
                if (operationResources.U_RscCode != null)
                    udo.OperationResources.U_RscCode = operationResources.U_RscCode;
                if (operationResources.U_IsDefault != null)
                    udo.OperationResources.U_IsDefault = operationResources.U_IsDefault;
                if (operationResources.U_QueueTime.HasValue)
                    udo.OperationResources.U_QueueTime = operationResources.U_QueueTime.Value;
                if (operationResources.U_SetupTime.HasValue)
                    udo.OperationResources.U_SetupTime = operationResources.U_SetupTime.Value;
                if (operationResources.U_RunTime.HasValue)
                    udo.OperationResources.U_RunTime = operationResources.U_RunTime.Value;
                if (operationResources.U_StockTime.HasValue)
                    udo.OperationResources.U_StockTime = operationResources.U_StockTime.Value;
                if (operationResources.U_MachineCode != null)
                    udo.OperationResources.U_MachineCode = operationResources.U_MachineCode;
                if (operationResources.U_QueueRate.HasValue)
                    udo.OperationResources.U_QueueRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(operationResources.U_QueueRate.Value);
                if (operationResources.U_SetupRate.HasValue)
                    udo.OperationResources.U_SetupRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(operationResources.U_SetupRate.Value);
                if (operationResources.U_RunRate.HasValue)
                    udo.OperationResources.U_RunRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(operationResources.U_RunRate.Value);
                if (operationResources.U_StockRate.HasValue)
                    udo.OperationResources.U_StockRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(operationResources.U_StockRate.Value);
                if (operationResources.U_HasCycles.HasValue)
                    udo.OperationResources.U_HasCycles = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(operationResources.U_HasCycles.Value);
                if (operationResources.U_CycleCap.HasValue)
                    udo.OperationResources.U_CycleCap = operationResources.U_CycleCap.Value;
                if (operationResources.U_IssueType.HasValue)
                    udo.OperationResources.U_IssueType = (global::CylaLia.ProcessForce.API.Enumerators.IssueType)(operationResources.U_IssueType.Value);
                if (operationResources.U_Remarks != null)
                    udo.OperationResources.U_Remarks = operationResources.U_Remarks;
                if (operationResources.U_Project != null)
                    udo.OperationResources.U_Project = operationResources.U_Project;
                if (operationResources.U_OcrCode != null)
                    udo.OperationResources.U_OcrCode = operationResources.U_OcrCode;
                if (operationResources.U_OcrCode2 != null)
                    udo.OperationResources.U_OcrCode2 = operationResources.U_OcrCode2;
                if (operationResources.U_OcrCode3 != null)
                    udo.OperationResources.U_OcrCode3 = operationResources.U_OcrCode3;
                if (operationResources.U_OcrCode4 != null)
                    udo.OperationResources.U_OcrCode4 = operationResources.U_OcrCode4;
                if (operationResources.U_OcrCode5 != null)
                    udo.OperationResources.U_OcrCode5 = operationResources.U_OcrCode5;
                UDFsToUdo(udo.OperationResources, operationResources, true);
                if (operationResources.OperationResourceProperties == null)
                    operationResources.OperationResourceProperties = new List<RoutingOperationResourceProperties>();
                var operationResourcePropertiesMasterBean = (udo.OperationResourceProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
                // As in FillNew, the resource's own WithDefauls decides whether its property rows
                // are cleared.
                if (!operationResources.WithDefauls.GetValueOrDefault())
                    foreach (int pos in operationResourcePropertiesMasterBean.Where(childBean => { return (childBean as IRoutingOperationResourceProperties).U_RtgCode == udo.OperationResources.U_RtgCode && (childBean as IRoutingOperationResourceProperties).U_RtgOprCode == udo.OperationResources.U_RtgOprCode && (childBean as IRoutingOperationResourceProperties).U_RtgOprRscCode == udo.OperationResources.U_RtgOprRscCode; }).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                    {
                        udo.OperationResourceProperties.DelRowAtPos(pos);
                    }
                operationResources.OperationResourceProperties.ForEach(operationResourceProperties =>
                {
                    udo.OperationResourceProperties.SetCurrentLine(udo.OperationResourceProperties.Count - 1);

                    if ((udo.OperationResourceProperties as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.OperationResourceProperties.Add();
                        udo.OperationResourceProperties.SetCurrentLine(udo.OperationResourceProperties.Count - 1);
                    }
                    // The resource property takes its routing code from the resource row just
                    // written and its U_LineNum from the model.
                    udo.OperationResourceProperties["U_RtgCode"] = udo.OperationResources.U_RtgCode;
                    udo.OperationResourceProperties["U_LineNum"] = operationResourceProperties.U_LineNum;
                    udo.OperationResourceProperties.U_RtgOprCode = udo.OperationResources.U_RtgOprCode;
                    udo.OperationResourceProperties.U_RtgOprRscCode = udo.OperationResources.U_RtgOprRscCode;
                    if (operationResourceProperties.U_PrpCode != null)
                        udo.OperationResourceProperties.U_PrpCode = operationResourceProperties.U_PrpCode;
                    if (operationResourceProperties.U_PrpConType.HasValue)
                        udo.OperationResourceProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(operationResourceProperties.U_PrpConType.Value);
                    if (operationResourceProperties.U_PrpConValue.HasValue)
                        udo.OperationResourceProperties.U_PrpConValue = operationResourceProperties.U_PrpConValue.Value;
                    if (operationResourceProperties.U_PrpConValueTo.HasValue)
                        udo.OperationResourceProperties.U_PrpConValueTo = operationResourceProperties.U_PrpConValueTo.Value;
                    if (operationResourceProperties.U_UnitOfMeasure != null)
                        udo.OperationResourceProperties.U_UnitOfMeasure = operationResourceProperties.U_UnitOfMeasure;
                    if (operationResourceProperties.U_WordCode != null)
                        udo.OperationResourceProperties.U_WordCode = operationResourceProperties.U_WordCode;
                    if (operationResourceProperties.U_Remarks != null)
                        udo.OperationResourceProperties.U_Remarks = operationResourceProperties.U_Remarks;
                    UDFsToUdo(udo.OperationResourceProperties, operationResourceProperties, true);
                });
            }); if (model.Relations == null)
                model.Relations = new List<RoutingOperationRelations>();
            var relationsMasterBean = (udo.Relations as IAdvancedUDOChildBean).IMasterBean.Childs;
            // The base line here is the model's U_LineNum, written to the operation at the start
            // of this method.
            if (!model.WithDefauls.GetValueOrDefault())
                foreach (int pos in relationsMasterBean.Where(childBean => { return (childBean as IRoutingOperationRelations).U_BaseLine == udoChild.U_LineNum; }).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Relations.DelRowAtPos(pos);
                }
            model.Relations.ForEach(relations =>
            {
                udo.Relations.SetCurrentLine(udo.Relations.Count - 1);

                if ((udo.Relations as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Relations.Add();
                    udo.Relations.SetCurrentLine(udo.Relations.Count - 1);
                }
                // Code, Object, LogInst and U_LineNum come straight from the model before the
                // relation is linked to this operation's line.
                udo.Relations["Code"] = relations.Code;
                udo.Relations["Object"] = relations.Object;
                udo.Relations["LogInst"] = relations.LogInst;
                udo.Relations["U_LineNum"] = relations.U_LineNum;
                udo.Relations.U_BaseLine = udoChild.U_LineNum;
                if (relations.U_POprLine.HasValue)
                    udo.Relations.U_POprLine = relations.U_POprLine.Value;
                UDFsToUdo(udo.Relations, relations, true);
            });return udoChild;
        }
    }
}
