/*
 * Converts the routing-operation input/output rows of a manufacturing order between the
 * ProcessForce UDO API and the plugin's model classes, including the property rows that belong to
 * each input/output. ToModel reads one row and collects its properties from the parent order by
 * matching four key codes. Update, FillNew and FillNewExtended go the other way: they write the
 * row's fields, then rebuild or edit those property rows. Each write path first copies
 * routing-operation keys from the parent's RoutingOperations bean onto the row, and the property
 * rows then take those keys from the row, so the row must be keyed before its properties are
 * touched. Apart from the indexed fields in FillNewExtended, a null model field is skipped on
 * write and the UDO keeps its existing value.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using ModelRoutingInputOutputProperties = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder.ManufacturingOrderRoutingOperationInputOutputProperties;
using ModelRoutingInputOutput = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder.ManufacturingOrderRoutingOperationInputOutput;
using UdoManufacturingOrder = CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrder
{
    /// <summary>
    /// Handles a single input/output row. Its property rows are not nested under it; they live in a
    /// separate collection on the parent order and are linked only by matching routing,
    /// routing-operation, operation and input/output codes.
    /// </summary>
    public class ManufacturingOrderRoutingOperationInputOutputSerializer : ProcessForceUdoChildBeanSerializer<ModelRoutingInputOutput, IManufacturingOrderRoutingOperationInputOutput>
    {
        /// <summary>
        /// Builds a model from the UDO row and attaches every filled property row on the parent
        /// order whose four key codes all equal this row's. The routing and operation codes are
        /// used only for that match and are not copied into the model.
        /// </summary>
        public override ModelRoutingInputOutput ToModel(IManufacturingOrderRoutingOperationInputOutput udoChild)
        {
            // The parent order is needed because the property rows are held on the order, not on
            // this row. The cast assumes the row belongs to a manufacturing order.
            UdoManufacturingOrder udo = (udoChild as IAdvancedUDOChildBean).Parent as UdoManufacturingOrder;

            ModelRoutingInputOutput model = new ModelRoutingInputOutput();
            model.U_IOOprCode = udoChild.U_IOOprCode;
            model.U_ItemCode = udoChild.U_ItemCode;
            model.U_MorCode = udoChild.U_MorCode;
            model.U_RevCode = udoChild.U_RevCode;
            // UDO enum values are cast straight to the model's nullable enums, so the two enum
            // types are matched by numeric value, not by member name; the same holds for the item
            // type and yes/no casts below.
            model.U_Direction = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ItemDirection?)(udoChild.U_Direction);
            model.U_ItemType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ManufacturingComponentType?)(udoChild.U_ItemType);
            model.U_BaseLine = udoChild.U_BaseLine;
            model.U_InTimeCalc = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_InTimeCalc);
            model.U_Quantity = udoChild.U_Quantity;
            model.U_Ratio = udoChild.U_Ratio;
            model.U_LineNum = udoChild.U_LineNum;
            // Copies the row's user-defined fields after the typed ones.
            UDFsToModel(udoChild, model);
            // Always starts from an empty list, so an input/output with no matching properties
            // gives an empty list rather than null.
            model.RoutingOperationInputOutputProperties = new List<ModelRoutingInputOutputProperties>();
            // Blank rows are skipped by IsRowFilled, so an unused trailing row does not become an
            // empty property model. ToList is needed because ForEach is a List method, and it
            // materializes the filtered rows once before mapping.
            udo.RoutingOperationInputOutputProperties
               .Where(udoRoutingOperationInputOutputProperties =>
                              udoChild.U_RtgCode == udoRoutingOperationInputOutputProperties.U_RtgCode &&
                              udoChild.U_RtgOprCode == udoRoutingOperationInputOutputProperties.U_RtgOprCode &&
                              udoChild.U_OprCode == udoRoutingOperationInputOutputProperties.U_OprCode &&
                              udoChild.U_IOOprCode == udoRoutingOperationInputOutputProperties.U_IOOprCode &&
                              (udoRoutingOperationInputOutputProperties as IAdvancedUDOChildBean).IsRowFilled()
                     ).ToList().ForEach(
                udoRoutingOperationInputOutputProperties =>
                {
                    var ROIOProperties = new ModelRoutingInputOutputProperties();
                    // The object is added before its fields are set; the list holds the reference,
                    // so the later assignments still appear in the result.
                    model.RoutingOperationInputOutputProperties.Add(ROIOProperties);

                    ROIOProperties.U_PrpCode = udoRoutingOperationInputOutputProperties.U_PrpCode;
                    ROIOProperties.U_MorCode = udoRoutingOperationInputOutputProperties.U_MorCode;
                    ROIOProperties.U_RevCode = udoRoutingOperationInputOutputProperties.U_RevCode;
                    // Numeric enum cast again, from the UDO condition type to the model's nullable
                    // one.
                    ROIOProperties.U_PrpConType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoRoutingOperationInputOutputProperties.U_PrpConType);
                    ROIOProperties.U_PrpConValue = udoRoutingOperationInputOutputProperties.U_PrpConValue;
                    ROIOProperties.U_PrpConValueTo = udoRoutingOperationInputOutputProperties.U_PrpConValueTo;
                    ROIOProperties.U_UnitOfMeasure = udoRoutingOperationInputOutputProperties.U_UnitOfMeasure;
                    ROIOProperties.U_WordCode = udoRoutingOperationInputOutputProperties.U_WordCode;
                    ROIOProperties.U_Remarks = udoRoutingOperationInputOutputProperties.U_Remarks;
                    // The line number lets a client send this entry back to Update, which matches
                    // existing rows by it; a value of 0 would instead be treated as a new row
                    // there.
                    ROIOProperties.U_LineNum = udoRoutingOperationInputOutputProperties.U_LineNum;
                    // User-defined fields of each property row are copied onto its model.
                    UDFsToModel(udoRoutingOperationInputOutputProperties, ROIOProperties);
                }
            );

            return model;
        }

        /// <summary>
        /// Edits an existing input/output row and reconciles its property rows with the model. Rows
        /// for this input/output that the model no longer lists, or that are blank, are deleted.
        /// Entries with line number 0 become new rows, and the rest are matched to existing rows by
        /// line number and overwritten field by field.
        /// </summary>
        public override IManufacturingOrderRoutingOperationInputOutput Update(IManufacturingOrderRoutingOperationInputOutput udoChild, ModelRoutingInputOutput model)
        {
            // Parent order, needed for both the routing-operation keys and the property
            // collection.
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as UdoManufacturingOrder;
            // These two codes come from the parent's RoutingOperations bean, not from the model,
            // so they follow whichever routing-operation row that bean is on when this runs. They
            // must be set before the property step, because the delete filter and the property
            // rows both read them from udoChild.
            udoChild.U_RtgOprCode = udo.RoutingOperations.U_RtgOprCode;
            udoChild.U_OprCode = udo.RoutingOperations.U_OprCode;
            // Each optional field below is written only when the model carries a value. Null means
            // leave the UDO value unchanged, so sending null cannot clear a field.
            if (model.U_IOOprCode != null)
            {
                udoChild.U_IOOprCode = model.U_IOOprCode.Value;
            }

            if (model.U_ItemCode != null)
            {
                udoChild.U_ItemCode = model.U_ItemCode;
            }

            if (model.U_Direction != null)
            {
                udoChild.U_Direction = (global::CylaLia.ProcessForce.API.Enumerators.ItemDirection)(model.U_Direction.Value);
            }

            if (model.U_ItemType != null)
            {
                udoChild.U_ItemType = (global::CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType)(model.U_ItemType.Value);
            }

            if (model.U_BaseLine != null)
            {
                udoChild.U_BaseLine = model.U_BaseLine.Value;
            }

            if (model.U_InTimeCalc != null)
            {
                udoChild.U_InTimeCalc = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_InTimeCalc.Value);
            }

            if (model.U_Quantity != null)
            {
                // The model value is converted to double, the type the UDO field takes; the ratio
                // below is handled the same way.
                udoChild.U_Quantity = (double) model.U_Quantity.Value;
            }

            if (model.U_Ratio != null)
            {
                udoChild.U_Ratio = (double) model.U_Ratio.Value;
            }

            // User-defined fields of the row are written after its typed fields.
            UDFsToUdo(udoChild, model);

            // A missing list is treated as empty. With no entries, every property row of this
            // input/output fails the "still listed" test below and is deleted.
            if (model.RoutingOperationInputOutputProperties == null)
                model.RoutingOperationInputOutputProperties = new List<ModelRoutingInputOutputProperties>();
            // Childs gives all property rows on the order as objects. It serves both the delete
            // filter and the line-number lookup further down, and each row's position comes from
            // its CurrentPosition.
            var routingOperationInputOutputPropertiesMasterBean = (udo.RoutingOperationInputOutputProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
            // A row is deleted when its four key codes match this input/output and either its
            // U_LineNum is absent from the model list or the row is not filled. For example, rows
            // numbered 1, 2 and 3 against a model listing 1 and 3 lose only row 2.
            // OrderByDescending buffers every match before yielding, so the scan of Childs
            // finishes before the first deletion. Deleting from the highest position down keeps
            // the positions still queued from shifting.
            foreach (var row in routingOperationInputOutputPropertiesMasterBean
                                .Where(childBean => (childBean as IManufacturingOrderRoutingOperationInputOutputProperties).U_RtgCode == udoChild.U_RtgCode &&
                                                    (childBean as IManufacturingOrderRoutingOperationInputOutputProperties).U_RtgOprCode == udoChild.U_RtgOprCode &&
                                                    (childBean as IManufacturingOrderRoutingOperationInputOutputProperties).U_OprCode == udoChild.U_OprCode &&
                                                    (childBean as IManufacturingOrderRoutingOperationInputOutputProperties).U_IOOprCode == udoChild.U_IOOprCode &&
                                                    (!model.RoutingOperationInputOutputProperties.Any(routingOperationInputOutputProperties => (childBean as IManufacturingOrderRoutingOperationInputOutputProperties).U_LineNum == routingOperationInputOutputProperties.U_LineNum) ||
                                                     !(childBean as IAdvancedUDOChildBean).IsRowFilled())
                                       ).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i)) udo.RoutingOperationInputOutputProperties.DelRowAtPos(row);

            // Each model entry is applied to one property row, chosen by its line number.
            model.RoutingOperationInputOutputProperties.ForEach(
                routingOperationInputOutputProperties =>
                {
                    IManufacturingOrderRoutingOperationInputOutputProperties udoRoutingOperationInputOutputProperties = null;
                    // Line number 0 marks a new entry. The last row is reused if it is still
                    // blank; otherwise a row is appended and selected, so repeated new entries
                    // never pile up blank rows. Either way the target is the bean itself,
                    // positioned on that row.
                    if (routingOperationInputOutputProperties.U_LineNum == 0)
                    {
                        udo.RoutingOperationInputOutputProperties.SetCurrentLine(udo.RoutingOperationInputOutputProperties.Count - 1);
                        if ((udo.RoutingOperationInputOutputProperties as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.RoutingOperationInputOutputProperties.Add();
                            udo.RoutingOperationInputOutputProperties.SetCurrentLine(udo.RoutingOperationInputOutputProperties.Count - 1);
                        }

                        udoRoutingOperationInputOutputProperties = udo.RoutingOperationInputOutputProperties;
                    }
                    else
                    {
                        // Existing entries are found by U_LineNum alone, across all property rows
                        // of the order, not only those keyed to this input/output.
                        udoRoutingOperationInputOutputProperties = routingOperationInputOutputPropertiesMasterBean.FirstOrDefault(
                            childBean => (childBean as IManufacturingOrderRoutingOperationInputOutputProperties).U_LineNum == routingOperationInputOutputProperties.U_LineNum
                        ) as IManufacturingOrderRoutingOperationInputOutputProperties;
                        if (udoRoutingOperationInputOutputProperties == null)
                        {
                            // An unknown nonzero line number stops the update with
                            // NotFoundException, naming the field and the value. Deletions above
                            // and entries already applied stay as they are, because nothing in
                            // this method undoes them.
                            throw new NotFoundException("CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderRoutingOperationInputOutputProperties.U_LineNum", $"{routingOperationInputOutputProperties.U_LineNum}");
                        }
                    }


                    // Keys are copied from the input/output row on every pass, so an existing row
                    // found by line number is re-keyed to this input/output.
                    udoRoutingOperationInputOutputProperties.U_RtgOprCode = udoChild.U_RtgOprCode;
                    udoRoutingOperationInputOutputProperties.U_OprCode = udoChild.U_OprCode;
                    udoRoutingOperationInputOutputProperties.U_IOOprCode = udoChild.U_IOOprCode;

                    if (routingOperationInputOutputProperties.U_PrpCode != null)
                    {
                        udoRoutingOperationInputOutputProperties.U_PrpCode = routingOperationInputOutputProperties.U_PrpCode;
                    }

                    if (routingOperationInputOutputProperties.U_PrpConType != null)
                    {
                        udoRoutingOperationInputOutputProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(routingOperationInputOutputProperties.U_PrpConType.Value);
                    }

                    if (routingOperationInputOutputProperties.U_PrpConValue != null)
                    {
                        // The condition values are converted to double for the UDO, the same way
                        // as quantity and ratio.
                        udoRoutingOperationInputOutputProperties.U_PrpConValue = (double) routingOperationInputOutputProperties.U_PrpConValue.Value;
                    }

                    if (routingOperationInputOutputProperties.U_PrpConValueTo != null)
                    {
                        udoRoutingOperationInputOutputProperties.U_PrpConValueTo = (double) routingOperationInputOutputProperties.U_PrpConValueTo.Value;
                    }

                    if (routingOperationInputOutputProperties.U_UnitOfMeasure != null)
                    {
                        udoRoutingOperationInputOutputProperties.U_UnitOfMeasure = routingOperationInputOutputProperties.U_UnitOfMeasure;
                    }

                    if (routingOperationInputOutputProperties.U_WordCode != null)
                    {
                        udoRoutingOperationInputOutputProperties.U_WordCode = routingOperationInputOutputProperties.U_WordCode;
                    }

                    if (routingOperationInputOutputProperties.U_Remarks != null)
                    {
                        udoRoutingOperationInputOutputProperties.U_Remarks = routingOperationInputOutputProperties.U_Remarks;
                    }

                    // User-defined fields of the property row are written last.
                    UDFsToUdo(udoRoutingOperationInputOutputProperties, routingOperationInputOutputProperties);
                }
            );

            // Returns the same instance that was passed in, now modified in place.
            return udoChild;
        }

        /// <summary>
        /// Fills a newly created input/output row. Unlike Update, it never matches property entries
        /// by line number: every model entry is written to a blank or newly appended trailing row.
        /// </summary>
        public override IManufacturingOrderRoutingOperationInputOutput FillNew(IManufacturingOrderRoutingOperationInputOutput udoChild, ModelRoutingInputOutput model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as UdoManufacturingOrder;
            // Keys come from the parent's RoutingOperations bean, as in Update, and must be set
            // before the delete filter and the property rows read them.
            udoChild.U_RtgOprCode = udo.RoutingOperations.U_RtgOprCode;
            udoChild.U_OprCode = udo.RoutingOperations.U_OprCode;
            // Optional fields are written only when the model has a value.
            if (model.U_IOOprCode != null)
            {
                udoChild.U_IOOprCode = model.U_IOOprCode.Value;
            }

            if (model.U_ItemCode != null)
            {
                udoChild.U_ItemCode = model.U_ItemCode;
            }

            if (model.U_Direction != null)
            {
                udoChild.U_Direction = (global::CylaLia.ProcessForce.API.Enumerators.ItemDirection)(model.U_Direction.Value);
            }

            if (model.U_ItemType != null)
            {
                udoChild.U_ItemType = (global::CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType)(model.U_ItemType.Value);
            }

            if (model.U_BaseLine != null)
            {
                udoChild.U_BaseLine = model.U_BaseLine.Value;
            }

            if (model.U_InTimeCalc != null)
            {
                udoChild.U_InTimeCalc = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_InTimeCalc.Value);
            }

            if (model.U_Quantity != null)
            {
                udoChild.U_Quantity = (double) model.U_Quantity.Value;
            }

            if (model.U_Ratio != null)
            {
                udoChild.U_Ratio = (double) model.U_Ratio.Value;
            }

            // User-defined fields of the row follow its typed fields.
            UDFsToUdo(udoChild, model);

            // A missing property list is treated as empty, so only the header fields are written.
            if (model.RoutingOperationInputOutputProperties == null)
                model.RoutingOperationInputOutputProperties = new List<ModelRoutingInputOutputProperties>();
            var routingOperationInputOutputPropertiesMasterBean = (udo.RoutingOperationInputOutputProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
            // WithDefauls must hold a value, since .Value on an empty nullable throws
            // InvalidOperationException. When false, every property row keyed to this input/output
            // is deleted, filled or not, so only the model's entries remain. When true, existing
            // rows are kept and the model's entries are added after them. Positions are deleted
            // highest first, as in Update.
            if (!model.WithDefauls.Value)
                foreach (var row in routingOperationInputOutputPropertiesMasterBean.Where(childBean => (childBean as IManufacturingOrderRoutingOperationInputOutputProperties).U_RtgCode == udoChild.U_RtgCode && (childBean as IManufacturingOrderRoutingOperationInputOutputProperties).U_RtgOprCode == udoChild.U_RtgOprCode && (childBean as IManufacturingOrderRoutingOperationInputOutputProperties).U_OprCode == udoChild.U_OprCode && (childBean as IManufacturingOrderRoutingOperationInputOutputProperties).U_IOOprCode == udoChild.U_IOOprCode).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i)) udo.RoutingOperationInputOutputProperties.DelRowAtPos(row);

            model.RoutingOperationInputOutputProperties.ForEach(
                routingOperationInputOutputProperties =>
                {
                    // Moves to the last row and appends only if that row is filled, so a single
                    // blank trailing row is reused. All writes below go through the bean, which
                    // now points at that row.
                    udo.RoutingOperationInputOutputProperties.SetCurrentLine(udo.RoutingOperationInputOutputProperties.Count - 1);
                    if ((udo.RoutingOperationInputOutputProperties as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RoutingOperationInputOutputProperties.Add();
                        udo.RoutingOperationInputOutputProperties.SetCurrentLine(udo.RoutingOperationInputOutputProperties.Count - 1);
                    }

                    // Property rows take their keys from the input/output row just filled, which
                    // links them to it.
                    udo.RoutingOperationInputOutputProperties.U_RtgOprCode = udoChild.U_RtgOprCode;
                    udo.RoutingOperationInputOutputProperties.U_OprCode = udoChild.U_OprCode;
                    udo.RoutingOperationInputOutputProperties.U_IOOprCode = udoChild.U_IOOprCode;

                    if (routingOperationInputOutputProperties.U_PrpCode != null)
                    {
                        udo.RoutingOperationInputOutputProperties.U_PrpCode = routingOperationInputOutputProperties.U_PrpCode;
                    }

                    if (routingOperationInputOutputProperties.U_PrpConType != null)
                    {
                        udo.RoutingOperationInputOutputProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(routingOperationInputOutputProperties.U_PrpConType.Value);
                    }

                    if (routingOperationInputOutputProperties.U_PrpConValue != null)
                    {
                        udo.RoutingOperationInputOutputProperties.U_PrpConValue = (double) routingOperationInputOutputProperties.U_PrpConValue.Value;
                    }

                    if (routingOperationInputOutputProperties.U_PrpConValueTo != null)
                    {
                        udo.RoutingOperationInputOutputProperties.U_PrpConValueTo = (double) routingOperationInputOutputProperties.U_PrpConValueTo.Value;
                    }

                    if (routingOperationInputOutputProperties.U_UnitOfMeasure != null)
                    {
                        udo.RoutingOperationInputOutputProperties.U_UnitOfMeasure = routingOperationInputOutputProperties.U_UnitOfMeasure;
                    }

                    if (routingOperationInputOutputProperties.U_WordCode != null)
                    {
                        udo.RoutingOperationInputOutputProperties.U_WordCode = routingOperationInputOutputProperties.U_WordCode;
                    }

                    if (routingOperationInputOutputProperties.U_Remarks != null)
                    {
                        udo.RoutingOperationInputOutputProperties.U_Remarks = routingOperationInputOutputProperties.U_Remarks;
                    }

                    // User-defined fields of the property row are written through the positioned
                    // bean.
                    UDFsToUdo(udo.RoutingOperationInputOutputProperties, routingOperationInputOutputProperties);
                }
            );
            // Returns the instance passed in.
            return udoChild;
        }

        /// <summary>
        /// Same flow as FillNew, but it also writes U_RtgCode, U_MorCode, U_RevCode and U_LineNum
        /// on the row and on each property row. For the property rows, the line numbers come from
        /// the model entries.
        /// </summary>
        protected override IManufacturingOrderRoutingOperationInputOutput FillNewExtended(IManufacturingOrderRoutingOperationInputOutput udoChild, ModelRoutingInputOutput model)
        {
            // Parent order, source of the routing keys and the property collection.
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as UdoManufacturingOrder;
            (udoChild as IUDOChildBean)["U_RtgCode"] = udo.RoutingOperations.U_RtgCode;
            (udoChild as IUDOChildBean)["U_MorCode"] = model.U_MorCode;
            (udoChild as IUDOChildBean)["U_RevCode"] = model.U_RevCode;
            (udoChild as IUDOChildBean)["U_LineNum"] = model.U_LineNum;
            // U_RtgCode was set just above through the field indexer. It and these two codes must
            // all be in place before the delete filter, which compares all four.
            udoChild.U_RtgOprCode = udo.RoutingOperations.U_RtgOprCode;
            udoChild.U_OprCode = udo.RoutingOperations.U_OprCode;
            // Optional fields are written only when the model has a value, as in FillNew.
            if (model.U_IOOprCode != null)
            {
                udoChild.U_IOOprCode = model.U_IOOprCode.Value;
            }

            if (model.U_ItemCode != null)
            {
                udoChild.U_ItemCode = model.U_ItemCode;
            }

            if (model.U_Direction != null)
            {
                udoChild.U_Direction = (global::CylaLia.ProcessForce.API.Enumerators.ItemDirection)(model.U_Direction.Value);
            }

            if (model.U_ItemType != null)
            {
                udoChild.U_ItemType = (global::CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType)(model.U_ItemType.Value);
            }

            if (model.U_BaseLine != null)
            {
                udoChild.U_BaseLine = model.U_BaseLine.Value;
            }

            if (model.U_InTimeCalc != null)
            {
                udoChild.U_InTimeCalc = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_InTimeCalc.Value);
            }

            if (model.U_Quantity != null)
            {
                udoChild.U_Quantity = (double) model.U_Quantity.Value;
            }

            if (model.U_Ratio != null)
            {
                udoChild.U_Ratio = (double) model.U_Ratio.Value;
            }

            // User-defined fields of the row follow its typed fields.
            UDFsToUdo(udoChild, model);

            // A missing property list is treated as empty.
            if (model.RoutingOperationInputOutputProperties == null)
                model.RoutingOperationInputOutputProperties = new List<ModelRoutingInputOutputProperties>();
            var routingOperationInputOutputPropertiesMasterBean = (udo.RoutingOperationInputOutputProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Same rule as FillNew: WithDefauls must be non-null, and false clears every property
            // row keyed to this input/output, highest position first.
            if (!model.WithDefauls.Value)
                foreach (var row in routingOperationInputOutputPropertiesMasterBean
                                    .Where(childBean => (childBean as IManufacturingOrderRoutingOperationInputOutputProperties).U_RtgCode == udoChild.U_RtgCode &&
                                                        (childBean as IManufacturingOrderRoutingOperationInputOutputProperties).U_RtgOprCode == udoChild.U_RtgOprCode &&
                                                        (childBean as IManufacturingOrderRoutingOperationInputOutputProperties).U_OprCode == udoChild.U_OprCode &&
                                                        (childBean as IManufacturingOrderRoutingOperationInputOutputProperties).U_IOOprCode == udoChild.U_IOOprCode
                                           ).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i)) udo.RoutingOperationInputOutputProperties.DelRowAtPos(row);

            model.RoutingOperationInputOutputProperties.ForEach(
                routingOperationInputOutputProperties =>
                {
                    // Reuses a blank trailing row or appends one, then writes through the
                    // positioned bean.
                    udo.RoutingOperationInputOutputProperties.SetCurrentLine(udo.RoutingOperationInputOutputProperties.Count - 1);
                    if ((udo.RoutingOperationInputOutputProperties as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RoutingOperationInputOutputProperties.Add();
                        udo.RoutingOperationInputOutputProperties.SetCurrentLine(udo.RoutingOperationInputOutputProperties.Count - 1);
                    }

                    (udo.RoutingOperationInputOutputProperties as IUDOChildBean)["U_RtgCode"] = udoChild.U_RtgCode;
                    (udo.RoutingOperationInputOutputProperties as IUDOChildBean)["U_MorCode"] = routingOperationInputOutputProperties.U_MorCode;
                    (udo.RoutingOperationInputOutputProperties as IUDOChildBean)["U_RevCode"] = routingOperationInputOutputProperties.U_RevCode;
                    (udo.RoutingOperationInputOutputProperties as IUDOChildBean)["U_LineNum"] = routingOperationInputOutputProperties.U_LineNum;
                    // The four fields just above go through the IUDOChildBean indexer by field
                    // name and are written even when the model value is null, unlike the optional
                    // fields below.
                    udo.RoutingOperationInputOutputProperties.U_RtgOprCode = udoChild.U_RtgOprCode;
                    udo.RoutingOperationInputOutputProperties.U_OprCode = udoChild.U_OprCode;
                    udo.RoutingOperationInputOutputProperties.U_IOOprCode = udoChild.U_IOOprCode;

                    if (routingOperationInputOutputProperties.U_PrpCode != null)
                    {
                        udo.RoutingOperationInputOutputProperties.U_PrpCode = routingOperationInputOutputProperties.U_PrpCode;
                    }

                    if (routingOperationInputOutputProperties.U_PrpConType != null)
                    {
                        udo.RoutingOperationInputOutputProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(routingOperationInputOutputProperties.U_PrpConType.Value);
                    }

                    if (routingOperationInputOutputProperties.U_PrpConValue != null)
                    {
                        udo.RoutingOperationInputOutputProperties.U_PrpConValue = (double) routingOperationInputOutputProperties.U_PrpConValue.Value;
                    }

                    if (routingOperationInputOutputProperties.U_PrpConValueTo != null)
                    {
                        udo.RoutingOperationInputOutputProperties.U_PrpConValueTo = (double) routingOperationInputOutputProperties.U_PrpConValueTo.Value;
                    }

                    if (routingOperationInputOutputProperties.U_UnitOfMeasure != null)
                    {
                        udo.RoutingOperationInputOutputProperties.U_UnitOfMeasure = routingOperationInputOutputProperties.U_UnitOfMeasure;
                    }

                    if (routingOperationInputOutputProperties.U_WordCode != null)
                    {
                        udo.RoutingOperationInputOutputProperties.U_WordCode = routingOperationInputOutputProperties.U_WordCode;
                    }

                    if (routingOperationInputOutputProperties.U_Remarks != null)
                    {
                        udo.RoutingOperationInputOutputProperties.U_Remarks = routingOperationInputOutputProperties.U_Remarks;
                    }

                    // User-defined fields of each property row are written last.
                    UDFsToUdo(udo.RoutingOperationInputOutputProperties, routingOperationInputOutputProperties);
                }
            );
            // Returns the instance passed in.
            return udoChild;
        }
    }
}
