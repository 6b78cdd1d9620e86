/*
 * Converts a bill-of-materials routing between the ProcessForce UDO and the plugin model, working
 * on the parent routing's child collections rather than on fields of the passed child row. ToModel
 * walks the parent's input/output lines and relation lines. It attaches to each input/output line
 * its property lines, matched by code, and to each relation line its operation, matched by line
 * number. UpdateExtended goes the other way: for each model line it reuses an empty last row or
 * appends a new one and writes the line there. Property rows are written straight after their
 * input/output row, while that row is still current, so the link codes copied from it belong to
 * the right parent. Null model values leave the UDO field unchanged.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
    public partial class BillOfMaterialRoutingSerializer : ProcessForceUdoChildBeanSerializer<BillOfMaterialRouting, IBillOfMaterialRouting>
    {
        /// <summary>
        /// Builds the model from the parent's collections; the passed child row is used only to
        /// reach the parent. A collection for which the helper returns null is skipped, and the
        /// matching model list stays as the model was created.
        /// </summary>
        public override BillOfMaterialRouting ToModel(IBillOfMaterialRouting udoChild)
        {
            var rtg = udoChild.Parent;
            var model = new BillOfMaterialRouting();

            // The full property collection is read once here and enumerated again for each
            // input/output line below, so every line gets a complete scan of all properties.
            var operationInputOutputRtgLines = CylaliaEnumerableHelper.ToEnumerable(rtg.RoutingsOperationInputOutput);
            var operationInputOutputProperties = CylaliaEnumerableHelper.ToEnumerable(rtg.RoutingsOperationInputOutputProperties);
            if (operationInputOutputRtgLines != null)
            {
                foreach (var operationInputOutputRtgLine in operationInputOutputRtgLines)
                {
                    var rtgIOLine = new RoutingIOLine();
                    rtgIOLine.U_Code = operationInputOutputRtgLine.U_Code;
                    rtgIOLine.U_LineNum = ((IUDOChildBean)operationInputOutputRtgLine).U_LineNum;
                    var operationInputOutputPropertyLines = CylaliaEnumerableHelper.ToEnumerable(operationInputOutputProperties);
                    if (operationInputOutputPropertyLines != null)
                    {
                        foreach (var operationInputOutputPropertyLine in operationInputOutputPropertyLines)
                        {
                            // Properties are joined to input/output lines by U_IOOprCode. A
                            // property whose code matches several lines is copied under each of
                            // them, and one that matches no line is dropped.
                            if (operationInputOutputPropertyLine.U_IOOprCode == operationInputOutputRtgLine.U_IOOprCode)
                            {
                                var properties = new BillOfMaterialRoutingOperationInputOutputProperties();
                                properties.U_PrpCode = operationInputOutputPropertyLine.U_PrpCode;
                                properties.U_OprCode = operationInputOutputPropertyLine.U_OprCode;
                                properties.U_PrpConType = operationInputOutputPropertyLine.U_PrpConType;
                                // These are explicit casts from the UDO's double fields to
                                // decimal; a stored value that is not a number or lies outside
                                // decimal's range makes the cast throw OverflowException.
                                properties.U_PrpConValue = (decimal)operationInputOutputPropertyLine.U_PrpConValue;
                                properties.U_PrpConValueTo = (decimal)operationInputOutputPropertyLine.U_PrpConValueTo;
                                properties.U_UnitOfMeasure = operationInputOutputPropertyLine.U_UnitOfMeasure;
                                properties.U_WordCode = operationInputOutputPropertyLine.U_WordCode;
                                properties.U_Remarks = operationInputOutputPropertyLine.U_Remarks;
                                properties.U_LineNum = ((IUDOChildBean)operationInputOutputPropertyLine).U_LineNum;
                                // User-defined fields are read from the property row itself, not
                                // from the routing, onto the same properties object.
                                UDFsToModel(operationInputOutputPropertyLine, properties);
                                rtgIOLine.RoutingsOperationInputOutputProperties.Add(properties);
                            }
                        }
                    }
                    model.RoutingIOLines.Add(rtgIOLine);
                }
            }

            var operationRelationRtgLines = CylaliaEnumerableHelper.ToEnumerable(rtg.RoutingsOperationRelation);
            var operations = CylaliaEnumerableHelper.ToEnumerable(rtg.RoutingOperations);
            if (operationRelationRtgLines != null)
            {
                foreach (var operationResourceRelationRtgLine in operationRelationRtgLines)
                {
                    var rtgIOLine = new RoutingOperationRelationLine();
                    rtgIOLine.U_LineNum = ((IUDOChildBean)operationResourceRelationRtgLine).U_LineNum;
                    rtgIOLine.U_POprLine = operationResourceRelationRtgLine.U_POprLine;
                    rtgIOLine.U_BaseLine = operationResourceRelationRtgLine.U_BaseLine;
                    rtgIOLine.U_PhantomOprCode = operationResourceRelationRtgLine.U_PhantomOprCode;
                    rtgIOLine.U_PhantomItemCode = operationResourceRelationRtgLine.U_PhantomItemCode;
                    var operationLines = CylaliaEnumerableHelper.ToEnumerable(operations);
                    if (operationLines != null)
                    {
                        foreach (var operationLine in operationLines)
                        {
                            // The operation is chosen by matching its line number to the
                            // relation's U_BaseLine. The loop does not stop on a match, so if
                            // several operations share that line number the last one wins; with no
                            // match, Operation keeps the model's default. Example: U_BaseLine 2
                            // with operations at line numbers 1, 2 and 3 picks the second.
                            if (((IUDOChildBean)operationLine).U_LineNum == operationResourceRelationRtgLine.U_BaseLine)
                            {
                                var tmpOperation = new RoutingOperationLine();
                                tmpOperation.U_OprCode = operationLine.U_OprCode;
                                tmpOperation.U_LineNum = ((IUDOChildBean)operationLine).U_LineNum;
                                UDFsToModel(operationLine, tmpOperation);
                                rtgIOLine.Operation = tmpOperation;
                            }
                        }
                    }

                    model.RoutingOperationRelationLines.Add(rtgIOLine);
                }
            }

            return model;
        }

        /// <summary>
        /// Writes the model's lines into the parent's collections by appending. Existing filled
        /// rows are never looked up or overwritten by line number, so running this twice with the
        /// same model adds the lines twice.
        /// </summary>
        public override IBillOfMaterialRouting UpdateExtended(IBillOfMaterialRouting udoChild, BillOfMaterialRouting model)
        {
            var rtg = udoChild.Parent;
            {
                foreach (var op in model.RoutingIOLines)
                {
                    // Move to the last row; if it already holds data, a new row is added and
                    // selected, otherwise the empty row is reused. Example: with rows 0 and 1
                    // filled, Count is 2 and row 1 is filled, so Add makes Count 3 and row 2 is
                    // written.
                    rtg.RoutingsOperationInputOutput.SetCurrentLine(rtg.RoutingsOperationInputOutput.Count - 1);
                    if (((IAdvancedUDOChildBean)rtg.RoutingsOperationInputOutput).IsRowFilled())
                    {
                        rtg.RoutingsOperationInputOutput.Add();
                        rtg.RoutingsOperationInputOutput.SetCurrentLine(rtg.RoutingsOperationInputOutput.Count - 1);
                    }
                    ((IUDOChildBean)rtg.RoutingsOperationInputOutput)["U_LineNum"] = op.U_LineNum;
                    // U_Code is written without a null check, unlike the property fields below, so
                    // a null code in the model is passed through.
                    rtg.RoutingsOperationInputOutput.U_Code = op.U_Code;

                    // A null property list skips only the properties; the input/output row above
                    // has already been written.
                    if (op.RoutingsOperationInputOutputProperties != null)
                    {
                        foreach (var routingsOperationInputOutputProperties in op.RoutingsOperationInputOutputProperties)
                        {
                            // This is the same reuse-or-append step as for the input/output rows,
                            // applied to the property collection.
                            rtg.RoutingsOperationInputOutputProperties.SetCurrentLine(rtg.RoutingsOperationInputOutputProperties.Count - 1);
                            if (((IAdvancedUDOChildBean)rtg.RoutingsOperationInputOutputProperties).IsRowFilled())
                            {
                                rtg.RoutingsOperationInputOutputProperties.Add();
                                rtg.RoutingsOperationInputOutputProperties.SetCurrentLine(rtg.RoutingsOperationInputOutputProperties.Count - 1);
                            }
                            ((IUDOChildBean)rtg.RoutingsOperationInputOutputProperties)["U_LineNum"] = routingsOperationInputOutputProperties.U_LineNum;
                            // The link codes come from whichever input/output row is current, so
                            // they must be set before the outer loop moves to the next row. This
                            // method does not set these codes on the input/output row, so they
                            // carry whatever that row holds at this point.
                            rtg.RoutingsOperationInputOutputProperties.U_RtgCode = rtg.RoutingsOperationInputOutput.U_RtgCode;
                            rtg.RoutingsOperationInputOutputProperties.U_RtgOprCode = rtg.RoutingsOperationInputOutput.U_RtgOprCode;
                            rtg.RoutingsOperationInputOutputProperties.U_IOOprCode = rtg.RoutingsOperationInputOutput.U_IOOprCode;

                            // Each field is written only when the model value is not null; on a
                            // reused empty row, a skipped field keeps what the row already held.
                            if(routingsOperationInputOutputProperties.U_PrpCode != null) { rtg.RoutingsOperationInputOutputProperties.U_PrpCode = routingsOperationInputOutputProperties.U_PrpCode;}
                            if (routingsOperationInputOutputProperties.U_OprCode != null) { rtg.RoutingsOperationInputOutputProperties.U_OprCode = routingsOperationInputOutputProperties.U_OprCode; }
                            if (routingsOperationInputOutputProperties.U_PrpConType != null) { rtg.RoutingsOperationInputOutputProperties.U_PrpConType = routingsOperationInputOutputProperties.U_PrpConType.Value; }
                            // Decimal model values are narrowed to double for the UDO fields.
                            if (routingsOperationInputOutputProperties.U_PrpConValue != null) { rtg.RoutingsOperationInputOutputProperties.U_PrpConValue = (double)routingsOperationInputOutputProperties.U_PrpConValue; }
                            if (routingsOperationInputOutputProperties.U_PrpConValueTo != null) { rtg.RoutingsOperationInputOutputProperties.U_PrpConValueTo = (double)routingsOperationInputOutputProperties.U_PrpConValueTo; }
                            if (routingsOperationInputOutputProperties.U_UnitOfMeasure != null) { rtg.RoutingsOperationInputOutputProperties.U_UnitOfMeasure = routingsOperationInputOutputProperties.U_UnitOfMeasure; }
                            if (routingsOperationInputOutputProperties.U_WordCode != null) { rtg.RoutingsOperationInputOutputProperties.U_WordCode = routingsOperationInputOutputProperties.U_WordCode; }
                            if (routingsOperationInputOutputProperties.U_Remarks != null) { rtg.RoutingsOperationInputOutputProperties.U_Remarks = routingsOperationInputOutputProperties.U_Remarks; }

                            // User-defined fields are copied after the standard fields, with the
                            // same true flag passed in every call in these files.
                            UDFsToUdo(rtg.RoutingsOperationInputOutputProperties, routingsOperationInputOutputProperties, true);
                        }
                    }
                }
            }

            {
                // Relation lines follow the same reuse-or-append pattern. They are written only
                // after all input/output lines and their properties are done.
                foreach (var operationResourceRelation in model.RoutingOperationRelationLines)
                {
                    rtg.RoutingsOperationRelation.SetCurrentLine(rtg.RoutingsOperationRelation.Count - 1);
                    if (((IAdvancedUDOChildBean)rtg.RoutingsOperationRelation).IsRowFilled())
                    {
                        rtg.RoutingsOperationRelation.Add();
                        rtg.RoutingsOperationRelation.SetCurrentLine(rtg.RoutingsOperationRelation.Count - 1);
                    }

                    ((IUDOChildBean)rtg.RoutingsOperationRelation)["U_LineNum"] = operationResourceRelation.U_LineNum;
                    // The base line is taken from the operation only when one is set; otherwise
                    // the row keeps the value it already holds.
                    if (operationResourceRelation.Operation != null) { rtg.RoutingsOperationRelation.U_BaseLine = operationResourceRelation.Operation.U_LineNum; }
                    // The parent-operation line and the phantom codes are optional; a null keeps
                    // the row's current value.
                    if (operationResourceRelation.U_POprLine != null) { rtg.RoutingsOperationRelation.U_POprLine = operationResourceRelation.U_POprLine.Value; }
                    if (operationResourceRelation.U_PhantomOprCode != null) { rtg.RoutingsOperationRelation.U_PhantomOprCode = operationResourceRelation.U_PhantomOprCode; }
                    if (operationResourceRelation.U_PhantomItemCode != null) { rtg.RoutingsOperationRelation.U_PhantomItemCode = operationResourceRelation.U_PhantomItemCode; }

                    UDFsToUdo(rtg.RoutingsOperationRelation, operationResourceRelation, true);
                }
            }

            // The routing is changed in place through udoChild.Parent, so the same child object is
            // returned.
            return udoChild;
        }
    }
}
