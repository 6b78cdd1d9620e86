/*
 * Copies a routing model into the row collections of the owning bill-of-material business object.
 * This covers the routing's operations and, under each operation, its resources, properties,
 * input/output rows, their properties and its relations. UdoToUdoChild walks the model tree
 * depth-first. For each model row it puts the matching bean collection on its last row, adds a new
 * row if that one is already filled, writes the key fields taken from the enclosing row, then
 * copies non-null values and user fields. When an operation, resource or input/output row has
 * WithDefauls false, rows in the shared collection with the same keys are deleted first, so the
 * model replaces them. The UDFsToUdo override applies the routing's own user-defined fields by
 * alias.
 */
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;
using System.Collections.Generic;
using System.Linq;


namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
    public partial class BillOfMaterialRoutingSerializer : ProcessForceUdoChildBeanSerializer<BillOfMaterialRouting, CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterialRouting>
    {
        /// <summary>
        /// Writes every operation of the routing model into bean collections reached from the
        /// parent bill of material. Each collection acts as a cursor: a write goes to whichever row
        /// is current, so every block first selects a row and only then sets fields. Child rows get
        /// their key codes by reading them back from the current row of the enclosing collection.
        /// So an enclosing row must be fully keyed before its children are processed. A null
        /// RoutingOperations list means no rows are written.
        /// </summary>
        protected override void UdoToUdoChild(IBillOfMaterialRouting udoChild, BillOfMaterialRouting billOfMaterialRouting)
        {
            // Rows are written into the bean two Parent steps above udoChild, cast to
            // IBillOfMaterial. udoChild itself only supplies U_RtgCode for each operation row. The
            // explicit cast throws if that ancestor is of another type.
            IBillOfMaterial udo = (IBillOfMaterial)udoChild.Parent.Parent;
            IocHelper.Resolve<IBillOfMaterialRepository>().GetByParameters(b => b.Parameter("DocEntry", udo.DocEntry));

            billOfMaterialRouting.RoutingOperations?.ForEach(routingOperations =>
            {
                // This select-or-add step is repeated for every collection below. Move to the last
                // row and reuse it if IsRowFilled reports false; otherwise Add a row and move onto
                // it. With Count 3 the cursor lands on index 2; if that row is filled, a row is
                // added and index 3 becomes current. If index 2 were still empty, it would be
                // filled instead.
                udo.RoutingOperations.SetCurrentLine(udo.RoutingOperations.Count - 1);

                if (udo.RoutingOperations.IsRowFilled())
                {
                    udo.RoutingOperations.Add();
                    udo.RoutingOperations.SetCurrentLine(udo.RoutingOperations.Count - 1);
                }
                // The operation code and line number are set through the string indexer. Together
                // with U_RtgCode they are the keys that every child block below reads back from
                // this row, so they must be written before those blocks run.
                udo.RoutingOperations["U_RtgOprCode"] = routingOperations.U_RtgOprCode;
                udo.RoutingOperations["U_LineNum"] = routingOperations.U_LineNum;



                // The routing code comes from the routing bean, not from the model, so each
                // operation row written here carries the code of the routing being serialized.
                udo.RoutingOperations.U_RtgCode = udoChild.U_RtgCode;

                // Each optional field is copied only when the model value is not null, which is
                // the default for these nullable and reference types. An unset field leaves
                // whatever the current row already holds, while an empty string, zero or false is
                // still written. U_OprCode is later used as a key for input/output and relation
                // rows, so leaving it unset keeps the row's existing code as that key.
                if(routingOperations.U_OprCode!=default) udo.RoutingOperations.U_OprCode = routingOperations.U_OprCode;
                if (routingOperations.U_OprSequence != default) udo.RoutingOperations.U_OprSequence = routingOperations.U_OprSequence.Value;
                if (routingOperations.U_OprOverlayCode != default) udo.RoutingOperations.U_OprOverlayCode = routingOperations.U_OprOverlayCode;
                if (routingOperations.U_OprOverlayId != default) udo.RoutingOperations.U_OprOverlayId = routingOperations.U_OprOverlayId.Value;
                // The nullable numeric value is converted to double with an explicit cast before
                // it reaches the bean property. The same conversion is used for every quantity and
                // value field below.
                if (routingOperations.U_OprOverlayQty != default) udo.RoutingOperations.U_OprOverlayQty = (double)routingOperations.U_OprOverlayQty.Value;
                if (routingOperations.U_Remarks != default) udo.RoutingOperations.U_Remarks = routingOperations.U_Remarks;
                if (routingOperations.U_IgnoreYield != default) udo.RoutingOperations.U_IgnoreYield = routingOperations.U_IgnoreYield.Value;
                if (routingOperations.U_HasRelations != default) udo.RoutingOperations.U_HasRelations = routingOperations.U_HasRelations.Value;
                if (routingOperations.U_TestProtocolNo != default) udo.RoutingOperations.U_TestProtocolNo = routingOperations.U_TestProtocolNo;
                if (routingOperations.U_QCActive != default) udo.RoutingOperations.U_QCActive = routingOperations.U_QCActive.Value;
                if (routingOperations.U_Rounding != default) udo.RoutingOperations.U_Rounding = routingOperations.U_Rounding.Value;
                if (routingOperations.U_ForceExecOrder != default) udo.RoutingOperations.U_ForceExecOrder = routingOperations.U_ForceExecOrder.Value;
                if (routingOperations.U_RelationType != default) udo.RoutingOperations.U_RelationType = routingOperations.U_RelationType.Value;
                if (routingOperations.U_PhantomBOMCode != default) udo.RoutingOperations.U_PhantomBOMCode = routingOperations.U_PhantomBOMCode;
                if (routingOperations.U_BindPhantom != default) udo.RoutingOperations.U_BindPhantom = routingOperations.U_BindPhantom.Value;

                // The operation's user-defined fields are applied after its fixed fields, with the
                // replace argument set to true.
                UDFsToUdo(udo.RoutingOperations, routingOperations, true);

                #region Resources
                // A null resource list is replaced by an empty one on the model itself, so the
                // ForEach below cannot fail on null. With WithDefauls false, an empty list then
                // just removes the operation's existing resources and adds none.
                if (routingOperations.RoutingOperationResources == null) routingOperations.RoutingOperationResources = new List<BillOfMaterialRoutingOperationResources>();
               
                // Childs of the master bean holds the resource rows of all operations and
                // routings, not just the current one. That is why the deletion below has to filter
                // them by routing and operation code.
                var wds = (udo.RoutingOperationResources as IAdvancedUDOChildBean).IMasterBean.Childs;
                // WithDefauls is nullable and read with .Value, so a null flag throws
                // InvalidOperationException here. When it is false, matching existing rows are
                // removed and the model's list fully replaces them. When it is true, the model's
                // rows are appended after the existing ones.
                if (!routingOperations.WithDefauls.Value)
                {
                   
                    // Positions are collected and sorted descending before any row is deleted,
                    // because OrderByDescending reads the whole filtered sequence before it
                    // yields. Removing the highest position first keeps lower positions pointing
                    // at the same rows. For matches at positions 2 and 5, deleting 5 and then 2
                    // leaves position 2 valid. The filter reads its keys from the operation row
                    // written just above.
                    foreach (var i in wds.Where(childBean => (childBean as IBillOfMaterialRoutingOperationResources).U_RtgCode == udo.RoutingOperations.U_RtgCode && (childBean as IBillOfMaterialRoutingOperationResources).U_RtgOprCode == udo.RoutingOperations.U_RtgOprCode)
                                                .Select(x => x.Position)
                                                .OrderByDescending(x => x)
                             )
                    {
                        udo.RoutingOperationResources.DelRowAtPos(i);
                    }
                }
                routingOperations.RoutingOperationResources.ForEach(routingOperationResources =>
                {
                    // Same select-or-add step as for operations, applied to the resource
                    // collection.
                    udo.RoutingOperationResources.SetCurrentLine(udo.RoutingOperationResources.Count - 1);

                    if (udo.RoutingOperationResources.IsRowFilled())
                    {
                        udo.RoutingOperationResources.Add();
                        udo.RoutingOperationResources.SetCurrentLine(udo.RoutingOperationResources.Count - 1);
                    }

                    // Resource rows take their routing and operation codes from the current
                    // operation row, which links them to it. The property block below reads these
                    // codes back.
                    udo.RoutingOperationResources.U_RtgOprCode = udo.RoutingOperations.U_RtgOprCode;
                    udo.RoutingOperationResources.U_RtgCode = udo.RoutingOperations.U_RtgCode;

                    // Only non-null resource fields overwrite the row. U_RtgOprRscCode becomes the
                    // third key for the resource properties that are deleted and added below.
                    if (routingOperationResources.U_RtgOprRscCode != default) udo.RoutingOperationResources.U_RtgOprRscCode = routingOperationResources.U_RtgOprRscCode;
                    if (routingOperationResources.U_Remarks != default) udo.RoutingOperationResources.U_Remarks = routingOperationResources.U_Remarks;
                    if (routingOperationResources.U_UnitOfMeasure != default) udo.RoutingOperationResources.U_UnitOfMeasure = routingOperationResources.U_UnitOfMeasure;
                    if (routingOperationResources.U_ItemCode != default) udo.RoutingOperationResources.U_ItemCode = routingOperationResources.U_ItemCode;
                    if (routingOperationResources.U_BlockPointLinkAlias != default) udo.RoutingOperationResources.U_BlockPointLinkAlias = routingOperationResources.U_BlockPointLinkAlias;
                    if (routingOperationResources.U_Qty != default) udo.RoutingOperationResources.U_Qty = (double)routingOperationResources.U_Qty.Value;
                    if (routingOperationResources.U_PickListRemarks != default) udo.RoutingOperationResources.U_PickListRemarks = routingOperationResources.U_PickListRemarks;
                    if (routingOperationResources.U_FactMgmtRsrcSys != default) udo.RoutingOperationResources.U_FactMgmtRsrcSys = routingOperationResources.U_FactMgmtRsrcSys;
                    if (routingOperationResources.U_FactMgmtRsrc != default) udo.RoutingOperationResources.U_FactMgmtRsrc = routingOperationResources.U_FactMgmtRsrc;
                    if (routingOperationResources.U_BlockLink != default) udo.RoutingOperationResources.U_BlockLink = routingOperationResources.U_BlockLink;



                    // The resource line number is written under the alias that
                    // GetAliasForUDOChildBeanItemPosition returns for this table, not under the
                    // literal U_LineNum used by the operation and property blocks.
                    udo.RoutingOperationResources[
                                UDOChildMethods.GetAliasForUDOChildBeanItemPosition(Constants.BOM_BillOfMaterialRoutingOperationResources.TableName)] = routingOperationResources.U_LineNum;
                    // Resource user-defined fields are applied without the replace argument, so
                    // its default false is passed.
                    UDFsToUdo(udo.RoutingOperationResources, routingOperationResources);

                    // Same null-to-empty normalization as for resources, one level deeper, and it
                    // also changes the model.
                    if (routingOperationResources.RoutingsOperationResourceProperties == null) routingOperationResources.RoutingsOperationResourceProperties = new List<BillOfMaterialRoutingOperationResourceProperties>();

                    var wds5 = (udo.RoutingsOperationResourceProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
                    // This flag belongs to the resource row, so each resource decides on its own
                    // whether its properties are replaced. A null flag again throws.
                    if (!routingOperationResources.WithDefauls.Value)
                    {
                        // Matches are keyed on routing, operation and resource code, all read from
                        // the current resource row set just above. So only the properties of this
                        // one resource are removed, again by descending position.
                        foreach (var i in wds5.Where(childBean => (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtgCode == udo.RoutingOperationResources.U_RtgCode && (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtgOprCode == udo.RoutingOperationResources.U_RtgOprCode && (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtOpRscCode == udo.RoutingOperationResources.U_RtgOprRscCode)
                                                    .Select(x => x.Position)
                                                    .OrderByDescending(x => x)
                                 )
                        {
                            udo.RoutingsOperationResourceProperties.DelRowAtPos(i);
                        }
                    }

                    routingOperationResources.RoutingsOperationResourceProperties.ForEach(routingsOperationResourceProperties =>
                    {
                        udo.RoutingsOperationResourceProperties.SetCurrentLine(udo.RoutingsOperationResourceProperties.Count - 1);

                        if (udo.RoutingsOperationResourceProperties.IsRowFilled())
                        {
                            udo.RoutingsOperationResourceProperties.Add();
                            udo.RoutingsOperationResourceProperties.SetCurrentLine(udo.RoutingsOperationResourceProperties.Count - 1);
                        }
                        // Property rows copy all three keys from the current resource row. The
                        // resource code is stored in U_RtOpRscCode.
                        udo.RoutingsOperationResourceProperties["U_LineNum"] = routingsOperationResourceProperties.U_LineNum;
                        udo.RoutingsOperationResourceProperties.U_RtgOprCode = udo.RoutingOperationResources.U_RtgOprCode;
                        udo.RoutingsOperationResourceProperties.U_RtgCode = udo.RoutingOperationResources.U_RtgCode;
                        udo.RoutingsOperationResourceProperties.U_RtOpRscCode = udo.RoutingOperationResources.U_RtgOprRscCode;
                        if (routingsOperationResourceProperties.U_PrpCode != default) udo.RoutingsOperationResourceProperties.U_PrpCode = routingsOperationResourceProperties.U_PrpCode;
                        if (routingsOperationResourceProperties.U_OprCode != default) udo.RoutingsOperationResourceProperties.U_OprCode = routingsOperationResourceProperties.U_OprCode;
                        if (routingsOperationResourceProperties.U_PrpConType != default) udo.RoutingsOperationResourceProperties.U_PrpConType = routingsOperationResourceProperties.U_PrpConType.Value;
                        if (routingsOperationResourceProperties.U_PrpConValue != default) udo.RoutingsOperationResourceProperties.U_PrpConValue = (double)routingsOperationResourceProperties.U_PrpConValue.Value;
                        if (routingsOperationResourceProperties.U_PrpConValueTo != default) udo.RoutingsOperationResourceProperties.U_PrpConValueTo = (double)routingsOperationResourceProperties.U_PrpConValueTo.Value;
                        if (routingsOperationResourceProperties.U_UnitOfMeasure != default) udo.RoutingsOperationResourceProperties.U_UnitOfMeasure = routingsOperationResourceProperties.U_UnitOfMeasure;
                        if (routingsOperationResourceProperties.U_WordCode != default) udo.RoutingsOperationResourceProperties.U_WordCode = routingsOperationResourceProperties.U_WordCode;
                        if (routingsOperationResourceProperties.U_Remarks != default) udo.RoutingsOperationResourceProperties.U_Remarks = routingsOperationResourceProperties.U_Remarks;
                        UDFsToUdo(udo.RoutingsOperationResourceProperties, routingsOperationResourceProperties, true);
                    });
                });
                #endregion

                #region RoutingOperationProperties
                // Operation properties are handled after resources in the same three steps:
                // normalize a null list, optionally delete rows keyed to this operation, then
                // select-or-add and fill each model row.
                if (routingOperations.RoutingOperationProperties == null) routingOperations.RoutingOperationProperties = new List<BillOfMaterialRoutingOperationProperties>();
               
                var wds1 = (udo.RoutingOperationProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
                if (!routingOperations.WithDefauls.Value)
                {
                    // Only routing and operation code are matched. The resource block above sets
                    // only the resource and resource-property cursors, so these values still come
                    // from the current operation row.
                    foreach (var i in wds1.Where(childBean => (childBean as IBillOfMaterialRoutingOperationProperties).U_RtgCode == udo.RoutingOperations.U_RtgCode && (childBean as IBillOfMaterialRoutingOperationProperties).U_RtgOprCode == udo.RoutingOperations.U_RtgOprCode)
                                                .Select(x => x.Position)
                                                .OrderByDescending(x => x)
                             )
                    {
                        udo.RoutingOperationProperties.DelRowAtPos(i);
                    }
                }
                routingOperations.RoutingOperationProperties.ForEach(routingOperationProperties =>
                {
                    udo.RoutingOperationProperties.SetCurrentLine(udo.RoutingOperationProperties.Count - 1);

                    if (udo.RoutingOperationProperties.IsRowFilled())
                    {
                        udo.RoutingOperationProperties.Add();
                        udo.RoutingOperationProperties.SetCurrentLine(udo.RoutingOperationProperties.Count - 1);
                    }


                    
                    // Keys come from the current operation row, and the line number goes through
                    // the U_LineNum indexer.
                    udo.RoutingOperationProperties["U_LineNum"] = routingOperationProperties.U_LineNum;
                    udo.RoutingOperationProperties.U_RtgCode = udo.RoutingOperations.U_RtgCode;
                    udo.RoutingOperationProperties.U_RtgOprCode = udo.RoutingOperations.U_RtgOprCode;
                    if (routingOperationProperties.U_OprCode != default) udo.RoutingOperationProperties.U_OprCode = routingOperationProperties.U_OprCode;
                    if (routingOperationProperties.U_PrpCode != default) udo.RoutingOperationProperties.U_PrpCode = routingOperationProperties.U_PrpCode;
                    if (routingOperationProperties.U_PrpConType != default) udo.RoutingOperationProperties.U_PrpConType = routingOperationProperties.U_PrpConType.Value;
                    if (routingOperationProperties.U_PrpConValue != default) udo.RoutingOperationProperties.U_PrpConValue = (double)routingOperationProperties.U_PrpConValue.Value;
                    if (routingOperationProperties.U_PrpConValueTo != default) udo.RoutingOperationProperties.U_PrpConValueTo = (double)routingOperationProperties.U_PrpConValueTo.Value;
                    if (routingOperationProperties.U_UnitOfMeasure != default) udo.RoutingOperationProperties.U_UnitOfMeasure = routingOperationProperties.U_UnitOfMeasure;
                    if (routingOperationProperties.U_WordCode != default) udo.RoutingOperationProperties.U_WordCode = routingOperationProperties.U_WordCode;
                    if (routingOperationProperties.U_Remarks != default) udo.RoutingOperationProperties.U_Remarks = routingOperationProperties.U_Remarks;
                    UDFsToUdo(udo.RoutingOperationProperties, routingOperationProperties, true);
                });
                #endregion

                #region RoutingOperationInputOutput
                // Input/output rows go through the same normalize, delete and fill steps.
                if (routingOperations.RoutingsOperationInputOutput == null) routingOperations.RoutingsOperationInputOutput = new List<BillOfMaterialRoutingOperationInputOutput>();
                
                var wds2 = (udo.RoutingsOperationInputOutput as IAdvancedUDOChildBean).IMasterBean.Childs;
                if (!routingOperations.WithDefauls.Value)
                {
                    // This filter also matches U_OprCode of the operation row, besides routing and
                    // operation code. An input/output row with a different operation code is
                    // therefore kept, even when WithDefauls is false.
                    foreach (var i in wds2.Where(childBean => (childBean as IBillOfMaterialRoutingOperationInputOutput).U_RtgCode == udo.RoutingOperations.U_RtgCode && (childBean as IBillOfMaterialRoutingOperationInputOutput).U_RtgOprCode == udo.RoutingOperations.U_RtgOprCode && (childBean as IBillOfMaterialRoutingOperationInputOutput).U_OprCode == udo.RoutingOperations.U_OprCode)
                                                .Select(x => x.Position)
                                                .OrderByDescending(x => x)
                             )
                    {
                        udo.RoutingsOperationInputOutput.DelRowAtPos(i);
                    }
                }

                routingOperations.RoutingsOperationInputOutput.ForEach(routingsOperationInputOutput =>
                {
                    udo.RoutingsOperationInputOutput.SetCurrentLine(udo.RoutingsOperationInputOutput.Count - 1);

                    if (udo.RoutingsOperationInputOutput.IsRowFilled())
                    {
                        udo.RoutingsOperationInputOutput.Add();
                        udo.RoutingsOperationInputOutput.SetCurrentLine(udo.RoutingsOperationInputOutput.Count - 1);
                    }

                   

                    // U_IOOprCode is set through the indexer from the model. It is the key that
                    // the input/output properties below are matched on.
                    udo.RoutingsOperationInputOutput["U_IOOprCode"] = routingsOperationInputOutput.U_IOOprCode;


                    udo.RoutingsOperationInputOutput["U_LineNum"] = routingsOperationInputOutput.U_LineNum;
                    udo.RoutingsOperationInputOutput.U_RtgCode = udo.RoutingOperations.U_RtgCode;
                    udo.RoutingsOperationInputOutput.U_RtgOprCode = udo.RoutingOperations.U_RtgOprCode;
                    // U_OprCode is copied from the operation row, so if the model left the
                    // operation's U_OprCode null, this carries that row's earlier value.
                    udo.RoutingsOperationInputOutput.U_OprCode = udo.RoutingOperations.U_OprCode;
                    if (routingsOperationInputOutput.U_ItemCode != default) udo.RoutingsOperationInputOutput.U_ItemCode = routingsOperationInputOutput.U_ItemCode;
                    if (routingsOperationInputOutput.U_ItemType != default) udo.RoutingsOperationInputOutput.U_ItemType = routingsOperationInputOutput.U_ItemType.Value;
                    if (routingsOperationInputOutput.U_BaseLine != default) udo.RoutingsOperationInputOutput.U_BaseLine = routingsOperationInputOutput.U_BaseLine.Value;
                    if (routingsOperationInputOutput.U_Direction != default) udo.RoutingsOperationInputOutput.U_Direction = routingsOperationInputOutput.U_Direction.Value;
                    if (routingsOperationInputOutput.U_InTimeCalc != default) udo.RoutingsOperationInputOutput.U_InTimeCalc = routingsOperationInputOutput.U_InTimeCalc.Value;
                    if (routingsOperationInputOutput.U_Quantity != default) udo.RoutingsOperationInputOutput.U_Quantity = (double)routingsOperationInputOutput.U_Quantity.Value;
                    if (routingsOperationInputOutput.U_Ratio != default) udo.RoutingsOperationInputOutput.U_Ratio = (double)routingsOperationInputOutput.U_Ratio.Value;
                    UDFsToUdo(udo.RoutingsOperationInputOutput, routingsOperationInputOutput, true);



                    // Null-to-empty normalization for the properties of this input/output row.
                    if (routingsOperationInputOutput.RoutingsOperationInputOutputProperties == null) routingsOperationInputOutput.RoutingsOperationInputOutputProperties = new List<BillOfMaterialRoutingOperationInputOutputProperties>();
                    

                    var wds3 = (udo.RoutingsOperationInputOutputProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
                    // The input/output row's own flag decides whether its properties are replaced.
                    // A null flag throws.
                    if (!routingsOperationInputOutput.WithDefauls.Value)
                    {
                        // The filter reads routing code, operation code and input/output operation
                        // code from the current input/output row set just above. U_OprCode is not
                        // part of the match.
                        foreach (var i in wds3.Where(childBean => (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_RtgCode == udo.RoutingsOperationInputOutput.U_RtgCode && (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_RtgOprCode == udo.RoutingsOperationInputOutput.U_RtgOprCode && (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_IOOprCode == udo.RoutingsOperationInputOutput.U_IOOprCode)
                                                    .Select(x => x.Position)
                                                    .OrderByDescending(x => x)
                             )
                        {
                            udo.RoutingsOperationInputOutputProperties.DelRowAtPos(i);
                        }
                    }

                    routingsOperationInputOutput.RoutingsOperationInputOutputProperties.ForEach(routingsOperationInputOutputProperties =>
                    {
                        udo.RoutingsOperationInputOutputProperties.SetCurrentLine(udo.RoutingsOperationInputOutputProperties.Count - 1);

                        if (udo.RoutingsOperationInputOutputProperties.IsRowFilled())
                        {
                            udo.RoutingsOperationInputOutputProperties.Add();
                            udo.RoutingsOperationInputOutputProperties.SetCurrentLine(udo.RoutingsOperationInputOutputProperties.Count - 1);
                        }
                        // Here the line-number alias comes from the LineNum constant of the
                        // input/output property table.
                        udo.RoutingsOperationInputOutputProperties[Constants.BOM_BillOfMaterialRoutingIOPrpty.LineNum] = routingsOperationInputOutputProperties.U_LineNum;
                        udo.RoutingsOperationInputOutputProperties.U_RtgCode = udo.RoutingsOperationInputOutput.U_RtgCode;
                        udo.RoutingsOperationInputOutputProperties.U_RtgOprCode = udo.RoutingsOperationInputOutput.U_RtgOprCode;
                        udo.RoutingsOperationInputOutputProperties.U_OprCode = udo.RoutingsOperationInputOutput.U_OprCode;
                        // All four keys are taken from the current input/output row.
                        udo.RoutingsOperationInputOutputProperties.U_IOOprCode = udo.RoutingsOperationInputOutput.U_IOOprCode;
                        if (routingsOperationInputOutputProperties.U_PrpCode != default) udo.RoutingsOperationInputOutputProperties.U_PrpCode = routingsOperationInputOutputProperties.U_PrpCode;
                        if (routingsOperationInputOutputProperties.U_PrpConType != default) udo.RoutingsOperationInputOutputProperties.U_PrpConType = routingsOperationInputOutputProperties.U_PrpConType.Value;
                        if (routingsOperationInputOutputProperties.U_PrpConValue != default) udo.RoutingsOperationInputOutputProperties.U_PrpConValue = (double)routingsOperationInputOutputProperties.U_PrpConValue.Value;
                        if (routingsOperationInputOutputProperties.U_PrpConValueTo != default) udo.RoutingsOperationInputOutputProperties.U_PrpConValueTo = (double)routingsOperationInputOutputProperties.U_PrpConValueTo.Value;
                        if (routingsOperationInputOutputProperties.U_UnitOfMeasure != default) udo.RoutingsOperationInputOutputProperties.U_UnitOfMeasure = routingsOperationInputOutputProperties.U_UnitOfMeasure;
                        if (routingsOperationInputOutputProperties.U_WordCode != default) udo.RoutingsOperationInputOutputProperties.U_WordCode = routingsOperationInputOutputProperties.U_WordCode;
                        if (routingsOperationInputOutputProperties.U_Remarks != default) udo.RoutingsOperationInputOutputProperties.U_Remarks = routingsOperationInputOutputProperties.U_Remarks;
                        // No replace argument is given here, so false is passed.
                        UDFsToUdo(udo.RoutingsOperationInputOutputProperties, routingsOperationInputOutputProperties);
                    });
                });
                #endregion

                #region RoutingOperationRelations
                // Relations close each operation with the same normalize, delete and fill steps.
                if (routingOperations.RoutingsOperationRelation == null) routingOperations.RoutingsOperationRelation = new List<BillOfMaterialRoutingOperationRelations>();
                
                var wds4 = (udo.RoutingsOperationRelation as IAdvancedUDOChildBean).IMasterBean.Childs;
                if (!routingOperations.WithDefauls.Value)
                {
                    // Rows are matched on routing code, operation code and U_OprCode of the
                    // current operation row, as for input/output rows.
                    foreach (var i in wds4.Where(childBean => (childBean as IBillOfMaterialRoutingOperationRelations).U_RtgCode == udo.RoutingOperations.U_RtgCode && (childBean as IBillOfMaterialRoutingOperationRelations).U_RtgOprCode == udo.RoutingOperations.U_RtgOprCode && (childBean as IBillOfMaterialRoutingOperationRelations).U_OprCode == udo.RoutingOperations.U_OprCode)
                                                .Select(x => x.Position)
                                                .OrderByDescending(x => x)
                             )
                    {
                        udo.RoutingsOperationRelation.DelRowAtPos(i);
                    }
                }
                routingOperations.RoutingsOperationRelation.ForEach(routingsOperationRelation =>
                {
                    udo.RoutingsOperationRelation.SetCurrentLine(udo.RoutingsOperationRelation.Count - 1);

                    if (udo.RoutingsOperationRelation.IsRowFilled())
                    {
                        udo.RoutingsOperationRelation.Add();
                        udo.RoutingsOperationRelation.SetCurrentLine(udo.RoutingsOperationRelation.Count - 1);
                    }


                    // The line-number alias is resolved through
                    // GetAliasForUDOChildBeanItemPosition for the relation table.
                    udo.RoutingsOperationRelation[
                                UDOChildMethods.GetAliasForUDOChildBeanItemPosition(Constants.BOM_BillOfMaterialRoutingORelation.TableName)] = routingsOperationRelation.U_LineNum;
                    udo.RoutingsOperationRelation.U_RtgCode = udo.RoutingOperations.U_RtgCode;
                    udo.RoutingsOperationRelation.U_RtgOprCode = udo.RoutingOperations.U_RtgOprCode;
                    udo.RoutingsOperationRelation.U_OprCode = udo.RoutingOperations.U_OprCode;
                    // Each time bound, measure and operand is copied on its own. A model can set,
                    // for example, only U_MinTimePre and leave the row's measure and operand as
                    // they were.
                    if (routingsOperationRelation.U_AdjustActBefore != default) udo.RoutingsOperationRelation.U_AdjustActBefore = routingsOperationRelation.U_AdjustActBefore.Value;

                    if( routingsOperationRelation.U_MinTimePre != default) udo.RoutingsOperationRelation.U_MinTimePre = routingsOperationRelation.U_MinTimePre.Value;
                    if( routingsOperationRelation.U_MinTimePreMeasure != default) udo.RoutingsOperationRelation.U_MinTimePreMeasure = routingsOperationRelation.U_MinTimePreMeasure.Value;
                    if( routingsOperationRelation.U_MinTimePreOperand != default) udo.RoutingsOperationRelation.U_MinTimePreOperand = routingsOperationRelation.U_MinTimePreOperand.Value;
                    if( routingsOperationRelation.U_MaxTimePre != default) udo.RoutingsOperationRelation.U_MaxTimePre = routingsOperationRelation.U_MaxTimePre.Value;
                    if( routingsOperationRelation.U_MaxTimePreMeasure != default) udo.RoutingsOperationRelation.U_MaxTimePreMeasure = routingsOperationRelation.U_MaxTimePreMeasure.Value;
                    if( routingsOperationRelation.U_MaxTimePreOperand != default) udo.RoutingsOperationRelation.U_MaxTimePreOperand = routingsOperationRelation.U_MaxTimePreOperand.Value;
                    if( routingsOperationRelation.U_MinTimePost != default) udo.RoutingsOperationRelation.U_MinTimePost = routingsOperationRelation.U_MinTimePost.Value;
                    if( routingsOperationRelation.U_MinTimePostMeasure != default) udo.RoutingsOperationRelation.U_MinTimePostMeasure = routingsOperationRelation.U_MinTimePostMeasure.Value;
                    if( routingsOperationRelation.U_MinTimePostOperand != default) udo.RoutingsOperationRelation.U_MinTimePostOperand = routingsOperationRelation.U_MinTimePostOperand.Value;
                    if( routingsOperationRelation.U_MaxTimePost != default) udo.RoutingsOperationRelation.U_MaxTimePost = routingsOperationRelation.U_MaxTimePost.Value;
                    if( routingsOperationRelation.U_MaxTimePostMeasure != default) udo.RoutingsOperationRelation.U_MaxTimePostMeasure = routingsOperationRelation.U_MaxTimePostMeasure.Value;
                    if( routingsOperationRelation.U_MaxTimePostOperand != default) udo.RoutingsOperationRelation.U_MaxTimePostOperand = routingsOperationRelation.U_MaxTimePostOperand.Value;

                    // Relation user fields are applied without the replace argument.
                    UDFsToUdo(udo.RoutingsOperationRelation, routingsOperationRelation);
                });
                #endregion
            });
        }

        /// <summary>
        /// Applies the routing model's own user-defined fields to the routing bean by alias.
        /// UDFsCount is checked first: when it is zero, nothing is written even if UDFs holds
        /// entries.
        /// </summary>
        protected override void UDFsToUdo(IBillOfMaterialRouting target, BillOfMaterialRouting source, bool replace = false)
        {
            if (source.UDFsCount == 0)
                return;

            // A null list is replaced with an empty one on the source, so a nonzero count with no
            // list writes nothing.
            if (source.UDFs == null) source.UDFs = new List<UDF>();

            // Entries with a null or empty AliasID are skipped. The rest are applied in list order
            // through SetProperty with their raw Value.
            foreach (var udf in source.UDFs.Where(udf => !string.IsNullOrEmpty(udf.AliasID)))
            {
                target.SetProperty((string)udf.AliasID, udf.Value);
            }
        }
    }
}
