/*
 * Rewrites the child rows of a bill of materials that belong to the routing operation the bean is
 * currently positioned on. Both methods take their routing keys from the current RoutingOperations
 * row, so the caller must select that row first. UpdateRoutingOperationInputOutput appends
 * input/output rows. For each one it can first clear the existing property rows matching the three
 * routing codes, then appends the model's property rows. UpdateRoutingOperationRelation deletes
 * the relation rows based on the current operation line and appends the model's list. Each append
 * fills an empty last row before adding a new one.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
    public partial class BillOfMaterialSerializer : ProcessForceUdoBeanSerializer<BillOfMaterial, IBillOfMaterial>
    {
        /// <summary>
        /// Appends one input/output row per model entry, each with its property rows. Existing
        /// input/output rows are never deleted here; property rows are deleted only when
        /// WithDefauls is false.
        /// </summary>
        public IBillOfMaterial UpdateRoutingOperationInputOutput(IBillOfMaterial udo, BillOfMaterialRoutingOperationRelations model)
        {
            model.BillOfMaterialRoutingOperationInputOutputs.ForEach(routingsOperationInputOutput =>
            {
                // Moves to the last row and adds a new row only if that last row already holds
                // data, so an empty trailing row is filled instead of leaving a blank line behind.
                udo.RoutingsOperationInputOutput.SetCurrentLine(udo.RoutingsOperationInputOutput.Count - 1);
                if ((udo.RoutingsOperationInputOutput as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.RoutingsOperationInputOutput.Add();
                    udo.RoutingsOperationInputOutput.SetCurrentLine(udo.RoutingsOperationInputOutput.Count - 1);
                }


                // The operation code and line number go through the string indexer by column name,
                // while the other fields use typed properties.
                udo.RoutingsOperationInputOutput["U_IOOprCode"] = routingsOperationInputOutput.U_IOOprCode;

                udo.RoutingsOperationInputOutput["U_LineNum"] = routingsOperationInputOutput.U_LineNum;

                // The routing keys come from the bean's current routing operation, not from the
                // model, which ties each new row to that operation whatever the model contains.
                udo.RoutingsOperationInputOutput.U_RtgCode = udo.RoutingOperations.U_RtgCode;
                udo.RoutingsOperationInputOutput.U_RtgOprCode = udo.RoutingOperations.U_RtgOprCode;
                udo.RoutingsOperationInputOutput.U_OprCode = udo.RoutingOperations.U_OprCode;
                if (routingsOperationInputOutput.U_ItemCode != null)
                    udo.RoutingsOperationInputOutput.U_ItemCode = routingsOperationInputOutput.U_ItemCode;
                if (routingsOperationInputOutput.U_ItemType.HasValue)
                    udo.RoutingsOperationInputOutput.U_ItemType = routingsOperationInputOutput.U_ItemType.Value;
                if (routingsOperationInputOutput.U_BaseLine.HasValue)
                    udo.RoutingsOperationInputOutput.U_BaseLine = routingsOperationInputOutput.U_BaseLine.Value;
                if (routingsOperationInputOutput.U_Direction.HasValue)
                    udo.RoutingsOperationInputOutput.U_Direction = routingsOperationInputOutput.U_Direction.Value;
                if (routingsOperationInputOutput.U_InTimeCalc.HasValue)
                    udo.RoutingsOperationInputOutput.U_InTimeCalc = routingsOperationInputOutput.U_InTimeCalc.Value;
                // Quantity and ratio are cast to double for the bean and, like the other optional
                // fields, are written only when the model supplies them.
                if (routingsOperationInputOutput.U_Quantity.HasValue)
                    udo.RoutingsOperationInputOutput.U_Quantity = (double)routingsOperationInputOutput.U_Quantity.Value;
                if (routingsOperationInputOutput.U_Ratio.HasValue)
                    udo.RoutingsOperationInputOutput.U_Ratio = (double)routingsOperationInputOutput.U_Ratio.Value;
                UDFsToUdo(udo.RoutingsOperationInputOutput, routingsOperationInputOutput, true);
                // A null property list is replaced with an empty one on the model itself, so the
                // ForEach below runs zero times instead of failing.
                if (routingsOperationInputOutput.RoutingsOperationInputOutputProperties == null)
                    routingsOperationInputOutput.RoutingsOperationInputOutputProperties = new List<BillOfMaterialRoutingOperationInputOutputProperties>();
                // The deletion scan walks the child beans from the master bean's Childs and casts
                // each one to the properties interface to read its keys.
                var childs = (udo.RoutingsOperationInputOutputProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
                // WithDefauls must have a value, because .Value on an empty nullable throws
                // InvalidOperationException. False means the existing properties of this
                // input/output row are dropped before the model's are added.
                if (!routingsOperationInputOutput.WithDefauls.Value)
                {
                    // Indexes are deleted highest first, so each removal leaves the lower
                    // positions valid. For rows at 2 and 5, deleting 5 and then 2 removes both,
                    // while deleting 2 first would shift the second target to 4.
                    foreach (var del in childs.Where(childBean =>
                                                    (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_RtgCode == udo.RoutingsOperationInputOutput.U_RtgCode &&
                                                    (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_RtgOprCode == udo.RoutingsOperationInputOutput.U_RtgOprCode &&
                                                    (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_IOOprCode == udo.RoutingsOperationInputOutput.U_IOOprCode
                                                 )
                                            .Select(p => (int)p.Index).OrderByDescending(i => i))
                        udo.RoutingsOperationInputOutputProperties.DelRowAtPos(del);
                }
                routingsOperationInputOutput.RoutingsOperationInputOutputProperties.ForEach(routingsOperationInputOutputProperties =>
                {
                    // The same fill-or-add step as for input/output rows, applied to the property
                    // collection.
                    udo.RoutingsOperationInputOutputProperties.SetCurrentLine(udo.RoutingsOperationInputOutputProperties.Count - 1);
                    if ((udo.RoutingsOperationInputOutputProperties as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RoutingsOperationInputOutputProperties.Add();
                        udo.RoutingsOperationInputOutputProperties.SetCurrentLine(udo.RoutingsOperationInputOutputProperties.Count - 1);
                    }


                    udo.RoutingsOperationInputOutputProperties["U_LineNum"] = routingsOperationInputOutputProperties.U_LineNum;

                    // Each property row copies its three keys from the input/output row just
                    // written. These are the keys the deletion above matches on when the method is
                    // called again.
                    udo.RoutingsOperationInputOutputProperties.U_RtgCode = udo.RoutingsOperationInputOutput.U_RtgCode;
                    udo.RoutingsOperationInputOutputProperties.U_RtgOprCode = udo.RoutingsOperationInputOutput.U_RtgOprCode;
                    udo.RoutingsOperationInputOutputProperties.U_IOOprCode = udo.RoutingsOperationInputOutput.U_IOOprCode;
                    if (routingsOperationInputOutputProperties.U_PrpCode != null)
                        udo.RoutingsOperationInputOutputProperties.U_PrpCode = routingsOperationInputOutputProperties.U_PrpCode;
                    if (routingsOperationInputOutputProperties.U_OprCode != null)
                        udo.RoutingsOperationInputOutputProperties.U_OprCode = routingsOperationInputOutputProperties.U_OprCode;
                    if (routingsOperationInputOutputProperties.U_PrpConType.HasValue)
                        udo.RoutingsOperationInputOutputProperties.U_PrpConType = routingsOperationInputOutputProperties.U_PrpConType.Value;
                    if (routingsOperationInputOutputProperties.U_PrpConValue.HasValue)
                        udo.RoutingsOperationInputOutputProperties.U_PrpConValue = (double)routingsOperationInputOutputProperties.U_PrpConValue.Value;
                    if (routingsOperationInputOutputProperties.U_PrpConValueTo.HasValue)
                        udo.RoutingsOperationInputOutputProperties.U_PrpConValueTo = (double)routingsOperationInputOutputProperties.U_PrpConValueTo.Value;
                    if (routingsOperationInputOutputProperties.U_UnitOfMeasure != null)
                        udo.RoutingsOperationInputOutputProperties.U_UnitOfMeasure = routingsOperationInputOutputProperties.U_UnitOfMeasure;
                    if (routingsOperationInputOutputProperties.U_WordCode != null)
                        udo.RoutingsOperationInputOutputProperties.U_WordCode = routingsOperationInputOutputProperties.U_WordCode;
                    if (routingsOperationInputOutputProperties.U_Remarks != null)
                        udo.RoutingsOperationInputOutputProperties.U_Remarks = routingsOperationInputOutputProperties.U_Remarks;
                    UDFsToUdo(udo.RoutingsOperationInputOutputProperties, routingsOperationInputOutputProperties, true);
                });
            });
            return udo;
        }

        /// <summary>
        /// Replaces the relation rows of the current routing operation: rows whose U_BaseLine
        /// equals the operation's U_LineNum are removed, then each model relation is appended with
        /// that base line. An empty model list just removes them.
        /// </summary>
        public IBillOfMaterial UpdateRoutingOperationRelation(IBillOfMaterial udo, BillOfMaterialRoutingOperationRelations model)
        {
            var childs = (udo.RoutingsOperationRelation as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Same highest-index-first deletion as for property rows, here matched on the base
            // line alone.
            foreach (var del in childs.Where(childBean =>
                                            (childBean as IBillOfMaterialRoutingOperationRelations).U_BaseLine == udo.RoutingOperations.U_LineNum)
                                    .Select(p => (int)p.Index).OrderByDescending(i => i))
                udo.RoutingsOperationRelation.DelRowAtPos(del);
            model.RoutingsOperationRelations.ForEach(routingsOperationRelation =>
            {
                udo.RoutingsOperationRelation.SetCurrentLine(udo.RoutingsOperationRelation.Count - 1);
                if ((udo.RoutingsOperationRelation as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.RoutingsOperationRelation.Add();
                    udo.RoutingsOperationRelation.SetCurrentLine(udo.RoutingsOperationRelation.Count - 1);
                }

                udo.RoutingsOperationRelation["U_LineNum"] = routingsOperationRelation.U_LineNum;

                // Setting U_BaseLine from the current operation line lets the deletion above find
                // these rows on the next call.
                udo.RoutingsOperationRelation.U_BaseLine = udo.RoutingOperations.U_LineNum;
                if (routingsOperationRelation.U_POprLine.HasValue)
                    udo.RoutingsOperationRelation.U_POprLine = routingsOperationRelation.U_POprLine.Value;
                if (routingsOperationRelation.U_PhantomOprCode != null)
                    udo.RoutingsOperationRelation.U_PhantomOprCode = routingsOperationRelation.U_PhantomOprCode;
                if (routingsOperationRelation.U_PhantomItemCode != null)
                    udo.RoutingsOperationRelation.U_PhantomItemCode = routingsOperationRelation.U_PhantomItemCode;
                UDFsToUdo(udo.RoutingsOperationRelation, routingsOperationRelation, true);
            });

            return udo;
        }
    }
}
