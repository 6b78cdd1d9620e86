/*
 * Converts routing-operation resource rows of a manufacturing order between the ProcessForce UDO
 * child objects and the plugin's model objects, in both directions. Each resource row also carries
 * nested property rows, but the property rows are not held under the resource. They sit in one
 * flat collection on the parent manufacturing order, tied to a resource by its routing, operation
 * and resource-line codes, so every method first reaches the parent through the child's Parent.
 * ToModel reads a resource and collects its matching property rows. Update and FillNew write the
 * model into the resource, remove property rows as needed and then write the model's property
 * rows. The parent's collections act through a current-line cursor, so each write lands on
 * whichever line was selected last.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;
using System.Collections.Generic;
using System.Linq;

using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using ModelsManufacturingOrder = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;
using UdoObjectsManufacturingOrder = CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrder
{
    /// <summary>
    /// Serializer for one resource line of a routing operation. The model type and the UDO
    /// interface type are passed to the base serializer, which supplies UDFsToModel and UDFsToUdo
    /// for user-defined fields.
    /// </summary>
    public class ManufacturingOrderRoutingOperationResourcesSerializer : ProcessForceUdoChildBeanSerializer<Models.Models.ManufacturingOrder.ManufacturingOrderRoutingOperationResources, API.Documents.ManufacturingOrder.IManufacturingOrderRoutingOperationResources>
    {
        /// <summary>
        /// Builds a fresh model from a resource row. Every standard field is read, including codes,
        /// totals and dates that Update and FillNew never write back. The property rows are then
        /// gathered from the parent order and attached to the model.
        /// </summary>
        public override ModelsManufacturingOrder.ManufacturingOrderRoutingOperationResources ToModel(UdoObjectsManufacturingOrder.IManufacturingOrderRoutingOperationResources udoChild)
        {
            // The resource interface does not expose the order, so the child is cast to
            // IAdvancedUDOChildBean to reach its Parent. That parent holds the shared property-row
            // collection used below.
            var udo = ((udoChild as IAdvancedUDOChildBean).Parent as IManufacturingOrder);
            var model = new ModelsManufacturingOrder.ManufacturingOrderRoutingOperationResources();
            model.U_RscCode = udoChild.U_RscCode;
            model.U_RtgOprRscCode = udoChild.U_RtgOprRscCode;
            model.U_MorCode = udoChild.U_MorCode;
            model.U_RevCode = udoChild.U_RevCode;
            model.U_QueueTime = udoChild.U_QueueTime;
            model.U_QTimeCost = udoChild.U_QTimeCost;
            model.U_QFixedCost = udoChild.U_QFixedCost;
            model.U_QVariableCost = udoChild.U_QVariableCost;
            model.U_SetupTime = udoChild.U_SetupTime;
            model.U_STimeCost = udoChild.U_STimeCost;
            model.U_SFixedCost = udoChild.U_SFixedCost;
            model.U_SVariableCost = udoChild.U_SVariableCost;
            model.U_RunTime = udoChild.U_RunTime;
            model.U_RTimeCost = udoChild.U_RTimeCost;
            model.U_RFixedCost = udoChild.U_RFixedCost;
            model.U_RVariableCost = udoChild.U_RVariableCost;
            model.U_StockTime = udoChild.U_StockTime;
            model.U_LTimeCost = udoChild.U_LTimeCost;
            model.U_LFixedCost = udoChild.U_LFixedCost;
            model.U_LVariableCost = udoChild.U_LVariableCost;
            // Enum fields cross between the API enumerators and the model enums by plain casts,
            // which carry the underlying integer as is. Both enum families must therefore keep the
            // same numeric values. RscType and Active are cast to non-nullable enums, while the
            // rest map to nullable ones.
            model.U_RscType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ResourceType)(udoChild.U_RscType);
            model.U_MachineCode = udoChild.U_MachineCode;
            model.U_MachineLineNum = udoChild.U_MachineLineNum;
            model.U_RunRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoChild.U_RunRate);
            model.U_StockRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoChild.U_StockRate);
            model.U_SetupRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoChild.U_SetupRate);
            model.U_QueueRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoChild.U_QueueRate);
            model.U_Remarks = udoChild.U_Remarks;
            model.U_HasCycles = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_HasCycles);
            model.U_CycleCap = udoChild.U_CycleCap;
            model.U_NrOfResources = udoChild.U_NrOfResources;
            model.U_TotalSeconds = udoChild.U_TotalSeconds;
            model.U_RunTotal = udoChild.U_RunTotal;
            model.U_SetupTotal = udoChild.U_SetupTotal;
            model.U_QueueTotal = udoChild.U_QueueTotal;
            model.U_StockTotal = udoChild.U_StockTotal;
            model.U_RunStartDate = udoChild.U_RunStartDate;
            model.U_RunStartTime = udoChild.U_RunStartTime;
            model.U_SetupStartDate = udoChild.U_SetupStartDate;
            model.U_SetupStartTime = udoChild.U_SetupStartTime;
            model.U_QueueStartDate = udoChild.U_QueueStartDate;
            model.U_QueueStartTime = udoChild.U_QueueStartTime;
            model.U_StockStartDate = udoChild.U_StockStartDate;
            model.U_StockStartTime = udoChild.U_StockStartTime;
            model.U_RunEndDate = udoChild.U_RunEndDate;
            model.U_RunEndTime = udoChild.U_RunEndTime;
            model.U_SetupEndDate = udoChild.U_SetupEndDate;
            model.U_SetupEndTime = udoChild.U_SetupEndTime;
            model.U_QueueEndDate = udoChild.U_QueueEndDate;
            model.U_QueueEndTime = udoChild.U_QueueEndTime;
            model.U_StockEndDate = udoChild.U_StockEndDate;
            model.U_StockEndTime = udoChild.U_StockEndTime;
            model.U_IssueType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.IssueType?)(udoChild.U_IssueType);
            model.U_Qty = udoChild.U_Qty;
            model.U_PlannedQty = udoChild.U_PlannedQty;
            model.U_BaseRscLine = udoChild.U_BaseRscLine;
            model.U_Active = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udoChild.U_Active);
            model.U_Project = udoChild.U_Project;
            model.U_OcrCode = udoChild.U_OcrCode;
            model.U_OcrCode2 = udoChild.U_OcrCode2;
            model.U_OcrCode3 = udoChild.U_OcrCode3;
            model.U_OcrCode4 = udoChild.U_OcrCode4;
            model.U_OcrCode5 = udoChild.U_OcrCode5;
            model.U_Freeze = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Freeze);
            model.U_ActRun = udoChild.U_ActRun;
            model.U_ActSetup = udoChild.U_ActSetup;
            model.U_ActQueue = udoChild.U_ActQueue;
            model.U_ActStock = udoChild.U_ActStock;
            model.U_ActCost = udoChild.U_ActCost;
            model.U_LineNum = udoChild.U_LineNum;
            // User-defined fields are copied after the standard fields, so that the base class can
            // fill them on the same model instance.
            UDFsToModel(udoChild, model);
            // The list is always created, even when no property rows match. Callers get an empty
            // list rather than null.
            model.RoutingOperationResourceProperties = new List<ManufacturingOrderRoutingOperationResourceProperties>();
            // Selects property rows of the parent order whose routing, routing-operation and
            // operation codes equal this resource's and whose row is filled. The resource-line
            // code U_RtOpRscCode is not part of this test. ToList is needed because ForEach is
            // defined on List.
            udo.RoutingOperationResourceProperties.Where(udoRoutingOperationResourceProperties =>
                               udoChild.U_RtgCode == udoRoutingOperationResourceProperties.U_RtgCode &&
                               udoChild.U_RtgOprCode == udoRoutingOperationResourceProperties.U_RtgOprCode &&
                               udoChild.U_OprCode == udoRoutingOperationResourceProperties.U_OprCode &&
                               (udoRoutingOperationResourceProperties as IAdvancedUDOChildBean).IsRowFilled()
                          ).ToList()
           .ForEach(udoRoutingOperationResourceProperties =>
           {
               // The property model is added to the list before its fields are set. Since it is
               // the same object, the values assigned below still end up in the list.
               ManufacturingOrderRoutingOperationResourceProperties routingOperationResourceProperties = new ManufacturingOrderRoutingOperationResourceProperties();
               model.RoutingOperationResourceProperties.Add(routingOperationResourceProperties);
               routingOperationResourceProperties.U_RtOpRscCode = udoRoutingOperationResourceProperties.U_RtOpRscCode;
               routingOperationResourceProperties.U_PrpCode = udoRoutingOperationResourceProperties.U_PrpCode;
               routingOperationResourceProperties.U_MorCode = udoRoutingOperationResourceProperties.U_MorCode;
               routingOperationResourceProperties.U_RevCode = udoRoutingOperationResourceProperties.U_RevCode;
               routingOperationResourceProperties.U_PrpConType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoRoutingOperationResourceProperties.U_PrpConType);
               routingOperationResourceProperties.U_PrpConValue = udoRoutingOperationResourceProperties.U_PrpConValue;
               routingOperationResourceProperties.U_PrpConValueTo = udoRoutingOperationResourceProperties.U_PrpConValueTo;
               routingOperationResourceProperties.U_UnitOfMeasure = udoRoutingOperationResourceProperties.U_UnitOfMeasure;
               routingOperationResourceProperties.U_WordCode = udoRoutingOperationResourceProperties.U_WordCode;
               routingOperationResourceProperties.U_Remarks = udoRoutingOperationResourceProperties.U_Remarks;
               // U_LineNum is copied so that a later Update can find this stored row again by its
               // line number.
               routingOperationResourceProperties.U_LineNum = udoRoutingOperationResourceProperties.U_LineNum;
               UDFsToModel(udoRoutingOperationResourceProperties, routingOperationResourceProperties);
           }
               );
            // The returned model owns a new property list. Changing it does not touch the UDO
            // rows.
            return model;
        }
        /// <summary>
        /// Applies a model to an existing resource row as a partial update. A model field is
        /// written only when it is non-null, so null means "leave unchanged", and this path cannot
        /// clear a field. Property rows are then synchronised with the model list: stored rows
        /// missing from the list are removed, entries with line number 0 are appended, and other
        /// entries update the stored row with that line number.
        /// </summary>
        public override UdoObjectsManufacturingOrder.IManufacturingOrderRoutingOperationResources Update(UdoObjectsManufacturingOrder.IManufacturingOrderRoutingOperationResources udoChild, ManufacturingOrderRoutingOperationResources model)
        {
            // Same parent lookup as in ToModel. It is needed to reach both RoutingOperations and
            // the shared property collection.
            var udo = ((udoChild as IAdvancedUDOChildBean).Parent as IManufacturingOrder);

            // The operation codes are not taken from the model. They come from the parent's
            // RoutingOperations object as it stands at call time, so the caller must have it
            // positioned on the owning operation before calling Update.
            udoChild.U_RtgOprCode = udo.RoutingOperations.U_RtgOprCode;
            udoChild.U_OprCode = udo.RoutingOperations.U_OprCode;
            // Strings are checked for null, value types with HasValue. An empty string is
            // therefore still written, whereas a null leaves the stored value untouched.
            if (model.U_RscCode != null) udoChild.U_RscCode = model.U_RscCode;
            if (model.U_QueueTime.HasValue) udoChild.U_QueueTime = model.U_QueueTime.Value;
            if (model.U_QTimeCost.HasValue) udoChild.U_QTimeCost = model.U_QTimeCost.Value;
            if (model.U_QFixedCost.HasValue) udoChild.U_QFixedCost = model.U_QFixedCost.Value;
            if (model.U_QVariableCost.HasValue) udoChild.U_QVariableCost = model.U_QVariableCost.Value;
            if (model.U_SetupTime.HasValue) udoChild.U_SetupTime = model.U_SetupTime.Value;
            if (model.U_STimeCost.HasValue) udoChild.U_STimeCost = model.U_STimeCost.Value;
            if (model.U_SFixedCost.HasValue) udoChild.U_SFixedCost = model.U_SFixedCost.Value;
            if (model.U_SVariableCost.HasValue) udoChild.U_SVariableCost = model.U_SVariableCost.Value;
            if (model.U_RunTime.HasValue) udoChild.U_RunTime = model.U_RunTime.Value;
            if (model.U_RTimeCost.HasValue) udoChild.U_RTimeCost = model.U_RTimeCost.Value;
            if (model.U_RFixedCost.HasValue) udoChild.U_RFixedCost = model.U_RFixedCost.Value;
            if (model.U_RVariableCost.HasValue) udoChild.U_RVariableCost = model.U_RVariableCost.Value;
            if (model.U_StockTime.HasValue) udoChild.U_StockTime = model.U_StockTime.Value;
            if (model.U_LTimeCost.HasValue) udoChild.U_LTimeCost = model.U_LTimeCost.Value;
            if (model.U_LFixedCost.HasValue) udoChild.U_LFixedCost = model.U_LFixedCost.Value;
            if (model.U_LVariableCost.HasValue) udoChild.U_LVariableCost = model.U_LVariableCost.Value;
            if (model.U_MachineCode != null) udoChild.U_MachineCode = model.U_MachineCode;
            if (model.U_MachineLineNum.HasValue) udoChild.U_MachineLineNum = model.U_MachineLineNum.Value;
            // The model's nullable enum is unwrapped and cast back to the API enumerator by its
            // integer value. The value is not checked against the defined members.
            if (model.U_RunRate.HasValue) udoChild.U_RunRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_RunRate.Value);
            if (model.U_StockRate.HasValue) udoChild.U_StockRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_StockRate.Value);
            if (model.U_SetupRate.HasValue) udoChild.U_SetupRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_SetupRate.Value);
            if (model.U_QueueRate.HasValue) udoChild.U_QueueRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_QueueRate.Value);
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            if (model.U_HasCycles.HasValue) udoChild.U_HasCycles = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_HasCycles.Value);
            if (model.U_CycleCap.HasValue) udoChild.U_CycleCap = model.U_CycleCap.Value;
            if (model.U_NrOfResources.HasValue) udoChild.U_NrOfResources = model.U_NrOfResources.Value;
            if (model.U_IssueType.HasValue) udoChild.U_IssueType = (global::CylaLia.ProcessForce.API.Enumerators.IssueType)(model.U_IssueType.Value);
            if (model.U_Project != null) udoChild.U_Project = model.U_Project;
            if (model.U_OcrCode != null) udoChild.U_OcrCode = model.U_OcrCode;
            if (model.U_OcrCode2 != null) udoChild.U_OcrCode2 = model.U_OcrCode2;
            if (model.U_OcrCode3 != null) udoChild.U_OcrCode3 = model.U_OcrCode3;
            if (model.U_OcrCode4 != null) udoChild.U_OcrCode4 = model.U_OcrCode4;
            if (model.U_OcrCode5 != null) udoChild.U_OcrCode5 = model.U_OcrCode5;
            if (model.U_Freeze.HasValue) udoChild.U_Freeze = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Freeze.Value);
            if (model.U_ActRun.HasValue) udoChild.U_ActRun = model.U_ActRun.Value;
            if (model.U_ActSetup.HasValue) udoChild.U_ActSetup = model.U_ActSetup.Value;
            if (model.U_ActQueue.HasValue) udoChild.U_ActQueue = model.U_ActQueue.Value;
            if (model.U_ActStock.HasValue) udoChild.U_ActStock = model.U_ActStock.Value;
            if (model.U_ActCost.HasValue) udoChild.U_ActCost = model.U_ActCost.Value;

            // User-defined fields are written after the standard fields and before the property
            // rows are touched.
            UDFsToUdo(udoChild, model, true);
            // A null property list is replaced with an empty one, so that the removal query and
            // ForEach below can run. As the comment below explains, an empty list then removes
            // this resource's rows.
            if (model.RoutingOperationResourceProperties == null) model.RoutingOperationResourceProperties = new List<ManufacturingOrderRoutingOperationResourceProperties>();

            // Childs covers the property rows of the whole order, not only those of this resource.
            // The removal query below therefore filters on all four codes. The positions to delete
            // are sorted from highest to lowest, and OrderByDescending buffers them before the
            // first deletion. Deleting 5 before 2 keeps position 2 valid, whereas deleting 2 first
            // would shift row 5 down to 4.
            var routingOperationResourcePropertiesMasterBean = (udo.RoutingOperationResourceProperties as IAdvancedUDOChildBean).IMasterBean.Childs;

            // A stored property row of this resource's routing, operation and resource line is removed
            // when the model has no entry with its line number, or when the row is not filled. So a model
            // list left empty or null removes every property row of this resource.
            foreach (int i in routingOperationResourcePropertiesMasterBean.Where(childBean => (childBean as UdoObjectsManufacturingOrder.IManufacturingOrderRoutingOperationResourceProperties).U_RtgCode == udoChild.U_RtgCode
                                                               && (childBean as UdoObjectsManufacturingOrder.IManufacturingOrderRoutingOperationResourceProperties).U_RtgOprCode == udoChild.U_RtgOprCode
                                                               && (childBean as UdoObjectsManufacturingOrder.IManufacturingOrderRoutingOperationResourceProperties).U_OprCode == udoChild.U_OprCode
                                                               && (childBean as UdoObjectsManufacturingOrder.IManufacturingOrderRoutingOperationResourceProperties).U_RtOpRscCode == udoChild.U_RtgOprRscCode
                                                               && (!model.RoutingOperationResourceProperties.Any(routingOperationResourceProperties => (childBean as UdoObjectsManufacturingOrder.IManufacturingOrderRoutingOperationResourceProperties).U_LineNum == routingOperationResourceProperties.U_LineNum)
                                                               || !(childBean as IAdvancedUDOChildBean).IsRowFilled())).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                udo.RoutingOperationResourceProperties.DelRowAtPos(i);

            // Runs after the removals, so line-number lookups only find rows that survived.
            // Example: stored rows have line numbers 1, 2 and 3, and the model holds entries with
            // 2 and 0. Rows 1 and 3 are removed, row 2 is updated, and one new row is appended.
            model.RoutingOperationResourceProperties.ForEach(routingOperationResourceProperties =>
            {
                UdoObjectsManufacturingOrder.IManufacturingOrderRoutingOperationResourceProperties udoRoutingOperationResourceProperties = null;
                // A line number of 0 marks an entry that has no stored row yet.
                if (routingOperationResourceProperties.U_LineNum == 0)
                {
                    // The cursor is moved to the last line. A trailing empty row is reused, and a
                    // new row is added only if the last row already has data.
                    udo.RoutingOperationResourceProperties.SetCurrentLine(udo.RoutingOperationResourceProperties.Count - 1);
                    // The line is added only when the last row is filled. This stops repeated
                    // calls from piling up blank rows at the end of the collection.
                    if ((udo.RoutingOperationResourceProperties as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RoutingOperationResourceProperties.Add();
                        udo.RoutingOperationResourceProperties.SetCurrentLine(udo.RoutingOperationResourceProperties.Count - 1);
                    }
                    // The collection object, now on the chosen line, is used as the row itself.
                    // All writes below go to the current line.
                    udoRoutingOperationResourceProperties = udo.RoutingOperationResourceProperties;
                }
                else
                {
                    // The lookup by U_LineNum searches every property row of the order, not only
                    // those of this resource. The first row with that line number is taken.
                    udoRoutingOperationResourceProperties =
                           routingOperationResourcePropertiesMasterBean.FirstOrDefault(childBean => (childBean as UdoObjectsManufacturingOrder.IManufacturingOrderRoutingOperationResourceProperties).U_LineNum == routingOperationResourceProperties.U_LineNum) as UdoObjectsManufacturingOrder.IManufacturingOrderRoutingOperationResourceProperties;

                    // A non-zero line number with no stored row stops the whole update with
                    // NotFoundException. The exception names the field and the value, and property
                    // entries that come later in the list are not processed.
                    if (udoRoutingOperationResourceProperties == null)
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderRoutingOperationResourceProperties.U_LineNum", $"{routingOperationResourceProperties.U_LineNum}");
                }
                // Each written property row gets its operation codes from the resource row,
                // whatever the model says. U_RtOpRscCode is written only when the model supplies
                // it, and U_RtgCode is not written here.
                udoRoutingOperationResourceProperties.U_RtgOprCode = udoChild.U_RtgOprCode;
                udoRoutingOperationResourceProperties.U_OprCode = udoChild.U_OprCode;
                // Property fields follow the same rule as the resource fields: only values present
                // in the model are written.
                if (routingOperationResourceProperties.U_RtOpRscCode.HasValue) udoRoutingOperationResourceProperties.U_RtOpRscCode = routingOperationResourceProperties.U_RtOpRscCode.Value;
                if (routingOperationResourceProperties.U_PrpCode != null) udoRoutingOperationResourceProperties.U_PrpCode = routingOperationResourceProperties.U_PrpCode;
                if (routingOperationResourceProperties.U_PrpConType.HasValue) udoRoutingOperationResourceProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(routingOperationResourceProperties.U_PrpConType.Value);
                if (routingOperationResourceProperties.U_PrpConValue.HasValue) udoRoutingOperationResourceProperties.U_PrpConValue = routingOperationResourceProperties.U_PrpConValue.Value;
                if (routingOperationResourceProperties.U_PrpConValueTo.HasValue) udoRoutingOperationResourceProperties.U_PrpConValueTo = routingOperationResourceProperties.U_PrpConValueTo.Value;
                if (routingOperationResourceProperties.U_UnitOfMeasure != null) udoRoutingOperationResourceProperties.U_UnitOfMeasure = routingOperationResourceProperties.U_UnitOfMeasure;
                if (routingOperationResourceProperties.U_WordCode != null) udoRoutingOperationResourceProperties.U_WordCode = routingOperationResourceProperties.U_WordCode;
                if (routingOperationResourceProperties.U_Remarks != null) udoRoutingOperationResourceProperties.U_Remarks = routingOperationResourceProperties.U_Remarks;

                // User-defined fields of the property row are copied last. For new rows the target
                // is the collection's current line.
                UDFsToUdo(udoRoutingOperationResourceProperties, routingOperationResourceProperties, true);
            }
                );

            // The same UDO child that was passed in is returned, now changed in place.
            return udoChild;
        }
        /// <summary>
        /// Fills a newly created resource row from the model. The header fields are written exactly
        /// as in Update. Each model property entry always becomes a new row, and its line number is
        /// never used to find an existing one.
        /// </summary>
        public override UdoObjectsManufacturingOrder.IManufacturingOrderRoutingOperationResources FillNew(UdoObjectsManufacturingOrder.IManufacturingOrderRoutingOperationResources udoChild, ManufacturingOrderRoutingOperationResources model)
        {
            // Same parent lookup as in the other two methods.
            var udo = ((udoChild as IAdvancedUDOChildBean).Parent as IManufacturingOrder);

            // As in Update, the operation codes come from the parent's RoutingOperations object at
            // call time, so the owning operation must be current before FillNew runs.
            udoChild.U_RtgOprCode = udo.RoutingOperations.U_RtgOprCode;
            udoChild.U_OprCode = udo.RoutingOperations.U_OprCode;
            // The guarded copy matches Update field for field, so a null model value leaves
            // whatever the new row already holds.
            if (model.U_RscCode != null) udoChild.U_RscCode = model.U_RscCode;
            if (model.U_QueueTime.HasValue) udoChild.U_QueueTime = model.U_QueueTime.Value;
            if (model.U_QTimeCost.HasValue) udoChild.U_QTimeCost = model.U_QTimeCost.Value;
            if (model.U_QFixedCost.HasValue) udoChild.U_QFixedCost = model.U_QFixedCost.Value;
            if (model.U_QVariableCost.HasValue) udoChild.U_QVariableCost = model.U_QVariableCost.Value;
            if (model.U_SetupTime.HasValue) udoChild.U_SetupTime = model.U_SetupTime.Value;
            if (model.U_STimeCost.HasValue) udoChild.U_STimeCost = model.U_STimeCost.Value;
            if (model.U_SFixedCost.HasValue) udoChild.U_SFixedCost = model.U_SFixedCost.Value;
            if (model.U_SVariableCost.HasValue) udoChild.U_SVariableCost = model.U_SVariableCost.Value;
            if (model.U_RunTime.HasValue) udoChild.U_RunTime = model.U_RunTime.Value;
            if (model.U_RTimeCost.HasValue) udoChild.U_RTimeCost = model.U_RTimeCost.Value;
            if (model.U_RFixedCost.HasValue) udoChild.U_RFixedCost = model.U_RFixedCost.Value;
            if (model.U_RVariableCost.HasValue) udoChild.U_RVariableCost = model.U_RVariableCost.Value;
            if (model.U_StockTime.HasValue) udoChild.U_StockTime = model.U_StockTime.Value;
            if (model.U_LTimeCost.HasValue) udoChild.U_LTimeCost = model.U_LTimeCost.Value;
            if (model.U_LFixedCost.HasValue) udoChild.U_LFixedCost = model.U_LFixedCost.Value;
            if (model.U_LVariableCost.HasValue) udoChild.U_LVariableCost = model.U_LVariableCost.Value;
            if (model.U_MachineCode != null) udoChild.U_MachineCode = model.U_MachineCode;
            if (model.U_MachineLineNum.HasValue) udoChild.U_MachineLineNum = model.U_MachineLineNum.Value;
            if (model.U_RunRate.HasValue) udoChild.U_RunRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_RunRate.Value);
            if (model.U_StockRate.HasValue) udoChild.U_StockRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_StockRate.Value);
            if (model.U_SetupRate.HasValue) udoChild.U_SetupRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_SetupRate.Value);
            if (model.U_QueueRate.HasValue) udoChild.U_QueueRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_QueueRate.Value);
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            if (model.U_HasCycles.HasValue) udoChild.U_HasCycles = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_HasCycles.Value);
            if (model.U_CycleCap.HasValue) udoChild.U_CycleCap = model.U_CycleCap.Value;
            if (model.U_NrOfResources.HasValue) udoChild.U_NrOfResources = model.U_NrOfResources.Value;
            if (model.U_IssueType.HasValue) udoChild.U_IssueType = (global::CylaLia.ProcessForce.API.Enumerators.IssueType)(model.U_IssueType.Value);
            if (model.U_Project != null) udoChild.U_Project = model.U_Project;
            if (model.U_OcrCode != null) udoChild.U_OcrCode = model.U_OcrCode;
            if (model.U_OcrCode2 != null) udoChild.U_OcrCode2 = model.U_OcrCode2;
            if (model.U_OcrCode3 != null) udoChild.U_OcrCode3 = model.U_OcrCode3;
            if (model.U_OcrCode4 != null) udoChild.U_OcrCode4 = model.U_OcrCode4;
            if (model.U_OcrCode5 != null) udoChild.U_OcrCode5 = model.U_OcrCode5;
            if (model.U_Freeze.HasValue) udoChild.U_Freeze = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Freeze.Value);
            if (model.U_ActRun.HasValue) udoChild.U_ActRun = model.U_ActRun.Value;
            if (model.U_ActSetup.HasValue) udoChild.U_ActSetup = model.U_ActSetup.Value;
            if (model.U_ActQueue.HasValue) udoChild.U_ActQueue = model.U_ActQueue.Value;
            if (model.U_ActStock.HasValue) udoChild.U_ActStock = model.U_ActStock.Value;
            if (model.U_ActCost.HasValue) udoChild.U_ActCost = model.U_ActCost.Value;

            UDFsToUdo(udoChild, model, true);
            // A null property list becomes empty. Unlike in Update, an empty list only removes
            // rows when WithDefauls is false.
            if (model.RoutingOperationResourceProperties == null) model.RoutingOperationResourceProperties = new List<ManufacturingOrderRoutingOperationResourceProperties>();

            // Childs spans all property rows of the order. The optional removal below sorts
            // positions from highest to lowest for the same reason as in Update.
            var routingOperationResourcePropertiesMasterBean = (udo.RoutingOperationResourceProperties as IAdvancedUDOChildBean).IMasterBean.Childs;

            // When WithDefauls is false, every stored property row of this resource is removed
            // before the model's rows are appended, whatever the model contains. When it is true,
            // existing rows are kept and the model's rows are added after them. The model is cast
            // to AppEngineUdo to read this flag.
            if (!((AppEngineUdo)model).WithDefauls.Value)
                foreach (int i in routingOperationResourcePropertiesMasterBean.Where(childBean => (childBean as UdoObjectsManufacturingOrder.IManufacturingOrderRoutingOperationResourceProperties).U_RtgCode == udoChild.U_RtgCode
                                                                   && (childBean as UdoObjectsManufacturingOrder.IManufacturingOrderRoutingOperationResourceProperties).U_RtgOprCode == udoChild.U_RtgOprCode
                                                                   && (childBean as UdoObjectsManufacturingOrder.IManufacturingOrderRoutingOperationResourceProperties).U_OprCode == udoChild.U_OprCode
                                                                   && (childBean as UdoObjectsManufacturingOrder.IManufacturingOrderRoutingOperationResourceProperties).U_RtOpRscCode == udoChild.U_RtgOprRscCode).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                    udo.RoutingOperationResourceProperties.DelRowAtPos(i);

            // Each entry is written to the last line of the collection. A trailing empty line is
            // reused, and otherwise a line is added. Two entries therefore give two appended rows.
            model.RoutingOperationResourceProperties.ForEach(routingOperationResourceProperties =>
            {
                // SetCurrentLine must run before IsRowFilled, because IsRowFilled checks the
                // current line and the writes below go to that line.
                udo.RoutingOperationResourceProperties.SetCurrentLine(udo.RoutingOperationResourceProperties.Count - 1);
                if ((udo.RoutingOperationResourceProperties as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.RoutingOperationResourceProperties.Add();
                    udo.RoutingOperationResourceProperties.SetCurrentLine(udo.RoutingOperationResourceProperties.Count - 1);
                }
                // Operation codes come from the resource row, as in Update. The resource-line code
                // is set only when the model supplies U_RtOpRscCode.
                udo.RoutingOperationResourceProperties.U_RtgOprCode = udoChild.U_RtgOprCode;
                udo.RoutingOperationResourceProperties.U_OprCode = udoChild.U_OprCode;
                if (routingOperationResourceProperties.U_RtOpRscCode.HasValue) udo.RoutingOperationResourceProperties.U_RtOpRscCode = routingOperationResourceProperties.U_RtOpRscCode.Value;
                if (routingOperationResourceProperties.U_PrpCode != null) udo.RoutingOperationResourceProperties.U_PrpCode = routingOperationResourceProperties.U_PrpCode;
                if (routingOperationResourceProperties.U_PrpConType.HasValue) udo.RoutingOperationResourceProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(routingOperationResourceProperties.U_PrpConType.Value);
                if (routingOperationResourceProperties.U_PrpConValue.HasValue) udo.RoutingOperationResourceProperties.U_PrpConValue = routingOperationResourceProperties.U_PrpConValue.Value;
                if (routingOperationResourceProperties.U_PrpConValueTo.HasValue) udo.RoutingOperationResourceProperties.U_PrpConValueTo = routingOperationResourceProperties.U_PrpConValueTo.Value;
                if (routingOperationResourceProperties.U_UnitOfMeasure != null) udo.RoutingOperationResourceProperties.U_UnitOfMeasure = routingOperationResourceProperties.U_UnitOfMeasure;
                if (routingOperationResourceProperties.U_WordCode != null) udo.RoutingOperationResourceProperties.U_WordCode = routingOperationResourceProperties.U_WordCode;
                if (routingOperationResourceProperties.U_Remarks != null) udo.RoutingOperationResourceProperties.U_Remarks = routingOperationResourceProperties.U_Remarks;

                // User-defined fields go to the collection's current line, which is the row just
                // filled.
                UDFsToUdo(udo.RoutingOperationResourceProperties, routingOperationResourceProperties, true);
            }
                );

            // The passed-in child is returned after being changed in place.
            return udoChild;
        }
    }
}
