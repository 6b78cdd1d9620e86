/*
 * Builds the model for one routing operation of a bill of materials and appends it to the routing
 * model passed in. It copies the operation row's fields and user fields, then fills its nested
 * lists. Resources, operation properties and inputs/outputs are picked from the whole UDO's flat
 * child collections by equal code values. Each resource and each input/output then picks its own
 * property rows the same way, while relations are picked by line number. Every match also requires
 * `IsRowFilled()`, so rows that report themselves unfilled never reach the model. The only state
 * touched is the model graph being built, and the method adds exactly one operation per call.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using System.Collections.Generic;
using System.Linq;
using models = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
    public partial class BillOfMaterialSerializer : ProcessForceUdoBeanSerializer<models.BillOfMaterial, IBillOfMaterial>
    {
        /// <summary>
        /// Maps one UDO operation row into a new model operation and hangs it under `routings`, so
        /// `routings.RoutingOperations` must already be a list before the call. Children are found
        /// in `udo`'s collections for the whole document, not in the operation row itself. Matching
        /// is by value, so two operation rows with the same routing code and routing operation code
        /// would each receive copies of the same resource, property and input/output rows.
        /// </summary>
        private void RoutingOperationsToModel(IBillOfMaterial udo, models.BillOfMaterialRouting routings, IBillOfMaterialRoutingOperations udoRoutingOperations)
        {
            #region RoutingOperations
            // The model operation is added to the routing's list before its fields are set, so the
            // list entry is the object that the following assignments and sub-lists fill in.
            var routingOperations = new models.BillOfMaterialRoutingOperations();
            routings.RoutingOperations.Add(routingOperations);
            routingOperations.U_OprCode = udoRoutingOperations.U_OprCode;
            routingOperations.U_OprSequence = udoRoutingOperations.U_OprSequence;
            routingOperations.U_OprOverlayCode = udoRoutingOperations.U_OprOverlayCode;
            routingOperations.U_OprOverlayId = udoRoutingOperations.U_OprOverlayId;
            routingOperations.U_RtgOprCode = udoRoutingOperations.U_RtgOprCode;
            routingOperations.U_OprOverlayQty = udoRoutingOperations.U_OprOverlayQty;
            routingOperations.U_Remarks = udoRoutingOperations.U_Remarks;
            // Each explicit conversion to a model nullable enum carries the stored numeric value
            // across unchanged. The model's `YesNoType` members must therefore use the same
            // numbers as the UDO side. A number with no matching member is kept silently rather
            // than rejected.
            routingOperations.U_IgnoreYield = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRoutingOperations.U_IgnoreYield);
            routingOperations.U_HasRelations = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRoutingOperations.U_HasRelations);
            routingOperations.U_TestProtocolNo = udoRoutingOperations.U_TestProtocolNo;
            routingOperations.U_QCActive = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRoutingOperations.U_QCActive);
            routingOperations.U_Rounding = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRoutingOperations.U_Rounding);
            routingOperations.U_ForceExecOrder = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRoutingOperations.U_ForceExecOrder);
            // Same numeric carry-over as the yes/no fields, here into `OperationRelationType`.
            routingOperations.U_RelationType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.OperationRelationType?)(udoRoutingOperations.U_RelationType);
            routingOperations.U_PhantomBOMCode = udoRoutingOperations.U_PhantomBOMCode;
            routingOperations.U_BindPhantom = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRoutingOperations.U_BindPhantom);
            // `U_LineNum` comes through the `IUDOChildBean` view of the row. The same value is
            // used again below as the key that selects this operation's relation rows.
            routingOperations.U_LineNum = ((IUDOChildBean)udoRoutingOperations).U_LineNum;
            //+UserFields
            UDFsToModel(udoRoutingOperations, routingOperations);
            #endregion

            #region Match Basic resource
            // The resource list is created fresh here, so an operation with no matching resources
            // ends up with an empty list rather than null. A resource belongs to this operation
            // when both its routing code and routing operation code equal the operation's.
            // `ToList()` fixes the matched set before `ForEach` runs the mapping for each row.
            routingOperations.RoutingOperationResources = new List<models.BillOfMaterialRoutingOperationResources>();
            udo.RoutingOperationResources.Where(udoRoutingOperationResources =>
                   udoRoutingOperations.U_RtgCode == udoRoutingOperationResources.U_RtgCode &&
                   udoRoutingOperations.U_RtgOprCode == udoRoutingOperationResources.U_RtgOprCode &&
                   (udoRoutingOperationResources as IAdvancedUDOChildBean).IsRowFilled()
                   )
                   .ToList()
                   .ForEach(udoRoutingOperationResources =>
            {
                // Each matched UDO resource row becomes one model resource, appended in the order
                // the matches were found in `udo.RoutingOperationResources`.
                var routingOperationResources = new models.BillOfMaterialRoutingOperationResources();
                routingOperations.RoutingOperationResources.Add(routingOperationResources);
                routingOperationResources.U_OprCode = udoRoutingOperationResources.U_OprCode;
                routingOperationResources.U_RtgOprRscCode = udoRoutingOperationResources.U_RtgOprRscCode;
                routingOperationResources.U_RscCode = udoRoutingOperationResources.U_RscCode;
                routingOperationResources.U_BomCode = udoRoutingOperationResources.U_BomCode;
                routingOperationResources.U_RevCode = udoRoutingOperationResources.U_RevCode;
                // Unlike the other enum fields, the resource type is converted to a non-nullable
                // `ResourceType`, so the model always holds a concrete value for it.
                routingOperationResources.U_RscType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ResourceType)(udoRoutingOperationResources.U_RscType);
                routingOperationResources.U_IsDefault = udoRoutingOperationResources.U_IsDefault;
                routingOperationResources.U_MachineCode = udoRoutingOperationResources.U_MachineCode;
                routingOperationResources.U_QueueTime = udoRoutingOperationResources.U_QueueTime;
                routingOperationResources.U_SetupTime = udoRoutingOperationResources.U_SetupTime;
                routingOperationResources.U_RunTime = udoRoutingOperationResources.U_RunTime;
                routingOperationResources.U_StockTime = udoRoutingOperationResources.U_StockTime;
                // The four rate fields each convert to a nullable `RateType` by numeric value, one
                // per time field: run, stock, setup and queue.
                routingOperationResources.U_RunRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoRoutingOperationResources.U_RunRate);
                routingOperationResources.U_StockRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoRoutingOperationResources.U_StockRate);
                routingOperationResources.U_SetupRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoRoutingOperationResources.U_SetupRate);
                routingOperationResources.U_QueueRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoRoutingOperationResources.U_QueueRate);
                routingOperationResources.U_Remarks = udoRoutingOperationResources.U_Remarks;
                routingOperationResources.U_HasCycles = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRoutingOperationResources.U_HasCycles);
                routingOperationResources.U_CycleCap = udoRoutingOperationResources.U_CycleCap;
                routingOperationResources.U_NrOfResources = udoRoutingOperationResources.U_NrOfResources;
                routingOperationResources.U_IssueType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.IssueType?)(udoRoutingOperationResources.U_IssueType);
                routingOperationResources.U_Project = udoRoutingOperationResources.U_Project;
                routingOperationResources.U_OcrCode = udoRoutingOperationResources.U_OcrCode;
                routingOperationResources.U_OcrCode2 = udoRoutingOperationResources.U_OcrCode2;
                routingOperationResources.U_OcrCode3 = udoRoutingOperationResources.U_OcrCode3;
                routingOperationResources.U_OcrCode4 = udoRoutingOperationResources.U_OcrCode4;
                routingOperationResources.U_OcrCode5 = udoRoutingOperationResources.U_OcrCode5;
                routingOperationResources.U_QueueTotal = udoRoutingOperationResources.U_QueueTotal;
                routingOperationResources.U_SetupTotal = udoRoutingOperationResources.U_SetupTotal;
                routingOperationResources.U_RunTotal = udoRoutingOperationResources.U_RunTotal;
                routingOperationResources.U_StockTotal = udoRoutingOperationResources.U_StockTotal;
                // The resource's own line number is copied through the `IUDOChildBean` view, as
                // for every other row type in this method.
                routingOperationResources.U_LineNum = ((IUDOChildBean)udoRoutingOperationResources).U_LineNum;
                //+Child User Fields
                UDFsToModel(udoRoutingOperationResources, routingOperationResources);
                #region Match RoutingsOperationResourceProperties
                // Resource properties need three keys to match: routing code, routing operation
                // code, and the resource's `U_RtgOprRscCode` compared with the property row's
                // `U_RtOpRscCode`. For example, a resource keyed R1/10/1 collects only property
                // rows keyed R1/10/1. A row keyed R1/10/2 goes to the other resource instead.
                routingOperationResources.RoutingsOperationResourceProperties = new List<models.BillOfMaterialRoutingOperationResourceProperties>();
                udo.RoutingsOperationResourceProperties.Where(udoRoutingsOperationResourceProperties =>
                   udoRoutingOperationResources.U_RtgCode == udoRoutingsOperationResourceProperties.U_RtgCode &&
                   udoRoutingOperationResources.U_RtgOprCode == udoRoutingsOperationResourceProperties.U_RtgOprCode &&
                   udoRoutingOperationResources.U_RtgOprRscCode == udoRoutingsOperationResourceProperties.U_RtOpRscCode &&
                   (udoRoutingsOperationResourceProperties as IAdvancedUDOChildBean).IsRowFilled()
                   ).ToList().ForEach(udoRoutingsOperationResourceProperties =>
                   {
                       // One model property per matched row, added to the current resource's list
                       // so it nests under that resource and not under the operation.
                       var i = new models.BillOfMaterialRoutingOperationResourceProperties();
                       routingOperationResources.RoutingsOperationResourceProperties.Add(i);
                       i.U_PrpCode = udoRoutingsOperationResourceProperties.U_PrpCode;
                       i.U_OprCode = udoRoutingsOperationResourceProperties.U_OprCode;
                       // The condition type converts to a nullable `ConditionType` by numeric
                       // value. The value and value-to fields are copied alongside it unchanged.
                       i.U_PrpConType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoRoutingsOperationResourceProperties.U_PrpConType);
                       i.U_PrpConValue = udoRoutingsOperationResourceProperties.U_PrpConValue;
                       i.U_PrpConValueTo = udoRoutingsOperationResourceProperties.U_PrpConValueTo;
                       i.U_UnitOfMeasure = udoRoutingsOperationResourceProperties.U_UnitOfMeasure;
                       i.U_WordCode = udoRoutingsOperationResourceProperties.U_WordCode;
                       i.U_Remarks = udoRoutingsOperationResourceProperties.U_Remarks;
                       i.U_LineNum = ((IUDOChildBean)udoRoutingsOperationResourceProperties).U_LineNum;
                       //+Child User Fields
                       UDFsToModel(udoRoutingsOperationResourceProperties, i);

                   });
                #endregion


            });
            #endregion


            #region Routing Operation Props
            // Operation-level properties use the same two keys as resources, routing code and
            // routing operation code. They are not narrowed by resource, so they attach directly
            // to the operation.
            routingOperations.RoutingOperationProperties = new List<models.BillOfMaterialRoutingOperationProperties>();
            udo.RoutingOperationProperties.Where(udoRoutingOperationProperties =>
               udoRoutingOperations.U_RtgCode == udoRoutingOperationProperties.U_RtgCode &&
               udoRoutingOperations.U_RtgOprCode == udoRoutingOperationProperties.U_RtgOprCode &&
               (udoRoutingOperationProperties as IAdvancedUDOChildBean).IsRowFilled()
               )
               .ToList()
               .ForEach(udoRoutingOperationProperties =>
               {
                   // Each matched property row maps field for field onto a new model property, in
                   // the collection's order.
                   var i = new models.BillOfMaterialRoutingOperationProperties();
                   routingOperations.RoutingOperationProperties.Add(i);
                   i.U_OprCode = udoRoutingOperationProperties.U_OprCode;
                   i.U_PrpCode = udoRoutingOperationProperties.U_PrpCode;
                   i.U_PrpConType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoRoutingOperationProperties.U_PrpConType);
                   i.U_PrpConValue = udoRoutingOperationProperties.U_PrpConValue;
                   i.U_PrpConValueTo = udoRoutingOperationProperties.U_PrpConValueTo;
                   i.U_UnitOfMeasure = udoRoutingOperationProperties.U_UnitOfMeasure;
                   i.U_WordCode = udoRoutingOperationProperties.U_WordCode;
                   i.U_Remarks = udoRoutingOperationProperties.U_Remarks;
                   i.U_LineNum = ((IUDOChildBean)udoRoutingOperationProperties).U_LineNum;
                   //+Child User Fields
                   UDFsToModel(udoRoutingOperationProperties, i);

               });
            #endregion

            #region Inputs Outputs
            // Inputs/outputs add a third key beyond the two used for resources: the operation code
            // `U_OprCode` must also equal the operation's. A row with the right routing and
            // routing operation codes but a different operation code is skipped here.
            routingOperations.RoutingsOperationInputOutput = new List<models.BillOfMaterialRoutingOperationInputOutput>();
            udo.RoutingsOperationInputOutput.Where(udoRoutingsOperationInputOutput =>
               udoRoutingOperations.U_RtgCode == udoRoutingsOperationInputOutput.U_RtgCode &&
               udoRoutingOperations.U_RtgOprCode == udoRoutingsOperationInputOutput.U_RtgOprCode &&
               udoRoutingOperations.U_OprCode == udoRoutingsOperationInputOutput.U_OprCode &&
               (udoRoutingsOperationInputOutput as IAdvancedUDOChildBean).IsRowFilled()
               )
               .ToList()
               .ForEach(udoRoutingsOperationInputOutput =>
               {
                   // One model input/output per matched row, carrying its own `U_IOOprCode`. That
                   // code is what links it to its property rows below.
                   var routingsOperationInputOutput = new models.BillOfMaterialRoutingOperationInputOutput();
                   routingOperations.RoutingsOperationInputOutput.Add(routingsOperationInputOutput);
                   routingsOperationInputOutput.U_IOOprCode = udoRoutingsOperationInputOutput.U_IOOprCode;
                   routingsOperationInputOutput.U_ItemCode = udoRoutingsOperationInputOutput.U_ItemCode;
                   // Item type and direction convert by numeric value into
                   // `ManufacturingComponentType` and `ItemDirection`. Quantity and ratio are
                   // copied as they are.
                   routingsOperationInputOutput.U_ItemType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ManufacturingComponentType?)(udoRoutingsOperationInputOutput.U_ItemType);
                   routingsOperationInputOutput.U_BaseLine = udoRoutingsOperationInputOutput.U_BaseLine;
                   routingsOperationInputOutput.U_Direction = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ItemDirection?)(udoRoutingsOperationInputOutput.U_Direction);
                   routingsOperationInputOutput.U_InTimeCalc = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRoutingsOperationInputOutput.U_InTimeCalc);
                   routingsOperationInputOutput.U_Quantity = udoRoutingsOperationInputOutput.U_Quantity;
                   routingsOperationInputOutput.U_Ratio = udoRoutingsOperationInputOutput.U_Ratio;
                   routingsOperationInputOutput.U_LineNum = ((IUDOChildBean)udoRoutingsOperationInputOutput).U_LineNum;
                   //+Child User Fields
                   UDFsToModel(udoRoutingsOperationInputOutput, routingsOperationInputOutput);

                   // Input/output properties are matched against the input/output row, not the
                   // operation. They use its routing code, its routing operation code and its
                   // `U_IOOprCode`. The operation code plays no part in this match, and the list
                   // is always created, even when it stays empty.
                   routingsOperationInputOutput.RoutingsOperationInputOutputProperties = new List<models.BillOfMaterialRoutingOperationInputOutputProperties>();
                   udo.RoutingsOperationInputOutputProperties.Where(udoRoutingsOperationInputOutputProperties =>
                   udoRoutingsOperationInputOutput.U_RtgCode == udoRoutingsOperationInputOutputProperties.U_RtgCode &&
                   udoRoutingsOperationInputOutput.U_RtgOprCode == udoRoutingsOperationInputOutputProperties.U_RtgOprCode &&
                   udoRoutingsOperationInputOutput.U_IOOprCode == udoRoutingsOperationInputOutputProperties.U_IOOprCode &&
                   (udoRoutingsOperationInputOutputProperties as IAdvancedUDOChildBean).IsRowFilled()
                   ).ToList().ForEach(udoRoutingsOperationInputOutputProperties =>
                   {
                       // Each matched row becomes a model property under the current input/output,
                       // with the same field set as resource and operation properties.
                       var i = new models.BillOfMaterialRoutingOperationInputOutputProperties();
                       routingsOperationInputOutput.RoutingsOperationInputOutputProperties.Add(i);
                       i.U_PrpCode = udoRoutingsOperationInputOutputProperties.U_PrpCode;
                       i.U_OprCode = udoRoutingsOperationInputOutputProperties.U_OprCode;
                       i.U_PrpConType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoRoutingsOperationInputOutputProperties.U_PrpConType);
                       i.U_PrpConValue = udoRoutingsOperationInputOutputProperties.U_PrpConValue;
                       i.U_PrpConValueTo = udoRoutingsOperationInputOutputProperties.U_PrpConValueTo;
                       i.U_UnitOfMeasure = udoRoutingsOperationInputOutputProperties.U_UnitOfMeasure;
                       i.U_WordCode = udoRoutingsOperationInputOutputProperties.U_WordCode;
                       i.U_Remarks = udoRoutingsOperationInputOutputProperties.U_Remarks;
                       i.U_LineNum = ((IUDOChildBean)udoRoutingsOperationInputOutputProperties).U_LineNum;
                       //+Child User Fields
                       UDFsToModel(udoRoutingsOperationInputOutputProperties, i);

                   });


               });
            #endregion

            #region Routing Operation Relation
            routingOperations.RoutingsOperationRelation = new List<models.BillOfMaterialRoutingOperationRelations>();
            udo.RoutingsOperationRelation.Where(udoRoutingsOperationRelation =>
              ((IUDOChildBean)udoRoutingOperations).U_LineNum == udoRoutingsOperationRelation.U_BaseLine &&
              (udoRoutingsOperationRelation as IAdvancedUDOChildBean).IsRowFilled())
              .ToList()
              .ForEach(udoRoutingsOperationRelation =>
              {
                  // Each matched relation maps only its parent operation line, phantom operation
                  // code, phantom item code, line number and user fields into the model.
                  var i = new models.BillOfMaterialRoutingOperationRelations();
                  routingOperations.RoutingsOperationRelation.Add(i);
                  i.U_POprLine = udoRoutingsOperationRelation.U_POprLine;
                  i.U_PhantomOprCode = udoRoutingsOperationRelation.U_PhantomOprCode;
                  i.U_PhantomItemCode = udoRoutingsOperationRelation.U_PhantomItemCode;
                  // The relation's own line number, read through `IUDOChildBean`, is kept apart
                  // from `U_BaseLine`, which only served to select the row.
                  i.U_LineNum = ((IUDOChildBean)udoRoutingsOperationRelation).U_LineNum;
                  //+Child User Fields
                  UDFsToModel(udoRoutingsOperationRelation, i);

              });
            #endregion

        }


    }
}
