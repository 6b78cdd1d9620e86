/*
 * Copies one manufacturing-order routing operation between the API model and the ProcessForce bean
 * collections, in both directions. CustomSerializeUdoToEntity reads the model and writes bean
 * rows. CustomSerializeEntityToUdo reads bean rows and builds model objects. Each child collection
 * is a flat table on the master bean that holds rows for every operation, so rows of this
 * operation are found by routing code, routing-operation code and operation code; relations are
 * found by base line. On write, the order is: input/output rows with their properties, then
 * operation properties, relations, and resources with their properties.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;
using IManufacturingOrderRoutingOperations =
CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderRoutingOperations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrder
{
    public partial class
        ManufacturingOrderRoutingOperationsSerializer : ProcessForceUdoChildBeanSerializer<
            ManufacturingOrderRoutingOperations, IManufacturingOrderRoutingOperations>
    {
        /// <summary>
        /// Writes the model operation into the bean collections. The input/output,
        /// operation-property and relation rows of this operation are deleted and rebuilt from the
        /// request. Resources and resource properties are matched by line number and updated in
        /// place, or appended when no match exists. Fields that are null in the request leave the
        /// bean value as it is. Each block works on the bean's current row, so a nested block
        /// relies on its parent row still being current while it runs.
        /// </summary>
        protected override void CustomSerializeUdoToEntity(ManufacturingOrderRoutingOperations udoChild,
            IManufacturingOrderRoutingOperations udo)
        {
            // Childs holds the input/output rows of every operation on the document, not just this
            // one. The filter below picks this operation's rows by comparing the three codes.
            var routingOperationInputOutputMasterBean =
                    ((IAdvancedUDOChildBean)udo.RoutingOperationInputOutput).IMasterBean.Childs;
            // Rows are removed by position. Positions are collected and sorted highest first, so
            // removing one row cannot move a row that is still to be removed. Example: matches at
            // positions 1, 3 and 4 are removed as 4, 3, then 1. ToList fixes the set of positions
            // before the first DelRowAtPos runs.
            routingOperationInputOutputMasterBean
                    .Where(childBean =>
                         ((IManufacturingOrderRoutingOperationInputOutput)childBean).U_RtgCode == udoChild.U_RtgCode &&
                         ((IManufacturingOrderRoutingOperationInputOutput)childBean).U_RtgOprCode == udoChild.U_RtgOprCode &&
                         ((IManufacturingOrderRoutingOperationInputOutput)childBean).U_OprCode == udoChild.U_OprCode)
                    .Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition)
                    .OrderByDescending(i => i)
                    .ToList()
                    .ForEach(i => udo.RoutingOperationInputOutput.DelRowAtPos(i));

            // The delete above has already run. A request with no input/output list therefore
            // leaves this operation with no input/output rows.
            if (udoChild.RoutingOperationInputOutput != null)
            {
                udoChild.RoutingOperationInputOutput
                        .ForEach(routingOperationInputOutput =>
                         {
                             udo.RoutingOperationInputOutput.SetCurrentLine(udo.RoutingOperationInputOutput.Count - 1);
                             if (((IAdvancedUDOChildBean)udo.RoutingOperationInputOutput).IsRowFilled())
                             {
                                 udo.RoutingOperationInputOutput.Add();
                                 udo.RoutingOperationInputOutput.SetCurrentLine(
                                          udo.RoutingOperationInputOutput.Count - 1);
                             }

                             // These codes come from the operation, not from the input/output
                             // entry. The new row is linked to the operation whose codes the
                             // request carries.
                             udo.RoutingOperationInputOutput.U_RtgOprCode = udoChild.U_RtgOprCode;
                             udo.RoutingOperationInputOutput.U_OprCode = udoChild.U_OprCode;
                             // Each optional field is written only when the request supplies it. A
                             // field left null keeps whatever value the current row already has,
                             // which is the bean's default on a newly added row.
                             if (routingOperationInputOutput.U_IOOprCode.HasValue)
                                 udo.RoutingOperationInputOutput.U_IOOprCode = routingOperationInputOutput.U_IOOprCode.Value;
                             if (routingOperationInputOutput.U_ItemCode != null)
                                 udo.RoutingOperationInputOutput.U_ItemCode = routingOperationInputOutput.U_ItemCode;
                             if (routingOperationInputOutput.U_Direction.HasValue)
                                 udo.RoutingOperationInputOutput.U_Direction = routingOperationInputOutput.U_Direction.Value;
                             if (routingOperationInputOutput.U_ItemType.HasValue)
                                 udo.RoutingOperationInputOutput.U_ItemType = routingOperationInputOutput.U_ItemType.Value;
                             if (routingOperationInputOutput.U_BaseLine.HasValue)
                                 udo.RoutingOperationInputOutput.U_BaseLine = routingOperationInputOutput.U_BaseLine.Value;
                             if (routingOperationInputOutput.U_InTimeCalc.HasValue)
                                 udo.RoutingOperationInputOutput.U_InTimeCalc = routingOperationInputOutput.U_InTimeCalc.Value;
                             // The model value is cast to double because that is the type the bean
                             // field takes.
                             if (routingOperationInputOutput.U_Quantity.HasValue)
                                 udo.RoutingOperationInputOutput.U_Quantity = (double)routingOperationInputOutput.U_Quantity.Value;
                             if (routingOperationInputOutput.U_Ratio.HasValue)
                                 udo.RoutingOperationInputOutput.U_Ratio = (double)routingOperationInputOutput.U_Ratio.Value;
                             // Copies user-defined fields from the request entry onto the same
                             // current row, after the standard fields have been set.
                             UDFsToUdo(udo.RoutingOperationInputOutput, routingOperationInputOutput, true);
                             // An empty list replaces null so the ForEach further down can run.
                             // The delete step still runs on an empty list, so an entry sent
                             // without properties loses its stored properties unless WithDefauls
                             // is true.
                             if (routingOperationInputOutput.RoutingOperationInputOutputProperties == null)
                                 routingOperationInputOutput.RoutingOperationInputOutputProperties =
                                          new List<ManufacturingOrderRoutingOperationInputOutputProperties>();
                             // Like the input/output table, this collection holds property rows of
                             // every input/output line. The filter below keys on the codes of the
                             // input/output row that is current right now. That is why this block
                             // must run after that row's fields, including U_IOOprCode, have been
                             // written.
                             var routingOperationInputOutputPropertiesMasterBean =
                                     ((IAdvancedUDOChildBean)udo.RoutingOperationInputOutputProperties).IMasterBean.Childs;
                             // A request without WithDefauls is treated as false. When it is
                             // false, the existing
                             // properties of this input/output row are deleted first, highest
                             // position first. When it is true, existing rows stay and the
                             // incoming ones are added after them.
                             if (!routingOperationInputOutput.WithDefauls.GetValueOrDefault())
                                 routingOperationInputOutputPropertiesMasterBean
                                         .Where(childBean =>
                                              ((IManufacturingOrderRoutingOperationInputOutputProperties)childBean)
                                              .U_RtgCode ==
                                              udo.RoutingOperationInputOutput.U_RtgCode &&
                                              ((IManufacturingOrderRoutingOperationInputOutputProperties)childBean)
                                              .U_RtgOprCode ==
                                              udo.RoutingOperationInputOutput.U_RtgOprCode &&
                                              ((IManufacturingOrderRoutingOperationInputOutputProperties)childBean)
                                              .U_OprCode ==
                                              udo.RoutingOperationInputOutput.U_OprCode &&
                                              ((IManufacturingOrderRoutingOperationInputOutputProperties)childBean)
                                              .U_IOOprCode ==
                                              udo.RoutingOperationInputOutput.U_IOOprCode).Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition)
                                         .OrderByDescending(i => i)
                                         .ToList()
                                         .ForEach(i => udo.RoutingOperationInputOutputProperties.DelRowAtPos(i));
                             // Each property is appended under the input/output row written just
                             // above. Its keys are read from that row, which stays current in its
                             // own collection while the property rows are added.
                             routingOperationInputOutput.RoutingOperationInputOutputProperties.ForEach(
                                      routingOperationInputOutputProperties =>
                                      {
                                          // Same append-or-reuse step as for input/output rows,
                                          // applied to the property collection.
                                          udo.RoutingOperationInputOutputProperties.SetCurrentLine(
                                                   udo.RoutingOperationInputOutputProperties.Count - 1);
                                          if (((IAdvancedUDOChildBean)udo.RoutingOperationInputOutputProperties).IsRowFilled())
                                          {
                                              udo.RoutingOperationInputOutputProperties.Add();
                                              udo.RoutingOperationInputOutputProperties.SetCurrentLine(
                                                       udo.RoutingOperationInputOutputProperties.Count - 1);
                                          }

                                          // These keys are copied from the current input/output
                                          // row, not from the request. They match the four codes
                                          // the delete filter above uses to find this row's
                                          // properties.
                                          udo.RoutingOperationInputOutputProperties.U_RtgOprCode =
                                                  udo.RoutingOperationInputOutput.U_RtgOprCode;
                                          udo.RoutingOperationInputOutputProperties.U_OprCode =
                                                  udo.RoutingOperationInputOutput.U_OprCode;
                                          udo.RoutingOperationInputOutputProperties.U_IOOprCode =
                                                  udo.RoutingOperationInputOutput.U_IOOprCode;
                                          // Optional property fields follow the same rule: only
                                          // non-null request values overwrite the row.
                                          if (routingOperationInputOutputProperties.U_PrpCode != null)
                                              udo.RoutingOperationInputOutputProperties.U_PrpCode =
                                                      routingOperationInputOutputProperties.U_PrpCode;
                                          if (routingOperationInputOutputProperties.U_PrpConType.HasValue)
                                              udo.RoutingOperationInputOutputProperties.U_PrpConType =
                                                      routingOperationInputOutputProperties.U_PrpConType.Value;
                                          if (routingOperationInputOutputProperties.U_PrpConValue.HasValue)
                                              udo.RoutingOperationInputOutputProperties.U_PrpConValue =
                                                      (double)routingOperationInputOutputProperties.U_PrpConValue.Value;
                                          if (routingOperationInputOutputProperties.U_PrpConValueTo.HasValue)
                                              udo.RoutingOperationInputOutputProperties.U_PrpConValueTo =
                                                      (double)routingOperationInputOutputProperties.U_PrpConValueTo.Value;
                                          if (routingOperationInputOutputProperties.U_UnitOfMeasure != null)
                                              udo.RoutingOperationInputOutputProperties.U_UnitOfMeasure =
                                                      routingOperationInputOutputProperties.U_UnitOfMeasure;
                                          if (routingOperationInputOutputProperties.U_WordCode != null)
                                              udo.RoutingOperationInputOutputProperties.U_WordCode =
                                                      routingOperationInputOutputProperties.U_WordCode;
                                          if (routingOperationInputOutputProperties.U_Remarks != null)
                                              udo.RoutingOperationInputOutputProperties.U_Remarks =
                                                      routingOperationInputOutputProperties.U_Remarks;
                                          // User-defined fields of the property entry are copied
                                          // last, onto the same current property row.
                                          UDFsToUdo(udo.RoutingOperationInputOutputProperties,
                                                   routingOperationInputOutputProperties, true);
                                      });
                         });
            }

            // Operation-level properties are replaced the same way as input/output rows. All rows
            // with this operation's three codes are removed, highest position first, before the
            // request's rows are appended.
            var routingOperationPropertiesMasterBean =
                    ((IAdvancedUDOChildBean)udo.RoutingOperationProperties).IMasterBean.Childs;
            routingOperationPropertiesMasterBean
                    .Where(childBean =>
                         ((IManufacturingOrderRoutingOperationProperties)childBean).U_RtgCode == udoChild.U_RtgCode &&
                         ((IManufacturingOrderRoutingOperationProperties)childBean).U_RtgOprCode == udoChild.U_RtgOprCode &&
                         ((IManufacturingOrderRoutingOperationProperties)childBean).U_OprCode == udoChild.U_OprCode)
                    .Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition)
                    .OrderByDescending(i => i)
                    .ToList()
                    .ForEach(i => udo.RoutingOperationProperties.DelRowAtPos(i));

            // A null list leaves this operation with no property rows, because the delete has
            // already happened.
            if (udoChild.RoutingOperationProperties != null)
            {
                udoChild.RoutingOperationProperties
                        .ForEach(routingOperationProperties =>
                         {
                             // Append-or-reuse step for the operation-properties collection.
                             udo.RoutingOperationProperties.SetCurrentLine(udo.RoutingOperationProperties.Count - 1);
                             if (((IAdvancedUDOChildBean)udo.RoutingOperationProperties).IsRowFilled())
                             {
                                 udo.RoutingOperationProperties.Add();
                                 udo.RoutingOperationProperties.SetCurrentLine(udo.RoutingOperationProperties.Count - 1);
                             }

                             // The new row is bound to this operation through its
                             // routing-operation and operation codes.
                             udo.RoutingOperationProperties.U_RtgOprCode = udoChild.U_RtgOprCode;
                             udo.RoutingOperationProperties.U_OprCode = udoChild.U_OprCode;
                             if (routingOperationProperties.U_PrpCode != null)
                                 udo.RoutingOperationProperties.U_PrpCode = routingOperationProperties.U_PrpCode;
                             if (routingOperationProperties.U_PrpConType.HasValue)
                                 udo.RoutingOperationProperties.U_PrpConType = routingOperationProperties.U_PrpConType.Value;
                             if (routingOperationProperties.U_PrpConValue.HasValue)
                                 udo.RoutingOperationProperties.U_PrpConValue = (double)routingOperationProperties.U_PrpConValue.Value;
                             if (routingOperationProperties.U_PrpConValueTo.HasValue)
                                 udo.RoutingOperationProperties.U_PrpConValueTo = (double)routingOperationProperties.U_PrpConValueTo.Value;
                             if (routingOperationProperties.U_UnitOfMeasure != null)
                                 udo.RoutingOperationProperties.U_UnitOfMeasure = routingOperationProperties.U_UnitOfMeasure;
                             if (routingOperationProperties.U_WordCode != null)
                                 udo.RoutingOperationProperties.U_WordCode = routingOperationProperties.U_WordCode;
                             if (routingOperationProperties.U_Remarks != null)
                                 udo.RoutingOperationProperties.U_Remarks = routingOperationProperties.U_Remarks;
                             UDFsToUdo(udo.RoutingOperationProperties, routingOperationProperties, true);
                         });
            }

            // Relations belong to an operation through U_BaseLine, which holds the operation's
            // U_LineNum. Every relation whose base line equals this operation's line number is
            // removed, highest position first.
            var routingOperationRelationsMasterBean =
                    ((IAdvancedUDOChildBean)udo.RoutingOperationRelations).IMasterBean.Childs;
            routingOperationRelationsMasterBean
                    .Where(childBean =>
                         ((IManufacturingOrderRoutingOperationRelations)childBean).U_BaseLine == udoChild.U_LineNum).Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition)
                    .OrderByDescending(i => i)
                    .ToList()
                    .ForEach(i => udo.RoutingOperationRelations.DelRowAtPos(i));

            if (udoChild.RoutingOperationRelations != null)
            {
                // Each relation entry is applied to an existing row that has the same U_LineNum,
                // or else to an appended row. The lookup searches the relation collection captured
                // before the delete. It has no base-line filter, so the row found can be one that
                // was stored under any operation.
                udoChild.RoutingOperationRelations.ForEach(routingOperationRelations =>
                 {
                     var currentRoutingOperationRelations = routingOperationRelationsMasterBean
                                                               .Where(childBean =>
                                                                  ((IManufacturingOrderRoutingOperationRelations)childBean).U_LineNum == routingOperationRelations.U_LineNum)
                                                               .FirstOrDefault() as IManufacturingOrderRoutingOperationRelations;

                     // No row has that line number, so a row is appended or the empty last row is
                     // reused.
                     if (currentRoutingOperationRelations == null)
                     {
                         udo.RoutingOperationRelations.SetCurrentLine(udo.RoutingOperationRelations.Count - 1);
                         if (((IAdvancedUDOChildBean)udo.RoutingOperationRelations).IsRowFilled())
                         {
                             udo.RoutingOperationRelations.Add();
                             udo.RoutingOperationRelations.SetCurrentLine(udo.RoutingOperationRelations.Count - 1);
                         }

                         // The collection object stands for its current row. From here on, both
                         // branches write through the same interface.
                         currentRoutingOperationRelations = udo.RoutingOperationRelations;
                     }

                     // The relation is always pointed at this operation, whether it was found or
                     // newly created.
                     currentRoutingOperationRelations.U_BaseLine = udoChild.U_LineNum;
                     if (routingOperationRelations.U_RelOprCode != null)
                         currentRoutingOperationRelations.U_RelOprCode = routingOperationRelations.U_RelOprCode;

                     // User-defined fields are copied onto the relation row that was found or
                     // created.
                     UDFsToUdo(currentRoutingOperationRelations, routingOperationRelations, true);
                 });
            }

            // Resources have no delete step. Stored resource rows that the request does not
            // mention stay untouched, and a null list changes nothing here.
            if (udoChild.RoutingOperationResources != null)
            {
                udoChild.RoutingOperationResources.ForEach(routingOperationResources =>
                 {
                     // Resource-property rows for every resource of the document. This is captured
                     // before the resource row below is found or created.
                     var routingOperationResourcePropertiesMasterBean =
                             ((IAdvancedUDOChildBean)udo.RoutingOperationResourceProperties).IMasterBean.Childs;

                     // The resource row is found by line number across all resources of the
                     // document. A new or zero line number that matches nothing falls through to
                     // creating a row.
                     var routingOperationResourcesItem = ((IAdvancedUDOChildBean)udo.RoutingOperationResources).IMasterBean.Childs
                                                               .Where(childBean =>
                                                                  ((IManufacturingOrderRoutingOperationResources)childBean).U_LineNum == routingOperationResources.U_LineNum)
                                                               .FirstOrDefault() as IManufacturingOrderRoutingOperationResources;

                     // Only a newly created resource row gets this operation's codes. A row found
                     // by line number keeps the codes it already had.
                     if (routingOperationResourcesItem == null)
                     {
                         udo.RoutingOperationResources.SetCurrentLine(udo.RoutingOperationResources.Count - 1);
                         if (((IAdvancedUDOChildBean)udo.RoutingOperationResources).IsRowFilled())
                         {
                             udo.RoutingOperationResources.Add();
                             udo.RoutingOperationResources.SetCurrentLine(udo.RoutingOperationResources.Count - 1);
                         }

                         routingOperationResourcesItem = udo.RoutingOperationResources;
                         routingOperationResourcesItem.U_RtgOprCode = udoChild.U_RtgOprCode;
                         routingOperationResourcesItem.U_OprCode = udoChild.U_OprCode;
                     }

                     // The resource code is taken from the nested resource object when the request
                     // includes one. Otherwise the row's resource code is left as it is.
                     if (routingOperationResources.RoutingOperationResource != null)
                         routingOperationResourcesItem.U_ResCode = routingOperationResources.RoutingOperationResource.ResCode;
                     if (routingOperationResources.U_RtOpRscCode.HasValue)
                         routingOperationResourcesItem.U_RtOpRscCode = routingOperationResources.U_RtOpRscCode.Value;
                     if (routingOperationResources.U_PrpConType.HasValue)
                         routingOperationResourcesItem.U_PrpConType = routingOperationResources.U_PrpConType.Value;
                     if (routingOperationResources.U_NoOfMan.HasValue)
                         routingOperationResourcesItem.U_NoOfMan = routingOperationResources.U_NoOfMan.Value;
                     if (routingOperationResources.U_DurTime.HasValue)
                         routingOperationResourcesItem.U_DurTime = routingOperationResources.U_DurTime.Value;
                     if (routingOperationResources.U_Quantity.HasValue)
                         routingOperationResourcesItem.U_Quantity = routingOperationResources.U_Quantity.Value;
                     if (routingOperationResources.U_Ratio.HasValue)
                         routingOperationResourcesItem.U_Ratio = routingOperationResources.U_Ratio.Value;
                     if (routingOperationResources.U_UnitOfMeasure != null)
                         routingOperationResourcesItem.U_UnitOfMeasure = routingOperationResources.U_UnitOfMeasure;
                     if (routingOperationResources.U_PrpCode != null)
                         routingOperationResourcesItem.U_PrpCode = routingOperationResources.U_PrpCode;
                     UDFsToUdo(routingOperationResourcesItem, routingOperationResources, true);
                     // Collects the resource-property rows to delete. These are rows of this
                     // resource whose line number is not in the request, plus any unfilled row
                     // from any operation. Because && binds tighter than ||, the IsRowFilled test
                     // applies on its own. The list is built before WithDefauls is checked, and it
                     // throws if RoutingOperationResourceProperties is null.
                     var routingOperationResourcePropertiesClear =
                             routingOperationResourcePropertiesMasterBean.Where(
                                      childBean =>
                                              ((IManufacturingOrderRoutingOperationResourceProperties)childBean)
                                              .U_RtgCode ==
                                              routingOperationResourcesItem.U_RtgCode &&
                                              ((IManufacturingOrderRoutingOperationResourceProperties)childBean)
                                              .U_RtgOprCode ==
                                              routingOperationResourcesItem.U_RtgOprCode &&
                                              ((IManufacturingOrderRoutingOperationResourceProperties)childBean)
                                              .U_OprCode ==
                                              routingOperationResourcesItem.U_OprCode &&
                                              ((IManufacturingOrderRoutingOperationResourceProperties)childBean)
                                              .U_RtOpRscCode ==
                                              routingOperationResourcesItem.U_RtOpRscCode &&
                                              !routingOperationResources
                                                      .RoutingOperationResourceProperties.Any(
                                                           routingOperationResourceProperties =>
                                                                   ((IManufacturingOrderRoutingOperationResourceProperties)
                                                                    childBean).U_LineNum ==
                                                                   routingOperationResourceProperties.U_LineNum) ||
                                              !((IAdvancedUDOChildBean)childBean).IsRowFilled()).Select(i => ((IAdvancedUDOChildBean)i).CurrentPosition)
                                     .OrderByDescending(i => i)
                                     .ToList();

                     if (!routingOperationResources.WithDefauls.GetValueOrDefault())
                         routingOperationResourcePropertiesClear.ForEach(i =>
                                          udo.RoutingOperationResourceProperties.DelRowAtPos(i));

                     // Each property entry either updates a stored row or adds a new one,
                     // depending on its line number.
                     routingOperationResources.RoutingOperationResourceProperties.ForEach(
                              routingOperationResourceProperties =>
                              {
                                  udo.RoutingOperationResourceProperties.SetCurrentLine(
                                           udo.RoutingOperationResourceProperties.Count - 1);

                                  IManufacturingOrderRoutingOperationResourceProperties
                                          currentRoutingOperationResourceProperties = null;
                                  // A line number of zero marks a new property. It goes through
                                  // the append-or-reuse step and is written on the current row.
                                  if (routingOperationResourceProperties.U_LineNum == 0)
                                  {
                                      udo.RoutingOperationResourceProperties.SetCurrentLine(
                                               udo.RoutingOperationResourceProperties.Count -
                                               1);
                                      if (((IAdvancedUDOChildBean)udo.RoutingOperationResourceProperties).IsRowFilled())
                                      {
                                          udo.RoutingOperationResourceProperties.Add();
                                          udo.RoutingOperationResourceProperties
                                             .SetCurrentLine(
                                                      udo.RoutingOperationResourceProperties
                                                         .Count - 1);
                                      }

                                      currentRoutingOperationResourceProperties =
                                              udo.RoutingOperationResourceProperties;
                                  }
                                  else
                                  {
                                      // A non-zero line number must match a stored property row.
                                      // The search covers every resource property on the document,
                                      // not only this resource's rows.
                                      currentRoutingOperationResourceProperties =
                                              (IManufacturingOrderRoutingOperationResourceProperties)
                                              routingOperationResourcePropertiesMasterBean.FirstOrDefault(
                                                       childBean =>
                                                               ((IManufacturingOrderRoutingOperationResourceProperties)
                                                                childBean).U_LineNum ==
                                                               routingOperationResourceProperties
                                                                   .U_LineNum);

                                      // A missing row stops the whole write with
                                      // NotFoundException, naming the line-number field and the
                                      // value. Example: a request line number of 7 with no stored
                                      // row 7 throws with the text "7".
                                      if (currentRoutingOperationResourceProperties == null)
                                          throw new NotFoundException(
                                                   "CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderRoutingOperationResourceProperties.U_LineNum",
                                                   $"{routingOperationResourceProperties.U_LineNum}");
                                  }

                                  // The routing-operation and operation codes always follow the
                                  // parent resource row. An existing row found by line number is
                                  // therefore written with this resource's codes.
                                  currentRoutingOperationResourceProperties.U_RtgOprCode = routingOperationResourcesItem.U_RtgOprCode;
                                  currentRoutingOperationResourceProperties.U_OprCode = routingOperationResourcesItem.U_OprCode;
                                  // Remaining optional fields are written only when the request
                                  // supplies them. The same rule applies as for the other
                                  // collections.
                                  if (routingOperationResourceProperties.U_RtOpRscCode.HasValue)
                                      currentRoutingOperationResourceProperties.U_RtOpRscCode = 
                                              routingOperationResourceProperties.U_RtOpRscCode.Value;
                                  if (routingOperationResourceProperties.U_PrpCode != null)
                                      currentRoutingOperationResourceProperties.U_PrpCode = routingOperationResourceProperties.U_PrpCode;
                                  if (routingOperationResourceProperties.U_PrpConType.HasValue)
                                      currentRoutingOperationResourceProperties.U_PrpConType = 
                                              routingOperationResourceProperties.U_PrpConType.Value;
                                  if (routingOperationResourceProperties.U_PrpConValue.HasValue)
                                      currentRoutingOperationResourceProperties.U_PrpConValue = 
                                              (double)routingOperationResourceProperties.U_PrpConValue.Value;
                                  if (routingOperationResourceProperties.U_PrpConValueTo.HasValue)
                                      currentRoutingOperationResourceProperties.U_PrpConValueTo =
                                              (double)routingOperationResourceProperties.U_PrpConValueTo.Value;
                                  if (routingOperationResourceProperties.U_UnitOfMeasure != null)
                                      currentRoutingOperationResourceProperties.U_UnitOfMeasure =
                                              routingOperationResourceProperties.U_UnitOfMeasure;
                                  if (routingOperationResourceProperties.U_WordCode != null)
                                      currentRoutingOperationResourceProperties.U_WordCode = routingOperationResourceProperties.U_WordCode;
                                  if (routingOperationResourceProperties.U_Remarks != null)
                                      currentRoutingOperationResourceProperties.U_Remarks = 
                                              routingOperationResourceProperties.U_Remarks;
                                  // User-defined fields of the property entry are copied onto the
                                  // row that was found or created.
                                  UDFsToUdo(currentRoutingOperationResourceProperties,
                                           routingOperationResourceProperties, true);
                              });
                 });
            }
        }

        /// <summary>
        /// Builds the model children of one operation from the bean collections. The input/output
        /// rows, operation properties and resources are selected by the entity's three codes, and
        /// relations by its line number. Each selected row becomes a new model object appended to
        /// the matching list on udoChild. Nested properties are collected per parent row with one
        /// extra key.
        /// </summary>
        protected override void CustomSerializeEntityToUdo(
                IManufacturingOrderRoutingOperations entity,
                ManufacturingOrderRoutingOperations udoChild)
        {
            ((IAdvancedUDOChildBean)entity.RoutingOperationInputOutput).IMasterBean.Childs
                  .Where(childBean =>
                       ((IManufacturingOrderRoutingOperationInputOutput)childBean).U_RtgCode == entity.U_RtgCode &&
                       ((IManufacturingOrderRoutingOperationInputOutput)childBean).U_RtgOprCode == entity.U_RtgOprCode &&
                       ((IManufacturingOrderRoutingOperationInputOutput)childBean).U_OprCode == entity.U_OprCode)
                  .Cast<IManufacturingOrderRoutingOperationInputOutput>().ToList()
                  .ForEach(routingOperationInputOutput =>
                   {
                       // One model object is built for each matching input/output row, and its
                       // fields are copied directly, including null-capable ones.
                       var routingOperationInputOutputClr = new ManufacturingOrderRoutingOperationInputOutput();
                       routingOperationInputOutputClr.U_IOOprCode = routingOperationInputOutput.U_IOOprCode;
                       routingOperationInputOutputClr.U_ItemCode = routingOperationInputOutput.U_ItemCode;
                       routingOperationInputOutputClr.U_ItemName = routingOperationInputOutput.U_ItemName;
                       routingOperationInputOutputClr.U_Direction = routingOperationInputOutput.U_Direction;
                       routingOperationInputOutputClr.U_ItemType = routingOperationInputOutput.U_ItemType;
                       routingOperationInputOutputClr.U_BaseLine = routingOperationInputOutput.U_BaseLine;
                       routingOperationInputOutputClr.U_InTimeCalc = routingOperationInputOutput.U_InTimeCalc;
                       routingOperationInputOutputClr.U_Quantity = routingOperationInputOutput.U_Quantity;
                       routingOperationInputOutputClr.U_Ratio = routingOperationInputOutput.U_Ratio;
                       UDFsFromUdo(routingOperationInputOutput, routingOperationInputOutputClr);
                       
                       // A fresh list is filled with the property rows that match this
                       // input/output row on all four codes, including U_IOOprCode.
                       routingOperationInputOutputClr.RoutingOperationInputOutputProperties = 
                               new List<ManufacturingOrderRoutingOperationInputOutputProperties>();

                       ((IAdvancedUDOChildBean)routingOperationInputOutput.RoutingOperationInputOutputProperties).IMasterBean.Childs
                               .Cast<IManufacturingOrderRoutingOperationInputOutputProperties>()
                               .Where(childBean =>
                                       childBean.U_RtgCode == routingOperationInputOutput.U_RtgCode &&
                                       childBean.U_RtgOprCode == routingOperationInputOutput.U_RtgOprCode &&
                                       childBean.U_OprCode == routingOperationInputOutput.U_OprCode &&
                                       childBean.U_IOOprCode == routingOperationInputOutput.U_IOOprCode).ToList()
                               .ForEach(routingOperationInputOutputProperties =>
                                {
                                    var routingOperationInputOutputPropertiesClr =
                                            new ManufacturingOrderRoutingOperationInputOutputProperties();
                                    routingOperationInputOutputPropertiesClr.U_PrpCode =
                                            routingOperationInputOutputProperties.U_PrpCode;
                                    routingOperationInputOutputPropertiesClr.U_PrpConType =
                                            routingOperationInputOutputProperties.U_PrpConType;
                                    routingOperationInputOutputPropertiesClr.U_PrpConValue =
                                            routingOperationInputOutputProperties.U_PrpConValue;
                                    routingOperationInputOutputPropertiesClr.U_PrpConValueTo =
                                            routingOperationInputOutputProperties.U_PrpConValueTo;
                                    routingOperationInputOutputPropertiesClr.U_UnitOfMeasure =
                                            routingOperationInputOutputProperties.U_UnitOfMeasure;
                                    routingOperationInputOutputPropertiesClr.U_WordCode =
                                            routingOperationInputOutputProperties.U_WordCode;
                                    routingOperationInputOutputPropertiesClr.U_Remarks =
                                            routingOperationInputOutputProperties.U_Remarks;
                                    UDFsFromUdo(routingOperationInputOutputProperties,
                                             routingOperationInputOutputPropertiesClr);
                                    routingOperationInputOutputClr.RoutingOperationInputOutputProperties
                                                                  .Add(routingOperationInputOutputPropertiesClr);
                                });
                       // The input/output model object is added only after its property list has
                       // been filled. Model order follows the bean's row order.
                       udoChild.RoutingOperationInputOutput.Add(routingOperationInputOutputClr);
                   });

          ((IAdvancedUDOChildBean)entity.RoutingOperationProperties).IMasterBean.Childs
                  .Where(childBean =>
                       ((IManufacturingOrderRoutingOperationProperties)childBean).U_RtgCode == entity.U_RtgCode &&
                       ((IManufacturingOrderRoutingOperationProperties)childBean).U_RtgOprCode == entity.U_RtgOprCode &&
                       ((IManufacturingOrderRoutingOperationProperties)childBean).U_OprCode == entity.U_OprCode)
                  .Cast<IManufacturingOrderRoutingOperationProperties>().ToList()
                  .ForEach(routingOperationProperties =>
                   {
                       // Each operation-property row matching the three codes becomes a model
                       // object with its fields and user-defined fields.
                       var routingOperationPropertiesClr = new ManufacturingOrderRoutingOperationProperties();
                       routingOperationPropertiesClr.U_PrpCode = routingOperationProperties.U_PrpCode;
                       routingOperationPropertiesClr.U_PrpConType = routingOperationProperties.U_PrpConType;
                       routingOperationPropertiesClr.U_PrpConValue = routingOperationProperties.U_PrpConValue;
                       routingOperationPropertiesClr.U_PrpConValueTo = routingOperationProperties.U_PrpConValueTo;
                       routingOperationPropertiesClr.U_UnitOfMeasure = routingOperationProperties.U_UnitOfMeasure;
                       routingOperationPropertiesClr.U_WordCode = routingOperationProperties.U_WordCode;
                       routingOperationPropertiesClr.U_Remarks = routingOperationProperties.U_Remarks;
                       UDFsFromUdo(routingOperationProperties, routingOperationPropertiesClr);
                       udoChild.RoutingOperationProperties.Add(routingOperationPropertiesClr);
                   });

          ((IAdvancedUDOChildBean)entity.RoutingOperationRelations).IMasterBean.Childs
                  .Where(childBean => ((IManufacturingOrderRoutingOperationRelations)childBean).U_BaseLine == entity.U_LineNum)
                  .Cast<IManufacturingOrderRoutingOperationRelations>().ToList()
                  .ForEach(routingOperationRelations =>
                   {
                       // A relation row is included when its base line equals the entity's line
                       // number. Only the related operation code and user-defined fields are
                       // copied.
                       var routingOperationRelationsClr = new ManufacturingOrderRoutingOperationRelations();
                       routingOperationRelationsClr.U_RelOprCode = routingOperationRelations.U_RelOprCode;
                       UDFsFromUdo(routingOperationRelations, routingOperationRelationsClr);
                       udoChild.RoutingOperationRelations.Add(routingOperationRelationsClr);
                   });

          ((IAdvancedUDOChildBean)entity.RoutingOperationResources).IMasterBean.Childs
                  .Where(childBean =>
                       ((IManufacturingOrderRoutingOperationResources)childBean).U_RtgCode == entity.U_RtgCode &&
                       ((IManufacturingOrderRoutingOperationResources)childBean).U_RtgOprCode == entity.U_RtgOprCode &&
                       ((IManufacturingOrderRoutingOperationResources)childBean).U_OprCode == entity.U_OprCode)
                  .Cast<IManufacturingOrderRoutingOperationResources>().ToList()
                  .ForEach(routingOperationResources =>
                   {
                       // Each matching resource row becomes a model object. Its resource
                       // properties are gathered right after, using the resource's own codes.
                       var routingOperationResourcesClr = new ManufacturingOrderRoutingOperationResources();
                       routingOperationResourcesClr.U_ResCode = routingOperationResources.U_ResCode;
                       routingOperationResourcesClr.U_RtOpRscCode = routingOperationResources.U_RtOpRscCode;
                       routingOperationResourcesClr.U_PrpConType = routingOperationResources.U_PrpConType;
                       routingOperationResourcesClr.U_NoOfMan = routingOperationResources.U_NoOfMan;
                       routingOperationResourcesClr.U_DurTime = routingOperationResources.U_DurTime;
                       routingOperationResourcesClr.U_Quantity = routingOperationResources.U_Quantity;
                       routingOperationResourcesClr.U_Ratio = routingOperationResources.U_Ratio;
                       routingOperationResourcesClr.U_UnitOfMeasure = routingOperationResources.U_UnitOfMeasure;
                       routingOperationResourcesClr.U_PrpCode = routingOperationResources.U_PrpCode;
                       UDFsFromUdo(routingOperationResources, routingOperationResourcesClr);
                       ((IAdvancedUDOChildBean)routingOperationResources.RoutingOperationResourceProperties).IMasterBean.Childs
                               .Where(childBean =>
                                       ((IManufacturingOrderRoutingOperationResourceProperties)childBean).U_RtgCode ==
                                       routingOperationResources.U_RtgCode &&
                                       ((IManufacturingOrderRoutingOperationResourceProperties)childBean).U_RtgOprCode ==
                                       routingOperationResources.U_RtgOprCode &&
                                       ((IManufacturingOrderRoutingOperationResourceProperties)childBean).U_OprCode ==
                                       routingOperationResources.U_OprCode &&
                                       ((IManufacturingOrderRoutingOperationResourceProperties)childBean).U_RtOpRscCode ==
                                       routingOperationResources.U_RtOpRscCode &&
                                       ((IAdvancedUDOChildBean)childBean).IsRowFilled())
                               .Cast<IManufacturingOrderRoutingOperationResourceProperties>().ToList()
                               .ForEach(routingOperationResourceProperties =>
                                {
                                    // Only resource-property rows that match this resource's four
                                    // codes and are filled reach this point, so empty placeholder
                                    // rows are left out of the model.
                                    var routingOperationResourcePropertiesClr =
                                            new ManufacturingOrderRoutingOperationResourceProperties();
                                    routingOperationResourcePropertiesClr.U_RtOpRscCode =
                                            routingOperationResourceProperties.U_RtOpRscCode;
                                    routingOperationResourcePropertiesClr.U_PrpCode =
                                            routingOperationResourceProperties.U_PrpCode;
                                    routingOperationResourcePropertiesClr.U_PrpConType =
                                            routingOperationResourceProperties.U_PrpConType;
                                    routingOperationResourcePropertiesClr.U_PrpConValue =
                                            routingOperationResourceProperties.U_PrpConValue;
                                    routingOperationResourcePropertiesClr.U_PrpConValueTo =
                                            routingOperationResourceProperties.U_PrpConValueTo;
                                    routingOperationResourcePropertiesClr.U_UnitOfMeasure =
                                            routingOperationResourceProperties.U_UnitOfMeasure;
                                    routingOperationResourcePropertiesClr.U_WordCode =
                                            routingOperationResourceProperties.U_WordCode;
                                    routingOperationResourcePropertiesClr.U_Remarks =
                                            routingOperationResourceProperties.U_Remarks;
                                    UDFsFromUdo(routingOperationResourceProperties, routingOperationResourcePropertiesClr);
                                    // The property is attached to the resource model object before
                                    // that object is added to the operation's resource list.
                                    routingOperationResourcesClr.RoutingOperationResourceProperties.Add(
                                             routingOperationResourcePropertiesClr);
                                });
                       // The resource is added once all of its filled property rows have been
                       // attached.
                       udoChild.RoutingOperationResources.Add(routingOperationResourcesClr);
                   });
         }
    }
}
