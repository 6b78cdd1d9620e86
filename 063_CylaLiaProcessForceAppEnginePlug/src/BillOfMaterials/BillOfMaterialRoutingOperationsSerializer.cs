/*
 * Maps one routing operation row of a bill of materials to and from the plugin's model, together
 * with its rows in six sibling tables: resources, resource properties, operation properties,
 * inputs and outputs, their properties, and relations. Those rows sit in flat collections on the
 * parent IBillOfMaterial and belong to the operation only through matching key fields. ToModel
 * gathers them by those keys. Update reconciles them with a model by line number. FillNew and
 * FillNewExtended append rows, first clearing old ones unless WithDefauls is set. Each writer
 * first copies the parent routing code onto the operation, as most later filters and key writes
 * depend on it.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
    /// <summary>
    /// Plugs into the generic ProcessForceUdoChildBeanSerializer base, with the model type first
    /// and the document-side interface second. The base supplies UDFsToModel and UDFsToUdo, which
    /// each method here calls once per row after copying the built-in fields, so user-defined
    /// fields travel with the standard ones.
    /// </summary>
    public class BillOfMaterialRoutingOperationsSerializer : ProcessForceUdoChildBeanSerializer<BillOfMaterialRoutingOperations, IBillOfMaterialRoutingOperations>
    {
        /// <summary>
        /// Builds a detached model from the current operation row, then walks the parent's sibling
        /// collections and attaches each filled row whose keys point at this operation. Nesting in
        /// the result follows the key chain: resources carry their resource properties, and inputs
        /// and outputs carry theirs, while operation properties and relations hang directly off the
        /// operation. Nothing in the document is changed. Each child list is created even when no
        /// row matches, so callers get empty lists rather than null.
        /// </summary>
        public override BillOfMaterialRoutingOperations ToModel(IBillOfMaterialRoutingOperations udoChild)
        {
            // The sibling tables are only reachable from the parent, so the child is cast to
            // IAdvancedUDOChildBean to reach Parent. If either "as" cast yields null, udo is null
            // and the first access to udo.RoutingOperationResources below throws a
            // NullReferenceException.
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IBillOfMaterial;

            var model = new BillOfMaterialRoutingOperations();
            // Plain fields copy across unchanged. U_RtgCode is not copied into the model; it is
            // only read as a filter key for the sibling tables below.
            model.U_OprCode = udoChild.U_OprCode;
            model.U_OprSequence = udoChild.U_OprSequence;
            model.U_OprOverlayCode = udoChild.U_OprOverlayCode;
            model.U_OprOverlayId = udoChild.U_OprOverlayId;
            model.U_RtgOprCode = udoChild.U_RtgOprCode;
            model.U_OprOverlayQty = udoChild.U_OprOverlayQty;
            model.U_Remarks = udoChild.U_Remarks;
            // Enum fields move between the document and model enum types by explicit cast, which
            // in C# keeps the underlying numeric value. A number with no named member in the model
            // enum therefore passes through unchanged rather than failing.
            model.U_IgnoreYield = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_IgnoreYield);
            model.U_HasRelations = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_HasRelations);
            model.U_TestProtocolNo = udoChild.U_TestProtocolNo;
            model.U_QCActive = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_QCActive);
            model.U_Rounding = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Rounding);
            model.U_ForceExecOrder = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_ForceExecOrder);
            model.U_RelationType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.OperationRelationType?)(udoChild.U_RelationType);
            model.U_PhantomBOMCode = udoChild.U_PhantomBOMCode;
            model.U_BindPhantom = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_BindPhantom);
            model.U_LineNum = udoChild.U_LineNum;
            // User-defined fields are copied after the standard ones, and the same call is
            // repeated for every nested row below, so each model object carries its own.
            UDFsToModel(udoChild, model);

            // Resources belong to this operation when both U_RtgCode and U_RtgOprCode match. For
            // example, with routing code A and operation code 10, a resource row keyed A/10 is
            // included, while A/20 or B/10 is not. Rows for which IsRowFilled returns false are
            // skipped, so an unfilled row never shows up as an empty model entry.
            model.RoutingOperationResources = new List<BillOfMaterialRoutingOperationResources>();
            // ToList materialises the filtered rows because ForEach is a List<T> method. The
            // nested property query inside runs once per matching resource and scans the whole
            // property collection each time.
            udo.RoutingOperationResources
                .Where(udoRoutingOperationResources => udoChild.U_RtgCode == udoRoutingOperationResources.U_RtgCode &&
                                                       udoChild.U_RtgOprCode == udoRoutingOperationResources.U_RtgOprCode &&
                                                       (udoRoutingOperationResources as IAdvancedUDOChildBean).IsRowFilled())
                .ToList()
                .ForEach(udoRoutingOperationResources =>
                {
                    // The new model object is added to the list before its fields are filled. The
                    // list holds a reference, so the values set below are still visible through
                    // model.RoutingOperationResources.
                    var routingOperationResources = new BillOfMaterialRoutingOperationResources();
                    model.RoutingOperationResources.Add(routingOperationResources);

                    routingOperationResources.U_OprCode = udoRoutingOperationResources.U_OprCode;
                    routingOperationResources.U_RtgOprRscCode = udoRoutingOperationResources.U_RtgOprRscCode;
                    routingOperationResources.U_RscCode = udoRoutingOperationResources.U_RscCode;
                    routingOperationResources.U_BomCode = udoRoutingOperationResources.U_BomCode;
                    routingOperationResources.U_RevCode = udoRoutingOperationResources.U_RevCode;
                    // Unlike the other enum fields here, U_RscType is cast to the non-nullable
                    // ResourceType, so the model side has no null state for this field.
                    routingOperationResources.U_RscType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ResourceType)(udoRoutingOperationResources.U_RscType);
                    routingOperationResources.U_IsDefault = udoRoutingOperationResources.U_IsDefault;
                    routingOperationResources.U_MachineCode = udoRoutingOperationResources.U_MachineCode;
                    routingOperationResources.U_QueueTime = udoRoutingOperationResources.U_QueueTime;
                    routingOperationResources.U_SetupTime = udoRoutingOperationResources.U_SetupTime;
                    routingOperationResources.U_RunTime = udoRoutingOperationResources.U_RunTime;
                    routingOperationResources.U_StockTime = udoRoutingOperationResources.U_StockTime;
                    routingOperationResources.U_RunRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoRoutingOperationResources.U_RunRate);
                    routingOperationResources.U_StockRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoRoutingOperationResources.U_StockRate);
                    routingOperationResources.U_SetupRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoRoutingOperationResources.U_SetupRate);
                    routingOperationResources.U_QueueRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoRoutingOperationResources.U_QueueRate);
                    routingOperationResources.U_Remarks = udoRoutingOperationResources.U_Remarks;
                    routingOperationResources.U_HasCycles = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRoutingOperationResources.U_HasCycles);
                    routingOperationResources.U_CycleCap = udoRoutingOperationResources.U_CycleCap;
                    routingOperationResources.U_NrOfResources = udoRoutingOperationResources.U_NrOfResources;
                    routingOperationResources.U_IssueType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.IssueType?)(udoRoutingOperationResources.U_IssueType);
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
                    UDFsToModel(udoRoutingOperationResources, routingOperationResources);

                    // Resource properties are matched on three keys: routing code, operation code,
                    // and the resource's U_RtgOprRscCode compared against the property row's
                    // differently named U_RtOpRscCode. Two resources under the same operation
                    // therefore keep separate property lists as long as their U_RtgOprRscCode
                    // values differ.
                    routingOperationResources.RoutingsOperationResourceProperties = new List<BillOfMaterialRoutingOperationResourceProperties>();
                    udo.RoutingsOperationResourceProperties
                        .Where(udoRoutingsOperationResourceProperties => udoRoutingOperationResources.U_RtgCode == udoRoutingsOperationResourceProperties.U_RtgCode &&
                                                                         udoRoutingOperationResources.U_RtgOprCode == udoRoutingsOperationResourceProperties.U_RtgOprCode &&
                                                                         udoRoutingOperationResources.U_RtgOprRscCode == udoRoutingsOperationResourceProperties.U_RtOpRscCode &&
                                                                         (udoRoutingsOperationResourceProperties as IAdvancedUDOChildBean).IsRowFilled())
                        .ToList()
                        .ForEach(udoRoutingsOperationResourceProperties =>
                        {
                    // Each property model is attached to the resource model currently being built,
                    // not to the operation model, matching the key chain used in the filter above.
                    BillOfMaterialRoutingOperationResourceProperties routingsOperationResourceProperties = new BillOfMaterialRoutingOperationResourceProperties();
                    routingOperationResources.RoutingsOperationResourceProperties.Add(routingsOperationResourceProperties);

                    routingsOperationResourceProperties.U_PrpCode = udoRoutingsOperationResourceProperties.U_PrpCode;
                    routingsOperationResourceProperties.U_OprCode = udoRoutingsOperationResourceProperties.U_OprCode;
                    routingsOperationResourceProperties.U_PrpConType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoRoutingsOperationResourceProperties.U_PrpConType);
                    routingsOperationResourceProperties.U_PrpConValue = udoRoutingsOperationResourceProperties.U_PrpConValue;
                    routingsOperationResourceProperties.U_PrpConValueTo = udoRoutingsOperationResourceProperties.U_PrpConValueTo;
                    routingsOperationResourceProperties.U_UnitOfMeasure = udoRoutingsOperationResourceProperties.U_UnitOfMeasure;
                    routingsOperationResourceProperties.U_WordCode = udoRoutingsOperationResourceProperties.U_WordCode;
                    routingsOperationResourceProperties.U_Remarks = udoRoutingsOperationResourceProperties.U_Remarks;
                    routingsOperationResourceProperties.U_LineNum = udoRoutingsOperationResourceProperties.U_LineNum;
                    UDFsToModel(udoRoutingsOperationResourceProperties, routingsOperationResourceProperties);

                        });
                });

            // Operation-level properties are matched on the routing and operation codes only, so
            // they are gathered independently of any resource. Resource-level properties live in a
            // different collection and are not seen here.
            model.RoutingOperationProperties = new List<BillOfMaterialRoutingOperationProperties>();
            udo.RoutingOperationProperties.Where(udoRoutingOperationProperties => udoChild.U_RtgCode == udoRoutingOperationProperties.U_RtgCode &&
                                                                                  udoChild.U_RtgOprCode == udoRoutingOperationProperties.U_RtgOprCode &&
                                                                                  (udoRoutingOperationProperties as IAdvancedUDOChildBean).IsRowFilled())
                .ToList()
                .ForEach(udoRoutingOperationProperties =>
                {
                    var routingOperationProperties = new BillOfMaterialRoutingOperationProperties();
                    model.RoutingOperationProperties.Add(routingOperationProperties);

                    routingOperationProperties.U_OprCode = udoRoutingOperationProperties.U_OprCode;
                    routingOperationProperties.U_PrpCode = udoRoutingOperationProperties.U_PrpCode;
                    routingOperationProperties.U_PrpConType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoRoutingOperationProperties.U_PrpConType);
                    routingOperationProperties.U_PrpConValue = udoRoutingOperationProperties.U_PrpConValue;
                    routingOperationProperties.U_PrpConValueTo = udoRoutingOperationProperties.U_PrpConValueTo;
                    routingOperationProperties.U_UnitOfMeasure = udoRoutingOperationProperties.U_UnitOfMeasure;
                    routingOperationProperties.U_WordCode = udoRoutingOperationProperties.U_WordCode;
                    routingOperationProperties.U_Remarks = udoRoutingOperationProperties.U_Remarks;
                    routingOperationProperties.U_LineNum = udoRoutingOperationProperties.U_LineNum;
                    UDFsToModel(udoRoutingOperationProperties, routingOperationProperties);
                });

            // Inputs and outputs need a third match on U_OprCode in addition to the routing and
            // operation codes. An input/output row whose U_OprCode differs from this operation's
            // is left out even when the other two keys agree.
            model.RoutingsOperationInputOutput = new List<BillOfMaterialRoutingOperationInputOutput>();
            udo.RoutingsOperationInputOutput.Where(udoRoutingsOperationInputOutput => udoChild.U_RtgCode == udoRoutingsOperationInputOutput.U_RtgCode &&
                                                                                      udoChild.U_RtgOprCode == udoRoutingsOperationInputOutput.U_RtgOprCode &&
                                                                                      udoChild.U_OprCode == udoRoutingsOperationInputOutput.U_OprCode &&
                                                                                      (udoRoutingsOperationInputOutput as IAdvancedUDOChildBean).IsRowFilled())
                .ToList()
                .ForEach(udoRoutingsOperationInputOutput =>
                {
                    var routingsOperationInputOutput = new BillOfMaterialRoutingOperationInputOutput();
                    model.RoutingsOperationInputOutput.Add(routingsOperationInputOutput);

                    // U_IOOprCode is copied to the model here. It is also the key that the nested
                    // query below uses to find this input/output row's own properties.
                    routingsOperationInputOutput.U_IOOprCode = udoRoutingsOperationInputOutput.U_IOOprCode;
                    routingsOperationInputOutput.U_ItemCode = udoRoutingsOperationInputOutput.U_ItemCode;
                    routingsOperationInputOutput.U_ItemType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ManufacturingComponentType?)(udoRoutingsOperationInputOutput.U_ItemType);
                    routingsOperationInputOutput.U_BaseLine = udoRoutingsOperationInputOutput.U_BaseLine;
                    routingsOperationInputOutput.U_Direction = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ItemDirection?)(udoRoutingsOperationInputOutput.U_Direction);
                    routingsOperationInputOutput.U_InTimeCalc = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRoutingsOperationInputOutput.U_InTimeCalc);
                    routingsOperationInputOutput.U_Quantity = udoRoutingsOperationInputOutput.U_Quantity;
                    routingsOperationInputOutput.U_Ratio = udoRoutingsOperationInputOutput.U_Ratio;
                    routingsOperationInputOutput.U_LineNum = udoRoutingsOperationInputOutput.U_LineNum;
                    UDFsToModel(udoRoutingsOperationInputOutput, routingsOperationInputOutput);

                    // Input/output properties are matched to the document row being read on
                    // routing code, operation code and U_IOOprCode. U_OprCode plays no part in
                    // this match.
                    routingsOperationInputOutput.RoutingsOperationInputOutputProperties = new List<BillOfMaterialRoutingOperationInputOutputProperties>();
                    udo.RoutingsOperationInputOutputProperties.Where(udoRoutingsOperationInputOutputProperties => udoRoutingsOperationInputOutput.U_RtgCode == udoRoutingsOperationInputOutputProperties.U_RtgCode &&
                                                                                                              udoRoutingsOperationInputOutput.U_RtgOprCode == udoRoutingsOperationInputOutputProperties.U_RtgOprCode &&
                                                                                                              udoRoutingsOperationInputOutput.U_IOOprCode == udoRoutingsOperationInputOutputProperties.U_IOOprCode &&
                                                                                                              (udoRoutingsOperationInputOutputProperties as IAdvancedUDOChildBean).IsRowFilled())
                        .ToList()
                        .ForEach(udoRoutingsOperationInputOutputProperties =>
                        {
                    BillOfMaterialRoutingOperationInputOutputProperties routingsOperationInputOutputProperties = new BillOfMaterialRoutingOperationInputOutputProperties();
                    routingsOperationInputOutput.RoutingsOperationInputOutputProperties.Add(routingsOperationInputOutputProperties);

                    routingsOperationInputOutputProperties.U_PrpCode = udoRoutingsOperationInputOutputProperties.U_PrpCode;
                    routingsOperationInputOutputProperties.U_OprCode = udoRoutingsOperationInputOutputProperties.U_OprCode;
                    routingsOperationInputOutputProperties.U_PrpConType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoRoutingsOperationInputOutputProperties.U_PrpConType);
                    routingsOperationInputOutputProperties.U_PrpConValue = udoRoutingsOperationInputOutputProperties.U_PrpConValue;
                    routingsOperationInputOutputProperties.U_PrpConValueTo = udoRoutingsOperationInputOutputProperties.U_PrpConValueTo;
                    routingsOperationInputOutputProperties.U_UnitOfMeasure = udoRoutingsOperationInputOutputProperties.U_UnitOfMeasure;
                    routingsOperationInputOutputProperties.U_WordCode = udoRoutingsOperationInputOutputProperties.U_WordCode;
                    routingsOperationInputOutputProperties.U_Remarks = udoRoutingsOperationInputOutputProperties.U_Remarks;
                    routingsOperationInputOutputProperties.U_LineNum = udoRoutingsOperationInputOutputProperties.U_LineNum;
                    UDFsToModel(udoRoutingsOperationInputOutputProperties, routingsOperationInputOutputProperties);

                        });
                });

            model.RoutingsOperationRelation = new List<BillOfMaterialRoutingOperationRelations>();
            udo.RoutingsOperationRelation.Where(udoRoutingsOperationRelation => udoChild.U_LineNum == udoRoutingsOperationRelation.U_BaseLine &&
                                                                                                           (udoRoutingsOperationRelation as IAdvancedUDOChildBean).IsRowFilled())
                .ToList()
                .ForEach(udoRoutingsOperationRelation =>
                {
                    var routingsOperationRelation = new BillOfMaterialRoutingOperationRelations();
                    model.RoutingsOperationRelation.Add(routingsOperationRelation);

                    routingsOperationRelation.U_POprLine = udoRoutingsOperationRelation.U_POprLine;
                    routingsOperationRelation.U_PhantomOprCode = udoRoutingsOperationRelation.U_PhantomOprCode;
                    routingsOperationRelation.U_PhantomItemCode = udoRoutingsOperationRelation.U_PhantomItemCode;
                    routingsOperationRelation.U_LineNum = udoRoutingsOperationRelation.U_LineNum;
                    UDFsToModel(udoRoutingsOperationRelation, routingsOperationRelation);
                });

            // The returned model holds only copied values and freshly created lists, so changing
            // it does not touch the document rows.
            return model;
        }

        public override IBillOfMaterialRoutingOperations Update(IBillOfMaterialRoutingOperations udoChild, BillOfMaterialRoutingOperations model)
        {
            // Same parent lookup as in ToModel. The routing code is then taken from the parent's
            // routing header, so the key filters below compare against the operation's current
            // routing.
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IBillOfMaterial;

            // Update related Values
            udoChild.U_RtgCode = udo.Routings.U_RtgCode;

            // Each field is written only when the model supplies it, which makes the update
            // partial. A model with only U_Remarks set changes the remarks and leaves sequence,
            // overlay and flags as they were. It also means a null in the model cannot clear a
            // document field.
            if (model.U_OprCode != null) udoChild.U_OprCode = model.U_OprCode;
            if (model.U_OprSequence != null) udoChild.U_OprSequence = model.U_OprSequence.Value;
            if (model.U_OprOverlayCode != null) udoChild.U_OprOverlayCode = model.U_OprOverlayCode;
            if (model.U_OprOverlayId != null) udoChild.U_OprOverlayId = model.U_OprOverlayId.Value;
            if (model.U_OprOverlayQty != null) udoChild.U_OprOverlayQty = model.U_OprOverlayQty.Value;
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            // Model enums go back to the document enum types by an explicit cast of the nullable's
            // Value, which keeps the numeric value. The null check on the same line guards .Value,
            // which would otherwise throw InvalidOperationException.
            if (model.U_IgnoreYield != null) udoChild.U_IgnoreYield = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IgnoreYield.Value);
            if (model.U_HasRelations != null) udoChild.U_HasRelations = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_HasRelations.Value);
            if (model.U_TestProtocolNo != null) udoChild.U_TestProtocolNo = model.U_TestProtocolNo;
            if (model.U_QCActive != null) udoChild.U_QCActive = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_QCActive.Value);
            if (model.U_Rounding != null) udoChild.U_Rounding = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Rounding.Value);
            if (model.U_ForceExecOrder != null) udoChild.U_ForceExecOrder = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ForceExecOrder.Value);
            if (model.U_RelationType != null) udoChild.U_RelationType = (global::CylaLia.ProcessForce.API.Enumerators.OperationRelationType)(model.U_RelationType.Value);
            if (model.U_PhantomBOMCode != null) udoChild.U_PhantomBOMCode = model.U_PhantomBOMCode;
            if (model.U_BindPhantom != null) udoChild.U_BindPhantom = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BindPhantom.Value);
            // User-defined fields follow the standard ones. The third argument is true in every
            // UDFsToUdo call in this class.
            UDFsToUdo(udoChild, model, true);

            // A missing resource list is replaced by an empty one rather than skipped, so the
            // deletion below then removes every resource row keyed to this operation. Sending null
            // and sending an empty list have the same effect.
            if (model.RoutingOperationResources == null) model.RoutingOperationResources = new List<BillOfMaterialRoutingOperationResources>();
            // Delete missing
            List<IUDOChildBean> routingOperationResourcesMasterBean = (udo.RoutingOperationResources as IAdvancedUDOChildBean).IMasterBean.Childs;
            foreach (int i in routingOperationResourcesMasterBean
                .Where(childBean => (childBean as IBillOfMaterialRoutingOperationResources).U_RtgCode ==  udoChild.U_RtgCode &&
                                    (childBean as IBillOfMaterialRoutingOperationResources).U_RtgOprCode == udoChild.U_RtgOprCode &&
                                    (!model.RoutingOperationResources.Any(routingOperationResources => childBean.U_LineNum == routingOperationResources.U_LineNum) ||
                                    !(childBean as IAdvancedUDOChildBean).IsRowFilled()))
                .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                .OrderByDescending(i => i))
            {
                // OrderByDescending reads the whole filtered sequence before yielding anything, so
                // all positions are fixed before the first deletion. If removing a row shifts the
                // rows after it, going from the highest position down keeps every queued position
                // valid. With positions 1 and 4, row 4 goes first, then row 1.
                udo.RoutingOperationResources.DelRowAtPos(i);
            }
            // Update or insert missing
            model.RoutingOperationResources.ForEach(routingOperationResources =>
            {
                // Points at the document row to fill for this model entry. It is either the
                // collection positioned on a reused or appended last row, or the child bean found
                // by line number.
                IBillOfMaterialRoutingOperationResources routingOperationResourcesItem = null;
                // U_LineNum 0 marks a model entry as new; any other value must name an existing
                // row.
                if (routingOperationResources.U_LineNum == 0)
                {
                    // The last row is reused when IsRowFilled reports it unfilled; otherwise a row
                    // is added and the cursor moved onto it. Example: with Count 3, index 2 is
                    // checked, and if it is filled, Add makes Count 4 and index 3 becomes current.
                    // A trailing unfilled row is therefore filled in rather than followed by
                    // another.
                    udo.RoutingOperationResources.SetCurrentLine(udo.RoutingOperationResources.Count - 1);
                    if ((udo.RoutingOperationResources as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RoutingOperationResources.Add();
                        udo.RoutingOperationResources.SetCurrentLine(udo.RoutingOperationResources.Count - 1);
                    }
                    // The code writes through the collection object as the row at its current
                    // line, so assignments through routingOperationResourcesItem land on the line
                    // selected just above.
                    routingOperationResourcesItem = udo.RoutingOperationResources;
                }
                else
                {
                    // The lookup runs over the whole master bean list by line number alone, not
                    // only over rows of this operation. If no row has that number, a
                    // NotFoundException naming U_LineNum and the value is thrown, ending the
                    // update with deletions and earlier rows already changed.
                    routingOperationResourcesItem = routingOperationResourcesMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == routingOperationResources.U_LineNum) as IBillOfMaterialRoutingOperationResources;
                    if (routingOperationResourcesItem == null)
                        throw new NotFoundException(nameof(IBillOfMaterialRoutingOperationResources.U_LineNum), $"{routingOperationResources.U_LineNum}");
                }

                // The row is keyed to this operation on every pass, whether new or found by line
                // number, so a found row ends up carrying this operation's routing and operation
                // codes.
                routingOperationResourcesItem.U_RtgCode = udoChild.U_RtgCode;
                routingOperationResourcesItem.U_RtgOprCode = udoChild.U_RtgOprCode;
                // Descriptive resource fields follow the same rule as the operation: a null model
                // value leaves the row's value unchanged.
                if (routingOperationResources.U_OprCode != null) routingOperationResourcesItem.U_OprCode = routingOperationResources.U_OprCode;
                if (routingOperationResources.U_RscCode != null) routingOperationResourcesItem.U_RscCode = routingOperationResources.U_RscCode;
                if (routingOperationResources.U_IsDefault != null) routingOperationResourcesItem.U_IsDefault = routingOperationResources.U_IsDefault;
                if (routingOperationResources.U_MachineCode != null) routingOperationResourcesItem.U_MachineCode = routingOperationResources.U_MachineCode;
                if (routingOperationResources.U_QueueTime != null) routingOperationResourcesItem.U_QueueTime = routingOperationResources.U_QueueTime.Value;
                if (routingOperationResources.U_SetupTime != null) routingOperationResourcesItem.U_SetupTime = routingOperationResources.U_SetupTime.Value;
                if (routingOperationResources.U_RunTime != null) routingOperationResourcesItem.U_RunTime = routingOperationResources.U_RunTime.Value;
                if (routingOperationResources.U_StockTime != null) routingOperationResourcesItem.U_StockTime = routingOperationResources.U_StockTime.Value;
                if (routingOperationResources.U_RunRate != null) routingOperationResourcesItem.U_RunRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(routingOperationResources.U_RunRate.Value);
                if (routingOperationResources.U_StockRate != null) routingOperationResourcesItem.U_StockRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(routingOperationResources.U_StockRate.Value);
                if (routingOperationResources.U_SetupRate != null) routingOperationResourcesItem.U_SetupRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(routingOperationResources.U_SetupRate.Value);
                if (routingOperationResources.U_QueueRate != null) routingOperationResourcesItem.U_QueueRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(routingOperationResources.U_QueueRate.Value);
                if (routingOperationResources.U_Remarks != null) routingOperationResourcesItem.U_Remarks = routingOperationResources.U_Remarks;
                if (routingOperationResources.U_HasCycles != null) routingOperationResourcesItem.U_HasCycles = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routingOperationResources.U_HasCycles.Value);
                if (routingOperationResources.U_CycleCap != null) routingOperationResourcesItem.U_CycleCap = routingOperationResources.U_CycleCap.Value;
                if (routingOperationResources.U_NrOfResources != null) routingOperationResourcesItem.U_NrOfResources = routingOperationResources.U_NrOfResources.Value;
                if (routingOperationResources.U_IssueType != null) routingOperationResourcesItem.U_IssueType = (global::CylaLia.ProcessForce.API.Enumerators.IssueType)(routingOperationResources.U_IssueType.Value);
                if (routingOperationResources.U_Project != null) routingOperationResourcesItem.U_Project = routingOperationResources.U_Project;
                if (routingOperationResources.U_OcrCode != null) routingOperationResourcesItem.U_OcrCode = routingOperationResources.U_OcrCode;
                if (routingOperationResources.U_OcrCode2 != null) routingOperationResourcesItem.U_OcrCode2 = routingOperationResources.U_OcrCode2;
                if (routingOperationResources.U_OcrCode3 != null) routingOperationResourcesItem.U_OcrCode3 = routingOperationResources.U_OcrCode3;
                if (routingOperationResources.U_OcrCode4 != null) routingOperationResourcesItem.U_OcrCode4 = routingOperationResources.U_OcrCode4;
                if (routingOperationResources.U_OcrCode5 != null) routingOperationResourcesItem.U_OcrCode5 = routingOperationResources.U_OcrCode5;
                UDFsToUdo(routingOperationResourcesItem, routingOperationResources, true);

                    // Resource properties are reconciled inside the resource loop, so this block
                    // runs once for each model resource, against the resource row just written.
                    if (routingOperationResources.RoutingsOperationResourceProperties == null) routingOperationResources.RoutingsOperationResourceProperties = new List<BillOfMaterialRoutingOperationResourceProperties>();
                // Delete missing
                List<IUDOChildBean> routingsOperationResourcePropertiesMasterBean = (udo.RoutingsOperationResourceProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
                // Property rows are selected by the resource row's routing code, operation code
                // and U_RtgOprRscCode, the last compared with the property's U_RtOpRscCode. No
                // statement in this method assigns U_RtgOprRscCode, so the match uses whatever the
                // resource row already holds.
                foreach (int i in routingsOperationResourcePropertiesMasterBean
                    .Where(childBean => (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtgCode == routingOperationResourcesItem.U_RtgCode &&
                                        (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtgOprCode == routingOperationResourcesItem.U_RtgOprCode &&
                                        (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtOpRscCode == routingOperationResourcesItem.U_RtgOprRscCode &&
                                        (!routingOperationResources.RoutingsOperationResourceProperties.Any(routingsOperationResourceProperties => childBean.U_LineNum == routingsOperationResourceProperties.U_LineNum ) ||
                                        !(childBean as IAdvancedUDOChildBean).IsRowFilled()))
                    .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                    .OrderByDescending(i => i))
                {
                    // Same descending removal as for resources, limited to properties of the
                    // current resource.
                    udo.RoutingsOperationResourceProperties.DelRowAtPos(i);
                }
                // Update or insert missing
                routingOperationResources.RoutingsOperationResourceProperties.ForEach(routingsOperationResourceProperties =>
                {
                            IBillOfMaterialRoutingOperationResourceProperties routingsOperationResourcePropertiesItem = null;
                    if (routingsOperationResourceProperties.U_LineNum == 0)
                    {
                        udo.RoutingsOperationResourceProperties.SetCurrentLine(udo.RoutingsOperationResourceProperties.Count - 1);
                        if ((udo.RoutingsOperationResourceProperties as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.RoutingsOperationResourceProperties.Add();
                            udo.RoutingsOperationResourceProperties.SetCurrentLine(udo.RoutingsOperationResourceProperties.Count - 1);
                        }
                        routingsOperationResourcePropertiesItem = udo.RoutingsOperationResourceProperties;
                    }
                    else
                    {
                        // A property line number found nowhere in the property table raises
                        // NotFoundException, and resources handled in earlier iterations keep
                        // their changes.
                        routingsOperationResourcePropertiesItem = routingsOperationResourcePropertiesMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == routingsOperationResourceProperties.U_LineNum) as IBillOfMaterialRoutingOperationResourceProperties;
                        if (routingsOperationResourcePropertiesItem == null)
                            throw new NotFoundException(nameof(IBillOfMaterialRoutingOperationResourceProperties.U_LineNum), $"{routingsOperationResourceProperties.U_LineNum}");
                    }

                    // The three link keys are copied from the parent resource row. A property
                    // found by line number is thereby moved under this resource and matches the
                    // filter ToModel uses.
                    routingsOperationResourcePropertiesItem.U_RtgOprCode = routingOperationResourcesItem.U_RtgOprCode;
                    routingsOperationResourcePropertiesItem.U_RtgCode = routingOperationResourcesItem.U_RtgCode;
                    routingsOperationResourcePropertiesItem.U_RtOpRscCode = routingOperationResourcesItem.U_RtgOprRscCode;
                    // Property values use the same null-skip rule. U_PrpConValue and
                    // U_PrpConValueTo go through .Value, so on the model side they are nullable
                    // value types.
                    if (routingsOperationResourceProperties.U_PrpCode != null) routingsOperationResourcePropertiesItem.U_PrpCode = routingsOperationResourceProperties.U_PrpCode;
                    if (routingsOperationResourceProperties.U_OprCode != null) routingsOperationResourcePropertiesItem.U_OprCode = routingsOperationResourceProperties.U_OprCode;
                    if (routingsOperationResourceProperties.U_PrpConType != null) routingsOperationResourcePropertiesItem.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(routingsOperationResourceProperties.U_PrpConType.Value);
                    if (routingsOperationResourceProperties.U_PrpConValue != null) routingsOperationResourcePropertiesItem.U_PrpConValue = routingsOperationResourceProperties.U_PrpConValue.Value;
                    if (routingsOperationResourceProperties.U_PrpConValueTo != null) routingsOperationResourcePropertiesItem.U_PrpConValueTo = routingsOperationResourceProperties.U_PrpConValueTo.Value;
                    if (routingsOperationResourceProperties.U_UnitOfMeasure != null) routingsOperationResourcePropertiesItem.U_UnitOfMeasure = routingsOperationResourceProperties.U_UnitOfMeasure;
                    if (routingsOperationResourceProperties.U_WordCode != null) routingsOperationResourcePropertiesItem.U_WordCode = routingsOperationResourceProperties.U_WordCode;
                    if (routingsOperationResourceProperties.U_Remarks != null) routingsOperationResourcePropertiesItem.U_Remarks = routingsOperationResourceProperties.U_Remarks;
                    UDFsToUdo(routingsOperationResourcePropertiesItem, routingsOperationResourceProperties, true);

                });
            });

                    // Operation properties are reconciled after all resources, at operation level.
                    // As with resources, a null list counts as empty and removes every operation
                    // property row keyed to this operation.
                    if (model.RoutingOperationProperties == null) model.RoutingOperationProperties = new List<BillOfMaterialRoutingOperationProperties>();
            // Delete missing
            List<IUDOChildBean> routingOperationPropertiesMasterBean = (udo.RoutingOperationProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Only the routing and operation codes select candidate rows here; the same
            // line-number and IsRowFilled test then decides which ones go.
            foreach (int i in routingOperationPropertiesMasterBean
                .Where(childBean => (childBean as IBillOfMaterialRoutingOperationProperties).U_RtgCode == udoChild.U_RtgCode &&
                                    (childBean as IBillOfMaterialRoutingOperationProperties).U_RtgOprCode == udoChild.U_RtgOprCode &&
                                    (!model.RoutingOperationProperties.Any(routingOperationProperties => childBean.U_LineNum == routingOperationProperties.U_LineNum ) ||
                                    !(childBean as IAdvancedUDOChildBean).IsRowFilled()))
                .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                .OrderByDescending(i => i))
            {
                // Positions come out highest first, as for the other tables.
                udo.RoutingOperationProperties.DelRowAtPos(i);
            }
            // Update or insert missing
            model.RoutingOperationProperties.ForEach(routingOperationProperties =>
            {
                        IBillOfMaterialRoutingOperationProperties routingOperationPropertiesItem = null;
                if (routingOperationProperties.U_LineNum == 0)
                {
                    udo.RoutingOperationProperties.SetCurrentLine(udo.RoutingOperationProperties.Count - 1);
                    if ((udo.RoutingOperationProperties as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RoutingOperationProperties.Add();
                        udo.RoutingOperationProperties.SetCurrentLine(udo.RoutingOperationProperties.Count - 1);
                    }
                    routingOperationPropertiesItem = udo.RoutingOperationProperties;
                }
                else
                {
                    routingOperationPropertiesItem = routingOperationPropertiesMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == routingOperationProperties.U_LineNum) as IBillOfMaterialRoutingOperationProperties;
                    if (routingOperationPropertiesItem == null)
                        throw new NotFoundException(nameof(IBillOfMaterialRoutingOperationProperties.U_LineNum), $"{routingOperationProperties.U_LineNum}");
                }

                // Rows are re-keyed to this operation as resources are; this table has no third
                // key.
                routingOperationPropertiesItem.U_RtgCode = udoChild.U_RtgCode;
                routingOperationPropertiesItem.U_RtgOprCode = udoChild.U_RtgOprCode;
                if (routingOperationProperties.U_OprCode != null) routingOperationPropertiesItem.U_OprCode = routingOperationProperties.U_OprCode;
                if (routingOperationProperties.U_PrpCode != null) routingOperationPropertiesItem.U_PrpCode = routingOperationProperties.U_PrpCode;
                if (routingOperationProperties.U_PrpConType != null) routingOperationPropertiesItem.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(routingOperationProperties.U_PrpConType.Value);
                if (routingOperationProperties.U_PrpConValue != null) routingOperationPropertiesItem.U_PrpConValue = routingOperationProperties.U_PrpConValue.Value;
                if (routingOperationProperties.U_PrpConValueTo != null) routingOperationPropertiesItem.U_PrpConValueTo = routingOperationProperties.U_PrpConValueTo.Value;
                if (routingOperationProperties.U_UnitOfMeasure != null) routingOperationPropertiesItem.U_UnitOfMeasure = routingOperationProperties.U_UnitOfMeasure;
                if (routingOperationProperties.U_WordCode != null) routingOperationPropertiesItem.U_WordCode = routingOperationProperties.U_WordCode;
                if (routingOperationProperties.U_Remarks != null) routingOperationPropertiesItem.U_Remarks = routingOperationProperties.U_Remarks;
                UDFsToUdo(routingOperationPropertiesItem, routingOperationProperties, true);

            });

                    // Inputs and outputs are handled next. A null list is treated as empty, which
                    // removes every input/output row of this operation.
                    if (model.RoutingsOperationInputOutput == null) model.RoutingsOperationInputOutput = new List<BillOfMaterialRoutingOperationInputOutput>();
            // Delete missing
            List<IUDOChildBean> routingsOperationInputOutputMasterBean = (udo.RoutingsOperationInputOutput as IAdvancedUDOChildBean).IMasterBean.Childs;
            // The candidate filter adds U_OprCode to the routing and operation codes, matching
            // ToModel. Rows whose U_OprCode differs from the operation's are neither returned by
            // ToModel nor deleted here.
            foreach (int i in routingsOperationInputOutputMasterBean
                .Where(childBean => (childBean as IBillOfMaterialRoutingOperationInputOutput).U_RtgCode == udoChild.U_RtgCode &&
                                    (childBean as IBillOfMaterialRoutingOperationInputOutput).U_RtgOprCode == udoChild.U_RtgOprCode &&
                                    (childBean as IBillOfMaterialRoutingOperationInputOutput).U_OprCode == udoChild.U_OprCode &&
                                    (!model.RoutingsOperationInputOutput.Any(routingsOperationInputOutput => childBean.U_LineNum == routingsOperationInputOutput.U_LineNum ) ||
                                    !(childBean as IAdvancedUDOChildBean).IsRowFilled()))
                .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                .OrderByDescending(i => i))
            {
                udo.RoutingsOperationInputOutput.DelRowAtPos(i);
            }
            // Update or insert missing
            model.RoutingsOperationInputOutput.ForEach(routingsOperationInputOutput =>
            {
                        IBillOfMaterialRoutingOperationInputOutput routingsOperationInputOutputItem = null;
                if (routingsOperationInputOutput.U_LineNum == 0)
                {
                    udo.RoutingsOperationInputOutput.SetCurrentLine(udo.RoutingsOperationInputOutput.Count - 1);
                    if ((udo.RoutingsOperationInputOutput as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RoutingsOperationInputOutput.Add();
                        udo.RoutingsOperationInputOutput.SetCurrentLine(udo.RoutingsOperationInputOutput.Count - 1);
                    }
                    routingsOperationInputOutputItem = udo.RoutingsOperationInputOutput;
                }
                else
                {
                    routingsOperationInputOutputItem = routingsOperationInputOutputMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == routingsOperationInputOutput.U_LineNum) as IBillOfMaterialRoutingOperationInputOutput;
                    if (routingsOperationInputOutputItem == null)
                        throw new NotFoundException(nameof(IBillOfMaterialRoutingOperationInputOutput.U_LineNum), $"{routingsOperationInputOutput.U_LineNum}");
                }

                // All three keys are written, including U_OprCode, so a reused or found row
                // satisfies the three-key filter on the next read.
                routingsOperationInputOutputItem.U_RtgCode = udoChild.U_RtgCode;
                routingsOperationInputOutputItem.U_RtgOprCode = udoChild.U_RtgOprCode;
                routingsOperationInputOutputItem.U_OprCode = udoChild.U_OprCode;
                if (routingsOperationInputOutput.U_ItemCode != null) routingsOperationInputOutputItem.U_ItemCode = routingsOperationInputOutput.U_ItemCode;
                if (routingsOperationInputOutput.U_ItemType != null) routingsOperationInputOutputItem.U_ItemType = (global::CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType)(routingsOperationInputOutput.U_ItemType.Value);
                // U_BaseLine, U_Quantity and U_Ratio are copied through .Value only when set. No
                // statement here assigns U_IOOprCode, so the row keeps its existing value, which
                // the property block below keys on.
                if (routingsOperationInputOutput.U_BaseLine != null) routingsOperationInputOutputItem.U_BaseLine = routingsOperationInputOutput.U_BaseLine.Value;
                if (routingsOperationInputOutput.U_Direction != null) routingsOperationInputOutputItem.U_Direction = (global::CylaLia.ProcessForce.API.Enumerators.ItemDirection)(routingsOperationInputOutput.U_Direction.Value);
                if (routingsOperationInputOutput.U_InTimeCalc != null) routingsOperationInputOutputItem.U_InTimeCalc = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routingsOperationInputOutput.U_InTimeCalc.Value);
                if (routingsOperationInputOutput.U_Quantity != null) routingsOperationInputOutputItem.U_Quantity = routingsOperationInputOutput.U_Quantity.Value;
                if (routingsOperationInputOutput.U_Ratio != null) routingsOperationInputOutputItem.U_Ratio = routingsOperationInputOutput.U_Ratio.Value;
                UDFsToUdo(routingsOperationInputOutputItem, routingsOperationInputOutput, true);

                    // Input/output properties are reconciled per input/output row within the loop,
                    // mirroring the resource-property block.
                    if (routingsOperationInputOutput.RoutingsOperationInputOutputProperties == null) routingsOperationInputOutput.RoutingsOperationInputOutputProperties = new List<BillOfMaterialRoutingOperationInputOutputProperties>();
                // Delete missing
                List<IUDOChildBean> routingsOperationInputOutputPropertiesMasterBean = (udo.RoutingsOperationInputOutputProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
                // Candidates match the input/output row's routing code, operation code and
                // U_IOOprCode; U_OprCode is not part of this key.
                foreach (int i in routingsOperationInputOutputPropertiesMasterBean
                    .Where(childBean => (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_RtgCode == routingsOperationInputOutputItem.U_RtgCode &&
                                        (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_RtgOprCode == routingsOperationInputOutputItem.U_RtgOprCode &&
                                        (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_IOOprCode == routingsOperationInputOutputItem.U_IOOprCode &&
                                        (!routingsOperationInputOutput.RoutingsOperationInputOutputProperties.Any(routingsOperationInputOutputProperties => childBean.U_LineNum == routingsOperationInputOutputProperties.U_LineNum ) ||
                                        !(childBean as IAdvancedUDOChildBean).IsRowFilled()))
                    .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                    .OrderByDescending(i => i))
                {
                    udo.RoutingsOperationInputOutputProperties.DelRowAtPos(i);
                }
                // Update or insert missing
                routingsOperationInputOutput.RoutingsOperationInputOutputProperties.ForEach(routingsOperationInputOutputProperties =>
                {
                            IBillOfMaterialRoutingOperationInputOutputProperties routingsOperationInputOutputPropertiesItem = null;
                    if (routingsOperationInputOutputProperties.U_LineNum == 0)
                    {
                        udo.RoutingsOperationInputOutputProperties.SetCurrentLine(udo.RoutingsOperationInputOutputProperties.Count - 1);
                        if ((udo.RoutingsOperationInputOutputProperties as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.RoutingsOperationInputOutputProperties.Add();
                            udo.RoutingsOperationInputOutputProperties.SetCurrentLine(udo.RoutingsOperationInputOutputProperties.Count - 1);
                        }
                        routingsOperationInputOutputPropertiesItem = udo.RoutingsOperationInputOutputProperties;
                    }
                    else
                    {
                        // An unknown property line number throws NotFoundException and leaves
                        // earlier changes in place.
                        routingsOperationInputOutputPropertiesItem = routingsOperationInputOutputPropertiesMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == routingsOperationInputOutputProperties.U_LineNum) as IBillOfMaterialRoutingOperationInputOutputProperties;
                        if (routingsOperationInputOutputPropertiesItem == null)
                            throw new NotFoundException(nameof(IBillOfMaterialRoutingOperationInputOutputProperties.U_LineNum), $"{routingsOperationInputOutputProperties.U_LineNum}");
                    }

                    // Property rows are re-keyed to the input/output row, so they follow it both
                    // in ToModel and in the next reconciliation.
                    routingsOperationInputOutputPropertiesItem.U_RtgCode = routingsOperationInputOutputItem.U_RtgCode;
                    routingsOperationInputOutputPropertiesItem.U_RtgOprCode = routingsOperationInputOutputItem.U_RtgOprCode;
                    routingsOperationInputOutputPropertiesItem.U_IOOprCode = routingsOperationInputOutputItem.U_IOOprCode;
                    if (routingsOperationInputOutputProperties.U_PrpCode != null) routingsOperationInputOutputPropertiesItem.U_PrpCode = routingsOperationInputOutputProperties.U_PrpCode;
                    if (routingsOperationInputOutputProperties.U_OprCode != null) routingsOperationInputOutputPropertiesItem.U_OprCode = routingsOperationInputOutputProperties.U_OprCode;
                    if (routingsOperationInputOutputProperties.U_PrpConType != null) routingsOperationInputOutputPropertiesItem.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(routingsOperationInputOutputProperties.U_PrpConType.Value);
                    if (routingsOperationInputOutputProperties.U_PrpConValue != null) routingsOperationInputOutputPropertiesItem.U_PrpConValue = routingsOperationInputOutputProperties.U_PrpConValue.Value;
                    if (routingsOperationInputOutputProperties.U_PrpConValueTo != null) routingsOperationInputOutputPropertiesItem.U_PrpConValueTo = routingsOperationInputOutputProperties.U_PrpConValueTo.Value;
                    if (routingsOperationInputOutputProperties.U_UnitOfMeasure != null) routingsOperationInputOutputPropertiesItem.U_UnitOfMeasure = routingsOperationInputOutputProperties.U_UnitOfMeasure;
                    if (routingsOperationInputOutputProperties.U_WordCode != null) routingsOperationInputOutputPropertiesItem.U_WordCode = routingsOperationInputOutputProperties.U_WordCode;
                    if (routingsOperationInputOutputProperties.U_Remarks != null) routingsOperationInputOutputPropertiesItem.U_Remarks = routingsOperationInputOutputProperties.U_Remarks;
                    UDFsToUdo(routingsOperationInputOutputPropertiesItem, routingsOperationInputOutputProperties, true);

                });
            });

                    // Relations come last. A null list again removes every relation whose base
                    // line is this operation's line number.
                    if (model.RoutingsOperationRelation == null) model.RoutingsOperationRelation = new List<BillOfMaterialRoutingOperationRelations>();
            // Delete missing
            List<IUDOChildBean> routingsOperationRelationMasterBean = (udo.RoutingsOperationRelation as IAdvancedUDOChildBean).IMasterBean.Childs;
            foreach (int i in routingsOperationRelationMasterBean
                .Where(childBean => (childBean as IBillOfMaterialRoutingOperationRelations).U_BaseLine == udoChild.U_LineNum &&
                                    (!model.RoutingsOperationRelation.Any(routingsOperationRelation => childBean.U_LineNum == routingsOperationRelation.U_LineNum ) ||
                                    !(childBean as IAdvancedUDOChildBean).IsRowFilled()))
                .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                .OrderByDescending(i => i))
            {
                udo.RoutingsOperationRelation.DelRowAtPos(i);
            }
            // Update or insert missing
            model.RoutingsOperationRelation.ForEach(routingsOperationRelation =>
            {
                        IBillOfMaterialRoutingOperationRelations routingsOperationRelationItem = null;
                if (routingsOperationRelation.U_LineNum == 0)
                {
                    udo.RoutingsOperationRelation.SetCurrentLine(udo.RoutingsOperationRelation.Count - 1);
                    if ((udo.RoutingsOperationRelation as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RoutingsOperationRelation.Add();
                        udo.RoutingsOperationRelation.SetCurrentLine(udo.RoutingsOperationRelation.Count - 1);
                    }
                    routingsOperationRelationItem = udo.RoutingsOperationRelation;
                }
                else
                {
                    // The relation lookup by line number spans all relation rows, not only those
                    // based on this operation.
                    routingsOperationRelationItem = routingsOperationRelationMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == routingsOperationRelation.U_LineNum) as IBillOfMaterialRoutingOperationRelations;
                    if (routingsOperationRelationItem == null)
                        throw new NotFoundException(nameof(IBillOfMaterialRoutingOperationRelations.U_LineNum), $"{routingsOperationRelation.U_LineNum}");
                }

                // Every written relation gets the operation's line number as its base line, the
                // only link ToModel uses to find it again.
                routingsOperationRelationItem.U_BaseLine = udoChild.U_LineNum;
                if (routingsOperationRelation.U_POprLine != null) routingsOperationRelationItem.U_POprLine = routingsOperationRelation.U_POprLine.Value;
                if (routingsOperationRelation.U_PhantomOprCode != null) routingsOperationRelationItem.U_PhantomOprCode = routingsOperationRelation.U_PhantomOprCode;
                if (routingsOperationRelation.U_PhantomItemCode != null) routingsOperationRelationItem.U_PhantomItemCode = routingsOperationRelation.U_PhantomItemCode;
                UDFsToUdo(routingsOperationRelationItem, routingsOperationRelation, true);
            });

    // The same child object that came in is returned, now modified along with the parent's sibling
    // tables.
    return udoChild;
        }

        /// <summary>
        /// Fills a new operation row and appends its sibling rows from the model. It differs from
        /// Update in three ways. Model line numbers are ignored, so every entry becomes a new or
        /// reused trailing row. Rows already keyed to this operation are removed only when
        /// WithDefauls is false, and then all of them, filled or not. Nothing is looked up by line
        /// number, so this method raises no NotFoundException. Field copying and key writes
        /// otherwise follow Update.
        /// </summary>
        public override IBillOfMaterialRoutingOperations FillNew(IBillOfMaterialRoutingOperations udoChild, BillOfMaterialRoutingOperations model)
        {
            // The parent lookup and routing-code copy match Update and come before the deletion
            // filters, which compare against U_RtgCode.
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IBillOfMaterial;

            // Update related Values
            udoChild.U_RtgCode = udo.Routings.U_RtgCode;

            // Operation fields are copied with the same null-skip rule. For a new row, a skipped
            // field keeps whatever value the row already has.
            if (model.U_OprCode != null) udoChild.U_OprCode = model.U_OprCode;
            if (model.U_OprSequence != null) udoChild.U_OprSequence = model.U_OprSequence.Value;
            if (model.U_OprOverlayCode != null) udoChild.U_OprOverlayCode = model.U_OprOverlayCode;
            if (model.U_OprOverlayId != null) udoChild.U_OprOverlayId = model.U_OprOverlayId.Value;
            if (model.U_OprOverlayQty != null) udoChild.U_OprOverlayQty = model.U_OprOverlayQty.Value;
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            if (model.U_IgnoreYield != null) udoChild.U_IgnoreYield = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IgnoreYield.Value);
            if (model.U_HasRelations != null) udoChild.U_HasRelations = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_HasRelations.Value);
            if (model.U_TestProtocolNo != null) udoChild.U_TestProtocolNo = model.U_TestProtocolNo;
            if (model.U_QCActive != null) udoChild.U_QCActive = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_QCActive.Value);
            if (model.U_Rounding != null) udoChild.U_Rounding = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Rounding.Value);
            if (model.U_ForceExecOrder != null) udoChild.U_ForceExecOrder = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ForceExecOrder.Value);
            if (model.U_RelationType != null) udoChild.U_RelationType = (global::CylaLia.ProcessForce.API.Enumerators.OperationRelationType)(model.U_RelationType.Value);
            if (model.U_PhantomBOMCode != null) udoChild.U_PhantomBOMCode = model.U_PhantomBOMCode;
            if (model.U_BindPhantom != null) udoChild.U_BindPhantom = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BindPhantom.Value);

            UDFsToUdo(udoChild, model, true);

            // A null resource list becomes empty, so only the WithDefauls branch below can affect
            // existing resource rows.
            if (model.RoutingOperationResources == null) model.RoutingOperationResources = new List<BillOfMaterialRoutingOperationResources>();
            // Delete missing
            var routingOperationResourcesMasterBean = (udo.RoutingOperationResources as IAdvancedUDOChildBean).IMasterBean.Childs;
            // The model must be an AppEngineUdo; if the "as" cast yields null, reading WithDefauls
            // throws NullReferenceException. When WithDefauls is false, every resource row keyed
            // to this operation is removed before appending, so resources are replaced wholesale.
            // When it is true, existing rows stay and model entries are added after them.
            if(!(model as AppEngineUdo).WithDefauls.Value) {
                foreach (int i in routingOperationResourcesMasterBean
                    .Where(childBean => (childBean as IBillOfMaterialRoutingOperationResources).U_RtgCode == udoChild.U_RtgCode &&
                                        (childBean as IBillOfMaterialRoutingOperationResources).U_RtgOprCode == udoChild.U_RtgOprCode)
                    .Select(i => ((IAdvancedUDOChildBean) i).CurrentPosition)
                    .OrderByDescending(i => i))
                {
                    // Positions come from an OrderByDescending query, so all are computed first
                    // and then removed from the highest down.
                    udo.RoutingOperationResources.DelRowAtPos(i);
                }
            }
            // Update or insert missing
            model.RoutingOperationResources.ForEach(routingOperationResources =>
            {
                // Each model resource is written to the last row, which is reused if IsRowFilled
                // reports it unfilled and otherwise follows a fresh Add.
                udo.RoutingOperationResources.SetCurrentLine(udo.RoutingOperationResources.Count - 1);
                if ((udo.RoutingOperationResources as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.RoutingOperationResources.Add();
                    udo.RoutingOperationResources.SetCurrentLine(udo.RoutingOperationResources.Count - 1);
                }
                
                // Keys are written before any other field, tying the row to the operation. The
                // writes go through the collection, so they target the line selected just above.
                udo.RoutingOperationResources.U_RtgCode = udoChild.U_RtgCode;
                udo.RoutingOperationResources.U_RtgOprCode = udoChild.U_RtgOprCode;
                if (routingOperationResources.U_OprCode != null) udo.RoutingOperationResources.U_OprCode = routingOperationResources.U_OprCode;
                if (routingOperationResources.U_RscCode != null) udo.RoutingOperationResources.U_RscCode = routingOperationResources.U_RscCode;
                if (routingOperationResources.U_IsDefault != null) udo.RoutingOperationResources.U_IsDefault = routingOperationResources.U_IsDefault;
                if (routingOperationResources.U_MachineCode != null) udo.RoutingOperationResources.U_MachineCode = routingOperationResources.U_MachineCode;
                if (routingOperationResources.U_QueueTime != null) udo.RoutingOperationResources.U_QueueTime = routingOperationResources.U_QueueTime.Value;
                if (routingOperationResources.U_SetupTime != null) udo.RoutingOperationResources.U_SetupTime = routingOperationResources.U_SetupTime.Value;
                if (routingOperationResources.U_RunTime != null) udo.RoutingOperationResources.U_RunTime = routingOperationResources.U_RunTime.Value;
                if (routingOperationResources.U_StockTime != null) udo.RoutingOperationResources.U_StockTime = routingOperationResources.U_StockTime.Value;
                if (routingOperationResources.U_RunRate != null) udo.RoutingOperationResources.U_RunRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(routingOperationResources.U_RunRate.Value);
                if (routingOperationResources.U_StockRate != null) udo.RoutingOperationResources.U_StockRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(routingOperationResources.U_StockRate.Value);
                if (routingOperationResources.U_SetupRate != null) udo.RoutingOperationResources.U_SetupRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(routingOperationResources.U_SetupRate.Value);
                if (routingOperationResources.U_QueueRate != null) udo.RoutingOperationResources.U_QueueRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(routingOperationResources.U_QueueRate.Value);
                if (routingOperationResources.U_Remarks != null) udo.RoutingOperationResources.U_Remarks = routingOperationResources.U_Remarks;
                if (routingOperationResources.U_HasCycles != null) udo.RoutingOperationResources.U_HasCycles = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routingOperationResources.U_HasCycles.Value);
                if (routingOperationResources.U_CycleCap != null) udo.RoutingOperationResources.U_CycleCap = routingOperationResources.U_CycleCap.Value;
                if (routingOperationResources.U_NrOfResources != null) udo.RoutingOperationResources.U_NrOfResources = routingOperationResources.U_NrOfResources.Value;
                if (routingOperationResources.U_IssueType != null) udo.RoutingOperationResources.U_IssueType = (global::CylaLia.ProcessForce.API.Enumerators.IssueType)(routingOperationResources.U_IssueType.Value);
                if (routingOperationResources.U_Project != null) udo.RoutingOperationResources.U_Project = routingOperationResources.U_Project;
                if (routingOperationResources.U_OcrCode != null) udo.RoutingOperationResources.U_OcrCode = routingOperationResources.U_OcrCode;
                if (routingOperationResources.U_OcrCode2 != null) udo.RoutingOperationResources.U_OcrCode2 = routingOperationResources.U_OcrCode2;
                if (routingOperationResources.U_OcrCode3 != null) udo.RoutingOperationResources.U_OcrCode3 = routingOperationResources.U_OcrCode3;
                if (routingOperationResources.U_OcrCode4 != null) udo.RoutingOperationResources.U_OcrCode4 = routingOperationResources.U_OcrCode4;
                if (routingOperationResources.U_OcrCode5 != null) udo.RoutingOperationResources.U_OcrCode5 = routingOperationResources.U_OcrCode5;
                // The resource row stays current through the property block below, whose filters
                // and key writes read udo.RoutingOperationResources directly.
                UDFsToUdo(udo.RoutingOperationResources, routingOperationResources, true);

                // Resource properties are handled for the resource just written, with a null list
                // treated as empty.
                if (routingOperationResources.RoutingsOperationResourceProperties == null) routingOperationResources.RoutingsOperationResourceProperties = new List<BillOfMaterialRoutingOperationResourceProperties>();
                // Delete missing
                List<IUDOChildBean> routingsOperationResourcePropertiesMasterBean = (udo.RoutingsOperationResourceProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
                // The keep-or-clear decision for resource properties reads WithDefauls from the
                // resource model entry, so it can differ from the operation's own flag. The
                // resource entry must also be an AppEngineUdo.
                if (!(routingOperationResources as AppEngineUdo).WithDefauls.Value)
                {
                    // Candidates are matched against the keys of the resource row currently
                    // selected in udo.RoutingOperationResources, which is the row written above.
                    // Its U_RtgOprRscCode is used as it stands, since no statement here assigns
                    // it.
                    foreach (int i in routingsOperationResourcePropertiesMasterBean
                        .Where(childBean => (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtgCode == udo.RoutingOperationResources.U_RtgCode &&
                                            (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtgOprCode == udo.RoutingOperationResources.U_RtgOprCode &&
                                            (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtOpRscCode == udo.RoutingOperationResources.U_RtgOprRscCode)
                        .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                        .OrderByDescending(i => i))
                    {
                        udo.RoutingsOperationResourceProperties.DelRowAtPos(i);
                    }
                }
                // Update or insert missing
                routingOperationResources.RoutingsOperationResourceProperties.ForEach(routingsOperationResourceProperties =>
                {
                    // Property rows are appended the same way as resources, on the property
                    // collection's own cursor.
                    udo.RoutingsOperationResourceProperties.SetCurrentLine(udo.RoutingsOperationResourceProperties.Count - 1);
                    if ((udo.RoutingsOperationResourceProperties as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RoutingsOperationResourceProperties.Add();
                        udo.RoutingsOperationResourceProperties.SetCurrentLine(udo.RoutingsOperationResourceProperties.Count - 1);
                    }

                    // The three link keys come from the current resource row, so every property
                    // appended in this loop joins that resource.
                    udo.RoutingsOperationResourceProperties.U_RtgOprCode = udo.RoutingOperationResources.U_RtgOprCode;
                    udo.RoutingsOperationResourceProperties.U_RtgCode = udo.RoutingOperationResources.U_RtgCode;
                    udo.RoutingsOperationResourceProperties.U_RtOpRscCode = udo.RoutingOperationResources.U_RtgOprRscCode;
                    if (routingsOperationResourceProperties.U_PrpCode != null) udo.RoutingsOperationResourceProperties.U_PrpCode = routingsOperationResourceProperties.U_PrpCode;
                    if (routingsOperationResourceProperties.U_OprCode != null) udo.RoutingsOperationResourceProperties.U_OprCode = routingsOperationResourceProperties.U_OprCode;
                    if (routingsOperationResourceProperties.U_PrpConType != null) udo.RoutingsOperationResourceProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(routingsOperationResourceProperties.U_PrpConType.Value);
                    if (routingsOperationResourceProperties.U_PrpConValue != null) udo.RoutingsOperationResourceProperties.U_PrpConValue = routingsOperationResourceProperties.U_PrpConValue.Value;
                    if (routingsOperationResourceProperties.U_PrpConValueTo != null) udo.RoutingsOperationResourceProperties.U_PrpConValueTo = routingsOperationResourceProperties.U_PrpConValueTo.Value;
                    if (routingsOperationResourceProperties.U_UnitOfMeasure != null) udo.RoutingsOperationResourceProperties.U_UnitOfMeasure = routingsOperationResourceProperties.U_UnitOfMeasure;
                    if (routingsOperationResourceProperties.U_WordCode != null) udo.RoutingsOperationResourceProperties.U_WordCode = routingsOperationResourceProperties.U_WordCode;
                    if (routingsOperationResourceProperties.U_Remarks != null) udo.RoutingsOperationResourceProperties.U_Remarks = routingsOperationResourceProperties.U_Remarks;
                    UDFsToUdo(udo.RoutingsOperationResourceProperties, routingsOperationResourceProperties, true);

                });
            });

            // For operation properties, a null list becomes empty, and existing rows of this
            // operation are cleared only when the operation model's WithDefauls is false.
            if (model.RoutingOperationProperties == null) model.RoutingOperationProperties = new List<BillOfMaterialRoutingOperationProperties>();
            // Delete missing
            List<IUDOChildBean> routingOperationPropertiesMasterBean = (udo.RoutingOperationProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!(model as AppEngineUdo).WithDefauls.Value)
            {
                // Without the line-number or IsRowFilled test used by Update, this removes every
                // operation property row that carries this operation's routing and operation
                // codes.
                foreach (int i in routingOperationPropertiesMasterBean
                    .Where(childBean => (childBean as IBillOfMaterialRoutingOperationProperties).U_RtgCode == udoChild.U_RtgCode &&
                                        (childBean as IBillOfMaterialRoutingOperationProperties).U_RtgOprCode == udoChild.U_RtgOprCode)
                    .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                    .OrderByDescending(i => i))
                {
                    udo.RoutingOperationProperties.DelRowAtPos(i);
                }
            }
            // Update or insert missing
            model.RoutingOperationProperties.ForEach(routingOperationProperties =>
            {
                    // Each entry is written into an unfilled last row or into a newly added one.
                    udo.RoutingOperationProperties.SetCurrentLine(udo.RoutingOperationProperties.Count - 1);
                    if ((udo.RoutingOperationProperties as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RoutingOperationProperties.Add();
                        udo.RoutingOperationProperties.SetCurrentLine(udo.RoutingOperationProperties.Count - 1);
                    }

                    // Only the routing and operation codes link these rows, as in ToModel.
                    udo.RoutingOperationProperties.U_RtgCode = udoChild.U_RtgCode;
                    udo.RoutingOperationProperties.U_RtgOprCode = udoChild.U_RtgOprCode;
                    if (routingOperationProperties.U_OprCode != null) udo.RoutingOperationProperties.U_OprCode = routingOperationProperties.U_OprCode;
                    if (routingOperationProperties.U_PrpCode != null) udo.RoutingOperationProperties.U_PrpCode = routingOperationProperties.U_PrpCode;
                    if (routingOperationProperties.U_PrpConType != null) udo.RoutingOperationProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(routingOperationProperties.U_PrpConType.Value);
                    if (routingOperationProperties.U_PrpConValue != null) udo.RoutingOperationProperties.U_PrpConValue = routingOperationProperties.U_PrpConValue.Value;
                    if (routingOperationProperties.U_PrpConValueTo != null) udo.RoutingOperationProperties.U_PrpConValueTo = routingOperationProperties.U_PrpConValueTo.Value;
                    if (routingOperationProperties.U_UnitOfMeasure != null) udo.RoutingOperationProperties.U_UnitOfMeasure = routingOperationProperties.U_UnitOfMeasure;
                    if (routingOperationProperties.U_WordCode != null) udo.RoutingOperationProperties.U_WordCode = routingOperationProperties.U_WordCode;
                    if (routingOperationProperties.U_Remarks != null) udo.RoutingOperationProperties.U_Remarks = routingOperationProperties.U_Remarks;
                    UDFsToUdo(udo.RoutingOperationProperties, routingOperationProperties, true);

            });

            // Inputs and outputs get the same null handling and WithDefauls gate as the operation
            // properties.
            if (model.RoutingsOperationInputOutput == null) model.RoutingsOperationInputOutput = new List<BillOfMaterialRoutingOperationInputOutput>();
            // Delete missing
            List<IUDOChildBean> routingsOperationInputOutputMasterBean = (udo.RoutingsOperationInputOutput as IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!(model as AppEngineUdo).WithDefauls.Value)
            {
                // Removal here matches on routing code, operation code and U_OprCode, the same
                // three keys ToModel reads with.
                foreach (int i in routingsOperationInputOutputMasterBean
                    .Where(childBean => (childBean as IBillOfMaterialRoutingOperationInputOutput).U_RtgCode == udoChild.U_RtgCode &&
                                        (childBean as IBillOfMaterialRoutingOperationInputOutput).U_RtgOprCode == udoChild.U_RtgOprCode &&
                                        (childBean as IBillOfMaterialRoutingOperationInputOutput).U_OprCode == udoChild.U_OprCode)
                    .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                    .OrderByDescending(i => i))
                {
                    udo.RoutingsOperationInputOutput.DelRowAtPos(i);
                }
            }
            // Update or insert missing
            model.RoutingsOperationInputOutput.ForEach(routingsOperationInputOutput =>
            {
                    // Each input/output entry is appended, or written into an unfilled last row.
                    udo.RoutingsOperationInputOutput.SetCurrentLine(udo.RoutingsOperationInputOutput.Count - 1);
                    if ((udo.RoutingsOperationInputOutput as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RoutingsOperationInputOutput.Add();
                        udo.RoutingsOperationInputOutput.SetCurrentLine(udo.RoutingsOperationInputOutput.Count - 1);
                    }

                    // All three keys come from the operation row. No statement in this method sets
                    // U_IOOprCode, so the appended row keeps whatever value it had.
                    udo.RoutingsOperationInputOutput.U_RtgCode = udoChild.U_RtgCode;
                    udo.RoutingsOperationInputOutput.U_RtgOprCode = udoChild.U_RtgOprCode;
                    udo.RoutingsOperationInputOutput.U_OprCode = udoChild.U_OprCode;
                    if (routingsOperationInputOutput.U_ItemCode != null) udo.RoutingsOperationInputOutput.U_ItemCode = routingsOperationInputOutput.U_ItemCode;
                    if (routingsOperationInputOutput.U_ItemType != null) udo.RoutingsOperationInputOutput.U_ItemType = (global::CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType)(routingsOperationInputOutput.U_ItemType.Value);
                    if (routingsOperationInputOutput.U_BaseLine != null) udo.RoutingsOperationInputOutput.U_BaseLine = routingsOperationInputOutput.U_BaseLine.Value;
                    if (routingsOperationInputOutput.U_Direction != null) udo.RoutingsOperationInputOutput.U_Direction = (global::CylaLia.ProcessForce.API.Enumerators.ItemDirection)(routingsOperationInputOutput.U_Direction.Value);
                    if (routingsOperationInputOutput.U_InTimeCalc != null) udo.RoutingsOperationInputOutput.U_InTimeCalc = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routingsOperationInputOutput.U_InTimeCalc.Value);
                    if (routingsOperationInputOutput.U_Quantity != null) udo.RoutingsOperationInputOutput.U_Quantity = routingsOperationInputOutput.U_Quantity.Value;
                    if (routingsOperationInputOutput.U_Ratio != null) udo.RoutingsOperationInputOutput.U_Ratio = routingsOperationInputOutput.U_Ratio.Value;
                    UDFsToUdo(udo.RoutingsOperationInputOutput, routingsOperationInputOutput, true);

                    // The properties of each input/output entry are handled while that entry's row
                    // is still current.
                    if (routingsOperationInputOutput.RoutingsOperationInputOutputProperties == null) routingsOperationInputOutput.RoutingsOperationInputOutputProperties = new List<BillOfMaterialRoutingOperationInputOutputProperties>();
                    // Delete missing
                    List<IUDOChildBean> routingsOperationInputOutputPropertiesMasterBean = (udo.RoutingsOperationInputOutputProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
                    // This gate reads WithDefauls from the input/output model entry rather than
                    // from the operation model.
                    if (!(routingsOperationInputOutput as AppEngineUdo).WithDefauls.Value)
                    {
                        // Candidates match the current input/output row's routing code, operation
                        // code and U_IOOprCode.
                        foreach (int i in routingsOperationInputOutputPropertiesMasterBean
                            .Where(childBean => (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_RtgCode == udo.RoutingsOperationInputOutput.U_RtgCode &&
                                                (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_RtgOprCode == udo.RoutingsOperationInputOutput.U_RtgOprCode &&
                                                (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_IOOprCode == udo.RoutingsOperationInputOutput.U_IOOprCode)
                            .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                            .OrderByDescending(i => i))
                        {
                            udo.RoutingsOperationInputOutputProperties.DelRowAtPos(i);
                        }
                    }
                    // Update or insert missing
                    routingsOperationInputOutput.RoutingsOperationInputOutputProperties.ForEach(routingsOperationInputOutputProperties =>
                    {
                        // Property rows are appended, or an unfilled last row is reused, on the
                        // property collection's cursor.
                        udo.RoutingsOperationInputOutputProperties.SetCurrentLine(udo.RoutingsOperationInputOutputProperties.Count - 1);
                        if ((udo.RoutingsOperationInputOutputProperties as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.RoutingsOperationInputOutputProperties.Add();
                            udo.RoutingsOperationInputOutputProperties.SetCurrentLine(udo.RoutingsOperationInputOutputProperties.Count - 1);
                        }

                        // Keys are copied from the current input/output row, including its
                        // U_IOOprCode.
                        udo.RoutingsOperationInputOutputProperties.U_RtgCode = udo.RoutingsOperationInputOutput.U_RtgCode;
                        udo.RoutingsOperationInputOutputProperties.U_RtgOprCode = udo.RoutingsOperationInputOutput.U_RtgOprCode;
                        udo.RoutingsOperationInputOutputProperties.U_IOOprCode = udo.RoutingsOperationInputOutput.U_IOOprCode;
                        if (routingsOperationInputOutputProperties.U_PrpCode != null) udo.RoutingsOperationInputOutputProperties.U_PrpCode = routingsOperationInputOutputProperties.U_PrpCode;
                        if (routingsOperationInputOutputProperties.U_OprCode != null) udo.RoutingsOperationInputOutputProperties.U_OprCode = routingsOperationInputOutputProperties.U_OprCode;
                        if (routingsOperationInputOutputProperties.U_PrpConType != null) udo.RoutingsOperationInputOutputProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(routingsOperationInputOutputProperties.U_PrpConType.Value);
                        if (routingsOperationInputOutputProperties.U_PrpConValue != null) udo.RoutingsOperationInputOutputProperties.U_PrpConValue = routingsOperationInputOutputProperties.U_PrpConValue.Value;
                        if (routingsOperationInputOutputProperties.U_PrpConValueTo != null) udo.RoutingsOperationInputOutputProperties.U_PrpConValueTo = routingsOperationInputOutputProperties.U_PrpConValueTo.Value;
                        if (routingsOperationInputOutputProperties.U_UnitOfMeasure != null) udo.RoutingsOperationInputOutputProperties.U_UnitOfMeasure = routingsOperationInputOutputProperties.U_UnitOfMeasure;
                        if (routingsOperationInputOutputProperties.U_WordCode != null) udo.RoutingsOperationInputOutputProperties.U_WordCode = routingsOperationInputOutputProperties.U_WordCode;
                        if (routingsOperationInputOutputProperties.U_Remarks != null) udo.RoutingsOperationInputOutputProperties.U_Remarks = routingsOperationInputOutputProperties.U_Remarks;
                        UDFsToUdo(udo.RoutingsOperationInputOutputProperties, routingsOperationInputOutputProperties, true);

                    });
            });

            // For relations, a null list becomes empty, and the operation model's WithDefauls
            // decides whether old relations are removed.
            if (model.RoutingsOperationRelation == null) model.RoutingsOperationRelation = new List<BillOfMaterialRoutingOperationRelations>();
            // Delete missing
            List<IUDOChildBean> routingsOperationRelationMasterBean = (udo.RoutingsOperationRelation as IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!(model as AppEngineUdo).WithDefauls.Value)
            {
                // All relations whose U_BaseLine equals this operation's U_LineNum are removed;
                // codes play no part.
                foreach (int i in routingsOperationRelationMasterBean
                    .Where(childBean => (childBean as IBillOfMaterialRoutingOperationRelations).U_BaseLine == udoChild.U_LineNum)
                    .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                    .OrderByDescending(i => i))
                {
                    udo.RoutingsOperationRelation.DelRowAtPos(i);
                }
            }
            // Update or insert missing
            model.RoutingsOperationRelation.ForEach(routingsOperationRelation =>
            {
                    // Each relation is written to a reused or newly added last row.
                    udo.RoutingsOperationRelation.SetCurrentLine(udo.RoutingsOperationRelation.Count - 1);
                    if ((udo.RoutingsOperationRelation as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RoutingsOperationRelation.Add();
                        udo.RoutingsOperationRelation.SetCurrentLine(udo.RoutingsOperationRelation.Count - 1);
                    }

                    // Each appended relation takes the operation row's current U_LineNum as its
                    // base line. FillNew does not assign that line number itself; FillNewExtended
                    // sets it from the model first.
                    udo.RoutingsOperationRelation.U_BaseLine = udoChild.U_LineNum;
                    if (routingsOperationRelation.U_POprLine != null) udo.RoutingsOperationRelation.U_POprLine = routingsOperationRelation.U_POprLine.Value;
                    if (routingsOperationRelation.U_PhantomOprCode != null) udo.RoutingsOperationRelation.U_PhantomOprCode = routingsOperationRelation.U_PhantomOprCode;
                    if (routingsOperationRelation.U_PhantomItemCode != null) udo.RoutingsOperationRelation.U_PhantomItemCode = routingsOperationRelation.U_PhantomItemCode;
                    UDFsToUdo(udo.RoutingsOperationRelation, routingsOperationRelation, true);
            });

// Returns the same child object that was passed in.
return udoChild;
        }

        /// <summary>
        /// Follows the same flow as FillNew, but writes the model's U_RtgOprCode and U_LineNum onto
        /// the operation, the model's U_LineNum onto each appended property, input/output and
        /// relation row, and the model's U_IOOprCode onto input/output rows. These values are set
        /// before the filters and key copies that read them, so the new rows keep the caller's line
        /// numbers and link keys. Here the resource-property gate reads the operation model's
        /// WithDefauls, while the input/output-property gate still reads the entry's.
        /// </summary>
        protected override IBillOfMaterialRoutingOperations FillNewExtended(IBillOfMaterialRoutingOperations udoChild,
            BillOfMaterialRoutingOperations model)
        {
            // After the parent lookup, U_RtgOprCode and U_LineNum are written through the string
            // indexer of IUDOChildBean before anything else. Every later filter on
            // udoChild.U_RtgOprCode, and the relation filter on U_LineNum, then uses the model's
            // values.
            var udo = (udoChild as IAdvancedUDOChildBean).Parent as IBillOfMaterial;
            ((IUDOChildBean)udoChild)["U_RtgOprCode"] = model.U_RtgOprCode;
            ((IUDOChildBean)udoChild)["U_LineNum"] = model.U_LineNum;

            // Update related Values
            udoChild.U_RtgCode = udo.Routings.U_RtgCode;

            // Operation fields follow the same null-skip copy as in FillNew.
            if (model.U_OprCode != null) udoChild.U_OprCode = model.U_OprCode;
            if (model.U_OprSequence != null) udoChild.U_OprSequence = model.U_OprSequence.Value;
            if (model.U_OprOverlayCode != null) udoChild.U_OprOverlayCode = model.U_OprOverlayCode;
            if (model.U_OprOverlayId != null) udoChild.U_OprOverlayId = model.U_OprOverlayId.Value;
            if (model.U_OprOverlayQty != null) udoChild.U_OprOverlayQty = model.U_OprOverlayQty.Value;
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            if (model.U_IgnoreYield != null) udoChild.U_IgnoreYield = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IgnoreYield.Value);
            if (model.U_HasRelations != null) udoChild.U_HasRelations = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_HasRelations.Value);
            if (model.U_TestProtocolNo != null) udoChild.U_TestProtocolNo = model.U_TestProtocolNo;
            if (model.U_QCActive != null) udoChild.U_QCActive = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_QCActive.Value);
            if (model.U_Rounding != null) udoChild.U_Rounding = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Rounding.Value);
            if (model.U_ForceExecOrder != null) udoChild.U_ForceExecOrder = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ForceExecOrder.Value);
            if (model.U_RelationType != null) udoChild.U_RelationType = (global::CylaLia.ProcessForce.API.Enumerators.OperationRelationType)(model.U_RelationType.Value);
            if (model.U_PhantomBOMCode != null) udoChild.U_PhantomBOMCode = model.U_PhantomBOMCode;
            if (model.U_BindPhantom != null) udoChild.U_BindPhantom = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BindPhantom.Value);
            UDFsToUdo(udoChild, model, true);

            // A null resource list becomes empty, as in FillNew.
            if (model.RoutingOperationResources == null) model.RoutingOperationResources = new List<BillOfMaterialRoutingOperationResources>();
            // Delete missing
            var routingOperationResourcesMasterBean = (udo.RoutingOperationResources as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Clearing resource rows depends on the operation model's WithDefauls. When it is
            // false, rows keyed to the routing code and the model's operation code are removed.
            if (!(model as AppEngineUdo).WithDefauls.Value)
            {
                foreach (int i in routingOperationResourcesMasterBean
                    .Where(childBean => (childBean as IBillOfMaterialRoutingOperationResources).U_RtgCode == udoChild.U_RtgCode &&
                                        (childBean as IBillOfMaterialRoutingOperationResources).U_RtgOprCode == udoChild.U_RtgOprCode)
                    .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                    .OrderByDescending(i => i))
                {
                    // Removal goes from the highest position down, and all positions are computed
                    // before the first deletion.
                    udo.RoutingOperationResources.DelRowAtPos(i);
                }
            }
            // Update or insert missing
            model.RoutingOperationResources.ForEach(routingOperationResources =>
            {
                // Resources are appended or written into an unfilled last row, as in FillNew.
                // Unlike the other tables in this method, the resource row gets no U_LineNum from
                // the model.
                udo.RoutingOperationResources.SetCurrentLine(udo.RoutingOperationResources.Count - 1);
                if ((udo.RoutingOperationResources as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.RoutingOperationResources.Add();
                    udo.RoutingOperationResources.SetCurrentLine(udo.RoutingOperationResources.Count - 1);
                }

                // Keys come from the operation, whose U_RtgOprCode was taken from the model at the
                // top.
                udo.RoutingOperationResources.U_RtgCode = udoChild.U_RtgCode;
                udo.RoutingOperationResources.U_RtgOprCode = udoChild.U_RtgOprCode;
                if (routingOperationResources.U_OprCode != null) udo.RoutingOperationResources.U_OprCode = routingOperationResources.U_OprCode;
                if (routingOperationResources.U_RscCode != null) udo.RoutingOperationResources.U_RscCode = routingOperationResources.U_RscCode;
                if (routingOperationResources.U_IsDefault != null) udo.RoutingOperationResources.U_IsDefault = routingOperationResources.U_IsDefault;
                if (routingOperationResources.U_MachineCode != null) udo.RoutingOperationResources.U_MachineCode = routingOperationResources.U_MachineCode;
                if (routingOperationResources.U_QueueTime != null) udo.RoutingOperationResources.U_QueueTime = routingOperationResources.U_QueueTime.Value;
                if (routingOperationResources.U_SetupTime != null) udo.RoutingOperationResources.U_SetupTime = routingOperationResources.U_SetupTime.Value;
                if (routingOperationResources.U_RunTime != null) udo.RoutingOperationResources.U_RunTime = routingOperationResources.U_RunTime.Value;
                if (routingOperationResources.U_StockTime != null) udo.RoutingOperationResources.U_StockTime = routingOperationResources.U_StockTime.Value;
                if (routingOperationResources.U_RunRate != null) udo.RoutingOperationResources.U_RunRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(routingOperationResources.U_RunRate.Value);
                if (routingOperationResources.U_StockRate != null) udo.RoutingOperationResources.U_StockRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(routingOperationResources.U_StockRate.Value);
                if (routingOperationResources.U_SetupRate != null) udo.RoutingOperationResources.U_SetupRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(routingOperationResources.U_SetupRate.Value);
                if (routingOperationResources.U_QueueRate != null) udo.RoutingOperationResources.U_QueueRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(routingOperationResources.U_QueueRate.Value);
                if (routingOperationResources.U_Remarks != null) udo.RoutingOperationResources.U_Remarks = routingOperationResources.U_Remarks;
                if (routingOperationResources.U_HasCycles != null) udo.RoutingOperationResources.U_HasCycles = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routingOperationResources.U_HasCycles.Value);
                if (routingOperationResources.U_CycleCap != null) udo.RoutingOperationResources.U_CycleCap = routingOperationResources.U_CycleCap.Value;
                if (routingOperationResources.U_NrOfResources != null) udo.RoutingOperationResources.U_NrOfResources = routingOperationResources.U_NrOfResources.Value;
                if (routingOperationResources.U_IssueType != null) udo.RoutingOperationResources.U_IssueType = (global::CylaLia.ProcessForce.API.Enumerators.IssueType)(routingOperationResources.U_IssueType.Value);
                if (routingOperationResources.U_Project != null) udo.RoutingOperationResources.U_Project = routingOperationResources.U_Project;
                if (routingOperationResources.U_OcrCode != null) udo.RoutingOperationResources.U_OcrCode = routingOperationResources.U_OcrCode;
                if (routingOperationResources.U_OcrCode2 != null) udo.RoutingOperationResources.U_OcrCode2 = routingOperationResources.U_OcrCode2;
                if (routingOperationResources.U_OcrCode3 != null) udo.RoutingOperationResources.U_OcrCode3 = routingOperationResources.U_OcrCode3;
                if (routingOperationResources.U_OcrCode4 != null) udo.RoutingOperationResources.U_OcrCode4 = routingOperationResources.U_OcrCode4;
                if (routingOperationResources.U_OcrCode5 != null) udo.RoutingOperationResources.U_OcrCode5 = routingOperationResources.U_OcrCode5;
                // The resource row stays current for the property block, whose filter and key
                // writes read it.
                UDFsToUdo(udo.RoutingOperationResources, routingOperationResources, true);

                // A null property list for this resource is treated as empty.
                if (routingOperationResources.RoutingsOperationResourceProperties == null) routingOperationResources.RoutingsOperationResourceProperties = new List<BillOfMaterialRoutingOperationResourceProperties>();
                // Delete missing
                List<IUDOChildBean> routingsOperationResourcePropertiesMasterBean = (udo.RoutingsOperationResourceProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
                // Here the gate uses the operation model's WithDefauls, so one flag controls both
                // resources and their properties.
                if (!(model as AppEngineUdo).WithDefauls.Value)
                {
                    // Candidates match the three keys of the current resource row.
                    foreach (int i in routingsOperationResourcePropertiesMasterBean
                        .Where(childBean => (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtgCode == udo.RoutingOperationResources.U_RtgCode &&
                                            (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtgOprCode == udo.RoutingOperationResources.U_RtgOprCode &&
                                            (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtOpRscCode == udo.RoutingOperationResources.U_RtgOprRscCode)
                        .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                        .OrderByDescending(i => i))
                    {
                        udo.RoutingsOperationResourceProperties.DelRowAtPos(i);
                    }
                }
                // Update or insert missing
                routingOperationResources.RoutingsOperationResourceProperties.ForEach(routingsOperationResourceProperties =>
                {
                    // Each property is appended or written into an unfilled last row. Its
                    // U_LineNum is then taken from the model through the indexer before the link
                    // keys are set.
                    udo.RoutingsOperationResourceProperties.SetCurrentLine(udo.RoutingsOperationResourceProperties.Count - 1);
                    if ((udo.RoutingsOperationResourceProperties as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RoutingsOperationResourceProperties.Add();
                        udo.RoutingsOperationResourceProperties.SetCurrentLine(udo.RoutingsOperationResourceProperties.Count - 1);
                    }

                    ((IUDOChildBean)udo.RoutingsOperationResourceProperties)["U_LineNum"] = routingsOperationResourceProperties.U_LineNum;
                    // Link keys come from the current resource row, tying the property to it.
                    udo.RoutingsOperationResourceProperties.U_RtgOprCode = udo.RoutingOperationResources.U_RtgOprCode;
                    udo.RoutingsOperationResourceProperties.U_RtgCode = udo.RoutingOperationResources.U_RtgCode;
                    udo.RoutingsOperationResourceProperties.U_RtOpRscCode = udo.RoutingOperationResources.U_RtgOprRscCode;
                    if (routingsOperationResourceProperties.U_PrpCode != null) udo.RoutingsOperationResourceProperties.U_PrpCode = routingsOperationResourceProperties.U_PrpCode;
                    if (routingsOperationResourceProperties.U_OprCode != null) udo.RoutingsOperationResourceProperties.U_OprCode = routingsOperationResourceProperties.U_OprCode;
                    if (routingsOperationResourceProperties.U_PrpConType != null) udo.RoutingsOperationResourceProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(routingsOperationResourceProperties.U_PrpConType.Value);
                    if (routingsOperationResourceProperties.U_PrpConValue != null) udo.RoutingsOperationResourceProperties.U_PrpConValue = routingsOperationResourceProperties.U_PrpConValue.Value;
                    if (routingsOperationResourceProperties.U_PrpConValueTo != null) udo.RoutingsOperationResourceProperties.U_PrpConValueTo = routingsOperationResourceProperties.U_PrpConValueTo.Value;
                    if (routingsOperationResourceProperties.U_UnitOfMeasure != null) udo.RoutingsOperationResourceProperties.U_UnitOfMeasure = routingsOperationResourceProperties.U_UnitOfMeasure;
                    if (routingsOperationResourceProperties.U_WordCode != null) udo.RoutingsOperationResourceProperties.U_WordCode = routingsOperationResourceProperties.U_WordCode;
                    if (routingsOperationResourceProperties.U_Remarks != null) udo.RoutingsOperationResourceProperties.U_Remarks = routingsOperationResourceProperties.U_Remarks;
                    UDFsToUdo(udo.RoutingsOperationResourceProperties, routingsOperationResourceProperties, true);

                });
            });

            // Operation properties follow, with a null list treated as empty.
            if (model.RoutingOperationProperties == null) model.RoutingOperationProperties = new List<BillOfMaterialRoutingOperationProperties>();
            // Delete missing
            List<IUDOChildBean> routingOperationPropertiesMasterBean = (udo.RoutingOperationProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!(model as AppEngineUdo).WithDefauls.Value)
            {
                // These rows are cleared under the operation model's WithDefauls, matching on
                // routing and operation codes only.
                foreach (int i in routingOperationPropertiesMasterBean
                    .Where(childBean => (childBean as IBillOfMaterialRoutingOperationProperties).U_RtgCode == udoChild.U_RtgCode &&
                                        (childBean as IBillOfMaterialRoutingOperationProperties).U_RtgOprCode == udoChild.U_RtgOprCode)
                    .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                    .OrderByDescending(i => i))
                {
                    udo.RoutingOperationProperties.DelRowAtPos(i);
                }
            }
            // Update or insert missing
            model.RoutingOperationProperties.ForEach(routingOperationProperties =>
            {
                // The row is appended or reused, and the model's line number is then written
                // through the indexer.
                udo.RoutingOperationProperties.SetCurrentLine(udo.RoutingOperationProperties.Count - 1);
                if ((udo.RoutingOperationProperties as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.RoutingOperationProperties.Add();
                    udo.RoutingOperationProperties.SetCurrentLine(udo.RoutingOperationProperties.Count - 1);
                }

                ((IUDOChildBean)udo.RoutingOperationProperties)["U_LineNum"] = routingOperationProperties.U_LineNum;
                // The routing and operation codes link these rows to the operation.
                udo.RoutingOperationProperties.U_RtgCode = udoChild.U_RtgCode;
                udo.RoutingOperationProperties.U_RtgOprCode = udoChild.U_RtgOprCode;
                if (routingOperationProperties.U_OprCode != null) udo.RoutingOperationProperties.U_OprCode = routingOperationProperties.U_OprCode;
                if (routingOperationProperties.U_PrpCode != null) udo.RoutingOperationProperties.U_PrpCode = routingOperationProperties.U_PrpCode;
                if (routingOperationProperties.U_PrpConType != null) udo.RoutingOperationProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(routingOperationProperties.U_PrpConType.Value);
                if (routingOperationProperties.U_PrpConValue != null) udo.RoutingOperationProperties.U_PrpConValue = routingOperationProperties.U_PrpConValue.Value;
                if (routingOperationProperties.U_PrpConValueTo != null) udo.RoutingOperationProperties.U_PrpConValueTo = routingOperationProperties.U_PrpConValueTo.Value;
                if (routingOperationProperties.U_UnitOfMeasure != null) udo.RoutingOperationProperties.U_UnitOfMeasure = routingOperationProperties.U_UnitOfMeasure;
                if (routingOperationProperties.U_WordCode != null) udo.RoutingOperationProperties.U_WordCode = routingOperationProperties.U_WordCode;
                if (routingOperationProperties.U_Remarks != null) udo.RoutingOperationProperties.U_Remarks = routingOperationProperties.U_Remarks;
                UDFsToUdo(udo.RoutingOperationProperties, routingOperationProperties, true);

            });

            // Inputs and outputs follow, with a null list treated as empty.
            if (model.RoutingsOperationInputOutput == null) model.RoutingsOperationInputOutput = new List<BillOfMaterialRoutingOperationInputOutput>();
            // Delete missing
            List<IUDOChildBean> routingsOperationInputOutputMasterBean = (udo.RoutingsOperationInputOutput as IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!(model as AppEngineUdo).WithDefauls.Value)
            {
                // Removal matches the three keys that ToModel reads with.
                foreach (int i in routingsOperationInputOutputMasterBean
                    .Where(childBean => (childBean as IBillOfMaterialRoutingOperationInputOutput).U_RtgCode == udoChild.U_RtgCode &&
                                        (childBean as IBillOfMaterialRoutingOperationInputOutput).U_RtgOprCode == udoChild.U_RtgOprCode &&
                                        (childBean as IBillOfMaterialRoutingOperationInputOutput).U_OprCode == udoChild.U_OprCode)
                    .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                    .OrderByDescending(i => i))
                {
                    udo.RoutingsOperationInputOutput.DelRowAtPos(i);
                }
            }
            // Update or insert missing
            model.RoutingsOperationInputOutput.ForEach(routingsOperationInputOutput =>
            {
                // After the row is chosen, U_IOOprCode and U_LineNum are copied from the model
                // through the indexer. The property filter and key copies below therefore see the
                // model's U_IOOprCode.
                udo.RoutingsOperationInputOutput.SetCurrentLine(udo.RoutingsOperationInputOutput.Count - 1);
                if ((udo.RoutingsOperationInputOutput as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.RoutingsOperationInputOutput.Add();
                    udo.RoutingsOperationInputOutput.SetCurrentLine(udo.RoutingsOperationInputOutput.Count - 1);
                }

                ((IUDOChildBean)udo.RoutingsOperationInputOutput)["U_IOOprCode"] = routingsOperationInputOutput.U_IOOprCode;
                ((IUDOChildBean)udo.RoutingsOperationInputOutput)["U_LineNum"] = routingsOperationInputOutput.U_LineNum;
                // The routing, operation and operation-code keys come from the operation row.
                udo.RoutingsOperationInputOutput.U_RtgCode = udoChild.U_RtgCode;
                udo.RoutingsOperationInputOutput.U_RtgOprCode = udoChild.U_RtgOprCode;
                udo.RoutingsOperationInputOutput.U_OprCode = udoChild.U_OprCode;
                if (routingsOperationInputOutput.U_ItemCode != null) udo.RoutingsOperationInputOutput.U_ItemCode = routingsOperationInputOutput.U_ItemCode;
                if (routingsOperationInputOutput.U_ItemType != null) udo.RoutingsOperationInputOutput.U_ItemType = (global::CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType)(routingsOperationInputOutput.U_ItemType.Value);
                if (routingsOperationInputOutput.U_BaseLine != null) udo.RoutingsOperationInputOutput.U_BaseLine = routingsOperationInputOutput.U_BaseLine.Value;
                if (routingsOperationInputOutput.U_Direction != null) udo.RoutingsOperationInputOutput.U_Direction = (global::CylaLia.ProcessForce.API.Enumerators.ItemDirection)(routingsOperationInputOutput.U_Direction.Value);
                if (routingsOperationInputOutput.U_InTimeCalc != null) udo.RoutingsOperationInputOutput.U_InTimeCalc = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routingsOperationInputOutput.U_InTimeCalc.Value);
                if (routingsOperationInputOutput.U_Quantity != null) udo.RoutingsOperationInputOutput.U_Quantity = routingsOperationInputOutput.U_Quantity.Value;
                if (routingsOperationInputOutput.U_Ratio != null) udo.RoutingsOperationInputOutput.U_Ratio = routingsOperationInputOutput.U_Ratio.Value;
                UDFsToUdo(udo.RoutingsOperationInputOutput, routingsOperationInputOutput, true);

                // A null property list for this input/output entry is treated as empty.
                if (routingsOperationInputOutput.RoutingsOperationInputOutputProperties == null) routingsOperationInputOutput.RoutingsOperationInputOutputProperties = new List<BillOfMaterialRoutingOperationInputOutputProperties>();
                // Delete missing
                List<IUDOChildBean> routingsOperationInputOutputPropertiesMasterBean = (udo.RoutingsOperationInputOutputProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
                // This gate reads WithDefauls from the input/output entry, not from the operation
                // model.
                if (!(routingsOperationInputOutput as AppEngineUdo).WithDefauls.Value)
                {
                    // Candidates match the current input/output row's keys, including the
                    // U_IOOprCode just written from the model.
                    foreach (int i in routingsOperationInputOutputPropertiesMasterBean
                        .Where(childBean => (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_RtgCode == udo.RoutingsOperationInputOutput.U_RtgCode &&
                                            (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_RtgOprCode == udo.RoutingsOperationInputOutput.U_RtgOprCode &&
                                            (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_IOOprCode == udo.RoutingsOperationInputOutput.U_IOOprCode)
                        .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                        .OrderByDescending(i => i))
                    {
                        udo.RoutingsOperationInputOutputProperties.DelRowAtPos(i);
                    }
                }
                // Update or insert missing
                routingsOperationInputOutput.RoutingsOperationInputOutputProperties.ForEach(routingsOperationInputOutputProperties =>
                {
                    // Each property is appended or reused, then given the model's line number
                    // through the indexer.
                    udo.RoutingsOperationInputOutputProperties.SetCurrentLine(udo.RoutingsOperationInputOutputProperties.Count - 1);
                    if ((udo.RoutingsOperationInputOutputProperties as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RoutingsOperationInputOutputProperties.Add();
                        udo.RoutingsOperationInputOutputProperties.SetCurrentLine(udo.RoutingsOperationInputOutputProperties.Count - 1);
                    }

                    ((IUDOChildBean)udo.RoutingsOperationInputOutputProperties)["U_LineNum"] = routingsOperationInputOutputProperties.U_LineNum;
                    // Keys are copied from the current input/output row, so the property joins the
                    // entry written above.
                    udo.RoutingsOperationInputOutputProperties.U_RtgCode = udo.RoutingsOperationInputOutput.U_RtgCode;
                    udo.RoutingsOperationInputOutputProperties.U_RtgOprCode = udo.RoutingsOperationInputOutput.U_RtgOprCode;
                    udo.RoutingsOperationInputOutputProperties.U_IOOprCode = udo.RoutingsOperationInputOutput.U_IOOprCode;
                    if (routingsOperationInputOutputProperties.U_PrpCode != null) udo.RoutingsOperationInputOutputProperties.U_PrpCode = routingsOperationInputOutputProperties.U_PrpCode;
                    if (routingsOperationInputOutputProperties.U_OprCode != null) udo.RoutingsOperationInputOutputProperties.U_OprCode = routingsOperationInputOutputProperties.U_OprCode;
                    if (routingsOperationInputOutputProperties.U_PrpConType != null) udo.RoutingsOperationInputOutputProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(routingsOperationInputOutputProperties.U_PrpConType.Value);
                    if (routingsOperationInputOutputProperties.U_PrpConValue != null) udo.RoutingsOperationInputOutputProperties.U_PrpConValue = routingsOperationInputOutputProperties.U_PrpConValue.Value;
                    if (routingsOperationInputOutputProperties.U_PrpConValueTo != null) udo.RoutingsOperationInputOutputProperties.U_PrpConValueTo = routingsOperationInputOutputProperties.U_PrpConValueTo.Value;
                    if (routingsOperationInputOutputProperties.U_UnitOfMeasure != null) udo.RoutingsOperationInputOutputProperties.U_UnitOfMeasure = routingsOperationInputOutputProperties.U_UnitOfMeasure;
                    if (routingsOperationInputOutputProperties.U_WordCode != null) udo.RoutingsOperationInputOutputProperties.U_WordCode = routingsOperationInputOutputProperties.U_WordCode;
                    if (routingsOperationInputOutputProperties.U_Remarks != null) udo.RoutingsOperationInputOutputProperties.U_Remarks = routingsOperationInputOutputProperties.U_Remarks;
                    UDFsToUdo(udo.RoutingsOperationInputOutputProperties, routingsOperationInputOutputProperties, true);

                });
            });

            // Relations come last, with a null list treated as empty.
            if (model.RoutingsOperationRelation == null) model.RoutingsOperationRelation = new List<BillOfMaterialRoutingOperationRelations>();
            // Delete missing
            List<IUDOChildBean> routingsOperationRelationMasterBean = (udo.RoutingsOperationRelation as IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!(model as AppEngineUdo).WithDefauls.Value)
            {
                // When WithDefauls is false, relations whose base line equals the operation's line
                // number, which came from the model, are removed.
                foreach (int i in routingsOperationRelationMasterBean
                    .Where(childBean => (childBean as IBillOfMaterialRoutingOperationRelations).U_BaseLine == udoChild.U_LineNum)
                    .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                    .OrderByDescending(i => i))
                {
                    udo.RoutingsOperationRelation.DelRowAtPos(i);
                }
            }
            // Update or insert missing
            model.RoutingsOperationRelation.ForEach(routingsOperationRelation =>
            {
                // Each relation is appended or reused, then given the model's line number through
                // the indexer.
                udo.RoutingsOperationRelation.SetCurrentLine(udo.RoutingsOperationRelation.Count - 1);
                if ((udo.RoutingsOperationRelation as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.RoutingsOperationRelation.Add();
                    udo.RoutingsOperationRelation.SetCurrentLine(udo.RoutingsOperationRelation.Count - 1);
                }

                ((IUDOChildBean)udo.RoutingsOperationRelation)["U_LineNum"] = routingsOperationRelation.U_LineNum;
                // The base line comes from the operation's U_LineNum, set from the model at the
                // top, so ToModel finds these relations under that line.
                udo.RoutingsOperationRelation.U_BaseLine = udoChild.U_LineNum;
                if (routingsOperationRelation.U_POprLine != null) udo.RoutingsOperationRelation.U_POprLine = routingsOperationRelation.U_POprLine.Value;
                if (routingsOperationRelation.U_PhantomOprCode != null) udo.RoutingsOperationRelation.U_PhantomOprCode = routingsOperationRelation.U_PhantomOprCode;
                if (routingsOperationRelation.U_PhantomItemCode != null) udo.RoutingsOperationRelation.U_PhantomItemCode = routingsOperationRelation.U_PhantomItemCode;
                UDFsToUdo(udo.RoutingsOperationRelation, routingsOperationRelation, true);
            });

            // Returns the same child object, now filled along with the parent's sibling rows.
            return udoChild;
        }
    }
}
