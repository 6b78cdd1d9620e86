/*
 * Writes the detail rows of one routing operation into three child collections of a manufacturing
 * order: operation properties, operation relations and operation resource properties. Each
 * collection is filled from the matching list on the model, and every loop appends rows the same
 * way: move to the last row, add a new one only if that last row already holds data, then write
 * keys, optional fields and user-defined fields. Property rows take their routing keys from the
 * operation row passed in. Relation rows take its line number as their base line. Resource
 * property rows take their keys from whichever resource row is current in the order.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrder
{
    using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;
    using System.Linq;

    public partial class ManufacturingOrderRoutingOperationsSerializer : ProcessForceUdoChildBeanSerializer<ManufacturingOrderRoutingOperations, IManufacturingOrderRoutingOperations>
    {
        /// <summary>
        /// Only the collections of udo are written; udoChild supplies key values and is returned as
        /// passed in, so a caller chaining on the result gets the operation row, not one of the new
        /// detail rows.
        /// </summary>
        public IManufacturingOrderRoutingOperations FillNew(IManufacturingOrderRoutingOperations udoChild, IManufacturingOrder udo, ManufacturingOrderRoutingOperations model)
        {
            // One property row per model entry; an empty list leaves the collection untouched.
            model.RoutingOperationProperties.ForEach(routingOperationProperties =>
            {
                // Moving to the last index (Count - 1, so index 2 when three rows exist) lets the
                // check below decide whether that row can be reused.
                udo.RoutingOperationProperties.SetCurrentLine(udo.RoutingOperationProperties.Count - 1);

                // A trailing row with no data is overwritten instead of leaving a blank row
                // behind; only a filled row causes a new one to be added and made current, so two
                // entries against one empty row give two rows, not three. If the collection is not
                // an IAdvancedUDOChildBean the condition is false and every entry overwrites the
                // same last row.
                if (udo.RoutingOperationProperties is API.Core.IAdvancedUDOChildBean childBean && childBean.IsRowFilled())
                {
                    udo.RoutingOperationProperties.Add();
                    udo.RoutingOperationProperties.SetCurrentLine(udo.RoutingOperationProperties.Count - 1);
                }

                // The routing code comes from the parent operation row, while order, revision and
                // line number come from the model entry; these four are written through the string
                // indexer by field name.
                udo.RoutingOperationProperties["U_RtgCode"] = udoChild.U_RtgCode;
                udo.RoutingOperationProperties["U_MorCode"] = routingOperationProperties.U_MorCode;
                udo.RoutingOperationProperties["U_RevCode"] = routingOperationProperties.U_RevCode;
                udo.RoutingOperationProperties["U_LineNum"] = routingOperationProperties.U_LineNum;

                // Copying both operation codes from udoChild as well makes the property row match
                // its operation on routing, routing operation and operation code together.
                udo.RoutingOperationProperties.U_RtgOprCode = udoChild.U_RtgOprCode;
                udo.RoutingOperationProperties.U_OprCode = udoChild.U_OprCode;

                // Optional values are written only when present, so a null model field leaves
                // whatever the row already holds, which for a reused trailing row is its existing
                // content.
                if (routingOperationProperties.U_PrpCode != null)
                {
                    udo.RoutingOperationProperties.U_PrpCode = routingOperationProperties.U_PrpCode;
                }
                if (routingOperationProperties.U_PrpConType.HasValue)
                {
                    udo.RoutingOperationProperties.U_PrpConType = routingOperationProperties.U_PrpConType.Value;
                }
                if (routingOperationProperties.U_PrpConValue.HasValue)
                {
                    udo.RoutingOperationProperties.U_PrpConValue = routingOperationProperties.U_PrpConValue.Value;
                }
                if (routingOperationProperties.U_PrpConValueTo.HasValue)
                {
                    udo.RoutingOperationProperties.U_PrpConValueTo = routingOperationProperties.U_PrpConValueTo.Value;
                }

                if (routingOperationProperties.U_UnitOfMeasure != null)
                {
                    udo.RoutingOperationProperties.U_UnitOfMeasure = routingOperationProperties.U_UnitOfMeasure;
                }
                if (routingOperationProperties.U_WordCode != null)
                {
                    udo.RoutingOperationProperties.U_WordCode = routingOperationProperties.U_WordCode;
                }
                if (routingOperationProperties.U_Remarks != null)
                {
                    udo.RoutingOperationProperties.U_Remarks = routingOperationProperties.U_Remarks;
                }

                // User-defined fields of the entry are copied last, after the fixed columns.
                this.UDFsToUdo(udo.RoutingOperationProperties, routingOperationProperties, true);
            });

            var routingOperationRelationRows = udo.RoutingOperationRelations.Where(x => (x as IManufacturingOrderRoutingOperationRelations).U_BaseLine == (udoChild as API.Core.IUDOChildBean).U_LineNum).ToList();

            // Relation rows are appended with the same reuse-or-add rule as the property rows.
            model.RoutingOperationRelations.ForEach(routingOperationRelations =>
            {
                udo.RoutingOperationRelations.SetCurrentLine(udo.RoutingOperationRelations.Count - 1);

                if (udo.RoutingOperationRelations is API.Core.IAdvancedUDOChildBean childBean && childBean.IsRowFilled())
                {
                    udo.RoutingOperationRelations.Add();
                    udo.RoutingOperationRelations.SetCurrentLine(udo.RoutingOperationRelations.Count - 1);
                }

                udo.RoutingOperationRelations["U_LineNum"] = routingOperationRelations.U_LineNum;
                udo.RoutingOperationRelations.U_BaseLine = udoChild.U_LineNum;

                // U_POprLine is optional; without a value the row keeps its current one.
                if (routingOperationRelations.U_POprLine.HasValue)
                {
                    udo.RoutingOperationRelations.U_POprLine = routingOperationRelations.U_POprLine.Value;
                }

                this.UDFsToUdo(udo.RoutingOperationRelations, routingOperationRelations, true);
            });

            var routingOperationResourceRelation = udo.RoutingOperationResources.Where(x => (x as IManufacturingOrderRoutingOperationResources).U_RtgCode == udoChild.U_RtgCode
                                                                                        && (x as IManufacturingOrderRoutingOperationResources).U_RtgOprCode == udoChild.U_RtgOprCode
                                                                                        && (x as IManufacturingOrderRoutingOperationResources).U_OprCode == udoChild.U_OprCode).FirstOrDefault();

            var routingOperationResourceProperties = routingOperationResourceRelation != null ?
                udo.RoutingOperationResourceProperties.Where(x => (x as IManufacturingOrderRoutingOperationResourceProperties).U_RtgCode == udo.RoutingOperationResources.U_RtgCode
                                                                                                && (x as IManufacturingOrderRoutingOperationResourceProperties).U_RtgOprCode == udo.RoutingOperationResources.U_RtgOprCode
                                                                                                && (x as IManufacturingOrderRoutingOperationResourceProperties).U_OprCode == udo.RoutingOperationResources.U_OprCode).ToList() :
                null;

            // Resource property rows follow the same reuse-or-add rule.
            model.RoutingOperationResourceProperties.ForEach(routingOperationResourceProperties =>
            {
                udo.RoutingOperationResourceProperties.SetCurrentLine(udo.RoutingOperationResourceProperties.Count - 1);

                if (udo.RoutingOperationResourceProperties is API.Core.IAdvancedUDOChildBean childBean && childBean.IsRowFilled())
                {
                    udo.RoutingOperationResourceProperties.Add();
                    udo.RoutingOperationResourceProperties.SetCurrentLine(udo.RoutingOperationResourceProperties.Count - 1);
                }

                // Routing, routing operation and operation codes are read from the row
                // udo.RoutingOperationResources is currently positioned on, not from udoChild, so
                // that collection's current line decides which resource these rows belong to.
                udo.RoutingOperationResourceProperties["U_RtgCode"] = udo.RoutingOperationResources.U_RtgCode;
                udo.RoutingOperationResourceProperties["U_MorCode"] = routingOperationResourceProperties.U_MorCode;
                udo.RoutingOperationResourceProperties["U_RevCode"] = routingOperationResourceProperties.U_RevCode;
                udo.RoutingOperationResourceProperties["U_LineNum"] = routingOperationResourceProperties.U_LineNum;

                udo.RoutingOperationResourceProperties.U_RtgOprCode = udo.RoutingOperationResources.U_RtgOprCode;
                udo.RoutingOperationResourceProperties.U_OprCode = udo.RoutingOperationResources.U_OprCode;

                // U_RtOpRscCode and the remaining optional fields are written only when the model
                // entry supplies a value.
                if (routingOperationResourceProperties.U_RtOpRscCode.HasValue)
                {
                    udo.RoutingOperationResourceProperties.U_RtOpRscCode = routingOperationResourceProperties.U_RtOpRscCode.Value;
                }
                if (routingOperationResourceProperties.U_PrpCode != null)
                {
                    udo.RoutingOperationResourceProperties.U_PrpCode = routingOperationResourceProperties.U_PrpCode;
                }
                if (routingOperationResourceProperties.U_PrpConType.HasValue)
                {
                    udo.RoutingOperationResourceProperties.U_PrpConType = routingOperationResourceProperties.U_PrpConType.Value;
                }
                if (routingOperationResourceProperties.U_PrpConValue.HasValue)
                {
                    udo.RoutingOperationResourceProperties.U_PrpConValue = routingOperationResourceProperties.U_PrpConValue.Value;
                }
                if (routingOperationResourceProperties.U_PrpConValueTo.HasValue)
                {
                    udo.RoutingOperationResourceProperties.U_PrpConValueTo = routingOperationResourceProperties.U_PrpConValueTo.Value;
                }

                if (routingOperationResourceProperties.U_UnitOfMeasure != null)
                {
                    udo.RoutingOperationResourceProperties.U_UnitOfMeasure = routingOperationResourceProperties.U_UnitOfMeasure;
                }
                if (routingOperationResourceProperties.U_WordCode != null)
                {
                    udo.RoutingOperationResourceProperties.U_WordCode = routingOperationResourceProperties.U_WordCode;
                }
                if (routingOperationResourceProperties.U_Remarks != null)
                {
                    udo.RoutingOperationResourceProperties.U_Remarks = routingOperationResourceProperties.U_Remarks;
                }

                this.UDFsToUdo(udo.RoutingOperationResourceProperties, routingOperationResourceProperties, true);
            });

            return udoChild;
        }
    }
}
