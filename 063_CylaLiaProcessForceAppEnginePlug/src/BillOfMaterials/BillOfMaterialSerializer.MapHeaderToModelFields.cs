/*
 * Turns the flat routing tables of a bill-of-materials document object into a nested model tree.
 * After the base mapping, each routing header row becomes a model routing. That routing then
 * collects its operations, and each operation collects its resources (with their properties), its
 * own properties, its input/output lines (with their properties) and its relations. Child rows are
 * matched to a parent by comparing key fields such as U_RtgCode, U_RtgOprCode, U_RtgOprRscCode and
 * U_IOOprCode, and only rows whose IsRowFilled check returns true are taken below the header
 * level. Every new model object is appended to its parent list first, then given its fields and
 * user-defined fields through UDFsToModel.
 */
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{

    public partial class BillOfMaterialSerializer : ProcessForceUdoBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials.BillOfMaterial, IBillOfMaterial>
    {
        /// <summary>
        /// Overrides the header mapping so the routing tree is added to the model after the shared
        /// header fields are copied. The udo child collections are read in place and never changed.
        /// </summary>
        protected override void MapHeaderToModelFields(IBillOfMaterial udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials.BillOfMaterial model)
        {
            // The base mapping runs first, so the routing lists are built on top of whatever
            // header state it has already set on the model.
            base.MapHeaderToModelFields(udo, model);
            // Routing header rows are taken in source order without an IsRowFilled check, unlike
            // every lower level. model.Routings must already be a non-null list, because this
            // method only appends to it and never creates it, so any routings already in it are
            // kept.
            udo.RoutingHeader.ForEach(udoRoutings =>
                                       {
                                           CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials.BillOfMaterialRouting Routings = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials.BillOfMaterialRouting();
                                           // The routing is appended before its fields are filled.
                                           // This has the same effect as appending afterwards,
                                           // because the list holds the reference and later
                                           // assignments show through it.
                                           model.Routings.Add(Routings);
                                           Routings.U_RtgCode = udoRoutings.U_RtgCode;
                                           Routings.U_IsDefault = udoRoutings.U_IsDefault;
                                           Routings.U_IsRollUpDefault = udoRoutings.U_IsRollUpDefault;
                                           Routings.U_Remarks = udoRoutings.U_Remarks;
                                           Routings.U_NextRtgOprCode = udoRoutings.U_NextRtgOprCode;
                                           Routings.U_TechInstructions = udoRoutings.U_TechInstructions;
                                           Routings.U_ValidF = udoRoutings.U_ValidF;
                                           Routings.U_ValidT = udoRoutings.U_ValidT;
                                           Routings.U_LineNum = udoRoutings.U_LineNum;
                                           // Copies user-defined fields from the header row onto
                                           // the model routing. It runs after the fixed fields, so
                                           // it sees a routing whose standard values are already
                                           // set.
                                           UDFsToModel(udoRoutings, Routings);
                                           // A fresh list is made for each routing, so every
                                           // routing owns its own operations and never shares a
                                           // list with another routing.
                                           Routings.RoutingOperations = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials.BillOfMaterialRoutingOperations>();
                                           // Operations belong to this routing when their
                                           // U_RtgCode equals the header's. For example, with
                                           // headers R1 and R2, an operation row with U_RtgCode R2
                                           // is skipped while R1 is processed and taken when R2 is
                                           // processed. ToList makes a snapshot of the filtered
                                           // rows so that ForEach can walk them in their original
                                           // order. Each routing scans the whole operation table,
                                           // so 3 routings over 20 operation rows cost 60
                                           // comparisons.
                                           udo.RoutingOperations.Where(udoRoutingOperations => udoRoutings.U_RtgCode == udoRoutingOperations.U_RtgCode && (udoRoutingOperations as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoRoutingOperations =>
                                           {
                                               CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials.BillOfMaterialRoutingOperations RoutingOperations = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials.BillOfMaterialRoutingOperations();
                                               // Appended first, as with the routing, so the
                                               // operation keeps the same position in the list as
                                               // its row had among the matching source rows.
                                               Routings.RoutingOperations.Add(RoutingOperations);
                                               RoutingOperations.U_OprCode = udoRoutingOperations.U_OprCode;
                                               RoutingOperations.U_OprSequence = udoRoutingOperations.U_OprSequence;
                                               RoutingOperations.U_OprOverlayCode = udoRoutingOperations.U_OprOverlayCode;
                                               RoutingOperations.U_OprOverlayId = udoRoutingOperations.U_OprOverlayId;
                                               RoutingOperations.U_RtgOprCode = udoRoutingOperations.U_RtgOprCode;
                                               RoutingOperations.U_OprOverlayQty = udoRoutingOperations.U_OprOverlayQty;
                                               RoutingOperations.U_Remarks = udoRoutingOperations.U_Remarks;
                                               // Each flag like this one is converted to the model
                                               // enum by an explicit cast. A numeric or enum cast
                                               // in C# does no range check, so a source value with
                                               // no named member still comes through as that raw
                                               // value.
                                               RoutingOperations.U_IgnoreYield = (Enums.YesNoType)udoRoutingOperations.U_IgnoreYield;
                                               RoutingOperations.U_HasRelations = (Enums.YesNoType)udoRoutingOperations.U_HasRelations;
                                               RoutingOperations.U_TestProtocolNo = udoRoutingOperations.U_TestProtocolNo;
                                               RoutingOperations.U_QCActive = (Enums.YesNoType)udoRoutingOperations.U_QCActive;
                                               RoutingOperations.U_Rounding = (Enums.YesNoType)udoRoutingOperations.U_Rounding;
                                               RoutingOperations.U_ForceExecOrder = (Enums.YesNoType)udoRoutingOperations.U_ForceExecOrder;
                                               // The relation type uses its own enum,
                                               // OperationRelationType, but it is cast the same way
                                               // as the yes/no flags.
                                               RoutingOperations.U_RelationType = (Enums.OperationRelationType)udoRoutingOperations.U_RelationType;
                                               RoutingOperations.U_PhantomBOMCode = udoRoutingOperations.U_PhantomBOMCode;
                                               RoutingOperations.U_BindPhantom = (Enums.YesNoType)udoRoutingOperations.U_BindPhantom;
                                               // U_LineNum is copied here and is also the key used
                                               // further down to pick this operation's relation
                                               // rows.
                                               RoutingOperations.U_LineNum = udoRoutingOperations.U_LineNum;

                                               // User-defined fields of the operation row are
                                               // copied before any of its child lists are built.
                                               UDFsToModel(udoRoutingOperations, RoutingOperations);

                                               // The resource list is created fresh on each new
                                               // operation before it is filled, so an operation
                                               // with no matching resources ends up with an empty
                                               // list rather than null.
                                               RoutingOperations.RoutingOperationResources = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials.BillOfMaterialRoutingOperationResources>();
                                               // A resource matches an operation only when both
                                               // U_RtgCode and U_RtgOprCode are equal. For example,
                                               // operation (R1, 10) takes resource rows (R1, 10),
                                               // but not (R1, 20) or (R2, 10). Both keys are needed
                                               // because the same U_RtgOprCode can appear in
                                               // different routings.
                                               udo.RoutingOperationResources.Where(udoRoutingOperationResources => udoRoutingOperations.U_RtgCode == udoRoutingOperationResources.U_RtgCode && udoRoutingOperations.U_RtgOprCode == udoRoutingOperationResources.U_RtgOprCode && (udoRoutingOperationResources as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoRoutingOperationResources =>
                                               {
                                                   CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials.BillOfMaterialRoutingOperationResources RoutingOperationResources = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials.BillOfMaterialRoutingOperationResources();
                                                   // The resource is appended to the current
                                                   // operation's list, which was created just above,
                                                   // before its fields are set.
                                                   RoutingOperations.RoutingOperationResources.Add(RoutingOperationResources);
                                                   RoutingOperationResources.U_OprCode = udoRoutingOperationResources.U_OprCode;
                                                   RoutingOperationResources.U_RtgOprRscCode = udoRoutingOperationResources.U_RtgOprRscCode;
                                                   RoutingOperationResources.U_RscCode = udoRoutingOperationResources.U_RscCode;
                                                   RoutingOperationResources.U_BomCode = udoRoutingOperationResources.U_BomCode;
                                                   RoutingOperationResources.U_RevCode = udoRoutingOperationResources.U_RevCode;
                                                   RoutingOperationResources.U_RscType = udoRoutingOperationResources.U_RscType;
                                                   RoutingOperationResources.U_IsDefault = udoRoutingOperationResources.U_IsDefault;
                                                   RoutingOperationResources.U_MachineCode = udoRoutingOperationResources.U_MachineCode;
                                                   RoutingOperationResources.U_QueueTime = udoRoutingOperationResources.U_QueueTime;
                                                   RoutingOperationResources.U_SetupTime = udoRoutingOperationResources.U_SetupTime;
                                                   RoutingOperationResources.U_RunTime = udoRoutingOperationResources.U_RunTime;
                                                   RoutingOperationResources.U_StockTime = udoRoutingOperationResources.U_StockTime;
                                                   // All four rate fields (run, stock, setup, queue)
                                                   // are converted to RateType by explicit casts in the
                                                   // same unchecked way.
                                                   RoutingOperationResources.U_RunRate = (Enums.RateType)udoRoutingOperationResources.U_RunRate;
                                                   RoutingOperationResources.U_StockRate = (Enums.RateType)udoRoutingOperationResources.U_StockRate;
                                                   RoutingOperationResources.U_SetupRate = (Enums.RateType)udoRoutingOperationResources.U_SetupRate;
                                                   RoutingOperationResources.U_QueueRate = (Enums.RateType)udoRoutingOperationResources.U_QueueRate;
                                                   RoutingOperationResources.U_Remarks = udoRoutingOperationResources.U_Remarks;
                                                   RoutingOperationResources.U_HasCycles = (Enums.YesNoType)udoRoutingOperationResources.U_HasCycles;
                                                   RoutingOperationResources.U_CycleCap = udoRoutingOperationResources.U_CycleCap;
                                                   RoutingOperationResources.U_NrOfResources = udoRoutingOperationResources.U_NrOfResources;
                                                   // IssueType is converted by a cast just like the
                                                   // other enum fields. The time, total and code fields
                                                   // around it are copied unchanged.
                                                   RoutingOperationResources.U_IssueType = (Enums.IssueType)udoRoutingOperationResources.U_IssueType;
                                                   RoutingOperationResources.U_Project = udoRoutingOperationResources.U_Project;
                                                   RoutingOperationResources.U_OcrCode = udoRoutingOperationResources.U_OcrCode;
                                                   RoutingOperationResources.U_OcrCode2 = udoRoutingOperationResources.U_OcrCode2;
                                                   RoutingOperationResources.U_OcrCode3 = udoRoutingOperationResources.U_OcrCode3;
                                                   RoutingOperationResources.U_OcrCode4 = udoRoutingOperationResources.U_OcrCode4;
                                                   RoutingOperationResources.U_OcrCode5 = udoRoutingOperationResources.U_OcrCode5;
                                                   RoutingOperationResources.U_QueueTotal = udoRoutingOperationResources.U_QueueTotal;
                                                   RoutingOperationResources.U_SetupTotal = udoRoutingOperationResources.U_SetupTotal;
                                                   RoutingOperationResources.U_RunTotal = udoRoutingOperationResources.U_RunTotal;
                                                   RoutingOperationResources.U_StockTotal = udoRoutingOperationResources.U_StockTotal;
                                                   RoutingOperationResources.U_LineNum = udoRoutingOperationResources.U_LineNum;

                                                   // User-defined fields are copied before the property
                                                   // list is built, so the resource is fully filled
                                                   // before its children are attached.
                                                   UDFsToModel(udoRoutingOperationResources, RoutingOperationResources);


                                                   // A fresh, possibly empty, property list is created
                                                   // on each resource.
                                                   RoutingOperationResources.RoutingsOperationResourceProperties = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials.BillOfMaterialRoutingOperationResourceProperties>();
                                                   // Resource properties need three keys to match:
                                                   // routing, routing operation and resource code. The
                                                   // resource's U_RtgOprRscCode is compared with the
                                                   // property's U_RtOpRscCode, since the two tables
                                                   // name the field differently. For example, resource
                                                   // (R1, 10, RS1) takes property rows (R1, 10, RS1)
                                                   // but not (R1, 10, RS2).
                                                   udo.RoutingsOperationResourceProperties.Where(udoRoutingsOperationResourceProperties => udoRoutingOperationResources.U_RtgCode == udoRoutingsOperationResourceProperties.U_RtgCode && udoRoutingOperationResources.U_RtgOprCode == udoRoutingsOperationResourceProperties.U_RtgOprCode && udoRoutingOperationResources.U_RtgOprRscCode == udoRoutingsOperationResourceProperties.U_RtOpRscCode && (udoRoutingsOperationResourceProperties as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoRoutingsOperationResourceProperties =>
                                                   {
                                                       CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials.BillOfMaterialRoutingOperationResourceProperties RoutingsOperationResourceProperties = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials.BillOfMaterialRoutingOperationResourceProperties();
                                                       // Each property is added to the resource currently
                                                       // being built in the enclosing loop, not to the
                                                       // operation.
                                                       RoutingOperationResources.RoutingsOperationResourceProperties.Add(RoutingsOperationResourceProperties);
                                                       RoutingsOperationResourceProperties.U_PrpCode = udoRoutingsOperationResourceProperties.U_PrpCode;
                                                       RoutingsOperationResourceProperties.U_OprCode = udoRoutingsOperationResourceProperties.U_OprCode;
                                                       // The condition type is cast to ConditionType. The
                                                       // value, value-to and unit fields next to it are
                                                       // copied as they are.
                                                       RoutingsOperationResourceProperties.U_PrpConType = (Enums.ConditionType)udoRoutingsOperationResourceProperties.U_PrpConType;
                                                       RoutingsOperationResourceProperties.U_PrpConValue = udoRoutingsOperationResourceProperties.U_PrpConValue;
                                                       RoutingsOperationResourceProperties.U_PrpConValueTo = udoRoutingsOperationResourceProperties.U_PrpConValueTo;
                                                       RoutingsOperationResourceProperties.U_UnitOfMeasure = udoRoutingsOperationResourceProperties.U_UnitOfMeasure;
                                                       RoutingsOperationResourceProperties.U_WordCode = udoRoutingsOperationResourceProperties.U_WordCode;
                                                       RoutingsOperationResourceProperties.U_Remarks = udoRoutingsOperationResourceProperties.U_Remarks;
                                                       RoutingsOperationResourceProperties.U_LineNum = udoRoutingsOperationResourceProperties.U_LineNum;

                                                       // User-defined fields of the property row close out
                                                       // this innermost level of the resource branch.
                                                       UDFsToModel(udoRoutingsOperationResourceProperties, RoutingsOperationResourceProperties);
                                                   });
                                               });

                                               // Operation properties are handled after the
                                               // resources of the same operation are finished. They
                                               // get their own fresh list on the operation.
                                               RoutingOperations.RoutingOperationProperties = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials.BillOfMaterialRoutingOperationProperties>();
                                               // Operation properties match on U_RtgCode and
                                               // U_RtgOprCode only. Because they carry no resource
                                               // key, they belong to the operation as a whole and
                                               // not to any one resource.
                                               udo.RoutingOperationProperties.Where(udoRoutingOperationProperties => udoRoutingOperations.U_RtgCode == udoRoutingOperationProperties.U_RtgCode && udoRoutingOperations.U_RtgOprCode == udoRoutingOperationProperties.U_RtgOprCode && (udoRoutingOperationProperties as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoRoutingOperationProperties =>
                                               {
                                                   CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials.BillOfMaterialRoutingOperationProperties RoutingOperationProperties = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials.BillOfMaterialRoutingOperationProperties();
                                                   // Appended to the current operation's property list
                                                   // in source order.
                                                   RoutingOperations.RoutingOperationProperties.Add(RoutingOperationProperties);
                                                   RoutingOperationProperties.U_OprCode = udoRoutingOperationProperties.U_OprCode;
                                                   RoutingOperationProperties.U_PrpCode = udoRoutingOperationProperties.U_PrpCode;
                                                   // The same ConditionType cast as for resource
                                                   // properties. The two property shapes are mapped
                                                   // field for field in the same way.
                                                   RoutingOperationProperties.U_PrpConType = (Enums.ConditionType)udoRoutingOperationProperties.U_PrpConType;
                                                   RoutingOperationProperties.U_PrpConValue = udoRoutingOperationProperties.U_PrpConValue;
                                                   RoutingOperationProperties.U_PrpConValueTo = udoRoutingOperationProperties.U_PrpConValueTo;
                                                   RoutingOperationProperties.U_UnitOfMeasure = udoRoutingOperationProperties.U_UnitOfMeasure;
                                                   RoutingOperationProperties.U_WordCode = udoRoutingOperationProperties.U_WordCode;
                                                   RoutingOperationProperties.U_Remarks = udoRoutingOperationProperties.U_Remarks;
                                                   RoutingOperationProperties.U_LineNum = udoRoutingOperationProperties.U_LineNum;

                                                   // User-defined fields are copied last for each
                                                   // operation property.
                                                   UDFsToModel(udoRoutingOperationProperties, RoutingOperationProperties);

                                               });


                                               // Input/output lines are the third child list filled
                                               // for each operation, after resources and operation
                                               // properties.
                                               RoutingOperations.RoutingsOperationInputOutput = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials.BillOfMaterialRoutingOperationInputOutput>();
                                               // Input/output rows need U_RtgCode, U_RtgOprCode and
                                               // also U_OprCode to match the operation. For
                                               // example, operation (R1, 10, OP-A) does not take a
                                               // row (R1, 10, OP-B), even though its routing and
                                               // routing-operation codes agree.
                                               udo.RoutingsOperationInputOutput.Where(udoRoutingsOperationInputOutput => udoRoutingOperations.U_RtgCode == udoRoutingsOperationInputOutput.U_RtgCode && udoRoutingOperations.U_RtgOprCode == udoRoutingsOperationInputOutput.U_RtgOprCode && udoRoutingOperations.U_OprCode == udoRoutingsOperationInputOutput.U_OprCode && (udoRoutingsOperationInputOutput as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoRoutingsOperationInputOutput =>
                                               {
                                                   CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials.BillOfMaterialRoutingOperationInputOutput RoutingsOperationInputOutput = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials.BillOfMaterialRoutingOperationInputOutput();
                                                   // Each input/output line is appended to the current
                                                   // operation before its fields and nested properties
                                                   // are filled.
                                                   RoutingOperations.RoutingsOperationInputOutput.Add(RoutingsOperationInputOutput);
                                                   RoutingsOperationInputOutput.U_IOOprCode = udoRoutingsOperationInputOutput.U_IOOprCode;
                                                   RoutingsOperationInputOutput.U_ItemCode = udoRoutingsOperationInputOutput.U_ItemCode;
                                                   // The item type is cast to
                                                   // ManufacturingComponentType and the direction,
                                                   // below, to ItemDirection. Neither cast checks its
                                                   // range.
                                                   RoutingsOperationInputOutput.U_ItemType = (Enums.ManufacturingComponentType)udoRoutingsOperationInputOutput.U_ItemType;
                                                   RoutingsOperationInputOutput.U_BaseLine = udoRoutingsOperationInputOutput.U_BaseLine;
                                                   RoutingsOperationInputOutput.U_Direction = (Enums.ItemDirection)udoRoutingsOperationInputOutput.U_Direction;
                                                   RoutingsOperationInputOutput.U_InTimeCalc = (Enums.YesNoType)udoRoutingsOperationInputOutput.U_InTimeCalc;
                                                   // Quantity and ratio are copied unchanged. No value
                                                   // is worked out from them here.
                                                   RoutingsOperationInputOutput.U_Quantity = udoRoutingsOperationInputOutput.U_Quantity;
                                                   RoutingsOperationInputOutput.U_Ratio = udoRoutingsOperationInputOutput.U_Ratio;
                                                   RoutingsOperationInputOutput.U_LineNum = udoRoutingsOperationInputOutput.U_LineNum;

                                                   // User-defined fields of the input/output row are
                                                   // copied before its property list is built.
                                                   UDFsToModel(udoRoutingsOperationInputOutput, RoutingsOperationInputOutput);


                                                   // Each input/output line gets its own fresh property
                                                   // list.
                                                   RoutingsOperationInputOutput.RoutingsOperationInputOutputProperties = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials.BillOfMaterialRoutingOperationInputOutputProperties>();
                                                   // Properties of an input/output line match on
                                                   // U_RtgCode, U_RtgOprCode and U_IOOprCode. U_OprCode
                                                   // is not compared at this level, so only the
                                                   // input/output code tells lines of the same routing
                                                   // operation apart.
                                                   udo.RoutingsOperationInputOutputProperties.Where(udoRoutingsOperationInputOutputProperties => udoRoutingsOperationInputOutput.U_RtgCode == udoRoutingsOperationInputOutputProperties.U_RtgCode && udoRoutingsOperationInputOutput.U_RtgOprCode == udoRoutingsOperationInputOutputProperties.U_RtgOprCode && udoRoutingsOperationInputOutput.U_IOOprCode == udoRoutingsOperationInputOutputProperties.U_IOOprCode && (udoRoutingsOperationInputOutputProperties as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoRoutingsOperationInputOutputProperties =>
                                                   {
                                                       CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials.BillOfMaterialRoutingOperationInputOutputProperties RoutingsOperationInputOutputProperties = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials.BillOfMaterialRoutingOperationInputOutputProperties();
                                                       // Added to the input/output line being built in the
                                                       // enclosing loop, not to the operation.
                                                       RoutingsOperationInputOutput.RoutingsOperationInputOutputProperties.Add(RoutingsOperationInputOutputProperties);
                                                       RoutingsOperationInputOutputProperties.U_PrpCode = udoRoutingsOperationInputOutputProperties.U_PrpCode;
                                                       RoutingsOperationInputOutputProperties.U_OprCode = udoRoutingsOperationInputOutputProperties.U_OprCode;
                                                       // The same ConditionType cast and field set as the
                                                       // other two kinds of property.
                                                       RoutingsOperationInputOutputProperties.U_PrpConType = (Enums.ConditionType)udoRoutingsOperationInputOutputProperties.U_PrpConType;
                                                       RoutingsOperationInputOutputProperties.U_PrpConValue = udoRoutingsOperationInputOutputProperties.U_PrpConValue;
                                                       RoutingsOperationInputOutputProperties.U_PrpConValueTo = udoRoutingsOperationInputOutputProperties.U_PrpConValueTo;
                                                       RoutingsOperationInputOutputProperties.U_UnitOfMeasure = udoRoutingsOperationInputOutputProperties.U_UnitOfMeasure;
                                                       RoutingsOperationInputOutputProperties.U_WordCode = udoRoutingsOperationInputOutputProperties.U_WordCode;
                                                       RoutingsOperationInputOutputProperties.U_Remarks = udoRoutingsOperationInputOutputProperties.U_Remarks;
                                                       RoutingsOperationInputOutputProperties.U_LineNum = udoRoutingsOperationInputOutputProperties.U_LineNum;

                                                       // User-defined fields are copied last. This finishes
                                                       // the input/output branch of the current operation.
                                                       UDFsToModel(udoRoutingsOperationInputOutputProperties, RoutingsOperationInputOutputProperties);

                                                   });
                                               });

                                               // Relations are the last child list built for each
                                               // operation, with a fresh list on each.
                                               RoutingOperations.RoutingsOperationRelation = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials.BillOfMaterialRoutingOperationRelations>();
                                               // Relations are keyed only by the operation's
                                               // U_LineNum, compared with the relation's
                                               // U_BaseLine, and no routing code is checked. So a
                                               // relation row with U_BaseLine 3 attaches to every
                                               // operation, in any routing, whose U_LineNum is 3,
                                               // as long as the row passes IsRowFilled.
                                               udo.RoutingsOperationRelation.Where(udoRoutingsOperationRelation => udoRoutingOperations.U_LineNum == udoRoutingsOperationRelation.U_BaseLine && (udoRoutingsOperationRelation as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoRoutingsOperationRelation =>
                                               {
                                                   CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials.BillOfMaterialRoutingOperationRelations RoutingsOperationRelation = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials.BillOfMaterialRoutingOperationRelations();
                                                   // Appended to the current operation's relation list
                                                   // in source order.
                                                   RoutingOperations.RoutingsOperationRelation.Add(RoutingsOperationRelation);
                                                   // The phantom-related codes and the line number are
                                                   // copied unchanged. No enum conversion is needed at
                                                   // this level.
                                                   RoutingsOperationRelation.U_POprLine = udoRoutingsOperationRelation.U_POprLine;
                                                   RoutingsOperationRelation.U_PhantomOprCode = udoRoutingsOperationRelation.U_PhantomOprCode;
                                                   RoutingsOperationRelation.U_PhantomItemCode = udoRoutingsOperationRelation.U_PhantomItemCode;
                                                   RoutingsOperationRelation.U_LineNum = udoRoutingsOperationRelation.U_LineNum;

                                                   // User-defined fields of the relation row are the
                                                   // last thing mapped for each relation. After that,
                                                   // control returns to the next operation and then to
                                                   // the next routing header.
                                                   UDFsToModel(udoRoutingsOperationRelation, RoutingsOperationRelation);
                                               });
                                           });

                                           
                                       });
        }
    }

}
