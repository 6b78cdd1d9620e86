/*
 * Copies a manufacturing order routing operation model onto its child bean, either updating an
 * existing operation (Update) or filling a freshly created one (FillNew). Both methods first set
 * the operation's own fields, skipping every model value that is null so those bean fields keep
 * what they already hold. They then walk four child tables reached through the parent order:
 * input/output, properties, relations and resources. Update deletes bean rows whose U_LineNum no
 * model row carries and hands each model row to UpdateRow keyed by U_LineNum, while FillNew may
 * prune rows and then hands each model row to FillRow. Row-level copying is delegated to a
 * per-table serializer created fresh for every row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrder
{
    public partial class ManufacturingOrderRoutingOperationsSerializer : ProcessForceUdoChildBeanSerializer<ManufacturingOrderRoutingOperations, IManufacturingOrderRoutingOperations>
    {
        /// <summary>
        /// Partial update: fields the model leaves null stay as they are on the bean, but each
        /// child table is brought in line with its model list, so an omitted list ends with every
        /// row in that table's Childs collection deleted. The udoChild passed in is changed in
        /// place and returned.
        /// </summary>
        public override IManufacturingOrderRoutingOperations Update(IManufacturingOrderRoutingOperations udoChild, ManufacturingOrderRoutingOperations model )
        {
            // The child tables are reached through the parent order, not through udoChild. Because
            // of the as casts, a bean that is not an IAdvancedUDOChildBean, or whose parent is not
            // an IManufacturingOrder, gives null here, and the first child-table access below
            // throws NullReferenceException.
            var udo = ((udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent as IManufacturingOrder);

            #region "Update SBOBO_PF_MO_PPR1"


            if (model.U_RtgOprCode.HasValue)
                udoChild.U_RtgOprCode =  model.U_RtgOprCode.Value;

            if (model.U_OprCode != null)
                udoChild.U_OprCode = model.U_OprCode; 

            if (model.U_OprSequence.HasValue)
                udoChild.U_OprSequence =  model.U_OprSequence.Value;

            if (model.U_OprOverlayId.HasValue)
                udoChild.U_OprOverlayId =  model.U_OprOverlayId.Value;

            if (model.U_OprOverlayCode != null)
                udoChild.U_OprOverlayCode = model.U_OprOverlayCode; 

            // The model quantity is converted to double for the bean field; HasValue only filters
            // out null, so a quantity of 0 is still written.
            if (model.U_OprOverlayQty.HasValue)
                udoChild.U_OprOverlayQty = (double) model.U_OprOverlayQty.Value;

            // Enum fields are set by casting the model's numeric value, and C# does not check the
            // number against the enum's defined members, so an out-of-range value is stored
            // unchanged. The same holds for every enum cast below.
            if (model.U_Status.HasValue)
                udoChild.U_Status =  (global::CylaLia.ProcessForce.API.Documents.ManufacturingOrder.PFOperationStatus)(model.U_Status.Value);

            if (model.U_BaseLine.HasValue)
                udoChild.U_BaseLine =  model.U_BaseLine.Value;

            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks; 

            if (model.U_Origin.HasValue)
                udoChild.U_Origin =  (global::CylaLia.ProcessForce.API.Enumerators.ItemOriginType)(model.U_Origin.Value);

            if (model.U_TestProtocolNo != null)
                udoChild.U_TestProtocolNo = model.U_TestProtocolNo; 

            if (model.U_QCActive.HasValue)
                udoChild.U_QCActive =  (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_QCActive.Value);

            if (model.U_Rounding.HasValue)
                udoChild.U_Rounding =  (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Rounding.Value);

            if (model.U_ForceExecOrder.HasValue)
                udoChild.U_ForceExecOrder =  (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ForceExecOrder.Value);

            if (model.U_QCTestDocEntry.HasValue)
                udoChild.U_QCTestDocEntry =  model.U_QCTestDocEntry.Value;

            if (model.U_IgnoreYield.HasValue)
                udoChild.U_IgnoreYield =  (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IgnoreYield.Value);

            if (model.U_HasRelations.HasValue)
                udoChild.U_HasRelations =  (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_HasRelations.Value);

            if (model.U_RelationType.HasValue)
                udoChild.U_RelationType =  (global::CylaLia.ProcessForce.API.Enumerators.OperationRelationType)(model.U_RelationType.Value);

            // Called only after every fixed field is set, with the same flag that FillNew passes,
            // so both paths treat the remaining fields alike.
            UDFsToUdo(udoChild, model, true);
            #endregion

            #region "Update SBOBO_PF_MO_PPR2"
            // Replacing a null list writes back into the caller's model, and because an empty list
            // matches no line number, the pass below then deletes every listed row of this table.
            if (model.RoutingOperationInputOutput == null)
                model.RoutingOperationInputOutput = new List<ManufacturingOrderRoutingOperationInputOutput>();
            // Matching against the model uses U_LineNum alone; no other field decides whether a
            // row survives.
            var routingOperationInputOutputMasterBean = ((udo.RoutingOperationInputOutput as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs);
            // Rows whose U_LineNum matches no model row are deleted. Positions are taken
            // highest first so that deleting a row does not shift the positions of rows still
            // waiting to be deleted; ToArray fixes the list before any row is removed.
            foreach (int pos in routingOperationInputOutputMasterBean.Where(i => !model.RoutingOperationInputOutput.Any(x => x.U_LineNum == i.U_LineNum)).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToArray())
                udo.RoutingOperationInputOutput.DelRowAtPos(pos);

            model.RoutingOperationInputOutput.ForEach(i => UpdateRow(udo.RoutingOperationInputOutput, i.U_LineNum, i, new ManufacturingOrderRoutingOperationInputOutputSerializer()));
            #endregion
            #region "Update SBOBO_PF_MO_PPR3"
            // Same null-to-empty step as for input/output rows, with the same effect: no list
            // means every properties row is removed.
            if (model.RoutingOperationProperties == null)
                model.RoutingOperationProperties = new List<ManufacturingOrderRoutingOperationProperties>();
            var routingOperationPropertiesMasterBean = ((udo.RoutingOperationProperties as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs);
            // Same match-and-delete pass as for input/output rows: any properties row whose
            // U_LineNum no model row carries is deleted, highest position first.
            foreach (int pos in routingOperationPropertiesMasterBean.Where(i => !model.RoutingOperationProperties.Any(x => x.U_LineNum == i.U_LineNum)).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToArray())
                udo.RoutingOperationProperties.DelRowAtPos(pos);

            // Each surviving or new properties row is handed to UpdateRow by its U_LineNum.
            model.RoutingOperationProperties.ForEach(i => UpdateRow(udo.RoutingOperationProperties, i.U_LineNum, i, new ManufacturingOrderRoutingOperationPropertiesSerializer()));
            #endregion
            #region "Update SBOBO_PF_MO_PPR6"
            // A null relations list becomes empty here, which clears all relation rows in the pass
            // below.
            if (model.RoutingOperationRelations == null)
                model.RoutingOperationRelations = new List<ManufacturingOrderRoutingOperationRelations>();
            var routingOperationRelationsMasterBean = ((udo.RoutingOperationRelations as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs);
            // Relation rows missing from the model by U_LineNum are deleted from the highest
            // position down.
            foreach (int pos in routingOperationRelationsMasterBean.Where(i => !model.RoutingOperationRelations.Any(x => x.U_LineNum == i.U_LineNum)).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToArray())
                udo.RoutingOperationRelations.DelRowAtPos(pos);

            // Relations are updated one model row at a time in list order, each through a new
            // relations serializer.
            model.RoutingOperationRelations.ForEach(i => UpdateRow(udo.RoutingOperationRelations, i.U_LineNum, i, new ManufacturingOrderRoutingOperationRelationsSerializer()));
            #endregion
            #region "Update SBOBO_PF_MO_PPR7"
            // The resources table follows the same steps as the three tables above.
            if (model.RoutingOperationResources == null)
                model.RoutingOperationResources = new List<ManufacturingOrderRoutingOperationResources>();
            var routingOperationResourcesMasterBean = ((udo.RoutingOperationResources as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs);
            // Resource rows with no matching model U_LineNum are deleted, highest position first.
            foreach (int pos in routingOperationResourcesMasterBean.Where(i => !model.RoutingOperationResources.Any(x => x.U_LineNum == i.U_LineNum)).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToArray())
                udo.RoutingOperationResources.DelRowAtPos(pos);

            // Resource rows are handed to UpdateRow last, after the other three tables are done.
            model.RoutingOperationResources.ForEach(i => UpdateRow(udo.RoutingOperationResources, i.U_LineNum, i, new ManufacturingOrderRoutingOperationResourcesSerializer()));
            #endregion

            // No copy is made; the caller gets back the same bean it passed in.
            return udoChild;
        }

        /// <summary>
        /// Uses the same field copy as Update, but hands child rows to FillRow without a line
        /// number, and the pruning step depends on the model's WithDefauls flag rather than on line
        /// numbers.
        /// </summary>
        public override IManufacturingOrderRoutingOperations FillNew(IManufacturingOrderRoutingOperations udoChild, ManufacturingOrderRoutingOperations model )
        {
            // Same parent lookup as in Update: a bean with no IManufacturingOrder parent leaves
            // udo null and fails at the first child table.
            var udo = ((udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent as IManufacturingOrder);

            #region "Fill SBOBO_PF_MO_PPR1"

            // Only values the model carries are written, so whatever a new bean already holds
            // stays in place where the model gives null.
            if (model.U_RtgOprCode.HasValue)
                udoChild.U_RtgOprCode = model.U_RtgOprCode.Value;

            if (model.U_OprCode != null)
                udoChild.U_OprCode = model.U_OprCode; 

            if (model.U_OprSequence.HasValue)
                udoChild.U_OprSequence = model.U_OprSequence.Value;

            if (model.U_OprOverlayId.HasValue)
                udoChild.U_OprOverlayId = model.U_OprOverlayId.Value;

            if (model.U_OprOverlayCode != null)
                udoChild.U_OprOverlayCode = model.U_OprOverlayCode; 

            if (model.U_OprOverlayQty.HasValue)
                udoChild.U_OprOverlayQty = (double) model.U_OprOverlayQty.Value;

            if (model.U_Status.HasValue)
                udoChild.U_Status = (global::CylaLia.ProcessForce.API.Documents.ManufacturingOrder.PFOperationStatus)(model.U_Status.Value);

            if (model.U_BaseLine.HasValue)
                udoChild.U_BaseLine = model.U_BaseLine.Value;

            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks; 

            if (model.U_Origin.HasValue)
                udoChild.U_Origin = (global::CylaLia.ProcessForce.API.Enumerators.ItemOriginType)(model.U_Origin.Value);

            if (model.U_TestProtocolNo != null)
                udoChild.U_TestProtocolNo = model.U_TestProtocolNo; 

            if (model.U_QCActive.HasValue)
                udoChild.U_QCActive = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_QCActive.Value);

            if (model.U_Rounding.HasValue)
                udoChild.U_Rounding = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Rounding.Value);

            if (model.U_ForceExecOrder.HasValue)
                udoChild.U_ForceExecOrder = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ForceExecOrder.Value);

            if (model.U_QCTestDocEntry.HasValue)
                udoChild.U_QCTestDocEntry = model.U_QCTestDocEntry.Value;

            if (model.U_IgnoreYield.HasValue)
                udoChild.U_IgnoreYield = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IgnoreYield.Value);

            if (model.U_HasRelations.HasValue)
                udoChild.U_HasRelations = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_HasRelations.Value);

            if (model.U_RelationType.HasValue)
                udoChild.U_RelationType = (global::CylaLia.ProcessForce.API.Enumerators.OperationRelationType)(model.U_RelationType.Value);

            UDFsToUdo(udoChild, model, true);
            #endregion

            #region "Fill SBOBO_PF_MO_PPR2"
            // As in Update, a null list is replaced in the caller's model, here so that the
            // ForEach below runs over zero rows instead of failing.
            if (model.RoutingOperationInputOutput == null)
                model.RoutingOperationInputOutput = new List<ManufacturingOrderRoutingOperationInputOutput>();
            var routingOperationInputOutputMasterBean = ((udo.RoutingOperationInputOutput as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs);
            // WithDefauls is read with .Value, so the model must carry a value for it: a null
            // throws InvalidOperationException before this table is touched. When it is true, this
            // step leaves the rows already in the table alone.
            if (!model.WithDefauls.Value)
                foreach (int pos in routingOperationInputOutputMasterBean.Where(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition == -1).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToArray())
                    udo.RoutingOperationInputOutput.DelRowAtPos(pos);

            // FillRow gets no line number, unlike UpdateRow, so each model row is handed over in
            // list order without being matched to an existing row by U_LineNum.
            model.RoutingOperationInputOutput.ForEach(i => FillRow(udo.RoutingOperationInputOutput, i, new ManufacturingOrderRoutingOperationInputOutputSerializer()));
            #endregion
            #region "Fill SBOBO_PF_MO_PPR3"
            if (model.RoutingOperationProperties == null)
                model.RoutingOperationProperties = new List<ManufacturingOrderRoutingOperationProperties>();
            var routingOperationPropertiesMasterBean = ((udo.RoutingOperationProperties as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs);
            // Same WithDefauls check as for input/output rows; since that table is handled first,
            // a null flag has already failed there.
            if (!model.WithDefauls.Value)
                foreach (int pos in routingOperationPropertiesMasterBean.Where(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition == -1).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToArray())
                    udo.RoutingOperationProperties.DelRowAtPos(pos);

            // Each properties model row goes to FillRow with a new properties serializer.
            model.RoutingOperationProperties.ForEach(i => FillRow(udo.RoutingOperationProperties, i, new ManufacturingOrderRoutingOperationPropertiesSerializer()));
            #endregion
            #region "Fill SBOBO_PF_MO_PPR6"
            if (model.RoutingOperationRelations == null)
                model.RoutingOperationRelations = new List<ManufacturingOrderRoutingOperationRelations>();
            var routingOperationRelationsMasterBean = ((udo.RoutingOperationRelations as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs);
            // The relations table is pruned under the same WithDefauls condition.
            if (!model.WithDefauls.Value)
                foreach (int pos in routingOperationRelationsMasterBean.Where(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition == -1).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToArray())
                    udo.RoutingOperationRelations.DelRowAtPos(pos);

            // Relation rows are filled in model list order.
            model.RoutingOperationRelations.ForEach(i => FillRow(udo.RoutingOperationRelations, i, new ManufacturingOrderRoutingOperationRelationsSerializer()));
            #endregion
            #region "Fill SBOBO_PF_MO_PPR7"
            if (model.RoutingOperationResources == null)
                model.RoutingOperationResources = new List<ManufacturingOrderRoutingOperationResources>();
            var routingOperationResourcesMasterBean = ((udo.RoutingOperationResources as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs);
            // The resources table applies the same WithDefauls condition as the other three.
            if (!model.WithDefauls.Value)
                foreach (int pos in routingOperationResourcesMasterBean.Where(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition == -1).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i).ToArray())
                    udo.RoutingOperationResources.DelRowAtPos(pos);

            // Resource rows are filled last, after the other three tables.
            model.RoutingOperationResources.ForEach(i => FillRow(udo.RoutingOperationResources, i, new ManufacturingOrderRoutingOperationResourcesSerializer()));
            #endregion

            // Returns the same bean that was filled, not a copy.
            return udoChild;
        }
    }
}
