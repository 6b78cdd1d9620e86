/*
 * Converts a bill-of-material routing operation input/output child row between the ProcessForce
 * UDO bean and the plugin model. The row's property lines sit in a flat sibling collection on the
 * parent bill of material and are linked to it by routing code, routing operation code and
 * input/output operation code. ToModel reads a row and the property lines that match these three
 * keys. Update, FillNew and FillNewExtended write a row and then rebuild or merge its property
 * lines. All three take the routing keys from whichever RoutingOperations row the parent bean
 * currently exposes.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
    /// <summary>
    /// The base class supplies UDFsToModel and UDFsToUdo, which copy user-defined fields between a
    /// bean and its model in the direction their names show.
    /// </summary>
    public class BillOfMaterialRoutingOperationInputOutputSerializer : ProcessForceUdoChildBeanSerializer<BillOfMaterialRoutingOperationInputOutput, IBillOfMaterialRoutingOperationInputOutput>
    {
        /// <summary>
        /// The child must be attached to an IBillOfMaterial parent, because udo is dereferenced
        /// when the matching property lines are collected.
        /// </summary>
        public override BillOfMaterialRoutingOperationInputOutput ToModel(IBillOfMaterialRoutingOperationInputOutput udoChild)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IBillOfMaterial;

            // Each enum is cast between the API and model enum types, which keeps only the numeric
            // value, so the two enums must agree member by member on their numbers. U_RtgCode,
            // U_RtgOprCode and U_OprCode are not copied into the model.
            var model = new BillOfMaterialRoutingOperationInputOutput
            {
                U_IOOprCode = udoChild.U_IOOprCode,
                U_ItemCode = udoChild.U_ItemCode,
                U_ItemType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ManufacturingComponentType?)(udoChild.U_ItemType),
                U_BaseLine = udoChild.U_BaseLine,
                U_Direction = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ItemDirection?)(udoChild.U_Direction),
                U_InTimeCalc = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_InTimeCalc),
                U_Quantity = udoChild.U_Quantity,
                U_Ratio = udoChild.U_Ratio,
                U_LineNum = udoChild.U_LineNum
            };

            // User-defined fields are copied after the standard ones, using the same child bean.
            UDFsToModel(udoChild, model);

            // A new list is always assigned, so the returned model never has a null property list,
            // even when no line matches.
            model.RoutingsOperationInputOutputProperties = new System.Collections.Generic.List<BillOfMaterialRoutingOperationInputOutputProperties>();
            // A property line belongs to this child only when all three keys equal the child's.
            // Unfilled lines are skipped. For example, a child keyed R1, 10 and A picks up only
            // lines keyed R1, 10 and A. ToList is needed because ForEach is defined on List.
            udo.RoutingsOperationInputOutputProperties
                .Where(udoRoutingsOperationInputOutputProperties => udoChild.U_RtgCode == udoRoutingsOperationInputOutputProperties.U_RtgCode && udoChild.U_RtgOprCode == udoRoutingsOperationInputOutputProperties.U_RtgOprCode && udoChild.U_IOOprCode == udoRoutingsOperationInputOutputProperties.U_IOOprCode && (udoRoutingsOperationInputOutputProperties as IAdvancedUDOChildBean).IsRowFilled())
                .ToList()
                .ForEach(udoRoutingsOperationInputOutputProperties =>
                {
                    var routingsOperationInputOutputProperties = new BillOfMaterialRoutingOperationInputOutputProperties();
                    // The model is added to the list before its fields are set; it is the same
                    // object, so the later assignments still show in the list.
                    model.RoutingsOperationInputOutputProperties.Add(routingsOperationInputOutputProperties);

                    routingsOperationInputOutputProperties.U_PrpCode = udoRoutingsOperationInputOutputProperties.U_PrpCode;
                    routingsOperationInputOutputProperties.U_OprCode = udoRoutingsOperationInputOutputProperties.U_OprCode;
                    // The condition type is cast by numeric value from the API enum to the model
                    // enum.
                    routingsOperationInputOutputProperties.U_PrpConType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoRoutingsOperationInputOutputProperties.U_PrpConType);
                    routingsOperationInputOutputProperties.U_PrpConValue = udoRoutingsOperationInputOutputProperties.U_PrpConValue;
                    routingsOperationInputOutputProperties.U_PrpConValueTo = udoRoutingsOperationInputOutputProperties.U_PrpConValueTo;
                    routingsOperationInputOutputProperties.U_UnitOfMeasure = udoRoutingsOperationInputOutputProperties.U_UnitOfMeasure;
                    routingsOperationInputOutputProperties.U_WordCode = udoRoutingsOperationInputOutputProperties.U_WordCode;
                    routingsOperationInputOutputProperties.U_Remarks = udoRoutingsOperationInputOutputProperties.U_Remarks;
                    // The line number is kept so that Update can find this same line again and not
                    // delete it.
                    routingsOperationInputOutputProperties.U_LineNum = udoRoutingsOperationInputOutputProperties.U_LineNum;
                    UDFsToModel(udoRoutingsOperationInputOutputProperties, routingsOperationInputOutputProperties);
                });
            // The model holds header fields, user-defined fields and the filtered property lines.
            return model;
        }
        /// <summary>
        /// Merges the model into an existing child. A header field that is null in the model keeps
        /// its stored value. Property lines missing from the model are deleted. Lines with
        /// U_LineNum 0 are appended, and the others are matched by line number. The child's own
        /// U_IOOprCode and U_LineNum are not written here.
        /// </summary>
        public override IBillOfMaterialRoutingOperationInputOutput Update(IBillOfMaterialRoutingOperationInputOutput udoChild, BillOfMaterialRoutingOperationInputOutput model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IBillOfMaterial;
            // The routing keys come from the parent's RoutingOperations bean at its current line,
            // not from the model, so that line must already be the one this child belongs to.
            udoChild.U_RtgCode = udo.RoutingOperations.U_RtgCode;
            udoChild.U_RtgOprCode = udo.RoutingOperations.U_RtgOprCode;
            udoChild.U_OprCode = udo.RoutingOperations.U_OprCode;
            // Because of the null check, a field can be changed through the model but never
            // cleared to null this way.
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_ItemType != null) udoChild.U_ItemType = (global::CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType)(model.U_ItemType.Value);
            if (model.U_BaseLine != null) udoChild.U_BaseLine = model.U_BaseLine.Value;
            if (model.U_Direction != null) udoChild.U_Direction = (global::CylaLia.ProcessForce.API.Enumerators.ItemDirection)(model.U_Direction.Value);
            if (model.U_InTimeCalc != null) udoChild.U_InTimeCalc = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_InTimeCalc.Value);
            // The quantity and ratio are converted to double for the bean.
            if (model.U_Quantity != null) udoChild.U_Quantity = (double)model.U_Quantity.Value;
            if (model.U_Ratio != null) udoChild.U_Ratio = (double)model.U_Ratio.Value;
            UDFsToUdo(udoChild, model, true);
            // A null list is treated as empty, so the deletion step below then removes every
            // property line that carries this child's keys.
            if (model.RoutingsOperationInputOutputProperties == null) model.RoutingsOperationInputOutputProperties = new System.Collections.Generic.List<BillOfMaterialRoutingOperationInputOutputProperties>();
            // Childs holds the property lines of every routing operation on the parent; the
            // filters below narrow them to this child's three keys.
            var routingsOperationInputOutputPropertiesMasterBean = (udo.RoutingsOperationInputOutputProperties as IAdvancedUDOChildBean).IMasterBean.Childs;

            // delete redundant rows
            foreach (var i in routingsOperationInputOutputPropertiesMasterBean.Where(childBean => (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_RtgCode == udoChild.U_RtgCode && (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_RtgOprCode == udoChild.U_RtgOprCode && (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_IOOprCode == udoChild.U_IOOprCode && (!model.RoutingsOperationInputOutputProperties.Any(routingsOperationInputOutputProperties => (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_LineNum == routingsOperationInputOutputProperties.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled())).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                udo.RoutingsOperationInputOutputProperties.DelRowAtPos(i);
            }
            // add/update rows
            model.RoutingsOperationInputOutputProperties.ForEach(routingsOperationInputOutputProperties =>
            {
                // Holds either the collection bean placed on a new line or an existing child bean;
                // both are written the same way below.
                IBillOfMaterialRoutingOperationInputOutputProperties routingsOperationInputOutputPropertieslDocument = null;
                // A line number of 0 in the model marks a line to be appended.
                if (routingsOperationInputOutputProperties.U_LineNum == 0)
                {
                    // Moves to the last line. If that line is still empty, such as the single
                    // blank line of an empty collection, it is reused and no line is added.
                    udo.RoutingsOperationInputOutputProperties.SetCurrentLine(udo.RoutingsOperationInputOutputProperties.Count - 1);
                    if ((udo.RoutingsOperationInputOutputProperties as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        // Add appends a line and SetCurrentLine moves onto it, so the collection
                        // bean then exposes the new line's fields.
                        udo.RoutingsOperationInputOutputProperties.Add();
                        udo.RoutingsOperationInputOutputProperties.SetCurrentLine(udo.RoutingsOperationInputOutputProperties.Count - 1);
                    }
                    // A new line is written through the collection bean at its current position.
                    routingsOperationInputOutputPropertieslDocument = udo.RoutingsOperationInputOutputProperties;
                }
                else
                {
                    // Existing lines are matched on U_LineNum alone across all of the parent's
                    // property lines, without checking the three routing keys.
                    routingsOperationInputOutputPropertieslDocument = routingsOperationInputOutputPropertiesMasterBean.FirstOrDefault(childBean => (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_LineNum == routingsOperationInputOutputProperties.U_LineNum) as IBillOfMaterialRoutingOperationInputOutputProperties;
                    // An unknown non-zero line number stops the update with NotFoundException,
                    // naming the field and the value. Deletions and lines already written by this
                    // call stay changed in the bean.
                    if (routingsOperationInputOutputPropertieslDocument == null)
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterialRoutingOperationInputOutputProperties.U_LineNum", $"{routingsOperationInputOutputProperties.U_LineNum}");
                }
                // The keys are always rewritten from the child, so an appended or matched line is
                // linked to this child.
                routingsOperationInputOutputPropertieslDocument.U_RtgCode = udoChild.U_RtgCode;
                routingsOperationInputOutputPropertieslDocument.U_RtgOprCode = udoChild.U_RtgOprCode;
                routingsOperationInputOutputPropertieslDocument.U_IOOprCode = udoChild.U_IOOprCode;
                // Each nullable field is written only when the model has a value, as in the
                // header.
                if (routingsOperationInputOutputProperties.U_PrpCode != null) routingsOperationInputOutputPropertieslDocument.U_PrpCode = routingsOperationInputOutputProperties.U_PrpCode;
                if (routingsOperationInputOutputProperties.U_OprCode != null) routingsOperationInputOutputPropertieslDocument.U_OprCode = routingsOperationInputOutputProperties.U_OprCode;
                if (routingsOperationInputOutputProperties.U_PrpConType != null) routingsOperationInputOutputPropertieslDocument.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(routingsOperationInputOutputProperties.U_PrpConType.Value);
                // The condition bounds are converted to double for the bean.
                if (routingsOperationInputOutputProperties.U_PrpConValue != null) routingsOperationInputOutputPropertieslDocument.U_PrpConValue = (double)routingsOperationInputOutputProperties.U_PrpConValue.Value;
                if (routingsOperationInputOutputProperties.U_PrpConValueTo != null) routingsOperationInputOutputPropertieslDocument.U_PrpConValueTo = (double)routingsOperationInputOutputProperties.U_PrpConValueTo.Value;
                if (routingsOperationInputOutputProperties.U_UnitOfMeasure != null) routingsOperationInputOutputPropertieslDocument.U_UnitOfMeasure = routingsOperationInputOutputProperties.U_UnitOfMeasure;
                if (routingsOperationInputOutputProperties.U_WordCode != null) routingsOperationInputOutputPropertieslDocument.U_WordCode = routingsOperationInputOutputProperties.U_WordCode;
                if (routingsOperationInputOutputProperties.U_Remarks != null) routingsOperationInputOutputPropertieslDocument.U_Remarks = routingsOperationInputOutputProperties.U_Remarks;
                // User-defined fields go to the same bean that received the standard fields.
                UDFsToUdo(routingsOperationInputOutputPropertieslDocument, routingsOperationInputOutputProperties, true);
            });
            // The bean passed in is returned, changed in place.
            return udoChild;
        }
        /// <summary>
        /// Fills a newly created child. Unlike Update, it ignores the model lines' U_LineNum and
        /// appends every model line. When WithDefauls is false, every existing line with this
        /// child's keys is removed first. When it is true, those lines are kept and the model lines
        /// follow them.
        /// </summary>
        public override IBillOfMaterialRoutingOperationInputOutput FillNew(IBillOfMaterialRoutingOperationInputOutput udoChild, BillOfMaterialRoutingOperationInputOutput model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IBillOfMaterial;

            // The routing keys are taken from the parent's current routing operation line, as in
            // Update.
            udoChild.U_RtgCode = udo.RoutingOperations.U_RtgCode;
            udoChild.U_RtgOprCode = udo.RoutingOperations.U_RtgOprCode;
            udoChild.U_OprCode = udo.RoutingOperations.U_OprCode;
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_ItemType != null) udoChild.U_ItemType = (global::CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType)(model.U_ItemType.Value);
            if (model.U_BaseLine != null) udoChild.U_BaseLine = model.U_BaseLine.Value;
            if (model.U_Direction != null) udoChild.U_Direction = (global::CylaLia.ProcessForce.API.Enumerators.ItemDirection)(model.U_Direction.Value);
            if (model.U_InTimeCalc != null) udoChild.U_InTimeCalc = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_InTimeCalc.Value);
            if (model.U_Quantity != null) udoChild.U_Quantity = (double)model.U_Quantity.Value;
            if (model.U_Ratio != null) udoChild.U_Ratio = (double)model.U_Ratio.Value;
            UDFsToUdo(udoChild, model, true);
            // With a null or empty list, nothing is appended, but the deletion below still runs
            // when WithDefauls is false.
            if (model.RoutingsOperationInputOutputProperties == null) model.RoutingsOperationInputOutputProperties = new System.Collections.Generic.List<BillOfMaterialRoutingOperationInputOutputProperties>();
            var routingsOperationInputOutputPropertiesMasterBean = (udo.RoutingsOperationInputOutputProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
            // WithDefauls must have a value, since Value on a null nullable throws
            // InvalidOperationException.
            if (!model.WithDefauls.Value)
            {
                // delete redundant rows
                foreach (var i in routingsOperationInputOutputPropertiesMasterBean.Where(childBean => (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_RtgCode == udoChild.U_RtgCode && (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_RtgOprCode == udoChild.U_RtgOprCode && (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_IOOprCode == udoChild.U_IOOprCode).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    // Every line with the three keys is deleted, filled or not, whatever the model
                    // contains. The descending order keeps the remaining positions valid.
                    udo.RoutingsOperationInputOutputProperties.DelRowAtPos(i);
                }
            }
            // add/update rows
            model.RoutingsOperationInputOutputProperties.ForEach(routingsOperationInputOutputProperties =>
            {
                // Reuses a trailing empty line or appends one. For example, with one blank line
                // and two model lines, the first fills the blank line and the second finds it
                // filled and adds another.
                udo.RoutingsOperationInputOutputProperties.SetCurrentLine(udo.RoutingsOperationInputOutputProperties.Count - 1);
                if ((udo.RoutingsOperationInputOutputProperties as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.RoutingsOperationInputOutputProperties.Add();
                    udo.RoutingsOperationInputOutputProperties.SetCurrentLine(udo.RoutingsOperationInputOutputProperties.Count - 1);
                }
                // The new line is linked to this child through its keys before the optional fields
                // are written.
                udo.RoutingsOperationInputOutputProperties.U_RtgCode = udoChild.U_RtgCode;
                udo.RoutingsOperationInputOutputProperties.U_RtgOprCode = udoChild.U_RtgOprCode;
                udo.RoutingsOperationInputOutputProperties.U_IOOprCode = udoChild.U_IOOprCode;
                // Optional fields follow the same null rule: a null in the model leaves the bean's
                // value unchanged.
                if (routingsOperationInputOutputProperties.U_PrpCode != null) udo.RoutingsOperationInputOutputProperties.U_PrpCode = routingsOperationInputOutputProperties.U_PrpCode;
                if (routingsOperationInputOutputProperties.U_OprCode != null) udo.RoutingsOperationInputOutputProperties.U_OprCode = routingsOperationInputOutputProperties.U_OprCode;
                if (routingsOperationInputOutputProperties.U_PrpConType != null) udo.RoutingsOperationInputOutputProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(routingsOperationInputOutputProperties.U_PrpConType.Value);
                if (routingsOperationInputOutputProperties.U_PrpConValue != null) udo.RoutingsOperationInputOutputProperties.U_PrpConValue = (double)routingsOperationInputOutputProperties.U_PrpConValue.Value;
                if (routingsOperationInputOutputProperties.U_PrpConValueTo != null) udo.RoutingsOperationInputOutputProperties.U_PrpConValueTo = (double)routingsOperationInputOutputProperties.U_PrpConValueTo.Value;
                if (routingsOperationInputOutputProperties.U_UnitOfMeasure != null) udo.RoutingsOperationInputOutputProperties.U_UnitOfMeasure = routingsOperationInputOutputProperties.U_UnitOfMeasure;
                if (routingsOperationInputOutputProperties.U_WordCode != null) udo.RoutingsOperationInputOutputProperties.U_WordCode = routingsOperationInputOutputProperties.U_WordCode;
                if (routingsOperationInputOutputProperties.U_Remarks != null) udo.RoutingsOperationInputOutputProperties.U_Remarks = routingsOperationInputOutputProperties.U_Remarks;
                // User-defined fields are written to the current line, which is the line just
                // filled.
                UDFsToUdo(udo.RoutingsOperationInputOutputProperties, routingsOperationInputOutputProperties, true);
            });
            // The child is returned after all of its property lines have been written.
            return udoChild;
        }

        /// <summary>
        /// Works like FillNew, but also writes the model's U_IOOprCode and U_LineNum onto the
        /// child, and each model line's U_LineNum onto its property line, through the string
        /// indexer.
        /// </summary>
        protected override IBillOfMaterialRoutingOperationInputOutput FillNewExtended(IBillOfMaterialRoutingOperationInputOutput udoChild, BillOfMaterialRoutingOperationInputOutput model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IBillOfMaterial;
            // The IO code must be set before the deletion filter and the key copy below read
            // udoChild.U_IOOprCode, so that both use the model's value.
            udoChild["U_IOOprCode"] = model.U_IOOprCode;
            udoChild["U_LineNum"] = model.U_LineNum;
            // The routing keys come from the parent's current routing operation line, as in
            // FillNew.
            udoChild.U_RtgCode = udo.RoutingOperations.U_RtgCode;
            udoChild.U_RtgOprCode = udo.RoutingOperations.U_RtgOprCode;
            udoChild.U_OprCode = udo.RoutingOperations.U_OprCode;
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_ItemType != null) udoChild.U_ItemType = (global::CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType)(model.U_ItemType.Value);
            if (model.U_BaseLine != null) udoChild.U_BaseLine = model.U_BaseLine.Value;
            if (model.U_Direction != null) udoChild.U_Direction = (global::CylaLia.ProcessForce.API.Enumerators.ItemDirection)(model.U_Direction.Value);
            if (model.U_InTimeCalc != null) udoChild.U_InTimeCalc = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_InTimeCalc.Value);
            if (model.U_Quantity != null) udoChild.U_Quantity = (double)model.U_Quantity.Value;
            if (model.U_Ratio != null) udoChild.U_Ratio = (double)model.U_Ratio.Value;
            UDFsToUdo(udoChild, model, true);
            // A null list is treated as empty, so no lines are appended.
            if (model.RoutingsOperationInputOutputProperties == null) model.RoutingsOperationInputOutputProperties = new System.Collections.Generic.List<BillOfMaterialRoutingOperationInputOutputProperties>();
            var routingsOperationInputOutputPropertiesMasterBean = (udo.RoutingsOperationInputOutputProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
            // As in FillNew, WithDefauls must have a value and decides whether existing matching
            // lines are removed.
            if (!model.WithDefauls.Value)
            {
                // delete redundant rows
                foreach (var i in routingsOperationInputOutputPropertiesMasterBean.Where(childBean => (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_RtgCode == udoChild.U_RtgCode && (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_RtgOprCode == udoChild.U_RtgOprCode && (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_IOOprCode == udoChild.U_IOOprCode).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    // The lines keyed to the IO code just written are deleted from the highest
                    // position down.
                    udo.RoutingsOperationInputOutputProperties.DelRowAtPos(i);
                }
            }
            // add/update rows
            model.RoutingsOperationInputOutputProperties.ForEach(routingsOperationInputOutputProperties =>
            {
                // Reuses a trailing empty line or appends and moves onto a new one.
                udo.RoutingsOperationInputOutputProperties.SetCurrentLine(udo.RoutingsOperationInputOutputProperties.Count - 1);
                if ((udo.RoutingsOperationInputOutputProperties as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.RoutingsOperationInputOutputProperties.Add();
                    udo.RoutingsOperationInputOutputProperties.SetCurrentLine(udo.RoutingsOperationInputOutputProperties.Count - 1);
                }
                // The model's line number is written through the indexer before the other fields,
                // so a new line keeps the caller's number.
                udo.RoutingsOperationInputOutputProperties["U_LineNum"] = routingsOperationInputOutputProperties.U_LineNum;
                udo.RoutingsOperationInputOutputProperties.U_RtgCode = udoChild.U_RtgCode;
                udo.RoutingsOperationInputOutputProperties.U_RtgOprCode = udoChild.U_RtgOprCode;
                // This uses the IO code set on the child from the model.
                udo.RoutingsOperationInputOutputProperties.U_IOOprCode = udoChild.U_IOOprCode;
                if (routingsOperationInputOutputProperties.U_PrpCode != null) udo.RoutingsOperationInputOutputProperties.U_PrpCode = routingsOperationInputOutputProperties.U_PrpCode;
                if (routingsOperationInputOutputProperties.U_OprCode != null) udo.RoutingsOperationInputOutputProperties.U_OprCode = routingsOperationInputOutputProperties.U_OprCode;
                if (routingsOperationInputOutputProperties.U_PrpConType != null) udo.RoutingsOperationInputOutputProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(routingsOperationInputOutputProperties.U_PrpConType.Value);
                if (routingsOperationInputOutputProperties.U_PrpConValue != null) udo.RoutingsOperationInputOutputProperties.U_PrpConValue = (double)routingsOperationInputOutputProperties.U_PrpConValue.Value;
                if (routingsOperationInputOutputProperties.U_PrpConValueTo != null) udo.RoutingsOperationInputOutputProperties.U_PrpConValueTo = (double)routingsOperationInputOutputProperties.U_PrpConValueTo.Value;
                if (routingsOperationInputOutputProperties.U_UnitOfMeasure != null) udo.RoutingsOperationInputOutputProperties.U_UnitOfMeasure = routingsOperationInputOutputProperties.U_UnitOfMeasure;
                if (routingsOperationInputOutputProperties.U_WordCode != null) udo.RoutingsOperationInputOutputProperties.U_WordCode = routingsOperationInputOutputProperties.U_WordCode;
                if (routingsOperationInputOutputProperties.U_Remarks != null) udo.RoutingsOperationInputOutputProperties.U_Remarks = routingsOperationInputOutputProperties.U_Remarks;
                // User-defined fields are copied to the current property line.
                UDFsToUdo(udo.RoutingsOperationInputOutputProperties, routingsOperationInputOutputProperties, true);
            });
            // The child is returned with its header and all property lines written.
            return udoChild;
        }
    }
}
