/*
 * Turns the flat child tables of a bill of materials document into a nested routing model. The
 * tree runs operations, then their resources and resource properties, operation properties, inputs
 * and outputs with their properties, and relations. Each level is built by scanning one whole
 * document collection and keeping the filled rows whose key fields match the parent row. Every new
 * model object is added to its parent's list before its fields are set, and each level ends with a
 * call to UDFsToModel for that row pair.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
    public partial class BillOfMaterialRoutingSerializer : ProcessForceUdoChildBeanSerializer
        <BillOfMaterialRouting, IBillOfMaterialRouting>
    {
        #region UdoToModel

        /// <summary>
        /// Appends to model.RoutingOperations instead of replacing it, so that list must already
        /// exist, and running this twice on the same model adds every operation a second time.
        /// Operations are not matched on any key, so every filled operation row in the document is
        /// added.
        /// </summary>
        protected override void UdoToModel(IBillOfMaterial udo, BillOfMaterialRouting model)
        {
            // Like every child table below, operation rows are filtered by IsRowFilled, so
            // empty ones are skipped. ToList takes a snapshot so
            // ForEach can be used on the document collection.
            udo.RoutingOperations.Where(udoRoutingOperation => udoRoutingOperation.IsRowFilled())
                .ToList().ForEach(udoRoutingOperations =>
            {
                // The object is added to the model list before its fields are copied; this is safe
                // because the list holds the reference, and the model order follows the document
                // row order.
                var routingOperations = new BillOfMaterialRoutingOperations();
                model.RoutingOperations.Add(routingOperations);
                // U_RtgCode and U_RtgOprCode are read from this source row below to find its
                // children. U_RtgCode itself is not copied, because the nesting under this
                // operation now carries that link.
                routingOperations.U_OprCode = udoRoutingOperations.U_OprCode;
                routingOperations.U_OprSequence = udoRoutingOperations.U_OprSequence;
                routingOperations.U_OprOverlayCode = udoRoutingOperations.U_OprOverlayCode;
                routingOperations.U_OprOverlayId = udoRoutingOperations.U_OprOverlayId;
                routingOperations.U_RtgOprCode = udoRoutingOperations.U_RtgOprCode;
                routingOperations.U_OprOverlayQty = udoRoutingOperations.U_OprOverlayQty;
                routingOperations.U_Remarks = udoRoutingOperations.U_Remarks;
                routingOperations.U_IgnoreYield = udoRoutingOperations.U_IgnoreYield;
                routingOperations.U_HasRelations = udoRoutingOperations.U_HasRelations;
                routingOperations.U_TestProtocolNo = udoRoutingOperations.U_TestProtocolNo;
                routingOperations.U_QCActive = udoRoutingOperations.U_QCActive;
                routingOperations.U_Rounding = udoRoutingOperations.U_Rounding;
                routingOperations.U_ForceExecOrder = udoRoutingOperations.U_ForceExecOrder;
                routingOperations.U_RelationType = udoRoutingOperations.U_RelationType;
                routingOperations.U_PhantomBOMCode = udoRoutingOperations.U_PhantomBOMCode;
                routingOperations.U_BindPhantom = udoRoutingOperations.U_BindPhantom;
                routingOperations.U_LineNum = udoRoutingOperations.U_LineNum;
                // Custom fields are copied only after the fixed fields, for every row at every
                // level of the tree.
                this.UDFsToModel(udoRoutingOperations, routingOperations);

                // A fresh list is assigned even when no resource matches, so the property holds an
                // empty list rather than whatever it held before.
                routingOperations.RoutingOperationResources = new List<BillOfMaterialRoutingOperationResources>();
                // Every operation rescans the whole resource table, so the work grows with
                // operations times resources. For example, an operation with U_RtgCode R1 and
                // U_RtgOprCode 10 collects the resources with R1 and 10, and skips a resource with
                // R1 and 20.
                udo.RoutingOperationResources.Where(udoRoutingOperationResources =>
                    udoRoutingOperations.U_RtgCode == udoRoutingOperationResources.U_RtgCode &&
                    udoRoutingOperations.U_RtgOprCode == udoRoutingOperationResources.U_RtgOprCode &&
                    udoRoutingOperationResources.IsRowFilled()
                ).ToList().ForEach(udoRoutingOperationResources =>
                {
                    // Resources nest under the operation's own list, so a resource whose key pair
                    // matches two operation rows is copied under both.
                    var routingOperationResources = new BillOfMaterialRoutingOperationResources();
                    routingOperations.RoutingOperationResources.Add(routingOperationResources);

                    // U_RtgOprRscCode is copied here and is also the third key used below to find
                    // this resource's properties.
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
                    routingOperationResources.U_RunRate = udoRoutingOperationResources.U_RunRate;
                    routingOperationResources.U_StockRate = udoRoutingOperationResources.U_StockRate;
                    routingOperationResources.U_SetupRate = udoRoutingOperationResources.U_SetupRate;
                    routingOperationResources.U_QueueRate = udoRoutingOperationResources.U_QueueRate;
                    routingOperationResources.U_Remarks = udoRoutingOperationResources.U_Remarks;
                    routingOperationResources.U_HasCycles = udoRoutingOperationResources.U_HasCycles;
                    routingOperationResources.U_CycleCap = udoRoutingOperationResources.U_CycleCap;
                    routingOperationResources.U_NrOfResources = udoRoutingOperationResources.U_NrOfResources;
                    routingOperationResources.U_IssueType = udoRoutingOperationResources.U_IssueType;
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
                    // Custom fields for the resource are copied before its property list is built,
                    // the same order used at every level.
                    this.UDFsToModel(udoRoutingOperationResources, routingOperationResources);

                    // Replaced with an empty list first, so a resource with no matching properties
                    // ends up with an empty list.
                    routingOperationResources.RoutingsOperationResourceProperties =
                        new List<BillOfMaterialRoutingOperationResourceProperties>();
                    // Uses three keys. The first two come from the resource row. The third
                    // compares the resource's U_RtgOprRscCode with the property's differently
                    // named U_RtOpRscCode. For example, R1, 10 and a resource code of 2 match only
                    // property rows that carry R1, 10 and 2.
                    udo.RoutingsOperationResourceProperties.Where(
                        udoRoutingsOperationResourceProperties =>
                            udoRoutingOperationResources.U_RtgCode == udoRoutingsOperationResourceProperties.U_RtgCode &&
                            udoRoutingOperationResources.U_RtgOprCode ==
                            udoRoutingsOperationResourceProperties.U_RtgOprCode &&
                            udoRoutingOperationResources.U_RtgOprRscCode ==
                            udoRoutingsOperationResourceProperties.U_RtOpRscCode &&
                            udoRoutingsOperationResourceProperties.IsRowFilled()
                    ).ToList().ForEach(udoRoutingsOperationResourceProperties =>
                    {
                        // Each matching property row becomes one model entry, in document order.
                        var i = new BillOfMaterialRoutingOperationResourceProperties();
                        routingOperationResources.RoutingsOperationResourceProperties.Add(i);
                        // The routing and resource keys are not copied, because the nesting under
                        // this resource already carries them.
                        i.U_PrpCode = udoRoutingsOperationResourceProperties.U_PrpCode;
                        i.U_OprCode = udoRoutingsOperationResourceProperties.U_OprCode;
                        i.U_PrpConType = udoRoutingsOperationResourceProperties.U_PrpConType;
                        i.U_PrpConValue = udoRoutingsOperationResourceProperties.U_PrpConValue;
                        i.U_PrpConValueTo = udoRoutingsOperationResourceProperties.U_PrpConValueTo;
                        i.U_UnitOfMeasure = udoRoutingsOperationResourceProperties.U_UnitOfMeasure;
                        i.U_WordCode = udoRoutingsOperationResourceProperties.U_WordCode;
                        i.U_Remarks = udoRoutingsOperationResourceProperties.U_Remarks;
                        i.U_LineNum = udoRoutingsOperationResourceProperties.U_LineNum;
                        this.UDFsToModel(udoRoutingsOperationResourceProperties, i);
                    });
                });

                // Operation properties are built only after all resources of this operation, so
                // the two lists are filled one after the other for each operation.
                routingOperations.RoutingOperationProperties = new List<BillOfMaterialRoutingOperationProperties>();
                // Matches on the same two keys as the resources, but against a separate table. A
                // row in the resource properties table does not appear here.
                udo.RoutingOperationProperties.Where(udoRoutingOperationProperties =>
                    udoRoutingOperations.U_RtgCode == udoRoutingOperationProperties.U_RtgCode &&
                    udoRoutingOperations.U_RtgOprCode == udoRoutingOperationProperties.U_RtgOprCode &&
                    udoRoutingOperationProperties.IsRowFilled()
                ).ToList().ForEach(udoRoutingOperationProperties =>
                {
                    // Copies the same set of fields as the resource properties, into a separate
                    // model type.
                    var i = new BillOfMaterialRoutingOperationProperties();
                    routingOperations.RoutingOperationProperties.Add(i);
                    i.U_OprCode = udoRoutingOperationProperties.U_OprCode;
                    i.U_PrpCode = udoRoutingOperationProperties.U_PrpCode;
                    i.U_PrpConType = udoRoutingOperationProperties.U_PrpConType;
                    i.U_PrpConValue = udoRoutingOperationProperties.U_PrpConValue;
                    i.U_PrpConValueTo = udoRoutingOperationProperties.U_PrpConValueTo;
                    i.U_UnitOfMeasure = udoRoutingOperationProperties.U_UnitOfMeasure;
                    i.U_WordCode = udoRoutingOperationProperties.U_WordCode;
                    i.U_Remarks = udoRoutingOperationProperties.U_Remarks;
                    i.U_LineNum = udoRoutingOperationProperties.U_LineNum;
                    this.UDFsToModel(udoRoutingOperationProperties, i);
                });

                // Inputs and outputs get a fresh list per operation, so an operation with no
                // matching rows shows an empty list.
                routingOperations.RoutingsOperationInputOutput = new List<BillOfMaterialRoutingOperationInputOutput>();
                // Uses a third key, U_OprCode, that the resource and property joins do not use. A
                // row with the right routing and operation codes but a different U_OprCode is left
                // out.
                udo.RoutingsOperationInputOutput.Where(udoRoutingsOperationInputOutput =>
                    udoRoutingOperations.U_RtgCode == udoRoutingsOperationInputOutput.U_RtgCode &&
                    udoRoutingOperations.U_RtgOprCode == udoRoutingsOperationInputOutput.U_RtgOprCode &&
                    udoRoutingOperations.U_OprCode == udoRoutingsOperationInputOutput.U_OprCode &&
                    udoRoutingsOperationInputOutput.IsRowFilled()
                ).ToList().ForEach(udoRoutingsOperationInputOutput =>
                {
                    // U_IOOprCode is copied and also keys the nested properties below. U_BaseLine
                    // is copied here only as data and plays no part in any match in this method.
                    var routingsOperationInputOutput = new BillOfMaterialRoutingOperationInputOutput();
                    routingOperations.RoutingsOperationInputOutput.Add(routingsOperationInputOutput);
                    routingsOperationInputOutput.U_IOOprCode = udoRoutingsOperationInputOutput.U_IOOprCode;
                    routingsOperationInputOutput.U_ItemCode = udoRoutingsOperationInputOutput.U_ItemCode;
                    routingsOperationInputOutput.U_ItemType = udoRoutingsOperationInputOutput.U_ItemType;
                    routingsOperationInputOutput.U_BaseLine = udoRoutingsOperationInputOutput.U_BaseLine;
                    routingsOperationInputOutput.U_Direction = udoRoutingsOperationInputOutput.U_Direction;
                    routingsOperationInputOutput.U_InTimeCalc = udoRoutingsOperationInputOutput.U_InTimeCalc;
                    routingsOperationInputOutput.U_Quantity = udoRoutingsOperationInputOutput.U_Quantity;
                    routingsOperationInputOutput.U_Ratio = udoRoutingsOperationInputOutput.U_Ratio;
                    routingsOperationInputOutput.U_LineNum = udoRoutingsOperationInputOutput.U_LineNum;
                    this.UDFsToModel(udoRoutingsOperationInputOutput, routingsOperationInputOutput);

                    // Assigned before the nested scan so the list exists even when no property row
                    // matches.
                    routingsOperationInputOutput.RoutingsOperationInputOutputProperties =
                        new List<BillOfMaterialRoutingOperationInputOutputProperties>();
                    // Keys come from the input/output row itself, not from the operation. The rows
                    // are matched on routing code, routing operation code and U_IOOprCode, so two
                    // inputs or outputs of one operation with the same U_IOOprCode would share the
                    // same properties.
                    udo.RoutingsOperationInputOutputProperties.Where(
                        udoRoutingsOperationInputOutputProperties =>
                            udoRoutingsOperationInputOutput.U_RtgCode ==
                            udoRoutingsOperationInputOutputProperties.U_RtgCode &&
                            udoRoutingsOperationInputOutput.U_RtgOprCode ==
                            udoRoutingsOperationInputOutputProperties.U_RtgOprCode &&
                            udoRoutingsOperationInputOutput.U_IOOprCode ==
                            udoRoutingsOperationInputOutputProperties.U_IOOprCode &&
                            udoRoutingsOperationInputOutputProperties.IsRowFilled()
                    ).ToList().ForEach(udoRoutingsOperationInputOutputProperties =>
                    {
                        // Each matching row is added under the current input or output in document
                        // order, then its fields are copied.
                        var i = new BillOfMaterialRoutingOperationInputOutputProperties();
                        routingsOperationInputOutput.RoutingsOperationInputOutputProperties.Add(i);
                        i.U_PrpCode = udoRoutingsOperationInputOutputProperties.U_PrpCode;
                        i.U_OprCode = udoRoutingsOperationInputOutputProperties.U_OprCode;
                        i.U_PrpConType = udoRoutingsOperationInputOutputProperties.U_PrpConType;
                        i.U_PrpConValue = udoRoutingsOperationInputOutputProperties.U_PrpConValue;
                        i.U_PrpConValueTo = udoRoutingsOperationInputOutputProperties.U_PrpConValueTo;
                        i.U_UnitOfMeasure = udoRoutingsOperationInputOutputProperties.U_UnitOfMeasure;
                        i.U_WordCode = udoRoutingsOperationInputOutputProperties.U_WordCode;
                        i.U_Remarks = udoRoutingsOperationInputOutputProperties.U_Remarks;
                        i.U_LineNum = udoRoutingsOperationInputOutputProperties.U_LineNum;
                        this.UDFsToModel(udoRoutingsOperationInputOutputProperties, i);
                    });
                });

                // Relations get their own fresh list per operation, the last child list built
                // before moving to the next operation.
                routingOperations.RoutingsOperationRelation = new List<BillOfMaterialRoutingOperationRelations>();
                udo.RoutingsOperationRelation.Where(udoRoutingsOperationRelation =>
                    udoRoutingOperations.U_LineNum == udoRoutingsOperationRelation.U_BaseLine &&
                    udoRoutingsOperationRelation.IsRowFilled()
                ).ToList().ForEach(udoRoutingsOperationRelation =>
                {
                    // U_BaseLine is not copied, because nesting under the operation replaces that
                    // link. U_POprLine and the phantom fields are copied unchanged.
                    var i = new BillOfMaterialRoutingOperationRelations();
                    routingOperations.RoutingsOperationRelation.Add(i);
                    i.U_POprLine = udoRoutingsOperationRelation.U_POprLine;
                    i.U_PhantomOprCode = udoRoutingsOperationRelation.U_PhantomOprCode;
                    i.U_PhantomItemCode = udoRoutingsOperationRelation.U_PhantomItemCode;
                    i.U_LineNum = udoRoutingsOperationRelation.U_LineNum;
                    this.UDFsToModel(udoRoutingsOperationRelation, i);
                });
            });
        }

        #endregion
    }
}
