/*
 * Converts a bill-of-material routing-operation-resource child row between the document API object
 * and the plugin model, in both directions. The resource's property rows are also converted, and
 * they are stored on the parent bill of material rather than on the child. ToModel reads the row
 * and collects the property rows whose three routing keys match it. Update patches the row from
 * the model and syncs its property rows: it deletes unmatched rows, then updates rows by line
 * number or appends new ones. FillNew writes the same fields but appends every model property row
 * as a new line, first clearing existing matches unless defaults are requested.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
    public class BillOfMaterialRoutingOperationResourcesSerializer : ProcessForceUdoChildBeanSerializer<BillOfMaterialRoutingOperationResources, IBillOfMaterialRoutingOperationResources>
    {
        /// <summary>
        /// Builds the model from the row. Enum fields are cast by numeric value from API enums to
        /// model enums. The property rows are gathered from the parent document afterwards.
        /// </summary>
        public override BillOfMaterialRoutingOperationResources ToModel(IBillOfMaterialRoutingOperationResources udoChild)
        {
            // The property rows are held by the parent bill of material, not by this child, so the
            // parent is needed to reach them.
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IBillOfMaterial;
            var model = new BillOfMaterialRoutingOperationResources
            {
                U_OprCode = udoChild.U_OprCode,
                U_RtgOprRscCode = udoChild.U_RtgOprRscCode,
                U_RscCode = udoChild.U_RscCode,
                U_BomCode = udoChild.U_BomCode,
                U_RevCode = udoChild.U_RevCode,
                U_RscType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ResourceType)(udoChild.U_RscType),
                U_IsDefault = udoChild.U_IsDefault,
                U_MachineCode = udoChild.U_MachineCode,
                U_QueueTime = udoChild.U_QueueTime,
                U_SetupTime = udoChild.U_SetupTime,
                U_RunTime = udoChild.U_RunTime,
                U_StockTime = udoChild.U_StockTime,
                U_RunRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoChild.U_RunRate),
                U_StockRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoChild.U_StockRate),
                U_SetupRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoChild.U_SetupRate),
                U_QueueRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoChild.U_QueueRate),
                U_Remarks = udoChild.U_Remarks,
                U_HasCycles = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_HasCycles),
                U_CycleCap = udoChild.U_CycleCap,
                U_NrOfResources = udoChild.U_NrOfResources,
                U_IssueType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.IssueType?)(udoChild.U_IssueType),
                U_Project = udoChild.U_Project,
                U_OcrCode = udoChild.U_OcrCode,
                U_OcrCode2 = udoChild.U_OcrCode2,
                U_OcrCode3 = udoChild.U_OcrCode3,
                U_OcrCode4 = udoChild.U_OcrCode4,
                U_OcrCode5 = udoChild.U_OcrCode5,
                U_QueueTotal = udoChild.U_QueueTotal,
                U_SetupTotal = udoChild.U_SetupTotal,
                U_RunTotal = udoChild.U_RunTotal,
                U_StockTotal = udoChild.U_StockTotal,
                U_LineNum = udoChild.U_LineNum
            };
            // User-defined fields are copied after the fixed fields onto the same model instance.
            UDFsToModel(udoChild, model);
            // The list always starts empty, so a resource with no matching property rows yields an
            // empty list rather than null.
            model.RoutingsOperationResourceProperties = new System.Collections.Generic.List<BillOfMaterialRoutingOperationResourceProperties>();
            // A property row belongs to this resource only when its routing code, operation code
            // and resource code all equal the resource's own. The property side names the resource
            // key U_RtOpRscCode. Unfilled rows are skipped so that blank placeholder lines are not
            // returned. For example, resource keys R1/O1/X select only property rows carrying
            // R1/O1/X. ToList materialises the matches before iterating.
            udo.RoutingsOperationResourceProperties.Where(udoRoutingsOperationResourceProperties => udoChild.U_RtgCode == udoRoutingsOperationResourceProperties.U_RtgCode && udoChild.U_RtgOprCode == udoRoutingsOperationResourceProperties.U_RtgOprCode && udoChild.U_RtgOprRscCode == udoRoutingsOperationResourceProperties.U_RtOpRscCode && (udoRoutingsOperationResourceProperties as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoRoutingsOperationResourceProperties =>
            {
                var routingsOperationResourceProperties = new BillOfMaterialRoutingOperationResourceProperties();
                // The new object is added to the list before its fields are set; since the list
                // holds the reference, the later assignments still appear in the result.
                model.RoutingsOperationResourceProperties.Add(routingsOperationResourceProperties);
                routingsOperationResourceProperties.U_PrpCode = udoRoutingsOperationResourceProperties.U_PrpCode;
                routingsOperationResourceProperties.U_OprCode = udoRoutingsOperationResourceProperties.U_OprCode;
                routingsOperationResourceProperties.U_PrpConType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoRoutingsOperationResourceProperties.U_PrpConType);
                routingsOperationResourceProperties.U_PrpConValue = udoRoutingsOperationResourceProperties.U_PrpConValue;
                routingsOperationResourceProperties.U_PrpConValueTo = udoRoutingsOperationResourceProperties.U_PrpConValueTo;
                routingsOperationResourceProperties.U_UnitOfMeasure = udoRoutingsOperationResourceProperties.U_UnitOfMeasure;
                routingsOperationResourceProperties.U_WordCode = udoRoutingsOperationResourceProperties.U_WordCode;
                routingsOperationResourceProperties.U_Remarks = udoRoutingsOperationResourceProperties.U_Remarks;
                // The line number is carried into the model so that Update can match this property
                // row back to the existing document line.
                routingsOperationResourceProperties.U_LineNum = udoRoutingsOperationResourceProperties.U_LineNum;
                UDFsToModel(udoRoutingsOperationResourceProperties, routingsOperationResourceProperties);
            });
            return model;
        }

        /// <summary>
        /// Works as a patch: a null string or an empty nullable in the model leaves the current
        /// value unchanged. After the row's own fields are written, the property rows for this
        /// resource are synced by deleting first and then updating or inserting.
        /// </summary>
        public override IBillOfMaterialRoutingOperationResources Update(IBillOfMaterialRoutingOperationResources udoChild, BillOfMaterialRoutingOperationResources model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IBillOfMaterial;
            // The routing and operation codes come from whichever RoutingOperations line is
            // current on the parent, not from the model, so that line must be positioned before
            // this call. These codes then act as keys for the property rows below.
            udoChild.U_RtgCode = udo.RoutingOperations.U_RtgCode;
            udoChild.U_RtgOprCode = udo.RoutingOperations.U_RtgOprCode;
            if (model.U_OprCode != null) udoChild.U_OprCode = model.U_OprCode;
            if (model.U_RscCode != null) udoChild.U_RscCode = model.U_RscCode;
            // U_IsDefault is null-checked like the other reference fields, so a null in the model
            // never clears it.
            if (model.U_IsDefault != null) udoChild.U_IsDefault = model.U_IsDefault;
            if (model.U_MachineCode != null) udoChild.U_MachineCode = model.U_MachineCode;
            if (model.U_QueueTime.HasValue) udoChild.U_QueueTime = model.U_QueueTime.Value;
            if (model.U_SetupTime.HasValue) udoChild.U_SetupTime = model.U_SetupTime.Value;
            if (model.U_RunTime.HasValue) udoChild.U_RunTime = model.U_RunTime.Value;
            if (model.U_StockTime.HasValue) udoChild.U_StockTime = model.U_StockTime.Value;
            // The rate enums are converted by underlying numeric value, from the model enum to the
            // API enum; this is the reverse of the casts in ToModel.
            if (model.U_RunRate.HasValue) udoChild.U_RunRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_RunRate.Value);
            if (model.U_StockRate.HasValue) udoChild.U_StockRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_StockRate.Value);
            if (model.U_SetupRate.HasValue) udoChild.U_SetupRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_SetupRate.Value);
            if (model.U_QueueRate.HasValue) udoChild.U_QueueRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_QueueRate.Value);
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            if (model.U_HasCycles.HasValue) udoChild.U_HasCycles = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_HasCycles.Value);
            if (model.U_CycleCap.HasValue) udoChild.U_CycleCap = model.U_CycleCap.Value;
            if (model.U_NrOfResources.HasValue) udoChild.U_NrOfResources = model.U_NrOfResources.Value;
            if (model.U_IssueType.HasValue) udoChild.U_IssueType = (global::CylaLia.ProcessForce.API.Enumerators.IssueType)(model.U_IssueType.Value);
            if (model.U_Project != null) udoChild.U_Project = model.U_Project;
            if (model.U_OcrCode != null) udoChild.U_OcrCode = model.U_OcrCode;
            if (model.U_OcrCode2 != null) udoChild.U_OcrCode2 = model.U_OcrCode2;
            if (model.U_OcrCode3 != null) udoChild.U_OcrCode3 = model.U_OcrCode3;
            if (model.U_OcrCode4 != null) udoChild.U_OcrCode4 = model.U_OcrCode4;
            if (model.U_OcrCode5 != null) udoChild.U_OcrCode5 = model.U_OcrCode5;
            // User-defined fields are applied after the fixed fields, with the same flag passed as
            // in every other UDFsToUdo call here.
            UDFsToUdo(udoChild, model, true);
            // A null list is treated as empty. The deletion rule below then removes every property
            // row of this resource, because no model line number matches.
            if (model.RoutingsOperationResourceProperties == null) model.RoutingsOperationResourceProperties = new System.Collections.Generic.List<BillOfMaterialRoutingOperationResourceProperties>();
            // Childs is the whole property collection across all resources. Each entry's
            // CurrentPosition is the index that DelRowAtPos expects.
            var routingsOperationResourcePropertiesMasterBean = (udo.RoutingsOperationResourceProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
            // A row is deleted when it belongs to this resource and either no model row has its
            // line number or it is unfilled. Positions are deleted highest first so that earlier
            // deletions do not shift later ones. For positions 2 and 5, deleting 5 first leaves 2
            // valid; deleting in ascending order would move 5 to 4.
            routingsOperationResourcePropertiesMasterBean
                .Where(childBean => (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtgCode == udoChild.U_RtgCode && (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtgOprCode == udoChild.U_RtgOprCode && (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtOpRscCode == udoChild.U_RtgOprRscCode
                    && (!model.RoutingsOperationResourceProperties.Any(routingsOperationResourceProperties => childBean.U_LineNum == routingsOperationResourceProperties.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()))
                .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                .OrderByDescending(i => i)
                .ToList().ForEach(i => udo.RoutingsOperationResourceProperties.DelRowAtPos(i));

            // A line number of 0 marks a new property row to insert. Any other value must name an
            // existing row, which is then updated in place.
            model.RoutingsOperationResourceProperties.ForEach(routingsOperationResourceProperties =>
            {
                IBillOfMaterialRoutingOperationResourceProperties udoRoutingsOperationResourceProperties = null;
                if (routingsOperationResourceProperties.U_LineNum == 0)
                {
                    udo.RoutingsOperationResourceProperties.SetCurrentLine(udo.RoutingsOperationResourceProperties.Count - 1);
                    if ((udo.RoutingsOperationResourceProperties as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RoutingsOperationResourceProperties.Add();
                        udo.RoutingsOperationResourceProperties.SetCurrentLine(udo.RoutingsOperationResourceProperties.Count - 1);
                    }

                    // The collection object itself acts as the current row, so every later write
                    // lands on the line chosen by SetCurrentLine.
                    udoRoutingsOperationResourceProperties = udo.RoutingsOperationResourceProperties;
                }
                else
                {
                    // The lookup is by line number only, across the whole collection, not limited
                    // to this resource's keys. If no row has that number, a NotFoundException
                    // naming the field and the number is thrown, and any rows already processed
                    // stay changed.
                    udoRoutingsOperationResourceProperties = routingsOperationResourcePropertiesMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == routingsOperationResourceProperties.U_LineNum) as IBillOfMaterialRoutingOperationResourceProperties;
                    if (udoRoutingsOperationResourceProperties is null) throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterialRoutingOperationResourceProperties.U_LineNum", $"{routingsOperationResourceProperties.U_LineNum}");
                }

                // The three keys are always overwritten from the resource row, so an updated or
                // inserted property row stays linked to this resource whatever the model holds.
                udoRoutingsOperationResourceProperties.U_RtgOprCode = udoChild.U_RtgOprCode;
                udoRoutingsOperationResourceProperties.U_RtgCode = udoChild.U_RtgCode;
                udoRoutingsOperationResourceProperties.U_RtOpRscCode = udoChild.U_RtgOprRscCode;
                // Property fields follow the same patch rule as the resource row: null or empty
                // model values keep the current document values.
                if (routingsOperationResourceProperties.U_PrpCode != null) udoRoutingsOperationResourceProperties.U_PrpCode = routingsOperationResourceProperties.U_PrpCode;
                if (routingsOperationResourceProperties.U_OprCode != null) udoRoutingsOperationResourceProperties.U_OprCode = routingsOperationResourceProperties.U_OprCode;
                if (routingsOperationResourceProperties.U_PrpConType.HasValue) udoRoutingsOperationResourceProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(routingsOperationResourceProperties.U_PrpConType.Value);
                if (routingsOperationResourceProperties.U_PrpConValue.HasValue) udoRoutingsOperationResourceProperties.U_PrpConValue = routingsOperationResourceProperties.U_PrpConValue.Value;
                if (routingsOperationResourceProperties.U_PrpConValueTo.HasValue) udoRoutingsOperationResourceProperties.U_PrpConValueTo = routingsOperationResourceProperties.U_PrpConValueTo.Value;
                if (routingsOperationResourceProperties.U_UnitOfMeasure != null) udoRoutingsOperationResourceProperties.U_UnitOfMeasure = routingsOperationResourceProperties.U_UnitOfMeasure;
                if (routingsOperationResourceProperties.U_WordCode != null) udoRoutingsOperationResourceProperties.U_WordCode = routingsOperationResourceProperties.U_WordCode;
                if (routingsOperationResourceProperties.U_Remarks != null) udoRoutingsOperationResourceProperties.U_Remarks = routingsOperationResourceProperties.U_Remarks;
                // User-defined fields for the property row are written last, after its keys and
                // fixed fields.
                UDFsToUdo(udoRoutingsOperationResourceProperties, routingsOperationResourceProperties, true);
            });

            // The same instance that was passed in is returned, now modified.
            return udoChild;
        }
        /// <summary>
        /// Writes the resource row's fields the same way Update does. Every model property row is
        /// appended as a new line and its line number is ignored, so no NotFoundException can arise
        /// here.
        /// </summary>
        public override IBillOfMaterialRoutingOperationResources FillNew(IBillOfMaterialRoutingOperationResources udoChild, BillOfMaterialRoutingOperationResources model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IBillOfMaterial;
            // As in Update, the routing keys come from the parent's current RoutingOperations
            // line, which must be positioned beforehand.
            udoChild.U_RtgCode = udo.RoutingOperations.U_RtgCode;
            udoChild.U_RtgOprCode = udo.RoutingOperations.U_RtgOprCode;
            if (model.U_OprCode != null) udoChild.U_OprCode = model.U_OprCode;
            if (model.U_RscCode != null) udoChild.U_RscCode = model.U_RscCode;
            if (model.U_IsDefault != null) udoChild.U_IsDefault = model.U_IsDefault;
            if (model.U_MachineCode != null) udoChild.U_MachineCode = model.U_MachineCode;
            if (model.U_QueueTime.HasValue) udoChild.U_QueueTime = model.U_QueueTime.Value;
            if (model.U_SetupTime.HasValue) udoChild.U_SetupTime = model.U_SetupTime.Value;
            if (model.U_RunTime.HasValue) udoChild.U_RunTime = model.U_RunTime.Value;
            if (model.U_StockTime.HasValue) udoChild.U_StockTime = model.U_StockTime.Value;
            if (model.U_RunRate.HasValue) udoChild.U_RunRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_RunRate.Value);
            if (model.U_StockRate.HasValue) udoChild.U_StockRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_StockRate.Value);
            if (model.U_SetupRate.HasValue) udoChild.U_SetupRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_SetupRate.Value);
            if (model.U_QueueRate.HasValue) udoChild.U_QueueRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(model.U_QueueRate.Value);
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            if (model.U_HasCycles.HasValue) udoChild.U_HasCycles = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_HasCycles.Value);
            if (model.U_CycleCap.HasValue) udoChild.U_CycleCap = model.U_CycleCap.Value;
            if (model.U_NrOfResources.HasValue) udoChild.U_NrOfResources = model.U_NrOfResources.Value;
            if (model.U_IssueType.HasValue) udoChild.U_IssueType = (global::CylaLia.ProcessForce.API.Enumerators.IssueType)(model.U_IssueType.Value);
            if (model.U_Project != null) udoChild.U_Project = model.U_Project;
            if (model.U_OcrCode != null) udoChild.U_OcrCode = model.U_OcrCode;
            if (model.U_OcrCode2 != null) udoChild.U_OcrCode2 = model.U_OcrCode2;
            if (model.U_OcrCode3 != null) udoChild.U_OcrCode3 = model.U_OcrCode3;
            if (model.U_OcrCode4 != null) udoChild.U_OcrCode4 = model.U_OcrCode4;
            if (model.U_OcrCode5 != null) udoChild.U_OcrCode5 = model.U_OcrCode5;
            // User-defined fields for the resource row are applied after its fixed fields.
            UDFsToUdo(udoChild, model, true);
            // A null list means no property rows are appended; the deletion below may still run.
            if (model.RoutingsOperationResourceProperties == null) model.RoutingsOperationResourceProperties = new System.Collections.Generic.List<BillOfMaterialRoutingOperationResourceProperties>();

            var routingsOperationResourcePropertiesMasterBean = (udo.RoutingsOperationResourceProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
            // The model is cast to AppEngineUdo, and WithDefauls must hold a value because .Value
            // is read directly. When it is false, existing property rows of this resource are
            // removed. When it is true, they are kept and the model rows are appended after them.
            if (!((AppEngineUdo)model).WithDefauls.Value)
            {
                // This matches rows on the three keys alone, with no line-number or filled check,
                // so every existing property row of this resource is deleted. Deletion runs from
                // the highest position down so that the remaining positions stay valid.
                routingsOperationResourcePropertiesMasterBean.Where(childBean => (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtgCode == udoChild.U_RtgCode && (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtgOprCode == udoChild.U_RtgOprCode && (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtOpRscCode == udoChild.U_RtgOprRscCode).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).Select(i => i).OrderByDescending(i => i).ToList().ForEach(i => udo.RoutingsOperationResourceProperties.DelRowAtPos(i));
            }
            // Each model row becomes a new line. Unlike Update, no lookup by line number is done.
            model.RoutingsOperationResourceProperties.ForEach(routingsOperationResourceProperties =>
            {
                // A trailing empty line is reused before a new one is added, so an existing blank
                // placeholder line is filled instead of being left in place.
                udo.RoutingsOperationResourceProperties.SetCurrentLine(udo.RoutingsOperationResourceProperties.Count - 1);
                if ((udo.RoutingsOperationResourceProperties as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.RoutingsOperationResourceProperties.Add();
                    udo.RoutingsOperationResourceProperties.SetCurrentLine(udo.RoutingsOperationResourceProperties.Count - 1);
                }

                // Keys are set from the resource row so that the new line is matched to it by
                // ToModel and later Update calls.
                udo.RoutingsOperationResourceProperties.U_RtgOprCode = udoChild.U_RtgOprCode;
                udo.RoutingsOperationResourceProperties.U_RtgCode = udoChild.U_RtgCode;
                udo.RoutingsOperationResourceProperties.U_RtOpRscCode = udoChild.U_RtgOprRscCode;
                if (routingsOperationResourceProperties.U_PrpCode != null) udo.RoutingsOperationResourceProperties.U_PrpCode = routingsOperationResourceProperties.U_PrpCode;
                if (routingsOperationResourceProperties.U_OprCode != null) udo.RoutingsOperationResourceProperties.U_OprCode = routingsOperationResourceProperties.U_OprCode;
                if (routingsOperationResourceProperties.U_PrpConType.HasValue) udo.RoutingsOperationResourceProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(routingsOperationResourceProperties.U_PrpConType.Value);
                if (routingsOperationResourceProperties.U_PrpConValue.HasValue) udo.RoutingsOperationResourceProperties.U_PrpConValue = routingsOperationResourceProperties.U_PrpConValue.Value;
                if (routingsOperationResourceProperties.U_PrpConValueTo.HasValue) udo.RoutingsOperationResourceProperties.U_PrpConValueTo = routingsOperationResourceProperties.U_PrpConValueTo.Value;
                if (routingsOperationResourceProperties.U_UnitOfMeasure != null) udo.RoutingsOperationResourceProperties.U_UnitOfMeasure = routingsOperationResourceProperties.U_UnitOfMeasure;
                if (routingsOperationResourceProperties.U_WordCode != null) udo.RoutingsOperationResourceProperties.U_WordCode = routingsOperationResourceProperties.U_WordCode;
                if (routingsOperationResourceProperties.U_Remarks != null) udo.RoutingsOperationResourceProperties.U_Remarks = routingsOperationResourceProperties.U_Remarks;
                // User-defined fields go onto the line that is currently selected, the same one
                // that received the keys and fields above.
                UDFsToUdo(udo.RoutingsOperationResourceProperties, routingsOperationResourceProperties, true);
            });


            // The caller receives the same instance it passed in, now filled from the model.
            return udoChild;
        }
    }
}
