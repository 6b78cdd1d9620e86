/*
 * Converts an operation document between the UDO interface IOperation and the plugin's Operation
 * model, carrying three child tables along: operation properties, operation resources and resource
 * properties. ToModel reads filled rows into new model objects, Update merges a model into an
 * existing UDO by matching rows on U_LineNum, deleting rows the model no longer lists and adding
 * rows whose U_LineNum is 0, and FillNew and FillNewExtended populate a fresh UDO by appending
 * every model row, the extended form also writing system fields and line numbers by name. Each
 * child table is reached through one bean that reads and writes whichever row SetCurrentLine last
 * selected, so every write must follow the positioning call for its row. Resource properties sit
 * in one flat table on the document and belong to a resource only through matching U_OprRscCode
 * and U_OprCode values.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Operation;
using System;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Operation
{
    /// <summary>
    /// Overrides the four mapping members of the generic base serializer for the Operation model
    /// and IOperation; user-defined fields are copied by the inherited UDFsToModel and UDFsToUdo
    /// after the typed fields of each header or row.
    /// </summary>
    public class OperationSerializer : ProcessForceUdoBeanSerializer<Models.Models.Operation.Operation, IOperation>
    {
        /// <summary>
        /// Builds a new model from the UDO without writing to the UDO. Header fields are copied as
        /// they are, child rows are kept only when IsRowFilled returns true, and each resource gets
        /// its own list of resource properties picked out of the document's flat property table.
        /// </summary>
        public override Models.Models.Operation.Operation ToModel(IOperation udo)
        {
            var model = new Models.Models.Operation.Operation();
                       // The system fields Code, Name, DocEntry, Object, LogInst and UserSign are
                       // read here through typed properties, while FillNewExtended writes them
                       // back through the string indexer.
                       model.U_OprCode = udo.U_OprCode;                       model.Code = udo.Code;                       model.Name = udo.Name;                       model.DocEntry = udo.DocEntry;                       model.Object = udo.Object;                       model.LogInst = udo.LogInst;                       model.UserSign = udo.UserSign;                       model.U_OprName = udo.U_OprName;
                       // Each enum is converted by an explicit cast, which keeps the underlying
                       // number and not the member name, so the model enums and the API enums must
                       // give the same number to the same meaning; a stored value of 2 stays 2 on
                       // both sides.
                       model.U_Remarks = udo.U_Remarks;                       model.U_TestProtocolNo = udo.U_TestProtocolNo;                       model.U_QCActive = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_QCActive);                       model.U_Rounding = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_Rounding);
                       // UDFsToModel runs after the typed header fields, so if it writes a member
                       // that was set above, its value is the one the model keeps.
                       model.U_ForceExecOrder = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_ForceExecOrder);                       model.U_IgnoreYield = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_IgnoreYield);UDFsToModel(udo, model);
            // The child lists are always created, so a model returned from here never has a null
            // child list, even when the UDO has no filled rows.
            model.OperationProperties = new System.Collections.Generic.List<Models.Models.Operation.OperationProperties>();
            // ToList materialises the filtered rows before ForEach runs; a row for which
            // IsRowFilled returns false produces no model item at all.
            udo.OperationProperties.Where(udoOperationProperties => (udoOperationProperties as IAdvancedUDOChildBean).IsRowFilled()).ToList()
                .ForEach(udoOperationProperties =>
                {
                    var modelItem = new Models.Models.Operation.OperationProperties();
                                        // The item is added to the list before its fields are set;
                                        // the list holds a reference to it, so the assignments
                                        // that follow still show up in the model.
                                        model.OperationProperties.Add(modelItem);
                                        // Operation properties are copied with their own U_OprCode
                                        // and U_LineNum; the line number is what Update later uses
                                        // to find this row again.
                                        modelItem.U_PrpCode = udoOperationProperties.U_PrpCode;                                        modelItem.U_OprCode = udoOperationProperties.U_OprCode;                                        modelItem.U_PrpConType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoOperationProperties.U_PrpConType);                                        modelItem.U_PrpConValue = udoOperationProperties.U_PrpConValue;                                        modelItem.U_PrpConValueTo = udoOperationProperties.U_PrpConValueTo;                                        modelItem.U_UnitOfMeasure = udoOperationProperties.U_UnitOfMeasure;                                        modelItem.U_WordCode = udoOperationProperties.U_WordCode;                                        modelItem.U_Remarks = udoOperationProperties.U_Remarks;                                        modelItem.U_LineNum = udoOperationProperties.U_LineNum;                    UDFsToModel(udoOperationProperties, modelItem);
                });
              model.OperationResources = new System.Collections.Generic.List<Models.Models.Operation.OperationResources>();
            // Resources are filtered the same way; each resource's property list is built inside
            // this loop so that it can use that resource's link codes.
            udo.OperationResources.Where(udoOperationResources => (udoOperationResources as IAdvancedUDOChildBean).IsRowFilled()).ToList()
                .ForEach(udoOperationResources =>
                {
                    var modelItem = new Models.Models.Operation.OperationResources();
                                        model.OperationResources.Add(modelItem);
                                        // U_RscType is cast to a non-nullable enum while the other
                                        // enums become nullable. U_OprRscCode is not copied onto
                                        // the model item, so a model resource is identified only
                                        // by U_LineNum when it comes back to Update.
                                        modelItem.U_RscCode = udoOperationResources.U_RscCode;                                        modelItem.LogInst = udoOperationResources.LogInst;                                        modelItem.U_RscType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ResourceType)(udoOperationResources.U_RscType);                                        modelItem.U_IssueType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.IssueType?)(udoOperationResources.U_IssueType);                                        modelItem.U_MachineCode = udoOperationResources.U_MachineCode;                                        modelItem.U_OprCode = udoOperationResources.U_OprCode;                                        modelItem.U_IsDefault = udoOperationResources.U_IsDefault;                                        modelItem.U_QueueTime = udoOperationResources.U_QueueTime;                                        modelItem.U_SetupTime = udoOperationResources.U_SetupTime;                                        modelItem.U_RunTime = udoOperationResources.U_RunTime;                                        modelItem.U_StockTime = udoOperationResources.U_StockTime;                                        modelItem.U_RunRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoOperationResources.U_RunRate);                                        modelItem.U_StockRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoOperationResources.U_StockRate);                                        modelItem.U_SetupRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoOperationResources.U_SetupRate);                                        modelItem.U_QueueRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoOperationResources.U_QueueRate);                                        modelItem.U_HasCycles = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoOperationResources.U_HasCycles);                                        modelItem.U_CycleCap = udoOperationResources.U_CycleCap;                                        modelItem.U_Remarks = udoOperationResources.U_Remarks;                                        modelItem.U_Project = udoOperationResources.U_Project;                                        modelItem.U_OcrCode = udoOperationResources.U_OcrCode;                                        modelItem.U_OcrCode2 = udoOperationResources.U_OcrCode2;                                        modelItem.U_OcrCode3 = udoOperationResources.U_OcrCode3;                                        modelItem.U_OcrCode4 = udoOperationResources.U_OcrCode4;                                        modelItem.U_OcrCode5 = udoOperationResources.U_OcrCode5;                                        modelItem.U_LineNum = udoOperationResources.U_LineNum;                    UDFsToModel(udoOperationResources, modelItem);
                    modelItem.OperationResourceProperties =
                        new System.Collections.Generic.
                            List<Models.Models.Operation.OperationResourceProperties>();
                    // Resource properties are chosen from the document-wide table by the
                    // resource's U_OprRscCode and U_OprCode together, so rows of other resources
                    // with the same property code stay out. The whole table is scanned once per
                    // resource: with 3 resources and 10 property rows that is 30 checks. A
                    // property row whose codes match no filled resource never reaches the model.
                    udo.OperationResourceProperties.Where(udoOperationResourceProperties =>
                            udoOperationResources.U_OprRscCode == udoOperationResourceProperties.U_OprRscCode &&
                            udoOperationResources.U_OprCode == udoOperationResourceProperties.U_OprCode &&
                            (udoOperationResourceProperties as IAdvancedUDOChildBean).IsRowFilled()).ToList()
                        .ForEach(udoOperationResourceProperties =>
                        {
                            // The nested item is named modelItem1 because a nested lambda may not
                            // reuse the name modelItem from the enclosing one; unlike operation
                            // properties, these items receive no U_OprCode from the row.
                            var modelItem1 = new Models.Models.Operation.OperationResourceProperties();
                            modelItem.OperationResourceProperties.Add(modelItem1);
                            modelItem1.U_PrpCode = udoOperationResourceProperties.U_PrpCode;                            modelItem1.U_PrpConType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoOperationResourceProperties.U_PrpConType);                            modelItem1.U_PrpConValue = udoOperationResourceProperties.U_PrpConValue;                            modelItem1.U_PrpConValueTo = udoOperationResourceProperties.U_PrpConValueTo;                            modelItem1.U_UnitOfMeasure = udoOperationResourceProperties.U_UnitOfMeasure;                            modelItem1.U_WordCode = udoOperationResourceProperties.U_WordCode;                            modelItem1.U_Remarks = udoOperationResourceProperties.U_Remarks;                            modelItem1.U_LineNum = udoOperationResourceProperties.U_LineNum;
                            UDFsToModel(udoOperationResourceProperties, modelItem1);
                        });
                                    });

                    
            // Every list and item in the returned model was created in this call; the UDO itself
            // is left as it was.
            return model;
        }

        public override IOperation Update(IOperation udo, Models.Models.Operation.Operation model)
        {
            
                    // In Update, a null or valueless model field leaves the stored value
                    // unchanged, so a field cannot be cleared through this path.
                    if (model.U_OprCode != null) udo.U_OprCode = model.U_OprCode;                    if (model.U_OprName != null)
                        udo.U_OprName = model.U_OprName;                    if (model.U_Remarks != null)
                        udo.U_Remarks = model.U_Remarks;                    if (model.U_TestProtocolNo != null)
                        udo.U_TestProtocolNo = model.U_TestProtocolNo;                    if (model.U_QCActive.HasValue)
                        udo.U_QCActive = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_QCActive.Value);                    if (model.U_Rounding.HasValue)
                        udo.U_Rounding = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Rounding.Value);                    if (model.U_ForceExecOrder.HasValue)
                        udo.U_ForceExecOrder = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ForceExecOrder.Value);                    if (model.U_IgnoreYield.HasValue)
                        udo.U_IgnoreYield = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IgnoreYield.Value);
            // The header's user-defined fields are applied before any child table is touched.
            UDFsToUdo(udo, model, true);
            
            // Unlike the scalar fields, a null child list is not left alone: it becomes an empty
            // list, which then marks every stored property row for deletion. The replacement is
            // written onto the caller's model.
            if (model.OperationProperties == null)
            {
                model.OperationProperties = new System.Collections.Generic.List<Models.Models.Operation.OperationProperties>();
            }
            // Childs holds one bean per stored row of this child table, each with its own
            // CurrentPosition and U_LineNum; the same collection serves the deletion pass below
            // and the later lookups by line number.
            var operationPropertiesMasterBean = (udo.OperationProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
            // A row is deleted when no model entry has its U_LineNum or when IsRowFilled is false.
            // ToList fixes the full set of positions before the first DelRowAtPos call changes the
            // table, and going from the highest position down means removing one row cannot shift
            // a position still waiting to be removed: with positions 1 and 3, deleting 3 first
            // leaves row 1 where it was.
            operationPropertiesMasterBean.Where(childBean =>
                                             !model.OperationProperties.Any(operationProperties =>
                                                                               (childBean as
                                                                                CylaLia.ProcessForce.API.Documents.Operation.
                                                                                    IOperationProperties).U_LineNum ==
                                                                               operationProperties.U_LineNum) ||
                                                !(childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).
                                                    IsRowFilled()).
                        Select((i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList().
                        ForEach(i => udo.OperationProperties.DelRowAtPos(i));
            // Model entries are applied in list order; two entries with the same nonzero U_LineNum
            // both land on one stored row, and the later entry's non-null fields win.
            model.OperationProperties.ForEach(operationProperties =>
                {
                    CylaLia.ProcessForce.API.Documents.Operation.IOperationProperties udoOperationProperties = null;
                    // A U_LineNum of 0 marks a row the model wants created; any other value must
                    // name a stored row.
                    if (operationProperties.U_LineNum == 0)
                    {
                        // Count - 1 selects the last row. If that row is already filled a new row
                        // is added and selected, for example Count 3 selects position 2, Add makes
                        // Count 4 and position 3 becomes current; an unfilled last row is reused
                        // instead of adding another.
                        udo.OperationProperties.SetCurrentLine(udo.OperationProperties.Count - 1);
                        if ((udo.OperationProperties as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.OperationProperties.Add();
                            udo.OperationProperties.SetCurrentLine(udo.OperationProperties.Count - 1);
                        }

                        // udoOperationProperties now refers to the table bean itself, which writes
                        // to whatever row is current, so nothing between here and the field writes
                        // below may move the current line.
                        udoOperationProperties = udo.OperationProperties;
                    }
                    else
                    {
                        // For a nonzero line the matching child bean is used directly rather than
                        // the current-line cursor; FirstOrDefault takes the first row with that
                        // U_LineNum if several share it.
                        udoOperationProperties =
                            operationPropertiesMasterBean.FirstOrDefault(childBean =>
                                        (childBean as CylaLia.ProcessForce.API.Documents.Operation.IOperationProperties).
                                        U_LineNum == operationProperties.U_LineNum) as
                                CylaLia.ProcessForce.API.Documents.Operation.IOperationProperties;
                        // The exception carries the field path and the missing line number as
                        // text. It is thrown part-way through, after the deletion pass and any
                        // earlier model entries have already changed the UDO, and nothing here
                        // undoes those changes.
                        if (udoOperationProperties == null)
                        {
                            throw new NotFoundException("CylaLia.ProcessForce.API.Documents.Operation.IOperationProperties.U_LineNum",
                                $"{operationProperties.U_LineNum}");
                        }
                    }
                    
                    // The same null-skip rule as the header applies to each row; U_OprCode and
                    // U_LineNum of a property row are never written on this path.
                    if (operationProperties.U_PrpCode != null)
                        udoOperationProperties.U_PrpCode = operationProperties.U_PrpCode;                    if (operationProperties.U_PrpConType.HasValue)
                        udoOperationProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(operationProperties.U_PrpConType.Value);                    if (operationProperties.U_PrpConValue.HasValue)
                        udoOperationProperties.U_PrpConValue = operationProperties.U_PrpConValue.Value;                    if (operationProperties.U_PrpConValueTo.HasValue)
                        udoOperationProperties.U_PrpConValueTo = operationProperties.U_PrpConValueTo.Value;                    if (operationProperties.U_UnitOfMeasure != null)
                        udoOperationProperties.U_UnitOfMeasure = operationProperties.U_UnitOfMeasure;                    if (operationProperties.U_WordCode != null)
                        udoOperationProperties.U_WordCode = operationProperties.U_WordCode;                    if (operationProperties.U_Remarks != null)
                        udoOperationProperties.U_Remarks = operationProperties.U_Remarks;
                    // Row user-defined fields go to the same bean that received the typed fields,
                    // whether that is the cursor or a looked-up row.
                    UDFsToUdo(udoOperationProperties, operationProperties, true);
                });
            // A null resource list likewise becomes empty and leads to every stored resource row
            // being deleted; the property pass further down runs only for resources the model
            // lists, so with an empty list no resource property row is examined.
            if (model.OperationResources == null)
            {
                model.OperationResources = new System.Collections.Generic.List<Models.Models.Operation.OperationResources>();
            }
            var operationResourcesMasterBean = (udo.OperationResources as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Resource rows are deleted by the same rule and in the same highest-position-first
            // order as operation properties, keyed only on U_LineNum and IsRowFilled.
            operationResourcesMasterBean.Where(childBean =>
                                             !model.OperationResources.Any(operationResources =>
                                                                               (childBean as
                                                                                CylaLia.ProcessForce.API.Documents.Operation.
                                                                                    IOperationResources).U_LineNum ==
                                                                               operationResources.U_LineNum) ||
                                                !(childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).
                                                    IsRowFilled()).
                        Select((i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList().
                        ForEach(i => udo.OperationResources.DelRowAtPos(i));
            model.OperationResources.ForEach(operationResources =>
                {
                    CylaLia.ProcessForce.API.Documents.Operation.IOperationResources operationResourcesItem = null;
                    // Resources use the same add-or-find choice: 0 adds a row or reuses an
                    // unfilled last row, and an unknown nonzero U_LineNum throws NotFoundException
                    // naming IOperationResources.U_LineNum.
                    if (operationResources.U_LineNum == 0)
                    {
                        udo.OperationResources.SetCurrentLine(udo.OperationResources.Count - 1);
                        if ((udo.OperationResources as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.OperationResources.Add();
                            udo.OperationResources.SetCurrentLine(udo.OperationResources.Count - 1);
                        }

                        // operationResourcesItem is the cursor for a new resource and a specific
                        // row for a found one; the property pass below reads the link codes from
                        // whichever it is.
                        operationResourcesItem = udo.OperationResources;
                    }
                    else
                    {
                        operationResourcesItem =
                            operationResourcesMasterBean.FirstOrDefault(childBean =>
                                        (childBean as CylaLia.ProcessForce.API.Documents.Operation.IOperationResources).
                                        U_LineNum == operationResources.U_LineNum) as
                                CylaLia.ProcessForce.API.Documents.Operation.IOperationResources;
                        if (operationResourcesItem == null)
                        {
                            throw new NotFoundException("CylaLia.ProcessForce.API.Documents.Operation.IOperationResources.U_LineNum",
                                $"{operationResources.U_LineNum}");
                        }
                    }
                    
                    // Only non-null model values overwrite the resource row; the times, rates,
                    // cycle values and the five OcrCode fields all follow this rule, so none of
                    // them can be set back to empty here.
                    if (operationResources.U_RscCode != null)
                        operationResourcesItem.U_RscCode = operationResources.U_RscCode;                    if (operationResources.U_IssueType.HasValue)
                        operationResourcesItem.U_IssueType = (global::CylaLia.ProcessForce.API.Enumerators.IssueType)(operationResources.U_IssueType.Value);                    if (operationResources.U_MachineCode != null)
                        operationResourcesItem.U_MachineCode = operationResources.U_MachineCode;                    if (operationResources.U_OprCode != null)
                        operationResourcesItem.U_OprCode = operationResources.U_OprCode;                    if (operationResources.U_IsDefault != null)
                        operationResourcesItem.U_IsDefault = operationResources.U_IsDefault;                    if (operationResources.U_QueueTime.HasValue)
                        operationResourcesItem.U_QueueTime = operationResources.U_QueueTime.Value;                    if (operationResources.U_SetupTime.HasValue)
                        operationResourcesItem.U_SetupTime = operationResources.U_SetupTime.Value;                    if (operationResources.U_RunTime.HasValue)
                        operationResourcesItem.U_RunTime = operationResources.U_RunTime.Value;                    if (operationResources.U_StockTime.HasValue)
                        operationResourcesItem.U_StockTime = operationResources.U_StockTime.Value;                    if (operationResources.U_RunRate.HasValue)
                        operationResourcesItem.U_RunRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(operationResources.U_RunRate.Value);                    if (operationResources.U_StockRate.HasValue)
                        operationResourcesItem.U_StockRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(operationResources.U_StockRate.Value);                    if (operationResources.U_SetupRate.HasValue)
                        operationResourcesItem.U_SetupRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(operationResources.U_SetupRate.Value);                    if (operationResources.U_QueueRate.HasValue)
                        operationResourcesItem.U_QueueRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(operationResources.U_QueueRate.Value);                    if (operationResources.U_HasCycles.HasValue)
                        operationResourcesItem.U_HasCycles = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(operationResources.U_HasCycles.Value);                    if (operationResources.U_CycleCap.HasValue)
                        operationResourcesItem.U_CycleCap = operationResources.U_CycleCap.Value;                    if (operationResources.U_Remarks != null)
                        operationResourcesItem.U_Remarks = operationResources.U_Remarks;                    if (operationResources.U_Project != null)
                        operationResourcesItem.U_Project = operationResources.U_Project;                    if (operationResources.U_OcrCode != null)
                        operationResourcesItem.U_OcrCode = operationResources.U_OcrCode;                    if (operationResources.U_OcrCode2 != null)
                        operationResourcesItem.U_OcrCode2 = operationResources.U_OcrCode2;                    if (operationResources.U_OcrCode3 != null)
                        operationResourcesItem.U_OcrCode3 = operationResources.U_OcrCode3;                    if (operationResources.U_OcrCode4 != null)
                        operationResourcesItem.U_OcrCode4 = operationResources.U_OcrCode4;                    if (operationResources.U_OcrCode5 != null)
                        operationResourcesItem.U_OcrCode5 = operationResources.U_OcrCode5;
                    UDFsToUdo(operationResourcesItem, operationResources, true);
                    // A null property list on one resource becomes empty, so every stored property
                    // row linked to that resource, and only to that resource, is deleted below.
                    if (operationResources.OperationResourceProperties == null)
                    {
                        operationResources.OperationResourceProperties = new System.Collections.Generic.List<Models.Models.Operation.OperationResourceProperties>();
                    }
                    // The property table's Childs is fetched again for each resource, inside the
                    // resource loop, so it reflects the rows as they stand after the previous
                    // resource's changes.
                    var operationResourcePropertiesMasterBean = (udo.OperationResourceProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
                    // Deletion is limited to rows whose U_OprRscCode and U_OprCode equal those of
                    // the resource row being processed; among those, rows missing from the model
                    // by U_LineNum or not filled are removed, highest position first. For a
                    // resource just added, the codes are read from the cursor row written above.
                    operationResourcePropertiesMasterBean.Where(childBean =>
                                                                     (childBean as CylaLia.ProcessForce.API.Documents.Operation.IOperationResourceProperties).U_OprRscCode == operationResourcesItem.U_OprRscCode &&
                                                                     (childBean as CylaLia.ProcessForce.API.Documents.Operation.IOperationResourceProperties).U_OprCode == operationResourcesItem.U_OprCode &&
                                                    (!operationResources.OperationResourceProperties.Any(operationResourceProperties =>
                                                                                       (childBean as
                                                                                        CylaLia.ProcessForce.API.Documents.Operation.
                                                                                            IOperationResourceProperties).U_LineNum ==
                                                                                       operationResourceProperties.U_LineNum) ||
                                                        !(childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).
                                                            IsRowFilled())).
                                Select((i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList().
                                ForEach(i => udo.OperationResourceProperties.DelRowAtPos(i));
                    operationResources.OperationResourceProperties.ForEach(operationResourceProperties =>
                        {
                            CylaLia.ProcessForce.API.Documents.Operation.IOperationResourceProperties
                                udoOperationResourceProperties = null;
                            // A resource property with U_LineNum 0 is appended as a new row. A
                            // nonzero value is looked up among this resource's property rows, and
                            // an unknown value throws NotFoundException.
                            if (operationResourceProperties.U_LineNum == 0)
                            {
                                udo.OperationResourceProperties.SetCurrentLine(udo.OperationResourceProperties.Count - 1);
                                if ((udo.OperationResourceProperties as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                                {
                                    udo.OperationResourceProperties.Add();
                                    udo.OperationResourceProperties.SetCurrentLine(udo.OperationResourceProperties.Count - 1);
                                }

                                udoOperationResourceProperties = udo.OperationResourceProperties;
                            }
                            else
                            {
                                // A nonzero line must match on U_LineNum and on both link codes,
                                // so a line number that exists only under another resource counts
                                // as missing and throws.
                                udoOperationResourceProperties =
                                    operationResourcePropertiesMasterBean.FirstOrDefault(childBean =>
                                                (childBean as
                                                    CylaLia.ProcessForce.API.Documents.Operation.
                                                    IOperationResourceProperties).U_LineNum == operationResourceProperties.U_LineNum
                                                && (childBean as CylaLia.ProcessForce.API.Documents.Operation.IOperationResourceProperties).U_OprRscCode == operationResourcesItem.U_OprRscCode
                                                && (childBean as CylaLia.ProcessForce.API.Documents.Operation.IOperationResourceProperties).U_OprCode == operationResourcesItem.U_OprCode) as
                                        CylaLia.ProcessForce.API.Documents.Operation.IOperationResourceProperties;
                                if (udoOperationResourceProperties == null)
                                {
                                    throw new
                                        NotFoundException("CylaLia.ProcessForce.API.Documents.Operation.IOperationResourceProperties.U_LineNum",
                                            $"{operationResourceProperties.U_LineNum}");
                                }
                            }

                            if (operationResourceProperties.U_PrpCode != null)
                                udoOperationResourceProperties.U_PrpCode = operationResourceProperties.U_PrpCode;        
                            udoOperationResourceProperties.U_OprCode = operationResourcesItem.U_OprCode;
                            udoOperationResourceProperties.U_OprRscCode = operationResourcesItem.U_OprRscCode;                    
                            if (operationResourceProperties.U_PrpConType.HasValue)
                                udoOperationResourceProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(operationResourceProperties.U_PrpConType.Value);                    if (operationResourceProperties.U_PrpConValue.HasValue)
                                udoOperationResourceProperties.U_PrpConValue = operationResourceProperties.U_PrpConValue.Value;                    if (operationResourceProperties.U_PrpConValueTo.HasValue)
                                udoOperationResourceProperties.U_PrpConValueTo = operationResourceProperties.U_PrpConValueTo.Value;                    if (operationResourceProperties.U_UnitOfMeasure != null)
                                udoOperationResourceProperties.U_UnitOfMeasure = operationResourceProperties.U_UnitOfMeasure;                    if (operationResourceProperties.U_WordCode != null)
                                udoOperationResourceProperties.U_WordCode = operationResourceProperties.U_WordCode;                    if (operationResourceProperties.U_Remarks != null)
                                udoOperationResourceProperties.U_Remarks = operationResourceProperties.U_Remarks;
                            // The property row's user-defined fields are copied last, onto the
                            // same bean as its typed fields.
                            UDFsToUdo(udoOperationResourceProperties, operationResourceProperties, true);
                        });
                });
                    
            // The same UDO instance that came in is returned after all changes.
            return udo;
        }

        /// <summary>
        /// Populates a UDO from the model, appending every child row and ignoring model U_LineNum
        /// values. WithDefauls decides whether rows already present in the UDO survive: false
        /// deletes them all first, true keeps them and appends the model rows after them. With two
        /// existing property rows and one model row, true leaves the two rows in place and adds the
        /// model row, while false deletes both before the model row is written.
        /// </summary>
        public override IOperation FillNew(IOperation udo, Models.Models.Operation.Operation model)
        {
            
                    // U_OprCode is assigned without a null check, unlike every other header field
                    // here and unlike Update, so a null code in the model is written to the UDO as
                    // it is.
                    udo.U_OprCode = model.U_OprCode;                    if (model.U_OprName != null)
                        udo.U_OprName = model.U_OprName;                    if (model.U_Remarks != null)
                        udo.U_Remarks = model.U_Remarks;                    if (model.U_TestProtocolNo != null)
                        udo.U_TestProtocolNo = model.U_TestProtocolNo;                    if (model.U_QCActive.HasValue)
                        udo.U_QCActive = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_QCActive.Value);                    if (model.U_Rounding.HasValue)
                        udo.U_Rounding = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Rounding.Value);                    if (model.U_ForceExecOrder.HasValue)
                        udo.U_ForceExecOrder = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ForceExecOrder.Value);                    if (model.U_IgnoreYield.HasValue)
                        udo.U_IgnoreYield = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IgnoreYield.Value);
            UDFsToUdo(udo, model, true);
            
            // A null list is treated as empty: nothing is appended, and with WithDefauls false the
            // existing rows are still deleted.
            if (model.OperationProperties == null)
            {
                model.OperationProperties = new System.Collections.Generic.List<Models.Models.Operation.OperationProperties>();
            }
            var operationPropertiesMasterBean = (udo.OperationProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
            // WithDefauls is read with .Value, so a model whose WithDefauls has no value makes
            // this throw InvalidOperationException before any child row changes, after the header
            // has already been written.
            if (!model.WithDefauls.Value)
            {
                    // Every row goes, filled or not; the positions are collected before deleting
                    // and removed from the highest down.
                    operationPropertiesMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                        .OrderByDescending(i => i)
                        .ToList()
                        .ForEach(i => udo.OperationProperties.DelRowAtPos(i));
                }
            // Each model entry lands on a row chosen by position, never by U_LineNum, and
            // U_LineNum is never written on this path.
            model.OperationProperties.ForEach(operationProperties =>
            {                 
                // When the last row is unfilled it takes this entry instead of a new row being
                // added, so the first model entry may fill an existing blank row.
                udo.OperationProperties.SetCurrentLine(udo.OperationProperties.Count - 1);
                if ((udo.OperationProperties as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.OperationProperties.Add();
                    udo.OperationProperties.SetCurrentLine(udo.OperationProperties.Count - 1);
                }
                                        if (operationProperties.U_PrpCode != null)
                            udo.OperationProperties.U_PrpCode = operationProperties.U_PrpCode;                        if (operationProperties.U_PrpConType.HasValue)
                            udo.OperationProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(operationProperties.U_PrpConType.Value);                        if (operationProperties.U_PrpConValue.HasValue)
                            udo.OperationProperties.U_PrpConValue = operationProperties.U_PrpConValue.Value;                        if (operationProperties.U_PrpConValueTo.HasValue)
                            udo.OperationProperties.U_PrpConValueTo = operationProperties.U_PrpConValueTo.Value;                        if (operationProperties.U_UnitOfMeasure != null)
                            udo.OperationProperties.U_UnitOfMeasure = operationProperties.U_UnitOfMeasure;                        if (operationProperties.U_WordCode != null)
                            udo.OperationProperties.U_WordCode = operationProperties.U_WordCode;                        if (operationProperties.U_Remarks != null)
                            udo.OperationProperties.U_Remarks = operationProperties.U_Remarks;
                        UDFsToUdo(udo.OperationProperties, operationProperties, true);                });

            if (model.OperationResources == null)
            {
                model.OperationResources = new System.Collections.Generic.List<Models.Models.Operation.OperationResources>();
            }
            var operationResourcesMasterBean = (udo.OperationResources as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Resources follow the same rule as properties: with WithDefauls false on the model,
            // every resource row is removed before the model's resources are appended.
            if (!model.WithDefauls.Value)
            {
                    operationResourcesMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                        .OrderByDescending(i => i)
                        .ToList()
                        .ForEach(i => udo.OperationResources.DelRowAtPos(i));
                }
            // Each resource's fields, user-defined fields and property rows are all written inside
            // one iteration, because the property rows take their link codes from
            // udo.OperationResources while it still points at this resource, and the next
            // iteration moves that cursor.
            model.OperationResources.ForEach(operationResources =>
            {                 
                udo.OperationResources.SetCurrentLine(udo.OperationResources.Count - 1);
                if ((udo.OperationResources as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.OperationResources.Add();
                    udo.OperationResources.SetCurrentLine(udo.OperationResources.Count - 1);
                }
                                        if (operationResources.U_RscCode != null)
                            udo.OperationResources.U_RscCode = operationResources.U_RscCode;                        if (operationResources.U_IssueType.HasValue)
                            udo.OperationResources.U_IssueType = (global::CylaLia.ProcessForce.API.Enumerators.IssueType)(operationResources.U_IssueType.Value);                        if (operationResources.U_MachineCode != null)
                            udo.OperationResources.U_MachineCode = operationResources.U_MachineCode;                        if (operationResources.U_OprCode != null)
                            udo.OperationResources.U_OprCode = operationResources.U_OprCode;                        if (operationResources.U_IsDefault != null)
                            udo.OperationResources.U_IsDefault = operationResources.U_IsDefault;                        if (operationResources.U_QueueTime.HasValue)
                            udo.OperationResources.U_QueueTime = operationResources.U_QueueTime.Value;                        if (operationResources.U_SetupTime.HasValue)
                            udo.OperationResources.U_SetupTime = operationResources.U_SetupTime.Value;                        if (operationResources.U_RunTime.HasValue)
                            udo.OperationResources.U_RunTime = operationResources.U_RunTime.Value;                        if (operationResources.U_StockTime.HasValue)
                            udo.OperationResources.U_StockTime = operationResources.U_StockTime.Value;                        if (operationResources.U_RunRate.HasValue)
                            udo.OperationResources.U_RunRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(operationResources.U_RunRate.Value);                        if (operationResources.U_StockRate.HasValue)
                            udo.OperationResources.U_StockRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(operationResources.U_StockRate.Value);                        if (operationResources.U_SetupRate.HasValue)
                            udo.OperationResources.U_SetupRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(operationResources.U_SetupRate.Value);                        if (operationResources.U_QueueRate.HasValue)
                            udo.OperationResources.U_QueueRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(operationResources.U_QueueRate.Value);                        if (operationResources.U_HasCycles.HasValue)
                            udo.OperationResources.U_HasCycles = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(operationResources.U_HasCycles.Value);                        if (operationResources.U_CycleCap.HasValue)
                            udo.OperationResources.U_CycleCap = operationResources.U_CycleCap.Value;                        if (operationResources.U_Remarks != null)
                            udo.OperationResources.U_Remarks = operationResources.U_Remarks;                        if (operationResources.U_Project != null)
                            udo.OperationResources.U_Project = operationResources.U_Project;                        if (operationResources.U_OcrCode != null)
                            udo.OperationResources.U_OcrCode = operationResources.U_OcrCode;                        if (operationResources.U_OcrCode2 != null)
                            udo.OperationResources.U_OcrCode2 = operationResources.U_OcrCode2;                        if (operationResources.U_OcrCode3 != null)
                            udo.OperationResources.U_OcrCode3 = operationResources.U_OcrCode3;                        if (operationResources.U_OcrCode4 != null)
                            udo.OperationResources.U_OcrCode4 = operationResources.U_OcrCode4;                        if (operationResources.U_OcrCode5 != null)
                            udo.OperationResources.U_OcrCode5 = operationResources.U_OcrCode5;
                        // The resource's user-defined fields are copied before its property list
                        // is checked, while the cursor is still on this resource row.
                        UDFsToUdo(udo.OperationResources, operationResources, true);            if (operationResources.OperationResourceProperties == null)
            {
                operationResources.OperationResourceProperties = new System.Collections.Generic.
                    List<Models.Models.Operation.OperationResourceProperties>();
            }

            var operationResourcePropertiesMasterBean = (udo.OperationResourceProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Each resource model has its own WithDefauls, also read with .Value and so throwing
            // InvalidOperationException when it has no value. When false, only property rows
            // linked to the current resource row by U_OprRscCode and U_OprCode are deleted; rows
            // of other resources stay.
            if (!operationResources.WithDefauls.Value)
            {
                operationResourcePropertiesMasterBean.Where(childBean =>
                            (childBean as CylaLia.ProcessForce.API.Documents.Operation.IOperationResourceProperties).
                            U_OprRscCode == udo.OperationResources.U_OprRscCode &&
                            (childBean as CylaLia.ProcessForce.API.Documents.Operation.IOperationResourceProperties).
                            U_OprCode == udo.OperationResources.U_OprCode).
                        Select((i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList()
                        .ForEach(i => udo.OperationResourceProperties.DelRowAtPos(i));
            }
            // Property rows are appended at the end of the flat table in the same way as the other
            // tables, whichever resource they belong to; only their link codes tie them to it.
            operationResources.OperationResourceProperties.ForEach(operationResourceProperties =>
            {                 
                udo.OperationResourceProperties.SetCurrentLine(udo.OperationResourceProperties.Count - 1);
                if ((udo.OperationResourceProperties as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.OperationResourceProperties.Add();
                    udo.OperationResourceProperties.SetCurrentLine(udo.OperationResourceProperties.Count - 1);
                }
                                        // The link codes are copied from the current resource row
                                        // rather than from the model, so any codes on the model's
                                        // property entry play no part; they are written right
                                        // after U_PrpCode.
                                        if (operationResourceProperties.U_PrpCode != null)
                            udo.OperationResourceProperties.U_PrpCode = operationResourceProperties.U_PrpCode;                    udo.OperationResourceProperties.U_OprCode = udo.OperationResources.U_OprCode;                    udo.OperationResourceProperties.U_OprRscCode = udo.OperationResources.U_OprRscCode;                        if (operationResourceProperties.U_PrpConType.HasValue)
                            udo.OperationResourceProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(operationResourceProperties.U_PrpConType.Value);                        if (operationResourceProperties.U_PrpConValue.HasValue)
                            udo.OperationResourceProperties.U_PrpConValue = operationResourceProperties.U_PrpConValue.Value;                        if (operationResourceProperties.U_PrpConValueTo.HasValue)
                            udo.OperationResourceProperties.U_PrpConValueTo = operationResourceProperties.U_PrpConValueTo.Value;                        if (operationResourceProperties.U_UnitOfMeasure != null)
                            udo.OperationResourceProperties.U_UnitOfMeasure = operationResourceProperties.U_UnitOfMeasure;                        if (operationResourceProperties.U_WordCode != null)
                            udo.OperationResourceProperties.U_WordCode = operationResourceProperties.U_WordCode;                        if (operationResourceProperties.U_Remarks != null)
                            udo.OperationResourceProperties.U_Remarks = operationResourceProperties.U_Remarks;
                        UDFsToUdo(udo.OperationResourceProperties, operationResourceProperties, true);                });        
                });
                    
            return udo;
        }

        /// <summary>
        /// Does what FillNew does and also writes, through the string indexer, the header's system
        /// fields, the U_LineNum of every child row and U_OprCode of operation property rows, so
        /// the model's identifiers and line numbers carry over into the UDO.
        /// </summary>
        protected override IOperation FillNewExtended(IOperation udo, Models.Models.Operation.Operation model)
        {
            
                    // These six writes have no null checks; a null Code or DocEntry in the model
                    // is passed to the indexer as it is. They come before the typed fields and
                    // before UDFsToUdo.
                    udo["Code"] = model.Code;                    udo["Name"] = model.Name;                    udo["DocEntry"] = model.DocEntry;                    udo["Object"] = model.Object;                    udo["LogInst"] = model.LogInst;                    udo["UserSign"] = model.UserSign;
                    udo.U_OprCode = model.U_OprCode;                    if (model.U_OprName != null)
                        udo.U_OprName = model.U_OprName;                    if (model.U_Remarks != null)
                        udo.U_Remarks = model.U_Remarks;                    if (model.U_TestProtocolNo != null)
                        udo.U_TestProtocolNo = model.U_TestProtocolNo;                    if (model.U_QCActive.HasValue)
                        udo.U_QCActive = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_QCActive.Value);                    if (model.U_Rounding.HasValue)
                        udo.U_Rounding = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Rounding.Value);                    if (model.U_ForceExecOrder.HasValue)
                        udo.U_ForceExecOrder = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ForceExecOrder.Value);                    if (model.U_IgnoreYield.HasValue)
                        udo.U_IgnoreYield = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IgnoreYield.Value);
            UDFsToUdo(udo, model, true);
            
            if (model.OperationProperties == null)
            {
                model.OperationProperties = new System.Collections.Generic.List<Models.Models.Operation.OperationProperties>();
            }
            var operationPropertiesMasterBean = (udo.OperationProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
            // The WithDefauls handling for both top-level tables matches FillNew, including the
            // InvalidOperationException when it has no value.
            if (!model.WithDefauls.Value)
            {
                    operationPropertiesMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                        .OrderByDescending(i => i)
                        .ToList()
                        .ForEach(i => udo.OperationProperties.DelRowAtPos(i));
                }
            model.OperationProperties.ForEach(operationProperties =>
            {   
                udo.OperationProperties.SetCurrentLine(udo.OperationProperties.Count - 1);
                if ((udo.OperationProperties as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.OperationProperties.Add();
                    udo.OperationProperties.SetCurrentLine(udo.OperationProperties.Count - 1);
                }
                // These two indexer writes run for every entry without null checks, so a model
                // line number of 0 is written as 0 and a null U_OprCode as null; they precede the
                // typed fields of the row.
                udo.OperationProperties["U_OprCode"] = operationProperties.U_OprCode;udo.OperationProperties["U_LineNum"] = operationProperties.U_LineNum;
                                        if (operationProperties.U_PrpCode != null)
                            udo.OperationProperties.U_PrpCode = operationProperties.U_PrpCode;                        if (operationProperties.U_PrpConType.HasValue)
                            udo.OperationProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(operationProperties.U_PrpConType.Value);                        if (operationProperties.U_PrpConValue.HasValue)
                            udo.OperationProperties.U_PrpConValue = operationProperties.U_PrpConValue.Value;                        if (operationProperties.U_PrpConValueTo.HasValue)
                            udo.OperationProperties.U_PrpConValueTo = operationProperties.U_PrpConValueTo.Value;                        if (operationProperties.U_UnitOfMeasure != null)
                            udo.OperationProperties.U_UnitOfMeasure = operationProperties.U_UnitOfMeasure;                        if (operationProperties.U_WordCode != null)
                            udo.OperationProperties.U_WordCode = operationProperties.U_WordCode;                        if (operationProperties.U_Remarks != null)
                            udo.OperationProperties.U_Remarks = operationProperties.U_Remarks;
                        UDFsToUdo(udo.OperationProperties, operationProperties, true);                });

            if (model.OperationResources == null)
            {
                model.OperationResources = new System.Collections.Generic.List<Models.Models.Operation.OperationResources>();
            }
            var operationResourcesMasterBean = (udo.OperationResources as IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
            {
                    operationResourcesMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                        .OrderByDescending(i => i)
                        .ToList()
                        .ForEach(i => udo.OperationResources.DelRowAtPos(i));
                }
            model.OperationResources.ForEach(operationResources =>
            {   
                udo.OperationResources.SetCurrentLine(udo.OperationResources.Count - 1);
                if ((udo.OperationResources as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.OperationResources.Add();
                    udo.OperationResources.SetCurrentLine(udo.OperationResources.Count - 1);
                }
                                        if (operationResources.U_RscCode != null)
                            udo.OperationResources.U_RscCode = operationResources.U_RscCode;                        if (operationResources.U_IssueType.HasValue)
                            udo.OperationResources.U_IssueType = (global::CylaLia.ProcessForce.API.Enumerators.IssueType)(operationResources.U_IssueType.Value);                        if (operationResources.U_MachineCode != null)
                            udo.OperationResources.U_MachineCode = operationResources.U_MachineCode;                        if (operationResources.U_OprCode != null)
                            udo.OperationResources.U_OprCode = operationResources.U_OprCode;                        if (operationResources.U_IsDefault != null)
                            udo.OperationResources.U_IsDefault = operationResources.U_IsDefault;                        if (operationResources.U_QueueTime.HasValue)
                            udo.OperationResources.U_QueueTime = operationResources.U_QueueTime.Value;                        if (operationResources.U_SetupTime.HasValue)
                            udo.OperationResources.U_SetupTime = operationResources.U_SetupTime.Value;                        if (operationResources.U_RunTime.HasValue)
                            udo.OperationResources.U_RunTime = operationResources.U_RunTime.Value;                        if (operationResources.U_StockTime.HasValue)
                            udo.OperationResources.U_StockTime = operationResources.U_StockTime.Value;                        if (operationResources.U_RunRate.HasValue)
                            udo.OperationResources.U_RunRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(operationResources.U_RunRate.Value);                        if (operationResources.U_StockRate.HasValue)
                            udo.OperationResources.U_StockRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(operationResources.U_StockRate.Value);                        if (operationResources.U_SetupRate.HasValue)
                            udo.OperationResources.U_SetupRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(operationResources.U_SetupRate.Value);                        if (operationResources.U_QueueRate.HasValue)
                            udo.OperationResources.U_QueueRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(operationResources.U_QueueRate.Value);                        if (operationResources.U_HasCycles.HasValue)
                            udo.OperationResources.U_HasCycles = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(operationResources.U_HasCycles.Value);                        if (operationResources.U_CycleCap.HasValue)
                            udo.OperationResources.U_CycleCap = operationResources.U_CycleCap.Value;                        if (operationResources.U_Remarks != null)
                            udo.OperationResources.U_Remarks = operationResources.U_Remarks;                        if (operationResources.U_Project != null)
                            udo.OperationResources.U_Project = operationResources.U_Project;                        if (operationResources.U_OcrCode != null)
                            udo.OperationResources.U_OcrCode = operationResources.U_OcrCode;                        if (operationResources.U_OcrCode2 != null)
                            udo.OperationResources.U_OcrCode2 = operationResources.U_OcrCode2;                        if (operationResources.U_OcrCode3 != null)
                            udo.OperationResources.U_OcrCode3 = operationResources.U_OcrCode3;                        if (operationResources.U_OcrCode4 != null)
                            udo.OperationResources.U_OcrCode4 = operationResources.U_OcrCode4;                        if (operationResources.U_OcrCode5 != null)
                            udo.OperationResources.U_OcrCode5 = operationResources.U_OcrCode5;
                        UDFsToUdo(udo.OperationResources, operationResources, true);            if (operationResources.OperationResourceProperties == null)
            {
                operationResources.OperationResourceProperties = new System.Collections.Generic.
                    List<Models.Models.Operation.OperationResourceProperties>();
            }

            // The resource's U_LineNum is written after its typed and user-defined fields but
            // before its property rows, while the cursor still points at this resource row.
            udo.OperationResources["U_LineNum"] = operationResources.U_LineNum;
            var operationResourcePropertiesMasterBean = (udo.OperationResourceProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Deleting this resource's property rows works as in FillNew, keyed on the codes of
            // the current resource row.
            if (!operationResources.WithDefauls.Value)
            {
                operationResourcePropertiesMasterBean.Where(childBean =>
                            (childBean as CylaLia.ProcessForce.API.Documents.Operation.IOperationResourceProperties).
                            U_OprRscCode == udo.OperationResources.U_OprRscCode &&
                            (childBean as CylaLia.ProcessForce.API.Documents.Operation.IOperationResourceProperties).
                            U_OprCode == udo.OperationResources.U_OprCode).
                        Select((i) => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToList()
                        .ForEach(i => udo.OperationResourceProperties.DelRowAtPos(i));
            }
            operationResources.OperationResourceProperties.ForEach(operationResourceProperties =>
            {   
                udo.OperationResourceProperties.SetCurrentLine(udo.OperationResourceProperties.Count - 1);
                if ((udo.OperationResourceProperties as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.OperationResourceProperties.Add();
                    udo.OperationResourceProperties.SetCurrentLine(udo.OperationResourceProperties.Count - 1);
                }
                // U_LineNum comes from the model, but U_OprCode and U_OprRscCode are overwritten
                // with the current resource row's values just after U_PrpCode, so the property row
                // always points at the resource being processed.
                udo.OperationResourceProperties["U_LineNum"] = operationResourceProperties.U_LineNum;                    if (operationResourceProperties.U_PrpCode != null)
                            udo.OperationResourceProperties.U_PrpCode = operationResourceProperties.U_PrpCode;                    udo.OperationResourceProperties.U_OprCode = udo.OperationResources.U_OprCode;                    udo.OperationResourceProperties.U_OprRscCode = udo.OperationResources.U_OprRscCode;                        if (operationResourceProperties.U_PrpConType.HasValue)
                            udo.OperationResourceProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(operationResourceProperties.U_PrpConType.Value);                        if (operationResourceProperties.U_PrpConValue.HasValue)
                            udo.OperationResourceProperties.U_PrpConValue = operationResourceProperties.U_PrpConValue.Value;                        if (operationResourceProperties.U_PrpConValueTo.HasValue)
                            udo.OperationResourceProperties.U_PrpConValueTo = operationResourceProperties.U_PrpConValueTo.Value;                        if (operationResourceProperties.U_UnitOfMeasure != null)
                            udo.OperationResourceProperties.U_UnitOfMeasure = operationResourceProperties.U_UnitOfMeasure;                        if (operationResourceProperties.U_WordCode != null)
                            udo.OperationResourceProperties.U_WordCode = operationResourceProperties.U_WordCode;                        if (operationResourceProperties.U_Remarks != null)
                            udo.OperationResourceProperties.U_Remarks = operationResourceProperties.U_Remarks;
                        UDFsToUdo(udo.OperationResourceProperties, operationResourceProperties, true);                });        
                });
                    
            // Returns the same UDO that was passed in, now holding the model's header, rows and
            // line numbers.
            return udo;
        }
    }
}
