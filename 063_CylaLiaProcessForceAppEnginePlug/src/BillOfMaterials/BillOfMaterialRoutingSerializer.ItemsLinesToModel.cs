/*
 * Converts one routing object from the ProcessForce API into the plugin's routing model, turning
 * the API's flat child collections into a nested tree. Each routing operation becomes a model
 * operation, and the method then scans the flat collections of resources, resource properties,
 * operation properties, inputs/outputs, their properties and relations. From each collection it
 * keeps only filled rows whose key fields match the current parent, and copies them under that
 * parent. After a node's standard fields are copied, udfService.UDFsToModel copies its
 * user-defined fields onto the same node. Matching uses linear scans, so the work grows with the
 * number of operations times the number of child rows.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;
using CP=CylaLia.ProcessForce.API;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
    public partial class BillOfMaterialRoutingSerializer : ProcessForceUdoChildBeanSerializer<BillOfMaterialRouting, CP.Documents.BillOfMaterials.IBillOfMaterialRouting>
    {

        /// <summary>
        /// Fills model.RoutingOperations from udo and nests every related child row beneath the
        /// operation or resource it belongs to. Operation rows are not checked with IsRowFilled, so
        /// each row in udo.RoutingsOperations produces a model operation. Rows in the child
        /// collections are included only when IsRowFilled returns true for them.
        /// </summary>
        private void ItemsLinesToModel(CP.Documents.BillOfMaterials.IBillOfMaterialRouting udo, BillOfMaterialRouting model)
        {
            // A fresh list is assigned on each call, so any operations already on the model are
            // dropped rather than merged with the new ones.
            model.RoutingOperations = new List<BillOfMaterialRoutingOperations>();
            // ToList takes a snapshot of the API collection, and ForEach walks it in source order,
            // so model operations keep the same order as the API rows.
            udo.RoutingsOperations.ToList().ForEach(udoRoutingOperations =>
            {
                BillOfMaterialRoutingOperations routingOperations = new BillOfMaterialRoutingOperations();
                // The new operation is added before its fields are set; because the list holds a
                // reference, the values assigned below still appear on the item in the list.
                model.RoutingOperations.Add(routingOperations);
                routingOperations.U_OprCode = udoRoutingOperations.U_OprCode;
                routingOperations.U_RtgOprCode = udoRoutingOperations.U_RtgOprCode;
                routingOperations.U_DisplayId = udoRoutingOperations.U_DisplayId;
                // These nullable enum casts carry the underlying numeric value across, not the
                // name, so the API and model enums must number their members the same way.
                routingOperations.U_PrdType = (Enums.ItemType?)udoRoutingOperations.U_PrdType;
                routingOperations.U_PrdTypeI = (Enums.ManufacturingComponentType?)udoRoutingOperations.U_PrdTypeI;
                routingOperations.U_PrdTypeO = (Enums.ManufacturingComponentType?)udoRoutingOperations.U_PrdTypeO;
                routingOperations.U_PrdItemCode = udoRoutingOperations.U_PrdItemCode;
                // NaN and zero both become 1, so the quantity is never zero or NaN. For example 0
                // gives 1, NaN gives 1, 2.5 stays 2.5, and a negative value passes through
                // unchanged.
                routingOperations.U_Quantity = double.IsNaN(udoRoutingOperations.U_Quantity) ? 1 : udoRoutingOperations.U_Quantity == 0 ? 1 : udoRoutingOperations.U_Quantity;
                routingOperations.U_Remarks = udoRoutingOperations.U_Remarks;
                routingOperations.U_Stage = udoRoutingOperations.U_Stage;
                routingOperations.U_Input = udoRoutingOperations.U_Input;
                routingOperations.U_Output = udoRoutingOperations.U_Output;
                routingOperations.U_Yield = udoRoutingOperations.U_Yield;
                routingOperations.U_Efficiency = udoRoutingOperations.U_Efficiency;
                routingOperations.U_Scrap = udoRoutingOperations.U_Scrap;
                routingOperations.U_QueueTotal = udoRoutingOperations.U_QueueTotal;
                routingOperations.U_SetupTotal = udoRoutingOperations.U_SetupTotal;
                routingOperations.U_RunTotal = udoRoutingOperations.U_RunTotal;
                routingOperations.U_StockTotal = udoRoutingOperations.U_StockTotal;
                // Same defaulting as U_Quantity: a NaN or zero base quantity becomes 1, and any
                // other value is copied as it is.
                routingOperations.U_BaseQty = double.IsNaN(udoRoutingOperations.U_BaseQty) ? 1 : udoRoutingOperations.U_BaseQty == 0 ? 1 : udoRoutingOperations.U_BaseQty; ;
                routingOperations.U_LineNum = udoRoutingOperations.U_LineNum;

                // User-defined fields are copied after the standard fields, onto the same model
                // object.
                udfService.UDFsToModel(udoRoutingOperations, routingOperations);
                // Each operation gets its own new resource list, even when no resource rows match
                // it.
                routingOperations.RoutingOperationResources = new List<BillOfMaterialRoutingOperationResources>();
                // A resource belongs to this operation only when both U_RtgCode and U_RtgOprCode
                // match. For example, an operation with routing code R1 and routing-operation code
                // 3 collects only the filled resources marked R1/3. IsRowFilled is reached through
                // a cast to CP.Core.IAdvancedUDOChildBean.
                udo.RoutingsOperationResources.Where(udoRoutingOperationResources => udoRoutingOperations.U_RtgCode == udoRoutingOperationResources.U_RtgCode && udoRoutingOperations.U_RtgOprCode == udoRoutingOperationResources.U_RtgOprCode && ((CP.Core.IAdvancedUDOChildBean)udoRoutingOperationResources).IsRowFilled()).ToList().ForEach(udoRoutingOperationResources =>
                {
                    BillOfMaterialRoutingOperationResources routingOperationResources = new BillOfMaterialRoutingOperationResources();
                    routingOperations.RoutingOperationResources.Add(routingOperationResources);
                    routingOperationResources.U_OprCode = udoRoutingOperationResources.U_OprCode;
                    routingOperationResources.U_RtgOprRscCode = udoRoutingOperationResources.U_RtgOprRscCode;
                    routingOperationResources.U_RscCode = udoRoutingOperationResources.U_RscCode;
                    routingOperationResources.U_BomCode = udoRoutingOperationResources.U_BomCode;
                    routingOperationResources.U_RevCode = udoRoutingOperationResources.U_RevCode;
                    routingOperationResources.U_RscType = udoRoutingOperationResources.U_RscType;
                    routingOperationResources.U_IsDefault = udoRoutingOperationResources.U_IsDefault;
                    routingOperationResources.U_MachineCode = udoRoutingOperationResources.U_MachineCode;
                    routingOperationResources.U_QueueTime = udoRoutingOperationResources.U_QueueTime;
                    routingOperationResources.U_SetupTime = udoRoutingOperationResources.U_SetupTime;
                    routingOperationResources.U_RunTime = udoRoutingOperationResources.U_RunTime;
                    routingOperationResources.U_StockTime = udoRoutingOperationResources.U_StockTime;
                    // The four rate fields map by numeric value into Enums.RateType, in the same
                    // way as the enum casts above.
                    routingOperationResources.U_RunRate = (Enums.RateType?)udoRoutingOperationResources.U_RunRate;
                    routingOperationResources.U_StockRate = (Enums.RateType?)udoRoutingOperationResources.U_StockRate;
                    routingOperationResources.U_SetupRate = (Enums.RateType?)udoRoutingOperationResources.U_SetupRate;
                    routingOperationResources.U_QueueRate = (Enums.RateType?)udoRoutingOperationResources.U_QueueRate;
                    routingOperationResources.U_Remarks = udoRoutingOperationResources.U_Remarks;
                    // U_HasCycles is carried into Enums.YesNoType by numeric value.
                    routingOperationResources.U_HasCycles = (Enums.YesNoType?)udoRoutingOperationResources.U_HasCycles;
                    routingOperationResources.U_CycleCap = udoRoutingOperationResources.U_CycleCap;
                    routingOperationResources.U_NrOfResources = udoRoutingOperationResources.U_NrOfResources;
                    // U_IssueType is carried into Enums.IssueType by numeric value; the project
                    // and cost-centre codes below are copied unchanged.
                    routingOperationResources.U_IssueType = (Enums.IssueType?)udoRoutingOperationResources.U_IssueType;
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
                    routingOperationResources.U_LineNum = udoRoutingOperationResources.U_LineNum;
                    udfService.UDFsToModel(udoRoutingOperationResources, routingOperationResources);
                    // Each resource gets a new property list, which stays empty when nothing
                    // matches.
                    routingOperationResources.RoutingsOperationResourceProperties = new List<BillOfMaterialRoutingOperationResourceProperties>();
                    // A resource property must match three keys: routing code, routing-operation
                    // code, and the resource code. On the property row the resource code field is
                    // named U_RtOpRscCode, and it is compared against the resource's
                    // U_RtgOprRscCode.
                    udo.RoutingsOperationResourceProperties.Where(udoRoutingsOperationResourceProperties => udoRoutingOperationResources.U_RtgCode == udoRoutingsOperationResourceProperties.U_RtgCode && udoRoutingOperationResources.U_RtgOprCode == udoRoutingsOperationResourceProperties.U_RtgOprCode && udoRoutingOperationResources.U_RtgOprRscCode == udoRoutingsOperationResourceProperties.U_RtOpRscCode && ((CP.Core.IAdvancedUDOChildBean)udoRoutingsOperationResourceProperties).IsRowFilled()).ToList().ForEach(udoRoutingsOperationResourceProperties =>
                    {
                        BillOfMaterialRoutingOperationResourceProperties item = new BillOfMaterialRoutingOperationResourceProperties();
                        routingOperationResources.RoutingsOperationResourceProperties.Add(item);
                        item.U_PrpCode = udoRoutingsOperationResourceProperties.U_PrpCode;
                        item.U_OprCode = udoRoutingsOperationResourceProperties.U_OprCode;
                        // U_PrpConType maps into Enums.ConditionType by numeric value; the value
                        // range fields U_PrpConValue and U_PrpConValueTo are copied as they are.
                        item.U_PrpConType = (Enums.ConditionType?)udoRoutingsOperationResourceProperties.U_PrpConType;
                        item.U_PrpConValue = udoRoutingsOperationResourceProperties.U_PrpConValue;
                        item.U_PrpConValueTo = udoRoutingsOperationResourceProperties.U_PrpConValueTo;
                        item.U_UnitOfMeasure = udoRoutingsOperationResourceProperties.U_UnitOfMeasure;
                        item.U_WordCode = udoRoutingsOperationResourceProperties.U_WordCode;
                        item.U_Remarks = udoRoutingsOperationResourceProperties.U_Remarks;
                        item.U_LineNum = udoRoutingsOperationResourceProperties.U_LineNum;
                        // User-defined fields of the resource property are copied last, onto the
                        // same item.
                        udfService.UDFsToModel(udoRoutingsOperationResourceProperties, item);
                    });
                });
                // Operation-level properties are matched only on routing code and
                // routing-operation code, so they attach to the operation itself and not to any
                // single resource.
                routingOperations.RoutingOperationProperties = new List<BillOfMaterialRoutingOperationProperties>();
                // Only filled rows are taken; their order follows the API collection.
                udo.RoutingsOperationProperties.Where(udoRoutingOperationProperties => udoRoutingOperations.U_RtgCode == udoRoutingOperationProperties.U_RtgCode && udoRoutingOperations.U_RtgOprCode == udoRoutingOperationProperties.U_RtgOprCode && ((CP.Core.IAdvancedUDOChildBean)udoRoutingOperationProperties).IsRowFilled()).ToList().ForEach(udoRoutingOperationProperties =>
                {
                    BillOfMaterialRoutingOperationProperties item = new BillOfMaterialRoutingOperationProperties();
                    routingOperations.RoutingOperationProperties.Add(item);
                    item.U_OprCode = udoRoutingOperationProperties.U_OprCode;
                    item.U_PrpCode = udoRoutingOperationProperties.U_PrpCode;
                    item.U_PrpConType = (Enums.ConditionType?)udoRoutingOperationProperties.U_PrpConType;
                    item.U_PrpConValue = udoRoutingOperationProperties.U_PrpConValue;
                    item.U_PrpConValueTo = udoRoutingOperationProperties.U_PrpConValueTo;
                    item.U_UnitOfMeasure = udoRoutingOperationProperties.U_UnitOfMeasure;
                    item.U_WordCode = udoRoutingOperationProperties.U_WordCode;
                    item.U_Remarks = udoRoutingOperationProperties.U_Remarks;
                    item.U_LineNum = udoRoutingOperationProperties.U_LineNum;
                    udfService.UDFsToModel(udoRoutingOperationProperties, item);
                });
                // Inputs and outputs are built after resources and operation properties; each
                // operation starts with an empty list here.
                routingOperations.RoutingsOperationInputOutput = new List<BillOfMaterialRoutingOperationInputOutput>();
                // Input/output rows need a third key beyond the two routing keys: U_OprCode must
                // also equal the operation's U_OprCode.
                udo.RoutingsOperationInputOutput.Where(udoRoutingsOperationInputOutput => udoRoutingOperations.U_RtgCode == udoRoutingsOperationInputOutput.U_RtgCode && udoRoutingOperations.U_RtgOprCode == udoRoutingsOperationInputOutput.U_RtgOprCode && udoRoutingOperations.U_OprCode == udoRoutingsOperationInputOutput.U_OprCode && ((CP.Core.IAdvancedUDOChildBean)udoRoutingsOperationInputOutput).IsRowFilled()).ToList().ForEach(udoRoutingsOperationInputOutput =>
                {
                    BillOfMaterialRoutingOperationInputOutput routingsOperationInputOutput = new BillOfMaterialRoutingOperationInputOutput();
                    routingOperations.RoutingsOperationInputOutput.Add(routingsOperationInputOutput);
                    routingsOperationInputOutput.U_IOOprCode = udoRoutingsOperationInputOutput.U_IOOprCode;
                    routingsOperationInputOutput.U_ItemCode = udoRoutingsOperationInputOutput.U_ItemCode;
                    // U_ItemType, U_Direction and U_InTimeCalc cross into model enums by numeric
                    // value.
                    routingsOperationInputOutput.U_ItemType = (Enums.ManufacturingComponentType?)udoRoutingsOperationInputOutput.U_ItemType;
                    routingsOperationInputOutput.U_BaseLine = udoRoutingsOperationInputOutput.U_BaseLine;
                    routingsOperationInputOutput.U_Direction = (Enums.ItemDirection?)udoRoutingsOperationInputOutput.U_Direction;
                    routingsOperationInputOutput.U_InTimeCalc = (Enums.YesNoType?)udoRoutingsOperationInputOutput.U_InTimeCalc;
                    // Unlike the operation's quantity, this quantity gets no NaN or zero default;
                    // it is copied exactly.
                    routingsOperationInputOutput.U_Quantity = udoRoutingsOperationInputOutput.U_Quantity;
                    routingsOperationInputOutput.U_Ratio = udoRoutingsOperationInputOutput.U_Ratio;
                    routingsOperationInputOutput.U_LineNum = udoRoutingsOperationInputOutput.U_LineNum;
                    udfService.UDFsToModel(udoRoutingsOperationInputOutput, routingsOperationInputOutput);
                    // Each input/output row starts its own property list before matching
                    // properties are added.
                    routingsOperationInputOutput.RoutingsOperationInputOutputProperties = new List<BillOfMaterialRoutingOperationInputOutputProperties>();
                    // Input/output properties are matched against the input/output row's own
                    // routing code, routing-operation code and U_IOOprCode. They are not matched
                    // against the outer operation directly.
                    udo.RoutingsOperationInputOutputProperties.Where(udoRoutingsOperationInputOutputProperties => udoRoutingsOperationInputOutput.U_RtgCode == udoRoutingsOperationInputOutputProperties.U_RtgCode && udoRoutingsOperationInputOutput.U_RtgOprCode == udoRoutingsOperationInputOutputProperties.U_RtgOprCode && udoRoutingsOperationInputOutput.U_IOOprCode == udoRoutingsOperationInputOutputProperties.U_IOOprCode && ((CP.Core.IAdvancedUDOChildBean)udoRoutingsOperationInputOutputProperties).IsRowFilled()).ToList().ForEach(udoRoutingsOperationInputOutputProperties =>
                    {
                        BillOfMaterialRoutingOperationInputOutputProperties item = new BillOfMaterialRoutingOperationInputOutputProperties();
                        routingsOperationInputOutput.RoutingsOperationInputOutputProperties.Add(item);
                        item.U_PrpCode = udoRoutingsOperationInputOutputProperties.U_PrpCode;
                        item.U_OprCode = udoRoutingsOperationInputOutputProperties.U_OprCode;
                        item.U_PrpConType = (Enums.ConditionType?)udoRoutingsOperationInputOutputProperties.U_PrpConType;
                        item.U_PrpConValue = udoRoutingsOperationInputOutputProperties.U_PrpConValue;
                        item.U_PrpConValueTo = udoRoutingsOperationInputOutputProperties.U_PrpConValueTo;
                        item.U_UnitOfMeasure = udoRoutingsOperationInputOutputProperties.U_UnitOfMeasure;
                        item.U_WordCode = udoRoutingsOperationInputOutputProperties.U_WordCode;
                        item.U_Remarks = udoRoutingsOperationInputOutputProperties.U_Remarks;
                        item.U_LineNum = udoRoutingsOperationInputOutputProperties.U_LineNum;
                        // User-defined fields of the input/output property are copied after its
                        // standard fields.
                        udfService.UDFsToModel(udoRoutingsOperationInputOutputProperties, item);
                    });
                });

                // Relations are collected last for each operation, into a new list.
                routingOperations.RoutingsOperationRelation = new List<BillOfMaterialRoutingOperationRelations>();
                udo.RoutingOperationsRelation.Where(udoRoutingsOperationRelation => udoRoutingOperations.U_LineNum == udoRoutingsOperationRelation.U_BaseLine && ((CP.Core.IAdvancedUDOChildBean)udoRoutingsOperationRelation).IsRowFilled()).ToList().ForEach(udoRoutingsOperationRelation =>
                {
                    BillOfMaterialRoutingOperationRelations item = new BillOfMaterialRoutingOperationRelations();
                    routingOperations.RoutingsOperationRelation.Add(item);
                    // The phantom operation line and codes are copied unchanged.
                    item.U_POprLine = udoRoutingsOperationRelation.U_POprLine;
                    item.U_PhantomOprCode = udoRoutingsOperationRelation.U_PhantomOprCode;
                    item.U_PhantomItemCode = udoRoutingsOperationRelation.U_PhantomItemCode;
                    item.U_LineNum = udoRoutingsOperationRelation.U_LineNum;
                    // User-defined fields of the relation are copied last, onto the same item.
                    udfService.UDFsToModel(udoRoutingsOperationRelation, item);
                });

            });

        }
        #region Abstract
        #endregion
    }
}
