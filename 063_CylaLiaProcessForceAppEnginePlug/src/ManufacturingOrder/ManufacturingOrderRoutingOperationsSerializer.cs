/*
 * Converts one routing-operation row of a manufacturing order into a model object, with its nested
 * lines gathered from the order's other child tables. ToModel reaches the parent order through the
 * row's Parent and copies the row's own fields, casting coded fields to the model's enum types. It
 * then searches the parent's tables for input/output lines, operation properties, relations and
 * resources that belong to this operation. A row belongs when its key fields match and IsRowFilled
 * is true. Input/output lines and resources each get a further level of property rows, found the
 * same way. UDFsToModel is called once for every object built, at each level.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrder
{

    public partial class ManufacturingOrderRoutingOperationsSerializer : ProcessForceUdoChildBeanSerializer<ManufacturingOrderRoutingOperations, IManufacturingOrderRoutingOperations>
    {
        /// <summary>
        /// Builds the whole tree for one operation in a single pass: first the scalar fields, then
        /// four child lists in a fixed order (input/output, properties, relations, resources). Each
        /// list is filled by filtering a sibling table of the parent order, so the result depends
        /// on the parent being loaded with those tables. Nothing is written back to the source
        /// rows; the method only reads them and creates new model objects.
        /// </summary>
        public override ManufacturingOrderRoutingOperations ToModel(IManufacturingOrderRoutingOperations udoChild)
        {
            // The parent order, not the operation row, holds every related table used below. Each
            // later Where call reads from this udo variable, so any change to how the parent is
            // reached affects all four child lists at once.
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IManufacturingOrder;

            // Plain fields are copied one to one. The enum fields are explicit casts from the
            // source's values to nullable model enums. A cast between enum types keeps the numeric
            // value and does not check that the target defines it, so an undefined code passes
            // through unchanged.
            var model = new ManufacturingOrderRoutingOperations
            {
                U_MorCode = udoChild.U_MorCode,
                U_RevCode = udoChild.U_RevCode,
                U_RtgCode = udoChild.U_RtgCode,
                U_RtgOprCode = udoChild.U_RtgOprCode,
                U_OprCode = udoChild.U_OprCode,
                U_OprSequence = udoChild.U_OprSequence,
                U_OprOverlayId = udoChild.U_OprOverlayId,
                U_OprOverlayCode = udoChild.U_OprOverlayCode,
                U_OprOverlayQty = udoChild.U_OprOverlayQty,
                U_Status = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.PFOperationStatus?)(udoChild.U_Status),
                U_BaseLine = udoChild.U_BaseLine,
                U_Remarks = udoChild.U_Remarks,
                U_Origin = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ItemOriginType?)(udoChild.U_Origin),
                U_TestProtocolNo = udoChild.U_TestProtocolNo,
                U_QCActive = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_QCActive),
                U_Rounding = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Rounding),
                U_ForceExecOrder = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_ForceExecOrder),
                U_QCTestDocEntry = udoChild.U_QCTestDocEntry,
                U_OperStartTime = udoChild.U_OperStartTime,
                U_OperStartDate = udoChild.U_OperStartDate,
                U_OperEndTime = udoChild.U_OperEndTime,
                U_OperEndDate = udoChild.U_OperEndDate,
                U_TotalSeconds = udoChild.U_TotalSeconds,
                U_Result = udoChild.U_Result,
                U_BaseMorCode = udoChild.U_BaseMorCode,
                U_BaseRevCode = udoChild.U_BaseRevCode,
                U_BaseRtgCode = udoChild.U_BaseRtgCode,
                U_BaseRtgOprCode = udoChild.U_BaseRtgOprCode,
                U_IgnoreYield = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_IgnoreYield),
                U_HasRelations = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_HasRelations),
                U_RelationType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.OperationRelationType?)(udoChild.U_RelationType),
                U_LineNum = udoChild.U_LineNum
            };

            // Runs after the named fields are assigned, with the source row and the new model. The
            // same call is repeated for every nested object further down, so all levels are
            // handled alike.
            UDFsToModel(udoChild, model);

            // The list is created before filtering, so an operation with no matching input/output
            // rows ends up with an empty list rather than null.
            model.RoutingOperationInputOutput = new System.Collections.Generic.List<ManufacturingOrderRoutingOperationInputOutput>();

            // An input/output row belongs to this operation only when U_RtgCode, U_RtgOprCode and
            // U_OprCode all equal the operation's values. Example: an operation with RtgCode R1,
            // RtgOprCode 10, OprCode CUT takes an R1/10/CUT row but skips an R1/20/CUT row, which
            // belongs to another step. Rows where IsRowFilled is false are skipped too. ToList is
            // needed because ForEach is a List method. The model list keeps the source table's
            // order.
            udo.RoutingOperationInputOutput.Where(udoRoutingOperationInputOutput => udoChild.U_RtgCode == udoRoutingOperationInputOutput.U_RtgCode && udoChild.U_RtgOprCode == udoRoutingOperationInputOutput.U_RtgOprCode && udoChild.U_OprCode == udoRoutingOperationInputOutput.U_OprCode && (udoRoutingOperationInputOutput as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoRoutingOperationInputOutput =>
            {
                // The new object is added to the list first and filled in afterwards. This works
                // because the list holds a reference to it, so later assignments show in the list
                // entry.
                var routingOperationInputOutput = new ManufacturingOrderRoutingOperationInputOutput();
                model.RoutingOperationInputOutput.Add(routingOperationInputOutput);
                routingOperationInputOutput.U_IOOprCode = udoRoutingOperationInputOutput.U_IOOprCode;
                routingOperationInputOutput.U_ItemCode = udoRoutingOperationInputOutput.U_ItemCode;
                routingOperationInputOutput.U_MorCode = udoRoutingOperationInputOutput.U_MorCode;
                routingOperationInputOutput.U_RevCode = udoRoutingOperationInputOutput.U_RevCode;
                // Direction and item type are cast the same way as the operation's enums: a null
                // source stays null and the numeric value is carried over.
                routingOperationInputOutput.U_Direction = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ItemDirection?)(udoRoutingOperationInputOutput.U_Direction);
                routingOperationInputOutput.U_ItemType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ManufacturingComponentType?)(udoRoutingOperationInputOutput.U_ItemType);
                routingOperationInputOutput.U_BaseLine = udoRoutingOperationInputOutput.U_BaseLine;
                routingOperationInputOutput.U_InTimeCalc = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRoutingOperationInputOutput.U_InTimeCalc);
                routingOperationInputOutput.U_Quantity = udoRoutingOperationInputOutput.U_Quantity;
                routingOperationInputOutput.U_Ratio = udoRoutingOperationInputOutput.U_Ratio;
                routingOperationInputOutput.U_LineNum = udoRoutingOperationInputOutput.U_LineNum;

                // Runs after the named input/output fields are set and before this line's property
                // rows are gathered.
                UDFsToModel(udoRoutingOperationInputOutput, routingOperationInputOutput);

                // Created for every input/output line, so a line with no properties still carries
                // an empty list.
                routingOperationInputOutput.RoutingOperationInputOutputProperties = new System.Collections.Generic.List<ManufacturingOrderRoutingOperationInputOutputProperties>();

                // Property rows match four keys taken from the input/output row: its three routing
                // codes plus U_IOOprCode. With U_IOOprCode included, two input/output lines under
                // the same operation each get only their own properties. The three codes already
                // equal the operation's values, because this row passed the outer filter.
                udo.RoutingOperationInputOutputProperties.Where(udoRoutingOperationInputOutputProperties => udoRoutingOperationInputOutput.U_RtgCode == udoRoutingOperationInputOutputProperties.U_RtgCode && udoRoutingOperationInputOutput.U_RtgOprCode == udoRoutingOperationInputOutputProperties.U_RtgOprCode && udoRoutingOperationInputOutput.U_OprCode == udoRoutingOperationInputOutputProperties.U_OprCode && udoRoutingOperationInputOutput.U_IOOprCode == udoRoutingOperationInputOutputProperties.U_IOOprCode && (udoRoutingOperationInputOutputProperties as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoRoutingOperationInputOutputProperties =>
                {
                    // Each matching property row becomes one model object. Only the listed fields
                    // are copied; the keys that matched it (routing and operation codes) are not
                    // stored on the model.
                    var i = new ManufacturingOrderRoutingOperationInputOutputProperties();
                    routingOperationInputOutput.RoutingOperationInputOutputProperties.Add(i);
                    i.U_PrpCode = udoRoutingOperationInputOutputProperties.U_PrpCode;
                    i.U_MorCode = udoRoutingOperationInputOutputProperties.U_MorCode;
                    i.U_RevCode = udoRoutingOperationInputOutputProperties.U_RevCode;
                    // The condition type is cast to the model's nullable ConditionType. The value
                    // and value-to fields next to it are copied as they are, with no check against
                    // that type.
                    i.U_PrpConType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoRoutingOperationInputOutputProperties.U_PrpConType);
                    i.U_PrpConValue = udoRoutingOperationInputOutputProperties.U_PrpConValue;
                    i.U_PrpConValueTo = udoRoutingOperationInputOutputProperties.U_PrpConValueTo;
                    i.U_UnitOfMeasure = udoRoutingOperationInputOutputProperties.U_UnitOfMeasure;
                    i.U_WordCode = udoRoutingOperationInputOutputProperties.U_WordCode;
                    i.U_Remarks = udoRoutingOperationInputOutputProperties.U_Remarks;
                    i.U_LineNum = udoRoutingOperationInputOutputProperties.U_LineNum;

                    // Runs after the property's named fields are set, as for every other level.
                    UDFsToModel(udoRoutingOperationInputOutputProperties, i);

                });
            });

            // Operation-level properties come from a separate table. They are matched on the same
            // three codes as the input/output lines, with no fourth key, so every filled row for
            // this operation lands here.
            model.RoutingOperationProperties = new System.Collections.Generic.List<ManufacturingOrderRoutingOperationProperties>();

            // The same filter shape as the input/output lookup. Rows are added in table order, and
            // empty rows are left out by IsRowFilled.
            udo.RoutingOperationProperties.Where(udoRoutingOperationProperties => udoChild.U_RtgCode == udoRoutingOperationProperties.U_RtgCode && udoChild.U_RtgOprCode == udoRoutingOperationProperties.U_RtgOprCode && udoChild.U_OprCode == udoRoutingOperationProperties.U_OprCode && (udoRoutingOperationProperties as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoRoutingOperationProperties =>
            {
                var i = new ManufacturingOrderRoutingOperationProperties();
                model.RoutingOperationProperties.Add(i);
                i.U_PrpCode = udoRoutingOperationProperties.U_PrpCode;
                i.U_MorCode = udoRoutingOperationProperties.U_MorCode;
                i.U_RevCode = udoRoutingOperationProperties.U_RevCode;
                i.U_PrpConType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoRoutingOperationProperties.U_PrpConType);
                i.U_PrpConValue = udoRoutingOperationProperties.U_PrpConValue;
                i.U_PrpConValueTo = udoRoutingOperationProperties.U_PrpConValueTo;
                i.U_UnitOfMeasure = udoRoutingOperationProperties.U_UnitOfMeasure;
                i.U_WordCode = udoRoutingOperationProperties.U_WordCode;
                i.U_Remarks = udoRoutingOperationProperties.U_Remarks;
                i.U_LineNum = udoRoutingOperationProperties.U_LineNum;

                UDFsToModel(udoRoutingOperationProperties, i);

            });

            // Empty by default, so an operation with no relation rows gets an empty list rather
            // than null.
            model.RoutingOperationRelations = new System.Collections.Generic.List<ManufacturingOrderRoutingOperationRelations>();

            // Relations are linked by line number, not by routing codes. A relation row joins this
            // operation when its U_BaseLine equals the operation's U_LineNum. Example: the
            // operation with U_LineNum 3 collects every filled relation row whose U_BaseLine is 3.
            // A change to how operations are numbered would detach their relations.
            udo.RoutingOperationRelations.Where(udoRoutingOperationRelations => udoChild.U_LineNum == udoRoutingOperationRelations.U_BaseLine && (udoRoutingOperationRelations as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoRoutingOperationRelations =>
            {
                // Only the related operation's line (U_POprLine) and the relation's own line
                // number are copied. U_BaseLine, which did the matching, is not carried into the
                // model.
                var i = new ManufacturingOrderRoutingOperationRelations();
                model.RoutingOperationRelations.Add(i);
                i.U_POprLine = udoRoutingOperationRelations.U_POprLine;
                i.U_LineNum = udoRoutingOperationRelations.U_LineNum;

                UDFsToModel(udoRoutingOperationRelations, i);

            });

            // Created before filtering, so an operation with no resources gets an empty list.
            model.RoutingOperationResources = new System.Collections.Generic.List<ManufacturingOrderRoutingOperationResources>();

            // Resources match this operation on U_RtgCode, U_RtgOprCode and U_OprCode, the same
            // keys as the input/output lines. Several resources can match one operation; their
            // U_RtgOprRscCode values tell them apart for the property lookup below.
            udo.RoutingOperationResources.Where(udoRoutingOperationResources => udoChild.U_RtgCode == udoRoutingOperationResources.U_RtgCode && udoChild.U_RtgOprCode == udoRoutingOperationResources.U_RtgOprCode && udoChild.U_OprCode == udoRoutingOperationResources.U_OprCode && (udoRoutingOperationResources as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoRoutingOperationResources =>
            {
                var routingOperationResources = new ManufacturingOrderRoutingOperationResources();
                model.RoutingOperationResources.Add(routingOperationResources);
                // U_RtgOprRscCode is kept on the model, and the same value on the source row is
                // the key that selects this resource's property rows further down.
                routingOperationResources.U_RscCode = udoRoutingOperationResources.U_RscCode;
                routingOperationResources.U_RtgOprRscCode = udoRoutingOperationResources.U_RtgOprRscCode;
                routingOperationResources.U_MorCode = udoRoutingOperationResources.U_MorCode;
                routingOperationResources.U_RevCode = udoRoutingOperationResources.U_RevCode;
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
                // Unlike most enum fields here, the resource type is cast to a non-nullable type.
                // The cast therefore produces a definite value rather than a nullable one.
                routingOperationResources.U_RscType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ResourceType)(udoRoutingOperationResources.U_RscType);
                routingOperationResources.U_MachineCode = udoRoutingOperationResources.U_MachineCode;
                routingOperationResources.U_MachineLineNum = udoRoutingOperationResources.U_MachineLineNum;
                // The four rate fields use the same nullable RateType cast, one each for run,
                // stock, setup and queue. Each is copied next to its own time and cost fields.
                routingOperationResources.U_RunRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoRoutingOperationResources.U_RunRate);
                routingOperationResources.U_StockRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoRoutingOperationResources.U_StockRate);
                routingOperationResources.U_SetupRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoRoutingOperationResources.U_SetupRate);
                routingOperationResources.U_QueueRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoRoutingOperationResources.U_QueueRate);
                routingOperationResources.U_Remarks = udoRoutingOperationResources.U_Remarks;
                routingOperationResources.U_HasCycles = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRoutingOperationResources.U_HasCycles);
                routingOperationResources.U_CycleCap = udoRoutingOperationResources.U_CycleCap;
                routingOperationResources.U_NrOfResources = udoRoutingOperationResources.U_NrOfResources;
                routingOperationResources.U_TotalSeconds = udoRoutingOperationResources.U_TotalSeconds;
                routingOperationResources.U_RunTotal = udoRoutingOperationResources.U_RunTotal;
                routingOperationResources.U_SetupTotal = udoRoutingOperationResources.U_SetupTotal;
                routingOperationResources.U_QueueTotal = udoRoutingOperationResources.U_QueueTotal;
                routingOperationResources.U_StockTotal = udoRoutingOperationResources.U_StockTotal;
                // Start and end dates and times are copied as separate date and time fields for
                // each phase (run, setup, queue, stock). No combining or checking is done here.
                routingOperationResources.U_RunStartDate = udoRoutingOperationResources.U_RunStartDate;
                routingOperationResources.U_RunStartTime = udoRoutingOperationResources.U_RunStartTime;
                routingOperationResources.U_SetupStartDate = udoRoutingOperationResources.U_SetupStartDate;
                routingOperationResources.U_SetupStartTime = udoRoutingOperationResources.U_SetupStartTime;
                routingOperationResources.U_QueueStartDate = udoRoutingOperationResources.U_QueueStartDate;
                routingOperationResources.U_QueueStartTime = udoRoutingOperationResources.U_QueueStartTime;
                routingOperationResources.U_StockStartDate = udoRoutingOperationResources.U_StockStartDate;
                routingOperationResources.U_StockStartTime = udoRoutingOperationResources.U_StockStartTime;
                routingOperationResources.U_RunEndDate = udoRoutingOperationResources.U_RunEndDate;
                routingOperationResources.U_RunEndTime = udoRoutingOperationResources.U_RunEndTime;
                routingOperationResources.U_SetupEndDate = udoRoutingOperationResources.U_SetupEndDate;
                routingOperationResources.U_SetupEndTime = udoRoutingOperationResources.U_SetupEndTime;
                routingOperationResources.U_QueueEndDate = udoRoutingOperationResources.U_QueueEndDate;
                routingOperationResources.U_QueueEndTime = udoRoutingOperationResources.U_QueueEndTime;
                routingOperationResources.U_StockEndDate = udoRoutingOperationResources.U_StockEndDate;
                routingOperationResources.U_StockEndTime = udoRoutingOperationResources.U_StockEndTime;
                // Issue type is a nullable cast like the others. The quantities next to it are
                // copied unchanged.
                routingOperationResources.U_IssueType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.IssueType?)(udoRoutingOperationResources.U_IssueType);
                routingOperationResources.U_Qty = udoRoutingOperationResources.U_Qty;
                routingOperationResources.U_PlannedQty = udoRoutingOperationResources.U_PlannedQty;
                routingOperationResources.U_BaseRscLine = udoRoutingOperationResources.U_BaseRscLine;
                // U_Active is cast to a non-nullable YesNoType, the second non-nullable cast in
                // this block along with U_RscType. U_Freeze below stays nullable.
                routingOperationResources.U_Active = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udoRoutingOperationResources.U_Active);
                routingOperationResources.U_Project = udoRoutingOperationResources.U_Project;
                // The five U_OcrCode fields are copied as they are, with no lookup or validation.
                routingOperationResources.U_OcrCode = udoRoutingOperationResources.U_OcrCode;
                routingOperationResources.U_OcrCode2 = udoRoutingOperationResources.U_OcrCode2;
                routingOperationResources.U_OcrCode3 = udoRoutingOperationResources.U_OcrCode3;
                routingOperationResources.U_OcrCode4 = udoRoutingOperationResources.U_OcrCode4;
                routingOperationResources.U_OcrCode5 = udoRoutingOperationResources.U_OcrCode5;
                routingOperationResources.U_Freeze = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRoutingOperationResources.U_Freeze);
                routingOperationResources.U_ActRun = udoRoutingOperationResources.U_ActRun;
                routingOperationResources.U_ActSetup = udoRoutingOperationResources.U_ActSetup;
                routingOperationResources.U_ActQueue = udoRoutingOperationResources.U_ActQueue;
                routingOperationResources.U_ActStock = udoRoutingOperationResources.U_ActStock;
                routingOperationResources.U_ActCost = udoRoutingOperationResources.U_ActCost;
                routingOperationResources.U_LineNum = udoRoutingOperationResources.U_LineNum;

                // Runs after every named resource field is set and before the resource's property
                // rows are collected.
                UDFsToModel(udoRoutingOperationResources, routingOperationResources);

                // Created for every resource, so one without properties still carries an empty
                // list.
                routingOperationResources.RoutingOperationResourceProperties = new System.Collections.Generic.List<ManufacturingOrderRoutingOperationResourceProperties>();

                // Resource properties are matched on the routing code, routing operation code and
                // operation code of the resource row, and U_RtOpRscCode is compared with the
                // resource's U_RtgOprRscCode, so each resource of the same operation receives
                // only its own property rows.
                udo.RoutingOperationResourceProperties.Where(udoRoutingOperationResourceProperties => udoRoutingOperationResources.U_RtgCode == udoRoutingOperationResourceProperties.U_RtgCode && udoRoutingOperationResources.U_RtgOprCode == udoRoutingOperationResourceProperties.U_RtgOprCode && udoRoutingOperationResources.U_OprCode == udoRoutingOperationResourceProperties.U_OprCode && udoRoutingOperationResources.U_RtgOprRscCode == udoRoutingOperationResourceProperties.U_RtOpRscCode && (udoRoutingOperationResourceProperties as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoRoutingOperationResourceProperties =>
                {
                    // One model object for each property row that passed the four-code filter and
                    // IsRowFilled, added to its resource's list in table order.
                    var i = new ManufacturingOrderRoutingOperationResourceProperties();
                    routingOperationResources.RoutingOperationResourceProperties.Add(i);
                    // Unlike the other property levels, this one copies its linking key
                    // U_RtOpRscCode onto the model. The resource's U_RtgOprRscCode was compared
                    // against this value to select the row.
                    i.U_RtOpRscCode = udoRoutingOperationResourceProperties.U_RtOpRscCode;
                    i.U_PrpCode = udoRoutingOperationResourceProperties.U_PrpCode;
                    i.U_MorCode = udoRoutingOperationResourceProperties.U_MorCode;
                    i.U_RevCode = udoRoutingOperationResourceProperties.U_RevCode;
                    i.U_PrpConType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoRoutingOperationResourceProperties.U_PrpConType);
                    i.U_PrpConValue = udoRoutingOperationResourceProperties.U_PrpConValue;
                    i.U_PrpConValueTo = udoRoutingOperationResourceProperties.U_PrpConValueTo;
                    i.U_UnitOfMeasure = udoRoutingOperationResourceProperties.U_UnitOfMeasure;
                    i.U_WordCode = udoRoutingOperationResourceProperties.U_WordCode;
                    i.U_Remarks = udoRoutingOperationResourceProperties.U_Remarks;
                    i.U_LineNum = udoRoutingOperationResourceProperties.U_LineNum;

                    // The same per-object call as at every other level, here for the deepest level
                    // of the tree.
                    UDFsToModel(udoRoutingOperationResourceProperties, i);

                });
            });

            // Returns the fully built operation. Every child list is non-null, but any of them may
            // be empty when no filled row matched its keys.
            return model;
        }
    }


}
